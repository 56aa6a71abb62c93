/*
 * Splits a code fragment into one statement per line: semicolons at depth zero end a statement,
 * and braces that open or close a block become lines of their own. Braces that look like
 * initializers stay inline, tracked on a stack so each closing brace knows what its opener was.
 * Characters flagged by _g2940._g2997 are skipped, and empty pieces are dropped.
 */
using System.Collections.Generic;

internal static partial class Copyright_LorriVik_g2436
{
	public static void Copyright_LorriVik_g2471(ref string code)
	{
		List<string> statements = new List<string>();
		Stack<bool> initializerBraces = new Stack<bool>();
		int parenDepth = 0;
		int initializerDepth = 0;
		int start = 0;
		for (int i = 0; i < code.Length; i++)
		{
			char c = code[i];
			if (_g2940._g2997(code, i))
			{
				continue;
			}
			if (c == '(')
			{
				parenDepth++;
			}
			else if (c == ')')
			{
				parenDepth--;
			}
			else if (c == '{')
			{
				// A brace is an initializer when already inside one, inside parentheses, or right
				// after '=', ',' or '('; so in "int a[]={1,2};" the braces and inner comma stay in
				// one statement.
				bool isInitializer = initializerDepth > 0 || parenDepth > 0 || "=,(".IndexOf(_g2940._g3007(code, i - 1)) > -1;
				initializerBraces.Push(isInitializer);
				if (isInitializer)
				{
					initializerDepth++;
					continue;
				}
				AddStatement(statements, code.Substring(start, i - start));
				statements.Add("{");
				start = i + 1;
			}
			else if (c == '}' && initializerBraces.Count > 0)
			{
				if (initializerBraces.Pop())
				{
					initializerDepth--;
					continue;
				}
				AddStatement(statements, code.Substring(start, i - start));
				statements.Add("}");
				start = i + 1;
			}
			else if (c == ';' && parenDepth == 0 && initializerDepth == 0)
			{
				AddStatement(statements, code.Substring(start, i + 1 - start));
				start = i + 1;
			}
		}
		AddStatement(statements, code.Substring(start));
		// Pieces are trimmed and joined with CRLF.
		code = string.Join("\r\n", statements);
	}

	private static void AddStatement(List<string> statements, string statement)
	{
		if (statement.Trim().Length > 0)
		{
			statements.Add(statement.Trim());
		}
	}
}
