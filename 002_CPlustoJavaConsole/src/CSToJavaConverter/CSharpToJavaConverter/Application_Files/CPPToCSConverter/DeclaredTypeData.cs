/*
 * Holds a declared type's text and flags derived from it: the template argument text, whether it
 * is a pointer, and whether its element is a pointer or a template. SetType recomputes all of
 * these from the text, both at construction and after template parameters are replaced, so they
 * always match TypeText.
 */
namespace CPlusToJavaConsole
{
    internal sealed class DeclaredTypeData
    {
        public string TypeText { get; private set; }
        public string TemplateArgumentText { get; private set; }
        public bool IsPointer { get; private set; }
        public bool IsArray { get; private set; }
        public bool ElementIsPointer { get; private set; }
        public bool ElementIsTemplate { get; private set; }

        public DeclaredTypeData(string typeText, bool isArray)
        {
            this.IsArray = isArray;
            this.SetType(typeText);
        }

        public void SubstituteTypeArguments(System.Collections.Generic.IReadOnlyList<string> templateArguments, System.Collections.Generic.IReadOnlyList<string> templateParameters)
        {
            string typeText = this.TypeText;

            // Parameters and arguments are paired by position up to the shorter list, and a null
            // list skips replacement. The flags are recomputed in either case.
            for (int i = 0; templateArguments != null && templateParameters != null && i < templateArguments.Count && i < templateParameters.Count; i++)
            {
                typeText = StringHelperMethods.Replace(typeText, templateParameters[i], templateArguments[i], true, true);
            }

            this.SetType(typeText);
        }

        private void SetType(string typeText)
        {
            this.TypeText = typeText.Trim();
            int angleIndex = this.TypeText.IndexOf('<');
            int closeIndex = this.TypeText.LastIndexOf('>');
            // The text between the first '<' and the last '>'. "map<int, vector<int>>" gives "int,
            // vector<int>" and sets ElementIsTemplate.
            this.TemplateArgumentText = angleIndex > -1 && closeIndex > angleIndex ? this.TypeText.Substring(angleIndex + 1, closeIndex - angleIndex - 1).Trim() : "";
            this.IsPointer = this.TypeText.EndsWith("*");
            // An element is a pointer when the type ends in "**", or when an array's type ends in
            // "*".
            this.ElementIsPointer = this.TypeText.EndsWith("**") || (this.IsArray && this.IsPointer);
            this.ElementIsTemplate = this.TemplateArgumentText.Length > 0 && this.TemplateArgumentText.IndexOf('<') > -1;
        }
    }
}
