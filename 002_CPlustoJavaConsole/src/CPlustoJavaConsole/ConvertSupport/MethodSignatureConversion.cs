#pragma warning disable 219 // disable the "variable assigned but not used" warning 

using System;
using System.Collections.Generic;
using System.Text;

internal static partial class MethodSignatureConversion
{
	/// <summary>
	/// Rewrites one declaration line through a fixed sequence: decoration removal, parameter
	/// conversion, initializer list expansion, return type analysis, registration, then either an
	/// early return for function pointer kinds or creation of a GeneratedMethod. lineIndex is by
	/// reference because preprocessor brace duplication can insert lines above the signature.
	/// </summary>
	public static void ConvertMethodSignature(ref string line, FileConversionState fileState, List<string> lines, ref int lineIndex, StringBuilder output, string methodName, out bool hasVarArgs, List<string> defaultValues, string functionPointerMemberName, IReadOnlyList<FunctionPointerMember> functionPointerMembers, bool isPrototype, bool isGlobal, string typeParameters, out bool returnsPointer, bool skipReturnType, bool isAnalysisPass, MethodDeclarationKind methodKind, string accessModifier, bool addToFileDeclarations, out GeneratedMethod generatedMethod, string sourceContext)
	{
		// The out values must be set on every path, including the early returns for function
		// pointer declarations, where generatedMethod stays null.
		hasVarArgs = false;
		returnsPointer = false;
		generatedMethod = null;

		// clear any data left from the previous method
		if (fileState != null && fileState.RefObjectParameterNames != null)
		{
			// ConvertParameterList appends the name of each parameter it wraps in the reference
			// helper class to this list, so clearing it first leaves only this method's wrapped
			// names.
			fileState.RefObjectParameterNames.Clear();
		}

		bool returnsReference = false;
		DeclarationCleanup.RemoveThisOperators(ref line);
		bool isConstructor;
		// AdjustMethodName may rewrite the line, so every later position search runs on the
		// adjusted text.
		MethodConversion.AdjustMethodName(ref line, methodName, isPrototype, isAnalysisPass, out isConstructor);

		// Holds the text taken out of a __declspec(...) decoration; it is appended to the end of
		// the rewritten line as the very last step.
		string constraints = "";

		// remove any __declspec(...) decoration
		int declspecPos = TypeAnalysis.FindDeclspec(line);
		if (declspecPos > -1)
		{
			// The decoration's contents are read from the first '(' after it; if no matching ')'
			// is found, the line is left untouched.
			int propertyStartPos = line.IndexOf('(', declspecPos);
			int propertyEndPos = EnclosureHelper.GetEnclosedInParensEndPos(line, propertyStartPos);
			if (propertyEndPos > -1)
			{
				string properties = EnclosureHelper.GetEnclosedInParensContents(line, propertyStartPos, propertyEndPos);
				// Empty contents and a bare "..." produce no constraint text, but the decoration
				// is still removed below.
				if (properties.Length > 0 && properties != "...")
				{
					constraints = Keywords.ConstraintKeyword + " " + properties;
				}
				// Removes from the start of __declspec through its closing parenthesis inclusive,
				// hence the +1 on the length.
				line = line.Remove(declspecPos, propertyEndPos - declspecPos + 1);
				line = line.TrimEnd();
			}
		}

		// get method parameter list start position
		int parameterListStartPos;
		string parameterListText = "";
		// For an operator() overload the first '(' belongs to the operator's own "()", so the real
		// parameter list is found by walking back from the last ')'; in "bool operator()(int a)"
		// that lands on "(int a)".
		if (TextSearch.IndexOfOrdinal(TextSearch.RemoveWhitespace(line), Keywords.OperatorKeyword + "()") > -1)
		{
			int parensPos = line.LastIndexOf(')');
			if (parensPos > -1)
			{
				parameterListStartPos = EnclosureHelper.GetEnclosureStartPos(line, parensPos);
				parameterListText = EnclosureHelper.GetParameterListText(line, parameterListStartPos);
			}
			else
			{
				// Without any ')' there is no parameter list; -1 makes the parameter, initializer
				// and return type steps below skip their position-based work.
				parameterListStartPos = -1;
			}
		}
		else
		{
			parameterListStartPos = line.IndexOf('(');
			if (parameterListStartPos > -1)
			{
				parameterListText = EnclosureHelper.GetParameterListText(line, parameterListStartPos);
				// OperatorOverloadMethodMatches may rewrite the line, which moves the parenthesis,
				// so the start position is found again.
				if (MethodConversion.OperatorOverloadMethodMatches(ref line, parameterListStartPos))
				{
					parameterListStartPos = line.IndexOf('(');
				}
			}
		}

		// Both stay null when there is no parameter text; the analysis pass then counts zero
		// parameters.
		string[] parameterDeclarations = null;
		List<ParameterInfo> parameterInfos = null;
		if (parameterListText.Length > 0)
		{
			// The unmodified text is kept because the comma insertion below changes its length,
			// and the replacement further down must cover exactly the span that was in the line.
			string originalParameterListText = parameterListText;
			string convertedParameterList;

			// make sure a trailing "..." is separated from the preceding parameter
			if (TextSearch.EndsWithOrdinal(parameterListText.TrimEnd(), "...") && parameterListText.Trim() != "...")
			{
				// A comma goes directly before the "..." when the character just before it is not
				// one, so splitting yields the ellipsis as its own entry; "int n..." becomes "int
				// n,...".
				int ellipsisPos = TextSearch.LastIndexOfOrdinal(parameterListText, "...");
				if (StringUtility.GetChar(parameterListText, ellipsisPos - 1) != ',')
				{
					parameterListText = parameterListText.Insert(ellipsisPos, ",");
				}
			}

			parameterDeclarations = StringUtility.SplitParameters(parameterListText, ',', false);

			parameterInfos = new List<ParameterInfo>();

			// reformat parameter list
			if (fileState == null)
			{
				// Without a file state no reference parameter names are collected; otherwise the
				// wrapped names go into the list cleared above.
				convertedParameterList = ConvertParameterList(line, null, lines, lineIndex, output, parameterDeclarations, parameterInfos, methodName, isAnalysisPass, null, isPrototype, defaultValues, ref hasVarArgs, false, -1);
			}
			else
			{
				convertedParameterList = ConvertParameterList(line, fileState, lines, lineIndex, output, parameterDeclarations, parameterInfos, methodName, isAnalysisPass, fileState.RefObjectParameterNames, isPrototype, defaultValues, ref hasVarArgs, false, -1);
			}

			// Replaces the text just after '(' for the original length, so the parentheses
			// themselves stay where they were.
			line = TextSearch.ReplaceSubstring(line, parameterListStartPos + 1, originalParameterListText.Length, convertedParameterList);
		}

		// constructor initializer list
		if (parameterListStartPos > -1)
		{
			// skip past any spaces (might be a space between operator and paren)
			MethodConversion.SkipSpaces(ref line, ref parameterListStartPos);

			// Only a '(' or '[' at this position starts a search for the closing character;
			// anything else leaves -1, and then no initializer list is looked for.
			int parameterListEndPos = -1;
			if (line[parameterListStartPos] == '(')
			{
				parameterListEndPos = EnclosureHelper.GetEnclosedInParensEndPos(line, parameterListStartPos);
			}
			else if (line[parameterListStartPos] == '[')
			{
				parameterListEndPos = EnclosureHelper.GetEnclosedInParensEndPos(line, parameterListStartPos);
			}

			int colonPos;
			if (parameterListEndPos > -1)
			{
				// The first ':' outside quotes after the parameter list is taken as the
				// initializer list colon, unless it is the first half of a "::" scope operator.
				colonPos = StringUtility.IndexOfOutsideQuotes(line, ":", parameterListEndPos, true);
				// make sure what we found is not scope resolution operator
				if (colonPos > -1 && line.Length > colonPos + 1 && line[colonPos + 1] == ':')
				{
					colonPos = -1;
				}
			}
			else
			{
				colonPos = -1;
			}

			// Header declarations have no body to receive statements, so initializer lists are
			// expanded only for other kinds; the statements go right after the first "{" line
			// following the signature.
			if (colonPos > -1 && methodKind != MethodDeclarationKind.MethodHeaderDeclaration)
			{
				int firstOpenBracePos;
				LineSearch.FindLine((IReadOnlyList<string>)lines, "{", lineIndex + 1, true, false, out firstOpenBracePos, "", false);

				// when the opening brace follows a preprocessor block, repeat it in each branch
				int endifPos;
				// When a #endif sits between the signature and the brace line, the brace is copied
				// into every branch of that preprocessor block so each branch still opens the
				// body.
				if (firstOpenBracePos > lineIndex + 1 && CodeSearch.FindLineInRange(lines, "#endif", lineIndex + 1, firstOpenBracePos - lineIndex, true, false, out endifPos))
				{
					string braceLine = lines[firstOpenBracePos];
					// The original brace line is replaced with a marker rather than removed, so
					// endifPos and lineIndex stay valid while copies are inserted.
					lines[firstOpenBracePos] = "ignore";
					lines.Insert(endifPos, braceLine);
					int nestingLevel = 0;
					bool hasElse = false;
					// Walks backward from the #endif, counting nested #endif lines up and #if
					// lines down, so only #elif, #else and #if at the block's own level are acted
					// on.
					for (int index = endifPos - 1; index >= 0; index--)
					{
						if (StringUtility.StartsWithWord(lines[index], 0, "#endif", true, true))
						{
							nestingLevel++;
						}
						else if (StringUtility.StartsWithWord(lines[index], 0, "#elif", true, true) && nestingLevel == 0)
						{
							lines.Insert(index, braceLine);
							endifPos++;
							// An insertion at or above the signature pushes it down one line, so
							// lineIndex is advanced to keep pointing at it.
							if (lineIndex >= index)
							{
								lineIndex = lineIndex + 1;
							}
						}
						else if (StringUtility.StartsWithWord(lines[index], 0, "#else", true, true) && nestingLevel == 0)
						{
							hasElse = true;
							lines.Insert(index, braceLine);
							endifPos++;
							if (lineIndex >= index)
							{
								lineIndex = lineIndex + 1;
							}
						}
						else if (StringUtility.StartsWithWord(lines[index], 0, "#if", true, true))
						{
							if (nestingLevel == 0)
							{
								if (hasElse)
								{
									break;
								}
								// With no #else in the block, the two inserts at the same position
								// produce a brace copy, then "#else", then the copy added earlier,
								// then "#endif", so both branches open the body.
								lines.Insert(endifPos, "#else");
								lines.Insert(endifPos, braceLine);
								hasElse = true;
								break;
							}
							nestingLevel--;
						}
					}
					// The insertions shifted the lines, so the brace position is searched again;
					// it now finds the first brace copy after the signature.
					LineSearch.FindLine((IReadOnlyList<string>)lines, "{", lineIndex + 1, true, false, out firstOpenBracePos, "", false);
				}

				// Everything after the colon is the initializer list; it is cut from the signature
				// so the Java declaration keeps only name and parameters.
				string initializerListText = line.Substring(colonPos + 1);
				line = line.Substring(0, colonPos);

				string assignmentIndent = StringUtility.LeadingWhitespace + Formatting.Indent;

				string[] initializers = StringUtility.SplitParameters(initializerListText, ',', false);

				int numOfConstructorFunctionCalls = 0;
				int baseClassConstructorFunctionCallPos = -1;
				// Marks initializers identified as constructor calls; a marked entry is written
				// only if it is the single base class call chosen below.
				bool[] isConstructorCall = new bool[initializers.Length];
				int functionPointerMemberPos = -1;
				// The classification pass runs only when a function pointer member name or member
				// list is supplied; otherwise every parenthesized initializer is treated as a
				// member assignment.
				if (functionPointerMemberName.Length > 0 || functionPointerMembers != null && functionPointerMembers.Count > 0)
				{
					for (int i = 0; i < initializers.Length; i++)
					{
						int parensPos = initializers[i].IndexOf('(');
						if (parensPos > -1)
						{
							string memberName = initializers[i].Substring(0, parensPos).Trim();
							// An initializer named after the function pointer member becomes an
							// invoke call instead of a field assignment.
							if (memberName == functionPointerMemberName) // function pointer member
							{
								functionPointerMemberPos = i;
							}
							else if (functionPointerMembers != null)
							{
								// A name containing "::", or one matching any of a member's name
								// forms, is taken as a base class constructor call, and the last
								// one found is remembered.
								if (memberName.Contains("::"))
								{
									numOfConstructorFunctionCalls++;
									isConstructorCall[i] = true;
									baseClassConstructorFunctionCallPos = i;
								}
								else
								{
									foreach (FunctionPointerMember member in functionPointerMembers)
									{
										if (memberName == member.MemberName || memberName == member.ClassAndMemberNameFinalFormPackageQualified || memberName == member.ClassAndMemberName) // match found
										{
											numOfConstructorFunctionCalls++;
											isConstructorCall[i] = true;
											baseClassConstructorFunctionCallPos = i;
											break;
										}
									}
								}

								// Outside the analysis pass a second such call is noted and the
								// base position is reset to -1, so none of the marked calls is
								// written as a super call.
								if (numOfConstructorFunctionCalls > 1 && !isAnalysisPass)
								{
									Statistics.UpdateStatistics(ConversionNote.ConstructorHasCallsToMultipleBaseClassConstructors);
									baseClassConstructorFunctionCallPos = -1;
									break;
								}
							}
						}
					}
				}

				// Counts emitted statements; each insert goes at firstOpenBracePos + 1 + this
				// count, which keeps the statements in initializer order directly after the brace.
				int numOfAssignmentStatements = 0;
				for (int i = 0; i < initializers.Length; i++)
				{
					int parensPos = initializers[i].IndexOf('(');
					// Initializers without parentheses produce no statement.
					if (parensPos > -1)
					{
						if (functionPointerMemberPos == i)
						{
							int openParenPos = initializers[i].IndexOf('(');
							string callTemp;
							if (openParenPos > -1)
							{
								// The argument list keeps its parentheses, so "cb(x, y)" gives the
								// invoke keyword followed by "(x, y);".
								callTemp = initializers[i].Substring(openParenPos).Trim();
							}
							else
							{
								callTemp = initializers[i].Trim();
							}
							lines.Insert(firstOpenBracePos + 1 + numOfAssignmentStatements, assignmentIndent + Keywords.InvokeKeyword + callTemp + ";");
							numOfAssignmentStatements++;
						}
						else if (baseClassConstructorFunctionCallPos == i)
						{
							int openParenPos = initializers[i].IndexOf('(');
							string callTemp;
							if (openParenPos > -1)
							{
								// "Base(a)" becomes the super keyword followed by "(a);" as the
								// body's first emitted statements allow.
								callTemp = initializers[i].Substring(openParenPos).Trim();
							}
							else
							{
								callTemp = initializers[i].Trim();
							}
							lines.Insert(firstOpenBracePos + 1 + numOfAssignmentStatements, assignmentIndent + Keywords.SuperKeyword + callTemp + ";");
							numOfAssignmentStatements++;
						}
						else if (!isConstructorCall[i])
						{
							// The member name is the text before '(' and the initializer is the
							// text inside the parentheses.
							string instanceVariableName = initializers[i].Substring(0, parensPos).Trim();
							string initializer = EnclosureHelper.GetEnclosedInParensContents(initializers[i], parensPos);

							bool initializerIsBraceEnclosedList = TextSearch.StartsWithChar(initializer, '{');
							string[] initializerParameters;
							string typeName, extraBrackets, initializerCount;
							if (initializerIsBraceEnclosedList)
							{
								// For "values({1, 2})" the list contents "1, 2" are split into
								// separate values; an empty brace list or empty parentheses give
								// no values.
								string initializerBraceEnclosedListContents = EnclosureHelper.GetEnclosedInParensContents(initializer, 0);
								if (initializerBraceEnclosedListContents.Length > 0)
								{
									initializerParameters = StringUtility.SplitParameters(initializerBraceEnclosedListContents, ',', false);
								}
								else
								{
									initializerParameters = new string[0];
								}
							}
							else if (initializer.Length == 0)
							{
								initializerParameters = new string[0];
							}
							else
							{
								initializerParameters = StringUtility.SplitParameters(initializer, ',', false);
							}

							// Looks up the member's declared type name, extra brackets and element
							// count; an empty count means no fixed-size array is known for it.
							TypeRegistry.Instance.ParseBracedInitializerList(instanceVariableName, out typeName, out extraBrackets, out initializerCount);

							if (initializerIsBraceEnclosedList && initializerCount.Length > 0)
							{
								// A braced list for a member with a known count is written element
								// by element, so "values({1, 2})" yields "values[0] = 1;" and
								// "values[1] = 2;".
								for (int index = 0; index < initializerParameters.Length; index++)
								{
									lines.Insert(firstOpenBracePos + 1 + numOfAssignmentStatements, assignmentIndent + instanceVariableName + "[" + index.ToString() + "] = " + initializerParameters[index] + ";");
									numOfAssignmentStatements++;
								}
							}
							else
							{
								if (!isGlobal)
								{
									// Non-global members are qualified with "this." so the field
									// is assigned even when a parameter has the same name.
									instanceVariableName = "this." + instanceVariableName;
								}

								// Outer braces are stripped only when they enclose the whole
								// initializer, so "{5}" becomes "5" while "{a}, {b}" is kept.
								if (initializer.Length > 0 && initializer[0] == '{' && EnclosureHelper.GetEnclosedInParensEndPos(initializer, 0) == initializer.Length - 1)
								{
									initializer = initializer.Substring(1, initializer.Length - 2);
								}
								// A single value is assigned directly for primitive members,
								// wrapped in a constructor call when the member's type is a known
								// class, and otherwise assigned as written.
								if (initializerParameters.Length == 1 && initializer.Length > 0)
								{
									if (TypeRegistry.Instance.IsPrimativeTypedInstance(instanceVariableName))
									{
										lines.Insert(firstOpenBracePos + 1 + numOfAssignmentStatements, assignmentIndent + instanceVariableName + " = " + initializer + ";");
									}
									else if (typeName.Length > 0 && TypeRegistry.Instance.IsKnownClass(typeName))
									{
										lines.Insert(firstOpenBracePos + 1 + numOfAssignmentStatements, assignmentIndent + instanceVariableName + " = " + Keywords.NewKeyword + " " + typeName + extraBrackets + "(" + initializer + ");");
									}
									else
									{
										lines.Insert(firstOpenBracePos + 1 + numOfAssignmentStatements, assignmentIndent + instanceVariableName + " = " + initializer + ";");
									}
								}
								else if (typeName.Length > 0)
								{
									// Zero or several values with a known type become a
									// constructor call taking all of them, such as "new Point(x,
									// y)" for a member of type Point.
									lines.Insert(firstOpenBracePos + 1 + numOfAssignmentStatements, assignmentIndent + instanceVariableName + " = " + Keywords.NewKeyword + " " + typeName + extraBrackets + "(" + initializer + ");");
								}
								else
								{
									// the type of the member could not be determined
									lines.Insert(firstOpenBracePos + 1 + numOfAssignmentStatements, assignmentIndent + instanceVariableName + " = " + Keywords.NewKeyword + " <type missing>(" + initializer + ");");
								}
								numOfAssignmentStatements++;
							}
						}
					}
				}
			}
		}

		// determine the return type
		string returnType = "";
		string returnTypeArguments = "";
		string returnTypeArrayBrackets = "";
		bool returnsString = false;
		// The return type is analyzed only when there is a method name and the caller has not
		// asked to skip it.
		if (methodName.Length > 0 && !skipReturnType)
		{
			int searchStartPos;
			if (parameterListStartPos > -1)
			{
				// The method name is searched as a whole word, from the parameter list position
				// when there is one.
				searchStartPos = StringUtility.FindWord(line, methodName, parameterListStartPos, true);
			}
			else
			{
				searchStartPos = StringUtility.FindWord(line, methodName, -1, true);
			}

			if (searchStartPos == -1)
			{
				// Fallback: a plain search outside quotes, then back to just after the last space
				// before the match, so any prefix attached to the name counts as part of it.
				searchStartPos = StringUtility.IndexOfOutsideQuotes(line, methodName, 0, true);

				if (searchStartPos > -1)
				{
					int spacePos = line.LastIndexOf(' ', searchStartPos);
					if (spacePos > -1)
					{
						searchStartPos = spacePos + 1;
					}
				}
			}

			if (searchStartPos > -1 && line.Length >= searchStartPos)
			{
				// the return type has already been converted to Java
				char precedingChar = StringUtility.GetChar(line, searchStartPos - 1);
				// The character immediately before the name decides the form: ']' means an array
				// type, '*' a pointer, '&' a reference, anything else a plain type.
				if (precedingChar == ']') // array return type
				{
					int arrayBracketPos = line.LastIndexOf(']', searchStartPos - 1);
					int openBracket = EnclosureHelper.GetOpenBracketStartPos(line, arrayBracketPos);

					// For "int[] f(" the brackets "[]" are kept separately and "int" becomes the
					// return type.
					returnTypeArrayBrackets = line.Substring(openBracket, 1 + arrayBracketPos - openBracket);
					returnType = CodeSearch.GetTypeBeforePosition(line, openBracket, TypeScanMode.None).Trim();
				}
				else if (precedingChar == '*') // pointer return type
				{
					int count;
					count = 1;
					// Counts consecutive '*' characters directly before the name; "char **f("
					// gives count 2 with typePos on the first '*'.
					int typePos = line.LastIndexOf('*', searchStartPos);

					while (StringUtility.GetChar(line, typePos - 1) == '*')
					{
						count++;
						typePos = line.LastIndexOf('*', typePos - 1);
					}

					returnType = CodeSearch.GetTypeBeforePosition(line, typePos, TypeScanMode.None).Trim();

					if (returnType.Length > 0)
					{
						// The stars are removed only when a type was found before them; otherwise
						// the line keeps its pointer syntax and returnsPointer stays false.
						line = line.Remove(typePos, count);

						// in case there were any spaces between * and * :
						StringUtility.RemoveSpacesAt(ref line, typePos);
						StringUtility.TrimEndWhitespace(ref line);

						returnsPointer = true;

						bool returnsPointerToValueType = !TextSearch.EndsWithChar(returnType, '>') && TypeAnalysis.IsPotentialValueType(returnType);
						bool isCharString = TypeAnalysis.IsCharString(returnType);
						if (count == 1)
						{
							// A single pointer becomes an array return only when the type is not a
							// char string and the method body allocates an array; "int *f(" then
							// turns into "int[] f(".
							if (!isCharString && ArrayAnalysis.MethodContainsArrayAllocation(lines, lineIndex))
							{
								// default to array
								returnTypeArrayBrackets = "[]";

								// Searching from two characters before the removed stars finds the
								// space ending the type name, where the brackets go.
								int spacePos = line.IndexOf(' ', typePos - 2);
								line = line.Insert(spacePos, returnTypeArrayBrackets);
							}
						}
						else if (count > 1)
						{
							// Two or more pointer levels always become array brackets, using the
							// count of stars removed.
							returnTypeArrayBrackets = ArrayAnalysis.GetArrayBrackets(count);

							int spacePos = line.IndexOf(' ', typePos - 2);
							line = line.Insert(spacePos, returnTypeArrayBrackets);
						}

						// A char pointer return becomes String, including the array form for
						// multiple levels, and is flagged through returnsString.
						if (isCharString)
						{
							line = StringUtility.ReplaceWord(line, TypeAnalysis.CharTypeName, "String", false, true);
							returnsString = true;
						}
						else if (returnsPointerToValueType && count == 1)
						{
							// A single pointer to a value type has no Java counterpart, so it is
							// only noted in the statistics.
							Statistics.UpdateStatistics(ConversionNote.MethodReturningPointerToValueType);
						}
					}
				}
				else if (precedingChar == '&') // reference return type
				{
					// The '&' is dropped from the line; the reference flag is passed on when the
					// function is registered.
					int typePos = line.LastIndexOf('&', searchStartPos);
					returnType = CodeSearch.GetTypeBeforePosition(line, typePos, TypeScanMode.None).Trim();

					line = line.Remove(typePos, 1);

					// in case there were any spaces between the type and & :
					StringUtility.RemoveSpacesAt(ref line, typePos);
					StringUtility.TrimEndWhitespace(ref line);

					returnsReference = true;
				}
				else
				{
					returnType = CodeSearch.GetTypeBeforePosition(line, searchStartPos, TypeScanMode.None).Trim();
				}

				// A generic return type is split into base name and arguments; '*' inside the
				// arguments is removed in the line too, so "vector<int*>" gives "vector" and
				// "<int>".
				if (TextSearch.EndsWithChar(returnType, '>')) // generic return type
				{
					int templateArgsPos = EnclosureHelper.GetEnclosureStartPos(returnType, returnType.Length - 1);
					if (templateArgsPos > -1)
					{
						returnTypeArguments = returnType.Substring(templateArgsPos);
						if (returnTypeArguments.IndexOf('*') > -1)
						{
							string original = returnTypeArguments;
							returnTypeArguments = returnTypeArguments.Replace("*", "");
							StringUtility.TrimEndWhitespace(ref returnTypeArguments);

							line = line.Replace(original, returnTypeArguments);
						}
						returnType = returnType.Substring(0, templateArgsPos).TrimEnd();
					}
				}
				else if (returnType.IndexOf('>') > -1) // remove * from the return type
				{
					string original = returnType;
					returnType = returnType.Replace("*", "");
					line = line.Replace(original, returnType);
				}
				else if (returnType == Keywords.AutoKeyword)
				{
					string autoResultType;
					string autoResultTypeArguments;
					string autoResultTypeArrayBrackets;
					// An auto return type is inferred from the method body; if nothing is found
					// the keyword stays and the case is noted.
					TypeAnalysis.GetAutoReturnType(lines, lineIndex, out autoResultType, out autoResultTypeArguments, out autoResultTypeArrayBrackets);
					if (autoResultType.Length > 0)
					{
						line = StringUtility.ReplaceWord(line, Keywords.AutoKeyword, autoResultType + autoResultTypeArguments + autoResultTypeArrayBrackets, false, true);
						returnType = autoResultType;
						returnTypeArguments = autoResultTypeArguments;
						returnTypeArrayBrackets = autoResultTypeArrayBrackets;
					}
					else
					{
						// cannot determine the type, no changes made
						Statistics.UpdateStatistics(ConversionNote.AutoFunctionTypeNotDetermined);
					}
				}
			}
		}

		// insert the type parameters before the return type
		if (returnType.Length > 0 && methodKind != MethodDeclarationKind.FunctionPointer && typeParameters.Length > 0)
		{
			// Type parameters go before the first whole-word occurrence of the return type;
			// function pointer declarations are excluded because the interface header carries them
			// instead.
			int returnTypePos = StringUtility.IndexOfWord(line, returnType, 0, true);
			if (returnTypePos > -1)
			{
				line = line.Insert(returnTypePos, typeParameters + " ");
			}
		}

		// void is cleared so the registered function and the GeneratedMethod both see an empty
		// type for methods without a return value.
		if (returnType == Keywords.VoidKeyword)
		{
			returnType = "";
		}
		if (methodName.Length > 0)
		{
			if (isAnalysisPass)
			{
				// Registration happens only in the analysis pass, and only when every parameter
				// declaration produced a ParameterInfo.
				int parameterCount = parameterDeclarations == null ? 0 : parameterDeclarations.Length;
				if (parameterInfos == null || parameterCount == parameterInfos.Count)
				{
					// Parameters with defaults are optional; three parameters with one default
					// value give two required parameters.
					int requiredParameterCount = parameterCount - defaultValues.Count;
					bool isDeclspecProperty = methodKind == MethodDeclarationKind.DeclspecProperty;
					// A declspec property is registered without a return value even when a type
					// was found.
					bool hasReturnValue = returnType.Length > 0 && !isDeclspecProperty;
					DataTypeKind returnTypeKind;
					if (returnType.Length > 0)
					{
						returnTypeKind = TypeRegistry.Instance.GetPrimativeType(returnType);
					}
					else
					{
						returnTypeKind = DataTypeKind.None;
					}
					bool isPublic = accessModifier == Keywords.PublicKeyword;
					bool isPrivate = !isPublic && accessModifier == Keywords.PrivateKeyword;
					// Static and abstract are detected by searching the rewritten line for the
					// keywords as whole words.
					bool isStatic = StringUtility.IndexOfWord(line, Keywords.StaticKeyword, 0, true) > -1;
					bool isAbstract = StringUtility.IndexOfWord(line, Keywords.AbstractKeyword, 0, true) > -1;
					TypeRegistry.Instance.AddFunction(methodName, functionPointerMemberName, isPublic, isPrivate, isGlobal,
						parameterCount, requiredParameterCount, parameterInfos, returnsString, returnType, returnTypeArguments,
						returnTypeArrayBrackets, hasReturnValue, isDeclspecProperty, returnsPointer, returnsReference,
						returnTypeKind, sourceContext, isStatic, isPrototype, isAbstract);
				}
			}
		}

		// convert a function pointer declaration into a functional interface
		if (!isAnalysisPass && methodKind == MethodDeclarationKind.FunctionPointer && output != null)
		{
			// The counter is bumped before the duplicate check below, and the method returns at
			// the end of this block whether or not an interface is written.
			Statistics.IncrementMethodsConvertedToInterfaces(output);

			// The function pointer's own name becomes the interface's single method name "invoke".
			line = StringUtility.ReplaceWord(line, methodName, "invoke", false, true);

			// The name plus the rewritten signature without its trailing ';' forms the key that
			// keeps one interface per distinct signature within the current class.
			string functionSignature = methodName + line.TrimStart().TrimEnd(new char[]{';'});

			if (fileState != null)
			{
				if (ClassContext.Instance.SignatureCount == 0 || !ClassContext.Instance.ContainsSignature(functionSignature))
				{
					ClassContext.Instance.AddSignature(functionSignature);

					string className = ClassContext.Instance.ClassName;
					string classNameFinalForm;
					if (className.Length > 0)
					{
						// Inside a class the type is registered under "ClassName.methodName"; at
						// top level the bare name is used.
						classNameFinalForm = className + "." + methodName;
					}
					else
					{
						classNameFinalForm = methodName;
					}

					TypeRegistry.Instance.AddType(methodName, classNameFinalForm, DataTypeKind.FunctionPointerType, (List<FunctionPointerMember>)null);
					TypeEntry functionPointerType = TypeRegistry.Instance.FindExactType(classNameFinalForm);
					// Only the first signature recorded for a registered type is kept.
					if (functionPointerType != null && functionPointerType.Signature.Length == 0)
					{
						functionPointerType.SetSignature(line, false);
					}

					// With addToFileDeclarations the interface is queued in the file state's extra
					// declarations and the method returns; otherwise it is written straight to the
					// output using the line's indentation and CRLF line breaks.
					if (addToFileDeclarations)
					{
						fileState.AdditionalDeclarations.Add("");
						fileState.AdditionalDeclarations.Add("FunctionalInterface");
						fileState.AdditionalDeclarations.Add((accessModifier.Length > 0 ? accessModifier + " " : "") + "interface " + methodName + typeParameters);
						fileState.AdditionalDeclarations.Add("{");
						// The interface method always ends with exactly one ';', whether or not
						// the rewritten line already had one.
						if (TextSearch.EndsWithChar(line, ';'))
						{
							fileState.AdditionalDeclarations.Add(Formatting.Indent + line.TrimStart());
						}
						else
						{
							fileState.AdditionalDeclarations.Add(Formatting.Indent + line.TrimStart() + ";");
						}
						fileState.AdditionalDeclarations.Add("}");
						return;
					}

					string tabIndent = StringUtility.GetLeadingWhitespace(line);

					output.Append("\r\n" + tabIndent + "FunctionalInterface");
					output.Append("\r\n" + tabIndent + (accessModifier.Length > 0 ? accessModifier + " " : "") + "interface " + methodName + typeParameters);
					output.Append("\r\n" + tabIndent + "{");
					if (TextSearch.EndsWithChar(line, ';'))
					{
						output.Append("\r\n" + tabIndent + Formatting.Indent + line.TrimStart());
					}
					else
					{
						output.Append("\r\n" + tabIndent + Formatting.Indent + line.TrimStart() + ";");
					}
					output.Append("\r\n" + tabIndent + "}");
					output.Append("\r\n");
				}
			}
			return;
		}

		if (methodKind == MethodDeclarationKind.APIDeclaration)
		{
			// An API declaration gets "native" added after its declaration keyword.
			line = StringUtility.ReplaceWord(line, Keywords.ApiDeclarationKeyword, Keywords.ApiDeclarationKeyword + " native", false, true);
		}

		// Reached only by non-function-pointer kinds; hands the return type, its type arguments
		// and array brackets back to the caller.
		generatedMethod = new GeneratedMethod(returnType, returnTypeArguments, returnTypeArrayBrackets);

		if (constraints.Length > 0)
		{
			// The __declspec contents come last so they follow the parameter list and any other
			// text on the line.
			line = line + " " + constraints;
		}
	}


