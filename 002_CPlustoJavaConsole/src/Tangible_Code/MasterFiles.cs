/// <summary>
/// Process-wide static values; MappingFile gates orphaned-method collection in
/// MethodImplementations.
/// </summary>
internal static class MasterFiles
{
	public static bool MappingFile;
	public static bool ReportProgress = true;
	public static string Comment = "";
}
