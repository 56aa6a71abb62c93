internal sealed partial class MethodMapping {

	public string ClassName {
		get;
	}

	public string MethodName {
		get;
	}

	public string ReturnType {
		get;
	}

	public string Parameters {
		get;
	}

	public int ParameterCount {
		get;
	}

	public bool IsStatic {
		get;
	}

	public MethodMapping(string className, string methodName, string returnType, string parameters, bool isStatic) {
		ClassName = className;
		MethodName = methodName;
		ReturnType = returnType;
		Parameters = parameters;
		// ParameterCount comes from _g2194._g2203 only for non-empty parameter text; an empty
		// string leaves it at 0, and parameters must not be null.
		if (parameters.Length > 0) {
			ParameterCount = _g2194._g2203(parameters);
		}
		IsStatic = isStatic;
	}
}