	/// <summary>
	/// Renames operator[] to get and, when asked, adds a set method built from what the getter's
	/// body returns. The three replacements first remove spaces around the operator keyword and its
	/// brackets, so both "&amp;operator[]" and "operator[]" match and are replaced with "get".
	/// </summary>
	public static void ConvertIndexerOperator(ref string line, bool generateSetter, List<string> lines, int lineIndex)
	{
		// convert operator[] patterns to get()
		line = line.Replace("& " + Keywords.OperatorKeyword, "&" + Keywords.OperatorKeyword);
		line = line.Replace(Keywords.OperatorKeyword + " [", Keywords.OperatorKeyword + "[");
		line = line.Replace(Keywords.OperatorKeyword + "[ ", Keywords.OperatorKeyword + "[");

		string getMethodCall = "get";
		line = StringUtility.ReplaceText(line, "&" + Keywords.OperatorKeyword + "[]", getMethodCall, false, true);
		line = StringUtility.ReplaceText(line, Keywords.OperatorKeyword + "[]", getMethodCall, false, true);

		if (generateSetter)
		{
			// Tracks brace depth while scanning the getter body for its return statement.
			BraceCounter braceCounter = new BraceCounter();

			// find the variable returned by the indexer
			string instanceVariableName = "";

			for (int lineNum = lineIndex + 1; lineNum < lines.Count; lineNum++)
			{
				string searchLine = lines[lineNum];

				// Lines carrying the skip marker are ignored entirely, and trailing comments are
				// removed before brace counting.
				if (!StringUtility.StartsWithWord(searchLine, 0, ConversionMarkers.SkipLinePrefix, true, true))
				{
					string comment;
					ConversionMarkers.ExtractTrailingComment(ref searchLine, out comment);

					bool unusedFlag;
					// A line that ProcessLine reports on is not examined for a return; the scan
					// stops on such a line only when it starts with '}' and the depth is back to
					// zero.
					if (braceCounter.ProcessLine(searchLine.Trim(), out unusedFlag))
					{
						if (!TextSearch.StartsWithChar(searchLine.TrimStart(), '}') || braceCounter.Depth != 0)
						{
							continue;
						}
						break;
					}

					if (StringUtility.StartsWithWord(lines[lineNum], 0, Keywords.ReturnKeyword, true, true))
					{
						// The expression after "return" with ';' and spaces trimmed off, so
						// "return data[i];" yields "data[i]".
						instanceVariableName = lines[lineNum].TrimStart().Substring(Keywords.ReturnKeyword.Length).Trim().TrimEnd(new char[]{';', ' '});
						break;
					}
				}
			}

			int getMethodPos = TextSearch.IndexOfOrdinal(line, getMethodCall);
			// Everything before "get" is taken as the element type; for "int get(int i)" that is
			// "int".
			string fullType = line.Substring(0, getMethodPos).Trim();

			int parenPos = line.IndexOf('(');
			// set the indexer parameters
			if (parenPos > -1)
			{
				string parameterList = EnclosureHelper.GetEnclosedInParensContents(line, parenPos);

				// The setter takes the getter's parameters plus a value of the element type, so
				// "(int i)" becomes "(int i, int value)".
				string indexParameterDeclaration = "(" + parameterList + ", " + fullType + " value)";

				string indentStr = StringUtility.GetLeadingWhitespace(line);
				int lineNum = LineSearch.FindFunctionSignatureBodyStart(lines, lineIndex);
				if (lineNum > -1)
				{
					string method = "set";

					// The setter's signature, braces and body line are inserted directly after the
					// line returned by FindFunctionSignatureBodyStart.
					lines.Insert(lineNum + 1, indentStr + Keywords.VoidKeyword + " " + method + indexParameterDeclaration);
					lines.Insert(lineNum + 2, indentStr + "{");
					bool setterWritten = false;

					if (instanceVariableName.Length > 0 && TextSearch.EndsWithChar(instanceVariableName, ']'))
					{
						int openBracketStartPos = EnclosureHelper.GetOpenBracketStartPos(instanceVariableName, instanceVariableName.Length - 1);
						if (openBracketStartPos > -1)
						{
							string baseName = instanceVariableName.Substring(0, openBracketStartPos).TrimEnd();
							string containerType;
							string elementType;
							string remainingBrackets;
							// A returned element of an STL collection instance decides the body:
							// leftover brackets give a direct assignment, and a vector gives a set
							// call.
							if (StlAnalysis.IsStlCollectionInstance(baseName, out containerType, out elementType, out remainingBrackets, false, false))
							{
								if (remainingBrackets.Length > 0)
								{
									setterWritten = true;
									lines.Insert(lineNum + 3, indentStr + Formatting.Indent + instanceVariableName + " = value;");
								}
								else if (containerType == StlTypes.GetJavaClassName(StlContainer.STLVector))
								{
									// indexer assignment to a vector instance
									setterWritten = true;

									// For a vector the index argument is the parameter name, so
									// "return items[index];" produces "items.set(index, value);".
									string parameterNameOnly = NameHelper.ExtractName(parameterList, -1);
									lines.Insert(lineNum + 3, indentStr + Formatting.Indent + baseName + ".set(" + parameterNameOnly + ", value);");
								}
							}
						}
					}

					if (!setterWritten)
					{
						// When no body can be derived, a task comment is inserted and the setter
						// is otherwise left empty.
						lines.Insert(lineNum + 3, ConversionMarkers.CommentPrefix + " " + Options.Comments.TaskPrefix + App.ProductName + " cannot determine the 'set' logic for this indexer:");
					}

					lines.Insert(lineNum + 4, indentStr + "}");
				}
			}
		}
	}

