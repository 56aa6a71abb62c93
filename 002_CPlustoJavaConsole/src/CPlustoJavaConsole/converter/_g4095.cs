/*
 * Rewrites a C++ brace initializer for a collection into a Java constructor call. It returns
 * false, leaving value unchanged, whenever the shape does not fit.
 */
using System.Collections.Generic;

internal static partial class _g4095
{
	internal static bool Copyright_LorriVik_g4131(ref string value, string genericArguments, string typeName)
	{
		string initializer = value.Trim();
		// value must be a single brace group whose matching close, as found by _g222._g250, is its
		// last character; "{}" becomes "new " + typeName + genericArguments + "()".
		if (initializer.Length < 2 || initializer[0] != '{' || _g222._g250(initializer, 0) != initializer.Length - 1)
		{
			return false;
		}
		string creation = "new " + typeName + genericArguments;
		string content = _g222._g228(initializer, 0, initializer.Length - 1);
		if (content.Length == 0)
		{
			value = creation + "()";
			return true;
		}
		string[] elements = _g2940.Copyright_LorriVik_g2986(content, ',', true);
		// Type names containing "map" in any case require each element to be a two-item brace
		// group, and each group becomes Map.entry(key, value) inside Map.ofEntries. Other types
		// put the elements into Arrays.asList.
		if (typeName.ToLowerInvariant().Contains("map"))
		{
			List<string> entries = new List<string>();
			foreach (string element in elements)
			{
				if (element.Length < 2 || element[0] != '{' || _g222._g250(element, 0) != element.Length - 1)
				{
					return false;
				}
				string[] pair = _g2940.Copyright_LorriVik_g2986(_g222._g228(element, 0, element.Length - 1), ',', true);
				if (pair.Length != 2)
				{
					return false;
				}
				entries.Add("Map.entry(" + pair[0] + ", " + pair[1] + ")");
			}
			value = creation + "(Map.ofEntries(" + string.Join(", ", entries) + "))";
			return true;
		}
		value = creation + "(Arrays.asList(" + string.Join(", ", elements) + "))";
		return true;
	}
}
