/*
 * Gives short aliases to the descriptively named members of the _g449 class: tag constants,
 * settings, keyword and name sets, and conversion steps, each forwarding its arguments unchanged.
 * It also holds a few small helpers of its own. One rebuilds the filtered keyword set, one unwraps
 * a define value from text-macro wrappers or parentheses, and one runs every stored accessor
 * converter over a line list. Another finds the first line containing a word from a start index,
 * passing over lines that start with _g191._g192.
 */
using System.Collections.Generic;

public static partial class _g449
{
	private sealed class _g463 : Scope
	{
		public _g463(string name) : base(name)
		{
		}
	}

	private sealed class _g464 : Scope
	{
		public bool IsMarked { get; }

		public _g464(string name, bool isMarked) : base(name)
		{
			IsMarked = isMarked;
		}
	}

	private sealed partial class Copyright_LorriVik_g466<T> where T : Scope
	{
		/// <summary>
		/// Each tracker owns its own stack, so the outer and inner trackers that _g487 combines
		/// keep separate scope chains.
		/// </summary>
		private readonly ScopeStack<T> scopes = new ScopeStack<T>();

		public void _g468(T scope) => scopes.Push(scope);

		public int _g472 => scopes.CurrentBraceCount;

		public string _g473 => scopes.FullName;
	}

	/// <summary>
	/// Holds one getter, setter and property name triple and applies its accessor conversion to a
	/// whole line list when _g504 runs.
	/// </summary>
	private sealed class _g474
	{
		private readonly PropertyAccessors accessors;

		public _g474(string getter, string setter, string property)
		{
			accessors = new PropertyAccessors(getter, setter, property);
		}

		public void ConvertAccessors(List<string> lines) => accessors.ConvertAccessors(lines);
	}

	/// <summary>
	/// The tag constants are aliases of the named constants, so code using either spelling sees the
	/// same text.
	/// </summary>
	private const string _g450 = RawStringOpenTag;
	private const string Copyright_LorriVik_g451 = RawStringCloseTag;
	private const string _g452 = RawStringDoubleQuote;
	private const string _g453 = RawStringBackslash;
	private const string _g454 = RawStringLineJoin;
	internal const string _g455 = BraceInitializerTag;

	private static string _g533 = "";

	/// <summary>
	/// The getter and setter share one static flag, so a set through this name is seen through
	/// usesNamespaceStd and the other way round.
	/// </summary>
	internal static bool Copyright_LorriVik_g456
	{
		get => usesNamespaceStd;
		set => usesNamespaceStd = value;
	}

	private static IReadOnlyList<string> _g457 => SmartPointerTypes;
	private static IReadOnlyList<string> _g458 => MakeSharedFunctions;
	private static IReadOnlyList<char> _g459 => OperatorPrecedingChars;

	/// <summary>
	/// Getter and setter share the static items field, so assigning a new list here replaces the
	/// one _g504 walks.
	/// </summary>
	private static List<_g474> _g479
	{
		get => items;
		set => items = value;
	}

	internal static HashSet<string> _g480 => filteredKeywords;
	private static HashSet<string> Copyright_LorriVik_g481 => declaredNames;

	internal static void _g482() => ClearDeclaredNames();

	internal static bool Copyright_LorriVik_g486(string code, out string foundLine) => ContainsCppCliCode(code, out foundLine);

	private static string _g487(Copyright_LorriVik_g466<_g463> outer, Copyright_LorriVik_g466<_g464> inner) => CombineQualifiedName(outer, inner);

	internal static void _g488(List<string> lines) => PreprocessLines(lines);

	internal static void _g529(Dictionary<string, string> files, out Dictionary<string, string> modules) => LinkModules(files, out modules);

	private static string _g530(string statement, string fileName) => GetInterruptedStatementComment(statement, fileName);

	internal static bool Copyright_LorriVik_g531(string line, List<string> lines, int lineIndex, ref bool isIncludeGuard) => RemoveIncludeGuard(line, lines, lineIndex, ref isIncludeGuard);

	private static void _g532(List<string> lines) => ConvertMultilineComments(lines);

	private static bool _g535(ref string line) => ConvertAssert(ref line);

	private static void Copyright_LorriVik_g536(ref string line, List<string> lines, int lineIndex) => ConvertRawStrings(ref line, lines, lineIndex);

