/// <summary>
/// Immutable facts about a referenced name: whether it converts, is a type, method, local, class
/// member or switch statement, plus two index entries. DeclarationFinder treats IsLocal as an
/// immediate yes.
/// </summary>
internal sealed class MemberReference
{
    public string Name { get; }
    public bool Convert { get; }
    public bool IsType { get; }
    public bool IsMethod { get; }
    public int Field_Method_IndexEntry { get; }
    public int IndexEntry { get; }
    public bool IsLocal { get; }
    public bool IsClassMember { get; }
    public bool IsSwitchStatement { get; }

    public MemberReference(string name, bool convert, bool isType, bool isMethod, int field_Method_IndexEntry, int indexEntry,
      bool isLocal, bool isClassMember, bool isSwitchStatement)
    {
        Name = name;
        Convert = convert;
        IsType = isType;
        IsMethod = isMethod;
        Field_Method_IndexEntry = field_Method_IndexEntry;
        IndexEntry = indexEntry;
        IsLocal = isLocal;
        IsClassMember = isClassMember;
        IsSwitchStatement = isSwitchStatement;
    }
}
