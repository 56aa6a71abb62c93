/*
 * Records C preprocessor macros and object-like defines by name and substitutes them into lines of
 * code. AddMacro and AddConditionDefine append variants to a per-name list, and the
 * SetMacroHasUnavailableData and SetConditionDefineHasUnavailableData methods disable variants
 * whose stored scope value matches a closing scope. ReadMacros and ReadConditionalDefines then
 * expand a name with several variants only when exactly one is still usable, and log an error
 * otherwise. Names whose definitions compete or are scope-bound are gathered in tempVars, which
 * Contains exposes.
 */
using System;
using System.Collections.Generic;

public sealed partial class Defines
{
	/// <summary>
	/// Function-like macros by name; each list holds every variant seen, and Available marks which
	/// ones still apply.
	/// </summary>
	private readonly Dictionary<string, List<DefineData>> macroDictionary = new Dictionary<string, List<DefineData>>();
	/// <summary>
	/// Object-like defines by name, substituted as whole words.
	/// </summary>
	private readonly Dictionary<string, List<ConditionDefineData>> conditionDefinesDictionary = new Dictionary<string, List<ConditionDefineData>>();
	/// <summary>
	/// Filled when a name is re-added without superseding or duplicating a usable variant, or when
	/// it is first added with a positive scope value and tempVar false.
	/// </summary>
	private readonly HashSet<string> tempVars = new HashSet<string>();

#nullable enable
	private sealed class DefineData(IReadOnlyList<string>? parameters, string macro, bool restOfLineForMacro, int maxParametersToRead)
	{
		public IReadOnlyList<string>? Parameters { get; } = parameters;
		public string MacroReplacement { get; } = macro;
		public bool RestOfLineForMacro { get; } = restOfLineForMacro;
		public int MaxParametersToRead { get; } = maxParametersToRead;
		public bool Available { get; private set; } = true;
		public void SetNotAvailable() => Available = false;
	}

	private sealed class ConditionDefineData(string value, int maxParametersToRead)
	{
		public string Value { get; } = value;
		public int MaxParametersToRead { get; } = maxParametersToRead;
		public bool Available { get; private set; } = true;
		public void SetNotAvailable() => Available = false;
	}
#nullable disable

	internal bool Contains(string referencedField)
	{
		return tempVars.Contains(referencedField);
	}

	/// <summary>
	/// Succeeds only when exactly one entry is Available, and returns that entry. Zero or two or
	/// more usable entries give false and null, because then no single definition can be chosen.
	/// </summary>
	private bool TrySetDefineHasUnavailableData(List<DefineData> data, out DefineData definedData)
	{
		definedData = null;
		foreach (DefineData item in data)
		{
			if (item.Available)
			{
				if (definedData == null)
				{
					definedData = item;
				}
				else
				{
					definedData = null;
					return false;
				}
			}
		}

		return definedData != null;
	}

	/// <summary>
	/// Same rule as the DefineData overload, applied to condition defines.
	/// </summary>
	private bool TrySetDefineHasUnavailableData(List<ConditionDefineData> data, out ConditionDefineData definedData)
	{
		definedData = null;
		foreach (ConditionDefineData item in data)
		{
			if (item.Available)
			{
				if (definedData == null)
				{
					definedData = item;
				}
				else
				{
					definedData = null;
					return false;
				}
			}
		}

		return definedData != null;
	}

	/// <summary>
	/// Matching entries are disabled, not removed, so list counts in the Read methods still include
	/// them.
	/// </summary>
	public void SetMacroHasUnavailableData(int lastCurlyBracesScope)
	{
		foreach (string key in macroDictionary.Keys)
		{
			foreach (var data in macroDictionary[key])
			{
				if (data.MaxParametersToRead == lastCurlyBracesScope)
					data.SetNotAvailable();
			}
		}
	}

