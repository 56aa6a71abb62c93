/// <summary>
/// Extracts the text between a list's outer angle brackets and, via the shared comma splitter,
/// counts its arguments or returns the first one; input not wrapped in "&lt;" and "&gt;" counts as
/// empty.
/// </summary>
internal static class TemplateArgumentsHelper
{
	public static string GetTemplateArgumentsContent(string templateArguments)
	{
		string trimmed = templateArguments.Trim();
		// E.g. " <int, char> " trims to "<int, char>" and yields "int, char"; "int" or "<" gives
		// "".
		if (trimmed.Length < 2 || trimmed[0] != '<' || trimmed[trimmed.Length - 1] != '>')
		{
			return "";
		}
		return trimmed.Substring(1, trimmed.Length - 2).Trim();
	}

	public static int CountTemplateArguments(string templateArguments)
	{
		string content = GetTemplateArgumentsContent(templateArguments);
		return content.Length == 0 ? 0 : _g2940.Copyright_LorriVik_g2986(content, ',', true).Length;
	}

	public static string GetFirstTemplateArgument(string templateArguments)
	{
		string content = GetTemplateArgumentsContent(templateArguments);
		return content.Length == 0 ? "" : _g2940.Copyright_LorriVik_g2986(content, ',', true)[0];
	}
}
