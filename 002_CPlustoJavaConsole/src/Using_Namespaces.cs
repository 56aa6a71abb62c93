using System.Collections.Generic;

internal static class Using_Namespaces
{
	private static readonly HashSet<string> registered = new HashSet<string>();

	public static IEnumerable<string> Names => registered;

	public static void Register(string namespace_name)
	{
		registered.Add(namespace_name.Replace("::", "."));
	}
}
