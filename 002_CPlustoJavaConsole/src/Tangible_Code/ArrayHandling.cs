/// <summary>
/// Replaces each marker call, from the marker through the first ')' after it, with "null"; a marker
/// with no '(' or no later ')' is then replaced on its own.
/// </summary>
internal static class ArrayHandling
{
	private const string TempArrayMarker = "TangibleTempNullArray";

	public static void tangibleArrayTemporaryHandler(ref string line)
	{
		int index;
		while ((index = line.IndexOf(TempArrayMarker + "(")) > -1)
		{
			int close = line.IndexOf(')', index);
			if (close == -1)
			{
				break;
			}
			line = line.Substring(0, index) + "null" + line.Substring(close + 1);
		}
		if (line.IndexOf(TempArrayMarker) > -1)
		{
			line = line.Replace(TempArrayMarker, "null");
		}
	}
}
