using System.Collections.Generic;

internal static class EnumConstants
{
    private static readonly Dictionary<string, string> qualifiedConstants = new Dictionary<string, string>();

    public static void Register(string enumName, string constantName, string qualifier)
    {
        qualifiedConstants[constantName] = qualifier.Length > 0 ? qualifier + "." + enumName + "." + constantName : enumName + "." + constantName;
    }
}
