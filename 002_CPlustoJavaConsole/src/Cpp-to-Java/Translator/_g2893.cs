/*
 * Maps C++ container kinds to java.util class names and rewrites container references in text. The
 * regex finds a container name, with or without "std::", when a '<' follows. Each match is
 * replaced with "java.util." plus the mapped name, looked up through StdContainers.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

internal static class _g2893
{
	/// <summary>
	/// list and queue both map to LinkedList, so the mapping cannot be reversed from the Java name
	/// alone.
	/// </summary>
	private static readonly Dictionary<_g2892, string> TargetNames = new Dictionary<_g2892, string>
	{
		{ _g2892.STLVector, "ArrayList" },
		{ _g2892.STLDeque, "ArrayDeque" },
		{ _g2892.STLLinkedList, "LinkedList" },
		{ _g2892.STLMap, "TreeMap" },
		{ _g2892.STLUnorderedMap, "HashMap" },
		{ _g2892.STLSet, "TreeSet" },
		{ _g2892.STLUnorderedSet, "HashSet" },
		{ _g2892.STLQueue, "LinkedList" },
		{ _g2892.STLStack, "Stack" }
	};

	/// <summary>
	/// The lookbehind rejects names preceded by a word character or ':', so "myvector&lt;" and
	/// "other::map&lt;" are left alone; the lookahead leaves '&lt;' and the arguments in place.
	/// </summary>
	private static readonly Regex ContainerReference = new Regex(@"(?<![\w:])(?:std::)?(vector|deque|list|map|unordered_map|set|unordered_set|queue|stack)(?=\s*<)");

	public static bool Copyright_LorriVik_g2906(string typeName)
	{
		return StdContainers.GetStlContainerKind(typeName.Trim()) != _g2892.None;
	}

	public static string _g2909(_g2892 kind)
	{
		return TargetNames.TryGetValue(kind, out string name) ? name : "";
	}

	public static string _g2910(_g2892 kind)
	{
		// ListIterator is returned only for vector and list; every other kind gets Iterator.
		return kind == _g2892.STLVector || kind == _g2892.STLLinkedList ? "ListIterator" : "Iterator";
	}

	public static bool _g2914(string typeArguments)
	{
		// True when there is exactly one top-level argument: "<int>" is true, "<int, int>" is
		// false, and "<pair<int,int>>" is true because its comma sits at depth 1. "<>" is false
		// because nothing is left.
		string arguments = typeArguments.Trim();
		if (arguments.StartsWith("<") && arguments.EndsWith(">"))
		{
			arguments = arguments.Substring(1, arguments.Length - 2);
		}
		int depth = 0;
		foreach (char character in arguments)
		{
			if (character == '<' || character == '(')
			{
				depth++;
			}
			else if (character == '>' || character == ')')
			{
				depth--;
			}
			else if (character == ',' && depth == 0)
			{
				return false;
			}
		}
		return arguments.Length > 0;
	}

	public static void _g2915(ref string text)
	{
		// "std::vector<int>" becomes "java.util.ArrayList<int>".
		text = ContainerReference.Replace(text, match => "java.util." + _g2909(StdContainers.GetStlContainerKind(match.Groups[1].Value)));
	}
}
