/// <summary>
/// Builds the names and the complete Java source text of helper classes that converted Java code
/// can rely on. Each helper has a bare class name and a text property, and most also have a
/// package-qualified name that prefixes App.HelperClassPackageName when that setting is non-empty.
/// The text properties splice the name properties into the class declaration and constructors, so
/// the class that gets written and the name callers refer to always agree. Nothing is cached: every
/// getter rebuilds its string from the App settings on each read, so changing the package name
/// between reads changes the output. Lines in the generated text are separated by a carriage return
/// alone.
/// </summary>
internal static class HelperClasses
{

	#region RefObject

	/// <summary>
	/// Also used for the generic class declaration and its constructor inside RefObjectText, so
	/// changing it renames both together.
	/// </summary>
	public static string RefObjectClassName
	{
		get
		{
			return "RefObject";
		}
	}

	/// <summary>
	/// An empty package name gives the bare name; a package name "helpers" gives
	/// "helpers.RefObject".
	/// </summary>
	public static string RefObjectClassNamePackageQualified
	{
		get
		{
			if (App.HelperClassPackageName.Length > 0)
			{
				return App.HelperClassPackageName + "." + RefObjectClassName;
			}
			else
			{
				return RefObjectClassName;
			}
		}
	}

	/// <summary>
	/// Code that reads or writes a by-reference argument through the wrapper must use this same
	/// field name, because the generated class declares its public field under it.
	/// </summary>
	public static string RefArgValueFieldName
	{
		get
		{
			return "argValue";
		}
	}

	/// <summary>
	/// Emits a generic wrapper with one public field and a constructor that stores its argument.
	/// Code that receives the wrapper can assign the field, and the caller sees the new value,
	/// which stands in for a C++ reference argument.
	/// </summary>
	public static string RefObjectText
	{
		get
		{
			return (App.HelperClassPackageName.Length > 0 ? "package " + App.HelperClassPackageName + ";\r" : "") +
				"\r" +
				"// ----------------------------------------------------------------------------------------\r" +
				"// Copyright © " + CopyrightInfo.CopyrightYearRange(App.ProductName) + " Contoso Converters Ltd.\r" +
				"// This class can be used by anyone provided that the copyright notice remains intact.\r" +
				"//\r" +
				"// This class is used to replicate the ability to pass arguments by reference in Java.\r" +
				"// ----------------------------------------------------------------------------------------\r" +
				"public final class " + RefObjectClassName + "<T>\r" +
				"{\r" +
				"	public T " + RefArgValueFieldName + ";\r" +
				"	public " + RefObjectClassName + "(T refArg)\r" +
				"	{\r" +
				"		" + RefArgValueFieldName + " = refArg;\r" +
				"	}\r" +
				"}";
		}
	}

	#endregion

	#region StringFunctions

	/// <summary>
	/// Spliced into the class declaration of StringFunctionsClassText, so it must match the name
	/// returned by the qualified property below.
	/// </summary>
	public static string StringFunctionsClassName
	{
		get
		{
			return "StringFunctions";
		}
	}

	/// <summary>
	/// Same rule as the other qualified names: for example, "helpers" gives
	/// "helpers.StringFunctions", and an empty setting gives the bare name.
	/// </summary>
	public static string StringFunctionsClassNamePackageQualified
	{
		get
		{
			if (App.HelperClassPackageName.Length > 0)
			{
				return App.HelperClassPackageName + "." + StringFunctionsClassName;
			}
			else
			{
				return StringFunctionsClassName;
			}
		}
	}

