internal static partial class App
{
	/// <summary>
	/// Trimmed stored value for a resource-supplied key, defaulting to empty. Empty means no code
	/// is present.
	/// </summary>
	private static string StoredRegistrationCode => Copyright_LorriVik_g3191._g3213(JavaCPlusConsole.Resources.get_text_04(), "").Trim();
	/// <summary>
	/// Uses a key that is passed through ConverterHelpers.Decrypt first.
	/// </summary>
	private static string InvalidatedRegistrationCode => Copyright_LorriVik_g3191._g3213(ConverterHelpers.Decrypt(JavaCPlusConsole.Resources.get_text_07()), "");

	internal static bool HasRegistrationCode => StoredRegistrationCode.Length > 0;
	/// <summary>
	/// Active only when the stored value equals bool.TrueString, "True".
	/// </summary>
	internal static bool KillSwitchActive => Copyright_LorriVik_g3191._g3213(JavaCPlusConsole.Resources.get_text_08(), "") == bool.TrueString;

	/// <summary>
	/// Checks run in order. A missing code gives one message. An active flag, a code matching the
	/// invalidated value, or a code rejected by IsValidRegistrationCode gives another. Otherwise
	/// error is empty.
	/// </summary>
	internal static void GetRuntimeLicenseError(out string error)
	{
		string code = StoredRegistrationCode;
		if (code.Length == 0)
		{
			error = JavaCPlusConsole.Resources.get_text_11();
		}
		else if (KillSwitchActive || code == InvalidatedRegistrationCode || !ConverterHelpers.IsValidRegistrationCode(code))
		{
			error = JavaCPlusConsole.Resources.get_text_01();
		}
		else
		{
			error = "";
		}
	}

	/// <summary>
	/// Stores the current code as invalidated and sets the flag to "True", so later checks in
	/// GetRuntimeLicenseError report an error.
	/// </summary>
	internal static void ActivateKillSwitch()
	{
		Copyright_LorriVik_g3191._g3219(ConverterHelpers.Decrypt(JavaCPlusConsole.Resources.get_text_07()), StoredRegistrationCode);
		Copyright_LorriVik_g3191._g3219(JavaCPlusConsole.Resources.get_text_08(), bool.TrueString);
	}

	internal static void _g143() => ActivateKillSwitch();
	internal static bool _g144 => KillSwitchActive;
}
