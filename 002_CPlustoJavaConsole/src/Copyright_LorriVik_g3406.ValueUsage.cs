/*
 * Decides whether an occurrence of name at index in line is used as a value (true) or sits in a
 * type, declaration or other non-value position (false). It looks at the text before the name, the
 * next character, symbol lookups through _g4083._g3940, and App flags that switch individual rules
 * on. Checks run in a fixed order and the first one that matches returns, so an earlier rule
 * always wins over a later one. SuffixRule is a separate helper that reports a stored _g270 kind
 * when a text matches its suffix, optionally only in dotted form.
 */
using System;

internal static partial class Copyright_LorriVik_g3406
{
		public static bool IsValueUsage(string line, int index, string name, bool flag = false)
		{

			// afterIndex is the first position past the name: for name "x" at index 4 it is 5, and
			// it equals line.Length when the name ends the line.
			int afterIndex = index + name.Length;
			string textBefore;

			if (index > 0)
			{
				// textBefore holds everything left of the name. At index 0 it is an empty string,
				// so the suffix checks against it below never see null.
				textBefore = line.Substring(0, index);
			}
			else
			{
				textBefore = "";
			}


			if (index > 0 && _g2940._g2969(textBefore, textBefore.Length - 1, Copyright_LorriVik_g2436._g2472 + " ", false, true))
			{
				return false;
			}

			// With App._g100 set, the current scope name from _g3939._g3940._g2765 gives two early
			// rejects. One is a name alone at the start of the line that equals the scope name.
			// The other is a name followed by "::" while the scope name is empty.
			if (App._g100)
			{
				string scopeName = _g3939._g3940._g2765();

				if (textBefore.Trim().Length == 0)
				{
					if (scopeName == name)
					{
						return false;
					}
				}
				else if (scopeName.Length == 0 && _g2940._g2968(line, afterIndex, "::", false, true))
				{
					return false;
				}
			}

			if (index > 0)
			{
				// Words just left of the name: "as" and "is" reject it. "+=" or "-=" accept it
				// unless a '.' follows, in which case the member lookup further down decides.
				if (App.Copyright_LorriVik_g111)
				{
					if (_g2940._g2969(line, index - 1, "as", true, true))
					{
						return false;
					}
					if (_g2940._g2969(line, index - 1, "is", true, true))
					{
						return false;
					}

					if (_g2940._g2969(line, index - 1, "+=", true, true) || _g2940._g2969(line, index - 1, "-=", true, true))
					{
						if (afterIndex < line.Length && line[afterIndex] == '.') ; else
						{
							return true;
						}
					}
				}

				if (App._g110 && _g2940._g2969(line, index - 1, "instanceof", true, true))
				{
					return false;
				}
			}
			// nextChar stays '\0' when the name ends the line, so none of the character rules
			// below fire and the '.' test after them fails too.
			char nextChar = '\0';
			if (afterIndex < line.Length)
			{
				nextChar = _g2940._g3005(line, afterIndex);
				if (App._g108 && nextChar == '\\')
				{
					return true;
				}
				// Arithmetic, assignment and negation operators after the name mark it as read or
				// written. "||" is excluded from the '|' case, so a logical-or falls through to
				// the later checks.
				if (nextChar == '-')
				{
					return true;
				}
				switch (nextChar)
				{
					case '+':
					case '/':
					case '|' when !_g2940._g2968(line, afterIndex, "||", true, true):
						return true;
				}
				// '*' and a single '&' count as value operators only when App._g109 is off. With
				// it on, they fall through to the later checks.
				if (nextChar == '*' || (nextChar == '&' && !_g2940._g2968(line, afterIndex, "&&", true, true)))
				{
					if (App._g109) ; else
					{
						return true;
					}
				}
				else if (nextChar == ',')
				{
					if (!_g222.Copyright_LorriVik_g241(line, index, _g220.Angle))
					{
						if (App._g110 && _g2940.Copyright_LorriVik_g2991(line, _g1017._g1032, 0, true) > -1)
						{
							if (_g2940.Copyright_LorriVik_g2991(line, _g1017._g1024, 0, true) > -1 || _g2940.Copyright_LorriVik_g2991(line, _g1017._g1043, 0, true) > -1)
							{
								return false;
							}
						}
						if (App.Copyright_LorriVik_g111 && line.IndexOf(':') > -1)
						{
							if (_g2940.Copyright_LorriVik_g2991(line, _g1017._g1024, 0, true) > -1 || _g2940.Copyright_LorriVik_g2991(line, _g1017._g1060, 0, true) > -1 || _g2940.Copyright_LorriVik_g2991(line, _g1017._g1043, 0, true) > -1)
							{
								return false;
							}
						}
						if (App._g103)
						{
							if (_g2940.Copyright_LorriVik_g2991(line, "Inherits", 0, true) > -1 || _g2940.Copyright_LorriVik_g2991(line, "Implements", 0, true) > -1)
							{
								return false;
							}
						}

						return true;
					}
				}
				else if (nextChar == ')')
				{
					// After ')', the name is accepted unless _g934._g948 rejects it or the
					// parenthesised group is the operand of sizeof, typeof or _g1017._g1027, or of
					// _g1017._g1023 with the name as its whole content.
					if (_g934._g948(line, name, index))
					{
						return false;
					}


					// Finds the ')' at or after afterIndex, then its matching '(' via _g222._g235.
					// An opening index of 0 or -1 skips the word check before the group and
					// accepts.
					int closeParenIndex = line.IndexOf(')', afterIndex);
					int openParenIndex = _g222._g235(line, closeParenIndex);
					if (openParenIndex > 0)
					{
						if (App._g109 || App.Copyright_LorriVik_g111)
						{
							if (_g2940._g2969(line, openParenIndex - 1, "sizeof", true, true))
							{
								return false;
							}
						}
						if (App.Copyright_LorriVik_g111)
						{
							if (_g2940._g2969(line, openParenIndex - 1, "typeof", true, true))
							{
								return false;
							}
							if (_g2940._g2969(line, openParenIndex - 1, _g1017._g1027, true, true))
							{
								return false;
							}
							if (_g222._g227(line, openParenIndex, closeParenIndex).Trim() == name && _g2940._g2969(line, openParenIndex - 1, _g1017._g1023, true, true))
							{
								return false;
							}
						}
					}

					return true;
				}
				else if (nextChar == '(')
				{
					// A '(' accepts as a call. With App._g109 set, a textBefore that _g2924
					// matches with "std::function<" rejects. A call right after '=', "return" or
					// "throw" also skips acceptance here and goes on to the later checks.
					if (App._g109)
					{
						if (Copyright_LorriVik_g2916._g2924(textBefore, "std::function<"))
						{
							return false;
						}

						if (!(index > 0 && _g2940._g3007(line, index - 1) == '=') && !(_g2940._g2969(textBefore, textBefore.Length - 1, "return ", false, true)) && !(_g2940._g2969(textBefore, textBefore.Length - 1, "return (", false, true)) && !(_g2940._g2969(textBefore, textBefore.Length - 1, "return(", false, true)) && !(_g2940._g2969(textBefore, textBefore.Length - 1, "throw ", false, true)) && !(_g2940._g2969(textBefore, textBefore.Length - 1, "throw (", false, true)) && !(_g2940._g2969(textBefore, textBefore.Length - 1, "throw(", false, true)))
						{
							return true;
						}
					}
					else
					{
						return true;
					}
				}
				else if (nextChar == '<')
				{
					int openAngleIndex = line.IndexOf('<', afterIndex);
					// The '>' matching the '<' is found with _g222._g252. The name is accepted
					// only when a '(' follows that bracket, as in F<int>(x).
					int closeAngleIndex = _g222._g252(line, openAngleIndex);
					if (closeAngleIndex > -1 && closeAngleIndex + 1 < line.Length && _g2940._g3005(line, closeAngleIndex + 1) == '(')
					{
						return true;
					}
				}
				else if (nextChar == '>')
				{
					if (_g2940._g3007(line, index - 1) == '<')
					{
						return false;
					}
				}
				else if (nextChar == '=')
				{
					return true;
				}
				else if (nextChar == '!')
				{
					return true;
				}
				else if (nextChar == '[')
				{
					if (index > 0)
					{
						char charBefore = _g2940._g3007(line, index - 1);
						switch (charBefore)
						{
							case '\0':
							case '<':
							case ',':
							case '(':
							case '.':
							case var _ when _g2253.Copyright_LorriVik_g2256(charBefore):
							case var _ when char.IsDigit(charBefore):
							case '_':	
								break;
							default:
								return true;
						}
					}
				}
			}
			// Member access: the identifier after the dot is read. If _g3037 resolves name to a
			// type, the name is rejected when _g2855 finds that member and accepted otherwise. An
			// unresolved name falls through.
			if (nextChar == '.')
			{
				string memberName = _g2253._g2262(line, afterIndex + 1);
				if (memberName.Length > 0 && _g4083._g3940._g3037(name, out var typeInfo))
				{
					if (typeInfo._g2855(memberName))
					{
						return false;
					}
					return true;
				}
			}

			if (name.IndexOf('.') == -1)
			{
				if (_g4083._g3940._g3055(name))
				{
					return true;
				}
				else if (_g4083._g3940.Copyright_LorriVik_g3061(name, out var variableInfo))
				{
					if (afterIndex < line.Length)
					{
						string rest = line.Substring(afterIndex).TrimStart(Array.Empty<char>());
						if (_g2940._g2968(rest, 0, name, false, true) || (variableInfo._g3972.Length > 0 && _g2940._g2968(rest, 0, variableInfo._g3972, false, true)))
						{
							return false;
						}
						if (_g2253._g2254(nextChar))
						{
							if (!Copyright_LorriVik_g2436._g2465(_g2253._g2263(line, afterIndex)))
							{
								return false;
							}
						}
					}
					return true;
				}
			}

			if (index > 0)
			{
				char previousChar = _g2940._g3007(line, index - 1);
				// With App._g109 set, a '*' or a lone '&' just before the name accepts it. "&&" is
				// excluded.
				if (App._g109)
				{
					if (previousChar == '*')
					{
						return true;
					}
					if (previousChar == '&' && !_g2940._g2969(line, index - 1, "&&", true, true))
					{
						return true;
					}
				}
				if (previousChar == '>')
				{
					// The closing '>' is matched back to its '<' with _g222._g253. If the name
					// itself stands right before that '<', the name is accepted.
					int closingAngleIndex = line.LastIndexOf('>', index - 1);
					int openingAngleIndex = _g222._g253(line, closingAngleIndex);
					if (openingAngleIndex > -1 && name.Length > 0 && _g2940._g2969(line, openingAngleIndex - 1, name, true, true))
					{
						//Check for a generic
						return true;
					}
				}
				else if (previousChar == '(')
				{
					// After '(', "default(" and "foreach (" reject under their flags. With
					// App._g110 or App._g109 set, any '(' before the name rejects.
					if (App._g88 && _g2940._g2969(textBefore, textBefore.Length - 1, "default(", false, true))
					{
						return false;
					}
					if (App.Copyright_LorriVik_g111 && _g2940._g2969(textBefore, textBefore.Length - 1, "foreach (", false, true))
					{
						return false;
					}
					if (App._g110 || App._g109)
					{
						if (_g2940._g2969(textBefore, textBefore.Length - 1, "for (", false, true)) ;
						return false;
					}
				}
				else if (previousChar == ']')
				{
					return true;
				}
				else if (_g2253._g2255(previousChar))
				{
					// previousWord is the word ending just before the name. An empty word rejects,
					// and a declaration keyword such as "class" or "struct" rejects too.
					string previousWord = _g2253._g2260(line, index - 1);
					if (previousWord.Length == 0)
					{
						return false;
					}
					if (previousWord == "class" || previousWord == "struct" || previousWord == "interface" || previousWord == "enum" || previousWord == "delegate")
					{
						return false;
					}

					// With App._g108 set, capitalised keywords get the same check. Modifiers such
					// as "Dim" or "Public" accept instead.
					if (App._g108)
					{
						switch (previousWord)
						{
							case "Class":
							case "Structure":
							case "Interface":
							case "Enum":
							case "Delegate":
								return false;
							case "Protected":
							case "Dim":
							case "Public":
							case "Friend":
							case "Private":
							case "Shadows":
								return true;
						}
					}

					if (Copyright_LorriVik_g2436.Copyright_LorriVik_g2466(previousWord))
					{
						if (_g3467(previousWord))
						{
							return true;
						}
						if (App._g99 && nextChar != '.' && previousWord == "In")
						{
							return true;
						}
						if (App._g102 && nextChar != '.' && previousWord == "in")
						{
							return true;
						}
						if (App._g99 && previousWord == "Select")
						{
							return true;
						}
						if (App._g99 && previousWord == "Each")
						{
							return true;
						}
						return false;
					}
					else if (Copyright_LorriVik_g2436._g2465(previousWord))
					{
						if (_g3467(previousWord))
						{
							return true;
						}
						if (App._g103 && nextChar != '.' && previousWord == "In")
						{
							return true;
						}
						if (App.Copyright_LorriVik_g106 && nextChar != '.' && previousWord == "in")
						{
							return true;
						}
						if (App._g103 && previousWord == "Select")
						{
							return true;
						}
						if (App._g103 && previousWord == "Each")
						{
							return true;
						}
						return false;
					}
					else
					{
						return true;
					}
				}
			}
			// No rule matched, so the name is not treated as a value.
			return false;
		}

