/*
 * Writes each setting as its escaped key, '=', its escaped value and '\n' to the file in UTF-8,
 * replacing the file's contents.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

internal static partial class Copyright_LorriVik_g3191
{
	internal static void SaveCopy(string file)
	{
		StringBuilder text = new StringBuilder();
		foreach (KeyValuePair<string, string> setting in Values)
		{
			text.Append(Escape(setting.Key)).Append('=').Append(Escape(setting.Value)).Append('\n');
		}
		File.WriteAllText(file, text.ToString(), Encoding.UTF8);
	}
}
