using Xunit;

public class LicenseTests
{
	[Fact]
	public void WithNothingStoredTheLicenceChecksRefuse()
	{
		App.GetRuntimeLicenseError(out string error);

		Assert.NotEqual("", error);
		Assert.True(License.IsTrialNotActivated);
	}
}
