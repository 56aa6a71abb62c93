/*
 * Per-type record for the translator: name, qualified name, type parameters, category, base
 * classes, resolved base entries, data members and methods. Method knowledge arrives through
 * declaration lines, which are parsed for the method name and parameter count, and through
 * AddMethod calls with an explicit parameter range. HasMethod and FindMember search this type
 * first and then the inherited types. Flags such as IsAbstract, HasDestructor and
 * HasCopyConstructor are set as declarations are registered, and IsInterface is derived from them,
 * so its answer depends on everything added so far.
 */
using System.Collections.Generic;

internal sealed partial class TypeEntry
{
	private readonly List<BaseClass> baseClasses;
	private readonly List<TypeEntry> inheritedTypes = new List<TypeEntry>();
	/// <summary>
	/// Names of abstract methods without duplicates; IsInterface compares their count with the
	/// count of declared methods.
	/// </summary>
	private readonly List<string> abstractMethods = new List<string>();
	/// <summary>
	/// Method name to its latest declaration line; a later declaration of the same name, such as an
	/// overload, overwrites the earlier one.
	/// </summary>
	private readonly Dictionary<string, string> methodDeclarations = new Dictionary<string, string>();
	/// <summary>
	/// Keyed by name only, so overloads share one entry; AddMethod replaces an entry, while
	/// AddMethodDeclaration keeps the first one.
	/// </summary>
	private readonly Dictionary<string, MethodEntry> methods = new Dictionary<string, MethodEntry>();
	/// <summary>
	/// Holds each member name at most once, because AddMember replaces an existing entry with the
	/// same name.
	/// </summary>
	private readonly List<MemberVariable> members = new List<MemberVariable>();

	public TypeEntry(string name, string qualifiedName, IReadOnlyList<string> typeParameters, TypeCategory category, List<BaseClass> baseClasses)
	{
		Name = name;
		QualifiedName = qualifiedName;
		TypeParameters = typeParameters;
		Category = category;
		this.baseClasses = baseClasses;
	}

	public string Name { get; }
	public string QualifiedName { get; }
	public IReadOnlyList<string> TypeParameters { get; }
	public TypeCategory Category { get; }
	public IReadOnlyList<BaseClass> BaseClasses => baseClasses;
	public IReadOnlyList<TypeEntry> InheritedTypes => inheritedTypes;
	public bool IsAbstract { get; private set; }
	public bool IsException { get; private set; }
	public bool HasEmptyDestructor { get; set; }
	public bool HasDestructor { get; private set; }
	public bool HasCopyConstructor { get; private set; }
	public bool IsIncomplete => IsInterface;
	public string Signature { get; private set; } = "";
	public bool SignatureMissesTypename { get; private set; }

	public int TypeParameterCount => TypeParameters == null ? 0 : TypeParameters.Count;

	public bool IsPrimitive => Category == TypeCategory.FundamentalType;

	/// <summary>
	/// A constructor is any method registered under the type's own name.
	/// </summary>
	public bool HasConstructors => HasMethodNamed(Name);

	/// <summary>
	/// Operator names are stored with spaces removed by GetDeclaredMethodName, so "operator bool()"
	/// is registered and looked up as "operatorbool".
	/// </summary>
	public bool HasBoolConversion => HasMethodNamed("operatorbool");

	public bool IsValueType => Category == TypeCategory.EnumType || Category == TypeCategory.FundamentalType;

	/// <summary>
	/// True only when the type is abstract, has at least one abstract method, every declared method
	/// name is abstract (every abstract name is also declared, so equal counts mean this), it has
	/// no non-static, non-implicit members, and the shared lookup by qualified name either finds
	/// nothing or does not report fields.
	/// </summary>
	public bool IsInterface => IsAbstract && abstractMethods.Count > 0 && abstractMethods.Count == methodDeclarations.Count && DataMembers.Count == 0 && _g4083._g3940._g3035(QualifiedName)?.HasFields != true;

	/// <summary>
	/// Always records a destructor, and makes the type abstract only when the flag is set.
	/// </summary>
	public void SetAbstract(bool isDestructorDeclaration)
	{
		HasDestructor = true;
		if (isDestructorDeclaration)
			IsAbstract = true;
	}

	public void MarkAbstract()
	{
		IsAbstract = true;
	}

