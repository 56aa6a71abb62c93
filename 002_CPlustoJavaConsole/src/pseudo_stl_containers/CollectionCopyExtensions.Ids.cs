/*
 * Six _g265 overloads forward a Stack, List, IReadOnlyList, HashSet or Dictionary to the DeepCopy
 * overload for that type. An omitted copier is passed as null, and since no parameter is marked
 * this, they are called as plain static methods.
 */
using System;
using System.Collections.Generic;

internal static partial class CollectionCopyExtensions
{
	public static Stack<T> _g265<T>(Stack<T> source, Func<T, T> copyElement = null) => DeepCopy(source, copyElement);
	/// <summary>
	/// A List argument binds here, not to the IReadOnlyList form, because its parameter type
	/// matches exactly.
	/// </summary>
	public static List<T> _g265<T>(List<T> source, Func<T, T> copyElement = null) => DeepCopy(source, copyElement);
	public static IReadOnlyList<T> _g265<T>(IReadOnlyList<T> source, Func<T, T> copyElement = null) => DeepCopy(source, copyElement);
	public static HashSet<T> _g265<T>(HashSet<T> source, Func<T, T> copyElement = null) => DeepCopy(source, copyElement);
	public static Dictionary<TKey, TValue> _g265<TKey, TValue>(Dictionary<TKey, TValue> source) => DeepCopy(source);
	public static Dictionary<TKey, TValue> _g265<TKey, TValue>(Dictionary<TKey, TValue> source, Func<TValue, TValue> copyValue) => DeepCopy(source, copyValue);
}
