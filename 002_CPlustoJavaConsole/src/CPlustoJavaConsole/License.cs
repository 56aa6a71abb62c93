/// <summary>
/// True when no registration code exists and a stored setting read under a resource key is empty.
/// </summary>
internal static class License
{
	internal static bool IsTrialNotActivated => !App.HasRegistrationCode && Copyright_LorriVik_g3191._g3213(JavaCPlusConsole.Resources.get_text_06(), "").Length == 0;
}
