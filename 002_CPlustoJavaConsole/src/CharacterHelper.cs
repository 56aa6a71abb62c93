/// <summary>
/// Tests a character by forwarding it to _g2253's check.
/// </summary>
internal static class CharacterHelper
{
	public static bool IsLetter(char character) => _g2253.Copyright_LorriVik_g2256(character);
}
