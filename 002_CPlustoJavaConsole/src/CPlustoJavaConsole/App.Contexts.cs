internal static partial class App
{
	/// <summary>
	/// Each property holds one _g273, built once from TargetLanguageName.
	/// </summary>
	internal static _g273 _g158 { get; } = _g273.ForLanguage(TargetLanguageName);
	internal static _g273 _g159 { get; } = _g273.ForLanguage(TargetLanguageName);
}
