internal static partial class ConversionState
{
	/// <summary>
	/// Forwards to Scope.Instance on every read, with nothing cached here.
	/// </summary>
	public static Scope Instance => Scope.Instance;
}
