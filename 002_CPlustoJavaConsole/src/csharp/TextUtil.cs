/// <summary>
/// Named wrappers over text helpers on _g2940. Each method forwards its arguments unchanged and
/// returns the helper's result. CurrentIndentation reads and writes _g2940._g2964 directly, so a
/// value set through it is seen by every reader of that member.
/// </summary>
internal static class TextUtil
{
	internal static int CountCharacter(string text, char find) => _g2940._g3003(text, find);
	internal static int CountRun(string text, char find, int start) => _g2940._g3004(text, find, start);
	internal static string CurrentIndentation { get => _g2940._g2964; set => _g2940._g2964 = value; }
	internal static bool EndsWithToken(string text, int endPosition, char find, bool skipWhitespace) => _g2940._g2969(text, endPosition, find, skipWhitespace);
	/// <summary>
	/// The char overload has no case flag; the string overload adds caseSensitive.
	/// </summary>
	internal static bool EndsWithToken(string text, int endPosition, string find, bool skipWhitespace, bool caseSensitive) => _g2940._g2969(text, endPosition, find, skipWhitespace, caseSensitive);
	internal static string GetIndentation(string line) => _g2940.Copyright_LorriVik_g2961(line);
	internal static int IndexOfCode(string text, string find, int start, bool caseSensitive) => _g2940._g2989(text, find, start, caseSensitive);
	/// <summary>
	/// Only the string form of IndexOfCode takes a case flag.
	/// </summary>
	internal static int IndexOfCode(string text, char find, int start) => _g2940._g2989(text, find, start);
	internal static int IndexOfWord(string text, string word, int start, bool caseSensitive) => _g2940.Copyright_LorriVik_g2991(text, word, start, caseSensitive);
	internal static string KeepCharacters(string text, string keptCharacters) => _g2940._g2977(text, keptCharacters);
	internal static int LastIndexOfCode(string text, string word, int start, bool caseSensitive) => _g2940._g2993(text, word, start, caseSensitive);
	internal static char NextNonSpaceCharacter(string text, int position) => _g2940._g3005(text, position);
	internal static char PreviousNonSpaceCharacter(string text, int position) => _g2940._g3007(text, position);
	/// <summary>
	/// Repeat takes the count before the text.
	/// </summary>
	internal static string Repeat(int count, string text) => _g2940.Copyright_LorriVik_g3011(count, text);
	/// <summary>
	/// ReplaceExpression and ReplaceToken call the same helper with the same arguments, so both
	/// give identical results.
	/// </summary>
	internal static string ReplaceExpression(string text, string find, string replacement, bool outsideLiterals, bool caseSensitive) => _g2940._g2985(text, find, replacement, outsideLiterals, caseSensitive);
	internal static string ReplaceToken(string text, string find, string replacement, bool outsideLiterals, bool caseSensitive) => _g2940._g2985(text, find, replacement, outsideLiterals, caseSensitive);
	internal static string[] SplitLines(string text) => _g2940._g2965(text);
	internal static string[] SplitOutsideBrackets(string text, char separator, bool trimParts) => _g2940.Copyright_LorriVik_g2986(text, separator, trimParts);
	internal static bool StartsWithToken(string text, int position, string find, bool skipWhitespace, bool caseSensitive) => _g2940._g2968(text, position, find, skipWhitespace, caseSensitive);
	internal static bool StartsWithToken(string text, int position, char find, bool skipWhitespace) => _g2940._g2968(text, position, find, skipWhitespace);
}