	/// <summary>
	/// changeCharacter rebuilds the string around one index. For "abcde" with index 2 and 'X' it
	/// joins "ab", "X" and "de" to give "abXde". strChr, strRChr and strStr return the suffix that
	/// starts at the first or last match, or null when nothing is found, mirroring a C pointer into
	/// the string or NULL.
	/// </summary>
	public static string StringFunctionsClassText
	{
		// isXDigit accepts any character that Character.isDigit accepts, plus the letters A
		// through F in either case.
		get
		{
			// strTok keeps activeString and activePosition as static state shared by every caller,
			// so a non-null string restarts tokenizing and null continues from the last position.
			// Each call first steps past the delimiter that ended the previous token. Trace for
			// "a,,b" with ",": the first call goes from -1 to 0 and returns "a", stopping at 1.
			// The second call moves to 2, skips the comma there, and returns "b", ending at 4. The
			// third call sees a position equal to the length and returns null.
			return (App.HelperClassPackageName.Length > 0 ? "package " + App.HelperClassPackageName + ";\r" : "") +
				"\r" +
				"// ----------------------------------------------------------------------------------------\r" +
				"// Copyright © " + CopyrightInfo.CopyrightYearRange(App.ProductName) + " Contoso Converters Ltd.\r" +
				"// This class can be used by anyone provided that the copyright notice remains intact.\r" +
				"//\r" +
				"// This class provides the ability to replicate various classic C string functions\r" +
				"// which don't have exact equivalents in the Java framework.\r" +
				"// ----------------------------------------------------------------------------------------\r" +
				"public final class " + StringFunctionsClassName + "\r" +
				"{\r" +
				"	// ------------------------------------------------------------------------------------\r" +
				"	// This method allows replacing a single character in a string, to help convert\r" +
				"	// C++ code where a single character in a character array is replaced.\r" +
				"	// ------------------------------------------------------------------------------------\r" +
				"	public static String changeCharacter(String sourceString, int charIndex, char newChar)\r" +
				"	{\r" +
				"		return (charIndex > 0 ? sourceString.substring(0, charIndex) : \"\")\r" +
				"			+ Character.toString(newChar) + (charIndex < sourceString.length() - 1 ? sourceString.substring(charIndex + 1) : \"\");\r" +
				"	}\r" +
				"\r" +
				"	// ------------------------------------------------------------------------------------\r" +
				"	// This method replicates the classic C string function 'isxdigit' (and 'iswxdigit').\r" +
				"	// ------------------------------------------------------------------------------------\r" +
				"	public static boolean isXDigit(char character)\r" +
				"	{\r" +
				"		if (Character.isDigit(character))\r" +
				"			return true;\r" +
				"		else if (\"ABCDEFabcdef\".indexOf(character) > -1)\r" +
				"			return true;\r" +
				"		else\r" +
				"			return false;\r" +
				"	}\r" +
				"\r" +
				"	// ------------------------------------------------------------------------------------\r" +
				"	// This method replicates the classic C string function 'strchr' (and 'wcschr').\r" +
				"	// ------------------------------------------------------------------------------------\r" +
				"	public static String strChr(String stringToSearch, char charToFind)\r" +
				"	{\r" +
				"		int index = stringToSearch.indexOf(charToFind);\r" +
				"		if (index > -1)\r" +
				"			return stringToSearch.substring(index);\r" +
				"		else\r" +
				"			return null;\r" +
				"	}\r" +
				"\r" +
				"	// ------------------------------------------------------------------------------------\r" +
				"	// This method replicates the classic C string function 'strrchr' (and 'wcsrchr').\r" +
				"	// ------------------------------------------------------------------------------------\r" +
				"	public static String strRChr(String stringToSearch, char charToFind)\r" +
				"	{\r" +
				"		int index = stringToSearch.lastIndexOf(charToFind);\r" +
				"		if (index > -1)\r" +
				"			return stringToSearch.substring(index);\r" +
				"		else\r" +
				"			return null;\r" +
				"	}\r" +
				"\r" +
				"	// ------------------------------------------------------------------------------------\r" +
				"	// This method replicates the classic C string function 'strstr' (and 'wcsstr').\r" +
				"	// ------------------------------------------------------------------------------------\r" +
				"	public static String strStr(String stringToSearch, String stringToFind)\r" +
				"	{\r" +
				"		int index = stringToSearch.indexOf(stringToFind);\r" +
				"		if (index > -1)\r" +
				"			return stringToSearch.substring(index);\r" +
				"		else\r" +
				"			return null;\r" +
				"	}\r" +
				"\r" +
				"	// ------------------------------------------------------------------------------------\r" +
				"	// This method replicates the classic C string function 'strtok' (and 'wcstok').\r" +
				"	// ------------------------------------------------------------------------------------\r" +
				"	private static String activeString;\r" +
				"	private static int activePosition;\r" +
				"	public static String strTok(String stringToTokenize, String delimiters)\r" +
				"	{\r" +
				"		if (stringToTokenize != null)\r" +
				"		{\r" +
				"			activeString = stringToTokenize;\r" +
				"			activePosition = -1;\r" +
				"		}\r" +
				"\r" +
				"		// the stringToTokenize was never set:\r" +
				"		if (activeString == null)\r" +
				"			return null;\r" +
				"\r" +
				"		// all tokens have already been extracted:\r" +
				"		if (activePosition == activeString.length())\r" +
				"			return null;\r" +
				"\r" +
				"		// bypass delimiters:\r" +
				"		activePosition++;\r" +
				"		while (activePosition < activeString.length() && delimiters.indexOf(activeString.charAt(activePosition)) > -1)\r" +
				"		{\r" +
				"			activePosition++;\r" +
				"		}\r" +
				"\r" +
				"		// only delimiters were left, so return null:\r" +
				"		if (activePosition == activeString.length())\r" +
				"			return null;\r" +
				"\r" +
				"		// get starting position of string to return:\r" +
				"		int startingPosition = activePosition;\r" +
				"\r" +
				"		// read until next delimiter:\r" +
				"		do\r" +
				"		{\r" +
				"			activePosition++;\r" +
				"		} while (activePosition < activeString.length() && delimiters.indexOf(activeString.charAt(activePosition)) == -1);\r" +
				"\r" +
				"		return activeString.substring(startingPosition, activePosition);\r" +
				"	}\r" +
				"}";
		}
	}

