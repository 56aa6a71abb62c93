/*
 * Rewrites C++ source text one line at a time and returns the rewritten text. The main routine
 * copies the source into a mutable list of lines and walks it by index. Rewrites can reach ahead:
 * a later line set to the literal "ignore" is skipped with no output, and lines inserted after the
 * current one are visited in turn. Each line has its trailing comment split off and runs through a
 * fixed chain of text rewrites and helper calls. It is then appended to a StringBuilder with CRLF
 * separators and gets its comment back. One helper moves bracketed array dimensions out of a
 * parenthesized declarator; another blanks the rest of an interrupted statement and inserts notes
 * about it.
 */
using System;
using System.Collections.Generic;
using System.Text;

public static partial class _g449
{
	/// <summary>
	/// Walks forward from the line after lineIndex, overwriting each line with "ignore" until
	/// _g2924 matches one against the end text (after trimming CR and zero-width spaces). At that
	/// point it adds a warning and four explanatory lines and returns. If no line matches, every
	/// later line stays "ignore" and nothing is inserted.
	/// </summary>
	private static void _g490(string statement, List<string> lines, int lineIndex)
	{
		for (int z = lineIndex + 1; z < lines.Count; z++)
		if (Copyright_LorriVik_g2916._g2924(lines[z].TrimEnd(new char[] {'\r', '\u200B',}), "Tangible Process Only End"))
		{
			// The inserts at z + 2 to z + 5 keep the four lines in order right after the position
			// z + 1 given to _g2578; the matched line at z itself is not changed.
			_g2553._g2578(lines, z + 1, _g2552.Warning, "Statement interrupted by a preprocessor statement:");
			lines.Insert(z + 2, Copyright_LorriVik_g191._g193 + "The original statement from the file starts with:");
			lines.Insert(z + 3, Copyright_LorriVik_g191._g193 + _g3662._g3673 + statement.TrimStart());
			lines.Insert(z + 4, Copyright_LorriVik_g191._g193 + "Preprocessor-interrupted statements cannot be handled by this converter.");
			lines.Insert(z + 5, Copyright_LorriVik_g191._g193 + "The remainder of the header file is ignored.");
			return;
		}
		else
		lines[z] = "ignore";
	}
	/// <summary>
	/// Converts one source text and returns the result, or an empty string as soon as the App flag
	/// checked in each loop is set. The line list is mutated while it is walked, so helpers
	/// receiving lines and lineIndex can affect which later lines are seen.
	/// </summary>
	internal static string Copyright_LorriVik_g491(string source, string sourceName)
	{
		// Used only for the elapsed-time report at the end, and only when timing is on.
		int startTicks = Environment.TickCount;
		List<string> lines = new List<string>(_g2940._g2965(source));
		// Set when a brace-opening line passes the _g601 check but is not flattened into
		// constants; while set, the enum check and the operator[] rewrite are skipped.
		bool insideEnum = false;
		StringBuilder output = new StringBuilder();
		string line = "";
		string comment = "";
		// Starts at -1 because the increment is the first step in the try block, so every continue
		// below still moves to the next line.
		int lineIndex = -1;
		bool timing = _g1077._g1093;
		// Count is re-read on each pass, so lines inserted during the loop (enum constants, notes)
		// are processed like any other line.
		while (lineIndex < lines.Count - 1)
		{
			if (App.Copyright_LorriVik_g131)
			return "";
			_g2553._g2567();
			try
			{
				lineIndex++;
				// A copy handed by ref to _g957, so whatever that call does to it never moves
				// lineIndex.
				int currentIndex = lineIndex;
				line = lines[lineIndex].TrimEnd(new char[] {'\r',});
				// Lines blanked by earlier steps produce no output at all, not even an empty line.
				if (line == "ignore")
				continue;
				if (timing)
				_g1077._g1095(line, "CleanupPassTwo", sourceName, false);
				// Blank lines and lines that _g2968 matches against the _g193 prefix at position 0
				// skip every rewrite and are written as they are.
				if (line.Trim().Length != 0 && _g2940._g2968(line, 0, Copyright_LorriVik_g191._g193, true, true) == false)
				{
					comment = "";
					// The code part stays in line and the comment comes back in comment; it is
					// re-attached after the rewritten line near the end.
					Copyright_LorriVik_g191._g200(ref line, out comment);
					// A lone "{" is passed through untouched.
					if (line.Trim() != "{")
					{
						// Any lone "}" or "};" clears insideEnum, whatever block it closes.
						if (line.Trim() == "}" || line.Trim() == "};")
						{
							if (insideEnum)
							insideEnum = false;
						}
						else
						{
							// Stored before any rewrite so the catch block can echo this form of
							// the line if a later step throws.
							_g168._g169 = line;
							// Indexing [0] cannot fail here because the trimmed line was checked
							// to be non-empty. Directive lines other than a bare "#" get no
							// rewrites.
							if (line.TrimStart()[0] == '#')
							{
								// A bare "#" line is dropped; only its comment, if any, is written
								// on a line of its own.
								if (line.Trim() == "#")
								{
									if (comment.Length > 0)
									{
										output.Append("\r\n" + Copyright_LorriVik_g191._g193 + comment);
										comment = "";
									}
									continue;
								}
							}
							else
							{
								line = _g2940._g2984(line, "##", "", true, true);
								// "if constexpr(" becomes "if (" and a note of kind IfConstexpr is
								// recorded.
								if (_g2940.Copyright_LorriVik_g2991(line, "if constexpr", 0, true) > -1)
								{
									_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.IfConstexpr);
									line = _g2940._g2985(line, "if constexpr(", "if (", false, true);
								}
								if (_g2940._g2989(line, "<=>", 0, true) > -1)
								{
									_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.SpaceshipOperator);
								}
								// Export module and export using lines, and a bare "export", are
								// dropped without output. Export namespace loses its export
								// keyword. Export class does the same only when _g2923 matches ';'
								// on the line.
								if (_g2940._g2968(line, 0, "export module ", true, true))
								continue;
								if (_g2940._g2968(line, 0, "export using ", true, true))
								continue;
								if (_g2940._g2968(line, 0, "export class ", true, true) && Copyright_LorriVik_g2916._g2923(line, ';'))
								line = _g2940._g2985(line, "export class ", "class ", false, true);
								if (_g2940._g2968(line, 0, "export namespace ", true, true))
								line = _g2940._g2985(line, "export ", "", false, true);
								if (line.TrimStart() == "export")
								continue;
								// Lines using co_await, co_return or co_yield go only through
								// _g202 plus a note, and skip every rewrite in the else branch.
								if (_g2940.Copyright_LorriVik_g2991(line, "co_await", 0, true) > -1 || _g2940.Copyright_LorriVik_g2991(line, "co_return", 0, true) > -1 || _g2940.Copyright_LorriVik_g2991(line, "co_yield", 0, true) > -1)
								{
									line = Copyright_LorriVik_g191._g202(line);
									_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.CPlus20Coroutines);
								}
								else
								{
									// A leading "(void)" cast is cut off; the text from
									// _g2961(line) is put back in front, as with every rebuilt
									// line in this method.
									if (_g2940._g2968(line, 0, "(void)", true, true))
									line = _g2940.Copyright_LorriVik_g2961(line) + line.TrimStart().Substring("(void)".Length);
									if (_g2940._g2968(line, 0, "using namespace ", true, true))
									{
										// For "using namespace std;" this yields "std", since
										// trailing ';' and spaces are trimmed.
										string namespaceName = line.TrimStart().Substring("using namespace ".Length).TrimEnd(new char[] {';', ' ',});
										// The std case only sets a class-level flag and the line
										// continues through the rewrites; Platform and the listed
										// Windows:: namespaces are dropped.
										if (namespaceName == "std")
										Copyright_LorriVik_g456 = true;
										if (namespaceName == "Platform")
										continue;
										if (namespaceName.IndexOf(':') > -1)
										{
											if (namespaceName == "Windows::Foundation" || namespaceName == "Windows::Foundation::Collections" || namespaceName == "Windows::Foundation::Metadata" || namespaceName == "Windows::UI::Xaml::Data" || namespaceName == "Windows::UI::Xaml::Interop")
											continue;
										}
									}
									// The brace result and its index are reused below by the enum
									// and typedef branches.
									bool hasOpeningBrace = _g965._g970(line, lines, lineIndex, out int openBraceIndex);
									// For a brace line accepted by _g644: if it holds the _g1024
									// or _g1060 text, the _g1033 text plus a space is removed.
									// Otherwise the header gives no output and both matching
									// braces become "ignore", so only the body lines remain.
									if (hasOpeningBrace && _g585._g644(line))
									{
										if (_g2940.Copyright_LorriVik_g2991(line, _g1017._g1024, 0, true) > -1 || _g2940.Copyright_LorriVik_g2991(line, _g1017._g1060, 0, true) > -1)
										{
											line = _g2940._g2985(line, _g1017._g1033 + " ", "", false, true);
										}
										else
										{
											int closeBraceIndex = _g965.Copyright_LorriVik_g971(lines, openBraceIndex);
											// When no matching close is found, the header falls
											// through to the normal rewrites.
											if (closeBraceIndex > -1)
											{
												lines[openBraceIndex] = "ignore";
												lines[closeBraceIndex] = "ignore";
												continue;
											}
										}
									}
									if (insideEnum == false)
									{
										if (hasOpeningBrace && _g585.Copyright_LorriVik_g601(line))
										{
											int enumOpenIndex;
											// Flattening needs the _g782 option, a _g2263 result
											// as long as the trimmed line, and a close-brace line
											// that _g2923 matches with ';'. Otherwise the line
											// just starts enum mode.
											if (Options._g780._g782 && _g2253._g2263(line.Trim(), 0).Length == line.Trim().Length && _g965._g970(line, lines, lineIndex, out enumOpenIndex))
											{
												int enumCloseIndex = _g965.Copyright_LorriVik_g971(lines, enumOpenIndex);
												if (enumCloseIndex > -1 && Copyright_LorriVik_g2916._g2923(lines[enumCloseIndex].TrimEnd(), ';'))
												{
													// Seed for the implicit values: each member without
													// '=' gets _g2668 applied to the previous value. For
													// "A, B = 5, C" the constants are A = _g2668("-1"),
													// B = 5 and C = _g2668("5").
													string enumValue = "-1";
													// Offsets each insert after the closing line so the
													// constants keep source order. Inserting after the
													// close never shifts the member indexes being read.
													int insertedCount = 0;
													for (int memberIndex = enumOpenIndex + 1; memberIndex < enumCloseIndex; memberIndex++)
													{
														string memberLine = lines[memberIndex].Trim();
														if (memberLine.Length != 0)
														{
															// Lines matching the _g194 prefix are copied after
															// the close, using the enum header's _g2961 text,
															// instead of being parsed as members.
															if (_g2940._g2968(memberLine, 0, Copyright_LorriVik_g191._g194, true, true))
															{
																insertedCount++;
																lines.Insert(enumCloseIndex + insertedCount, _g2940.Copyright_LorriVik_g2961(line) + memberLine);
																lines[memberIndex] = "ignore";
															}
															else
															{
																string memberComment;
																Copyright_LorriVik_g191._g200(ref memberLine, out memberComment);
																// A line can hold several comma-separated members;
																// each non-empty one becomes its own constexpr int
																// line.
																string[] members = _g2940.Copyright_LorriVik_g2986(memberLine, ',', false);
																for (int memberNumber = 0; memberNumber < members.Length; memberNumber++)
																{
																	if (members[memberNumber].Trim().Length != 0)
																	{
																		string member = members[memberNumber].Trim().TrimEnd(new char[] {',',});
																		insertedCount++;
																		string constantLine;
																		int equalsIndex = member.IndexOf('=');
																		if (equalsIndex > -1)
																		{
																			enumValue = member.Substring(equalsIndex + 1).Trim();
																			constantLine = _g2940.Copyright_LorriVik_g2961(line) + "constexpr int " + member + ";";
																		}
																		else
																		{
																			enumValue = _g2629._g2668(enumValue);
																			constantLine = _g2940.Copyright_LorriVik_g2961(line) + "constexpr int " + member + " = " + enumValue + ";";
																		}
																		// A member line's comment goes only on the first
																		// constant built from that line, then it is cleared.
																		if (memberComment.Length > 0)
																		{
																			constantLine = constantLine + " //" + memberComment;
																			memberComment = "";
																		}
																		lines.Insert(enumCloseIndex + insertedCount, constantLine);
																	}
																}
																lines[memberIndex] = "ignore";
															}
														}
													}
													// Header, braces and member lines all end up
													// skipped; only the inserted constants are later
													// output, after going through the loop themselves.
													lines[enumCloseIndex] = "ignore";
													lines[enumOpenIndex] = "ignore";
													continue;
												}
											}
											insideEnum = true;
										}
									}
									_g510(ref line);
									_g498(ref line);
									if (line.IndexOf('_') > -1)
									{
										line = _g2940._g2985(line, "__try", "try", true, true);
										line = _g2940._g2985(line, "__finally", "finally", true, true);
										line = _g2940._g2985(line, "__typeof", "typeof", true, true);
										line = _g2940._g2985(line, "__inline", "inline", true, true);
										line = _g2940._g2985(line, "__forceinline", "forceinline", true, true);
									}
									_g535(ref line);
									_g507(ref line, '*');
									_g507(ref line, '&');
									_g514(ref line);
									_g513(ref line);
									if (line.IndexOf(':') > -1)
									{
										// The std:: forms are listed first: replacing
										// "string::npos" first would leave "std::-1" behind in
										// "std::string::npos".
										line = _g2940._g2985(line, "std::string::npos", "-1", true, true);
										line = _g2940._g2985(line, "string::npos", "-1", true, true);
										line = _g2940._g2985(line, "std::wstring::npos", "-1", true, true);
										line = _g2940._g2985(line, "wstring::npos", "-1", true, true);
										line = _g2940._g2985(line, "std::u16string::npos", "-1", true, true);
										line = _g2940._g2985(line, "u16string::npos", "-1", true, true);
									}
									_g512(ref line);
									// Helpers above may turn the line into "ignore" to drop it
									// from the output.
									if (line == "ignore")
									continue;
									// BEGIN_INTERFACE and END_INTERFACE lines go only through
									// _g202 and skip the rest of the chain.
									if (line.IndexOf('_') > -1 && (line.Trim() == "BEGIN_INTERFACE" || line.Trim() == "END_INTERFACE"))
									{
										line = Copyright_LorriVik_g191._g202(line);
									}
									else
									{
										// Pairs fixed-width and extended floating-point type names
										// with built-in C++ types; note that std::float128_t and
										// std::bfloat16_t are both paired with float.
										line = _g2940._g2985(line, "int8", "signed char", true, true);
										line = _g2940._g2985(line, "int16", "short", true, true);
										line = _g2940._g2985(line, "int32", "int", true, true);
										line = _g2940._g2985(line, "int64", "long long", true, true);
										line = _g2940._g2985(line, "char16", "wchar_t", true, true);
										line = _g2940._g2985(line, "float32", "float", true, true);
										line = _g2940._g2985(line, "float64", "double", true, true);
										line = _g2940._g2985(line, "uint8", "unsigned char", true, true);
										line = _g2940._g2985(line, "uint16", "unsigned short", true, true);
										line = _g2940._g2985(line, "uint32", "unsigned int", true, true);
										line = _g2940._g2985(line, "uint64", "unsigned long long", true, true);
										line = _g2940._g2985(line, "std::float16_t", "float", true, true);
										line = _g2940._g2985(line, "std::float32_t", "float", true, true);
										line = _g2940._g2985(line, "std::float64_t", "double", true, true);
										line = _g2940._g2985(line, "std::float128_t", "float", true, true);
										line = _g2940._g2985(line, "std::bfloat16_t", "float", true, true);
										line = line.Replace("optional <", "optional<");
										Copyright_LorriVik_g511(ref line);
										_g492(ref line);
										_g508(ref line);
										_g519(ref line);
										// _g3833 runs only when option _g2404 is off; the line is
										// passed by value and its result is not used.
										if (Options.Copyright_LorriVik_g2396._g2404 == false)
										{
											Copyright_LorriVik_g3831._g3833(line);
										}
										_g520(ref line);
										_g518(ref line);
										_g493(ref line);
										Copyright_LorriVik_g521(ref line);
										if (line.IndexOf(':') > -1)
										{
											line = _g2940._g2985(line, "System::Void", "void", true, true);
										}
										// A bare "main()" header is given an int return type.
										if (line.Trim() == "main()")
										{
											line = _g2940.Copyright_LorriVik_g2961(line) + "int main()";
										}
										if (line.IndexOf('(') > -1)
										{
											// Constant conditions 1 and 0 in if, else if and while
											// become true and false. Matching uses _g2917's form
											// of the line, in which else if appears as "elseif".
											string compactLine = Copyright_LorriVik_g2916._g2917(line);
											if (compactLine == "if(1)")
											{
												line = _g2940.Copyright_LorriVik_g2961(line) + "if (true)";
											}
											else if (compactLine == "if(0)")
											{
												line = _g2940.Copyright_LorriVik_g2961(line) + "if (false)";
											}
											else if (compactLine == "elseif(1)")
											{
												line = _g2940.Copyright_LorriVik_g2961(line) + "else if (true)";
											}
											else if (compactLine == "elseif(0)")
											{
												line = _g2940.Copyright_LorriVik_g2961(line) + "else if (false)";
											}
											else if (compactLine == "while(1)")
											{
												line = _g2940.Copyright_LorriVik_g2961(line) + "while (true)";
											}
											else if (compactLine == "while(0)")
											{
												line = _g2940.Copyright_LorriVik_g2961(line) + "while (false)";
											}
										}
										_g934._g957(ref line, lines, ref currentIndex);
										_g499(ref line, ref comment);
										_g500(ref line, output);
										if (line == "ignore")
										continue;
										// The _CRT_ALIGN(16) and (8) texts are removed only from
										// lines containing typedef.
										if (_g2940.Copyright_LorriVik_g2991(line, "typedef", 0, true) > -1)
										{
											line = _g2940._g2985(line, "_CRT_ALIGN(16) ", "", false, true);
											line = _g2940._g2985(line, "_CRT_ALIGN(8) ", "", false, true);
										}
										if (App._g95 == false)
										Copyright_LorriVik_g496(ref line);
										if (_g2940.Copyright_LorriVik_g2991(line, "static_assert(", 0, true) > -1 || _g2940.Copyright_LorriVik_g2991(line, "static_assert (", 0, true) > -1)
										{
											line = Copyright_LorriVik_g191._g202(line);
											_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.StaticAssert);
										}
										// "constexpr virtual" keeps only "virtual"; the Remove
										// length covers "constexpr" and its following space.
										int constexprVirtualIndex = _g2940.Copyright_LorriVik_g2991(line, "constexpr virtual", 0, true);
										if (constexprVirtualIndex > -1)
										{
											line = line.Remove(constexprVirtualIndex, "constexpr ".Length);
											_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.ConstexprVirtual);
										}
										if (_g2940.Copyright_LorriVik_g2991(line, "inline namespace ", 0, true) > -1)
										{
											_g965._g967(ref line, lines, lineIndex);
											_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.InlineNamespaces);
										}
										if (line.Trim() == "if consteval")
										{
											line = Copyright_LorriVik_g191._g202(line);
											_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.IfConsteval);
										}
										// Removes "alignas(...)" through the closing paren found
										// by _g222._g230. For "struct alignas(16) S" this leaves
										// "struct  S", with both spaces. Nothing happens if no
										// close is found.
										int alignasIndex = _g2940.Copyright_LorriVik_g2991(line, "alignas(", 0, true);
										if (alignasIndex > -1)
										{
											int alignasOpenParen = line.IndexOf('(', alignasIndex);
											int alignasCloseParen = _g222._g230(line, alignasOpenParen);
											if (alignasCloseParen > -1)
											{
												line = line.Remove(alignasIndex, 1 + alignasCloseParen - alignasIndex);
												_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.AlignAs);
											}
										}
										// alignof is only recorded as a note; the line is not
										// changed.
										int alignofIndex = _g2940.Copyright_LorriVik_g2991(line, "alignof(", 0, true);
										if (alignofIndex > -1)
										{
											int alignofOpenParen = line.IndexOf('(', alignofIndex);
											if (_g222._g230(line, alignofOpenParen) > -1)
											{
												_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.AlignOf);
											}
										}
										// Spacing around "=&", "->" and "::" is normalized first
										// so the scope scan below sees "::" joined to what
										// follows.
										line = _g2940._g2983(line, " =& ", " = &", true, true);
										line = _g2940._g2983(line, " =&", " = &", true, true);
										line = _g2940._g2983(line, "-> ", "->", true, true);
										line = _g2940._g2983(line, " ->", "->", true, true);
										line = _g2940._g2983(line, ":: ", "::", true, true);
										// Each "::" is classified in turn. At column 0, or after
										// either _g2436 text, it counts as global. It also counts
										// as global after a character that _g2256 rejects and is
										// not a digit, except '_', '>' or ']'. After ')', the
										// character before the matching '(' decides instead.
										// Global ones get the global-scope prefix text in place of
										// the two colons.
										int scopeIndex = -1;
										while ((scopeIndex = _g2940._g2989(line, "::", scopeIndex + 1, true)) > -1)
										{
											if (App.Copyright_LorriVik_g131)
											return "";
											bool isGlobalScope = false;
											bool removePrecedingSpace = false;
											if (scopeIndex == 0)
											{
												isGlobalScope = true;
											}
											else if (_g2940._g2969(line, scopeIndex - 1, Copyright_LorriVik_g2436._g2473, true, true))
											{
												isGlobalScope = true;
											}
											else if (_g2940._g2969(line, scopeIndex - 1, Copyright_LorriVik_g2436._g2472, true, true))
											{
												isGlobalScope = true;
											}
											else
											{
												char precedingChar = _g2940._g3007(line, scopeIndex - 1);
												if (_g2253.Copyright_LorriVik_g2256(precedingChar) == false && char.IsDigit(precedingChar) == false)
												{
													if (precedingChar == ')')
													{
														int closeParenIndex = line.LastIndexOf(')', scopeIndex - 1);
														int openParenIndex = _g222._g235(line, closeParenIndex);
														// The '(' must exist and not be at column 0, since
														// the character before it is read.
														if (openParenIndex > -1 && openParenIndex > 0)
														{
															char charBeforeParen = _g2940._g3007(line, openParenIndex - 1);
															if (_g2253.Copyright_LorriVik_g2256(charBeforeParen) == false && char.IsDigit(charBeforeParen) == false && charBeforeParen != '>')
															{
																isGlobalScope = true;
															}
														}
													}
													else if (precedingChar != '_' && precedingChar != '>' && precedingChar != ']')
													{
														isGlobalScope = true;
													}
												}
												else if (char.IsWhiteSpace(line[scopeIndex - 1]))
												{
													removePrecedingSpace = true;
												}
											}
											if (isGlobalScope)
											{
												line = Copyright_LorriVik_g2916._g2918(line, scopeIndex, 2, "TangibleGlobalScope.");
											}
											else if (removePrecedingSpace)
											{
												line = line.Remove(scopeIndex - 1, 1);
											}
										}
										if (line.IndexOf(':') > -1)
										{
											line = _g2940._g2983(line, ":: ~", "::~", true, true);
											line = _g2940._g2983(line, "::~ ", "::~", true, true);
										}
										Copyright_LorriVik_g516(ref line);
										// Every "!!" is removed, and a space is put between the
										// _g1071 text and a following '~'.
										line = _g2940._g2984(line, "!!", "", true, true);
										line = _g2940._g2985(line, _g1017.Copyright_LorriVik_g1071 + "~", _g1017.Copyright_LorriVik_g1071 + " ~", false, true);
										if (_g2940.Copyright_LorriVik_g2991(line, "using enum", 0, true) > -1)
										{
											_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.UsingEnum);
											line = Copyright_LorriVik_g191._g202(line);
										}
										else
										{
											// For a brace line that starts a typedef and is not a
											// type definition, the kind checks run in fixed
											// precedence: _g625, _g626, union (_g629), then _g601.
											// The first match selects the keyword passed to
											// _g3379.
											bool isTypeDefinition = hasOpeningBrace && _g585._g630(line, "", true);
											if (hasOpeningBrace && isTypeDefinition == false && _g2940._g2968(line, 0, "typedef", true, true))
											{
												bool isFirstKindTypedef = _g585._g625(line);
												bool isSecondKindTypedef = isFirstKindTypedef == false && _g585.Copyright_LorriVik_g626(line);
												bool isUnionTypedef = isFirstKindTypedef == false && isSecondKindTypedef == false && _g585._g629(line);
												bool isThirdKindTypedef = isFirstKindTypedef == false && isSecondKindTypedef == false && isUnionTypedef == false && _g585.Copyright_LorriVik_g601(line);
												if (isFirstKindTypedef || isSecondKindTypedef || isUnionTypedef || isThirdKindTypedef)
												{
													string typeKeyword;
													if (isFirstKindTypedef)
													{
														typeKeyword = _g1017._g1024;
													}
													else if (isSecondKindTypedef)
													{
														typeKeyword = _g1017._g1060;
													}
													else if (isThirdKindTypedef)
													{
														typeKeyword = _g1017.Copyright_LorriVik_g1031;
													}
													else
													{
														typeKeyword = "union";
													}
													Copyright_LorriVik_g3376._g3379(ref line, lines, lineIndex, typeKeyword);
												}
											}
											if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, _g1017._g1048) > -1)
											{
												// Puts a space after the _g1048 text before each
												// character in _g459, so "operator []" below is
												// matched in one form.
												foreach (char operatorChar in _g459)
												{
													line = _g2940._g2983(line, _g1017._g1048 + operatorChar.ToString(), _g1017._g1048 + " " + operatorChar.ToString(), true, true);
												}
												if (isTypeDefinition == false && insideEnum == false)
												{
													int operatorIndex = -1;
													// Explicit operator[] calls become subscripts. With
													// '.', "a.operator [](i)" turns into "a[i]"; with
													// "->" and "::" the replacement starts at that
													// operator, and with '\0' it becomes "this[i]". Any
													// other preceding character leaves the text
													// unchanged. A match at index 0 ends the loop, since
													// the condition needs a result above 0.
													while ((operatorIndex = _g2940._g2989(line, "operator []", operatorIndex + 1, true)) > 0)
													{
														if (App.Copyright_LorriVik_g131)
														return "";
														char charBeforeOperator = _g2940._g3007(line, operatorIndex - 1);
														if (charBeforeOperator != '\0' && charBeforeOperator != '.' && charBeforeOperator != '>' && charBeforeOperator != ':')
														continue;
														int bracketIndex = line.IndexOf(']', operatorIndex);
														// Checked against Length - 1 so reading the
														// character after ']' stays in range.
														if (bracketIndex < line.Length - 1 && _g2940._g3005(line, bracketIndex + 1) == '(')
														{
															int argumentsOpenParen = line.IndexOf('(', bracketIndex + 1);
															int argumentsCloseParen = _g222._g230(line, argumentsOpenParen);
															if (argumentsCloseParen > -1)
															{
																string arguments = _g222._g228(line, argumentsOpenParen, argumentsCloseParen);
																if (charBeforeOperator == '\0')
																{
																	line = Copyright_LorriVik_g2916._g2918(line, operatorIndex, 1 + argumentsCloseParen - operatorIndex, "this[" + arguments + "]");
																}
																else if (charBeforeOperator == '>')
																{
																	int arrowIndex = Copyright_LorriVik_g2916._g2929(line, "->", operatorIndex);
																	if (arrowIndex > -1)
																	{
																		line = Copyright_LorriVik_g2916._g2918(line, arrowIndex, 1 + argumentsCloseParen - arrowIndex, "[" + arguments + "]");
																	}
																}
																else if (charBeforeOperator == '.')
																{
																	int dotIndex = line.LastIndexOf('.', operatorIndex);
																	line = Copyright_LorriVik_g2916._g2918(line, dotIndex, 1 + argumentsCloseParen - dotIndex, "[" + arguments + "]");
																}
																else if (charBeforeOperator == ':')
																{
																	int scopeOperatorIndex = Copyright_LorriVik_g2916._g2929(line, "::", operatorIndex);
																	if (scopeOperatorIndex > -1)
																	{
																		line = Copyright_LorriVik_g2916._g2918(line, scopeOperatorIndex, 1 + argumentsCloseParen - scopeOperatorIndex, "[" + arguments + "]");
																	}
																}
															}
														}
													}
												}
											}
											if (line.IndexOf(']') > -1)
											{
												// Drops "()" after a ']' when the character before
												// that ']' is not another ']' and something other
												// than '-' follows. For example "m[k]().f" becomes
												// "m[k].f", while a "]()" at line end is kept.
												line = _g2940._g2983(line, "] ()", "]()", true, true);
												int bracketCallIndex = -1;
												while ((bracketCallIndex = _g2940._g2989(line, "]()", bracketCallIndex + 1, true)) > -1)
												{
													if (App.Copyright_LorriVik_g131)
													return "";
													int afterCallIndex = bracketCallIndex + "]()".Length;
													if (_g2940._g3007(line, bracketCallIndex - 1) != ']' && afterCallIndex < line.Length && _g2940._g3005(line, afterCallIndex) != '-')
													line = line.Remove(bracketCallIndex + 1, "()".Length);
												}
											}
											int angleIndex = -1;
											// Inside each <...> that contains " const", every
											// comma-separated argument loses a trailing " const"
											// and the list is rebuilt with ", ". For example
											// "map<int const, T>" becomes "map<int, T>". The scan
											// stops at the first '<' with no match.
											while ((angleIndex = _g2940._g2989(line, '<', angleIndex + 1)) > -1)
											{
												if (App.Copyright_LorriVik_g131)
												return "";
												int angleCloseIndex = _g222._g252(line, angleIndex);
												if (angleCloseIndex == -1)
												break;
												int constIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, " const", angleIndex);
												if (constIndex > -1 && constIndex < angleCloseIndex)
												{
													string[] templateArguments = _g2940.Copyright_LorriVik_g2986(_g222._g227(line, angleIndex, angleCloseIndex), ',', false);
													string cleanedArguments = "";
													for (int argumentIndex = 0; argumentIndex < templateArguments.Length; argumentIndex++)
													{
														if (argumentIndex > 0)
														{
															cleanedArguments += ", ";
														}
														string argument = templateArguments[argumentIndex].Trim();
														if (Copyright_LorriVik_g2916._g2924(argument, " const"))
														{
															argument = argument.Substring(0, argument.Length - " const".Length);
														}
														cleanedArguments += argument;
													}
													line = Copyright_LorriVik_g2916._g2918(line, angleIndex + 1, angleCloseIndex - angleIndex - 1, cleanedArguments);
												}
											}
											// If _g538 claims the line it produces no output;
											// otherwise _g537 is the last rewrite.
											if (_g538(line, lines, lineIndex))
											continue;
											_g537(ref line, lines, lineIndex);
										}
									}
								}
							}
						}
					}
				}
				// The first written line gets no CRLF before it, so the result never starts with
				// an empty line.
				_g2553._g2568(output);
				if (output.Length == 0)
				{
					output.Append(line);
				}
				else
				{
					output.Append("\r\n" + line);
				}
				if (comment.Length > 0)
				{
					// Any comment split off earlier goes back after one space and the _g193
					// prefix, then is cleared so it cannot repeat.
					output.Append(" " + Copyright_LorriVik_g191._g193 + comment);
					comment = "";
				}
			}
			catch
			{
				// A throw on any line adds a note and echoes the text saved in _g168._g169, then
				// the loop moves to the next line.
				_g2553._g2577(output, _g2552.Task, "The following line could not be converted:");
				output.Append("\r\n" + _g168._g169);
			}
		}
		if (timing)
		{
			// Reports ticks elapsed since the start under the "CP2" label.
			_g1077._g1094(sourceName, Environment.TickCount - startTicks, "CP2");
		}
		return output.ToString();
	}
	/// <summary>
	/// Handles declarators where bracketed dimensions follow ")[", moving the brackets next to the
	/// name or type and removing the parentheses and one '*' or '&amp;'. Each ")[" found is handled
	/// in place, and the scan resumes one position past it.
	/// </summary>
	private static void _g492(ref string line)
	{
		line = _g2940._g2983(line, ") [", ")[", true, true);
		int index = -1;
		while ((index = _g2940._g2989(line, ")[", index + 1, true)) > -1)
		{
			if (App.Copyright_LorriVik_g131)
			return;
			// A ")[" whose ')' has no matching '(' per _g235 is left alone.
			int openParenIndex = _g222._g235(line, index);
			if (openParenIndex > -1)
			{
				char charAfterParen = _g2940._g3005(line, openParenIndex + 1);
				int bracketIndex = line.IndexOf('[', index);
				int closeBracketIndex = _g222._g250(line, bracketIndex);
				if (closeBracketIndex > -1)
				{
					char charAfterBracket;
					if (closeBracketIndex == line.Length - 1)
					{
						charAfterBracket = '\0';
					}
					else
					charAfterBracket = _g2940._g3005(line, closeBracketIndex + 1);
					// Only declarators ending in ';', '=', ',', ')' or at end of line are
					// rewritten; other ")[" forms are skipped.
					if (charAfterBracket != ';' && charAfterBracket != '=' && charAfterBracket != ',' && charAfterBracket != ')' && charAfterBracket != '\0')
					continue;
					// The type is the text before the '('. Inside a parameter list only the part
					// after the last '(' or the last comma after it counts. Trailing '*' and
					// spaces and a leading _g1025 text are then dropped.
					string typeName = line.Substring(0, openParenIndex).Trim();
					int lastOpenParen = typeName.LastIndexOf('(');
					if (lastOpenParen > -1)
					{
						int lastComma = typeName.LastIndexOf(',');
						if (lastComma > lastOpenParen)
						{
							typeName = typeName.Substring(lastComma + 1).TrimStart();
						}
						else
						{
							typeName = typeName.Substring(lastOpenParen + 1).TrimStart();
						}
					}
					typeName = typeName.TrimEnd(new char[] {'*', ' ',});
					if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(typeName, _g1017._g1025 + " "))
					{
						typeName = typeName.Substring((_g1017._g1025 + " ").Length);
					}
					if (_g2253._g2258(typeName))
					{
						// When ')' comes right before ")[", or the prefix ends with ")" plus
						// _g1025 in _g2917's form, the dimensions are cut out, passed to _g2977
						// with "[,]", and put where the '(' was.
						if (_g2940._g3007(line, index - 1) == ')' || Copyright_LorriVik_g2916._g2924(Copyright_LorriVik_g2916._g2917(line.Substring(0, index)), ")" + _g1017._g1025))
						{
							string dimensions = line.Substring(bracketIndex, 1 + closeBracketIndex - bracketIndex);
							line = line.Remove(bracketIndex, dimensions.Length);
							dimensions = _g2940._g2977(dimensions, "[,]");
							line = line.Remove(index, 1);
							if (charAfterParen == '&' || charAfterParen == '*')
							{
								int pointerIndex = line.IndexOf(charAfterParen, openParenIndex + 1);
								line = line.Remove(pointerIndex, 1);
							}
							line = line.Remove(openParenIndex, 1);
							line = line.Insert(openParenIndex, dimensions + " ");
						}
						else
						{
							// Otherwise only the parentheses and the pointer character go. For
							// "int (*p)[10];", when _g2258 accepts "int", removing ')', '*' and
							// '(' and re-inserting a space leaves "int  p[10];" before the final
							// _g2992 call.
							line = line.Remove(index, 1);
							if (charAfterParen == '&' || charAfterParen == '*')
							{
								int pointerIndex = line.IndexOf(charAfterParen, openParenIndex + 1);
								line = line.Remove(pointerIndex, 1);
							}
							line = line.Remove(openParenIndex, 1);
							// A space is put back only when the character now at the old '('
							// position is not already one.
							if (line[openParenIndex] != ' ')
							line = line.Insert(openParenIndex, " ");
						}
						_g2940._g2992(ref line);
					}
				}
			}
		}
	}
}
