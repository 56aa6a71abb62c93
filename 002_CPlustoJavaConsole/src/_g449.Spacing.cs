/*
 * Rewrites a single line of C++ text in place through a ref string parameter. _g499 runs a fixed
 * sequence of textual passes over the line: comparison spacing, template cast tokens from _g457
 * and _g458, string and macro forms, void parameter lists, and void type arguments. _g500 handles
 * one __declspec(...) group: it turns dllimport and deprecated into bracketed attributes, records
 * property accessors in _g479, or strips the group and records a message through _g2553. Each pass
 * works on the output of the one before it, so reordering the steps changes the result. Neither
 * method reads its second parameter.
 */
using System;
using System.Text;

public static partial class _g449
{
    private static void _g499(ref string line, ref string unusedText)
    {
        // Every pattern in this group contains '=', so the IndexOf test skips the whole group on
        // lines that cannot match.
        if (line.IndexOf('=') > -1)
        {
            // Order matters within each triple. "x==true" becomes "x == true" on the first call.
            // "x ==true" also matches the first pattern and becomes "x  == true", and the second
            // call then collapses the double space. The third pattern catches what the first two
            // leave.
            line = _g2940._g2983(line, "==true", " == true", true, true);
            line = _g2940._g2983(line, "  == true", " == true", true, true);
            line = _g2940._g2983(line, " ==true", " == true", true, true);

            line = _g2940._g2983(line, "!=true", " != true", true, true);
            line = _g2940._g2983(line, "  != true", " != true", true, true);
            line = _g2940._g2983(line, " !=true", " != true", true, true);

            line = _g2940._g2983(line, "==false", " == false", true, true);
            line = _g2940._g2983(line, "  == false", " == false", true, true);
            line = _g2940._g2983(line, " ==false", " == false", true, true);

            line = _g2940._g2983(line, "!=false", " != false", true, true);
            line = _g2940._g2983(line, "  != false", " != false", true, true);
            line = _g2940._g2983(line, " !=false", " != false", true, true);

            line = _g2940._g2983(line, "==nullptr", " == nullptr", true, true);
            line = _g2940._g2983(line, "  == nullptr", " == nullptr", true, true);
            line = _g2940._g2983(line, " ==nullptr", " == nullptr", true, true);

            line = _g2940._g2983(line, "!=nullptr", " != nullptr", true, true);
            line = _g2940._g2983(line, "  != nullptr", " != nullptr", true, true);
            line = _g2940._g2983(line, " !=nullptr", " != nullptr", true, true);

            line = _g2940._g2983(line, "size()==0", "size() == 0", true, true);
            line = _g2940._g2983(line, "size() ==0", "size() == 0", true, true);
            line = _g2940._g2983(line, "size()== 0", "size() == 0", true, true);

            line = _g2940._g2983(line, "size()!=0", "size() != 0", true, true);
            line = _g2940._g2983(line, "size() !=0", "size() != 0", true, true);
            line = _g2940._g2983(line, "size()!= 0", "size() != 0", true, true);
        }

        // The same cheap pre-check as above, for the '>' patterns.
        if (line.IndexOf('>') > -1)
        {
            line = _g2940._g2983(line, "size()>0", "size() > 0", true, true);
            line = _g2940._g2983(line, "size() >0", "size() > 0", true, true);
            line = _g2940._g2983(line, "size()> 0", "size() > 0", true, true);
        }

        // The dotted form must be removed first. Otherwise the bare pattern on the next line would
        // also match inside "x.shared_from_this()" and leave a dot before the _g1063 text.
        line = _g2940._g2983(line, ".shared_from_this()", "", true, true);
        line = _g2940._g2983(line, "shared_from_this()", _g1017._g1063, true, true);

        int i;
        // Handles each cast token from _g457 that is followed by a template argument list.
        // Depending on what follows the closing '>', the cast becomes its parenthesised argument,
        // a plain declaration with pointers, or a pointer type. The search restarts one past the
        // last hit, so a hit that is left unchanged is not revisited.
        foreach (string CastType in _g457)
        {
            int CastTokenIndex = -1;
            while ((CastTokenIndex = _g2940.Copyright_LorriVik_g2991(line, CastType, CastTokenIndex + 1, true)) > -1)
            {
                if (App.Copyright_LorriVik_g131) { return; }

                int PotentialTemplateIndex = CastTokenIndex + CastType.Length;
                if (_g2940._g3005(line, PotentialTemplateIndex) == '<') //make sure we're looking at a cast and not just a string containing that token
                {
                    int TemplateOpenIndex = line.IndexOf('<', PotentialTemplateIndex);
                    int TemplateCloseIndex = _g222._g252(line, TemplateOpenIndex);
                    if (TemplateCloseIndex > -1)
                    {
                        // InnerTemplateText is the type argument that replaces the cast token
                        // wherever a cast is rewritten below.
                        string InnerTemplateText = _g222._g228(line, TemplateOpenIndex, TemplateCloseIndex);

                        if (TemplateCloseIndex < line.Length - 1) //if it's at the very end, do nothing
                        {
                            // Call form, as in C<Foo>(y). With the token at 4, "<Foo>" at 5..9 and
                            // "(y)" at 10..12, the span of 1 + 12 - 4 = 9 characters is replaced
                            // by InnerParenthesesText.
                            if (_g2940._g3005(line, TemplateCloseIndex + 1) == '(')
                            {
                                int ParenthesesOpenIndex = line.IndexOf('(', TemplateCloseIndex + 1);
                                int ParenthesesCloseIndex = _g222._g230(line, ParenthesesOpenIndex);
                                if (ParenthesesCloseIndex > -1)
                                {
                                    string InnerParenthesesText = _g222._g228(line, ParenthesesOpenIndex, ParenthesesCloseIndex);
                                    line = Copyright_LorriVik_g2916._g2918(line, CastTokenIndex, 1 + ParenthesesCloseIndex - CastTokenIndex, InnerParenthesesText); //remove full cast
                                }
                            }
                            else
                            {
                                // No call follows the '>', so the cast is treated as a declaration
                                // such as C<Foo> x... and the following identifier decides the
                                // form.
                                string FollowingIdentifier = _g2253._g2263(line, TemplateCloseIndex + 1);
                                if (FollowingIdentifier.Length > 0)
                                {
                                    int IdentifierStart = _g2940._g2989(line, FollowingIdentifier, TemplateCloseIndex + 1, true);
                                    int IdentifierEnd = IdentifierStart + FollowingIdentifier.Length;

                                    if (IdentifierEnd < line.Length - 1 && _g2940._g3005(line, IdentifierEnd) == '(') //if the cast is to a naked ctor, and isn't an assignment/declaration or something like that
                                    {
                                        int ParenthesesOpenIndex = line.IndexOf('(', IdentifierEnd);
                                        int ParenthesesCloseIndex = _g222._g230(line, ParenthesesOpenIndex);
                                        if (ParenthesesCloseIndex > -1)
                                        {
                                            string ParenthesesText = _g222._g228(line, ParenthesesOpenIndex, ParenthesesCloseIndex);
                                            // Example: in "C<Foo> x(new Bar);" the parenthesised
                                            // text "new Bar" does not end with ')', so "()" is
                                            // inserted before the closing parenthesis. The nested
                                            // parentheses then end on the last character, so "(new
                                            // Bar())" is replaced by " = new Bar()". Removing the
                                            // cast then gives "Foo x = new Bar();".
                                            if (_g2940._g2968(ParenthesesText, 0, "new ", false, true))
                                            {
                                                if (ParenthesesText[ParenthesesText.Length - 1] != ')')
                                                {
                                                    line = line.Insert(ParenthesesCloseIndex, "()");
                                                    ParenthesesText += "()";
                                                    // The inserted "()" shifts the closing index by two,
                                                    // and later code uses it to measure the span it
                                                    // replaces.
                                                    ParenthesesCloseIndex += "()".Length;
                                                }

                                                int NestedParenthesesOpenIndex = ParenthesesText.IndexOf('(');
                                                int NestedParenthesesCloseIndex = _g222._g230(ParenthesesText, NestedParenthesesOpenIndex);
                                                // Only rewritten when the nested call closes exactly
                                                // at the end of the parenthesised text; anything
                                                // after it leaves the parentheses as they are.
                                                if (NestedParenthesesCloseIndex == ParenthesesText.Length - 1)
                                                {
                                                    int InstantiatedTypeStart = "new ".Length;
                                                    string InstantiatedType = ParenthesesText.Substring(InstantiatedTypeStart, NestedParenthesesOpenIndex - InstantiatedTypeStart);
                                                    string InnerNestedParenthesesText = _g222._g228(ParenthesesText, NestedParenthesesOpenIndex, NestedParenthesesCloseIndex);
                                                    line = Copyright_LorriVik_g2916._g2918(line, ParenthesesOpenIndex, ParenthesesCloseIndex - ParenthesesOpenIndex + 1, " = new " + InstantiatedType + "(" + InnerNestedParenthesesText + ")");
                                                }
                                            }
                                        }

                                        // This runs whether or not the parenthesised text was
                                        // rewritten. The cast sits before the edited region, so
                                        // its indices are still valid.
                                        line = Copyright_LorriVik_g2916._g2918(line, CastTokenIndex, 1 + TemplateCloseIndex - CastTokenIndex, InnerTemplateText); //remove cast
                                    }
                                    else
                                    {
                                        // Inserting after the cast token leaves CastTokenIndex and
                                        // TemplateCloseIndex valid for the cast removal further
                                        // down.
                                        line = line.Insert(IdentifierStart, "*");
                                        IdentifierEnd++; //*

                                        if (IdentifierEnd < line.Length && _g2940._g3005(line, IdentifierEnd) == ',') //declared as a comma-separated list
                                        {
                                            // Marks each further name in a list such as "C<Foo> a,
                                            // b;", which ends as "Foo *a, *b;". The loop stops at
                                            // the first name that is not followed by ',', ';' or
                                            // '=', and also stops at the end of the line.
                                            char c;
                                            do
                                            {
                                                if (App.Copyright_LorriVik_g131) { return; }

                                                int TokenDelimiterIndex = line.IndexOf(',', IdentifierEnd);
                                                string NextIdentifier = _g2253._g2262(line.Substring(TokenDelimiterIndex + 1).TrimStart(), 0);
                                                if (NextIdentifier.Length == 0)
                                                {
                                                    break;
                                                }

                                                // Searches from just past the comma, so the same
                                                // name earlier in the line is not matched again.
                                                IdentifierStart = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, NextIdentifier, TokenDelimiterIndex + 1);
                                                IdentifierEnd = IdentifierStart + NextIdentifier.Length;

                                                if (IdentifierEnd == line.Length)
                                                {
                                                    break;
                                                }
                                                c = _g2940._g3005(line, IdentifierEnd);
                                                if (c != ',' && c != ';' && c != '=')
                                                {
                                                    break;
                                                }

                                                line = line.Insert(IdentifierStart, "*");
                                                IdentifierEnd++; //*
                                            } while (c == ',');
                                        }

                                        line = Copyright_LorriVik_g2916._g2918(line, CastTokenIndex, 1 + TemplateCloseIndex - CastTokenIndex, InnerTemplateText); //remove cast
                                    }
                                }
                                else
                                {
                                    // Example: a bare "C<Foo>" with nothing identifier-like after
                                    // it becomes "Foo*".
                                    line = Copyright_LorriVik_g2916._g2918(line, CastTokenIndex, 1 + TemplateCloseIndex - CastTokenIndex, InnerTemplateText + "*"); //remove cast, keeping the type as a pointer
                                }
                            }
                        }
                    }
                }
            }
        }

