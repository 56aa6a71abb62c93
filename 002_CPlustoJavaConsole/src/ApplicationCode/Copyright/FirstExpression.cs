internal static partial class Copyright_LorriVik_g3406
{
	/// <summary>
	/// Infers the result type of an operator expression from the types of its operands, writing the
	/// result to typeName and returning true once a type is settled. It first removes some suffix
	/// characters. A few quick cases come next: a leading "&amp;H" and top-level "&amp;&amp;" or
	/// "||". Otherwise each operator in a flag-dependent list is tried in turn. The first one that
	/// splits the expression into resolvable operands decides the type. noOperator is cleared as
	/// soon as any operator yields two or more operands.
	/// </summary>
	private static bool _g3498(string expression, _g273 typeContext, ref bool noOperator, out string typeName, out string genericArguments, out string arraySuffix, bool resolveOption)
	{
				typeName = "";
				genericArguments = "";
				arraySuffix = "";
				foreach (char suffixChar in _g3497)
				{
					int index = -1;
					// The "> 0" test ends the scan at a match in position 0, so a suffix character
					// at the very start is never removed, because it has no character before it to
					// check.
					while ((index = expression.IndexOf(suffixChar, index + 1)) > 0)
					{
						char previous = _g2940._g3007(expression, index - 1);
						switch (previous)
						{
							case '*':
							case '+':
							case '-':
							case '/':
								expression = expression.Remove(index, 1);
								break;
							default:
								if (previous == '\\' && App._g99)
								{
									expression = expression.Remove(index, 1);
								}
								break;
						}
					}
				}
				if (App._g103 && expression.Length > 2 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "&H"))
				{
					typeName = _g3474(_g270.Int, typeContext);
					return true;
				}
				int andIndex = _g2940._g2989(expression, "&&", 0, true);
				// A "&&" match is used only when the _g222 check with _g220.Round does not flag
				// its position; the "||" case below follows the same rule.
				if (andIndex > -1 && !_g222.Copyright_LorriVik_g241(expression, andIndex, _g220.Round))
				{
					typeName = _g3474(_g270.Boolean, typeContext);
					return true;
				}
				int orIndex = _g2940._g2989(expression, "||", 0, true);
				if (orIndex > -1 && !_g222.Copyright_LorriVik_g241(expression, orIndex, _g220.Round))
				{
					typeName = _g3474(_g270.Boolean, typeContext);
					return true;
				}
				// Order matters: the first operator in this list that splits into two or more
				// operands wins. For "a * b - c", '-' is tried before '*', so the split is on '-'.
				char[] operators;
				if (App._g100)
				{
					operators = new char[]{'-', '+', '/', '|', '^', '%', '*', '&'};
				}
				else if (App._g108)
				{
					operators = new char[]{'-', '+', '/', '\\', '*', '&', '|', '^', '%'};
				}
				else
				{
					operators = new char[]{'-', '+', '/', '*', '&', '|', '^', '%'};
				}
				foreach (char op in operators)
				{
					int opIndex = expression.IndexOf(op);
					// Only the first occurrence of each operator is looked at, and it must not be
					// at position 0. So a leading '-' makes that operator be skipped, even if it
					// appears again later. Under App._g107, a '-' just after the word "if" or
					// "else" is also skipped.
					if (opIndex > 0 && (!App._g107 || op != '-' || (!_g2940._g2969(expression, opIndex - 1, "if", true, true) && !_g2940._g2969(expression, opIndex - 1, "else", true, true))))
					{
						string[] operands = _g2940.Copyright_LorriVik_g2986(expression, op, false);
						if (operands.Length > 1)
						{
							// A '-' whose right-hand part starts with '>' is read as a
							// two-character token rather than a subtraction, so the next operator
							// is tried instead.
							if (op == '-')
							{
								bool isArrow = false;
								for (int j = 1; j < operands.Length; j++)
								{
									if (_g2940._g2968(operands[j], 0, '>', true))
									{
										isArrow = true;
										break;
									}
								}
								if (isArrow)
								{
									continue;
								}
							}
							noOperator = false;
							bool hasEmptyOperand = false;
							for (int k = 0; k < operands.Length; k++)
							{
								if (operands[k].Trim().Length == 0)
								{
									hasEmptyOperand = true;
									break;
								}
							}
							// Under App._g103, a two-part '&' split with one side empty is typed
							// as Int at once.
							if (hasEmptyOperand && App._g103 && op == '&' && operands.Length == 2)
							{
								typeName = _g3474(_g270.Int, typeContext);
								return true;
							}
							bool isBitwise = false;
							switch (op)
							{
								case '&':
								case '^':
								case '|':
									isBitwise = true;
									break;
							}
							bool unresolved = false;
							bool hasDouble = false;
							bool hasFloat = false;
							bool hasDecimal = false;
							bool hasUnsignedInt = false;
							bool hasUnsignedLong = false;
							bool hasSByte = false;
							bool hasShort = false;
							bool hasInt = false;
							bool hasLong = false;
							bool intMatches = false;
							int charCount = 0;
							_g270 widestIntegral = _g270.None;
							for (int n = 0; n < operands.Length; n++)
							{
								if (App.Copyright_LorriVik_g131)
								{
									return false;
								}
								// The caller's resolveOption is passed on only when App._g102 or
								// App._g99 is set; otherwise each operand is resolved with false
								// in its place.
								if ((App._g102 || App._g99) && Copyright_LorriVik_g3051(operands[n].Trim(), out typeName, out genericArguments, out arraySuffix, resolveOption, false) || !App._g102 && !App._g99 && Copyright_LorriVik_g3051(operands[n].Trim(), out typeName, out genericArguments, out arraySuffix, false, false))
								{
									// Only plain scalar operands take part. A generic or array
									// operand ends the scan as unresolved.
									if (genericArguments.Length == 0 && arraySuffix.Length == 0)
									{
										_g270 operandType = _g3469(typeName);
										if (operandType == _g270.String && (op == '+' || op == '&'))
										{
											return true;
										}
										if (operandType == _g270.Boolean)
										{
											return true;
										}
										if (operandType == _g270.Double)
										{
											hasDouble = true;
										}
										else if (operandType == _g270.Float)
										{
											hasFloat = true;
										}
										else if (operandType == _g270.Decimal)
										{
											hasDecimal = true;
										}
										else if (_g3460(operandType))
										{
											if (!hasDouble && !hasFloat)
											{
												Copyright_LorriVik_g3456(operandType, ref widestIntegral);
												switch (operandType)
												{
													case _g270.Byte:
														break;
													case _g270.Long:
														hasLong = true;
														break;
													case _g270.UnsignedInt:
														hasUnsignedInt = true;
														break;
													case _g270.Int:
														hasInt = true;
														// intMatches is set only for an Int operand whose
														// raw text passes _g2629._g2632; it feeds the
														// UnsignedInt rule further down.
														if (_g2629._g2632(operands[n]))
														{
															intMatches = true;
														}
														break;
													case _g270.Short:
														hasShort = true;
														break;
													case _g270.SByte:
														hasSByte = true;
														break;
													case _g270.UnsignedLong:
														hasUnsignedLong = true;
														break;
												}
											}
										}
										else if (operandType == _g270.Char)
										{
											// Under App._g99 a Char operand makes the whole
											// expression String. Otherwise chars are counted, so
											// that an all-char expression can become Int at the
											// end.
											if (App._g99)
											{
												typeName = _g3474(_g270.String, typeContext);
												return true;
											}
											charCount++;
										}
										else
										{
											// An operand of any other type is taken as the result
											// only if no numeric operand (and, outside App._g99,
											// no char) came before it, so in effect only as the
											// first operand. typeName still holds its resolved
											// name.
											if (App._g99)
											{
												if (!hasDouble && !hasFloat && !hasDecimal && widestIntegral == default(_g270))
												{
													return true;
												}
											}
											else if (charCount == 0 && !hasDouble && !hasFloat && !hasDecimal && widestIntegral == default(_g270))
											{
												return true;
											}
											unresolved = true;
											break;
										}
									}
									else
									{
										unresolved = true;
										break;
									}
								}
								else
								{
									unresolved = true;
									break;
								}
							}
							// After a failed operand, a Double seen earlier still gives Double,
							// and a bitwise operator gives Int. Otherwise the break leaves the
							// operator loop entirely, so no later operator is tried and the method
							// returns false.
							if (unresolved)
							{
								if (hasDouble)
								{
									typeName = _g3474(_g270.Double, typeContext);
									return true;
								}
								if (isBitwise)
								{
									typeName = _g3474(_g270.Int, typeContext);
									return true;
								}
								break;
							}
							// Under App._g88 the '\\' operator has its own table. Double or Float
							// gives Long. A widest UnsignedLong gives Long when any signed kind is
							// present, and UnsignedLong otherwise. Long gives Long. UnsignedInt
							// mixed with SByte, Short or Int gives Long, and Int otherwise. Any
							// other integral mix gives Int.
							if (App._g88 && op == '\\')
							{
								if (hasDouble | hasFloat)
								{
									typeName = _g3474(_g270.Long, typeContext);
								}
								else if (widestIntegral != default(_g270))
								{
									if (widestIntegral == _g270.UnsignedLong)
									{
										if (hasSByte | hasShort | hasInt | hasLong)
										{
											typeName = _g3474(_g270.Long, typeContext);
										}
										else
										{
											typeName = _g3474(_g270.UnsignedLong, typeContext);
										}
									}
									else if (widestIntegral == _g270.Long)
									{
										typeName = _g3474(_g270.Long, typeContext);
									}
									else if (widestIntegral == _g270.UnsignedInt)
									{
										if (hasSByte | hasShort | hasInt)
										{
											typeName = _g3474(_g270.Long, typeContext);
										}
										else
										{
											typeName = _g3474(_g270.Int, typeContext);
										}
									}
									else
									{
										typeName = _g3474(_g270.Int, typeContext);
									}
								}
								else
								{
									typeName = _g3474(_g270.Int, typeContext);
								}
								return true;
							}
							// The checks run from Double through Float to Decimal, so the first of
							// these kinds present wins; for example, Float with Decimal gives
							// Float.
							if (hasDouble)
							{
								typeName = _g3474(_g270.Double, typeContext);
								return true;
							}
							if (hasFloat)
							{
								typeName = _g3474(_g270.Float, typeContext);
								return true;
							}
							if (hasDecimal)
							{
								typeName = _g3474(_g270.Decimal, typeContext);
								return true;
							}
							// Under App._g88, '/' between integral operands gives Double.
							if (App._g88 && op == '/' && widestIntegral != default(_g270))
							{
								typeName = _g3474(_g270.Double, typeContext);
								return true;
							}
							// Under App._g88, UnsignedLong mixed with a signed kind gives Decimal,
							// so UnsignedLong with Int yields Decimal rather than UnsignedLong.
							if (App._g88 && hasUnsignedLong && (hasSByte || hasShort || hasInt || hasLong))
							{
								typeName = _g3474(_g270.Decimal, typeContext);
								return true;
							}
							// Under App._g88, UnsignedInt with an Int operand that set intMatches
							// widens to Long.
							if (App._g88 && hasUnsignedInt && intMatches)
							{
								typeName = _g3474(_g270.Long, typeContext);
								return true;
							}
							if (widestIntegral != default(_g270))
							{
								// When any of App._g93, App._g94 or App._g88 is set, a widest type
								// of SByte, Byte, Short or UnsignedShort is promoted to Int for
								// each listed operator. For example, Byte + Byte gives Int.
								// Without those flags the widest integral type is kept.
								if (App._g93 | App._g94 || App._g88)
								{
									if (widestIntegral == _g270.SByte || widestIntegral == _g270.Byte || widestIntegral == _g270.Short || widestIntegral == _g270.UnsignedShort)
									{
										switch (op)
										{
											case '%':
											case '&':
											case '*':
											case '+':
											case '-':
											case '/':
											case '^':
											case '|':
												typeName = _g3474(_g270.Int, typeContext);
												break;
											default:
												typeName = _g3474(widestIntegral, typeContext);
												break;
										}
									}
									else
									{
										typeName = _g3474(widestIntegral, typeContext);
									}
								}
								else
								{
									typeName = _g3474(widestIntegral, typeContext);
								}
								return true;
							}
							// Outside App._g99, an expression made only of Char operands, such as
							// two chars added together, is typed as Int.
							if (!App._g99 && charCount == operands.Length)
							{
								typeName = _g3474(_g270.Int, typeContext);
								return true;
							}
						}
					}
				}
				// Reached when no operator produced a decision.
				return false;
	}

	/// <summary>
	/// Infers the type of a query expression. An expression that passes the '}' test of _g2923, or
	/// that holds a "group" keyword not followed by '.', becomes a sequence of an unknown element
	/// type. Otherwise the range source after "from ... in" is resolved. A trailing method call on
	/// a parenthesized query picks the final shape: a scalar, a single element, an array, a list or
	/// another sequence type.
	/// </summary>
	private static bool _g3499(string expression, out string typeName, out string genericArguments, out string arraySuffix)
	{
				typeName = "";
				genericArguments = "";
				arraySuffix = "";
				int groupIndex;
				// App._g99 changes only the last argument of the "group" search; any other match
				// settings stay the same.
				if (App._g99)
				{
					groupIndex = _g2940.Copyright_LorriVik_g2991(expression, "group", 0, false);
				}
				else
				{
					groupIndex = _g2940.Copyright_LorriVik_g2991(expression, "group", 0, true);
				}
				if (Copyright_LorriVik_g2916._g2923(expression, '}') || (groupIndex > -1 && groupIndex + "group".Length < expression.Length && expression[groupIndex + "group".Length] != '.'))
				{
					if (App._g103)
					{
						typeName = "System.Collections.Generic.IEnumerable";
						genericArguments = "(Of unknown)";
						return true;
					}
					if (App.Copyright_LorriVik_g106)
					{
						typeName = "System.Collections.Generic.IEnumerable";
						genericArguments = "<unknown>";
						return true;
					}
					return false;
				}
				bool startsWithFrom = _g2940._g2968(expression, 0, "from", false, !App._g99);
				bool parenthesizedFrom = !startsWithFrom && _g2940._g2968(expression, 0, "(from", false, !App._g99) && Copyright_LorriVik_g2916._g2923(expression, ')');
				bool asParallel = false;
				bool asQueryable = false;
				bool singleElement = false;
				bool toArray = false;
				bool toList = false;
				// For "(from ...).Method(...)", the matching open parenthesis of the final call is
				// located and the method name just before it is read. Count, LongCount and the
				// Boolean methods return at once. The others set a shape flag or are accepted
				// unchanged, and an unknown method fails the inference.
				if (parenthesizedFrom)
				{
					bool unwrapped = false;
					int openIndex = _g222._g230(expression, expression.Length - 1);
					if (openIndex > -1)
					{
						string methodName = _g2253._g2259(expression, openIndex - 1);
						if (methodName.Length > 0)
						{
							switch (methodName)
							{
								case "Count":
									typeName = _g3473(_g270.Int);
									return true;
								case "All":
								case "Any":
								case "Contains":
								case "Equals":
								case "SequenceEqual":
									typeName = _g3473(_g270.Boolean);
									return true;
								case "AsParallel":
									asParallel = true;
									break;
								case "AsQueryable":
									asQueryable = true;
									break;
								case "Aggregate":
								case "ElementAt":
								case "Max":
								case "Min":
								case "Single":
								case "LastOrDefault":
								case "ElementAtOrDefault":
								case "FirstOrDefault":
								case "Last":
								case "SingleOrDefault":
									singleElement = true;
									break;
								case "ToArray":
									toArray = true;
									break;
								case "ToList":
									toList = true;
									break;
								case "LongCount":
									typeName = _g3473(_g270.Long);
									return true;
								case "Where":
								case "Union":
								case "Distinct":
								case "AsEnumerable":
								case "Reverse":
								case "Take":
								case "Skip":
								case "DefaultIfEmpty":
								case "Except":
								case "Concat":
								case "TakeWhile":
								case "SkipWhile":
								case "Intersect":
									break;
								default:
									return false;
							}
							// expression is replaced with the text that _g222._g228 takes from
							// position 0. The code below reads this text as beginning with the
							// from keyword. If it is empty, the parenthesized path is dropped.
							expression = _g222._g228(expression, 0);
							if (expression.Length > 0)
							{
								unwrapped = true;
							}
						}
					}
					if (!unwrapped)
					{
						parenthesizedFrom = false;
					}
				}
				if (startsWithFrom || parenthesizedFrom)
				{
					// "From".Length is 4, which is also the length of "from", so the range
					// variable is read just after the keyword in either case; "In".Length likewise
					// covers "in".
					int fromLength = "From".Length;
					string rangeVariable = _g2253._g2263(expression, fromLength);
					if (rangeVariable.Length > 0)
					{
						int afterVariable = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(expression, rangeVariable, fromLength) + rangeVariable.Length;
						int inIndex;
						if (App._g99)
						{
							inIndex = _g2940.Copyright_LorriVik_g2991(expression, "In", afterVariable, true);
						}
						else
						{
							inIndex = _g2940.Copyright_LorriVik_g2991(expression, "in", afterVariable, true);
						}
						if (inIndex > -1)
						{
							int sourceStart = inIndex + "In".Length;
							string sourceType;
							string sourceGeneric;
							string sourceArray;
							if (Copyright_LorriVik_g3051(_g3105._g3165(expression, sourceStart, _g3103.None), out sourceType, out sourceGeneric, out sourceArray, false, false))
							{
								// An array source yields a sequence of its element type, with the
								// generic text in the form chosen by App._g103.
								if (sourceArray.Length > 0)
								{
									typeName = "System.Collections.Generic.IEnumerable";
									if (App._g103)
									{
										genericArguments = "(Of " + sourceType + ")";
									}
									else
									{
										genericArguments = "<" + sourceType + ">";
									}
									return true;
								}
								if (sourceGeneric.Length > 0)
								{
									// Only one shape flag can be set, since each comes from a
									// single switch case. The element type for the single-element
									// and array shapes is taken from the source's generic
									// arguments by _g2194._g2209. A source that is neither generic
									// nor an array leaves the method returning false.
									if (singleElement)
									{
										typeName = _g2194._g2209(sourceGeneric);
									}
									else if (toArray)
									{
										typeName = _g2194._g2209(sourceGeneric);
										if (App._g103)
										{
											arraySuffix = "()";
										}
										else
										{
											arraySuffix = "[]";
										}
									}
									else if (toList)
									{
										typeName = "System.Collections.Generic.List";
										genericArguments = sourceGeneric;
									}
									else if (asParallel)
									{
										typeName = "System.Linq.ParallelQuery";
										genericArguments = sourceGeneric;
									}
									else if (asQueryable)
									{
										typeName = "System.Linq.IQueryable";
										genericArguments = sourceGeneric;
									}
									else
									{
										typeName = "System.Collections.Generic.IEnumerable";
										genericArguments = sourceGeneric;
									}
									return true;
								}
							}
							else
							{
								if (App.Copyright_LorriVik_g106)
								{
									typeName = "System.Collections.Generic.IEnumerable";
									genericArguments = "<unknown>";
									return true;
								}
								if (App._g103)
								{
									typeName = "System.Collections.Generic.IEnumerable";
									genericArguments = "(Of unknown)";
									return true;
								}
							}
						}
					}
				}
				return false;
	}

	public static bool _g3500(_g270 sourceType, _g270 targetType)
	{
				if (Copyright_LorriVik_g3466(sourceType) && _g3465(targetType))
				{
					return false;
				}
				if (targetType == _g270.SByte)
				{
					if ((uint)((int)sourceType - 1) <= 3u || (uint)((int)sourceType - 12) <= 2u)
					{
						return false;
					}
				}
				else if (targetType == _g270.Byte)
				{
					if ((uint)((int)sourceType - 12) <= 2u)
					{
						return false;
					}
				}
				else if (targetType == _g270.Short)
				{
					if ((uint)((int)sourceType - 1) <= 1u || (uint)((int)sourceType - 12) <= 2u)
					{
						return false;
					}
				}
				else if (targetType == _g270.UnsignedShort)
				{
					if ((uint)((int)sourceType - 12) <= 1u)
					{
						return false;
					}
				}
				else if (targetType == _g270.Int)
				{
					if (sourceType == _g270.Long || (uint)((int)sourceType - 12) <= 1u)
					{
						return false;
					}
				}
				else if (targetType == _g270.UnsignedInt)
				{
					if (sourceType == _g270.UnsignedLong)
					{
						return false;
					}
				}
				else if (targetType == _g270.Long)
				{
					if (sourceType == _g270.UnsignedLong)
					{
						return false;
					}
				}
				return true;
	}

	/// <summary>
	/// Types an indexed access on a table. Square brackets are first rewritten as parentheses, so
	/// "a[0]" and "a(0)" are treated alike. A single index on a DataTable yields
	/// System.Data.DataRow. A second index, whether after ")" or ").Item", yields the Object type
	/// from _g3474. The inner target may end in ".Rows" or ".AsEnumerable().ElementAtOrDefault";
	/// that tail is stripped before the table's type is checked.
	/// </summary>
	private static bool Copyright_LorriVik_g3501(string expression, _g273 typeContext, out string typeName)
	{
				typeName = "";
				expression = expression.Replace('[', '(').Replace(']', ')');
				if (expression[expression.Length - 1] == ')')
				{
					int openIndex = _g222._g235(expression, expression.Length - 1);
					if (openIndex == -1)
					{
						return false;
					}
					string target = expression.Substring(0, openIndex);
					if (target.Length > 0)
					{
						// For example, "dt.Rows[0][1]" becomes "dt.Rows(0)(1)". The target here is
						// "dt.Rows(0)", the collection is "dt.Rows" and the table expression is
						// "dt".
						if (Copyright_LorriVik_g2916._g2923(target, ')') || Copyright_LorriVik_g2916._g2924(target, ").Item"))
						{
							int closeIndex = target.LastIndexOf(')');
							int innerOpen = _g222._g235(target, closeIndex);
							if (innerOpen == -1)
							{
								return false;
							}
							string collection = target.Substring(0, innerOpen);
							string tableExpression;
							if (Copyright_LorriVik_g2916._g2924(collection, ".Rows"))
							{
								tableExpression = collection.Substring(0, collection.Length - ".Rows".Length);
							}
							else if (Copyright_LorriVik_g2916._g2924(collection, ".AsEnumerable().ElementAtOrDefault"))
							{
								tableExpression = collection.Substring(0, collection.Length - ".AsEnumerable().ElementAtOrDefault".Length);
							}
							else
							{
								tableExpression = collection;
							}
							string tableType = _g3049(tableExpression, true);
							if (tableType == "DataTable" || tableType == "System.Data.DataTable")
							{
								typeName = _g3474(_g270.Object, typeContext);
								return true;
							}
						}
						else
						{
							string targetType = _g3049(target, true);
							if (targetType == "DataTable" || targetType == "System.Data.DataTable")
							{
								typeName = "System.Data.DataRow";
								return true;
							}
						}
					}
				}
				return false;
	}

	/// <summary>
	/// Reads the declared type from a declaration, starting after its first space. If there is no
	/// space, IndexOf returns -1 and reading starts at index 0. Generic arguments come from a
	/// following "&lt;...&gt;", or from "(Of ...)" under App._g108. Array brackets, or under
	/// App._g108 constructor parentheses followed by a brace initializer, become arraySuffix.
	/// </summary>
	private static bool _g3502(string declaration, out string typeName, out string genericArguments, out string arraySuffix)
	{
				genericArguments = "";
				arraySuffix = "";
				int spaceIndex = declaration.IndexOf(' ');
				typeName = _g2253._g2263(declaration, spaceIndex + 1);
				// An empty type name is allowed only under App._g102, where it may later be taken
				// from the first element of an array initializer.
				if (typeName.Length == 0 && !App._g102)
				{
					return false;
				}
				int afterType = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(declaration, typeName, spaceIndex) + typeName.Length;
				int position = afterType;
				if (afterType < declaration.Length)
				{
					char next = _g2940._g3005(declaration, afterType);
					if (next == '<')
					{
						int lessIndex = declaration.IndexOf('<', afterType);
						int greaterIndex = _g222._g252(declaration, lessIndex);
						if (greaterIndex == -1)
						{
							return false;
						}
						genericArguments = declaration.Substring(lessIndex, 1 + greaterIndex - lessIndex);
						// Generic arguments that close the declaration are a complete result.
						if (greaterIndex + 1 == declaration.Length)
						{
							return true;
						}
						position = greaterIndex + 1;
						next = _g2940._g3005(declaration, position);
					}
					else if (App._g108 && next == '(' && _g2940._g2968(declaration, afterType, "(Of ", true, true))
					{
						int ofOpen = declaration.IndexOf('(', afterType);
						int ofClose = _g222._g230(declaration, ofOpen);
						if (ofClose == -1)
						{
							return false;
						}
						genericArguments = declaration.Substring(ofOpen, 1 + ofClose - ofOpen);
						if (ofClose + 1 == declaration.Length)
						{
							return true;
						}
						position = ofClose + 1;
						next = _g2940._g3005(declaration, position);
					}
					if (next == '[')
					{
						int bracketOpen = declaration.IndexOf('[', position);
						int bracketClose = _g222._g250(declaration, bracketOpen);
						if (bracketClose > -1)
						{
							// An array with a brace initializer that is followed by another '[' is
							// rejected.
							if (bracketClose + 1 < declaration.Length && _g2940._g3005(declaration, bracketClose + 1) == '{')
							{
								int braceOpen = declaration.IndexOf('{', bracketClose + 1);
								int braceClose = _g222._g230(declaration, braceOpen);
								if (braceClose == -1)
								{
									return false;
								}
								if (_g2940._g3005(declaration, braceClose + 1) == '[')
								{
									return false;
								}
							}
							string brackets = declaration.Substring(bracketOpen, 1 + bracketClose - bracketOpen);
							arraySuffix = _g2940._g2977(brackets, "[],");
							// With no written type under App._g102, the first comma-separated
							// initializer element is resolved, and its type becomes typeName. A
							// missing or empty initializer fails.
							if (App._g102 && typeName.Length == 0)
							{
								if (bracketClose + 1 < declaration.Length && _g2940._g3005(declaration, bracketClose + 1) == '{')
								{
									int initOpen = declaration.IndexOf('{', bracketClose + 1);
									string initContents = _g222._g228(declaration, initOpen);
									if (initContents.Length > 0)
									{
										string elementGeneric;
										string elementArray;
										Copyright_LorriVik_g3051(_g2940.Copyright_LorriVik_g2986(initContents, ',', false)[0].Trim(), out typeName, out elementGeneric, out elementArray, false, false);
										return true;
									}
								}
								return false;
							}
						}
					}
					else if (next == '(')
					{
						int parenOpen = declaration.IndexOf('(', position);
						int parenClose = _g222._g250(declaration, parenOpen);
						if (parenClose > -1)
						{
							// Parentheses that end the declaration are accepted as they are, while
							// ')' followed by '.' means a member access and is rejected.
							if (parenClose == declaration.Length - 1)
							{
								return true;
							}
							if (_g2940._g3005(declaration, parenClose + 1) == '.')
							{
								return false;
							}
							// Under App._g108, parentheses followed by a brace block that is
							// empty, or that contains no top-level '=', are taken as array bounds
							// and filtered into arraySuffix with "(),".
							if (App._g108 && Copyright_LorriVik_g2916._g2923(declaration, '}') && parenClose + 1 < declaration.Length && _g2940._g3005(declaration, parenClose + 1) == '{')
							{
								int braceStart = declaration.IndexOf('{', parenClose + 1);
								int lastIndex = declaration.Length - 1;
								string braceContents = _g222._g227(declaration, braceStart, lastIndex);
								if (braceContents.Length == 0 || _g2940.Copyright_LorriVik_g2986(braceContents, '=', false).Length == 1)
								{
									string parens = declaration.Substring(parenOpen, 1 + parenClose - parenOpen);
									arraySuffix = _g2940._g2977(parens, "(),");
								}
							}
						}
					}
				}
				// Any shape not rejected above counts as success, even when no generic or array
				// part was found.
				return true;
	}
}
