/// <summary>
/// Passes a notice of the given type to _g2553 unchanged.
/// </summary>
internal static class Notices
{
	public static void Add(NoticeType notice) => _g2553.Copyright_LorriVik_g2576(notice);
}
