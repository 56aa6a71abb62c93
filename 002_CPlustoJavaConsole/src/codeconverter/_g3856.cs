/*
 * Converts C++ lambdas to Java arrow syntax in several passes. ConvertLambdaHeaders turns capture
 * and parameter headers into "(params) => " or "() => ". ExtractLambdaBodies cuts each braced body
 * out, whether it sits on the same line or spans the following lines. It stores the body in
 * lambdaBodies under a numbered token and leaves the token in the line. ExpandLambdaBodies later
 * finds the tokens, converts each stored body and writes the line and its bodies to the output.
 * lambdaCounter and lambdaBodies are static state shared by all calls, and Reset clears them.
 * LambdaVariable holds the type data of one lambda variable, with its type name mapped when a
 * mapping exists.
 */
using System.Collections.Generic;
using System.Text;

internal static partial class Lambdas
{
	/// <summary>
	/// Tokens are this prefix followed by the counter, for example "LambdaBodyToken3".
	/// </summary>
	private const string LambdaToken = "LambdaBodyToken";
	private static int lambdaCounter;

	/// <summary>
	/// Without this call, the counter and any stored bodies that were never expanded carry over
	/// into the next conversion.
	/// </summary>
	public static void Reset()
	{
		lambdaCounter = 0;
		lambdaBodies.Clear();
	}
	public static void ConvertLambdaHeaders(ref string line, List<string> lines, int lineIndex, _g3862 lambdaInfo, StringBuilder output)
	{
		int lambdaIndex = -1;
		// Each pass searches again from one character past the previous lambda, because the
		// helpers below change the line.
		while ((lambdaIndex = Copyright_LorriVik_g681._g682(line, lambdaIndex + 1, lines, lineIndex, out bool _)) > -1)
		{
			// Checked on each pass; when set, the method stops with the line partly converted.
			if (App.Copyright_LorriVik_g131)
				return;

			Copyright_LorriVik_g681._g688(ref line, lambdaIndex);
			Copyright_LorriVik_g681._g687(ref line, ref lambdaIndex);
			Copyright_LorriVik_g681.Copyright_LorriVik_g686(ref line, lambdaIndex);
			Copyright_LorriVik_g681._g684(line, lambdaIndex);
			Copyright_LorriVik_g681._g685(ref line, lambdaIndex);

			if (_g2940._g2968(line, lambdaIndex, '(', true))
			{
				int openParen = line.IndexOf('(', lambdaIndex);

				var parameterList = _g222._g228(line, openParen);
				if (parameterList.Length > 0)
				{
					string[] parameters = _g2940.Copyright_LorriVik_g2986(parameterList, ',', false);

					var lambdaVariables = new List<LambdaVariable>();

					List<string> renamedVariables;

					bool changed = false;

					renamedVariables = new List<string>();
					string convertedParameters;
					convertedParameters = Copyright_LorriVik_g3746._g3749(line, null, lines, lineIndex, output, parameters, lambdaVariables, "", false, renamedVariables, false, new List<string>(), ref changed, true, lambdaInfo._g3887.Count);
					// Parameter renames are also applied to the following lines up to the block
					// end, so the body matches the new parameter names.
					if (renamedVariables.Count > 0)
					{
						int blockEnd = _g965.Copyright_LorriVik_g971(lines, lineIndex + 1);
						for (int i = lineIndex + 1; i < blockEnd; i++)
						{
							string bodyLine = lines[i].TrimEnd();
							Copyright_LorriVik_g2326._g2369(ref bodyLine, renamedVariables);
							lines[i] = bodyLine;
						}
					}

					// Only the text between the parentheses is replaced with the converted
					// parameter list.
					line = Copyright_LorriVik_g2916._g2918(line, openParen + 1, _g222._g227(line, openParen).Length, convertedParameters);
				}

				int closeParen = _g222._g230(line, openParen);
				Copyright_LorriVik_g681._g683(ref line, closeParen);

				// The " => " goes right after the closing parenthesis. A trailing ";" after it is
				// dropped first, so the body can follow the arrow.
				if (closeParen == (line.Length - 1))
				{
					line = line + " => ";
				}
				else
				{
					if (line.Substring(closeParen + 1).Trim().Equals(";"))
					{
						line = line.TrimEnd(new[] { ';', ' ' });
					}

					line = line.Insert(closeParen + 1, " => ");
				}
			}
			else
			{
				Copyright_LorriVik_g681._g683(ref line, lambdaIndex);
				// A lambda without a parameter list gets an empty "()" header.
				line = line.Insert(lambdaIndex, "() => ");
			}

			_g2940._g2992(ref line);
		}
	}

