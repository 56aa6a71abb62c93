using System.Collections.Generic;

namespace CPlusToJavaConsole
{
    internal abstract class PrototypeFinder
    {
        private readonly Dictionary<string, bool> typeDefinitionCache = new Dictionary<string, bool>();

        protected abstract bool ContainsTypeDefinition(string name);

        public bool IsTypeDefinitionFound(string name)
        {
            if (!this.typeDefinitionCache.TryGetValue(name, out bool found))
            {
                found = this.ContainsTypeDefinition(name);
                this.typeDefinitionCache.Add(name, found);
            }

            return found;
        }

        protected void ClearPrototypeFinderData()
        {
            this.typeDefinitionCache.Clear();
        }
    }
}
