/// <summary>
/// Member order fixes the underlying integer values; append new languages at the end.
/// </summary>
public enum SourceType
{
    CPlusCode,
    CSharpCode,
    JavaCode,
    PythonCode,
    VBCode
}
