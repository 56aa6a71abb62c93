/// <summary>
/// Categories of highlighted code text; HighlightColors gives each one its colour.
/// </summary>
enum HighlightItemType
{
	KeywordItems,
	TypeItems,
	CommentItems,
	StringLiteralItems,
	IncludeFilesOrModuleNames,
	PreprocessorTermItems
}
