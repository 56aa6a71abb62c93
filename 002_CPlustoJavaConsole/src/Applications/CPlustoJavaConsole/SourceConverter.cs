public sealed partial class SourceConverter
{
    private readonly string _sourceCode = "";
    public string ConvertedCode
    {
        get;
        private set;
    } = "";

    private readonly bool _isFileConversion;

    private readonly string _sourcePath = "";

    private readonly string _includePath = "";

    private readonly bool _convertMembers;

    /// <summary>
    /// Only stores the inputs; Convert does the work and sets ConvertedCode.
    /// </summary>
    public SourceConverter(string sourceCode, bool isFileConversion, string sourcePath, string includePath, bool convertMembers)
    {
        _sourceCode = sourceCode;
        _isFileConversion = isFileConversion;
        _sourcePath = sourcePath;
        _includePath = includePath;
        _convertMembers = convertMembers;
    }

    /// <summary>
    /// Runs the stages in order: the line-splitting first stage, a second pass with the source
    /// path, four _g585._g593 passes (TypesAndStaticMembers, BaseClasses, Members,
    /// BaseClassMembers), the main rewrite, appended extra code, a trailer constant, a final pass
    /// and an in-place edit. A set global flag after a stage returns early and leaves ConvertedCode
    /// unchanged.
    /// </summary>
    public void Convert()
    {
        bool isHeader = false;
        bool convertMembers = _convertMembers;
        _g2834 tracker = new _g2834();
        _g2809 registry = new _g2809();
        string code = _sourceCode;
        // Empty source skips the early stages; isHeader stays false and the later stages run on
        // the empty string.
        if (code.Length > 0)
        {
            // This stage may change convertMembers, and the new value feeds the Members pass and
            // the main rewrite; tracker and registry are shared with the main rewrite.
            code = _g449._g489(new System.Collections.Generic.List<string>(_g2940._g2965(code)), true, _isFileConversion, _sourcePath, _includePath, ref convertMembers, tracker, registry);
            if (App.Copyright_LorriVik_g131)
            {
                return;
            }
            code = _g449.Copyright_LorriVik_g491(code, _sourcePath);
            if (App.Copyright_LorriVik_g131)
            {
                return;
            }
            // The header flag is computed once from this output and passed to every later pass.
            isHeader = _g585.Copyright_LorriVik_g591(code);
            _g585._g593(code, _g582.TypesAndStaticMembers, isHeader, false, _sourcePath);
            if (App.Copyright_LorriVik_g131)
            {
                return;
            }
            _g585._g593(code, _g582.BaseClasses, isHeader, false, _sourcePath);
            if (App.Copyright_LorriVik_g131)
            {
                return;
            }
            _g585._g593(code, _g582.Members, isHeader, convertMembers, _sourcePath);
            if (App.Copyright_LorriVik_g131)
            {
                return;
            }
            _g585._g593(code, _g582.BaseClassMembers, isHeader, false, _sourcePath);
            if (App.Copyright_LorriVik_g131)
            {
                return;
            }
        }
        code = _g3862._g3744(code, false, false, isHeader, convertMembers, _sourcePath, tracker, registry);
        if (App.Copyright_LorriVik_g131)
        {
            return;
        }
        // Extra code items are joined with blank lines and appended after a blank line.
        if (_g740._g755)
        {
            string extraCode = "";
            foreach (string item in _g740.Copyright_LorriVik_g751)
            {
                if (extraCode.Length > 0)
                {
                    extraCode += "\r\n\r\n";
                }
                extraCode += _g740._g757(item, false);
            }
            code = code + "\r\n\r\n" + extraCode;
        }
        code += _g2795._g2808;
        string result;
        result = _g3743._g3744(code, _sourcePath, _isFileConversion);
        if (App.Copyright_LorriVik_g131)
        {
            return;
        }
        _g3817._g3828(ref result);
        ConvertedCode = result;
    }
}
