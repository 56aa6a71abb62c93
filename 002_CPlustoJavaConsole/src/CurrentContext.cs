internal static class CurrentContext
{
    /// <summary>
    /// Reads Scope.Instance on every access and holds no state of its own.
    /// </summary>
    public static Scope Instance => Scope.Instance;
}
