using System.Collections.Generic;

internal sealed partial class TypeEntry
{
	/// <summary>
	/// Evaluated lazily; the declarations dictionary must not change while this is being
	/// enumerated.
	/// </summary>
	public IEnumerable<string> OperatorDeclarations
	{
		get
		{
			foreach (KeyValuePair<string, string> declaration in methodDeclarations)
			{
				if (declaration.Key.StartsWith("operator"))
				{
					yield return declaration.Value;
				}
			}
		}
	}
}
