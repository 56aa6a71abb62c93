/*
 * Gathers declaration and expression parsing routines under readable names. Every member forwards
 * its arguments unchanged to one helper class, so list, index and boundary semantics are that
 * class's. AddElseBraces takes a mutable List, and the line scanners take read-only lists.
 */
using System.Collections.Generic;

internal static class DeclarationParser
{
	internal static string GetExpressionBefore(string text, int position, _g3103 boundary) => _g3105._g3164(text, position, boundary);
	internal static string GetTypeBefore(string text, int position, _g3103 boundary) => _g3105._g3165(text, position, boundary);
	internal static bool IsExpression(string text) => _g3105._g3174(text);
	internal static string GetQualifiedName(string name) => _g3105._g3187(name);
	internal static bool IsVariableDeclaration(string line, out bool isMemberPointer, out bool isRvalueReference) => _g3105._g3172(line, out isMemberPointer, out isRvalueReference);
	internal static bool IsTrackedCondition(IReadOnlyList<string> lines, int startIndex) => _g3105._g3152(lines, startIndex);
	internal static int NextCodeLine(IReadOnlyList<string> lines, int startIndex) => _g3105.Copyright_LorriVik_g3156(lines, startIndex);
	internal static void AddElseBraces(List<string> lines, int index, string indent) => _g3105.Copyright_LorriVik_g3181(lines, index, indent);
	internal static void ParseGenericType(string expression, out string name, out string typeArguments, out string arguments) => _g3105._g3143(expression, out name, out typeArguments, out arguments);
}
