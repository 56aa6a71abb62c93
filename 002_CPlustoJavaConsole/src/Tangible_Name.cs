using System.Collections.Generic;

internal sealed class Tangible_Name
{
	private readonly List<string> values = new List<string>();

	public string Type_Name { get; }
	public string Initializer { get; }
	public string Suffix { get; }
	public bool Is_Embedded { get; }
	public IReadOnlyList<string> Values => values;

	public Tangible_Name(string type_name, string initializer, string suffix, bool is_embedded)
	{
		Type_Name = type_name;
		Initializer = initializer;
		Suffix = suffix;
		Is_Embedded = is_embedded;
	}

	/// <summary>
	/// A braced value for a non-embedded, non-primitive registered type is rewritten in place as a
	/// constructor call, e.g. "{1, 2}" for Point becomes the New keyword plus "Point(1, 2)"; the
	/// stored value is the rewritten one.
	/// </summary>
	public void Add_Value(ref string value, bool is_key)
	{
		string text = value.Trim();
		TypeEntry type = TypeRegistry.Instance.FindType(Type_Name);
		if (!Is_Embedded && type != null && !type.IsPrimitive && text.StartsWith("{") && text.EndsWith("}"))
		{
			value = Language_Keywords.New + " " + Type_Name + "(" + text.Substring(1, text.Length - 2).Trim() + ")";
		}
		values.Add(value);
	}
}
