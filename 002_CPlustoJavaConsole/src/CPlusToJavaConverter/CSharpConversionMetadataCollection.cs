/*
 * Logs conversion problems through Messages and remembers the latest one in a static field.
 * AddProblemHeader looks that problem up in Message_Dictionary and adds its text to a list once.
 */
using System.Collections.Generic;
using JavaCPlusConsole;
using ConversionMessages = JavaCPlusConsole.Messages;

internal static class CSharpConversionMetadataCollection
{
    /// <summary>
    /// Shared by all callers. AddProblemHeader acts on whichever LogError ran last.
    /// </summary>
    private static ConversionProblem lastProblem;

    public static void LogError(ConversionProblem problem)
    {
        lastProblem = problem;
        ConversionMessages.Add_MESSAGE(problem);
    }

    public static void LogError(ConversionProblem problem, string name)
    {
        lastProblem = problem;
        ConversionMessages.Add_MESSAGE(problem, name);
    }

    public static void AddProblemHeader(List<string> problems)
    {
        // An unknown problem leaves the list unchanged.
        if (!ConversionMessages.Message_Dictionary.TryGetValue(lastProblem, out Message_Component component))
        {
            return;
        }
        if (problems.Count == 0 || !problems.Contains(component.text))
        {
            problems.Add(component.text);
        }
    }
}
