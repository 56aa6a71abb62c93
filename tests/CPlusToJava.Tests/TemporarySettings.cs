using System;
using System.IO;

public abstract class TemporarySettings : IDisposable
{
	protected readonly string folder = Path.Combine(Path.GetTempPath(), "cpp2java-" + Guid.NewGuid().ToString("N"));
	private readonly string previousFile = Copyright_LorriVik_g3191.SettingsFile;

	protected TemporarySettings()
	{
		Directory.CreateDirectory(folder);
		Copyright_LorriVik_g3191.SettingsFile = Path.Combine(folder, "settings.txt");
	}

	public virtual void Dispose()
	{
		Copyright_LorriVik_g3191.SettingsFile = previousFile;
		Directory.Delete(folder, true);
	}
}
