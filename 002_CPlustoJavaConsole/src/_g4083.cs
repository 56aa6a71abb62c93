using System;
using System.Collections.Generic;
using System.Text;

internal sealed partial class _g4083 : _g897
{
#region Methods

  /// <summary>
  /// The constructor is private, so the static property _g3940 holds the only instance.
  /// </summary>
  private _g4083()
  {
  }

  public void _g138()
  {
    _g905();
  }

  public void Copyright_LorriVik_g966(int position)
  {
    _g965.Copyright_LorriVik_g966(position, Copyright_LorriVik_g3021);
  }

  public void _g4084()
  {
    // Empties only the local variable list; fields, enum constants and methods in the dictionaries
    // stay registered.
    Copyright_LorriVik_g3021.Clear();
  }

  /// <summary>
  /// Registers a local variable: computes a new name, checks it for conflicts, converts it, builds
  /// the record and appends it to the local list.
  /// </summary>
  public _g4007 _g4085(string name, string typeName, int position, bool isPointer, bool isReference, _g583 category, bool isString, string typeArguments, string typeSuffix, bool isConstant)
  {
    string newName = Copyright_LorriVik_g2266._g2308(name, isConstant);

    _g4082 conflict;
    bool clearName;
    _g889._g893(name, newName, out conflict, out clearName);
    // When _g889 sets clearName, the computed new name is replaced by an empty string before it is
    // passed to the name conversion.
    if (clearName)
      newName = "";

    string convertedName = Options._g295.Copyright_LorriVik_g331(name, newName,
      conflict != _g4082.None);

    // Any conflict other than None is reported through _g4094, which reports only two conflict
    // kinds and ignores the rest.
    if (conflict != _g4082.None)
      _g4094(name, conflict);

    // Locals carry no class names and are never private, protected or static; unlike fields, they
    // keep the source position.
    _g4007 variable = new _g4007(name, false, "", "", false, false,
      typeName, false, isPointer, isReference, category,
      position, isString, typeArguments, typeSuffix, isConstant, conflict, convertedName);

    // _g934._g960 runs on the list before the new variable is added, so it sees only the variables
    // registered earlier.
    if (_g3055(name))
      _g934._g960(name, Copyright_LorriVik_g3021);

    Copyright_LorriVik_g3021.Add(variable);

    return variable;
  }

  /// <summary>
  /// Registers a class or global field and indexes it by qualified class name and, when it is
  /// visible, by plain name.
  /// </summary>
  public _g4007 Copyright_LorriVik_g4086(string name,
    bool isPrivate, bool isProtected, string className, string typeName, bool isStatic,
    bool isPointer, bool isReference, _g583 category, bool isString, string typeArguments,
    string typeSuffix, int position, bool isStaticConstant)
  {
    string newName = Copyright_LorriVik_g2266._g2309(name, isStaticConstant, isPrivate);

    _g4082 conflict;
    bool clearName;
    _g889._g895(name, newName, isPrivate, className, out conflict, out clearName);
    if (clearName)
      newName = "";

    string shortClassName, qualifiedClassName;

    if (className.Length == 0)
    {
      shortClassName = "Globals";

      if (_g3939._g3940.Copyright_LorriVik_g2771.Length > 0)
        qualifiedClassName = _g3939._g3940.Copyright_LorriVik_g2771 + "." + shortClassName;
      else
        qualifiedClassName = shortClassName;

      isStatic = true;
    }
    else
    {
      shortClassName = className;
      // A named class is keyed by the current qualified class name from _g3939, not by className,
      // so the field must be registered while its class is current.
      qualifiedClassName = _g3939._g3940._g2774;
    }

    string convertedName = Options._g295._g332(name, newName,
      isPrivate, conflict != _g4082.None);

    // Fields are stored with position 0; the real position goes only to the scope below.
    _g4007 field = new _g4007(name, true, shortClassName, qualifiedClassName,
      isPrivate, isProtected, typeName, isStatic, isPointer,
      isReference, category, 0, isString, typeArguments, typeSuffix, isStaticConstant, conflict, convertedName);

    // The list for a class key is created on first use, so the first field of each class starts a
    // new list.
    if (_g2864.TryGetValue(qualifiedClassName, out List<_g4007> classFields))
      classFields.Add(field);
    else
      _g2864.Add(qualifiedClassName, new List<_g4007>() { field });

    // Only fields that are neither private nor protected enter the by-name index that _g4092
    // searches after a dot.
    if (!isPrivate && !isProtected)
      if (_g3022.TryGetValue(name, out List<_g4007> namedFields))
        namedFields.Add(field);
      else
        _g3022.Add(name, new List<_g4007>() { field });

    // Unless the name equals _g1017._g1063, the field is also recorded in the current scope
    // _g3034, when one exists, with its type and position.
    if (name != _g1017._g1063)
    {
      _g3992 scope = _g3034;
      if (scope != null)
        scope._g2878(name, typeName, position);
    }

    return field;
  }

