internal sealed partial class VariableDeclarationInfo {

	public string Name {
		get;
	}

	public bool IsPointer {
		get;
	}

	public bool IsReference {
		get;
	}

	public bool IsConst {
		get;
	}

	public bool IsStatic {
		get;
	}

	public bool HasLength {
		get;
	}

	public int Length {
		get;
	}

	public int DimensionCount {
		get;
	}

	public bool IsArray {
		get;
	}

	public bool IsMember {
		get;
	}

	/// <summary>
	/// HasLength is not passed in but derived from length below.
	/// </summary>
	public VariableDeclarationInfo(string name, bool isPointer, bool isReference, bool isConst, int length, int dimensionCount, bool isArray, bool isStatic, bool isMember) {
		Name = name;
		IsPointer = isPointer;
		IsReference = isReference;
		IsConst = isConst;
		IsStatic = isStatic;
		Length = length;
		DimensionCount = dimensionCount;
		IsArray = isArray;
		IsMember = isMember;
		// When App._g100 or App._g99 is set, -1 also counts as a length: 5 gives true, -1 gives
		// true, 0 gives false. Otherwise only a positive length counts, so -1 gives false.
		if (App._g100 || App._g99) {
			HasLength = length > 0 || length == -1;
		} else {
			HasLength = length > 0; // We don't actually have to check for negative one length.
		}
	}
}
