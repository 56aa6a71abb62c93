/*
 * Fills one message dictionary in order: the standard messages, then CaseINode items, then the
 * warning issue list.
 */
using System.Collections.Generic;

namespace JavaCPlusConsole
{
	internal static class Message_Definitions
	{
		internal static void Populate_Messages_Dictionary(Dictionary<MESSAGE, Message_Component> dicMessages)
		{
			Messages.Populate_Messages_Dictionary(dicMessages);
			CaseINode.RegisterItems(dicMessages);
			WarningIssues.InitializeWarningIssueList(dicMessages);
		}
	}
}
