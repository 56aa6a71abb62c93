using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

/// <summary>
/// This class splits converted Java code into one file per top-level class, interface or enum.
/// The package statement and import statements are repeated at the top of each new file.
/// </summary>
public static class JavaFileSplitter
{
	/// <summary>
	/// Returns the helper class package as a folder path when package folders are used, otherwise the package name.
	/// </summary>
	public static string HelperClassPath => Options.Copyright_LorriVik_g2396._g2412 ? App.HelperClassPackageName.Replace(".", Path.DirectorySeparatorChar.ToString()) + Path.DirectorySeparatorChar : App.HelperClassPackageName;

	public static void SplitTypes(string sourcePath, string destPath, string destRoot, List<string> convertedFiles, Encoding encoding, out bool notSplit)
	{
		notSplit = false;
		var pendingText = new StringBuilder();
		var trailingComment = "";
		var line = "";
		// Starts at -1 because the loop increments before reading, so the first line read is index
		// 0.
		var lineIndex = -1;
		var lines = _g2940._g2965(sourcePath).ToList();
		var classWritten = false;
		var hasPackage = false;
		var packageName = "";
		var hasImports = false;
		var headerLines = new List<string>(); //For the package statement and import statements.
		var javaImports = new List<string>();
		var typeFound = false;
		var lastFilePath = "";
		while (lineIndex < lines.Count - 1)
		{
			if (App.Copyright_LorriVik_g131)
			{
				return;
			}
			lineIndex += 1;

			line = lines[lineIndex].TrimEnd('\r');

			try
			{
				trailingComment = "";

				// Lines of one character or less, such as a lone brace, skip this block and go
				// straight to the pending text.
				if (line.Trim().Length > 1 && !_g2940._g2968(line, 0, Copyright_LorriVik_g191._g193, true, true) && !_g2940._g2968(line, 0, '#', true)) //'don't process empty lines or comments or preprocessor directives
				{
					Copyright_LorriVik_g191._g200(ref line, out trailingComment);

					//'get the current line for error reporting:
					_g168._g169 = line;

					//NOTE: Java package and import statements must be on single lines.

					//get the package statement
					if (_g2940._g2968(line, 0, "package ", true, true))
					{
						// A new package starts a new header, so imports are collected again and
						// the previous package and import lines are dropped.
						classWritten = false;

						headerLines.Clear();
						hasImports = false;
						headerLines.Add(line);

						hasPackage = true;
						// For example, "package a.b;" gives "a.b".
						packageName = line.TrimStart().Substring("package ".Length).Trim().TrimEnd(';');

						// Whitespace-only text gathered before the header is discarded so it does
						// not lead the next file.
						if (pendingText.Length > 0 && pendingText.ToString().Trim().Length == 0)
						{
							pendingText = new StringBuilder();
						}

						continue;
					}
					//get any import statements:
					else if (!classWritten && _g2940._g2968(line, 0, "import ", true, true))
					{
						// Puts one blank line between the package statement and the first import.
						if (hasPackage && !hasImports)
						{
							headerLines.Add("");
						}

						// java.* imports are kept apart and always written after the other header
						// lines.
						if (_g2940._g2968(line, 0, "import java.", true, true))
						{
							javaImports.Add(line);
						}
						else
						{
							headerLines.Add(line);
						}

						hasImports = true;

						if (pendingText.Length > 0 && pendingText.ToString().Trim().Length == 0)
						{
							pendingText = new StringBuilder();
						}

						continue;
					}

					//search for a new class, interface, or enum
					if (line.Contains("class ") || line.Contains("interface ") || line.Contains("enum "))
					{
						typeFound = true;

						string typeName;
						if (IsClassDeclaration(line))
						{
							typeName = GetClassName(line);
						}
						else if (IsInterfaceDeclaration(line))
						{
							typeName = GetInterfaceName(line);
						}
						else if (IsEnumDeclaration(line))
						{
							typeName = GetEnumName(line);
						}
						else
						{
							typeName = "";
						}

						if (typeName.Length > 0)
						{
							var isTypeStart = _g965._g970(line, lines, lineIndex);

							// With this option set, a line ending in '{' also counts as the start
							// of a type.
							if (!isTypeStart && Options.Copyright_LorriVik_g981._g987)
							{
								isTypeStart = _g2940._g2969(line, line.Length - 1, '{', true);
							}

							if (isTypeStart)
							{
								var endIndex = _g965.Copyright_LorriVik_g971(lines, lineIndex);

								// An unmatched type stops the whole split, and files written so
								// far are left in place.
								if (endIndex == -1)
								{
									notSplit = true;
									return;
								}

								var fileText = new StringBuilder();

								if (headerLines.Count > 0) //package and import statements - should always be in this block because they appear at the top of the file
								{
									for (var headerIndex = 0; headerIndex < headerLines.Count; headerIndex++)
									{
										if (fileText.Length == 0)
										{
											fileText.Append(headerLines[headerIndex]);
										}
										else
										{
											fileText.Append("\r\n" + headerLines[headerIndex]);
										}
									}
								}

								if (javaImports.Count > 0) //package and import statements
								{
									for (var importIndex = 0; importIndex < javaImports.Count; importIndex++)
									{
										if (fileText.Length == 0)
										{
											fileText.Append(javaImports[importIndex]);
										}
										else
										{
											fileText.Append("\r\n" + javaImports[importIndex]);
										}
									}
								}

								// This line break, together with the "\r\n" put before the next
								// text, leaves a blank line after the header.
								if (headerLines.Count > 0 || javaImports.Count > 0)
								{
									fileText.Append("\r\n");
								}

								classWritten = true;

								if (pendingText.Length > 0)
								{
									if (fileText.Length == 0)
									{
										fileText.Append(pendingText.ToString());
									}
									else
									{
										fileText.Append("\r\n" + pendingText.ToString());
									}
									pendingText = new StringBuilder(); //reset for next file
								}

								for (var typeLineIndex = lineIndex; typeLineIndex <= endIndex; typeLineIndex++)
								{
									var typeLine = lines[typeLineIndex].TrimEnd('\r');

									if (fileText.Length == 0)
									{
										fileText.Append(typeLine);
									}
									else
									{
										fileText.Append("\r\n" + typeLine);
									}
								}

								//add a new line at the end if it doesn't already have one
								if (!Copyright_LorriVik_g2916._g2924(fileText.ToString(), "\r\n"))
								{
									fileText.Append("\r\n");
								}

								//build the new file_path
								string filePath;
								// For example, package "a.b" and type Foo give destRoot\a\b\Foo
								// before the extension is added.
								if (packageName.Length > 0 && Options.Copyright_LorriVik_g2396._g2412)
								{
									var packageFolder = ""; //to accomodate directory structure if constructing a relative path
									var packageParts = packageName.Split('.');
									for (var partIndex = 0; partIndex < packageParts.Length; partIndex++)
									{
										packageFolder = packageFolder + packageParts[partIndex] + Path.DirectorySeparatorChar;
									}

									filePath = destRoot + Path.DirectorySeparatorChar + packageFolder + typeName;
								}
								else
								{
									filePath = destPath + Path.DirectorySeparatorChar + typeName;
								}

								//now the new converted file_path
								var pathFound = false;
								var suffix = 0;
								// Tries Foo, then Foo1, Foo2 and so on. Only names in
								// convertedFiles are checked, not files already on disk.
								while (!pathFound)
								{
									if (App.Copyright_LorriVik_g131)
									{
										return;
									}

									string candidatePath;
									if (suffix == 0)
									{
										candidatePath = filePath + App._g163;
									}
									else
									{
										candidatePath = filePath + suffix.ToString() + App._g163;
									}

									if (convertedFiles.Contains(candidatePath))
									{
										suffix += 1;
									}
									else
									{
										pathFound = true;
										filePath = candidatePath;
									}
								}

								lastFilePath = filePath;
								convertedFiles.Add(filePath);

								//write out this file
								_g1097.Copyright_LorriVik_g1111(lastFilePath, fileText.ToString(), encoding);

								//skip to the end of this type
								lineIndex = endIndex;

								continue;
							}
						}
					}
				}

				//this will preserve stray comments and include them with the next class found
				if (pendingText.Length == 0)
				{
					pendingText.Append(line);
				}
				else
				{
					pendingText.Append("\r\n" + line);
				}

				// Puts back the trailing comment that was split off the line before parsing.
				if (!trailingComment.Length.Equals(0))
				{
					pendingText.Append(" " + Copyright_LorriVik_g191._g193 + trailingComment);
					trailingComment = "";
				}
			}
			catch
			{
				// On failure, a note and the last line recorded for error reporting go into the
				// pending text, so they are written with the next file.
				_g2553._g2577(pendingText, _g2552.Task, "The following line could not be converted:");
				pendingText.Append("\r\n" + _g168._g169);
			}
		}

		//write any remaining comments at the end of the file
		if (pendingText.Length > 0 && lastFilePath.Length > 0)
		{
			_g1097._g1112(lastFilePath, "\r\n" + pendingText.ToString() + "\r\n", encoding);
		}

		// typeFound is set by a keyword on any line, even one that did not produce a file.
		if (!typeFound)
		{
			notSplit = true;
		}
	}