	/// <summary>
	/// Same scope-based disabling as SetMacroHasUnavailableData, applied to condition defines.
	/// </summary>
	public void SetConditionDefineHasUnavailableData(int lastCurlyBracesScope)
	{
		foreach (string key in conditionDefinesDictionary.Keys)
		{
			foreach (var data in conditionDefinesDictionary[key])
			{
				if (data.MaxParametersToRead == lastCurlyBracesScope)
					data.SetNotAvailable();
			}
		}
	}

#nullable enable
	public void AddConditionDefine(string referencedField, string value, bool notAvailable, int maxParametersToRead, bool useTempFlag, bool tempVar)
	{
		if (conditionDefinesDictionary.ContainsKey(referencedField))
		{
			// If exactly one variant is usable, it is superseded: it is disabled and the new value
			// is appended below.
			if (TrySetDefineHasUnavailableData(conditionDefinesDictionary[referencedField], out ConditionDefineData previousData))
			{
				previousData.SetNotAvailable();
			}
			else
			{
				foreach (var item in conditionDefinesDictionary[referencedField])
				{
					// Otherwise, a usable variant with the same value and a scope of -1 or equal
					// to the new one marks a duplicate, and nothing is added.
					if (item.Available && (item.MaxParametersToRead == -1 || item.MaxParametersToRead == maxParametersToRead) && item.Value == value)
					{
						return;
					}
				}

				// With notAvailable the whole name is dropped; otherwise its competing variants
				// make it a temp var.
				if (notAvailable)
				{
					conditionDefinesDictionary.Remove(referencedField);
					return;
				}
				else
				{
					if (!tempVars.Contains(referencedField))
						tempVars.Add(referencedField);
				}
			}
		}
		else
		{
			conditionDefinesDictionary.Add(referencedField, []);

			if (maxParametersToRead > 0 && !tempVar && !tempVars.Contains(referencedField))
				tempVars.Add(referencedField);
		}

		if (useTempFlag)
		{
			// Before storing, occurrences of the name inside its own value are renamed to the name
			// plus TangibleTempFlag_.
			value = value.ReplaceWordInsideCode(referencedField, referencedField + "TangibleTempFlag_", true, true);
		}

		conditionDefinesDictionary[referencedField].Add(new ConditionDefineData(value, maxParametersToRead));
	}

	internal void AddMacro(string referencedField, IReadOnlyList<string>? parameters, string macroReplacement, bool restOfLineForMacro, bool notAvailable, int maxParametersToRead, bool tempVar)
	{
		// Follows the same supersede, duplicate, remove and temp-var rules as AddConditionDefine,
		// and duplicates must also have equal parameter lists.
		DefineData defineData = new DefineData(parameters, macroReplacement, restOfLineForMacro, maxParametersToRead);

		if (macroDictionary.ContainsKey(referencedField))
		{
			if (TrySetDefineHasUnavailableData(macroDictionary[referencedField], out DefineData previousData))
			{
				previousData.SetNotAvailable();
			}
			else
			{
				foreach (var item in macroDictionary[referencedField])
				{
					if (item.Available && (item.MaxParametersToRead == -1 || item.MaxParametersToRead == defineData.MaxParametersToRead) && item.MacroReplacement == defineData.MacroReplacement && Utility.ListsAreEqual(item.Parameters, defineData.Parameters))
					{
						return;
					}
				}

				if (notAvailable)
				{
					macroDictionary.Remove(referencedField);
					return;
				}
				else
				{
					if (!tempVars.Contains(referencedField))
						tempVars.Add(referencedField);
				}
			}
		}
		else
		{
			macroDictionary.Add(referencedField, []);

			if (maxParametersToRead > 0 && !tempVar && !tempVars.Contains(referencedField))
				tempVars.Add(referencedField);
		}

		macroDictionary[referencedField].Add(defineData);
	}

	public void ReadConditionalDefines(ref string text, HashSet<string> definesToIgnore, out bool foundFieldToChange)
	{
		foundFieldToChange = false;
		// Passed on so that on a #define line only the body is rewritten, not the name being
		// defined.
		bool isDefineLine = text.StartsWith("#define ");

		foreach (var item in conditionDefinesDictionary.Keys)
		{
			// Names an earlier pass already replaced (added below) are skipped; definesToIgnore
			// may be null.
			if (definesToIgnore != null && definesToIgnore.Contains(item))
				continue;

			if (text.GetIndexOfWordInsideCode(item) <= -1)
				continue;

			bool change = false;
			// With several variants, a replacement is made only if exactly one is still Available.
			// A single stored variant is used even after it has been disabled.
			if (conditionDefinesDictionary[item].Count > 1)
			{
				if (TrySetDefineHasUnavailableData(conditionDefinesDictionary[item], out ConditionDefineData data))
				{
					SetConditionalDefineReplacementCode(ref text, item, data.Value, isDefineLine, out change);
				}
				else
				{
					// This macro is defined differently conditionally within a preprocessor -
					// those conditionals can't be altered, so we can't make this replacement.
					Error.LogError(ConversionError.DefineMacroDefinedInPreprocessorConditionalAndCannotBeReplaced, item);
				}
			}
			else if (conditionDefinesDictionary[item].Count > 0)
			{
				SetConditionalDefineReplacementCode(ref text, item, conditionDefinesDictionary[item][0].Value, isDefineLine, out change);
			}

			if (change)
			{
				foundFieldToChange = true;
				// Adding the name to the shared set lets later passes that use the set skip it.
				definesToIgnore?.Add(item);
			}
		}
	}

