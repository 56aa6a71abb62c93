internal static partial class Conversions
{
	/// <summary>
	/// Returns DefineConstants.DefineConstantsClass as it stands at each read.
	/// </summary>
	public static string DefineConstantsText => DefineConstants.DefineConstantsClass;
}
