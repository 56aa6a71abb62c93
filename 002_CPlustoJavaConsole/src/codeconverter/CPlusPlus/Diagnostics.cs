/// <summary>
/// Unresolved types are logged only while the current options enable debug mode.
/// </summary>
internal static class Diagnostics
{
	public static bool LogUnresolvedTypes => Options.Current.DebugMode;
}
