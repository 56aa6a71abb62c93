/*
 * Parsing options; StripTemplateArguments is the only non-default choice.
 */
namespace CPlusToJavaConsole
{
    internal enum TypeParseOptions
    {
        None,
        StripTemplateArguments
    }
}
