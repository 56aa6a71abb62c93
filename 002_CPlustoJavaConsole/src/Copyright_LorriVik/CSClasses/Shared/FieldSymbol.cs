/*
 * Captures a member variable's name and its private and static flags. Rename appends _Renamed only
 * once, so repeated calls leave a single suffix.
 */
namespace Copyright_LorriVik.CSClasses.Shared
{
	internal sealed class FieldSymbol
	{
		private const string RenamedSuffix = "_Renamed";

		public FieldSymbol(MemberVariable member)
		{
			Name = member.Name;
			IsPrivate = member.IsPrivate;
			IsStatic = member.IsStatic;
		}

		public string Name { get; private set; }
		public bool IsPrivate { get; }
		public bool IsStatic { get; }

		public void Rename()
		{
			if (!Name.EndsWith(RenamedSuffix))
				Name += RenamedSuffix;
		}
	}
}
