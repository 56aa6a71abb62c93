/*
 * Gives each LambdaVariable property and its type-name replacement a short alternate name by
 * forwarding. Reading _g265 evaluates DeepCopy on each access, and two aliases read Name and
 * Qualifier from TypeDetails.
 */
using System.Collections.Generic;

internal sealed partial class LambdaVariable
{
	public string Copyright_LorriVik_g416 => TypeName;
	public string _g417 => TemplateArguments;
	public string _g418 => TypeSuffix;
	public bool _g3849 => IsPointer;
	public bool _g3850 => IsReference;
	public bool _g3852 => IsCaptured;
	public string _g3853 => Name;
	public string _g3854 => SourceText;
	public string _g3855 => TargetText;
	public string Copyright_LorriVik_g3856 => TypeDetails.Name;
	public HashSet<_g270> _g3857 => Usages;
	public string _g3858 => TypeDetails.Qualifier;
	public _g3922 _g3859 => TypeInfo;
	public LambdaVariable _g265 => DeepCopy;
	public void _g3860(IReadOnlyList<string> typeNames, IReadOnlyList<string> replacements) => ReplaceTypeName(typeNames, replacements);
}
