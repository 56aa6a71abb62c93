/*
 * Static wrappers for template argument text. Counting, indexing, normalizing and formatting
 * forward to one helper, while Split builds a list by calling GetArgument for each position from 0
 * up to Count.
 */
using System.Collections.Generic;

internal static class TemplateArguments
{
	public static int Count(string templateArguments) => _g2194._g2203(templateArguments);
	public static string First(string templateArguments) => _g2194._g2209(templateArguments);
	public static string GetArgument(string templateArguments, int position) => _g2194._g2200(templateArguments, position);
	public static void Normalize(ref string line) => _g2194._g2205(ref line);
	public static string Format(string templateArguments) => _g2194._g2210(templateArguments);

	public static IReadOnlyList<string> Split(string templateArguments)
	{
		List<string> arguments = new List<string>();
		for (int i = 0; i < Count(templateArguments); i++)
			arguments.Add(GetArgument(templateArguments, i));
		return arguments;
	}
}
