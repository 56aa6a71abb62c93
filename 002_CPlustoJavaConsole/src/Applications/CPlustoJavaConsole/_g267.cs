/// <summary>
/// Three type kinds, array, object and dictionary, with implicit values 0, 1 and 2.
/// </summary>
internal enum _g267
{
    ArrayType,
    ObjectType,
    DictionaryType
}
