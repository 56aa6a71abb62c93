/*
 * Gets a parameter's name from its text; a negative endIndex is first set just before the first
 * '=', or to the last character when there is no '='.
 */
using System;

internal static class ParameterParser {
	public static String GetName(String parameter, Int32 endIndex) {
		if (endIndex < 0) {
		    Int32 defaultValue = _g2940._g2989(parameter, "=", 0, true);
		    endIndex = (defaultValue > -1 ? defaultValue : parameter.Length) - 1;
		}
		return _g2253._g2259(parameter, endIndex);
	}
}
