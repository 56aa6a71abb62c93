internal static class Library
{
	public const string Public = "public";
	public const string Private = "private";
	public const string Enum = "enum";
	public const string Struct = "struct";
	public const string Class = "class";
}
