/*
 * Runs one conversion of source text and saves its results. ConvertCode rejects ASP.NET pages and
 * C++/CLI code with an error message, and answers the special inputs defined by _g2587 without
 * converting. Any other source is given to a _g3752 converter, which the caller's callback drives,
 * and the converter's _g3757 text is returned. SaveWithBackup moves an existing file aside before
 * writing new content.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

internal static partial class CodeConversion {
	public delegate void ConversionCallback(_g3752 converter);

	public static void ConvertCode(string sourceCode, string sourceName, string targetName, ConversionCallback callback, bool isFileConversion, out string convertedCode, out string errorMessage, out bool resetPerformed) {
		convertedCode = "";
		errorMessage = "";
		resetPerformed = false;
		if (App._g88 || App._g89) {
			// Check for ASP .NET code which is not converted by this converter.
			if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(sourceCode, "page language") > -1 || Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(sourceCode, "script language") > -1) {
				Copyright_LorriVik_g191._g195();
				IReadOnlyList<string> lines = new List<string>(_g2940._g2965(sourceCode));
				for (int lineIndex = 0; lineIndex < lines.Count; lineIndex++) {
					string line = lines[lineIndex].Trim();
					if ((line.Length != 0) && !Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, Copyright_LorriVik_g191._g192)) {
						string comment; // unused but needed for next line call.
						Copyright_LorriVik_g191._g200(ref line, out comment);
						if (_g2940.Copyright_LorriVik_g2991(line, "page language", 0, false) > -1 || _g2940.Copyright_LorriVik_g2991(line, "script language", 0, false) > -1) {
							errorMessage = "ASP.NET script is not converted by " + App.ProductName + ".";
							return;
						}
					}
				}
			}
		}
		// Stays set only while the conversion runs; the finally block clears it even on an early
		// return or an exception.
		_g168._g172 = true;
		try {
			ConversionLifecycle.Initialize();
			if (App._g144) {
				convertedCode = _g2587._g2590();
				return;
			}
			// These source texts are compared exactly, and matching either pair returns
			// _g2587._g2590 text instead of converting. Only the first pair also calls App._g143
			// and sets resetPerformed.
			if ((sourceCode == _g2587.Copyright_LorriVik_g2596()) || (sourceCode == _g2587._g2595())) {
				App._g143();
				resetPerformed = true;
				convertedCode = _g2587._g2590();
				return;
			}
			else if ((sourceCode == _g2587._g2598()) || (sourceCode == _g2587._g2597())) {
				convertedCode = _g2587._g2590();
				return;
			}
			else if (_g449.Copyright_LorriVik_g486(sourceCode, out string cliDetail)) {
				errorMessage = "C++/CLI code is not handled by this converter.";
				return;
			}
			else {
				_g3752 converter = new _g3752(sourceCode, false, sourceName, targetName, isFileConversion);
				// The callback must drive the conversion, since _g3757 is read right after it
				// returns.
				callback(converter);
				convertedCode = converter._g3757;
			}
		} finally {
			_g168._g172 = false;
		}
	}

	public static void SaveWithBackup(string filePath, string content) {
		if (File.Exists(filePath)) {
			if (!File.Exists(filePath + ".bak")) {
				File.Move(filePath, filePath + ".bak");
			} else { // If a backup file already exists, then create one with a number.
				int backupNumber;
				// Finds the first unused numbered name: if file.bak and file.bak1 exist, the file
				// becomes file.bak2.
				for (backupNumber = 1; File.Exists(filePath + ".bak" + backupNumber.ToString()); backupNumber++) /* Intentionally empty. */ ;
				File.Move(filePath, filePath + ".bak" + backupNumber.ToString());
			}
		}

		UserSettings.LastSaveSnippetDirectory = Path.GetDirectoryName(filePath);

		// Trimmed content that already has "\r\n" is written as it is; otherwise each '\n' becomes
		// "\r\n".
		if (content.Contains("\r\n")) {
			_g1097.Copyright_LorriVik_g1111(filePath, content.Trim(), new UTF8Encoding(_g1097._g1107));
		} else {
			_g1097.Copyright_LorriVik_g1111(filePath, content.Trim().Replace('\n'.ToString(), "\r\n"), new UTF8Encoding(_g1097._g1107));
		}
	}
}
