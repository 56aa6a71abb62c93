/// <summary>
/// Kinds of conversion context; DeclarationFinder.IsLocalDeclaration takes one as a parameter.
/// </summary>
internal enum ConversionType
{
    Declaration,
    Initializer,
    InitializerBlock
}
