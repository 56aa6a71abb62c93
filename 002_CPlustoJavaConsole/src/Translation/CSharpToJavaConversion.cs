/// <summary>
/// Empty abstract base class that declares no members or behavior.
/// </summary>
internal abstract class CSharpToJavaConversion
{
}
