/// <summary>
/// Describes one variable, method or nested type that a class must gain, and rewrites text to refer
/// to it. Qualify prefixes bare uses that are not local declarations with prefix and class name;
/// Unqualify strips that prefix again. Nested types carry no member reference, so DeclarationFinder
/// receives null for them.
/// </summary>
internal sealed class ClassMissingVariable
{
    private readonly bool _usesOperatorNewConversionThatMightBeNull;
    private readonly bool _isNestedType;
    private readonly ConversionType _conversionType;
    private readonly MemberReference _memberReference;

    public string OriginalName { get; }
    public bool IsStatic { get; }

    public ClassMissingVariable(string originalName, bool isNestedType, bool isMethod, bool convert, int field_Method_IndexEntry,
      int indexEntry, bool isStatic, bool usesOperatorNewConversionThatMightBeNull, ConversionType conversionType, bool isSwitchStatement)
    {
        OriginalName = originalName;
        _isNestedType = isNestedType;
        IsStatic = isStatic;
        _usesOperatorNewConversionThatMightBeNull = usesOperatorNewConversionThatMightBeNull;
        _conversionType = conversionType;
        if (_isNestedType)
            _memberReference = null;
        else
            _memberReference = new MemberReference(originalName, convert, false, isMethod, field_Method_IndexEntry, indexEntry, false, true, isSwitchStatement);
    }

    /// <summary>
    /// A shallow copy made with MemberwiseClone, so the copy shares the same MemberReference.
    /// </summary>
    public ClassMissingVariable Copy => (ClassMissingVariable)MemberwiseClone();

    /// <summary>
    /// Rewrites each non-local use of OriginalName as prefix+className+"."+OriginalName. It stops
    /// entirely once OriginalName is a known type or namespace name. With prefix "", class "Foo"
    /// and name "x", "x = 1" becomes "Foo.x = 1" and index moves from 0 to 4, so the next search
    /// starts past this name.
    /// </summary>
    public void Qualify(ref string str, string prefix, string className, bool isStaticContext)
    {
        int index = -1;
        while ((index = str.IndexWordOutsideQuotes(OriginalName, index + 1, true)) > -1)
        {
            if (App.Exiting)
                return;

            if (!DeclarationFinder.IsLocalDeclaration(str, index, OriginalName, "", _isNestedType, isStaticContext, _conversionType,
              Scope.Global, _memberReference, null, false, false, false, false))
            {
                if (TypeCollection.Instance.IsTypeName(OriginalName) || TypeCollection.Instance.IsNamespaceName(OriginalName))
                    break;

                str = str.Remove(index, OriginalName.Length, prefix + className + "." + OriginalName);
                index += prefix.Length + className.Length + 1;
            }
        }
    }

    /// <summary>
    /// Reverses Qualify by replacing each whole prefix+className+"."+OriginalName with the bare
    /// name. It returns at once when str contains no dot.
    /// </summary>
    public void Unqualify(ref string str, string prefix, string className)
    {
        if (str.IndexOf('.') == -1)
            return;

        int index = -1;
        while ((index = str.IndexWordOutsideQuotes(prefix + className + "." + OriginalName, index + 1, true)) > -1)
        {
            if (App.Exiting)
                return;

            str = str.Remove(index, prefix.Length + className.Length + 1 + OriginalName.Length, OriginalName);
        }
    }
}
