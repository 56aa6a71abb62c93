/*
 * Collects the type names that could not be resolved, sorted and without duplicates; the set is
 * static, so entries persist until Clear is called.
 */
using System.Collections.Generic;

internal static class UnresolvedTypes
{
	private static readonly SortedSet<string> names = new SortedSet<string>();

	public static IEnumerable<string> Names => names;

	public static void Add(string typeName)
	{
		if (typeName.Length > 0)
		{
			names.Add(typeName);
		}
	}

	public static void Clear() => names.Clear();
}
