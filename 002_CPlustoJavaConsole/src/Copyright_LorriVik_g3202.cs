internal static partial class Copyright_LorriVik_g3406
{
	
	/// <summary>
	/// Runs a fixed series of checks and returns true on the first that matches, otherwise false.
	/// Only the _g2940._g2974 test runs under every setting; each later test is gated by its own
	/// App flag or by the shape of the text.
	/// </summary>
	private static bool _g3452(string expression) {
		if (_g2940._g2974(expression)) {
			return true;
		}
		if (App._g107 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "str(")) {
			return true;
		}
		if (App._g104 && Copyright_LorriVik_g2916._g2923(expression, ')')) {
			// The "::" to "." rewrite lets "std::string(" and "std.string(" meet the same literal.
			// Replace returns a new string, so later checks still see the original expression.
			if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression.Replace("::", "."), "std.string(") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression.Replace("::", "."), "std.wstring(")) {
				return true;
			}
		}
		if (App._g108 && System.Linq.Enumerable.Contains<string>((System.Collections.Generic.IEnumerable<string>) Copyright_LorriVik_g3421, expression)) {
			return true;
		}
		// These two branches exclude each other. When _g89 is set, the lowercase "nameof(" form is
		// never tried, even if _g88 is also set.
		if (App._g89) {
			if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "NameOf(")) {
				// i is the first '(' in the text. The match holds only when _g222._g230, started
				// from i, returns the final index; for "NameOf(x)" (length 9) it must return 8.
				int i = expression.IndexOf('(');
				if (_g222._g230(expression, i) == expression.Length - 1) {
					return true;
				}
			}
		} else if (App._g88 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "nameof(")) {
			int i = expression.IndexOf('(');
			if (_g222._g230(expression, i) == expression.Length - 1) {
				return true;
			}
		}
		// The five StringFunctionsClassName prefixes are tried only when the text passes the
		// _g2923 test for ')' and the _g2921 test for the bare class name.
		if (Copyright_LorriVik_g2916._g2923(expression, ')') && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, HelperClasses.StringFunctionsClassName)) {
			if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, HelperClasses.StringFunctionsClassName + ".changeCharacter(")) {
				return true;
			}
			if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, HelperClasses.StringFunctionsClassName + ".strChr(")) {
				return true;
			}
			if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, HelperClasses.StringFunctionsClassName + ".strRChr(")) {
				return true;
			}
			if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, HelperClasses.StringFunctionsClassName + ".strStr(")) {
				return true;
			}
			if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, HelperClasses.StringFunctionsClassName + ".strTok(")) {
				return true;
			}
		}
		// A '.' is required first. The Length guards below need text after the prefix, so
		// "My.MyApplication" by itself (16 characters) never reaches the switch.
		if (App._g99 && expression.IndexOf('.') > -1) {
			if (expression.Length > "My.MyApplication".Length && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "My.MyApplication")) {
				switch (expression) {
				case "My.MyApplication.Application.Info.AssemblyName":
				case "My.MyApplication.Application.Info.CompanyName":
				case "My.MyApplication.Application.Info.Description":
				case "My.MyApplication.Application.Info.ProductName":
				case "My.MyApplication.Application.Info.Copyright":
				case "My.MyApplication.Application.Info.Trademark":
				case "My.MyApplication.Application.Info.DirectoryPath":
				case "My.MyApplication.Application.Info.StackTrace":
				case "My.MyApplication.Application.Info.Title":
					return true;
				}
			} else if (expression.Length > "Microsoft.VisualBasic.".Length && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "Microsoft.VisualBasic.")) {
				if (_g2940._g2968(expression, 0, "Microsoft.VisualBasic.Strings.", false, false)) {
					// The text after "Microsoft.VisualBasic.Strings." is passed to _g2253._g2262
					// with 0, and the result is compared with the listed names. This switch is
					// case-sensitive, unlike the OrdinalIgnoreCase comparisons in the next two
					// branches.
					switch (_g2253._g2262(expression.Substring("Microsoft.VisualBasic.Strings.".Length), 0)) {
					case "Left":
					case "Trim":
					case "Right":
					case "RTrim":
					case "LTrim":
					case "LCase":
					case "UCase":
					case "Mid":
						return true;
					}
				} else if (_g2940._g2968(expression, 0, "Microsoft.VisualBasic.ControlChars.", false, false)) {
					if (string.Equals(expression, "Microsoft.VisualBasic.ControlChars.CrLf", System.StringComparison.OrdinalIgnoreCase) || string.Equals(expression, "Microsoft.VisualBasic.ControlChars.NewLine", System.StringComparison.OrdinalIgnoreCase)) {
						return true;
					}
				} else if (_g2940._g2968(expression, 0, "Microsoft.VisualBasic.Constants.", false, false)) {
					if (string.Equals(expression, "Microsoft.VisualBasic.Constants.vbCrLf", System.StringComparison.OrdinalIgnoreCase) || string.Equals(expression, "Microsoft.VisualBasic.Constants.vbNewLine", System.StringComparison.OrdinalIgnoreCase) || string.Equals(expression, "Microsoft.VisualBasic.Constants.vbLf", System.StringComparison.OrdinalIgnoreCase) || string.Equals(expression, "Microsoft.VisualBasic.Constants.vbCr", System.StringComparison.OrdinalIgnoreCase) || string.Equals(expression, "Microsoft.VisualBasic.Constants.vbFormFeed", System.StringComparison.OrdinalIgnoreCase) || string.Equals(expression, "Microsoft.VisualBasic.Constants.vbBack", System.StringComparison.OrdinalIgnoreCase) || string.Equals(expression, "Microsoft.VisualBasic.Constants.vbNullChar", System.StringComparison.OrdinalIgnoreCase) || string.Equals(expression, "Microsoft.VisualBasic.Constants.vbTab", System.StringComparison.OrdinalIgnoreCase) || string.Equals(expression, "Microsoft.VisualBasic.Constants.vbVerticalTab", System.StringComparison.OrdinalIgnoreCase)) {
						return true;
					}
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Returns false for empty text and for text with no '.' after the optional "-&gt;" rewrite.
	/// The rest takes one of two paths, depending on whether the last character is ')'.
	/// </summary>
	public static bool _g3453(string expression) {
		if (expression.Length == 0) {
			return false;
		}
		if (App._g104) {
			// Rewriting "->" to "." first lets "p->Name" pass the '.' test below and meet the same
			// suffix lists.
			expression = expression.Replace("->", ".");
		}
		if (expression.IndexOf('.') == -1) {
			return false;
		}
		// "System.Text" and "System.Drawing.Text" are rejected outright under _g102 or _g99.
		// Otherwise they would fall to the suffix checks in the non-call branch.
		if (App._g102 || App._g99) {
			if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "System")) {
				if (expression == "System.Text" || expression == "System.Drawing.Text") {
					return false;
				}
			}
		}
		if (expression[expression.Length - 1] == ')') {
			// Parameterless calls come first: each name in _g3419 is tried as ".name()". Under
			// _g99 the _g2940._g2969 test anchored at the last index is used; otherwise the _g2924
			// test is used.
			if (Copyright_LorriVik_g2916._g2924(expression, "()")) {
				foreach (string func in _g3419) {
					if (App._g99) {
						if (_g2940._g2969(expression, expression.Length - 1, "." + func + "()", false, false)) {
							return true;
						}
					}
					else {
						if (Copyright_LorriVik_g2916._g2924(expression, "." + func + "()")) {
							return true;
						}
					}
				}
			}
			
			// _g222._g235 is searched back from the closing ')'. The _g228 text for that span must
			// be non-empty. beforeBrackets is everything before the returned index with trailing
			// spaces trimmed; for "x.Format (a)", an index of 9 gives "x.Format".
			int indexOfOpenBracket = _g222._g235(expression, expression.Length - 1);
			if (indexOfOpenBracket > -1 && _g222._g228(expression, indexOfOpenBracket, expression.Length - 1).Length > 0) {
				string beforeBrackets = expression.Substring(0, indexOfOpenBracket).TrimEnd();
				
				// Each spelling of Format counts only under its own flag and only by exact,
				// case-sensitive ==. For example, "String.Format" is accepted only when _g108 is
				// set.
				if (App.Copyright_LorriVik_g111 && beforeBrackets == "string.Format") {
					return true;
				}
				if (App._g108 && beforeBrackets == "String.Format") {
					return true;
				}
				if (App._g110 && beforeBrackets == "String.format") {
					return true;
				}
				
				// Names in _g3420 are then tried as ".name" at the end of beforeBrackets, using
				// the same _g99 split as the parameterless loop above.
				foreach (string func in _g3420) {
					if (App._g99) {
						if (_g2940._g2969(beforeBrackets, beforeBrackets.Length - 1, "." + func, false, false)) {
							return true;
						}
					}
					else {
						if (Copyright_LorriVik_g2916._g2924(beforeBrackets, "." + func)) {
							return true;
						}
					}
				}
			}
		}
		else {
			foreach (string method in _g3418) {
				// && binds tighter than ||, so this reads as (_g99 and the _g2969 test) or (not
				// _g99 and the _g2924 test). Exactly one suffix test applies for any setting.
				if (App._g99 && _g2940._g2969(expression, expression.Length - 1, "." + method, false, false) || !App._g99 && Copyright_LorriVik_g2916._g2924(expression, "." + method)) {
					// remaining is cut at the last '.'. For "s.Name.Length" with method "Length",
					// remaining is "s.Name". The match counts only when _g4083._g3940._g3048
					// rejects that prefix.
					int lastPeriodIndex = expression.LastIndexOf('.');
					string remaining = expression.Substring(0, lastPeriodIndex);
					if (!_g4083._g3940._g3048(remaining)) {
						return true;
					}
				}
			}
			
			// These two exact spellings are accepted only when _g3407 is set. They are checked
			// after the _g3418 loop.
			if (_g3407 && (expression == "Environment.NewLine" || expression == "System.Environment.NewLine")) {
				return true;
			}
		}
		
		return false;
	}
	
	public static bool _g3454(string expression) {
		string methodName, remaining, delegateOrArguments;
		if (Copyright_LorriVik_g3051(expression, out methodName, out remaining, out delegateOrArguments, false, false)) {
			if (_g3407) {
				if (_g3520(methodName, remaining) && delegateOrArguments.Length == 0) {
					return true;
				}
			}
			else {
				if (_g3460(methodName) && remaining.Length == 0 && delegateOrArguments.Length == 0) {
					return true;
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// expressionType is always reset. resultType is written only while it is still None, so across
	/// repeated calls the first type found is kept. A qualifying shift wins before _g2629._g2634 is
	/// consulted.
	/// </summary>
	private static bool _g3455(string expression, bool skipShifts, ref _g270 resultType, out _g270 expressionType) {
		expressionType = _g270.None;
		if (expression.Length == 0) {
			return false;
		}
		
		if (!skipShifts) {
			if (expression.IndexOf('>') > -1) {
				int rightShiftIndex = -1;
				while ((rightShiftIndex = _g2940._g2989(expression, ">>", rightShiftIndex + 1, true)) > -1) {
					if (!_g222.Copyright_LorriVik_g241(expression, rightShiftIndex, _g220.Round) && !_g222.Copyright_LorriVik_g241(expression, rightShiftIndex, _g220.Square) && _g222._g253(expression, rightShiftIndex) == -1) {
						// Under _g100, when the trimmed text before ">>" is exactly "cin", the
						// whole method returns false at once. For "cin >> x", neither the "<<"
						// scan nor _g2629 is tried.
						if (App._g100 && expression.Substring(0, rightShiftIndex).TrimEnd() == "cin") {
							return false;
						}
						expressionType = _g270.Int;
						if (resultType == _g270.None) {
							resultType = expressionType;
						}
						return true;
					}
				}
			}
			if (expression.IndexOf('<') > -1) {
				int leftShiftIndex = -1;
				// The "<<" scan mirrors the ">>" scan but uses _g252, and it has no "cin"-style
				// exception.
				while ((leftShiftIndex = _g2940._g2989(expression, "<<", leftShiftIndex + 1, true)) > -1) {
					if (!_g222.Copyright_LorriVik_g241(expression, leftShiftIndex, _g220.Round) && !_g222.Copyright_LorriVik_g241(expression, leftShiftIndex, _g220.Square) && _g222._g252(expression, leftShiftIndex) == -1) {
						expressionType = _g270.Int;
						if (resultType == _g270.None) {
							resultType = expressionType;
						}
						return true;
					}
				}
			}
		}
		
		if (_g2629._g2634(expression, out expressionType)) {
			if (resultType == _g270.None) {
				resultType = expressionType;
			}
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// widestType is replaced only by a candidate that ranks higher in the order UnsignedLong,
	/// Long, UnsignedInt, Int, UnsignedShort, Short, Byte, SByte. A None widestType takes any
	/// candidate, even None. An unranked widestType such as Double gives way to any ranked
	/// candidate. With Short held, a Byte candidate reaches the Short test, stops there, and Short
	/// stays.
	/// </summary>
	private static void Copyright_LorriVik_g3456(_g270 candidateType, ref _g270 widestType) {
		if (widestType == _g270.None) {
			widestType = candidateType;
		}
		else if (widestType != _g270.UnsignedLong) {
			if (candidateType == _g270.UnsignedLong) {
				widestType = _g270.UnsignedLong;
			}
			else if (widestType != _g270.Long) {
				if (candidateType == _g270.Long) {
					widestType = _g270.Long;
				}
				else if (widestType != _g270.UnsignedInt) {
					if (candidateType == _g270.UnsignedInt) {
						widestType = _g270.UnsignedInt;
					}
					else if (widestType != _g270.Int) {
						if (candidateType == _g270.Int) {
							widestType = _g270.Int;
						}
						else if (widestType != _g270.UnsignedShort) {
							if (candidateType == _g270.UnsignedShort) {
								widestType = _g270.UnsignedShort;
							}
							else if (widestType != _g270.Short) {
								if (candidateType == _g270.Short) {
									widestType = _g270.Short;
								}
								else if (widestType != _g270.Byte) {
									if (candidateType == _g270.Byte) {
										widestType = _g270.Byte;
									}
									else if (widestType != _g270.SByte) {
										if (candidateType == _g270.SByte) {
											widestType = _g270.SByte;
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	
	public static _g270 _g3457(_g270 firstType, _g270 secondType) {
		if (firstType == _g270.UnsignedLong || secondType == _g270.UnsignedLong) {
			return _g270.UnsignedLong;
		}
		if (firstType == _g270.Long || secondType == _g270.Long) {
			return _g270.Long;
		}
		if (firstType == _g270.UnsignedInt || secondType == _g270.UnsignedInt) {
			return _g270.UnsignedInt;
		}
		if (firstType == _g270.Int || secondType == _g270.Int) {
			return _g270.Int;
		}
		if (firstType == _g270.UnsignedShort || secondType == _g270.UnsignedShort) {
			return _g270.UnsignedShort;
		}
		if (firstType == _g270.Short || secondType == _g270.Short) {
			return _g270.Short;
		}
		if (firstType == _g270.Byte || secondType == _g270.Byte) {
			return _g270.Byte;
		}
		if (firstType == _g270.SByte || secondType == _g270.SByte) {
			return _g270.SByte;
		}
		return _g270.Short;
	}
	
	/// <summary>
	/// castTo starts as None. When the text ends with ')', the part before the index from _g235 is
	/// screened. It must contain no '&lt;', '&gt;' or '=', no "&amp;&amp;" or "||", and under _g99
	/// no "AndAlso" or "OrElse". The first helper in _g3417 whose _g3439 accepts that part decides
	/// the result.
	/// </summary>
	private static bool _g3458(string expression, out _g270 castTo) {
		castTo = _g270.None;
		if (expression.Length == 0) {
			return false;
		}
		if (App._g104) {
			expression = expression.Replace("->", ".");
		}
		if (expression[expression.Length - 1] == ')') {
			int openBracketIndex = _g222._g235(expression, expression.Length - 1);
			if (openBracketIndex == -1) {
				return false;
			}
			string insideBrackets = expression.Substring(0, openBracketIndex);
			// In the last clause, && binds tighter than ||, so the AndAlso and OrElse scans run
			// only under _g99.
			if (insideBrackets.IndexOf('<') == -1 && insideBrackets.IndexOf('>') == -1 && insideBrackets.IndexOf('=') == -1 && _g2940._g2989(insideBrackets, "&&", 0, true) == -1 && _g2940._g2989(insideBrackets, "||", 0, true) == -1 && (!App._g99 || _g2940.Copyright_LorriVik_g2991(insideBrackets, "AndAlso", 0, true) == -1 && _g2940.Copyright_LorriVik_g2991(insideBrackets, "OrElse", 0, true) == -1)) {
				foreach (Copyright_LorriVik_g3406.Copyright_LorriVik_g3436 lengthHelper in _g3417) {
					if (lengthHelper._g3439(insideBrackets, out castTo)) {
						return true;
					}
				}
			}
		}
		else if (expression.IndexOf('<') == -1 && expression.IndexOf('>') == -1 && expression.IndexOf('=') == -1 && _g2940._g2989(expression, "&&", 0, true) == -1 && _g2940._g2989(expression, "||", 0, true) == -1) {
			if (!App._g99 || _g2940.Copyright_LorriVik_g2991(expression, "AndAlso", 0, true) == -1 && _g2940.Copyright_LorriVik_g2991(expression, "OrElse", 0, true) == -1) {
				foreach (string method in Copyright_LorriVik_g3416) {
					if (Copyright_LorriVik_g2916._g2924(expression, "." + method)) {
						// remaining drops the ".method" suffix. For "s.Length" with "Length", 8 -
						// 7 = 1 leaves "s". The result is Int only when _g3048 rejects that
						// prefix.
						string remaining = expression.Substring(0, expression.Length - ("." + method).Length);
						if (!_g4083._g3940._g3048(remaining)) {

							castTo = _g270.Int;
							return true;
						}
					}
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// The castTo from _g3458 is discarded. "-&gt;Value" needs its own test because _g3458 rewrites
	/// "-&gt;" only on its local copy.
	/// </summary>
	public static bool _g3459(string expression) {
		_g270 castTo;
		if (_g3458(expression, out castTo)) {
			return true;
		}
		if (Copyright_LorriVik_g2916._g2924(expression, ".Value")) {
			return true;
		}
		if (App._g104 && Copyright_LorriVik_g2916._g2924(expression, "->Value")) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Text ending in '&gt;' or ']' is refused, as is text ending in ')' under _g99. The rest is
	/// classified by _g3469 and the type overload.
	/// </summary>
	public static bool _g3460(string expression) {
		if (Copyright_LorriVik_g2916._g2923(expression, '>') || Copyright_LorriVik_g2916._g2923(expression, ']')) {
			return false;
		}
		if (App._g99 && Copyright_LorriVik_g2916._g2923(expression, ')')) {
			return false;
		}
		
		return _g3460(_g3469(expression));
	}
	/// <summary>
	/// integerType gets the classified type on success and None otherwise. _g3469 repeats the early
	/// exits of the string overload, so both overloads agree on the same text.
	/// </summary>
	public static bool _g3460(string expression, out _g270 integerType) {
		_g270 type = _g3469(expression);
		if (_g3460(type)) {
			integerType = type;
			return true;
		}
		integerType = _g270.None;
		return false;
	}
	/// <summary>
	/// The integral set is Int, UnsignedInt, Long, UnsignedLong, Short, UnsignedShort, IntPtr and
	/// UIntPtr. Byte, SByte and Char all return false here.
	/// </summary>
	public static bool _g3460(_g270 type) {
		switch (type) {
		case _g270.Int:
		case _g270.UnsignedInt:
		case _g270.Long:
		case _g270.UnsignedLong:
		case _g270.Short:
		case _g270.UnsignedShort:
		case _g270.IntPtr:
		case _g270.UIntPtr:
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Only UnsignedInt, UnsignedLong and UnsignedShort count; UIntPtr, Byte and UnsignedChar
	/// return false.
	/// </summary>
	private static bool Copyright_LorriVik_g3461(_g270 type) {
		if (type == _g270.UnsignedInt || type == _g270.UnsignedLong || type == _g270.UnsignedShort) {
			return true;
		}
		return false;
	}
	private static bool Copyright_LorriVik_g3461(string expression) {
		return Copyright_LorriVik_g3461(_g3469(expression));
	}
	
	/// <summary>
	/// Under _g104, "::" becomes "." first, so "System::Int32" is returned as "System.Int32".
	/// Because the "System." prefix test comes before the ')' test, such text is returned unchanged
	/// even when it ends in ')' under _g99. Other text maps through _g3469, and unmapped types give
	/// "".
	/// </summary>
	public static string _g3462(string expression) {
		if (expression.Length == 0) {
			return "";
		}
		
		if (App._g104) {
			expression = expression.Replace("::", ".");
		}
		
		if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "System.")) {
			return expression;
		}
		if (App._g99 && Copyright_LorriVik_g2916._g2923(expression, ')')) {
			return "";
		}
		if (Copyright_LorriVik_g2916._g2923(expression, '>') || Copyright_LorriVik_g2916._g2923(expression, ']')) {
			return "";
		}
		
		switch (_g3469(expression)) {
		case _g270.String:
			return "System.String";
		case _g270.Boolean:
			return "System.Boolean";
		case _g270.Byte:
			return "System.Byte";
		case _g270.Char:
			return "System.Char";
		case _g270.Date:
			return "System.DateTime";
		case _g270.Decimal:
			return "System.Decimal";
		case _g270.Double:
			return "System.Double";
		case _g270.Float:
			return "System.Single";
		case _g270.Int:
			return "System.Int32";
		case _g270.Long:
			return "System.Int64";
		case _g270.Object:
			return "System.Object";
		case _g270.SByte:
			return "System.SByte";
		case _g270.Short:
			return "System.Int16";
		case _g270.UnsignedInt:
			return "System.UInt32";
		case _g270.UnsignedLong:
			return "System.UInt64";
		case _g270.UnsignedShort:
			return "System.UInt16";
		case _g270.IntPtr:
			return "System.IntPtr";
		case _g270.UIntPtr:
			return "System.UIntPtr";
		default:
			return "";
		}
	}
	
	/// <summary>
	/// True only when none of the three flags is set.
	/// </summary>
	private static bool _g3463 {
		get {
			return !App.Copyright_LorriVik_g101 && !App._g94 && !App._g95;
		}
	}
	
	public static bool _g3464(string expression) {
		return _g3464(_g3469(expression));
	}
	
	/// <summary>
	/// This set is wider than the _g3460 set: it adds Byte, UnsignedChar and WideChar, but SByte
	/// still returns false.
	/// </summary>
	public static bool _g3464(_g270 type) {
		if (type == _g270.Int || type == _g270.UnsignedInt || type == _g270.Long || type == _g270.UnsignedLong || type == _g270.Byte || type == _g270.Short || type == _g270.UnsignedShort || type == _g270.UnsignedChar || type == _g270.WideChar || type == _g270.IntPtr || type == _g270.UIntPtr) {
			return true;
		}
		return false;
	}
	
	public static bool _g3465(string expression) {
		_g270 type = _g3469(expression);
		if (type == _g270.Byte || type == _g270.UnsignedChar || type == _g270.WideChar) {
			return true;
		}
		return false;
	}
	public static bool _g3465(_g270 type) {
		if (type == _g270.Byte || type == _g270.UnsignedChar || type == _g270.WideChar) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Only Int, UnsignedInt, Short and SByte qualify; Long and the unsigned short and byte types
	/// return false.
	/// </summary>
	public static bool Copyright_LorriVik_g3466(_g270 type) {
		if (type == _g270.Int || type == _g270.UnsignedInt || type == _g270.Short || type == _g270.SByte) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// True for any text that _g3469 maps to a type other than None, after the same early exits
	/// that _g3460 uses.
	/// </summary>
	public static bool _g3467(string expression) {
		if (Copyright_LorriVik_g2916._g2923(expression, '>') || Copyright_LorriVik_g2916._g2923(expression, ']')) {
			return false;
		}
		if (App._g99 && Copyright_LorriVik_g2916._g2923(expression, ')')) {
			return false;
		}
		
		return _g3469(expression) != _g270.None;
	}
	
	public static bool _g3468(string expression) {
		return _g3468(_g3469(expression));
	}
	/// <summary>
	/// Accepts the _g3460 integral set plus Double, Float, Decimal, Char, Boolean and Date. Byte
	/// and SByte are not accepted.
	/// </summary>
	public static bool _g3468(_g270 type) {
		if (_g3460(type)) {
			return true;
		}
		switch (type) {
		case _g270.Double:
		case _g270.Float:
		case _g270.Decimal:
		case _g270.Char:
		case _g270.Boolean:
		case _g270.IntPtr:
		case _g270.UIntPtr:
		case _g270.Date:
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Returns None for empty text, for text ending in '&gt;' or ']', and under _g99 for text
	/// ending in ')'. The whole expression, after any "::" rewrite, is then the lookup key.
	/// </summary>
	public static _g270 _g3469(string expression) {
		if (expression.Length == 0) {
			return _g270.None;
		}
		if (App._g99 && Copyright_LorriVik_g2916._g2923(expression, ')')) {
			return _g270.None;
		}
		if (Copyright_LorriVik_g2916._g2923(expression, '>') || Copyright_LorriVik_g2916._g2923(expression, ']')) {
			return _g270.None;
		}
		if (App._g104) {
			expression = expression.Replace("::", ".");
		}
		
		_g270 castAs;
		// Tables are tried in this fixed order. A set flag whose table lacks the key does not stop
		// the chain, so a later flag's table can still supply the type.
		if (App._g99 && _g3414.TryGetValue(expression, out castAs))
			return castAs;
		else if (App._g103 && _g3415.TryGetValue(expression, out castAs))
			return castAs;
		else if (App._g107 && _g3409.TryGetValue(expression, out castAs))
			return castAs;
		else if (App._g104 && _g3408.TryGetValue(expression, out castAs))
			return castAs;
		else if (App.Copyright_LorriVik_g101 && _g3412.TryGetValue(expression, out castAs))
			return castAs;
		else if (App._g105 && _g3413.TryGetValue(expression, out castAs))
			return castAs;
		else if (App._g102 && _g3410.TryGetValue(expression, out castAs))
			return castAs;
		else if (App.Copyright_LorriVik_g106 && Copyright_LorriVik_g3411.TryGetValue(expression, out castAs))
			return castAs;
		else
			return _g270.None;
	}
	
	/// <summary>
	/// Uses the single table _g3435, with no flag gating and no early exits beyond empty text. Only
	/// the "::" rewrite under _g104 is applied.
	/// </summary>
	public static _g270 _g3470(string expression) {
		if (expression.Length == 0) {
			return _g270.None;
		}
		if (App._g104) {
			expression = expression.Replace("::", ".");
		}
		
		_g270 castAs;
		if (_g3435.TryGetValue(expression, out castAs)) {
			return castAs;
		} else {
			return _g270.None;
		}
	}
	
	public static bool Copyright_LorriVik_g3471(string typeName) {
		if (App._g105) {
			switch (typeName) {
			case "int":
			case "uint":
				return true;
			case "long":
			case "ulong":
				return true;
			case "short":
			case "ushort":
				return true;
			case "byte":
			case "sbyte":
				return true;
			case "double":
				return true;
			case "float":
				return true;
			case "char":
				return true;
			case "boolean":
				return true;
			}
		} else if (App._g107) {
			switch (typeName) {
			case "int":
				return true;
			case "long":
				return true;
			case "short":
				return true;
			case "byte":
			case "sbyte":
				return true;
			case "double":
				return true;
			case "float":
				return true;
			case "char":
				return true;
			case "bool":
				return true;
			default:
				// Under _g107, the framework names are accepted only when _g98 is set. "uint",
				// "ulong" and "ushort" reach the inner default, and there they also need _g98, so
				// without it they return false.
				if (App._g98) {
					switch (typeName) {
					case "Int32":
					case "System.Int32":
						return true;
					case "UInt32":
					case "System.UInt32":
						return true;
					case "Int64":
					case "System.Int64":
						return true;
					case "UInt64":
					case "System.UInt64":
						return true;
					case "Int16":
					case "System.Int16":
						return true;
					case "UInt16":
					case "System.UInt16":
						return true;
					case "Byte":
					case "System.Byte":
						return true;
					case "SByte":
					case "System.SByte":
						return true;
					case "Double":
					case "System.Double":
						return true;
					case "Single":
					case "System.Single":
						return true;
					case "Char":
					case "System.Char":
						return true;
					case "Boolean":
					case "System.Boolean":
						return true;
					default:
						if (App._g98) {
							if (typeName == "uint" || typeName == "ulong" || typeName == "ushort") {
								return true;
							}
						}
						break;
					}
				}
				break;
			}
		} else if (App._g104) {
			switch (typeName) {
			case "int":
				return true;
			case "long":
			case "TangibleCoreTempLong":
				return true;
			case "short":
				return true;
			case "byte":
			case "TangibleCoreTempUnsignedChar":
				return true;
			case "sbyte":
			case "TangibleCoreTempSignedChar":
				return true;
			case "double":
				return true;
			case "float":
				return true;
			case "char":
			case "wchar_t":
				return true;
			case "bool":
				return true;
			case "uint":
			case "TangibleCoreTempUnsignedInt":
				return true;
			case "ulong":
			case "TangibleCoreTempUnsignedLong":
				return true;
			case "ushort":
			case "TangibleCoreTempUnsignedShort":
				return true;
			}
		} else if (App.Copyright_LorriVik_g106) {
			switch (typeName) {
			case "int":
			case "Int32":
			case "System.Int32":
				return true;
			case "Int64":
			case "System.Int64":
			case "long":
				return true;
			case "short":
			case "Int16":
			case "System.Int16":
				return true;
			case "byte":
			case "Byte":
			case "System.Byte":
				return true;
			case "sbyte":
			case "SByte":
			case "System.SByte":
				return true;
			case "double":
			case "Double":
			case "System.Double":
				return true;
			case "float":
			case "Single":
			case "System.Single":
				return true;
			case "char":
			case "Char":
			case "System.Char":
				return true;
			case "bool":
			case "Boolean":
			case "System.Boolean":
				return true;
			case "uint":
			case "UInt32":
			case "System.UInt32":
				return true;
			case "ulong":
			case "UInt64":
			case "System.UInt64":
				return true;
			case "UInt16":
			case "ushort":
			case "System.UInt16":
				return true;
			}
		} else if (App._g103) {
			switch (typeName) {
			case "Integer":
			case "Int32":
			case "System.Int32":
				return true;
			case "Int64":
			case "System.Int64":
			case "Long":
				return true;
			case "Short":
			case "Int16":
			case "System.Int16":
				return true;
			case "Byte":
			case "System.Byte":
				return true;
			case "SByte":
			case "System.SByte":
				return true;
			case "Double":
			case "System.Double":
				return true;
			case "Single":
			case "System.Single":
				return true;
			case "Char":
			case "System.Char":
				return true;
			case "Boolean":
			case "System.Boolean":
				return true;
			case "UInt32":
			case "System.UInt32":
			case "UInteger":
				return true;
			case "ULong":
			case "UInt64":
			case "System.UInt64":
				return true;
			case "UShort":
			case "UInt16":
			case "System.UInt16":
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Forwards the type with App._g159 to _g3474; _g3473 below differs only in passing App._g158.
	/// </summary>
	public static string _g3472(_g270 type) {
		return _g3474(type, App._g159);
	}
	
	public static string _g3473(_g270 type) {
		return _g3474(type, App._g158);
	}
}
