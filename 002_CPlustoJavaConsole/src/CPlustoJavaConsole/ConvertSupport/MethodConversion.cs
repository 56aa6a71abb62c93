/*
 * Reworks function text in independent steps. It strips a Class:: qualifier from out-of-line
 * definitions and flags constructors, and tidies spaces before '('. It also flattens
 * function-pointer declarators, adds access modifiers and ';', renames tuple and pair, and deletes
 * a single '*'. Callers pass text by ref and read the edited result back.
 */
using System.Collections.Generic;

internal static class MethodConversion
{
	public static void AdjustMethodName(ref string line, string methodName, bool isPrototype, bool isAnalysisPass, out bool isConstructor)
	{
		isConstructor = false;
		int nameIndex = -1;
		// Finds the first whole-word match of the method name that is directly preceded by '::'.
		// If there is none, nameIndex ends at -1 and the line is returned unchanged.
		while (methodName.Length > 0 && (nameIndex = StringUtility.IndexOfWord(line, methodName, nameIndex + 1, true)) > -1)
		{
			if (nameIndex >= 2 && line.Substring(0, nameIndex).EndsWith("::"))
			{
				break;
			}
		}
		if (nameIndex < 2)
		{
			return;
		}
		int qualifierEnd = line.LastIndexOf("::", nameIndex);
		int qualifierStart = qualifierEnd;
		// Walks left over name characters and colons, jumping from each '>' to its '<', to find
		// where the qualifier starts.
		while (qualifierStart > 0 && (char.IsLetterOrDigit(line[qualifierStart - 1]) || line[qualifierStart - 1] == '_' || line[qualifierStart - 1] == ':' || line[qualifierStart - 1] == '>'))
		{
			qualifierStart = line[qualifierStart - 1] == '>' ? EnclosureHelper.GetEnclosureStartPos(line, qualifierStart - 1) : qualifierStart - 1;
			if (qualifierStart < 0)
			{
				return;
			}
		}
		// Example: "void Foo<T>::Foo(int)" with method Foo has qualifier "Foo<T>" and class Foo.
		// isConstructor is set, and the line becomes "void Foo(int)".
		string qualifier = line.Substring(qualifierStart, qualifierEnd - qualifierStart);
		int templateStart = qualifier.IndexOf('<');
		string className = NameHelper.GetLastWord(templateStart > -1 ? qualifier.Substring(0, templateStart) : qualifier, -1);
		isConstructor = className == methodName || methodName == "~" + className;
		line = line.Substring(0, qualifierStart) + line.Substring(nameIndex);
	}

	public static bool OperatorOverloadMethodMatches(ref string line, int parameterListStartPos) => _g19.RemoveTemplateSpecialization(ref line, parameterListStartPos);

	public static void SkipSpaces(ref string line, ref int position)
	{
		// Deletes spaces just before a '(' at position, moving position left with each deletion,
		// then steps past any spaces. For example, "f (x)" at 2 becomes "f(x)" at 1.
		while (position > 0 && position < line.Length && line[position] == '(' && line[position - 1] == ' ')
		{
			line = line.Remove(position - 1, 1);
			position--;
		}
		while (position < line.Length && line[position] == ' ')
		{
			position++;
		}
	}

	public static void ConvertFunctionDefinition(ref string definition, List<string> lines, ref int lineIndex, bool isClassMember, bool isParameter, bool isLocalDeclaration, string accessModifier)
	{
		definition = definition.Trim();
		if (definition.StartsWith("typedef "))
		{
			definition = definition.Substring("typedef ".Length).TrimStart();
		}
		int openParen = definition.IndexOf('(');
		// A '(' followed by '*' marks a function-pointer declarator: "int (*cb)(int)" becomes "int
		// cb(int)".
		if (openParen > -1 && definition.Substring(openParen + 1).TrimStart().StartsWith("*"))
		{
			int closeParen = EnclosureHelper.GetEnclosedInParensEndPos(definition, openParen);
			if (closeParen > -1)
			{
				string name = definition.Substring(openParen + 1, closeParen - openParen - 1).Trim().TrimStart('*').Trim();
				definition = definition.Substring(0, openParen).TrimEnd() + " " + name + definition.Substring(closeParen + 1).TrimStart();
			}
		}
		// Parameters and locals never get the access modifier, and it is not added twice.
		// Non-parameters also receive a closing ';'.
		if (!isParameter && !isLocalDeclaration && accessModifier.Length > 0 && !definition.StartsWith(accessModifier + " "))
		{
			definition = accessModifier + " " + definition;
		}
		if (!TextSearch.EndsWithChar(definition, ';') && !isParameter)
		{
			definition += ";";
		}
	}

	public static void IdentifyReferenceObjectTypeParameter(ref string declaration, out bool isStlTuple, out string stlTupleTypeName, ref string typeName, string templateArguments)
	{
		string simpleName = typeName.Replace("std::", "").Trim();
		isStlTuple = simpleName == "tuple" || simpleName == "pair";
		stlTupleTypeName = "";
		if (!isStlTuple)
		{
			return;
		}
		// Example: "std::pair" gives Pair. The type text with its arguments is replaced by Pair
		// plus the same arguments in the declaration, and typeName becomes Pair.
		stlTupleTypeName = char.ToUpper(simpleName[0]) + simpleName.Substring(1);
		declaration = StringUtility.ReplaceWord(declaration, typeName + templateArguments, stlTupleTypeName + templateArguments, false, true);
		typeName = stlTupleTypeName;
	}

	public static void RemovePtrFromTypePtrString(ref string declaration, int pointerPosition)
	{
		// Positions outside the text, or not on a '*', leave the declaration unchanged.
		if (pointerPosition < 0 || pointerPosition >= declaration.Length || declaration[pointerPosition] != '*')
		{
			return;
		}
		declaration = declaration.Remove(pointerPosition, 1);
		// Leaves exactly one space where the '*' was: "int * p" at 4 and "int*p" at 3 both become
		// "int p".
		if (pointerPosition > 0 && pointerPosition < declaration.Length && declaration[pointerPosition - 1] == ' ' && declaration[pointerPosition] == ' ')
		{
			declaration = declaration.Remove(pointerPosition, 1);
		}
		else if (pointerPosition < declaration.Length && pointerPosition > 0 && declaration[pointerPosition - 1] != ' ' && declaration[pointerPosition] != ' ')
		{
			declaration = declaration.Insert(pointerPosition, " ");
		}
	}
}
