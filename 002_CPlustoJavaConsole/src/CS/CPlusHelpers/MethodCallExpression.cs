/*
 * Rewrites one line of C/C++ source text at a time into target-language forms, and looks up the
 * types those rewrites need. Most methods take the line by ref and edit it in place. Some also
 * take index/endIndex by ref and move them back onto the variable after an edit, so the caller can
 * keep scanning the same line. The rewrites cover malloc/calloc into array creation, copy
 * assignment and copy construction, functor calls and dereferences, char-array allocation and
 * pointer dereference. Cases that are left unconverted, or that need an unavailable copy member,
 * are recorded through Notices.Add instead.
 */
using System;
using System.Collections.Generic;

internal static class MethodCallExpression {

	/// <summary>
	/// Set once, in the static constructor, from App.IsPython: "functor_method" for Python and
	/// "functorMethod" otherwise. App.IsPython must already be set when this class is first
	/// touched, because the value never changes afterwards.
	/// </summary>
	public static string FunctorMethodName { get; }
	static MethodCallExpression () {
		if (App.IsPython) {
			FunctorMethodName = "functor_method";
		}
		else {
			FunctorMethodName = "functorMethod";
		}
	}

	/// <summary>
	/// Turns "v = malloc(...)" or "v = calloc(...)" into "v = new T[count]". The match is found on
	/// a whitespace-free copy of the line and allows an optional (T) or (T*) cast. The text is then
	/// replaced in the original line, starting at expressionIndex and running through the closing
	/// parenthesis of the call. Anything after that parenthesis, such as ';', stays in place.
	/// Returns false and leaves the line unchanged when neither pattern fits.
	/// </summary>
	public static bool TryConvertAllocation(ref string line, string variableName, string typeName, int expressionIndex) {
		string compactLine = StringHelper.RemoveWhitespace (line);

		int mallocIndex = StringHelper.IndexOfOrdinal (compactLine, variableName + "=malloc");
		if (mallocIndex == -1) {
			mallocIndex = StringHelper.IndexOfOrdinal (compactLine, variableName + "=(" + typeName + ")malloc");
		}

		if (mallocIndex == -1) {
			mallocIndex = StringHelper.IndexOfOrdinal (compactLine, variableName + "=(" + typeName + "*)malloc");
		}

		int callocIndex;

		if (mallocIndex > -1) {
			// Position just past the word "malloc", searched from expressionIndex in the
			// uncompacted line, since the compact index does not line up with real positions.
			int mallocCallIndex = StringHelper.IndexOfOrdinal (line, "malloc", expressionIndex) + "malloc".Length;
			if (mallocCallIndex < line.Length && TextParser.NextNonSpaceChar(line, mallocCallIndex) == '(') {
				int argsIndex = line.IndexOf('(', mallocCallIndex);
				string argsText = BracketParser.GetBracketedText (line, argsIndex);
				// Only a single top-level argument is accepted, such as "sizeof(int) * n". A
				// comma-separated argument list is left for the calloc branch, which reports false
				// for malloc.
				if (argsText.Length > 0 && TextParser.SplitTopLevel (argsText, ',', false).Length == 1) {
					int sizeofIndex = TextParser.IndexOfWord (argsText, "sizeof", 0, true);

					if (sizeofIndex > -1) {
						int sizeofEnd = sizeofIndex + "sizeof".Length;
						if (sizeofEnd < argsText.Length && TextParser.NextNonSpaceChar(argsText, sizeofEnd) == '(') {
							int sizeofParenIndex = argsText.IndexOf('(', sizeofEnd);
							int sizeofCloseIndex = BracketParser.FindClosingBracket (argsText, sizeofParenIndex);
							if (sizeofCloseIndex > -1) {
								string countText;
								// A sizeof at the start takes the count from after its ')'. For
								// "sizeof(int) * 10", the remainder "* 10" has its '*' and spaces
								// trimmed, giving "10". A sizeof at the end takes the count from
								// before it, so "n * sizeof(T)" gives "n".
								if (sizeofIndex == 0) {
									countText = argsText.Substring (sizeofCloseIndex + 1).TrimStart ();
									countText = countText.TrimStart (new char [] { '*', ' ' });
								}
								else if (sizeofCloseIndex == argsText.Length - 1) {
									countText = argsText.Substring (0, sizeofIndex).TrimEnd ();
									countText = countText.TrimEnd (new char [] { '*', ' ' });
								}
								else {
									// A sizeof in the middle of the argument, such as "a *
									// sizeof(T) * b", is rejected outright, and the calloc
									// patterns are never tried.
									return false;
								}

								string count = countText;

								// A bare "malloc(sizeof(T))" has no count text, so it becomes a
								// one-element array.
								if (count.Length == 0) {
									count = "1";
								}

								int closeIndex = BracketParser.FindClosingBracket (line, argsIndex);
								if (closeIndex > -1) {
									// The replacement length 1 + closeIndex - expressionIndex
									// covers everything from the variable name through the call's
									// ')'. For example, "p = (int*)malloc(sizeof(int)*n);" becomes
									// "p = new int[n];".
									line = StringHelper.ReplaceAt (line, expressionIndex, 1 + closeIndex - expressionIndex, variableName + " = " + Syntax.NewKeyword + " " + typeName + "[" + count + "]");
									return true;
								}
							}
						}
					}
				}
			}
		}

		callocIndex = StringHelper.IndexOfOrdinal (compactLine, variableName + "=calloc");
		if (callocIndex == -1) {
			callocIndex = StringHelper.IndexOfOrdinal (compactLine, variableName + "=(" + typeName + ")calloc");
		}

		if (callocIndex == -1) {
			callocIndex = StringHelper.IndexOfOrdinal (compactLine, variableName + "=(" + typeName + "*)calloc");
		}

		if (callocIndex > -1) {
			int callocCallIndex = StringHelper.IndexOfOrdinal (line, "calloc", expressionIndex) + "calloc".Length;
			if (callocCallIndex < line.Length && TextParser.NextNonSpaceChar(line, callocCallIndex) == '(') {
				int callocArgsIndex = line.IndexOf('(', callocCallIndex);
				string callocArgsText = BracketParser.GetBracketedText (line, callocArgsIndex);
				if (callocArgsText.Length > 0) {
					string [] callocArgs = TextParser.SplitTopLevel (callocArgsText, ',', false);
					// calloc must have exactly two arguments. Only the first, the element count,
					// is used, and the element-size argument is dropped. For example, "q =
					// calloc(n, sizeof(float))" becomes "q = new float[n]".
					if (callocArgs.Length == 2) {
						int callocCloseIndex = BracketParser.FindClosingBracket (line, callocArgsIndex);
						if (callocCloseIndex > -1) {
							string allocatedCount = callocArgs [0].Trim ();
							line = StringHelper.ReplaceAt (line, expressionIndex, 1 + callocCloseIndex - expressionIndex, variableName + " = " + Syntax.NewKeyword + " " + typeName + "[" + allocatedCount + "]");
							return true;
						}
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Only container or qualified variables are resolved. A qualified variable whose expression
	/// contains '.' gets a qualified type name from the expression. Otherwise a container gets its
	/// container type. These are handed to TypeHelper.TryResolveType, starting from the variable's
	/// declared type, template arguments and array suffix. All three outputs are empty strings
	/// whenever false is returned.
	/// </summary>
	public static bool TryGetContainerType(VariableInfo variable, string expression, out string typeName, out string templateArguments, out string arraySuffix) {
		if (variable.Category.IsContainer || variable.Category.IsQualified) {
			string containerType = "";
			string qualifiedType = "";
			if (variable.Category.IsQualified && expression.IndexOf('.') > -1) {
				qualifiedType = TypeParser.GetQualifiedTypeName (expression);
			}
			else if (variable.Category.IsContainer) {
				containerType = TypeHelper.ResolveContainerType (expression);
			}

			string resolvedTypeName = variable.TypeName;
			string resolvedTemplateArguments = variable.TemplateArguments;
			string resolvedArraySuffix = variable.ArraySuffix;
			if (TypeHelper.TryResolveType(containerType, variable.Category, qualifiedType, ref resolvedTypeName, ref resolvedTemplateArguments, ref resolvedArraySuffix, false)) {
				typeName = resolvedTypeName;
				templateArguments = resolvedTemplateArguments;
				arraySuffix = resolvedArraySuffix;
				return true;
			}
		}

		typeName = "";
		templateArguments = "";
		arraySuffix = "";
		return false;
	}

	/// <summary>
	/// Replaces a variable that only serves to reach a static member with its type name. For
	/// example, "obj.count", where count is a static field of obj's type, becomes "Type.count". A
	/// call such as "obj.m(x)" is looked up with its full argument text as "Type.m(x)" and must
	/// resolve to a static method. Only the variable-name span is replaced, and the rest of the
	/// line stays as it is.
	/// </summary>
	public static bool TryQualifyStaticMemberAccess(VariableInfo variable, ref string line, string variableName, int variableIndex, int variableEnd) {
		if (variableEnd < line.Length && TextParser.NextTextIs(line, variableEnd, '.', true)) {
			string memberName = Identifiers.GetIdentifierAt(line, variableEnd + 1);
			if (memberName.Length > 0) {
				int memberIndex = StringHelper.IndexOfOrdinal (line, memberName, variableEnd + 1);
				if (TextParser.NextNonSpaceChar(line, memberIndex + memberName.Length) == '(') {
					int parenIndex = line.IndexOf('(', memberIndex + memberName.Length);
					int closeIndex = BracketParser.FindClosingBracket (line, parenIndex);
					if (closeIndex > -1) {
						string methodCall = line.Substring(memberIndex, 1 + closeIndex - memberIndex);
						MethodInfo method = Project.Current.FindMethod (variable.TypeName + "." + methodCall, true);
						if (method != null && method.Modifiers.IsStatic) {
							line = StringHelper.ReplaceAt (line, variableIndex, variableName.Length, variable.TypeName);
							return true;
						}
					}
				}
				else {
					FieldInfo field = Project.Current.FindField (variable.TypeName + "." + memberName);
					if (field != null && field.IsStatic) {
						line = StringHelper.ReplaceAt (line, variableIndex, variableName.Length, variable.TypeName);
						return true;
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Finds the element type reached by indexing the variable. A declared array simply drops its
	/// suffix. A collection with template arguments starts from the element type of those arguments
	/// and descends one level per trailing index group.
	/// </summary>
	public static bool TryGetElementType(VariableInfo variable, string expression, bool isPointer, out string typeName, out string templateArguments, out string arraySuffix) {
		if (variable.ArraySuffix.Length > 0) {
			typeName = variable.TypeName;
			templateArguments = variable.TemplateArguments;
			arraySuffix = "";
			return true;
		}
		if (variable.IsCollection && variable.TemplateArguments.Length > 0) {
			string elementType = TypeHelper.GetElementType(variable.TemplateArguments);
			if (elementType.Length > 0) {
				try {
					int dimensions = 1;
					if (StringHelper.EndsWithChar (expression, ']')) {
						int bracketIndex = BracketParser.FindArrayIndexStart(expression, expression.Length - 1);
						if (bracketIndex > -1) {
							string indexText = expression.Substring(bracketIndex);
							// Counts index groups by their "][" joins. For "m[i][j]", the text
							// "[i][j]" has one join, which gives 2 dimensions.
							dimensions = 1 + TextParser.CountOccurrences(indexText, "][");
						}
					}

					if (dimensions == 1) {
						TypeParser.SplitType(elementType, out typeName, out templateArguments, out arraySuffix);
					}
					else {
						typeName = "";
						templateArguments = "";
						arraySuffix = "";
						string currentType = elementType;
						// At each level except the last, the next type is the current one without
						// its array suffix, or the element type of its template arguments. The
						// loop stops early when neither is left, keeping the last split.
						for (int level = 1; level <= dimensions; level++) {
							TypeParser.SplitType(currentType, out typeName, out templateArguments, out arraySuffix);
							if (level < dimensions) {
								if (arraySuffix.Length > 0) {
									currentType = typeName + templateArguments;
								}
								else {
									if (templateArguments.Length <= 0) {
										break;
									}
									currentType = TypeHelper.GetElementType(templateArguments);
								}
							}
						}
					}
					return true;
				}
				catch {
					typeName = elementType;
					templateArguments = "";
					arraySuffix = "";
					return true;
				}
			}
		}

		typeName = "";
		templateArguments = "";
		arraySuffix = "";
		return false;
	}

	/// <summary>
	/// Resolves the declared return type of className.methodName against the given type arguments.
	/// A generic return type is split at its first '&lt;'. For example, "map&lt;K,V&gt;" gives the
	/// base "map" and the part "&lt;K,V&gt;", and the generic part is resolved in place of the
	/// class context.
	/// </summary>
	public static IReadOnlyList<TypeReference> GetReturnTypes (string methodName, string className, IReadOnlyList<TypeArgument> typeArguments) {
		string returnType;
		bool isGlobal;
		returnType = ConversionHelper.GetReturnType(methodName, className, out isGlobal);

		if (StringHelper.EndsWithChar (returnType, '>')) {
			int angleIndex = returnType.IndexOf('<');
			if (angleIndex > -1) {
				string baseType = returnType.Substring(0, angleIndex).TrimEnd();
				string genericPart = returnType.Substring(angleIndex);
				return TypeResolver.ResolveTypes(baseType, genericPart, typeArguments);
			}
			// A return type that ends in '>' but has no '<' yields null rather than a list.
			return null;
		}

		// Global functions are resolved without a class context, while member functions are
		// resolved within className.
		if (isGlobal) {
			return TypeResolver.ResolveTypes(returnType, "", typeArguments);
		}
		else {
			return TypeResolver.ResolveTypes(returnType, className, typeArguments);
		}
	}

	/// <summary>
	/// index points just past a functor expression, and index - 1 must be a valid position. If a
	/// call ends there, the method name goes before its matching '(', so "f(x)" becomes
	/// "f.functorMethod(x)". Otherwise the name is appended at index. Nothing is appended when a
	/// member access ('.') or an assignment ('=') follows, or when index is at the end of the line.
	/// </summary>
	public static void InsertFunctorMethodCall(ref string line, int index) {
		if (line[index - 1] == ')') {
			int openIndex = BracketParser.FindOpeningBracket (line, index - 1);
			if (openIndex > -1) {
				line = line.Insert(openIndex, "." + FunctorMethodName);
			}
		}
		else if (index < line.Length && line[index] != '.' && TextParser.NextNonSpaceChar(line, index) != '=') {
			line = line.Insert(index, "." + FunctorMethodName);
		}
	}

	/// <summary>
	/// Handles only ClassicUserDefinedType. Declarations are skipped unless force is set. An
	/// assignment "a = b" is rewritten only when b's type equals typeName, or is a subclass of it
	/// with matching dimensions. If the type is copied by its constructor, the result is "a = new
	/// T(b)". Otherwise it becomes "a.&lt;CopyFromMethod&gt;(b)". Python output gets no trailing
	/// ';'.
	/// </summary>
	public static void ConvertCopyAssignment(ref string line, string variableName, TypeKind kind, bool isDeclaration, string typeName, string arraySuffix, bool force) {
		if (kind == TypeKind.ClassicUserDefinedType) {
			int equalsIndex = line.IndexOf('=');

			if (isDeclaration && !force) {
				return;
			}

			// The right-hand side is everything after the first '=', with trailing ';' and spaces
			// and any leading '*' and spaces removed. A value that already starts with the new
			// keyword is left alone.
			string rValue = line.Substring(equalsIndex + 1).TrimStart().TrimEnd(new char [] {
				';', ' '
			}).TrimStart(new char [] { '*', ' ' });

			if (StringHelper.StartsWithOrdinal(rValue, Syntax.NewKeyword + " ")) {
				return;
			}

			bool isDereference = false;
			bool isArithmetic = false;

			string rValueType, rValueArray, rValueTail;
			if (StringHelper.StartsWithChar (rValue, '*') || StringHelper.StartsWithOrdinal(rValue, "(*")) {
				isDereference = true;
			}
			else if (rValue.Length > variableName.Length && TextParser.NextTextIs(rValue, 0, variableName, false, true)) {
				string remainder = rValue.Substring (variableName.Length).TrimStart();
				if (StringHelper.StartsWithChar (remainder, '*') || StringHelper.StartsWithChar (remainder, '+') || StringHelper.StartsWithChar (remainder, '-') || StringHelper.StartsWithChar (remainder, '/') || StringHelper.StartsWithChar (remainder, '&') || StringHelper.StartsWithChar (remainder, '|')) {
					isArithmetic = true;
				}
			}

			if (isDereference | isArithmetic) {
				rValueType = typeName;
				rValueArray = "";
				rValueTail = "";
			}
			else {
				ExpressionParser.ParseType (rValue, out rValueType, out rValueArray, out rValueTail, false, false);
			}

			int dimensions = rValueArray.Length > 0 ? TypeHelper.CountDimensions(rValueArray) : 0;
			ClassInfo rValueClass = Project.Current.FindClass(rValueType, dimensions);

			if (rValueType == typeName || Project.Current.IsSubclassOf(rValueClass, typeName, TypeHelper.CountDimensions(arraySuffix))) {
				if (TypeRules.IsCopiedByConstructor(typeName)) {
					// The whole line is rebuilt from the text before '='. Anything after the
					// right-hand side, including the original ';', is replaced.
					line = line.Substring (0, equalsIndex).TrimEnd () + " = " + Syntax.NewKeyword + " " + typeName + arraySuffix + "(" + rValue + ")";
					if (!App.IsPython) {
						line = line + ";";
					}
				}
				else {
					line = line.Substring (0, equalsIndex).TrimEnd () + "." + ConversionHelper.CopyFromMethod + "(" + rValue + ")";
					if (!App.IsPython) {
						line = line + ";";
					}

					ClassInfo targetClass = Project.Current.FindClass(typeName);
					// A notice is recorded when the target class is unknown or has no assignment
					// operator that the copy-from call could stand for.
					if (targetClass == null || !targetClass.HasAssignmentOperator) {
						Notices.Add(NoticeType.CopyAssignment);
					}

				}
			}
		}
	}

	/// <summary>
	/// Replaces the first "-&gt;" at or after index, but only when "-&gt;" is the next text there.
	/// It becomes ".&lt;name&gt;().", with the name taken from
	/// ConversionHelper.GetFunctorMethodName. For example, "f-&gt;x" becomes "f.&lt;name&gt;().x".
	/// </summary>
	public static void ConvertArrowOnFunctor(ref string line, string variableName, string methodName, int index) {
		methodName = ConversionHelper.GetFunctorMethodName (methodName, variableName);

		if (index < line.Length && TextParser.NextTextIs(line, index, "->", false, true)) {
			int arrowIndex = StringHelper.IndexOfOrdinal (line, "->", index);
			line = StringHelper.ReplaceAt (line, arrowIndex, "->".Length, "." + methodName + "().");
		}
	}

	/// <summary>
	/// Turns "*f" or "*(expr)", where the target is a functor, into a call of its functor method. A
	/// static method gets the operand as an argument, as in "Class.m(f)". An instance method is
	/// called on the operand, as in "f.m()". Nothing changes when the variable starts the line, is
	/// not preceded by '*', or is followed by '.' or '['.
	/// </summary>
	public static void ConvertDereferencedFunctorCall(ref string line, string variableName, string className, string methodName, bool isStatic, ref int index, ref int endIndex) {
		methodName = ConversionHelper.GetFunctorMethodName (methodName, className);

		if (index == 0) {
			return;
		}

		string prefix = line.Substring(0, index);
		bool isParenthesized = StringHelper.EndsWithOrdinal (prefix.TrimEnd(), "*(") || StringHelper.EndsWithOrdinal (prefix.TrimEnd(), "* (");

		if (isParenthesized || StringHelper.EndsWithChar (prefix.TrimEnd(), '*')) {
			char nextChar = TextParser.NextNonSpaceChar(line, endIndex);

			if (nextChar == '.' || nextChar == '[') {
				return;
			}

			int starIndex = StringHelper.LastIndexOfOrdinal(line, "*", index);
			if (starIndex > 0) {
				char prevChar = TextParser.PrevNonSpaceChar(line, starIndex - 1);

				// A '*' after an identifier character, a digit, ')' or ']' is multiplication, not
				// a dereference, so the line is left alone.
				if (Identifiers.IsLetter(prevChar) || char.IsDigit(prevChar) || prevChar == '_') {
					return;
				}

				if (prevChar == ')') {
					return;
				}

				if (prevChar == ']') {
					return;
				}
			}

			if (isParenthesized) {
				int parenIndex = line.LastIndexOf('(', index);
				int closeIndex = BracketParser.FindClosingBracket (line, parenIndex);
				if (closeIndex == -1) {
					return;
				}

				// In the parenthesized form, the text from the '*' through the closing ')' is
				// replaced, and the parentheses are kept around the operand.
				string parenText = line.Substring(parenIndex, 1 + closeIndex - parenIndex);
				if (isStatic) {
					line = StringHelper.ReplaceAt (line, starIndex, closeIndex + 1 - starIndex, className + "." + methodName + parenText);
				}
				else {
					line = StringHelper.ReplaceAt (line, starIndex, closeIndex + 1 - starIndex, parenText + "." + methodName + "()");
				}
			}
			else {
				if (isStatic) {
					line = StringHelper.ReplaceAt (line, starIndex, endIndex - starIndex, className + "." + methodName + "(" + variableName + ")");
				}
				else {
					line = StringHelper.ReplaceAt (line, starIndex, endIndex - starIndex, variableName + "." + methodName + "()");
				}
			}

			// Re-finds the variable as a whole word from the old '*' position, because the edit
			// shifted everything after it.
			index = TextParser.IndexOfWord(line, variableName, starIndex, true);
			endIndex = index + variableName.Length;
		}
	}

	/// <summary>
	/// Replaces the entire line with a return statement that copy-constructs the argument, keeping
	/// only the original indentation. For example, the result is "return new T&lt;args&gt;(arg);".
	/// This happens only when the option is enabled and the variable is copy-constructible.
	/// argsStart and argsEnd are then reset to the argument's span inside the new parentheses,
	/// found at the first "(argument)".
	/// </summary>
	public static void ConvertCopyConstruction(ref string line, string argument, VariableInfo variable, ref int argsStart, ref int argsEnd) {
		if (Options.Current.ConvertCopyConstructors && variable.IsCopyConstructible) {
			string construction = Syntax.NewKeyword + " " + variable.TypeName + variable.TemplateArguments;
			line = TextParser.GetIndentation (line) + Keywords.Return + " " + construction + "(" + argument + ")";

			if (!App.IsPython) {
				line = line + ";";
			}

			argsStart = StringHelper.IndexOfOrdinal(line, "(" + argument + ")") + 1;
			argsEnd = argsStart + argument.Length;

			ClassInfo classInfo = Project.Current.FindClass(variable.TypeName);
			if (classInfo != null && !classInfo.HasCopyConstructor) {
				Notices.Add(NoticeType.CopyConstructor);
			}
		}
	}

	public static void ConvertCharArrayAllocation(ref string line, ref int index, ref int endIndex) {
		if (endIndex < line.Length && TextParser.NextNonSpaceChar(line, endIndex) == '=' && Options.Current.ConvertCharArraysToStrings) {
			// Joins "char [" into "char[" so that the "new char[" check below matches either
			// spelling.
			line = TextParser.ReplaceAll(line, ConversionHelper.CharTypeName + " [", ConversionHelper.CharTypeName + "[", true, true);
			int equalsIndex = line.IndexOf('=', endIndex);

			if (TextParser.NextTextIs(line, equalsIndex + 1, Syntax.NewKeyword + " " + ConversionHelper.CharTypeName + "[", true, true)) {
				int bracketIndex = line.IndexOf('[', equalsIndex);
				int closeBracketIndex = BracketParser.FindClosingBracket (line, bracketIndex);
				if (closeBracketIndex > -1) {
					if (closeBracketIndex < line.Length && TextParser.NextNonSpaceChar(line, closeBracketIndex + 1) == '{') {
						int braceIndex = line.IndexOf('{', closeBracketIndex + 1);
						int closeBraceIndex = BracketParser.FindClosingBracket (line, braceIndex);
						if (closeBraceIndex > -1) {
							// An initializer list becomes a string literal. The first and last
							// characters of each item, which are the quotes, are stripped, and the
							// items stop at a '\0' or 0 terminator. For example, "{ 'h', 'i', '\0'
							// }" becomes "= \"hi\"".
							string [] initializers = TextParser.SplitTopLevel (BracketParser.GetBracketedText (line, braceIndex, closeBraceIndex), ',', false);

							string literal = "\"";

							for (int k = 0; k < initializers.Length; k++) {
								if (initializers[k].Trim() == "'\\0'" || initializers[k].Trim() == "0") {
									break;
								}

								literal += initializers [k].Trim (). Substring (1, initializers [k].Trim ().Length - 2);
							}

							literal += "\"";
							line = StringHelper.ReplaceAt (line, equalsIndex, 1 + closeBraceIndex - equalsIndex, "= " + literal);
						}
					}
					else {
						string sizeText = BracketParser.GetBracketedText (line, bracketIndex, closeBracketIndex);
						string length;
						// The string length is one less than the C buffer size, leaving out the
						// terminator. A constant 10 gives 9, "n + 1" gives "n", and any other size
						// expression s gives "s - 1".
						if (NumberParser.IsInteger (sizeText)) {
							length = (NumberParser.ParseInteger(sizeText) - 1).ToString();
						}
						else if (StringHelper.EndsWithOrdinal (sizeText, "+ 1") || StringHelper.EndsWithOrdinal (sizeText, "+1")) {
							int plusIndex = sizeText.LastIndexOf('+');
							length = sizeText.Substring(0, plusIndex).TrimEnd();
						}
						else {
							length = sizeText + " - 1";
						}

						if (App.IsCSharp) {
							line = StringHelper.ReplaceAt (line, equalsIndex, 1 + closeBracketIndex - equalsIndex, "= new string(new char[" + length + "])");
						}
						else if (App.IsJava) {
							line = StringHelper.ReplaceAt (line, equalsIndex, 1 + closeBracketIndex - equalsIndex, "= new String(new char[" + length + "])");
						}
						else if (App.IsPython) {
							line = StringHelper.ReplaceAt (line, equalsIndex, 1 + closeBracketIndex - equalsIndex, "= '\\0' * (" + length + ")");
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Rewrites dereferences of an array-backed pointer. "*p" becomes an element-zero access on the
	/// name from TypeParser.GetArrayVariableName. "*(p + k)" becomes "p[k]". Pointer increments,
	/// decrements, compound assignments and "p = p +/- ..." are only recorded as
	/// PointerArithmeticOnArray notices. Nothing changes when the variable starts the line or is
	/// already indexed with '['.
	/// </summary>
	public static void ConvertPointerDereference(ref string line, string variableName, ref int index, ref int endIndex) {
		if (index > 0) {
			char prevChar = TextParser.PrevNonSpaceChar(line, index - 1);
			char nextChar = TextParser.NextNonSpaceChar(line, endIndex);
			if (nextChar != '[') {
				if (prevChar == '*') {
					int starIndex = line.LastIndexOf('*', index - 1);
					int openIndex, closeIndex;
					string replacement;
					if (starIndex > 0 && TextParser.PrevNonSpaceChar(line, starIndex - 1) == '(' && nextChar == ')') {
						openIndex = line.LastIndexOf('(', starIndex - 1);
						closeIndex = line.IndexOf(')', endIndex);
						// In "(*p)" with a declaration prefix before the '(', the parentheses are
						// kept and only "*p" is replaced with the element-zero access.
						if (Syntax.IsDeclarationPrefix(line.Substring(0, openIndex).Trim())) {
							replacement = TypeParser.GetArrayVariableName(variableName) + "[0]";
							line = StringHelper.ReplaceAt(line, starIndex, endIndex - starIndex, replacement);
							index = starIndex;
							endIndex = index + variableName.Length;
							return;
						}

						// Removes the ')', the '*' and the '(' in that order, from right to left,
						// so that each earlier index stays valid after the later removal. "(*p)"
						// becomes "p".
						line = line.Remove(closeIndex, 1);
						line = line.Remove(starIndex, 1);
						line = line.Remove(openIndex, 1);
						index = StringHelper.IndexOfOrdinal(line, variableName, openIndex);
						endIndex = index + variableName.Length;
						return;
					}

					// "*p++" and "*p--" step the pointer, which array indexing cannot express, so
					// the text stays unchanged.
					if (TextParser.NextTextIs(line, endIndex, "++", false, true) || TextParser.NextTextIs(line, endIndex, "--", false, true)) {
						Notices.Add(NoticeType.PointerArithmeticOnArray);
						return;
					}
					else {
						string elementAccess = TypeParser.GetArrayVariableName(variableName) + "[0]";
						line = StringHelper.ReplaceAt(line, starIndex, endIndex - starIndex, elementAccess);
						index = starIndex;
						endIndex = index + variableName.Length;
						return;
					}
				}
				else if (prevChar == '+' && TextParser.PrevTextIs(line, index - 1, "++", true, true)) {
					Notices.Add(NoticeType.PointerArithmeticOnArray);
					return;
				}
				else if (prevChar == '-' && TextParser.PrevTextIs(line, index - 1, "--", true, true)) {
					Notices.Add(NoticeType.PointerArithmeticOnArray);
					return;
				}
				else if (nextChar == '+' && TextParser.NextTextIs(line, endIndex, "++", true, true)) {
					Notices.Add(NoticeType.PointerArithmeticOnArray);
					return;
				}
				else if (nextChar == '-' && TextParser.NextTextIs(line, endIndex, "--", true, true)) {
					Notices.Add(NoticeType.PointerArithmeticOnArray);
					return;
				}
				else if (nextChar == '+' && TextParser.NextTextIs(line, endIndex, "+=", true, true)) {
					Notices.Add(NoticeType.PointerArithmeticOnArray);
					return;
				}
				else if (nextChar == '-' && TextParser.NextTextIs(line, endIndex, "-=", true, true)) {
					Notices.Add(NoticeType.PointerArithmeticOnArray);
					return;
				}
				else if (nextChar == '=') {
					string compactLine = StringHelper.RemoveWhitespace(line);
					// Checked on the whitespace-free line, and only when the line starts with the
					// self-assignment, for example "p = p + 1".
					if (StringHelper.StartsWithOrdinal(compactLine, variableName + "=" + variableName + "+")) {
						Notices.Add(NoticeType.PointerArithmeticOnArray);
						return;
					}
					else if (StringHelper.StartsWithOrdinal(compactLine, variableName + "=" + variableName + "-")) {
						Notices.Add(NoticeType.PointerArithmeticOnArray);
						return;
					}
				}
				else if (prevChar == '(') {
					int parenIndex = line.LastIndexOf('(', index - 1);
					if (parenIndex > 0 && TextParser.PrevNonSpaceChar(line, parenIndex - 1) == '*') {
						int derefStarIndex = line.LastIndexOf('*', parenIndex - 1);
						int parenCloseIndex = BracketParser.FindClosingBracket (line, parenIndex);

						// Only the "+" offset form is rewritten. The offset is the text between
						// '+' and the closing parenthesis, so "*(buf + 3)" becomes "buf[3]".
						if (parenCloseIndex > -1 && nextChar == '+') {
							int plusIndex = line.IndexOf('+', endIndex);
							string offset = line.Substring(plusIndex + 1, parenCloseIndex - plusIndex - 1).Trim();
							line = StringHelper.ReplaceAt(line, derefStarIndex, 1 + parenCloseIndex - derefStarIndex, variableName + "[" + offset + "]");
							index = derefStarIndex;
							endIndex = index + variableName.Length;
						}
					}
				}
			}
		}
	}

}
