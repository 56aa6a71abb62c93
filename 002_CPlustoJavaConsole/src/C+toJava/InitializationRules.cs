/// <summary>
/// Excludes auto, any STL type, and initializer_list and array, with or without std::.
/// </summary>
internal static class InitializationRules
    {
    public static bool IsExcludedType(string typeName)
        {
        string name = typeName.Trim();
        return name == Keywords.Auto || StlTypes.IsStlType(name) || name == "std::initializer_list" || name == "initializer_list" || name == "std::array" || name == "array";
        }
    }
