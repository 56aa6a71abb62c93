/*
 * Helpers for mapping call arguments and type packages. One returns the qualifier of the first
 * argument whose mapped parameter has empty _g3858 text; the other decides whether a type moves
 * into a given package and updates its package and separator through ref parameters.
 */
using System.Collections.Generic;

internal static partial class _g2194
{
	public static string _g2197(string code, int position, int endPosition, IReadOnlyList<_g3848> mappedParameters)
	{
		int openParen = code.IndexOf('(', position);
		if (openParen < 0 || openParen > endPosition)
			return "";
		int closeParen = _g222._g230(code, openParen);
		if (closeParen < 0)
			return "";
		string[] arguments = _g2940.Copyright_LorriVik_g2986(_g222._g228(code, openParen, closeParen), ',', true);
		for (int index = 0; index < arguments.Length && index < mappedParameters.Count; index++)
		{
			if (mappedParameters[index]._g3858.Length > 0)
				continue;
			// Example: argument "Color::Red" gives "Color", and "a::b::c" gives "a::b"; a "::" at
			// index 0 is ignored.
			int qualifierEnd = arguments[index].LastIndexOf("::", System.StringComparison.Ordinal);
			if (qualifierEnd > 0)
				return arguments[index].Substring(0, qualifierEnd);
		}
		return "";
	}

	public static bool _g2198(string packageName, string qualifiedTypeName, string qualifier, ref string typeName, ref string typePackageName, ref string packageSymbol, bool replaceExisting)
	{
		if (packageName.Length == 0 || typeName.Length == 0)
			return false;
		// An existing package is kept unless replacement is requested or it equals the qualifier
		// with trailing colons and dots removed.
		if (typePackageName.Length > 0 && !replaceExisting && typePackageName != qualifier.TrimEnd(':', '.'))
			return false;
		// No change when the result would equal the already qualified name.
		if (qualifiedTypeName == packageName + packageSymbol + typeName)
			return false;
		typePackageName = packageName;
		packageSymbol = "::";
		return true;
	}
}
