/*
 * Represents one C++ function: its declaration, parameters, return type data, private and
 * type-dependent flags, remaining template parameters and the base classes it came from.
 * CreateInherited copies a base function for a derived class. ApplyTemplateArguments and
 * SubstituteTypeArguments then specialize a function in place. Equality and hashing use the name
 * and parameter type text, so functions can act as set or dictionary keys.
 */
using System.Collections.Generic;

namespace CPlusToJavaConsole
{
    internal sealed class FunctionData
    {
        private List<ParameterData> parameters;
        private List<string> templateParameters;

        public FunctionDeclarationData Declaration { get; private set; }
        public IReadOnlyList<ParameterData> Parameters => this.parameters;
        public DeclaredTypeData TypeInfo { get; }
        public bool IsPrivate { get; }
        /// <summary>
        /// A destructor is recognized only by a leading "~" in its name.
        /// </summary>
        public bool IsDestructor => this.Declaration.Name.StartsWith("~");
        public bool IsTypeDependent { get; }
        public bool HasTemplateParameters => this.templateParameters.Count > 0;
        /// <summary>
        /// Empty for a function declared in its own class. CreateInherited adds one base class
        /// name.
        /// </summary>
        public List<string> InheritedFrom { get; } = new List<string>();

        public FunctionData(FunctionDeclarationData declaration, List<ParameterData> parameters, DeclaredTypeData typeInfo, List<string> templateParameters, bool isPrivate, bool isTypeDependent)
        {
            this.Declaration = declaration;
            this.parameters = parameters;
            this.TypeInfo = typeInfo;
            // A null list becomes empty, so HasTemplateParameters and ApplyTemplateArguments need
            // no null checks.
            this.templateParameters = templateParameters ?? new List<string>();
            this.IsPrivate = isPrivate;
            this.IsTypeDependent = isTypeDependent;
        }

        /// <summary>
        /// The copy keeps the base function's name and static flag and sets both line numbers to
        /// derivedLineNum. It becomes private if the base function was private or the inheritance
        /// is private. It gets new lists and a new DeclaredTypeData, so later specialization of the
        /// copy leaves the base function untouched.
        /// </summary>
        public static FunctionData CreateInherited(FunctionData baseFunction, string derivedClassName, int derivedLineNum, string qualifiedName, string baseClassName, bool isPrivateInheritance, bool isProtectedInheritance)
        {
            FunctionDeclarationData declaration = new FunctionDeclarationData(baseFunction.Declaration.Name, baseFunction.Declaration.IsStatic, false, derivedLineNum, derivedLineNum);
            List<ParameterData> parameters = baseFunction.parameters == null ? null : new List<ParameterData>(baseFunction.parameters);
            DeclaredTypeData typeInfo = baseFunction.TypeInfo == null ? null : new DeclaredTypeData(baseFunction.TypeInfo.TypeText, baseFunction.TypeInfo.IsArray);
            FunctionData inherited = new FunctionData(declaration, parameters, typeInfo, new List<string>(baseFunction.templateParameters), baseFunction.IsPrivate || isPrivateInheritance, baseFunction.IsTypeDependent);
            inherited.InheritedFrom.Add(baseClassName);
            return inherited;
        }

        /// <summary>
        /// Only the number of arguments matters. With two arguments and names T, U and V, the names
        /// T and U are removed. Once every name is gone, HasTemplateParameters is false.
        /// </summary>
        public void ApplyTemplateArguments(IReadOnlyList<string> templateArguments, IReadOnlyList<string> templateParameterNames)
        {
            for (int i = 0; templateArguments != null && templateParameterNames != null && i < templateArguments.Count && i < templateParameterNames.Count; i++)
            {
                this.templateParameters.Remove(templateParameterNames[i]);
            }
        }

        /// <summary>
        /// Rewrites the return type in place and rebuilds each parameter as a new ParameterData
        /// with the substituted type text and the same name. The temporary DeclaredTypeData only
        /// runs the substitution.
        /// </summary>
        public void SubstituteTypeArguments(IReadOnlyList<string> templateArguments, IReadOnlyList<string> templateParameterNames)
        {
            this.TypeInfo?.SubstituteTypeArguments(templateArguments, templateParameterNames);

            if (this.parameters == null)
            {
                return;
            }

            for (int i = 0; i < this.parameters.Count; i++)
            {
                DeclaredTypeData parameterType = new DeclaredTypeData(this.parameters[i].TypeText, false);
                parameterType.SubstituteTypeArguments(templateArguments, templateParameterNames);
                this.parameters[i] = new ParameterData(this.parameters[i].Name, parameterType.TypeText);
            }
        }

        /// <summary>
        /// Functions are equal when their names, static flags and comma-joined parameter type texts
        /// match. A null parameter list equals an empty one, and parameter names and the return
        /// type are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is FunctionData other && other.Declaration.Name == this.Declaration.Name && other.Declaration.IsStatic == this.Declaration.IsStatic && ParameterText(other.parameters) == ParameterText(this.parameters);
        }

        /// <summary>
        /// The static flag is left out of the hash. This stays consistent with Equals, because
        /// equal functions share a name and parameter text.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.Declaration.Name + "(" + ParameterText(this.parameters) + ")").GetHashCode();
        }

        /// <summary>
        /// Example: parameters of types "int" and "const T&amp;" give "int,const T&amp;".
        /// </summary>
        private static string ParameterText(List<ParameterData> parameters)
        {
            if (parameters == null)
            {
                return "";
            }

            List<string> types = new List<string>();

            foreach (ParameterData parameter in parameters)
            {
                types.Add(parameter.TypeText);
            }

            return string.Join(",", types);
        }
    }
}
