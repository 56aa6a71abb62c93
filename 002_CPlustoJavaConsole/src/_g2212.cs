/// <summary>
/// Name paired with a changeable qualifier; reports whether one is set, returns a shallow copy, and
/// can clear it.
/// </summary>
internal sealed class _g2212
{
	public string Name { get; }
	public string Qualifier { get; private set; }

	public _g2212(string name, string qualifier)
	{
		Name = name;
		Qualifier = qualifier;
	}

	public bool _g2218
	{
		get
		{
			return Qualifier.Length > 0;
		}
	}

	public _g2212 _g265
	{
		get
		{
			return (_g2212)MemberwiseClone();
		}
	}

	public void _g2217()
	{
		Qualifier = "";
	}
}
