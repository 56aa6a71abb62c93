public sealed partial class SourceConverter
{
    public string TargetCode => ConvertedCode;
}
