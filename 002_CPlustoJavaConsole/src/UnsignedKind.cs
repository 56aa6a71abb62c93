public enum UnsignedKind
{
	NotApplicable,
	UnsignedByte,
	UnsignedShort,
	UnsignedInt,
	UnsignedLong
}
