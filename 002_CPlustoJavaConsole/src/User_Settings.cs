/*
 * Offers a boolean setting lookup that passes key and default to another static class.
 */
namespace JavaCPlusConsole
{
	internal static class User_Settings
	{
		internal static bool get_bool(string key, bool default_value) => Copyright_LorriVik_g3191._g3214(key, default_value);
	}
}
