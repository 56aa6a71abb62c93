/*
 * Converts C++ enum declarations into Java enums in three steps that share this object's fields.
 * ConvertEnumHeader rewrites the declaration line, records the enum name and any underlying type
 * after the colon, and pushes an enum level onto the file's level stack. ConvertEnumLines is then
 * called for each body line. It emits the constants and carries the last numeric value forward in
 * assignedValue, so that later constants can continue from it. FinishEnum passes the collected
 * state to the footer writer and clears it, so the calls must run in that order for each enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CPlustoJavaConsole
{
    internal sealed partial class CPlusPlus_To_Java_Class
    {
        /// <summary>
        /// The fields are strings and a bool, so the shallow clone carries its own copy of the
        /// in-progress enum state.
        /// </summary>
        public CPlusPlus_To_Java_Class Copy => (CPlusPlus_To_Java_Class)MemberwiseClone();
        
        /// <summary>
        /// Enum name set by ConvertEnumHeader. It keeps the C++ spelling even when the line itself
        /// gets a Java keyword replacement.
        /// </summary>
        private string className = "";
        /// <summary>
        /// Text after the last single colon of the header, for example "int" from "enum Color :
        /// int". It is empty when there is none.
        /// </summary>
        private string classParentsText = "";
        /// <summary>
        /// Set once any constant has received a value in parentheses, whether explicit or implied.
        /// It stays set for the rest of the enum because only the header and footer reset it.
        /// </summary>
        private bool hasAssignedValue = false;
        /// <summary>
        /// Value text last written for a constant. A later constant without its own value derives
        /// its argument from this.
        /// </summary>
        private string assignedValue = "";

        public void FinishEnum(string line, StringBuilder builder)
        {
            // The footer must be appended before the fields below are cleared, because it reads
            // them.
            ConversionHelper.AppendEnumFooter(builder, line, className, classParentsText, hasAssignedValue, false);

            className = "";
            hasAssignedValue = false;
            assignedValue = "";
            classParentsText = "";
        }

        /// <summary>
        /// Rewrites the enum declaration line in place. It may set message to the origin type in
        /// debug mode.
        /// </summary>
        public void ConvertEnumHeader(ref string line, FileLines fileLines, Stack<string> currentLineEnumerator, ref string message)
        {
            // Value tracking restarts for each enum. className and classParentsText are
            // overwritten below, or only by FinishEnum when the header has no colon.
            hasAssignedValue = false;
            assignedValue = "";

            if (StringHelper.StartsWithSubstring(line, "export "))
            {
                line = StringHelper.ReplaceFirstOccurrence(line, "export ", "", false);
            }

            // A top-level enum always gets the public modifier. A nested one takes the current
            // access modifier, or public or private depending on the section.
            if (ConversionContext.Instance.Level == ClassLevel.None)
            {
                if (!ConversionHelper.IsWhiteSpace(line))
                {
                    line = StringHelper.LeadingWhitespace(line) + Library.Public + " " + line.Trim();
                }
            }
            else
            {
                GlobalDeclarations.AddModifierIfNoneExists(ref line, fileLines.CurrentAccessModifier, ConversionContext.Instance.IsPublicSection, false);
            }

            // Both scoped forms, "enum struct" and "enum class", collapse to a plain enum.
            line = StringHelper.ReplaceAllOccurrences(line, Library.Enum + " " + Library.Struct, Library.Enum, false);
            line = StringHelper.ReplaceAllOccurrences(line, Library.Enum + " " + Library.Class, Library.Enum, false);

            if (line.IndexOf(':') > -1)
            {
                int idx = line.LastIndexOf(':');

                // A colon preceded by another colon is part of a "::" scope operator, not the
                // underlying-type separator. For "public enum Color : unsigned char",
                // classParentsText becomes "unsigned char" and the line becomes "public enum
                // Color".
                if (line[idx - 1] != ':') // ignore colon operator
                {
                    classParentsText = line.Substring(idx + 1).Trim();

                    line = line.Substring(0, idx).TrimEnd();
                }
            }

            className = Conversion.GetTypeName(line);

            // An unnamed enum gets a unique generated name and an error report. That name is then
            // inserted after the enum keyword so the Java line declares it.
            if (className.Length == 0)
            {
                className = "AnonymousEnum";
                NameManager.Instance.MakeUniqueClassName(ref className);

                ErrorReport.AddError(Report.EnumsMustBeNamed);
                
                // Assign a name to the enum type
                line = StringHelper.ReplaceAllOccurrences(line, Library.Enum, Library.Enum + " " + className, false);
            }

            // Pushing the enum level tells later line handling that it is inside an enum block.
            fileLines.ClassLevelStack.Push(new LevelInfo(ClassLevel.EnumBlock, className));

            if (Options.Current.DebugMode && currentLineEnumerator.Count > 0)
            {
                message = "Type originates from: " + currentLineEnumerator.Peek();
            }

            // Only the line is renamed; className keeps the original identifier.
            if (JavaKeywords.Check(className, out string replacement))
            {
                line = StringHelper.ReplaceFirstOccurrence(line, className, replacement, false);
            }
        }

        /// <summary>
        /// Blank lines and lines that are only "{" or "};" are left alone with lineFinished false,
        /// so the caller handles them. Every other line is rewritten into builder as Java
        /// constants.
        /// </summary>
        public void ConvertEnumLines(string line, FileLines fileLines, List<string> nextLines, int i, StringBuilder builder, 
            string comment, ref string holdAfterComment, out bool lineFinished)
        {
            lineFinished = false;

            if (line.Trim().Length > 0 && line.Trim() != "{" && line.Trim() != "};")
            {
                string indent = StringHelper.LeadingWhitespace(line);

                // Check whether any enum value in this block is assigned a value
                bool valuesAssigned = line.IndexOf('=') > -1;

                // A line with commas but no '=' looks ahead to the closing brace for any '='. If a
                // later constant has a value, earlier ones also need explicit arguments. A
                // single-constant line without '=' does not look ahead.
                if (!valuesAssigned && StringUtility.LineContainsChar(line, ','))
                {
                    for (int j = i + 1; j < nextLines.Count; j++)
                    {
                        if (nextLines[j].TrimStart().IndexOf('}') > -1)
                        {
                            break;
                        }

                        if (nextLines[j].IndexOf('=') > -1)
                        {
                            valuesAssigned = true;
                            break;
                        }
                    }
                }

                // A trailing comment is reported as not converted, but it is still written above
                // each constant below.
                if (comment.Length > 0)
                {
                    ErrorReport.AddError(Report.LineNotConverted);
                    ErrorReport.Report(builder);
                }

                int nextLineIndex = LineHelper.GetNextIndexOfNonRemovedLine(nextLines, i + 1, true);

                bool isLastEnum;

                // When the next line still in use starts with '}', this line holds the final
                // constants and gets a ';' after them.
                if (StringHelper.StartsWithSubstring(nextLines[nextLineIndex], '}'))
                {
                    isLastEnum = true;
                }
                else
                {
                    isLastEnum = false;
                }
                
                // Empty pieces from a trailing comma are skipped below, but the comma is still
                // written after the previous piece. So "A, B," produces "A," and "B,".
                string[] moreParts = StringHelper.Split(line, ',', false);

                for (int j = 0; j < moreParts.Length; j++)
                {
                    string part = moreParts[j].Trim();

                    if (part.Length == 0)
                    {
                        continue;
                    }

                    if (StringUtility.StartsWithChar(part, '['))
                    {
                        GlobalDeclarations.ConvertListInitializerToCreation(ref part, out string initOnly);
                    }

                    int idx = part.IndexOf('=');

                    // Double spaces are removed and #define macros are substituted in the value.
                    // The index is recomputed each time part changes.
                    if (idx > -1)
                    {
                        SpaceHelper.RemoveAllDoubleSpaces(ref part);
                        idx = part.IndexOf('=');
                        
                        string assignment = part.Substring(idx + 1);
                        string origAssignment = assignment;
                        
                        DefineHeaderHelpers.ReplaceDefinitions(ref assignment, false, fileLines.ClassInfoForDefines, className);

                        if (assignment != origAssignment)
                        {
                            part = part.Substring(0, idx).TrimEnd() + " = " + assignment.TrimStart();
                        }
                        
                        idx = part.IndexOf('=');
                    }

                    // Add each enum value
                    if (comment.Length > 0)
                    {
                        builder.Append("\r\n" + indent + CPlusPlusKeywords.CommentLine + comment);
                    }

                    // Three cases decide the constructor argument. An explicit value is used as
                    // written: "B = 3" becomes "B(3)". If the first constant has no value but a
                    // later one does, it gets 0: "A, B = 3" gives "A(0)". After that, a constant
                    // without a value gets NumberHelper.GetNumberValue of the previous value. If
                    // no value appears anywhere, constants stay bare.
                    if (idx > -1)
                    {
                        assignedValue = part.Substring(idx + 1).TrimStart();

                        part = part.Substring(0, idx).TrimEnd() + "(" + assignedValue + ")"; // in Java enums start at 0, so use the actual C++ assigned value
                        hasAssignedValue = true;
                    }
                    else if (valuesAssigned && !hasAssignedValue)
                    {
                        assignedValue = "0";

                        part = part + "(0)"; // in Java enums start at 0, so no need to assign 0, but if the next enum has an assigned value, then we need this to define a constant for the Java enum
                        hasAssignedValue = true;
                    }
                    else if (assignedValue.Length > 0)
                    {
                        string tempNextValue = NumberHelper.GetNumberValue(assignedValue);

                        part = part + "(" + tempNextValue + ")";
                        assignedValue = tempNextValue;
                    }

                    string word = WordHelper.WordAt(part, 0);
                    string replacementWord;

                    // A constant whose first word is a Java reserved word is renamed.
                    if (JavaKeywords.IsReservedWord(word, out replacementWord))
                    {
                        part = StringHelper.ReplaceFirstOccurrence(part, word, replacementWord, false);
                    }

                    if (JavaKeywords.CaseConversion != CaseConversion.None)
                    {
                        int position = -1;
                        NameManager.Instance.ConvertIdentifierCase(ref part, "", null, ref position, false, false);
                        NameManager.Instance.ConvertEnumValueCase(ref part, className);
                    }

                    // Commas go back between this line's constants, but not after its last
                    // non-empty piece.
                    if (j < moreParts.Length - 1)
                    {
                        builder.Append("\r\n" + indent + part + ",");
                    }
                    else
                    {
                        builder.Append("\r\n" + indent + part);
                    }
                }

                if (isLastEnum)
                {
                    builder.Append(';');
                }
                
                // A held end-of-line comment is written once after the constants and then cleared,
                // so it is not repeated.
                if (holdAfterComment.Length > 0)
                {
                    builder.Append(" " + CPlusPlusKeywords.CommentLine + holdAfterComment);
                    holdAfterComment = "";
                }

                lineFinished = true;
            }
        }
    }
}
