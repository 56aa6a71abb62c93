/*
 * Records element types during a conversion and then writes Java source for a helper class named
 * Arrays. Conversion code registers each needed type through the three AddTo methods, which fill
 * sets that stay shared until Clear runs. ClassDeclaration then emits one method per recorded
 * type: create-and-fill, pad with null, or pad with new instances, followed by a generic
 * deleteArray. The three name-building methods give each emitted method its name, so the names
 * built elsewhere for calls must come from the same type strings.
 */
using System.Collections.Generic;

internal static partial class Arrays
{

	/// <summary>
	/// Static sets, one per kind of helper method, filled across a conversion; a HashSet keeps each
	/// type name once, so each generated method appears only once.
	/// </summary>
	private static readonly HashSet<string> _defaultInitialized = new HashSet<string>();
	private static readonly HashSet<string> _padded0 = new HashSet<string>();
	private static readonly HashSet<string> _padded1 = new HashSet<string>();

	public static string ClassName
	{
		get
		{
			return "Arrays";
		}
	}

	/// <summary>
	/// Qualifies the class name only when a helper package is set, e.g. package "util" gives
	/// "util.Arrays", and an empty package gives plain "Arrays".
	/// </summary>
	public static string ClassNameWithPackage
	{
		get
		{
			if (App.HelperClassPackageName.Length > 0)
			{
				return App.HelperClassPackageName + "." + ClassName;
			}
			return ClassName;
		}
	}

	public static string DeleteArrayMethodName
	{
		get
		{
			return "deleteArray";
		}
	}

	/// <summary>
	/// Empties all three sets; without this, types from an earlier conversion would still produce
	/// methods in the next helper class.
	/// </summary>
	public static void Clear()
	{
		_defaultInitialized.Clear();
		_padded0.Clear();
		_padded1.Clear();
	}

	/// <summary>
	/// Registering the same type again leaves the set unchanged.
	/// </summary>
	public static void AddToDefaultInitialized(string variableType)
	{
		if (!_defaultInitialized.Contains(variableType))
		{
			_defaultInitialized.Add(variableType);
		}
	}

	public static void AddToPadded0(string variableType)
	{
		if (!_padded0.Contains(variableType))
		{
			_padded0.Add(variableType);
		}
	}

	public static void AddToPadded1(string variableType)
	{
		if (!_padded1.Contains(variableType))
		{
			_padded1.Add(variableType);
		}
	}

	/// <summary>
	/// Builds "initializeWithDefault" + the base name, then "Of" + each generic argument in turn,
	/// then "Instances". For a base Foo with one argument Bar this gives
	/// initializeWithDefaultFooOfBarInstances.
	/// </summary>
	public static string InitializeArrayWithDefaultMethodNameUsingExplicitType(string variableType)
	{
		string type, genericArgs, remainder;
		TypeNames.GetTypeInfo(variableType, out type, out genericArgs, out remainder);
		string name = StringHelper.ToUpperCaseFirst(TypeNames.CheckForReservedWords(type));
		string result = "initializeWithDefault" + name;
		// Each pass pops the first token from the remaining argument list and parses it, and
		// GetTypeInfo writes the rest back into genericArgs. The loop ends once nothing is left.
		while (genericArgs.Length > 0)
		{
			string arg, remainder2;
			TypeNames.GetTypeInfo(TokenLists.PopFirstToken(genericArgs), out arg, out genericArgs, out remainder2);
			string name2 = StringHelper.ToUpperCaseFirst(TypeNames.CheckForReservedWords(arg));
			result += "Of" + name2;
		}
		return result + "Instances";
	}

	/// <summary>
	/// Same scheme as above, but with the prefix "pad" and the suffix "ArrayWithNull".
	/// </summary>
	public static string PadMethodNameUsingExplicitType(string variableType)
	{
		string type, genericArgs, remainder;
		TypeNames.GetTypeInfo(variableType, out type, out genericArgs, out remainder);
		string name = StringHelper.ToUpperCaseFirst(TypeNames.CheckForReservedWords(type));
		string result = "pad" + name;
		while (genericArgs.Length > 0)
		{
			string arg, remainder2;
			TypeNames.GetTypeInfo(TokenLists.PopFirstToken(genericArgs), out arg, out genericArgs, out remainder2);
			string name2 = StringHelper.ToUpperCaseFirst(TypeNames.CheckForReservedWords(arg));
			result += "Of" + name2;
		}
		return result + "ArrayWithNull";
	}

