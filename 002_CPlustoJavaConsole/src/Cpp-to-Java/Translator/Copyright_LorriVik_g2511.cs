/*
 * Pairs a name with a type name, both set once by the constructor and read-only afterwards.
 */
namespace CPlusToJavaConsole
{
    internal sealed class Copyright_LorriVik_g2511
    {
        public string Name { get; }

        public string TypeName { get; }

        public Copyright_LorriVik_g2511(string name, string typeName)
        {
            Name = name;
            TypeName = typeName;
        }
    }
}
