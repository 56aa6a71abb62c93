internal static class GenericTypeHelper
{
	/// <summary>
	/// Forwards to _g2194._g2200. position selects which type argument is returned.
	/// </summary>
	public static string GetTypeArgument(string typeArguments, int position) => _g2194._g2200(typeArguments, position);
}
