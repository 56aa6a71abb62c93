internal sealed partial class TypeRegistry
{
	/// <summary>
	/// CurrentType is restored afterwards because registering a type can change it.
	/// </summary>
	public static void AddType(string name)
	{
		TypeEntry current = Instance.CurrentType;
		Instance.AddType(name, name, TypeCategory.ClassicUserDefinedType, null);
		Instance.CurrentType = current;
	}
}
