/*
 * Runs every test one at a time and points the settings file at a fresh temporary path. After each
 * test the file is deleted, so settings written by one test cannot reach the next.
 */
using System;
using System.IO;
using Xunit;
using Xunit.Sdk;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TemporarySettingsStore]

internal sealed class TemporarySettingsStoreAttribute : BeforeAfterTestAttribute
{
	private static readonly string store = Path.Combine(Path.GetTempPath(), "cpp2java-settings-" + Guid.NewGuid().ToString("N") + ".txt");

	static TemporarySettingsStoreAttribute() => Copyright_LorriVik_g3191.SettingsFile = store;

	public override void After(System.Reflection.MethodInfo methodUnderTest)
	{
		File.Delete(store);
		Copyright_LorriVik_g3191.SettingsFile = store;
	}
}
