internal sealed class InterfaceMethod
{
    public InterfaceMethod(string interfaceName, string methodName)
    {
        InterfaceName = interfaceName;
        MethodName = methodName;
    }

    public string InterfaceName { get; }

    public string MethodName { get; }
}
