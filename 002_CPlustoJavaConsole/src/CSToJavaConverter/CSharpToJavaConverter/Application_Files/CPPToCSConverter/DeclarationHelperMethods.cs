/*
 * Extracts names and type text from single-line C++ declarations. The declaration is first cut at
 * its first top-level "=", ",", "(" or "{". It is then split into the type text and the trailing
 * identifier.
 */
namespace CPlusToJavaConsole
{
    internal static class DeclarationHelperMethods
    {
        /// <summary>
        /// Keeps only what comes before the first "&lt;". "Map&lt;K, V&gt;" gives "Map", and
        /// anything after the template, as in "A&lt;int&gt;::B", is dropped as well.
        /// </summary>
        public static string RemoveTemplateArguments(string name)
        {
            int angleIndex = name.IndexOf('<');
            return angleIndex > -1 ? name.Substring(0, angleIndex).TrimEnd() : name;
        }

        /// <summary>
        /// Walks left from endIndex over letters, digits, "_", "." and ":" to collect the name
        /// ending there. If JavaKeywords.New followed by a space directly precedes the name, that
        /// prefix is kept. If the character at endIndex is not one of these, the name is empty.
        /// </summary>
        public static string GetQualifiedNameBefore(string line, int endIndex, TypeParseOptions options)
        {
            int index = endIndex;

            while (index >= 0 && (char.IsLetterOrDigit(line[index]) || line[index] == '_' || line[index] == '.' || line[index] == ':'))
            {
                index--;
            }

            string qualifiedName = line.Substring(index + 1, endIndex - index);
            string newPrefix = JavaKeywords.New + " ";

            if (index + 1 >= newPrefix.Length && line.Substring(index + 1 - newPrefix.Length, newPrefix.Length) == newPrefix)
            {
                qualifiedName = newPrefix + qualifiedName;
            }

            return options == TypeParseOptions.StripTemplateArguments ? RemoveTemplateArguments(qualifiedName) : qualifiedName;
        }

        /// <summary>
        /// The yes or no answer comes from _g3105._g3172. isArray means the declarator contains
        /// "[", and isPointer means the type text contains "*".
        /// </summary>
        public static bool IsVariableDeclaration(string line, out bool isArray, out bool isPointer)
        {
            isArray = false;
            isPointer = false;

            if (!_g3105._g3172(line, out bool _, out bool _))
            {
                return false;
            }

            string declarator = DeclaratorText(line);
            isArray = declarator.IndexOf('[') > -1;
            isPointer = GetTypeText(line, -1, TypeParseOptions.None).IndexOf('*') > -1;
            return true;
        }

        /// <summary>
        /// Drops any "[...]" part and the trailing identifier and returns what precedes them.
        /// "const int *p[4] = x;" gives "const int *". A line holding only a type, such as "int",
        /// gives an empty string.
        /// </summary>
        public static string GetTypeText(string line, int startIndex, TypeParseOptions options)
        {
            string declaration = DeclaratorText(startIndex > -1 ? line.Substring(startIndex) : line);
            int bracketIndex = declaration.IndexOf('[');

            if (bracketIndex > -1)
            {
                declaration = declaration.Substring(0, bracketIndex);
            }

            declaration = declaration.TrimEnd();
            int nameStart = declaration.Length;

            while (nameStart > 0 && (char.IsLetterOrDigit(declaration[nameStart - 1]) || declaration[nameStart - 1] == '_'))
            {
                nameStart--;
            }

            string typeText = declaration.Substring(0, nameStart);
            return options == TypeParseOptions.StripTemplateArguments ? RemoveTemplateArguments(typeText) : typeText;
        }

        /// <summary>
        /// Tracking angle depth stops "map&lt;int, int&gt; m" from being cut at its comma.
        /// Semicolons are trimmed only from the end.
        /// </summary>
        private static string DeclaratorText(string line)
        {
            string text = line.Trim().TrimEnd(';');
            int angleDepth = 0;

            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];

                if (c == '<')
                {
                    angleDepth++;
                }
                else if (c == '>')
                {
                    angleDepth--;
                }
                else if (angleDepth == 0 && (c == '=' || c == ',' || c == '(' || c == '{'))
                {
                    return text.Substring(0, i);
                }
            }

            return text;
        }
    }
}
