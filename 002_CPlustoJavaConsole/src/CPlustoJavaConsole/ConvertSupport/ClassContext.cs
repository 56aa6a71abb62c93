/*
 * Records method signatures per class in one shared instance. The key is the class name
 * ScopeTracker reports at each call, so every query and addition applies to whichever class is
 * current. Clear empties all classes.
 */
using CPlusToJavaConsole;
using System.Collections.Generic;

internal sealed class ClassContext
{
	private readonly Dictionary<string, HashSet<string>> signatures = new Dictionary<string, HashSet<string>>();

	public static ClassContext Instance { get; } = new ClassContext();

	public string ClassName => ScopeTracker.Current._g2765();

	public int SignatureCount => signatures.TryGetValue(ClassName, out HashSet<string> classSignatures) ? classSignatures.Count : 0;

	public bool ContainsSignature(string signature) => signatures.TryGetValue(ClassName, out HashSet<string> classSignatures) && classSignatures.Contains(signature);

	/// <summary>
	/// Creates the class's set on first use. Adding a signature that is already present leaves
	/// SignatureCount unchanged.
	/// </summary>
	public void AddSignature(string signature)
	{
		string className = ClassName;
		if (!signatures.TryGetValue(className, out HashSet<string> classSignatures))
		{
			classSignatures = new HashSet<string>();
			signatures[className] = classSignatures;
		}
		classSignatures.Add(signature);
	}

	public void Clear() => signatures.Clear();
}
