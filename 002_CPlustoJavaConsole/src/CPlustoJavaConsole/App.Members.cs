/*
 * Holds App-wide configuration and run state for the converter. The source and target language
 * names are fixed as "C++" and "Java", and every language flag is computed from them on each read.
 * So only flags tied to C++ as source or Java as target are true, and AllowGlobalVariables is
 * false. One volatile CancelRequested field backs every cancellation alias. timerTick records
 * progress and reports it, ResetConversionState clears it together with the statement lists, and
 * EndConversion reads it and then clears it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

internal static partial class App
{
	/// <summary>
	/// Parallel lists where the same index pairs a statement with its file. AddInterruptedStatement
	/// always appends to both, so their counts match.
	/// </summary>
	private static readonly List<string> interruptedStatements = new List<string>();
	private static readonly List<string> interruptedStatementFiles = new List<string>();

	/// <summary>
	/// Every name, extension and flag below is derived from these two strings.
	/// </summary>
	internal static string SourceLanguageName => "C++";
	internal static string TargetLanguageName => "Java";
	internal static string TargetLanguage => TargetLanguageName;
	internal static string ProductName => SourceLanguageName + " to " + TargetLanguageName + " Converter";
	/// <summary>
	/// "Java" lowercased gives ".java", which FileExtension and codeFileExt repeat.
	/// </summary>
	internal static string TargetExtension => "." + TargetLanguageName.ToLower();
	internal static string FileExtension => TargetExtension;
	internal static string codeFileExt => TargetExtension;
	/// <summary>
	/// Placed next to the application base directory, as "C++ to Java Converter Help.html".
	/// </summary>
	internal static string HelpFilePath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ProductName + " Help.html");

	internal static bool ConvertFromVB => SourceLanguageName == "VB";
	internal static bool ConvertFromCPlus => SourceLanguageName == "C++";
	internal static bool ConvertFromJava => SourceLanguageName == "Java";
	internal static bool ConvertFromCSharp => SourceLanguageName == "C#";
	internal static bool FromCPlusPlus => ConvertFromCPlus;
	internal static bool IsCPlusPlusInput => ConvertFromCPlus;
	internal static bool FromCSharp => ConvertFromCSharp;
	internal static bool IsJavaInput => ConvertFromJava;
	/// <summary>
	/// Only a VB source counts as case-insensitive, so this is false here.
	/// </summary>
	internal static bool IsCaseInsensitive => ConvertFromVB;
	internal static bool UsesDoubleColonQualifier => ConvertFromCPlus;

	internal static bool ConvertingToVB => TargetLanguageName == "VB";
	internal static bool ConvertingToCPlus => TargetLanguageName == "C++";
	internal static bool ConvertingToJava => TargetLanguageName == "Java";
	internal static bool ConvertingToCSharp => TargetLanguageName == "C#";
	internal static bool ConvertingToPython => TargetLanguageName == "Python";
	internal static bool CreateKotlinCode => TargetLanguageName == "Kotlin";
	internal static bool CreateSwiftCode => TargetLanguageName == "Swift";
	internal static bool CreateCPlusCode => ConvertingToCPlus;
	internal static bool CreateJavaCode => ConvertingToJava;
	internal static bool CreateCSharpCode => ConvertingToCSharp;
	internal static bool CreatePythonCode => ConvertingToPython;
	internal static bool TargetIsCpp => ConvertingToCPlus;
	internal static bool TargetIsJava => ConvertingToJava;
	internal static bool TargetIsCSharp => ConvertingToCSharp;
	internal static bool TargetIsPython => ConvertingToPython;
	internal static bool IsJavaTarget => ConvertingToJava;
	internal static bool IsJava => ConvertingToJava;
	internal static bool IsCSharp => ConvertingToCSharp;
	internal static bool IsPython => ConvertingToPython;
	/// <summary>
	/// Global variables are allowed only for Python or C++ targets, so this is false for Java.
	/// </summary>
	internal static bool AllowGlobalVariables => ConvertingToPython || ConvertingToCPlus;

	internal static bool VBCodeInvolved => ConvertFromVB || ConvertingToVB;
	internal static bool CPlusCodeInvolved => ConvertFromCPlus || ConvertingToCPlus;
	internal static bool JavaCodeInvolved => ConvertFromJava || ConvertingToJava;
	internal static bool CSharpCodeInvolved => ConvertFromCSharp || ConvertingToCSharp;

	/// <summary>
	/// Each pair flag is true only when both sides match. With these names, only the C++-to-Java
	/// pair and its From_C_Plus_To_Java alias are true.
	/// </summary>
	internal static bool IsInstantVBConverter => ConvertFromCSharp && ConvertingToVB;
	internal static bool IsInstantCSharpConverter => ConvertFromVB && ConvertingToCSharp;
	internal static bool IsCSharpToCPlusConverter => ConvertFromCSharp && ConvertingToCPlus;
	internal static bool IsCSharpToJavaConverter => ConvertFromCSharp && ConvertingToJava;
	internal static bool IsCSharpToPythonConverter => ConvertFromCSharp && ConvertingToPython;
	internal static bool IsJavaToCPlusConverter => ConvertFromJava && ConvertingToCPlus;
	internal static bool IsJavaToCSharpConverter => ConvertFromJava && ConvertingToCSharp;
	internal static bool IsJavaToPythonConverter => ConvertFromJava && ConvertingToPython;
	internal static bool IsCPlusToCSharpConverter => ConvertFromCPlus && ConvertingToCSharp;
	internal static bool IsCPlusToJavaConverter => ConvertFromCPlus && ConvertingToJava;
	internal static bool IsCPlusToPythonConverter => ConvertFromCPlus && ConvertingToPython;
	internal static bool From_C_Plus_To_CS => IsCPlusToCSharpConverter;
	internal static bool From_C_Plus_To_Java => IsCPlusToJavaConverter;
	internal static bool From_C_Plus_To_Python => IsCPlusToPythonConverter;

	/// <summary>
	/// volatile, so a value set on another thread is seen by loops that poll it. Every alias below
	/// reads this one field.
	/// </summary>
	internal static volatile bool CancelRequested;
	internal static bool Abort => CancelRequested;
	internal static bool CancelConversion => CancelRequested;
	internal static bool Cancelled => CancelRequested;
	internal static bool IsAborted => CancelRequested;
	internal static bool IsCancellationRequested => CancelRequested;
	internal static bool IsCancelled => CancelRequested;
	internal static bool Stop_Called => CancelRequested;
	internal static bool Exiting => CancelRequested;
	internal static bool PreliminaryStopWork => CancelRequested;
	internal static bool WasProgressStopped => CancelRequested;
	internal static bool cancelPorting => CancelRequested;
	internal static bool stopProcess => CancelRequested;

	/// <summary>
	/// Independent auto-properties: nothing here keeps more than one mode from being true at once.
	/// </summary>
	internal static bool FolderMode { get; set; }
	internal static bool ProjectMode { get; set; }
	internal static bool SingleFileMode { get; set; }
	internal static bool FileListMode { get; set; }

	internal static bool MaximumHighlightTimeExceeded { get; set; }
	internal static bool Exception_Is_To_Be_Thrown { get; set; }
	internal static bool PreserveMemberNames { get; set; }
	internal static bool SkipNestedOperatorConversion { get; set; }
	internal static bool UseImmutableStringTransformation { get; set; }
	internal static bool UseImmutableIntLongTransformation { get; set; }
	internal static bool UseImmutableFloatTransformation { get; set; }
	internal static string HelperClassPackageName { get; set; } = "";
	internal static string DebugLogText => DebugLog.Text;
	/// <summary>
	/// Private setters: only timerTick and ResetConversionState change these values.
	/// </summary>
	internal static int ProgressLineIndex { get; private set; }
	internal static int ProgressOutputLength { get; private set; }

	internal static IReadOnlyList<string> InterruptedStatements => interruptedStatements;
	internal static IReadOnlyList<string> InterruptedStatementFiles => interruptedStatementFiles;

	internal static void AddInterruptedStatement(string statement, string fileName)
	{
		interruptedStatements.Add(statement);
		// A null file name is stored as "", so the two lists stay aligned.
		interruptedStatementFiles.Add(fileName ?? "");
	}

	/// <summary>
	/// Clears cancellation, both lists and progress. Mode flags and other settings are left as they
	/// are.
	/// </summary>
	internal static void ResetConversionState()
	{
		CancelRequested = false;
		interruptedStatements.Clear();
		interruptedStatementFiles.Clear();
		ProgressLineIndex = 0;
		ProgressOutputLength = 0;
	}

	internal static void EndConversion(out bool wasCancelled)
	{
		// Read first and then cleared, so the caller learns of a cancel and the next run starts
		// uncancelled.
		wasCancelled = CancelRequested;
		CancelRequested = false;
	}

	internal static bool timerTick(int lineIndex, StringBuilder output)
	{
		ProgressLineIndex = lineIndex;
		ProgressOutputLength = output.Length;
		return CancelRequested;
	}
}
