/// <summary>
/// Exposes four remembered folder paths as static properties that read and write ConversionHistory
/// entries under fixed key names, with an empty string as the default when no value is stored. The
/// preprocessor sets the C++ folder before each file and reads it, the last conversion folder and
/// the header folder as the first places to look for included headers.
/// </summary>
public static class RecentFolders
{
    private const string prevConvDirKeyName = "last_conversion_folder";
    private const string CPlusCPlusDirKeyName = "last_cpp_file_dir";
    private const string headerDirKeyName = "last_header_file_dir";
    private const string addIncludeFolderKeyName = "last_add_include_folder";

    public static string prevConvDir
    {
        get
        {
            return ConversionHistory.GetValue(prevConvDirKeyName, "");
        }
        set
        {
            ConversionHistory.SetValue(prevConvDirKeyName, value);
        }
    }

    public static string prevCPlusCPlusDir
    {
        get
        {
            return ConversionHistory.GetValue(CPlusCPlusDirKeyName, "");
        }
        set
        {
            ConversionHistory.SetValue(CPlusCPlusDirKeyName, value);
        }
    }

    public static string prevHeaderDir
    {
        get
        {
            return ConversionHistory.GetValue(headerDirKeyName, "");
        }
        set
        {
            ConversionHistory.SetValue(headerDirKeyName, value);
        }
    }

	public static string prevAddIncludeFolder
	{
		get
		{
			return ConversionHistory.GetValue(addIncludeFolderKeyName, "");
		}
		set
		{
			ConversionHistory.SetValue(addIncludeFolderKeyName, value);
		}
	}
}
