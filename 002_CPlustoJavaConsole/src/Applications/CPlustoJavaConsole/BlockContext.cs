/*
 * Tracks one block during conversion: its kind, its parse state, an optional label and, once a
 * switch over an enum type has been detected, that type's name. A context starts in the header
 * state unless a state is given, and WaitForClosingBrace moves it on. DetectEnumSwitch must run on
 * the switch line before ConvertEnumCaseLabel, because the latter acts only once a type is stored.
 * AppendLine writes each output line prefixed with CRLF and attaches any pending comment once.
 */
using System;
using System.Text;

internal sealed partial class BlockContext
{
    public _g3762 BlockType
    {
        get;
        private set;
    }

    public _g933 State
    {
        get;
        private set;
    }

    public string Label
    {
        get;
    } = "";

    /// <summary>
    /// Empty until DetectEnumSwitch accepts a switch subject; any non-empty value makes
    /// ConvertEnumCaseLabel treat case lines as enum cases.
    /// </summary>
    private string _switchEnumType = "";

    public BlockContext(_g3762 blockType)
    {
        BlockType = blockType;
        State = _g933.HeaderState;
    }

    public BlockContext(_g3762 blockType, string label)
    {
        BlockType = blockType;
        State = _g933.HeaderState;
        Label = label;
    }

    /// <summary>
    /// Unlike the other constructors, the caller chooses the starting state; Label stays empty.
    /// </summary>
    public BlockContext(_g3762 blockType, _g933 state)
    {
        BlockType = blockType;
        State = state;
    }

    public BlockContext Clone
    {
        get
        {
            // Shallow copy: the enum and string values can then change on either object
            // independently.
            return (BlockContext)MemberwiseClone();
        }
    }

    public void WaitForClosingBrace()
    {
        State = _g933.WaitingForClosingBrace;
    }

    public void ConvertElseIfToElse()
    {
        if (BlockType == _g3762.ElseIfBlock)
        {
            BlockType = _g3762.ElseBlock;
        }
    }

    public void AppendLine(string line, StringBuilder output, ref string pendingComment, bool keepSemicolon)
    {
        // Each line is prefixed with CRLF, so the output never ends with a line break and the
        // first appended line starts with one.
        if (keepSemicolon)
        {
            output.Append("\r\n" + line);
        }
        else
        {
            // Without keepSemicolon every trailing ';' is removed, e.g. "x = 1;;" becomes "x = 1".
            output.Append("\r\n" + line.TrimEnd(new char[] { ';' }));
        }
        // The comment goes after the line behind a constant prefix and is cleared through the ref,
        // so it is emitted only once.
        if (pendingComment.Length > 0)
        {
            output.Append(" " + Copyright_LorriVik_g191._g193 + pendingComment);
            pendingComment = "";
        }
    }

    public void ConvertEnumCaseLabel(ref string line, out bool isEnumCase)
    {
        isEnumCase = false;
        // Acts only after DetectEnumSwitch stored a type; isEnumCase is then true even when the
        // line has no "::".
        if (_switchEnumType.Length > 0)
        {
            int scopeIndex = Copyright_LorriVik_g2916._g2929(line, "::");
            if (scopeIndex > -1)
            {
                // Takes the text after the "::" found and strips trailing colons and spaces, e.g.
                // "case Color::Red :" gives "Red".
                string caseName = line.Substring(scopeIndex + "::".Length).TrimEnd(new char[] { ':', ' ' });
                string mappedName;
                if (Copyright_LorriVik_g2266._g2317(caseName, out mappedName))
                {
                    caseName = mappedName;
                }
                // Rebuilds the line as the leading prefix, a keyword constant, a space, the name
                // and a colon; other text before "::" is dropped.
                line = _g2940.Copyright_LorriVik_g2961(line) + _g1017._g1022 + " " + caseName + ":";
            }
            isEnumCase = true;
        }
    }

    public void DetectEnumSwitch(ref string line)
    {
        // The text inside the parentheses after the first '(' is parsed; a failed parse or type
        // check leaves any earlier stored type in place.
        int openParen = line.IndexOf('(');
        string typeName;
        string memberName;
        string qualifier;
        if (Copyright_LorriVik_g3406.Copyright_LorriVik_g3051(_g222._g228(line, openParen), out typeName, out memberName, out qualifier, false, false) && _g4083._g3940._g3048(typeName))
        {
            _switchEnumType = typeName;
        }
    }
}