	public static void ExtractLambdaBodies(ref string line, List<string> lines, int lineIndex, ref int lineOffset, _g3862 lambdaInfo, StringBuilder output)
	{
		string arrow = "=>";
		int arrowIndex = -1;
		while ((arrowIndex = _g2940._g2989(line, arrow, arrowIndex + 1, true)) > -1)
		{
			int afterArrow = arrowIndex + arrow.Length;
			// arrowAtEnd means the body starts on a following line; braceFollows means it starts
			// on the same line.
			bool arrowAtEnd = afterArrow == line.TrimEnd().Length;
			bool braceFollows = arrowAtEnd == false && afterArrow < line.Length && _g2940._g3005(line, afterArrow) == '{';

			if (App.Copyright_LorriVik_g131)
				return;

			if (braceFollows)
			{
				int openBrace = line.IndexOf('{', afterArrow);
				int closeBrace = _g222._g230(line, openBrace);
				if (closeBrace > -1)
				{
					lambdaCounter++;
					string token = LambdaToken + lambdaCounter.ToString();
					// A same-line body is taken from between the braces. The braces are replaced
					// by the token, and the body is converted and re-wrapped in braces, one level
					// further indented.
					string body = line.Substring(openBrace + 1, (closeBrace) - (openBrace) - 1).Trim();
					line = Copyright_LorriVik_g2916._g2918(line, openBrace, (1 + closeBrace) - (openBrace), token);
					Copyright_LorriVik_g2436.Copyright_LorriVik_g2471(ref body);
					bool conversionFlag = false;
					_g2834 conversionState = new _g2834();
					_g2809 conversionInfo = new _g2809();
					body = _g449._g489(new List<string>(_g2940._g2965(body)), true, false, "", "", ref conversionFlag, conversionState, conversionInfo);
					var bodyLines = new List<string>(_g2940._g2965(body));
					var blockLines = new List<string>();
					string indent = _g2940.Copyright_LorriVik_g2961(line);
					blockLines.Add(indent + "{");
					foreach (string bodyLine in bodyLines)
					{
						blockLines.Add(indent + _g3662._g3673 + bodyLine);
					}
					blockLines.Add(indent + "}");
					lambdaBodies.Add(token, blockLines);
				}
			}
			else if (arrowAtEnd)
			{
				var blockLines = new List<string>();
				string joinedLines = "";
				bool braceFound = false;
				// A multi-line body is collected line by line. Lines before the first "{" are
				// copied as they are, and collection stops once the braces balance.
				for (int i = lineIndex + 1; i < lines.Count; i++)
				{
					string currentLine = lines[i].TrimEnd();
					if (braceFound == false && _g2940._g2968(currentLine, 0, '{', true))
					{
						braceFound = true;
					}
					if (braceFound)
					{
						// Blank lines, comment lines, preprocessor lines and "ignore" markers are
						// copied without being converted or counted for brace matching.
						if (currentLine.Length > 0 && _g2940._g2968(currentLine, 0, Copyright_LorriVik_g191._g194, true, true) == false && currentLine.TrimStart()[0] != '#' && !currentLine.Equals("ignore"))
						{
							Copyright_LorriVik_g191._g200(ref currentLine, out string comment);

							if (App.Copyright_LorriVik_g131)
								return;

							// Nested lambdas inside the body are converted first, so their own
							// braces are already replaced by tokens before the outer braces are
							// matched.
							ConvertLambdaHeaders(ref currentLine, lines, i, lambdaInfo, output);
							ExtractLambdaBodies(ref currentLine, lines, i, ref lineOffset, lambdaInfo, output);

							int previousLength = joinedLines.Length;
							joinedLines = joinedLines + currentLine;
							int openBrace = joinedLines.IndexOf('{');
							int closeBrace = _g222._g230(joinedLines, openBrace);
							if (closeBrace > -1)
							{
								lambdaCounter++;
								string token = LambdaToken + lambdaCounter.ToString();
								// This maps the match back into the current line. For example,
								// with 40 characters joined earlier and a match at 47, the brace
								// is at index 7 of currentLine.
								int closeBraceInLine = closeBrace - previousLength;
								if (closeBraceInLine + 1 < currentLine.Length)
								{
									line = line + " " + token + currentLine.Substring(closeBraceInLine + 1);
								}
								else
								{
									line = line + " " + token;
								}
								// If the statement is still open after the body, following lines
								// are merged into the lambda line and removed until one ends with
								// ";".
								if (_g585._g610(line) == false && Copyright_LorriVik_g2916._g2923(line, ';') == false)
								{
									for (int j = i + 1; j < lines.Count; )
									{
										string nextLine = lines[j].TrimEnd();
										if (nextLine.Length > 0 && _g2940._g2968(nextLine, 0, Copyright_LorriVik_g191._g194, true, true) == false && nextLine.TrimStart()[0] != '#' && nextLine.Equals("ignore") == false)
										{
											Copyright_LorriVik_g191._g200(ref nextLine, out _);

											if (App.Copyright_LorriVik_g131)
												return;

											ConvertLambdaHeaders(ref nextLine, lines, j, lambdaInfo, output);
											ExtractLambdaBodies(ref nextLine, lines, j, ref lineOffset, lambdaInfo, output);
										}
										line = line + nextLine.TrimStart();
										lines.RemoveAt(j);
										if (Copyright_LorriVik_g2916._g2923(nextLine, ';'))
										{
											break;
										}
									}
								}
								// The consumed body lines are removed from the end down to
								// lineIndex+1, so the indices still to be removed do not shift.
								for (int j = i; j >= lineIndex + 1; j--)
								{
									lines.RemoveAt(j);
								}
								if (comment.Length > 0)
								{
									blockLines.Add(currentLine.Substring(0, closeBraceInLine + 1) + " " + Copyright_LorriVik_g191._g193 + comment);
								}
								else
								{
									blockLines.Add(currentLine.Substring(0, closeBraceInLine + 1));
								}
								lambdaBodies.Add(token, blockLines);
								break;
							}
							else
							{
								if (comment.Length > 0)
								{
									blockLines.Add(currentLine + " " + Copyright_LorriVik_g191._g193 + comment);
								}
								else
								{
									blockLines.Add(currentLine);
								}
							}
						}
						else
						{
							blockLines.Add(currentLine);
						}
					}
					else
					{
						blockLines.Add(currentLine);
					}
				}
			}
		}
	}
	public static bool ExpandLambdaBodies(ref string line, StringBuilder output, _g3862 lambdaInfo)
	{
		Stack<List<string>> pendingBodies = null;
		int tokenIndex;
		// Tokens are found searching back from the end of the line, so the rightmost token is
		// handled first.
		while ((tokenIndex = Copyright_LorriVik_g2916._g2929(line, LambdaToken, line.Length - 1)) > -1)
		{
			if (App.Copyright_LorriVik_g131)
				return false;

			string token = _g2253._g2262(line, tokenIndex);
			if (token.Length == 0)
			{
				return false;
			}
			// An unknown token makes the method return false, even when earlier tokens on the line
			// have already been removed from the line and the dictionary.
			if (lambdaBodies.ContainsKey(token) == false)
			{
				return false;
			}
			string trailingText;
			int afterToken = tokenIndex + token.Length;
			if (afterToken < line.Length)
			{
				trailingText = line.Substring(afterToken);
			}
			else
			{
				trailingText = "";
			}
			line = line.Substring(0, tokenIndex).TrimEnd();
			List<string> bodyLines = lambdaBodies[token];
			ConvertLambdaBody(bodyLines, lambdaInfo);
			if (trailingText.Length > 0)
			{
				// Text after a token, such as ");", is attached to the last line of that body.
				bodyLines[bodyLines.Count - 1] = bodyLines[bodyLines.Count - 1] + trailingText;
			}
			if (pendingBodies == null)
			{
				pendingBodies = new Stack<List<string>>();
			}
			// Bodies are pushed right to left and popped left to right, so they are written in
			// source order after the line.
			pendingBodies.Push(bodyLines);
			lambdaBodies.Remove(token);
		}
		if (pendingBodies != null)
		{
			if ((line.Length > 0))
				output.Append("\r\n" + line);

			while (pendingBodies.Count > 0)
			{
				List<string> bodyLines = pendingBodies.Pop();
				for (int i = 0; i < bodyLines.Count; i++)
				{
					output.Append("\r\n" + bodyLines[i]);
				}
			}
			// Returns true only when the line and its bodies have been written to output here.
			return true;
		}
		return false;
	}
	private static void ConvertLambdaBody(List<string> bodyLines, _g3862 lambdaInfo)
	{
		string body = "";
		for (int i = 0; i < bodyLines.Count; i++)
		{
			string bodyLine = bodyLines[i];
			if (i > 0)
			{
				body = body + "\r\n";
			}
			body = body + bodyLine;
		}
		_g2553._g2567();
		// The body is joined with CRLF, converted as one string and split again. The same list
		// object is filled in place, so the stack entry sees the result.
		body = _g3862.Copyright_LorriVik_g3896(body, lambdaInfo);
		bodyLines.Clear();
		bodyLines.AddRange(_g2940._g2965(body));
	}

