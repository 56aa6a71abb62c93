internal static class ProfileSettings
{
	internal static string GetString(string key, string defaultValue) => Copyright_LorriVik_g3191._g3213(key, defaultValue);
	internal static void SetString(string key, string value) => Copyright_LorriVik_g3191._g3219(key, value);
}
