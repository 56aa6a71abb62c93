/*
 * Describes one declared type: its names, kind, category, scope, base classes and a table of
 * members keyed by name. AddMember overwrites any earlier entry with the same name, so a variable
 * and a function sharing a name keep only the last one added. HasMember filters by kind unless
 * MemberKind.Any is passed. Base classes can be replaced later through SetBaseClasses, and
 * IsComplete and IsTemplate stay settable after construction.
 */
using System.Collections.Generic;

namespace CPlusToJavaConsole
{
    internal sealed class TypeDeclarationData
    {
        private List<BaseClassData> baseClasses;
        private readonly Dictionary<string, MemberEntry> members = new Dictionary<string, MemberEntry>();

        public string Name { get; }
        public string FullyQualifiedName { get; }
        public TypeKind Kind { get; }
        public TypeDeclarationCategory Category { get; }
        public string Scope { get; }
        public IReadOnlyList<BaseClassData> BaseClasses => this.baseClasses;
        public bool IsComplete { get; set; }
        public bool IsTemplate { get; set; }

        public TypeDeclarationData(string name, string fullyQualifiedName, TypeKind kind, TypeDeclarationCategory category, List<BaseClassData> baseClasses, string scope)
        {
            this.Name = name;
            this.FullyQualifiedName = fullyQualifiedName;
            this.Kind = kind;
            this.Category = category;
            this.baseClasses = baseClasses;
            this.Scope = scope;
        }

        public void SetBaseClasses(List<BaseClassData> baseClasses)
        {
            // Replaces the list reference, so BaseClasses returns the new list from then on.
            this.baseClasses = baseClasses;
        }

        public void AddMember(string name, MemberKind kind, bool isStatic, bool isPrivate)
        {
            this.members[name] = new MemberEntry(kind, isStatic, isPrivate);
        }

        public bool HasMember(string name, MemberKind kind, out bool isStatic, out bool isPrivate)
        {
            isStatic = false;
            isPrivate = false;

            // A name added as Variable and queried as Function returns false, with both out flags
            // left false.
            if (!this.members.TryGetValue(name, out MemberEntry member) || (kind != MemberKind.Any && member.Kind != kind))
            {
                return false;
            }

            isStatic = member.IsStatic;
            isPrivate = member.IsPrivate;
            return true;
        }

        private sealed class MemberEntry
        {
            public MemberKind Kind { get; }
            public bool IsStatic { get; }
            public bool IsPrivate { get; }

            public MemberEntry(MemberKind kind, bool isStatic, bool isPrivate)
            {
                this.Kind = kind;
                this.IsStatic = isStatic;
                this.IsPrivate = isPrivate;
            }
        }
    }
}