	#endregion

	#region ConsoleInput

	/// <summary>
	/// Used in the class declaration emitted by ConsoleInputClassText.
	/// </summary>
	public static string ConsoleInputClassName
	{
		get
		{
			return "ConsoleInput";
		}
	}

	/// <summary>
	/// goodLastRead is set only by readToWhiteSpace, so lastReadWasGood reflects the most recent
	/// readToWhiteSpace call and ignores readLine and scanfRead.
	/// </summary>
	public static string ConsoleInputClassText
	{
		get
		{
			return (App.HelperClassPackageName.Length > 0 ? "package " + App.HelperClassPackageName + ";\r" : "") +
				"\r" +
				"// ----------------------------------------------------------------------------------------\r" +
				"// Copyright © " + CopyrightInfo.CopyrightYearRange(App.ProductName) + " Contoso Converters Ltd.\r" +
				"// This class can be used by anyone provided that the copyright notice remains intact.\r" +
				"//\r" +
				"// This class provides the ability to convert basic C++ 'cin' behavior.\r" +
				"// ----------------------------------------------------------------------------------------\r" +
				"public final class " + ConsoleInputClassName + "\r" +
				"{\r" +
				"	private static boolean goodLastRead = false;\r" +
				"\r" +
				"	public static boolean lastReadWasGood()\r" +
				"	{\r" +
				"		return goodLastRead;\r" +
				"	}\r" +
				"\r" +
				"	public static String readToWhiteSpace(boolean skipLeadingWhiteSpace)\r" +
				"	{\r" +
				"		String input = \"\";\r" +
				"		try\r" +
				"		{\r" +
				"		char nextChar;\r" +
				"		int nextRead;\r" +
				"		while (Character.isWhitespace(nextChar = (char)System.in.read()))\r" +
				"		{\r" +
				"			// accumulate leading white space if skipLeadingWhiteSpace is false:\r" +
				"			if (!skipLeadingWhiteSpace)\r" +
				"			{\r" +
				"				input += nextChar;\r" +
				"			}\r" +
				"		}\r" +
				"		// the first non white space character:\r" +
				"		if (nextChar != '\\uffff')\r" +
				"			input += nextChar;\r" +
				"\r" +
				"		// accumulate characters until white space is reached:\r" +
				"		while (nextChar != '\\uffff' && (nextRead = System.in.read()) != -1 && !Character.isWhitespace(nextChar = (char)nextRead))\r" +
				"		{\r" +
				"			input += nextChar;\r" +
				"		}\r" +
				"		}\r" +
				"		catch (java.io.IOException e)\r" +
				"		{\r" +
				"		}\r" +
				"\r" +
				"		goodLastRead = input.length() > 0;\r" +
				"		return input;\r" +
				"	}\r" +
				"\r" +
				"	public static String readLine()\r" +
				"	{\r" +
				"		String input = \"\";\r" +
				"		try\r" +
				"		{\r" +
				"		int nextRead;\r" +
				"		while ((nextRead = System.in.read()) != -1 && nextRead != '\\n')\r" +
				"		{\r" +
				"			if (nextRead != '\\r')\r" +
				"				input += (char)nextRead;\r" +
				"		}\r" +
				"		}\r" +
				"		catch (java.io.IOException e)\r" +
				"		{\r" +
				"		}\r" +
				"\r" +
				"		return input;\r" +
				"	}\r" +
				"\r" +
				"	public static String scanfRead()\r" +
				"	{\r" +
				"		return scanfRead(null, -1);\r" +
				"	}\r" +
				"\r" +
				"	public static String scanfRead(String unwantedSequence)\r" +
				"	{\r" +
				"		return scanfRead(unwantedSequence, -1);\r" +
				"	}\r" +
				"\r" +
				"	public static String scanfRead(String unwantedSequence, int maxFieldLength)\r" +
				"	{\r" +
				"		String input = \"\";\r" +
				"\r" +
				"		try\r" +
				"		{\r" +
				"		char nextChar;\r" +
				"		int nextRead;\r" +
				"		if (unwantedSequence != null)\r" +
				"		{\r" +
				"			nextChar = '\\0';\r" +
				"			for (int charIndex = 0; charIndex < unwantedSequence.length(); charIndex++)\r" +
				"			{\r" +
				"				if (Character.isWhitespace(unwantedSequence.charAt(charIndex)))\r" +
				"				{\r" +
				"					// ignore all subsequent white space:\r" +
				"					while (Character.isWhitespace(nextChar = (char)System.in.read()))\r" +
				"					{\r" +
				"					}\r" +
				"				}\r" +
				"				else\r" +
				"				{\r" +
				"					// ensure each character matches the expected character in the sequence:\r" +
				"					nextChar = (char)System.in.read();\r" +
				"					if (nextChar != unwantedSequence.charAt(charIndex))\r" +
				"						return null;\r" +
				"					nextChar = '\\0';\r" +
				"				}\r" +
				"			}\r" +
				"\r" +
				"			if (nextChar != '\\0')\r" +
				"			{\r" +
				"				input = (new Character(nextChar)).toString();\r" +
				"				if (maxFieldLength == 1)\r" +
				"					return input;\r" +
				"			}\r" +
				"		}\r" +
				"\r" +
				"		while ((nextRead = System.in.read()) != -1 && !Character.isWhitespace(nextChar = (char)nextRead))\r" +
				"		{\r" +
				"			input += nextChar;\r" +
				"			if (maxFieldLength == input.length())\r" +
				"				return input;\r" +
				"		}\r" +
				"		}\r" +
				"		catch (java.io.IOException e)\r" +
				"		{\r" +
				"		}\r" +
				"\r" +
				"		return input;\r" +
				"	}\r" +
				"}";
		}
	}

