/// <summary>
/// ConvertPropertyAccess turns an indexed access right after end into a getter or setter call with
/// the property name capitalised. With prefixes "get" and "set" and property "item", "v = obj[2];"
/// becomes "v = obj.getItem(2);", and "obj[2] = v;" becomes "obj.setItem(2, v);". An assignment
/// takes the rest of the line as the value and keeps only a trailing ';'. "==" and compound
/// operators such as "+=" are handled as reads.
/// </summary>
internal static class PropertyHelper
{
	public static void ConvertPropertyAccess(ref string line, int end, string propertyName, string getterPrefix, string setterPrefix)
	{
		if (end >= line.Length || StringHelperCPlus.NextNonSpaceChar(line, end) != '[')
		{
			return;
		}
		int openIndex = line.IndexOf('[', end);
		int closeIndex = ParenthesesHelper.IndexOfMatchingCloseBracket(line, openIndex);
		if (closeIndex < 0)
		{
			return;
		}
		string index = line.Substring(openIndex + 1, closeIndex - openIndex - 1).Trim();
		string capitalizedName = propertyName.Length == 0 ? "" : char.ToUpperInvariant(propertyName[0]) + propertyName.Substring(1);
		int afterIndex = closeIndex + 1;
		int equalsIndex = line.IndexOf('=', afterIndex);
		bool isAssignment = StringHelperCPlus.NextNonSpaceChar(line, afterIndex) == '=' && equalsIndex + 1 < line.Length && line[equalsIndex + 1] != '=';
		if (isAssignment)
		{
			string value = line.Substring(equalsIndex + 1).Trim();
			bool hasSemicolon = value.EndsWith(";");
			value = value.TrimEnd(';').TrimEnd();
			line = line.Substring(0, end) + "." + setterPrefix + capitalizedName + "(" + index + ", " + value + ")" + (hasSemicolon ? ";" : "");
		}
		else
		{
			line = line.Substring(0, end) + "." + getterPrefix + capitalizedName + "(" + index + ")" + line.Substring(afterIndex);
		}
	}
}
