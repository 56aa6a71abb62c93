using System.Collections.Generic;

public static partial class HandleMisc
{
	private const string _g455 = _g449._g455;

	private static HashSet<string> _g480 => _g449._g480;
}
