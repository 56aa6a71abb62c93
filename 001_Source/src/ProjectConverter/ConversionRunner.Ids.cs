/*
 * Alias that passes a source text, file name, folder and message flag straight to Convert.
 */
using System;

internal static partial class ConversionRunner
{
	public static void _g3958(String source, String fileName, String sourceFolder, Boolean showMessages) => Convert(source, fileName, sourceFolder, showMessages);
}
