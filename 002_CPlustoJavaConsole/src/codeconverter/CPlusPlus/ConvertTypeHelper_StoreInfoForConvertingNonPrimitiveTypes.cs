/*
 * Classifies one C++ type once, in its constructor, and then rewrites lines that use a variable of
 * that type into Java form. The types it recognizes are strings, integral types, enums, arrays,
 * STL or converted containers, wrapper templates, function pointers, std::function and user
 * classes with overloaded operators or indexers. The constructor resolves the name through
 * ConversionContext, sets flags, and builds child helpers for array elements, collection elements,
 * contained types and indexer return types. The static ConvertUsage takes a line plus the start
 * and end of an expression of this type, applies operator, assignment, declaration, member and
 * type-specific rewrites, then follows any [..] or .get(..) access into the element helper and
 * repeats. Most steps update start and end by ref as text is inserted, and later steps rely on
 * those positions. Function pointer assignments and calls go through two separate public methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Every mutable flag below is set only by the constructor and the methods it calls, so one
/// instance describes the type for all later calls.
/// </summary>
internal sealed class ConvertTypeHelper
{
    // constants
    public const string FunctionPointerDelegateVarName = "converter_method_reference";

    // readonlys
    private readonly Declarations _declarations;
    /// <summary>
    /// True exactly when ArrayDimensions is non-empty; ConvertAssignments uses it to choose the
    /// array assignment rewrites.
    /// </summary>
    private readonly bool _isArray;
    /// <summary>
    /// Set for dimension text containing "][" such as "[3][4]", or a comma such as "[,]"; such
    /// arrays skip ConvertArrayLength in ConvertUsage.
    /// </summary>
    private readonly bool _isMultiDimensionalArray;
    private readonly bool _isFunctionPointerType;
    /// <summary>
    /// Filled by GetFunctionPointerInfo; when true, ConvertFunctionPointerAssignment leaves the
    /// line unchanged.
    /// </summary>
    private readonly bool _functionPointerInTypedef;
    /// <summary>
    /// Passed inverted as the second argument of CallMatchCriteria in InsertInvokeCalls.
    /// </summary>
    private readonly bool _functionPointerIdentifier;
    private readonly bool _isStdFunction;
    /// <summary>
    /// Parameter count parsed from the std::function signature, e.g. 2 for &lt;void(int,
    /// double)&gt; and 0 for &lt;void()&gt; or &lt;void(void)&gt;; used as both the minimum and
    /// maximum argument count of calls.
    /// </summary>
    private readonly int _argumentsTypesForStdFunction;
    /// <summary>
    /// Members returned by UserTypeHelper, including inherited ones when base types were known; may
    /// be null, which CheckForOverloadedOperators and ConvertUsage check.
    /// </summary>
    private readonly IReadOnlyList<ClassMemberInfo> _members;
    private readonly bool _isObject;
    private readonly bool _isClass;
    private readonly bool _isWrapperType;
    private readonly string _wrappedTypeName;
    private readonly bool _isStringIterator;
    /// <summary>
    /// For a string iterator, a char helper. For a one-argument collection, a helper for that
    /// argument. ConvertUsage recurses into it after a collection rewrite, using the same span.
    /// </summary>
    private readonly ConvertTypeHelper _containedType;
    private readonly bool _isIntegralType;
    private readonly bool _hasIntegralConversion;
    /// <summary>
    /// Meaningful only when _hasIntegralConversion is true; passed to ConvertIntegralUsage.
    /// </summary>
    private readonly IntegralConversionInfo _integralConversion;
    private readonly bool _isString;
    /// <summary>
    /// True for char pointers, strings and non-enum class types not listed as value types; triggers
    /// the final ConvertCopyAssignment in ConvertAssignments.
    /// </summary>
    private readonly bool _isReferenceType;
    private readonly IReadOnlyList<IndexerInfo> _indexers;
    /// <summary>
    /// Count of '[' in ArrayDimensions, e.g. 2 for "[3][4]"; GetElementTypeHelper needs that many
    /// subscripts before it yields the element helper.
    /// </summary>
    private readonly int _arrayDimensionCount;
    /// <summary>
    /// Used with the name as the key for the declared-type lookup, so declarations with different
    /// template arities are told apart.
    /// </summary>
    private readonly int _templateArgumentCount;
    /// <summary>
    /// Helper for the same type without dimensions, returned by GetElementTypeHelper once every
    /// dimension is subscripted.
    /// </summary>
    private readonly ConvertTypeHelper _arrayElementType;

    // fields
    private bool _isArrayList;
    private bool _isLinkedList;
    private bool _isQueue;
    private bool _isStack;
    private bool _isMap;
    private bool _isSet;
    private bool _isExceptionType;
    private bool _isPair;
    /// <summary>
    /// Set for names recognized only by GetConvertedStlContainerKind; _isMapCollection additionally
    /// marks the map kinds among them.
    /// </summary>
    private bool _isCollection;
    private bool _isMapCollection;
    /// <summary>
    /// Element helper for indexed collections, built from the template argument text by
    /// CheckForIndexedCollection.
    /// </summary>
    private ConvertTypeHelper _elementType;
    /// <summary>
    /// Helper for the return type of the first indexer of a non-template type, reached when code
    /// calls .get( with arguments on a variable of this type.
    /// </summary>
    private ConvertTypeHelper _indexerElementType;
    /// <summary>
    /// Set while the indexer element helper is being built and the indexer returns the enclosing
    /// type itself; while set, no nested helper resolves its indexer, which stops endless
    /// construction. Static, shared by all instances, and cleared in a finally block.
    /// </summary>
    private static bool s_resolvingSelfReferencingIndexer;
    /// <summary>
    /// Names of types whose indexer element helper is being built; a nested helper for one of these
    /// names skips indexer resolution. Each entry is removed in the same finally block that clears
    /// the flag.
    /// </summary>
    private static readonly HashSet<string> s_typesResolvingIndexer = new HashSet<string>();

    /// <summary>
    /// Copied from the declared type; it drives the last branch of ConvertUsage,
    /// ConvertNestedClassAccess.
    /// </summary>
    public bool NeedsUsageConversion { get; }
    public bool IsPointer { get; }
    public bool IsContainerType { get; }
    public bool IsReference { get; }
    public TypeCategory Category { get; }
    public bool IsCharPointer { get; }
    public bool IsEnum { get; }
    public TemplatedTypeName FullTypeName { get; }
    /// <summary>
    /// Set when the type overloads unary * or -&gt;, either from its own members or from the
    /// declared type's operator list, and cleared again when the variable is a pointer.
    /// </summary>
    public bool HasIndirectionOperator { get; private set; }
    public bool HasDereferenceOperator { get; private set; }
    /// <summary>
    /// Set when ConversionContext reports indexers for the type, or by CheckForIndexedCollection
    /// for indexed collections.
    /// </summary>
    public bool HasIndexer { get; private set; }
    public bool IsIndexedCollection { get; private set; }

    /// <summary>
    /// Parameter list text from GetFunctionPointerInfo; its comma-separated item count is the
    /// expected argument count of calls, and 0 when the text is empty.
    /// </summary>
    private readonly string _tempStrForFunctionPointer = "";
    /// <summary>
    /// Overloaded operators with their return types: first those found by
    /// CheckForOverloadedOperators, then those appended from the declared type.
    /// </summary>
    private readonly List<OperatorInfo> _operators = new List<OperatorInfo>();

    public string ArrayDimensions { get; } = "";
    /// <summary>
    /// Starts as the given name and is replaced by the declared type's full name when the lookup
    /// succeeds; every later lookup uses the replaced name.
    /// </summary>
    public string TargetTypeName { get; private set; } = "";
    public string TemplateArguments { get; private set; } = "";

    /// <summary>
    /// templateArguments is text such as "&lt;int&gt;" and arrayDimensions text such as "[3]"; both
    /// may be empty but their Length is read, so neither may be null.
    /// </summary>
    public ConvertTypeHelper(string typeName, bool isPointer, bool isReference, TypeCategory typeCategory, bool isCharPointer, string templateArguments, string arrayDimensions)
    {
        // FullTypeName keeps the name as given, while TargetTypeName may change below.
        this.FullTypeName = new TemplatedTypeName(typeName, templateArguments);
        this.TargetTypeName = typeName;
        this.TemplateArguments = templateArguments;
        if (this.TemplateArguments.Length > 0)
        {
            this._templateArgumentCount = TemplateArgumentsHelper.CountTemplateArguments(this.TemplateArguments);
        }
        if (arrayDimensions.Length > 0)
        {
            this.ArrayDimensions = arrayDimensions;
            this._arrayDimensionCount = StringHelperCPlus.CountCharInstances(this.ArrayDimensions, '[');
        }
        // Later branches use declaredType only after checking isDeclaredType or declaredType !=
        // null.
        bool isDeclaredType = ConversionContext.Current.TryGetDeclaredType(this.TargetTypeName, this._templateArgumentCount, out DeclaredTypeInfo declaredType);
        List<BaseListType> baseTypes;
        if (isDeclaredType)
        {
            this.TargetTypeName = declaredType.FullName;
            this.NeedsUsageConversion = declaredType.NeedsUsageConversion;
            baseTypes = declaredType.BaseTypes;
        }
        else
        {
            baseTypes = null;
        }
        // Must run before CheckForOverloadedOperators, which reads _members.
        this._members = UserTypeHelper.GetMembers(this.TargetTypeName, this.TemplateArguments, baseTypes);
        CheckForOverloadedOperators();
        if (this.ArrayDimensions.Length > 0)
        {
            this._isArray = true;
            this._isMultiDimensionalArray = this.ArrayDimensions.IndexOf(',') > -1 || this.ArrayDimensions.Contains("][");
        }
        this.Category = typeCategory;
        this.IsCharPointer = isCharPointer;
        if (this.IsCharPointer)
        {
            this._isReferenceType = true;
        }

        // A basic type is looked up only for plain undeclared names. Declared types, arrays and
        // templates keep None, which sends them to the container and indexer checks below and to
        // the unresolved-type log.
        BasicType basicType;
        if (isDeclaredType)
        {
            basicType = BasicType.None;
        }
        else if (this.ArrayDimensions.Length > 0 || this.TemplateArguments.Length > 0)
        {
            basicType = BasicType.None;
        }
        else
        {
            basicType = BasicTypeHelper.GetBasicType(this.TargetTypeName);
        }

        // The classification below runs only for non-array types; an array is described through
        // _arrayElementType, built near the end.
        if (this.ArrayDimensions.Length == 0)
        {
            if (basicType != BasicType.None)
            {
                this._isString = basicType == BasicType.String;
                if (this._isString)
                {
                    this._isReferenceType = true;
                }
                else
                {
                    this._isIntegralType = BasicTypeHelper.IsIntegralType(basicType);
                    if (this._isIntegralType)
                    {
                        // Only integral basic types with a registered conversion set
                        // _hasIntegralConversion, after which ConvertUsage calls
                        // ConvertIntegralUsage.
                        this._hasIntegralConversion = ConversionHelper.TryGetIntegralConversion(basicType, out this._integralConversion);
                    }
                }
            }
            // Types other than strings, integral types, double and float are checked, in order, as
            // a wrapper template, Object, java.lang.Class, and finally as an enum or another
            // class.
            if (!this._isString && !this._isIntegralType && basicType != BasicType.Double && basicType != BasicType.Float)
            {
                if (this.TemplateArguments.Length > 0 && TypeNameHelper.IsWrapperType(this.TargetTypeName))
                {
                    this._isWrapperType = true;
                }
                else if (this.TargetTypeName == "Object")
                {
                    this._isObject = true;
                }
                else if (this.TargetTypeName == "java.lang.Class")
                {
                    this._isClass = true;
                }
                else if (!this.IsCharPointer)
                {
                    // Enums are recognized only through a declared enum type, and they are not
                    // marked as reference types.
                    this.IsEnum = isDeclaredType && declaredType.Kind == DeclarationKind.EnumType;
                    if (!this.IsEnum)
                    {
                        // Non-enum class types that are not char pointers count as reference types
                        // unless TypeNameHelper lists them as value types.
                        this._isReferenceType = !TypeNameHelper.IsValueType(this.TargetTypeName);
                        if (declaredType != null)
                        {
                            // These operators are appended after any found by
                            // CheckForOverloadedOperators; the two flags are only ever set here.
                            IReadOnlyList<OperatorInfo> overloadedOperatorsList = declaredType.OverloadedOperatorsList(out bool hasOverloadedOperators, out bool containsIndirection, out bool containsDereference);
                            if (overloadedOperatorsList != null)
                            {
                                _operators.AddRange(overloadedOperatorsList);
                                if (containsIndirection)
                                {
                                    this.HasIndirectionOperator = true;
                                }
                                if (containsDereference)
                                {
                                    this.HasDereferenceOperator = true;
                                }
                            }
                        }
                    }
                }
                if (this._isWrapperType)
                {
                    // The inner template text is converted to a Java type name and later handed to
                    // ConvertWrapperUsage.
                    this._wrappedTypeName = ConversionHelper.ConvertTypeName(TemplateArgumentsHelper.GetTemplateArgumentsContent(this.TemplateArguments));
                }
            }

            // Function pointers take their typedef flag, identifier flag and parameter text from
            // the declared type. Without a declaration those keep their defaults, so calls are
            // matched with zero arguments.
            this._isFunctionPointerType = this.Category == TypeCategory.FunctionPointerType;
            if (this._isFunctionPointerType)
            {
                if (declaredType != null)
                {
                    declaredType.GetFunctionPointerInfo(out this._functionPointerInTypedef, out this._functionPointerIdentifier, out this._tempStrForFunctionPointer);
                }
            }
            else if (this.TargetTypeName == "std::function" && this.TemplateArguments.Length > 0)
            {
                this._isStdFunction = true;
                // The character before the final '>' must be ')', e.g. in <void(int, double)>; the
                // parameter list is then read from the last ')' back to its matching '('.
                if (StringHelperCPlus.PreviousNonSpaceChar(this.TemplateArguments, this.TemplateArguments.Length - 2) == ')')
                {
                    int indexOfLastParen = this.TemplateArguments.LastIndexOf(')');
                    int indexOfOpenParen = ParenthesesHelper.IndexOfOpenParenMatchingClosedParen(this.TemplateArguments, indexOfLastParen);
                    if (indexOfOpenParen > -1)
                    {
                        string extractedArgsStr = ParenthesesHelper.GetTextBetween(this.TemplateArguments, indexOfOpenParen, indexOfLastParen);
                        if (extractedArgsStr.Length == 0 || extractedArgsStr == Keywords.Void)
                        {
                            this._argumentsTypesForStdFunction = 0;
                        }
                        else
                        {
                            // Counts the comma-separated items, e.g. "int, double" gives 2.
                            this._argumentsTypesForStdFunction = StringHelperCPlus.GetCommaSeparatedListFromParenthesesQuoteOrTemplateArgumentSeparator(extractedArgsStr, ',', false).Length;
                        }
                    }
                }
            }

            // Non-basic, non-enum types are checked for string iterators, containers and indexers.
            if (basicType == BasicType.None && !this.IsEnum)
            {
                if (this.TargetTypeName == "String::iterator" || this.TargetTypeName == "String::const_iterator")
                {
                    this._isStringIterator = true;
                }
                else
                {
                    // Base types are scanned for container flags only when the type's own name is
                    // outside java. and std::.
                    CheckForCollectionClasses(this.TargetTypeName);
                    if (!(StringHelper.StartsWith(this.TargetTypeName, "java.") || StringHelper.StartsWith(this.TargetTypeName, "std::")) && baseTypes != null)
                    {
                        foreach (BaseListType baseType in baseTypes)
                        {
                            CheckBaseType(baseType);
                        }
                    }
                }
                this.IsContainerType = this._isCollection || this._isStringIterator;
                if (this._isStringIterator)
                {
                    this._containedType = new ConvertTypeHelper("char", false, false, TypeCategory.FundamentalType, false, "", "");
                }
                else if (this._isCollection && this.TemplateArguments.Length > 0 && TemplateArgumentsHelper.CountTemplateArguments(this.TemplateArguments) == 1)
                {
                    string containedTypeStr = TemplateArgumentsHelper.GetFirstTemplateArgument(this.TemplateArguments);
                    this._containedType = new ConvertTypeHelper(containedTypeStr, false, false, ConversionContext.Current.GetTypeCategory(containedTypeStr), false, "", "");
                }

                this._indexers = ConversionContext.Current.GetIndexers(this.TargetTypeName);
                this.HasIndexer = this._indexers != null && this._indexers.Count > 0;

                // Reads _indexers and HasIndexer, so it must follow the two lines above.
                CheckForIndexedCollection();
            }
        }

        this.IsPointer = isPointer;
        this.IsReference = isReference;
        // A pointer's * and -> act on the pointer itself, so the overloaded-operator flags found
        // above are dropped.
        if (this.IsPointer)
        {
            this.HasIndirectionOperator = false;
            this.HasDereferenceOperator = false;
        }
        // Built only after TargetTypeName is final, because it receives that name.
        this._declarations = new Declarations(this.TargetTypeName, this.TemplateArguments, this.ArrayDimensions, this.IsPointer);
        if (this.ArrayDimensions.Length > 0)
        {
            // The element helper gets the same arguments with empty dimensions, so the recursion
            // happens once and classifies the scalar type.
            this._arrayElementType = new ConvertTypeHelper(this.TargetTypeName, isPointer, isReference, typeCategory, isCharPointer, this.TemplateArguments, "");
        }
        // basicType is None for declared types, arrays and templates too, so those are logged
        // along with unknown names.
        if (basicType == BasicType.None && Diagnostics.LogUnresolvedTypes)
        {
            UnresolvedTypes.Add(this.TargetTypeName);
        }
    }

    /// <summary>
    /// True for strings, arrays, char pointers and any type with an indexer, which includes indexed
    /// collections because CheckForIndexedCollection sets HasIndexer.
    /// </summary>
    public bool SupportsElementAccess => this._isString || this.ArrayDimensions.Length > 0 || this.HasIndexer || this.IsCharPointer;

    /// <summary>
    /// A user class used by value: category ClassicUserDefinedType, not a pointer, not an array.
    /// </summary>
    public bool IsUserDefinedValueObject => !this.IsPointer && this.ArrayDimensions.Length == 0 && this.Category == TypeCategory.ClassicUserDefinedType;

    /// <summary>
    /// Rewrites "fp = target;" when the variable name sits at start and '=' follows end. "  fp =
    /// handler;" becomes "  fp =this.converter_method_reference.handler;" and "obj.run" becomes
    /// "obj.converter_method_reference.run". Values already holding that member, values that are
    /// not qualified identifiers, and typedef function pointers are left unchanged.
    /// </summary>
    public void ConvertFunctionPointerAssignment(ref string line, string variableName, int start, int end)
    {
        if (this._isFunctionPointerType && !this._functionPointerInTypedef && start < line.Length && StringHelperCPlus.StartsWithAt(line, start, variableName, false, true) && StringHelperCPlus.NextNonSpaceChar(line, end) == '=')
        {
            int equalsIndex = line.IndexOf('=', end);
            // The value is everything after '=' with trailing semicolons and spaces removed; the
            // rebuilt line then gets a single ';'.
            string assignedValue = line.Substring(equalsIndex + 1).Trim().TrimEnd(';', ' ');
            if (IdentifierHelper.IsQualifiedIdentifier(assignedValue))
            {
                int lastDotIndex = assignedValue.LastIndexOf('.');
                if (lastDotIndex == -1)
                {
                    // A value beginning with this:: has that prefix replaced by this. and the
                    // member name.
                    if (StringHelper.StartsWith(assignedValue, "this::"))
                    {
                        assignedValue = "this." + FunctionPointerDelegateVarName + "." + assignedValue.Substring("this::".Length);
                    }
                    else
                    {
                        assignedValue = "this." + FunctionPointerDelegateVarName + "." + assignedValue;
                    }
                }
                else if (StringHelper.IndexOf(assignedValue, "." + FunctionPointerDelegateVarName + ".") == -1)
                {
                    assignedValue = assignedValue.Substring(0, lastDotIndex) + "." + FunctionPointerDelegateVarName + "." + assignedValue.Substring(lastDotIndex + 1);
                }
                line = line.Substring(0, equalsIndex + 1) + assignedValue + ";";
            }
        }
    }

    /// <summary>
    /// Function pointers expect as many arguments as their parameter text lists, and std::function
    /// variables as many as their signature has. Other types return false without touching the
    /// line.
    /// </summary>
    public bool ConvertFunctionPointerCalls(ref string line, VariableInfo variable, Scope scope, bool isStaticScope, string className)
    {
        if (this._isFunctionPointerType)
        {
            if (this._tempStrForFunctionPointer.Length == 0)
            {
                return InsertInvokeCalls(ref line, variable, scope, isStaticScope, className, 0);
            }
            return InsertInvokeCalls(ref line, variable, scope, isStaticScope, className, StringHelperCPlus.GetCommaSeparatedListFromParenthesesQuoteOrTemplateArgumentSeparator(this._tempStrForFunctionPointer, ',', false).Length);
        }
        return this._isStdFunction && InsertInvokeCalls(ref line, variable, scope, isStaticScope, className, this._argumentsTypesForStdFunction);
    }

    /// <summary>
    /// Scans whole-word occurrences of the variable left to right. At the first one
    /// MethodCallHelper confirms as a call of this variable with exactly argumentCount arguments
    /// and ending in ')', it inserts ".invoke" before the argument list, so "cb(1, 2)" becomes
    /// "cb.invoke(1, 2)". At most one call per invocation is rewritten; returns true then, and
    /// false if nothing matched or the run was cancelled.
    /// </summary>
    private bool InsertInvokeCalls(ref string line, VariableInfo variable, Scope scope, bool isStaticScope, string className, int argumentCount)
    {
        int index = -1;
        // Searching from index + 1 moves past the previous occurrence, so the loop always
        // advances.
        while ((index = StringHelperCPlus.IndexOfWord(line, variable.Name, index + 1, true)) > -1)
        {
            if (App.IsCancelled)
            {
                return false;
            }
            CallMatchCriteria criteria = new CallMatchCriteria(variable.Name, !this._functionPointerIdentifier, false, false, argumentCount, argumentCount, false, variable.Type, false);
            if (MethodCallHelper.TryGetCallAt(line, variable.Name, index, criteria, out string callName, out int callStart, out int callEnd, out string callArguments)
                && MethodCallHelper.IsCallToVariable(line, variable.Name, index, scope, variable.Type, variable.StartIndex, variable.EndIndex, null, callName, className, criteria, isStaticScope, CodeSource.UserCode, null, false, false, false, false)
                && line[callEnd - 1] == ')')
            {
                // The insertion point is the '(' that matches the call's closing ')'.
                int closeParenIndex = line.LastIndexOf(')', callEnd - 1);
                int openParenIndex = ParenthesesHelper.IndexOfOpenParenMatchingClosedParen(line, closeParenIndex);
                if (openParenIndex > -1)
                {
                    line = line.Insert(openParenIndex, ".invoke");
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Walks the base-type tree depth first and applies CheckForCollectionClasses to every base
    /// name, so a class deriving from a container gets that container's flags. Declarations are
    /// looked up only for names outside System., std:: and java.; a listed base with the same name
    /// and template count as the type declaring it is skipped, which prevents direct
    /// self-recursion.
    /// </summary>
    private void CheckBaseType(BaseListType baseType)
    {
        if (baseType != null)
        {
            CheckForCollectionClasses(baseType.BaseIdentifier);
            if (!StringHelper.StartsWith(baseType.BaseIdentifier, "System.") && !StringHelper.StartsWith(baseType.BaseIdentifier, "std::") && !StringHelper.StartsWith(baseType.BaseIdentifier, "java.")
                && ConversionContext.Current.TryGetDeclaredType(baseType.BaseIdentifier, baseType.TemplateArgumentCount, out DeclaredTypeInfo declaredType) && declaredType.BaseTypes != null)
            {
                foreach (BaseListType innerBaseType in declaredType.BaseTypes)
                {
                    if (!(declaredType.Name == innerBaseType.Name) || declaredType.TemplateArgumentCount != innerBaseType.TemplateArgumentCount)
                    {
                        if (App.IsCancelled)
                        {
                            return;
                        }
                        CheckBaseType(innerBaseType);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each call sets at most one kind flag, or both _isCollection and _isMapCollection, and
    /// returns. Lookup order: the name RuntimeException, then the STL container kind, then the
    /// converted kind, then three fixed package-qualified names.
    /// </summary>
    private void CheckForCollectionClasses(string typeName)
    {
        if (typeName == "RuntimeException")
        {
            this._isExceptionType = true;
            return;
        }
        switch (StdContainers.GetStlContainerKind(typeName))
        {
            case StlContainerKind.STLLinkedList:
            case StlContainerKind.STLDeque:
                this._isLinkedList = true;
                return;
            case StlContainerKind.STLMap:
            case StlContainerKind.STLUnorderedMap:
                this._isMap = true;
                return;
            case StlContainerKind.STLQueue:
                this._isQueue = true;
                return;
            case StlContainerKind.STLSet:
            case StlContainerKind.STLUnorderedSet:
                this._isSet = true;
                return;
            case StlContainerKind.STLStack:
                this._isStack = true;
                return;
            case StlContainerKind.STLVector:
                this._isArrayList = true;
                return;
            // Names that are not STL containers get a second lookup; a match there marks a general
            // collection handled by ConvertCollectionUsage.
            case StlContainerKind.None:
                switch (StdContainers.GetConvertedStlContainerKind(typeName))
                {
                    case StlContainerKind.STLVector:
                    case StlContainerKind.STLLinkedList:
                    case StlContainerKind.STLStack:
                    case StlContainerKind.STLQueue:
                    case StlContainerKind.STLSet:
                    case StlContainerKind.STLUnorderedSet:
                        this._isCollection = true;
                        return;
                    case StlContainerKind.STLMap:
                    case StlContainerKind.STLUnorderedMap:
                        this._isCollection = true;
                        this._isMapCollection = true;
                        return;
                    case StlContainerKind.None:
                        if (typeName == "java.util.List_readonly")
                        {
                            this._isArrayList = true;
                        }
                        else if (typeName == "java.util.Map_readonly")
                        {
                            this._isMap = true;
                        }
                        else if (typeName == HelperClasses.PairTupleClassNamePackageQualified)
                        {
                            this._isPair = true;
                        }
                        return;
                }
                return;
        }
    }

    /// <summary>
    /// Member operators with no parameter; operator* maps to indirection and operator-&gt; to
    /// dereference, the two that the pointer-only pass of ConvertUsage converts.
    /// </summary>
    private static readonly Dictionary<string, OverloadedOperator> s_unaryOperators = new Dictionary<string, OverloadedOperator>
    {
        { "operator+", OverloadedOperator.OpUnaryPlus },
        { "operator-", OverloadedOperator.OpUnaryNegation },
        { "operator*", OverloadedOperator.OpIndirection },
        { "operator->", OverloadedOperator.OpDereference },
        { "operator++", OverloadedOperator.OpIncrement },
        { "operator--", OverloadedOperator.OpDecrement },
        { "operator!", OverloadedOperator.OpLogicalNot },
        { "operator~", OverloadedOperator.OpOnesComplement }
    };

    /// <summary>
    /// Member operators with one parameter; spellings shared with the unary table, such as
    /// operator* or operator-, take their binary meaning here.
    /// </summary>
    private static readonly Dictionary<string, OverloadedOperator> s_binaryOperators = new Dictionary<string, OverloadedOperator>
    {
        { "operator+", OverloadedOperator.OpAddition },
        { "operator-", OverloadedOperator.OpSubtraction },
        { "operator*", OverloadedOperator.OpMultiply },
        { "operator/", OverloadedOperator.OpDivision },
        { "operator&", OverloadedOperator.OpBitwiseAnd },
        { "operator|", OverloadedOperator.OpBitwiseOr },
        { "operator^", OverloadedOperator.OpExclusiveOr },
        { "operator==", OverloadedOperator.OpEquality },
        { "operator!=", OverloadedOperator.OpInequality },
        { "operator>", OverloadedOperator.OpGreaterThan },
        { "operator>=", OverloadedOperator.OpGreaterThanOrEqual },
        { "operator<", OverloadedOperator.OpLessThan },
        { "operator<=", OverloadedOperator.OpLessThanOrEqual },
        { "operator<<", OverloadedOperator.OpLeftShift },
        { "operator>>", OverloadedOperator.OpRightShift },
        { "operator&&", OverloadedOperator.OpLogicalAnd },
        { "operator||", OverloadedOperator.OpLogicalOr },
        { "operator%", OverloadedOperator.OpModulus },
        { "operator+=", OverloadedOperator.OpAdditionAssignment },
        { "operator-=", OverloadedOperator.OpSubtractionAssignment },
        { "operator*=", OverloadedOperator.OpMultiplyAssignment },
        { "operator/=", OverloadedOperator.OpDivisionAssignment },
        { "operator^=", OverloadedOperator.OpExclusiveOrAssignment },
        { "operator%=", OverloadedOperator.OpModulusAssignment },
        { "operator&=", OverloadedOperator.OpBitwiseAndAssignment },
        { "operator|=", OverloadedOperator.OpBitWiseOrAssignment },
        { "operator<<=", OverloadedOperator.OpLeftShiftAssignment },
        { "operator>>=", OverloadedOperator.OpRightShiftAssignment }
    };

    /// <summary>
    /// Scans _members for methods whose name begins with operator and picks the table by parameter
    /// count: 0 unary, 1 binary, any other count skipped. Whitespace is removed before lookup, so
    /// "operator ==" matches "operator==". Names in neither table, such as operator[] or
    /// operator(), are skipped. Each hit is stored with its return type, and * or -&gt; also set
    /// the indirection flags.
    /// </summary>
    private void CheckForOverloadedOperators()
    {
        if (this._members == null)
        {
            return;
        }
        foreach (ClassMemberInfo member in this._members)
        {
            if (!member.IsMethod || !StringHelperCPlus.StartsWithAt(member.Name, 0, "operator", false, true))
            {
                continue;
            }
            Dictionary<string, OverloadedOperator> operatorsForParameterCount;
            if (member.ParameterCount == 0)
            {
                operatorsForParameterCount = s_unaryOperators;
            }
            else if (member.ParameterCount == 1)
            {
                operatorsForParameterCount = s_binaryOperators;
            }
            else
            {
                continue;
            }
            if (!operatorsForParameterCount.TryGetValue(StringHelper.RemoveWhitespace(member.Name), out OverloadedOperator overloadedOperator))
            {
                continue;
            }
            _operators.Add(new OperatorInfo(overloadedOperator, member.ReturnType));
            if (overloadedOperator == OverloadedOperator.OpIndirection)
            {
                this.HasIndirectionOperator = true;
            }
            else if (overloadedOperator == OverloadedOperator.OpDereference)
            {
                this.HasDereferenceOperator = true;
            }
        }
    }

    /// <summary>
    /// False when there is no element helper, i.e. the type is not an indexed collection.
    /// </summary>
    public bool ElementTypeIsEnum => this._elementType != null && this._elementType.IsEnum;

    /// <summary>
    /// Looks just after end for one element access. When found, it appends the access text to
    /// expression, moves end past it and returns the element helper, with accessKind saying how it
    /// was reached. Three shapes are handled: a full array subscript, [..] or .get(..) on an
    /// indexed collection, and .get(..) with arguments on a type that has an indexer element
    /// helper. Returns null when none applies, which ends ConvertUsage's loop.
    /// </summary>
    private ConvertTypeHelper GetElementTypeHelper(ref string line, ref string expression, ref int end, out ElementAccessKind accessKind)
    {
        accessKind = ElementAccessKind.None;
        if (this.ArrayDimensions.Length > 0)
        {
            // For "arr[i][j]" with ArrayDimensions "[3][4]", both subscripts must be present, and
            // expression grows from "arr" to "arr[i][j]". "arr[i]" alone still moves end past the
            // ']' but returns null.
            if (end < line.Length && StringHelperCPlus.NextNonSpaceChar(line, end) == '[')
            {
                int openBracketIndex = line.IndexOf('[', end);
                char afterBracket = StringHelperCPlus.NextNonSpaceChar(line, openBracketIndex + 1);
                // Text after '[' of ']', ',' or '[' is not treated as a subscript.
                if (afterBracket != ']' && afterBracket != ',' && afterBracket != '[')
                {
                    int closeBracketIndex = ParenthesesHelper.IndexOfArrayAccessEnd(line, openBracketIndex, this._arrayDimensionCount, out int dimensionsFound);
                    if (closeBracketIndex > -1)
                    {
                        end = closeBracketIndex + 1;
                        if (dimensionsFound == this._arrayDimensionCount)
                        {
                            // The appended text starts at the '[' itself, so spaces between the
                            // name and the bracket are not copied into expression.
                            expression = expression + line.Substring(openBracketIndex, 1 + closeBracketIndex - openBracketIndex);
                            if (this._arrayElementType != null)
                            {
                                accessKind = ElementAccessKind.ArrayObjectType;
                                return this._arrayElementType;
                            }
                            return null;
                        }
                    }
                }
            }
        }
        else if (this.IsIndexedCollection)
        {
            // An indexed collection whose element helper could not be built offers no element
            // access.
            if (this._elementType == null)
            {
                return null;
            }
            if (end < line.Length)
            {
                if (StringHelperCPlus.NextNonSpaceChar(line, end) == '[')
                {
                    int openBracketIndex = line.IndexOf('[', end);
                    int closeBracketIndex = ParenthesesHelper.IndexOfMatchingCloseBracket(line, openBracketIndex);
                    if (closeBracketIndex > -1)
                    {
                        // Here the appended text starts at end, so any spaces before '[' become
                        // part of expression; "list.get(0)" likewise yields the expression
                        // "list.get(0)".
                        expression = expression + line.Substring(end, 1 + closeBracketIndex - end);
                        end = closeBracketIndex + 1;
                        accessKind = ElementAccessKind.GenericTypeWithIndexer;
                        return this._elementType;
                    }
                }
                else if (StringHelperCPlus.StartsWithAt(line, end, ".get(", false, true))
                {
                    int openParenIndex = line.IndexOf('(', end);
                    int closeParenIndex = ParenthesesHelper.IndexOfMatchingCloseBracket(line, openParenIndex);
                    if (closeParenIndex > -1)
                    {
                        expression = expression + line.Substring(end, 1 + closeParenIndex - end);
                        end = closeParenIndex + 1;
                        accessKind = ElementAccessKind.GenericTypeWithIndexer;
                        return this._elementType;
                    }
                }
            }
        }
        else if (this._indexerElementType != null && end < line.Length && StringHelperCPlus.StartsWithAt(line, end, ".get(", false, true))
        {
            int openParenIndex = line.IndexOf('(', end);
            // An empty "get()" is not an indexer access and yields null.
            if (StringHelperCPlus.NextNonSpaceChar(line, openParenIndex + 1) != ')')
            {
                int closeParenIndex = ParenthesesHelper.IndexOfMatchingCloseBracket(line, openParenIndex);
                if (closeParenIndex > -1)
                {
                    expression = expression + line.Substring(end, 1 + closeParenIndex - end);
                    end = closeParenIndex + 1;
                    accessKind = ElementAccessKind.NonGenericTypeWithIndexer;
                    return this._indexerElementType;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// False when there is no element helper.
    /// </summary>
    public bool ElementTypeIsArray => this._elementType != null && this._elementType.ArrayDimensions.Length > 0;

    /// <summary>
    /// False when there is no element helper.
    /// </summary>
    public bool ElementTypeIsPointer => this._elementType != null && this._elementType.IsPointer;

    /// <summary>
    /// For template types that ExpressionHelper reports as indexed collections, builds _elementType
    /// from the template argument text and sets HasIndexer; empty argument text clears the flag
    /// again. For non-template types with indexers, builds _indexerElementType from the first
    /// indexer's return type, guarded by the two static fields so helpers that lead back to a type
    /// being resolved do not recurse forever.
    /// </summary>
    private void CheckForIndexedCollection()
    {
        if (this.TemplateArguments.Length > 0)
        {
            this.IsIndexedCollection = ExpressionHelper.IsIndexedCollectionType(this.TargetTypeName);
            if (this.IsIndexedCollection)
            {
                string elementTypeString = TemplateArgumentsHelper.GetTemplateArgumentsContent(this.TemplateArguments);
                if (elementTypeString.Length == 0)
                {
                    this.IsIndexedCollection = false;
                    return;
                }
                this.HasIndexer = true;
                // SplitType separates the element name from its own template arguments and array
                // dimensions, so nested types get their own full helper.
                ExpressionHelper.SplitType(elementTypeString, out string elementTypeName, out string elementTemplateArguments, out string elementArrayDimensions);
                TypeCategory elementCategory = ConversionContext.Current.GetTypeCategory(elementTypeName);
                this._elementType = new ConvertTypeHelper(elementTypeName, false, false, elementCategory, false, elementTemplateArguments, elementArrayDimensions);
            }
        }
        else if (this.HasIndexer && !s_resolvingSelfReferencingIndexer && this._indexers != null && !s_typesResolvingIndexer.Contains(this.TargetTypeName))
        {
            ExpressionHelper.SplitType(this._indexers[0].ReturnType, out string indexerTypeName, out string indexerTemplateArguments, out string indexerArrayDimensions);
            string unqualifiedName = ExpressionHelper.GetUnqualifiedTypeName(indexerTypeName);
            // True when the indexer returns this very type, by exact name or as the last dotted
            // segment; e.g. TargetTypeName "a.Row" with return type Row.
            s_resolvingSelfReferencingIndexer = this.TargetTypeName == unqualifiedName || StringHelper.EndsWith(this.TargetTypeName, "." + unqualifiedName);
            s_typesResolvingIndexer.Add(this.TargetTypeName);
            // The finally block resets both guards even if construction of the nested helper
            // throws.
            try
            {
                TypeCategory indexerCategory = ConversionContext.Current.GetTypeCategory(indexerTypeName);
                this._indexerElementType = new ConvertTypeHelper(indexerTypeName, false, false, indexerCategory, false, indexerTemplateArguments, indexerArrayDimensions);
            }
            finally
            {
                s_resolvingSelfReferencingIndexer = false;
                s_typesResolvingIndexer.Remove(this.TargetTypeName);
            }
        }
    }

    /// <summary>
    /// Static so the loop can move typeHelper from a type to its element type. start and end
    /// delimit the expression in line and are updated as text is inserted; operatorSearchIndex is
    /// passed through to operator conversion. pointerOperatorsOnly limits the work to overloaded *
    /// and -&gt; on non-pointers; otherwise the full chain of rewrites runs.
    /// </summary>
    public static void ConvertUsage(ConvertTypeHelper typeHelper, ref string line, bool isDeclaration, List<string> localVariableNames, ref int operatorSearchIndex, ref int start, ref int end, bool pointerOperatorsOnly)
    {
        // A parenthesized expression is widened to include its parentheses and narrowed again in
        // the finally block, so the caller gets back positions of the bare expression even after
        // an early return.
        bool isParenthesized = ExpressionHelper.IsEnclosedInParentheses(line, start, end);
        if (isParenthesized)
        {
            end = end + 1;
            start = start - 1;
        }
        try
        {
            string expression = line.Substring(start, end - start);
            // When the span contains an inner expression, that part is converted first, with
            // isDeclaration false. Then the original text is searched for again from start; if it
            // no longer sits at start, the span moves to where it now is, or stays put if it is
            // gone, and this call ends.
            if (!pointerOperatorsOnly && NestedExpressionHelper.TryGetInnerExpression(line, start, end, out int innerStart, out int innerEnd))
            {
                if (App.IsCancelled)
                {
                    return;
                }
                int innerEndIndex = innerEnd + 1;
                ConvertUsage(typeHelper, ref line, false, localVariableNames, ref operatorSearchIndex, ref innerStart, ref innerEndIndex, false);
                int newStart = StringHelperCPlus.IndexOfWordOutsideStrings(line, expression, start, true);
                if (newStart != start)
                {
                    if (newStart > -1)
                    {
                        start = newStart;
                        end = start + expression.Length;
                    }
                    return;
                }
            }

            // The first pass works on the given type. Each later pass asks GetElementTypeHelper
            // for an element access and continues with the element helper; e.g. "v[i]" on an
            // indexed collection of strings gets the string rewrites applied to "v[i]". The loop
            // repeats only while the current helper is an array, an indexed collection, or has an
            // indexer element helper.
            bool firstPass = true;
            while (firstPass || typeHelper.IsIndexedCollection || typeHelper._indexerElementType != null || typeHelper.ArrayDimensions.Length > 0)
            {
                if (firstPass)
                {
                    firstPass = false;
                }
                else
                {
                    typeHelper = typeHelper.GetElementTypeHelper(ref line, ref expression, ref end, out ElementAccessKind accessKind);
                    if (typeHelper == null)
                    {
                        return;
                    }
                }

                // Pointers are skipped here because their * and -> are not the class's overloaded
                // operators.
                if (pointerOperatorsOnly)
                {
                    if (!typeHelper.IsPointer)
                    {
                        if (typeHelper.HasIndirectionOperator)
                        {
                            ConvertIndirectionOperatorUsage(ref line, typeHelper._operators, typeHelper.TargetTypeName, expression, ref start, ref end);
                        }
                        if (typeHelper.HasDereferenceOperator)
                        {
                            ConvertDereferenceOperatorUsage(ref line, typeHelper._operators, typeHelper.TargetTypeName, end);
                        }
                    }
                }
                else
                {
                    // Operator overloads go first and report whether they rewrote the expression;
                    // ConvertAssignments then treats the assignment as already converted.
                    bool operatorWasConverted = false;
                    if (typeHelper._operators.Count > 0)
                    {
                        OperatorOverloadHelper.ConvertOperatorUsage(ref line, expression, typeHelper.TargetTypeName, typeHelper._operators, localVariableNames, typeHelper.IsPointer, out operatorWasConverted, ref operatorSearchIndex, ref start, ref end);
                    }
                    // Length conversion applies to one-dimensional arrays and char pointers only.
                    if ((typeHelper.ArrayDimensions.Length > 0 && !typeHelper._isMultiDimensionalArray) || typeHelper.IsCharPointer)
                    {
                        UserTypeHelper.ConvertArrayLength(ref line, expression, ref start, ref end);
                    }
                    ConvertAssignments(ref line, typeHelper, expression, operatorWasConverted, ref start, ref end);
                    typeHelper._declarations.ConvertUsage(ref line, ref start, ref end);
                    // For arrays, the loop continues into GetElementTypeHelper when nothing
                    // follows the expression or when neither ConvertArrayUsage nor
                    // ConvertArrayMemberCall changed it; otherwise the call ends. Array helpers
                    // never reach the kind-specific rewrites below.
                    if (typeHelper.ArrayDimensions.Length > 0)
                    {
                        if (end >= line.Length)
                        {
                            continue;
                        }
                        if (MemberUsageConverter.ConvertArrayUsage(ref line, expression, start, end))
                        {
                            return;
                        }
                        if (!UserTypeHelper.ConvertArrayMemberCall(ref line, expression, typeHelper.TargetTypeName, start))
                        {
                            continue;
                        }
                        return;
                    }
                    // When TryConvertMemberAccess succeeds the call ends, and the kind-specific
                    // rewrites below are skipped.
                    if (typeHelper._members != null && MemberAccessHelper.TryConvertMemberAccess(ref line, typeHelper._members, expression, ref start, ref end, out ClassMemberInfo accessedMember))
                    {
                        return;
                    }
                    if (typeHelper._isIntegralType)
                    {
                        ConvertIntegralWrapperOperand(ref line, typeHelper.TargetTypeName, ref start, ref end);
                    }
                    else if (typeHelper.IsEnum)
                    {
                        // An enum used as a subscript gets an (int) cast first; outside
                        // declarations the enum usage itself is converted too.
                        InsertEnumIndexCast(ref line, expression, ref start, ref end);
                        if (!isDeclaration)
                        {
                            ConversionHelper.ConvertEnumUsage(ref line, expression, typeHelper.TargetTypeName, start, end);
                        }
                    }
                    else if (typeHelper._isObject)
                    {
                        MemberUsageConverter.ConvertObjectUsage(ref line, ref end);
                    }
                    else if (typeHelper._isClass)
                    {
                        MemberUsageConverter.ConvertClassUsage(ref line, ref end);
                    }
                    // Each indexer's accessor after the expression is converted with get and set
                    // as the accessor names.
                    if (typeHelper.HasIndexer && typeHelper._indexers != null)
                    {
                        foreach (IndexerInfo indexer in typeHelper._indexers)
                        {
                            PropertyHelper.ConvertPropertyAccess(ref line, end, indexer.Name, "get", "set");
                        }
                    }
                    if (typeHelper._hasIntegralConversion)
                    {
                        ConversionHelper.ConvertIntegralUsage(ref line, typeHelper._integralConversion, expression, ref start, ref end);
                    }
                    // This else-if chain applies at most one kind of rewrite: string and char
                    // pointer first, NeedsUsageConversion last.
                    if (typeHelper._isString || typeHelper.IsCharPointer)
                    {
                        ConvertStringTypeUsage(ref line, typeHelper._isString, typeHelper.IsCharPointer, typeHelper.IsPointer, isDeclaration, expression, ref start, ref end);
                    }
                    else if (typeHelper._isArrayList)
                    {
                        MemberUsageConverter.ConvertArrayListUsage(ref line, expression, typeHelper.TemplateArguments, ref start, ref end);
                    }
                    else if (typeHelper._isLinkedList)
                    {
                        MemberUsageConverter.ConvertLinkedListUsage(ref line, expression, typeHelper.TemplateArguments, ref start, ref end);
                    }
                    else if (typeHelper._isQueue)
                    {
                        MemberUsageConverter.ConvertQueueUsage(ref line, typeHelper.TemplateArguments, ref start, ref end);
                    }
                    else if (typeHelper._isStack)
                    {
                        MemberUsageConverter.ConvertStackUsage(ref line, typeHelper.TemplateArguments, ref start, ref end);
                    }
                    else if (typeHelper._isMap)
                    {
                        MemberUsageConverter.ConvertMapUsage(ref line, expression, ref start, ref end);
                    }
                    else if (typeHelper._isSet)
                    {
                        MemberUsageConverter.ConvertSetUsage(ref line, expression, ref start, ref end);
                    }
                    else if (typeHelper._isCollection || typeHelper._isStringIterator)
                    {
                        MemberUsageConverter.ConvertCollectionUsage(ref line, expression, typeHelper._isStringIterator, typeHelper._isMapCollection, ref start, ref end);
                        if (typeHelper._containedType != null)
                        {
                            // The contained type is converted over the same span with the same
                            // flags.
                            ConvertUsage(typeHelper._containedType, ref line, isDeclaration, localVariableNames, ref operatorSearchIndex, ref start, ref end, pointerOperatorsOnly);
                        }
                    }
                    else if (typeHelper._isExceptionType)
                    {
                        MemberUsageConverter.ConvertExceptionUsage(ref line, end);
                    }
                    else if (typeHelper._isPair)
                    {
                        MemberUsageConverter.ConvertPairUsage(ref line, expression, typeHelper.TemplateArguments, ref start, ref end);
                    }
                    else if (typeHelper._isWrapperType)
                    {
                        MemberUsageConverter.ConvertWrapperUsage(ref line, expression, typeHelper._wrappedTypeName, ref start, ref end);
                    }
                    else if (typeHelper.NeedsUsageConversion)
                    {
                        UserTypeHelper.ConvertNestedClassAccess(ref line, end);
                    }
                }
            }
        }
        finally
        {
            if (isParenthesized)
            {
                start = start + 1;
                end = end - 1;
            }
        }
    }

    /// <summary>
    /// Order matters. Array assignment text is spaced and converted first, then pointers, strings
    /// and arrays get the reference assignment rewrite and arrays also the copy rewrite. Value-like
    /// objects may get value-semantics rewrites, and reference types finish with a copy assignment
    /// rewrite.
    /// </summary>
    private static void ConvertAssignments(ref string line, ConvertTypeHelper typeHelper, string expression, bool operatorWasConverted, ref int start, ref int end)
    {
        ExpressionHelper.PrepareExpression(ref line, expression);
        if (typeHelper._isArray)
        {
            // Only the first "]=" in the line is spaced, e.g. "a[0]=b" becomes "a[0] =b".
            line = StringHelperCPlus.ReplaceFirst(line, "]=", "] =", true, true);
            AssignmentHelper.ConvertArrayAssignment(ref line, expression, ref start, ref end);
        }
        bool assignmentConverted;
        if (operatorWasConverted)
        {
            assignmentConverted = true;
        }
        else if (typeHelper.IsPointer || typeHelper._isString || typeHelper._isArray)
        {
            assignmentConverted = AssignmentHelper.ConvertReferenceAssignment(ref line, expression, typeHelper._isString || typeHelper._isArray, ref start, ref end);
        }
        else
        {
            assignmentConverted = false;
        }
        if (typeHelper._isArray)
        {
            AssignmentHelper.ConvertCopyAssignment(ref line, expression, ref start, ref end);
        }
        // Value-like objects only: not strings, arrays, references or char pointers. A pointer
        // qualifies only when its assignment was already converted or the expression is this or
        // super. With PreserveValueSemantics on, "obj = other;" at line start goes to
        // ConvertObjectAssignment and "return obj;" to ConvertReturnedObject.
        if (!typeHelper._isString && !typeHelper._isArray && !typeHelper.IsReference && !typeHelper.IsCharPointer)
        {
            if (assignmentConverted || !typeHelper.IsPointer || expression == "this" || expression == "super")
            {
                if (Options.Current.PreserveValueSemantics)
                {
                    // Nothing but whitespace may precede the expression, and the compacted line
                    // must begin with the expression followed by '='.
                    if (line.Substring(0, start).Trim().Length == 0 && StringHelperCPlus.StartsWithAt(StringHelper.RemoveWhitespace(line), 0, expression + "=", false, true))
                    {
                        UserTypeHelper.ConvertObjectAssignment(ref line, expression, typeHelper.Category, typeHelper.IsPointer, typeHelper.TargetTypeName, typeHelper.TemplateArguments, assignmentConverted);
                    }
                    else if (line.Substring(0, start).Trim() == Keywords.Return && StringHelperCPlus.NextNonSpaceChar(line, end) == ';')
                    {
                        UserTypeHelper.ConvertReturnedObject(ref line, expression, typeHelper, ref start, ref end);
                    }
                }
            }
        }
        if (typeHelper._isReferenceType)
        {
            AssignmentHelper.ConvertCopyAssignment(ref line, expression, ref start, ref end);
        }
    }

    /// <summary>
    /// Runs in order: char pointer operations (skipped in declarations), string member usage,
    /// single-character assignment, size calls, == and != to equals, ordering comparisons to
    /// compareTo, and char pointer dereference. A character assignment, equality or comparison
    /// rewrite ends the call early.
    /// </summary>
    private static void ConvertStringTypeUsage(ref string line, bool isString, bool isCharPointer, bool isPointer, bool isDeclaration, string name, ref int start, ref int end)
    {
        if (isCharPointer && !isDeclaration)
        {
            ConvertCharPointerOperations(ref line, name, start, end);
        }
        if (isString)
        {
            MemberUsageConverter.ConvertStringUsage(ref line, name, ref start, ref end);
        }
        // A non-pointer "s[i] = c" becomes a helper call because Java strings cannot be changed in
        // place; the check on the character after '=' keeps "s[i] == c" out.
        if (!isPointer && !isDeclaration && StringHelperCPlus.NextNonSpaceChar(line, end) == '[')
        {
            int openBracketIndex = line.IndexOf('[', end);
            int closeBracketIndex = ParenthesesHelper.IndexOfMatchingCloseBracket(line, openBracketIndex);
            if (closeBracketIndex > -1 && closeBracketIndex + 1 < line.Length && StringHelperCPlus.NextNonSpaceChar(line, closeBracketIndex + 1) == '=')
            {
                int equalsIndex = line.IndexOf('=', closeBracketIndex + 1);
                if (equalsIndex + 1 < line.Length && StringHelperCPlus.NextNonSpaceChar(line, equalsIndex + 1) != '=')
                {
                    ConvertCharacterAssignment(ref line, name, openBracketIndex, closeBracketIndex);
                    return;
                }
            }
        }
        if (isCharPointer)
        {
            ConversionHelper.ConvertSizeCalls(ref line, end);
        }
        if (isString)
        {
            ConversionHelper.ConvertSizeCalls(ref line, end);
            if (ConvertStringEquality(ref line, name, ref start, ref end))
            {
                return;
            }
            if (ConvertStringComparison(ref line, name, start, end))
            {
                return;
            }
        }
        if (isCharPointer)
        {
            UserTypeHelper.ConvertCharPointerDereference(ref line, ref start, ref end);
        }
    }

    /// <summary>
    /// Handles two layouts. With the name on the left, "s == t" becomes "s.equals(t)" and "s != t"
    /// becomes "! s.equals(t)". With the name on the right, "t == s" becomes "s.equals(t)". Returns
    /// true when the line was rewritten; start and end are moved to the name's new position.
    /// </summary>
    private static bool ConvertStringEquality(ref string line, string name, ref int start, ref int end)
    {
        bool isEquality, isInequality;
        char nextChar;
        if (end < line.Length)
        {
            // When the text before the name ends with ')', the rewrite is skipped.
            if (StringHelper.EndsWithChar(line.Substring(0, start), ')'))
            {
                return false;
            }
            isEquality = StringHelperCPlus.StartsWithAt(line, end, "==", true, true);
            if (isEquality)
            {
                isInequality = false;
            }
            else
            {
                isInequality = StringHelperCPlus.StartsWithAt(line, end, "!=", true, true);
            }
            if (isEquality || isInequality)
            {
                // An arithmetic or relational character before the name, as in "a + s == t", means
                // the name is only part of the left operand, so nothing is rewritten.
                if (start > 0)
                {
                    char previousChar = StringHelperCPlus.PreviousNonSpaceChar(line, start - 1);
                    if (s_operatorCharsBeforeEquality.Contains(previousChar))
                    {
                        return false;
                    }
                }
                int operatorIndex;
                if (isEquality)
                {
                    operatorIndex = StringHelper.IndexOf(line, "==", end);
                }
                else
                {
                    operatorIndex = StringHelper.IndexOf(line, "!=", end);
                }
                // The operand is read after the second '=' of the operator; its end is found by
                // searching for its text from the operator.
                string operand = ExpressionHelper.GetOperandAfter(line, operatorIndex + 1, OperandOptions.None).Trim();
                int operandEnd = StringHelper.IndexOf(line, operand, operatorIndex) + operand.Length;
                // Comparisons with null keep the Java reference comparison.
                if (operand == "null")
                {
                    return false;
                }
                string equalsCall = ".equals(" + operand + ")";
                line = StringHelper.ReplaceRange(line, end, operandEnd - end, equalsCall);
                // For "(s != t)" this gives "(! s.equals(t))" and then, since '(' is not a space,
                // "( ! s.equals(t))"; start and end shift with each insertion.
                if (isInequality)
                {
                    int notIndex = start;
                    line = line.Insert(notIndex, "! ");
                    start = start + "! ".Length;
                    end = end + "! ".Length;
                    if (notIndex > 0 && line[notIndex - 1] != ' ')
                    {
                        line = line.Insert(notIndex, " ");
                        start = start + 1;
                        end = end + 1;
                    }
                }
                return true;
            }
        }
        if (end == line.Length)
        {
            nextChar = '\0';
        }
        else
        {
            nextChar = StringHelperCPlus.NextNonSpaceChar(line, end);
        }
        // A following member access, call, subscript or '+' means the name starts a larger
        // operand, so the right-hand form is not rewritten.
        if (nextChar == '.' || nextChar == '(' || nextChar == '[' || nextChar == '+')
        {
            return false;
        }
        isEquality = false;
        isInequality = false;
        if (StringHelperCPlus.EndsWithAt(line, start - 1, "==", true, true))
        {
            isEquality = true;
        }
        else if (StringHelperCPlus.EndsWithAt(line, start - 1, "!=", true, true))
        {
            isInequality = true;
        }
        if (isEquality || isInequality)
        {
            int operatorIndex;
            if (isEquality)
            {
                operatorIndex = StringHelper.LastIndexOf(line, "==", start);
            }
            else
            {
                operatorIndex = StringHelper.LastIndexOf(line, "!=", start);
            }
            string operand = ExpressionHelper.GetOperandBefore(line, operatorIndex, OperandOptions.None).Trim();
            if (operand.Length > 0)
            {
                int operandIndex = StringHelper.LastIndexOf(line, operand, operatorIndex);
                // For "t == s" with start 5: the operator is at 2, the operand t at 0, and
                // characters 0 to 6 become "s.equals(t)"; start is then found again at 0.
                string equalsCall = name + ".equals(" + operand + ")";
                line = StringHelper.ReplaceRange(line, operandIndex, end - operandIndex, equalsCall);
                start = StringHelperCPlus.IndexOfWordOutsideStrings(line, name, operandIndex, true);
                end = start + name.Length;
                if (isInequality)
                {
                    line = line.Insert(operandIndex, "! ");
                    start = start + "! ".Length;
                    end = end + "! ".Length;
                    if (operandIndex > 0 && line[operandIndex - 1] != ' ')
                    {
                        line = line.Insert(operandIndex, " ");
                        start = start + 1;
                        end = end + 1;
                    }
                }
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Rewrites "a&lt;b" as "a.compareTo(b) &lt; 0" and likewise &lt;=, &gt; and &gt;=. "&lt;&lt;"
    /// and "&gt;&gt;" are skipped, as is a name after '&lt;' or ',' followed by '&gt;', which looks
    /// like the end of a template argument list. A comparison with null is only spaced, yet still
    /// returns true so ConvertStringTypeUsage stops.
    /// </summary>
    private static bool ConvertStringComparison(ref string line, string name, int start, int end)
    {
        if (end < line.Length)
        {
            if (StringHelper.EndsWithChar(line.Substring(0, start), ')'))
            {
                return false;
            }
            string comparisonOperator = "";
            char nextChar = StringHelperCPlus.NextNonSpaceChar(line, end);
            if (nextChar == '<')
            {
                if (StringHelperCPlus.StartsWithAt(line, end, "<<", true, true))
                {
                    return false;
                }
                // Inserts a space between name and operator, so the operator begins at end + 1.
                line = StringHelperCPlus.ReplaceFirst(line, name + "<", name + " <", false, true);
                if (end < line.Length && StringHelperCPlus.StartsWithAt(line, end, "<=", true, true))
                {
                    comparisonOperator = "<=";
                }
                else
                {
                    comparisonOperator = "<";
                }
            }
            else if (nextChar == '>')
            {
                if (StringHelperCPlus.StartsWithAt(line, end, ">>", true, true))
                {
                    return false;
                }
                char previousChar;
                if (start > 0)
                {
                    previousChar = StringHelperCPlus.PreviousNonSpaceChar(line, start - 1);
                }
                else
                {
                    previousChar = '\0';
                }
                if (previousChar != '<' && previousChar != ',')
                {
                    line = StringHelperCPlus.ReplaceFirst(line, name + ">", name + " >", false, true);
                    if (end < line.Length && StringHelperCPlus.StartsWithAt(line, end, ">=", true, true))
                    {
                        comparisonOperator = ">=";
                    }
                    else
                    {
                        comparisonOperator = ">";
                    }
                }
            }
            if (comparisonOperator.Length > 0)
            {
                if (start > 0)
                {
                    char previousChar = StringHelperCPlus.PreviousNonSpaceChar(line, start - 1);
                    // Arithmetic characters before the name mean it is part of a larger operand;
                    // '<' and '>' are not in this list.
                    if (s_operatorCharsBeforeComparison.Contains(previousChar))
                    {
                        return false;
                    }
                }
                // For "a<b" (start 0, end 1) the line is now "a <b", so this index is 3, the 'b',
                // and a space is inserted to give "a < b".
                int afterOperatorIndex = end + 1 + comparisonOperator.Length;
                if (line[afterOperatorIndex] != ' ')
                {
                    line = line.Insert(afterOperatorIndex, " ");
                }
                int operatorIndex = StringHelper.IndexOf(line, comparisonOperator, end);
                string operand = ExpressionHelper.GetOperandAfter(line, operatorIndex + comparisonOperator.Length - 1, OperandOptions.None);
                if (operand.Trim() != "null")
                {
                    int operandEnd = StringHelper.IndexOf(line, operand, operatorIndex) + operand.Length;
                    // Replaces from end through the operand, e.g. " < b" becomes ".compareTo(b) <
                    // 0".
                    line = StringHelper.ReplaceRange(line, end, operandEnd - end, ".compareTo(" + operand.Trim() + ") " + comparisonOperator + " 0");
                }
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Converts with the first indirection operator in the list only.
    /// </summary>
    private static void ConvertIndirectionOperatorUsage(ref string line, List<OperatorInfo> operators, string typeName, string expression, ref int start, ref int end)
    {
        if (operators == null)
        {
            return;
        }
        foreach (OperatorInfo operatorInfo in operators)
        {
            if (operatorInfo.Operator == OverloadedOperator.OpIndirection)
            {
                UserTypeHelper.ConvertIndirectionOperator(ref line, expression, typeName, operatorInfo.ReturnType, false, ref start, ref end);
                return;
            }
        }
    }

    /// <summary>
    /// Converts with the first dereference operator in the list only.
    /// </summary>
    private static void ConvertDereferenceOperatorUsage(ref string line, List<OperatorInfo> operators, string typeName, int end)
    {
        if (operators == null)
        {
            return;
        }
        foreach (OperatorInfo operatorInfo in operators)
        {
            if (operatorInfo.Operator == OverloadedOperator.OpDereference)
            {
                UserTypeHelper.ConvertDereferenceOperator(ref line, typeName, operatorInfo.ReturnType, end);
                return;
            }
        }
    }

    /// <summary>
    /// An enum used as a subscript, right after '[' or between ',' and ']', gets an int cast:
    /// "arr[color]" becomes "arr[(int)color]". start is then found again so the span still covers
    /// only the name.
    /// </summary>
    private static void InsertEnumIndexCast(ref string line, string name, ref int start, ref int end)
    {
        bool isUsedAsIndex = false;
        if (start > 0)
        {
            if (StringHelperCPlus.PreviousNonSpaceChar(line, start - 1) == '[')
            {
                isUsedAsIndex = true;
            }
            else if (StringHelperCPlus.PreviousNonSpaceChar(line, start - 1) == ',' && end < line.Length && StringHelperCPlus.NextNonSpaceChar(line, end) == ']')
            {
                isUsedAsIndex = true;
            }
        }
        if (isUsedAsIndex)
        {
            line = line.Insert(start, "(int)");
            start = StringHelperCPlus.IndexOfWordOutsideStrings(line, name, start, true);
            end = start + name.Length;
        }
    }

    /// <summary>
    /// When StartsWithAt matches the name and '[' at the line start, "s[2] = 'x';" becomes the
    /// indentation plus "s = &lt;helper class&gt;.changeCharacter(s, 2, 'x');". The StringFunctions
    /// helper class is registered as required.
    /// </summary>
    private static void ConvertCharacterAssignment(ref string line, string name, int openBracketIndex, int closeBracketIndex)
    {
        if (StringHelperCPlus.StartsWithAt(line, 0, name + "[", true, true))
        {
            int equalsIndex = line.IndexOf('=', closeBracketIndex);
            string assignedValue = line.Substring(equalsIndex + 1).Trim().TrimEnd(';');
            string index = ParenthesesHelper.GetBracketContents(line, openBracketIndex);
            string methodName = "changeCharacter";
            line = StringHelperCPlus.GetIndentation(line) + name + " = " + HelperClasses.StringFunctionsClassNamePackageQualified + "." + methodName + "(" + name + ", " + index + ", " + assignedValue + ");";
            HelperClassRegistry.Require(HelperClassKind.StringFunctionsHelper);
        }
    }

    /// <summary>
    /// Maps char pointer idioms to string calls. "p[0]=0;" becomes p = the empty-string constant,
    /// and "p[n]=0;" becomes "p = p.substring(0, n);". "p++;" and "++p;" become "p = p + 1;" and "p
    /// += 2;" becomes "p = p + 2;". "p + 3" with a numeric or integral operand becomes
    /// "p.substring(3)".
    /// </summary>
    private static void ConvertCharPointerOperations(ref string line, string name, int start, int end)
    {
        string compactLine = StringHelper.RemoveWhitespace(line);
        if (StringHelper.EndsWith(compactLine.TrimEnd(';'), "]=0"))
        {
            if (compactLine.TrimEnd(';') == name + "[0]=0")
            {
                line = StringHelperCPlus.GetIndentation(line) + name + " = " + JavaConstants.EmptyString + ";";
                return;
            }
            int closeBracketIndex = line.LastIndexOf(']');
            int openBracketIndex = ParenthesesHelper.IndexOfOpenParenMatchingClosedParen(line, closeBracketIndex);
            // The compacted line must be only the name and the subscript assignment, so other
            // statements ending in "]=0" are not rewritten.
            if (openBracketIndex > -1 && compactLine == name + StringHelper.RemoveWhitespace(line.Substring(openBracketIndex)))
            {
                string length = ParenthesesHelper.GetTextBetween(line, openBracketIndex, closeBracketIndex);
                line = StringHelperCPlus.GetIndentation(line) + name + " = " + name + ".substring(0, " + length + ");";
                return;
            }
        }
        // Spacing every "p+" as "p +" lets the later checks find the '+' as a separate operator.
        line = StringHelperCPlus.ReplaceAll(line, name + "+", name + " +", true, true);
        if (StringHelper.RemoveWhitespace(line) == name + "++;")
        {
            line = StringHelperCPlus.GetIndentation(line) + name + " = " + name + " + 1;";
        }
        else if (StringHelper.RemoveWhitespace(line) == "++" + name + ";")
        {
            line = StringHelperCPlus.GetIndentation(line) + name + " = " + name + " + 1;";
        }
        if (StringHelper.StartsWith(StringHelper.RemoveWhitespace(line), name + "+="))
        {
            line = StringHelperCPlus.ReplaceFirst(line, "+=", "= " + name + " +", false, true);
        }
        if (end < line.Length && StringHelperCPlus.NextNonSpaceChar(line, end) == '+')
        {
            int operandIndex = line.IndexOf('+', end) + 1;
            // "++" and "+=" after the name are not pointer offsets and are left alone.
            if (line[operandIndex] == '+' || line[operandIndex] == '=')
            {
                return;
            }
            if (line[operandIndex] != ' ')
            {
                line = line.Insert(operandIndex, " ");
            }
            string operand = ExpressionHelper.GetOperandAfter(line, operandIndex, OperandOptions.None);
            if (NumberHelper.IsNumericLiteral(operand) || (IdentifierHelper.IsQualifiedIdentifier(operand) && BasicTypeHelper.IsIntegralType(BasicTypeHelper.GetExpressionType(operand, false))))
            {
                int operandEnd = StringHelper.IndexOf(line, operand, operandIndex) + operand.Length;
                string substringCall = name + ".substring(" + operand.Trim() + ")";
                line = StringHelper.ReplaceRange(line, start, operandEnd - start, substringCall);
                // An offset first wrapped as String.valueOf(...) is unwrapped, since substring
                // already yields a string.
                line = StringHelperCPlus.ReplaceAll(line, "String.valueOf(" + substringCall + ")", substringCall, true, true);
            }
        }
    }

    /// <summary>
    /// When an operator character follows the expression and the operand after it is a wrapped
    /// integral, ".getValue()" is appended to the operand. "&amp;&amp;" and "||" are skipped. If
    /// the operand needs parentheses, '(' goes before the expression at start and ").getValue()"
    /// after the operand, so the bracketed span covers expression, operator and operand.
    /// </summary>
    private static void ConvertIntegralWrapperOperand(ref string line, string typeName, ref int start, ref int end)
    {
        if (end < line.Length)
        {
            char operatorChar = StringHelperCPlus.NextNonSpaceChar(line, end);
            if (TypeNameHelper.OperatorChars.Contains(operatorChar))
            {
                int operatorIndex = line.IndexOf(operatorChar, end);
                if (operatorIndex + 1 < line.Length)
                {
                    if (operatorChar == '&' && line[operatorIndex + 1] == '&')
                    {
                        return;
                    }
                    if (operatorChar == '|' && line[operatorIndex + 1] == '|')
                    {
                        return;
                    }
                    string operand = ExpressionHelper.GetOperandAfter(line, operatorIndex, OperandOptions.None).Trim();
                    if (ConversionContext.Current.IsWrappedIntegral(operand))
                    {
                        int operandIndex = StringHelper.IndexOf(line, operand, operatorIndex + 1);
                        if (ExpressionHelper.RequiresParentheses(operand))
                        {
                            line = line.Insert(start, "(");
                            start = start + 1;
                            end = end + 1;
                            line = line.Insert(operandIndex + 1 + operand.Length, ").getValue()");
                            return;
                        }
                        line = line.Insert(operandIndex + operand.Length, ".getValue()");
                    }
                }
            }
        }
    }

    /// <summary>
    /// A name preceded by one of these is part of a larger operand, so ConvertStringEquality leaves
    /// it alone.
    /// </summary>
    private static readonly IReadOnlyList<char> s_operatorCharsBeforeEquality = new List<char>() { '+', '-', '!', '~', '*', '/', '%', '<', '>' };
    /// <summary>
    /// Same role for ConvertStringComparison, without '&lt;' and '&gt;'.
    /// </summary>
    private static readonly IReadOnlyList<char> s_operatorCharsBeforeComparison = new List<char>() { '+', '-', '!', '~', '*', '/', '%' };
}
