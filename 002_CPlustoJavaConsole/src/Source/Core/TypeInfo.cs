/// <summary>
/// A static class holding two nested enums whose only value is None.
/// </summary>
internal static class TypeInfo
{
    internal enum PartialTypeName
    {
        None
    }

    internal enum TypeType
    {
        None
    }
}
