internal static class FunctionalInterfaceGenerator
{
    /// <summary>
    /// Records the parameter count of an action-style interface once; repeated counts are ignored,
    /// and first-seen order is kept for output.
    /// </summary>
    public static void FoundUsage(int parameterCount)
    {
        if (!actionParameterCounts.Contains(parameterCount))
            actionParameterCounts.Add(parameterCount);
    }

    /// <summary>
    /// Records the template argument count of a value-returning interface. The last template
    /// argument is the result type, so a count of 3 means two inputs.
    /// </summary>
    public static void FoundFuncUsage(int templateParameterCount)
    {
        if (!funcParameterCounts.Contains(templateParameterCount))
            funcParameterCounts.Add(templateParameterCount);
    }

    /// <summary>
    /// The counts live in static lists, so they carry over into the next conversion unless this is
    /// called.
    /// </summary>
    public static void Clear()
    {
        actionParameterCounts.Clear();
        funcParameterCounts.Clear();
    }

    public static string GetFunctionalInterfaceName(int parameterCount)
    {
        return $@"Action{parameterCount}Param";
    }

    public static string GetFuncFunctionalInterfaceName(int templateParameterCount)
    {
        // The suffix counts inputs rather than template arguments: 3 gives "Func2Param", and 0
        // gives plain "Func".
        return (templateParameterCount > 0) ? ($@"Func{templateParameterCount - 1}Param") : @"Func";
    }

    public static System.Collections.Generic.IReadOnlyList<string> FunctionalInterfaceDeclarations
    {
        get
        {
            // The package line, when present, starts every declaration, so each string can stand
            // as its own Java source file.
            string prefix = App.HelperClassPackageName.Length > 0 ? $@"package {App.HelperClassPackageName};{"\r\n"}" : "";
            var declarations = new System.Collections.Generic.List<string>();

            // All action interfaces come first, in recording order, followed by all func
            // interfaces.
            foreach (int parameterCount in actionParameterCounts)
            {
                string funcChoice = prefix;

                if (Options.Instance.AddJavaFunctionalInterfaceAnnotations)
                    funcChoice += $@"{"\r\n"}@FunctionalInterface";

                funcChoice += $@"{"\r\n"}public interface {GetFunctionalInterfaceName(parameterCount)}";

                // A count of 1 uses the single name T; larger counts use T1..Tn. So 1 gives
                // "Action1Param<T>" with "invoke(T t)", and 0 gives no type parameter list and
                // "invoke()".
                if (parameterCount > 0)
                {
                    funcChoice += "<";

                    if (parameterCount == 1)
                    {
                        funcChoice += "T";
                    }
                    else
                    {
                        for (int i = 1; i <= parameterCount; i++)
                        {
                            if (i > 1)
                                funcChoice += ", ";

                            funcChoice += $@"T{i}";
                        }
                    }

                    funcChoice += ">";
                }

                funcChoice += $@"{"\r\n"}{{";
                funcChoice += $@"{"\r\n"}	void invoke(";

                if (parameterCount == 1)
                {
                    funcChoice += "T t";
                }
                else
                {
                    for (int i = 1; i <= parameterCount; i++)
                    {
                        if (i > 1)
                            funcChoice += ", ";

                        funcChoice += $@"T{i} t{i}";
                    }
                }

                funcChoice += @");";
                funcChoice += $@"{"\r\n"}}}";

                declarations.Add(funcChoice);
            }

            // For a count of n, the first n-1 type parameters are inputs and the last is TResult.
            // A count of 1 gives "<TResult>" with "invoke()", and 3 gives "<T1, T2, TResult>" with
            // "invoke(T1 t1, T2 t2)".
            foreach (int templateParameterCount in funcParameterCounts)
            {
                string funcChoice = prefix;

                if (Options.Instance.AddJavaFunctionalInterfaceAnnotations)
                    funcChoice += $@"{"\r\n"}@FunctionalInterface";

                funcChoice += $@"{"\r\n"}public interface {GetFuncFunctionalInterfaceName(templateParameterCount)}<";

                if (templateParameterCount == 1)
                {
                    funcChoice += "TResult";
                }
                else if (templateParameterCount == 2)
                {
                    funcChoice += "T, TResult";
                }
                else
                {
                    for (int i = 1; i <= templateParameterCount; i++)
                    {
                        if (i > 1)
                            funcChoice += ", ";

                        if (i < templateParameterCount)
                        {
                            funcChoice += $@"T{i}";
                        }
                        else
                        {
                            funcChoice += "TResult";
                        }
                    }
                }

                funcChoice += ">";

                funcChoice += $@"{"\r\n"}{{";
                funcChoice += $@"{"\r\n"}	TResult invoke(";

                // No parameters are written for a count of 1, because the only type argument is
                // the result.
                if (templateParameterCount == 2)
                {
                    funcChoice += "T t";
                }
                else if (templateParameterCount > 2)
                {
                    for (int i = 1; i < templateParameterCount; i++)
                    {
                        if (i > 1)
                            funcChoice += ", ";

                        funcChoice += $@"T{i} t{i}";
                    }
                }

                funcChoice += @");";
                funcChoice += $@"{"\r\n"}}}";

                declarations.Add(funcChoice);
            }

            return declarations;
        }
    }

    /// <summary>
    /// These lists hold distinct counts in first-seen order, filled by FoundUsage and
    /// FoundFuncUsage and read by FunctionalInterfaceDeclarations.
    /// </summary>
    private static readonly System.Collections.Generic.List<int> actionParameterCounts = new System.Collections.Generic.List<int>();
    private static readonly System.Collections.Generic.List<int> funcParameterCounts = new System.Collections.Generic.List<int>();
}
