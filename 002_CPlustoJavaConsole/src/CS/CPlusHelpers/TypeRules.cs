/// <summary>
/// Returns true for a type with no known class, or for one with a copy constructor and no
/// operator=.
/// </summary>
internal static class TypeRules {

	public static bool IsCopiedByConstructor(string typeName) {
		ClassInfo classInfo = Project.Current.FindClass(typeName);
		return classInfo == null || classInfo.HasCopyConstructor && !classInfo.HasAssignmentOperator;
	}
}
