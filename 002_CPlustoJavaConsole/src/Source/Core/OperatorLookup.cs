using System;

internal static class OperatorLookup {
	/// <summary>
	/// Whatever the converter returns for an unrecognised line is passed back unchanged.
	/// </summary>
	public static Op GetOp(String line) => OperatorConverter.GetOperatorType(line);
}
