/*
 * Holds a parameter's name and trimmed type text; IsReference is true when that text ends with
 * '&'.
 */
namespace CPlusToJavaConsole
{
    internal sealed class ParameterData
    {
        public string Name { get; }
        public string TypeText { get; }
        public bool IsReference => this.TypeText.EndsWith("&");

        public ParameterData(string name, string typeText)
        {
            this.Name = name;
            this.TypeText = typeText.Trim();
        }
    }
}
