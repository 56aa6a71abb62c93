using System.Collections.Generic;

internal static partial class _g934
{
	/// <summary>
	/// Removes every local with exactly this name (ordinal comparison), not only the first one.
	/// </summary>
	public static void _g960(string name, List<_g4007> locals)
	{
		locals.RemoveAll(local => local.Name == name);
	}
}
