/*
 * Builds the static tables the helpers share once, in the static constructor, from the App flags
 * current at type initialisation. Each operator list for a precedence level holds every operator
 * of the tighter levels plus its own; SkipOperatorForward and SkipOperatorBackward use them to
 * decide which operators an operand may cross. The collection type tables back the per-language
 * lookup methods. Also provides a cleanup that removes parentheses around string literals, and a
 * test for whether an operand is a constant.
 */
#pragma warning disable IDE1006 // Naming Styles
#pragma warning disable IDE0044 // Add readonly modifier
#pragma warning disable IDE0060 // Remove unused parameter

using System.Collections.Generic;


internal static partial class _g3105
{
private static readonly System.Collections.Generic.List<string> UnaryOperators;
private static readonly System.Collections.Generic.List<string> MultiplicativeOperators;
private static readonly System.Collections.Generic.List<string> VBIntegerDivisionOperators;
private static readonly System.Collections.Generic.List<string> VBModulusOperators;
private static readonly System.Collections.Generic.List<string> AdditiveOperators;
private static readonly System.Collections.Generic.List<string> BitShiftOperators;
private static readonly System.Collections.Generic.List<string> RelationalOperators;
private static readonly System.Collections.Generic.List<string> EqualityOperators;
private static readonly System.Collections.Generic.List<string> BitwiseAndLogicalOperators;
private static readonly System.Collections.Generic.IReadOnlyList<CollectionTypeName> DotNetCollectionTypes;
private static readonly System.Collections.Generic.IReadOnlyList<CollectionTypeName> JavaCollectionTypes;
private static readonly System.Collections.Generic.IReadOnlyList<CollectionTypeName> PythonCollectionTypes;
private static readonly System.Collections.Generic.IReadOnlyList<CollectionTypeName> CppCollectionTypes;
private static readonly char[] OperatorCharacters;
/// <summary>
/// The lists must be created before InitializeOperatorLists fills them, which is why that call
/// comes last.
/// </summary>
static _g3105()
{
	UnaryOperators = new System.Collections.Generic.List<string>();
	MultiplicativeOperators = new System.Collections.Generic.List<string>();
	VBIntegerDivisionOperators = new System.Collections.Generic.List<string>();
	VBModulusOperators = new System.Collections.Generic.List<string>();
	AdditiveOperators = new System.Collections.Generic.List<string>();
	BitShiftOperators = new System.Collections.Generic.List<string>();
	RelationalOperators = new System.Collections.Generic.List<string>();
	EqualityOperators = new System.Collections.Generic.List<string>();
	BitwiseAndLogicalOperators = new System.Collections.Generic.List<string>();
	DotNetCollectionTypes = new System.Collections.Generic.List<CollectionTypeName>()
	{
		new CollectionTypeName("System.Collections.Generic.List", false),
		new CollectionTypeName("System.Collections.Generic.IReadOnlyList", false),
		new CollectionTypeName("System.Collections.Generic.IList", true),
		new CollectionTypeName("System.Collections.Generic.Dictionary", false),
		new CollectionTypeName("System.Collections.Generic.IReadOnlyDictionary", false),
		new CollectionTypeName("System.Collections.Generic.IDictionary", true),
		new CollectionTypeName("System.Collections.Generic.SortedDictionary", false),
		new CollectionTypeName("System.Collections.ObjectModel.Collection", false),
		new CollectionTypeName("System.Collections.Concurrent.ConcurrentDictionary", false)
	};
	JavaCollectionTypes = new System.Collections.Generic.List<CollectionTypeName>()
	{
		new CollectionTypeName("java.util.AbstractList", false),
		new CollectionTypeName("java.util.ArrayList", false),
		new CollectionTypeName("java.util.List", false),
		new CollectionTypeName("java.util.Vector", false),
		new CollectionTypeName("java.util.Collection", false),
		new CollectionTypeName("java.util.Map", false),
		new CollectionTypeName("java.util.HashMap", false),
		new CollectionTypeName("java.util.Hashtable", false),
		new CollectionTypeName("java.util.EnumMap", false),
		new CollectionTypeName("java.util.TreeMap", false)
	};
	PythonCollectionTypes = new System.Collections.Generic.List<CollectionTypeName>()
	{
		new CollectionTypeName("list", false),
		new CollectionTypeName("dict", false)
	};
	CppCollectionTypes = new System.Collections.Generic.List<CollectionTypeName>()
	{
		new CollectionTypeName("std::map", false),
		new CollectionTypeName("std::unordered_map", false),
		new CollectionTypeName("std::vector", false)
	};
	// Used by _g3160; it includes '?' but not '%'.
	OperatorCharacters = new char[] {'=', '/', '<', '>', '+', '*', '-', '^', '~', '&', '|', '?', '!'};
	InitializeOperatorLists();
}

/// <summary>
/// Each level starts from a copy of the level below, so list order follows binding strength and
/// SkipOperatorForward's first-match rule sees tighter operators first. Example: AdditiveOperators
/// holds "!", "~", "++", "--", "*", "/", "%", "+", "-", without "%" under App._g99.
/// </summary>
private static void InitializeOperatorLists()
{
	UnaryOperators.AddRange(new System.Collections.Generic.List<string>() {"!", "~", "++", "--"});
	MultiplicativeOperators.AddRange(UnaryOperators);
	if (App._g99)
	{
		MultiplicativeOperators.AddRange(new System.Collections.Generic.List<string>() {"*", "/"});
	}
	else
	{
		MultiplicativeOperators.AddRange(new System.Collections.Generic.List<string>() {"*", "/", "%"});
	}
	AdditiveOperators.AddRange(MultiplicativeOperators);
	AdditiveOperators.AddRange(new System.Collections.Generic.List<string>() {"+", "-"});
	BitShiftOperators.AddRange(AdditiveOperators);
	BitShiftOperators.AddRange(new System.Collections.Generic.List<string>() {"<<", ">>"});
	if (App.Copyright_LorriVik_g101 || App._g102)
	{
		BitShiftOperators.Add(">>>");
	}
	RelationalOperators.AddRange(BitShiftOperators);
	RelationalOperators.AddRange(new System.Collections.Generic.List<string>() {"<", "<=", ">", ">="});
	if (App._g107)
	{
		RelationalOperators.AddRange(new System.Collections.Generic.List<string>() {"in", "not in", "is not"});
	}
	if (App.Copyright_LorriVik_g111 || App._g107)
	{
		RelationalOperators.Add("is");
	}
	if (App.Copyright_LorriVik_g111)
	{
		RelationalOperators.Add("as");
	}
	if (App._g110)
	{
		RelationalOperators.Add("instanceof");
	}
	EqualityOperators.AddRange(RelationalOperators);
	EqualityOperators.AddRange(new System.Collections.Generic.List<string>() {"==", "!="});
	if (App._g108)
	{
		EqualityOperators.AddRange(new System.Collections.Generic.List<string>() {"<>", "Is", "IsNot"});
	}
	BitwiseAndLogicalOperators.AddRange(EqualityOperators);
	BitwiseAndLogicalOperators.AddRange(new System.Collections.Generic.List<string>() {"&", "^", "|", "&&", "||"});
	if (App._g108)
	{
		BitwiseAndLogicalOperators.AddRange(new System.Collections.Generic.List<string>() {"Not", "And", "AndAlso", "Or", "OrElse", "Xor"});
	}
	if (App._g107)
	{
		BitwiseAndLogicalOperators.AddRange(new System.Collections.Generic.List<string>() {"not", "and", "or"});
	}
}


/// <summary>
/// Removes parentheses directly around a string literal when they are not a call or index. Example:
/// x = ("a") becomes x = "a". The '(' must be at index 2 or later, and the character before it must
/// not be one _g2253._g2255 accepts, nor ']', '&gt;' or ')'. If no closing quote is found the
/// method stops.
/// </summary>
public static void _g3125(ref string line)
{
	int start = -1;
	int end;
	while((start = _g2940._g2989(line, "\"", start + 1, true)) > -1)
	{
		if(App.Copyright_LorriVik_g131)
		{
			return;
		}
		end = _g2940.Copyright_LorriVik_g3001(line, start);
		if(end == -1)
		{
			return;
		}

	//Remove redundant parentheses around a string literal
		if(start > 2 && line[start - 1] == '(' && end + 1 < line.Length && line[end + 1] == ')')
		{
			char c = _g2940._g3007(line, start - 2);
			if(!_g2253._g2255(c) && c != ']' && c != '>' && c != ')')
			{
				line = line.Remove(end + 1, 1).Remove(start - 1, 1);
				end--;
			}
		}
		// The next search starts after the closing quote, so quotes inside the literal are not
		// taken as openers.
		start = end;
	}
}


/// <summary>
/// With App._g104, "::" is read as '.' so scoped names can match the dotted full names.
/// </summary>
public static bool Copyright_LorriVik_g3126(string typeName)
{
	if(App._g104)
	{
		typeName = typeName.Replace("::", ".");
	}
	foreach(CollectionTypeName collectionType in DotNetCollectionTypes)
	{
		if(collectionType.Matches(typeName))
		{
			return true;
		}
	}
	return false;
}

public static bool _g3127(string typeName)
{
	if(App.Copyright_LorriVik_g91)
	{
		typeName = typeName.Replace("::", ".");
	}
	foreach(CollectionTypeName collectionType in JavaCollectionTypes)
	{
		if(collectionType.Matches(typeName))
		{
			return true;
		}
	}
	return false;
}

public static bool _g3128(string typeName)
{
	foreach(CollectionTypeName collectionType in PythonCollectionTypes)
	{
		if(collectionType.Matches(typeName))
		{
			return true;
		}
	}
	return false;
}

public static bool _g3129(string typeName)
{
	foreach(CollectionTypeName collectionType in CppCollectionTypes)
	{
		if(collectionType.Matches(typeName))
		{
			return true;
		}
	}
	return false;
}

/// <summary>
/// Tells whether an operand is a constant. String and number literals count, as does text of only
/// digits, '.', spaces and arithmetic or bitwise signs, and the stream-end constant _g2478. So do
/// names that _g4083._g3940 knows, alone or joined by '|'. Example: "1 + 2" is true, while "x + 1"
/// goes on to the name checks.
/// </summary>
public static bool _g3130(string operand)
{
	operand = operand.Trim();

//check if the operand is a literal string
	if(_g2940._g2972(operand))
	{
		return true;
	}

//ignore if the operand is the stream end operator
	if(operand == Copyright_LorriVik_g2436._g2478)
	{
		return true;
	}

//check if the operand is a literal number
	if(!_g2940.Copyright_LorriVik_g2976(operand, ".0123456789 +-*/()|&"))
	{
		return true;
	}

	if(_g2940._g2974(operand))
	{
		return true;
	}

	if(_g2940._g2970(operand))
	{
		return true;
	}
	if(App._g108 && _g2940.Copyright_LorriVik_g2971(operand))
	{
		return true;
	}

	if(_g2629._g2632(operand))
	{
		return true;
	}

//check if a number or hex
	if(_g2629._g2669(operand))
	{
		return true;
	}

//check if an octal
	if(_g2629._g2670(operand))
	{
		return true;
	}

//check if a binary
	if(_g2629.Copyright_LorriVik_g2671(operand))
	{
		return true;
	}

	if(!App._g99 && operand.IndexOf('.') > -1)
	{
		if(Copyright_LorriVik_g2916._g2924(operand, "Missing.Value") ||
			Copyright_LorriVik_g2916._g2924(operand, "Type.Missing") ||
			Copyright_LorriVik_g2916._g2924(operand, "IntPtr.Zero"))
		{
			return true;
		}
	}

	// With App._g99, "Or" is turned into '|' first so flag combinations split the same way.
	if(App._g99)
	{
		operand = _g2940._g2985(operand, "Or", "|", true, true);
	}
	// Every '|'-separated part must be known; a single unknown part makes the whole operand
	// non-constant.
	if(operand.IndexOf('|') > -1)
	{
		foreach(string part in _g2940.Copyright_LorriVik_g2986(operand, '|', false))
		{
			if(!IsKnownConstant(part.Trim()))
			{
				return false;
			}
		}
		return true;
	}
	else
	{
		if(IsKnownConstant(operand))
		{
			return true;
		}
	}
	return false;
}

private static bool IsKnownConstant(string name)
{
	if(_g4083._g3940.Copyright_LorriVik_g911(name))
	{
		return true;
	}
	return false;
}

}
