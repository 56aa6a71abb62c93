/*
 * Base for converted types and namespaces. It holds the name, base list, scope and template
 * parameters given at construction, plus a growing list of members that must be added to the
 * class. The three Add...MustAdd methods append entries to that list without checking for
 * duplicates. AddClassMissingVariable only reports whether an entry with that original name is
 * already present.
 */
using System.Collections.Generic;

internal abstract class CSharpConversionNamespace : CSharpToJavaConversion
{
    public string Name { get; }
    public TypeScope Scope { get; }
    public IReadOnlyList<string> TemplateParameters { get; }
    public int TemplateParameterCount { get; }
    public string BaseList { get; }
    public List<ClassMissingVariable> ClassMissingVariablesMustAdd { get; } = new List<ClassMissingVariable>();

    protected CSharpConversionNamespace(string name, string baseList, TypeScope scope, IReadOnlyList<string> templateParameters)
    {
      Name = name;
      BaseList = baseList;
      Scope = scope;
      TemplateParameters = templateParameters;
      // A null template parameter list counts as zero parameters.
      if (TemplateParameters != null)
        TemplateParameterCount = TemplateParameters.Count;
      else
        TemplateParameterCount = 0;
    }

    /// <summary>
    /// Despite the name, nothing is added; it returns true when any pending entry's OriginalName
    /// equals missingVarName.
    /// </summary>
    public bool AddClassMissingVariable(string missingVarName)
    {
        foreach (ClassMissingVariable missingVariable in ClassMissingVariablesMustAdd)
        {
            if (missingVariable.OriginalName == missingVarName)
                return true;
        }
        return false;
    }

    public void AddClassMissingVariableMustAdd(string newVariableName, bool convert, int field_Method_IndexEntry, int indexEntry, bool usesOperatorNewConversionThatMightBeNull, ConversionType conversionType, bool isStatic, bool isSwitchStatement)
    {
      ClassMissingVariablesMustAdd.Add(new ClassMissingVariable(newVariableName, false, false, convert, field_Method_IndexEntry,
        indexEntry, isStatic, usesOperatorNewConversionThatMightBeNull, conversionType, isSwitchStatement));
    }

    /// <summary>
    /// Method entries are built with the method flag set, conversion off and both index entries 0.
    /// </summary>
    public void AddClassMissingMethodMustAdd(string newMethodName, bool usesOperatorNewConversionThatMightBeNull, ConversionType conversionType, bool isStatic)
    {
      ClassMissingVariablesMustAdd.Add(new ClassMissingVariable(newMethodName, false, true, false, 0,
        0, isStatic, usesOperatorNewConversionThatMightBeNull, conversionType, false));
    }

    /// <summary>
    /// Nested-type entries get no member reference inside ClassMissingVariable.
    /// </summary>
    public void AddClassMissingNestedTypeMustAdd(string newTypeName, bool usesOperatorNewConversionThatMightBeNull, ConversionType conversionType, bool isStatic)
    {
      ClassMissingVariablesMustAdd.Add(new ClassMissingVariable(newTypeName, true, false, false, 0,
        0, isStatic, usesOperatorNewConversionThatMightBeNull, conversionType, false));
    }
}
