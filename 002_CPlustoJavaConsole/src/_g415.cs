internal sealed partial class NameMapping {

	public string SourceName {
		get;
	}

	public string TargetName {
		get;
	}

	public string RequiredImport {
		get;
	}

	/// <summary>
	/// Stores the three strings as given without checks; the get-only properties keep them fixed.
	/// </summary>
	public NameMapping(string sourceName, string targetName, string requiredImport) {
		SourceName = sourceName;
		TargetName = targetName;
		RequiredImport = requiredImport;
	}
}
