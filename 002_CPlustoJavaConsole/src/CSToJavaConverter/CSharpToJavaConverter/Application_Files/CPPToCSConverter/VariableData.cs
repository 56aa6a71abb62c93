/*
 * Records a declared variable with its scope, line, type and flags. Equality and hashing use only
 * Name and Scope, so two entries with the same name in the same scope are equal whatever their
 * line or type. CreateInherited copies a base-class variable into a derived scope, and
 * ApplyTemplateArguments hands substitution to the DeclaredTypeData it holds.
 */
using System.Collections.Generic;

namespace CPlusToJavaConsole
{
    internal sealed class VariableData
    {
        public string Name { get; }
        public string Scope { get; }
        public int LineNum { get; }
        public DeclaredTypeData TypeInfo { get; }
        public bool IsStatic { get; }
        public bool IsConstant { get; }
        public bool IsPrivate { get; }
        public bool IsTypeDependent { get; }
        public string InheritedFrom { get; private set; } = "";

        public VariableData(string name, string scope, int lineNum, DeclaredTypeData typeInfo, bool isStatic, bool isConstant, bool isPrivate, bool isTypeDependent)
        {
            this.Name = name;
            this.Scope = scope;
            this.LineNum = lineNum;
            this.TypeInfo = typeInfo;
            this.IsStatic = isStatic;
            this.IsConstant = isConstant;
            this.IsPrivate = isPrivate;
            this.IsTypeDependent = isTypeDependent;
        }

        public static VariableData CreateInherited(VariableData baseVariable, string derivedClassName, int derivedLineNum, string qualifiedName, string baseClassName, bool isPrivateInheritance, bool isProtectedInheritance)
        {
            // The copy gets its own DeclaredTypeData built from the base's type text and array
            // flag, so substitution on the copy does not go through the base's object. The copy
            // becomes private when the base variable was private or the inheritance is private.
            VariableData inherited = new VariableData(baseVariable.Name, qualifiedName, derivedLineNum, new DeclaredTypeData(baseVariable.TypeInfo.TypeText, baseVariable.TypeInfo.IsArray), baseVariable.IsStatic, baseVariable.IsConstant, baseVariable.IsPrivate || isPrivateInheritance, baseVariable.IsTypeDependent);
            inherited.InheritedFrom = baseClassName;
            return inherited;
        }

        public void ApplyTemplateArguments(IReadOnlyList<string> templateArguments, IReadOnlyList<string> templateParameters)
        {
            this.TypeInfo.SubstituteTypeArguments(templateArguments, templateParameters);
        }

        public override bool Equals(object obj)
        {
            return obj is VariableData other && other.Name == this.Name && other.Scope == this.Scope;
        }

        public override int GetHashCode()
        {
            // Joins the two values with '-' to agree with Equals on Name and Scope; "x" in scope
            // "A" hashes the string "x-A".
            return (this.Name + "-" + this.Scope).GetHashCode();
        }
    }
}