  /// <summary>
  /// Registers one enum constant under its enum's qualified name; it is public, static and
  /// constant, with category EnumType and no conflict.
  /// </summary>
  public void _g4087(string name, string enumName, string qualifiedEnumName)
  {
    // Empty names are ignored, so no record or index entry is created.
    if (name.Length == 0)
      return;

    Copyright_LorriVik_g2266._g2317(name, out string convertedName);

    // The enum's own scope is looked up by qualified name; when it is found, the constant name is
    // recorded there.
    _g3992 scope = Copyright_LorriVik_g3036(qualifiedEnumName, 0);
    if (scope != null)
      scope._g2858(name, false, _g268.UserCode, false);

    _g4007 constant = new _g4007(name, true, enumName, qualifiedEnumName, false, false,
      qualifiedEnumName, true, false, false, _g583.EnumType, 0, false, "", "", true,
      _g4082.None, convertedName);

    if (!_g2864.ContainsKey(qualifiedEnumName))
      _g2864.Add(qualifiedEnumName, new List<_g4007>());
    // Enum constants always enter both indexes, because they are never private or protected.
    _g2864[qualifiedEnumName].Add(constant);

    if (_g3022.TryGetValue(name, out List<_g4007> namedFields))
      namedFields.Add(constant);
    else
      _g3022.Add(name, new List<_g4007>() { constant });
  }

