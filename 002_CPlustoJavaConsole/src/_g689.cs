/*
 * Base for named entities with a short and qualified class name, access flags, a kind, a conflict
 * value and a converted name. Its instance helpers rewrite occurrences of Name in a line to the
 * converted name, and do nothing unless the two differ. The static helpers apply line-wide
 * rewrites: "->" and, outside local declarations, "::" become "."; nullptr and NULL become null;
 * "*this" becomes _g1017._g1063; and "&" is dropped where it begins an operand.
 */
using System.Collections.Generic;

internal abstract class _g689
{
	public string ShortClassName { get; }
	public string _g3968 { get; }
	public bool _g1052 { get; }
	public bool IsProtected { get; }
	public _g583 Kind { get; }
	public _g4082 Conflict { get; }
	public string _g3972 { get; }

	protected _g689(string shortClassName, string qualifiedClassName, bool isPrivate, bool isProtected, _g583 kind, _g4082 conflict, string convertedName)
	{
		ShortClassName = shortClassName;
		_g3968 = qualifiedClassName;
		_g1052 = isPrivate;
		IsProtected = isProtected;
		Kind = kind;
		Conflict = conflict;
		_g3972 = convertedName;
	}

	public abstract string Name { get; }

	/// <summary>
	/// An empty converted name counts as not renamed, so entities without a conversion are never
	/// rewritten.
	/// </summary>
	protected bool IsRenamed => _g3972.Length > 0 && _g3972 != Name;

	/// <summary>
	/// Returns the index just after the inserted converted name. When nothing is replaced it
	/// returns the unchanged position.
	/// </summary>
	protected int ReplaceNameAt(ref string line, int position)
	{
		if (!IsRenamed || !_g2940._g2968(line, position, Name, false, true))
			return position;
		line = Copyright_LorriVik_g2916._g2918(line, position, Name.Length, _g3972);
		return position + _g3972.Length;
	}

	protected bool RenameAfter(ref string line, string prefix, bool followedByCall)
	{
		if (!IsRenamed)
			return false;
		bool renamed = false;
		int position = -1;
		// The search restarts one past each hit. A replaced hit no longer reads prefix plus Name,
		// so it is not found again.
		while ((position = _g2940._g2989(line, prefix + Name, position + 1, true)) > -1)
		{
			int nameStart = position + prefix.Length;
			int nameEnd = nameStart + Name.Length;
			// This skips a hit whose next character satisfies _g2253._g2254, so Name is not
			// replaced when it is only the start of a longer token.
			if (nameEnd < line.Length && _g2253._g2254(line[nameEnd]))
				continue;
			// Only occurrences whose call form matches followedByCall are renamed, so a method
			// rename and a field rename of the same text stay apart.
			if (followedByCall != _g2940._g2968(line, nameEnd, '(', true))
				continue;
			ReplaceNameAt(ref line, nameStart);
			renamed = true;
		}
		return renamed;
	}

	protected bool RenameWord(ref string line, bool followedByCall)
	{
		if (!IsRenamed)
			return false;
		bool renamed = false;
		int position = -1;
		while ((position = _g2940.Copyright_LorriVik_g2991(line, Name, position + 1, true)) > -1)
		{
			// Names reached through ".", "->" or "::" belong to some other object and are left
			// alone.
			if (IsMemberAccess(line, position))
				continue;
			int nameEnd = position + Name.Length;
			if (followedByCall != _g2940._g2968(line, nameEnd, '(', true))
				continue;
			// The search resumes right after the inserted name. With Name "f" at 4 and converted
			// name "f_", ReplaceNameAt returns 6, position becomes 5, and the next search starts
			// at 6, so the inserted text is not rescanned.
			position = ReplaceNameAt(ref line, position) - 1;
			renamed = true;
		}
		return renamed;
	}

	protected static bool IsMemberAccess(string line, int position)
	{
		string before = line.Substring(0, position).TrimEnd();
		return before.EndsWith(".") || before.EndsWith("->") || before.EndsWith("::");
	}

	public static void Copyright_LorriVik_g701(ref string line, bool isLocalDeclaration)
	{
		line = _g2940._g2985(line, "->", ".", true, true);
		if (!isLocalDeclaration && !_g934._g952(line))
			line = _g2940._g2985(line, "::", ".", true, true);
	}

	public static void Copyright_LorriVik_g706(ref string line)
	{
		line = _g2940._g2985(line, "nullptr", "null", true, true);
		line = _g2940._g2985(line, "NULL", "null", true, true);
	}

	public static void _g717(ref string line)
	{
		// "(*this)" is replaced before "*this". Otherwise the inner "*this" would be rewritten
		// first and leave the parentheses around the result.
		line = _g2940._g2985(line, "(*this)", _g1017._g1063, true, true);
		line = _g2940._g2985(line, "*this", _g1017._g1063, true, true);
	}

	public static void _g718(ref string line)
	{
		int position = -1;
		while ((position = _g2940._g2989(line, "&", position + 1, true)) > -1)
		{
			// "&&" and "&=" are operators rather than address-of, so the scan steps over their
			// second character.
			if (position + 1 < line.Length && (line[position + 1] == '&' || line[position + 1] == '='))
			{
				position++;
				continue;
			}
			string before = line.Substring(0, position).TrimEnd();
			if (before.Length == 0 || before.EndsWith("&"))
				continue;
			char previous = before[before.Length - 1];
			// The "&" is removed only when it follows "(", ",", "=", "?", ":" or "return" and is
			// followed by a _g2254 character. "f(&x)" becomes "f(x)", while "a & b" keeps its "&"
			// because 'a' precedes it.
			if ((previous == '(' || previous == ',' || previous == '=' || previous == '?' || previous == ':' || before.EndsWith("return")) && position + 1 < line.Length && _g2253._g2254(line[position + 1]))
				line = line.Remove(position, 1);
		}
	}
}