	/// <summary>
	/// Returns 'true' if a line of code declares a class.
	/// </summary>
	private static bool IsClassDeclaration(string codeLine)
	{
		var position = _g2940.Copyright_LorriVik_g2991(codeLine, "class ", 0, true);

		if (position > -1)
		{
			// Occurrences of "class " that come directly after ':' are not treated as
			// declarations.
			if (position == 0 || _g2940._g3007(codeLine, position - 1) != ':')
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Returns 'true' if a line of code declares an interface.
	/// </summary>
	private static bool IsInterfaceDeclaration(string codeLine)
	{
		if (_g2940.Copyright_LorriVik_g2991(codeLine, "interface ", 0, true) > -1)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Returns 'true' if a line of code declares an enum.
	/// </summary>
	private static bool IsEnumDeclaration(string codeLine)
	{
		if (_g2940.Copyright_LorriVik_g2991(codeLine, "enum ", 0, true) > -1)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Returns the class name in a line of code.
	/// </summary>
	private static string GetClassName(string codeLine)
	{
		if (_g2940.Copyright_LorriVik_g2991(codeLine, "class ", 0, true) > -1)
		{
			// The name starts right after "class ". For example, "public class Foo {" gives 7 + 5
			// + 1 = 13.
			var nameStart = _g2940.Copyright_LorriVik_g2991(codeLine, "class ", 0, true) + "class".Length + 1;
			return _g2253._g2262(codeLine, nameStart);
		}
		return "";
	}

	/// <summary>
	/// Returns the interface name in a line of code.
	/// </summary>
	private static string GetInterfaceName(string codeLine)
	{
		if (_g2940.Copyright_LorriVik_g2991(codeLine, "interface ", 0, true) > -1)
		{
			var nameStart = _g2940.Copyright_LorriVik_g2991(codeLine, "interface ", 0, true) + "interface".Length + 1;
			return _g2253._g2262(codeLine, nameStart);
		}
		return "";
	}

	/// <summary>
	/// Returns the enum name in a line of code.
	/// </summary>
	private static string GetEnumName(string codeLine)
	{
		// When there is a ':', the name is read from just before it. Otherwise a trailing '{' is
		// trimmed first.
		var colonPosition = _g2940._g2989(codeLine, ':', 0);
		if (colonPosition > -1)
		{
			return _g2253._g2259(codeLine, colonPosition - 1);
		}

		return _g2253._g2259(codeLine.TrimEnd('{'), -1);
	}
}

/// <summary>
/// This class tracks the open brace level of code, not counting braces in inactive conditional compilation sections.
/// </summary>
internal sealed partial class BraceTracker
{
	/// <summary>
	/// Creates a tracker starting at brace level 0.
	/// </summary>
	public BraceTracker() : this(0)
	{
	}

	/// <summary>
	/// Creates a tracker starting at the given brace level.
	/// </summary>
	public BraceTracker(int level)
	{
		Level = level;
	}

	/// <summary>
	/// Returns the current open brace count.
	/// </summary>
	public int Level { get; private set; }

	/// <summary>
	/// Returns 'true' if an opening or closing brace line is found.
	/// </summary>
	public bool CheckBrace(string codeLine, out bool levelClosed)
	{
		levelClosed = false;

		if (codeLine.Length == 0)
		{
			return false;
		}

		// Braces are counted only outside conditional sections or inside a section that is still
		// counted.
		if (directiveSections.Count == 0 || directiveSections.Peek())
		{
			if (Copyright_LorriVik_g2916._g2920(codeLine, '}'))
			{
				Level -= 1;

				// Uses <= so that surplus closing braces still report that the level is closed.
				if (Level <= 0)
				{
					levelClosed = true;
				}

				return true;
			}
			else if (codeLine.Equals("{") || Copyright_LorriVik_g2916._g2923(codeLine, '{') && !Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(codeLine, Copyright_LorriVik_g191._g194))
			{
				Level += 1;

				return true;
			}
		}
		// Lines that changed the brace level return earlier, so directives are only tracked on the
		// other lines.
		if (!App.Copyright_LorriVik_g101)
		{
			TrackDirectives(codeLine);
		}

		return false;
	}

	/// <summary>
	/// Tracks conditional compilation directives so that braces are only counted in the first
	/// section of each conditional block.
	/// </summary>
	private void TrackDirectives(string codeLine)
	{
		if (App.Copyright_LorriVik_g101)
		{
			return;
		}

		if (codeLine.Length == 0)
		{
			return;
		}

		// App._g103 chooses between the "#If/#Else/#End If" spellings and the
		// "#if/#elif/#else/#endif" spellings.
		if (App._g103 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(codeLine, "#If") || !App._g103 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(codeLine, "#if"))
		{
			directiveDepth += 1;

			directiveSections.Push(true);

			return;
		}
		else if (App._g103 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(codeLine, "#Else") || !App._g103 && (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(codeLine, "#elif") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(codeLine, "#else")))
		{
			if (directiveSections.Count > 0)
			{
				directiveSections.Pop();
			}

			directiveSections.Push(false);

			return;
		}
		else if (App._g103 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(codeLine, "#End If") || !App._g103 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(codeLine, "#endif"))
		{
			// These guards keep an unmatched #endif from making the depth negative or popping an
			// empty stack.
			if (directiveDepth > 0)
			{
				directiveDepth -= 1;
			}

			if (directiveSections.Count > 0)
			{
				directiveSections.Pop();
			}

			return;
		}
	}

	/// <summary>
	/// Nesting depth of conditional compilation directives.
	/// </summary>
	private int directiveDepth = 0;

	/// <summary>
	/// Whether braces are counted in each open conditional compilation section.
	/// </summary>
	private Stack<bool> directiveSections = new Stack<bool>();
}
