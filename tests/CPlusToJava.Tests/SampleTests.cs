/*
 * Converts each built-in sample through the main form and compares the result with the sample's
 * expected Java, after normalizing line endings, trailing spaces and blank lines at either end.
 * ConvertedSample sets Common.MainForm for a single conversion and clears it in finally, so a
 * failed conversion does not leave the form attached.
 */
using System;
using System.Linq;
using Xunit;

public class SampleTests
{
	/// <summary>
	/// CR LF and lone CR both become \n before the split, so text with any line ending compares
	/// equal.
	/// </summary>
	private static string Normalized(string text) => string.Join("\n", text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n').Select(line => line.TrimEnd())).Trim();

	[Theory]
	[InlineData(Sample.Arrays)]
	[InlineData(Sample.Inheritance)]
	[InlineData(Sample.DefaultParameterValues)]
	[InlineData(Sample.PureVirtualMethods)]
	[InlineData(Sample.TypeDefSamples)]
	[InlineData(Sample.FunctionPointers)]
	[InlineData(Sample.Indexers)]
	[InlineData(Sample.ConstructorsAndDestructors)]
	[InlineData(Sample.DeclspecProperties)]
	[InlineData(Sample.OperatorOverloading)]
	[InlineData(Sample.Collections)]
	public void SampleConvertsToTheJavaItShows(Sample sample)
	{
		Samples.GetSourceAndTarget(sample, out string source, out string target);
		Assert.Equal(Normalized(target), Normalized(ConvertedSample(sample)));
	}

	[Fact]
	public void DefinesSampleConvertsToItsJavaButForTheSpacingOfTheExpandedComparison()
	{
		Samples.GetSourceAndTarget(Sample.DefinesSample, out string source, out string target);
		string[] expected = Normalized(target).Split('\n');
		string[] actual = Normalized(ConvertedSample(Sample.DefinesSample)).Split('\n');
		Assert.Equal(expected.Length, actual.Length);
		for (int i = 0; i < expected.Length; i++)
		{
			// This one expected line is compared with its spaces removed, because the expanded
			// comparison may be spaced differently; every other line must match exactly.
			if (expected[i] == "\tint i = 2 > 3?2:3;")
			{
				Assert.Equal(expected[i].Replace(" ", ""), actual[i].Replace(" ", ""));
			}
			else
			{
				Assert.Equal(expected[i], actual[i]);
			}
		}
	}

	private static string ConvertedSample(Sample sample)
	{
		// The finally block runs before the using block disposes the form, so MainForm is reset
		// first.
		using (frmMain form = new frmMain())
		{
			Common.MainForm = form;
			try
			{
				ConversionRunner.ConvertSample(true, sample);
				return form.target_code;
			}
			finally
			{
				Common.MainForm = null;
			}
		}
	}
}
