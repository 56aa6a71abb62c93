/// <summary>
/// Immutable record of one class mapping: a class name, its target name and seven flags, all set
/// once by the constructor and read-only afterwards because every property is get-only.
/// </summary>
public sealed class ClassMapping {

	public string ClassName {
		get;
	}

	public string TargetName {
		get;
	}

	public bool IsEnabled {
		get;
	}

	public bool IsStatic {
		get;
	}

	public bool IsConst {
		get;
	}

	public bool IsVirtual {
		get;
	}

	public bool IsInherited {
		get;
	}

	public bool IsTemplate {
		get;
	}

	public bool IsExported {
		get;
	}

	public ClassMapping(string className, string targetName, bool isEnabled, bool isStatic, bool isConst, bool isVirtual, bool isInherited, bool isTemplate, bool isExported) {
		ClassName = className;
		TargetName = targetName;
		IsEnabled = isEnabled;
		IsStatic = isStatic;
		IsConst = isConst;
		IsVirtual = isVirtual;
		IsInherited = isInherited;
		IsTemplate = isTemplate;
		IsExported = isExported;
	}
}
