/// <summary>
/// Pairs a type name with its template argument text; ToString joins them unchanged, e.g. "map" and
/// "&lt;int&gt;" give "map&lt;int&gt;".
/// </summary>
internal sealed class TemplatedTypeName
{
	public string TypeName { get; }
	public string TemplateArguments { get; }

	public TemplatedTypeName(string typeName, string templateArguments)
	{
		TypeName = typeName;
		TemplateArguments = templateArguments;
	}

	public override string ToString() => TypeName + TemplateArguments;
}
