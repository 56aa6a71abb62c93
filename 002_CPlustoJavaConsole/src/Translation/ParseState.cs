using System.Collections.Generic;

internal sealed class ParseState
{
    private readonly List<string> _typeNames = new List<string>();

    public static ParseState Instance { get; } = new ParseState();

    public int NestingDepth => _typeNames.Count;

    public string CurrentTypeName => _typeNames.Count > 0 ? _typeNames[_typeNames.Count - 1] : "";

    public string ParentTypeName => _typeNames.Count > 1 ? _typeNames[_typeNames.Count - 2] : "";

    public void EnterType(string typeName)
    {
        _typeNames.Add(typeName);
    }

    public void ExitType()
    {
        if (_typeNames.Count > 0)
            _typeNames.RemoveAt(_typeNames.Count - 1);
    }
}
