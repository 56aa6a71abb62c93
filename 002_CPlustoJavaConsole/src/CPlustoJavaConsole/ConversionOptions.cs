/// <summary>
/// Holds two static flags and derives the license file name: ProductName lowercased, '+' written as
/// 'plus', spaces as hyphens.
/// </summary>
internal static class ConversionOptions
{
	internal static bool IsSampleConversion { get; set; }
	internal static bool AutoCopyTarget { get; set; }

	internal static string LicenseFileName()
	{
		return App.ProductName.ToLower().Replace("+", "plus").Replace(' ', '-') + "-license.txt";
	}
}
