/*
 * Wraps a ScopeTracker to follow namespace and type nesting, keeping TypeRegistry's current type
 * in step with the tracker. Instance wraps the live ScopeTracker.Current, Snapshot wraps a clone,
 * and SwitchConditionalBranch makes a saved tracker current again. BeginType, EndType and
 * SwitchConditionalBranch update TypeRegistry after changing the tracker, so calling tracker
 * methods directly would skip that update.
 */
using System.Collections.Generic;
using CPlusToJavaConsole;

internal sealed partial class Scope
{
	/// <summary>
	/// These three hold a null tracker and are distinguished only by reference. Calling a
	/// tracker-backed member on them throws NullReferenceException.
	/// </summary>
	public static readonly Scope Global = new Scope(null);
	public static readonly Scope ClassLevel = new Scope(null);
	public static readonly Scope Local = new Scope(null);

	private readonly ScopeTracker tracker;

	private Scope(ScopeTracker tracker)
	{
		this.tracker = tracker;
	}

	/// <summary>
	/// Creates a new wrapper on each read, so two reads are not reference-equal, though both wrap
	/// whatever ScopeTracker.Current is at that moment.
	/// </summary>
	public static Scope Instance => new Scope(ScopeTracker.Current);

	/// <summary>
	/// Peeks without popping, so the saved scope stays on the stack for later branches. Its tracker
	/// goes into a one-item stack for RestoreCurrent, and TypeRegistry is then pointed at the
	/// restored tracker's _g2774. An empty savedScopes makes Peek throw InvalidOperationException.
	/// </summary>
	public static void SwitchConditionalBranch(Stack<Scope> savedScopes)
	{
		Stack<ScopeTracker> saved = new Stack<ScopeTracker>();
		saved.Push(savedScopes.Peek().tracker);
		ScopeTracker.RestoreCurrent(saved);
		TypeRegistry.Instance.SetCurrentType(ScopeTracker.Current._g2774);
	}

	/// <summary>
	/// Reads tracker.Clone on each access, giving a new Scope every time.
	/// </summary>
	public Scope Snapshot => new Scope(tracker.Clone);

	public void Reset(bool keepNamespaceLevelNames) => tracker._g2783(keepNamespaceLevelNames);

	public void BeginNamespace(string name) => tracker._g2762(name);
	public void EndNamespace() => tracker._g2763();
	public string GetNamespaceName() => tracker._g2770();
	public string NamespacePath => tracker.Copyright_LorriVik_g2771;
	public int NamespaceDepth => tracker.Copyright_LorriVik_g2761;

	/// <summary>
	/// The registry is updated after _g2787, so it receives the qualified name as that call left
	/// it.
	/// </summary>
	public void BeginType(string name, List<string> typeParameters, Copyright_LorriVik_g271 kind, bool isClassOrUnion, bool isStruct, List<BaseClass> baseClasses)
	{
		tracker._g2787(name, typeParameters, kind, isClassOrUnion, isStruct, baseClasses);
		TypeRegistry.Instance.SetCurrentType(QualifiedTypeName);
	}

	/// <summary>
	/// Same order as BeginType: the tracker leaves the type first, then the registry gets the
	/// resulting qualified name.
	/// </summary>
	public void EndType()
	{
		tracker._g2760();
		TypeRegistry.Instance.SetCurrentType(QualifiedTypeName);
	}

	public string GetTypeName() => tracker._g2765();
	public int TypeDepth => tracker._g2757;
	public string QualifiedTypeName => tracker._g2774;
	public IReadOnlyList<string> TypeParameters => tracker._g2755;
	public IReadOnlyList<string> UsingNamespaces => tracker._g2773;
	public bool IsGenericContext => tracker._g2749;
	public bool IsTemplateContext => tracker._g2754;
	public void SetTemplateParameters(List<string> templateParameters) => tracker._g2778(templateParameters);
	public void SetBaseClasses(List<BaseClass> baseClasses) => tracker._g2788(baseClasses);
	public void EndMember() => tracker._g2742();

	/// <summary>
	/// These return exactly GetTypeName, TypeDepth and QualifiedTypeName under class-oriented
	/// names.
	/// </summary>
	public string CurrentClassName => GetTypeName();
	public int ClassNestingLevel => TypeDepth;
	public string CurrentClassPath => QualifiedTypeName;
}
