/*
 * Expression-bodied, so _g3252._g3362 is read again on each access.
 */
using System.Collections.Generic;

internal static class ProjectSettings
{
	public static IEnumerable<string> IncludeDirectories => _g3252._g3362;
}
