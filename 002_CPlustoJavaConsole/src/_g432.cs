/*
 * Rewrites C++ console input on one line into Java calls on ConsoleInput, inserting any generated
 * statements into the surrounding line list. ConvertLine normalizes wcin and cin.get spellings,
 * tries a stream flag call such as cin.setf, and only if that fails tries a >> extraction or a
 * bare stream test. The static skipWhitespace flag is shared across lines: skipws, noskipws and ws
 * change it, and each later readToWhiteSpace call bakes in its current value. ResetState must
 * therefore run before each file, as ConversionLifecycle.OnFileStart does.
 */
using System.Collections.Generic;
using System.Text;

internal static partial class ConsoleInputConversion {

	/// <summary>
	/// Restores whitespace skipping so a noskipws seen in one file does not carry into the next.
	/// </summary>
	public static void ResetState() {
		skipWhitespace = true;
	}

	/// <summary>
	/// line is passed by ref because a condition such as while (cin &gt;&gt; x) is rewritten in
	/// place and left unhandled for the caller to continue with. handled is true only when the
	/// whole statement was consumed.
	/// </summary>
	public static void ConvertLine(ref string line, StringBuilder output, List<string> lines, int lineIndex, bool needsBlock, out bool handled) {
		handled = false;
		line = _g2940._g2985(line, "wcin", "cin", true, true);
		line = _g2940._g2985(line, "std::wcin", "cin", true, true);

		// Simplifying usage of stream readers.
		_g2608._g2619(ref line, "cin.get", "System.in.read", 0);
		_g2608._g2619(ref line, "std::cin.get", "System.in.read", 0);

		_g4095.Copyright_LorriVik_g4111(ref line);

		if (TryConvertFlagCall(line)) {
			_g2553._g2568(output);
			handled = true;
		} else if (TryConvertExtraction(line, lines, lineIndex, out bool isCondition, out string condition, needsBlock)) {
			_g3817._g3825(Copyright_LorriVik_g3816.ConsoleInput);
			// A condition keeps handled false and replaces the line with the rewritten test; a
			// plain statement is handled because its assignments were already inserted into lines.
			if (isCondition) {
				line = condition;
			} else {
				_g2553._g2568(output);
				handled = true;
			}
		}
	}

