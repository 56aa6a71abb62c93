using System.Collections.Generic;
using System.Linq;
using System.Text;

internal sealed class _g3959 : _g689
{
	public Copyright_LorriVik_g401 _g695 { get; }
	public IReadOnlyList<_g3848> _g2814 { get; }
	public bool IsVirtual { get; }
	public bool IsDeclspecProperty { get; }
	public bool HasParameterTypeOverload { get; private set; }
	public bool HasStaticOverload { get; private set; }
	private readonly MethodMappingInfo referenceArguments;

	public _g3959(string name, string shortClassName, string qualifiedClassName, bool isPublic, bool isPrivate, bool isGlobal, int argumentCount, int requiredArgumentCount,
		IReadOnlyList<_g3848> parameters, bool returnsString, string returnType, string returnTypeArguments, string returnTypeArrayBrackets, bool hasReturnValue, bool isDeclspecProperty, bool returnsPointer,
		bool returnsReference, _g583 kind, _g4082 conflict, string convertedName, bool isOverloaded, bool isStatic, bool isVirtual)
		: base(shortClassName, qualifiedClassName, isPrivate, !isPublic && !isPrivate, kind, conflict, convertedName)
	{
		_g695 = new Copyright_LorriVik_g401(name, false, name == shortClassName, isStatic || isGlobal, argumentCount, requiredArgumentCount, false, isStatic || isGlobal, true);
		_g2814 = parameters;
		IsVirtual = isVirtual;
		IsDeclspecProperty = isDeclspecProperty;
		if (parameters != null && parameters.Any(parameter => parameter._g3849))
			referenceArguments = new MethodMappingInfo(name, shortClassName, shortClassName, shortClassName == "Globals", false, shortClassName != "Globals", argumentCount, requiredArgumentCount, parameters, false, "", "", "", false, false, false, false, kind, _g4082.None, "", true, true, false);
	}

	public override string Name => _g695._g402;

	public void _g3974()
	{
		HasParameterTypeOverload = true;
	}

	public void _g3975()
	{
		HasStaticOverload = true;
	}

	public void _g3982(ref string line, string className, StringBuilder builder, List<string> lines, ref int index, bool isDeclaration, bool firstPass, _g3862 context)
	{
		if (_g695._g404)
			return;
		RenameWord(ref line, true);
		RenameAfter(ref line, _g1017._g1063 + ".", true);
		RenameAfter(ref line, _g1017._g1063 + "->", true);
		if (!isDeclaration && !firstPass)
			CompleteCalls(ref line);
		if (!isDeclaration && !firstPass && referenceArguments != null)
			referenceArguments.ConvertCalls(ref line, className, className, builder, lines, ref index, isDeclaration, false, context);
		if (!firstPass)
			ConvertMethodReferences(ref line, className);
	}

	public void _g3983(ref string line, string outerClassName, string className, StringBuilder builder, List<string> lines, ref int index, bool isDeclaration, bool firstPass, _g3862 context)
	{
		if (_g695._g404 || !_g695.Copyright_LorriVik_g406)
			return;
		RenameWord(ref line, true);
		if (!isDeclaration && !firstPass)
			CompleteCalls(ref line);
	}

	public bool _g3984(ref string line, int callPosition, string className, StringBuilder builder, List<string> lines, ref int index, bool isDeclaration, bool firstPass, _g3862 context)
	{
		return CompleteArguments(ref line, callPosition + _g1017._g1063.Length);
	}

	public bool _g3985(ref string line, int callPosition, string className, string baseClassName, StringBuilder builder, List<string> lines, ref int index, bool isDeclaration, bool firstPass, _g3862 context)
	{
		return CompleteArguments(ref line, callPosition + _g1017.Copyright_LorriVik_g1061.Length);
	}

	public bool Copyright_LorriVik_g3986(ref string line, string typeName, int typeStart, string className, StringBuilder builder, List<string> lines, ref int index, bool isDeclaration, bool firstPass, _g3862 context)
	{
		return CompleteArguments(ref line, typeStart + _g2253._g2263(line, typeStart).Length);
	}

	public bool Copyright_LorriVik_g3981(ref string line, ref int wordStart, string className, StringBuilder builder, List<string> lines, ref int index, bool isDeclaration, bool firstPass, _g3862 context)
	{
		if (!_g2940._g2968(line, wordStart + Name.Length, '(', true))
			return false;
		int nameEnd = ReplaceNameAt(ref line, wordStart);
		if (nameEnd == wordStart)
			nameEnd = wordStart + Name.Length;
		if (!isDeclaration && !firstPass)
			CompleteArguments(ref line, nameEnd);
		wordStart = nameEnd;
		return true;
	}

	private void ConvertMethodReferences(ref string line, string className)
	{
		string qualifiedName = className + "." + Name;
		string reference = (_g695.Copyright_LorriVik_g406 ? className : _g1017._g1063) + "::" + Name;
		int position = -1;
		while ((position = _g2940.Copyright_LorriVik_g2991(line, qualifiedName, position + 1, true)) > -1)
			if (!IsMemberAccess(line, position) && !_g2940._g2968(line, position + qualifiedName.Length, '(', true))
				line = Copyright_LorriVik_g2916._g2918(line, position, qualifiedName.Length, reference);
	}

	private void CompleteCalls(ref string line)
	{
		string calledName = IsRenamed ? _g3972 : Name;
		int position = -1;
		while ((position = _g2940.Copyright_LorriVik_g2991(line, calledName, position + 1, true)) > -1)
			if (!IsMemberAccess(line, position) || line.Substring(0, position).TrimEnd().EndsWith(_g1017._g1063 + "."))
				CompleteArguments(ref line, position + calledName.Length);
	}

	private bool CompleteArguments(ref string line, int afterName)
	{
		int openParen = afterName;
		while (openParen < line.Length && line[openParen] == ' ')
			openParen++;
		if (openParen >= line.Length || line[openParen] != '(')
			return false;
		int closeParen = ClosingParenthesis(line, openParen);
		if (closeParen == -1)
			return false;
		string inside = line.Substring(openParen + 1, closeParen - openParen - 1);
		int argumentCount = inside.Trim().Length == 0 ? 0 : _g2940.Copyright_LorriVik_g2986(inside, ',', true).Length;
		if (argumentCount < _g695._g409 || argumentCount > _g695._g408)
			return false;
		int parameterCount = _g2814 == null ? 0 : _g2814.Count;
		if (argumentCount >= parameterCount || Options.JavaOutput.MethodOverloadsForOptionalParameters)
			return true;
		StringBuilder defaults = new StringBuilder();
		for (int parameter = argumentCount; parameter < parameterCount; parameter++)
		{
			if (_g2814[parameter]._g3854.Length == 0)
				return false;
			if (parameter > 0)
				defaults.Append(", ");
			defaults.Append(_g2814[parameter]._g3854);
		}
		line = line.Insert(closeParen, defaults.ToString());
		return true;
	}

	private static int ClosingParenthesis(string line, int openParen)
	{
		int depth = 0;
		for (int position = openParen; position < line.Length; position++)
		{
			char c = line[position];
			if (c == '"' || c == '\'')
			{
				int end = position + 1;
				while (end < line.Length && line[end] != c)
					end += line[end] == '\\' ? 2 : 1;
				position = end;
			}
			else if (c == '(')
				depth++;
			else if (c == ')' && --depth == 0)
				return position;
		}
		return -1;
	}
}
