/// <summary>
/// Holds the options for one token search as read-only values fixed by the constructor; ReadMember
/// is its only logic and reads the identifier that begins right after a member accessor.
/// </summary>
internal sealed class TokenParser
{
	public string Token { get; }
	public bool WholeWord { get; }
	public bool AllowQualified { get; }
	public bool IgnoreCase { get; }
	public int Start { get; }
	public int End { get; }
	public bool SkipTemplates { get; }
	public bool SkipCasts { get; }
	public bool SkipCalls { get; }

	public TokenParser(string token, bool wholeWord, bool allowQualified, bool ignoreCase, int start, int end, bool skipTemplates, bool skipCasts, bool skipCalls)
	{
		Token = token;
		WholeWord = wholeWord;
		AllowQualified = allowQualified;
		IgnoreCase = ignoreCase;
		Start = start;
		End = end;
		SkipTemplates = skipTemplates;
		SkipCasts = skipCasts;
		SkipCalls = skipCalls;
	}

	public string ReadMember(string line, int afterAccessor)
	{
		int end = afterAccessor;
		// Reads only letters, digits and underscores: in "p->size()", starting at 's', it returns
		// "size"; a non-identifier first character gives "".
		while (end < line.Length && (char.IsLetterOrDigit(line[end]) || line[end] == '_'))
		{
			end++;
		}
		return line.Substring(afterAccessor, end - afterAccessor);
	}
}
