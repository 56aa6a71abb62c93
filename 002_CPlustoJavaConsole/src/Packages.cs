using System.Collections.Generic;

internal static class Packages
{
	/// <summary>
	/// Delegates to the shared type registry; nothing is cached here.
	/// </summary>
	public static IReadOnlyList<string> GetNestedNames(string package) => TypeRegistry.Instance.GetNestedNamespaceNames(package);
}
