internal static class Typedef_Utility
{
	public static bool Is_Conditional_TypeDef(string code)
	{
		if (!General_Utility_Functions.Starts_With_Wholename(code, 0, "typedef", true, true) && !General_Utility_Functions.Starts_With_Wholename(code, 0, "using", true, true))
		{
			return false;
		}
		return General_Utility_Functions.IndexOfWholeString(code, "conditional", 0, true) > -1 || General_Utility_Functions.IndexOfWholeString(code, "conditional_t", 0, true) > -1;
	}
}
