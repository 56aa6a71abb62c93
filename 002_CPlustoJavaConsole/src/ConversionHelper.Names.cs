internal static partial class ConversionHelper
{
	public const string CharTypeName = "char";
	public const string CopyFromMethod = "copyFrom";

	public static string GetReturnType(string methodName, string className, out bool isGlobal) => TypeRegistry.Instance.GetFunctionReturnType(methodName, className, out isGlobal);

	/// <summary>
	/// An explicit methodName wins. Otherwise the argument is tried as a type name, then as a
	/// variable whose type is looked up. "invoke" is used only when that type has such a method,
	/// and MethodCallExpression.FunctorMethodName otherwise.
	/// </summary>
	public static string GetFunctorMethodName(string methodName, string typeOrVariableName)
	{
		if (methodName.Length > 0)
		{
			return methodName;
		}
		TypeEntry type = TypeRegistry.Instance.FindType(typeOrVariableName) ?? TypeRegistry.Instance.FindType(TypeRegistry.Instance.GetVariableType(typeOrVariableName));
		return type != null && type.HasMethodNamed("invoke") ? "invoke" : MethodCallExpression.FunctorMethodName;
	}

	public static string ConvertTypeName(string typeName)
	{
		string wrapperName = TypeMapper.MapType(typeName);
		// A nonempty TypeMapper result is used as is; otherwise each :: becomes a dot, so a::b
		// gives a.b.
		return wrapperName.Length > 0 ? wrapperName : typeName.Replace("::", ".").Trim();
	}
}
