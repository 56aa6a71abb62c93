using System;

internal static partial class ConversionRunner
{
	public static void _g3958(String source, String firstOption, String secondOption, Boolean showMessages) => Convert(source, firstOption, secondOption, showMessages);
}
