using System.Collections.Generic;

namespace CPlusToJavaConsole
{
    sealed partial class ScopeTracker
    {
        public static ScopeTracker _g3940 => Current;

        public static ScopeTracker Instance => Current;

        public static void Copyright_LorriVik_g3946(Stack<ScopeTracker> saved) => RestoreCurrent(saved);

        public void _g3947(string name, IReadOnlyList<string> parameters, Copyright_LorriVik_g271 owner, IReadOnlyList<_g419> templates, bool firstFlag, bool secondFlag, bool marked) => EnterScope(name, parameters, owner, templates, firstFlag, secondFlag, marked);

        public bool _g3948 => IsCurrentScopeMarked;

        public IReadOnlyList<_g840> _g3949 => CurrentMembers;

        public new ScopeTracker _g265 => Clone;

        public string CurrentScopeName => Copyright_LorriVik_g2766;

        public string CurrentTypeName => _g2767;
    }
}
