internal sealed class Declarations
{
	private readonly string _declaredType;
	private readonly bool _isContainer;
	private readonly _g3922 _assignmentConverter;

	public Declarations(string typeName, string templateArguments, string arrayDimensions, bool isPointer)
	{
		_declaredType = typeName + templateArguments;
		_isContainer = arrayDimensions.Length == 0 && !isPointer && StlTypes.IsStlType(typeName);
		_g270 basicType = BasicTypeHelper.GetBasicType(typeName);
		string targetName = basicType != _g270.None ? Copyright_LorriVik_g3406._g3472(basicType) : StlTypes.GetTargetName(typeName);
		_assignmentConverter = new _g3922(targetName.Length > 0 ? targetName : typeName, templateArguments, arrayDimensions, isPointer);
	}

	public void ConvertUsage(ref string line, ref int start, ref int end)
	{
		if (_isContainer && _g2940._g3005(line, end) == ';' && Copyright_LorriVik_g2916._g2917(line.Substring(0, start)).EndsWith(Copyright_LorriVik_g2916._g2917(_declaredType)))
		{
			line = line.Insert(end, " = new " + _declaredType + "()");
		}
		_assignmentConverter.ConvertInLine(ref line, ref start, ref end);
	}
}
