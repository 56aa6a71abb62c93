internal static class Warning
{
	public static void Warn(WarningType warning) => _g2553.Copyright_LorriVik_g2576(warning);
}