        // Cast tokens from _g458 followed by <T> become "new T", as in the span replacement below.
        foreach (string PointerCastType in _g458)
        {
            int CastTokenIndex = -1;
            while ((CastTokenIndex = _g2940.Copyright_LorriVik_g2991(line, PointerCastType, CastTokenIndex + 1, true)) > -1)
            {
                if (App.Copyright_LorriVik_g131) { return; }

                int PotentialTemplateIndex = CastTokenIndex + PointerCastType.Length;
                if (_g2940._g3005(line, PotentialTemplateIndex) == '<') //make sure we're looking at a cast and not just a string containing that token
                {
                    int TemplateOpenIndex = line.IndexOf('<', PotentialTemplateIndex);
                    int TemplateCloseIndex = _g222._g252(line, TemplateOpenIndex);
                    if (TemplateCloseIndex > -1)
                    {
                        string InnerTemplateText = _g222._g228(line, TemplateOpenIndex, TemplateCloseIndex);
                        line = Copyright_LorriVik_g2916._g2918(line, CastTokenIndex, 1 + TemplateCloseIndex - CastTokenIndex, "new " + InnerTemplateText); //remove cast and add new
                    }
                }
            }
        }

        i = -1;
        while ((i = _g2940._g2989(line, "(string)\"", i + 1, false)) > -1)
        {
            if (App.Copyright_LorriVik_g131) { return; }

            line = line.Remove(i, "(string)".Length);

            i = _g2940.Copyright_LorriVik_g3001(line, i);
            if (i == -1)
            {
                break;
            }
        }

