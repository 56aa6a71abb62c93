using System.Collections.Generic;
using System.Linq;

internal sealed class Declarations
{
	private static readonly HashSet<string> Modifiers = new HashSet<string> { "const", "static", "final", "private", "protected", "public", "volatile", "transient" };

	private readonly string _typeName;
	private readonly string _templateArguments;
	private readonly string _arrayDimensions;
	private readonly bool _isPointer;

	public Declarations(string typeName, string templateArguments, string arrayDimensions, bool isPointer)
	{
		_typeName = typeName;
		_templateArguments = templateArguments;
		_arrayDimensions = arrayDimensions;
		_isPointer = isPointer;
	}

	public void ConvertUsage(ref string line, ref int start, ref int end)
	{
		if (_isPointer || !TryGetDeclarationStart(line, start, out int typeStart))
		{
			return;
		}
		string name = line.Substring(start, end - start);
		string fullTypeName = _typeName + _templateArguments;
		if (_arrayDimensions.Length == 0)
		{
			if (_g2940._g3005(line, end) == ';' && BasicTypeHelper.GetBasicType(_typeName) == BasicType.None && !TypeRegistry.Instance.IsEnumType(_typeName) && TypeRegistry.Instance.GetPrimativeType(_typeName) != DataTypeKind.FunctionPointerType)
			{
				line = line.Insert(end, " = new " + fullTypeName + "()");
			}
			else if (_g2940._g3005(line, end) == '=' && _g2893.Copyright_LorriVik_g2906(_typeName))
			{
				int valueStart = line.IndexOf('=', end) + 1;
				int valueEnd = line.LastIndexOf(';');
				string value = valueEnd > valueStart ? line.Substring(valueStart, valueEnd - valueStart) : "";
				if (_g4095.Copyright_LorriVik_g4131(ref value, _templateArguments, _typeName))
				{
					line = line.Substring(0, valueStart) + " " + value + line.Substring(valueEnd);
				}
			}
			return;
		}
		if (_g2940._g3005(line, end) != '[')
		{
			return;
		}
		List<string> dimensions = new List<string>();
		int position = line.IndexOf('[', end);
		while (position < line.Length && line[position] == '[')
		{
			int closeIndex = _g222._g230(line, position);
			if (closeIndex == -1)
			{
				return;
			}
			dimensions.Add(line.Substring(position + 1, closeIndex - position - 1).Trim());
			position = closeIndex + 1;
			while (position < line.Length && char.IsWhiteSpace(line[position]))
			{
				position++;
			}
		}
		string rest = line.Substring(position);
		string prefix = line.Substring(0, typeStart);
		string declaration;
		if (_typeName == "char" && dimensions.Count == 1 && rest.StartsWith("=") && TryGetCharArrayText(rest.Substring(1).Trim(), out string text, out string terminator))
		{
			declaration = "final String " + name + " = " + text + terminator;
		}
		else if (rest.StartsWith("="))
		{
			declaration = fullTypeName + ArraySuffix(dimensions.Count) + " " + name + " " + rest;
		}
		else if (rest.StartsWith(";") && dimensions.All(dimension => dimension.Length > 0))
		{
			declaration = fullTypeName + ArraySuffix(dimensions.Count) + " " + name + " = new " + fullTypeName + "[" + string.Join("][", dimensions) + "]" + rest;
		}
		else
		{
			return;
		}
		line = prefix + declaration;
		start = _g2940.Copyright_LorriVik_g2991(line, name, prefix.Length, true);
		end = start + name.Length;
	}

	private bool TryGetDeclarationStart(string line, int start, out int typeStart)
	{
		string compactTypeName = Copyright_LorriVik_g2916._g2917(_typeName + _templateArguments);
		typeStart = start;
		int matched = compactTypeName.Length;
		while (typeStart > 0 && matched > 0)
		{
			typeStart--;
			if (char.IsWhiteSpace(line[typeStart]))
			{
				continue;
			}
			matched--;
			if (line[typeStart] != compactTypeName[matched])
			{
				return false;
			}
		}
		if (matched > 0 || typeStart == start)
		{
			return false;
		}
		string before = line.Substring(0, typeStart);
		if (before.Length > 0 && !char.IsWhiteSpace(before[before.Length - 1]))
		{
			return false;
		}
		return before.Split(new char[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries).All(Modifiers.Contains);
	}

	private static string ArraySuffix(int dimensionCount)
	{
		return string.Concat(Enumerable.Repeat("[]", dimensionCount));
	}

	private static bool TryGetCharArrayText(string initializer, out string text, out string terminator)
	{
		text = "";
		int valueEnd = initializer.LastIndexOf(';');
		terminator = valueEnd > -1 ? initializer.Substring(valueEnd) : "";
		string value = valueEnd > -1 ? initializer.Substring(0, valueEnd).Trim() : initializer;
		if (value.StartsWith("\"") && value.EndsWith("\"") && value.Length > 1)
		{
			text = value;
			return true;
		}
		if (!value.StartsWith("{") || !value.EndsWith("}"))
		{
			return false;
		}
		string[] elements = _g2940.Copyright_LorriVik_g2986(value.Substring(1, value.Length - 2), ',', true);
		string characters = "";
		for (int i = 0; i < elements.Length; i++)
		{
			string element = elements[i];
			if (element.Length < 3 || element[0] != '\'' || element[element.Length - 1] != '\'')
			{
				return false;
			}
			string character = element.Substring(1, element.Length - 2);
			if (character == "\\0")
			{
				if (i != elements.Length - 1)
				{
					return false;
				}
				break;
			}
			characters += character == "\"" ? "\\\"" : character;
		}
		text = "\"" + characters + "\"";
		return true;
	}
}
