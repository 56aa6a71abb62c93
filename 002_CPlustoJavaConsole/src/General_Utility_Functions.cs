/// <summary>
/// Named forwarders onto _g2940 members. Every flag is passed through unchanged and in the same
/// order.
/// </summary>
internal static class General_Utility_Functions
{
	internal static char Char_At_Or_After(string text, int position) => _g2940._g3005(text, position);
	internal static char Char_At_Or_Before(string text, int position) => _g2940._g3007(text, position);
	internal static bool Ends_With_Wholename(string text, int endPosition, string find, bool skipWhitespace, bool caseSensitive) => _g2940._g2969(text, endPosition, find, skipWhitespace, caseSensitive);
	internal static int Find_In_Code(string text, string find, int start, bool caseSensitive) => _g2940._g2989(text, find, start, caseSensitive);
	internal static int IndexOf(string text, char find, int start) => _g2940._g2989(text, find, start);
	/// <summary>
	/// Identical call to Find_In_Code. The char overload goes to the same _g2989 name with fewer
	/// arguments.
	/// </summary>
	internal static int IndexOf(string text, string find, int start, bool caseSensitive) => _g2940._g2989(text, find, start, caseSensitive);
	internal static int IndexOfWholeString(string text, string word, int start, bool caseSensitive) => _g2940.Copyright_LorriVik_g2991(text, word, start, caseSensitive);
	internal static string Leading_Whitespace(string line) => _g2940.Copyright_LorriVik_g2961(line);
	internal static string Replace(string text, string find, string replacement, bool outsideLiterals, bool caseSensitive) => _g2940._g2983(text, find, replacement, outsideLiterals, caseSensitive);
	internal static string Replace_Wholename(string text, string find, string replacement, bool outsideLiterals, bool caseSensitive) => _g2940._g2985(text, find, replacement, outsideLiterals, caseSensitive);
	internal static string[] Split(string text, char separator, bool trimParts) => _g2940.Copyright_LorriVik_g2986(text, separator, trimParts);
	internal static bool Starts_With_Wholename(string text, int position, string find, bool skipWhitespace, bool caseSensitive) => _g2940._g2968(text, position, find, skipWhitespace, caseSensitive);
	/// <summary>
	/// count comes first, then text, in both this method and the target.
	/// </summary>
	internal static string repeat_N_times(int count, string text) => _g2940.Copyright_LorriVik_g3011(count, text);
}
