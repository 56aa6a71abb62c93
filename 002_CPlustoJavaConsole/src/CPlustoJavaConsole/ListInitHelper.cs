/*
 * Removes each "[[ ... ]]" region from text, collecting the removed pieces in order, and rejoins
 * what remains with one space under the original indentation.
 */
using System.Collections.Generic;

internal static class ListInitHelper
{
	public static void ExtractAllListInitStrings(ref string text, out List<string> initStrings)
	{
		initStrings = new List<string>();
		string indentation = _g2940.Copyright_LorriVik_g2961(text);
		int openIndex;
		while ((openIndex = _g2940._g2989(text, "[[", 0, true)) > -1)
		{
			int closeIndex = ParenthesesHelper.IndexOfMatchingCloseBracket(text, openIndex);
			if (closeIndex < 0)
			{
				// An unmatched opener stops the loop, leaving that text in place.
				break;
			}
			initStrings.Add(text.Substring(openIndex, closeIndex - openIndex + 1));
			text = indentation + (text.Substring(0, openIndex).TrimEnd() + " " + text.Substring(closeIndex + 1).TrimStart()).Trim();
		}
	}
}
