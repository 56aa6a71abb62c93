global using Declaration_Types = _g267;

internal enum _g267
{
    ArrayType,
    ObjectType,
    DictionaryType
}
