/*
 * Gives the converter's descriptively named C++ rewriting routines short alternative entry points,
 * each passing its ref, out and plain arguments in the same order to the matching method. Because
 * ref parameters pass straight through, every edit the target makes to code, end, from,
 * declarationIx, type_name or conditional_depth reaches the caller. Out flags come back exactly as
 * the target sets them.
 */
using System.Collections.Generic;
using System.Text;

static partial class C_PLUS_PLUS
{
	internal static void Copyright_LorriVik_g541(ref string code) => Remove_Conditional_And_Embedded_References(ref code);
	internal static void _g542(ref string code, string type_name, Declaration_Types declaration_type, int dimension_count, bool is_embedded, int openIx, ref int end) => Initialize_As_Jagged_Array(ref code, type_name, declaration_type, dimension_count, is_embedded, openIx, ref end);
	internal static void _g543(ref string code, ref string type_name, string member_name, string class_name, ref int declarationIx, ref int from) => Replace_Temporary_Instance_With_Class_Name(ref code, ref type_name, member_name, class_name, ref declarationIx, ref from);
	internal static void _g544(ref string code) => Reformat_Method_Invocation(ref code);
	internal static void _g545(ref string code) => Reformat_Derived_To_Base_Conversion(ref code);
	internal static void Copyright_LorriVik_g546(ref string code) => Converts_Overloaded_Operator_Name_In_Declaration(ref code);
	/// <summary>
	/// Unlike the others, this entry converts the base class list first, through
	/// Class_Code_Info.Base_Class_References. That call splits each qualified name into namespace
	/// and class parts and yields null when the list itself is null.
	/// </summary>
	internal static void _g547(ref string code, IReadOnlyList<_g419> base_classes, bool in_library, string class_name, bool from_SetMethod) => Replace_Member_Access_To_Qualified_Name_External_Variables(ref code, Class_Code_Info.Base_Class_References(base_classes), in_library, class_name, from_SetMethod);
	internal static void _g548(ref string code, bool in_library) => Replace_Member_Access_To_Qualified_Name_Current_File(ref code, in_library);
	internal static void _g549(ref string code) => Process_Scoping_resolution_Dot_Replacement(ref code);
	/// <summary>
	/// Returns the target's bool result. is_conditional_type_def and is_func_typed_def come back
	/// through out, while conditional_depth and pending_template_text are updated in place.
	/// </summary>
	internal static bool _g552(ref string code, List<string> pending_lines, StringBuilder header_code, string trailing_comment, out bool is_conditional_type_def, out bool is_func_typed_def, ref int conditional_depth, ref string pending_template_text, List<string> java_import_lines) => Process_IsConditional_Operator_Replacements(ref code, pending_lines, header_code, trailing_comment, out is_conditional_type_def, out is_func_typed_def, ref conditional_depth, ref pending_template_text, java_import_lines);
	internal static void _g553(ref string code, bool in_library) => Finalize_Conditional_Operations(ref code, in_library);
	internal static bool _g554(ref string code) => Remove_Const(ref code);
	/// <summary>
	/// This overload also reports, through two out flags, where const stood relative to a pointer;
	/// the one-argument form above returns only the bool.
	/// </summary>
	internal static bool _g554(ref string code, out bool const_after_pointer, out bool const_before_pointer) => Remove_Const(ref code, out const_after_pointer, out const_before_pointer);
	internal static void Copyright_LorriVik_g556(ref string code) => Remove_Type_Specifiers(ref code);
	internal static void _g557(List<string> pending_lines, StringBuilder header_code, bool inside_conditional, ref int conditional_depth) => Process_Removal_Simulation(pending_lines, header_code, inside_conditional, ref conditional_depth);
	internal static void _g558(string line, bool inside_type, bool inside_function, bool inside_macro, int preceding_line_count, List<string> comment_lines, out bool is_handled, out bool is_deferred) => Process_Blank_Or_Comment_Line(line, inside_type, inside_function, inside_macro, preceding_line_count, comment_lines, out is_handled, out is_deferred);
	internal static void _g559(string line, Stack<string> file_options, out bool is_handled) => Track_Original_File_Option(line, file_options, out is_handled);
	internal static bool _g560(ref string code, List<string> lines, int line_index) => Convert_Function_Try_Block(ref code, lines, line_index);
}
