/// <summary>
/// Holds two keyword constants, one taken from _g1017._g1045 and one fixed to "delete".
/// </summary>
internal static class Names
{
	public const string tempNewKeyword = _g1017._g1045;
	public const string tempNoteKeyword = "delete";
}
