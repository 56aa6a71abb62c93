/*
 * Wraps _g222._g252, passing the line and the open-parenthesis index straight through.
 */
namespace JavaCPlusConsole
{
	internal static class Paren_Level_Finder
	{
		internal static int get_index_of_closed_paren_with(string line, int open_paren_index) => _g222._g252(line, open_paren_index);
	}
}
