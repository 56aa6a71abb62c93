using System.Collections.Generic;

public class Parser
{
	private sealed class Macro
	{
		public List<string> Parameters;
		public string Body;
		public bool HasVariableArgs;
	}

	private static readonly Dictionary<string, Macro> macros = new Dictionary<string, Macro>();

	internal void AddEnum(string name, List<string> parameters, string body, bool hasVariableArgs, bool isFirstPass, int lineNumber, bool replaceExisting)
	{
		if (!isFirstPass && macros.ContainsKey(name) && !replaceExisting)
		{
			return;
		}
		macros[name] = new Macro { Parameters = parameters, Body = body, HasVariableArgs = hasVariableArgs };
	}

	internal static string Replace(string line)
	{
		foreach (KeyValuePair<string, Macro> macro in macros)
		{
			int index;
			int searchStart = 0;
			while ((index = _g2940.Copyright_LorriVik_g2991(line, macro.Key, searchStart, true)) > -1)
			{
				int end = index + macro.Key.Length;
				string replacement = macro.Value.Body.Replace("TangibleTempFlag_", "");
				if (macro.Value.Parameters != null)
				{
					int open = line.IndexOf('(', end);
					if (open == -1 || line.Substring(end, open - end).Trim().Length > 0)
					{
						searchStart = end;
						continue;
					}
					int close = _g222._g250(line, open);
					if (close == -1)
					{
						break;
					}
					string[] arguments = line.Substring(open + 1, close - open - 1).Split(',');
					for (int i = 0; i < macro.Value.Parameters.Count && i < arguments.Length; i++)
					{
						if (macro.Value.Parameters[i] == "...")
						{
							replacement = replacement.Replace("__VA_ARGS__", string.Join(",", arguments, i, arguments.Length - i).Trim());
							break;
						}
						replacement = _g2940._g2985(replacement, macro.Value.Parameters[i], arguments[i].Trim(), true, true);
					}
					end = close + 1;
				}
				line = line.Substring(0, index) + replacement + line.Substring(end);
				searchStart = index + replacement.Length;
			}
		}
		return line;
	}
}
