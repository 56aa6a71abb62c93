internal static partial class IteratorLoops
{
	/// <summary>
	/// Splits a declaration such as "T it = init" into its name, type and initializer, and records
	/// const iterators and a '*' in the type. Every output is reset first, so any rejected form
	/// returns empty strings and false flags.
	/// </summary>
	public static void Analyze(string declaration, bool allowAutoType, bool allowMultipleDeclarators, out string variableName, out string typeName, out string initializer, out bool isConstIterator, out bool isPointer)
	{
		variableName = "";
		typeName = "";
		initializer = "";
		isConstIterator = false;
		isPointer = false;

		string[] declarators = _g2940.Copyright_LorriVik_g2986(declaration, ',', true);
		if (declarators.Length > 1 && !allowMultipleDeclarators)
		{
			return;
		}

		string[] sides = _g2940.Copyright_LorriVik_g2986(declarators[0], '=', true);
		// Only the first declarator is analysed. It must split around '=' into exactly two parts,
		// with a non-empty right side that does not start with '='.
		if (sides.Length != 2 || sides[1].Length == 0 || sides[1][0] == '=')
		{
			return;
		}

		string name = _g2253._g2259(sides[0], sides[0].Length - 1);
		string type = sides[0].Substring(0, sides[0].Length - name.Length).Trim();
		if (name.Length == 0 || type.Length == 0 || (!allowAutoType && type == "auto"))
		{
			return;
		}

		isPointer = Copyright_LorriVik_g2916._g2923(type, '*');
		type = type.TrimEnd('*', '&', ' ');
		if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(type, "const "))
		{
			isConstIterator = true;
			type = type.Substring("const ".Length).TrimStart();
		}
		if (Copyright_LorriVik_g2916._g2924(type, "const_iterator") || Copyright_LorriVik_g2916._g2924(type, "const_reverse_iterator"))
		{
			isConstIterator = true;
		}

		variableName = name;
		typeName = type;
		initializer = sides[1];
	}
}
