/*
 * Adds a fixed set of conversion messages to a shared dictionary keyed by ConversionItemKind,
 * after first letting three other registrars add their own. Each entry pairs the text reported for
 * a construct found in C++ source with a TypeOfTask level (Task, Warning or Note) and a boolean
 * flag. Several texts are composed from App.ProductName and App.TargetLanguage at the moment of
 * registration rather than when the message is shown.
 */
using System.Collections.Generic;

internal static class CaseINode
{
    /// <summary>
    /// Dictionary.Add throws ArgumentException on a repeated key. Each kind may therefore be added
    /// only once across this method and the three delegated registrars, and calling RegisterItems
    /// twice on the same dictionary throws.
    /// </summary>
    public static void RegisterItems(Dictionary<ConversionItemKind, ConversionItem> items)
    {
        PreprocessorStatementData.RegisterItems(items);
        StandardIOData.RegisterItems(items);
        CallsiteVariable.RegisterItems(items);

        // App.ProductName is read now and baked into the stored text, so it must already hold its
        // final value before this method runs.
        items.Add(ConversionItemKind.TemplatedLambda, new ConversionItem("Templated lambdas are not converted by " + App.ProductName + ":", TypeOfTask.Task, true));
        // The only Warning registered here; every other entry in this method is a Task or a Note.
        items.Add(ConversionItemKind.CPlusTemplateSpecifierWasReplaced, new ConversionItem("The original C++ template specifier was replaced with a " + App.TargetLanguage + " generic specifier, which may not produce the same behavior:", TypeOfTask.Warning, true));

        items.Add(ConversionItemKind.MultipleInheritance, new ConversionItem("Multiple inheritance is not available in " + App.TargetLanguage + ":", TypeOfTask.Task, false));

        // These five std::format entries each cover one part of a format specification:
        // presentation type, sign option, alternate form, fill character and center alignment.
        items.Add(ConversionItemKind.NoEquivalentToStdFormatType, new ConversionItem("There is no equivalent in " + App.TargetLanguage + " to this std::format presentation type:", TypeOfTask.Task, false));

        items.Add(ConversionItemKind.NoEquivalentToStdFormatSignOption, new ConversionItem("There is no equivalent in " + App.TargetLanguage + " to the std::format sign option:", TypeOfTask.Task, false));

        items.Add(ConversionItemKind.NoEquivalentToStdFormatAlternateForm, new ConversionItem("There is no equivalent in " + App.TargetLanguage + " to std::format 'alternate form':", TypeOfTask.Task, false));

        items.Add(ConversionItemKind.NoEquivalentToStdFormatFillChar, new ConversionItem("There is no equivalent in " + App.TargetLanguage + " to the std::format fill character specified:", TypeOfTask.Task, false));

        items.Add(ConversionItemKind.NoEquivalentToStdFormatCenterAlignment, new ConversionItem("There is no equivalent in " + App.TargetLanguage + " to std::format center alignment:", TypeOfTask.Task, false));

        items.Add(ConversionItemKind.LambdaDefaultParameterValue, new ConversionItem("Java does not allow lambda parameter default values:", TypeOfTask.Task, true));

        // Both name-conflict kinds are Notes, as are OverloadedMethodsCreated and the two static
        // local variable kinds further down.
        items.Add(ConversionItemKind.FieldNameConflictsWithMethodName, new ConversionItem("Field name conflicts with a method name of the current type:", TypeOfTask.Note, false));

        items.Add(ConversionItemKind.MethodNameConflictsWithOtherMethodName, new ConversionItem("Method name conflicts with another method's changed name:", TypeOfTask.Note, false));

        items.Add(ConversionItemKind.Annotation, new ConversionItem("Java annotations will not correspond to C++ attributes:", TypeOfTask.Task, true));

        items.Add(ConversionItemKind.DefineConstantDefinedInDifferentWays, new ConversionItem("The following #define constant was defined in different ways:", TypeOfTask.Task, false));

        // A C++ comparison predicate returns true when its first argument orders before its
        // second. A Java Comparator instead returns a negative, zero or positive int, so the
        // predicate cannot be passed through unchanged.
        items.Add(ConversionItemKind.NoEquivalentToCompareParameterOfStandardSort, new ConversionItem("The 'Compare' parameter of std::sort produces a boolean value, while the Java Comparator parameter produces a tri-state result:", TypeOfTask.Task, true));

        items.Add(ConversionItemKind.ContractAttributesNotConverted, new ConversionItem("The contract attributes 'expects' and 'ensures' are not converted by " + App.ProductName + ":", TypeOfTask.Task, true));

        items.Add(ConversionItemKind.OverloadedMethodsCreated, new ConversionItem("Java does not allow default values for parameters. Overloaded methods are inserted above:", TypeOfTask.Note, true));

        items.Add(ConversionItemKind.DecompositionDeclaration, new ConversionItem("Decomposition declarations are not available in Java:", TypeOfTask.Task, false));

        items.Add(ConversionItemKind.NoEquivalentToDesignatedInitializers, new ConversionItem("Java has no equivalent to C++20 designated initializers:", TypeOfTask.Task, false));

        items.Add(ConversionItemKind.CallsToPostIncrementAndPostIncrementInControlStatements, new ConversionItem("Calls to post-increment and post-decrement operators in control statements must be converted manually.", TypeOfTask.Task, false));

        items.Add(ConversionItemKind.ComparisonInvolvingNullableTypeInstances, new ConversionItem("Comparisons involving nullable type instances are not converted to null-value logic:", TypeOfTask.Task, false));

        // In Java, volatile governs visibility and ordering of a field between threads. C++
        // volatile concerns how the compiler treats accesses to an object, so a direct mapping
        // changes meaning.
        items.Add(ConversionItemKind.NoEquivalentToVolatileVariables, new ConversionItem("'volatile' has a different meaning in Java:", TypeOfTask.Task, true));

        // Java has no static local variables, which is why the two kinds that follow describe a
        // declaration placed ahead of its method.
        items.Add(ConversionItemKind.StaticLocalVariableMoved, new ConversionItem("This static local variable declaration (not allowed in Java) has been moved just prior to the method:", TypeOfTask.Note, false));

        items.Add(ConversionItemKind.StaticLocalVariable, new ConversionItem("This was formerly a static local variable declaration (not allowed in Java):", TypeOfTask.Note, false));

        items.Add(ConversionItemKind.EnterDllNameInLoadLibraryCall, new ConversionItem("Enter the dll name in the loadLibrary call for the dll containing this method:", TypeOfTask.Task, true));

        items.Add(ConversionItemKind.NoEquivalentToNamespaceAliases, new ConversionItem("There is no Java equivalent to C++ namespace aliases:", TypeOfTask.Task, false));

        items.Add(ConversionItemKind.NoGotosOrLabels, new ConversionItem("There are no gotos or labels in Java:", TypeOfTask.Task, false));

        // Java gives no way to query the byte size of a type or object, so sizeof expressions can
        // only be reported.
        items.Add(ConversionItemKind.NoEquivalentToSizeOf, new ConversionItem("There is no Java equivalent to 'sizeof':", TypeOfTask.Task, false));

        items.Add(ConversionItemKind.OperatorCannotBeConverted, new ConversionItem("The following operator cannot be converted to Java:", TypeOfTask.Task, false));
    }
}
