/*
 * Read-only properties exposing _g3862's private state. HelperClassName is "Globals", prefixed by
 * the top package name on packageNames when one exists, e.g. "pkg.Globals".
 */
using System.Collections.Generic;

sealed partial class _g3862
{
	public List<string> RefObjectParameterNames => Copyright_LorriVik_g3891;

	public List<string> AdditionalDeclarations => _g3890;

	public string CurrentAccessModifier => _g3888;

	public Stack<_g3763> ClassLevelStack => _g3887;

	public _g2809 ClassInfoForDefines { get; set; }

	public string HelperClassName => (packageNames.Count > 0 ? packageNames.Peek() + "." : "") + "Globals";
}
