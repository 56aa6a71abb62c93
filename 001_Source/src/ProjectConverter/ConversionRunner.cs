/*
 * Runs a source-to-target conversion on a background task while keeping the Windows Forms message
 * loop pumping, then places the result in the main form. Both entry points return at once if a
 * conversion is already running. Otherwise they preprocess the source and pass a handler to
 * RunConversion, either directly or through ConversionEngine. RunConversion sets the shared
 * IsConverting flag and always clears it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

internal static partial class ConversionRunner
{
	public static void RunConversion(ConversionHandler handler)
	{
		Globals.IsConverting = true;
		try
		{
			Task conversionTask = new Task(handler.Convert);
			conversionTask.Start();
			// Polls every 10 ms and calls DoEvents so the UI stays responsive, but DoEvents can
			// re-enter event handlers, which is why the callers check IsConverting before
			// starting.
			while (!conversionTask.IsCompleted)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			// The task has already completed here, so this does not block; it rethrows any
			// exception from Convert on the calling thread.
			conversionTask.GetAwaiter().GetResult();
		}
		finally { Globals.IsConverting = false; }
	}

	public static void ConvertSample(bool showResult, Sample sample)
	{
		if (Globals.IsConverting)
			return;

		String source, target;
		Samples.GetSourceAndTarget(sample, out source, out target);

		ConversionState.Reset();
		ConversionOptions.IsSampleConversion = true;
		try
		{
			bool importsFound;
			source = SourcePreprocessor.Preprocess(source, "", "", out importsFound);
			// Preprocessing can set the abort flag, and in that case the sample is not converted.
			if (App.IsAborted)
				return;

			ConversionHandler handler = new ConversionHandler(source, true, "", "", importsFound);
			RunConversion(handler);

			String target_code = handler.TargetCode;
			if (showResult)
			{
				Globals.MainForm.source_code = source;
				Globals.MainForm.targetTextboxCopyAndPaste(target_code);
			}
		}
		finally { ConversionOptions.IsSampleConversion = false; }
	}

	public static void Convert(String source, String fileName, String sourceFolder, Boolean showMessages)
	{
		if (Globals.IsConverting)
			return;

		if (source.Trim().Length == 0)
		{
			if (showMessages)
			{
				Messages.ShowErrorMessage("Enter some " + App.SourceLanguageName + " code to convert.");
				Globals.MainForm.ClearTargetTextbox();
			}
			return;
		}

		// Text-change handling stays off while the target box is filled and is switched back on in
		// the finally block, even after an early return.
		Globals.MainForm.IsTextChangedOn = false;
		try
		{
			bool importsFound;
			source = SourcePreprocessor.Preprocess(source, fileName, sourceFolder, out importsFound);
			if (App.IsAborted)
				return;

			String outputTarget, errorMessage;
			Boolean opaqueTypesFound;
			ConversionEngine.Convert(source, fileName, sourceFolder, (ConversionEngine.HandlerRunner)RunConversion, importsFound, out outputTarget, 
				out errorMessage, out opaqueTypesFound);
			if (opaqueTypesFound)
				Globals.MainForm.ShowWarningLabel();
			if (errorMessage.Length > 0 && showMessages)
				Messages.ShowErrorMessage(Globals.MainForm, errorMessage);

			if (outputTarget.Length > 0)
				Globals.MainForm.targetTextboxCopyAndPaste(outputTarget);
			else
				Globals.MainForm.target_code = "";

			if (ConversionOptions.AutoCopyTarget)
				Messages.CopyTargetToClipboard();
		}
		finally { Globals.MainForm.IsTextChangedOn = true; }
	}
}
