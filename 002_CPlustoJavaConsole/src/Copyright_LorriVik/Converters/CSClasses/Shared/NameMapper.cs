/*
 * Maps C# type and class names to Java equivalents through a fixed table.
 */
using System.Collections.Generic;

namespace Copyright_LorriVik.Converters.CSClasses.Shared
{
	internal static class NameMapper
	{
		private static readonly Dictionary<string, string> javaNames = new Dictionary<string, string>
		{
			{ "bool", "boolean" }, { "string", "String" }, { "String", "String" }, { "object", "Object" }, { "Object", "Object" },
			{ "sbyte", "byte" }, { "Exception", "RuntimeException" }, { "Console", "System.out" }, { "Math", "Math" },
			{ "List", "ArrayList" }, { "Dictionary", "HashMap" }, { "HashSet", "HashSet" }, { "IEnumerable", "Iterable" },
		};

		public static bool TryGetJavaName(string name, out string javaName)
		{
			// A leading '@' is dropped before the case-sensitive lookup, so @string gives String.
			// Unmatched names yield "" and false.
			if (javaNames.TryGetValue(name.TrimStart('@'), out javaName))
				return true;
			javaName = "";
			return false;
		}
	}
}
