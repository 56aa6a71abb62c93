/*
 * Static helpers that rewrite declaration text during conversion. They tag ArrayList and HashMap
 * replacements with read-only marker names, and prefix a line with an access modifier when it
 * needs one. They also turn C++ preprocessor conditions into simpler #if/#elif forms, and rebuild
 * bracketed list initializers element by element. Each method works on the string passed by ref
 * and keeps no state.
 */
using System;
using System.Collections.Generic;

namespace CPlustoJavaConsole
{
    internal static partial class GlobalDeclarations
    {
        /// <summary>
        /// Marker type names used as search tokens. They replace the real Java collection names so
        /// read-only uses can be found later.
        /// </summary>
        public const string listReadonly = "java.util.List_readonly";
        public const string mapReadonly = "java.util.Map_readonly";

        /// <summary>
        /// Only an exact match after trimming leading space triggers a swap. In that case the
        /// marker is also returned in readOnlySearch. Otherwise replacement is unchanged and
        /// readOnlySearch is empty.
        /// </summary>
        public static void GetReadOnlySearch(ref string replacement, out string readOnlySearch)
        {
            if (StringUtility.IsEqual(replacement.TrimStart(), "java.util.ArrayList"))
            {
                replacement = StringHelper.ReplaceFirstOccurrence(replacement, "java.util.ArrayList", listReadonly, false);
                readOnlySearch = listReadonly;
                return;
            }

            if (StringUtility.IsEqual(replacement.TrimStart(), "java.util.HashMap"))
            {
                replacement = StringHelper.ReplaceFirstOccurrence(replacement, "java.util.HashMap", mapReadonly, false);
                readOnlySearch = mapReadonly;
                return;
            }

            readOnlySearch = "";
        }

        /// <summary>
        /// An explicit modifier wins. Without one, public is used in a public section or a struct,
        /// and private otherwise. Whitespace-only lines are left unchanged, and leading indentation
        /// is kept.
        /// </summary>
        public static void AddModifierIfNoneExists(ref string line, string searchModifier, bool isPublicSection, bool isStruct)
        {
            if (!ConversionHelper.IsWhiteSpace(line))
            {
                if (searchModifier.Length > 0)
                {
                    line = StringHelper.LeadingWhitespace(line) + searchModifier + " " + line.Trim();
                }
                else if (isPublicSection || isStruct)
                {
                    line = StringHelper.LeadingWhitespace(line) + Library.Public + " " + line.Trim();
                }
                else
                {
                    line = StringHelper.LeadingWhitespace(line) + Library.Private + " " + line.Trim();
                }
            }
        }

        public static void FixPreProcessorDirectives(ref string line)
        {
            line = StringHelper.ReplaceAllOccurrences(line, "#else if", "#elif");
            line = StringHelper.ReplaceAllOccurrences(line, "#undef", "#undefine");

            int idx;

            // Each "defined" is removed along with its parentheses, so "#if defined(FOO)" becomes
            // "#if FOO". The closing parenthesis is removed first so the opening index stays
            // valid. Cancellation is checked on every pass.
            while ((idx = StringHelper.IndexOf(line, "defined")) > -1)
            {
                if (App.Cancelled)
                {
                    return;
                }

                if (StringHelper.GetCharAt(line, idx + "defined".Length) == '(')
                {
                    int idx2 = line.IndexOf('(', idx);

                    if (idx2 > -1)
                    {
                        int idx3 = ParenthesisHelper.GetMatchingParenthesisIndex(line, idx2);

                        if (idx3 > -1)
                        {
                            line = line.Remove(idx3, 1);
                            line = line.Remove(idx2, 1);
                        }
                    }
                }

                line = line.Remove(idx, "defined".Length);
            }

            // Removing "defined" without parentheses leaves a double space, which this collapses.
            // For example, "#if defined FOO" first becomes "#if  FOO".
            StringHelper.RemoveAllDoubleSpaces(ref line);

            line = StringHelper.ReplaceAllOccurrences(line, "#ifdef ", "#if ");
            // "#ifndef FOO" becomes "#if ! FOO", and "#ifdef FOO" becomes "#if FOO".
            line = StringHelper.ReplaceAllOccurrences(line, "#ifndef", "#if !");

            line = StringHelper.ReplaceAllOccurrences(line, "#elifdef ", "#elif ");
            line = StringHelper.ReplaceAllOccurrences(line, "#elifndef", "#elif !");

            if (StringHelper.StartsWithSubstring(line, "#if") || StringHelper.StartsWithSubstring(line, "#elif"))
            {
                // Only a line that is exactly "#if 0" or "#elif 0" is rewritten to use false.
                if (line.Trim() == "#if 0")
                {
                    line = StringHelper.ReplaceAllOccurrences(line, "#if 0", "#if false", false);
                }
                else if (line.Trim() == "#elif 0")
                {
                    line = StringHelper.ReplaceAllOccurrences(line, "#elif 0", "#elif false", false);
                }
            }
        }

        /// <summary>
        /// Each list initializer taken from replacement loses its enclosing brackets and is split
        /// on commas. Each element goes through CaseHelper.InitCapital and is rejoined with ", "
        /// inside brackets. Several lists are joined with a space in initStringOnly, and empty
        /// lists are skipped.
        /// </summary>
        public static void ConvertListInitializerToCreation(ref string replacement, out string initStringOnly)
        {
            initStringOnly = "";

            ListInitHelper.ExtractAllListInitStrings(ref replacement, out List<string> initStrings);

            foreach (string str in initStrings)
            {
                string list = str.Substring(1, str.Length - 2).Trim(); // remove first and last char

                if (list.Length == 0)
                {
                    continue; // ignore empty initializer
                }

                string newList = "";

                foreach (string part in StringHelper.Split(list, ',', false))
                {
                    string newPart = part.Trim();
                    CaseHelper.InitCapital(ref newPart);

                    if (newList.Length > 0)
                    {
                        newList += ", ";
                    }

                    newList += newPart;
                }

                if (newList.Length > 0)
                {
                    if (initStringOnly.Length > 0)
                    {
                        initStringOnly += " ";
                    }

                    initStringOnly += "[" + newList + "]";
                }
            }
        }
    }
}
