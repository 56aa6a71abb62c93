using System.Collections.Generic;

internal sealed class _g3848
{
	public string Copyright_LorriVik_g416 { get; private set; }
	public string _g417 { get; }
	public string _g418 { get; }
	public bool _g3849 { get; }
	public bool _g3850 { get; }
	public bool _g3851 { get; }
	public bool _g3852 { get; }
	public string _g3853 { get; }
	public string _g3854 { get; }
	public string _g3855 { get; }
	public string Copyright_LorriVik_g3856 { get; private set; }
	public HashSet<_g270> _g3857 { get; private set; } = new HashSet<_g270>();
	public string _g3858 { get; }
	public _g3922 _g3859 { get; private set; }

	public _g3848(string qualifiedTypeName, string templateArguments, string arrayBrackets, bool isReference, bool hasReferenceSymbol, bool typeIsString, bool isInitializerListType, string elementTypeName, string defaultValue, string refObjectType)
	{
		Copyright_LorriVik_g3856 = qualifiedTypeName;
		int qualifierEnd = QualifierEnd(qualifiedTypeName);
		if (qualifierEnd > -1)
		{
			_g3858 = qualifiedTypeName.Substring(0, qualifierEnd);
			Copyright_LorriVik_g416 = qualifiedTypeName.Substring(qualifierEnd).TrimStart(':', '.');
		}
		else
		{
			_g3858 = "";
			Copyright_LorriVik_g416 = qualifiedTypeName;
		}
		_g417 = templateArguments;
		_g418 = arrayBrackets;
		_g3849 = isReference;
		_g3850 = hasReferenceSymbol;
		_g3851 = typeIsString;
		_g3852 = isInitializerListType;
		_g3853 = elementTypeName;
		_g3854 = defaultValue;
		_g3855 = refObjectType;
		_g3859 = new _g3922(Copyright_LorriVik_g416, _g417, _g418, false);
	}

	public _g3848 _g265
	{
		get
		{
			_g3848 copy = (_g3848)MemberwiseClone();
			copy._g3857 = _g264.DeepCopy<_g270>(_g3857, null);
			return copy;
		}
	}

	public void _g3860(IReadOnlyList<string> oldNames, IReadOnlyList<string> newNames)
	{
		for (int i = 0; i < oldNames.Count; i++)
		{
			if (Copyright_LorriVik_g416 == oldNames[i])
			{
				Copyright_LorriVik_g416 = newNames[i];
				Copyright_LorriVik_g3856 = Copyright_LorriVik_g3856.Substring(0, Copyright_LorriVik_g3856.Length - oldNames[i].Length) + newNames[i];
				_g3859 = new _g3922(Copyright_LorriVik_g416, _g417, _g418, false);
				return;
			}
		}
	}

	private static int QualifierEnd(string qualifiedTypeName)
	{
		int scopeIndex = qualifiedTypeName.LastIndexOf("::", System.StringComparison.Ordinal);
		int periodIndex = qualifiedTypeName.LastIndexOf('.');
		return scopeIndex > periodIndex ? scopeIndex : periodIndex;
	}
}
