/*
 * Infers the type of an expression as three strings: base type name, generic argument text and
 * array suffix. Results are cached per expression and flag pair until _g258 clears the cache.
 * ResolveExpressionType tries recognisers in a fixed order: string and char literals, numeric
 * literals, new-expressions, query resolution, boolean and operator expressions, casts, boolean
 * member access, further string and literal checks, known variables, and indexed arrays or
 * collections. The first branch that yields a name decides the result, so the order of the
 * branches sets precedence.
 */
using System;
using System.Collections.Generic;

internal static partial class Copyright_LorriVik_g3406
{
	private static bool _g3407;

	private static Dictionary<string, _g270> _g3408;
	private static Dictionary<string, _g270> _g3409;
	private static Dictionary<string, _g270> _g3410;
	private static Dictionary<string, _g270> Copyright_LorriVik_g3411;
	private static Dictionary<string, _g270> _g3412;
	private static Dictionary<string, _g270> _g3413;
	private static Dictionary<string, _g270> _g3414;
	private static Dictionary<string, _g270> _g3415;

	private static List<string> Copyright_LorriVik_g3416;
	private static List<Copyright_LorriVik_g3436> _g3417;
	private static List<string> _g3418;
	private static List<string> _g3419;
	private static List<string> _g3420;
	private static List<string> Copyright_LorriVik_g3421;
	private static List<string> _g3422;
	private static List<string> _g3423;

	private static HashSet<string> _g3424;
	private static HashSet<string> _g3425;
	private static HashSet<string> Copyright_LorriVik_g3426;
	private static HashSet<string> _g3427;
	private static HashSet<string> _g3428;
	private static HashSet<string> _g3429;

	private static Dictionary<string, _g270> _g3430;
	private static Dictionary<string, _g415> Copyright_LorriVik_g3431;
	private static Dictionary<string, _g415> _g3432;
	private static Dictionary<string, _g415> _g3433;
	private static Dictionary<string, _g415> _g3434;
	private static Dictionary<string, _g270> _g3435;

	private static List<string> _g3479;
	private static List<string> _g3480;
	private static List<string> Copyright_LorriVik_g3481;
	private static List<string> _g3482;
	private static List<string> _g3483;
	private static List<string> _g3484;
	private static List<string> _g3485;
	private static List<string> Copyright_LorriVik_g3486;
	private static List<string> _g3487;
	private static List<string> _g3488;
	private static List<string> _g3489;

	private static List<char> _g3497;

	/// <summary>
	/// Maps a cache key to {typeName, genericArguments, arraySuffix}. Only successful resolutions
	/// are stored, so a failing expression is resolved again on every call.
	/// </summary>
	private static readonly Dictionary<string, string[]> resolvedExpressions = new Dictionary<string, string[]>();

	private sealed class Copyright_LorriVik_g3436
	{
		/// <summary>
		/// Matching is delegated entirely to a SuffixRule built from the suffix, the kind and the
		/// qualifiedOnly flag.
		/// </summary>
		private readonly SuffixRule rule;

		public Copyright_LorriVik_g3436(string suffix, _g270 kind, bool qualifiedOnly)
		{
			rule = new SuffixRule(suffix, kind, qualifiedOnly);
		}

		public bool _g3439(string text, out _g270 result) => rule.TryMatch(text, out result);
	}

	private static void _g3442() => InitializeMemberLists();

	public static void _g258()
	{
		// Cached types can come from variable lookups in the current scope, so they persist until
		// this clears them.
		resolvedExpressions.Clear();
	}

	public static string _g3474(_g270 type, _g273 typeContext) => typeContext.TypeName(type);

	public static string _g3049(string expression, bool resolveQueries)
	{
		string typeName, genericArguments, arraySuffix;
		if (Copyright_LorriVik_g3051(expression, out typeName, out genericArguments, out arraySuffix, resolveQueries, false))
		{
			// Parts "List", "<String>" and "[]" give "List<String>[]"; failure gives "".
			return typeName + genericArguments + arraySuffix;
		}
		return "";
	}

