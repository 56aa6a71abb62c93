/*
 * Holds mutable conversion state in one shared instance. This covers the namespace stack, the
 * current class and scope names, a preliminary-pass flag, template parameter lists and a table of
 * defined types.
 */
using System.Collections.Generic;

namespace CPlusToJavaConsole
{
    internal sealed class ConverterState
    {
        public static ConverterState Current { get; } = new ConverterState();

        public Stack<string> Namespaces { get; } = new Stack<string>();
        public string CurrentClassName { get; set; } = "";
        public string CurrentScope { get; set; } = "";
        public bool IsPreliminaryPass { get; set; }
        public List<string> TemplateTypeParameters { get; } = new List<string>();
        public List<string> TemplateParameters { get; } = new List<string>();
        public Dictionary<string, int> DefinedTypes { get; } = new Dictionary<string, int>();

        public string CurrentNamespace => this.Namespaces.Count > 0 ? this.Namespaces.Peek() : "";

        /// <summary>
        /// Stack enumeration runs from the top, so reversing puts the outermost name first. Pushing
        /// "a" and then "b" yields "a.b".
        /// </summary>
        public string GetNamespacePath()
        {
            List<string> names = new List<string>(this.Namespaces);
            names.Reverse();
            return string.Join(".", names);
        }

        public bool IsTemplateTypeParameter(string name) => this.TemplateTypeParameters.Contains(name);

        public bool IsTemplateParameter(string name) => this.TemplateParameters.Contains(name);
    }
}
