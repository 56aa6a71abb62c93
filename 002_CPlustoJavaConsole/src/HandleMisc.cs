/*
 * Rewrites lines of converted C++ text toward the target language selected by the App flags (C#,
 * Java or Python), and handles a few preprocessor and initializer cases. Most methods take a line
 * by ref and edit it in place through repeated search-and-splice loops, restarting each search
 * just past the last match. Every such loop checks App.Abort and returns early, which can leave a
 * line only partly rewritten. Behaviour also depends on shared settings in Options, and the
 * type-name rewriting relies on one flag computed once per line that decides whether bare,
 * unqualified names are handled too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
//----------------------------------------------------------------------------------------
//	This class is used to handle miscellaneous tasks.
//----------------------------------------------------------------------------------------
public static partial class _g449
{
    /// <summary>
    /// Maps C++ standard type names in one line to target-language names, in a fixed order:
    /// qualified "std::" forms first, then the bare forms when the tuple flag is set, then the
    /// namespace call near the end. Blocks whose replacement is empty for the current target leave
    /// the C++ name as it is.
    /// </summary>
    private static void ReplaceTypeNames(ref string result)
    {
		// Computed once and reused by every block below to decide whether the bare names (pair,
		// any, mutex, function and so on) are rewritten as well as the "std::" forms.
		bool runHandlePairTupleTypeName = HandleTypes.IsStructUsedAsTuple("");

        result = result.Replace_ORIG("std::pair<", HelperClasses.PairTupleClassNamePackageQualified + "<", true, true);
        if (runHandlePairTupleTypeName)
            result = result.Replace_ORIG("pair<", HelperClasses.PairTupleClassNamePackageQualified + "<", true, true);

        // C# and Python share "object"; Java needs the capitalised "Object". An empty value means
        // the block below is skipped entirely.
        string anyReplacement;
        if (App.IsCSharp || App.IsPython)
            anyReplacement = "object";
        else if (App.IsJava)
            anyReplacement = "Object";
        else
            anyReplacement = "";
        if (anyReplacement.Length > 0)
        {
            result = result.Replace_ORIG("std::any", anyReplacement, true, true);
            if (runHandlePairTupleTypeName) // this will only skip any if we're skipping pair/tuple so that any initializations inside of pair/tuple don't get messed up
            {
                // The search restarts just past the last match, so a replacement that itself
                // contains "any" is not visited again at the same position. A match is left alone
                // when it lies inside a tuple initializer or when InKeyword flags it.
                int index = -1;
                while ((index = result.IndexOf_ORIG("any", index + 1, true)) > -1)
                {
                    if (App.Abort)
                        return;
                    if (!HandleTypes.IsWithinTupleInitializer(result, index) && !TangibleGenericHelper.InKeyword(result, index, "any", false))
                        result = TangibleStringHelper.Replace(result, index, "any".Length, anyReplacement);
                }
            }
        }

        string typeReplacement;
        if (App.IsJava)
            typeReplacement = "java.lang.Class";
        else if (App.IsCSharp)
            typeReplacement = "System.Type";
        else
            typeReplacement = "";
        if (typeReplacement.Length > 0)
        {
            result = result.Replace_ORIG("std::type_info", typeReplacement, true, true);
            if (runHandlePairTupleTypeName) // this will only skip any if we're skipping pair/tuple so that any initializations inside of pair/tuple don't get messed up
            {
                int index = -1;
                while ((index = result.IndexOf_ORIG("type_info", index + 1, true)) > -1)
                {
                    if (App.Abort)
                        return;
                    if (!HandleTypes.IsWithinTupleInitializer(result, index) && !TangibleGenericHelper.InKeyword(result, index, "type_info", false))
                        result = TangibleStringHelper.Replace(result, index, "type_info".Length, typeReplacement);
                }
            }
        }

        // std::mutex becomes a plain object type for C# and Java; Python has no entry here, so
        // mutex text is left unchanged for it.
        string objectReplacement;
        if (App.IsCSharp)
            objectReplacement = "object";
        else if (App.IsJava)
            objectReplacement = "Object";
        else
            objectReplacement = "";
        if (objectReplacement.Length > 0)
        {
            result = result.Replace_ORIG("std::mutex", objectReplacement, true, true);
            if (runHandlePairTupleTypeName) // this will only skip any if we're skipping pair/tuple so that any initializations inside of pair/tuple don't get messed up
            {
                int index = -1;
                while ((index = result.IndexOf_ORIG("mutex", index + 1, true)) > -1)
                {
                    if (App.Abort)
                        return;
                    if (!HandleTypes.IsWithinTupleInitializer(result, index) && !TangibleGenericHelper.InKeyword(result, index, "mutex", false))
                        result = TangibleStringHelper.Replace(result, index, "mutex".Length, objectReplacement);
                }
            }
        }

        // The same three-target pattern repeats for each exception type below; Java and C# map
        // std::exception and std::runtime_error to the same type.
        string stdExceptionReplacement;
        if (App.IsJava)
            stdExceptionReplacement = "RuntimeException";
        else if (App.IsCSharp)
            stdExceptionReplacement = "System.Exception";
        else if (App.IsPython)
            stdExceptionReplacement = "Exception";
        else
            stdExceptionReplacement = "";
        if (stdExceptionReplacement.Length > 0)
        {
            result = result.Replace_ORIG("std::exception", stdExceptionReplacement, true, true);

            if (runHandlePairTupleTypeName)
            {
                int index = -1;
                while ((index = result.IndexOf_ORIG("exception", index + 1, true)) > -1)
                {
                    if (App.Abort)
                        return;
                    if (!HandleTypes.IsWithinTupleInitializer(result, index) && !TangibleGenericHelper.InKeyword(result, index, "exception", false))
                        result = TangibleStringHelper.Replace(result, index, "exception".Length, stdExceptionReplacement);
                }
            }
        }

        string stdRuntimeExceptionReplacement;
        if (App.IsJava)
            stdRuntimeExceptionReplacement = "RuntimeException";
        else if (App.IsCSharp)
            stdRuntimeExceptionReplacement = "System.Exception";
        else if (App.IsPython)
            stdRuntimeExceptionReplacement = "RuntimeError";
        else
            stdRuntimeExceptionReplacement = "";
        if (stdRuntimeExceptionReplacement.Length > 0)
        {
            result = result.Replace_ORIG("std::runtime_error", stdRuntimeExceptionReplacement, true, true);

            if (runHandlePairTupleTypeName)
            {
                int index = -1;
                while ((index = result.IndexOf_ORIG("runtime_error", index + 1, true)) > -1)
                {
                    if (App.Abort)
                        return;
                    if (!HandleTypes.IsWithinTupleInitializer(result, index) && !TangibleGenericHelper.InKeyword(result, index, "runtime_error", false))
                        result = TangibleStringHelper.Replace(result, index, "runtime_error".Length, stdRuntimeExceptionReplacement);
                }
            }
        }

        string stdInvalidArgumentReplacement;
        if (App.IsJava)
            stdInvalidArgumentReplacement = "IllegalArgumentException";
        else if (App.IsCSharp)
            stdInvalidArgumentReplacement = "System.ArgumentException";
        else if (App.IsPython)
            stdInvalidArgumentReplacement = "ValueError";
        else
            stdInvalidArgumentReplacement = "";
        if (stdInvalidArgumentReplacement.Length > 0)
        {
            result = result.Replace_ORIG("std::invalid_argument", stdInvalidArgumentReplacement, true, true);

            if (runHandlePairTupleTypeName)
            {
                int index = -1;
                while ((index = result.IndexOf_ORIG("invalid_argument", index + 1, true)) > -1)
                {
                    if (App.Abort)
                        return;
                    if (!HandleTypes.IsWithinTupleInitializer(result, index) && !TangibleGenericHelper.InKeyword(result, index, "invalid_argument", false))
                        result = TangibleStringHelper.Replace(result, index, "invalid_argument".Length, stdInvalidArgumentReplacement);
                }
            }
        }

        string stdOutOfRangeReplacement;
        if (App.IsJava)
            stdOutOfRangeReplacement = "ArrayIndexOutOfBoundsException";
        else if (App.IsCSharp)
            stdOutOfRangeReplacement = "System.IndexOutOfRangeException";
        else if (App.IsPython)
            stdOutOfRangeReplacement = "IndexError";
        else
            stdOutOfRangeReplacement = "";
        if (stdOutOfRangeReplacement.Length > 0)
        {
            result = result.Replace_ORIG("std::out_of_range", stdOutOfRangeReplacement, true, true);

            if (runHandlePairTupleTypeName)
            {
                int index = -1;
                while ((index = result.IndexOf_ORIG("out_of_range", index + 1, true)) > -1)
                {
                    if (App.Abort)
                        return;
                    if (!HandleTypes.IsWithinTupleInitializer(result, index) && !TangibleGenericHelper.InKeyword(result, index, "out_of_range", false))
                        result = TangibleStringHelper.Replace(result, index, "out_of_range".Length, stdOutOfRangeReplacement);
                }
            }
        }

        // Java has no entry for overflow_error, so for Java both the qualified and bare names stay
        // unchanged.
        string stdOverflowErrorReplacement;
        if (App.IsCSharp)
            stdOverflowErrorReplacement = "System.OverflowException";
        else if (App.IsPython)
            stdOverflowErrorReplacement = "OverflowError";
        else
            stdOverflowErrorReplacement = "";
        if (stdOverflowErrorReplacement.Length > 0)
        {
            result = result.Replace_ORIG("std::overflow_error", stdOverflowErrorReplacement, true, true);

            if (runHandlePairTupleTypeName)
            {
                int index = -1;
                while ((index = result.IndexOf_ORIG("overflow_error", index + 1, true)) > -1)
                {
                    if (App.Abort)
                        return;
                    if (!HandleTypes.IsWithinTupleInitializer(result, index) && !TangibleGenericHelper.InKeyword(result, index, "overflow_error", false))
                        result = TangibleStringHelper.Replace(result, index, "overflow_error".Length, stdOverflowErrorReplacement);
                }
            }
        }

        // Only for C#, and skipped when the line starts with typedef or using, so those
        // declarations keep their std::function text.
        if (App.IsCSharp && !result.Contains_AtIndex(0, "typedef", true, true) && !result.Contains_AtIndex(0, "using", true, true))
        {
			if (runHandlePairTupleTypeName)
				result = result.Replace_ORIG("function<", "std::function<", true, true);

            // Example: "std::function<int(double, char)>" has '>' preceded by ')', so parameters
            // are "double, char" and the return type is "int", giving "System.Func<double, char,
            // int>". Text without a trailing parameter list is left unchanged.
            int index = -1;
            while ((index = result.IndexOf_ORIG("std::function<", index + 1, true)) > -1)
            {
                if (App.Abort)
                    return;

                int angleStartIndex = result.IndexOf('<', index);
                int angleEndIndex = BracketHelper.FindEndOfMatchingAngleBracket(result, angleStartIndex);
                if (angleEndIndex > -1 && result.CharAtSafe(angleEndIndex - 1) == ')')
                {
                    // parenStartIndex holds the closing ')' and parenEndIndex its matching '(';
                    // the return type is the text between '<' and that '('.
                    int parenStartIndex = result.LastIndexOf(')', angleEndIndex - 1);
                    int parenEndIndex = BracketHelper.FindMatchingOpeningBracket(result, parenStartIndex);
                    if (parenEndIndex > -1)
                    {
                        string parameters = BracketHelper.GetBracketContents(result, parenEndIndex, parenStartIndex);
                        string returnType = result.Substring(angleStartIndex + 1, (parenEndIndex - angleStartIndex) - 1).Trim();
                        // A return type equal to Common.ReferenceText yields System.Action
                        // (generic only when there are parameters); any other return type yields
                        // System.Func with the return type last, matching the .NET delegate order.
                        if (returnType == Common.ReferenceText)
                        {
                            if (parameters.Length == 0 || parameters == Common.ReferenceText)
                                result = result.Remove(index, 1 + angleEndIndex - index).Insert(index, "System.Action");
                            else
                                result = result.Remove(index, 1 + angleEndIndex - index).Insert(index, "System.Action<" + parameters + ">");
                        }
                        else
                        {
                            if (parameters.Length == 0 || parameters == Common.ReferenceText)
                                result = result.Remove(index, 1 + angleEndIndex - index).Insert(index, "System.Func<" + returnType + ">");
                            else
                                result = result.Remove(index, 1 + angleEndIndex - index).Insert(index, "System.Func<" + parameters + ", " + returnType + ">");
                        }
                    }
                }
            }
        }

        // For C# every complex<T> becomes System.Numerics.Complex, whatever T is, because the
        // whole angle-bracket span is replaced.
        if (App.IsCSharp)
        {
            if (runHandlePairTupleTypeName)
                result = result.Replace_ORIG("complex<", "std::complex<", true, true);

            int index = -1;
            while ((index = result.IndexOf_ORIG("std::complex<", index + 1, true)) > -1)
            {
                if (App.Abort)
                    return;
                int angleStartIndex = result.IndexOf('<', index);
                int angleEndIndex = BracketHelper.FindEndOfMatchingAngleBracket(result, angleStartIndex);
                if (angleEndIndex > -1)
                    result = result.Remove(index, 1 + angleEndIndex - index).Insert(index, "System.Numerics.Complex");
            }
        }

        result = result.Replace_ORIG("std::array", "array", true, true);
        int index_ = -1;
        while ((index_ = result.IndexOf_ORIG("array<",
            index_ + 1, true)) > -1)
        {
            if (App.Abort)
                return;
            int angleStartIndex = result.IndexOf('<', index_);
            int angleEndIndex = BracketHelper.FindEndOfMatchingAngleBracket(result, angleStartIndex);
            string angleContents = BracketHelper.GetBracketContents(result, angleStartIndex, angleEndIndex);
            if (angleContents.Length > 0)
            {
                string[] parts = angleContents.Split_ORIG(',', false);
                // Only two-argument forms (element type and size) are rewritten; other argument
                // counts are left unchanged.
                if (parts.Length == 2)
                {
                    result = result.Remove(angleStartIndex, 1 + angleEndIndex - angleStartIndex).Insert(angleStartIndex, "<" + parts[0].Trim() + ">");
                    // The initializer rewrites apply only when the statement ends with ';' and the
                    // array type starts the line, that is, a declaration.
                    if (result.EndsWith(";"))
                        if (result.Substring(0, index_).Trim().Length == 0)
                        {
                            // A doubly braced initializer such as "{{1, 2}};" loses its outer
                            // brace pair. The closing brace is removed before the opening one so
                            // the lower index stays valid.
                            if (result.TrimEnd().EndsWith("}});") || result.TrimEnd().EndsWith("}};"))
                            {
                                int index = result.LastIndexOf('}');
                                int openBraceIndex = BracketHelper.FindMatchingOpeningBracket(result, index);
                                if (openBraceIndex > 0)
                                {
                                    result = result.Remove(index, 1);
                                    result = result.Remove(openBraceIndex, 1);
                                    if (result[openBraceIndex] == ' ')
                                        result = result.Remove(openBraceIndex, 1);
                                }
                            }
                            else if (result.TrimEnd().EndsWith(");"))
                            {
                                // Only an exact right side "array<T,N>();", written without a
                                // space after the comma, is turned into a sized vector
                                // construction. Example: "array<int> a = array<int,3>();" becomes
                                // "array<int> a = NewWord std::vector<int>(3);".
                                int equalsIndex = result.IndexOf('=', index_);
                                if (equalsIndex > -1 && !BracketHelper.IsWithinBrackets(result, equalsIndex, BracketType.Round))
                                    if (result.Substring(equalsIndex + 1).TrimStart().TrimEnd() == "array<" + parts[0].Trim() + "," + parts[1].Trim() + ">();")
                                        result = result.Substring(0, equalsIndex).TrimEnd() + " = " + HandleLiterals.NewWord + " std::vector<" + parts[0].Trim() + ">(" + parts[1].Trim() + ");";
                            }
                            else if (!result.TrimEnd().EndsWith("};"))
                            {
                                // A declaration without its own '=' outside round brackets gets a
                                // sized vector construction appended after trailing ';' and spaces
                                // are trimmed.
                                int equalsIndex = result.IndexOf('=', index_);
                                if (equalsIndex == -1 || BracketHelper.IsWithinBrackets(result, equalsIndex, BracketType.Round))
                                    result = result.TrimEnd(';', ' ') + " = " + HandleLiterals.NewWord + " std::vector<" + parts[0].Trim() + ">(" + parts[1].Trim() + ");";
                            }
                        }
                    result = result.Remove(index_, "array".Length).Insert(index_, "std::vector");
                }
            }
        }

        // Runs after every "std::"-qualified match above, since those searches depend on the
        // qualified spelling.
        HandleNamespaces.ReplaceDoubleColonsWithVBPeriods(ref result, runHandlePairTupleTypeName);

        // The string iterator names are replaced only when a ':' is still present after the
        // namespace call, and only for C#.
        if (result.IndexOf(':') > -1)
		{
			if (App.IsCSharp)
			{
				result = result.ReplaceWholeWord("std::string::iterator", "System.CharEnumerator", true, true);
				result = result.ReplaceWholeWord("string::iterator", "System.CharEnumerator", true, true);
				result = result.ReplaceWholeWord("std::string::const_iterator", "System.CharEnumerator", true, true);
				result = result.ReplaceWholeWord("string::const_iterator", "System.CharEnumerator", true, true);
			}
		}

        // string::size_type maps to the target's int type name; the bare form needs the tuple flag
        // like the other bare names.
        result = result.Replace_ORIG("std::string::size_type", TangibleGenericHelper.GetTypeName(VarTypes.Int), true, true);
        if (runHandlePairTupleTypeName)
            result = result.Replace_ORIG("string::size_type", TangibleGenericHelper.GetTypeName(VarTypes.Int), true, true);
    }

    /// <summary>
    /// Checks whether a line defines a function-like macro named defineNameMacro and records it
    /// with the parser. Returns true when the macro was recorded or deliberately ignored with an
    /// optional warning, and false when the line does not have the expected shape.
    /// </summary>
    public static bool HandleDefineMacro(string result, string defineNameMacro, Parser parser, bool isFirstPass, int lineNum, bool global)
    {
        int index = result.IndexOfCode(defineNameMacro, 0, true);
        bool validDefine = false;
        // A function-like define needs '(' directly after the macro name; anything else returns
        // false.
        if (index + defineNameMacro.Length < result.Length && result.CharAt(index + defineNameMacro.Length) == '(')
        {
            // The first '(' of the line is used, and the define is accepted when that paren
            // follows the name directly or when text follows its closing paren.
            int parenStartIndex = result.IndexOf('(');
            int parenEndIndex = BracketHelper.FindMatchingBracket(result, parenStartIndex);
            if (parenEndIndex > -1)
                if (parenStartIndex == index + defineNameMacro.Length || parenEndIndex + 1 < result.Length)
                {
                    // Outside global scope the macro is recorded only if the option allows
                    // per-file macros; otherwise it is skipped but still reported as handled.
                    if (global || Options.Options_Renamed.PutDefineMacrosInFilesTheyAreUsedIn)
                    {
                        string body = result.Substring(parenEndIndex + 1).Trim();
                        bool hasVariableArgs = false;
                        string paramsString = BracketHelper.GetParenthesesContents(result, parenStartIndex, parenEndIndex);
                        List<string> parameters;
                        bool modifiedBody = false;
                        // An empty parameter list gives null parameters rather than an empty list.
                        if (paramsString.Trim().Length > 0)
                        {
                            string[] parts = paramsString.Split_ORIG(',', false);
                            parameters = new List<string>();
                            foreach (string param in parts)
                            {
                                string parameter = param.Trim();
                                // "..." marks variable arguments and is still kept in the list. A
                                // parameter sets modifiedBody when its text occurs anywhere in the
                                // body as a substring, not only as a whole word.
                                if (parameter == "...")
                                    hasVariableArgs = true;
                                else if (body.Contains(parameter))
                                    modifiedBody = true;

                                parameters.Add(parameter);
                            }
                        }
                        else
                            parameters = null;

                        // An empty body is always recorded. A non-empty body is recorded only when
                        // it uses a parameter or the macro has no parameters, so a macro like F(a)
                        // whose body ignores a returns false.
                        if (body.Length == 0)
                        {
                            if (parser != null)
                                parser.AddEnum(defineNameMacro, parameters, body, hasVariableArgs, isFirstPass, lineNum, false);
                            validDefine = true;
                        }
                        else if (modifiedBody || parameters == null)
                        {
                            // Occurrences of the macro's own name in its body get the suffix
                            // "TangibleTempFlag_" before recording, so the stored body no longer
                            // contains the bare macro name.
                            body = body.Replace_ORIG(defineNameMacro, defineNameMacro + "TangibleTempFlag_", true, true);
                            if (parser != null)
                                parser.AddEnum(defineNameMacro, parameters, body, hasVariableArgs, isFirstPass, lineNum, false);
                            validDefine = true;
                        }
                    }
                    else
                    {
                        // The warning is optional, but the define counts as handled either way.
                        if (Options.Options_Renamed.ShowConversionProblemWarnings)
                            ConversionComments.AddConversionProblemComment(ConversionProblem.DefineMacroIgnored);
                        validDefine = true;
                    }
                }
        }

        return validDefine;
    }

    /// <summary>
    /// Rewrites brace initializers in a line into parenthesised forms in two passes: first after
    /// each _g455 token, then after '&gt;' or an identifier inside round brackets.
    /// </summary>
    private static void HandleBraceInitializers(ref string result)
    {
        int index = -1;
        // When _g455 is followed directly by '{', the braces are wrapped in parentheses and the
        // token removed. ')' is inserted after the closing brace first and '(' second, so
        // openBraceIndex stays valid, and the removal at index comes last because it lies before
        // both.
        while ((index = TangibleStringHelper.IndexOf(result, _g455, index + 1)) > -1)
        {
            if (App.Abort)
                return;
            int i = index + _g455.Length;
            if (i < result.Length && result.CharAt(i) == '{')
            {
                int openBraceIndex = result.IndexOf('{', i);
                int closeBraceIndex = BracketHelper.FindMatchingBracket(result, openBraceIndex);
                if (closeBraceIndex > -1)
                {
                    result = result.Insert(closeBraceIndex + 1, ")");
                    result = result.Insert(openBraceIndex, "(");
                    result = result.Remove(index, _g455.Length);
                }
            }
        }

        index = -1;
        // After a brace is wrapped, the search resumes at the same '{', now preceded by '(', which
        // matches neither condition below, so it is not wrapped twice.
        while ((index = result.IndexOfCode('{', index + 1)) > -1)
        {
            if (App.Abort)
                return;
            char previousCharacter = result.CharAtSafe(index - 1);
            bool isAngleBooleanExpression = previousCharacter == '>';
            // A brace counts as braced when it directly follows an identifier character (letter,
            // digit or underscore) and lies inside round brackets; one following '>' is handled
            // whether or not it is in brackets.
            bool bracedExpression = !isAngleBooleanExpression && CharacterHelper.IsLetter(previousCharacter) || char.IsDigit(previousCharacter) || previousCharacter == '_';
            if (isAngleBooleanExpression || (bracedExpression && BracketHelper.IsWithinBrackets(result, index, BracketType.Round)))
            {
                // Any line containing "struct" stops this second pass at its first candidate
                // brace, leaving the rest of the line unchanged.
                if (result.IndexOf_ORIG("struct", 0, true) > -1)
                    break;
                int closeBraceIndex = BracketHelper.FindMatchingBracket(result, index);
                if (closeBraceIndex > -1)
                {
                    // After text ending in ">>", a single (not doubled) brace pair is swapped in
                    // place for parentheses, which keeps both indexes valid.
                    if (isAngleBooleanExpression && result.CharAt(index + 1) != '{' && result.Substring(0, index).TrimEnd().EndsWith(">>"))
                    {
                        result = TangibleStringHelper.Replace(result, index, '(');
                        result = TangibleStringHelper.Replace(result, closeBraceIndex, ')');
                    }
                    else
                    {
                        string precedingName = ParseHelper.GetStringAtCharacterIndex(result, index, ParseDirection.None);
                        // Other braces are wrapped in parentheses unless the name before them
                        // contains '.'; ')' is inserted first so index still points at the '{'.
                        if (precedingName.Length <= 0 || !(precedingName.Contains('.')))
                        {
                            result = result.Insert(closeBraceIndex + 1, ")");
                            result = result.Insert(index, "(");
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces only the first Common.ExplicitPlaceholder in the line with "internal" for C# or
    /// "public" for Java; other targets return without changes.
    /// </summary>
    private static void HandleExplicitConstructorsForClassOrStructTypes(ref string result)
    {
        string objectKeyword;
        if (App.IsCSharp)
            objectKeyword = "internal";
        else if (App.IsJava)
            objectKeyword = "public";
        else
            return;

        int index = result.IndexOf_ORIG(Common.ExplicitPlaceholder, 0, true);
        if (index > -1)
        {
            int i = index + Common.ExplicitPlaceholder.Length;
            // No replacement when the placeholder ends the line or is followed by ':'.
            if (i < result.Length && result.CharAt(i) != ':')
            {
                bool replacePlaceholder;
                // At the start of the line it is always replaced; otherwise a preceding ':' or ','
                // blocks the replacement.
                if (index == 0)
                {
                    replacePlaceholder = true;
                }
                else
                {
                    char ch = result.CharAtSafe(index - 1);
                    if (ch != ':' && ch != ',')
                        replacePlaceholder = true;
                    else
                        replacePlaceholder = false;
                }
                if (replacePlaceholder)
                    result = TangibleStringHelper.Replace(result, index, Common.ExplicitPlaceholder.Length, objectKeyword);
            }
        }
    }

    /// <summary>
    /// Joins C++ lines ending in a backslash with the lines that follow, in place. Each absorbed
    /// line is set to "ignore" rather than removed, so list indexes and the count stay the same.
    /// </summary>
    private static void JoinBackslashContinuedLines(System.Collections.Generic.List<string> listCPlus)
    {
        int i = -1;
        while (i < listCPlus.Count - 1)
        {
            if (App.Abort)
                return;
            i++;
            // The outer loop still visits the "ignore" lines afterwards, but they do not end in a
            // backslash.
            if (listCPlus[i].EndsWith_AtIndex(listCPlus[i].Length - 1, '\\', true))
            {
                int continuationIndex = i;
                // The condition re-reads listCPlus[i], which now ends with the absorbed line, so a
                // chain of continued lines keeps merging until a line without a trailing backslash
                // or the end of the list is reached.
                while (continuationIndex + 1 < listCPlus.Count && listCPlus[i].EndsWith_AtIndex(listCPlus[i].Length - 1, '\\', true))
                {
                    int indexOfBackSlash = listCPlus[i].LastIndexOf('\\');
                    continuationIndex++;
                    //if this statement is in a macro that is appended to a string, add a + then append..., else just append
                    if (listCPlus[i].CharAtSafe(indexOfBackSlash - 1) == '"')
                        listCPlus[i] = listCPlus[i].Substring(0, indexOfBackSlash) + " + " + listCPlus[continuationIndex];
                    else
                        listCPlus[i] = listCPlus[i].Substring(0, indexOfBackSlash) + listCPlus[continuationIndex];
                    // Example: "a \" followed by "b" gives "a b" and "ignore"; with a '"' just
                    // before the backslash the join inserts " + " instead.
                    listCPlus[continuationIndex] = "ignore";
                }
            }
        }
    }

    /// <summary>
    /// Unwraps __identifier(x) to x, then prefixes each word in _g480 with '@' as a whole word,
    /// skipping "string" when the target is C#.
    /// </summary>
    private static void HandleIndentifierMacro(ref string result)
    {
        // A line without '_' cannot contain "__identifier", so the unwrapping loop is skipped.
        if (result.IndexOf('_') > -1)
        {
            int i = -1;
            while ((i = result.IndexOfCode("__identifier", i + 1, true)) > -1)
            {
                if (App.Abort)
                    return;
                // Only the call form with '(' directly after the name is unwrapped, and only with
                // a single non-empty argument.
                if (result.CharAt(i + "__identifier".Length) == '(')
                {
                    int openParenIndex = result.IndexOf('(', i);
                    int closeParenIndex = BracketHelper.FindMatchingBracket(result, openParenIndex);
                    if (closeParenIndex > -1)
                    {
                        string argument = BracketHelper.GetBracketContents(result, openParenIndex, closeParenIndex);
                        if (argument.Length > 0 && argument.Split_ORIG(',', false).Length == 1)
                        {
                            // Removals go from the highest index down (closing paren, opening
                            // paren, keyword) so each earlier index stays valid.
                            result = result.Remove(closeParenIndex, 1);
                            result = result.Remove(openParenIndex, 1);
                            result = result.Remove(i, "__identifier".Length);
                            // When the argument ends in a char or string literal, '@' is placed
                            // where the keyword was and the whitespace after it is trimmed.
                            if (HandleLiterals.EndsWithCharLiteral(argument) || HandleLiterals.EndsWithStringLiteral(argument))
                                result = result.Substring(0, i) + "@" + result.Substring(i).TrimStart();
                        }
                    }
                }
            }
        }

        // Runs for every line and every target, whether or not __identifier was found.
        foreach (string reservedKeyword in _g480)
            if (!App.IsCSharp || reservedKeyword != "string")
                result = result.ReplaceWholeWord(reservedKeyword, "@" + reservedKeyword, true, true);
    }
}
