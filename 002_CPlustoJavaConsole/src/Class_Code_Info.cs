/*
 * Answers questions about C++ classes by querying the shared TypeRegistry instance, and rewrites
 * class-scoped names in code. Lookups by class name yield null or false when the registry has no
 * such type. Base class lists become reference records split into namespace and class name.
 */
using System.Collections.Generic;

internal sealed class Class_Code_Info
{
	public static Class_Code_Info Instance { get; } = new Class_Code_Info();

	public bool Is_Class_Name(string class_name) => TypeRegistry.Instance.IsKnownType(class_name);

	/// <summary>
	/// True only when the registry has a method with that name and argument count, and the type is
	/// not found to mark it static. An unknown type still passes if HasMethod does.
	/// </summary>
	public bool Exist_Variables_In_List(string name, int argument_count, string class_name) => TypeRegistry.Instance.HasMethod(name, argument_count, class_name) && TypeRegistry.Instance.FindType(class_name)?.IsStaticMethod(name) != true;

	public bool Exist_Variables_In_List(string name, string class_name)
	{
		TypeEntry type = TypeRegistry.Instance.FindType(class_name);
		return type != null && type.FindMember(name) != null;
	}

	public bool Is_A_Valid_Property(string name, string class_name)
	{
		TypeEntry type = TypeRegistry.Instance.FindType(class_name);
		return type != null && (type.HasMethodNamed("get" + name) || type.HasMethodNamed("set" + name));
	}

	public Variable_Name_Scope Retrieve_Class(string class_name, List<string> template_arguments)
	{
		TypeEntry type = template_arguments.Count > 0 ? TypeRegistry.Instance.FindType(class_name, template_arguments.Count) : TypeRegistry.Instance.FindType(class_name);
		return type == null ? null : new Variable_Name_Scope(class_name, Base_Class_References(type));
	}

	public void Finalize_Code(ref string code, bool in_library)
	{
		int index = -1;
		while ((index = code.IndexOf("::", index + 1)) > -1)
		{
			int start = index;
			while (start > 0 && (char.IsLetterOrDigit(code[start - 1]) || code[start - 1] == '_'))
			{
				start--;
			}
			// The word before "::" must be nonempty, not flagged by _g2997 at its start, and a
			// known class. So Foo::bar becomes Foo.bar only when Foo is registered.
			if (start < index && !_g2940._g2997(code, start) && Is_Class_Name(code.Substring(start, index - start)))
			{
				code = code.Remove(index, 2).Insert(index, ".");
			}
		}
	}

	internal static List<VariableReferenceInfo> Base_Class_References(TypeEntry type) => Base_Class_References(type.BaseClasses);

	internal static List<VariableReferenceInfo> Base_Class_References(IReadOnlyList<BaseClass> baseClasses)
	{
		if (baseClasses == null)
		{
			return null;
		}
		List<VariableReferenceInfo> references = new List<VariableReferenceInfo>();
		foreach (BaseClass baseClass in baseClasses)
		{
			string baseName = baseClass.ClassName;
			// The last "::" splits the name, so A::B::Base gives namespace A::B and class Base,
			// while a bare Base gives an empty namespace.
			int separator = baseName.LastIndexOf("::");
			string namespaceName = separator > -1 ? baseName.Substring(0, separator) : "";
			string className = separator > -1 ? baseName.Substring(separator + 2) : baseName;
			references.Add(new VariableReferenceInfo(baseName, className, namespaceName, ""));
		}
		return references;
	}
}