	public static _g270 _g3477(string expression)
	{
		string typeName, genericArguments, arraySuffix;
		// Only a plain name resolves: any generic arguments or array suffix gives None. When
		// _g3469 does not know the name, the basic-type lookup is tried next.
		if (Copyright_LorriVik_g3051(expression, out typeName, out genericArguments, out arraySuffix, false, false) && genericArguments.Length == 0 && arraySuffix.Length == 0)
		{
			_g270 type = _g3469(typeName);
			return type != _g270.None ? type : BasicTypeHelper.GetBasicType(typeName);
		}
		return _g270.None;
	}

	public static bool Copyright_LorriVik_g3051(string expression, out string typeName, out string genericArguments, out string arraySuffix, bool resolveQueries, bool skipOperators)
	{
		// Trimming before building the key lets " x " and "x" share one cache entry.
		expression = expression.Trim();
		// The two leading characters encode the flags, so "a+1" with resolveQueries true and
		// skipOperators false is cached as "q-a+1"; the flags change which branches run, so each
		// combination needs its own entry.
		string key = (resolveQueries ? "q" : "-") + (skipOperators ? "s" : "-") + expression;
		string[] resolved;
		if (resolvedExpressions.TryGetValue(key, out resolved))
		{
			typeName = resolved[0];
			genericArguments = resolved[1];
			arraySuffix = resolved[2];
			return true;
		}
		if (!ResolveExpressionType(expression, out typeName, out genericArguments, out arraySuffix, resolveQueries, skipOperators))
		{
			return false;
		}
		resolvedExpressions[key] = new string[] { typeName, genericArguments, arraySuffix };
		return true;
	}

	private static bool ResolveExpressionType(string expression, out string typeName, out string genericArguments, out string arraySuffix, bool resolveQueries, bool skipOperators)
	{
		typeName = "";
		genericArguments = "";
		arraySuffix = "";
		if (expression.Length == 0)
		{
			return false;
		}
		// "()" can strip down to nothing, so the length is checked again.
		StripEnclosingParentheses(ref expression);
		if (expression.Length == 0)
		{
			return false;
		}

		_g270 literalType;
		if (_g3452(expression))
		{
			typeName = _g3472(_g270.String);
		}
		else if (IsCharExpression(expression))
		{
			typeName = _g3472(_g270.Char);
		}
		else if (_g2629._g2634(expression, out literalType))
		{
			typeName = _g3472(literalType);
		}
		else if (expression.StartsWith("new ", StringComparison.Ordinal))
		{
			// A new-expression is settled here alone; later branches are not tried even if this
			// fails.
			return _g3502(expression, out typeName, out genericArguments, out arraySuffix) && typeName.Length > 0;
		}
		else if (resolveQueries && _g3499(expression, out typeName, out genericArguments, out arraySuffix))
		{
			return true;
		}
		else if (resolveQueries && Copyright_LorriVik_g3501(expression, App._g159, out typeName))
		{
			return true;
		}
		else if (!skipOperators && IsBooleanExpression(expression, false))
		{
			typeName = _g3472(_g270.Boolean);
		}
		else if (!skipOperators && ResolveOperatorType(expression, resolveQueries, out typeName, out genericArguments, out arraySuffix))
		{
			return true;
		}
		else if (expression[0] == '(' && IsCast(expression, out typeName))
		{
			return true;
		}
		else if ((skipOperators && IsBooleanExpression(expression, true)) || IsBooleanMemberAccess(expression))
		{
			typeName = _g3472(_g270.Boolean);
		}
		else if (_g3453(expression))
		{
			typeName = _g3472(_g270.String);
		}
		else if (_g3458(expression, out literalType))
		{
			typeName = _g3472(literalType);
		}
		else if (_g2253._g2258(expression) && _g4083._g3940._g922(expression, out _g4007 variable))
		{
			typeName = variable.Copyright_LorriVik_g696.Copyright_LorriVik_g416;
		}
		else if (expression == _g1017._g1063)
		{
			typeName = _g3939._g3940._g2774;
		}
		else if (expression.EndsWith("]") && expression.IndexOf('[') > 0 && _g4083._g3940._g922(expression.Substring(0, expression.IndexOf('[')), out _g4007 array) && array.Copyright_LorriVik_g696._g418.IndexOf('[') > -1)
		{
			typeName = array.Copyright_LorriVik_g696.Copyright_LorriVik_g416;
		}
		else if (expression.EndsWith("]") && expression.IndexOf('[') > 0 && _g4083._g3940._g922(expression.Substring(0, expression.IndexOf('[')), out _g4007 container) && ExpressionHelper.IsIndexedCollectionType(container.Copyright_LorriVik_g696.Copyright_LorriVik_g416))
		{
			ExpressionHelper.SplitType(TemplateArgumentsHelper.GetTemplateArgumentsContent(container.Copyright_LorriVik_g696._g3858), out typeName, out genericArguments, out arraySuffix);
		}
		// Success just means some branch produced a non-empty type name.
		return typeName.Length > 0;
	}

