internal static class ClassMemberQualifier
{
	public static void Apply(ref string line, ref string qualifier, string name, string nameSpace, ref int end, ref int pos)
	{
		if (qualifier.Length == 0 || !qualifier.EndsWith("::"))
		{
			return;
		}
		// Example: "ns::Outer::" becomes "ns.Outer."; with nameSpace "ns" the leading "ns." is
		// then dropped, leaving "Outer.".
		string javaQualifier = qualifier.Substring(0, qualifier.Length - 2).Replace("::", ".") + ".";
		if (nameSpace.Length > 0 && javaQualifier.StartsWith(nameSpace.Replace("::", ".") + "."))
		{
			javaQualifier = javaQualifier.Substring(nameSpace.Replace("::", ".").Length + 1);
		}
		// pos points just past the qualifier, so the qualifier starts qualifier.Length characters
		// before it.
		int qualifierStart = pos - qualifier.Length;
		line = StringUtil.ReplaceAt(line, qualifierStart, qualifier.Length, javaQualifier);
		// A shorter replacement gives a negative shift, moving pos and end left by the same
		// amount.
		int shift = javaQualifier.Length - qualifier.Length;
		pos += shift;
		end += shift;
		qualifier = javaQualifier;
	}
}
