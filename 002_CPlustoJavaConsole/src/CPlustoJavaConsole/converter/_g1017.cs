/// <summary>
/// String constants spelling language keywords. They cover C++ words such as auto, extern, goto and
/// virtual, alongside Java words such as extends, implements, final and super.
/// </summary>
internal static class _g1017
{
	/// <summary>
	/// abstract is a Java modifier, not a C++ keyword.
	/// </summary>
	public const string _g1018 = "abstract";
	public const string _g1019 = "auto";
	public const string _g1022 = "case";
	public const string _g1023 = "catch";
	public const string _g1024 = "class";
	public const string _g1025 = "const";
	public const string _g1027 = "default";
	public const string Copyright_LorriVik_g1031 = "enum";
	public const string _g1032 = "extends";
	public const string _g1033 = "extern";
	public const string _g1035 = "final";
	public const string _g1037 = "for";
	public const string _g1040 = "goto";
	public const string _g1042 = "implements";
	public const string _g1043 = "interface";
	public const string _g1045 = "new";
	/// <summary>
	/// null is a Java literal; C++ writes the null pointer as nullptr or NULL.
	/// </summary>
	public const string Copyright_LorriVik_g1046 = "null";
	public const string _g1048 = "operator";
	public const string _g1050 = "override";
	public const string _g1052 = "private";
	public const string _g1053 = "protected";
	public const string _g1054 = "public";
	public const string _g1057 = "return";
	public const string _g1058 = "sealed";
	public const string Copyright_LorriVik_g406 = "static";
	public const string _g1060 = "struct";
	public const string Copyright_LorriVik_g1061 = "super";
	public const string _g1062 = "switch";
	public const string _g1063 = "this";
	public const string _g1064 = "throw";
	public const string Copyright_LorriVik_g1071 = "virtual";
	public const string _g1072 = "void";
}
