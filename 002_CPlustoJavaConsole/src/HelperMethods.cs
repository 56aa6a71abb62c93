internal static class HelperMethods
{
    public static string ScopeOperator => App.ConvertFromCPlus ? "::" : ".";

    public static bool StartsWithIllegalCSharpChar(string name)
    {
        return name.Length > 0 && !char.IsLetter(name[0]) && name[0] != '_' && name[0] != '@';
    }
}
