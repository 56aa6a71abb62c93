/// <summary>
/// TryGetInnerExpression needs a span of at least three characters that opens with '(' whose match
/// is its last character. It gives inclusive trimmed inner bounds, so "( x )" yields x's position
/// twice. It returns true only when inner text exists and a helper's result at innerStart does not
/// have that text's exact length.
/// </summary>
internal static class NestedExpressionHelper
{
	public static bool TryGetInnerExpression(string line, int start, int end, out int innerStart, out int innerEnd)
	{
		innerStart = -1;
		innerEnd = -1;
		if (start < 0 || end > line.Length || end - start < 3 || line[start] != '(' || _g222._g230(line, start) != end - 1)
		{
			return false;
		}
		innerStart = start + 1;
		innerEnd = end - 2;
		while (innerStart <= innerEnd && char.IsWhiteSpace(line[innerStart]))
		{
			innerStart++;
		}
		while (innerEnd >= innerStart && char.IsWhiteSpace(line[innerEnd]))
		{
			innerEnd--;
		}
		return innerStart <= innerEnd && _g2253._g2263(line, innerStart).Length != innerEnd + 1 - innerStart;
	}
}
