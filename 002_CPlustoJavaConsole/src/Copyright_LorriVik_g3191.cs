/*
 * Keeps string settings in a UTF-8 text file under the user's application data folder. The file is
 * loaded lazily into a static dictionary on first read, and the whole file is rewritten on every
 * write. Typed getters parse the stored string with invariant culture and return the caller's
 * default when the key is missing or unparsable. Typed setters format the value and pass it to the
 * string setter. Excluded-file lists are kept per normalized source folder, and the conversion
 * history keeps the newest 100 tab-separated entries first. Keys and values are escaped so that
 * '=', backslashes and line breaks fit the one-entry-per-line format.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

internal static partial class Copyright_LorriVik_g3191
{
	/// <summary>
	/// The history is held in a single value, with one entry per line.
	/// </summary>
	private const string ConversionHistoryKey = "conversion_history";
	private const string ExcludedFilesKeyPrefix = "excluded_files:";
	private const int MaxHistoryEntries = 100;

	/// <summary>
	/// Null until first read or explicit assignment; reading it fills in the default path once.
	/// </summary>
	private static string settingsFile;
	private static Dictionary<string, string> values;

	internal static string SettingsFile
	{
		get
		{
			if (settingsFile == null)
			{
				settingsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "C++ to Java Converter", "settings.txt");
			}
			return settingsFile;
		}
		set
		{
			settingsFile = value;
			// Dropping the cache makes Values reload from the new file on next access; otherwise
			// settings read from the old file would be saved into the new one.
			values = null;
		}
	}

	public static string _g3213(string key, string defaultValue)
	{
		string value;
		// Only a missing key yields the default; a key stored as "" returns "".
		return Values.TryGetValue(key, out value) ? value : defaultValue;
	}

	public static bool _g3214(string key, bool defaultValue)
	{
		bool value;
		// A missing key reads as "", which fails to parse and so returns the default; "True" and
		// "false" both parse, "1" does not.
		return bool.TryParse(_g3213(key, ""), out value) ? value : defaultValue;
	}

	public static int _g3215(string key, int defaultValue)
	{
		int value;
		// Parsing with the invariant culture means "1,000" fails and returns the default whatever
		// the user's locale.
		return int.TryParse(_g3213(key, ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
	}

	internal static float GetFloat(string key, float defaultValue)
	{
		float value;
		// SetFloat writes the "R" round-trip format, so a value read back here equals the one
		// stored.
		return float.TryParse(_g3213(key, ""), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
	}

	internal static T GetEnum<T>(string key, T defaultValue) where T : struct
	{
		T value;
		// Enum.TryParse here is case-sensitive and also accepts numeric text such as "2".
		return Enum.TryParse(_g3213(key, ""), out value) ? value : defaultValue;
	}

	public static void _g3219(string key, string value)
	{
		// A null value is stored as "". Every set rewrites the whole file, so bulk changes cost
		// one file write each.
		Values[key] = value ?? "";
		Save();
	}

	public static void _g3220(string key, bool value)
	{
		// bool.ToString gives "True" or "False", which _g3214 parses back.
		_g3219(key, value.ToString());
	}

	public static void Copyright_LorriVik_g3221(string key, int value)
	{
		_g3219(key, value.ToString(CultureInfo.InvariantCulture));
	}

	internal static void SetFloat(string key, float value)
	{
		_g3219(key, value.ToString("R", CultureInfo.InvariantCulture));
	}

	internal static void SetEnum<T>(string key, T value) where T : struct
	{
		_g3219(key, value.ToString());
	}

	public static List<string> _g3230(string sourceFolder)
	{
		string files = _g3213(ExcludedFilesKey(sourceFolder), "");
		// An empty string gives an empty list; otherwise Split would produce a list holding one ""
		// entry. File names cannot themselves contain '\n'.
		return files.Length == 0 ? new List<string>() : new List<string>(files.Split('\n'));
	}

	public static void Copyright_LorriVik_g3231(string sourceFolder, List<string> excludedFiles)
	{
		// An empty list joins to "", which _g3230 reads back as an empty list.
		_g3219(ExcludedFilesKey(sourceFolder), string.Join("\n", excludedFiles));
	}

	public static void _g3238(string sourceFolder, string targetFolder, int noteCount, int warningCount, int taskCount)
	{
		// RemoveEmptyEntries makes an empty history give zero entries rather than one blank entry.
		List<string> entries = new List<string>(_g3213(ConversionHistoryKey, "").Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
		// The newest entry goes first: a sortable "s" timestamp, then the two folders and the
		// three counts, all joined by tabs.
		entries.Insert(0, string.Join("\t", DateTime.Now.ToString("s", CultureInfo.InvariantCulture), sourceFolder, targetFolder, noteCount.ToString(CultureInfo.InvariantCulture), warningCount.ToString(CultureInfo.InvariantCulture), taskCount.ToString(CultureInfo.InvariantCulture)));
		if (entries.Count > MaxHistoryEntries)
		{
			// The list keeps the first 100 entries, which are the newest; with 101 entries, one
			// entry is removed at index 100.
			entries.RemoveRange(MaxHistoryEntries, entries.Count - MaxHistoryEntries);
		}
		_g3219(ConversionHistoryKey, string.Join("\n", entries));
	}

	private static string ExcludedFilesKey(string sourceFolder)
	{
		// The key uses the full path with any trailing separator trimmed, so "C:\src\" and
		// "C:\src" share a key; relative paths resolve against the current directory.
		return ExcludedFilesKeyPrefix + Path.GetFullPath(sourceFolder).TrimEnd(Path.DirectorySeparatorChar);
	}

	private static Dictionary<string, string> Values
	{
		get
		{
			if (values == null)
			{
				// The first access loads from whatever SettingsFile is at that moment.
				values = Load(SettingsFile);
			}
			return values;
		}
	}

	private static Dictionary<string, string> Load(string file)
	{
		Dictionary<string, string> loaded = new Dictionary<string, string>();
		// A missing file gives empty settings; Save creates the folder and the file on the first
		// write.
		if (!File.Exists(file))
		{
			return loaded;
		}
		foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
		{
			// The separator is the first unescaped '='; lines without one, such as blank lines,
			// are skipped.
			int separator = FindSeparator(line);
			if (separator > -1)
			{
				// If a key appears twice, the later line wins.
				loaded[Unescape(line.Substring(0, separator))] = Unescape(line.Substring(separator + 1));
			}
		}
		return loaded;
	}

	private static void Save()
	{
		StringBuilder text = new StringBuilder();
		// Reads the field directly; every caller goes through _g3219, which has already touched
		// Values, so the dictionary is loaded.
		foreach (KeyValuePair<string, string> setting in values)
		{
			text.Append(Escape(setting.Key)).Append('=').Append(Escape(setting.Value)).Append('\n');
		}
		Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
		File.WriteAllText(SettingsFile, text.ToString(), Encoding.UTF8);
	}

	private static int FindSeparator(string line)
	{
		for (int index = 0; index < line.Length; index++)
		{
			if (line[index] == '\\')
			{
				// Skips the character after a backslash, so "a\=b=c" splits at the second '='
				// giving key "a=b".
				index++;
			}
			else if (line[index] == '=')
			{
				return index;
			}
		}
		return -1;
	}

	private static string Escape(string text)
	{
		// Backslashes are doubled first so the backslashes added by the later replacements are not
		// doubled again; "a=b\n" becomes "a\=b\\n" as text.
		return text.Replace("\\", "\\\\").Replace("=", "\\=").Replace("\r", "\\r").Replace("\n", "\\n");
	}

	private static string Unescape(string text)
	{
		StringBuilder result = new StringBuilder(text.Length);
		for (int index = 0; index < text.Length; index++)
		{
			char character = text[index];
			// A trailing lone backslash has nothing after it and is kept as is.
			if (character == '\\' && index + 1 < text.Length)
			{
				index++;
				// Only 'n' and 'r' get special meaning; any other escaped character stands for
				// itself, so "\=" gives "=" and "\\" gives "\".
				character = text[index] == 'n' ? '\n' : text[index] == 'r' ? '\r' : text[index];
			}
			result.Append(character);
		}
		return result.ToString();
	}
}
