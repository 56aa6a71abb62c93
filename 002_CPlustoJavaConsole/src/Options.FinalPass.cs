/*
 * Line-level helpers for a late text pass over converted output. They strip option tags, fold a
 * marked original comment from the next line back onto the current one, rejoin split comment
 * delimiters, drop casts that repeat an Object declaration's type, and replace __LINE__. Several
 * helpers take the whole line list plus an index and can rewrite later lines. Callers must
 * therefore pass the live list and work through it in order.
 */
using System.Collections.Generic;

internal static partial class Options
{
	internal static partial class Conversion
	{
		public static bool ObjectToFixedConversion => Copyright_LorriVik_g3191._g3214("object_to_fixed_conversion", false);
		public static bool RemovePreProcessorDirectives => Copyright_LorriVik_g3191._g3214("remove_preprocessor_directives", false);

		/// <summary>
		/// Cuts the line at each tag it finds, dropping the tag, everything after it and any
		/// trailing whitespace. The start tag is checked first, so an end tag that follows it is
		/// removed along with it.
		/// </summary>
		public static void RemoveOptions(ref string line)
		{
			foreach (string tag in new[] { "Tangible Original File Option Start:", "Tangible Original File Option End:" })
			{
				int index = line.IndexOf(tag);
				if (index > -1)
				{
					line = line.Substring(0, index).TrimEnd();
				}
			}
		}

		/// <summary>
		/// Does nothing for comment lines or for the last line. Otherwise, if the trimmed next line
		/// is the line-comment marker followed by the original-comment tag, the text after the tag
		/// is appended to this line as a comment. The next line is then overwritten with "ignore".
		/// For example, "x = 1;" followed by that tag and "count" becomes "x = 1;", a space, the
		/// marker and "count".
		/// </summary>
		public static void RestoreComment(ref string line, List<string> lines, int lineIndex, bool commentLine)
		{
			if (commentLine || lineIndex + 1 >= lines.Count)
			{
				return;
			}
			string next = lines[lineIndex + 1].Trim();
			if (next.StartsWith(CommentHandler.LineCommentStart + "Tangible Original Line Comment:"))
			{
				line = line + " " + CommentHandler.LineCommentStart + next.Substring((CommentHandler.LineCommentStart + "Tangible Original Line Comment:").Length).Trim();
				lines[lineIndex + 1] = "ignore";
			}
		}

		public static string RestoreComments(string text)
		{
			return text.Replace("/ *", "/*").Replace("* /", "*/");
		}

		/// <summary>
		/// Acts only on a trimmed line of the form "Object name = new Type" followed by '(', '[' or
		/// '{'. For "Object shape = new Circle(5);" the name is "shape" and the type is "Circle".
		/// Every later line then has "((Circle)shape)" replaced by "shape". Lines with no such
		/// bracket after "new" are left alone.
		/// </summary>
		public static void FixedDeclarationsProcessing(string line, List<string> lines, int lineIndex)
		{
			string text = line.Trim();
			if (!text.StartsWith("Object ") || text.IndexOf(" = new ") == -1)
			{
				return;
			}
			string name = text.Substring("Object ".Length, text.IndexOf(" = new ") - "Object ".Length).Trim();
			int typeStart = text.IndexOf(" = new ") + " = new ".Length;
			int typeEnd = text.IndexOfAny(new[] { '(', '[', '{' }, typeStart);
			if (typeEnd == -1)
			{
				return;
			}
			string typeName = text.Substring(typeStart, typeEnd - typeStart).Trim();
			for (int i = lineIndex + 1; i < lines.Count; i++)
			{
				lines[i] = lines[i].Replace("((" + typeName + ")" + name + ")", name);
			}
		}

		/// <summary>
		/// Only sets skipIteration: it is true when the option is on and the line, after leading
		/// whitespace, starts with the line-comment marker followed by '#'. The line, the list and
		/// the index are not changed.
		/// </summary>
		public static void RemovePreProcessorDirectivesIfOptionIsSet(ref string line, List<string> lines, ref int lineIndex, out bool skipIteration)
		{
			skipIteration = RemovePreProcessorDirectives && line.TrimStart().StartsWith(CommentHandler.LineCommentStart + "#");
		}
	}

	internal static partial class Output
	{
		public static string packageString = "";

		/// <summary>
		/// When Tools.indexOfToken finds __LINE__, the token is replaced by the one-based line
		/// number, so lineIndex 9 gives "10". The check first avoids a replace call on lines that
		/// lack the token.
		/// </summary>
		public static void PreProcessorReplacements(ref string line, List<string> lines, int lineIndex)
		{
			if (Tools.indexOfToken(line, "__LINE__", 0, true) > -1)
			{
				line = Tools.replaceInTextNotBuiltIn(line, "__LINE__", (lineIndex + 1).ToString(), true, true);
			}
		}
	}
}
