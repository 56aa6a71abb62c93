/*
 * Static helpers for the converter: a lazily built indent string, a counter that hands out unused
 * temporary variable names, and stacks that save and restore state across preprocessor conditional
 * branches. The file also holds tag extraction, text normalisation, small string transforms and a
 * registration code check. State lives in static fields, so indentString persists until
 * SetIndentSize replaces it and tempVarCounter keeps growing until ResetTempVarCounter. Many
 * results depend on App mode flags read at call time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

public static partial class ConverterHelpers
{
		/// <summary>
		/// Exact length IsValidRegistrationCode requires before checking any character.
		/// </summary>
		private const int RegistrationCodeLength = 15;
		public const string IgnoreKeyword = "ignore";
		public const string TempFlagPrefix = "TangibleTempFlag_";
		public const string GlobalScopeName = "TangibleGlobalScope";
		internal const string DoubleSpace = "  ";

		/// <summary>
		/// Cached indent text; null until Indent is first read or SetIndentSize runs.
		/// </summary>
		private static string indentString;
		/// <summary>
		/// Shared by NextTempVarName and ResetTempVarCounter; zero means no temporary name has been
		/// handed out yet.
		/// </summary>
		private static int tempVarCounter;

		internal static string GetTagContent(string text, string tagName, int startIndex, int endIndex)
		{
			// The opening tag must start before endIndex, but the closing tag is searched from the
			// opening tag with no upper bound. Example: text "<a>x</a>" with tagName "a" gives
			// open 0, content start 3 and close 4, so the result is "x". A missing tag at either
			// end gives "".
			int openTagIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, "<" + tagName + ">", startIndex);
			if (openTagIndex > -1 && openTagIndex < endIndex)
			{
				int closeTagIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, "</" + tagName + ">", openTagIndex);
				if (closeTagIndex == -1)
				{
					return "";
				}
				int contentStart = openTagIndex + ("<" + tagName + ">").Length;
				return text.Substring(contentStart, closeTagIndex - contentStart);
			}
			return "";
		}

		internal static string NormalizeName(string name)
		{
			// Example: "A+B-c" lowers to "a+b-c", then '-' becomes '_' and "+" becomes "plus",
			// giving "aplusb_c"; a "::" would become ".".
			return name.ToLower().Replace(' ', '_').Replace('-', '_').Replace("+", "plus").Replace("#", "sharp").Replace("'", "").Replace("::", ".");
		}

		public static bool HasInterruptedStatements(out string message)
		{
			// App._g134 and App._g135 are read as parallel lists: entry i of the second is the
			// file of statement i, and an empty file name is left out of the message.
			var statements = App._g134.ToList();
			if (statements.Count > 0)
			{
				message = "The conversion input contains statements interrupted by preprocessor statements. These cannot be handled by this converter.\r\n\r\nThe original statements start with:";
				var files = App._g135.ToList();
				for (int i = 0; i < statements.Count; i++)
				{
					message += "\r\n" + statements[i];
					if (files[i].Length > 0)
					{
						message += " (file: " + files[i] + ")";
					}
				}
				message += "\r\n\r\nModify these statements so that they are not interrupted by preprocessor statements and try the conversion again.";
				return true;
			}
			message = "";
			return false;
		}

		internal static string Indent {
			get {
				// Built on first read from Options._g295._g320. Later option changes only take
				// effect through SetIndentSize.
				if (indentString == null)
				{
					indentString = CreateIndent(Options._g295._g320);
				}
				return indentString;
			}
			private set {
				indentString = value;
			}
		}
		internal static void SetIndentSize(int size)
		{
			Indent = CreateIndent(size);
		}
		private static string CreateIndent(int size)
		{
			// Example: size 4 gives four spaces.
			return "".PadLeft(size, Convert.ToChar(" "));
		}

		internal static void ProcessConditionalDirective(string line, System.Collections.Generic.List<string> lines, int lineIndex, System.Collections.Generic.Stack<_g3862> savedStates, ref _g3862 currentState, System.Collections.Generic.Stack<_g3939> savedScopes)
		{
			// Two modes differ only in directive spelling: App._g103 uses "#If", "#Else" and "#End
			// If", while the other mode also treats "#elif" like "#else".
			if (App._g103)
			{
				if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#If"))
				{
					// Each #if pushes exactly one entry on both stacks: the _g265 of the current
					// state and scope when _g3105._g3152 approves the following lines, otherwise
					// null. This keeps later #else and #endif paired with their #if.
					if (_g3105._g3152(lines, lineIndex + 1))
					{
						savedStates.Push(currentState._g265);
						savedScopes.Push(_g3939._g3940._g265);
					}
					else
					{
						savedStates.Push(null);
						savedScopes.Push(null);
					}
				}
				else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#Else"))
				{
					// The saved entry is only peeked, and its _g265 is assigned, so every later
					// branch of the same #if starts from what was saved at the #if. A null entry
					// leaves the state as it is.
					if (savedStates.Count > 0 && savedStates.Peek() != null)
					{
						currentState = savedStates.Peek()._g265;
					}
					if (savedScopes.Count > 0 && savedScopes.Peek() != null)
					{
						_g3939.Copyright_LorriVik_g3946(savedScopes);
					}
				}
				else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#End If"))
				{
					// Pops one entry from each stack; count checks keep an unmatched end directive
					// from throwing.
					if (savedStates.Count > 0)
					{
						savedStates.Pop();
					}
					if (savedScopes.Count > 0)
					{
						savedScopes.Pop();
					}
				}
			}
			else
			{
				if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#if"))
				{
					if (_g3105._g3152(lines, lineIndex + 1))
					{
						savedStates.Push(currentState._g265);
						savedScopes.Push(_g3939._g3940._g265);
					}
					else
					{
						savedStates.Push(null);
						savedScopes.Push(null);
					}
				}
				else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#else") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#elif"))
				{
					if (savedStates.Count > 0 && savedStates.Peek() != null)
					{
						currentState = savedStates.Peek()._g265;
					}
					if (savedScopes.Count > 0 && savedScopes.Peek() != null)
					{
						_g3939.Copyright_LorriVik_g3946(savedScopes);
					}
				}
				else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#endif"))
				{
					if (savedStates.Count > 0)
					{
						savedStates.Pop();
					}
					if (savedScopes.Count > 0)
					{
						savedScopes.Pop();
					}
				}
			}
		}

		public static string InitializeInstanceFieldsMethodName
		{
			get
			{
				// App._g107 is tested first, so it wins when both flags are set.
				if (App._g107)
				{
					return "_initialize_instance_fields";
				}
				if (App._g88)
				{
					return "InitializeInstanceData";
				}
				return "InitializeInstanceFields";
			}
		}

		[DebuggerHidden]
		public static string MapToDigits(string text)
		{
			string result = "";

			char[] chars = text.ToCharArray(0, text.Length);
			for (int i = 0; i < chars.Length; i++)
			{
				// Maps each character to a digit: 'o' to 1, '.' to 5, 'b' to 2, anything else to
				// 0. For example, "ob.x" gives "1250".
				if (chars[i] == 'o')
				{
					result += '1';
				}
				else if (chars[i] == '.')
				{
					result += '5';
				}
				else if (chars[i] == 'b')
				{
					result += '2';
				}
				else
				{
					result += '0';
				}
			}
			return result;
		}

		[DebuggerHidden]
		private static string Reverse(string text)
		{
			char[] chars = text.ToCharArray(0, text.Length);
			string result = "";
			Array.Reverse(chars);
			for (int i = 0; i < chars.Length; i++)
			{
				result += chars[i];
			}
			return result;
		}

		[DebuggerHidden]
		public static string Decrypt(string input)
		{
			int markerLength = _g2587._g2607().Length;
			// Drops markerLength characters from each end, keeps every other remaining character
			// and reverses them. For example, with markerLength 2, "##abcd##" becomes "abcd", then
			// "ac", then "ca". Input shorter than two markers makes Substring throw.
			return Reverse(TakeEveryOtherChar(input.Substring(markerLength, input.Length - (markerLength + markerLength))));
		}

		[DebuggerHidden]
		public static string TakeEveryOtherChar(string text)
		{

			string result = "";
			bool take = false;
			for (int i = 0; i < text.Length; i++)
			{
				// take flips before each test, so indices 0, 2, 4 are kept; for example, "abcde"
				// gives "ace".
				take = !take;
				if (take)
				{
					result += text[i];
				}
			}
			return result;
		}

		[DebuggerHidden]
		public static bool IsPrime(int number)
		{
			// Trial division up to the square root. 15: sqrt ≈ 3.87, and divisor 3 gives 5.0, a
			// whole number, so false. 13: 6.5 and 4.33 are not whole, so true.
			double root = Math.Sqrt(number);
			for (int divisor = 2; divisor <= root; divisor++)
			{
				double quotient = (double)number / divisor;
				if (Math.Floor(quotient) == quotient)
				{
					return false;
				}
			}
			return true;
		}

		public static string TempVarBaseName
		{
			get
			{
				string baseName;
				if (App._g104 || App._g107)
				{
					baseName = "temp_var";
				}
				else
				{
					baseName = "tempVar";
				}
				string adjustedName;
				if (Copyright_LorriVik_g2266._g2318(baseName, out adjustedName))
				{
					return adjustedName;
				}
				return baseName;
			}
		}

		public static string NextTempVarName
		{
			get
			{
				// Reading the property advances the counter. The first name after a reset has no
				// number, because null appends nothing, and later names append the counter. Names
				// _g3055 already knows are skipped. For example, "tempVar", then "tempVar2".
				tempVarCounter++;
				string candidate;
				while (_g4083._g3940._g3055(candidate = TempVarBaseName + (tempVarCounter > 1 ? (int?)tempVarCounter : null)))
				{
					tempVarCounter++;
				}
				return candidate;
			}
		}
		public static void ResetTempVarCounter()
		{
			tempVarCounter = 0;
		}

		public static void NormalizeSpecialCharacters(ref string text)
		{
			try
			{
				// Text is passed by ref and edited in place, so an exception swallowed by the
				// empty catch leaves the replacements made so far. The final _g2983 call then runs
				// only if all of them succeeded.
				foreach (int spaceChar in new int[]{8194, 8195})
				{ //en space and em space
					int position = -1;
					while ((position = _g2940._g2989(text, (char)spaceChar, position + 1)) > -1)
					{
						text = Copyright_LorriVik_g2916._g2919(text, position, ' ');
					}
				}
				foreach (int doubleQuoteChar in new int[]{8220, 8221})
				{ //left and right double quotation marks
					int position = text.Length;
					while ((position = _g2940._g2993(text, (char)doubleQuoteChar, position - 1)) > -1)
					{
						text = Copyright_LorriVik_g2916._g2918(text, position, 1, "\"");
					}
				}
				foreach (int singleQuoteChar in new int[]{8216, 8217})
				{ //left and right single quotation marks
					int position = text.Length;
					while ((position = _g2940._g2993(text, (char)singleQuoteChar, position - 1)) > -1)
					{
						text = Copyright_LorriVik_g2916._g2919(text, position, "'");
					}
				}

				text = _g2940._g2983(text, ";", ";", true, true);

			}
			catch
			{
			}
		}

		public static string OrdinalWord(int i)
		{
			// Only 1 to 15 have words; any other value gives "".
			switch (i)
			{
			case 1:
				return "First";
			case 2:
				return "Second";
			case 3:
				return "Third";
			case 4:
				return "Fourth";
			case 5:
				return "Fifth";
			case 6:
				return "Sixth";
			case 7:
				return "Seventh";
			case 8:
				return "Eighth";
			case 9:
				return "Ninth";
			case 10:
				return "Tenth";
			case 11:
				return "Eleventh";
			case 12:
				return "Twelfth";
			case 13:
				return "Thirteenth";
			case 14:
				return "Fourteenth";
			case 15:
				return "Fifteenth";
			default:
				return "";
			}
		}

		/// <summary>
		/// Conditional("DEBUG") removes calls to these methods from builds compiled without the
		/// DEBUG symbol.
		/// </summary>
		[Conditional("DEBUG")]
		[DebuggerHidden]
		public static void DebugBreak()
		{
		}

		[Conditional("DEBUG")]
		[DebuggerHidden]
		public static void DebugAssert(bool condition)
		{
		}

		[Conditional("DEBUG")]
		[DebuggerHidden]
		public static void DebugLog(IReadOnlyList<string> lines)
		{
		}

		[Conditional("DEBUG")]
		[DebuggerHidden]
		public static void DebugLog(string text)
		{
		}

		public static bool ListsEqual<T>(IReadOnlyList<T> first, IReadOnlyList<T> second)
		{
			// A null list counts as equal to another null or an empty list. Otherwise, lengths
			// must match and elements are compared in order with Equals. For example, (null, [])
			// gives true, and ([1,2], [1,3]) gives false.
			if (first == null && second == null)
			{
				return true;
			}
			if (first == null && second.Count == 0)
			{
				return true;
			}
			if (second == null && first.Count == 0)
			{
				return true;
			}
			if (first == null || second == null)
			{
				return false;
			}

			if (first.Count == second.Count)
			{
				for (int i = 0; i < first.Count; i++)
				{
					if (!first[i].Equals(second[i]))
					{
						return false;
					}
				}
				return true;
			}
			return false;
		}

		public static string ClassNamePlaceholder
		{
			get
			{
				return "<class name>";
			}
		}

		[DebuggerHidden]
		public static bool IsValidRegistrationCode(string code)
		{

			if (code.Length == RegistrationCodeLength && char.IsDigit(code[0]) && char.IsDigit(code[1]) && char.IsDigit(code[2]))
			{
				if (_g2629.Copyright_LorriVik_g2656(code[0].ToString()) > _g2629.Copyright_LorriVik_g2656(code[1].ToString()))
				{
					if (_g2629.Copyright_LorriVik_g2656(code[1].ToString()) > _g2629.Copyright_LorriVik_g2656(code[2].ToString()))
					{
						if (char.IsDigit(code[3]) && char.IsDigit(code[4]) && IsPrime(_g2629.Copyright_LorriVik_g2656(code.Substring(3, 2))))
						{
							if (_g2253.Copyright_LorriVik_g2256(code[5]) && _g2253.Copyright_LorriVik_g2256(code[6]))
							{
								if (char.IsDigit(code[7]) && char.IsDigit(code[8]) && IsPrime(_g2629.Copyright_LorriVik_g2656(code.Substring(7, 2))))
								{
									if (_g2629.Copyright_LorriVik_g2656(code[9].ToString()) % 2 == 0)
									{
										if (_g2253.Copyright_LorriVik_g2256(code[10]) && _g2253.Copyright_LorriVik_g2256(code[11]) && _g2253.Copyright_LorriVik_g2256(code[12]))
										{
											if (_g2629.Copyright_LorriVik_g2656(code[13].ToString()) < _g2629.Copyright_LorriVik_g2656(code[14].ToString()))
											{
												if (IsPrime(_g2629.Copyright_LorriVik_g2656(code[0] + code[14].ToString())))
												{
													return true;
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
			return false;
		}
}
