/*
 * Groups the converter's settings into nested static classes. Most properties read or write a
 * named key through the shared _g3213, _g3214, _g3215, _g3219 and _g3220 accessors, passing a
 * literal as the second argument on reads. Many names are thin aliases over other properties, so a
 * single key such as expand_function_macros_inline is reachable from CppInput, _g780,
 * OfflineProperties and Options_Renamed. Changing a key string or its literal therefore affects
 * every alias at once. No value is cached in these classes: each get calls the accessor again.
 */
using System;

internal static partial class Options
{
	/// <summary>
	/// Marker prefixes that are exposed again through _g295's _g310, _g312 and _g314 and through
	/// Comments.TaskPrefix.
	/// </summary>
	public const string NOTE_MARKER = "C++ TO JAVA CONVERTER NOTE: ";
	public const string WARNING_MARKER = "C++ TO JAVA CONVERTER WARNING: ";
	public const string TASK_MARKER = "C++ TO JAVA CONVERTER TASK: ";

	/// <summary>
	/// True when every character is a letter, a digit, '_' or '$'; char.IsLetterOrDigit also
	/// accepts non-ASCII letters. An empty string passes, so callers that need a non-empty name
	/// must check the length themselves, as Common.IsValidRenamingTag does.
	/// </summary>
	private static bool IsIdentifierText(string text)
	{
		foreach (char character in text)
		{
			if (!char.IsLetterOrDigit(character) && character != '_' && character != '$')
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Renaming settings for name conflicts; its tag check is also reused by
	/// KeywordRenaming.IsValidRenamingTag.
	/// </summary>
	internal static class Common
	{
		/// <summary>
		/// The read passes "_Renamed" as its second argument. The setter stores whatever it
		/// receives, so check a new value with IsValidRenamingTag before assigning it.
		/// </summary>
		public static string ConflictRenamingTag
		{
			get => Copyright_LorriVik_g3191._g3213("conflict_renaming_tag", "_Renamed");
			set => Copyright_LorriVik_g3191._g3219("conflict_renaming_tag", value);
		}

		/// <summary>
		/// Decides placement: true appends the tag, false prepends it. Both TypeConversionModified
		/// and _g295's renaming method read this property.
		/// </summary>
		public static bool UseSuffixForConflictRenaming
		{
			get => Copyright_LorriVik_g3191._g3214("use_suffix_for_conflict_renaming", true);
			set => Copyright_LorriVik_g3191._g3220("use_suffix_for_conflict_renaming", value);
		}

		/// <summary>
		/// Stored under copy_non_code_files through _g295._g308, so Output.CopyOtherFiles reads the
		/// same key.
		/// </summary>
		public static bool CopyNonCodeFilesInFolderConversions
		{
			get => _g295._g308;
			set => _g295._g308 = value;
		}

		/// <summary>
		/// Requires at least one character, all of them identifier characters. "_Renamed" passes,
		/// while "" and "-x" fail.
		/// </summary>
		public static bool IsValidRenamingTag(string tag)
		{
			return tag.Length > 0 && IsIdentifierText(tag);
		}
	}

	internal static partial class _g295
	{
		public static bool _g308
		{
			get => Copyright_LorriVik_g3191._g3214("copy_non_code_files", false);
			set => Copyright_LorriVik_g3191._g3220("copy_non_code_files", value);
		}

		/// <summary>
		/// _g310, _g312 and _g314 return the marker constants above unchanged.
		/// </summary>
		public static string _g310 => NOTE_MARKER;
		public static string _g312 => WARNING_MARKER;
		public static string _g314 => TASK_MARKER;
		public static string Copyright_LorriVik_g316 => Copyright_LorriVik_g3191._g3213("defined_symbols", "");
		public static string _g318 => Copyright_LorriVik_g3191._g3213("undefined_symbols", "");
		public static int _g320 => Copyright_LorriVik_g3191._g3215("indent_size", 4);

		/// <summary>
		/// Uses newName when it is non-empty, otherwise name. Without a conflict that value is
		/// returned as is; with one, the conflict tag is added as suffix or prefix. With "_Renamed"
		/// as suffix, ("Foo", "", true) gives "Foo_Renamed" and ("Foo", "Bar", false) gives "Bar".
		/// </summary>
		public static string Copyright_LorriVik_g331(string name, string newName, bool hasConflict)
		{
			string convertedName = newName.Length > 0 ? newName : name;
			if (!hasConflict)
			{
				return convertedName;
			}
			return Common.UseSuffixForConflictRenaming ? convertedName + Common.ConflictRenamingTag : Common.ConflictRenamingTag + convertedName;
		}
	}

	/// <summary>
	/// Keyword renaming uses its own tag and placement keys, separate from the conflict renaming
	/// keys in Common.
	/// </summary>
	internal static class KeywordRenaming
	{
		public static string KeywordRenamingTag
		{
			get => Copyright_LorriVik_g3191._g3213("keyword_renaming_tag", "_Keyword");
			set => Copyright_LorriVik_g3191._g3219("keyword_renaming_tag", value);
		}

		public static bool UseSuffixForKeywordRenaming
		{
			get => Copyright_LorriVik_g3191._g3214("use_suffix_for_keyword_renaming", true);
			set => Copyright_LorriVik_g3191._g3220("use_suffix_for_keyword_renaming", value);
		}

		/// <summary>
		/// A non-empty tag that equals the conflict tag (ordinal, case-sensitive) is rejected and
		/// reported through isMatchingTag, so the caller can tell a clash from malformed text. Any
		/// other tag gets Common's identifier check. With "_Renamed" as the conflict tag, tag
		/// "_Renamed" gives isMatchingTag true and a result of false. An empty tag gives false for
		/// both.
		/// </summary>
		public static bool IsValidRenamingTag(string tag, string conflictRenamingTag, out bool isMatchingTag)
		{
			isMatchingTag = tag.Length > 0 && string.Equals(tag, conflictRenamingTag, StringComparison.Ordinal);
			return !isMatchingTag && Common.IsValidRenamingTag(tag);
		}
	}

	internal static class JavaOutput
	{
		public static bool ConvertUnsignedTypesToBitMaskedSignedTypes
		{
			get => Copyright_LorriVik_g3191._g3214("unsigned_to_bit_masked_signed", false);
			set => Copyright_LorriVik_g3191._g3220("unsigned_to_bit_masked_signed", value);
		}

		public static bool IncreaseUnsignedTypesToNextSignedTypeSize
		{
			get => Copyright_LorriVik_g3191._g3214("unsigned_to_larger_signed", false);
			set => Copyright_LorriVik_g3191._g3220("unsigned_to_larger_signed", value);
		}

		public static bool GenericTypeInference
		{
			get => Copyright_LorriVik_g3191._g3214("generic_type_inference", false);
			set => Copyright_LorriVik_g3191._g3220("generic_type_inference", value);
		}

		/// <summary>
		/// Proxies _g2398 below, so both names read and write the
		/// method_overloads_for_optional_parameters key.
		/// </summary>
		public static bool MethodOverloadsForOptionalParameters
		{
			get => Copyright_LorriVik_g2396._g2398;
			set => Copyright_LorriVik_g2396._g2398 = value;
		}

		public static bool ConvertToTextBlocks
		{
			get => Copyright_LorriVik_g3191._g3214("convert_to_text_blocks", false);
			set => Copyright_LorriVik_g3191._g3220("convert_to_text_blocks", value);
		}
	}

	/// <summary>
	/// Package and helper-class settings; only _g2398 has a setter, and the rest are read-only.
	/// </summary>
	internal static class Copyright_LorriVik_g2396
	{
		public static bool _g2398
		{
			get => Copyright_LorriVik_g3191._g3214("method_overloads_for_optional_parameters", true);
			set => Copyright_LorriVik_g3191._g3220("method_overloads_for_optional_parameters", value);
		}

		public static bool _g2404 => Copyright_LorriVik_g3191._g3214("omit_helper_classes", false);
		public static bool _g2410 => Copyright_LorriVik_g3191._g3214("note_packages_for_separate_files", true);
		public static bool _g2412 => Copyright_LorriVik_g3191._g3214("package_folders", true);
		public static bool _g2414 => Copyright_LorriVik_g3191._g3214("namespaces_to_packages", true);
		/// <summary>
		/// The package name string, read with "" passed; PackageName.ImportPackageName reads it
		/// again.
		/// </summary>
		public static string Copyright_LorriVik_g2416 => Copyright_LorriVik_g3191._g3213("package_name", "");
	}

	/// <summary>
	/// Its one property proxies _g3780._g3782 and shares that key.
	/// </summary>
	internal static class Library
	{
		public static bool ConvertOptionalWithPrimitiveTypeArgsToWrapperTypes
		{
			get => _g3780._g3782;
			set => _g3780._g3782 = value;
		}
	}

	internal static class _g3780
	{
		public static bool _g3782
		{
			get => Copyright_LorriVik_g3191._g3214("optional_with_primitive_type_args_to_wrapper_types", false);
			set => Copyright_LorriVik_g3191._g3220("optional_with_primitive_type_args_to_wrapper_types", value);
		}
	}

	/// <summary>
	/// C++ input settings. The first five properties proxy _g780 members, and the last four read
	/// their own keys directly.
	/// </summary>
	internal static class CppInput
	{
		public static bool ExpandFunctionMacrosInline
		{
			get => _g780._g802;
			set => _g780._g802 = value;
		}

		public static bool IncludeCommentedOriginalDefineMacro
		{
			get => _g780._g800;
			set => _g780._g800 = value;
		}

		public static bool DetectCopyAssignmentOrConstruction
		{
			get => _g780._g798;
			set => _g780._g798 = value;
		}

		public static bool TrueFalseMacrosToBoolLiterals
		{
			get => _g780._g784;
			set => _g780._g784 = value;
		}

		public static bool ConvertBOOLtoBool
		{
			get => _g780.Copyright_LorriVik_g786;
			set => _g780.Copyright_LorriVik_g786 = value;
		}

		public static bool ConvertCharPointersToStrings
		{
			get => Copyright_LorriVik_g3191._g3214("convert_char_pointers_to_strings", true);
			set => Copyright_LorriVik_g3191._g3220("convert_char_pointers_to_strings", value);
		}

		public static bool ConvertCharArraysToStrings
		{
			get => Copyright_LorriVik_g3191._g3214("convert_char_arrays_to_strings", true);
			set => Copyright_LorriVik_g3191._g3220("convert_char_arrays_to_strings", value);
		}

		public static bool AssumeUsingNamespaceStdForSnippets
		{
			get => Copyright_LorriVik_g3191._g3214("assume_using_namespace_std_for_snippets", true);
			set => Copyright_LorriVik_g3191._g3220("assume_using_namespace_std_for_snippets", value);
		}

		/// <summary>
		/// Stored as one string with ';' separators; _g780._g812 splits it into the extension array
		/// used by Conversion and Current.
		/// </summary>
		public static string FileExtensionStringTag
		{
			get => Copyright_LorriVik_g3191._g3213("cpp_file_extensions", ".cpp;.cc;.cxx;.c;.h;.hpp;.hh;.hxx");
			set => Copyright_LorriVik_g3191._g3219("cpp_file_extensions", value);
		}
	}

	/// <summary>
	/// Backing keys for C++ input. The settable members sit behind CppInput, and several read-only
	/// ones sit behind Conversion.
	/// </summary>
	internal static class _g780
	{
		public static bool _g782 => Copyright_LorriVik_g3191._g3214("convert_enum_blocks", true);

		public static bool _g784
		{
			get => Copyright_LorriVik_g3191._g3214("true_false_macros_to_bool_literals", false);
			set => Copyright_LorriVik_g3191._g3220("true_false_macros_to_bool_literals", value);
		}

		public static bool Copyright_LorriVik_g786
		{
			get => Copyright_LorriVik_g3191._g3214("convert_bool_typedef_to_boolean", true);
			set => Copyright_LorriVik_g3191._g3220("convert_bool_typedef_to_boolean", value);
		}

		public static bool Copyright_LorriVik_g796 => Copyright_LorriVik_g3191._g3214("mark_original_files", false);

		public static bool _g798
		{
			get => Copyright_LorriVik_g3191._g3214("detect_copy_assignment_or_construction", true);
			set => Copyright_LorriVik_g3191._g3220("detect_copy_assignment_or_construction", value);
		}

		public static bool _g800
		{
			get => Copyright_LorriVik_g3191._g3214("include_commented_original_define_macro", true);
			set => Copyright_LorriVik_g3191._g3220("include_commented_original_define_macro", value);
		}

		/// <summary>
		/// Read by CppInput.ExpandFunctionMacrosInline, OfflineProperties.Preprocessing and
		/// Options_Renamed.PutDefineMacrosInFilesTheyAreUsedIn, so changing this key affects all
		/// three.
		/// </summary>
		public static bool _g802
		{
			get => Copyright_LorriVik_g3191._g3214("expand_function_macros_inline", true);
			set => Copyright_LorriVik_g3191._g3220("expand_function_macros_inline", value);
		}

		public static bool _g804 => Copyright_LorriVik_g3191._g3214("keep_unfound_includes", false);
		public static bool Copyright_LorriVik_g806 => Copyright_LorriVik_g3191._g3214("include_project_headers", false);
		public static bool _g808 => Copyright_LorriVik_g3191._g3214("quoted_includes_only", false);
		/// <summary>
		/// Splits on both ';' and ' ' and drops empty entries, so ".cpp; .h;;" gives [".cpp", ".h"]
		/// and an empty setting gives an empty array. The array is rebuilt on every read.
		/// </summary>
		public static string[] _g812 => CppInput.FileExtensionStringTag.Split(new char[] { ';', ' ' }, StringSplitOptions.RemoveEmptyEntries);
	}

	internal static partial class Conversion
	{
		/// <summary>
		/// Read-only aliases over _g780; Current.SourceExtensions reads SourceExtensions again.
		/// </summary>
		public static string[] SourceExtensions => _g780._g812;
		public static bool IncludeProjectHeaders => _g780.Copyright_LorriVik_g806;
		public static bool QuotedIncludesOnly => _g780._g808;
		public static bool KeepUnfoundIncludes => _g780._g804;
		public static bool MarkOriginalFiles => _g780.Copyright_LorriVik_g796;
	}

	internal static class Copyright_LorriVik_g981
	{
		public static bool _g987 => Copyright_LorriVik_g3191._g3214("type_start_on_trailing_brace", true);
	}

	internal static partial class Current
	{
		/// <summary>
		/// Aliases under other names, and several share a key. ConvertCopyConstructors and
		/// PreserveValueSemantics both read DetectCopyAssignmentOrConstruction. CharPointerAsArray
		/// reads the char-array key, while CharPointerAsPrefixedArray reads the char-pointer key.
		/// </summary>
		public static bool AssumeStdNamespace => CppInput.AssumeUsingNamespaceStdForSnippets;
		public static bool CharPointerAsArray => CppInput.ConvertCharArraysToStrings;
		public static bool CharPointerAsPrefixedArray => CppInput.ConvertCharPointersToStrings;
		public static bool ConvertCharArraysToStrings => CppInput.ConvertCharArraysToStrings;
		public static bool ConvertCopyConstructors => CppInput.DetectCopyAssignmentOrConstruction;
		public static bool PreserveValueSemantics => CppInput.DetectCopyAssignmentOrConstruction;
		/// <summary>
		/// DebugMode is the only property in this part of Current that reads its key directly
		/// rather than through another property.
		/// </summary>
		public static bool DebugMode => Copyright_LorriVik_g3191._g3214("debug_mode", false);
		public static bool IncludeOriginalFileNames => Conversion.MarkOriginalFiles;
		public static bool JavaObjectPointers => Library.ConvertOptionalWithPrimitiveTypeArgsToWrapperTypes;
		public static bool MaskUnsignedValues => JavaOutput.ConvertUnsignedTypesToBitMaskedSignedTypes;
		public static bool UpcastUnsignedValues => JavaOutput.IncreaseUnsignedTypesToNextSignedTypeSize;
		public static bool UseDiamondOperator => JavaOutput.GenericTypeInference;
		public static string[] SourceExtensions => Conversion.SourceExtensions;
	}

	internal static class Comments
	{
		public static string TaskPrefix => TASK_MARKER;
	}

	internal static class Language
	{
		public static bool UseTextBlocks => JavaOutput.ConvertToTextBlocks;
	}

	internal static class Instance
	{
		public static bool AddJavaFunctionalInterfaceAnnotations => Copyright_LorriVik_g3191._g3214("add_functional_interface_annotations", true);
		public static bool copyrightRemovalForAutoTimeStamps => Copyright_LorriVik_g3191._g3214("copyright_removal_for_auto_time_stamps", false);
		public static bool copyrightRemovalWarnIfNotFound => Copyright_LorriVik_g3191._g3214("copyright_removal_warn_if_not_found", false);
	}

	/// <summary>
	/// Same two char keys as CppInput, under singular names.
	/// </summary>
	internal static class TypeConversion
	{
		public static bool ConvertCharArraysToString => CppInput.ConvertCharArraysToStrings;
		public static bool ConvertCharPointersToString => CppInput.ConvertCharPointersToStrings;
	}

	internal static class PackageName
	{
		public static string ImportPackageName => Copyright_LorriVik_g2396.Copyright_LorriVik_g2416;
	}

	internal static partial class Output
	{
		/// <summary>
		/// Same key as Common.CopyNonCodeFilesInFolderConversions and _g295._g308.
		/// </summary>
		public static bool CopyOtherFiles => Common.CopyNonCodeFilesInFolderConversions;
	}
}
