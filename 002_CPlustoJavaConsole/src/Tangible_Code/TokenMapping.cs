/// <summary>
/// Per-line C++ to Java token rewrites, each taking the line by reference and replacing it in
/// place. The passes turn marker comments into Javadoc delimiters, drop storage specifiers, rewrite
/// member-pointer calls and -&gt; access, map constexpr to final, and map null, bool and string
/// spellings to Java forms before handing primitive and unsigned type conversion to
/// ConversionHelpers. Each pass first looks for its token and rewrites only when it finds one.
/// </summary>
internal static class TokenMapping
{
	public static void commentLineAdjustments(ref string line)
	{
		string indent = Tools.leadingWhitespace(line);
		string text = line.TrimStart();
		if (text.StartsWith("//Tangible_doc_comment_start"))
		{
			line = indent + "/**" + text.Substring("//Tangible_doc_comment_start".Length);
		}
		else if (text.StartsWith("//Tangible_doc_comment_body"))
		{
			line = indent + " *" + text.Substring("//Tangible_doc_comment_body".Length);
		}
		else if (text.StartsWith("//Tangible_doc_comment_end"))
		{
			line = indent + " */" + text.Substring("//Tangible_doc_comment_end".Length);
		}
	}

	public static void storageAdjustments(ref string line)
	{
		foreach (string keyword in new[] { "mutable", "register", "inline", "explicit", "extern", "thread_local" })
		{
			if (Tools.indexOfToken(line, keyword, 0, true) > -1)
			{
				// The keyword is removed together with the space after it, so "inline int f()"
				// becomes "int f()".
				line = Tools.replaceInTextNotBuiltIn(line, keyword + " ", "", false, true);
			}
		}
	}

	public static void delegateAdjustments(ref string line)
	{
		int start;
		// Repeats until no member-pointer call remains, so "(this->*handler)(x)" becomes
		// "handler.invoke(x)". If the name's closing parenthesis is not directly followed by "(",
		// the loop stops and leaves the line unchanged; without that break the same match would be
		// found again on every pass.
		while ((start = Tools.indexOfText(line, "(this->*", 0, true)) > -1 || (start = Tools.indexOfText(line, "(this.*", 0, true)) > -1)
		{
			int nameStart = line.IndexOf('*', start) + 1;
			int close = line.IndexOf(')', nameStart);
			if (close == -1 || close + 1 >= line.Length || line[close + 1] != '(')
			{
				break;
			}
			line = line.Substring(0, start) + line.Substring(nameStart, close - nameStart).Trim() + ".invoke" + line.Substring(close + 1);
		}
	}

	public static void referenceAdjustments(ref string line)
	{
		if (Tools.indexOfText(line, "->", 0, true) > -1)
		{
			line = Tools.replaceInText(line, "->", ".", true, true);
		}
	}

	public static void storageResiduals(ref string line)
	{
		if (Tools.indexOfToken(line, "constexpr", 0, true) > -1)
		{
			line = Tools.replaceInTextNotBuiltIn(line, "constexpr ", "final ", false, true);
		}
	}

	public static void operatorResiduals(ref string line)
	{
		if (Tools.indexOfText(line, "->*", 0, true) > -1)
		{
			line = Tools.replaceInText(line, "->*", ".", true, true);
		}
		// The import check keeps Java wildcard imports such as "import java.util.*;" intact.
		if (Tools.indexOfText(line, ".*", 0, true) > -1 && !line.TrimStart().StartsWith("import "))
		{
			line = Tools.replaceInText(line, ".*", ".", true, true);
		}
	}

	public static void basicTokenRecognition(ref string line)
	{
		foreach (string nullToken in new[] { "nullptr", "NULL" })
		{
			if (Tools.indexOfToken(line, nullToken, 0, true) > -1)
			{
				line = Tools.replaceInTextNotBuiltIn(line, nullToken, "null", true, true);
			}
		}
		// bool maps to boolean and every listed string spelling maps to String; std::string and
		// std::wstring come before string and wstring in the list, so they are tried first.
		foreach (string basicType in new[] { "bool", "std::string", "std::wstring", "string", "wstring" })
		{
			if (Tools.indexOfToken(line, basicType, 0, true) > -1)
			{
				line = Tools.replaceInTextNotBuiltIn(line, basicType, basicType == "bool" ? "boolean" : "String", true, true);
			}
		}
		// Runs after the token mapping above, so these conversions already see boolean and String
		// instead of the C++ spellings.
		ConversionHelpers.ConvertPrimitiveTypeArguments(ref line);
		ConversionHelpers.ConvertUnsignedTypesToSigned(ref line);
	}
}
