/*
 * Gives the lambda conversion steps short aliases: a reset, and steps that convert lambda headers,
 * extract lambda bodies and expand them. Each forwards its arguments unchanged, and the extract
 * step passes lineOffset by reference.
 */
using System.Collections.Generic;
using System.Text;

internal static partial class Lambdas
{
	public static void _g138() => Reset();

	public static void _g3844(ref string line, List<string> lines, int lineIndex, _g3862 lambdaInfo, StringBuilder output) => ConvertLambdaHeaders(ref line, lines, lineIndex, lambdaInfo, output);

	public static void _g3845(ref string line, List<string> lines, int lineIndex, ref int lineOffset, _g3862 lambdaInfo, StringBuilder output) => ExtractLambdaBodies(ref line, lines, lineIndex, ref lineOffset, lambdaInfo, output);

	public static bool Copyright_LorriVik_g3846(ref string line, StringBuilder output, _g3862 lambdaInfo) => ExpandLambdaBodies(ref line, output, lambdaInfo);
}
