/// <summary>
/// Tracks one declared variable's type and rewrites lines that use it. The constructor treats the
/// variable as a container only when it has no array dimensions, is not a pointer and StlTypes
/// recognises its type. It takes the target type name from the basic-type mapping or from StlTypes,
/// and falls back to the original name when that is empty. ConvertUsage first completes container
/// declarations: "vector&lt;int&gt; v;" gains " = new vector&lt;int&gt;()" before the semicolon,
/// while an initializer after '=' is offered to a rewriting helper. The line then always goes to
/// the assignment converter.
/// </summary>
internal sealed class Declarations
{
	private readonly string _typeName;
	private readonly string _templateArguments;
	private readonly bool _isContainer;
	private readonly _g3922 _assignmentConverter;

	public Declarations(string typeName, string templateArguments, string arrayDimensions, bool isPointer)
	{
		_typeName = typeName;
		_templateArguments = templateArguments;
		_isContainer = arrayDimensions.Length == 0 && !isPointer && StlTypes.IsStlType(typeName);
		_g270 basicType = BasicTypeHelper.GetBasicType(typeName);
		string targetName = basicType != _g270.None ? Copyright_LorriVik_g3406._g3472(basicType) : StlTypes.GetTargetName(typeName);
		_assignmentConverter = new _g3922(targetName.Length > 0 ? targetName : typeName, templateArguments, arrayDimensions, isPointer);
	}

	public void ConvertUsage(ref string line, ref int start, ref int end)
	{
		if (_isContainer && Copyright_LorriVik_g2916._g2917(line.Substring(0, start)).EndsWith(Copyright_LorriVik_g2916._g2917(_typeName + _templateArguments)))
		{
			if (_g2940._g3005(line, end) == ';')
			{
				line = line.Insert(end, " = new " + _typeName + _templateArguments + "()");
			}
			else if (_g2940._g3005(line, end) == '=')
			{
				int valueStart = line.IndexOf('=', end) + 1;
				int valueEnd = line.LastIndexOf(';');
				string value = valueEnd > valueStart ? line.Substring(valueStart, valueEnd - valueStart) : "";
				if (_g4095.Copyright_LorriVik_g4131(ref value, _templateArguments, _typeName))
				{
					line = line.Substring(0, valueStart) + " " + value + line.Substring(valueEnd);
				}
			}
		}
		_assignmentConverter.ConvertInLine(ref line, ref start, ref end);
	}
}
