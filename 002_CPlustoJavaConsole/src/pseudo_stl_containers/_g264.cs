/*
 * Extension methods that copy stacks, lists, read-only lists, hash sets and dictionaries into new
 * containers, passing each element through an optional copier. A null source gives null. A null
 * copier gives a shallow copy holding the same element references.
 */
using System;
using System.Collections.Generic;

internal static partial class CollectionCopyExtensions {

	public static Stack<T> DeepCopy<T>(this Stack<T> source, Func<T, T> copyElement) {
		if (source == null) {
			return null;
		}
		Stack<T> copy = new Stack<T>();
		if (source.Count > 0) {
			T[] elements = source.ToArray();
			// ToArray lists a stack top first, so pushing from the end back keeps the order.
			// Example: pushed 1, 2, 3 gives [3, 2, 1], so 1, 2, 3 are pushed again and 3 is on
			// top.
			for (int index = elements.Length - 1; index >= 0; index--) {
				if (copyElement == null) {
					copy.Push(elements[index]);
				} else {
					copy.Push(copyElement(elements[index]));
				}
			}
		}
		return copy;
	}
	public static List<T> DeepCopy<T>(this List<T> source, Func<T, T> copyElement) {
		if (source == null) {
			return null;
		}
		if (copyElement == null) {
			return new List<T>(source);
		}
		List<T> copy = new List<T>();
		for (int index = 0; index < source.Count; index++) {
			copy.Add(copyElement(source[index]));
		}
		return copy;
	}

	public static IReadOnlyList<T> DeepCopy<T>(this IReadOnlyList<T> source, Func<T, T> copyElement) {
		if (source == null) {
			return null;
		}
		if (copyElement == null) {
			return new List<T>(source);
		}
		List<T> copy = new List<T>();
		for (int index = 0; index < source.Count; index++) {
			copy.Add(copyElement(source[index]));
		}
		return copy;
	}

	public static HashSet<T> DeepCopy<T>(this HashSet<T> source, Func<T, T> copyElement) {
		if (source == null) {
			return null;
		}
		if (copyElement == null) {
			return new HashSet<T>(source);
		}
		HashSet<T> copy = new HashSet<T>();
		// If the copier maps two elements to equal values, they collapse into one entry in the
		// copy.
		foreach (T element in source) {
			copy.Add(copyElement(element));
		}
		return copy;
	}

	public static Dictionary<TKey, TValue> DeepCopy<TKey, TValue>(this Dictionary<TKey, TValue> source) {
		// Keys and values are shared with the source, not copied.
		return source == null ? null : new Dictionary<TKey, TValue>(source);
	}

	public static Dictionary<TKey, TValue> DeepCopy<TKey, TValue>(this Dictionary<TKey, TValue> source, Func<TValue, TValue> copyValue) {
		if (source == null) {
			return null;
		}
		if (copyValue == null) {
			return new Dictionary<TKey, TValue>(source);
		}
		Dictionary<TKey, TValue> copy = new Dictionary<TKey, TValue>();
		// Keys are reused as they are; only values pass through copyValue.
		foreach (TKey key in source.Keys) {
			copy.Add(key, copyValue(source[key]));
		}
		return copy;
	}

	public static Dictionary<TKey, TValue> DeepCopy<TKey, TValue>(this Dictionary<TKey, TValue> source, Func<TKey, TKey> copyKey, Func<TValue, TValue> copyValue) {
		if (source == null) {
			return null;
		}
		// With no copyValue the dictionary is copied as it is, and copyKey is not applied.
		if (copyValue == null) {
			return new Dictionary<TKey, TValue>(source);
		}
		Dictionary<TKey, TValue> copy = new Dictionary<TKey, TValue>();
		foreach (TKey key in source.Keys) {
			// If copyKey maps two keys to the same key, Add throws ArgumentException.
			copy.Add(copyKey(key), copyValue(source[key]));
		}
		return copy;
	}
}
