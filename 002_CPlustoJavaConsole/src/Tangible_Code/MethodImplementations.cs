/*
 * Moves orphaned method implementations to the end of the line list through a static pending list.
 * Initialize empties the list. When MasterFiles.MappingFile is set, HandleOrphanedImplementation
 * copies a method from its first line to the brace that closes it and overwrites the later copied
 * lines with "ignore". InsertPendingImplementations appends the copies and sets nextLine to the
 * first of them.
 */
using System.Collections.Generic;

internal static class MethodImplementations
{
	private const string NotFoundMarker = "Tangible Method Implementation Not Found";
	private const string OrphanMarker = "Tangible Orphaned Method Implementation";

	private static readonly List<string> pendingLines = new List<string>();

	public static bool HasPendingImplementations => pendingLines.Count > 0;

	public static void Initialize()
	{
		pendingLines.Clear();
	}

	public static void InsertPendingImplementations(List<string> lines, ref int nextLine)
	{
		nextLine = lines.Count;
		lines.AddRange(pendingLines);
		pendingLines.Clear();
	}

	public static bool HandleMethodImplementation(ref string line, List<string> lines, ref int nextLine, out bool methodImplementation)
	{
		int markerIndex = line.IndexOf(NotFoundMarker);
		methodImplementation = markerIndex > -1;
		if (!methodImplementation)
		{
			return false;
		}
		// Keeps only the text before the marker and returns true when nothing but whitespace is
		// left.
		line = line.Substring(0, markerIndex);
		return line.Trim().Length == 0;
	}

	public static bool HandleOrphanedImplementation(ref string line, ref string sectionComment, List<string> lines, int lineIndex)
	{
		int markerIndex = sectionComment.IndexOf(OrphanMarker);
		sectionComment = sectionComment.Substring(0, markerIndex).TrimEnd();
		if (!MasterFiles.MappingFile)
		{
			return false;
		}
		int depth = 0;
		bool bodyStarted = false;
		int index = lineIndex;
		// The first line is stored as passed in, and its list entry is left in place.
		pendingLines.Add(line);
		while (true)
		{
			string text = index == lineIndex ? line : lines[index];
			foreach (char character in text)
			{
				if (character == '{')
				{
					depth++;
					bodyStarted = true;
				}
				else if (character == '}')
				{
					depth--;
				}
			}
			if (index > lineIndex)
			{
				pendingLines.Add(text);
				lines[index] = "ignore";
			}
			// Stops once the braces balance after a '{' has been seen, or at the last line; for
			// example, "f()", "{", "}" ends on the third line.
			if ((bodyStarted && depth <= 0) || index == lines.Count - 1)
			{
				break;
			}
			index++;
		}
		return true;
	}
}
