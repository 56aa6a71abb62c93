/*
 * Records a base class's name, optional fully qualified name and line number. LookupName prefers
 * the qualified name and falls back to the plain name when it is empty.
 */
namespace CPlusToJavaConsole
{
    internal sealed class BaseClassData
    {
        public string Name { get; }
        public string FullyQualifiedName { get; }
        public int LineNum { get; }

        public BaseClassData(string name, string fullyQualifiedName, int lineNum)
        {
            Name = name;
            FullyQualifiedName = fullyQualifiedName;
            LineNum = lineNum;
        }

        public string LookupName => FullyQualifiedName.Length > 0 ? FullyQualifiedName : Name;
    }
}
