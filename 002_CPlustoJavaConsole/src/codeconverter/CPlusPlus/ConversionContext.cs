/*
 * Single shared context for a conversion run. It holds the current class level and a
 * public-section flag, and answers type questions by delegating to the type registry and its
 * current type. Most members recompute from the registry on each call, so they reflect whatever
 * type is current at that moment.
 */
using System.Collections.Generic;

internal sealed class ConversionContext
{
	private static readonly string[] integralConversionOperators = { "operatorint", "operatorlong", "operatorshort", "operatorchar", "operatorunsigned", "operatorsize_t" };

	public static ConversionContext Instance { get; } = new ConversionContext();

	/// <summary>
	/// Same object as Instance.
	/// </summary>
	public static ConversionContext Current => Instance;

	public _g3762 Level { get; set; } = ClassLevel.None;

	public bool IsPublicSection { get; set; }

	public string CurrentTypeFullName => TypeRegistry.Instance.CurrentType == null ? "" : TypeRegistry.Instance.CurrentType.QualifiedName;

	/// <summary>
	/// Builds a new list on each read; it is empty when there is no current type.
	/// </summary>
	public IReadOnlyList<string> BaseTypeNames
	{
		get
		{
			List<string> names = new List<string>();
			if (TypeRegistry.Instance.CurrentType != null)
			{
				foreach (TypeEntry baseType in TypeRegistry.Instance.CurrentType.InheritedTypes)
				{
					names.Add(baseType.QualifiedName);
				}
			}
			return names;
		}
	}

	public string GetCurrentTypeName() => TypeRegistry.Instance.CurrentType == null ? "" : TypeRegistry.Instance.CurrentType.Name;

	public TypeCategory GetTypeCategory(string typeName) => TypeRegistry.Instance.GetCategory(typeName);

	public IReadOnlyList<IndexerInfo> GetIndexers(string typeName)
	{
		List<IndexerInfo> indexers = new List<IndexerInfo>();
		foreach (string returnType in TypeRegistry.Instance.GetIndexerReturnTypes(typeName))
		{
			// Each indexer is recorded with an empty name and only its return type.
			indexers.Add(new IndexerInfo("", returnType));
		}
		return indexers;
	}

	/// <summary>
	/// True only for a registered non-value type that has a method named like "operatorint";
	/// unknown variables and value types return false.
	/// </summary>
	public bool IsWrappedIntegral(string operand)
	{
		string typeName = TypeRegistry.Instance.GetVariableType(operand);
		TypeEntry type = typeName.Length == 0 ? null : TypeRegistry.Instance.FindType(typeName);
		if (type == null || type.IsValueType)
		{
			return false;
		}
		foreach (string conversionOperator in integralConversionOperators)
		{
			if (type.HasMethodNamed(conversionOperator))
			{
				return true;
			}
		}
		return false;
	}

	public bool TryGetDeclaredType(string typeName, int templateArgumentCount, out DeclaredTypeInfo declaredType)
	{
		TypeEntry type = TypeRegistry.Instance.FindType(typeName, templateArgumentCount);
		// A null result means no type matched that name and template argument count.
		declaredType = type == null ? null : new DeclaredTypeInfo(type);
		return type != null;
	}
}
