/*
 * Replaces the qualifier of a type reference at startPosition with the converted type name, plain
 * or package-qualified, and keeps the caller's endPosition in step with every length change. It
 * handles two shapes: a parenthesized cast-like span, and a word of identifiers joined by '.' or
 * '::'.
 */
using System.Collections.Generic;

internal sealed partial class _g4017
{
	internal static void Copyright_LorriVik_g4071(_g4017 typeInfo, ref string code, bool qualifyWithPackage, List<string> lines, ref int lineIndex, ref int startPosition, ref int endPosition, bool replaceOnly)
	{
		string typeName = qualifyWithPackage ? typeInfo.Copyright_LorriVik_g3856 : typeInfo.Copyright_LorriVik_g416;
		if (startPosition < 0 || startPosition >= code.Length)
		{
			return;
		}
		string replacement;
		int length;
		if (code[startPosition] == '(')
		{
			int openAngle = code.IndexOf('<', startPosition);
			int closeAngle = openAngle == -1 ? -1 : _g222._g250(code, openAngle);
			int openParen = closeAngle == -1 ? -1 : code.IndexOf('(', closeAngle);
			int closeParen = openParen == -1 ? -1 : _g222._g250(code, openParen);
			// castEnd is the match of the opening parenthesis, and the operand's closing
			// parenthesis must lie inside it or nothing changes; '(f<X>(v))' becomes '((T)v)' when
			// _g222._g228 yields 'v'.
			int castEnd = closeParen == -1 ? -1 : _g222._g250(code, startPosition);
			if (castEnd == -1 || closeParen > castEnd)
			{
				return;
			}
			string operand = _g222._g228(code, openParen, closeParen).Trim();
			replacement = "((" + typeName + ")" + operand + ")";
			length = castEnd + 1 - startPosition;
		}
		else
		{
			int wordEnd = startPosition;
			while (wordEnd < code.Length && (char.IsLetterOrDigit(code[wordEnd]) || code[wordEnd] == '_' || code[wordEnd] == '.' || (code[wordEnd] == ':' && wordEnd + 1 < code.Length && code[wordEnd + 1] == ':')))
			{
				wordEnd += code[wordEnd] == ':' ? 2 : 1;
			}
			int separator = code.LastIndexOf("::", wordEnd - 1, wordEnd - startPosition, System.StringComparison.Ordinal);
			int dot = code.LastIndexOf('.', wordEnd - 1, wordEnd - startPosition);
			int qualifierEnd = System.Math.Max(separator, dot);
			// For 'ns::Foo::bar' with type name T, qualifierEnd is 7, so 'ns::Foo' becomes T and
			// the following '::' becomes '.', giving 'T.bar'; endPosition moves by T.Length minus
			// 7, then by one less.
			if (qualifierEnd > startPosition)
			{
				replacement = typeName;
				length = qualifierEnd - startPosition;
			}
			else if (!replaceOnly)
			{
				replacement = typeName + ".";
				length = 0;
			}
			else
			{
				return;
			}
		}
		code = code.Remove(startPosition, length).Insert(startPosition, replacement);
		endPosition += replacement.Length - length;
		int afterReplacement = startPosition + replacement.Length;
		if (string.CompareOrdinal(code, afterReplacement, "::", 0, 2) == 0)
		{
			code = code.Remove(afterReplacement, 2).Insert(afterReplacement, ".");
			endPosition--;
		}
	}
}
