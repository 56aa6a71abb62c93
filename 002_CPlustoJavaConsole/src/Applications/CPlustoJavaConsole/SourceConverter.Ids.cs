global using _g3752 = SourceConverter;
global using ConversionHandler = SourceConverter;

public sealed partial class SourceConverter
{
    public string _g3757 => ConvertedCode;

    public string TargetCode => ConvertedCode;
}
