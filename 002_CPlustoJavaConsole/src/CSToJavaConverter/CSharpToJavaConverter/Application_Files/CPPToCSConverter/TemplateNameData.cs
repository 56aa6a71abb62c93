/*
 * Immutable pair of a template argument count and the text to insert, set once in the constructor.
 */
namespace CPlusToJavaConsole
{
    internal sealed class TemplateNameData
    {
        public int NumTemplateArguments { get; }
        public string InsertText { get; }

        public TemplateNameData(int numTemplateArguments, string insertText)
        {
            NumTemplateArguments = numTemplateArguments;
            InsertText = insertText;
        }
    }
}
