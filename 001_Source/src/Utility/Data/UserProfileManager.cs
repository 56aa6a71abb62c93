public static partial class UserProfileManager
{
    //This class stores data in user profiles.


    // last directory types

    private const string LastConversionFolderKey = "last_conversion_folder";
    /// <summary>
    /// Reads back as an empty string, not null, until a folder has been stored, so callers should
    /// treat "" as having no previous folder.
    /// </summary>
    public static string LastConversionFolder // Last Conversion Folder
    {
        get
        {
            return ProfileSettings.GetString(LastConversionFolderKey, "");
        }
        set
        {
            ProfileSettings.SetString(LastConversionFolderKey, value);
        }
    } // End Property LastConversionFolder


    /// <summary>
    /// The key text is the name the value is stored under, so renaming it leaves earlier saved
    /// directories unread.
    /// </summary>
    private const string LastCppFileDirKey = "last_cpp_file_dir";
    public static string LastCppFileDir // Last C++ File Dir
    {
        get
        {
            return ProfileSettings.GetString(LastCppFileDirKey, "");
        }
        set
        {
            ProfileSettings.SetString(LastCppFileDirKey, value);
        }
    } // End Property LastCppFileDir


    private const string LastHeaderFileDirKey = "last_header_file_dir";
    public static string LastHeaderFileDir // Last header file Dir
    {
        get
        {
            return ProfileSettings.GetString(LastHeaderFileDirKey, "");
        }
        set
        {
            ProfileSettings.SetString(LastHeaderFileDirKey, value);
        }
    } // End Property LastHeaderFileDir


    /// <summary>
    /// Each key must stay distinct, or two properties would share one stored value.
    /// </summary>
    private const string LastAddIncludeFolderKey = "last_add_include_folder";
    public static string LastAddIncludeFolder // Last Add Include Folder
    {
        get
        {
            return ProfileSettings.GetString(LastAddIncludeFolderKey, "");
        }
        set
        {
            ProfileSettings.SetString(LastAddIncludeFolderKey, value);
        }
    } // End Property LastAddIncludeFolder

} // End Class UserProfileManager
