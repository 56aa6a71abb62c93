/// <summary>
/// String helpers under alternate names; most forward to _g2940 and two to CodeText. Several pairs
/// are exact synonyms with the same call. ContainsAt matches the string StartsWith on _g2968.
/// GetCharAtIndexFromNonNullString matches NextNonSpaceCharacter on _g3005. GetLeadingSpace matches
/// GetPrefixingWhitespace. The string IndexOf matches IndexOfText on _g2989. Keep such pairs
/// consistent when changing either one.
/// </summary>
internal static class StringHelperMethods
{
	internal static bool ContainsAt(string text, int position, string find, bool skipWhitespace, bool caseSensitive) => _g2940._g2968(text, position, find, skipWhitespace, caseSensitive);
	/// <summary>
	/// Both EndsWith overloads take an explicit endPosition instead of using the string's end; they
	/// differ only in taking a string or a char.
	/// </summary>
	internal static bool EndsWith(string text, int endPosition, string find, bool skipWhitespace, bool caseSensitive) => _g2940._g2969(text, endPosition, find, skipWhitespace, caseSensitive);
	internal static bool EndsWith(string text, int endPosition, char find, bool skipWhitespace) => _g2940._g2969(text, endPosition, find, skipWhitespace);
	internal static char GetCharAtIndexFromNonNullString(string text, int position) => _g2940._g3005(text, position);
	internal static string GetLeadingSpace(string line) => _g2940.Copyright_LorriVik_g2961(line);
	internal static string GetPrefixingWhitespace(string line) => _g2940.Copyright_LorriVik_g2961(line);
	/// <summary>
	/// The char overload has no case flag; the string overload passes caseSensitive through.
	/// </summary>
	internal static int IndexOf(string text, char find, int start) => _g2940._g2989(text, find, start);
	internal static int IndexOf(string text, string find, int start, bool caseSensitive) => _g2940._g2989(text, find, start, caseSensitive);
	internal static int IndexOfText(string text, string find, int start, bool caseSensitive) => _g2940._g2989(text, find, start, caseSensitive);
	internal static int IndexOfWholeWord(string text, string word, int start, bool caseSensitive) => _g2940.Copyright_LorriVik_g2991(text, word, start, caseSensitive);
	/// <summary>
	/// A property, read from _g2964 on each access.
	/// </summary>
	internal static string InsertedLineMarker => _g2940._g2964;
	/// <summary>
	/// Takes the same argument order as IndexOfWholeWord but calls _g2993.
	/// </summary>
	internal static int LastIndexOfWholeWord(string text, string word, int start, bool caseSensitive) => _g2940._g2993(text, word, start, caseSensitive);
	internal static char NextNonSpaceCharacter(string text, int position) => _g2940._g3005(text, position);
	internal static void NormalizeSpacing(ref string text) => _g2940._g2992(ref text);
	/// <summary>
	/// Uses _g3007, not the _g3005 used by NextNonSpaceCharacter.
	/// </summary>
	internal static char PreviousNonSpaceCharacter(string text, int position) => _g2940._g3007(text, position);
	internal static string Replace(string text, string find, string replacement, bool outsideLiterals, bool caseSensitive) => _g2940._g2985(text, find, replacement, outsideLiterals, caseSensitive);
	/// <summary>
	/// Goes to CodeText.ReplaceFirstWord rather than _g2940, so its matching follows that method
	/// and not Replace.
	/// </summary>
	internal static string ReplaceFirst(string text, string find, string replacement, bool outsideLiterals, bool caseSensitive) => CodeText.ReplaceFirstWord(text, find, replacement, outsideLiterals, caseSensitive);
	/// <summary>
	/// trimParts is passed through to decide trimming of each part.
	/// </summary>
	internal static string[] Split(string text, char separator, bool trimParts) => _g2940.Copyright_LorriVik_g2986(text, separator, trimParts);
	internal static bool StartsWith(string text, int position, string find, bool skipWhitespace, bool caseSensitive) => _g2940._g2968(text, position, find, skipWhitespace, caseSensitive);
	internal static bool StartsWith(string text, int position, char find, bool skipWhitespace) => _g2940._g2968(text, position, find, skipWhitespace);

	/// <summary>
	/// Forwards to CodeText.ReplaceIndentation with the old and new indentation strings.
	/// </summary>
	internal static string AdjustIndent(string line, string oldIndentation, string newIndentation) => CodeText.ReplaceIndentation(line, oldIndentation, newIndentation);
}
