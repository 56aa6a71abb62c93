/*
 * Collects constant definitions by name into two tables: one for the current unit, which
 * ClearCurrent empties, and one for the whole run, which Clear empties. Read fills both tables.
 * MakeReplacements and MakeReplacementsSingleOnly rewrite code lines from the current table.
 * DefineConstantsClass renders the whole-run table as a Java final class.
 */
using System;
using System.Collections.Generic;
using System.Text;

public static partial class DefineConstants
{
	/// <summary>
	/// Definitions seen since the last ClearCurrent; the replacement methods read only this table.
	/// </summary>
	private static readonly Dictionary<string, List<DefineData>> DefineDictionary = new Dictionary<string, List<DefineData>>();
	/// <summary>
	/// Definitions kept across units until Clear; DefineConstantsClass emits only this table.
	/// </summary>
	private static readonly Dictionary<string, List<DefineData>> AllDefineDictionary = new Dictionary<string, List<DefineData>>();

	public const string ClassName = "DefineConstants";

#nullable enable
	private sealed class DefineData(string name, string conditionDefinition, string value = "")
	{
		public string Name { get; } = name;
		public string ConditionDefinition { get; } = conditionDefinition;
		public string Value { get; } = value;
	}
#nullable disable
	internal static void Clear()
	{
		AllDefineDictionary.Clear();
	}

	internal static void ClearCurrent()
	{
		DefineDictionary.Clear();
	}


#nullable enable
	/// <summary>
	/// A definition with the same name and identical ConditionDefinition text is not stored twice.
	/// One already in the current table returns before the whole-run table is checked.
	/// </summary>
	internal static void Read(string referencedField, string conditionDefinition, string value = "")
	{
		DefineData defineData = new DefineData(name: referencedField, conditionDefinition);

		if (DefineDictionary.ContainsKey(referencedField))
		{
			foreach (var existingData in DefineDictionary[referencedField])
			{
				if (existingData.ConditionDefinition == defineData.ConditionDefinition)
					return;
			}
		}
		else
		{
			DefineDictionary.Add(referencedField, []);
		}

		DefineDictionary[referencedField].Add(defineData);

		if (AllDefineDictionary.ContainsKey(referencedField))
		{
			foreach (var existingData in AllDefineDictionary[referencedField])
			{
				if (existingData.ConditionDefinition == defineData.ConditionDefinition)
				{
					return;
				}
			}
		}
		else
		{
			AllDefineDictionary.Add(referencedField, []);
		}
		AllDefineDictionary[referencedField].Add(defineData);
	}
#nullable disable


	internal static void MakeReplacements(ref string text)
	{
		// A #define line keeps its bare name. On other lines, each whole word matching a key
		// becomes DefineConstants.key, or DefineConstants plus the name MacroTempVars maps that
		// key to.
		if (!text.StartsWith("#define "))
		{
			foreach (var item in DefineDictionary.Keys)
			{
				if (text.GetIndexOfWordInsideCode(item) > -1)
				{
					if (MacroTempVars.TryGetValue(item, false, out var macro))
						text = text.ReplaceWordInsideCode(item, $"{nameof(DefineConstants)}.{macro}");
					else
						text = text.ReplaceWordInsideCode(item, $"{nameof(DefineConstants)}.{item}");
				}
			}
		}
	}

	internal static void MakeReplacementsSingleOnly(ref string text)
	{
		foreach (var item in DefineDictionary.Keys)
		{
			// Names with several definitions are skipped, because no single value can be inlined.
			if (DefineDictionary[item].Count == 1)
			{
				int index = -1;
				while ((index = text.GetIndexOfWordInsideCode(item, index + 1)) > -1)
				{
					string value = DefineDictionary[item][0].ConditionDefinition;
					// The value is the text after the first '=', with leading whitespace and
					// trailing semicolons and spaces removed; e.g. "int N = 5;" gives "5". Without
					// '=', IndexOf gives -1 and the whole definition is used.
					int assignmentIndex = value.IndexOf('=');
					string constValue = value.Substring(assignmentIndex + 1).TrimStart().TrimEnd(';', ' ');
					text = StringHandling.ReplaceSubstring(text, index, item.Length, constValue);
				}
			}
		}
	}

#nullable enable
	public static string DefineConstantsClass
	{
		get
		{
			if (AllDefineDictionary.Count > 0)
			{
				StringBuilder sb = new StringBuilder();

				sb.Append("\r\n\r\n" + "final class DefineConstants");
				sb.Append("\r\n{");

				foreach (string key in AllDefineDictionary.Keys)
				{
					// A name defined in more than one way gets a conversion note, but every
					// variant is still emitted.
					if (AllDefineDictionary[key].Count > 1)
					{
						Error.ConversionNote(sb, ConversionError.DefineConstantDefinedInDifferentWays);
					}

					foreach (var defineData in AllDefineDictionary[key])
					{
						sb.Append("\r\n" + Utility.FIELD_TAB + defineData.ConditionDefinition);
					}
				}

				sb.Append("\r\n}");
				return sb.ToString();
			}

			return "";
		}
	}
}
#nullable disable