	/// <summary>
	/// Rewrites each parameter declaration in place and returns them joined with ", ". For each
	/// declaration it adds one ParameterInfo, appends any default value to defaultValues, sets
	/// hasVarArgs for "...", and records wrapped reference parameter names in
	/// refObjectParameterNames.
	/// </summary>
	public static string ConvertParameterList(string line, FileConversionState fileState, List<string> lines, int lineIndex, StringBuilder output, string[] parameterDeclarations, List<ParameterInfo> parameterInfos, string methodName, bool isAnalysisPass, List<string> refObjectParameterNames, bool isPrototype, List<string> defaultValues, ref bool hasVarArgs, bool isLambda, int lambdaIndex)
	{
		// Parallel per-parameter arrays filled in the first loop and read in the joining loop,
		// where they decide the final modifier and attribute notes.
		string[] rewrittenParameterNames = new string[parameterDeclarations.Length];
		bool[] isConstPointer = new bool[parameterDeclarations.Length];
		bool[] needsFinalModifier = new bool[parameterDeclarations.Length];
		bool[] isArrayOrString = new bool[parameterDeclarations.Length];
		string[] leadingAttributes = new string[parameterDeclarations.Length];

		int unnamedParameterCount = 0;
		bool defaultValueSpecified = false;
		string finalParameterListText;
		for (int i = 0; i < parameterDeclarations.Length; i++)
		{
			bool isReference = false;
			bool hasReferenceSymbol = false;
			bool isStlTuple = false;
			string stlTupleTypeName = "";

			parameterDeclarations[i] = parameterDeclarations[i].Trim();

			if (TypeAnalysis.IsVarArgs(parameterDeclarations[i]))
			{
				// A placeholder ParameterInfo keeps parameterInfos aligned with the declarations;
				// the declaration text is left as written.
				parameterInfos.Add(new ParameterInfo("struct", "", "", false, false, false, false, "", "", ""));
			}
			else
			{
				NameCleanup.CleanUpParameterDeclaration(ref parameterDeclarations[i], !isAnalysisPass, true);

				string arrayBrackets = "";
				bool isArray = false;
				bool typeIsString = false;

				// this parameter is an inline function definition
				string functionDefinitionName;
				// A parameter that is a full function definition is converted now and replaced by
				// a functional interface type, so "int cmp(int a, int b)" ends up as "cmpDelegate
				// cmp".
				if (TypeAnalysis.IsPotentialCPPFunctionDefinition(parameterDeclarations[i], true, out functionDefinitionName))
				{
					if (functionDefinitionName.Length > 0)
					{
						parameterDeclarations[i] = functionDefinitionName;
					}

					// convert to Java now instead of waiting for the next conversion pass
					MethodConversion.ConvertFunctionDefinition(ref parameterDeclarations[i], lines, ref lineIndex, false, true, false, Keywords.PublicKeyword);
					string origFunctionName = TypeAnalysis.ExtractFunctionNameFromPotentialCPPFunctionDefinition(parameterDeclarations[i]);
					string functionName = origFunctionName + "Delegate";
					string functionDeclaration = StringUtility.GetLeadingWhitespace(line) + parameterDeclarations[i];
					functionDeclaration = StringUtility.ReplaceWord(functionDeclaration, origFunctionName, functionName, false, true);

					bool unusedHasVarArgs, unusedReturnsPointer;
					GeneratedMethod unusedGeneratedMethod;
					// Passing the FunctionPointer kind makes the nested call write the
					// "cmpDelegate" interface to output and return without a GeneratedMethod.
					ConvertMethodSignature(ref functionDeclaration, fileState, lines, ref lineIndex, output, functionName, out unusedHasVarArgs, defaultValues, "", null, false, false, "", out unusedReturnsPointer, false, isAnalysisPass, MethodDeclarationKind.FunctionPointer, "", false, out unusedGeneratedMethod, "");

					parameterDeclarations[i] = functionDeclaration.TrimStart();
					// If the result still has parentheses, the declaration is reduced to the
					// interface type followed by the original name.
					if (parameterDeclarations[i].IndexOf('(') > -1)
					{
						parameterDeclarations[i] = functionName + " " + origFunctionName;
					}
				}

				// remove a leading bracketed attribute
				if (TextSearch.StartsWithChar(parameterDeclarations[i], '['))
				{
					int closeBracket = EnclosureHelper.GetEnclosedInParensEndPos(parameterDeclarations[i], 0);
					if (closeBracket > -1)
					{
						// The attribute is dropped from the declaration but kept so the joining
						// loop can note that it was ignored.
						leadingAttributes[i] = parameterDeclarations[i].Substring(0, closeBracket + 1);
						parameterDeclarations[i] = parameterDeclarations[i].Substring(closeBracket + 1).TrimStart();
					}
				}

				parameterDeclarations[i] = StringUtility.ReplaceWord(parameterDeclarations[i], "volatile ", "", false, true);

				bool isConst = StringUtility.IndexOfWord(parameterDeclarations[i], Keywords.ConstKeyword, 0, true) > -1;
				// A const pointer has exactly one const placed after a '*': "int * const p"
				// qualifies, while "const int * const p" has two and does not.
				isConstPointer[i] = isConst && TextSearch.RemoveWhitespace(parameterDeclarations[i]).IndexOf("*const") > -1 && StringUtility.CountOccurrences(parameterDeclarations[i], "const") == 1;

				if (isConst)
				{
					// const is stripped from the type text; its meaning comes back later as the
					// final modifier.
					DeclarationCleanup.RemoveUnneededPtrKeywords(ref parameterDeclarations[i]);
					string constModifiers;
					ConstHelper.RemoveConstModifiers(ref parameterDeclarations[i], out constModifiers);
				}

				// rewrite &&
				bool isNonConstReference = false;
				// Rvalue references are noted and recorded by type name only; no further rewriting
				// of this declaration happens here, and its name slot stays null.
				if (TextSearch.IndexOfOrdinal(parameterDeclarations[i], "&&") > -1)
				{
					if (!isAnalysisPass)
					{
						Statistics.UpdateStatistics(ConversionNote.RValueReference);
					}

					parameterInfos.Add(new ParameterInfo(NameHelper.GetTypeName(parameterDeclarations[i], 0), "", "", isReference, hasReferenceSymbol, typeIsString, isStlTuple, stlTupleTypeName, "", ""));
				}
				else
				{
					int refPos = parameterDeclarations[i].IndexOf('&');
					hasReferenceSymbol = refPos > -1;

					// A '&' on a non-const parameter marks it as a possible reference object,
					// decided further below by whether it is ever assigned.
					if (hasReferenceSymbol)
					{
						if (!isConst)
						{
							isNonConstReference = true;
							isReference = true;
						}

						parameterDeclarations[i] = StringUtility.ReplaceText(parameterDeclarations[i], " & ", " ", false, true);
						parameterDeclarations[i] = StringUtility.ReplaceText(parameterDeclarations[i], "&", "", false, true);

						// If removing '&' glued type and name together, a space is restored:
						// "int&x" becomes "intx" and then "int x".
						if (refPos < parameterDeclarations[i].Length && parameterDeclarations[i][refPos] != ' ' && parameterDeclarations[i][refPos - 1] != ' ' && parameterDeclarations[i][refPos - 1] != '*')
						{
							parameterDeclarations[i] = parameterDeclarations[i].Insert(refPos, " ");
						}

						StringUtility.TrimEndWhitespace(ref parameterDeclarations[i]);
					}

					string paramType = parameterDeclarations[i];
					DeclarationCleanup.RemoveThisOperators(ref paramType);
					if (paramType != parameterDeclarations[i])
					{
						parameterDeclarations[i] = paramType;
					}

					// name parameters that were declared without a name
					if (isPrototype)
					{
						// In a prototype a declaration with no space, or one ending in a generic
						// '>', has no name and gets a generated one; "int, int" becomes "int
						// unnamedParameter, int unnamedParameter2".
						string typeOnly = parameterDeclarations[i].TrimStart().TrimEnd(new char[] { '*', '&', ' ' });
						if (typeOnly.IndexOf(' ') == -1 || TextSearch.EndsWithChar(typeOnly, '>'))
						{
							if (typeOnly != "...")
							{
								unnamedParameterCount++;
								parameterDeclarations[i] = parameterDeclarations[i].TrimEnd() + " unnamedParameter" + (unnamedParameterCount == 1 ? "" : unnamedParameterCount.ToString());
							}
						}
					}

					// handle any optional parameters from default values
					bool isOptional;
					string defaultValue;
					// "int n = 5" appends "5" to defaultValues and leaves "int n"; the parameter
					// is then optional.
					int equalsPos = StringUtility.IndexOfOutsideQuotes(parameterDeclarations[i], "=", 0, true);
					if (equalsPos > -1)
					{
						string initText = parameterDeclarations[i].Substring(equalsPos + 1).Trim();
						defaultValues.Add(initText);
						parameterDeclarations[i] = parameterDeclarations[i].Substring(0, equalsPos).Trim();
						isOptional = true;
						defaultValueSpecified = true;
						defaultValue = initText;
					}
					else if (parameterDeclarations[i].Trim() == "..." && defaultValues.Count > 0)
					{
						defaultValues.Add("");
						isOptional = true;
						defaultValueSpecified = true;
						defaultValue = "";
					}
					else
					{
						isOptional = false;
						defaultValue = "";
					}

					// handle varargs
					if (parameterDeclarations[i] == "...")
					{
						hasVarArgs = true;
						// C variadic arguments become a Java Object varargs parameter with one
						// fixed name.
						parameterDeclarations[i] = "Object... legacyParamArray";
					}

					string identifierOnly;
					// A declaration ending in '*' has no name, so its type is the text without
					// trailing '*', '&' and spaces.
					if (TextSearch.EndsWithChar(parameterDeclarations[i], '*'))
					{
						identifierOnly = parameterDeclarations[i].TrimEnd(new char[] { '*', '&', ' ' });
					}
					else
					{
						identifierOnly = NameHelper.GetTypeName(parameterDeclarations[i], 0);
					}

					bool isValueType = TypeAnalysis.IsPotentialValueType(identifierOnly);

					// rewrite fixed size arrays and pointers to pointers
					if (!hasVarArgs)
					{
						int secondPtrPos = TextSearch.IndexOfOrdinal(parameterDeclarations[i], "**");
						if (secondPtrPos > -1)
						{
							string pointers = parameterDeclarations[i].Substring(secondPtrPos);
							int arrayLevel = 0;
							if (parameterDeclarations[i].IndexOf('[') == -1)
							{
								// Without explicit brackets, usage in the body decides how many
								// pointer levels act as array dimensions.
								ArrayAnalysis.IsUsedAsArray(NameHelper.GetLastWord(parameterDeclarations[i], -1), lines, lineIndex, identifierOnly, line, false, out arrayLevel);
							}

							int asteriskPtrCount = StringUtility.CountCharFrom(pointers, '*', 0);
							pointers = TypeAnalysis.ConvertMultiplePointers(pointers, identifierOnly, arrayLevel);

							parameterDeclarations[i] = parameterDeclarations[i].Substring(0, secondPtrPos).TrimEnd() + " " + pointers;

							// Noted when some pointer levels to a non-string value type could not
							// be turned into array dimensions.
							if (asteriskPtrCount != arrayLevel && isValueType && !TypeAnalysis.IsStringType(identifierOnly))
							{
								Statistics.UpdateStatistics(ConversionNote.NoEquivalentToPointersToValueTypes);
							}
						}

						// name an unnamed array parameter
						if (TextSearch.EndsWithChar(parameterDeclarations[i], ']'))
						{
							int openBracketPos = parameterDeclarations[i].IndexOf('[');
							if (openBracketPos > -1)
							{
								string baseParamType = parameterDeclarations[i].Substring(0, openBracketPos).TrimEnd();
								// A base type equal to the type name means the array has no name,
								// so "int[10]" becomes "int unnamedParameter[10]", using the same
								// counter as prototype names.
								if (baseParamType.TrimEnd(new char[] { '*', ' ' }) == NameHelper.GetTypeName(parameterDeclarations[i], 0))
								{
									int closeBracketPos = parameterDeclarations[i].LastIndexOf(']');
									string remainder = parameterDeclarations[i].Substring(openBracketPos, 1 + closeBracketPos - openBracketPos);
									unnamedParameterCount++;
									parameterDeclarations[i] = baseParamType + " unnamedParameter" + (unnamedParameterCount == 1 ? "" : unnamedParameterCount.ToString()) + remainder;
								}
							}
						}

						// rewrite fixed size array
						if (TextSearch.EndsWithChar(parameterDeclarations[i], ']'))
						{
							isArray = true;
							string variableName, brackets;

							// Splits the brackets off the declaration so they can be placed after
							// the type in Java style.
							ArrayAnalysis.DecomposePotentialArrayVariableName(ref parameterDeclarations[i], out variableName, out brackets);

							arrayBrackets = brackets;
							parameterDeclarations[i] = parameterDeclarations[i].Replace(" *", " * ");
							parameterDeclarations[i] = parameterDeclarations[i].Replace(" * *", " **");

							if (Options.TypeConversion.ConvertCharArraysToString && StringUtility.IndexOfWord(parameterDeclarations[i], TypeAnalysis.CharTypeName, 0, true) > -1)
							{
								if (parameterDeclarations[i].IndexOf('*') > -1)
								{
									// With char array conversion enabled, a pointer-plus-array
									// char parameter becomes String with its brackets.
									parameterDeclarations[i] = StringUtility.ReplaceWord(parameterDeclarations[i], TypeAnalysis.CharTypeName, "String" + brackets, false, true);
								}
								else if (TextSearch.IndexOfOrdinal(brackets, "][") > -1)
								{
									// Each char row becomes one String, so one dimension is
									// dropped: "char names[4][16]" gives "String[]", and three
									// dimensions give "String[][]".
									int dimensions = 1 + StringUtility.CountOccurrences(brackets, "][");
									string stringArrayBrackets;
									if (dimensions == 2)
									{
										stringArrayBrackets = "[]";
									}
									else
									{
										stringArrayBrackets = "[" + StringUtility.Repeat(dimensions - 2, "][") + "]";
									}
									parameterDeclarations[i] = StringUtility.ReplaceWord(parameterDeclarations[i], TypeAnalysis.CharTypeName, "String" + stringArrayBrackets, false, true);
								}
								else
								{
									parameterDeclarations[i] = StringUtility.ReplaceWord(parameterDeclarations[i], TypeAnalysis.CharTypeName, "String", false, true);
									typeIsString = true;
								}

								identifierOnly = "String";
							}
							else
							{
								if (TextSearch.EndsWithChar(parameterDeclarations[i], ')'))
								{
									// handle (*funcPointer)(...) and (&callback)(...)
									int openParenPos = EnclosureHelper.GetEnclosureStartPos(parameterDeclarations[i], parameterDeclarations[i].Length - 1);
									if (openParenPos > -1)
									{
										// A parenthesized pointer or reference parameter is not
										// wrapped; its parentheses are removed and a "(*" form
										// gains one more array dimension.
										isReference = false;

										if (parameterDeclarations[i].Contains("(*"))
										{
											brackets = "[]" + brackets;
										}

										parameterDeclarations[i] = parameterDeclarations[i].Replace("(*", "(* ");
										parameterDeclarations[i] = parameterDeclarations[i].Replace("(&", "(& ");

										parameterDeclarations[i] = parameterDeclarations[i].Remove(parameterDeclarations[i].Length - 1, 1);
										parameterDeclarations[i] = parameterDeclarations[i].Remove(openParenPos, 1);
									}
								}
								else
								{
									int ptrLevel = StringUtility.CountChar(parameterDeclarations[i], '*');
									if (ptrLevel > 1)
									{
										// Each pointer level beyond the first adds a dimension, so
										// two stars add one "[]".
										brackets += StringUtility.Repeat(ptrLevel - 1, "[]");
									}

									if (ptrLevel > 0 && isValueType)
									{
										Statistics.UpdateStatistics(ConversionNote.NoEquivalentToPointersToValueTypes);
									}
								}

								// Java always uses [] after the array type
								string arrayName = NameHelper.GetLastWord(parameterDeclarations[i], -1);
								if (arrayName.Length == 0)
								{
									parameterDeclarations[i] += brackets;
								}
								else
								{
									// Brackets go before the name and the stars are removed, so
									// "int * values" with "[]" ends as "int[] values".
									parameterDeclarations[i] = parameterDeclarations[i].Insert(parameterDeclarations[i].Length - arrayName.Length, brackets + " ");
								}

								parameterDeclarations[i] = parameterDeclarations[i].Replace("*", "");
								parameterDeclarations[i] = parameterDeclarations[i].Replace("  [", "[");
								parameterDeclarations[i] = parameterDeclarations[i].Replace(" [", "[");
								StringUtility.TrimEndWhitespace(ref parameterDeclarations[i]);
							}
						}
					}

					// remove pointer and reference symbols from template arguments
					string templateParameter = "";
					int templateBrace = parameterDeclarations[i].IndexOf('<');
					if (templateBrace > -1)
					{
						int templateBraceClosePos = EnclosureHelper.GetAngleBracketEndPos(parameterDeclarations[i], templateBrace);
						if (templateBraceClosePos > -1)
						{
							// Stars and ampersands are removed only inside the first angle bracket
							// group, and the cleaned group is kept as the template argument text.
							string template = parameterDeclarations[i].Substring(templateBrace, 1 + templateBraceClosePos - templateBrace);
							templateParameter = template;

							templateParameter = templateParameter.Replace("*", "");
							templateParameter = templateParameter.Replace("&", "");

							parameterDeclarations[i] = parameterDeclarations[i].Replace(template, templateParameter);

							MethodConversion.IdentifyReferenceObjectTypeParameter(ref parameterDeclarations[i], out isStlTuple, out stlTupleTypeName, ref identifierOnly, templateParameter);
						}
					}

					// determine if the parameter has no name
					string paramName;
					// A declaration that is only its type and template arguments has no name:
					// prototypes keep it unnamed, while definitions get a generated name that the
					// body cannot refer to.
					if (parameterDeclarations[i].TrimEnd(new char[] { '*', '&', ' ' }) == identifierOnly + templateParameter)
					{
						if (isPrototype)
						{
							paramName = "";
						}
						else
						{
							unnamedParameterCount++;
							paramName = "unnamedParameter" + (unnamedParameterCount == 1 ? "" : unnamedParameterCount.ToString());
							parameterDeclarations[i] = parameterDeclarations[i] + " " + paramName;
						}
					}
					else
					{
						paramName = NameHelper.GetLastWord(parameterDeclarations[i], -1);
					}

					rewrittenParameterNames[i] = paramName;

					if (paramName.Length != 0 || isPrototype)
					{
						if (identifierOnly.Length != 0)
						{
							DataTypeKind knownParamType = TypeRegistry.Instance.GetPrimativeType(identifierOnly);
							bool isStlContainer = StlAnalysis.IsStlContainerType(identifierOnly);

							int pointerPos = parameterDeclarations[i].IndexOf('*');
							// Only a '*' outside angle brackets makes the parameter a pointer; one
							// inside template arguments is left to the template handling.
							bool isPointer = pointerPos > -1 && !EnclosureHelper.IsInsideEnclosure(parameterDeclarations[i], pointerPos, EnclosureType.Angle);
							if (isPointer)
							{
								MethodConversion.RemovePtrFromTypePtrString(ref parameterDeclarations[i], pointerPos);
							}

							// a reference parameter that is never assigned doesn't need to be wrapped
							int assignmentLine;
							// A non-const reference that is never assigned later in the code, as
							// "name =" or "name=", is passed as a plain parameter instead of a
							// wrapper.
							if (isNonConstReference & isReference && !isStlContainer && !isPointer && !LineSearch.FindLine((IReadOnlyList<string>)lines, new string[] { paramName + " =", paramName + "=" }, lineIndex + 1, false, true, out assignmentLine, false))
							{
								isReference = false;
							}

							if (isPointer)
							{
								if (isPrototype && paramName.Length == 0)
								{
									// An unnamed pointer in a prototype just loses its stars; a
									// non-const STL container pointer is still marked as a
									// reference.
									parameterDeclarations[i] = parameterDeclarations[i].TrimEnd(new char[] { '*', ' ' });
									if (!isConst & isStlContainer)
									{
										isReference = true;
									}
								}
								else
								{
									string origParam = parameterDeclarations[i];
									if (PointerConversion.ConvertPointerParameter(ref parameterDeclarations[i], paramName))
									{
										// With char pointer conversion enabled, a converted char
										// pointer becomes String.
										if (Options.TypeConversion.ConvertCharPointersToString && StringUtility.IndexOfWord(parameterDeclarations[i], TypeAnalysis.CharTypeName, 0, true) > -1)
										{
											parameterDeclarations[i] = StringUtility.ReplaceWord(parameterDeclarations[i], TypeAnalysis.CharTypeName, "String", false, true);
											typeIsString = true;
										}

										int arrayLevel;
										// A pointer used with indexing in the body becomes an
										// array parameter with "[]" after its type.
										if (!typeIsString && parameterDeclarations[i].IndexOf('[') == -1 && ArrayAnalysis.IsUsedAsArray(paramName, lines, lineIndex, identifierOnly, "", false, out arrayLevel))
										{
											isPointer = false;
											isArray = true;
											string arrayName = NameHelper.GetLastWord(parameterDeclarations[i], -1);

											parameterDeclarations[i] = parameterDeclarations[i].Insert(parameterDeclarations[i].Length - arrayName.Length - 1, "[] ");
											parameterDeclarations[i] = parameterDeclarations[i].Replace("  [", "[");
											parameterDeclarations[i] = parameterDeclarations[i].Replace(" [", "[");
											arrayBrackets = "[]";
											StringUtility.TrimEndWhitespace(ref parameterDeclarations[i]);
										}
										else if (TypeAnalysis.IsArrayExpression(paramName, lines, lineIndex + 1, false))
										{
											isPointer = false;
											typeIsString = false;

											parameterDeclarations[i] = origParam;

											Statistics.UpdateStatistics(ConversionNote.PointerArithmeticDetectedOnParameter, paramName);
										}
										else if (!isConst & isStlContainer)
										{
											isReference = true;
										}
									}
								}
							}
							else if (isConst && !isLambda)
							{
								// A const non-pointer parameter gets final in the joining loop,
								// except in lambdas.
								needsFinalModifier[i] = true;
							}

							// convert the default value of an optional parameter
							if (isOptional && defaultValues != null && !isAnalysisPass && arrayBrackets.Length == 0)
							{
								// The last entry is this parameter's default, because it was
								// appended earlier in this same iteration.
								string defaultValueText = defaultValues[defaultValues.Count - 1];
								ExpressionConversion.ConvertExpression(ref defaultValueText, false, fileState == null ? "" : fileState.HelperClassName, "");
								DeclarationCleanup.PrepareForFunctionArgument(ref defaultValueText, true);

								DefaultValueConverter converter = new DefaultValueConverter(identifierOnly, templateParameter, arrayBrackets, isPointer);
								converter.Convert(ref defaultValueText, false);

								defaultValues[defaultValues.Count - 1] = defaultValueText;
							}

							// Arrays and strings never receive the final modifier in the joining
							// loop.
							isArrayOrString[i] = isArray | typeIsString;

							if (!isPrototype && !isAnalysisPass)
							{
								// Registers the parameter, keyed by lambda index for lambdas and 0
								// otherwise; a non-empty Java name from the registry replaces the
								// name in the declaration.
								ParameterEntry parameterEntry = TypeRegistry.Instance.AddParameter(paramName, identifierOnly, isLambda ? lambdaIndex : 0, isPointer, hasReferenceSymbol, knownParamType, typeIsString, templateParameter, isArray ? arrayBrackets : "", false);
								if (parameterEntry != null && parameterEntry.JavaName.Length > 0)
								{
									parameterDeclarations[i] = StringUtility.ReplaceWord(parameterDeclarations[i], paramName, parameterEntry.JavaName, false, true);
								}
							}
						}
					}

					// wrap a reference parameter in the reference helper class
					string refObjectType = "";
					if (isReference && rewrittenParameterNames[i].Length > 0 && TextSearch.EndsWithOrdinal(parameterDeclarations[i], rewrittenParameterNames[i]))
					{
						// For "int count" the type "int", mapped through TypeMapper when it has a
						// mapping, becomes the wrapper's type argument, giving the helper class
						// with "<type> count".
						refObjectType = parameterDeclarations[i].Substring(0, parameterDeclarations[i].Length - rewrittenParameterNames[i].Length).Trim();
						string mappedType = TypeMapper.MapType(refObjectType);
						if (mappedType.Length > 0)
						{
							refObjectType = mappedType;
						}

						parameterDeclarations[i] = HelperClasses.RefObjectClassNamePackageQualified + "<" + refObjectType + "> " + rewrittenParameterNames[i];

						if (refObjectParameterNames != null)
						{
							refObjectParameterNames.Add(rewrittenParameterNames[i]);
						}
					}

					// refObjectType stays empty unless the parameter was wrapped above.
					parameterInfos.Add(new ParameterInfo(identifierOnly, templateParameter, arrayBrackets, isReference, hasReferenceSymbol, typeIsString, isStlTuple, stlTupleTypeName, defaultValue, refObjectType));
				}
			}
		}

		finalParameterListText = "";
		for (int i = 0; i < parameterDeclarations.Length; i++)
		{
			if (i > 0)
			{
				finalParameterListText += ", ";
			}

			// remove 'auto' from lambda parameters
			if (isLambda && TextSearch.StartsWithOrdinal(parameterDeclarations[i], Keywords.AutoKeyword + " "))
			{
				// Lambda parameters lose a leading auto so only the name remains.
				parameterDeclarations[i] = parameterDeclarations[i].Substring(Keywords.AutoKeyword.Length + " ".Length);
			}

			if (!isArrayOrString[i])
			{
				// Both const pointers and const values become final, such as "const int n" turning
				// into "final int n".
				if (isConstPointer[i])
				{
					parameterDeclarations[i] = Keywords.FinalKeyword + " " + parameterDeclarations[i];
				}
				else if (needsFinalModifier[i])
				{
					parameterDeclarations[i] = Keywords.FinalKeyword + " " + parameterDeclarations[i];
				}
			}

			if (leadingAttributes[i] != null && leadingAttributes[i].Length > 0 && !isAnalysisPass)
			{
				Statistics.UpdateStatistics(ConversionNote.ParameterAttributeIgnored);
			}

			finalParameterListText += parameterDeclarations[i];
		}

		// Noted when a lambda had a default value, since it is only collected, not applied.
		if (isLambda & defaultValueSpecified)
		{
			Statistics.UpdateStatistics(ConversionNote.LambdaDefaultParameterValue);
		}

		return finalParameterListText;
	}


