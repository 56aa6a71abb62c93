/// <summary>
/// Records conversion notes through _g2553; the two-argument overload passes its parameter to
/// Add_MESSAGE.
/// </summary>
internal static class ConversionNotes
{
	public static void Add(ConversionNote note) => _g2553.Copyright_LorriVik_g2576(note);

	public static void Add(ConversionNote note, string parameter) => _g2553.Add_MESSAGE(note, parameter);

	public static void AddNote(NoteType note) => _g2553.Copyright_LorriVik_g2576(note);
}
