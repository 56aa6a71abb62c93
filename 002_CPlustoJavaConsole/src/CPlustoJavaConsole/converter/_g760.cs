/*
 * Turns "using namespace" lines into Java wildcard imports and records which packages declare
 * types. _g775 runs on one line at a time. If the package held in _g3939._g3940 is non-empty and
 * the line opens a class, struct, union, enum or interface, that package is added to both sets.
 * _g138 clears both sets. _g749 clears only the per-file set, so the project-wide set carries
 * over. A using line is rewritten only if its package already declared a type on some earlier
 * processed line.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

internal static class _g760
{
	private static readonly Regex TypeDeclaration = new Regex(@"^\s*(?:template\s*<.*>\s*)?(?:class|struct|union|enum(?:\s+class)?|interface)\s+[A-Za-z_]\w*\s*(?:[:{]|$)");
	private static readonly Regex NamespaceUsing = new Regex(@"^(?<indent>\s*)using\s+namespace\s+(?<name>[A-Za-z_][\w:]*)\s*;\s*$");
	private static readonly HashSet<string> packagesWithTypes = new HashSet<string>();
	private static readonly HashSet<string> filePackages = new HashSet<string>();

	public static void _g138()
	{
		packagesWithTypes.Clear();
		filePackages.Clear();
	}

	public static void _g749()
	{
		filePackages.Clear();
	}

	public static void _g775(ref string line)
	{
		string currentPackage = _g3939._g3940.Copyright_LorriVik_g2771;
		if (currentPackage.Length > 0 && TypeDeclaration.IsMatch(line))
		{
			packagesWithTypes.Add(currentPackage);
			filePackages.Add(currentPackage);
			return;
		}
		Match usingMatch = NamespaceUsing.Match(line);
		if (usingMatch.Success)
		{
			string package = usingMatch.Groups["name"].Value.Replace("::", ".");
			// Example: "  using namespace a::b;" becomes "  import a.b.*;" if a.b declared a type
			// but is not in the current file's set.
			if (packagesWithTypes.Contains(package) && !filePackages.Contains(package))
			{
				line = usingMatch.Groups["indent"].Value + "import " + package + ".*;";
			}
		}
	}

	public static bool Copyright_LorriVik_g776(string package)
	{
		return packagesWithTypes.Contains(package) && !filePackages.Contains(package);
	}
}
