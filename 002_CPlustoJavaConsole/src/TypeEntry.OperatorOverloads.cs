using System.Collections.Generic;

internal sealed partial class TypeEntry
{
	public List<_g883> OperatorOverloads
	{
		get
		{
			List<_g883> overloads = new List<_g883>();
			foreach (MethodEntry method in methods.Values)
			{
				if (!method.IsOperator)
					continue;
				// Builds a probe such as "operator+(other)", or "operator+()" for parameterless
				// methods; Name must begin with "operator". Unrecognised operators are left out.
				_g874 operatorType = _g875._g877("operator " + method.Name.Substring("operator".Length) + "(" + (method.MaximumParameters > 0 ? "other" : "") + ")");
				if (operatorType != _g874.OpNotConverted)
					overloads.Add(new _g883(operatorType));
			}
			return overloads;
		}
	}
}