	// Key: Lambda Token, Value: Lambda Code Lines
	private static readonly Dictionary<string, List<string>> lambdaBodies = new Dictionary<string, List<string>>();
}

internal sealed partial class LambdaVariable
{
	public bool IsPointer { get; }
	public bool IsReference { get; }
	public bool IsConst { get; }
	public bool IsCaptured { get; }
	public string Name { get; }
	public string SourceText { get; }
	public string TargetText { get; }

	public _g2212 TypeDetails { get; private set; }
	public string TypeName { get; private set; }
	public string TemplateArguments { get; private set; }
	public string TypeSuffix { get; private set; }
	public _g3922 TypeInfo { get; private set; }
	/// <summary>
	/// Starts as an empty set, so it is never null on a new instance.
	/// </summary>
	public HashSet<_g270> Usages { get; private set; } = new HashSet<_g270>();

	public LambdaVariable(string typeName, string templateArguments, string typeSuffix, bool isPointer, bool isReference, bool isConst, bool isCaptured, string name, string sourceText, string targetText)
	{
		int templateArgumentCount = templateArguments.Length > 0 ? _g2194._g2203(templateArguments) : 0;
		// When a mapping exists for this name and template-argument count, its mapped name is
		// used. TypeDetails below still keeps the original typeName.
		if (_g4083._g3940._g3037(typeName, templateArgumentCount, out _g3992 typeMapping))
		{
			TypeName = typeMapping._g770;
		}
		else
		{
			TypeName = typeName;
		}
		TypeSuffix = typeSuffix;
		TemplateArguments = templateArguments;
		TypeDetails = new _g2212(typeName, templateArguments);
		IsPointer = isPointer;
		IsReference = isReference;
		IsConst = isConst;
		IsCaptured = isCaptured;
		Name = name;
		// Must come after IsConst is set, because TypeInfo is built from it.
		UpdateTypeInfo();
		TargetText = targetText;
		SourceText = sourceText;
	}

