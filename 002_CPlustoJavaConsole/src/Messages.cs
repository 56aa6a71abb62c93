/*
 * Collects the notes, warnings and tasks raised while lines are converted, and turns them into
 * comment lines. The static constructor fills message_dictionary from Message_Definitions. The
 * Add_MESSAGE overloads then look up or build a text and bump a per-severity counter. Each text is
 * either queued in message_texts for later output by Append_Messages, Add_Messages_to_list or
 * Insert_Messages_into_list, or written at once to a StringBuilder, list or string. Queued texts
 * and the original-line flag last until ClearMessages, while the counters last until ClearTasks,
 * so the two must be reset separately. Each method that adds or emits message text does nothing
 * once Conversion_Errors.got_error_converting is set.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace JavaCPlusConsole
{
    public static partial class Messages
    {
        #region Fields

        #region Tasks

        /// <summary>
        /// Prefix of the comment line that echoes the source line; is_message_comment also checks
        /// for it, so such echo lines count as message comments.
        /// </summary>
        private const string ORIGINAL_LINE_TASK_marker = "ORIGINAL LINE: ";

        /// <summary>
        /// Incremented only by increment_counts, read by get_tasks and zeroed by ClearTasks;
        /// ClearMessages leaves them untouched.
        /// </summary>
        private static int Note_Count, Warning_Count, Task_Count;

        #endregion Tasks

        #region misc

        /// <summary>
        /// Exposes the definitions as read-only, so callers can look entries up but cannot add or
        /// replace them.
        /// </summary>
        public static IReadOnlyDictionary<MESSAGE, Message_Component> Message_Dictionary
        {
            get { return message_dictionary; }
        }

        private static readonly Dictionary<MESSAGE, Message_Component> message_dictionary
            = new Dictionary<MESSAGE, Message_Component>();

        /// <summary>
        /// Keeps Add_ORIGINAL_LINE from queuing the source line more than once between
        /// ClearMessages calls, even when several queued messages ask for it.
        /// </summary>
        private static bool original_line_added = false;

        /// <summary>
        /// Queued texts in the order they were added, stored without the comment marker, which each
        /// emitting method prepends when writing.
        /// </summary>
        private static readonly List<string> message_texts = new List<string>();

        /// <summary>
        /// Records which MESSAGE values were queued through Add_MESSAGE(MESSAGE, string), for
        /// message_enums_Contains_MESSAGE and remove_MESSAGE.
        /// </summary>
        private static readonly HashSet<MESSAGE> message_enums = new HashSet<MESSAGE>();

        #endregion misc

        #endregion Fields

        /// <summary>
        /// Runs once before the first member is used, so message_dictionary is filled before any
        /// lookup.
        /// </summary>
        static Messages()
        {
            Log.write("+ Messages constructor");
            Message_Definitions.Populate_Messages_Dictionary(message_dictionary);
            Log.write("- Messages constructor");
        }

        #region Dictionary-related methods

        /// <summary>
        /// Dictionary.Add throws ArgumentException if InvalidSyntax is already a key, so this can
        /// fill a given dictionary only once.
        /// </summary>
        internal static void Populate_Messages_Dictionary
                (Dictionary<MESSAGE, Message_Component> dicMessages)
        {

            dicMessages.Add(MESSAGE.InvalidSyntax, new Message_Component
                ("The following line uses invalid syntax:", SEVERITY.Task, false));
        }

        #endregion Dictionary-related methods

        #region "Helper" methods

        public static void get_tasks(out int note, out int warning, out int task)
        {
            note = Note_Count;
            warning = Warning_Count;
            task = Task_Count;
        }

        /// <summary>
        /// The line is tested as given, with no trimming, whereas is_consecutive_similar_task trims
        /// leading whitespace before its test.
        /// </summary>
        internal static bool is_message_comment
                (string line)
        {
            return String_Helper.starts_with(line, Language_Syntax.COMMENT_MARKER + " " + ORIGINAL_LINE_TASK_marker)
                    || String_Helper.starts_with(line, Language_Syntax.COMMENT_MARKER + " " + Options.NOTE_MARKER)
                    || String_Helper.starts_with(line, Language_Syntax.COMMENT_MARKER + " " + Options.WARNING_MARKER)
                    || String_Helper.starts_with(line, Language_Syntax.COMMENT_MARKER + " " + Options.TASK_MARKER);
        }

        /// <summary>
        /// Returns true only when a line follows index i, that next line fails the
        /// Character_Helper.same test against the comment marker at position 0, and the trimmed
        /// line starts with the marker, a space and the note, warning or task prefix; the
        /// original-line prefix is not one of these.
        /// </summary>
        internal static bool is_consecutive_similar_task
                (string line, List<string> lines, int i)
        {
            if (i + 1 < lines.Count
                 && !Character_Helper.same(lines[i + 1], 0, Language_Syntax.COMMENT_MARKER, true, true))
            {
                String temp_trimmed_line = line.TrimStart();

                if (String_Helper.starts_with(temp_trimmed_line, Language_Syntax.COMMENT_MARKER))
                {
                    if (String_Helper.starts_with(temp_trimmed_line, Language_Syntax.COMMENT_MARKER + " " + Options.NOTE_MARKER)
                     || String_Helper.starts_with(temp_trimmed_line, Language_Syntax.COMMENT_MARKER + " " + Options.WARNING_MARKER)
                     || String_Helper.starts_with(temp_trimmed_line, Language_Syntax.COMMENT_MARKER + " " + Options.TASK_MARKER))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Resets only the counters; queued texts stay in place.
        /// </summary>
        public static void ClearTasks()
        {
            Note_Count = 0;
            Warning_Count = 0;
            Task_Count = 0;
        }

        /// <summary>
        /// Clearing original_line_added lets the next Add_ORIGINAL_LINE queue the source line
        /// again.
        /// </summary>
        public static void ClearMessages()
        {
            original_line_added = false;
            message_texts.Clear();
            message_enums.Clear();
        }

        /// <summary>
        /// A newline is written only when destination already holds text, so an empty builder gets
        /// no leading blank line. The queue is not cleared, so a second call writes the same texts
        /// again.
        /// </summary>
        public static void Append_Messages(StringBuilder destination)
        {
            if (Conversion_Errors.got_error_converting)
                return;

            for (int i = 0; i < message_texts.Count; i++)
            {
                if (destination.Length > 0) destination.Append(Environment.NewLine);
                destination.Append(Language_Syntax.COMMENT_MARKER + " " + message_texts[i]);
            }
        }

        /// <summary>
        /// Same as Append_Messages, but each line starts with "# " instead of the comment marker.
        /// </summary>
        internal static void Append_Messages_C_Sharp(StringBuilder destination)
        {
            if (Conversion_Errors.got_error_converting)
                return;

            for (int i = 0; i < message_texts.Count; i++)
            {
                if (destination.Length > 0) destination.Append(Environment.NewLine);
                destination.Append("# " + message_texts[i]);
            }
        }

        /// <summary>
        /// The indent goes before the comment marker on every emitted line.
        /// </summary>
        internal static void Append_Messages
                (StringBuilder destination, string indent)
        {
            if (Conversion_Errors.got_error_converting)
                return;

            for (int i = 0; i < message_texts.Count; i++)
            {
                if (destination.Length > 0) destination.Append(Environment.NewLine);
                destination.Append(indent + Language_Syntax.COMMENT_MARKER + " " + message_texts[i]);
            }
        }

        internal static void Add_Messages_to_list(List<string> destination)
        {
            if (Conversion_Errors.got_error_converting)
                return;

            for (int i = 0; i < message_texts.Count; i++)
            {
                destination.Add(Language_Syntax.COMMENT_MARKER + " " + message_texts[i]);
            }
        }

        /// <summary>
        /// The index advances after each insert, which keeps the messages in queue order. For
        /// example, queue [A, B] at line_number 3 puts A at 3 and B at 4, and reports 2. On error
        /// the count is 0. List.Insert throws if line_number exceeds destination.Count.
        /// </summary>
        internal static void Insert_Messages_into_list
                (List<string> destination, int line_number, out int num_messages_inserted)
        {
            if (Conversion_Errors.got_error_converting)
            {
                num_messages_inserted = default;
                return;
            }

            num_messages_inserted = 0;
            for (int i = 0; i < message_texts.Count; i++)
            {
                num_messages_inserted++;
                destination.Insert(line_number, Language_Syntax.COMMENT_MARKER + " " + message_texts[i]);
                line_number++;
            }
        }

        internal static void Insert_Messages_into_list(List<string> destination, int line_number)
        {
            if (Conversion_Errors.got_error_converting)
                return;

            for (int i = 0; i < message_texts.Count; i++)
            {
                destination.Insert(line_number, Language_Syntax.COMMENT_MARKER + " " + message_texts[i]);
                line_number++;
            }
        }

        /// <summary>
        /// A message is available only if it is defined and User_Settings.get_bool, given its
        /// get_id key and true, returns true.
        /// </summary>
        public static bool has_MESSAGE(MESSAGE message)
        {
            return message_dictionary.ContainsKey(message)
                    && User_Settings.get_bool(get_id(message), true);
        }

        /// <summary>
        /// Builds the settings key from the enum name, cut at the first underscore when that
        /// underscore is past position 0. For example, InvalidSyntax gives
        /// "invalidsyntax_display_message". All values sharing a prefix before "_" share one
        /// setting.
        /// </summary>
        public static string get_id(MESSAGE message)
        {
            string id = message.ToString();
            int underscore = id.IndexOf('_');
            if (underscore > 0)
                id = id.Substring(0, underscore);
            id = id.ToLower() + "_display_message";
            return id;
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for an undefined MESSAGE. Only a
        /// queued text equal to the stored definition matches, so a text changed by parameter
        /// substitution is not removed here.
        /// </summary>
        internal static void remove_MESSAGE(MESSAGE MESSAGE_to_remove)
        {
            if (message_enums.Contains(MESSAGE_to_remove))
                message_enums.Remove(MESSAGE_to_remove);

            string text_to_remove = message_dictionary[MESSAGE_to_remove].text;

            if (message_texts.Contains(text_to_remove))
                message_texts.Remove(text_to_remove);
        }


        internal static bool message_enums_Contains_MESSAGE(MESSAGE message)
        {
            return message_enums.Contains(message);
        }

        public static void Add_MESSAGE(MESSAGE MESSAGE_param)
        {
            Add_MESSAGE(MESSAGE_param, "");
        }

        /// <summary>
        /// The checks run in this order: the error flag, the availability test, the counter
        /// increment, the placeholder rules, queuing, and then the optional original line.
        /// </summary>
        internal static void Add_MESSAGE(MESSAGE MESSAGE_param, string parameter)
        {
            if (Conversion_Errors.got_error_converting)
                return;

            if (!has_MESSAGE(MESSAGE_param))
                return;

            // The counter rises here, before the placeholder checks, so it counts the message even
            // when those checks return without queuing text.
            increment_counts(message_dictionary[MESSAGE_param].severity);

            string text = message_dictionary[MESSAGE_param].text;

            // Replace any placeholder's with the param:
            if (parameter.Length == 0 && text.Contains("..."))
                return;
            // The rule is that a text containing "..." needs a non-empty parameter and a text
            // without it needs none. For example, "Cannot map ..." with "foo" becomes "Cannot map
            // foo".
            if (parameter.Length > 0 && !text.Contains("..."))
                return;

            if (parameter.Length > 0)
                text = text.Replace("...", parameter);

            // A duplicate text is queued only once, though its count and enum entry are still
            // recorded.
            if (!message_texts.Contains(text))
                message_texts.Add(text);

            message_enums.Add(MESSAGE_param);

            // Added after the message text, so the source line follows it in the queue.
            if (message_dictionary[MESSAGE_param].include_original_line)
                Add_ORIGINAL_LINE();
        }

        internal static void Add_MESSAGE(SEVERITY severity, string text)
        {
            Add_MESSAGE(severity, text, "");
        }

        /// <summary>
        /// Unlike the MESSAGE overload, this one skips the dictionary, the user setting,
        /// message_enums and the original line, and it prefixes the text with the severity marker.
        /// </summary>
        internal static void Add_MESSAGE(SEVERITY severity, string text, string parameter)
        {
            if (Conversion_Errors.got_error_converting)
                return;

            increment_counts(severity);

            text = get_message_archetype(text, severity);

            // Replace any placeholder's with the param:
            if (parameter.Length == 0 && text.Contains("..."))
                return;
            if (parameter.Length > 0 && !text.Contains("..."))
                return;

            if (parameter.Length > 0)
                text = text.Replace("...", parameter);

            if (!message_texts.Contains(text))
                message_texts.Add(text);
        }

        public static void Add_MESSAGE(StringBuilder destination, MESSAGE MESSAGE_param)
        {
            Add_MESSAGE(destination, MESSAGE_param, "");
        }

        /// <summary>
        /// Writes straight to destination instead of queuing, using the dictionary text without a
        /// severity marker.
        /// </summary>
        public static void Add_MESSAGE(StringBuilder destination, MESSAGE MESSAGE_param,
                                       string parameter)
        {
            if (Conversion_Errors.got_error_converting)
                return;

            if (!has_MESSAGE(MESSAGE_param))
                return;

            increment_counts(message_dictionary[MESSAGE_param].severity);

            // The separator is written before the placeholder checks, so it remains in destination
            // even when they return early.
            if (destination.Length > 0)
                destination.Append(Environment.NewLine);

            string text = message_dictionary[MESSAGE_param].text;

            // Replace any placeholder's with the param:
            if (parameter.Length == 0 && text.Contains("..."))
                return;
            if (parameter.Length > 0 && !text.Contains("..."))
                return;

            if (parameter.Length > 0)
                text = text.Replace("...", parameter);

            destination.Append(Language_Syntax.COMMENT_MARKER + " " + text);

            // add_ORIGINAL_LINE ignores original_line_added, so each such message writes its own
            // copy of the source line.
            if (message_dictionary[MESSAGE_param].include_original_line)
                add_ORIGINAL_LINE(destination);
        }

        public static void Add_MESSAGE(StringBuilder destination, SEVERITY severity, string text)
        {
            if (Conversion_Errors.got_error_converting)
                return;

            increment_counts(severity);

            if (destination.Length > 0)
                destination.Append(Environment.NewLine);

            destination.Append(Language_Syntax.COMMENT_MARKER + " " + get_message_archetype(text, severity));
        }

        /// <summary>
        /// No placeholder substitution happens here: the dictionary text, including any "...", is
        /// added verbatim.
        /// </summary>
        internal static void Add_MESSAGE
                (List<string> destination, MESSAGE MESSAGE_param)
        {
            if (Conversion_Errors.got_error_converting)
                return;

            if (!has_MESSAGE(MESSAGE_param))
                return;

            increment_counts(message_dictionary[MESSAGE_param].severity);

            destination.Add(Language_Syntax.COMMENT_MARKER + " " + message_dictionary[MESSAGE_param].text);

            if (message_dictionary[MESSAGE_param].include_original_line)
            {
                // The local copy is passed by ref, so remove_optional_non_breaking_spaces
                // reassigns only the local and leaves C_Sharp.ORIGINAL_LINE unchanged.
                string original_line = C_Sharp.ORIGINAL_LINE;
                CS_Common_Methods.remove_optional_non_breaking_spaces(ref original_line);
                destination.Add(Language_Syntax.COMMENT_MARKER + " " + ORIGINAL_LINE_TASK_marker + original_line.Trim());
            }
        }

        internal static void Add_MESSAGE
                (List<string> destination, SEVERITY severity, string text)
        {
            if (Conversion_Errors.got_error_converting)
                return;

            increment_counts(severity);

            destination.Add(Language_Syntax.COMMENT_MARKER + " " + get_message_archetype(text, severity));
        }

        /// <summary>
        /// Inserts at index without placeholder handling, and adds no original line even when the
        /// definition asks for one.
        /// </summary>
        internal static void Add_MESSAGE(List<string> destination, int index, MESSAGE MESSAGE_param)
        {
            if (Conversion_Errors.got_error_converting)
                return;

            if (!has_MESSAGE(MESSAGE_param))
                return;

            increment_counts(message_dictionary[MESSAGE_param].severity);

            destination.Insert(index, Language_Syntax.COMMENT_MARKER + " " + message_dictionary[MESSAGE_param].text);
        }

        internal static void Add_MESSAGE(List<string> destination, int index, SEVERITY severity,
                                         string text)
        {
            if (Conversion_Errors.got_error_converting)
                return;

            increment_counts(severity);

            destination.Insert(index, Language_Syntax.COMMENT_MARKER + " " + get_message_archetype(text, severity));
        }

        /// <summary>
        /// Concatenates with no separator, so the caller supplies any spacing or newline before the
        /// comment.
        /// </summary>
        internal static void Append_MESSAGE
                (ref string destination, MESSAGE MESSAGE_param)
        {
            if (Conversion_Errors.got_error_converting)
                return;

            if (!has_MESSAGE(MESSAGE_param))
                return;

            increment_counts(message_dictionary[MESSAGE_param].severity);

            destination += Language_Syntax.COMMENT_MARKER + " " + message_dictionary[MESSAGE_param].text;
        }

        internal static void Append_MESSAGE(ref string destination, SEVERITY severity, string text)
        {
            if (Conversion_Errors.got_error_converting)
                return;

            increment_counts(severity);

            destination += Language_Syntax.COMMENT_MARKER + " " + get_message_archetype(text, severity);
        }

        /// <summary>
        /// For example, Warning with "x" returns WARNING_MARKER + "x". Any other severity returns
        /// an empty string, which drops the text as well.
        /// </summary>
        private static string get_message_archetype(string text, SEVERITY severity)
        {
            switch (severity)
            {
                case SEVERITY.Note:
                    return Options.NOTE_MARKER + text;
                case SEVERITY.Warning:
                    return Options.WARNING_MARKER + text;
                case SEVERITY.Task:
                    return Options.TASK_MARKER + text;
            }
            return "";
        }

        /// <summary>
        /// Severities other than the three cases change no counter.
        /// </summary>
        private static void increment_counts(SEVERITY severity)
        {
            switch (severity)
            {
                case SEVERITY.Note:
                    Note_Count++;
                    break;
                case SEVERITY.Warning:
                    Warning_Count++;
                    break;
                case SEVERITY.Task:
                    Task_Count++;
                    break;
            }
        }

        /// <summary>
        /// The text is stored trimmed and prefixed with the original-line marker, without the
        /// comment marker, which is added when the queue is emitted.
        /// </summary>
        internal static void Add_ORIGINAL_LINE()
        {
            if (Conversion_Errors.got_error_converting)
                return;

            if (!original_line_added && C_Sharp.ORIGINAL_LINE != null)
            {
                original_line_added = true;
                string original_line = C_Sharp.ORIGINAL_LINE;
                CS_Common_Methods.remove_optional_non_breaking_spaces(ref original_line);
                message_texts.Add(ORIGINAL_LINE_TASK_marker + original_line.Trim());
            }
        }

        /// <summary>
        /// Unlike Add_ORIGINAL_LINE, this has no once-only flag and no null check of
        /// C_Sharp.ORIGINAL_LINE.
        /// </summary>
        internal static void add_ORIGINAL_LINE(StringBuilder destination)
        {
            if (Conversion_Errors.got_error_converting)
                return;

            if (destination.Length > 0) destination.Append(Environment.NewLine);
            string original_line = C_Sharp.ORIGINAL_LINE;
            CS_Common_Methods.remove_optional_non_breaking_spaces(ref original_line);
            destination.Append(Language_Syntax.COMMENT_MARKER + " " + ORIGINAL_LINE_TASK_marker + original_line.Trim());
        }

        /// <summary>
        /// Replaces generic argument lists written as "(Of ...)" with angle brackets, "&lt;...&gt;".
        /// </summary>
        private static string replace_Of_with_angle_brackets(string line)
        {
            // A line with no '(' cannot contain "(Of ", so it is returned unchanged without a
            // search.
            if (line.IndexOf('(') == -1)
            {
                return line;
            }

            int temp_from = -1;

            // Each search starts one past the previous match. A match without a closing paren is
            // left as it is, and the search moves on.
            while ((temp_from = Character_Helper.index_of(line, "(Of ", temp_from + 1, true)) > -1)
            {
                int closed_paren_index = Paren_Level_Finder.get_index_of_closed_paren_with
                                            (line, temp_from);
                if (closed_paren_index > -1)
                {
                    // The closing paren is replaced first, while its index still refers to the
                    // unchanged line. For "List(Of T)", temp_from is 4 and the paren at 9 becomes
                    // '>'.
                    line = String_Helper.replace_at(line, closed_paren_index, '>');
                    line = String_Helper.replace_range(line, temp_from, "(Of ".Length, '<');
                }
            }

            return line;
        }

        /// <summary>
        /// Removes the first queued text containing text_to_remove; message_enums is not touched.
        /// </summary>
        internal static void remove_MESSAGE(string text_to_remove)
        {
            foreach (string message in message_texts)
            {
                if (message.Contains(text_to_remove))
                {
                    // Returning straight after Remove keeps the foreach from advancing over the
                    // changed list, which would throw InvalidOperationException.
                    message_texts.Remove(message);
                    return;
                }
            }
        }

        public static string Conversion_Completed => "Conversion completed.";

        internal static void Add_invalid_syntax_message
                (StringBuilder destination, bool For_C_Sharp, Exception e)
        {
            if (Conversion_Errors.got_error_converting)
                return;

            // For C# output the message and source line are queued, with the line added once.
            // Otherwise they are written to destination, with the source line raw and untrimmed on
            // the next line.
            if (For_C_Sharp)
            {
                Add_MESSAGE(SEVERITY.Task, "The following line could not be converted:");
                Add_ORIGINAL_LINE();
            }
            else
            {
                Add_MESSAGE(destination, SEVERITY.Task, "The following line could not be converted:");
                destination.Append(Environment.NewLine + C_Sharp.ORIGINAL_LINE);
            }
        }

        internal static void Add_invalid_syntax_message(StringBuilder destination)
        {
            if (Conversion_Errors.got_error_converting)
                return;

            // Also skipped when App.Exception_Is_To_Be_Thrown is set. The source line is appended
            // without a comment marker.
            if (App.Exception_Is_To_Be_Thrown)
                return;

            Add_MESSAGE(destination, SEVERITY.Task, "The following line could not be converted:");
            destination.Append(Environment.NewLine + C_Sharp.ORIGINAL_LINE);
        }

        #endregion "Helper" methods
    }
}
