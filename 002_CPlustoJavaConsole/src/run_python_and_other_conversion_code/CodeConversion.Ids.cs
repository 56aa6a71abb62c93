internal static partial class CodeConversion {
	/// <summary>
	/// Passes filePath and content unchanged to SaveWithBackup.
	/// </summary>
	public static void _g277(string filePath, string content) => SaveWithBackup(filePath, content);
}
