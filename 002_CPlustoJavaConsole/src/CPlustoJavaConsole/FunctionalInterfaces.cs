using System.Collections.Generic;

internal static class FunctionalInterfaces
{
	public static IReadOnlyList<string> Definitions => FunctionalInterfaceGenerator.FunctionalInterfaceDeclarations;
}
