/*
 * Forwards conversion-note statistics updates and the interface-method count output unchanged to
 * another class's members.
 */
using System.Text;

internal static class Statistics
{
	public static void UpdateStatistics(ConversionNote note) => _g2553.Copyright_LorriVik_g2576(note);

	public static void UpdateStatistics(ConversionNote note, string parameter) => _g2553.Add_MESSAGE(note, parameter);

	public static void IncrementMethodsConvertedToInterfaces(StringBuilder output) => _g2553._g2568(output);
}
