/*
 * Text-rewriting passes that move C++ source text toward C#, Java or Python, each taking one line
 * or statement as a string by ref and changing it in place. They turn operator-method calls into
 * operator expressions, flatten pointer and pointer-to-member call syntax, turn "::" and "->" into
 * ".", rewrite qualified member access to base or this, strip const and elaborated type keywords,
 * and turn using directives into target-language imports. The target is chosen by the
 * App.From_C_Plus_To_* flags, and long scanning loops stop early once App.Stop_Called is set.
 * Shared state is the Code_Info and Class_Code_Info singletons plus the caller's header_code and
 * pending_lines. Process_IsConditional_Operator_Replacements flushes pending_lines into
 * header_code through Process_Removal_Simulation before it appends its own import, so the header
 * keeps source order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

static partial class C_PLUS_PLUS
{
    /// <summary>
    /// Marker text that Process_Blank_Or_Comment_Line swallows when it appears as a whole line
    /// comment, unless the target is Java.
    /// </summary>
    public const string Tangible_Anonymous_Namespace_End = "Tangible Anonymous Namespace End";

    /// <summary>
    /// Keywords that Remove_Type_Specifiers strips; for each one, only its first occurrence outside
    /// round brackets is removed.
    /// </summary>
    private static readonly IReadOnlyList<string> Elaborated_Type_Keywords = new List<string>() { Keywords.Enum, Keywords.Class, Keywords.Struct, "union" };

    /// <summary>
    /// For each '?' that is a real conditional operator, takes the operand just before it. If
    /// Type_Name_Mappings maps that operand to another type name, the last whole-name occurrence of
    /// the operand before the '?' is replaced with the mapped name.
    /// </summary>
    public static void Remove_Conditional_And_Embedded_References(ref string code)
    {
        int condIx = -1;
        // Each search starts one past the previous '?', so every '?' is examined once; when no
        // mapping applies, condIx simply advances.
        while ((condIx = General_Utility_Functions.IndexOf(code, '?', condIx + 1)) > -1)
        {
            if (code_language.Is_Conditional_Operator(code, condIx))
            {
                string type_name = code_language.Operand_Before(code, condIx, Operator_Precedence.BitwiseAndLogicalOrHigher).Trim();
                if (type_name.Length > 0)
                {
                    string original_type_name = type_name;
                    if (Type_Name_Mappings.Get_C_Sharp_Type(ref type_name, false))
                    {
                        int typeIx = -1;
                        int nextIx = -1;
                        // Keeps the last whole-name match that lies before the '?', which is the
                        // occurrence nearest the operator.
                        while ((nextIx = Name_Utility_Functions.FindWholename(code, original_type_name, nextIx + 1)) > -1 && nextIx < condIx)
                        {
                            typeIx = nextIx;
                        }
                        code = Name_Utility_Functions.Replace(code, typeIx, original_type_name.Length, type_name);
                        // The replacement can change the text length, which moves the '?' just
                        // handled. This relocates it after the new name so that the loop's +1
                        // resumes past it. For example, replacing a 1-character name with a
                        // 2-character one shifts the '?' right by one.
                        condIx = code.IndexOf('?', typeIx + type_name.Length);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rewrites the brace initializer whose '{' is at openIx and whose '}' is at end, passing each
    /// scalar value through Tangible_Name.Add_Value. Nested braces of multi-dimensional arrays are
    /// handled by recursion, and for dictionaries each {key, value} pair has only its value
    /// rewritten. Any element of an unexpected shape cancels the whole rewrite, and end is updated
    /// when the text changes.
    /// </summary>
    public static void Initialize_As_Jagged_Array(ref string code, string type_name, Declaration_Types declaration_type, int dimension_count, bool is_embedded, int openIx, ref int end)
    {
        if (type_name.Length == 0)
        {
            return;
        }
        // Empty braces leave nothing to rewrite.
        string initializer = Bracket_Utility.Inner_Text(code, openIx);
        if (initializer.Length == 0)
        {
            return;
        }

        string tangibleInitializer = "";
        // One Tangible_Name serves every element of this initializer level; Add_Value rewrites
        // each value through its ref argument.
        Tangible_Name tangibleName = new Tangible_Name(type_name, tangibleInitializer, "", is_embedded);

        // Splitting on commas yields the top-level elements that the loop rebuilds one by one into
        // newInitializer.
        string[] initializerElements = General_Utility_Functions.Split(initializer, ',', false);

        string newInitializer = "";
        bool possible_initializer_reference_is_local = false;

        for (int i = 0; i < initializerElements.Length; ++i)
        {
            if (i > 0)
            {
                newInitializer += ", ";
            }
            string arrayElement = initializerElements[i].Trim();
            // A braced element of an array with more than one dimension is itself a
            // lower-dimension initializer and is rewritten recursively.
            if (declaration_type == Declaration_Types.ArrayType && dimension_count > 1 && Name_Utility_Functions.Ends_With(arrayElement, '}'))
            {
                if (App.From_C_Plus_To_CS && !Name_Utility_Functions.Starts_With(arrayElement, "new "))
                {
                    // For a C# target, an untyped nested brace gets an explicit creation prefix:
                    // with type_name "int" and dimension_count 3, "{1, 2}" becomes "new int[][]
                    // {1, 2}".
                    arrayElement = "new " + type_name + General_Utility_Functions.repeat_N_times(dimension_count - 1, "[]") + " " + arrayElement;
                }

                // The element's last '}' and its matching '{' become the bounds for the recursive
                // call, which lowers dimension_count by one so the recursion ends at the innermost
                // level.
                int arrayEnd = arrayElement.Length - 1;
                int arrayOpenIx = Bracket_Utility.Matching_Left_Bracket_Index(arrayElement, arrayEnd);

                if (App.Stop_Called)
                {
                    return;
                }

                Initialize_As_Jagged_Array(ref arrayElement, type_name, declaration_type, dimension_count - 1, is_embedded, arrayOpenIx, ref arrayEnd);

                newInitializer += arrayElement;
            }
            else if (declaration_type == Declaration_Types.ObjectType && Name_Utility_Functions.Starts_With(arrayElement, '{'))
            {
                possible_initializer_reference_is_local = true;
                break;
            }
            else if (declaration_type == Declaration_Types.DictionaryType && (!Name_Utility_Functions.Starts_With(arrayElement, '{') || !Name_Utility_Functions.Ends_With(arrayElement, '}')))
            {
                possible_initializer_reference_is_local = true;
                break;
            }
            else
            {
                string[] elementParts = null;
                string initializerElement;
                if (declaration_type == Declaration_Types.ObjectType || declaration_type == Declaration_Types.ArrayType)
                {
                    initializerElement = arrayElement;
                }
                else
                {
                    // Takes the text between the element's outer braces. Exactly two
                    // comma-separated parts are accepted as key and value; any other count, or an
                    // empty brace, abandons the rewrite.
                    string innerText = Bracket_Utility.Inner_Text(arrayElement, 0, arrayElement.Length - 1);
                    if (innerText.Length > 0)
                    {
                        elementParts = General_Utility_Functions.Split(innerText, ',', false);
                        if (elementParts.Length == 2)
                        {
                            initializerElement = elementParts[1].Trim();
                        }
                        else
                        {
                            possible_initializer_reference_is_local = true;
                            break;
                        }
                    }
                    else
                    {
                        possible_initializer_reference_is_local = true;
                        break;
                    }
                }

                // Only the value is passed on; the key of a dictionary pair is kept as written,
                // apart from trimming.
                tangibleName.Add_Value(ref initializerElement, false);

                if (declaration_type == Declaration_Types.ObjectType || declaration_type == Declaration_Types.ArrayType)
                {
                    newInitializer += initializerElement;
                }
                else
                {
                    // Rebuilds the pair as "{key, value}" with the rewritten value.
                    newInitializer = newInitializer + "{" + elementParts[0].Trim() + ", " + initializerElement + "}";
                }
            }
        }

        // The code is changed only when no element abandoned the rewrite and the text actually
        // differs. The inner text between the braces is replaced, then end is recomputed so the
        // caller's ref index still points at the closing brace after the length change.
        if (!possible_initializer_reference_is_local && newInitializer != initializer)
        {
            code = Name_Utility_Functions.Replace(code, openIx + 1, end - openIx - 1, newInitializer);
            end = Bracket_Utility.Matching_Right_Bracket_Index(code, openIx);
        }
    }

    /// <summary>
    /// When type_name is exactly a parenthesized temporary such as "(new Foo())", accesses "(new
    /// Foo()).member" in code become "Foo.member". type_name then becomes the class name, and both
    /// ref indices are shifted by the length difference.
    /// </summary>
    public static void Replace_Temporary_Instance_With_Class_Name(ref string code, ref string type_name, string member_name, string class_name, ref int declarationIx, ref int from)
    {
        if (Name_Utility_Functions.Starts_With(type_name, "(" + Language_Keywords.New + " " + class_name + "("))
        {
            int openIx = type_name.IndexOf('(');
            // The bracket matching the first '(' must be the last character, so the whole
            // type_name is one parenthesized expression and not something like "(new Foo()).x".
            if (Bracket_Utility.Matching_Right_Bracket_Index(type_name, openIx) == type_name.Length - 1)
            {
                string replacement_name = class_name;
                // Usually negative. For "(new Foo())" (11 characters) and "Foo" (3), lengthChange
                // is -8, which is added to declarationIx and from.
                int lengthChange = replacement_name.Length - type_name.Length;

                code = General_Utility_Functions.Replace_Wholename(code, type_name + "." + member_name, replacement_name + "." + member_name, true, true);
                code = General_Utility_Functions.Replace_Wholename(code, type_name + "." + member_name, replacement_name + "." + member_name, true, true);

                type_name = replacement_name;
                declarationIx += lengthChange;
                from += lengthChange;
            }
        }
    }

    /// <summary>
    /// Turns a call through a dereferenced pointer, "(*fp)(args)", into "fp(args)" for C#, or
    /// "fp.invoke(args)" for Java and Python.
    /// </summary>
    public static void Reformat_Method_Invocation(ref string code)
    {
        // Normalizes "( *" to "(*" so that a single search pattern finds both spellings.
        code = General_Utility_Functions.Replace(code, "( *", "(*", true, true);
        int ix = -1;
        while ((ix = General_Utility_Functions.IndexOf(code, "(*", ix + 1, true)) > -1)
        {
            if (App.Stop_Called)
            {
                return;
            }
            int closeParenthesisIx = Bracket_Utility.Matching_Right_Bracket_Index(code, ix);
            // Skips "(*)" whose inner text is only "*", and requires the next character after the
            // closing parenthesis to be '(', meaning the dereferenced expression is actually
            // called.
            if (closeParenthesisIx != -1 && Bracket_Utility.Inner_Text(code, ix, closeParenthesisIx) != "*" && code.Length > closeParenthesisIx + 1 && General_Utility_Functions.Char_At_Or_After(code, closeParenthesisIx + 1) == '(')
            {
                if (App.From_C_Plus_To_Java || App.From_C_Plus_To_Python)
                {
                    // Edits go from right to left so that the earlier indices stay valid. For
                    // "(*fp)(1)" with Java, inserting at 5 gives "(*fp).invoke(1)", removing ')'
                    // at 4 gives "(*fp.invoke(1)", and removing "(*" at 0 gives "fp.invoke(1)".
                    code = code.Insert(closeParenthesisIx + 1, ".invoke");
                }
                code = code.Remove(closeParenthesisIx, 1);
                code = code.Remove(ix, 2);
                // Any "this.*" left anywhere in code is collapsed to "this.".
                code = code.Replace("this.*", "this.");
            }
        }
    }

    /// <summary>
    /// Rewrites pointer-to-member calls "(obj-&gt;*pm)(args)" and "(obj.*pm)(args)" so that only
    /// the member pointer is called, adding ".invoke" for Java and Python. The object part before
    /// the operator is dropped.
    /// </summary>
    public static void Reformat_Derived_To_Base_Conversion(ref string code)
    {
        // Normalizes "-> *" so that one pattern matches both spellings.
        code = General_Utility_Functions.Replace(code, "-> *", "->*", true, true);
        int ix = -1;
        while ((ix = General_Utility_Functions.IndexOf(code, "->*", ix + 1, true)) > -1)
        {
            if (App.Stop_Called)
            {
                return;
            }
            if (Bracket_Utility.Is_Inside_Brackets(code, ix, Bracket_Type.Round))
            {
                // The nearest unclosed '(' before the operator encloses the whole "obj->*pm"
                // expression.
                int openParenthesisIx = Bracket_Utility.Last_Open_Bracket_Index(code, ix, Bracket_Type.Round);
                int closeParenthesisIx = Bracket_Utility.Matching_Right_Bracket_Index(code, openParenthesisIx);
                if (closeParenthesisIx != -1 && code.Length > closeParenthesisIx + 1 && General_Utility_Functions.Char_At_Or_After(code, closeParenthesisIx + 1) == '(')
                {
                    if (App.From_C_Plus_To_Java || App.From_C_Plus_To_Python)
                    {
                        // Trace for "(p->*m)(x)" with Java: open 0, ix 2, close 6. Inserting gives
                        // "(p->*m).invoke(x)", removing ')' gives "(p->*m.invoke(x)", removing
                        // ix+2-0 = 4 characters from 1 drops "p->*", and removing '(' leaves
                        // "m.invoke(x)".
                        code = code.Insert(closeParenthesisIx + 1, ".invoke");
                    }
                    code = code.Remove(closeParenthesisIx, 1);
                    code = code.Remove(openParenthesisIx + 1, ix + 2 - openParenthesisIx);
                    code = code.Remove(openParenthesisIx, 1);
                }
            }
        }
        // A second pass handles the object form ".*". Here ix+1-openIx characters are removed,
        // because ".*" is one character shorter than "->*": "(o.*m)(x)" becomes "m(x)" for C#.
        code = General_Utility_Functions.Replace(code, ". *", ".*", true, true);
        ix = -1;
        while ((ix = General_Utility_Functions.IndexOf(code, ".*", ix + 1, true)) > -1)
        {
            if (App.Stop_Called)
            {
                return;
            }
            if (Bracket_Utility.Is_Inside_Brackets(code, ix, Bracket_Type.Round))
            {
                int openIx = Bracket_Utility.Last_Open_Bracket_Index(code, ix, Bracket_Type.Round);
                int closeIx = Bracket_Utility.Matching_Right_Bracket_Index(code, openIx);
                if (closeIx != -1 && code.Length > closeIx + 1 && General_Utility_Functions.Char_At_Or_After(code, closeIx + 1) == '(')
                {
                    if (App.From_C_Plus_To_Java || App.From_C_Plus_To_Python)
                    {
                        code = code.Insert(closeIx + 1, ".invoke");
                    }
                    code = code.Remove(closeIx, 1);
                    code = code.Remove(openIx + 1, ix + 1 - openIx);
                    code = code.Remove(openIx, 1);
                }
            }
        }
    }

    /// <summary>
    /// Turns calls of operator methods written as "Type.op_Name(args)" into the matching operator
    /// expression, for example "Vec.op_Addition(a, b)" becomes "(a + b)". op_Implicit becomes a
    /// cast, and op_Explicit only produces a message that it must be converted by hand.
    /// </summary>
    public static void Converts_Overloaded_Operator_Name_In_Declaration(ref string code)
    {
        int opIx = -1;
        while (code.Length > opIx && (opIx = General_Utility_Functions.Find_In_Code(code, "op_", opIx + 1, false)) > -1)
        {
            if (App.Stop_Called)
            {
                return;
            }
            // Accepts "op_" only at the start of code or when not preceded by a letter or digit,
            // so names that merely contain "op_" are skipped.
            if (opIx <= 0 || !Identifier_Utility.Is_Letter_Or_Digit(code[opIx - 1]))
            {
                int parameterListOpenIx = code.IndexOf('(', opIx);
                if (parameterListOpenIx == -1)
                {
                    // With no '(' after this "op_", no later occurrence can have one either, so
                    // the whole scan ends.
                    return;
                }
                string name = code.Substring(opIx, parameterListOpenIx - opIx).Trim();
                if (name == "op_Explicit")
                {
                    Conversion_Output.Show_Message(Conversion_Notes.OpExplicitMustBeConvertedManually);
                }
                else
                {
                    // opIx - 2 steps over the '.' that is expected right before "op_", so the type
                    // name ending just before it is read.
                    string typeName = Identifier_Utility.Type_Name_Before(code, opIx - 1 - 1);
                    if (typeName.Length == 0)
                    {
                        // Without a type name the occurrence is left alone, and the loop resumes
                        // after it.
                        continue;
                    }
                    if (name == "op_Implicit")
                    {
                        // "T.op_Implicit(x)" becomes "(T)(x)", a cast of the argument.
                        code = General_Utility_Functions.Replace(code, typeName + "." + name, "(" + typeName + ")", true, true);
                    }
                    else
                    {
                        string parameters = Bracket_Utility.Inner_Parameters(code, parameterListOpenIx);
                        if (parameters.Trim().Length == 0)
                        {
                            continue;
                        }
                        string[] inputs = General_Utility_Functions.Split(parameters, ',', false);
                        string replacement = "";
                        // Each case checks the operator's arity. A mismatched argument count
                        // leaves replacement empty, so the call is not changed.
                        switch (name)
                        {
                            case "op_Addition":
                                if (inputs.Length != 2)
                                {
                                    break;
                                }
                                replacement = inputs[0].Trim() + " + " + inputs[1].Trim();
                                break;
                            case "op_BitwiseAnd":
                                if (inputs.Length != 2)
                                {
                                    break;
                                }
                                replacement = inputs[0].Trim() + " & " + inputs[1].Trim();
                                break;
                            case "op_BitwiseOr":
                                if (inputs.Length != 2)
                                {
                                    break;
                                }
                                replacement = inputs[0].Trim() + " | " + inputs[1].Trim();
                                break;
                            case "op_Decrement":
                                if (inputs.Length != 1)
                                {
                                    break;
                                }
                                replacement = inputs[0].Trim() + "--";
                                break;
                            case "op_Division":
                                if (inputs.Length != 2)
                                {
                                    break;
                                }
                                replacement = inputs[0].Trim() + " / " + inputs[1].Trim();
                                break;
                            case "op_Equality":
                                if (inputs.Length != 2)
                                {
                                    break;
                                }
                                replacement = inputs[0].Trim() + " == " + inputs[1].Trim();
                                break;
                            case "op_ExclusiveOr":
                                if (inputs.Length != 2)
                                {
                                    break;
                                }
                                replacement = inputs[0].Trim() + " ^ " + inputs[1].Trim();
                                break;
                            case "op_GreaterThan":
                                if (inputs.Length != 2)
                                {
                                    break;
                                }
                                replacement = inputs[0].Trim() + " > " + inputs[1].Trim();
                                break;
                            case "op_GreaterThanOrEqual":
                                if (inputs.Length != 2)
                                {
                                    break;
                                }
                                replacement = inputs[0].Trim() + " >= " + inputs[1].Trim();
                                break;
                            case "op_Increment":
                                if (inputs.Length != 1)
                                {
                                    break;
                                }
                                replacement = inputs[0].Trim() + "++";
                                break;
                            case "op_Inequality":
                                if (inputs.Length != 2)
                                {
                                    break;
                                }
                                replacement = inputs[0].Trim() + " != " + inputs[1].Trim();
                                break;
                            case "op_LeftShift":
                                if (inputs.Length != 2)
                                {
                                    break;
                                }
                                replacement = inputs[0].Trim() + " << " + inputs[1].Trim();
                                break;
                            case "op_LessThan":
                                if (inputs.Length != 2)
                                {
                                    break;
                                }
                                replacement = inputs[0].Trim() + " < " + inputs[1].Trim();
                                break;
                            case "op_LessThanOrEqual":
                                if (inputs.Length != 2)
                                {
                                    break;
                                }
                                replacement = inputs[0].Trim() + " <= " + inputs[1].Trim();
                                break;
                            case "op_Modulus":
                                if (inputs.Length != 2)
                                {
                                    break;
                                }
                                replacement = inputs[0].Trim() + " % " + inputs[1].Trim();
                                break;
                            case "op_Multiply":
                                if (inputs.Length != 2)
                                {
                                    break;
                                }
                                replacement = inputs[0].Trim() + " * " + inputs[1].Trim();
                                break;
                            case "op_Negation":
                                if (inputs.Length != 1)
                                {
                                    break;
                                }
                                // op_Negation is mapped to logical not ("!"), while
                                // op_UnaryNegation below gives arithmetic minus.
                                replacement = "!" + inputs[0].Trim();
                                break;
                            case "op_OnesComplement":
                                if (inputs.Length != 1)
                                {
                                    break;
                                }
                                replacement = "~" + inputs[0].Trim();
                                break;
                            case "op_RightShift":
                                if (inputs.Length != 2)
                                {
                                    break;
                                }
                                replacement = inputs[0].Trim() + " >> " + inputs[1].Trim();
                                break;
                            case "op_Subtraction":
                                if (inputs.Length != 2)
                                {
                                    break;
                                }
                                replacement = inputs[0].Trim() + " - " + inputs[1].Trim();
                                break;
                            case "op_UnaryNegation":
                                if (inputs.Length != 1)
                                {
                                    break;
                                }
                                replacement = "-" + inputs[0].Trim();
                                break;
                            case "op_UnaryPlus":
                                if (inputs.Length == 1)
                                {
                                    replacement = "+" + inputs[0].Trim();
                                }
                                break;
                        }
                        // The argument list is replaced first, at the parameterListOpenIx found in
                        // the unchanged text; removing "Type.op_Name" first would shift that
                        // index. Trace: "Vec.op_Addition(a, b)" becomes "Vec.op_Addition(a + b)"
                        // and then "(a + b)".
                        if (replacement.Length > 0)
                        {
                            code = Name_Utility_Functions.Replace(code, parameterListOpenIx + 1, parameters.Length, replacement);
                            code = General_Utility_Functions.Replace(code, typeName + "." + name, "", false, true);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// For each base class in root_vri_list, rewrites "Base::" to "Base." and then "Base.member" to
    /// "base.member" when member is a known field, property or method of that class with a matching
    /// argument count. The same is then done for that base class's own bases, by recursion. Nothing
    /// happens for a null list or when in_library is set.
    /// </summary>
    public static void Replace_Member_Access_To_Qualified_Name_External_Variables(ref string code, IReadOnlyList<VariableReferenceInfo> root_vri_list, bool in_library, string class_name, bool from_SetMethod)
    {
        if (root_vri_list == null)
        {
            return;
        }
        else if (in_library)
        {
            return;
        }
        for (int i = 0; i < root_vri_list.Count; ++i)
        {
            string base_name = root_vri_list[i].Base_Name;
            string base_namespace_name = root_vri_list[i].Namespace_Name_Scope;
            // class_name is overwritten with each processed base, so an entry is skipped when it
            // has the same name as the caller's class or as the entry processed just before it.
            if (class_name == base_name)
            {
                continue;
            }
            class_name = base_name;

            code = General_Utility_Functions.Replace(code, "this->" + class_name + "::", class_name + ".", true, true);
            code = General_Utility_Functions.Replace(code, class_name + "::", class_name + ".", true, true);

            if (base_namespace_name.Length > 0)
            {
                // The scope text is appended straight after the class name, as in "Base<T>::", and
                // is split later as template arguments when the base class is looked up.
                code = General_Utility_Functions.Replace(code, "this->" + class_name + base_namespace_name + "::", class_name + ".", true, true);
                code = General_Utility_Functions.Replace(code, class_name + base_namespace_name + "::", class_name + ".", true, true);
            }

            // When the name is not a known class, a subscript "Name[" becomes "base[". For a set
            // method, only the text right of the first '=' is changed.
            if (!Class_Code_Info.Instance.Is_Class_Name(class_name))
            {
                if (from_SetMethod)
                {
                    int ix = code.IndexOf('=');
                    if (ix > -1)
                    {
                        string getTypeCode = code.Substring(ix + 1);
                        getTypeCode = General_Utility_Functions.Replace(getTypeCode, class_name + "[", Language_Keywords.Base + "[", true, true);
                        code = code.Substring(0, ix + 1) + getTypeCode;
                    }
                }
                else
                {
                    code = General_Utility_Functions.Replace(code, class_name + "[", Language_Keywords.Base + "[", true, true);
                }
            }
            // The first pass searches "&Base." and the second "Base.". Address-of forms are
            // therefore dealt with before the plain pattern, which would also match inside them.
            for (int j = 1; j <= 2; ++j)
            {
                string search;
                if (j == 1)
                {
                    search = "&" + class_name + ".";
                }
                else
                {
                    search = class_name + ".";
                }

                int from = -1;
                while ((from = General_Utility_Functions.IndexOfWholeString(code, search, from + 1, true)) > -1)
                {
                    if (App.Stop_Called)
                    {
                        return;
                    }
                    string split_name = Identifier_Utility.Identifier_At(code, from + search.Length);
                    // end is the index just past the member name, where a '(' would start a call.
                    int end = Name_Utility_Functions.IndexOf(code, split_name, from + search.Length) + split_name.Length;
                    // Member operator call, for example "Base.operator+(x)": the symbol between
                    // "operator" and the '(' and the argument inside the parentheses replace
                    // everything from the search start through the ')', giving "base + x".
                    if (split_name == Keywords.Operator)
                    {
                        if (end < code.Length)
                        {
                            int openParenthIx;
                            if (General_Utility_Functions.Char_At_Or_After(code, end) == '(')
                            {
                                // A '(' directly after "operator" is accepted only when it begins
                                // "()", the call operator; its arguments are then in the next
                                // parentheses.
                                if (!General_Utility_Functions.Starts_With_Wholename(code, end, "()", true, true))
                                {
                                    continue;
                                }
                                int callOperatorIx = Name_Utility_Functions.IndexOf(code, "()", end);
                                openParenthIx = code.IndexOf('(', callOperatorIx + 1);
                            }
                            else
                            {
                                openParenthIx = code.IndexOf('(', end);
                            }
                            string operatorSymbol = code.Substring(end, openParenthIx - end).Trim();
                            int closeParenthIx = Bracket_Utility.Matching_Right_Bracket_Index(code, openParenthIx);
                            string operatorArgument = Bracket_Utility.Inner_Text(code, openParenthIx, closeParenthIx);
                            code = Name_Utility_Functions.Replace(code, from, 1 + closeParenthIx - from, Language_Keywords.Base + " " + operatorSymbol + " " + operatorArgument);
                        }
                    }
                    else if (end < code.Length && General_Utility_Functions.Char_At_Or_After(code, end) == '(')
                    {
                        int openParenthIx = code.IndexOf('(', end);
                        string methodParameters = Bracket_Utility.Inner_Text(code, openParenthIx);
                        int argumentCount;
                        // The argument count is 0 for empty parentheses and otherwise the number
                        // of comma-separated parts, so the lookup can tell overloads apart by
                        // arity.
                        if (methodParameters.Length == 0)
                        {
                            argumentCount = 0;
                        }
                        else
                        {
                            argumentCount = General_Utility_Functions.Split(methodParameters, ',', false).Length;
                        }

                        if (Class_Code_Info.Instance.Exist_Variables_In_List(split_name, argumentCount, class_name))
                        {
                            code = Name_Utility_Functions.Replace(code, from, search.Length, Language_Keywords.Base + ".");
                        }
                    }
                    else if (Class_Code_Info.Instance.Exist_Variables_In_List(split_name, class_name) || Class_Code_Info.Instance.Is_A_Valid_Property(split_name, class_name))
                    {
                        code = Name_Utility_Functions.Replace(code, from, search.Length, Language_Keywords.Base + ".");
                    }
                    else if (j == 1)
                    {
                        code = Name_Utility_Functions.Replace(code, from, search.Length, search.TrimStart('&'));
                    }
                }
            }

            // Looks up the base class itself, with its template arguments, so that its own base
            // list can be processed recursively.
            Variable_Name_Scope vns_entry = Class_Code_Info.Instance.Retrieve_Class(class_name, Template_Utility.Split_Template_Arguments(base_namespace_name));

            if (vns_entry != null)
            {
                IReadOnlyList<VariableReferenceInfo> second_vri_list = vns_entry.vri_list;
                if (second_vri_list != null)
                {
                    if (App.Stop_Called)
                    {
                        return;
                    }
                    Replace_Member_Access_To_Qualified_Name_External_Variables(ref code, second_vri_list, in_library, class_name, from_SetMethod);
                }
            }
        }
    }

    /// <summary>
    /// Same rewrite as the external-variables version, for the class currently being converted.
    /// "Class::" becomes "Class.", and known members accessed as "Class.member" become
    /// "this.member". Nothing happens when there is no current class or in_library is set.
    /// </summary>
    public static void Replace_Member_Access_To_Qualified_Name_Current_File(ref string code, bool in_library)
    {
        string class_name = Code_Info.Instance.Get_Current_Class_Name();
        if (class_name.Length == 0)
        {
            return;
        }
        else if (in_library)
        {
            return;
        }
        code = General_Utility_Functions.Replace(code, class_name + "::", class_name + ".", true, true);

        // Pass 1 handles "&Class." before pass 2 handles "Class.", because the plain pattern also
        // matches inside the address-of form.
        for (int i = 1; i <= 2; ++i)
        {
            string search;
            if (i == 1)
            {
                search = "&" + class_name + ".";
            }
            else
            {
                search = class_name + ".";
            }

            int from = -1;
            while ((from = General_Utility_Functions.IndexOfWholeString(code, search, from + 1, true)) > -1)
            {
                if (App.Stop_Called)
                {
                    return;
                }
                string introduced_name = Identifier_Utility.Identifier_At(code, from + search.Length);
                int end = Name_Utility_Functions.IndexOf(code, introduced_name, from + search.Length) + introduced_name.Length;

                if (end < code.Length && General_Utility_Functions.Char_At_Or_After(code, end) == '(')
                {
                    int openParenthIx = code.IndexOf('(', end);

                    string methodParameters = Bracket_Utility.Inner_Text(code, openParenthIx);
                    int argumentCount;
                    if (methodParameters.Length == 0)
                    {
                        argumentCount = 0;
                    }
                    else
                    {
                        argumentCount = General_Utility_Functions.Split(methodParameters, ',', false).Length;
                    }

                    if (Class_Code_Info.Instance.Exist_Variables_In_List(introduced_name, argumentCount, class_name))
                    {
                        code = Name_Utility_Functions.Replace(code, from, search.Length, Language_Keywords.This + ".");
                    }
                }
                else if (Class_Code_Info.Instance.Exist_Variables_In_List(introduced_name, class_name) || Class_Code_Info.Instance.Is_A_Valid_Property(introduced_name, class_name))
                {
                    code = Name_Utility_Functions.Replace(code, from, search.Length, Language_Keywords.This + ".");
                }
                else if (i == 1)
                {
                    code = Name_Utility_Functions.Replace(code, from, search.Length, search.TrimStart('&'));
                }
            }
        }
    }

    /// <summary>
    /// Converts scope resolution and arrow access to dots. "::" after an identifier character,
    /// '&gt;', ']' or ')' becomes '.', while a leading "::" or one after any other character is
    /// dropped, so "::foo" becomes "foo". "-&gt;" then becomes '.'.
    /// </summary>
    public static void Process_Scoping_resolution_Dot_Replacement(ref string code)
    {
        Prefix_Scoping_resolution_With_Dot(ref code);

        int scopingIx = -1;
        while ((scopingIx = General_Utility_Functions.IndexOf(code, "::", scopingIx + 1, true)) > -1)
        {
            if (App.Stop_Called)
            {
                return;
            }
            if (scopingIx > 0)
            {
                if (Identifier_Utility.Is_Letter(code[scopingIx - 1]) || char.IsDigit(code[scopingIx - 1]) || code[scopingIx - 1] == '_' || code[scopingIx - 1] == '>' || code[scopingIx - 1] == ']' || code[scopingIx - 1] == ')')
                {
                    string subcode = code.Substring(0, scopingIx);
                    // "std::" is left as it is, and so is a "::" after "java.io.File" when the
                    // target is Java.
                    if ((!App.From_C_Plus_To_Java || !Name_Utility_Functions.Ends_With(subcode, "java.io.File")) && !General_Utility_Functions.Ends_With_Wholename(subcode, subcode.Length - 1, "std", false, true))
                    {
                        code = Name_Utility_Functions.Replace(code, scopingIx, 2, ".");
                    }
                }
                else
                {
                    code = code.Remove(scopingIx, 2);
                }
            }
            else
            {
                code = code.Remove(scopingIx, 2);
            }
        }
        code = General_Utility_Functions.Replace(code, "->", ".", true, true);
        // Turns "operator ." back into "operator ->", since the previous step also rewrote the
        // arrow in the operator's own name.
        code = General_Utility_Functions.Replace_Wholename(code, Keywords.Operator + " .", Keywords.Operator + " ->", false, true);
    }

    /// <summary>
    /// Turns "(*p).x" into "p.x" when the dereferenced text is a plain identifier, ahead of the dot
    /// conversion.
    /// </summary>
    private static void Prefix_Scoping_resolution_With_Dot(ref string code)
    {
        code = General_Utility_Functions.Replace(code, "( *", "(*", true, true);
        // ") ." is closed up so that the code[endIx + 1] == '.' check also finds that spelling.
        code = General_Utility_Functions.Replace(code, ") .", ").", true, true);
        int ix = -1;
        while ((ix = General_Utility_Functions.IndexOf(code, "(*", ix + 1, true)) > -1)
        {
            if (App.Stop_Called)
            {
                return;
            }
            int endIx = Bracket_Utility.Matching_Right_Bracket_Index(code, ix);
            if (endIx > -1 && code.Length > endIx + 1 && code[endIx + 1] == '.')
            {
                int startReplacementIx = ix + 2;
                string possibleReplacementText = code.Substring(startReplacementIx, endIx - startReplacementIx).Trim();
                if (Name_Utility_Functions.Ends_With(possibleReplacementText, ')'))
                {
                    // A dereferenced expression that ends in ')' ends the whole scan, not just
                    // this occurrence.
                    break;
                }
                if (Identifier_Utility.Is_Identifier(possibleReplacementText))
                {
                    // The ')' is removed before "(*" so that endIx stays valid. For "(*p).x",
                    // removing index 3 gives "(*p.x", and removing two characters at 0 gives
                    // "p.x".
                    code = code.Remove(endIx, 1);
                    code = code.Remove(ix, 2);
                }
            }
        }
    }

    /// <summary>
    /// Turns a function-type alias "Name = type(...)" into a typedef line that replaces code and
    /// keeps its leading whitespace. It returns false when using_text has no '(' or no '=', or the
    /// first '(' has no match.
    /// </summary>
    public static bool Adapt_Function_Call_With_Namespace_and_Using_Operators(ref string code, string using_text)
    {
        int openIx = using_text.IndexOf('(');
        if (openIx == -1)
        {
            return false;
        }
        int equalsIx = using_text.IndexOf('=');
        if (equalsIx > -1)
        {
            string alias_name = using_text.Substring(0, equalsIx).Trim();
            string aliased_type = using_text.Substring(equalsIx + 1).TrimStart();
            // A bare whole word "function" is qualified as "std::function", so that both spellings
            // take the std::function path.
            aliased_type = General_Utility_Functions.Replace_Wholename(aliased_type, "function", "std::function", true, true);
            if (Name_Utility_Functions.Starts_With(aliased_type, "std::function"))
            {
                code = General_Utility_Functions.Leading_Whitespace(code) + "typedef " + aliased_type + " " + alias_name + ";";
                return true;
            }
            int closeIx = Bracket_Utility.Matching_Right_Bracket_Index(using_text, openIx);
            if (closeIx > -1)
            {
                // The alias name is inserted before the ')' matching the first '('. "Fp =
                // void(*)(int)" becomes "Fp = void(*Fp)(int)", and the result is "typedef
                // void(*Fp)(int);".
                using_text = using_text.Insert(closeIx, alias_name);
                string typedef_text = using_text.Substring(equalsIx + 1).TrimStart();
                code = General_Utility_Functions.Leading_Whitespace(code) + "typedef " + typedef_text + ";";
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Handles a line that is a conditional typedef or a using directive or declaration, and
    /// returns true when the line was consumed. Flags tell the caller whether the line became a
    /// commented conditional typedef or a function typedef. Imports for non-std targets are
    /// appended to header_code once each, after any pending preprocessor lines are flushed.
    /// </summary>
    public static bool Process_IsConditional_Operator_Replacements(ref string code, List<string> pending_lines, StringBuilder header_code, string trailing_comment, out bool is_conditional_type_def, out bool is_func_typed_def, ref int conditional_depth, ref string pending_template_text, List<string> java_import_lines = null)
    {
        is_conditional_type_def = false;
        is_func_typed_def = false;
        if (Typedef_Utility.Is_Conditional_TypeDef(code))
        {
            is_conditional_type_def = true;
            Conversion_Output.Show_Message(Conversion_Notes.ConditionalTypeDef);
            // A conditional typedef is kept but marked with the header-start macro prefix, and
            // flagged for the caller.
            code = COMMENTS.HEADER_START_MACRO + code;
            return true;
        }
        if (General_Utility_Functions.Starts_With_Wholename(code, 0, "using ", true, true))
        {
            bool isUsingDeclaration;
            if (General_Utility_Functions.Starts_With_Wholename(code, 0, "using namespace ", true, true))
            {
                // "using namespace X" is shortened to "using X" so that one substring step below
                // extracts the target of both forms.
                code = General_Utility_Functions.Replace(code, "using namespace", "using", true, true);
                isUsingDeclaration = false;
            }
            else
            {
                isUsingDeclaration = true;
            }

            // For example, "using std::cout;" gives the target "std::cout".
            string using_target = code.Trim().Substring("using".Length).Trim().TrimEnd(';').TrimEnd();

            // An alias after a pending template line, with no '(', is an alias template. It has no
            // equivalent, so the pending template text is cleared and the line is reported as
            // handled.
            if (pending_template_text.Length > 0 && using_target.IndexOf('(') == -1)
            {
                is_conditional_type_def = true;
                pending_template_text = "";
                Conversion_Output.Show_Message(Conversion_Notes.NoEquivalentToCPlusTemplatesAliases);
                return true;
            }
            // A plain type alias "A = B" without parentheses is reported as handled, with code
            // left unchanged and both flags false.
            if (using_target.IndexOf('=') > -1 && using_target.IndexOf('(') == -1)
            {
                return true;
            }

            if (Adapt_Function_Call_With_Namespace_and_Using_Operators(ref code, using_target))
            {
                is_func_typed_def = true;
                return true;
            }

            if (!isUsingDeclaration)
            {
                // Only "using namespace" targets are registered with Using_Namespaces.
                Using_Namespaces.Register(using_target);
            }

            if (isUsingDeclaration && Code_Info.Instance.Current_Base_Classes != null)
            {
                foreach (VariableReferenceInfo base_class in Code_Info.Instance.Current_Base_Classes)
                {
                    // A using declaration that names a member of a current base class, through its
                    // namespace or class name with or without scope text, has no equivalent and is
                    // flagged for the caller.
                    if (Name_Utility_Functions.Starts_With(using_target, base_class.Namespace_Name + "::") || Name_Utility_Functions.Starts_With(using_target, base_class.ClassName + "::") || (base_class.Namespace_Name_Scope.Length > 0 && (Name_Utility_Functions.Starts_With(using_target, base_class.Namespace_Name + base_class.Namespace_Name_Scope + "::") || Name_Utility_Functions.Starts_With(using_target, base_class.ClassName + base_class.Namespace_Name_Scope + "::"))))
                    {
                        Conversion_Output.Show_Message(Conversion_Notes.NoEquivalentToUsingDeclarationsWhichOperateOnBaseClassMembers);
                        is_conditional_type_def = true;
                        return true;
                    }
                }
            }

            // Targets in std add nothing to the header, but the line still counts as handled.
            if (using_target != "std" && !Name_Utility_Functions.Starts_With(using_target, "std::"))
            {
                if (pending_lines.Count > 0)
                {
                    // Pending lines are flushed first, outside any conditional, so that they come
                    // before this import in header_code.
                    Process_Removal_Simulation(pending_lines, header_code, false, ref conditional_depth);
                }

                string header_phrase = "";

                if (isUsingDeclaration)
                {
                    if (App.From_C_Plus_To_Java)
                    {
                        header_phrase = "import " + using_target + ";";
                        // java_import_lines must be supplied by callers converting to Java, since
                        // both Java branches add to it.
                        java_import_lines.Add(header_phrase);
                    }
                    else if (App.From_C_Plus_To_Python)
                    {
                        header_phrase = "import " + using_target;
                    }
                    else if (App.From_C_Plus_To_CS)
                    {
                        // A C# using declaration "N::M" becomes "using M = N.M;" once "::" is
                        // turned into '.'. Without "::" it adds nothing but still returns true.
                        int ix = Name_Utility_Functions.FindWholename(using_target, "::");
                        if (ix > -1)
                        {
                            string memberName = using_target.Substring(ix + 2);

                            if (App.From_C_Plus_To_CS)
                            {
                                header_phrase = "using " + memberName + " = " + using_target + ";";
                            }
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    if (App.From_C_Plus_To_CS)
                    {
                        header_phrase = "using " + using_target + ";";
                    }
                    else if (App.From_C_Plus_To_Java)
                    {
                        header_phrase = "import " + using_target + ".*;";
                        java_import_lines.Add(header_phrase);
                    }
                    else if (App.From_C_Plus_To_Python)
                    {
                        header_phrase = "from " + using_target + " import *";
                    }
                }

                header_phrase = header_phrase.Replace("::", ".");

                // A phrase already present in header_code is not added again. Lines are joined
                // with "\r\n", and any trailing comment follows the phrase on the same line.
                if (General_Utility_Functions.IndexOf(header_code.ToString(), header_phrase, 0, true) == -1)
                {
                    if (header_code.Length == 0)
                    {
                        header_code.Append(header_phrase);
                    }
                    else
                    {
                        header_code.Append("\r\n" + header_phrase);
                    }
                    if (trailing_comment.Length > 0)
                    {
                        header_code.Append(" " + COMMENTS.Line_Comment + trailing_comment);
                    }
                }
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Runs general cleanup before the class-info finalization, so that the class pass sees the
    /// cleaned text.
    /// </summary>
    public static void Finalize_Conditional_Operations(ref string code, bool in_library)
    {
        Code_Cleanup.Process(ref code);
        Class_Code_Info.Instance.Finalize_Code(ref code, in_library);
    }

    /// <summary>
    /// Convenience overload that drops both pointer flags.
    /// </summary>
    public static bool Remove_Const(ref string code)
    {
        bool const_after_pointer;
        bool const_before_pointer;
        return Remove_Const(ref code, out const_after_pointer, out const_before_pointer);
    }

    /// <summary>
    /// Strips const qualifiers and reports where they stood relative to '*'. Nothing is done, and
    /// false is returned, when the first whole-word const is missing or is inside round brackets.
    /// Only that first occurrence decides.
    /// </summary>
    public static bool Remove_Const(ref string code, out bool const_after_pointer, out bool const_before_pointer)
    {
        int constIx = General_Utility_Functions.IndexOfWholeString(code, Keywords.Const, 0, true);
        if (constIx == -1 || Bracket_Utility.Is_Inside_Brackets(code, constIx, Bracket_Type.Round))
        {
            const_after_pointer = false;
            const_before_pointer = false;
            return false;
        }
        string original = code;
        code = General_Utility_Functions.Replace_Wholename(code, Keywords.Const + " & ", "& ", false, true);
        code = General_Utility_Functions.Replace_Wholename(code, Keywords.Const + "& ", "& ", false, true);
        code = General_Utility_Functions.Replace_Wholename(code, Keywords.Const + " &", "&", false, true);
        code = General_Utility_Functions.Replace_Wholename(code, Keywords.Const + "&", "&", false, true);

        string withoutConstReferences = code;
        code = General_Utility_Functions.Replace_Wholename(code, Keywords.Const + " * ", "* ", false, true);
        code = General_Utility_Functions.Replace_Wholename(code, Keywords.Const + "* ", "* ", false, true);
        code = General_Utility_Functions.Replace_Wholename(code, Keywords.Const + " *", "*", false, true);
        code = General_Utility_Functions.Replace_Wholename(code, Keywords.Const + "*", "*", false, true);
        // Every replacement removes text, so a length change since the previous snapshot shows
        // that some "const *" form was found.
        const_before_pointer = code.Length != withoutConstReferences.Length;

        string withoutConstBeforePointers = code;
        code = General_Utility_Functions.Replace_Wholename(code, " * " + Keywords.Const, " *", false, true);
        code = General_Utility_Functions.Replace_Wholename(code, "* " + Keywords.Const, "*", false, true);
        code = General_Utility_Functions.Replace_Wholename(code, " *" + Keywords.Const, " *", false, true);
        code = General_Utility_Functions.Replace_Wholename(code, "*" + Keywords.Const, "*", false, true);
        // Same length test for "* const", a constant pointer.
        const_after_pointer = code.Length != withoutConstBeforePointers.Length;

        code = General_Utility_Functions.Replace_Wholename(code, Keywords.Const + " ", "", false, true);

        bool changed = original.Length != code.Length;
        // When const preceded the whole type, const_before_pointer is worked out from whether a
        // '*' appears before the first '=', or anywhere when there is none. "const int* p = q;"
        // becomes "int* p = q;" with const_before_pointer true.
        if (changed && !const_before_pointer)
        {
            int equalsIx = General_Utility_Functions.IndexOf(code, '=', 0);
            if (equalsIx == -1)
            {
                const_before_pointer = code.IndexOf('*') > -1;
                return changed;
            }
            const_before_pointer = code.Substring(0, equalsIx).IndexOf('*') > -1;
        }
        return changed;
    }

    /// <summary>
    /// Drops type-specifier words that the targets do not use: "typename", the first elaborated
    /// keyword of each kind outside round brackets, and far/near markers.
    /// </summary>
    public static void Remove_Type_Specifiers(ref string code)
    {
        // Only a line that starts with "typename " is cleaned, but then every whole "typename " in
        // it is removed.
        if (General_Utility_Functions.Starts_With_Wholename(code, 0, "typename ", true, true))
        {
            code = General_Utility_Functions.Replace_Wholename(code, "typename ", "", false, true);
        }
        foreach (string keyword in Elaborated_Type_Keywords)
        {
            int ix = General_Utility_Functions.IndexOfWholeString(code, keyword + " ", 0, true);
            if (ix > -1 && !Bracket_Utility.Is_Inside_Brackets(code, ix, Bracket_Type.Round))
            {
                code = code.Remove(ix, keyword.Length + 1);
            }
        }
        // far and near are removed only when surrounded by spaces, in either case as listed.
        code = General_Utility_Functions.Replace(code, " far ", " ", false, true);
        code = General_Utility_Functions.Replace(code, " FAR ", " ", false, true);
        code = General_Utility_Functions.Replace(code, " near ", " ", false, true);
        code = General_Utility_Functions.Replace(code, " NEAR ", " ", false, true);
    }

    /// <summary>
    /// Moves pending_lines into header_code and then clears the list. When inside_conditional is
    /// set, lines are commented out unless they already are comments, and conditional_depth tracks
    /// nested #if lines. An #endif is commented out only while the depth is above zero, so the one
    /// that closes the outer block is kept.
    /// </summary>
    public static void Process_Removal_Simulation(List<string> pending_lines, StringBuilder header_code, bool inside_conditional, ref int conditional_depth)
    {
        string ifDirective;
        string endifDirective;
        if (App.From_C_Plus_To_CS)
        {
            ifDirective = "#if";
            endifDirective = "#endif";
        }
        else if (App.From_C_Plus_To_Java)
        {
            ifDirective = "//#if";
            endifDirective = "//#endif";
        }
        else if (App.From_C_Plus_To_Python)
        {
            ifDirective = "//#if";
            endifDirective = "//#endif";
        }
        else
        {
            // For any other target, the method returns before clearing pending_lines.
            return;
        }

        foreach (string line in pending_lines)
        {
            if (line.Length > 0)
            {
                string text;
                if (General_Utility_Functions.Starts_With_Wholename(line, 0, endifDirective, true, true))
                {
                    // Trace with inside_conditional and depth 0 for "#if A", "x", "#endif",
                    // "#endif": the first three lines are commented out, the depth rises to 1 and
                    // falls back to 0, and the last "#endif" is copied unchanged.
                    if (inside_conditional && conditional_depth > 0)
                    {
                        conditional_depth = conditional_depth - 1;
                        text = Conversion_Output.Is_Comment_Line(line.TrimStart()) ? line : Line_Prefixes.Commented_Out + line;
                    }
                    else
                    {
                        text = line;
                    }
                }
                else if (inside_conditional)
                {
                    if (General_Utility_Functions.Starts_With_Wholename(line, 0, ifDirective, true, true))
                    {
                        conditional_depth = conditional_depth + 1;
                    }
                    text = Conversion_Output.Is_Comment_Line(line.TrimStart()) ? line : Line_Prefixes.Commented_Out + line;
                }
                else
                {
                    text = line;
                }

                if (header_code.Length > 0)
                {
                    header_code.Append("\r\n");
                }
                header_code.Append(text);
            }
            else if (header_code.Length > 0)
            {
                header_code.Append("\r\n");
            }
        }
        pending_lines.Clear();
    }

    /// <summary>
    /// Classifies blank and comment lines. Inside a type, an open block, a function or a macro they
    /// are deferred. Otherwise comments are collected into comment_lines and reported handled, and
    /// other lines leave both flags false.
    /// </summary>
    public static void Process_Blank_Or_Comment_Line(string line, bool inside_type, bool inside_function, bool inside_macro, int preceding_line_count, List<string> comment_lines, out bool is_handled, out bool is_deferred)
    {
        is_handled = false;
        is_deferred = false;
        if (line.Trim().Length == 0)
        {
            if (inside_type || Code_Info.Instance.Open_Block_Count > 0 || inside_function || inside_macro)
            {
                is_deferred = true;
                return;
            }
            // A blank line adds an empty entry only when preceding_line_count is positive; either
            // way it is reported handled.
            if (preceding_line_count > 0)
            {
                comment_lines.Add("");
                is_handled = true;
                return;
            }
            is_handled = true;
            return;
        }
        if (!App.From_C_Plus_To_Java && line == COMMENTS.Line_Comment + Tangible_Anonymous_Namespace_End)
        {
            is_handled = true;
            return;
        }
        if (General_Utility_Functions.Starts_With_Wholename(line, 0, COMMENTS.Line_Comment, true, true))
        {
            if (inside_type || Code_Info.Instance.Open_Block_Count > 0 || inside_function || inside_macro)
            {
                is_deferred = true;
                return;
            }
            comment_lines.Add(line);
            is_handled = true;
        }
    }

    /// <summary>
    /// Keeps a stack of file options from marker comments. A start marker pushes the text after its
    /// first ':', and an end marker pops when the stack is not empty. Marker lines are handled even
    /// without a colon, and a null stack handles nothing.
    /// </summary>
    public static void Track_Original_File_Option(string line, Stack<string> file_options, out bool is_handled)
    {
        is_handled = false;
        if (General_Utility_Functions.Starts_With_Wholename(line, 0, COMMENTS.Line_Comment, true, true) && file_options != null)
        {
            if (line.Contains("Tangible Original File Option Start"))
            {
                int colonIx = line.IndexOf(':');
                if (colonIx > -1)
                {
                    string option = line.Substring(colonIx + 1);
                    file_options.Push(option);
                }
                is_handled = true;
                return;
            }
            if (line.Contains("Tangible Original File Option End"))
            {
                if (file_options.Count > 0)
                {
                    file_options.Pop();
                }
                is_handled = true;
            }
        }
    }

    /// <summary>
    /// Detects a function try block, where "try" follows the parameter list's ')'. When its end is
    /// found, the line and block are converted and the catch line that follows is commented out
    /// together with its handler. Returns true only when the conversion was done.
    /// </summary>
    public static bool Convert_Function_Try_Block(ref string code, List<string> lines, int line_index)
    {
        int tryIx = General_Utility_Functions.IndexOfWholeString(code, Keywords.Try, 0, true);
        if (tryIx > -1 && tryIx > 0 && General_Utility_Functions.Char_At_Or_Before(code, tryIx - 1) == ')')
        {
            int blockEnd = Function_Try_Block.Find_Block_End(lines, line_index);
            if (blockEnd > -1)
            {
                Conversion_Output.Show_Message(Conversion_Notes.FunctionTryBlock);
                Function_Try_Block.Convert(ref code, lines, line_index);
                // The catch clause is looked for at the next code line after the block's end.
                int catchLineIx = code_language.Next_Code_Line_Index(lines, blockEnd + 1, true);
                if (catchLineIx > -1 && General_Utility_Functions.Starts_With_Wholename(lines[catchLineIx], 0, Keywords.Catch, true, true))
                {
                    lines[catchLineIx] = COMMENTS.Comment_Out(lines[catchLineIx]);
                    Function_Try_Block.Comment_Out_Handler(lines, catchLineIx);
                }
                return true;
            }
        }
        return false;
    }
}
