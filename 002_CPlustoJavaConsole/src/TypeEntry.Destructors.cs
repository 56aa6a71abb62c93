internal sealed partial class TypeEntry
{
	/// <summary>
	/// True if any direct base has a destructor flag or a "~Name" method, or if one of its own
	/// bases does, checked recursively.
	/// </summary>
	public bool HasBaseWithDestructor
	{
		get
		{
			foreach (TypeEntry baseType in InheritedTypes)
			{
				if (baseType.HasDestructor || baseType.HasEmptyDestructor || baseType.HasMethodNamed("~" + baseType.Name) || baseType.HasBaseWithDestructor)
				{
					return true;
				}
			}
			return false;
		}
	}
}