	/// <summary>
	/// Same scheme with the prefix "padWithDefault" and the suffix "Instances".
	/// </summary>
	public static string PadWithDefaultMethodNameUsingExplicitType(string variableType)
	{
		string type, genericArgs, remainder;
		TypeNames.GetTypeInfo(variableType, out type, out genericArgs, out remainder);
		string name = StringHelper.ToUpperCaseFirst(TypeNames.CheckForReservedWords(type));
		string result = "padWithDefault" + name;
		while (genericArgs.Length > 0)
		{
			string arg, remainder2;
			TypeNames.GetTypeInfo(TokenLists.PopFirstToken(genericArgs), out arg, out genericArgs, out remainder2);
			string name2 = StringHelper.ToUpperCaseFirst(TypeNames.CheckForReservedWords(arg));
			result += "Of" + name2;
		}
		return result + "Instances";
	}

	public static string ClassDeclaration
	{
		get
		{
			// When no type was registered, no helper class is written at all, including
			// deleteArray.
			if (_defaultInitialized.Count == 0 && _padded0.Count == 0 && _padded1.Count == 0)
			{
				return "";
			}

			// The emitted text uses \r\n line breaks and tab indents throughout.
			string program = App.HelperClassPackageName.Length > 0 ? "package " + App.HelperClassPackageName + ";" : "";
			program += "\r\n";
			program += "\r\n// ----------------------------------------------------------------------------------------";
			program += "\r\n// Copyright © " + CopyrightInfo.CopyrightYearRange(App.ProductName) + " Code Converters, Inc.";
			program += "\r\n// This class can be used by anyone provided that the copyright notice remains intact.";
			program += "\r\n//";
			program += "\r\n// This class provides the ability to initialize and delete array elements.";
			program += "\r\n// ----------------------------------------------------------------------------------------";
			program += "\r\npublic final class " + ClassName;
			program += "\r\n{";
			// first puts a blank line between the three sections, and firstLoop does the same
			// between methods inside one section.
			bool first = true;
			if (_defaultInitialized.Count > 0)
			{
				if (!first)
				{
					program += "\r\n";
				}
				first = false;
				bool firstLoop = false;
				foreach (var instance in _defaultInitialized)
				{
					if (firstLoop)
					{
						program += "\r\n";
					}
					else
					{
						firstLoop = true;
					}
					string type;
					// An unqualified name gets the import package prefix, e.g. "pkg" and "Foo"
					// become "pkg.Foo". Names that already contain a dot are kept as they are.
					if (Options.PackageName.ImportPackageName.Length > 0 && instance.IndexOf('.') == -1)
					{
						type = Options.PackageName.ImportPackageName + "." + instance;
					}
					else
					{
						type = instance;
					}
					// MakeSafeImportName may rewrite type. The method name and all emitted text
					// are built from the rewritten value, not the raw set entry.
					ImportNames.MakeSafeImportName(ref type);
					program += "\r\n\tpublic static " + type + "[] " + InitializeArrayWithDefaultMethodNameUsingExplicitType(type) + "(int length)";
					program += "\r\n\t{";
					program += "\r\n\t\t" + type + "[] array = new " + type + "[length];";
					program += "\r\n\t\tfor (int i = 0; i < length; i++)";
					program += "\r\n\t\t{";
					// Only a final type equal to exactly "String" gets empty strings. Every other
					// type is filled with a new instance from a no-argument constructor.
					if (type == "String")
					{
						program += "\r\n\t\t\tarray[i] = \"\";";
					}
					else
					{
						program += "\r\n\t\t\tarray[i] = new " + type + "();";
					}
					program += "\r\n\t\t}";
					program += "\r\n\t\treturn array;";
					program += "\r\n\t}";
				}
			}
			if (_padded0.Count > 0)
			{
				if (!first)
				{
					program += "\r\n";
				}
				first = false;
				bool firstLoop = false;
				foreach (var instance in _padded0)
				{
					if (firstLoop)
					{
						program += "\r\n";
					}
					else
					{
						firstLoop = true;
					}
					string type;
					if (Options.PackageName.ImportPackageName.Length > 0 && instance.IndexOf('.') == -1)
					{
						type = Options.PackageName.ImportPackageName + "." + instance;
					}
					else
					{
						type = instance;
					}
					ImportNames.MakeSafeImportName(ref type);
					// The emitted method copies existingItems into a longer array. The new tail
					// stays null, since that is Java's default for object arrays.
					program += "\r\n\tpublic static " + type + "[] " + PadMethodNameUsingExplicitType(type) + "(int length, " + type + "[] existingItems)";
					program += "\r\n\t{";
					program += "\r\n\t\tif (length > existingItems.length)";
					program += "\r\n\t\t{";
					program += "\r\n\t\t\t" + type + "[] array = new " + type + "[length];";
					program += "\r\n";
					program += "\r\n\t\t\tfor (int i = 0; i < existingItems.length; i++)";
					program += "\r\n\t\t\t{";
					program += "\r\n\t\t\t\tarray[i] = existingItems[i];";
					program += "\r\n\t\t\t}";
					program += "\r\n";
					program += "\r\n\t\t\treturn array;";
					program += "\r\n\t\t}";
					// When length is not larger, the emitted code returns the original array
					// itself, so it is neither shortened nor copied.
					program += "\r\n\t\telse";
					program += "\r\n\t\t\treturn existingItems;";
					program += "\r\n\t}";
				}
			}
			if (_padded1.Count > 0)
			{
				if (!first)
				{
					program += "\r\n";
				}
				first = false;
				bool firstLoop = false;
				foreach (var instance in _padded1)
				{
					if (firstLoop)
					{
						program += "\r\n";
					}
					else
					{
						firstLoop = true;
					}
					string type;
					if (Options.PackageName.ImportPackageName.Length > 0 && instance.IndexOf('.') == -1)
					{
						type = Options.PackageName.ImportPackageName + "." + instance;
					}
					else
					{
						type = instance;
					}
					ImportNames.MakeSafeImportName(ref type);
					program += "\r\n\tpublic static " + type + "[] " + PadWithDefaultMethodNameUsingExplicitType(type) + "(int length, " + type + "[] existingItems)";
					program += "\r\n\t{";
					program += "\r\n\t\tif (length > existingItems.length)";
					program += "\r\n\t\t{";
					program += "\r\n\t\t\t" + type + "[] array = new " + type + "[length];";
					program += "\r\n";
					program += "\r\n\t\t\tfor (int i = 0; i < existingItems.length; i++)";
					program += "\r\n\t\t\t{";
					program += "\r\n\t\t\t\tarray[i] = existingItems[i];";
					program += "\r\n\t\t\t}";
					// Uses the raw set entry, not the qualified type. Types found in
					// NonPrimitiveValueTypes skip the fill loop, so their tail stays null.
					if (!NonPrimitiveValueTypes.Contains(instance))
					{
						program += "\r\n";
						// The fill starts at the old length, so copied elements are kept. For old
						// length 2 and length 5, indices 2 to 4 get new values.
						program += "\r\n\t\t\tfor (int i = existingItems.length; i < length; i++)";
						program += "\r\n\t\t\t{";
						if (type == "String")
						{
							program += "\r\n\t\t\t\tarray[i] = \"\";";
						}
						else
						{
							program += "\r\n\t\t\t\tarray[i] = new " + type + "();";
						}
						program += "\r\n\t\t\t}";
					}
					program += "\r\n";
					program += "\r\n\t\t\treturn array;";
					program += "\r\n\t\t}";
					program += "\r\n\t\telse";
					program += "\r\n\t\t\treturn existingItems;";
					program += "\r\n\t}";
				}
			}
			program += "\r\n";
			// Always emitted once the class is. It works on any array whose element type
			// implements java.io.Closeable.
			program += "\r\n\tpublic static <T extends java.io.Closeable> void " + DeleteArrayMethodName + "(T[] array)";
			program += "\r\n\t{";
			program += "\r\n\t\tfor (T element : array)";
			program += "\r\n\t\t{";
			// Null slots, such as the tails left by the pad methods, are skipped. An IOException
			// from close is rethrown unchecked, so callers need no throws clause.
			program += "\r\n\t\t\tif (element != null)";
			program += "\r\n\t\t\t\ttry { element.close(); } catch (java.io.IOException e) { throw new RuntimeException(e); }";
			program += "\r\n\t\t}";
			program += "\r\n\t}";
			program += "\r\n}";
			return program;
		}
	}
}
