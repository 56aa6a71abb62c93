internal sealed partial class BraceTracker
{
	/// <summary>
	/// Alias of CheckBrace with the same arguments and result.
	/// </summary>
	public bool Update(string codeLine, out bool levelClosed) => CheckBrace(codeLine, out levelClosed);
}
