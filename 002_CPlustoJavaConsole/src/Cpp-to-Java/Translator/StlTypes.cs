/*
 * Translates between C++ standard container names and their Java counterparts in both directions.
 * Lookups from C++ to Java delegate to _g2893. GetSourceName goes the other way, turning a Java
 * name into a kind through StdContainers and returning it prefixed with "std::".
 */
using System.Collections.Generic;

internal static class StlTypes
{
	/// <summary>
	/// Covers the nine container kinds; None is absent, so kinds with no entry make GetSourceName
	/// return "".
	/// </summary>
	private static readonly Dictionary<_g2892, string> SourceNames = new Dictionary<_g2892, string>
	{
		{ _g2892.STLVector, "vector" },
		{ _g2892.STLDeque, "deque" },
		{ _g2892.STLLinkedList, "list" },
		{ _g2892.STLMap, "map" },
		{ _g2892.STLUnorderedMap, "unordered_map" },
		{ _g2892.STLSet, "set" },
		{ _g2892.STLUnorderedSet, "unordered_set" },
		{ _g2892.STLQueue, "queue" },
		{ _g2892.STLStack, "stack" }
	};

	public static bool IsStlType(string typeName) => _g2893.Copyright_LorriVik_g2906(typeName);

	public static string GetJavaClassName(_g2892 kind) => _g2893._g2909(kind);

	/// <summary>
	/// Gives the same result as GetJavaClassName.
	/// </summary>
	public static string GetTargetContainerName(_g2892 kind) => _g2893._g2909(kind);

	public static string GetIteratorName(_g2892 kind) => _g2893._g2910(kind);

	public static void ConvertTypes(ref string text) => _g2893._g2915(ref text);

	public static string GetSourceName(string targetName)
	{
		_g2892 kind = StdContainers.GetConvertedStlContainerKind(targetName.Trim());
		// Any name whose kind has no entry here, such as one that maps to None, returns "".
		return SourceNames.TryGetValue(kind, out string name) ? "std::" + name : "";
	}

	public static string GetTargetName(string sourceName)
	{
		return _g2893._g2909(StdContainers.GetStlContainerKind(sourceName.Trim()));
	}
}
