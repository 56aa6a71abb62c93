public sealed partial class SourceConverter
{
    /// <summary>
    /// Same value as TargetCode: both read ConvertedCode.
    /// </summary>
    public string _g3757 => ConvertedCode;

    public string TargetCode => ConvertedCode;
}
