using CPlusToJavaConsole;

internal sealed class SourceFile
{
	private readonly ScopeTracker tracker;

	private SourceFile(ScopeTracker tracker)
	{
		this.tracker = tracker;
	}

	/// <summary>
	/// Each read builds a new wrapper over the tracker current at that moment, so a held instance
	/// keeps the older tracker.
	/// </summary>
	public static SourceFile Instance => new SourceFile(ScopeTracker.Current);

	public string Package => tracker.Copyright_LorriVik_g2771;
	public string GetClassName() => tracker._g2765();
	public bool IsClassTypeParameter(string name) => tracker._g2752(name);
	public bool IsMethodTypeParameter(string name) => tracker._g2750(name);
}
