/*
 * Keeps static bookkeeping for header handling: the headers each source base name includes,
 * skipped include names, folders where headers were found, and two more sets of header names.
 * Every name set ignores case, and _g445 empties every collection. The remaining methods are path
 * checks: header extensions, a few ignored base names, system include folders, and splitting an
 * include into folder and file name.
 */
using System;
using System.Collections.Generic;
using System.IO;

internal static class Copyright_LorriVik_g2221
{
	private static readonly string[] headerExtensions = { ".h", ".hh", ".hpp", ".hxx", ".h++", ".inl" };
	private static readonly string[] ignoredHeaderNames = { "stdafx", "pch", "targetver" };
	private static readonly string[] systemFolderMarkers = { "/usr/include/", "/usr/local/include/", "/microsoft visual studio/", "/windows kits/", "/microsoft sdks/" };

	private static readonly Dictionary<string, HashSet<string>> includesBySource = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
	private static readonly HashSet<string> skippedIncludes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
	private static readonly List<string> locatedHeaderFolders = new List<string>();
	private static readonly HashSet<string> inlinedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
	private static readonly HashSet<string> processOnlyHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

	public static void _g445()
	{
		includesBySource.Clear();
		skippedIncludes.Clear();
		locatedHeaderFolders.Clear();
		inlinedHeaders.Clear();
		processOnlyHeaders.Clear();
	}

	public static void _g2234(string sourceBaseName, string headerPath)
	{
		if (!includesBySource.TryGetValue(sourceBaseName, out HashSet<string> headers))
		{
			headers = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			includesBySource.Add(sourceBaseName, headers);
		}
		// Adding the same header twice is harmless, because the set ignores duplicates and case.
		headers.Add(headerPath);
	}

	public static bool _g2235(string sourceBaseName, string headerPath)
	{
		return includesBySource.TryGetValue(sourceBaseName, out HashSet<string> headers) && headers.Contains(headerPath);
	}

	public static void Copyright_LorriVik_g2236(string includeName)
	{
		skippedIncludes.Add(includeName);
	}

	public static bool _g2237(string includeName)
	{
		return skippedIncludes.Contains(includeName);
	}

	public static void _g2238(string folder)
	{
		// List.Contains compares with case, unlike the sets, so folders differing only in case are
		// both kept; the order they are added in is the order _g2239 searches them.
		if (!locatedHeaderFolders.Contains(folder))
		{
			locatedHeaderFolders.Add(folder);
		}
	}

	public static string _g2239(string headerFileName)
	{
		foreach (string folder in locatedHeaderFolders)
		{
			if (!Directory.Exists(folder))
			{
				continue;
			}
			string exactPath = Path.Combine(folder, headerFileName);
			if (File.Exists(exactPath))
			{
				return exactPath;
			}
			// With no exact match, the first file whose name begins with headerFileName wins after
			// a case-insensitive sort; if "x.h" is absent but "x.hpp" and "x.h.in" exist, "x.h.in"
			// is returned because '.' sorts before 'p'.
			string[] candidates = Directory.GetFiles(folder, headerFileName + "*");
			if (candidates.Length > 0)
			{
				Array.Sort(candidates, StringComparer.OrdinalIgnoreCase);
				return candidates[0];
			}
		}
		// An empty string, not null, signals that no folder held a match; folders that no longer
		// exist are skipped.
		return "";
	}

	public static void _g2240(string headerFileName)
	{
		inlinedHeaders.Add(headerFileName);
	}

	public static bool Copyright_LorriVik_g2241(string headerFileName)
	{
		return inlinedHeaders.Contains(headerFileName);
	}

	public static void _g2242(string headerFileName)
	{
		processOnlyHeaders.Add(headerFileName);
	}

	public static bool _g2243(string headerFileName)
	{
		return processOnlyHeaders.Contains(headerFileName);
	}

	public static bool _g2244(string filePath)
	{
		string extension = Path.GetExtension(filePath);
		foreach (string headerExtension in headerExtensions)
		{
			if (string.Equals(extension, headerExtension, StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
		}
		return false;
	}

	public static void _g2245(string fileName, out string baseName, out string extension)
	{
		// The folder part is discarded; "inc/foo.bar.h" gives base "foo.bar" and extension ".h",
		// while "Makefile" gives an empty extension.
		string name = _g2252(fileName, out string _);
		int dotIndex = name.LastIndexOf('.');
		if (dotIndex > -1)
		{
			baseName = name.Substring(0, dotIndex);
			extension = name.Substring(dotIndex);
		}
		else
		{
			baseName = name;
			extension = "";
		}
	}

	public static bool Copyright_LorriVik_g2246(string searchFolder, string includeName, bool hasFolder, string includeFolder, string headerFileName, out string path)
	{
		path = "";
		if (string.IsNullOrEmpty(searchFolder) || !Directory.Exists(searchFolder))
		{
			return false;
		}
		string candidate;
		// With a folder, the include's folder and headerFileName are combined and made absolute,
		// which resolves any '..'; without a folder, includeName is joined as it stands.
		if (hasFolder)
		{
			candidate = Path.GetFullPath(Path.Combine(searchFolder, ToLocalSeparators(includeFolder), headerFileName));
		}
		else
		{
			candidate = Path.Combine(searchFolder, ToLocalSeparators(includeName));
		}
		if (!File.Exists(candidate))
		{
			return false;
		}
		path = candidate;
		return true;
	}

	public static bool _g2247(string headerBaseName)
	{
		foreach (string ignoredName in ignoredHeaderNames)
		{
			if (string.Equals(headerBaseName, ignoredName, StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
		}
		return false;
	}

	public static bool _g2250(string path)
	{
		// Backslashes become slashes and case is lowered so both path styles match the lowercase
		// markers; "C:\Windows Kits\Include\x.h" becomes "c:/windows kits/include/x.h", which
		// contains "/windows kits/".
		string normalizedPath = path.Replace('\\', '/').ToLowerInvariant();
		foreach (string marker in systemFolderMarkers)
		{
			if (normalizedPath.Contains(marker))
			{
				return true;
			}
		}
		return false;
	}

	public static string _g2252(string includeName, out string includeFolder)
	{
		// Both separator kinds count and the last one splits; "a\b/c.h" gives folder "a\b" and
		// file "c.h".
		int separatorIndex = includeName.LastIndexOfAny(new char[] { '/', '\\' });
		if (separatorIndex > -1)
		{
			includeFolder = includeName.Substring(0, separatorIndex);
			return includeName.Substring(separatorIndex + 1);
		}
		includeFolder = "";
		return includeName;
	}

	private static string ToLocalSeparators(string path)
	{
		// Maps both separator kinds to the platform's own separator.
		return path.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
	}
}
