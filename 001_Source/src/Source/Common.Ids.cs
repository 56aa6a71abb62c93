/*
 * Aliases on Common for the main form, the wait cursor and its restore, the converting flag and
 * the open-file dialog; each forwards directly, so both names share one state.
 */
using System.Windows.Forms;

static partial class Common
{
	public static frmMain _g3530 => MainForm;

	public static void _g3533() => ShowWaitCursor();

	public static void _g3534() => RestoreCursor();

	public static bool _g3539
	{
		// Reads the same IsConvertingCode flag as IsConverting.
		get => IsConvertingCode;
		set => IsConvertingCode = value;
	}

	public static string _g3544(string title, string filter, string defaultFileExtension, string initialDirectory, string defaultFileName, Form frmThisForm) => GetOpenFileName(title, filter, defaultFileExtension, initialDirectory, defaultFileName, frmThisForm);
}
