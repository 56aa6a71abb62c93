/// <summary>
/// True when a particular Options flag is off.
/// </summary>
internal static class Settings
{
	public static bool RegisterHelperTypes => !Options.Copyright_LorriVik_g2396._g2404;
}
