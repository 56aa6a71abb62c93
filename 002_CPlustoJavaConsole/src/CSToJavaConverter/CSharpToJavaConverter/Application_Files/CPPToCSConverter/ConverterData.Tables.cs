/*
 * Keeps the lookup tables of one ConverterData instance for functions, variables and type
 * declarations. Type declarations are stored in lists per simple name. Lookup by qualified name
 * scans every list, while lookup by name uses the key directly. Variable lookup tries the scope of
 * ConverterState.Current's class before the name table. Both variable and function lookup first
 * strip a "[...]" suffix and report whether one was present.
 */
using System.Collections.Generic;

namespace CPlusToJavaConsole
{
    internal abstract partial class ConverterData
    {
        /// <summary>
        /// The scope tables are keyed by class name, as FindVariable and IsInheritable use them.
        /// The name tables are keyed by member name, and each key holds every entry found under it.
        /// </summary>
        private readonly Dictionary<string, List<FunctionData>> scopeToFunctionsMap = new Dictionary<string, List<FunctionData>>();
        private readonly Dictionary<string, List<FunctionData>> nameToFunctionsMap = new Dictionary<string, List<FunctionData>>();
        private readonly Dictionary<string, List<VariableData>> scopeToVariablesMap = new Dictionary<string, List<VariableData>>();
        private readonly Dictionary<string, List<VariableData>> nameToVariablesMap = new Dictionary<string, List<VariableData>>();
        private readonly Dictionary<string, List<TypeDeclarationData>> typeNameToDeclarationsMap = new Dictionary<string, List<TypeDeclarationData>>();

        /// <summary>
        /// Appends rather than replaces, so repeated declarations of one name keep their order and
        /// FindTypeDeclarationByName returns the earliest.
        /// </summary>
        public void AddTypeDeclaration(string name, TypeDeclarationData data)
        {
            if (!this.typeNameToDeclarationsMap.TryGetValue(name, out List<TypeDeclarationData> declarations))
            {
                declarations = new List<TypeDeclarationData>();
                this.typeNameToDeclarationsMap.Add(name, declarations);
            }

            declarations.Add(data);
        }

        public TypeDeclarationData FindTypeDeclaration(string fullyQualifiedName)
        {
            return this.FindTypeDeclaration(fullyQualifiedName, -1);
        }

        /// <summary>
        /// A declaration matches on its qualified name, or on its plain name when its qualified
        /// name is empty. With lineNum -1 the first match is returned. Any other lineNum returns
        /// the last match in enumeration order; lineNum itself is never compared.
        /// </summary>
        public TypeDeclarationData FindTypeDeclaration(string fullyQualifiedName, int lineNum)
        {
            TypeDeclarationData found = null;

            foreach (List<TypeDeclarationData> declarations in this.typeNameToDeclarationsMap.Values)
            {
                foreach (TypeDeclarationData data in declarations)
                {
                    if (data.FullyQualifiedName == fullyQualifiedName || (data.FullyQualifiedName.Length == 0 && data.Name == fullyQualifiedName))
                    {
                        if (lineNum == -1)
                        {
                            return data;
                        }

                        found = data;
                    }
                }
            }

            return found;
        }

        public TypeDeclarationData FindTypeDeclarationByName(string name)
        {
            // Example: "ns.Vector<int>" becomes "ns.Vector" and then the key "Vector".
            string simpleName = DeclarationHelperMethods.RemoveTemplateArguments(name);
            int qualifierIndex = simpleName.LastIndexOf('.');

            if (qualifierIndex > -1)
            {
                simpleName = simpleName.Substring(qualifierIndex + 1);
            }

            if (this.typeNameToDeclarationsMap.TryGetValue(simpleName, out List<TypeDeclarationData> declarations) && declarations.Count > 0)
            {
                return declarations[0];
            }

            return null;
        }

        /// <summary>
        /// The current class's scope list wins over the name table, and from the name table only
        /// the first entry is taken. isInherited is true when the found entry has a non-empty
        /// InheritedFrom.
        /// </summary>
        private VariableData FindVariable(string name, out bool isIndexed, out bool isInherited)
        {
            string variableName = StripIndexing(name, out isIndexed);
            isInherited = false;

            if (this.scopeToVariablesMap.TryGetValue(ConverterState.Current.CurrentClassName, out List<VariableData> classVariables))
            {
                foreach (VariableData variable in classVariables)
                {
                    if (variable.Name == variableName)
                    {
                        isInherited = variable.InheritedFrom.Length > 0;
                        return variable;
                    }
                }
            }

            if (this.nameToVariablesMap.TryGetValue(variableName, out List<VariableData> namedVariables) && namedVariables.Count > 0)
            {
                isInherited = namedVariables[0].InheritedFrom.Length > 0;
                return namedVariables[0];
            }

            return null;
        }

        /// <summary>
        /// Returns the first non-inherited function under the name, or the first of any kind when
        /// includeInherited is set. Overloads are not told apart by parameters.
        /// </summary>
        private FunctionData FindFunction(string name, bool includeInherited, out bool isIndexed, out bool isInherited)
        {
            string functionName = StripIndexing(name, out isIndexed);
            isInherited = false;

            if (this.nameToFunctionsMap.TryGetValue(functionName, out List<FunctionData> functions))
            {
                foreach (FunctionData function in functions)
                {
                    if (function.InheritedFrom.Count == 0 || includeInherited)
                    {
                        isInherited = function.InheritedFrom.Count > 0;
                        return function;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// A base class counts only if it has an entry in the scope table for variables or for
        /// functions. A non-template use is then accepted. A use with two template arguments needs
        /// a record from GetTemplateNameData whose NumTemplateArguments is 2.
        /// </summary>
        private bool IsInheritable(string baseClassName, int templateArgumentCount)
        {
            if (!this.scopeToVariablesMap.ContainsKey(baseClassName) && !this.scopeToFunctionsMap.ContainsKey(baseClassName))
            {
                return false;
            }

            if (templateArgumentCount == 0)
            {
                return true;
            }

            IReadOnlyList<TemplateNameData> templates = this.GetTemplateNameData(baseClassName);

            if (templates == null)
            {
                return false;
            }

            foreach (TemplateNameData template in templates)
            {
                if (template.NumTemplateArguments == templateArgumentCount)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A null list counts as empty, so null and zero-parameter lists match. Types are compared
        /// pairwise in order through TypeHelperMethods.NamesMatch, and parameter names are ignored.
        /// </summary>
        private bool ParametersMatch(IReadOnlyList<ParameterData> first, IReadOnlyList<ParameterData> second)
        {
            int firstCount = first == null ? 0 : first.Count;
            int secondCount = second == null ? 0 : second.Count;

            if (firstCount != secondCount)
            {
                return false;
            }

            for (int i = 0; i < firstCount; i++)
            {
                if (!TypeHelperMethods.NamesMatch(first[i].TypeText, second[i].TypeText))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Example: " buf[3] " returns "buf" with isIndexed set to true.
        /// </summary>
        private static string StripIndexing(string name, out bool isIndexed)
        {
            int bracketIndex = name.IndexOf('[');
            isIndexed = bracketIndex > -1;
            return (isIndexed ? name.Substring(0, bracketIndex) : name).Trim();
        }
    }
}
