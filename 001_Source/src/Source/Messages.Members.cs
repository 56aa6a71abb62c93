using System.Windows.Forms;

static partial class Messages
{
	/// <summary>
	/// Same target as _g3548: forwards to ShowMessage.
	/// </summary>
	public static void Show(string message) => ShowMessage(message);

	public static void Show(Form frmThisForm, string message) => ShowMessage(frmThisForm, message);

	public static void ShowErrorMessage(string errorMessage) => ShowError(errorMessage);

	/// <summary>
	/// The overload with a form passes it through as the owner.
	/// </summary>
	public static void ShowErrorMessage(Form frmThisForm, string errorMessage) => ShowError(frmThisForm, errorMessage);

	/// <summary>
	/// Does nothing when the converted pane is empty, which keeps the clipboard as it was and
	/// avoids Clipboard.SetText, which rejects empty text.
	/// </summary>
	public static void CopyTargetToClipboard()
	{
		if (Common.MainForm.target_code.Length > 0)
		{
			Clipboard.SetText(Common.MainForm.target_code);
		}
	}
}
