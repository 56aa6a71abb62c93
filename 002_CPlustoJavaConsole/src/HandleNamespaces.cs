internal static class HandleNamespaces
{
	public static void ReplaceDoubleColonsWithVBPeriods(ref string text, bool includeTupleTypes)
	{
		if (!App.ConvertingToVB || text.IndexOf("::") == -1)
		{
			return;
		}
		text = _g2940._g2983(text, "::", ".", true, true);
	}
}
