internal static class TypeTestPass
{
	public static void instanceOfAndObjectLiteralForIsAsPass(ref string line)
	{
		if (Tools.indexOfToken(line, "is", 0, true) > -1)
		{
			line = Tools.replaceInTextNotBuiltIn(line, " is ", " instanceof ", true, true);
		}
	}
}
