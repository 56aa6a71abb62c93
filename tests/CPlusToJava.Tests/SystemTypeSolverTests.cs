using Xunit;

public class SystemTypeSolverTests
{
	[Fact]
	public void RecordedImportChainGivesEachPackageItsRemainder()
	{
		SystemTypeSolver.Reset();
		SystemTypeSolver.RecordSystemTypesFor("java.util.ArrayList");
		SystemTypeSolver.RecordSystemTypesFor("java.util.ArrayList");

		Assert.Equal(new[] { "util.ArrayList" }, SystemTypeSolver.GetSystemTypesFor("java"));
		Assert.Equal(new[] { "ArrayList" }, SystemTypeSolver.GetSystemTypesFor("java.util"));
		Assert.Null(SystemTypeSolver.GetSystemTypesFor("java.util.ArrayList"));
	}
}
