/// <summary>
/// Immutable base type name with its template parameter count, which TypeCollection uses to look up
/// the matching registered type.
/// </summary>
internal sealed class BaseTypeReference
{
    public string Name { get; }
    public int TemplateParameterCount { get; }

    public BaseTypeReference(string name, int templateParameterCount)
    {
        Name = name;
        TemplateParameterCount = templateParameterCount;
    }
}
