/*
 * Splits a comma-separated type list at top level into TypeReference entries, dropping empty
 * entries.
 */
using System.Collections.Generic;

internal static class TypeResolver {

	public static IReadOnlyList<TypeReference> ResolveTypes(string typeName, string context, IReadOnlyList<TypeArgument> typeArguments) {
		List<TypeReference> types = new List<TypeReference>();
		// A context such as "<int, T>" loses its first and last characters and is split instead of
		// typeName.
		string text = context.StartsWith("<") ? context.Substring(1, context.Length - 2) : typeName;
		foreach (string part in TextParser.SplitTopLevel(text, ',', false)) {
			string resolved = part.Trim();
			if (typeArguments != null) {
				// Each argument is checked against the already replaced value, so a later argument
				// can replace an earlier replacement.
				foreach (TypeArgument argument in typeArguments) {
					if (resolved == argument.Name) {
						resolved = argument.TypeName;
					}
				}
			}
			if (resolved.Length > 0) {
				types.Add(new TypeReference(resolved));
			}
		}
		return types;
	}
}
