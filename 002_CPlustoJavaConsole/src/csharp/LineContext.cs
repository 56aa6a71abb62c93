/// <summary>
/// Reset sets ConversionState's CurrentLine and OriginalLine to empty strings.
/// </summary>
internal static class LineContext
{
    public static void Reset()
    {
        ConversionState.CurrentLine = "";
        ConversionState.OriginalLine = "";
    }
}
