using System;
using System.Linq;
using Xunit;

public class SampleTests
{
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
		using (frmMain form = new frmMain())
		{
			Common.MainForm = form;
			try
			{
				ConversionRunner.ConvertSample(true, sample);
				Assert.Equal(Normalized(target), Normalized(form.target_code));
			}
			finally
			{
				Common.MainForm = null;
			}
		}
	}
}
