/// <summary>
/// Two-valued marker whose default value is None.
/// </summary>
public enum Copyright_LorriVik_g271
{
	None,
	ClassType
}
