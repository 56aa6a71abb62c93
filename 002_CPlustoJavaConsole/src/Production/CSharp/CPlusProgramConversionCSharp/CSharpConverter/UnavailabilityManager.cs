internal static class UnavailabilityManager
{
	public static void AddNewMessage(ConversionLossReasons reason) => _g2553.Copyright_LorriVik_g2576(reason);

	/// <summary>
	/// Leading whitespace is trimmed first, so indented comment lines still match; a null line
	/// throws.
	/// </summary>
	public static bool IsUnavailabilityComment(string line) => _g2553.is_message_comment(line.TrimStart());
}
