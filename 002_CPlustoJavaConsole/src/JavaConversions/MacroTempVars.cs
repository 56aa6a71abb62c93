internal static class MacroTempVars
{
	public static bool TryGetValue(string macroName, bool isTypeName, out string renamedTo) => Copyright_LorriVik_g2266._g2315(macroName, isTypeName, out renamedTo);
}
