/*
 * A static, mutable flag that is false until some caller sets it.
 */
namespace JavaCPlusConsole
{
	internal static class Conversion_Errors
	{
		internal static bool got_error_converting;
	}
}
