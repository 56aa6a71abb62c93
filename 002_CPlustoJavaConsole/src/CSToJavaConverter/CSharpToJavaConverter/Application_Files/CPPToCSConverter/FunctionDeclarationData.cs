/*
 * Holds an immutable record of one function declaration: its name, whether it is static or a
 * constructor, and its start and end line numbers, all fixed at construction.
 */
namespace CPlusToJavaConsole
{
    internal sealed class FunctionDeclarationData
    {
        public string Name { get; }
        public bool IsStatic { get; }
        public bool IsConstructor { get; }
        public int StartLineNum { get; }
        public int EndLineNum { get; }

        public FunctionDeclarationData(string name, bool isStatic, bool isConstructor, int startLineNum, int endLineNum)
        {
            this.Name = name;
            this.IsStatic = isStatic;
            this.IsConstructor = isConstructor;
            this.StartLineNum = startLineNum;
            this.EndLineNum = endLineNum;
        }
    }
}
