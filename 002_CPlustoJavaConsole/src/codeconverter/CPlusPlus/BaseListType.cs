/// <summary>
/// Entry from a C++ base list that keeps the full identifier, its template argument count, and the
/// short name after the last '.' or "::", whichever is later; "a::b.C" gives "C".
/// </summary>
internal sealed class BaseListType
{
	public string BaseIdentifier { get; }
	public int TemplateArgumentCount { get; }
	public string Name { get; }

	public BaseListType(string baseIdentifier, int templateArgumentCount)
	{
		BaseIdentifier = baseIdentifier;
		TemplateArgumentCount = templateArgumentCount;
		int colonsIndex = baseIdentifier.LastIndexOf("::");
		int nameStart = System.Math.Max(baseIdentifier.LastIndexOf('.') + 1, colonsIndex > -1 ? colonsIndex + 2 : 0);
		Name = baseIdentifier.Substring(nameStart);
	}
}