	#endregion

	#region RandomNumbers

	/// <summary>
	/// Spliced into the emitted class declaration and into the qualified name below.
	/// </summary>
	public static string RandomNumberClassName
	{
		get
		{
			return "RandomNumbers";
		}
	}

	/// <summary>
	/// Qualified with the package setting in the same way as the other helper names.
	/// </summary>
	public static string RandomNumberClassNamePackageQualified
	{
		get
		{
			if (App.HelperClassPackageName.Length > 0)
			{
				return App.HelperClassPackageName + "." + RandomNumberClassName;
			}
			else
			{
				return RandomNumberClassName;
			}
		}
	}

	/// <summary>
	/// The generated class holds a single shared java.util.Random, created lazily.
	/// </summary>
	public static string RandomNumberClassText
	{
		get
		{
			// Both nextNumber overloads create an unseeded Random on first use if seed has not
			// run. seed(int) replaces it, so the same seed repeats the same sequence, like srand.
			// nextNumber() draws from the whole int range, negatives included, while
			// nextNumber(ceiling) returns 0 to ceiling - 1. Java's nextInt throws
			// IllegalArgumentException when ceiling is not positive.
			return (App.HelperClassPackageName.Length > 0 ? "package " + App.HelperClassPackageName + ";\r" : "") +
				"\r" +
				"// ----------------------------------------------------------------------------------------\r" +
				"// Copyright © " + CopyrightInfo.CopyrightYearRange(App.ProductName) + " Contoso Converters Ltd.\r" +
				"// This class can be used by anyone provided that the copyright notice remains intact.\r" +
				"//\r" +
				"// This class provides the ability to replicate the behavior of the C/C++ functions for \r" +
				"// generating random numbers.\r" +
				"// 'rand' converts to the parameterless overload of NextNumber\r" +
				"// 'random' converts to the single-parameter overload of NextNumber\r" +
				"// 'randomize' converts to the parameterless overload of Seed\r" +
				"// 'srand' converts to the single-parameter overload of Seed\r" +
				"// ----------------------------------------------------------------------------------------\r" +
				"public final class " + RandomNumberClassName + "\r" +
				"{\r" +
				"	private static java.util.Random r;\r" +
				"\r" +
				"	public static int nextNumber()\r" +
				"	{\r" +
				"		if (r == null)\r" +
				"			seed();\r" +
				"\r" +
				"		return r.nextInt();\r" +
				"	}\r" +
				"\r" +
				"	public static int nextNumber(int ceiling)\r" +
				"	{\r" +
				"		if (r == null)\r" +
				"			seed();\r" +
				"\r" +
				"		return r.nextInt(ceiling);\r" +
				"	}\r" +
				"\r" +
				"	public static void seed()\r" +
				"	{\r" +
				"		r = new java.util.Random();\r" +
				"	}\r" +
				"\r" +
				"	public static void seed(int seed)\r" +
				"	{\r" +
				"		r = new java.util.Random(seed);\r" +
				"	}\r" +
				"}";
		}
	}

