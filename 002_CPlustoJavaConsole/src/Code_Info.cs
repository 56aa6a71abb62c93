/*
 * Reports the current conversion context. The class name and open block count come from
 * _g3939.Current, and the base classes come from the registry's current type, or null when there
 * is none.
 */
using System.Collections.Generic;

internal sealed class Code_Info
{
	public static Code_Info Instance { get; } = new Code_Info();

	public string Get_Current_Class_Name() => _g3939.Current._g2765();

	public IReadOnlyList<VariableReferenceInfo> Current_Base_Classes
	{
		get
		{
			TypeEntry current = TypeRegistry.Instance.CurrentType;
			return current == null ? null : Class_Code_Info.Base_Class_References(current);
		}
	}

	public int Open_Block_Count => _g3939.Current._g2757;
}
