/*
 * Maps each highlight category to its display colour, with black for any value the switch does not
 * name.
 */
using System.Drawing;

static class HighlightColors
{
	public static Color GetColor(HighlightItemType itemType)
	{
		switch (itemType)
		{
			case HighlightItemType.KeywordItems:
				return Color.Blue;
			case HighlightItemType.TypeItems:
				return Color.DarkCyan;
			case HighlightItemType.CommentItems:
				return Color.Green;
			case HighlightItemType.StringLiteralItems:
				return Color.Brown;
			case HighlightItemType.IncludeFilesOrModuleNames:
				return Color.DarkRed;
			case HighlightItemType.PreprocessorTermItems:
				return Color.Gray;
			// Reached only by values outside the six named ones, such as an out-of-range integer
			// cast to the enum.
			default:
				return Color.Black;
		}
	}
}
