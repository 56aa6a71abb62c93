static partial class Common
{
	public const string CS_CLASS = "class";
	public const string CS_STRUCT = "struct";
	public const string CS_INTERFACE = "interface";
	public const string CS_CONST = "const";
	public const string ReferenceText = "void";
	public const string ExplicitPlaceholder = "TangibleExplicitPlaceholder";

	/// <summary>
	/// Second name for IsConvertingCode; it reads and writes the same flag as _g3539.
	/// </summary>
	public static bool IsConverting
	{
		get => IsConvertingCode;
		set => IsConvertingCode = value;
	}

	/// <summary>
	/// Plain auto-property flag with no logic of its own.
	/// </summary>
	public static bool SuppressTreeViewEvents { get; set; }

	/// <summary>
	/// Shows the wait cursor; pair it with EndBusy, which restores the cursor.
	/// </summary>
	public static void BeginBusy() => ShowWaitCursor();

	public static void EndBusy() => RestoreCursor();
}
