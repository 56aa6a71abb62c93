internal sealed class VariableReferenceInfo
{
    public string Base_Name { get; }
    public string ClassName { get; }
    public string Namespace_Name { get; }
    public string Namespace_Name_Scope { get; }

    public VariableReferenceInfo(string base_name, string class_name, string namespace_name, string namespace_name_scope)
    {
        Base_Name = base_name;
        ClassName = class_name;
        Namespace_Name = namespace_name;
        Namespace_Name_Scope = namespace_name_scope;
    }
}
