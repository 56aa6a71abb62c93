internal static partial class Options
{
	internal static partial class _g295
	{
		public static string _g324(string methodName, bool isStaticContext, _g272 kind)
		{
			return _g4083._g3940.ConvertedMethodName(methodName, isStaticContext);
		}

		/// <summary>
		/// The conflict flag is cleared for overrides, so only non-override members are passed on
		/// as conflicting.
		/// </summary>
		public static string _g330(string name, string newName, bool isOverride, bool hasConflict)
		{
			return Copyright_LorriVik_g331(name, newName, hasConflict && !isOverride);
		}

		/// <summary>
		/// Same rule, but here private members clear the conflict flag.
		/// </summary>
		public static string _g332(string name, string newName, bool isPrivate, bool hasConflict)
		{
			return Copyright_LorriVik_g331(name, newName, hasConflict && !isPrivate);
		}
	}
}