	#endregion

	#region Pair

	/// <summary>
	/// Used as the generic class name and in all three constructor declarations of the emitted
	/// Pair.
	/// </summary>
	public static string PairTupleClassName
	{
		get
		{
			return "Pair";
		}
	}

	public static string PairTupleClassNamePackageQualified
	{
		get
		{
			if (App.HelperClassPackageName.Length > 0)
			{
				return App.HelperClassPackageName + "." + PairTupleClassName;
			}
			else
			{
				return PairTupleClassName;
			}
		}
	}

	/// <summary>
	/// Qualified names follow the same rule: "helpers" gives "helpers.Pair".
	/// </summary>
	public static string PairTupleClassText
	{
		get
		{
			// The copy constructor copies the two references, not the objects they point to, so a
			// copy and its source share mutable members. The parameterless constructor leaves both
			// fields null.
			return (App.HelperClassPackageName.Length > 0 ? "package " + App.HelperClassPackageName + ";\r" : "") +
				"\r" +
				"// ----------------------------------------------------------------------------------------\r" +
				"// Copyright © " + CopyrightInfo.CopyrightYearRange(App.ProductName) + " Contoso Converters Ltd.\r" +
				"// This class can be used by anyone provided that the copyright notice remains intact.\r" +
				"//\r" +
				"// This class replaces the C++ std::pair type.\r" +
				"// ----------------------------------------------------------------------------------------\r" +
				"public final class " + PairTupleClassName + "<T1, T2>\r" +
				"{\r" +
				"	public T1 first;\r" +
				"	public T2 second;\r" +
				"\r" +
				"	public " + PairTupleClassName + "()\r" +
				"	{\r" +
				"		first = null;\r" +
				"		second = null;\r" +
				"	}\r" +
				"\r" +
				"	public " + PairTupleClassName + "(T1 firstValue, T2 secondValue)\r" +
				"	{\r" +
				"		first = firstValue;\r" +
				"		second = secondValue;\r" +
				"	}\r" +
				"\r" +
				"	public " + PairTupleClassName + "(" + PairTupleClassName + "<T1, T2> pairToCopy)\r" +
				"	{\r" +
				"		first = pairToCopy.first;\r" +
				"		second = pairToCopy.second;\r" +
				"	}\r" +
				"}";
		}
	}

	#endregion

	#region VectorHelper

	/// <summary>
	/// Used in the emitted class declaration and in VectorHelperClassNamePackageQualified.
	/// </summary>
	public static string VectorHelperClassName
	{
		get
		{
			return "VectorHelper";
		}
	}

	public static string VectorHelperClassNamePackageQualified
	{
		get
		{
			if (App.HelperClassPackageName.Length > 0)
			{
				return App.HelperClassPackageName + "." + VectorHelperClassName;
			}
			else
			{
				return VectorHelperClassName;
			}
		}
	}

