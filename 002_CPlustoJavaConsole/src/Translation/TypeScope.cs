/// <summary>
/// Where a conversion type is declared: globally, in a namespace or inside another type.
/// </summary>
internal enum TypeScope
{
    Global,
    Namespace,
    Type
}
