/*
 * Answers symbol questions from TypeRegistry.Instance, and field and method lookups run against
 * its current type, failing when none is set. Each lookup builds a fresh FieldSymbol or
 * MethodSymbol from the registry entry. Renaming such a symbol changes only its own Name and
 * leaves the registry untouched.
 */
using System.Collections.Generic;
using Copyright_LorriVik.CSClasses.Shared;

namespace Copyright_LorriVik
{
	internal sealed class SymbolTable
	{
		public static SymbolTable Instance { get; } = new SymbolTable();

		private static TypeRegistry Types => TypeRegistry.Instance;

		public bool ContainsType(string qualifiedName) => Types.ContainsType(qualifiedName);
		public bool IsNamespace(string name) => Types.IsNamespaceName(name);
		public bool IsEnumConstant(string name, string enumName) => Types.IsEnumConstant(name, enumName);
		public bool IsLocalVariable(string name) => Types.IsLocalName(name);
		public bool IsField(string name) => IsField(name, out FieldSymbol _);

		public bool IsField(string name, out FieldSymbol field)
		{
			MemberVariable member = Types.CurrentType?.FindMember(name);
			field = member == null ? null : new FieldSymbol(member);
			return field != null;
		}

		public bool IsDeclaredMethod(string name) => IsDeclaredMethod(name, out MethodSymbol _);

		public bool IsDeclaredMethod(string name, out MethodSymbol method)
		{
			TypeEntry currentType = Types.CurrentType;
			TypeEntry.MethodEntry entry = currentType?.FindMethod(name);
			method = entry == null ? null : new MethodSymbol(entry, currentType);
			return method != null;
		}

		public bool IsInheritedMethod(string name) => IsInheritedMethod(name, out MethodSymbol _);

		public bool IsInheritedMethod(string name, out MethodSymbol method)
		{
			method = null;
			TypeEntry currentType = Types.CurrentType;
			if (currentType == null)
				return false;
			foreach (TypeEntry baseType in currentType.InheritedTypes)
			{
				// The current type is skipped if InheritedTypes lists it, so only base
				// declarations count. The first base in enumeration order that has the method
				// wins.
				TypeEntry.MethodEntry entry = baseType == currentType ? null : baseType.FindMethod(name);
				if (entry != null)
				{
					method = new MethodSymbol(entry, baseType);
					return true;
				}
			}
			return false;
		}

		public bool IsInheritedMember(string name, string typeFullName, IEnumerable<string> baseTypeNames, out bool isMethod, out bool isStatic)
		{
			isMethod = false;
			isStatic = false;
			foreach (string baseTypeName in baseTypeNames)
			{
				TypeEntry baseType = Types.FindType(baseTypeName);
				// Unknown names and the type named by typeFullName are skipped. Within each base a
				// non-private field is checked before a non-private method, and isStatic is set
				// only for fields.
				if (baseType == null || baseType.QualifiedName == typeFullName)
					continue;
				MemberVariable member = baseType.FindMember(name);
				if (member != null && !member.IsPrivate)
				{
					isStatic = member.IsStatic;
					return true;
				}
				TypeEntry.MethodEntry method = baseType.FindMethod(name);
				if (method != null && !method.IsPrivate)
				{
					isMethod = true;
					return true;
				}
			}
			return false;
		}

		public bool ParametersMatch(IReadOnlyList<ParameterSymbol> parameters, TypeEntry.MethodEntry method)
		{
			int count = parameters == null ? 0 : parameters.Count;
			// A null list counts as zero arguments. With MinimumParameters 1 and MaximumParameters
			// 3, two parameters match and none do not.
			return count >= method.MinimumParameters && count <= method.MaximumParameters;
		}
	}
}
