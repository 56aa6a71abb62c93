/*
 * Maps container type names to StlContainerKind, once for C++ standard-library spellings and once
 * for the Java collection names they become, so a container is recognised before and after
 * conversion. Each lookup strips one optional namespace prefix, then does an exact, case-sensitive
 * dictionary match. Anything unmatched yields StlContainerKind.None.
 */
using System.Collections.Generic;

internal static class StdContainers
{
	private static readonly Dictionary<string, StlContainerKind> CPlusContainers = new Dictionary<string, StlContainerKind>
	{
		{ "vector", StlContainerKind.STLVector },
		{ "deque", StlContainerKind.STLDeque },
		{ "list", StlContainerKind.STLLinkedList },
		{ "map", StlContainerKind.STLMap },
		{ "unordered_map", StlContainerKind.STLUnorderedMap },
		{ "set", StlContainerKind.STLSet },
		{ "unordered_set", StlContainerKind.STLUnorderedSet },
		{ "queue", StlContainerKind.STLQueue },
		{ "stack", StlContainerKind.STLStack }
	};

	/// <summary>
	/// Several Java names collapse onto one kind, so this table cannot be inverted: ArrayDeque and
	/// Deque count as STLLinkedList, and no Java name produces STLDeque.
	/// </summary>
	private static readonly Dictionary<string, StlContainerKind> JavaContainers = new Dictionary<string, StlContainerKind>
	{
		{ "ArrayList", StlContainerKind.STLVector },
		{ "List", StlContainerKind.STLVector },
		{ "LinkedList", StlContainerKind.STLLinkedList },
		{ "ArrayDeque", StlContainerKind.STLLinkedList },
		{ "Deque", StlContainerKind.STLLinkedList },
		{ "TreeMap", StlContainerKind.STLMap },
		{ "SortedMap", StlContainerKind.STLMap },
		{ "HashMap", StlContainerKind.STLUnorderedMap },
		{ "Map", StlContainerKind.STLUnorderedMap },
		{ "TreeSet", StlContainerKind.STLSet },
		{ "SortedSet", StlContainerKind.STLSet },
		{ "HashSet", StlContainerKind.STLUnorderedSet },
		{ "Set", StlContainerKind.STLUnorderedSet },
		{ "Queue", StlContainerKind.STLQueue },
		{ "Stack", StlContainerKind.STLStack }
	};

	public static StlContainerKind GetStlContainerKind(string typeName)
	{
		// Only a leading "std::" is removed and the rest must match whole, so "std::map" gives
		// STLMap but "std::map<int, int>" gives None; template arguments must be split off first.
		string name = typeName.StartsWith("std::") ? typeName.Substring("std::".Length) : typeName;
		return CPlusContainers.TryGetValue(name, out StlContainerKind kind) ? kind : StlContainerKind.None;
	}

	public static StlContainerKind GetConvertedStlContainerKind(string typeName)
	{
		string name = typeName.StartsWith("java.util.") ? typeName.Substring("java.util.".Length) : typeName;
		return JavaContainers.TryGetValue(name, out StlContainerKind kind) ? kind : StlContainerKind.None;
	}
}
