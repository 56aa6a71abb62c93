internal static partial class App
{
	/// <summary>
	/// True for any of five resource-supplied keys, the last of which is decrypted before
	/// comparing.
	/// </summary>
	internal static bool IsLicenseSetting(string key)
	{
		return key == JavaCPlusConsole.Resources.get_text_04() || key == JavaCPlusConsole.Resources.get_text_05() || key == JavaCPlusConsole.Resources.get_text_06() || key == JavaCPlusConsole.Resources.get_text_08() || key == ConverterHelpers.Decrypt(JavaCPlusConsole.Resources.get_text_07());
	}
}