		/// <summary>
		/// Pairs a suffix with the _g270 kind reported on a match. qualifiedOnly limits matching to
		/// the dotted form "." + suffix.
		/// </summary>
		private sealed class SuffixRule
		{
			private readonly string suffix;
			private readonly _g270 kind;
			private readonly bool qualifiedOnly;

			public SuffixRule(string suffix, _g270 kind, bool qualifiedOnly)
			{
				this.suffix = suffix;
				this.kind = kind;
				this.qualifiedOnly = qualifiedOnly;
			}

			/// <summary>
			/// Tries the dotted form first, and only for texts containing a '.'. It then tries the
			/// bare suffix unless qualifiedOnly is set. App._g99 switches the test from _g2924 to
			/// _g2969 at the last index. With qualifiedOnly true, a text without a '.' never
			/// matches and result is _g270.None.
			/// </summary>
			public bool TryMatch(string text, out _g270 result)
			{
				if (text.IndexOf('.') > -1)
				{
					if (App._g99)
					{
						if (_g2940._g2969(text, text.Length - 1, "." + suffix, false, false))
						{
							result = kind;
							return true;
						}
					}
					else if (Copyright_LorriVik_g2916._g2924(text, "." + suffix))
					{
						result = kind;
						return true;
					}
				}
				if (!qualifiedOnly)
				{
					if (App._g99)
					{
						if (_g2940._g2969(text, text.Length - 1, suffix, false, false))
						{
							result = kind;
							return true;
						}
					}
					else if (Copyright_LorriVik_g2916._g2924(text, suffix))
					{
						result = kind;
						return true;
					}
				}
				result = _g270.None;
				return false;
			}
		}
	}
