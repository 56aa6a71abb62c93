/*
 * Helpers for variable declarations: taking a bracketed slice of a line, checking that a type is
 * known by a given line, and splitting a declaration into its name and the rest.
 */
namespace CPlusToJavaConsole
{
    internal static class VariableHelperMethods
    {
        public static string GetInsertText(string line, int templateBeginIndex)
        {
            int closeIndex = line.IndexOf(']', templateBeginIndex);
            // Takes the text from templateBeginIndex through the first ']' after it, or to the end
            // when there is none; "a[3] b" from index 1 gives "[3]".
            return closeIndex > -1 ? line.Substring(templateBeginIndex, closeIndex - templateBeginIndex + 1) : line.Substring(templateBeginIndex);
        }

        public static bool IsTypeDefined(string typeName, int lineNum)
        {
            if (TypeHelperMethods.IsFundamentalType(typeName) || LibraryTypeHelperMethods.IsStandardLibraryType(typeName))
            {
                return true;
            }

            // A negative lineNum skips the order check; otherwise the type must be registered at
            // or before that line.
            return ConverterState.Current.DefinedTypes.TryGetValue(typeName, out int definedLineNum) && (lineNum < 0 || definedLineNum <= lineNum);
        }

        public static string GetVariableName(string declaration, string baseType, out string declarationRemainder)
        {
            string text = declaration.Trim();
            int typeIndex = baseType.Length > 0 ? text.IndexOf(baseType) : -1;
            int index = typeIndex > -1 ? typeIndex + baseType.Length : 0;

            // "int *p = 0" with base "int" skips " *", returns "p" and leaves " = 0" as the
            // remainder.
            while (index < text.Length && (text[index] == '*' || text[index] == '&' || char.IsWhiteSpace(text[index])))
            {
                index++;
            }

            int nameStart = index;

            while (index < text.Length && (char.IsLetterOrDigit(text[index]) || text[index] == '_'))
            {
                index++;
            }

            declarationRemainder = text.Substring(index);
            return text.Substring(nameStart, index - nameStart);
        }
    }
}
