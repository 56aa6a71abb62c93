/*
 * Holds one mapping from a source method call to its converted form and rewrites matching calls
 * inside a line of code text passed by reference. The constructor builds the method descriptor and
 * reads the enclosing method name and brace level from shared static state, so a mapping reflects
 * whatever context is current when it is created. CreateCopy clones a mapping for another class
 * context and adds a calling method name. Each public Convert method finds a candidate call, runs
 * the two _g2479 checks that must both pass, then hands off to ConvertOccurrence.
 * ConvertOccurrence edits the text in place and keeps classPos, position and endPos in step with
 * every insertion or removal.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;


internal sealed class MethodMappingInfo
{
	/// <summary>
	/// ConvertOccurrence checks an argument against this prefix and skips wrapping it when the
	/// check holds, so an argument already turned into a temporary is not wrapped a second time.
	/// </summary>
	private const string TempRefPrefix = "tempRef_";
	public bool UsesTempVar { get; }
	public bool IsPrimaryMapping { get; }
	public bool IsSupplementalMapping { get; }
	public string EnclosingMethodName { get; }
	public Copyright_LorriVik_g401 MethodInfo { get; }

	/// <summary>
	/// Indexed by argument position in ConvertOccurrence; when null, argument rewriting is skipped
	/// entirely.
	/// </summary>
	public IReadOnlyList<_g3848> MappedParams { get; private set; }
	/// <summary>
	/// Both flags are passed into the _g2479 check, so they affect whether later occurrences are
	/// converted.
	/// </summary>
	public bool IsConverted { get; private set; }
	public bool IsConversionSuppressed { get; private set; }
	public bool ConvertsGlobalCalls { get; private set; }
	public bool ConvertsMappedGlobalCalls { get; private set; }
	public _g4017 TargetClassInfo { get; private set; }
	public string ClassName { get; private set; }
	public string ContextClassName { get; private set; }
	/// <summary>
	/// Taken from shared state at construction; CreateCopy overwrites it with the caller's level.
	/// </summary>
	public int BraceLevel { get; private set; }
	/// <summary>
	/// Starts empty; CreateCopy appends one name to the copy's list, and the source's list is left
	/// unchanged.
	/// </summary>
	public List<string> CallingMethodNames { get; private set; } = new List<string>();
	public _g4082 StaticQualifierKind { get; private set; }
	public string StaticQualifier { get; private set; }

	/// <summary>
	/// The third descriptor argument is true only when the method name equals the class name.
	/// </summary>
	public MethodMappingInfo(string methodName, string className, string contextClassName, bool convertsGlobalCalls, bool convertsMappedGlobalCalls, bool methodOption, int argCount, int requiredArgCount, IReadOnlyList<_g3848> mappedParams, bool targetOption1, string targetClassName, string targetPackageName, string targetPackageSymbol, bool mapsToClass, bool isStatic, bool targetOption2, bool targetOption3, _g583 targetKind, _g4082 staticQualifierKind, string staticQualifier, bool usesTempVar, bool isPrimaryMapping, bool isSupplementalMapping)
	{
		this.MappedParams = mappedParams;
		_g2212 qualifiedTarget = new _g2212(targetClassName, targetPackageName);
		MethodInfo = new Copyright_LorriVik_g401(methodName, mapsToClass, methodName == className, isStatic, argCount, requiredArgCount, false, methodOption, qualifiedTarget._g2218);

		// Captured once here, so a later change in the shared value does not affect this mapping.
		this.EnclosingMethodName = _g168._g170.Trim();

		this.ConvertsGlobalCalls = convertsGlobalCalls;
		this.ConvertsMappedGlobalCalls = convertsMappedGlobalCalls;

		this.BraceLevel = _g3939._g3940.Copyright_LorriVik_g2756;

		this.ClassName = className;
		this.ContextClassName = contextClassName;

		this.StaticQualifierKind = staticQualifierKind;
		this.StaticQualifier = staticQualifier;

		this.UsesTempVar = usesTempVar;
		this.IsPrimaryMapping = isPrimaryMapping;
		this.IsSupplementalMapping = isSupplementalMapping;

		// TargetClassInfo stays null unless the method maps to a class, or _g405 holds and a
		// target class name was given; HasTargetClass and every target-class step in
		// ConvertOccurrence depend on this.
		if (mapsToClass || (MethodInfo._g405 && targetClassName.Length > 0))
		{
			TargetClassInfo = new _g4017(targetClassName, targetOption2, targetOption3, targetKind, targetOption1, targetPackageName, targetPackageSymbol);
		}
	}

	/// <summary>
	/// MemberwiseClone shares reference fields, so both lists are rebuilt through _g264._g265 and
	/// reassigned; MethodInfo and TargetClassInfo stay shared with the source.
	/// </summary>
	public MethodMappingInfo DeepCopy
	{
		get
		{
			MethodMappingInfo converted = (MethodMappingInfo)this.MemberwiseClone();
			converted.MappedParams = _g264._g265<_g3848>(MappedParams, c => c._g265);
			converted.CallingMethodNames = _g264._g265<string>(CallingMethodNames, null);
			return converted;
		}
	}

	public bool HasTargetClass
	{
		get
		{
			return TargetClassInfo != null;
		}
	}

	/// <summary>
	/// Clears suppression because a converted mapping must not also be marked suppressed; a later
	/// SuppressConversion sets the flag again without resetting IsConverted.
	/// </summary>
	public void MarkConverted()
	{
		IsConverted = true;
		IsConversionSuppressed = false;
	}

	public void SuppressConversion()
	{
		IsConversionSuppressed = true;
	}

	/// <summary>
	/// Gives the copy its own context while keeping the signature, parameters and target from the
	/// source; the calling name is added only to the copy's list.
	/// </summary>
	public static MethodMappingInfo CreateCopy(MethodMappingInfo source, string className, int braceLevel, string contextClassName, string callingMethodName, bool convertsGlobalCalls, bool convertsMappedGlobalCalls)
	{
		MethodMappingInfo copyInfo = source.DeepCopy;

		copyInfo.CallingMethodNames.Add(callingMethodName);
		copyInfo.ClassName = className;
		copyInfo.ContextClassName = contextClassName;
		copyInfo.BraceLevel = braceLevel;
		copyInfo.ConvertsGlobalCalls = convertsGlobalCalls;
		copyInfo.ConvertsMappedGlobalCalls = convertsMappedGlobalCalls;

		return copyInfo;
	}

	/// <summary>
	/// An empty StaticQualifier is what ConvertOccurrence tests to skip replacing the method name.
	/// </summary>
	public void ClearStaticQualifier()
	{
		StaticQualifierKind = _g4082.None;
		StaticQualifier = "";
	}

	public void SetStaticQualifier(_g4082 staticQualifierKind, bool isStaticContext)
	{
		StaticQualifierKind = staticQualifierKind;
		// The qualifier is derived from the method name and the static-context flag, not taken
		// from the caller.
		StaticQualifier = Options._g295._g324(MethodInfo._g402, isStaticContext, _g272.None);
	}

	/// <summary>
	/// Builds a name that is unique within nameCounts, which ConvertOccurrence takes from the
	/// shared context. Example: "a.b.count" gives "count", so the first call returns
	/// "tempRef_count" and the second "tempRef_count2".
	/// </summary>
	private static string CreateTempVarName(string expression, bool useLastSegment, Dictionary<string, int> nameCounts)
	{
		string objectName;

		if (useLastSegment)
		{
			int lastPeriodIndex = expression.LastIndexOf('.');
			// A trailing period, as in "a.", puts the period at the last index, so the whole
			// expression is used as the name.
			if (lastPeriodIndex > -1 && lastPeriodIndex < expression.Length - 1)
			{
				objectName = expression.Substring(lastPeriodIndex + 1);
			}
			else
			{
				objectName = expression;
			}
		}
		else
		{
			// Every call made without useLastSegment shares the single counter for "Object".
			objectName = "Object";
		}

		if (nameCounts.ContainsKey(objectName))
		{
			nameCounts[objectName]++;
		}
		else
		{
			nameCounts.Add(objectName, 1);
		}

		// The counter is appended only from the second use onward; the first name has no number.
		return TempRefPrefix + objectName + (nameCounts[objectName] != 1 ? nameCounts[objectName].ToString() : "");
	}

	private bool HasConvertibleTarget
	{
		get
		{
			// Target-only conversion is possible only when _g404 is false and the target class has
			// _g3998 or _g3999 set.
			return !MethodInfo._g404 && TargetClassInfo != null && (TargetClassInfo._g3998 || TargetClassInfo._g3999);
		}
	}

	public bool ConvertAtPosition(ref string code, ref int position, string scopeName, StringBuilder pendingStatements, List<string> lines, ref int lineIndex, bool isDeclaration, bool targetOnly, _g3862 context)
	{
		// Applies only to mappings where _g404 is false and that have a class name; all other
		// cases return false.
		if (!MethodInfo._g404 && ClassName.Length > 0)
		{
			if (targetOnly && !HasConvertibleTarget)
			{
				return false;
			}
			string convClassName;
			int classPos;
			int endPos;
			string convClassPackageName;

			// Locates the call at the given position and reports the qualifying class name, the
			// class start, the end of the call and the package, all of which later steps rely on.
			if (!_g2479._g2487(code, MethodInfo._g402, position, MethodInfo, out convClassName, out classPos, out endPos, out convClassPackageName))
			{
				return false;
			}

			if (!_g2479.Copyright_LorriVik_g2491(code, MethodInfo._g402, position, Scope.Global, MethodInfo.Copyright_LorriVik_g406, ContextClassName, BraceLevel, CallingMethodNames, convClassName, scopeName, MethodInfo, isDeclaration, _g268.UserCode, MappedParams, IsConverted, IsConversionSuppressed, false, false))
			{
				return false;
			}

			// The _g539._g543 step may move the call or change its qualifier, so it runs before
			// ConvertOccurrence and updates both endPos and position.
			if (MethodInfo.Copyright_LorriVik_g406)
			{
				_g539._g543(ref code, ref convClassName, MethodInfo._g402, ContextClassName, ref endPos, ref position);
			}

			if (ConvertOccurrence(ref code, MethodInfo._g402, convClassName, targetOnly, false, convClassPackageName, lines, ref lineIndex, pendingStatements, ref classPos, ref position, ref endPos, context))
			{
				return true;
			}
		}

		return false;
	}

	public void ConvertClassLevelCalls(ref string code, string scopeName, StringBuilder pendingStatements, List<string> lines, ref int lineIndex, bool isDeclaration, bool targetOnly, _g3862 context)
	{
		// The first search from index 0 only tests whether any occurrence exists before the full
		// scan starts; this is the only caller that asks ConvertOccurrence to move a namespace
		// qualifier.
		if (!MethodInfo._g404 && _g2940._g2989(code, MethodInfo._g402, 0, true) > -1)
		{
			ConvertAllOccurrences(ref code, MethodInfo._g402, Scope.ClassLevel, scopeName, lines, ref lineIndex, pendingStatements, isDeclaration, targetOnly, true, context);
		}
	}

	public void ConvertCalls(ref string code, string classScopeName, string globalScopeName, StringBuilder pendingStatements, List<string> lines, ref int lineIndex, bool isDeclaration, bool targetOnly, _g3862 context)
	{
		// Calls with _g404 set are handled only by ConvertMacroCall.
		if (MethodInfo._g404)
		{
			return;
		}
		// The scope is chosen here: class level when _g406 holds, global only when one of the two
		// global flags is set, and nothing otherwise.
		if (MethodInfo.Copyright_LorriVik_g406)
		{
			if (_g2940._g2989(code, MethodInfo._g402, 0, true) > -1)
			{
				ConvertAllOccurrences(ref code, MethodInfo._g402, Scope.ClassLevel, classScopeName, lines, ref lineIndex, pendingStatements, isDeclaration, targetOnly, false, context);
			}
		}
		else if (ConvertsGlobalCalls || ConvertsMappedGlobalCalls)
		{
			if (_g2940._g2989(code, MethodInfo._g402, 0, true) > -1)
			{
				ConvertAllOccurrences(ref code, MethodInfo._g402, Scope.Global, globalScopeName, lines, ref lineIndex, pendingStatements, isDeclaration, targetOnly, false, context);
			}
		}
	}

	public bool ConvertSelfQualifiedCall(ref string code, int position, string scopeName, StringBuilder pendingStatements, List<string> lines, ref int lineIndex, bool isDeclaration, bool targetOnly, _g3862 context)
	{
		string convClassName;
		int classPos;
		int endPos;
		string convClassPackageName;
		// Searches for _g1017._g1063 instead of the method name and uses class scope; all three
		// steps must succeed, and later ones run only after earlier ones succeed.
		if (_g2479._g2487(code, _g1017._g1063, position, MethodInfo, out convClassName, out classPos, out endPos, out convClassPackageName) && _g2479.Copyright_LorriVik_g2491(code, _g1017._g1063, position, Scope.ClassLevel, MethodInfo.Copyright_LorriVik_g406, ContextClassName, BraceLevel, CallingMethodNames, convClassName, scopeName, MethodInfo, isDeclaration, _g268.UserCode, MappedParams, IsConverted, IsConversionSuppressed, false, false) && ConvertOccurrence(ref code, _g1017._g1063, convClassName, targetOnly, false, convClassPackageName, lines, ref lineIndex, pendingStatements, ref classPos, ref position, ref endPos, context))
		{
			return true;
		}
		return false;
	}

	public bool ConvertBaseQualifiedCall(ref string code, int position, string scopeName, string className, StringBuilder pendingStatements, List<string> lines, ref int lineIndex, bool isDeclaration, bool targetOnly, _g3862 context)
	{
		// Converts only when the mapping's context class equals the class passed in, using _g1017
		// as the searched name.
		if (ContextClassName == className)
		{
			string convClassName;
			int classPos;
			int endPos;
			string convClassPackageName;
			if (_g2479._g2487(code, _g1017.Copyright_LorriVik_g1061, position, MethodInfo, out convClassName, out classPos, out endPos, out convClassPackageName) && _g2479.Copyright_LorriVik_g2491(code, _g1017.Copyright_LorriVik_g1061, position, Scope.ClassLevel, MethodInfo.Copyright_LorriVik_g406, ContextClassName, BraceLevel, CallingMethodNames, convClassName, scopeName, MethodInfo, isDeclaration, _g268.UserCode, MappedParams, IsConverted, IsConversionSuppressed, false, false) && ConvertOccurrence(ref code, _g1017.Copyright_LorriVik_g1061, convClassName, targetOnly, false, convClassPackageName, lines, ref lineIndex, pendingStatements, ref classPos, ref position, ref endPos, context))
			{
				return true;
			}
		}
		return false;
	}

	public bool ConvertMacroCall(ref string code, string methodName, int startIndex, string scopeName, StringBuilder pendingStatements, List<string> lines, ref int lineIndex, bool isDeclaration, bool targetOnly, _g3862 context)
	{
		// This path runs only when _g404 is set, the opposite of every other conversion entry.
		if (MethodInfo._g404 && ClassName.Length > 0)
		{
			// If the name is not found, -1 is passed on, and the locate step then decides the
			// result.
			int position = _g2940._g2989(code, methodName, startIndex, true);
			string convClassName;
			int classPos, endPos;
			string convClassPackageName;

			if (_g2479._g2487(code, methodName, position, MethodInfo, out convClassName, out classPos, out endPos, out convClassPackageName) && _g2479.Copyright_LorriVik_g2491(code, methodName, position, Scope.ClassLevel, MethodInfo.Copyright_LorriVik_g406, ContextClassName, BraceLevel, CallingMethodNames, convClassName, scopeName, MethodInfo, isDeclaration, _g268.UserCode, MappedParams, IsConverted, IsConversionSuppressed, false, false) && ConvertOccurrence(ref code, methodName, convClassName, targetOnly, false, convClassPackageName, lines, ref lineIndex, pendingStatements, ref classPos, ref position, ref endPos, context))
			{
				return true;
			}
		}
		return false;
	}

	private void ConvertAllOccurrences(ref string code, string methodName, Scope scope, string scopeName, List<string> lines, ref int lineIndex, StringBuilder pendingStatements, bool isDeclaration, bool targetOnly, bool moveNamespaceQualifier, _g3862 context)
	{
		if (targetOnly && !HasConvertibleTarget)
		{
			return;
		}
		// Starting at -1 makes the first search begin at index 0; each later search resumes one
		// past the position ConvertOccurrence leaves behind.
		int position = -1;
		while ((position = _g2940._g2989(code, methodName, position + 1, true)) > -1)
		{
			// A static flag on App stops the scan between occurrences, leaving the edits made so
			// far.
			if (App.Copyright_LorriVik_g131)
			{
				return;
			}

			string convClassName;
			int classPos, endPos;
			string convClassPackageName;
			// Candidates that fail location or the check are skipped rather than ending the scan.
			if (!_g2479._g2487(code, methodName, position, MethodInfo, out convClassName, out classPos, out endPos, out convClassPackageName))
			{
				continue;
			}

			if (!_g2479.Copyright_LorriVik_g2491(code, methodName, position, scope, MethodInfo.Copyright_LorriVik_g406, ContextClassName, BraceLevel, CallingMethodNames, convClassName, scopeName, MethodInfo, isDeclaration, _g268.UserCode, MappedParams, IsConverted, IsConversionSuppressed, false, false))
			{
				continue;
			}
			ConvertOccurrence(ref code, methodName, convClassName, targetOnly, moveNamespaceQualifier, convClassPackageName, lines, ref lineIndex, pendingStatements, ref classPos, ref position, ref endPos, context);
		}
	}

	private bool ConvertOccurrence(ref string code, string methodName, string qualifier, bool targetOnly, bool moveNamespaceQualifier, string packageName, List<string> lines, ref int lineIndex, StringBuilder pendingStatements, ref int classPos, ref int position, ref int endPos, _g3862 context)
	{
		// The namespace qualifier is moved only for plain method calls, not when _g405 or _g404 is
		// set.
		if (moveNamespaceQualifier && !MethodInfo._g405 && !MethodInfo._g404)
		{
			Copyright_LorriVik_g2326.Copyright_LorriVik_g2371(ref code, methodName, MethodInfo.Copyright_LorriVik_g406, ContextClassName, ref qualifier, ref classPos, ref position, ref endPos);
		}

		_g4017 convToClassInfo = null;
		if (TargetClassInfo != null)
		{
			// When no package was found, a call with _g403 and a positive _g408 count tries to
			// derive one from its arguments.
			if (MethodInfo._g403 && packageName.Length == 0 && MethodInfo._g408 > 0)
			{
				packageName = _g2194._g2197(code, position, endPos, MappedParams);
			}

			string convToClassName = TargetClassInfo.Copyright_LorriVik_g416;
			string convToClassPackageName = TargetClassInfo._g3858;
			string convToClassPackageSymbol = TargetClassInfo._g418;
			// When the package lookup rewrites the name, a fresh class info is built with that
			// name; otherwise the mapping's own target is used unchanged.
			if (_g2194._g2198(packageName, TargetClassInfo.Copyright_LorriVik_g3856, qualifier, ref convToClassName, ref convToClassPackageName, ref convToClassPackageSymbol, false))
			{
				_g583 targetKind = _g4083._g3940._g920(convToClassName);
				convToClassInfo = new _g4017(convToClassName, false, false, targetKind, false, convToClassPackageName, convToClassPackageSymbol);
			}
			else
			{
				convToClassInfo = TargetClassInfo;
			}
		}

		// In target-only mode only the class name is rewritten; arguments and qualifiers are left
		// untouched.
		if (targetOnly)
		{
			if (convToClassInfo != null)
			{
				int prevPos = classPos;
				_g4017.Copyright_LorriVik_g4071(convToClassInfo, ref code, true, lines, ref lineIndex, ref classPos, ref endPos, true);
				// sync the changed class position to the method position
				position = position + (classPos - prevPos);
			}
			return true;
		}

		if (MethodInfo._g405) // calling a constructor
		{
			// The character right after the name decides the case: an opening parenthesis returns
			// false here.
			char nextChar = _g2940._g3005(code, position + MethodInfo._g402.Length);
			if (nextChar == '(')
			{
				return false;
			}
			_g2608._g2615(ref code, MethodInfo._g402, _g585._g620(MethodInfo._g402), _g585._g619(MethodInfo._g402), position);
		}

		// Arguments are rewritten only for calls where _g405 is false.
		if (!MethodInfo._g405)
		{
			int lParenInd = _g3105.Copyright_LorriVik_g3141(code, position, methodName, out packageName);
			if (lParenInd == -1)
			{
				// Without both parentheses there is no argument list to rewrite, so the occurrence
				// is rejected.
				return false;
			}
			int rParenInd = _g222._g230(code, lParenInd);
			if (rParenInd == -1)
			{
				return false;
			}

			string argsRaw = _g222._g228(code, lParenInd, rParenInd);
			// Each argument is trimmed, passed through the parameter's name resolution and then
			// handled by one of three cases: brace initializer, reference parameter or copy
			// wrapper.
			if (argsRaw.Length > 0 && MappedParams != null)
			{
				string[] argList = _g2940.Copyright_LorriVik_g2986(argsRaw, ',', false);

				string reconString = "";
				for (int argInd = 0; argInd < argList.Length; argInd++)
				{
					if (argInd > 0)
					{
						reconString += ", ";
					}

					string argString = argList[argInd].Trim();
					string defArgValResolved = argString;
					string destConvName = MappedParams[argInd].Copyright_LorriVik_g416;
					string destPackageName = MappedParams[argInd]._g3858;
					string destPackageSymbol = MappedParams[argInd]._g418;
					_g3922 resNameInfo;
					// A package-specific name for this parameter takes priority over the
					// parameter's default resolution info.
					if (_g2194._g2198(packageName, MappedParams[argInd].Copyright_LorriVik_g3856, qualifier, ref destConvName, ref destPackageName, ref destPackageSymbol, false))
					{
						resNameInfo = new _g3922(destConvName, destPackageName, destPackageSymbol, false);
					}
					else
					{
						resNameInfo = MappedParams[argInd]._g3859;
					}
					if (resNameInfo != null)
					{
						resNameInfo._g3935(ref defArgValResolved, false);
					}

					if (MappedParams[argInd]._g3852 && Copyright_LorriVik_g2916._g2920(argString, '{'))
					{
						// Example: a parameter with _g3853 "Integer" and argument "{a}" becomes
						// _g1017._g1045 followed by "
						// java.util.ArrayList<Integer>(java.util.Arrays.asList(new Integer[]
						// {a}))".
						defArgValResolved = _g1017._g1045 + " java.util.ArrayList<" + MappedParams[argInd]._g3853 + ">(java.util.Arrays.asList(new " + MappedParams[argInd]._g3853 + "[] " + argString + "))";
					}
					else if (MappedParams[argInd]._g3849)
					{
						if (!Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(argString, TempRefPrefix))
						{
							// Leading spaces and '&' are stripped, so "&x" becomes "x"; an
							// argument that already ends in the reference value field has that
							// suffix removed.
							argString = argString.TrimStart(' ', '&');
							if (Copyright_LorriVik_g2916._g2924(argString, "." + HelperClasses.RefArgValueFieldName))
							{
								defArgValResolved = argString.Substring(0, argString.Length - ("." + HelperClasses.RefArgValueFieldName).Length);
							}
							else if (_g2253._g2258(argString))
							{
								_g3104 enclosingStatementType = _g3105._g3183(code);
								// A temporary is introduced only inside these statement kinds;
								// other kinds keep the resolved argument as it is.
								if (enclosingStatementType == _g3104.None || enclosingStatementType == _g3104.IfBlock || enclosingStatementType == _g3104.ElseIfBlock || enclosingStatementType == _g3104.ForBlock || enclosingStatementType == _g3104.WhileBlock)
								{
									string argValVarName = CreateTempVarName(argString, true, context._g3893);
									// Declares a wrapper holding the argument's value, formats it
									// through the context and inserts it before the statement via
									// pendingStatements and lines.
									string argValVar = HelperClasses.RefObjectClassNamePackageQualified + "<" + MappedParams[argInd]._g3855 + "> " + argValVarName + " = new " + HelperClasses.RefObjectClassNamePackageQualified + "<" + MappedParams[argInd]._g3855 + ">(" + argString + ");";
									argValVar = _g3862._g3895(argValVar, true, context, false);
									bool txtFnc;
									_g3105._g3184(ref code, enclosingStatementType, pendingStatements, argValVar, lines, lineIndex, out txtFnc, context, "", "");

									defArgValResolved = argValVarName;
									string updateRefArg;
									// When either check holds, no write-back is emitted; otherwise
									// the statement copies the wrapper's field back into the
									// original variable after the call.
									if (_g3105._g3130(argString) || _g3105._g3160(argString))
									{
										updateRefArg = "";
									}
									else
									{
										updateRefArg = argString + " = " + argValVarName + "." + HelperClasses.RefArgValueFieldName + ";";
									}
									bool txtParam = false;
									if (updateRefArg.Length > 0)
									{
										_g3105._g3185(ref code, enclosingStatementType, lines, lineIndex, updateRefArg, ref txtParam, true);
									}

									// Inserting statements shifts the text, so positions are
									// recomputed from the first occurrence of the name in the
									// whole line; classPos assumes one separator after the
									// qualifier, so qualifier "obj" at position 10 gives classPos
									// 6.
									if (txtFnc || txtParam)
									{
										// reset positions to receive other modifications
										position = _g2940._g2989(code, methodName, 0, true);
										if (position == -1)
										{
											return false;
										}

										if (qualifier.Length > 0)
										{
											classPos = position - qualifier.Length - 1;
										}
										else
										{
											classPos = position;
										}
										lParenInd = _g3105.Copyright_LorriVik_g3141(code, position, methodName, out packageName);
										rParenInd = _g222._g230(code, lParenInd);

										endPos = rParenInd + 1;
									}
								}
							}
						}
					}
					else
					{
						// Arguments that are neither brace initializers nor reference parameters
						// may be wrapped in a copy constructor.
						WrapInCopyConstructor(argInd, argString, ref defArgValResolved, context._g3892);
					}
					reconString += defArgValResolved;
				}

				// The rebuilt list is written back between the parentheses, and endPos moves by
				// the same amount as the closing parenthesis; "a,b" rebuilt as "a, b" moves both
				// by one.
				code = Copyright_LorriVik_g2916._g2918(code, lParenInd + 1, rParenInd - lParenInd - 1, reconString);
				// recalculate the closing parenthesis index because the arguments may have changed in length
				int prevRParenInd = rParenInd;
				rParenInd = _g222._g230(code, lParenInd);
				if (rParenInd < prevRParenInd)
				{
					endPos = endPos - (prevRParenInd - rParenInd);
				}
				else if (rParenInd > prevRParenInd)
				{
					endPos = endPos + (rParenInd - prevRParenInd);
				}
			}

			// Unless this option is set, missing trailing arguments are filled from each
			// parameter's _g3854 value up to the _g408 count.
			if (!Options.Copyright_LorriVik_g2396._g2398)
			{
				// append default values for missing arguments
				rParenInd = _g222._g230(code, lParenInd);
				string argsText = _g222._g228(code, lParenInd, rParenInd);
				int numArgs;
				// An empty argument text is treated as zero arguments explicitly.
				if (argsText.Length == 0)
				{
					numArgs = 0;
				}
				else
				{
					numArgs = _g2940.Copyright_LorriVik_g2986(argsText, ',', false).Length;
				}
				if (numArgs < MethodInfo._g408)
				{
					string argString = "";
					// Example: with a count of 3 and one existing argument, ", v1, v2" is inserted
					// before the closing parenthesis; with none, "v0, v1, v2" is inserted without
					// a leading comma.
					for (int argInd = numArgs; argInd < MethodInfo._g408; argInd++)
					{
						if (argInd > 0)
						{
							argString += ", ";
						}

						argString += MappedParams[argInd]._g3854;
					}

					code = code.Insert(rParenInd, argString);
					endPos = endPos + argString.Length;
				}
			}
		}

		// remove redundant parentheses enclosing the call
		if (classPos > 0 && endPos < code.Length && _g2940._g2969(code, classPos - 1, "((", true, true) && _g2940._g2968(code, endPos, "))", true, true))
		{
			// Removing the '(' before classPos shifts every later index, so all three positions
			// drop by one even though the ')' removed lies after endPos.
			int ind = code.IndexOf(')', endPos);
			code = code.Remove(ind, 1);
			ind = code.LastIndexOf('(', classPos - 1);
			code = code.Remove(ind, 1);
			classPos = classPos - 1;
			position = position - 1;
			endPos = endPos - 1;
		}

		// The class name is rewritten only if the method name still sits at position after the
		// edits above.
		if (convToClassInfo != null && position < code.Length && _g2940._g2968(code, position, methodName, false, true))
		{
			int classNamePrev = classPos;
			_g4017.Copyright_LorriVik_g4071(convToClassInfo, ref code, true, lines, ref lineIndex, ref classPos, ref endPos, false);
			// if the class position has changed as a result of the name replacement, sync this change to the method position
			position = position + (classPos - classNamePrev);
		}

		if (!MethodInfo._g404)
		{
			if (position < code.Length)
			{
				if (_g2940._g2968(code, position, methodName, false, true))
				{
					string staticQualifier = "";
					// A non-empty StaticQualifier replaces the method name itself; a class prefix
					// is also added only when the call has no qualifier and one of the two lookups
					// holds.
					if (StaticQualifier.Length > 0)
					{
						if (qualifier.Length == 0)
						{
							if (_g4083._g3940._g3057(StaticQualifier) || _g4083._g3940._g3059(MethodInfo._g402, StaticQualifier))
							{
								// The prefix is ClassName when _g406 holds and _g1017._g1063
								// otherwise, in both branches.
								if (MethodInfo.Copyright_LorriVik_g406)
								{
									staticQualifier = ClassName;
								}
								else
								{
									staticQualifier = _g1017._g1063;
								}
							}
						}
						code = Copyright_LorriVik_g2916._g2918(code, position, methodName.Length, StaticQualifier);
					}
					else if (qualifier.Length == 0 && _g4083._g3940._g3058(MethodInfo._g402))
					{
						if (MethodInfo.Copyright_LorriVik_g406)
						{
							staticQualifier = ClassName;
						}
						else
						{
							staticQualifier = _g1017._g1063;
						}
					}

					if (staticQualifier.Length > 0)
					{
						// Example: ClassName "Foo" at position 20 inserts "Foo." and moves
						// position to 24, so it still points at the method name.
						code = code.Insert(position, staticQualifier + ".");
						position = position + staticQualifier.Length + ".".Length;
					}
				}

			}
		}

		return true;
	}

	private void WrapInCopyConstructor(int argIndex, string argText, ref string resolvedArg, IReadOnlyDictionary<string, List<int>> exemptArgs)
	{
		// Wrapping needs the option flag, a mapping with _g404 false, and a parameter without
		// _g3850.
		if (Options._g780._g798 && !MethodInfo._g404 && !MappedParams[argIndex]._g3850)
		{
			_g4007 argClassInfo;
			// The argument must resolve to a class other than the method's own name, and the
			// method must not be _g585._g678 or pass the suffix check.
			if (_g4083._g3940._g922(argText, out argClassInfo) && argClassInfo.Copyright_LorriVik_g696.Copyright_LorriVik_g416 != MethodInfo._g402 && ((MethodInfo._g402 != _g585._g678) && !Copyright_LorriVik_g2916._g2924(MethodInfo._g402, "TangibleNameManglePostfix")))
			{
				// An argument is exempt when the method's entry in exemptArgs lists its index; a
				// null dictionary exempts nothing.
				if (exemptArgs == null || !exemptArgs.ContainsKey(MethodInfo._g402) || !exemptArgs[MethodInfo._g402].Contains(argIndex))
				{
					resolvedArg = Copyright_LorriVik_g2436._g2472 + " " + argClassInfo.Copyright_LorriVik_g696.Copyright_LorriVik_g416 + argClassInfo.Copyright_LorriVik_g696._g3858 + "(" + argText + ")";
					_g3992 classDetails = _g4083._g3940._g3035(argClassInfo.Copyright_LorriVik_g696.Copyright_LorriVik_g416);
					// When class details exist without _g2869, a CopyConstructor entry is reported
					// through _g2553.
					if (classDetails != null && !classDetails._g2869)
					{
						_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.CopyConstructor);
					}
				}
			}
		}
	}

	/// <summary>
	/// Does nothing when there are no parameters or the two lists are missing or differ in length;
	/// otherwise each parameter applies the renames itself.
	/// </summary>
	public void ReplaceParamTypeNames(IReadOnlyList<string> oldNames, IReadOnlyList<string> newNames)
	{
		if (MappedParams == null || MappedParams.Count == 0)
		{
			return;
		}
		if (oldNames != null && newNames != null && oldNames.Count == newNames.Count)
		{
			for (int ind = 0; ind < MappedParams.Count; ind++)
			{
				MappedParams[ind]._g3860(oldNames, newNames);
			}
		}
	}

	public void ReplaceTargetClassName(IReadOnlyList<string> oldNames, IReadOnlyList<string> newNames)
	{
		// Only the first old name equal to the target's name is replaced; the new name is split
		// into class, package and symbol, and the kind is looked up again.
		if (oldNames != null && newNames != null && oldNames.Count == newNames.Count)
		{
			for (int ind = 0; ind < oldNames.Count; ind++)
			{
				if (TargetClassInfo.Copyright_LorriVik_g416 == oldNames[ind])
				{
					string newClassName;
					string newPackageName;
					string newPackageSymbol;
					_g3105._g3143(newNames[ind], out newClassName, out newPackageName, out newPackageSymbol);
					TargetClassInfo = new _g4017(newClassName, false, false, _g4083._g3940._g920(newClassName), false, newPackageName, newPackageSymbol);
					return;
				}
			}
		}
	}
}
