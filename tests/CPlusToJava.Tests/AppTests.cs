/*
 * Checks the static App run state (the cancel flags, the kept interrupted statements and the help
 * file) and the update check with no network. The tests share static state, so the collection
 * turns off parallel execution.
 */
using System.IO;
using System.Text;
using Xunit;

[CollectionDefinition("App run state", DisableParallelization = true)]
public class AppRunStateCollection
{
}

[Collection("App run state")]
public class AppTests
{
	[Fact]
	public void CancelRequestIsSeenByEveryReaderAndClearedByEndConversion()
	{
		// Setting this one field must be visible through every cancel-related property, and
		// timerTick then returns true.
		App.Copyright_LorriVik_g131 = true;
		Assert.True(App.CancelRequested && App.IsCancelled && App.Abort && App.IsAborted && App.Stop_Called);
		Assert.True(App.timerTick(7, new StringBuilder("abc")));

		// EndConversion reports the cancel and clears it, so a later timerTick returns false.
		App.EndConversion(out bool wasCancelled);

		Assert.True(wasCancelled);
		Assert.False(App.CancelRequested);
		Assert.False(App.timerTick(8, new StringBuilder()));
	}

	[Fact]
	public void InterruptedStatementsAreKeptWithTheirFilesUntilReset()
	{
		App._g138();
		App._g133("int x = 1 +", "a.cpp");
		// A null file name is stored as "", so both lists stay the same length.
		App._g133("foo(", null);

		Assert.Equal(new[] { "int x = 1 +", "foo(" }, App._g134);
		Assert.Equal(new[] { "a.cpp", "" }, App._g135);

		App._g138();
		Assert.Empty(App._g134);
		Assert.Empty(App._g135);
	}

	[Fact]
	public void TheHelpPageTheProgramOpensShipsWithTheOptionsTopic()
	{
		Assert.Contains("id=\"misc-options\"", File.ReadAllText(App.HelpFilePath));
	}

	[Fact]
	public void AnUpdateCheckWhoseSupportPageCannotBeDownloadedReportsNoNetworkConnection()
	{
		// This test passes only when the support page download fails in the test environment.
		ProductSupport.RetrieveLatestBuildDate();
		Assert.True(ProductSupport.NoNetworkConnection);
		Assert.Equal("<not available>", ProductSupport.RemoteBuildDateString);
	}
}
