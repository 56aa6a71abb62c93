/// <summary>
/// Opens the help at a given topic through Common.ShowHelp.
/// </summary>
internal static class HelpLauncher
{
	public static void ShowHelpTopic(string topic) => Common.ShowHelp(topic);
}
