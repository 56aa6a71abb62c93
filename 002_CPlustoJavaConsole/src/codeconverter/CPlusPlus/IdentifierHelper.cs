/// <summary>
/// Treats "::" as '.', then accepts the text only if every part passes the identifier check.
/// </summary>
internal static class IdentifierHelper
{
	public static bool IsQualifiedIdentifier(string text)
	{
		foreach (string part in text.Replace("::", ".").Split('.'))
		{
			if (!_g2253._g2258(part))
			{
				return false;
			}
		}
		return true;
	}
}
