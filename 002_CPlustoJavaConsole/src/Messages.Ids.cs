/*
 * Adds short-named aliases to Messages, each forwarding to an existing operation: reading note,
 * warning and task counts, clearing tasks or messages, appending or inserting messages, adding a
 * single message, and reporting invalid syntax.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace JavaCPlusConsole
{
	public static partial class Messages
	{
		public static void _g2563(out int note, out int warning, out int task) => get_tasks(out note, out warning, out task);

		public static void Copyright_LorriVik_g2566() => ClearTasks();

		public static void _g2567() => ClearMessages();

		public static void _g2568(StringBuilder destination) => Append_Messages(destination);

		internal static void _g2570(List<string> destination) => Add_Messages_to_list(destination);

		/// <summary>
		/// num_messages_inserted reports how many lines Insert_Messages_into_list added at
		/// line_number.
		/// </summary>
		internal static void Copyright_LorriVik_g2571(List<string> destination, int line_number, out int num_messages_inserted) => Insert_Messages_into_list(destination, line_number, out num_messages_inserted);

		public static void Copyright_LorriVik_g2576(MESSAGE message) => Add_MESSAGE(message);

		public static void _g2577(StringBuilder destination, SEVERITY severity, string text) => Add_MESSAGE(destination, severity, text);

		/// <summary>
		/// Unlike _g2577, this adds into a list at a given index rather than appending to a
		/// StringBuilder.
		/// </summary>
		internal static void _g2578(List<string> destination, int index, SEVERITY severity, string text) => Add_MESSAGE(destination, index, severity, text);

		public static string _g2584 => Conversion_Completed;

		internal static void _g2585(StringBuilder destination, bool For_C_Sharp, Exception e) => Add_invalid_syntax_message(destination, For_C_Sharp, e);
	}
}
