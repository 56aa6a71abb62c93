internal sealed class IntegralConversionInfo
{
	public BasicType SourceType { get; }
	public string JavaTypeName { get; }

	public IntegralConversionInfo(BasicType sourceType, string javaTypeName)
	{
		SourceType = sourceType;
		JavaTypeName = javaTypeName;
	}
}