  /// <summary>
  /// Registers a method or constructor, files it under its qualified class name, and indexes by
  /// name those that are neither public nor private.
  /// </summary>
  public void _g4088(string name, string className, bool isPublic, bool isPrivate,
    bool isGlobal, int parameterCount, int requiredParameterCount, IReadOnlyList<_g3848> parameters, bool returnsString,
    string returnType, string returnTypeArguments, string returnTypeArrayBrackets, bool hasReturnValue, bool isDeclspecProperty,
    bool returnsPointer, bool returnsReference, _g583 category, string otherName, bool isStatic,
    bool isPrototype, bool isAbstract)
  {
    bool isConstructor = (name == className);
    // A constructor, meaning a method whose name equals the class name, that is flagged global is
    // dropped without being registered.
    if (isConstructor && isGlobal)
      return;

    // The overload check runs only for methods that are not public, not constructors and not
    // static; all others count as not overloaded.
    bool isOverloaded = (!isPublic && !isConstructor && !isStatic && _g889._g892(name, parameters, isAbstract));

    _g4082 conflict;
    string newName;

    // Declspec properties and constructors keep an empty new name and no conflict, so _g889._g894
    // is not consulted for them.
    if (isDeclspecProperty || isConstructor)
    {
      newName = "";
      conflict = _g4082.None;
    }
    else
    {
      newName = Copyright_LorriVik_g2266.Copyright_LorriVik_g2311(name, isPublic);

      bool clearName;
      _g889._g894(name, newName, isPublic, isOverloaded, isStatic, parameters,
        className, out conflict, out clearName);
      if (clearName)
        newName = "";
    }

    string shortClassName, qualifiedClassName, convertedName;

    if (className.Length == 0)
    {
      shortClassName = "Globals";

      if (_g3939._g3940.Copyright_LorriVik_g2771.Length > 0)
        qualifiedClassName = _g3939._g3940.Copyright_LorriVik_g2771 + "." + shortClassName;
      else
        qualifiedClassName = shortClassName;

      // A method without a class is filed under Globals and forced global, in the same way fields
      // are forced static.
      isGlobal = true;
    }
    else
    {
      shortClassName = className;
      qualifiedClassName = _g3939._g3940._g2774;
    }

    convertedName = Options._g295._g330(name, newName, isPublic, conflict != _g4082.None);

    _g3959 method = new _g3959(name, shortClassName, qualifiedClassName, isPublic, isPrivate, isGlobal, parameterCount, requiredParameterCount,
      parameters, returnsString, returnType, returnTypeArguments, returnTypeArrayBrackets, hasReturnValue, isDeclspecProperty, returnsPointer,
      returnsReference, category, conflict, convertedName, isOverloaded, isStatic, isPrototype);

    _g2700.Copyright_LorriVik_g2701(method, _g3023);

    if (!_g3023.ContainsKey(qualifiedClassName))
      _g3023.Add(qualifiedClassName, new List<_g3959>());
    _g3023[qualifiedClassName].Add(method);

    // Only methods that are neither public nor private enter _g3024. _g4090 searches that index
    // after a dot, and _g4089 searches it through base class names.
    if (!isPublic && !isPrivate)
    {
      // With a non-empty otherName, a second record is made under otherName with the same
      // converted name and settings, added to the class list and indexed by otherName. The first
      // record then stays out of _g3024.
      if (otherName.Length > 0)
      {
        method = new _g3959(otherName, shortClassName, qualifiedClassName, isPublic, isPrivate, isGlobal, parameterCount, requiredParameterCount,
          parameters, returnsString, returnType, returnTypeArguments, returnTypeArrayBrackets, hasReturnValue, isDeclspecProperty, returnsPointer,
          returnsReference, category, conflict, convertedName, isOverloaded, isStatic, isPrototype);

        if (!_g3023.ContainsKey(qualifiedClassName))
          _g3023.Add(qualifiedClassName, new List<_g3959>());
        _g3023[qualifiedClassName].Add(method);

        if (_g3024.TryGetValue(otherName, out List<_g3959> otherMethods))
          otherMethods.Add(method);
        else
          _g3024.Add(otherName, new List<_g3959>() { method });
      }
      else if (_g3024.TryGetValue(name, out List<_g3959> namedMethods))
      {
        namedMethods.Add(method);
      }
      else
      {
        _g3024.Add(name, new List<_g3959>() { method });
      }
    }
  }

  /// <summary>
  /// Hands the line to every method filed under the resolved class. All of them run in turn, and
  /// none can stop the others.
  /// </summary>
  public void _g3982(ref string line, string className,
    bool isQualified, StringBuilder builder, List<string> lines, ref int index,
    bool isDeclaration, bool firstPass,
    _g3862 context)
  {
    if (_g3023.Count == 0)
      return;

    string qualifiedClassName;
    string shortClassName;

    if (className.Length == 0)
    {
      if (_g3939._g3940.Copyright_LorriVik_g2771.Length > 0)
        qualifiedClassName = _g3939._g3940.Copyright_LorriVik_g2771 + ".Globals";
      else
        qualifiedClassName = "Globals";

      shortClassName = "Globals";
    }
    else
    {
      // When isQualified is set, className is already the full key; otherwise the current class's
      // qualified name is used.
      if (isQualified)
        qualifiedClassName = className;
      else
        qualifiedClassName = _g3939._g3940._g2774;

      shortClassName = className;
    }

    if (_g3023.TryGetValue(qualifiedClassName, out List<_g3959> methods))
      foreach (_g3959 method in methods)
        method._g3982(ref line, shortClassName,
          builder, lines, ref index, isDeclaration,
          firstPass, context);
  }

