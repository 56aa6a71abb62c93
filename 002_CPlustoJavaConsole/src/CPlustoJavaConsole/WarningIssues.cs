/// <summary>
/// Fills a caller-supplied dictionary with the warning-level issue definitions, keyed by
/// IssueProblem. Each entry pairs a message text with an IssueImportance and a boolean flag, and
/// the message texts end with a colon. The method only adds entries and never clears or checks the
/// dictionary first, so existing entries are kept. Dictionary.Add throws ArgumentException if a key
/// is already present, so a given dictionary can be initialized only once, and only when none of
/// these keys are already in it.
/// </summary>
internal static class WarningIssues
{
    public static void InitializeWarningIssueList(System.Collections.Generic.Dictionary<IssueProblem, IssueInfo> list)
    {
        list.Add(IssueProblem.MainMethodReturnsInteger, new IssueInfo("This 'main' method returns 'int', which is not allowed in Java:", IssueImportance.Task, false));
        list.Add(IssueProblem.InstantiationOfArrayOfGenericTypeParamConverted, new IssueInfo("Java does not allow direct instantiation of arrays of generic type parameters:", IssueImportance.Warning, true));
        list.Add(IssueProblem.ArithmeticOperationInvolvingNullableTypeInstances, new IssueInfo("Arithmetic operations involving nullable type instances are not converted to null-value logic:", IssueImportance.Task, false));
        list.Add(IssueProblem.BitwiseOperationInvolvingNullableTypeInstances, new IssueInfo("Bitwise operations involving nullable type instances are not converted to null-value logic:", IssueImportance.Task, false));
        list.Add(IssueProblem.UnsignedConversion, new IssueInfo("Unsigned integer types have no direct equivalent in Java:", IssueImportance.Warning, true));
        // The two right-shift entries cover both outcomes of the unsigned-operand check. In both
        // cases the user is asked to confirm the choice between ">>" and ">>>".
        list.Add(IssueProblem.RightShiftReplaced, new IssueInfo("The right shift operator was replaced by Java's logical right shift operator since the left operand was originally of an unsigned type, but you should confirm this replacement:", IssueImportance.Warning, false));
        list.Add(IssueProblem.RightShiftNotReplaced, new IssueInfo("The right shift operator was not replaced by Java's logical right shift operator since the left operand was not confirmed to be of an unsigned type, but you should review whether the logical right shift operator (>>>) is more appropriate:", IssueImportance.Warning, false));
        list.Add(IssueProblem.KeywordSoChangeName, new IssueInfo("... is a keyword in Java. Change the name:", IssueImportance.Task, false));
        list.Add(IssueProblem.NoPreprocessor, new IssueInfo("There is no preprocessor in Java:", IssueImportance.Task, false));
        list.Add(IssueProblem.FollowingPackageShouldBeSavedToSeparateFile, new IssueInfo("The following package should be saved to a separate file:", IssueImportance.Task, false));
    }
}
