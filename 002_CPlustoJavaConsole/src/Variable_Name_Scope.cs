using System.Collections.Generic;

internal sealed class Variable_Name_Scope
{
	public string Class_Name { get; }
	public IReadOnlyList<VariableReferenceInfo> vri_list { get; }

	public Variable_Name_Scope(string class_name, IReadOnlyList<VariableReferenceInfo> references)
	{
		Class_Name = class_name;
		vri_list = references;
	}
}
