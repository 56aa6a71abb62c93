/*
 * Rewrites C++ iterator loops that compare an iterator against end() or cend() into Java iterator
 * loops. ConvertWhileLoop and ConvertForLoop both take the iterator name from the loop header and
 * look up its declared variable. They then find the loop body, which is either a braced block or
 * the single following statement, and rewrite the condition to hasNext(). The body range then goes
 * to HasMultipleDereferences and ReplaceIteratorUsages. When the element is read more than once, a
 * "current" variable assigned from next() is inserted at the top of the body, so the iterator
 * advances once per pass. Template arguments with exactly two comma-separated parts are treated as
 * a map, and their first/second accesses become getKey()/getValue().
 */
using System;
using System.Collections.Generic;

internal static partial class IteratorLoops
{
	/// <summary>
	/// Must match the literal " current = " in the inserted declarations, because the rewritten
	/// body refers to this name.
	/// </summary>
	private const string CurrentElementName = "current";

	// recognize each string containing "end()" or "cend()", and examine the while loop

	#region Recognize Removable While Loops / Modify the condition for advance While Loops

	public static void ConvertWhileLoop(ref string line, List<string> lines, int lineIndex)
	{
		string compactLine = Copyright_LorriVik_g2916._g2917(line); // without white space
		// Prefilter only: any line containing "end(" passes, which already covers the cend and
		// std:: forms.
		if (Copyright_LorriVik_g2916._g2924(compactLine.TrimEnd(')'), ".end(") || compactLine.Contains("std::end(") || compactLine.Contains("end(") || Copyright_LorriVik_g2916._g2924(compactLine.TrimEnd(')'), ".cend(") || compactLine.Contains("std::cend(") || compactLine.Contains("cend("))
		{
			string iteratorName = "";
			int whileIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, "while");
			if (whileIndex > -1)
			{
				int afterWhile = whileIndex + "while".Length;
				// The iterator name is read only when a '(' comes right after the "while" keyword;
				// otherwise iteratorName stays empty and the method returns.
				if (_g2940._g3005(line, afterWhile) == '(')
				{
					int openParen = line.IndexOf('(');
					iteratorName = _g2253._g2263(line, openParen + 1);
				}
			}
			if (iteratorName.Length == 0)
			{
				return;
			}
			_g4007 iteratorVariable = _g4083._g3940.Copyright_LorriVik_g3101(iteratorName);
			if (iteratorVariable == null || !iteratorVariable.Copyright_LorriVik_g696.Copyright_LorriVik_g4051)
			{
				return;
			}
			string templateArguments = iteratorVariable.Copyright_LorriVik_g696._g3858;
			// Template arguments must be either absent or a complete "<...>" group, so that the
			// bracket stripping further down removes exactly one character from each end.
			if (templateArguments.Length == 0 || (Copyright_LorriVik_g2916._g2920(templateArguments, '<') && Copyright_LorriVik_g2916._g2923(templateArguments, '>')))
			{
				bool bodyFound = false;
				int bodyStart = -1;
				int bodyEnd = -1;
				if (_g965._g970(line, lines, lineIndex))
				{
					int openBraceIndex;
					if (_g965._g972(lines, "{", lineIndex + 1, true, false, out openBraceIndex, "", false))
					{
						// The body ends one line before the matching closing brace; a match result
						// of 0 or less makes bodyEnd negative, and the loop is then skipped.
						bodyEnd = _g965.Copyright_LorriVik_g971(lines, openBraceIndex) - 1;
						if (bodyEnd > -1)
						{
							bodyFound = true;
							bodyStart = openBraceIndex + 1;
						}
					}
				}
				else
				{
					// When the body is not a braced block, it is a single statement, so the start
					// and end of the body are the same line.
					bodyStart = _g3105.Copyright_LorriVik_g3156(lines, lineIndex + 1, true);
					bodyEnd = bodyStart;
					bodyFound = true;
				}
				if (bodyFound)
				{
					bool isMapEntry = false;
					if (templateArguments.Length > 0)
					{
						// For example, "<int, std::string>" becomes "int, std::string", which
						// splits into 2 parts, so isMapEntry is true.
						templateArguments = templateArguments.Substring(1, templateArguments.Length - 2).Trim();
						isMapEntry = _g2940.Copyright_LorriVik_g2986(templateArguments, ',', false).Length == 2;
					}
					// The condition is rewritten only for the exact form "while(it!=...end...)";
					// other comparisons keep their original text.
					if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(compactLine, "while(" + iteratorName + "!="))
					{
						if (Copyright_LorriVik_g2916._g2924(compactLine, ".end())") || compactLine.Contains("std::end(") || compactLine.Contains("end(") || Copyright_LorriVik_g2916._g2924(compactLine, ".cend())") || compactLine.Contains("std::cend(") || compactLine.Contains("cend("))
						{
							line = _g2940.Copyright_LorriVik_g2961(line) + "while(" + iteratorName + ".hasNext())";
						}
					}
					// This must run before ReplaceIteratorUsages, because the replacement removes
					// the "*it" and "->first" patterns that are being counted.
					bool useCurrentVariable = HasMultipleDereferences(lines, bodyStart, bodyEnd, iteratorName, isMapEntry);
					ReplaceIteratorUsages(lines, bodyStart, bodyEnd, iteratorName, false, isMapEntry, useCurrentVariable);
					if (useCurrentVariable)
					{
						string elementType;
						if (isMapEntry)
						{
							if (templateArguments.Length > 0)
								elementType = "java.util.Map.Entry<" + templateArguments + ">";
							else
								elementType = "java.util.Map.Entry<Object>";
						}
						else if (templateArguments.Length > 0)
							elementType = templateArguments;
						else
							elementType = "Object";
						// The declaration is inserted after the replacements so that it is not
						// rewritten itself; every later line index in lines shifts down by one.
						lines.Insert(bodyStart, _g2940._g2964 + _g3662._g3673 + elementType + " current = " + iteratorName + ".next();");
					}
				}
			}
		}
	}
	/// <summary>
	/// Converts instances of the following patterns in for loops/statements:
	///	transform(v.begin(), v.end(), other.begin(), v.begin(), Lambda/SB);
	/// transform(v.cbegin(), v.cend(), other.cbegin(), v.cbegin(), Lambda/SB);
	/// </summary>
	public static void ConvertForLoop(ref string line, List<string> lines, int lineIndex, bool keepIteratorName)
	{
		// Only headers with exactly three ';'-separated parts (init; condition; increment) are
		// handled.
		int openParen = line.IndexOf('(');
		string loopHeader = _g222._g228(line, openParen);
		if (loopHeader.Length == 0)
		{
			return;
		}
		string[] headerParts = _g2940.Copyright_LorriVik_g2986(loopHeader, ';', false);
		if (headerParts.Length != 3)
		{
			return;
		}
		if (_g2940._g2969(headerParts[1], headerParts[1].Length - 1, ".end()", true, true) || _g2940._g2969(headerParts[1], headerParts[1].Length - 1, ".cend()", true, true) || headerParts[1].Contains("std::end") || headerParts[1].Contains("!= end(") || headerParts[1].Contains("std::cend") || headerParts[1].Contains("!= cend("))
		{
			// The iterator is the first identifier in the condition, for example "it" in "it !=
			// v.end()".
			string iteratorName = _g2253._g2262(headerParts[1].Trim(), 0);
			if (iteratorName.Length == 0)
			{
				return;
			}
			_g4007 iteratorVariable = _g4083._g3940.Copyright_LorriVik_g3101(iteratorName);
			if (iteratorVariable == null || !iteratorVariable.Copyright_LorriVik_g696.Copyright_LorriVik_g4051)
			{
				return;
			}
			string templateArguments = iteratorVariable.Copyright_LorriVik_g696._g3858;
			if (templateArguments.Length == 0 || (Copyright_LorriVik_g2916._g2920(templateArguments, '<') && Copyright_LorriVik_g2916._g2923(templateArguments, '>')))
			{
				bool bodyFound = false;
				int bodyStart = -1;
				int bodyEnd = -1;
				if (_g965._g970(line, lines, lineIndex))
				{
					int openBraceIndex;
					if (_g965._g972(lines, "{", lineIndex + 1, true, false, out openBraceIndex, "", false))
					{
						bodyEnd = _g965.Copyright_LorriVik_g971(lines, openBraceIndex) - 1;
						if (bodyEnd > -1)
						{
							bodyFound = true;
							bodyStart = openBraceIndex + 1;
						}
					}
				}
				else
				{
					bodyStart = _g3105.Copyright_LorriVik_g3156(lines, lineIndex + 1, true);
					bodyEnd = bodyStart;
					bodyFound = true;
				}
				if (bodyFound)
				{
					bool isMapEntry = false;
					if (templateArguments.Length > 0)
					{
						templateArguments = _g2194._g2210(templateArguments);
						isMapEntry = _g2940.Copyright_LorriVik_g2986(templateArguments, ',', false).Length == 2;
					}

					bool headerChanged = false;
					string compactCondition = Copyright_LorriVik_g2916._g2917(headerParts[1]);
					int notEqualIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(compactCondition, "!=");
					// The left side of "!=" must be exactly the iterator, so "it != v.end()"
					// qualifies but "v.end() != it" does not.
					if (notEqualIndex > -1 && compactCondition.Substring(0, notEqualIndex).TrimEnd() == iteratorName)
					{
						string endExpression = _g3105._g3165(compactCondition, notEqualIndex + 1, _g3103.None).Trim();
						if (Copyright_LorriVik_g2916._g2924(endExpression, ".end()") || _g2940._g2968(endExpression, 0, "std::end", true, true) || _g2940._g2968(endExpression, 0, "end(", true, true) || Copyright_LorriVik_g2916._g2924(endExpression, ".cend()") || _g2940._g2968(endExpression, 0, "std::cend", true, true) || _g2940._g2968(endExpression, 0, "cend(", true, true))
						{
							headerParts[1] = iteratorName + ".hasNext()";
							headerChanged = true;
						}
					}

					string compactIncrement = Copyright_LorriVik_g2916._g2917(headerParts[2]);
					// The increment is dropped because next() in the body now advances the
					// iterator; "it++", "++it" and "it+=1" are recognized.
					if (compactIncrement == iteratorName + "++" || compactIncrement == "++" + iteratorName || compactIncrement == iteratorName + "+=1")
					{
						headerParts[2] = "";
						headerChanged = true;
					}
					if (headerChanged)
					{
						line = _g2940.Copyright_LorriVik_g2961(line) + "for (" + headerParts[0].Trim() + "; " + headerParts[1].Trim() + "; " + headerParts[2].Trim() + ")";
						openParen = line.IndexOf('(');
						string[] newHeaderParts = _g2940.Copyright_LorriVik_g2986(_g222._g228(line, openParen), ';', false);
						// An empty init part and an empty increment become a while loop. For
						// example, "for (; it != v.end(); ++it)" becomes "for (; it.hasNext(); )"
						// and then "while (it.hasNext())".
						if (newHeaderParts[0].Trim().Length == 0 && newHeaderParts[2].Length == 0)
						{
							line = _g2940.Copyright_LorriVik_g2961(line) + "while (" + newHeaderParts[1].Trim() + ")";
						}
					}

					bool useCurrentVariable = HasMultipleDereferences(lines, bodyStart, bodyEnd, iteratorName, isMapEntry);
					ReplaceIteratorUsages(lines, bodyStart, bodyEnd, iteratorName, false, isMapEntry, useCurrentVariable, keepIteratorName);
					// When keepIteratorName is set, the body still uses the iterator's own name,
					// so no "current" declaration is added.
					if (useCurrentVariable && !keepIteratorName)
					{
						string elementType;
						if (templateArguments.Length > 0)
						{
							if (isMapEntry)
								elementType = "java.util.Map.Entry<" + templateArguments + ">";
							else
								elementType = templateArguments;
						}
						else if (isMapEntry)
							elementType = "java.util.Map.Entry<Object>";
						else
							elementType = "Object";
						lines.Insert(bodyStart, _g2940._g2964 + _g3662._g3673 + elementType + " current = " + iteratorName + ".next();");
					}
				}
			}
		}
	}
	/// <summary>
	/// The count builds up across all lines of the range and is not reset per line. One "*it" on
	/// each of two lines therefore returns true, just as two on one line do. Lines that start with
	/// the comment marker are skipped.
	/// </summary>
	private static bool HasMultipleDereferences(List<string> lines, int startIndex, int endIndex, string iteratorName, bool isMapEntry)
	{
		int count = 0;
		for (int i = startIndex; i <= endIndex; i++)
		{
			if (!_g2940._g2968(lines[i], 0, Copyright_LorriVik_g191._g193, true, true))
			{
				if (isMapEntry)
				{
					int firstIndex = -1;
					// Each search resumes one character past the previous hit, so every occurrence
					// on the line is counted.
					while ((firstIndex = _g2940.Copyright_LorriVik_g2991(lines[i], iteratorName + "->first", firstIndex + 1, true)) > -1)
					{
						count++;
					}
					int secondIndex = -1;
					while ((secondIndex = _g2940.Copyright_LorriVik_g2991(lines[i], iteratorName + "->second", secondIndex + 1, true)) > -1)
					{
						count++;
					}
				}
				int dereferenceIndex = -1;
				while ((dereferenceIndex = _g2940.Copyright_LorriVik_g2991(lines[i], "*" + iteratorName, dereferenceIndex + 1, true)) > -1)
				{
					count++;
				}
				if (count > 1)
				{
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// The replacement text is chosen in priority order: the iterator's own name, then the
	/// "current" variable, then a direct "it.next()" call. With no "current" variable, each
	/// rewritten dereference calls next() once.
	/// </summary>
	private static void ReplaceIteratorUsages(List<string> lines, int startIndex, int endIndex, string iteratorName, bool replaceCurrent, bool isMapEntry, bool useCurrentVariable, bool keepIteratorName = false)
	{
		string replacement;
		if (keepIteratorName)
		{
			replacement = iteratorName;
		}
		else if (useCurrentVariable)
		{
			replacement = CurrentElementName;
		}
		else
		{
			replacement = iteratorName + ".next()";
		}
		for (int i = startIndex; i <= endIndex; i++)
		{
			if (!_g2940._g2968(lines[i], 0, Copyright_LorriVik_g191._g193, true, true))
			{
				string currentLine = lines[i];
				string comment;
				// The trailing comment is split off so that the patterns below are not replaced
				// inside it, and it is added back at the end.
				Copyright_LorriVik_g191._g200(ref currentLine, out comment);
				if (replaceCurrent)
				{
					currentLine = _g2940._g2985(currentLine, iteratorName + ".Current", replacement, true, true);
					currentLine = _g2940._g2985(currentLine, iteratorName + "->Current", replacement, true, true);
				}
				if (isMapEntry)
				{
					// Longer patterns are replaced first: "(*it).first" before "(*it)", and
					// "it->first" before "it->". Otherwise the shorter pattern would eat their
					// prefix.
					currentLine = _g2940._g2985(currentLine, "(*" + iteratorName + ").first", replacement + ".getKey()", true, true);
					currentLine = _g2940._g2985(currentLine, "(*" + iteratorName + ").second", replacement + ".getValue()", true, true);
					currentLine = _g2940._g2985(currentLine, iteratorName + "->first", replacement + ".getKey()", true, true);
					currentLine = _g2940._g2985(currentLine, iteratorName + "->second", replacement + ".getValue()", true, true);
					currentLine = _g2940._g2985(currentLine, iteratorName + "->", replacement, true, true);
				}
				currentLine = _g2940._g2985(currentLine, "(*" + iteratorName + ")", replacement, true, true);
				currentLine = _g2940._g2985(currentLine, "*" + iteratorName, replacement, true, true);
				string compactLine = Copyright_LorriVik_g2916._g2917(currentLine);
				// A standalone increment statement becomes the marker "ignore", which other passes
				// skip. Its comment is dropped along with it.
				if (compactLine == iteratorName + "++;" || compactLine == "++" + iteratorName + ";" || compactLine == iteratorName + "+=1;" || compactLine == iteratorName + "=" + iteratorName + "+1;")
				{
					currentLine = "ignore";
				}
				if (comment.Length > 0 && currentLine != "ignore")
				{
					currentLine = currentLine + " " + Copyright_LorriVik_g191._g193 + comment;
				}
				lines[i] = currentLine;
			}
		}
	}
	#endregion
}