	/// <summary>
	/// Converts a function definition passed as an argument into a functional interface and
	/// rewrites the host line to declare a parameter of that interface type. The definition keeps
	/// its own line index, while the signature conversion uses lineIndex. The interface is named
	/// after the function with "Delegate" appended, and a fresh default list keeps its defaults
	/// separate from the caller's.
	/// </summary>
	public static void ConvertFunctionDefinitionParameter(ref string line, ref string functionDefinition, FileConversionState fileState, List<string> lines, int lineIndex, ref int definitionLineIndex, StringBuilder output, string accessModifier)
	{
		MethodConversion.ConvertFunctionDefinition(ref functionDefinition, lines, ref definitionLineIndex, false, false, true, accessModifier);

		string origFunctionName = TypeAnalysis.ExtractFunctionNameFromPotentialCPPFunctionDefinition(functionDefinition);
		string functionName = origFunctionName + "Delegate";
		string functionDeclaration = StringUtility.GetLeadingWhitespace(line) + functionDefinition;
		functionDeclaration = StringUtility.ReplaceWord(functionDeclaration, origFunctionName, functionName, false, true);

		bool unusedHasVarArgs, unusedReturnsPointer;
		GeneratedMethod unusedGeneratedMethod;
		ConvertMethodSignature(ref functionDeclaration, fileState, lines, ref lineIndex, output, functionName, out unusedHasVarArgs, new List<string>(), "", null, false, false, "", out unusedReturnsPointer, false, false, MethodDeclarationKind.FunctionPointer, accessModifier, false, out unusedGeneratedMethod, "");

		functionDefinition = functionDeclaration.TrimStart();

		int functionParameterListPos = functionDefinition.IndexOf('(');
		if (functionParameterListPos > -1)
		{
			// e.g., invoke (); --> invoke();
			if (functionDefinition[functionParameterListPos - 1] == ' ')
			{
				functionDefinition = functionDefinition.Remove(functionParameterListPos - 1, 1);
			}

			int funDefOpenParenPos = line.IndexOf('(');
			int funDefParameterListEndParenPos = EnclosureHelper.GetEnclosedInParensEndPos(line, funDefOpenParenPos);
			if (funDefParameterListEndParenPos > -1)
			{
				// The host line, from its start through the parenthesis group opened by its first
				// '(', becomes its indentation plus the interface type and original name, such as
				// "sortDelegate sort".
				line = TextSearch.ReplaceSubstring(line, 0, funDefParameterListEndParenPos + 1, StringUtility.GetLeadingWhitespace(line) + functionName + " " + origFunctionName);
			}
		}
	}


