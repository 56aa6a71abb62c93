using System.Collections.Generic;

internal static class ListInitHelper
{
	public static void ExtractAllListInitStrings(ref string text, out List<string> initStrings)
	{
		initStrings = new List<string>();
		int openIndex;
		while ((openIndex = text.IndexOf('[')) > -1)
		{
			int closeIndex = ParenthesesHelper.IndexOfMatchingCloseBracket(text, openIndex);
			if (closeIndex < 0)
			{
				break;
			}
			initStrings.Add(text.Substring(openIndex, closeIndex - openIndex + 1));
			text = (text.Substring(0, openIndex).TrimEnd() + " " + text.Substring(closeIndex + 1).TrimStart()).Trim();
		}
	}
}