	/// <summary>
	/// Adds the parsed name once, stores its line as that name's declaration and marks the type
	/// abstract.
	/// </summary>
	public void AddAbstractMethod(string line)
	{
		string name = GetDeclaredMethodName(line);
		if (!abstractMethods.Contains(name))
			abstractMethods.Add(name);
		methodDeclarations[name] = line;
		IsAbstract = true;
	}

	public void AddMethodDeclaration(string name, string line, string access)
	{
		methodDeclarations[name] = line;
		// Copy-constructor detection runs on every declaration made under the type's own name.
		if (name == Name && IsCopyConstructorParameter(line))
			HasCopyConstructor = true;
		// An existing entry, such as one from AddMethod, is kept. A declaration only supplies a
		// default entry with equal minimum and maximum counts, the non-virtual flag set, and
		// private when access is "private".
		if (!methods.ContainsKey(name))
		{
			int parameterCount = GetDeclaredParameterCount(line);
			methods[name] = new MethodEntry(name, true, parameterCount, parameterCount, false, MemberOrigin.UserCode, access == "private", false);
		}
	}

	public void AddMethod(string name, bool isNonVirtual, int maximumParameters, int minimumParameters, bool isOperator, MemberOrigin origin, bool isPrivate, bool isGeneric)
	{
		methods[name] = new MethodEntry(name, isNonVirtual, maximumParameters, minimumParameters, isOperator, origin, isPrivate, isGeneric);
	}

	public bool HasMethod(string name, int parameterCount)
	{
		// Matches when parameterCount lies between MinimumParameters and MaximumParameters
		// inclusive, so an entry with minimum 1 and maximum 3 accepts 2. Otherwise base types are
		// searched recursively, skipping this type itself.
		if (methods.TryGetValue(name, out MethodEntry method) && parameterCount >= method.MinimumParameters && parameterCount <= method.MaximumParameters)
			return true;
		foreach (TypeEntry baseType in inheritedTypes)
		{
			if (baseType != this && baseType.HasMethod(name, parameterCount))
				return true;
		}
		return false;
	}

	public bool IsVirtualMethod(string name) => DeclarationHasWord(name, Keywords.Virtual);

	public bool IsStaticMethod(string name) => DeclarationHasWord(name, Keywords.Static);

	/// <summary>
	/// Reads only the stored declaration line, so a method added only through AddMethod reports
	/// false.
	/// </summary>
	private bool DeclarationHasWord(string name, string word) => methodDeclarations.TryGetValue(name, out string line) && TextUtil.IndexOfWord(line, word, 0, true) > -1;

	public bool HasMethodNamed(string name) => methods.ContainsKey(name) || methodDeclarations.ContainsKey(name);

	public void AddMember(MemberVariable member)
	{
		// Replaces any member with the same name, so the newest definition wins.
		members.RemoveAll(existing => existing.Name == member.Name);
		members.Add(member);
	}

	public MemberVariable FindMember(string name)
	{
		// Own members shadow inherited ones; a private inherited member is skipped and the search
		// moves on to the next base.
		MemberVariable member = members.Find(existing => existing.Name == name);
		if (member != null)
			return member;
		foreach (TypeEntry baseType in inheritedTypes)
		{
			if (baseType == this)
				continue;
			MemberVariable inherited = baseType.FindMember(name);
			if (inherited != null && !inherited.IsPrivate)
				return inherited;
		}
		return null;
	}

	public IReadOnlyList<MemberVariable> Members => members;

	/// <summary>
	/// Builds a new list on each call, leaving out static and implicit members.
	/// </summary>
	public List<MemberVariable> DataMembers => members.FindAll(member => !member.IsStatic && !member.IsImplicit);

	public void AddBase(TypeEntry baseType)
	{
		if (!inheritedTypes.Contains(baseType))
			inheritedTypes.Add(baseType);
	}

	public void MarkAsException()
	{
		IsException = true;
	}

	public void SetSignature(string line, bool missesTypename)
	{
		Signature = line.Trim();
		SignatureMissesTypename = missesTypename;
	}

