/*
 * Registers a function with the shared helper and in this registry's own tables: its return type
 * text, and for member functions a method entry on the current type, which is also marked abstract
 * when the function is.
 */
using System.Collections.Generic;

internal sealed partial class TypeRegistry
{
	public void AddFunction(string methodName, string functionPointerMemberName, bool isPublic, bool isPrivate, bool isGlobal,
		int parameterCount, int requiredParameterCount, List<ParameterInfo> parameters, bool returnsString, string returnType, string returnTypeArguments,
		string returnTypeArrayBrackets, bool hasReturnValue, bool isDeclspecProperty, bool returnsPointer, bool returnsReference,
		DataTypeKind returnTypeKind, string sourceContext, bool isStatic, bool isPrototype, bool isAbstract)
	{
		// The returnTypeKind argument is not passed on; the helper is given a kind computed from
		// returnType instead.
		_g4083._g3940._g4088(methodName, functionPointerMemberName, isPublic, isPrivate, isGlobal, parameterCount, requiredParameterCount, parameters, returnsString, returnType, returnTypeArguments,
			returnTypeArrayBrackets, hasReturnValue, isDeclspecProperty, returnsPointer, returnsReference, _g4083._g3940._g920(returnType), sourceContext, isStatic, isPrototype, isAbstract);
		// Return type text is "" without a return value, String for string returns, otherwise the
		// type plus its arguments, then any array brackets; "vector" with "<int>" and "[]" gives
		// "vector<int>[]".
		string fullReturnType = hasReturnValue ? (returnsString ? "String" : returnType + returnTypeArguments) + returnTypeArrayBrackets : "";
		// Global functions, and member functions when no current type is known, go to the global
		// tables under the bare method name.
		TypeEntry ownerType = isGlobal ? null : CurrentType;
		if (ownerType == null)
		{
			globalFunctions.Add(methodName);
			functionReturnTypes[methodName] = fullReturnType;
			return;
		}
		// Member functions are keyed by qualified type name plus method name, and count as
		// non-virtual when static or private.
		functionReturnTypes[ownerType.QualifiedName + "." + methodName] = fullReturnType;
		ownerType.AddMethod(methodName, isStatic || isPrivate, parameterCount, requiredParameterCount, methodName.StartsWith("operator"), MemberOrigin.UserCode, isPrivate, false);
		if (isAbstract)
		{
			ownerType.MarkAbstract();
		}
	}
}
