/// <summary>
/// Three kinds of entry: note, warning and task.
/// </summary>
public enum _g2552
{
	Note,
	Warning,
	Task
}