	public LambdaVariable DeepCopy
	{
		get
		{
			// MemberwiseClone copies references, so Usages and TypeDetails are replaced on the
			// copy to avoid sharing them with the original.
			LambdaVariable copy = (LambdaVariable)this.MemberwiseClone();
			if (Usages != null) copy.Usages = _g264._g265<_g270>(Usages, null);
			if (TypeDetails != null) copy.TypeDetails = TypeDetails._g265;

			return copy;
		}
	}

	/// <summary>
	/// Only the first matching entry applies. The replacement text is parsed into name, template
	/// arguments and suffix, and TypeInfo is then rebuilt.
	/// </summary>
	public void ReplaceTypeName(IReadOnlyList<string> typeNames, IReadOnlyList<string> replacements)
	{
		for (int i = 0; i < typeNames.Count; i++)
		{
			if (TypeName == typeNames[i])
			{
				TypeDetails._g2217();
				_g3105._g3143(replacements[i], out string newTypeName, out string newTemplateArguments, out string newTypeSuffix);
				TypeName = newTypeName;
				TemplateArguments = newTemplateArguments;
				TypeSuffix = newTypeSuffix;
				UpdateTypeInfo();
				return;
			}
		}
	}
	private void UpdateTypeInfo()
	{
		// Must run again after any change to TypeName, TemplateArguments or TypeSuffix, since
		// TypeInfo is a snapshot of them.
		TypeInfo = new _g3922(TypeName, TemplateArguments, TypeSuffix, IsConst);
	}
}