	/// <summary>
	/// Splits on '|' and matches each trimmed piece with or without std::, ignoring unknown pieces;
	/// enable affects only skipws. Example: "ios::hex | ios::skipws" with enable false passes
	/// CinHex on and turns skipWhitespace off.
	/// </summary>
	static void ApplyIosFlags(string flags, bool enable) {
		string[] flagNames = _g2940.Copyright_LorriVik_g2986(flags, '|', false);
		foreach (string flagName in flagNames) {
			switch (flagName.Trim()) {
			case "ios::boolalpha":
			case "std::ios::boolalpha":
				_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.CinBoolAlpha);
				break;
			case "ios::hex":
			case "std::ios::hex":
				_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.CinHex);
				break;
			case "ios::oct":
			case "std::ios::oct":
				_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.CinOct);
				break;
			case "ios::skipws":
			case "std::ios::skipws":
				skipWhitespace = enable;
				break;
			}
		}
	}

	/// <summary>
	/// Handles only one-argument setf, unsetf and flags calls; the std::cin replacement changes
	/// only this local copy of line.
	/// </summary>
	static bool TryConvertFlagCall(string line) {
		// Simplifying usage of cin.

		line = _g2940._g2985(line, "std::cin", "cin", true, true);

		int cinIndex = _g2940.Copyright_LorriVik_g2991(line, "cin.", 0, true);
		if (cinIndex == -1) {
			return false;
		}
		string methodName = _g2253._g2262(line, cinIndex + "cin.".Length);
		int parenIndex = _g2940._g2989(line, '(', cinIndex);
		if (parenIndex == -1) {
			return false;
		}
		string[] arguments = _g2940.Copyright_LorriVik_g2986(_g222._g228(line, parenIndex), ',', false);
		// Two-argument setf (flags plus mask) is left unconverted.
		if ((arguments.Length == 2) && (methodName == "setf")) {
			return false;
		}
		if (arguments.Length != 1) {
			return false;
		}
		switch (methodName) {
		case "setf":
			ApplyIosFlags(arguments[0].Trim(), true);
			break;
		case "unsetf":
			ApplyIosFlags(arguments[0].Trim(), false);
			break;
		case "flags":
			ApplyIosFlags(arguments[0].Trim(), true);
			break;
		default:
			return false;
		}
		return true;
	}
	/// <summary>
	/// Returns true when the line is a bare if, else if or while (cin) test, whose replacement goes
	/// to condition, or contains a cin &gt;&gt; chain. Reads in a chain become statements inserted
	/// after lineIndex, or &amp;&amp; joined checks inside a condition's parentheses.
	/// </summary>
	static bool TryConvertExtraction(string line, List<string> lines, int lineIndex, out bool isCondition, out string condition, bool needsBlock) {
		isCondition = false;
		condition = "";
		if (_g2940._g2989(line, "cin", 0, true) == -1) {
			return false;
		}

		string indentation = _g2940.Copyright_LorriVik_g2961(line);

		isCondition = _g585._g610(line);

		if (isCondition) {
			if (Copyright_LorriVik_g2916._g2917(line) == Copyright_LorriVik_g2916._g2917("if (cin)")) {
				if (App._g94) {
					condition = indentation + "if (ConsoleInput.lastReadWasGood())";
				} else {
					condition = indentation + "if (ConsoleInput.LastReadWasGood)";
				}
				return true;
			} else if (Copyright_LorriVik_g2916._g2917(line) == Copyright_LorriVik_g2916._g2917("else if (cin)")) {
				if (App._g94) {
					condition = indentation + "else if (ConsoleInput.lastReadWasGood())";
				} else {
					condition = indentation + "else if (ConsoleInput.LastReadWasGood)";
				}
				return true;
			} else if (Copyright_LorriVik_g2916._g2917(line) == Copyright_LorriVik_g2916._g2917("while (cin)")) {
				if (App._g94) {
					condition = indentation + "while (ConsoleInput.lastReadWasGood())";
				} else {
					condition = indentation + "while (ConsoleInput.LastReadWasGood)";
				}
				return true;
			}
		}

		// Simplifying cin >> usage.
		string conditionChecks = "";
		line = _g2940._g2985(line, "cin>>", "cin >>", true, true);
		line = _g2940._g2985(line, "std::cin>>", "std::cin >>", true, true);
		if (_g2940.Copyright_LorriVik_g2991(line, "cin >>", 0, true) > -1 || _g2940.Copyright_LorriVik_g2991(line, "std::cin >>", 0, true) > -1) {
			int operatorIndex = -1;
			// Starts at 1 so generated lines land just below the original, and grows after each
			// one to keep them in source order.
			int insertOffset = 1;

			if (needsBlock) { // A statement requiring curly braces without a block statement must be given a block statement otherwise redundant semicolons will result.
				// The brace sits one _g3662._g3673 unit left of the statement, unless the
				// statement is indented by no more than one unit.
				string braceIndentation = indentation.Length > _g3662._g3673.Length ? indentation.Substring(0, indentation.Length - _g3662._g3673.Length) : indentation;
				lines.Insert(lineIndex + insertOffset, braceIndentation + "{");
				insertOffset++;
			}

			// Each pass searches from just past the previous >>; starting at -1 makes the first
			// search begin at index 0.
			while ((operatorIndex = _g2940._g2989(line, ">>", operatorIndex + 1, true)) > -1) {
				if (App.Copyright_LorriVik_g131) {
					return false;
				}
				if (!isCondition && _g222.Copyright_LorriVik_g241(line, operatorIndex, _g220.Round)) {
					continue;
				}

				int nextOperatorIndex = operatorIndex;
				if (isCondition) {
					nextOperatorIndex = _g2940._g2989(line, ">>", nextOperatorIndex + 1, true);
				} else {
					while (((nextOperatorIndex = _g2940._g2989(line, ">>", nextOperatorIndex + 1, true)) > -1) && _g222.Copyright_LorriVik_g241(line, nextOperatorIndex, _g220.Round)) {
						if (App.Copyright_LorriVik_g131) {
							return false;
						}
					}
				}

				string operand;
				// The operand is the trimmed text up to the next >>; the last one runs to the
				// line's end with trailing ')' or ';' removed. Example: cin >> a >> b; gives a,
				// then b.
				if (nextOperatorIndex > -1) {
					operand = line.Substring(operatorIndex + 2, nextOperatorIndex - operatorIndex - 2).Trim();
				} else if (isCondition) {
					operand = line.Substring(operatorIndex + 2).Trim().TrimEnd(')');
				} else {
					operand = line.Substring(operatorIndex + 2).Trim().TrimEnd(';');
				}

				bool isManipulator = true;
				_g270 variableType;
				string assignment, skipWhitespaceText;
				switch (operand) {
				case "boolalpha":
				case "cin.boolalpha":
				case "std::cin.boolalpha":
				case "std::boolalpha":
					_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.CinBoolAlpha);
					break;
				case "hex":
				case "cin.hex":
				case "std::cin.hex":
				case "std::hex":
					_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.CinHex);
					break;
				case "noboolalpha":
				case "cin.noboolalpha":
				case "std::cin.noboolalpha":
				case "std::noboolalpha":
					_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.CinNoBoolAlpha);
					break;
				case "std::noskipws":
				case "cin.noskipws":
				case "noskipws":
				case "std::cin.noskipws":
					// Changes skipWhitespace for every later read in this file, not just the rest
					// of this line.
					skipWhitespace = false;
					break;
				case "oct":
				case "cin.oct":
				case "std::cin.oct":
				case "std::oct":
					_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.CinOct);
					break;
				case "std::skipws":
				case "std::cin.skipws":
				case "skipws":
				case "cin.skipws":
					skipWhitespace = true;
					break;
				case "std::ws":
				case "std::cin.ws":
				case "cin.ws":
				case "ws":
					skipWhitespace = true;
					break;
				case "dec":
				case "cin.dec":
				case "std::cin.dec":
				case "std::dec":
					break;
				default:
					bool isManipulatorCall;
					switch (_g2253._g2263(operand, 0)) {
					case "setiosflags":
					case "std::setiosflags":
					case "resetiosflags":
					case "std::resetiosflags":
						isManipulatorCall = true;
						break;
					case "setbase":
					case "std::setbase":
						isManipulatorCall = true;
						break;
					default:
						isManipulatorCall = false;
						break;
					}
					if (isManipulatorCall) {
						string flags = "";
						int parenIndex = _g2940._g2989(operand, '(', 0);
						if (parenIndex > -1) {
							string[] arguments = _g2940.Copyright_LorriVik_g2986(_g222._g228(operand, parenIndex), ',', false);
							// With other than one argument the switch exits with isManipulator
							// still true, so the operand produces no read.
							if (arguments.Length != 1) {
								break;
							}
							flags = arguments[0].Trim();
						}
						if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(operand, "setiosflags") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(operand, "std::setiosflags")) {
							ApplyIosFlags(flags, true);
						} else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(operand, "resetiosflags") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(operand, "std::resetiosflags")) {
							ApplyIosFlags(flags, false);
						} else {
							isManipulator = false;
						}
					} else {
						isManipulator = false;
					}
					break;
				}

				if (!isManipulator) { // The cin >> input variable is not one of the stream manipulators so assume it is an actual assignment.
					variableType = Copyright_LorriVik_g3406._g3477(operand); // Get the type of the input variable.
					assignment = "";
					// bool.ToString gives "True" or "False", so it is lowered to the Java
					// literals.
					skipWhitespaceText = skipWhitespace.ToString().ToLower();
					if (variableType == _g270.Char) {
						assignment = operand + " = ConsoleInput.readToWhiteSpace(" + skipWhitespaceText + ").charAt(0)";
					} else {
						string conversionMethod = Copyright_LorriVik_g3831._g3832(variableType);
						if (conversionMethod.Length > 0) {
							assignment = operand + " = " + conversionMethod + "(ConsoleInput.readToWhiteSpace(" + skipWhitespaceText + "))";
						} else {
							assignment = operand + " = ConsoleInput.readToWhiteSpace(" + skipWhitespaceText + ")";
						}
					}
					// Example: while (cin >> a >> b) yields two length checks joined by &&.
					if (isCondition) {
						if (conditionChecks.Length > 0) {
							conditionChecks += " && ";
						}
						if (App._g94) {
							conditionChecks += "(" + assignment + ").length() > 0";
						} else {
							conditionChecks += "(" + assignment + ").Length > 0";
						}
					} else {
						lines.Insert(lineIndex + insertOffset, indentation + assignment + ";");
					}
					insertOffset++;
				}
			}

			if (needsBlock) { // A statement requiring curly braces without a block statement must be given a block statement otherwise redundant semicolons will result.
				string braceIndentation = indentation.Length > _g3662._g3673.Length ? indentation.Substring(0, indentation.Length - _g3662._g3673.Length) : indentation;
				lines.Insert(lineIndex + insertOffset, braceIndentation + "}");
				insertOffset++;
			}

			if (isCondition) {
				// The text between the first '(' and its match from _g222._g230 is replaced with
				// conditionChecks.
				int openIndex = line.IndexOf('(');
				int closeIndex = _g222._g230(line, openIndex);
				if (closeIndex > -1) {
					condition = line;
					condition = Copyright_LorriVik_g2916._g2918(condition, openIndex + "(".Length, closeIndex - openIndex - "(".Length, conditionChecks);
				}
			}
			return true;
		}
		return false;
	}

	static bool skipWhitespace = true;
}