	private static bool IsCast(string expression, out string typeName)
	{
		typeName = "";
		int closeIndex = _g222._g230(expression, 0);
		// The position from _g222._g230 must be past index 0 and not the last character, so
		// "(int)" alone is not a cast; "(int)x" gives 4 and the type "int".
		if (closeIndex < 1 || closeIndex == expression.Length - 1)
		{
			return false;
		}
		string castType = expression.Substring(1, closeIndex - 1).Trim();
		// Only names that _g3469 recognises count as cast types, so "(a)+b" with an unknown a is
		// not a cast.
		if (_g3469(castType) == _g270.None)
		{
			return false;
		}
		typeName = castType;
		return true;
	}

	private static bool ResolveOperatorType(string expression, bool resolveQueries, out string typeName, out string genericArguments, out string arraySuffix)
	{
		_g270 resultType = _g270.None;
		_g270 shiftType;
		// When _g3455 succeeds, the type it returns through shiftType is the result, and _g3498 is
		// not consulted.
		if (_g3455(expression, false, ref resultType, out shiftType))
		{
			typeName = _g3472(shiftType);
			genericArguments = "";
			arraySuffix = "";
			return typeName.Length > 0;
		}
		// The flag is required by _g3498's signature; its value after the call is not used.
		bool noOperator = true;
		return _g3498(expression, App._g159, ref noOperator, out typeName, out genericArguments, out arraySuffix, resolveQueries) && typeName.Length > 0;
	}

	public static bool _g3509(string shortName, string fullName)
	{
		// The short name must be non-empty and strictly shorter.
		if (shortName.Length == 0 || shortName.Length >= fullName.Length)
		{
			return false;
		}
		// "List" matches "System.Collections.Generic.List" through the '.' suffix and matches
		// "List<int>" through the '<' check; "List" does not match "Lists".
		if (fullName.EndsWith("." + shortName, StringComparison.Ordinal))
		{
			return true;
		}
		return fullName.StartsWith(shortName, StringComparison.Ordinal) && fullName[shortName.Length] == '<';
	}

	public static bool _g3515(string typeName)
	{
		return typeName == "Nullable" || typeName == "System.Nullable";
	}

	private static bool _g3520(string typeName, string genericArguments)
	{
		if (genericArguments.Length == 0)
		{
			return _g3460(typeName);
		}
		// Needs at least "<x>": "<int>" has its first and last characters removed, leaving "int"
		// to be tested.
		if (!_g3515(typeName) || genericArguments.Length < 3)
		{
			return false;
		}
		return _g3460(genericArguments.Substring(1, genericArguments.Length - 2).Trim());
	}
}
