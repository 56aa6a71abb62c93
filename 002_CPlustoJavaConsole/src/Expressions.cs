/// <summary>
/// Forwarders to _g3105. Bounds and not-found results are whatever those members return.
/// </summary>
internal static class Expressions
{
	internal static string GetPrecedingExpression(string line, int position, _g3103 boundary) => _g3105._g3164(line, position, boundary);
	internal static string GetFollowingExpression(string line, int position, _g3103 boundary) => _g3105._g3165(line, position, boundary);
	internal static bool IsParenthesized(string expression) => _g3105._g3174(expression);
	internal static string RemoveOuterParentheses(string expression) => _g3105._g3175(expression);
	internal static bool TryGetDeclaredType(string line, int position, out string type) => _g3105._g3182(line, position, out type);
}
