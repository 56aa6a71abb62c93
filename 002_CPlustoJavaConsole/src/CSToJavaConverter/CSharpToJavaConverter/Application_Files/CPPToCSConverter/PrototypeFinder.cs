/*
 * Abstract base holding a name-to-bool cache that ClearPrototypeFinderData empties; derived
 * classes supply ContainsTypeDefinition.
 */
using System.Collections.Generic;

namespace CPlusToJavaConsole
{
    internal abstract class PrototypeFinder
    {
        private readonly Dictionary<string, bool> typeDefinitionCache = new Dictionary<string, bool>();

        protected abstract bool ContainsTypeDefinition(string name);

        protected void ClearPrototypeFinderData()
        {
            this.typeDefinitionCache.Clear();
        }
    }
}
