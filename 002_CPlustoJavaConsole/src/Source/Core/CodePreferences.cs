/// <summary>
/// A preferences holder with no members, so instances carry no settings of their own.
/// </summary>
internal sealed class CodePreferences
{
}