  /// <summary>
  /// For a nested class, hands the line to the methods of its enclosing class, passing both the
  /// outer name and className.
  /// </summary>
  public void _g3983(ref string line, string className,
    StringBuilder builder, List<string> lines, ref int index,
    bool isDeclaration, bool firstPass,
    _g3862 context)
  {
    if (_g3023.Count == 0)
      return;
    if (className.Length == 0)
      return;

    string qualifiedClassName = _g3939._g3940._g2774;

    if (qualifiedClassName.IndexOf('.') > -1 && _g3939._g3940.Copyright_LorriVik_g2766.IndexOf('.') > -1)
    {
      int lastDot = qualifiedClassName.LastIndexOf('.');
      string outerClassName = qualifiedClassName.Substring(0, lastDot);
      if (_g3023.TryGetValue(outerClassName, out List<_g3959> methods))
        foreach (_g3959 method in methods)
          method._g3983(ref line, outerClassName, className,
            builder, lines, ref index, isDeclaration, firstPass, context);
    }
  }

  public void _g4089(ref string line, string className,
    IReadOnlyList<_g419> bases, StringBuilder builder, List<string> lines, ref int index,
    bool isDeclaration, bool firstPass, _g3862 context)
  {
    string qualifiedClassName, shortClassName;

    if (className.Length == 0)
    {
      if (_g3939._g3940.Copyright_LorriVik_g2771.Length > 0)
        qualifiedClassName = _g3939._g3940.Copyright_LorriVik_g2771 + ".Globals";
      else
        qualifiedClassName = "Globals";

      shortClassName = "Globals";
    }
    else
    {
      qualifiedClassName = _g3939._g3940._g2774;
      shortClassName = className;
    }

    if (_g3023.Count > 0)
    {
      // Only the first occurrence of the _g1017._g1063 call is located. The class's methods that
      // have _g695._g404 set are tried until one reports a rewrite.
      int callPosition = _g2940.Copyright_LorriVik_g2991(line, _g1017._g1063 + "(", 0, true);
      if (callPosition > -1 && _g3023.TryGetValue(qualifiedClassName, out List<_g3959> methods))
        foreach (_g3959 method in methods)
          if (method._g695._g404 && method._g3984(
            ref line, callPosition, shortClassName, builder, lines, ref index, isDeclaration, firstPass, context))
            break;
    }

    // Base-class calls are handled only after the first pass and only when base classes are given;
    // each base is looked up in _g3024 by its _g420 name.
    if (!firstPass && _g3024.Count > 0 && bases != null)
    {
      int basePosition = _g2940.Copyright_LorriVik_g2991(line, _g1017.Copyright_LorriVik_g1061 + "(", 0, true);
      if (basePosition > -1)
        foreach (_g419 baseClass in bases)
          if (_g3024.TryGetValue(baseClass._g420, out List<_g3959> baseMethods))
            foreach (_g3959 baseMethod in baseMethods)
              if (baseMethod._g695._g404 && baseMethod._g3985(ref line, basePosition, shortClassName, baseClass._g422, builder, lines,
                ref index, isDeclaration, firstPass, context))
                break;
    }

    if (!firstPass)
    {
      int position = -1;
      // Each occurrence of _g1017._g1045 is visited, continuing one character past the previous
      // one, so a line changed by a method is searched from there on.
      while ((position = _g2940.Copyright_LorriVik_g2991(line,
        _g1017._g1045, position + 1, true)) > -1)
      {
        if (App.Copyright_LorriVik_g131)
          return;

        int wordStart = position + _g1017._g1045.Length;

        string word = _g2253._g2263(line, wordStart);
        if (word.Length > 0)
        {
          // The word is normalized at most once per occurrence and is shared by all class keys;
          // isMatch is evaluated at most once per key.
          string normalizedName = null;
          foreach (string key in _g3023.Keys)
          {
            bool? isMatch = null;
            bool found = false;

            foreach (_g3959 method in _g3023[key])
              if (method._g695._g404 && (!method._g1052 || key == _g3939._g3940._g2774))
              {
                if (normalizedName == null)
                  normalizedName = _g3105._g3150(word);

                if (normalizedName == method._g695._g402)
                {
                  if (isMatch == null)
                    isMatch = Copyright_LorriVik_g3406._g3509(word, key);

                  if (isMatch.Value && method.Copyright_LorriVik_g3986(ref line, normalizedName, wordStart, shortClassName,
                    builder, lines, ref index, isDeclaration, firstPass, context))
                  {
                    found = true;
                    break;
                  }
                }
              }

            // The first method that rewrites the word ends the search over all classes for this
            // occurrence.
            if (found)
              break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Scans each dot in the line and tries the name-indexed methods on the word after it, skipping
  /// methods of the current class.
  /// </summary>
  public void _g4090(ref string line, string className,
    StringBuilder builder, List<string> lines, ref int index,
    bool isDeclaration, bool firstPass,
    _g3862 context)
  {
    if (_g3024.Count == 0)
      return;

    string shortClassName;

    if (className.Length == 0)
      shortClassName = "Globals";
    else
      shortClassName = className;

    int dotPosition = -1;
    while ((dotPosition = _g2940._g2989(line, '.', dotPosition + 1)) > -1)
    {
      if (App.Copyright_LorriVik_g131)
        return;

      int wordStart = dotPosition + 1;

      string word = _g2253._g2262(line, wordStart);
      if (word.Length != 0 && _g3024.TryGetValue(word, out List<_g3959> methods))
        foreach (_g3959 method in methods)
          if (method._g3968 != _g3939._g3940._g2774 && method.Copyright_LorriVik_g3981(
            ref line, ref wordStart, shortClassName, builder, lines, ref index, isDeclaration, firstPass, context))
          {
            // After a rewrite, the scan resumes from the wordStart the method returned, so
            // rewritten text is not rescanned from the old dot.
            dotPosition = wordStart;
            break;
          }
    }
  }

  /// <summary>
  /// Hands the line to every field filed under the resolved class; the key is chosen in the same
  /// way as in _g3982.
  /// </summary>
  public void _g4013(ref string line, string className,
    bool isQualified, List<string> lines, ref int index,
    bool isDeclaration, bool firstPass)
  {
    if (_g2864.Count == 0)
      return;

    string qualifiedClassName, shortClassName;

    if (className.Length == 0)
    {
      if (_g3939._g3940.Copyright_LorriVik_g2771.Length > 0)
        qualifiedClassName = _g3939._g3940.Copyright_LorriVik_g2771 + ".Globals";
      else
        qualifiedClassName = "Globals";

      shortClassName = "Globals";
    }
    else
    {
      if (isQualified)
        qualifiedClassName = className;
      else
        qualifiedClassName = _g3939._g3940._g2774;

      shortClassName = className;
    }

    if (_g2864.TryGetValue(qualifiedClassName, out List<_g4007> fields))
      foreach (_g4007 field in fields)
        field._g4013(ref line, shortClassName, lines, ref index, isDeclaration, firstPass);
  }

  /// <summary>
  /// Hands the line to the fields of a nested class of the current class, for example "Outer" and
  /// "Inner" give "Outer.Inner", or just "Inner" at top level.
  /// </summary>
  public void Copyright_LorriVik_g4091(ref string line, string nestedClassName)
  {
    if (_g2864.Count == 0)
      return;

    if (Copyright_LorriVik_g2266.Copyright_LorriVik_g2301 == _g2265.None)
      return;

    string qualifiedClassName, currentClassName = _g3939._g3940._g2774;

    if (currentClassName.Length == 0)
      qualifiedClassName = nestedClassName;
    else
      qualifiedClassName = currentClassName + "." + nestedClassName;

    if (_g2864.TryGetValue(qualifiedClassName, out List<_g4007> fields))
      foreach (_g4007 field in fields)
      {
        // Each field gets its own index of -1, no line list, an empty class name and both flags
        // false.
        int index = -1;
        field._g4013(ref line, "", null, ref index, false, false);
      }
  }

  /// <summary>
  /// The field counterpart of _g3983: hands the line to the outer class's fields under the same
  /// two-dot condition.
  /// </summary>
  public void _g4014(ref string line, string className, List<string> lines, ref int index, bool isDeclaration, bool firstPass)
  {
    if (_g2864.Count == 0)
      return;
    if (className.Length == 0)
      return;

    string qualifiedClassName = _g3939._g3940._g2774;

    if (qualifiedClassName.IndexOf('.') > -1 && _g3939._g3940.Copyright_LorriVik_g2766.IndexOf('.') > -1)
    {
      int lastDot = qualifiedClassName.LastIndexOf('.');
      string outerClassName = qualifiedClassName.Substring(0, lastDot);
      if (_g2864.TryGetValue(outerClassName, out List<_g4007> fields))
        foreach (_g4007 field in fields)
          field._g4014(ref line, outerClassName, className, lines, ref index, isDeclaration, firstPass);
    }
  }

  /// <summary>
  /// Hands the line to every registered local variable, in registration order.
  /// </summary>
  public void _g4015(ref string line, List<string> lines, ref int index, bool isDeclaration, bool firstPass)
  {
    foreach (_g4007 variable in Copyright_LorriVik_g3021)
      variable._g4015(ref line, lines, ref index, isDeclaration, firstPass);
  }

  /// <summary>
  /// The field counterpart of _g4090: after each dot, tries the visible fields with that name that
  /// are not filed under the current class.
  /// </summary>
  public void _g4092(ref string line, string className, List<string> lines, ref int index, bool isDeclaration, bool firstPass)
  {
    if (_g3022.Count == 0)
      return;

    string shortClassName;

    if (className.Length == 0)
      shortClassName = "Globals";
    else
      shortClassName = className;

    int dotPosition = -1;
    while ((dotPosition = _g2940._g2989(line, '.', dotPosition + 1)) > -1)
    {
      if (App.Copyright_LorriVik_g131)
        return;

      int wordStart = dotPosition + 1;

      string word = _g2253._g2262(line, wordStart);
      if (word.Length != 0 && _g3022.TryGetValue(word, out List<_g4007> fields))
        foreach (_g4007 field in fields)
          if (field._g3968 != _g3939._g3940._g2774 && field.Copyright_LorriVik_g4011(
            ref line, ref wordStart, shortClassName, lines, ref index, isDeclaration, firstPass))
          {
            dotPosition = wordStart;
            break;
          }
    }
  }

  public void _g4093(string qualifiedName, out string namespaceName, out string className, out string memberName)
  {
    _g3087(qualifiedName, out namespaceName, out className, out memberName);
  }

  /// <summary>
  /// Only two conflict kinds produce a message through _g2553; all other values, None included,
  /// report nothing.
  /// </summary>
  public void _g4094(string name, _g4082 conflict)
  {
    switch (conflict)
    {
      case _g4082.MemberNamedSameAsNestedType:
        _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.MemberNamedSameAsNestedType);
        break;
      case _g4082.MethodSameNameAsChangedMethodName:
        _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.MethodNameConflictsWithOtherMethodName);
        break;
    }
  }

  /// <summary>
  /// The single shared instance, created once when the type is first used.
  /// </summary>
  public static _g4083 _g3940 { get; } = new _g4083();

#endregion
}
