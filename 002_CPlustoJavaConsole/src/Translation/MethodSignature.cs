/*
 * Immutable pairing of a method's parameter type list with whether the method is private.
 */
using System.Collections.Generic;

internal sealed class MethodSignature
{
    public List<string> ParameterTypes { get; }
    public bool IsPrivate { get; }

    public MethodSignature(List<string> parameterTypes, bool isPrivate)
    {
        ParameterTypes = parameterTypes;
        IsPrivate = isPrivate;
    }
}
