/// <summary>
/// This is a static class for working with persisted user settings.
/// </summary>
public static partial class UserSettings {
	/// <summary>
	/// Each key below is the name its value is stored under. Renaming one leaves values saved under
	/// the old name unreachable, so keys must stay stable and distinct.
	/// </summary>
	private const string LastSaveSnippetDirKey = "last_save_snippet_dir";

	/// <summary>
	/// Property for setting and getting the last directory used to save a code snippet. If the directory is not set, an empty string is returned.
	/// </summary>
	public static string LastSaveSnippetDirectory {
		get { return Copyright_LorriVik_g3191._g3213(LastSaveSnippetDirKey, ""); }
		set { Copyright_LorriVik_g3191._g3219(LastSaveSnippetDirKey, value); }
	}

	private const string LastInsertFileDirKey = "last_insert_file_dir";

	/// <summary>
	/// Property for setting and getting the last directory used for inserting a file into another file. If the folder is not set, an empty string is returned.
	/// </summary>
	public static string LastInsertFileDirectory {
		get { return Copyright_LorriVik_g3191._g3213(LastInsertFileDirKey, ""); }
		set { Copyright_LorriVik_g3191._g3219(LastInsertFileDirKey, value); }
	}

	private const string LastOptionsFolderKey = "last_options_folder";

	/// <summary>
	/// Property for setting and getting the last directory used to select the options folder. If the folder is not set, an empty string is returned.
	/// </summary>
	public static string LastOptionsFolder {
		get { return Copyright_LorriVik_g3191._g3213(LastOptionsFolderKey, ""); }
		set { Copyright_LorriVik_g3191._g3219(LastOptionsFolderKey, value); }
	}

	/// <summary>
	/// Source and target folders use separate keys, so picking one never changes the other.
	/// </summary>
	private const string LastSourceFolderKey = "last_source_folder";

	/// <summary>
	/// Property for setting and getting the last directory used as source specified by the user for converting a file or folder. If the folder is not set, an empty string is returned.
	/// </summary>
	public static string LastSourceFolder {
		get { return Copyright_LorriVik_g3191._g3213(LastSourceFolderKey, ""); }
		set { Copyright_LorriVik_g3191._g3219(LastSourceFolderKey, value); }
	}

	private const string LastTargetFolderKey = "last_target_folder";

	/// <summary>
	/// Property for setting and getting the last directory used as target specified by the user for converting a file or folder. If the folder is not set, an empty string is returned.
	/// </summary>
	public static string LastTargetFolder {
		get { return Copyright_LorriVik_g3191._g3213(LastTargetFolderKey, ""); }
		set { Copyright_LorriVik_g3191._g3219(LastTargetFolderKey, value); }
	}

	private const string LastSourceProjectFolderKey = "last_source_project_folder";

	/// <summary>
	/// Property for setting and getting the last directory used as source project specified by the user. If the folder is not set, an empty string is returned.
	/// </summary>
	public static string LastSourceProjectFolder {
		get { return Copyright_LorriVik_g3191._g3213(LastSourceProjectFolderKey, ""); }
		set { Copyright_LorriVik_g3191._g3219(LastSourceProjectFolderKey, value); }
	}

	private const string PreferredHistorySortColumnKey = "preferred_history_sort_column";

	/// <summary>
	/// Property for setting and getting the last user sort column when viewing the conversion history.
	/// </summary>
	public static int PreferredHistorySortColumn {
		// Column 0 is the fallback when no sort column has been stored yet.
		get { return Copyright_LorriVik_g3191._g3215(PreferredHistorySortColumnKey, 0); }
		set { Copyright_LorriVik_g3191.Copyright_LorriVik_g3221(PreferredHistorySortColumnKey, value); }
	}

	private const string PreferHistorySortDescendingKey = "prefer_history_sort_descending";

	/// <summary>
	/// Property for setting and getting whether the conversion history is sorted in descending order.
	/// </summary>
	public static bool PreferHistorySortDescending {
		// False, meaning ascending order, is the fallback when nothing has been stored.
		get { return Copyright_LorriVik_g3191._g3214(PreferHistorySortDescendingKey, false); }
		set { Copyright_LorriVik_g3191._g3220(PreferHistorySortDescendingKey, value); }
	}
}