	public void ConvertOperatorToMethod(string line, out bool converted)
	{
		string operatorName = GetDeclaredMethodName(line);
		// Converts only names that begin with "operator" and have no entry yet, registering them
		// with equal minimum and maximum counts taken from the declaration; converted reports
		// whether that happened.
		converted = operatorName.StartsWith("operator") && !methods.ContainsKey(operatorName);
		if (converted)
		{
			int parameterCount = GetDeclaredParameterCount(line);
			AddMethod(operatorName, true, parameterCount, parameterCount, true, MemberOrigin.UserCode, false, false);
		}
	}

	/// <summary>
	/// Returns "" when there is no "(". For operators the name runs from the operator keyword to
	/// the parameter list with spaces removed. When nothing follows the keyword before the first
	/// "(", as in "operator()(int)", those parentheses are the operator symbol and the next "("
	/// after their ")" opens the parameters, giving "operator()". Other names keep the part after
	/// the last "::".
	/// </summary>
	private static string GetDeclaredMethodName(string line)
	{
		int openParenIndex = line.IndexOf('(');
		if (openParenIndex < 0)
			return "";

		int operatorIndex = TextUtil.IndexOfWord(line.Substring(0, openParenIndex), "operator", 0, true);
		if (operatorIndex > -1)
		{
			if (line.Substring(operatorIndex + "operator".Length, openParenIndex - operatorIndex - "operator".Length).Trim().Length == 0)
				openParenIndex = line.IndexOf('(', line.IndexOf(')', openParenIndex) + 1);
			if (openParenIndex < 0)
				return "";
			return line.Substring(operatorIndex, openParenIndex - operatorIndex).Replace(" ", "");
		}

		string name = Identifiers.GetQualifiedNameEndingAt(line, openParenIndex - 1);
		int separatorIndex = name.LastIndexOf("::");
		return separatorIndex > -1 ? name.Substring(separatorIndex + 2) : name;
	}

	private bool IsCopyConstructorParameter(string line)
	{
		int openParenIndex = line.IndexOf('(');
		if (openParenIndex < 0 || GetDeclaredParameterCount(line) != 1)
			return false;
		string parameter = Brackets.GetContents(line, openParenIndex).Trim();
		// Needs exactly one parameter that mentions the type's own name with "&" but not "&&", so
		// "Widget(const Widget& other)" counts while "Widget(Widget&& other)" does not.
		return TextUtil.IndexOfWord(parameter, Name, 0, true) > -1 && parameter.IndexOf('&') > -1 && parameter.IndexOf("&&") < 0;
	}

	private static int GetDeclaredParameterCount(string line)
	{
		string name = GetDeclaredMethodName(line);
		int nameIndex = name.StartsWith("operator") ? line.IndexOf("operator") : line.IndexOf(name);
		// For operator() the search starts past "operator()", so the symbol's own parentheses are
		// not read as the parameter list. Empty text or "void" counts as zero; otherwise the count
		// is the number of pieces from splitting on commas outside brackets, so "(map<int,int> m,
		// int n)" gives 2.
		int openParenIndex = nameIndex < 0 ? -1 : line.IndexOf('(', nameIndex + (name == "operator()" ? "operator()".Length : 0));
		if (openParenIndex < 0)
			return 0;
		string parameters = Brackets.GetContents(line, openParenIndex).Trim();
		if (parameters.Length == 0 || parameters == "void")
			return 0;
		return TextUtil.SplitOutsideBrackets(parameters, ',', false).Length;
	}

	/// <summary>
	/// Method facts kept by TypeEntry under the method name: non-virtual flag, accepted
	/// parameter-count range, operator and generic flags, origin and privacy.
	/// </summary>
	internal sealed class MethodEntry
	{
		public MethodEntry(string name, bool isNonVirtual, int maximumParameters, int minimumParameters, bool isOperator, MemberOrigin origin, bool isPrivate, bool isGeneric)
		{
			Name = name;
			IsNonVirtual = isNonVirtual;
			MaximumParameters = maximumParameters;
			MinimumParameters = minimumParameters;
			IsOperator = isOperator;
			Origin = origin;
			IsPrivate = isPrivate;
			IsGeneric = isGeneric;
		}

		public string Name { get; }
		public bool IsNonVirtual { get; }
		public int MaximumParameters { get; }
		public int MinimumParameters { get; }
		public bool IsOperator { get; }
		public MemberOrigin Origin { get; }
		public bool IsPrivate { get; }
		public bool IsGeneric { get; }
	}
}
