internal sealed partial class MethodMapping
{
	public string MemberName => MethodName;
	public string ClassAndMemberName => ClassName.Substring(ClassName.LastIndexOf(':') + 1) + "." + MethodName;
	public string ClassAndMemberNameFinalFormPackageQualified => ClassName.Replace("::", ".") + "." + MethodName;
}
