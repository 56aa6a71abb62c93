/*
 * Decides whether a type counts as a non-primitive value type: its last segment is a listed
 * wrapper or big-number class, or TypeRegistry reports an enum.
 */
using System.Collections.Generic;

internal static class NonPrimitiveValueTypes
{
	private static readonly HashSet<string> wrapperTypes = new HashSet<string> { "Boolean", "Byte", "Character", "Short", "Integer", "Long", "Float", "Double", "BigDecimal", "BigInteger" };

	public static bool Contains(string typeName)
	{
		// LastIndexOf gives -1 when there is no dot, so +1 keeps the whole name.
		string simpleName = typeName.Substring(typeName.LastIndexOf('.') + 1);
		return wrapperTypes.Contains(simpleName) || TypeRegistry.Instance.GetCategory(simpleName) == TypeCategory.EnumType;
	}
}
