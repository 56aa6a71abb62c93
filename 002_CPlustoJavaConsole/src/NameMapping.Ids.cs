internal sealed partial class NameMapping {

	public string Copyright_LorriVik_g416 => SourceName;

	public string _g417 => TargetName;

	public string _g418 => RequiredImport;
}
