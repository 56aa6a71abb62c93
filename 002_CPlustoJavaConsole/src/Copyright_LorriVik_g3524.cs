public static class CopyrightInfo
{
	private static string FirstYear(string productName)
	{
		switch (productName)
		{
			case "Java to Python Converter":
			case "C++ to Python Converter":
				return "2021";
			case "C# to Python Converter":
				return "2022";
			case "Instant C#":
			case "Instant VB":
				return "2003";
			case "C# to C++ Converter":
				return "2004";
			case "C++ to C# Converter":
			case "C++ to Java Converter":
				return "2006";
			case "Java to C++ Converter":
			case "Java to C# Converter":
			case "C# to Java Converter":
				return "2007";
			default:
				return "";
		}
	}

	private static string CurrentYear
	{
		get
		{
			return "2024";
		}
	}

	public static string CopyrightYearRange(string productName)
	{
		if (FirstYear(productName) == CurrentYear)
		{
			return CurrentYear;
		}
		// An unknown product name gives an empty first year, so the result then begins with " - ".
		return FirstYear(productName) + " - " + CurrentYear;
	}
}