	public void ReadMacros(ref string text, HashSet<string> definesToIgnore, out bool foundFieldToChange)
	{
		foundFieldToChange = false;

		int defineStart;

		// defineStart lets the macro's own name on its #define line be skipped instead of
		// expanded.
		if (text.StartsWith("#define "))
		{
			defineStart = StringHandling.IndexOfWordInsideCode(text, "#define ");
		}
		else
		{
			defineStart = -1;
		}

		// Expansion runs only when the Preprocessing option is on; otherwise the text is unchanged
		// and foundFieldToChange stays false.
		if (Options.OfflineProperties.Preprocessing)
		{
			foreach (var item in macroDictionary.Keys)
			{
				if (definesToIgnore != null && definesToIgnore.Contains(item))
					continue;

				if (text.GetIndexOfWordInsideCode(item) <= -1)
					continue;

				bool change = false;
				if (macroDictionary[item].Count > 1)
				{
					if (TrySetDefineHasUnavailableData(macroDictionary[item], out DefineData data))
					{
						SetMacroDefineReplacementCode(ref text, item, data, defineStart, out change);
					}
					else
					{
						// This macro is defined differently conditionally within a preprocessor -
						// those conditionals can't be altered, so we can't make this replacement.
						Error.LogError(ConversionError.DefineMacroDefinedInPreprocessorConditionalAndCannotBeReplaced, item);
					}
				}
				else if (macroDictionary[item].Count > 0)
				{
					SetMacroDefineReplacementCode(ref text, item, macroDictionary[item][0], defineStart, out change);
				}

				if (change)
				{
					foundFieldToChange = true;
					definesToIgnore?.Add(item);
				}
			}
		}
	}

	private void SetMacroDefineReplacementCode(ref string text, string field, DefineData defineData, int defineStart, out bool foundFieldToChange)
	{
		foundFieldToChange = false;

		if (text.IndexOf('(') > -1)
		{
			// Joining "name (" into "name(" lets the call search below also match calls written
			// with a space.
			text = text.ReplaceWholeWordInsideCode($"{field} (", $"{field}(", true, true);
		}

		int index = -1;
		while ((index = text.GetIndexOfCallInsideCode($"{field}(", index + 1, true)) > -1)
		{
			if (App.CancelConversion)
				return;

			// Matches that start within ten characters of "#define " (its eight characters plus
			// two) are taken as the name being defined and skipped.
			if (defineStart > -1 && index < defineStart + "#define ".Length + 2)
				continue;

			int startParen = index + field.Length;
			int endParen = text.GetClosingParenIndex(startParen);

			if (endParen > -1)
			{
				string parameters = text.GetInsideParenText(startParen, endParen);
				// With empty parentheses and a parameterless macro, the whole call, from the name
				// through the closing paren, becomes the body.
				if (parameters.Length == 0 && defineData.Parameters == null)
				{
					string replacement = defineData.MacroReplacement;
					RemoveExtraSpacesAroundPoundSigns(ref replacement);
					text = StringHandling.ReplaceSubstring(text, index, 1 + endParen - index, replacement);
					foundFieldToChange = true;
				}
				else
				{
					string[] arguments = parameters.SplitInsideCode(',', false);
					// The argument count must equal the parameter count, or, for a
					// RestOfLineForMacro macro, be at least that count; other calls are left as
					// written.
					if (arguments.Length == defineData.Parameters.Count || defineData.RestOfLineForMacro && arguments.Length >= defineData.Parameters.Count)
					{
						string replacement = defineData.MacroReplacement;
						bool concatenatedParameter;
						if (replacement.Contains("##"))
						{
							RemoveExtraSpacesAroundPoundSigns(ref replacement);
							concatenatedParameter = true;
						}
						else
						{
							concatenatedParameter = false;
						}

						for (int parameterIndex = 0; parameterIndex < arguments.Length; parameterIndex++)
						{
							string parameterName = defineData.Parameters[parameterIndex];

							// For a '...' parameter, the remaining arguments are joined with ", "
							// into __VA_ARGS__, which ends the loop; e.g. f(a, b, c) against (x,
							// ...) gives "b, c".
							if (defineData.RestOfLineForMacro && parameterName == "...")
							{
								string variableArguments = "";
								for (int argumentIndex = parameterIndex; argumentIndex < arguments.Length; argumentIndex++)
								{
									if (argumentIndex > parameterIndex)
										variableArguments += ", ";
									variableArguments += arguments[argumentIndex].Trim();
								}
								replacement = replacement.ReplaceWordInsideCode("__VA_ARGS__", variableArguments, false, true);
								break;
							}

							string argument = arguments[parameterIndex].Trim();
							// Spaces after # and #@ are removed so the checks below find the
							// operator directly before the parameter.
							replacement = replacement.ReplaceInsideCode("# " + parameterName, "#" + parameterName, true, true);
							replacement = replacement.ReplaceInsideCode("#@ " + parameterName, "#@" + parameterName, true, true);

							int parameterPosition = -1;
							while ((parameterPosition = replacement.GetIndexOfTextInsideCode(parameterName, parameterPosition + 1, true)) > -1)
							{
								if (App.CancelConversion)
									return;

								// A single '#' before the name stringizes it: body #x with
								// argument abc becomes abc in double quotes. A name preceded by
								// '##' falls through to the pasting check instead.
								if (parameterPosition > 0 && replacement[parameterPosition - 1] == '#')
								{
									if (parameterPosition < 2 || replacement[parameterPosition - 2] != '#')
									{
										replacement = StringHandling.ReplaceSubstring(replacement, parameterPosition - 1, 1 + parameterName.Length, "\"" + argument + "\"");
										continue;
									}
								}

								// #@ turns the argument into a character literal in single quotes.
								if (parameterPosition > 1 && replacement[parameterPosition - 1] == '@' && replacement[parameterPosition - 2] == '#')
								{
									replacement = StringHandling.ReplaceSubstring(replacement, parameterPosition - 2, 2 + parameterName.Length, "'" + argument + "'");
									continue;
								}

								// When the body uses ##, a parameter next to a '#' is substituted
								// as raw text without the IsParameterInCode check. The position
								// then moves past the inserted argument so it is not rescanned.
								if (concatenatedParameter)
								{
									if (parameterPosition + parameterName.Length < replacement.Length && replacement[parameterPosition + parameterName.Length] == '#'
										|| parameterPosition > 0 && replacement[parameterPosition - 1] == '#')
									{
										replacement = StringHandling.ReplaceSubstring(replacement, parameterPosition, parameterName.Length, argument);
										parameterPosition += argument.Length;
										continue;
									}
								}

								// Other occurrences are replaced only where IsParameterInCode
								// accepts the position; rejected ones stay, and the search moves
								// on by one.
								if (replacement.IsParameterInCode(parameterName, parameterPosition))
								{
									replacement = StringHandling.ReplaceSubstring(replacement, parameterPosition, parameterName.Length, argument);
									parameterPosition += argument.Length;
								}
							}
						}

						// An empty expansion deletes the call text.
						if (replacement.Length > 0)
						{
							text = StringHandling.ReplaceSubstring(text, index, 1 + endParen - index, replacement);
						}
						else
						{
							text = text.Remove(index, 1 + endParen - index);
						}
						foundFieldToChange = true;
					}
				}
			}
		}
	}

