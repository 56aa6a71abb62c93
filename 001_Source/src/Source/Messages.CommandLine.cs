static partial class Messages
{
	/// <summary>
	/// Fixed text that carries no details of the error.
	/// </summary>
	public static string ErrorOccurred()
	{
		return "An error occurred";
	}

	public static string NoLicenseInformation()
	{
		// Built from App.ProductName each time it is called.
		return "No valid license information was found for " + App.ProductName;
	}

	public static string TrialNotActivated()
	{
		// Built from App.ProductName each time it is called.
		return "The trial of " + App.ProductName + " has not been activated";
	}
}
