/*
 * Wraps _g2940 searches for code-aware matching and adds small line helpers: trimming a trailing
 * // comment, skipping blank statement lines and recognizing C++ primitive type words.
 */
using System;
using System.Collections.Generic;

internal static partial class CodeConverter
{
	internal static bool EndsWithCode(string code, string end) => _g2940._g2969(code, code.Length - 1, end, true, true);

	internal static bool StartsWithCode(string code, string start) => _g2940._g2968(code, 0, start, true, true);

	internal static int FindCodePosition(string text, string find, int start) => _g2940._g2989(text, find, start, true);

	internal static int FindCodePosition(string text, string find) => _g2940._g2989(text, find);

	internal static int FindLastCodePosition(string text, string find) => _g2940._g2993(text, find, -1, true);

	internal static string TrimCode(string line)
	{
		// The comment marker is located by _g2989, and whatever remains is trimmed at both ends.
		int commentIndex = _g2940._g2989(line, "//");
		return (commentIndex == -1 ? line : line.Substring(0, commentIndex)).Trim();
	}

	internal static int GetNextNonEmptyStatementLineIndex(List<string> statementLines, int start)
	{
		// A negative start is treated as zero. The result is -1 when every remaining line is blank
		// or start is past the end.
		for(int index = Math.Max(start, 0); index < statementLines.Count; index++)
		{
			if(statementLines[index].Trim().Length > 0)
			{
				return index;
			}
		}
		return -1;
	}

	internal static bool IsByRefStringCharacterDefinition(string typeName) => IsOneOfTypes(typeName, "char", "wchar_t", "char16_t", "char32_t");

	internal static bool IsByRefIntegerOrLongDefinition(string typeName) => IsOneOfTypes(typeName, "int", "long", "short", "__int64");

	internal static bool IsByRefCSharpFloatDefinition(string typeName) => IsOneOfTypes(typeName, "float", "double");

	private static bool IsOneOfTypes(string typeName, params string[] typeWords)
	{
		foreach(string typeWord in typeWords)
		{
			// The first listed word found in the type name gives true, and the search stops there.
			if(_g2940.Copyright_LorriVik_g2991(typeName, typeWord) > -1)
			{
				return true;
			}
		}
		return false;
	}
}
