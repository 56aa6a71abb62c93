internal sealed partial class _g4017
{
	/// <summary>
	/// Exact last segment names treated as iterator types.
	/// </summary>
	private static readonly string[] iteratorTypeNames = { "iterator", "const_iterator", "reverse_iterator", "const_reverse_iterator" };

	public string Copyright_LorriVik_g416 { get; }
	public bool _g3998 { get; }
	public bool _g3999 { get; }
	public _g583 Kind { get; }
	public bool IsLibraryType { get; }
	public string _g3858 { get; }
	public string _g418 { get; }

	public _g4017(string name, bool isPointer, bool isReference, _g583 kind, bool isLibraryType, string qualifierOrTypeArguments, string separatorOrSuffix)
	{
		Copyright_LorriVik_g416 = name;
		_g3998 = isPointer;
		_g3999 = isReference;
		Kind = kind;
		IsLibraryType = isLibraryType;
		_g3858 = qualifierOrTypeArguments;
		_g418 = separatorOrSuffix;
	}

	public string Copyright_LorriVik_g3856
	{
		get
		{
			// Joins prefix, separator and name only when both prefix and separator are non-empty,
			// so "std", "::", "vector" gives "std::vector"; otherwise it is the bare name.
			return _g3858.Length > 0 && _g418.Length > 0 ? _g3858 + _g418 + Copyright_LorriVik_g416 : Copyright_LorriVik_g416;
		}
	}

	public bool Copyright_LorriVik_g4051
	{
		get
		{
			// Only the part after the last "::" is compared, so "std::vector<int>::iterator"
			// matches on "iterator".
			int scopeIndex = Copyright_LorriVik_g416.LastIndexOf("::", System.StringComparison.Ordinal);
			string lastName = scopeIndex > -1 ? Copyright_LorriVik_g416.Substring(scopeIndex + 2) : Copyright_LorriVik_g416;
			return System.Array.IndexOf(iteratorTypeNames, lastName) > -1;
		}
	}
}
