/*
 * Wraps a TypeEntry and exposes its names, type-parameter count, category and base types as values
 * copied once in the constructor. The two query methods read the entry again on each call: one
 * turns operator declarations into OperatorInfo items, and the other parses a function-pointer
 * signature.
 */
using System.Collections.Generic;

internal sealed class DeclaredTypeInfo
{
	private readonly TypeEntry type;

	public DeclaredTypeInfo(TypeEntry type)
	{
		this.type = type;
		Name = type.Name;
		FullName = type.QualifiedName;
		TemplateArgumentCount = type.TypeParameterCount;
		Kind = type.Category;
		// Only non-value types are flagged for usage conversion.
		NeedsUsageConversion = !type.IsValueType;
		BaseTypes = new List<BaseListType>();
		foreach (TypeEntry baseType in type.InheritedTypes)
		{
			BaseTypes.Add(new BaseListType(baseType.QualifiedName, baseType.TypeParameterCount));
		}
	}

	public string Name { get; }
	public string FullName { get; }
	public int TemplateArgumentCount { get; }
	public bool NeedsUsageConversion { get; }
	public List<BaseListType> BaseTypes { get; }
	public DeclarationKind Kind { get; }

	/// <summary>
	/// Declarations whose operator is OpNotConverted are skipped and do not set either flag. The
	/// return type is the text before "operator" with virtual, inline and static removed, so
	/// "virtual int&amp; operator[](int i)" yields "int&amp;". When nothing converts, the method
	/// returns null rather than an empty list.
	/// </summary>
	public IReadOnlyList<OperatorInfo> OverloadedOperatorsList(out bool hasOverloadedOperators, out bool containsIndirection, out bool containsDereference)
	{
		List<OperatorInfo> operators = new List<OperatorInfo>();
		containsIndirection = false;
		containsDereference = false;
		foreach (string declaration in type.OperatorDeclarations)
		{
			OverloadedOperator overloadedOperator = OperatorConverter.GetOperatorType(declaration);
			if (overloadedOperator == OverloadedOperator.OpNotConverted)
			{
				continue;
			}
			containsIndirection |= overloadedOperator == OverloadedOperator.OpIndirection;
			containsDereference |= overloadedOperator == OverloadedOperator.OpDereference;
			string returnType = declaration.Substring(0, declaration.IndexOf("operator")).Replace("virtual ", "").Replace("inline ", "").Replace("static ", "").Trim();
			operators.Add(new OperatorInfo(overloadedOperator, returnType));
		}
		hasOverloadedOperators = operators.Count > 0;
		return hasOverloadedOperators ? operators : null;
	}

	/// <summary>
	/// For "typedef void (*Callback)(int, char)", isInTypedef is true, and the ')' after "Callback"
	/// lies more than two past "(*", so hasIdentifier is true. The parentheses matched from the
	/// last ')' give "int, char". In "void (*)(int)" the ')' sits right after "(*", so
	/// hasIdentifier is false. A signature with no ')' leaves parameterList empty.
	/// </summary>
	public void GetFunctionPointerInfo(out bool isInTypedef, out bool hasIdentifier, out string parameterList)
	{
		string signature = type.Signature;
		isInTypedef = signature.StartsWith("typedef ") || signature.StartsWith("using ");
		int pointerIndex = signature.IndexOf("(*");
		hasIdentifier = pointerIndex > -1 && signature.IndexOf(')', pointerIndex) > pointerIndex + 2;
		int closeIndex = signature.LastIndexOf(')');
		int openIndex = closeIndex < 0 ? -1 : ParenthesesHelper.IndexOfOpenParenMatchingClosedParen(signature, closeIndex);
		parameterList = openIndex < 0 ? "" : signature.Substring(openIndex + 1, closeIndex - openIndex - 1).Trim();
	}
}
