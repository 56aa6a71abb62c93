/*
 * Holds a name and a replaceable list of base type entries.
 */
using System.Collections.Generic;

internal partial class _g3992
{
	public string _g770 { get; }
	public IReadOnlyList<_g419> _g2782 { get; internal set; }

	public _g3992(string name, IReadOnlyList<_g419> baseTypes)
	{
		_g770 = name;
		_g2782 = baseTypes;
	}
}
