/*
 * Keeps one shared table of ClassInfo keyed by name and answers lookups against it. Type names are
 * normalized before lookup by trimming trailing "*", "&" and spaces and dropping template
 * arguments. Method and field lookups split the name at its last dot, find the class from the left
 * part, and then walk BaseClassName up the chain. The walk ends at a match, at a class with no
 * base, or at a base that is not in the table.
 */
using System.Collections.Generic;

internal sealed class Project {

	public static Project Current { get; } = new Project();

	private readonly Dictionary<string, ClassInfo> classes = new Dictionary<string, ClassInfo>();

	public ClassInfo FindClass(string typeName) {
		// Example: "std::vector<int> *" becomes "std::vector<int>" and then "std::vector".
		string name = typeName.Trim().TrimEnd('*', '&', ' ');
		int angleIndex = name.IndexOf('<');
		if (angleIndex > -1) {
			name = name.Substring(0, angleIndex).TrimEnd();
		}
		return classes.TryGetValue(name, out ClassInfo classInfo) ? classInfo : null;
	}

	/// <summary>
	/// Any array dimension means no class is returned.
	/// </summary>
	public ClassInfo FindClass(string typeName, int dimensions) {
		return dimensions == 0 ? FindClass(typeName) : null;
	}

	/// <summary>
	/// A method matches by name and by the argument count taken from the call text, or by any count
	/// when its ParameterCount is -1. Example: "a.f(x, g(y, z))" gives class "a", name "f" and 2
	/// arguments. A call without "(" counts as 0 arguments. Base classes are searched only when
	/// searchBaseClasses is set.
	/// </summary>
	public MethodInfo FindMethod(string qualifiedCall, bool searchBaseClasses) {
		int parenIndex = qualifiedCall.IndexOf('(');
		string qualifiedName = parenIndex > -1 ? qualifiedCall.Substring(0, parenIndex) : qualifiedCall;
		int dotIndex = qualifiedName.LastIndexOf('.');
		if (dotIndex == -1) {
			return null;
		}
		int argumentCount = parenIndex > -1 ? CountArguments(qualifiedCall.Substring(parenIndex)) : 0;
		string methodName = qualifiedName.Substring(dotIndex + 1).Trim();
		ClassInfo classInfo = FindClass(qualifiedName.Substring(0, dotIndex));
		while (classInfo != null) {
			foreach (MethodInfo method in classInfo.Methods) {
				if (method.Name == methodName && (method.ParameterCount == argumentCount || method.ParameterCount == -1)) {
					return method;
				}
			}
			classInfo = searchBaseClasses && classInfo.BaseClassName.Length > 0 ? FindClass(classInfo.BaseClassName) : null;
		}
		return null;
	}

	/// <summary>
	/// Unlike FindMethod, this always searches base classes and ignores arguments.
	/// </summary>
	public FieldInfo FindField(string qualifiedName) {
		int dotIndex = qualifiedName.LastIndexOf('.');
		if (dotIndex == -1) {
			return null;
		}
		string fieldName = qualifiedName.Substring(dotIndex + 1).Trim();
		ClassInfo classInfo = FindClass(qualifiedName.Substring(0, dotIndex));
		while (classInfo != null) {
			foreach (FieldInfo field in classInfo.Fields) {
				if (field.Name == fieldName) {
					return field;
				}
			}
			classInfo = classInfo.BaseClassName.Length > 0 ? FindClass(classInfo.BaseClassName) : null;
		}
		return null;
	}

	/// <summary>
	/// Compares typeName only against base names in the chain, by exact string, never against the
	/// class itself.
	/// </summary>
	public bool IsSubclassOf(ClassInfo classInfo, string typeName, int dimensions) {
		if (dimensions > 0) {
			return false;
		}
		ClassInfo current = classInfo;
		while (current != null && current.BaseClassName.Length > 0) {
			if (current.BaseClassName == typeName) {
				return true;
			}
			current = FindClass(current.BaseClassName);
		}
		return false;
	}

	/// <summary>
	/// Counts top-level commas plus one, treating (), &lt;&gt; and [] as nesting. "(a, b&lt;c,
	/// d&gt;)" gives 2, and "()" gives 0.
	/// </summary>
	private static int CountArguments(string argumentList) {
		string inner = argumentList.Trim().TrimStart('(');
		if (inner.EndsWith(")")) {
			inner = inner.Substring(0, inner.Length - 1);
		}
		if (inner.Trim().Length == 0) {
			return 0;
		}
		int count = 1;
		int depth = 0;
		foreach (char c in inner) {
			if (c == '(' || c == '<' || c == '[') {
				depth++;
			}
			else if (c == ')' || c == '>' || c == ']') {
				depth--;
			}
			else if (c == ',' && depth == 0) {
				count++;
			}
		}
		return count;
	}
}
