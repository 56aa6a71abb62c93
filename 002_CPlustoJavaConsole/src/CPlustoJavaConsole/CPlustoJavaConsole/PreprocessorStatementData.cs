/*
 * Registers conversion messages about preprocessor directives, typedefs inside conditionals, and
 * calling-convention or export markers that Java lacks. Each entry pairs a ConversionItemKind key
 * with a ConversionItem that holds the message text, a Task or Note classification, and a boolean
 * flag. The method only writes into the dictionary it is given and keeps no state of its own.
 */
using System.Collections.Generic;

internal static class PreprocessorStatementData
{
	/// <summary>
	/// Dictionary.Add is used, so the dictionary must not already hold any of these kinds. A second
	/// call on the same dictionary, or another registrar adding one of the same keys, throws
	/// ArgumentException and leaves the entries added before the failing one in place.
	/// </summary>
	public static void RegisterItems(Dictionary<ConversionItemKind, ConversionItem> items)
	{
		// Among the macro and typedef entries, Tasks say something cannot be replaced, was not
		// replaced, or has no Java equivalent. Notes report a replacement, an ignored directive,
		// or a scope limit.
		items.Add(ConversionItemKind.MacroReplacedInLine, new ConversionItem("The following #define macro was replaced in-line:", TypeOfTask.Note, true));
		items.Add(ConversionItemKind.NoEquivalentToTheFollowingMacro, new ConversionItem("There is no equivalent in Java to the following macro:", TypeOfTask.Task, true));
		items.Add(ConversionItemKind.DefineMacroIgnored, new ConversionItem("The following #define macro was ignored:", TypeOfTask.Note, true));
		// This one and the two scope-limit notes pass false as the flag.
		items.Add(ConversionItemKind.DefineMacroDefinedInPreprocessorConditionalAndCannotBeReplaced, new ConversionItem("The #define macro '...' was defined in multiple preprocessor conditionals and cannot be replaced in-line:", TypeOfTask.Task, false));
		items.Add(ConversionItemKind.DefineMacroDefinedInConditionalsCanOnlyBeReplacedWithinConditionalScope, new ConversionItem("#define macros defined in preprocessor conditionals can only be replaced within the scope of the preprocessor conditional:", TypeOfTask.Note, false));
		items.Add(ConversionItemKind.ConditionalTypeDef, new ConversionItem("The following typedef is defined in a preprocessor conditional and was not replaced:", TypeOfTask.Task, true));
		items.Add(ConversionItemKind.TypedefDefinedInMultiplePreprocessorConditionalsAndCannotBeReplaced, new ConversionItem("The following typedef was defined in multiple preprocessor conditionals and cannot be replaced in-line:", TypeOfTask.Task, true));
		items.Add(ConversionItemKind.TypedefsDefinedInConditionalsCanOnlyBeReplacedWithinConditionalScope, new ConversionItem("Typedefs defined in preprocessor conditionals can only be replaced within the scope of the preprocessor conditional:", TypeOfTask.Note, false));
		items.Add(ConversionItemKind.FollowingIncludeDirectiveIgnored, new ConversionItem("The following #include directive was ignored:", TypeOfTask.Note, true));
		// The template export and import notes also pass false as the flag. Every other entry in
		// this method passes true.
		items.Add(ConversionItemKind.NoNeedToExportTemplateClasses, new ConversionItem("There is no need to export template classes in Java:", TypeOfTask.Note, false));
		items.Add(ConversionItemKind.NoNeedToImportTemplateClasses, new ConversionItem("There is no need to import template classes in Java:", TypeOfTask.Note, false));
		// The calling-convention and export-marker entries from here down are all Notes with the
		// flag set, although each says the marker is not available in Java.
		items.Add(ConversionItemKind.APIENTRYNotAvailable, new ConversionItem("APIENTRY is not available in Java:", TypeOfTask.Note, true));
		items.Add(ConversionItemKind.CDeclNotAvailable, new ConversionItem("__cdecl is not available in Java:", TypeOfTask.Note, true));
		items.Add(ConversionItemKind.CallbackNotAvailable, new ConversionItem("CALLBACK is not available in Java:", TypeOfTask.Note, true));
		items.Add(ConversionItemKind.CheckReturnNotAvailable, new ConversionItem("_Check_return_ is not available in Java:", TypeOfTask.Note, true));
		items.Add(ConversionItemKind.EXAPINotAvailable, new ConversionItem("EXAPI is not available in Java:", TypeOfTask.Note, true));
		items.Add(ConversionItemKind.EXPORTNotAvailable, new ConversionItem("EXPORT is not available in Java:", TypeOfTask.Note, true));
		items.Add(ConversionItemKind.FastcallNotAvailable, new ConversionItem("__fastcall is not available in Java:", TypeOfTask.Note, true));
		items.Add(ConversionItemKind.SaveregsNotAvailable, new ConversionItem("__saveregs is not available in Java:", TypeOfTask.Note, true));
		items.Add(ConversionItemKind.StdcallNotAvailable, new ConversionItem("__stdcall is not available in Java:", TypeOfTask.Note, true));
		items.Add(ConversionItemKind.WINAPINotAvailable, new ConversionItem("WINAPI is not available in Java:", TypeOfTask.Note, true));
	}
}
