/// <summary>
/// Type checks on declaration text: IsArray spots a trailing ']' or '*', and
/// DisallowsArraysAsConstructorParams reports whether the bare type name, after stripping template
/// arguments and namespace qualifiers, is a listed C++ or Java container.
/// </summary>
internal static class Roslyn
{
	internal static class Utility
	{
		private static readonly string[] ContainerTypes = { "vector", "deque", "list", "map", "unordered_map", "set", "unordered_set", "array", "ArrayList", "LinkedList", "HashMap", "TreeMap", "HashSet", "TreeSet", "String" };

		public static bool IsArray(string typeName)
		{
			string trimmed = typeName.Trim();
			return trimmed.EndsWith("]") || trimmed.EndsWith("*");
		}

		public static bool DisallowsArraysAsConstructorParams(string typeName)
		{
			string type, name, dims;
			// Falls back to the whole trimmed text when it does not parse as a declaration.
			string baseName = TypeName.TryParseDeclaration(typeName, out type, out name, out dims, true, true) ? type : typeName.Trim();
			int genericStart = baseName.IndexOf('<');
			if (genericStart > -1)
			{
				baseName = baseName.Substring(0, genericStart).Trim();
			}
			int scopeIndex = baseName.LastIndexOf("::", System.StringComparison.Ordinal);
			if (scopeIndex > -1)
			{
				baseName = baseName.Substring(scopeIndex + 2);
			}
			// So "std::vector<int> v" reduces to "vector" and matches.
			return System.Array.IndexOf(ContainerTypes, baseName) > -1;
		}
	}
}
