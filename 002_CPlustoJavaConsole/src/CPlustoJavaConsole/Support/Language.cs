/// <summary>
/// Applies two symbol lists from Options to conditional-compilation lines, editing a list of lines
/// in place. Each public line handler recognises an if or else-if directive in either the
/// "#If/#ElseIf" or the "#if/#elif" spelling. It then asks CheckDefinedSymbols whether the
/// condition names listed symbols, and when one matches it locates the end, else and else-if lines
/// through _g3105. The first handler overwrites the matched branch with "ignore". The second keeps
/// that branch behind a marker prefix and blanks the others, and _g2794 later strips that marker
/// from a line.
/// </summary>
public static class _g2789
{
	/// <summary>
	/// Inserted by _g2792 in front of kept lines and searched for by _g2794.
	/// </summary>
	private const string CopyWithoutConversionMarker = "TangibleCopyWithoutConversion";

	/// <summary>
	/// Handles the directive at index _p2; with an empty symbol option, or a line that is no if or
	/// else-if directive, it returns with _p3 false and the list unchanged.
	/// </summary>
	public static void Copyright_LorriVik_g2791(string _p0, System.Collections.Generic.List<string> Copyright_LorriVik_p1, int _p2, out bool _p3)
	{
		_p3 = false;
		if (Options._g295.Copyright_LorriVik_g316.Length == 0)
		{
			return;
		}

		string trimmedLine = _p0.Trim();

		bool isElseIf;
		if (App._g99)
		{
			if (_g2940._g2968(trimmedLine, 0, "#ElseIf", false, false))
			{
				isElseIf = true;
			}
			else if (_g2940._g2968(trimmedLine, 0, "#If", false, false))
			{
				isElseIf = false;
			}
			else
			{
				return;
			}
		}
		else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(trimmedLine, "#elif"))
		{
			isElseIf = true;
		}
		else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(trimmedLine, "#if"))
		{
			isElseIf = false;
		}
		else
		{
			return;
		}

		string[] symbols = Options._g295.Copyright_LorriVik_g316.Split(';');

		bool anyDefined;
		bool allDefined;
		CheckDefinedSymbols(trimmedLine, symbols, out anyDefined, out allDefined);

		// Example: "#if A || B" with symbols "B": A is missing, so allDefined is false, but B sets
		// anyDefined; _p3 ends false, yet the lines below are still replaced.
		_p3 = anyDefined && allDefined;

		if (anyDefined)
		{
			int endifIndex = _g3105._g3153(Copyright_LorriVik_p1, _p2);
			// Without a matching end line the list is left as it is.
			if (endifIndex == -1)
			{
				return;
			}

			int elseIndex;
			int elifIndex;
			if (_g3105._g3152((System.Collections.Generic.IReadOnlyList<string>)Copyright_LorriVik_p1, _p2 + 1, out elseIndex, out elifIndex))
			{
				if (elifIndex > -1)
				{
					// When a fully matched if has a later else-if, that else-if is rewritten into
					// a plain if so it opens its own block.
					if (!isElseIf && _p3)
					{
					if (App._g99)
					{
						string elifLine = Copyright_LorriVik_p1[elifIndex];
						elifLine = _g2940._g2983(elifLine, "#ElseIf", "#If", false, false);
						Copyright_LorriVik_p1[elifIndex] = elifLine;
					}
					else
					{
						Copyright_LorriVik_p1[elifIndex] = Copyright_LorriVik_p1[elifIndex].Replace("#elif", "#if");
					}
					}

					for (int index = _p2 + 1; index < elifIndex; index++)
					{
						Copyright_LorriVik_p1[index] = "ignore";
					}
				}
				else
				{
					if (!isElseIf && _p3)
					{
						Copyright_LorriVik_p1[endifIndex] = "ignore";
						Copyright_LorriVik_p1[elseIndex] = "ignore";
					}
					for (int index = _p2 + 1; index < elseIndex; index++)
					{
						Copyright_LorriVik_p1[index] = "ignore";
					}
				}
			}
			else
			{
				// With no else or else-if, an else-if directive reports _p3 true however many
				// symbols matched.
				if (isElseIf)
				{
					_p3 = true;
				}
				else if (_p3)
				{
					Copyright_LorriVik_p1[endifIndex] = "ignore";
				}

				for (int index = _p2 + 1; index < endifIndex; index++)
				{
					Copyright_LorriVik_p1[index] = "ignore";
				}
			}
		}
	}

	/// <summary>
	/// Uses the same detection as the method above, but with the second symbol option, and _p3 is
	/// always false for an else-if.
	/// </summary>
	public static void _g2792(string _p0, System.Collections.Generic.List<string> Copyright_LorriVik_p1, int _p2, out bool _p3)
	{
		_p3 = false;
		if (Options._g295._g318.Length == 0)
		{
			return;
		}

		string trimmedLine = _p0.Trim();

		bool isElseIf;
		if (App._g99)
		{
			if (_g2940._g2968(trimmedLine, 0, "#ElseIf", false, false))
			{
				isElseIf = true;
			}
			else if (_g2940._g2968(trimmedLine, 0, "#If", false, false))
			{
				isElseIf = false;
			}
			else
			{
				return;
			}
		}
		else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(trimmedLine, "#elif"))
		{
			isElseIf = true;
		}
		else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(trimmedLine, "#if"))
		{
			isElseIf = false;
		}
		else
		{
			return;
		}

		string[] symbols = Options._g295._g318.Split(';');

		bool anyDefined;
		bool allDefined;
		CheckDefinedSymbols(trimmedLine, symbols, out anyDefined, out allDefined);

		_p3 = !isElseIf && anyDefined && allDefined;

		if (anyDefined)
		{
			int endifIndex = _g3105._g3153(Copyright_LorriVik_p1, _p2);
			if (endifIndex == -1)
			{
				return;
			}

			int elseIndex;
			int elifIndex;
			if (_g3105._g3152((System.Collections.Generic.IReadOnlyList<string>)Copyright_LorriVik_p1, _p2 + 1, out elseIndex, out elifIndex))
			{
				if (elifIndex > -1)
				{
					int lastIndex;
					// An if directive blanks from the alternative through the end line; an else-if
					// stops one line short, keeping the end line.
					if (isElseIf)
					{
						lastIndex = endifIndex - 1;
					}
					else
					{
						lastIndex = endifIndex;
					}
					for (int index = elifIndex; index <= lastIndex; index++)
					{
						Copyright_LorriVik_p1[index] = "ignore";
					}

					for (int index = _p2 + 1; index < elifIndex; index++)
					{
						// Lines of the matched branch are kept, each rebuilt as the _g192 text,
						// then the marker, then the _g3014 result of the line.
						Copyright_LorriVik_p1[index] = Copyright_LorriVik_g191._g192 + CopyWithoutConversionMarker + _g2940._g3014(Copyright_LorriVik_p1[index]);
					}
				}
				else
				{
					int lastIndex;
					if (isElseIf)
					{
						lastIndex = endifIndex - 1;
					}
					else
					{
						lastIndex = endifIndex;
					}
					for (int index = elseIndex; index <= lastIndex; index++)
					{
						Copyright_LorriVik_p1[index] = "ignore";
					}

					for (int index = _p2 + 1; index < elseIndex; index++)
					{
						Copyright_LorriVik_p1[index] = Copyright_LorriVik_g191._g192 + CopyWithoutConversionMarker + _g2940._g3014(Copyright_LorriVik_p1[index]);
					}
				}
			}
			else
			{
				// With no alternatives, only a fully matched if drops its end line.
				if (!isElseIf && _p3)
				{
					Copyright_LorriVik_p1[endifIndex] = "ignore";
				}

				for (int index = _p2 + 1; index < endifIndex; index++)
				{
					Copyright_LorriVik_p1[index] = Copyright_LorriVik_g191._g192 + CopyWithoutConversionMarker + _g2940._g3014(Copyright_LorriVik_p1[index]);
				}
			}
		}
	}

	/// <summary>
	/// anyDefined is set when at least one condition symbol is listed, and allDefined is cleared
	/// when any symbol is missing; a '=' anywhere starts allDefined false.
	/// </summary>
	private static void CheckDefinedSymbols(string line, string[] symbols, out bool anyDefined, out bool allDefined)
	{
		anyDefined = false;
		allDefined = line.IndexOf('=') == -1;

		if (App._g99)
		{
			// Conditions joined by And, AndAlso or '&' return at once with anyDefined false, so
			// callers leave those blocks untouched.
			if (_g2940.Copyright_LorriVik_g2991(line, "And", 0, true) > -1 || _g2940.Copyright_LorriVik_g2991(line, "AndAlso", 0, true) > -1)
			{
				return;
			}
		}
		else if (line.IndexOf('&') > -1)
		{
			return;
		}

		if (App._g99 || App._g102)
		{
			string condition = "";
			if (App._g99)
			{
				// A trailing Then is cut, and Or and OrElse become "||", so both spellings split
				// on '|'.
				if (_g2940._g2969(line, line.Length - 1, "Then", false, true))
				{
					line = line.Substring(0, line.Length - "Then".Length).TrimEnd(System.Array.Empty<char>());
				}
				line = _g2940._g2985(line, "Or", "||", true, true);
				line = _g2940._g2985(line, "OrElse", "||", true, true);

				if (_g2940._g2968(line, 0, "#If", false, false))
				{
					condition = line.Substring("#If".Length).Trim();
				}
				else if (_g2940._g2968(line, 0, "#ElseIf", false, false))
				{
					condition = line.Substring("#ElseIf".Length).Trim();
				}
				else
				{
					return;
				}
			}
			else if (App._g102)
			{
				if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#if"))
				{
					condition = line.Substring("#if".Length).Trim();
				}
				else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#elif"))
				{
					condition = line.Substring("#elif".Length).Trim();
				}
				else
				{
					return;
				}
			}

			// Stray pipes are trimmed from each part; once one symbol has matched and another is
			// missing, neither flag can change, so the scan stops.
			foreach (string part in _g2940.Copyright_LorriVik_g2986(condition, '|', false))
			{
				string symbol = part.Trim().TrimEnd('|').TrimStart('|').Trim();

				if (symbol.Length > 0)
				{
					bool found = false;
					for (int index = 0; index < symbols.Length; index++)
					{
						if (symbol == symbols[index])
						{
							anyDefined = true;
							found = true;
							break;
						}
					}
					if (!found)
					{
						allDefined = false;
						if (anyDefined)
						{
							break;
						}
					}
				}
			}
		}

		// For the App._g100 syntax, #ifdef and #elifdef compare a single name and only ever set
		// anyDefined; any other line is scanned for each "defined".
		if (App._g100)
		{
			string ifdefName;
			if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#ifdef"))
			{
				ifdefName = line.Substring("#ifdef ".Length).Trim();
				for (int index = 0; index < symbols.Length; index++)
				{
					if (ifdefName == symbols[index])
					{
						anyDefined = true;
						break;
					}
				}
			}
			else
			{
				string elifdefName;
				if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#elifdef"))
				{
					elifdefName = line.Substring("#elifdef ".Length).Trim();
					for (int index = 0; index < symbols.Length; index++)
					{
						if (elifdefName == symbols[index])
						{
							anyDefined = true;
							break;
						}
					}
				}
				else
				{
					int definedIndex = -1;
					while ((definedIndex = _g2940.Copyright_LorriVik_g2991(line, "defined", definedIndex + 1, true)) > -1)
					{
						// With this App flag set the loop ends at the first occurrence, so no
						// "defined" test is evaluated.
						if (App.Copyright_LorriVik_g131)
						{
							break;
						}

						// A '!' right before "defined" counts as a missing symbol.
						if (_g2940._g3007(line, definedIndex - 1) == '!')
						{
							allDefined = false;
							if (anyDefined)
							{
								break;
							}
						}
						else
						{
							string name = "";
							// The name is read from the parentheses when "(" follows, otherwise
							// from the text after the keyword; an empty name clears allDefined and
							// ends the scan.
							if (_g2940._g3005(line, definedIndex + "defined".Length) == '(')
							{
								int parenIndex = line.IndexOf('(', definedIndex + "defined".Length);

								name = _g222._g228(line, parenIndex);
							}
							else
							{
								name = _g2253._g2262(line, definedIndex + "defined".Length);
							}

							if (name.Length > 0)
							{
								bool found = false;
								for (int index = 0; index < symbols.Length; index++)
								{
									if (name == symbols[index])
									{
										anyDefined = true;
										found = true;
										break;
									}
								}
								if (!found)
								{
									allDefined = false;
									if (anyDefined)
									{
										break;
									}
								}
							}
							else
							{
								allDefined = false;
								break;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Only acts when the second symbol option is set: a line that starts, after leading
	/// whitespace, with the _g193 text plus the marker has every occurrence of that text removed,
	/// and both refs are then passed to _g200.
	/// </summary>
	public static void _g2794(ref string _p0, ref string Copyright_LorriVik_p1)
	{
		if (Options._g295._g318.Length == 0)
		{
			return;
		}

		if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(_p0.TrimStart(System.Array.Empty<char>()), Copyright_LorriVik_g191._g193 + CopyWithoutConversionMarker))
		{
			_p0 = _p0.Replace(Copyright_LorriVik_g191._g193 + CopyWithoutConversionMarker, "");
			Copyright_LorriVik_g191._g200(ref _p0, out Copyright_LorriVik_p1);
		}
	}
}
