/// <summary>
/// An empty sealed class: it declares no members and has no behavior.
/// </summary>
internal sealed class VisibilityConverter
{
}
