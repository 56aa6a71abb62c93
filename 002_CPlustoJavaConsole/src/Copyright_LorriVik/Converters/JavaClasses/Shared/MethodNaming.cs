/*
 * Lowercases a method name's first letter, so GetSize becomes getSize, unless names are preserved
 * or the result would equal typeName.
 */
namespace Copyright_LorriVik.Converters.JavaClasses.Shared
{
	internal static class MethodNaming
	{
		public static string AdjustMethodName(string methodName, string typeName)
		{
			if (App.PreserveMemberNames || methodName.Length == 0 || !char.IsUpper(methodName[0]))
				return methodName;
			string adjusted = char.ToLower(methodName[0]) + methodName.Substring(1);
			return adjusted == typeName ? methodName : adjusted;
		}
	}
}
