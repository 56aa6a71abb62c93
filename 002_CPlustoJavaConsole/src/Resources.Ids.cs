/*
 * Numbered aliases over the Resources text getters. Each forwards with no arguments; the last is
 * internal and the rest are public.
 */
namespace JavaCPlusConsole
{
	public static partial class Resources
	{
		public static string _g2590() => get_text_03();

		public static string _g2595() => get_text_08();

		public static string Copyright_LorriVik_g2596() => get_encoded_text_08();

		public static string _g2597() => get_text_09();

		public static string _g2598() => get_encoded_text_09();

		internal static string _g2607() => get_ellipsis();
	}
}
