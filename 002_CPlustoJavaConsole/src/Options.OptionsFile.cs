internal static partial class Options
{
	/// <summary>
	/// Imports settings from the given options file and also passes App.IsLicenseSetting.
	/// </summary>
	internal static void LoadFile(string optionsFile)
	{
		Copyright_LorriVik_g3191.Import(optionsFile, App.IsLicenseSetting);
	}
}
