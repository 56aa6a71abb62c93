/*
 * Writes this message's ToString text to the console as one line.
 */
using System;

public sealed partial class ConversionMessage {
	public void Display() {
		Console.WriteLine(ToString());
	}
}