        // Joins pointer stars that earlier passes left separated by a space, e.g. "Foo* *p"
        // becomes "Foo**p".
        line = _g2940._g2983(line, "* *", "**", true, true);

        // "new struct X" and "new class X" become "new X".
        line = _g2940._g2985(line, "new struct ", "new ", true, true);
        line = _g2940._g2985(line, "new class ", "new ", true, true);

        // Every macro name below contains '_', so this guard skips the token searches on lines
        // without one.
        if (line.IndexOf('_') > -1)
        {
            // These two branches record the same message through _g2553 and leave the macro text
            // in line.
            if (_g2940.Copyright_LorriVik_g2991(line, "__LINE__", 0, true) > -1 || _g2940.Copyright_LorriVik_g2991(line, "__FILE__", 0, true) > -1 || _g2940.Copyright_LorriVik_g2991(line, "__DATE__", 0, true) > -1 || _g2940.Copyright_LorriVik_g2991(line, "__TIME__", 0, true) > -1 || _g2940.Copyright_LorriVik_g2991(line, "__TIMESTAMP__", 0, true) > -1 || _g2940.Copyright_LorriVik_g2991(line, "__STDC__", 0, true) > -1)
            {
                _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.NoEquivalentToTheFollowingMacro);
            }
            else if (_g2940.Copyright_LorriVik_g2991(line, "__cplusplus", 0, true) > -1 || _g2940.Copyright_LorriVik_g2991(line, "__AVX__", 0, true) > -1 || _g2940.Copyright_LorriVik_g2991(line, "__COUNTER__", 0, true) > -1 || _g2940.Copyright_LorriVik_g2991(line, "__FUNCSIG__", 0, true) > -1 || _g2940.Copyright_LorriVik_g2991(line, "__FUNCDNAME__", 0, true) > -1)
            {
                _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.NoEquivalentToTheFollowingMacro);
            }

            if (_g2940.Copyright_LorriVik_g2991(line, "__FUNCTION__", 0, true) > -1)
            {
                // __FUNCTION__ is rewritten to the reflection call only when App._g93 is set;
                // otherwise the same no-equivalent message as the other macros is recorded.
                if (App._g93)
                {
                    line = _g2940._g2985(line, "__FUNCTION__", "System.Reflection.MethodBase.GetCurrentMethod().Name", true, true);
                }
                else
                {
                    _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.NoEquivalentToTheFollowingMacro);
                }
            }
        }

        //C++ windows doesn't use these anymore
        line = _g2940._g2983(line, _g1017._g1045 + " far ", _g1017._g1045 + " ", true, true);
        line = _g2940._g2983(line, _g1017._g1045 + " FAR ", _g1017._g1045 + " ", true, true);
        line = _g2940._g2983(line, _g1017._g1045 + " near ", _g1017._g1045 + " ", true, true);
        line = _g2940._g2983(line, _g1017._g1045 + " NEAR ", _g1017._g1045 + " ", true, true);

        if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "typename "))
        {
            line = _g2940._g2983(line, "typename ", "", false, true);
        }

        if (line.IndexOf('_') > -1)
        {
            line = _g2940._g2985(line, "__super", Copyright_LorriVik_g2436._g2475, true, true);
        }

        // Drops the S prefix from literals written as S"...", leaving the plain quoted string.
        line = _g2940._g2985(line, "S\"", "\"", true, true);

        if (line.IndexOf('(') > -1)
        {
            // This is the "(X)" form with X taken from _g1072. The spaced "( X )" variant is
            // collapsed into it first, so the loop below needs to search for only one form.
            string VoidFuncCallParenthesesWithSpace = "(" + _g1017._g1072 + ")";
            line = _g2940._g2983(line, "( " + _g1017._g1072 + " )", VoidFuncCallParenthesesWithSpace, true, true);

            int VoidFuncCallWithParamsIndex = -1;
            while ((VoidFuncCallWithParamsIndex = _g2940._g2989(line, VoidFuncCallParenthesesWithSpace, VoidFuncCallWithParamsIndex + 1, true)) > -1)
            {
                if (App.Copyright_LorriVik_g131) { return; }

                // A match at index 0 is left unchanged, and the search moves on to index 1.
                if (VoidFuncCallWithParamsIndex > 0)
                {
                    char c = _g2940._g3007(line, VoidFuncCallWithParamsIndex - 1);
                    // After '=', '(' or ',' the whole "(X)" group is removed. Elsewhere only the
                    // word inside is dropped and "()" is kept, e.g. "f(X)" becomes "f()".
                    if (c == '=' || c == '(' || c == ',')
                    {
                        line = line.Remove(VoidFuncCallWithParamsIndex, VoidFuncCallParenthesesWithSpace.Length);
                    }
                    else
                    {
                        line = line.Remove(VoidFuncCallWithParamsIndex + 1, VoidFuncCallParenthesesWithSpace.Length - 2); //remove the word void
                    }
                }
            }
        }

        // std::endl is replaced whole before the bare endl pass, so the prefix is not left in
        // front of the new "\n" literal.
        line = _g2940._g2985(line, "std::endl", "\"\\n\"", true, true);
        line = _g2940._g2985(line, "endl", "\"\\n\"", true, true);

        // Both spellings map to the same _g2478 text, which the next block searches for.
        line = _g2940._g2985(line, "nullptr", Copyright_LorriVik_g2436._g2478, true, true);
        line = _g2940._g2985(line, "__nullptr", Copyright_LorriVik_g2436._g2478, true, true);

        // Puts the other operand on the left of an equality with the null constant. With N the
        // constant at index 4 in "p(N == a)", the text from index 8 through the end of "a" is
        // removed, and "a == " is inserted at 4, giving "p(a == N)".
        if (line.Contains("=="))
        {
            int NullptrIndex = -1;
            while ((NullptrIndex = _g2940.Copyright_LorriVik_g2991(line, Copyright_LorriVik_g2436._g2478, NullptrIndex + 1, true)) > -1)
            {
                if (App.Copyright_LorriVik_g131) { return; }

                int PotentialEqualityOperatorIndex = NullptrIndex + Copyright_LorriVik_g2436._g2478.Length;
                if (PotentialEqualityOperatorIndex < line.Length && _g2940._g2968(line, PotentialEqualityOperatorIndex, "==", true, true))
                {
                    int EqualityOperatorIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, "==", PotentialEqualityOperatorIndex);

                    string IdentifierStr = _g3105._g3165(line, EqualityOperatorIndex + 1, _g3103.None).Trim();
                    // The identifier is searched for after the operator, so an identical name
                    // earlier in the line is not picked up.
                    int IdentifierIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, IdentifierStr, EqualityOperatorIndex + 1) + IdentifierStr.Length; //end of the identifier that follows the operator

                    // The remove happens before the insert because the removed span lies after
                    // NullptrIndex, so insertion cannot shift it. The constant is then followed by
                    // ")" rather than "==", so the next pass does not match it again.
                    line = line.Remove(PotentialEqualityOperatorIndex, IdentifierIndex - PotentialEqualityOperatorIndex);
                    line = line.Insert(NullptrIndex, IdentifierStr + " == ");
                }
            }
        }

        // Drops the four spacing variants of "(nothrow)" after the _g1045 token, then passes the
        // line to _g2940._g2992.
        if (line.IndexOf('(') > -1 && _g2940.Copyright_LorriVik_g2991(line, "nothrow", 0, true) > -1)
        {
            line = _g2940._g2985(line, _g1017._g1045 + " ( nothrow )", _g1017._g1045 + " ", true, true);
            line = _g2940._g2985(line, _g1017._g1045 + " (nothrow)", _g1017._g1045 + " ", true, true);

            line = _g2940._g2985(line, _g1017._g1045 + "( nothrow )", _g1017._g1045 + " ", true, true);
            line = _g2940._g2985(line, _g1017._g1045 + "(nothrow)", _g1017._g1045 + " ", true, true);
            _g2940._g2992(ref line);
        }

        // Removes the X type argument from template argument lists. "<X>" alone is removed
        // entirely, and "<int, X>" becomes "<int>". In "<X, int>" a real argument follows a
        // removed X, so HaveVoidButValue is set and the list is left unchanged.
        if (line.IndexOf('<') > -1)
        {
            int VoidKeywordIndex = -1;
            while ((VoidKeywordIndex = _g2940.Copyright_LorriVik_g2991(line, _g1017._g1072, VoidKeywordIndex + 1, true)) > -1)
            {
                if (App.Copyright_LorriVik_g131) { return; }

                if (_g222.Copyright_LorriVik_g241(line, VoidKeywordIndex, _g220.Angle)) //make sure we're looking at a type argument and not just a string containing that token
                {
                    int OpenBracketIndex = _g222._g229(line, VoidKeywordIndex, _g220.Angle);
                    if (OpenBracketIndex > -1)
                    {
                        int CloseBracketIndex = _g222._g252(line, OpenBracketIndex);
                        if (CloseBracketIndex > -1)
                        {
                            // When the list closes the line and the line contains the _g1024 or
                            // _g1060 token, the loop ends for the whole line, not just this match.
                            if (CloseBracketIndex == line.Length - 1 && (_g2940.Copyright_LorriVik_g2991(line, _g1017._g1024, 0, true) > -1 || _g2940.Copyright_LorriVik_g2991(line, _g1017._g1060, 0, true) > -1))
                            {
                                break;
                            }

                            string TemplateText = _g222._g228(line, OpenBracketIndex, CloseBracketIndex);

                            string NewTemplateText = "";
                            bool RemovedVoidTypeArg = false;
                            bool RemovedLast = false;
                            bool HaveVoidButValue = false;
                            string[] TypeArgs = _g2940.Copyright_LorriVik_g2986(TemplateText, ',', false);
                            for (int TypeArgIndex = 0; TypeArgIndex < TypeArgs.Length; TypeArgIndex++)
                            {
                                string trimmed = TypeArgs[TypeArgIndex].Trim();
                                if (trimmed == _g1017._g1072)
                                {
                                    RemovedVoidTypeArg = true;
                                    // RemovedLast is set only when X is the first argument. Any
                                    // later real argument then sets HaveVoidButValue, so the
                                    // whole-list removal happens only when every argument is X.
                                    if (TypeArgIndex == 0)
                                    {
                                        RemovedLast = true;
                                    }
                                    continue;
                                }

                                if (RemovedVoidTypeArg)
                                {
                                    HaveVoidButValue = true;
                                    break;
                                }

                                if (NewTemplateText.Length > 0)
                                {
                                    NewTemplateText += ", ";
                                }

                                NewTemplateText += trimmed;
                            }

                            // Skips to the next match without changing line; the search resumes
                            // one past this X.
                            if (HaveVoidButValue) { continue; }

                            if (RemovedLast)
                            {
                                line = line.Remove(OpenBracketIndex, 1 + CloseBracketIndex - OpenBracketIndex);
                            }
                            else
                            {
                                line = Copyright_LorriVik_g2916._g2918(line, OpenBracketIndex + 1, CloseBracketIndex - OpenBracketIndex - 1, NewTemplateText); //+1/-1 so that < and > aren't removed
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The second parameter is not read. Only the first "__declspec" in the line is handled, and
    /// only when '(' comes right after it.
    /// </summary>
    private static void _g500(ref string line, StringBuilder unusedOutput)
    {
        int declspec_index = _g2940.Copyright_LorriVik_g2991(line, "__declspec", 0, true);
        if (declspec_index > -1 && _g2940._g3005(line, declspec_index + "__declspec".Length) == '(')
        {
            int open_paren_index = line.IndexOf('(', declspec_index);
            int close_paren_index = _g222._g230(line, open_paren_index);
            if (close_paren_index > -1)
            {
                // The space is removed after the closing parenthesis, so declspec_index and
                // close_paren_index still point at the same text. Example: "__declspec(dllimport)
                // int f();" has its group at 0..20 and declspec_length 21.
                if (close_paren_index + 1 < line.Length && line[close_paren_index + 1] == ' ')
                {
                    line = line.Remove(close_paren_index + 1, 1); //punctuator spacing
                }

                bool removed_declspec = false;
                int declspec_length = 1 + close_paren_index - declspec_index;
                string modifier = _g2253._g2263(line, open_paren_index + 1);
                if (line.Substring(0, declspec_index).Trim() == "template class")
                {
                    line = Copyright_LorriVik_g191._g202(line);
                    if (modifier == "dllimport")
                    {
                        _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.NoNeedToImportTemplateClasses);
                        return;
                    }
                    if (modifier == "dllexport")
                    {
                        _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.NoNeedToExportTemplateClasses);
                        return;
                    }
                    return;
                }

                // This branch and the deprecated one are taken only when App._g95 is clear.
                if (modifier == "dllimport" && !App._g95)
                {
                    if (Copyright_LorriVik_g2916._g2923(line, ';'))
                    {
                        string dllimport_statement = line.Remove(declspec_index, declspec_length);
                        if (_g585._g630(dllimport_statement, "", false))
                        {
                            _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.EnterDllNameInLoadLibraryCall);

                            if (_g2940.Copyright_LorriVik_g2991(line, _g1017.Copyright_LorriVik_g406, 0, true) > -1)
                            {
                                line = _g2940.Copyright_LorriVik_g2961(line) + "[DllImport(<dll file name>)]" + dllimport_statement.TrimStart();
                            }
                            else
                            {
                                line = _g2940.Copyright_LorriVik_g2961(line) + "[DllImport(<dll file name>)]" + _g1017.Copyright_LorriVik_g406 + " " + dllimport_statement.TrimStart();
                            }

                            removed_declspec = true;
                        }
                    }
                }
                else if (modifier == "deprecated" && !App._g95)
                {
                    removed_declspec = true;

                    string deprecated_msg;
                    // Looks for a second '(' inside the group, as in deprecated("msg"). When one
                    // lies before the group's closing parenthesis, the message is read from it;
                    // otherwise the result is "[Obsolete()]".
                    int quote_open_index = line.IndexOf('(', open_paren_index + 1);
                    if (quote_open_index > -1 && quote_open_index < close_paren_index)
                    {
                        deprecated_msg = _g222._g228(line, quote_open_index);
                    }
                    else
                    {
                        deprecated_msg = "";
                    }


                    line = _g2940.Copyright_LorriVik_g2961(line) + "[Obsolete(" + deprecated_msg + ")]" + line.Remove(declspec_index, declspec_length);
                }
                else if (modifier == "property")
                {
                    // The property name is taken from the end of the line after trailing ';', ' ',
                    // '[' and ']' are trimmed. For "__declspec(property(get=GetX, put=SetX)) int
                    // X;" this yields the name used for the _g474 record.
                    string identifier = _g2253._g2260(line.TrimEnd(';', ' ', ']', '['), -1);
                    if (identifier.Length > 0)
                    {
                        int group_open_paren = line.IndexOf('(', open_paren_index + 1);
                        string contents = Copyright_LorriVik_g2916._g2917(_g222._g227(line, group_open_paren));

                        // Either accessor may be missing; its name is stored as "". When neither
                        // "get=" nor "put=" is present, removed_declspec stays false and the
                        // fallback below applies.
                        int get_index = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(contents, "get=");
                        int put_index = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(contents, "put=");
                        if (get_index > -1 || put_index > -1)
                        {
                            string getter;
                            if (get_index > -1)
                            {
                                getter = _g2253._g2263(contents.Substring(get_index + "get=".Length), 0);
                            }
                            else
                            {
                                getter = "";
                            }
                            string setter;
                            if (put_index > -1)
                            {
                                setter = _g2253._g2263(contents.Substring(put_index + "put=".Length), 0);
                            }
                            else
                            {
                                setter = "";
                            }
                            _g479.Add(new _g474(getter, setter, identifier));

                            removed_declspec = true;
                            // The line is replaced by the literal "ignore"; the accessor record in
                            // _g479 carries what was declared.
                            line = "ignore";
                        }
                    }
                }

                // Any modifier not handled above ends up here, as do dllimport or deprecated when
                // App._g95 is set and a dllimport statement that was not accepted. The unmodified
                // line is saved to _g168._g169 before the group is removed and a message is
                // recorded.
                if (!removed_declspec)
                {
                    _g168._g169 = line;
                    line = line.Remove(declspec_index, declspec_length);
                    _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.MostDeclSpecModifiersCannotBeConverted);
                }
            }
        }
    }
}
