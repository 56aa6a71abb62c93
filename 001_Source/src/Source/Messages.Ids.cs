/*
 * Aliases on Messages that forward to the message, yes/no question, balloon tip and debug-log
 * display methods; the two _g3548 overloads differ only in the owner form.
 */
using System.Windows.Forms;

static partial class Messages
{
	public static void _g3548(string message) => ShowMessage(message);

	public static void _g3548(Form frmThisForm, string message) => ShowMessage(frmThisForm, message);

	public static bool _g3549(Form frmThisForm, string message, bool defaultAnswer) => AskYesNo(frmThisForm, message, defaultAnswer);

	public static void _g3552(string balloonTipMessage) => ShowBalloonTip(balloonTipMessage);

	public static void _g3553() => ShowDebugLog();
}
