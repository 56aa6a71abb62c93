public static partial class UserSettings {
	/// <summary>
	/// Alias over LastSourceFolder; reading or writing either name touches the same stored value.
	/// </summary>
	public static string Copyright_LorriVik_g286 {
		get => LastSourceFolder;
		set => LastSourceFolder = value;
	}

	/// <summary>
	/// Same aliasing, over LastTargetFolder.
	/// </summary>
	public static string _g288 {
		get => LastTargetFolder;
		set => LastTargetFolder = value;
	}

	/// <summary>
	/// Each accessor below passes its key and its value or default unchanged to another static
	/// class, so lookups and missing keys are handled there.
	/// </summary>
	public static string GetString(string key, string defaultValue) => Copyright_LorriVik_g3191._g3213(key, defaultValue);
	public static void SetString(string key, string value) => Copyright_LorriVik_g3191._g3219(key, value);
	public static float GetFloat(string key, float defaultValue) => Copyright_LorriVik_g3191.GetFloat(key, defaultValue);
	public static void SetFloat(string key, float value) => Copyright_LorriVik_g3191.SetFloat(key, value);
	public static T GetEnum<T>(string key, T defaultValue) where T : struct => Copyright_LorriVik_g3191.GetEnum(key, defaultValue);
	public static void SetEnum<T>(string key, T value) where T : struct => Copyright_LorriVik_g3191.SetEnum(key, value);
}
