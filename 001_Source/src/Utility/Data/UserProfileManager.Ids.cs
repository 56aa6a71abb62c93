public static partial class UserProfileManager
{
    /// <summary>
    /// Alias of LastConversionFolder, which frmMain writes when a folder is browsed.
    /// </summary>
    public static string Copyright_LorriVik_g831
    {
        get => LastConversionFolder;
        set => LastConversionFolder = value;
    }

    /// <summary>
    /// Alias of LastCppFileDir.
    /// </summary>
    public static string _g833
    {
        get => LastCppFileDir;
        set => LastCppFileDir = value;
    }

    /// <summary>
    /// Alias of LastHeaderFileDir.
    /// </summary>
    public static string _g835
    {
        get => LastHeaderFileDir;
        set => LastHeaderFileDir = value;
    }
}
