/*
 * Short aliases for App members, each reading or calling its target on every use, so an alias
 * never differs from its target. The one settable alias reads and writes CancelRequested directly.
 * _g134 and _g135 expose the read-only views of the two interrupted-statement lists. _g133, _g137
 * and _g138 forward to adding a statement, ending a conversion and resetting state.
 */
using System.Collections.Generic;

internal static partial class App
{
	internal static bool _g88 => IsInstantVBConverter;
	internal static bool _g89 => IsInstantCSharpConverter;
	internal static bool _g90 => IsCSharpToCPlusConverter;
	internal static bool Copyright_LorriVik_g91 => IsCSharpToJavaConverter;
	internal static bool _g92 => IsJavaToCPlusConverter;
	internal static bool _g93 => IsCPlusToCSharpConverter;
	internal static bool _g94 => IsCPlusToJavaConverter;
	internal static bool _g95 => IsCPlusToPythonConverter;
	internal static bool Copyright_LorriVik_g96 => IsJavaToCSharpConverter;
	internal static bool _g98 => IsCSharpToPythonConverter;
	internal static bool _g99 => ConvertFromVB;
	internal static bool _g100 => ConvertFromCPlus;
	internal static bool Copyright_LorriVik_g101 => ConvertFromJava;
	internal static bool _g102 => ConvertFromCSharp;
	internal static bool _g103 => ConvertingToVB;
	internal static bool _g104 => ConvertingToCPlus;
	internal static bool _g105 => ConvertingToJava;
	internal static bool Copyright_LorriVik_g106 => ConvertingToCSharp;
	internal static bool _g107 => ConvertingToPython;
	internal static bool _g108 => VBCodeInvolved;
	internal static bool _g109 => CPlusCodeInvolved;
	internal static bool _g110 => JavaCodeInvolved;
	internal static bool Copyright_LorriVik_g111 => CSharpCodeInvolved;
	internal static bool Copyright_LorriVik_g131 { get => CancelRequested; set => CancelRequested = value; }
	internal static void _g133(string statement, string fileName) => AddInterruptedStatement(statement, fileName);
	internal static IReadOnlyList<string> _g134 => InterruptedStatements;
	internal static IReadOnlyList<string> _g135 => InterruptedStatementFiles;
	/// <summary>
	/// _g137 reports and clears cancellation. _g138 also clears the statement lists and progress.
	/// </summary>
	internal static void _g137(out bool wasCancelled) => EndConversion(out wasCancelled);
	internal static void _g138() => ResetConversionState();
	internal static string _g163 => TargetExtension;
}
