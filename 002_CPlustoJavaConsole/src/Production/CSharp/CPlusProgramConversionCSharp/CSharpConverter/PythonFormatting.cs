/*
 * A four-space indent string, kept as a const for compile-time use.
 */
namespace CPlusProgramConversionCSharp.CSharpConverter.Expressions
{
	internal static class PythonFormatting
	{
		public const string Indent = "    ";
	}
}
