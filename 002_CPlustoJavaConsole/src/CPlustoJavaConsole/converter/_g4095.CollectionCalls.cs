/*
 * Rewrites single lines of C++ standard-library calls into Java collection code using regular
 * expressions. Whole-range algorithms become java.util.Collections calls, and find comparisons
 * become contains. Sized vector declarations, resize and member swap go to a vector helper class,
 * while getline, pair and numeric_limits become console, pair-class and boxed-type forms. Each
 * method works on the line passed by ref and leaves it unchanged when its pattern does not match.
 * The methods that emit helper calls pass a helper kind to _g3817._g3825 only when they actually
 * changed the line.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

internal static partial class _g4095
{
	/// <summary>
	/// Collection class names, in alternation form, that can take a missing "new" in _g4100.
	/// </summary>
	private const string CollectionTypes = "ArrayList|LinkedList|ArrayDeque|PriorityQueue|Stack|HashMap|TreeMap|LinkedHashMap|HashSet|TreeSet|LinkedHashSet";
	/// <summary>
	/// A dotted identifier such as "obj.items". Indexers and calls do not match.
	/// </summary>
	private const string Operand = @"[A-Za-z_][\w.]*";
	/// <summary>
	/// Matches one angle-bracket list with at most one level of nesting, such as "&lt;String,
	/// List&lt;Integer&gt;&gt;". Deeper nesting does not match.
	/// </summary>
	private const string TypeArguments = @"<[^;()<>]*(?:<[^;()<>]*>[^;()<>]*)*>";
	/// <summary>
	/// Matches "(c.begin(), c.end()" and the cbegin/cend forms; \k&lt;c&gt; requires the same
	/// container on both sides. The closing parenthesis is left for each caller to match.
	/// </summary>
	private const string BeginEnd = @"\(\s*(?<c>" + Operand + @")\s*\.\s*(?:c?begin)\s*\(\s*\)\s*,\s*\k<c>\s*\.\s*(?:c?end)\s*\(\s*\)";

	/// <summary>
	/// Maps C++ numeric and character type names to Java boxed class names; the keys also mark
	/// integral types for DefaultValue.
	/// </summary>
	private static readonly Dictionary<string, string> LimitTypes = new Dictionary<string, string> { { "int", "Integer" }, { "long", "Long" }, { "long long", "Long" }, { "short", "Short" }, { "char", "Character" }, { "float", "Float" }, { "double", "Double" }, { "wchar_t", "Character" } };

	internal static void _g4099(ref string line)
	{
		// "std::sort(v.begin(), v.end())" becomes "Collections.sort(v)". Any extra argument, such
		// as a comparator, stops the match.
		line = Regex.Replace(line, @"\b(?:std::)?(sort|reverse)\s*" + BeginEnd + @"\s*\)", match => "Collections." + match.Groups[1].Value + "(" + match.Groups["c"].Value + ")");
	}

	internal static void _g4100(ref string line)
	{
		// "ArrayList<Integer>()" becomes "new ArrayList<Integer>()". The lookbehinds skip names
		// preceded by a word character or a dot, and calls already preceded by "new".
		line = Regex.Replace(line, @"(?<![\w.])(?<!\bnew\s+)((?:" + CollectionTypes + @")\s*" + TypeArguments + @"\s*\(\s*\))", "new $1");
	}

	internal static void Copyright_LorriVik_g4101(ref string line)
	{
		// "std::find(v.begin(), v.end(), x) != v.end()" becomes "v.contains(x)", and "==" gives
		// "!v.contains(x)". A different container in the end comparison leaves the text as it was.
		line = Regex.Replace(line, @"\b(?:std::)?find\s*" + BeginEnd + @"\s*,\s*(?<v>[^()]+?)\s*\)\s*(?<op>[!=])=\s*(?<c2>" + Operand + @")\s*\.\s*c?end\s*\(\s*\)", match =>
		{
			if (match.Groups["c"].Value != match.Groups["c2"].Value)
			{
				return match.Value;
			}
			return (match.Groups["op"].Value == "=" ? "!" : "") + match.Groups["c"].Value + ".contains(" + match.Groups["v"].Value + ")";
		});
	}

	internal static void _g4102(ref string line)
	{
		// Only the first resize statement on the line is rewritten. "v.resize(10, 0);" becomes
		// "<helper>.resize(v, 10, 0);", and the text around it is kept.
		Match match = Regex.Match(line, @"\b(?<c>" + Operand + @")\s*\.\s*resize\s*\((?<args>[^;]*)\)\s*;");
		if (!match.Success)
		{
			return;
		}
		line = line.Substring(0, match.Index) + HelperClasses.VectorHelperClassNamePackageQualified + ".resize(" + match.Groups["c"].Value + ", " + match.Groups["args"].Value.Trim() + ");" + line.Substring(match.Index + match.Length);
		_g3817._g3825(Copyright_LorriVik_g3816.VectorHelper);
	}

	internal static void _g4103(ref string line)
	{
		// Whole-range count becomes Collections.frequency(v, x).
		line = Regex.Replace(line, @"\b(?:std::)?count\s*" + BeginEnd + @"\s*,\s*(?<v>[^()]+?)\s*\)", match => "Collections.frequency(" + match.Groups["c"].Value + ", " + match.Groups["v"].Value + ")");
		// Only the dereferenced form "*max_element(v.begin(), v.end())" is rewritten, because
		// Collections.max returns the element itself and not an iterator.
		line = Regex.Replace(line, @"\*\s*(?:std::)?(max|min)_element\s*" + BeginEnd + @"\s*\)", match => "Collections." + match.Groups[1].Value + "(" + match.Groups["c"].Value + ")");
	}

	internal static void _g4105(ref string line)
	{
		// The member swap must begin the line after indentation; anything after the statement is
		// appended unchanged.
		Match match = Regex.Match(line, @"^(?<indent>\s*)(?<a>" + Operand + @")\s*\.\s*swap\s*\(\s*(?<b>" + Operand + @")\s*\)\s*;");
		if (!match.Success)
		{
			return;
		}
		line = match.Groups["indent"].Value + HelperClasses.VectorHelperClassNamePackageQualified + ".swap(" + match.Groups["a"].Value + ", " + match.Groups["b"].Value + ");" + line.Substring(match.Length);
		_g3817._g3825(Copyright_LorriVik_g3816.VectorHelper);
	}

	/// <summary>
	/// Rewrites a local vector declaration with constructor arguments into a helper call.
	/// "vector&lt;int&gt; v(5);" becomes "vector&lt;int&gt; v =
	/// &lt;helper&gt;.initializedArrayList(5, 0);", and "vector&lt;vector&lt;int&gt;&gt; g(3,
	/// vector&lt;int&gt;(4));" becomes "... = &lt;helper&gt;.nestedArrayList(3, 4);". lineConsumed
	/// is always false on return.
	/// </summary>
	internal static void _g4110(ref string line, List<string> lines, ref int lineIndex, bool isLocalDeclaration, out bool lineConsumed)
	{
		lineConsumed = false;
		if (!isLocalDeclaration)
		{
			return;
		}
		Match match = Regex.Match(line, @"^(?<indent>\s*)(?<type>(?:std::)?(?:vector|ArrayList)\s*<(?<element>[^;()<>]*(?:<[^;()<>]*>[^;()<>]*)*)>)\s+(?<name>[A-Za-z_]\w*)\s*(?:=\s*new\s+(?:std::)?(?:vector|ArrayList)\s*<[^;]*?>\s*)?\((?<args>[^;]*)\)\s*;\s*$");
		if (!match.Success)
		{
			return;
		}
		string[] arguments = _g2940.Copyright_LorriVik_g2986(match.Groups["args"].Value, ',', true);
		// Only one or two arguments, meaning a size and an optional fill value, are handled, and
		// the size must not be blank.
		if (arguments.Length == 0 || arguments.Length > 2 || arguments[0].Trim().Length == 0)
		{
			return;
		}
		// A single argument that passes the _g4083._g3940._g922 lookup and the _g2893 check on its
		// data leaves the line unchanged.
		if (arguments.Length == 1 && _g4083._g3940._g922(arguments[0], out _g4007 source) && _g2893.Copyright_LorriVik_g2906(source.Copyright_LorriVik_g696.Copyright_LorriVik_g416))
		{
			return;
		}
		string element = match.Groups["element"].Value.Trim();
		// Without a fill argument, the default comes from DefaultValue: "0" for int and "null" for
		// an unlisted class type.
		string value = arguments.Length == 2 ? arguments[1].Trim() : DefaultValue(element);
		string type = match.Groups["type"].Value;
		// A fill value that is itself a vector construction becomes nestedArrayList, and only its
		// inner arguments are passed.
		Match inner = Regex.Match(value, @"^(?:std::)?(?:vector|ArrayList)\s*<[^;]*?>\s*\((?<args>[^;]*)\)$");
		string creation = inner.Success ? ".nestedArrayList(" + arguments[0].Trim() + ", " + inner.Groups["args"].Value.Trim() + ");" : ".initializedArrayList(" + arguments[0].Trim() + ", " + value + ");";
		line = match.Groups["indent"].Value + type + " " + match.Groups["name"].Value + " = " + HelperClasses.VectorHelperClassNamePackageQualified + creation;
		_g3817._g3825(Copyright_LorriVik_g3816.VectorHelper);
	}

	internal static void Copyright_LorriVik_g4111(ref string line)
	{
		// "getline(cin, s)" becomes "s = <console class>.readLine()"; the helper is recorded only
		// when a replacement happened.
		string converted = Regex.Replace(line, @"\b(?:std::)?getline\s*\(\s*(?:std::)?cin\s*,\s*(?<v>[^(),]+?)\s*\)", match => match.Groups["v"].Value + " = " + HelperClasses.ConsoleInputClassName + ".readLine()");
		if (converted != line)
		{
			line = converted;
			_g3817._g3825(Copyright_LorriVik_g3816.ConsoleInput);
		}
	}

	internal static void _g4112(ref string line)
	{
		// make_pair calls become a diamond constructor of the pair class, and pair types keep
		// their written type arguments.
		line = Regex.Replace(line, @"\b(?:std::)?make_pair\s*\(", "new " + HelperClasses.PairTupleClassNamePackageQualified + "<>(");
		line = Regex.Replace(line, @"(?<![\w.])(?:std(?:::|\.))?pair\s*<", HelperClasses.PairTupleClassNamePackageQualified + "<");
	}

	internal static void _g4124(ref string line)
	{
		// "numeric_limits<int>::max()" becomes "Integer.MAX_VALUE". A leading "unsigned" is
		// dropped, a name that is already boxed is accepted as it is, and an unknown type is left
		// unchanged.
		line = Regex.Replace(line, @"\b(?:std(?:::|\.))?numeric_limits\s*<\s*(?<type>(?:unsigned\s+)?[A-Za-z_ ]+?)\s*>\s*(?:::|\.)\s*(?<bound>max|min|lowest)\s*\(\s*\)", match =>
		{
			string type = Regex.Replace(match.Groups["type"].Value, @"^unsigned\s+", "");
			string boxed;
			if (!LimitTypes.TryGetValue(type, out boxed))
			{
				if (!LimitTypes.ContainsValue(type))
				{
					return match.Value;
				}
				boxed = type;
			}
			string bound = match.Groups["bound"].Value == "max" ? "MAX_VALUE" : "MIN_VALUE";
			// lowest maps to MIN_VALUE for integral types, but to the negated MAX_VALUE for Float
			// and Double.
			if (match.Groups["bound"].Value == "lowest" && (boxed == "Float" || boxed == "Double"))
			{
				return "-" + boxed + ".MAX_VALUE";
			}
			return boxed + "." + bound;
		});
	}

	/// <summary>
	/// Turns a whole-line "swap(a, b);" into a braced three-statement exchange appended to output,
	/// then clears line and returns true. The braces scope swapTemp so that several swaps in one
	/// method do not redeclare it.
	/// </summary>
	internal static bool _g4125(ref string line, StringBuilder output)
	{
		Match match = Regex.Match(line, @"^(?<indent>\s*)(?:std(?:::|\.))?swap\s*\(\s*(?<a>[^(),]+?)\s*,\s*(?<b>[^(),]+?)\s*\)\s*;\s*$");
		if (!match.Success)
		{
			return false;
		}
		string indent = match.Groups["indent"].Value;
		string first = match.Groups["a"].Value;
		string second = match.Groups["b"].Value;
		string[] statements = { "var swapTemp = " + first + ";", first + " = " + second + ";", second + " = swapTemp;" };
		// The leading CRLF is added only when output already has text, so the block never starts
		// with an empty line.
		output.Append((output.Length > 0 ? "\r\n" : "") + indent + "{");
		foreach (string statement in statements)
		{
			output.Append("\r\n" + indent + _g3662._g3673 + statement);
		}
		output.Append("\r\n" + indent + "}");
		line = "";
		return true;
	}

	/// <summary>
	/// Gives the fill literal for an element type: false, "", '\0', 0.0f, 0.0 or 0 for the listed
	/// types, and null for any other type.
	/// </summary>
	private static string DefaultValue(string elementType)
	{
		switch (elementType)
		{
		case "bool":
		case "boolean":
		case "Boolean":
			return "false";
		case "std::string":
		case "string":
		case "std::wstring":
		case "wstring":
		case "String":
			return "\"\"";
		case "char":
		case "Character":
			return "'\\0'";
		case "float":
		case "Float":
			return "0.0f";
		case "double":
		case "Double":
			return "0.0";
		default:
			return LimitTypes.ContainsKey(elementType) || elementType == "Integer" || elementType == "Long" || elementType == "Short" ? "0" : "null";
		}
	}
}
