internal static class Note
{
	public static void TryToAddNoteOnce(MESSAGE message)
	{
		if (!JavaCPlusConsole.Messages.message_enums_Contains_MESSAGE(message))
			JavaCPlusConsole.Messages.Add_MESSAGE(message);
	}
}
