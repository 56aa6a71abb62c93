/*
 * Concrete sealed conversion type that adds nothing, passing every constructor argument straight
 * to CSharpConversionTypeBase; TypeCollection stores instances of it.
 */
using System.Collections.Generic;

internal sealed class CSharpConversionType : CSharpConversionTypeBase
{
    public CSharpConversionType(string name, string baseList, TypeScope scope, IReadOnlyList<string> templateParameters,
      TypeKind kind, List<BaseTypeReference> baseTypes) : base(name, baseList, scope, templateParameters, kind, baseTypes)
    {
    }
}