	private void SetConditionalDefineReplacementCode(ref string text, string field, string defineValue, bool isDefine, out bool foundFieldToChange)
	{
		foundFieldToChange = false;

		if (text.GetIndexOfWordInsideCode(field) > -1)
		{
			if (isDefine)
			{
				// This has to be done by itself to account for a #define redefining another.

				int definedIndex = StringHandling.IndexOfWordInsideCode(text, "#define ");
				string textInAfterDefine = text.Substring(definedIndex + "#define ".Length).Trim();
				// The first word is the name being defined, and only the rest of the line is
				// searched. If the rest lacks the field, the line is left unchanged.
				string firstWord = RemoveCommentCode.GetFirstVarNameValue(textInAfterDefine, 0);
				string textAfterDefine = textInAfterDefine.Substring(firstWord.Length).Trim();
				if (textAfterDefine.GetIndexOfWordInsideCode(field) > -1)
				{
					// This only allows the replacement of whole words.
					textAfterDefine = textAfterDefine.ReplaceWholeWordInsideCode(field, defineValue, true, true);
					text = text.GetTextBeforeComments() + "#define " + firstWord + " " + textAfterDefine;
					foundFieldToChange = true;
					return;
				}
			}
			else if (!text.StartsWith("typedef " + defineValue))
			{
				// Avoids replacing a type with itself in a typedef definition.
				// This only allows the replacement of whole words.
				text = text.ReplaceWholeWordInsideCode(field, defineValue, true, true);
				foundFieldToChange = true;
			}
		}
	}
#nullable disable

	private static void RemoveExtraSpacesAroundPoundSigns(ref string text)
	{
		// Starting at -2 makes the first search begin at 0. Whitespace on both sides of each ## is
		// removed, e.g. "a ## b" becomes "a##b". A ## at the very end is dropped together with the
		// whitespace before it.
		int index = -2;
		while ((index = text.GetIndexOfTextInsideCode("##", index + 2, true)) > -1)
		{
			if (index + "##".Length < text.Length)
			{
				text = text.Substring(0, index).TrimEnd() + "##" + text.Substring(index + "##".Length).TrimStart();
			}
			else
			{
				text = text.Substring(0, index).TrimEnd();
			}
		}
	}
}
