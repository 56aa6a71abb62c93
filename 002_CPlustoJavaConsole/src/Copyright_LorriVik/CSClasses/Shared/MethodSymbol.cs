/*
 * Snapshots a method entry together with its declaring type. The method counts as virtual unless
 * it is marked non-virtual, and renaming appends _Renamed at most once.
 */
namespace Copyright_LorriVik.CSClasses.Shared
{
	internal sealed class MethodSymbol
	{
		private const string RenamedSuffix = "_Renamed";

		public MethodSymbol(TypeEntry.MethodEntry method, TypeEntry declaringType)
		{
			Name = method.Name;
			Parameters = method;
			DeclaringType = declaringType;
			IsVirtual = !method.IsNonVirtual;
			IsPrivate = method.IsPrivate;
		}

		public string Name { get; private set; }
		public TypeEntry.MethodEntry Parameters { get; }
		public TypeEntry DeclaringType { get; }
		public bool IsVirtual { get; }
		public bool IsOverride { get; private set; }
		public bool IsPrivate { get; }
		public NameConflict Conflict { get; private set; } = NameConflict.None;

		public void Rename()
		{
			if (!Name.EndsWith(RenamedSuffix))
				Name += RenamedSuffix;
		}

		/// <summary>
		/// Records the conflict kind and override flag before renaming. Both are set even when the
		/// name already ends in _Renamed.
		/// </summary>
		public void Rename(NameConflict conflict, bool isOverride)
		{
			Conflict = conflict;
			IsOverride = isOverride;
			Rename();
		}
	}
}