	/// <summary>
	/// The import line is emitted after the header comment, which Java permits because comments may
	/// appear anywhere before the type declaration.
	/// </summary>
	public static string VectorHelperText
	{
		// resize shrinks by removing from the end downward: going from 5 elements to 3 removes
		// index 4 and then index 3. It grows by appending the same value reference until the size
		// is reached, so 2 to 4 appends it twice. The overload without a value pads with null.
		get
		{
			// swap copies list1 into a temporary list before clearing it, since clearing first
			// would lose its contents, and both list objects keep their identities.
			// initializedArrayList returns an empty list when size is zero or less. Each
			// nestedArrayList call builds a separate inner list per outer slot, but in the
			// three-argument form every element refers to the same value.
			return (App.HelperClassPackageName.Length > 0 ? "package " + App.HelperClassPackageName + ";\r" : "") +
				"\r" +
				"// ----------------------------------------------------------------------------------------\r" +
				"// Copyright © " + CopyrightInfo.CopyrightYearRange(App.ProductName) + " Contoso Converters Ltd.\r" +
				"// This class can be used by anyone provided that the copyright notice remains intact.\r" +
				"//\r" +
				"// This class is used to convert some of the C++ std::vector methods to Java.\r" +
				"// ----------------------------------------------------------------------------------------\r" +
				"import java.util.*;\r" +
				"\r" +
				"public final class " + VectorHelperClassName + "\r" +
				"{\r" +
				"	public static <T> void resize(ArrayList<T> list, int newSize)\r" +
				"	{\r" +
				"		resize(list, newSize, null);\r" +
				"	}\r" +
				"\r" +
				"	public static <T> void resize(ArrayList<T> list, int newSize, T value)\r" +
				"	{\r" +
				"		if (list.size() > newSize)\r" +
				"		{\r" +
				"			for (int i = list.size() - 1; i >= newSize; i--)\r" +
				"			{\r" +
				"				list.remove(i);\r" +
				"			}\r" +
				"		}\r" +
				"		else if (list.size() < newSize)\r" +
				"		{\r" +
				"			for (int i = list.size(); i < newSize; i++)\r" +
				"			{\r" +
				"				list.add(value);\r" +
				"			}\r" +
				"		}\r" +
				"	}\r" +
				"\r" +
				"	public static <T> void swap(ArrayList<T> list1, ArrayList<T> list2)\r" +
				"	{\r" +
				"		ArrayList<T> temp = new ArrayList<T>(list1);\r" +
				"		list1.clear();\r" +
				"		list1.addAll(list2);\r" +
				"		list2.clear();\r" +
				"		list2.addAll(temp);\r" +
				"	}\r" +
				"\r" +
				"	public static <T> ArrayList<T> initializedArrayList(int size, T value)\r" +
				"	{\r" +
				"		ArrayList<T> temp = new ArrayList<T>();\r" +
				"		for (int count = 1; count <= size; count++)\r" +
				"		{\r" +
				"			temp.add(value);\r" +
				"		}\r" +
				"\r" +
				"		return temp;\r" +
				"	}\r" +
				"\r" +
				"	public static <T> ArrayList<ArrayList<T>> nestedArrayList(int outerSize, int innerSize)\r" +
				"	{\r" +
				"		ArrayList<ArrayList<T>> temp = new ArrayList<ArrayList<T>>();\r" +
				"		for (int count = 1; count <= outerSize; count++)\r" +
				"		{\r" +
				"			temp.add(initializedArrayList(innerSize, (T)null));\r" +
				"		}\r" +
				"\r" +
				"		return temp;\r" +
				"	}\r" +
				"\r" +
				"	public static <T> ArrayList<ArrayList<T>> nestedArrayList(int outerSize, int innerSize, T value)\r" +
				"	{\r" +
				"		ArrayList<ArrayList<T>> temp = new ArrayList<ArrayList<T>>();\r" +
				"		for (int count = 1; count <= outerSize; count++)\r" +
				"		{\r" +
				"			temp.add(initializedArrayList(innerSize, value));\r" +
				"		}\r" +
				"\r" +
				"		return temp;\r" +
				"	}\r" +
				"}";
		}
	}

	#endregion
}
