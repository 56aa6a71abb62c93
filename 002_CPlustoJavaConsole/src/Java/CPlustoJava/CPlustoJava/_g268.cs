public enum _g268
{
	UserCode
}
