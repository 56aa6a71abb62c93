using System.Collections.Generic;

internal static partial class JavaKeywords
{
	public const string New = _g1017._g1045;

	private static readonly HashSet<string> ReservedWords = new HashSet<string>
	{
		"abstract", "assert", "boolean", "break", "byte", "case", "catch", "char", "class", "const", "continue", "default", "do", "double", "else", "enum", "extends", "false", "final", "finally", "float", "for", "goto", "if", "implements", "import", "instanceof", "int", "interface", "long", "native", "new", "null", "package", "private", "protected", "public", "return", "short", "static", "strictfp", "super", "switch", "synchronized", "this", "throw", "throws", "transient", "true", "try", "void", "volatile", "while"
	};

	public static bool IsReservedWord(string word, out string replacement)
	{
		if(ReservedWords.Contains(word.TrimStart('@')))
		{
			replacement = word.TrimStart('@') + "_Keyword";
			return true;
		}
		replacement = word;
		return false;
	}

	public static bool Check(string name, out string replacement) => IsReservedWord(name, out replacement);
}