	private static bool _g537(ref string line, List<string> lines, int lineIndex) => ConvertInlineAssembly(ref line, lines, lineIndex);

	private static bool _g538(string line, List<string> lines, int lineIndex) => SplitCommaAssignment(line, lines, lineIndex);

	/// <summary>
	/// Clears the set first so repeated calls rebuild it rather than accumulate. It then keeps each
	/// keyword of _g2463 that is not also in _g2464.
	/// </summary>
	internal static void _g445()
	{
		filteredKeywords.Clear();
		foreach (string keyword in Copyright_LorriVik_g2436._g2463)
		{
			if (!Copyright_LorriVik_g2436._g2464.Contains(keyword))
			{
				filteredKeywords.Add(keyword);
			}
		}
	}

	internal static bool _g494(string defineText, string macroName, _g2809 defines, bool processOnly, int conditionalLevel, bool global) => HandleDefineMacro(defineText, macroName, defines, processOnly, conditionalLevel, global);

	private static void _g497(List<string> lines) => JoinBackslashContinuedLines(lines);

	/// <summary>
	/// Returns true and replaces defineValue only when a wrapper is stripped and the inner text
	/// passes _g2940._g2974 or can itself be unwrapped. On failure defineValue is left exactly as
	/// passed.
	/// </summary>
	private static bool _g517(ref string defineValue)
	{
		string value = defineValue.Trim();
		// The wrappers are tried in this order, and "_TEXT(" is not caught by "_T(" because its
		// third character differs. The bare "(" is tried last.
		foreach (string wrapper in new[] { "_T(", "TEXT(", "_TEXT(", "(" })
		{
			// The _g222._g230 call is made at wrapper.Length - 1, the wrapper's own "(", and must
			// return the last index. A value like "(a)+(b)" fails this test and is left alone.
			if (_g2940._g2968(value, 0, wrapper) && _g222._g230(value, wrapper.Length - 1) == value.Length - 1)
			{
				// Takes the text between the wrapper and the final character. For "_T(x)", the
				// wrapper length is 3, so the inner text is Substring(3, 5 - 3 - 1), which is "x".
				string inner = value.Substring(wrapper.Length, value.Length - wrapper.Length - 1).Trim();
				// The recursive call handles nesting. "(_T(x))" is stripped by "(" to "_T(x)",
				// which is then stripped to "x" if "x" passes _g2974.
				if (_g2940._g2974(inner) || _g517(ref inner))
				{
					defineValue = inner;
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Converters run in list order, each editing the same lines in place, so a later one sees the
	/// edits made by earlier ones.
	/// </summary>
	internal static void _g504(List<string> lines)
	{
		foreach (_g474 accessors in _g479)
		{
			accessors.ConvertAccessors(lines);
		}
	}

	internal static bool _g505(List<string> lines, string methodName, int startIndex, out int lineIndex, out bool hasMoreThanOneLine)
	{
		lineIndex = FindLineWithWord(lines, methodName, startIndex);
		// A second search from the line after the first hit tells whether the word appears on more
		// than one line. It is false whenever the word was not found at all.
		hasMoreThanOneLine = lineIndex > -1 && FindLineWithWord(lines, methodName, lineIndex + 1) > -1;
		return lineIndex > -1;
	}

	internal static bool Copyright_LorriVik_g506(List<string> lines, string methodName, int startIndex, out int lineIndex)
	{
		lineIndex = FindLineWithWord(lines, methodName, startIndex);
		return lineIndex > -1;
	}

	/// <summary>
	/// Returns the index of the first line from startIndex on that contains the word. It returns -1
	/// when no line matches or when startIndex is at or past the end.
	/// </summary>
	private static int FindLineWithWord(List<string> lines, string word, int startIndex)
	{
		for (int index = startIndex; index < lines.Count; index++)
		{
			// Lines for which _g2940._g2968 finds _g191._g192 at position 0 are skipped even when
			// they contain the word.
			if (!_g2940._g2968(lines[index], 0, Copyright_LorriVik_g191._g192) && _g2940.Copyright_LorriVik_g2991(lines[index], word) > -1)
			{
				return index;
			}
		}
		return -1;
	}
}