	/// <summary>
	/// Writes one forwarding overload for each number of trailing parameters that can be omitted,
	/// passing their default values. With "f(int a, int b, int c)" and defaults x and y, it writes
	/// "f(int a, int b)" calling f(a, b, y), then "f(int a)" calling f(a, x, y).
	/// </summary>
	public static void WriteDefaultParameterOverloads(string methodName, string signatureLine, List<string> defaultValues, StringBuilder output, bool isInvokeCall, bool returnsValue)
	{
		int parensPos = signatureLine.IndexOf('(');
		if (parensPos > -1)
		{
			string indentStr = StringUtility.GetLeadingWhitespace(signatureLine);
			// The overload header reuses everything before '(' in the signature, including
			// indentation, modifiers and return type.
			string functionName = signatureLine.Substring(0, parensPos).TrimEnd();

			string[] parameterDeclarations = StringUtility.SplitParameters(EnclosureHelper.GetParameterListText(signatureLine, parensPos), ',', false);
			// Defaults are matched to the last parameters, so fewer declarations than defaults
			// leaves nothing consistent to write.
			if (parameterDeclarations.Length < defaultValues.Count)
			{
				return;
			}

			for (int omittedCount = 1; omittedCount <= defaultValues.Count; omittedCount++)
			{
				// index is how many leading parameters the overload keeps.
				int index = parameterDeclarations.Length - omittedCount;
				string parameterNames = "";
				string call;
				if (isInvokeCall)
				{
					call = Keywords.InvokeKeyword + "(";
				}
				else if (returnsValue)
				{
					call = Keywords.ReturnKeyword + " " + methodName + "(";
				}
				else
				{
					call = methodName + "(";
				}

				string resultDispatchStatement;
				for (int i = 0; i < index; i++)
				{
					if (i > 0)
					{
						parameterNames += ", ";
						call += ", ";
					}
					string param = parameterDeclarations[i];
					// The argument is the declaration's last word after trailing brackets are
					// trimmed, so "int values[]" passes "values".
					string paramName = NameHelper.GetLastWord(param.TrimEnd(new char[] { ']', '[' }), -1);
					parameterNames += param.Trim();
					call += paramName;
				}
				ParameterFormatter.Format(ref parameterNames);
				StlTypes.ConvertTypes(ref parameterNames);

				// pass the default values for the omitted parameters
				for (int i = index; i < parameterDeclarations.Length; i++)
				{
					// Maps parameter i to its default: with three parameters and two defaults,
					// parameter 1 takes default 0 and parameter 2 takes default 1.
					int paramIdx = i - (parameterDeclarations.Length - defaultValues.Count);

					string param = defaultValues[paramIdx];
					ValueConversion.ConvertDefaultValue(ref param, false);

					// An empty default, as recorded for "...", passes no argument.
					if (param.Length > 0)
					{
						string refName = App.HelperClassPackageName + "." + HelperClasses.RefObjectClassName;
						// A parameter wrapped in the reference helper class receives its default
						// wrapped in a new helper object with the same type arguments.
						if (TextSearch.StartsWithOrdinal(parameterDeclarations[i], refName))
						{
							int typeArgumentsStartPos = parameterDeclarations[i].IndexOf('<');
							int typeArgumentsEndPos = parameterDeclarations[i].LastIndexOf('>');

							string type = parameterDeclarations[i].Substring(typeArgumentsStartPos, 1 + typeArgumentsEndPos - typeArgumentsStartPos);
							param = "new " + refName + type + "(" + param + ")";
						}

						// A comma is written before every argument except when it is the very
						// first one, which happens when all parameters are omitted.
						if (i > 0)
						{
							call += ", ";
						}

						call += param;
					}
				}

				if (isInvokeCall)
				{
					// An invoke call never gets a return statement, even when returnsValue is
					// true; the ';' is added when the body is built.
					call += ")";
					resultDispatchStatement = functionName + "(" + parameterNames + ")\r\n" + indentStr + "{\r\n" + indentStr + Formatting.Indent + call + ";\r\n" + indentStr + "}";
				}
				else
				{
					call += ");";
					resultDispatchStatement = functionName + "(" + parameterNames + ")\r\n" + indentStr + "{\r\n" + indentStr + Formatting.Indent + call + "\r\n" + indentStr + "}";
				}

				// Each overload starts on a new line, and the header carries the signature's own
				// indentation.
				output.Append("\r\n" + resultDispatchStatement);
			}
		}
	}
}
