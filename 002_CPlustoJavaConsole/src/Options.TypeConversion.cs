internal static partial class Options
{
	internal static partial class Current
	{
		/// <summary>
		/// Returns "" when hasNoReference is true. Otherwise it attaches the conflict tag as a
		/// suffix or prefix, so with "_Renamed" as suffix, "Foo" becomes "Foo_Renamed".
		/// </summary>
		public static string TypeConversionModified(string name, bool hasNoReference, TypeInfo.TypeType typeType)
		{
			if (hasNoReference)
			{
				return "";
			}
			return Common.UseSuffixForConflictRenaming ? name + Common.ConflictRenamingTag : Common.ConflictRenamingTag + name;
		}
	}
}
