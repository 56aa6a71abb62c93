/*
 * Converts C++ source text into Java source text one line at a time. _g3744 splits the source into
 * a mutable list of lines and runs each through its local function ConvertStatement, which
 * classifies the line, rewrites it and then either consumes it or hands it back to be appended to
 * the output. Nesting is tracked in a _g3862 instance: the block stack, the access stack, the
 * current namespace and flags for enum, interface and method bodies. Fragment conversions reach
 * _g3744 through the static sharedState field, which holds a _g265 copy of a caller's state.
 * Helpers edit the line list in place by inserting lines or marking them "ignore", and later
 * iterations see those edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
sealed partial class _g3862
{
	/// <summary>
	/// Same text as the array name that ConvertVarArgs writes by hand into each va_arg replacement.
	/// </summary>
	public const string _g3863 = "legacyParamArray";

	/// <summary>
	/// Stack of open blocks. ConvertStatement, ConvertMethodHeader and ConvertTypeHeader push an
	/// entry for each namespace, type, method or control-flow header, and HandleBraceLine or the
	/// do-while path pops it through PopBlock. Its Count is used as the nesting depth; for example,
	/// loop variables are registered at Count + 1.
	/// </summary>
	public Stack<_g3763> _g3887 {get; private set;} = new Stack<_g3763>();
	/// <summary>
	/// Current access keyword. Access labels set it, ConvertTypeHeader resets it when a type header
	/// is seen, and HandleBraceLine restores it from accessStack when a class or interface closes.
	/// An empty value means the code is outside any type.
	/// </summary>
	public string _g3888 {get; private set;} = "";
	/// <summary>
	/// Current namespace name, taken from _g585._g614 on a named namespace line. When a namespace
	/// closes it is reread from _g3939._g3940._g2770(), so it always names the innermost namespace
	/// that is still open.
	/// </summary>
	public string _g3889 {get; private set;} = "";
	/// <summary>
	/// Lines held back until a method closes. HandleBraceLine writes them after the method's
	/// closing brace, once the code is back outside a method body, indented like that brace, and
	/// then clears the list.
	/// </summary>
	public List<string> _g3890 {get; private set;} = new List<string>();
	/// <summary>
	/// String list that ResetMemberState clears with the other per-method state.
	/// ConvertMethodHeader registers the RefObject helper when the list is non-empty, and statement
	/// lines pass it to _g2326._g2369.
	/// </summary>
	public List<string> Copyright_LorriVik_g3891 {get; private set;} = new List<string>();
	/// <summary>
	/// Passed to _g857._g859 for every converted line. The _g265 copy rebuilds both the dictionary
	/// and each of its value lists.
	/// </summary>
	public Dictionary<string, List<int>> _g3892 {get; private set;} = new Dictionary<string, List<int>>();
	/// <summary>
	/// Cleared by ResetMemberState whenever a method or class block closes.
	/// </summary>
	public Dictionary<string, int> _g3893 {get; private set;} = new Dictionary<string, int>();

	/// <summary>
	/// Instances are made only inside this class: by _g3744 for a fresh run, and by _g265 for
	/// copies.
	/// </summary>
	private _g3862()
	{
	}

	/// <summary>
	/// Returns a copy for fragment conversions. MemberwiseClone copies the scalar fields and
	/// strings but shares every reference field, so each collection, the block stack (through each
	/// block's own _g265), the enum converter and the import tracker is then reassigned to the
	/// result of a copy call. methodReturnInfo is not reassigned here.
	/// </summary>
	public _g3862 _g265
	{
		get
		{
			_g3862 copy = (_g3862) MemberwiseClone();
			copy.accessStack = _g264._g265(accessStack);
			copy._g3892 = _g264._g265(_g3892, (Func<List<int>, List<int>>) ((List<int> list) =>
			{
				return _g264._g265(list);
			}));
			copy._g3887 = _g264._g265(_g3887, (Func<_g3763, _g3763>) ((_g3763 block) =>
			{
				return block._g265;
			}));
			copy.Copyright_LorriVik_g3891 = _g264._g265(Copyright_LorriVik_g3891);
			copy.enumConverter = enumConverter._g265;
			copy.templateParameters = _g264._g265(templateParameters);
			copy.nativeLibraries = _g264._g265(nativeLibraries);
			copy._g3890 = _g264._g265(_g3890);
			copy.packageNames = _g264._g265(packageNames);
			copy.importLines = _g264._g265(importLines);
			copy._g3893 = _g264._g265(_g3893);
			copy.methodParameters = _g264._g265(methodParameters);
			copy.importTracker = importTracker._g265;
			return copy;
		}
	}

	/// <summary>
	/// One entry is pushed per class or struct header. An access label replaces the top entry
	/// rather than stacking on it, and the entry is popped when the class or interface block
	/// closes, which restores the enclosing type's access.
	/// </summary>
	private Stack<string> accessStack = new Stack<string>();
	private string currentMethodName = "";
	private _g3783 enumConverter = new _g3783();
	/// <summary>
	/// Requires-clause text captured from a template line. The next type or method header consumes
	/// it through ApplyRequiresClause and then empties it.
	/// </summary>
	private string requiresClause = "";
	/// <summary>
	/// Type name of a class, interface or enum whose block has just closed. It survives only into
	/// the next line, and only when that line classifies as a field declaration, which then
	/// receives it and clears it.
	/// </summary>
	private string lastTypeName = "";
	private HashSet<string> nativeLibraries = new HashSet<string>();
	/// <summary>
	/// Namespace names met before any declaration. At the end of a whole-file run they are joined
	/// into the package line of the header.
	/// </summary>
	private Stack<string> packageNames = new Stack<string>();
	/// <summary>
	/// Import lines recorded by _g539._g552. AppendImportLines writes them after every package line
	/// that is emitted inline.
	/// </summary>
	private List<string> importLines = new List<string>();
	private List<string> methodParameters = new List<string>();
	/// <summary>
	/// Set when a method header is converted. When that method closes, HandleBraceLine appends a
	/// super.close() line just before the closing brace is written.
	/// </summary>
	private bool needsSuperClose;
	private bool inInterface;
	private string templateSuffix = "";
	/// <summary>
	/// Whether the current method header has the static keyword. Statement lines hand it to
	/// _g539._g547 and _g539._g548.
	/// </summary>
	private bool isStaticMethod;
	private _g2422 importTracker = new _g2422();
	private bool methodHeaderFlag;
	/// <summary>
	/// Set by _g3747 for the current method header; while it is true, body lines go through
	/// ConvertVarArgs.
	/// </summary>
	private bool usesVarArgs;
	/// <summary>
	/// Records whether "int paramCount" has already been written in this method, so a second
	/// va_start only assigns the variable again.
	/// </summary>
	private bool paramCountDeclared;
	/// <summary>
	/// Set when a destructor header is converted. It makes ConvertDelete emit close() calls inside
	/// that body until ResetMemberState clears it.
	/// </summary>
	private bool deleteCallsClose;
	private bool inEnum;
	private bool inMethodBody;
	/// <summary>
	/// Becomes true once any method, type, enum or field is seen. A later named namespace then
	/// writes its package line inline instead of queuing the name for the file header.
	/// </summary>
	private bool declarationsSeen;
	/// <summary>
	/// Null when no template line is pending. _g585._g679 fills it from a template line, and the
	/// next method or type header consumes it and sets it back to null.
	/// </summary>
	private List<string> templateParameters;
	/// <summary>
	/// Return-value information for the current method. Return statements in the body are offered
	/// to it for rewriting, and it is nulled on member reset.
	/// </summary>
	private _g3922 methodReturnInfo;


	/// <summary>
	/// Handoff from the two fragment entry points to _g3744. It is set just before the call and
	/// cleared in finally, so any _g3744 call made while it is null builds fresh state.
	/// </summary>
	private static _g3862 sharedState;
	/// <summary>
	/// Converts a code fragment with a copy of the caller's state. When context is null,
	/// sharedState stays null and _g3744 starts fresh with inMethodBody set to startInMethod.
	/// ConvertForHeader calls this with a loop's init statement, for example "int i = 0;", passing
	/// the current state so the declaration is converted in the loop's context.
	/// </summary>
	public static string _g3895(string source, bool startInMethod = true, _g3862 context = default, bool trackIndent = false)
	{
		try
		{
			sharedState = context == null ? null : context._g265;
			return _g3744(source, true, trackIndent, startInMethod, false, "", null, null);
		}
		finally
		{
			sharedState = null;
		}
	}
	/// <summary>
	/// Returns the source unchanged when there is no context. Otherwise it marks the copied state
	/// as inside a method body before converting, and asks _g3744 to track indentation.
	/// </summary>
	public static string Copyright_LorriVik_g3896(string source, _g3862 context)
	{
		if (context == null)
		{
			return source;
		}
		try
		{
			sharedState = context._g265;
			sharedState.inMethodBody = true;
			return _g3744(source, true, true, true, false, "", null, null);
		}
		finally
		{
			sharedState = null;
		}
	}

	/// <summary>
	/// Main conversion pass. isFragment skips the global resets, the per-line hooks and the
	/// assembly of the package and import header, and returns only the converted text. For whole
	/// files, macroExpander and macroDefinitions feed macro handling, wrapGlobals lets top-level
	/// fields and methods be redirected, and fileName is used only for tracing.
	/// </summary>
	public static string _g3744(string source, bool isFragment, bool trackIndent, bool startInMethod, bool wrapGlobals, string fileName, _g2834 macroExpander, _g2809 macroDefinitions)
	{
		// Start time, read only to report the elapsed time when tracing is on.
		int startTicks = Environment.TickCount;
		// Include nesting maintained by _g539._g559. Its top entry names the origin of a type in
		// the optional trailing comment added to type headers.
		Stack<string> includeStack = new Stack<string>();
		StringBuilder output = new StringBuilder();
		// Destination for converted lines. It starts as output, but _g740._g753 may replace it by
		// reference when globals are wrapped, and class, enum and namespace headers set it back to
		// output.
		StringBuilder target = output;
		int pendingCommentCount = 0;
		_g3862 state;
		// A fragment reuses the state handed over through sharedState. Every other run starts from
		// a new instance whose method-body flag comes from the caller.
		if (isFragment && sharedState != null)
		{
			state = sharedState;
		}
		else
		{
			state = new _g3862();
			state.inMethodBody = startInMethod;
		}
		// Stacks for preprocessor conditionals. ConvertPreprocessorLine passes them, with the
		// state variable by reference, to _g3662._g3677, so a directive can replace the active
		// state.
		Stack<_g3862> conditionalStates = new Stack<_g3862>();
		Stack<_g3939> conditionalContexts = new Stack<_g3939>();
		// Lines held back, for example converted preprocessor directives, and written through
		// _g539._g557 before the next emitted line or at the end of the run.
		List<string> pendingComments = new List<string>();
		// Header text built for whole files. _g539._g552 may append to it, and after the loop the
		// package line and imports are added to it.
		StringBuilder header = new StringBuilder();
		List<string> lines = new List<string>(_g2940._g2965(source));
		// A whole-file run first resets shared converter state and runs the two _g449 passes over
		// the complete line list.
		if (!isFragment)
		{
			_g3939._g3940._g2783(false);
			_g449._g515(lines);
			_g255._g257();
			_g255._g260();
			_g760._g749();
			_g449._g504(lines);
		}
		bool tracing = _g1077._g1093;
		int index = -1;
		int originalIndex = 0;
		string line = "";
		string trailingComment = "";
		bool hadAttribute = false;
		string attributeText = "";
		bool braceFlag = false, isLocalDeclaration = false, isFieldDeclaration = false;
		string declarationInfo = "";
		bool endsDoWhile = false;
		// index starts at -1 and is incremented first inside the try, so every continue still
		// moves forward. A helper that decrements index makes the same entry be read again, and
		// lines inserted after index are processed because Count is reread on each pass.
		while (index < lines.Count - 1)
		{
			// An application-level flag on App stops the conversion and returns an empty result;
			// inner loops check the same flag.
			if (App.Copyright_LorriVik_g131)
			{
				return "";
			}
			if (!isFragment)
			{
				_g2553._g2567();
			}
			// These values are written by ConvertStatement through the closure, so they must start
			// clean for every line.
			trailingComment = "";
			hadAttribute = false;
			attributeText = "";
			braceFlag = false;
			isLocalDeclaration = false;
			isFieldDeclaration = false;
			declarationInfo = "";
			endsDoWhile = false;
			try
			{
				index++;
				originalIndex = index;
				line = lines[index].TrimEnd('\r');
				// "ignore" is the marker helpers write into lines that must vanish, such as
				// namespace braces, empty namespaces or the blank line after "using std;".
				if (line == "ignore")
				{
					continue;
				}
				if (!isFragment)
				{
					_g168._g170 = line;
				}
				if (tracing)
				{
					_g1077._g1095(line, "MainPass.Execute", fileName, isFragment);
				}
				if (!isFragment || trackIndent)
				{
					_g2940._g2964 = _g2940.Copyright_LorriVik_g2961(line);
				}
				if (!isFragment)
				{
					_g168._g169 = line;
				}
				_g539._g559(line, includeStack, out bool skipInclude);
				if (skipInclude)
				{
					continue;
				}
				// Lines that begin with the comment prefix followed by a fixed marker text are
				// copied unchanged, after pending comments are flushed. They get a CRLF separator
				// only if the output already has text.
				if (_g2940._g2968(line, 0, Copyright_LorriVik_g191._g193 + "Tangible Process Only", true, true))
				{
					_g539._g557(pendingComments, output, false, ref pendingCommentCount);
					output.Append((output.Length > 0 ? "\r\n" : "") + line);
					continue;
				}
				// _g539._g558 may drop the line completely, or mark it as pass-through so
				// ConvertStatement is skipped but the emission steps below still run.
				_g539._g558(line, state.inMethodBody, state.inInterface, state.inEnum, index, pendingComments, out bool skipLine, out bool passThrough);
				if (skipLine)
				{
					continue;
				}
				// ConvertStatement returns true when the line was fully handled (consumed, emitted
				// another way or queued to be read again), and false when the current text of line
				// should be emitted.
				if (!passThrough && ConvertStatement())
				{
					if (App.Copyright_LorriVik_g131)
					{
						return "";
					}
					continue;
				}

				// Non-empty lines that are not comments get final rewrites. The import tracker
				// sees the line only when _g168._g172 is set or the target is not a _g740._g754
				// target.
				if (line.Length > 0 && !_g2940._g2968(line, 0, Copyright_LorriVik_g191._g193, true, true))
				{
					_g4095._g4124(ref line);
					_g2893._g2915(ref line);
					if (_g168._g172 || !_g740._g754(target))
					{
						state.importTracker._g2425(ref line);
					}
				}
				if (pendingComments.Count > 0)
				{
					_g539._g557(pendingComments, target, _g740._g754(target), ref pendingCommentCount);
				}
				if (hadAttribute && attributeText.Length > 0)
				{
					_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426._g8);
				}
				if (!isFragment)
				{
					_g2553._g2568(target);
				}
				// _g3840 may write the line itself. Otherwise the line is appended with a CRLF
				// separator; when the target is a _g740._g754 target and the namespace text is
				// empty, every physical line of a multi-line result is indented by one
				// _g3662._g3673 unit.
				if (!_g3840.Copyright_LorriVik_g3846(ref line, target, state))
				{
					if (_g740._g754(target) && line.Length > 0 && _g3939._g3940.Copyright_LorriVik_g2771.Length == 0)
					{
						target.Append((target.Length > 0 ? "\r\n" : "") + _g3662._g3673 + line.Replace("\r\n", "\r\n" + _g3662._g3673));
					}
					else
					{
						target.Append((target.Length > 0 ? "\r\n" : "") + line);
					}
				}
				if (trailingComment.Length > 0)
				{
					target.Append(" " + Copyright_LorriVik_g191._g193 + trailingComment);
				}
				// A "} while (...)" line closes a do block, but it is not a brace-only line, so
				// HandleBraceLine did not pop it. It is popped here after the line is written,
				// with no requirement that the block was waiting for a brace, and the depth is
				// reported.
				if (endsDoWhile && state._g3887.Count > 0)
				{
					PopBlock(state, lines, index, false, out _, out _, out _, out _, out _);
					_g4083._g3940.Copyright_LorriVik_g966(state._g3887.Count + 1);
				}
			}
			catch (Exception ex)
			{
				_g2553._g2585(target, isFragment, ex);
			}
		}
		string packageName = "";
		if (!isFragment)
		{
			// The stack yields the last-pushed name first, so each pop is put in front. For
			// example, pushes of "a" and then "b.c" give "b.c" and then "a.b.c".
			if (state.packageNames.Count > 0)
			{
				while (state.packageNames.Count > 0)
				{
					if (packageName.Length == 0)
					{
						packageName = state.packageNames.Pop();
					}
					else
					{
						packageName = state.packageNames.Pop() + "." + packageName;
					}
				}
			}
			else if (Options.Copyright_LorriVik_g2396.Copyright_LorriVik_g2416.Length > 0)
			{
				packageName = Options.Copyright_LorriVik_g2396.Copyright_LorriVik_g2416;
			}
			if (pendingComments.Count > 0)
			{
				_g539._g557(pendingComments, target, _g740._g754(target), ref pendingCommentCount);
			}
		}
		if (tracing)
		{
			_g1077._g1094(fileName, Environment.TickCount - startTicks, "MP");
		}
		if (isFragment)
		{
			return output.ToString();
		}
		else
		{
			// Without other header text the package line gets no trailing newlines, because the
			// header block below adds the separating blank line.
			if (packageName.Length > 0)
			{
				if (header.Length > 0)
				{
					header.Insert(0, "package " + packageName + ";\r\n\r\n");
				}
				else
				{
					header.Insert(0, "package " + packageName + ";");
				}
			}
			// Imports from the tracker follow the header: a single CRLF after existing import
			// lines, or a blank line otherwise.
			string imports = state.importTracker._g2427(header);
			if (imports.Length > 0)
			{
				if (header.Length > 0 && header.ToString().Contains("import "))
				{
					header.Append("\r\n" + imports);
				}
				else
				{
					header.Append("\r\n\r\n" + imports);
				}
			}
			// Leading CR and LF are trimmed from output so the header's blank line is the only
			// separator. A file with no body returns the header only when _g168._g172 is set, and
			// an empty string otherwise.
			if (header.Length > 0)
			{
				header.Append("\r\n\r\n");
				if (output.Length > 0)
				{
					return header.ToString() + output.ToString().TrimStart(new char[]{'\r', '\n'});
				}
				else if (_g168._g172)
				{
					return header.ToString();
				}
				else
				{
					return "";
				}
			}
			else
			{
				return output.ToString();
			}
		}

		// Local function that shares line, trailingComment, index, target, state and the per-line
		// flags with the loop. Its stages run in a fixed order: comment split, pre-handling,
		// macros, preprocessor, template, attributes, braces, access labels, enum members,
		// classification with a header dispatch, statement rewrites, then shared passes. Each
		// early return decides whether the loop emits the line.
		bool ConvertStatement()
		{
			_g255._g258();
			// The trailing comment is split off first so that every later rewrite sees code only;
			// the loop reattaches it after emission.
			Copyright_LorriVik_g191._g200(ref line, out trailingComment);
			if (!isFragment)
			{
				_g168._g169 = line;
			}
			// When _g539._g552 claims the line, any pending template parameters are dropped.
			// emitNow makes the line be emitted as it is, and !keepConverting consumes it.
			if (_g539._g552(ref line, pendingComments, header, trailingComment, out bool emitNow, out bool keepConverting, ref pendingCommentCount, ref state.templateSuffix, state.importLines))
			{
				state.templateParameters = null;
				if (emitNow)
				{
					return false;
				}
				if (!keepConverting)
				{
					// When "using std;" is consumed and the next line is blank, that blank line is
					// marked "ignore" too.
					if (line == "using std;" && index + 1 < lines.Count && lines[index + 1].Trim().Length == 0)
					{
						lines[index + 1] = "ignore";
					}
					return true;
				}
			}
			_g760._g775(ref line);
			_g2537._g2547(ref line, lines, index);
			_g2537.Copyright_LorriVik_g2546(ref line);
			Copyright_LorriVik_g3381._g3389(ref line, false);
			_g579.Copyright_LorriVik_g581(ref line);
			// When the expander takes the line but reports it as not expanded, the line is
			// consumed.
			if (macroExpander != null && macroExpander.Copyright_LorriVik_g2851(ref line, pendingComments, (conditionalStates.Count > 0), out bool expanded) && !expanded)
			{
				return true;
			}
			if (_g2940._g2968(line, 0, '#', true))
			{
				_g168._g169 = line;
				ConvertPreprocessorLine(ref line, ref state, lines, index, conditionalStates, conditionalContexts, pendingComments, macroDefinitions, ref trailingComment, out bool handled);
				if (handled)
				{
					if (pendingComments.Count > 0 && _g2940._g2968(line, 0, "///#pragma endregion", true, true))
					{
						_g539._g557(pendingComments, target, _g740._g754(target), ref pendingCommentCount);
					}
					return true;
				}
			}
			// Lines matched by _g585._g642 get a warning, pass through _g202 and are emitted.
			if (_g585._g642(line))
			{
				_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426._g910);
				line = Copyright_LorriVik_g191._g202(line);
				return false;
			}
			// Template lines are never emitted. Unless the line is an explicit specialization
			// "template<>", its suffix, parameters and requires clause are stored on state for the
			// next header.
			if (_g585._g607(line))
			{
				if (!Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(Copyright_LorriVik_g2916._g2917(line), "template<>"))
				{
					_g585._g679(line, out state.templateSuffix, out state.templateParameters, out state.requiresClause);
					if (pendingComments.Count > 0)
					{
						_g539._g557(pendingComments, target, _g740._g754(target), ref pendingCommentCount);
					}
					_g2553._g2568(target);
				}
				return true;
			}
			if (_g585._g628(line))
			{
				_g47._g52(ref line, lines, index, state._g3889, out bool consumed);
				return consumed;
			}
			// Attribute lines are split into attribute text and the rest. A rest of only ";" makes
			// the attribute text itself the emitted line; an empty rest goes to _g8._g10.
			// Otherwise hadAttribute is set and the attribute text goes on to classification.
			if (_g2940._g2968(line, 0, '[', true))
			{
				_g168._g169 = line;
				_g3773._g3779(ref line, out attributeText);
				if (line.Trim() == ";")
				{
					line = attributeText;
					attributeText = "";
					_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426._g8);
					return false;
				}
				else if (line.Trim().Length == 0)
				{
					_g8._g10(ref line, ref attributeText, lines, index);
					return false;
				}
				hadAttribute = true;
			}
			else if (!isFragment)
			{
				_g168._g169 = line;
			}
			// Outside method bodies _g934._g954 may rewrite the line, and its braceFlag becomes
			// HandleBraceLine's resetTypeName argument.
			if (!state.inMethodBody)
			{
				_g934._g954(ref line, out braceFlag);
			}
			if (_g585._g674(line))
			{
				return true;
			}
			// Captured before HandleBraceLine, so a closing brace that leaves a method body still
			// gets the _g954 pass that non-method lines receive.
			bool wasInMethod = state.inMethodBody;
			HandleBraceLine(ref line, state, out bool braceHandled, out bool braceConsumed, isFragment, ref target, output, lines, index, ref trailingComment, braceFlag, pendingComments, ref pendingCommentCount);
			if (braceConsumed)
			{
				return true;
			}
			if (braceHandled)
			{
				if (wasInMethod && !state.inMethodBody)
				{
					_g934._g954(ref line, out braceFlag);
				}
				return false;
			}
			// A lone ";" outside a method body is emptied rather than consumed, so an empty line
			// is still emitted.
			if (Copyright_LorriVik_g2916._g2923(line, ';') && line.Trim() == ";")
			{
				if (!state.inMethodBody)
				{
					line = "";
				}
				return false;
			}
			// An access label replaces the top of accessStack (or starts it) and is not emitted.
			// For example, "public:" inside a class replaces the default access the class header
			// pushed.
			if (_g585._g659(line, out string access))
			{
				state._g3888 = access;
				if (state.accessStack.Count > 0)
				{
					state.accessStack.Pop();
				}
				state.accessStack.Push(state._g3888);
				return true;
			}
			// Inside an enum body, lines go to the enum converter, which may consume them.
			// Otherwise they fall through to the shared passes below.
			if (state.inEnum)
			{
				if (pendingComments.Count > 0)
				{
					_g539._g557(pendingComments, target, _g740._g754(target), ref pendingCommentCount);
				}
				state.enumConverter._g3789(line, state, lines, index, target, attributeText, ref trailingComment, out bool enumConsumed);
				if (enumConsumed)
				{
					return true;
				}
			}
			else
			{
				_g3840._g3844(ref line, lines, index, state, output);
				_g3840._g3845(ref line, lines, index, ref originalIndex, state, output);
				_g54._g64(ref line, state.inMethodBody);
				// The function-pointer test runs only when no method block starts here.
				bool isMethodBlockStart = _g965._g970(line, lines, index);
				bool isFunctionPointer;
				if (isMethodBlockStart)
				{
					isFunctionPointer = false;
				}
				else
				{
					isFunctionPointer = _g585._g605(line);
				}
				_g584 lineKind;
				// Inside method bodies every line is a statement (Other) unless it is a function
				// pointer. Elsewhere _g585._g599 classifies the line from the class name, whether
				// a closed type name is pending, and the attribute text.
				if (state.inMethodBody && !isFunctionPointer)
				{
					lineKind = _g584.Other;
				}
				else
				{
					bool localFunctionPointer = false;
					if (isFunctionPointer)
					{
						lineKind = _g584.FunctionPointer;
						if (state.inMethodBody)
						{
							localFunctionPointer = true;
						}
					}
					else
					{
						lineKind = _g585._g599(line, isMethodBlockStart, _g3939._g3940._g2765(), lines, index, (state.lastTypeName.Length > 0), attributeText);
					}
					// A pending closed-type name survives only into a field declaration, which
					// uses it and clears it again.
					if (lineKind != _g584.FieldDeclaration)
					{
						state.lastTypeName = "";
					}
					switch (lineKind)
					{
					// Method-like headers. Pending template parameters are registered with the
					// current type and cleared before ConvertMethodHeader runs. Its results map to
					// returns here: inserted lines are queued and the line is consumed, consumed
					// flushes output and returns true, done emits the line now, and otherwise the
					// switch breaks into the shared passes.
					case _g584.APIDeclaration:
					case _g584.FunctionPointer:
					case _g584.DeclspecProperty:
					case _g584.AbstractMethodHeader:
					case _g584.MethodHeader:
					case _g584.MethodHeaderDeclaration:
						state.declarationsSeen = true;
						if (_g539._g560(ref line, lines, index))
						{
							return false;
						}
						if (state.templateParameters != null)
						{
							_g3939._g3940._g2778(state.templateParameters);
							state.templateParameters = null;
						}
						List<string> insertedLines = new List<string>();
						ConvertMethodHeader(ref line, state, ref lineKind, wrapGlobals, ref target, output, lines, ref index, ref originalIndex, isMethodBlockStart, attributeText, isFunctionPointer, ref trailingComment, out bool headerConsumed, out bool headerDone, insertedLines, out bool addEndif, localFunctionPointer, includeStack);
						// Inserted lines go directly after the current index in order; for
						// example, two lines at index 10 become 11 and 12 and are read next. With
						// addEndif, "#endif" goes after the close brace found by the _g965 brace
						// search starting from index + 1.
						if (insertedLines.Count > 0)
						{
							int offset = 0;
							foreach (string insertedLine in insertedLines)
							{
								offset++;
								lines.Insert(index + offset, insertedLine);
							}
							if (addEndif)
							{
								int closeBrace = _g965.Copyright_LorriVik_g971(lines, index + 1);
								if (closeBrace > -1)
								{
									lines.Insert(closeBrace + 1, "#endif");
								}
							}
							return true;
						}
						else if (headerConsumed)
						{
							_g2553._g2568(output);
							return true;
						}
						else if (headerDone)
						{
							return false;
						}
						break;
					// Type headers write to output directly and reset _g255 state before
					// ConvertTypeHeader pushes the type's block.
					case _g584.ClassHeader:
					case _g584.StructureHeader:
					case _g584.UnionHeader:
						target = output;
						_g255._g257();
						state.declarationsSeen = true;
						ConvertTypeHeader(ref line, state, lineKind, lines, index);
						if (Options._g780.Copyright_LorriVik_g796 && includeStack.Count > 0)
						{
							trailingComment = "Type originates from: " + includeStack.Peek();
						}
						break;
					// inEnum routes the following lines to the enum converter until
					// HandleBraceLine sees the enum block close.
					case _g584.EnumHeader:
						target = output;
						state.declarationsSeen = true;
						state.inEnum = true;
						state.enumConverter._g3788(ref line, state, includeStack, ref trailingComment);
						break;
					case _g584.AccessRedeclaration:
						_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.AccessDeclarations);
						line = Copyright_LorriVik_g191._g202(line);
						return false;
					// Field declarations. A pending template suffix is dropped with a warning.
					// extern fields are passed through _g202 with a warning and emitted without
					// further conversion.
					case _g584.FieldDeclaration:
						state.declarationsSeen = true;
						if (state.templateSuffix.Length > 0)
						{
							state.templateSuffix = "";
							_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.TemplateOnVariable);
						}
						// A field at depth zero (_g2757 == 0) outside an interface may redirect
						// target. A field that starts at column zero inside a namespace gets one
						// indent unit.
						if (wrapGlobals && _g3939._g3940._g2757 == 0 && !state.inInterface)
						{
							_g740._g753(ref target);
							if (state._g3889.Length > 0 && _g2940.Copyright_LorriVik_g2961(line).Length == 0)
							{
								line = _g3662._g3673 + line;
							}
						}
						if (_g2940._g2989(line, _g1017._g1033, 0, true) > -1)
						{
							_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.ExternVariableDeclarations);
							line = Copyright_LorriVik_g191._g202(line);
							return false;
						}
						// The _g1017 keyword tested into wasStatic is checked before _g3758._g3760
						// rewrites the line. It is added only when neither the original line nor
						// the rewritten line has it and the target is a _g740._g754 target.
						bool wasStatic = _g2940.Copyright_LorriVik_g2991(line, _g1017.Copyright_LorriVik_g406, 0, true) > -1;
						isFieldDeclaration = true;
						_g3758._g3760(ref line, lines, index, ref originalIndex, _g3939._g3940._g2765(), state.lastTypeName, out declarationInfo, state._g3888, false, out string fieldName);
						if (!wasStatic && _g2940.Copyright_LorriVik_g2991(line, _g1017.Copyright_LorriVik_g406, 0, true) == -1 && _g740._g754(target))
						{
							line = _g2940.Copyright_LorriVik_g2961(line) + _g1017.Copyright_LorriVik_g406 + " " + line.TrimStart();
						}
						// _g740._g754 targets get the _g1017._g1054 access through _g3773._g3777;
						// other fields get the current access in _g3888.
						if (_g740._g754(target))
						{
							_g3773._g3777(ref line, _g1017._g1054, _g3939._g3940.Copyright_LorriVik_g2786, false);
						}
						else
						{
							_g3773._g3777(ref line, state._g3888, _g3939._g3940.Copyright_LorriVik_g2786, false);
						}
						state.lastTypeName = "";
						break;
					// Namespace alias: warn, pass the line through _g202, then rewrite every later
					// non-blank line that is not a comment. Each occurrence of the alias followed
					// by ':' is replaced by the alias target with dots turned into "::". For
					// example, alias "fs" with target "std::filesystem" turns "fs::path p;" into
					// "std::filesystem::path p;".
					case _g584.NamespaceAlias:
						target = output;
						_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.NoEquivalentToNamespaceAliases);
						line = Copyright_LorriVik_g191._g202(line);
						int equalsIndex = line.IndexOf('=');
						if (equalsIndex > -1)
						{
							string alias = _g2253._g2260(line, equalsIndex - 1);
							string aliasTarget = line.Substring(equalsIndex + 1).TrimEnd(';').Trim();
							for (int lineIndex = index + 1; lineIndex < lines.Count; lineIndex++)
							{
								string laterLine = lines[lineIndex].TrimEnd();
								if (laterLine.Length != 0 && !Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(laterLine.TrimStart(), Copyright_LorriVik_g191._g193))
								{
									Copyright_LorriVik_g191._g200(ref laterLine, out string laterComment);
									int position = -1;
									while ((position = _g2940.Copyright_LorriVik_g2991(laterLine, alias, position + 1, true)) > -1)
									{
										if (position + alias.Length < laterLine.Length && laterLine[position + alias.Length] == ':')
										{
											laterLine = Copyright_LorriVik_g2916._g2918(laterLine, position, alias.Length, aliasTarget.Replace(".", "::"));
										}
									}
									if (laterComment.Length > 0)
									{
										laterLine = laterLine + " " + Copyright_LorriVik_g191._g193 + laterComment;
									}
									lines[lineIndex] = laterLine;
								}
							}
						}
						return false;
					// An anonymous namespace (empty name) has its matching brace pair marked
					// "ignore", so its members are emitted without a wrapper. A named namespace
					// whose range holds no content is ignored entirely.
					case _g584.NamespaceStatement:
						target = output;
						state._g3889 = _g585._g614(line);
						if (state._g3889.Length == 0)
						{
							int openBrace = _g3105.Copyright_LorriVik_g3156(lines, index + 1, true);
							if (openBrace > -1 && _g2940._g2968(lines[openBrace], 0, '{', true))
							{
								int closeBrace = _g965.Copyright_LorriVik_g971(lines, openBrace);
								if (closeBrace > -1)
								{
									lines[openBrace] = "ignore";
									lines[closeBrace] = "ignore";
								}
							}
						}
						else
						{
							if (IgnoreEmptyNamespace(lines, index))
							{
								return true;
							}
							else
							{
								// The namespace block waits for its "{", which HandleBraceLine
								// consumes instead of emitting.
								state._g3887.Push(new _g3763(_g3762.NamespaceBlock));
								_g3939._g3940._g2762(state._g3889);
								if (Options.Copyright_LorriVik_g2396._g2414)
								{
									Copyright_LorriVik_g2266._g2275(_g3939._g3940.Copyright_LorriVik_g2771.Replace("::", "."));
								}
								// Once declarations have been seen, the package line is written
								// inline, unless the first inner line is another namespace, in
								// which case that inner namespace writes its own. Before any
								// declarations, the name is queued for the file header instead.
								if (state.declarationsSeen)
								{
									int openBrace = _g3105.Copyright_LorriVik_g3156(lines, index + 1, true);
									if (openBrace > -1 && _g2940._g2968(lines[openBrace], 0, '{', true))
									{
										int firstInner = _g3105.Copyright_LorriVik_g3156(lines, openBrace + 1, true);
										if (firstInner > -1 && !_g2940._g2968(lines[firstInner], 0, "namespace ", true, true))
										{
											if (!Copyright_LorriVik_g2916._g2924(target.ToString(), "\r\n"))
											{
												target.Append("\r\n");
											}
											if (_g168._g172 && Options.Copyright_LorriVik_g2396._g2410)
											{
												_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.FollowingPackageShouldBeSavedToSeparateFile);
												_g2553._g2568(target);
											}
											target.Append("\r\npackage " + _g3939._g3940.Copyright_LorriVik_g2771 + ";\r\n");
											AppendParentPackageImports(target);
											AppendImportLines(target, state);
										}
									}
								}
								else
								{
									AppendParentPackageImports(target);
									state.packageNames.Push(state._g3889.Replace("::", "."));
								}
								// When the first member is indented deeper than the namespace line
								// and by at least one indent unit, every line between the braces
								// is passed to _g2940._g3017 with the length of one _g3662._g3673
								// unit.
								int namespaceBrace = _g3105.Copyright_LorriVik_g3156(lines, index + 1, true);
								if (namespaceBrace > -1 && _g2940._g2968(lines[namespaceBrace], 0, '{', true))
								{
									int firstMember = _g3105.Copyright_LorriVik_g3156(lines, namespaceBrace + 1, true);
									if (firstMember > -1)
									{
										int memberIndent = _g2940.Copyright_LorriVik_g2961(lines[firstMember]).Length;
										if (memberIndent > _g2940.Copyright_LorriVik_g2961(line).Length && memberIndent >= _g3662._g3673.Length)
										{
											int namespaceEnd = _g965.Copyright_LorriVik_g971(lines, namespaceBrace);
											if (namespaceEnd > -1)
											{
												for (int lineIndex = namespaceBrace + 1; lineIndex < namespaceEnd; lineIndex++)
												{
													string innerLine = lines[lineIndex];
													innerLine = _g2940._g3017(innerLine, _g3662._g3673.Length);
													lines[lineIndex] = innerLine;
												}
											}
										}
									}
								}
							}
						}
						// Namespace lines themselves are never emitted.
						return true;
					// Unrecognised line: when a method block starts here it is still treated as a
					// method body and a MethodBlock is pushed; otherwise only a warning is raised.
					// The line is emitted either way.
					default:
						if (_g965._g970(line, lines, index))
						{
							state.inMethodBody = true;
							_g3762 blockKind = _g3762.MethodBlock;
							state._g3887.Push(new _g3763(blockKind));
							_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.MethodFormatNotRecognized);
							return false;
						}
						else
						{
							_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.StatementNotRecognized);
							return false;
						}
					}
				}
				// Statement lines. Local declarations inside a method are checked first: extern
				// lines, data-member pointers and rvalue references get warnings, and everything
				// else goes to _g3758._g3759 with the current depth.
				if (lineKind == _g584.Other)
				{
					state.lastTypeName = "";
					if (state.inMethodBody && _g3105._g3172(line, out bool isMemberPointer, out bool isRvalueReference))
					{
						if (_g2940._g2989(line, _g1017._g1033, 0, true) > -1)
						{
							_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.ExternVariableDeclarations);
							line = Copyright_LorriVik_g191._g202(line);
							return false;
						}
						else if (isMemberPointer)
						{
							_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.DataMemberPointer);
							line = Copyright_LorriVik_g191._g202(line);
							return false;
						}
						else if (isRvalueReference)
						{
							_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.RValueReference);
							return false;
						}
						else
						{
							_g3758._g3759(ref line, lines, index, ref originalIndex, true, state._g3887.Count, out declarationInfo);
							isLocalDeclaration = true;
						}
					}
					else if (_g934._g949(line))
					{
						state.inMethodBody = true;
						_g965._g980(lines, index);
						_g585.Copyright_LorriVik_g661(line, lines, index, _g3104.IfBlock, out bool reparseIf);
						if (reparseIf)
						{
							index--;
							return true;
						}
						state._g3887.Push(new _g3763(_g3762.IfBlock));
					}
					else if (_g934._g950(line))
					{
						state.inMethodBody = true;
						_g965._g980(lines, index);
						_g585.Copyright_LorriVik_g661(line, lines, index, _g3104.ElseIfBlock, out bool reparseElseIf);
						if (reparseElseIf)
						{
							index--;
							return true;
						}
						state._g3887.Push(new _g3763(_g3762.ElseIfBlock));
					}
					else if (_g934._g952(line))
					{
						// For headers are rewritten by ConvertForHeader. A replacement it supplies
						// takes the place of the whole line, and a ForBlock is pushed in every
						// case.
						state.inMethodBody = true;
						_g965._g980(lines, index);
						ConvertForHeader(ref line, lines, index, ref originalIndex, output, state, out declarationInfo, out bool replaceFor, out string replacement);
						_g3834._g3837(ref line, lines, index, replaceFor);
						if (replaceFor)
						{
							line = replacement;
						}
						_g3763 forBlock = new _g3763(_g3762.ForBlock);
						state._g3887.Push(forBlock);
					}
					else if (_g934.Copyright_LorriVik_g951(line, out bool isWhile, out bool isDoWhileEnd))
					{
						state.inMethodBody = true;
						if (isWhile)
						{
							_g585.Copyright_LorriVik_g661(line, lines, index, _g3104.WhileBlock, out bool reparseWhile);
							if (reparseWhile)
							{
								index--;
								return true;
							}
							_g3834.Copyright_LorriVik_g3836(ref line, lines, index);
							// A while header ending in ';' has no body. The ';' is moved onto its
							// own inserted line, indented one unit, which becomes the loop body;
							// for example "while (x--);" becomes "while (x--)" followed by an
							// indented ";".
							if (Copyright_LorriVik_g2916._g2923(line, ';'))
							{
								lines.Insert(index + 1, _g2940.Copyright_LorriVik_g2961(line) + _g3662._g3673 + ";");
								line = line.TrimEnd(';');
							}
							_g965._g980(lines, index);
							state._g3887.Push(new _g3763(_g3762.WhileBlock));
						}
						else if (isDoWhileEnd && state._g3887.Count > 0 && state._g3887.Peek().Copyright_LorriVik_g3766 == _g3762.DoWhileBlock)
						{
							endsDoWhile = true;
						}
					}
					else if (_g2940._g2968(line, 0, _g1017._g1023, true, true))
					{
						// The compact form "(...)" becomes a java.lang.Exception parameter. Other
						// catch parameters have trailing '&', '*' and spaces trimmed, and a
						// parameter that still holds a space is converted as a declaration. For
						// example, "catch (int*)" becomes "catch (int)".
						if (Copyright_LorriVik_g2916._g2917(line) == _g1017._g1023 + "(...)")
						{
							line = _g2940.Copyright_LorriVik_g2961(line) + _g1017._g1023 + " (java.lang.Exception e)";
						}
						else
						{
							int openParen = line.IndexOf('(');
							if (openParen > -1)
							{
								int closeParen = _g222._g230(line, openParen);
								if (closeParen > -1)
								{
									string exceptionDeclaration = _g222._g228(line, openParen, closeParen).TrimEnd(new char[]{'&', '*', ' '});
									if (exceptionDeclaration.IndexOf(' ') > -1)
									{
										string declaration = exceptionDeclaration + ";";
										_g3758._g3759(ref declaration, lines, index, ref originalIndex, false, state._g3887.Count, out declarationInfo);
										line = Copyright_LorriVik_g2916._g2918(line, openParen + 1, closeParen - openParen - 1, declaration.TrimEnd(';'));
									}
									else
									{
										line = Copyright_LorriVik_g2916._g2918(line, openParen + 1, closeParen - openParen - 1, exceptionDeclaration);
									}
								}
							}
						}
						state._g3887.Push(new _g3763(_g3762.CatchBlock));
					}
					else if (_g2940._g2968(line, 0, "__except", true, true))
					{
						// __except gets a warning and an ExceptBlock. Its opening brace later goes
						// to the block's _g3768 instead of pushing a new block.
						_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.ExceptBlocks);
						state._g3887.Push(new _g3763(_g3762.ExceptBlock));
						return false;
					}
					else if (_g2940._g2968(line, 0, _g1017._g1022, true, true))
					{
						// After _g2339, the innermost block may claim the line, and then it is
						// emitted without further passes.
						state.inMethodBody = true;
						Copyright_LorriVik_g2326._g2339(ref line);
						if (state._g3887.Count > 0)
						{
							state._g3887.Peek().Copyright_LorriVik_g3771(ref line, out bool handledByBlock);
							if (handledByBlock)
							{
								return false;
							}
						}
					}
					else if (_g2940._g2968(line, 0, _g1017._g1062, true, true))
					{
						state.inMethodBody = true;
						_g585.Copyright_LorriVik_g661(line, lines, index, _g3104.SwitchBlock, out bool reparseSwitch);
						if (reparseSwitch)
						{
							index--;
							return true;
						}
						_g3763 switchBlock = new _g3763(_g3762.SwitchBlock);
						// The SwitchBlock is pushed before _g3772 sees the header.
						state._g3887.Push(switchBlock);
						switchBlock._g3772(ref line);
					}
					else if (Copyright_LorriVik_g2916._g2917(line) == _g1017._g1027 + ":")
					{
						state.inMethodBody = true;
					}
					else if (_g585.Copyright_LorriVik_g651(line))
					{
						_g965._g967(ref line, lines, index);
						return true;
					}
					else if (_g2940._g2969(line, line.Length - 1, ':', true) || _g2940._g2968(line, 0, _g1017._g1040 + " ", true, true))
					{
						_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.NoGotosOrLabels);
						return false;
					}

					// Calls to each listed name with empty parentheses, for example "name()",
					// become "null".
					ReplaceWithNull(ref line, _g3939._g3940._g2755);
					ReplaceWithNull(ref line, _g3939._g3940._g2744);
					// A lock statement becomes a synchronized header with its own block and is
					// emitted right away.
					if (ConvertLockStatement(ref line, lines, index))
					{
						state._g3887.Push(new _g3763(_g3762.ConvertedLockBlock));
						return false;
					}
					// Ordered statement rewrites. The three passes with a lineConsumed flag can
					// take the line, which ends processing for it.
					_g740.Copyright_LorriVik_g756(ref line, declarationInfo);
					_g539._g553(ref line, false);
					Copyright_LorriVik_g11._g14(ref line);
					_g539._g544(ref line);
					_g539._g545(ref line);
					_g432._g435(ref line, target, lines, index, endsDoWhile, out bool lineConsumed);
					if (lineConsumed)
					{
						return true;
					}
					Copyright_LorriVik_g561._g574(ref line, target, lines, index, endsDoWhile, out lineConsumed);
					if (lineConsumed)
					{
						return true;
					}
					_g4095._g4110(ref line, lines, ref originalIndex, isLocalDeclaration, out lineConsumed);
					if (lineConsumed)
					{
						return true;
					}
					_g689.Copyright_LorriVik_g706(ref line);
					_g4095._g4100(ref line);
					_g4095.Copyright_LorriVik_g4101(ref line);
					_g4095._g4099(ref line);
					_g4095._g4103(ref line);
					ConvertCasts(ref line);
					Copyright_LorriVik_g11._g13(ref line);
					Copyright_LorriVik_g11.Copyright_LorriVik_g16(ref line);
					_g585._g643(line);
					_g539.Copyright_LorriVik_g546(ref line);
					_g689.Copyright_LorriVik_g701(ref line, isLocalDeclaration);
					WarnTypeId(ref line);
					// Varargs lines are rewritten in place; when ConvertVarArgs handled the line,
					// it is emitted without the passes below.
					if (state.usesVarArgs)
					{
						ConvertVarArgs(ref line, target, ref state.paramCountDeclared, out bool varArgsHandled);
						if (varArgsHandled)
						{
							return false;
						}
					}
				}
				// _g449 runs unless the _g585 test on the line kind excludes it.
				if (!_g585.Copyright_LorriVik_g621(lineKind))
				{
					_g449.Copyright_LorriVik_g526(ref line, isFieldDeclaration);
				}
				switch (lineKind)
				{
				case _g584.Other:
				case _g584.MethodHeader:
				case _g584.FieldDeclaration:
					_g439._g447(ref line, lineKind == _g584.MethodHeader, state._g3889, "");
					break;
				default:
					break;
				}
				// With return information recorded for the method, the expression after the return
				// keyword is offered to _g3935. On success the line is rebuilt as indent, keyword,
				// value and ";". For example, "return x ;" yields the value "x".
				if (lineKind == _g584.Other && _g2940._g2968(line, 0, _g1017._g1057, true, true) && state.methodReturnInfo != null)
				{
					int keywordIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, _g1017._g1057);
					if (keywordIndex > -1)
					{
						string returnValue = line.Substring(keywordIndex + _g1017._g1057.Length).TrimStart().TrimEnd(';', ' ');
						if (state.methodReturnInfo._g3935(ref returnValue, false))
						{
							line = _g2940.Copyright_LorriVik_g2961(line) + _g1017._g1057 + " " + returnValue + ";";
						}
					}
				}
				Copyright_LorriVik_g11._g15(ref line);
				_g857._g859(ref line, state._g3892);
				_g857._g860(ref line, _g1017._g1063);
				if (lineKind == _g584.Other || lineKind == _g584.FieldDeclaration)
				{
					_g857._g864(ref line);
					if (_g168._g172)
					{
						_g184._g188(line);
						_g184._g189(line);
						if (lineKind == _g584.Other)
						{
							_g184._g190(line);
						}
					}
					_g4095._g4102(ref line);
					_g539._g547(ref line, _g3939._g3940._g2784, state.isStaticMethod, "", isLocalDeclaration | isFieldDeclaration);
					_g539._g548(ref line, state.isStaticMethod);
				}
				// First pass over member and type usages, enabled by _g585._g587. A usage pass
				// that turns the line into "ignore" makes it be consumed.
				if (lineKind == _g584.Other || lineKind == _g584.FieldDeclaration)
				{
					if (_g585._g587)
					{
						ConvertMemberUsages(ref line, lineKind, isLocalDeclaration, lines, ref originalIndex, out bool ignoreLine, true);
						if (ignoreLine)
						{
							return true;
						}
						if (!state.inInterface && lineKind == _g584.Other)
						{
							ConvertTypeUsages(ref line, lineKind, isLocalDeclaration, target, lines, index, ref originalIndex, true, state);
						}
					}
				}
				_g539._g549(ref line);
				if (lineKind == _g584.Other || lineKind == _g584.FieldDeclaration)
				{
					Copyright_LorriVik_g2326._g2382(ref line);
					Copyright_LorriVik_g2326._g2380(ref line);
					Copyright_LorriVik_g2326._g2358(ref line);
					EnumConstants.Qualify(ref line);
				}
				// Inside a type (_g2757 > 0), every occurrence of _g1017._g1063 is handed to
				// _g2608._g2612 once per property, together with the property name and
				// "get"/"set".
				if (_g3939._g3940._g2757 > 0)
				{
					IReadOnlyList<_g840> properties = _g3939._g3940._g3949;
					if (properties != null)
					{
						foreach (_g840 property in properties)
						{
							int position = -1;
							while ((position = _g2940.Copyright_LorriVik_g2991(line, _g1017._g1063, position + 1, true)) > -1)
							{
								if (App.Copyright_LorriVik_g131)
								{
									return true;
								}
								_g2608._g2612(ref line, position + _g1017._g1063.Length, property._g408, "get", "set");
							}
						}
					}
				}
				// Second usage pass (firstPass false), followed by condition, sizeof and related
				// rewrites.
				if (lineKind == _g584.Other || lineKind == _g584.FieldDeclaration)
				{
					_g930.Copyright_LorriVik_g931(ref line, state.currentMethodName, state.methodParameters);
					ConvertMemberUsages(ref line, lineKind, isLocalDeclaration, lines, ref originalIndex, out bool ignoreConvertedLine, false);
					if (ignoreConvertedLine)
					{
						return true;
					}
					if (lineKind == _g584.Other)
					{
						Copyright_LorriVik_g2326._g2369(ref line, state.Copyright_LorriVik_g3891);
					}
					ConvertConditions(ref line);
					_g539.Copyright_LorriVik_g541(ref line);
					if (!state.inInterface && lineKind == _g584.Other)
					{
						ConvertTypeUsages(ref line, lineKind, isLocalDeclaration, target, lines, index, ref originalIndex, false, state);
					}
					Copyright_LorriVik_g2326._g2337(ref line);
					ConvertSizeOf(ref line);
					_g689._g718(ref line);
				}
				// delete conversion runs for every line kind; the destructor flag decides between
				// close() calls and null assignment.
				ConvertDelete(ref line, state.deleteCallsClose);
				_g689._g717(ref line);
				if (lineKind == _g584.Other || lineKind == _g584.FieldDeclaration)
				{
					Copyright_LorriVik_g2326._g2350(ref line);
				}
				if (lineKind == _g584.Other)
				{
					Copyright_LorriVik_g2326._g2345(ref line);
					ConvertThrow(ref line);
					if (_g4095._g4125(ref line, target))
					{
						return true;
					}
					_g4095._g4105(ref line);
					// A structured binding gets a warning and is emitted without the later passes.
					if (IsDecompositionDeclaration(line))
					{
						return false;
					}
					Copyright_LorriVik_g2326._g2359(ref line);
				}
				if (lineKind == _g584.Other || lineKind == _g584.FieldDeclaration)
				{
					Copyright_LorriVik_g2326._g2385(ref line);
					Copyright_LorriVik_g2326._g2340(ref line);
				}
			}

			// Passes shared by every line that reaches this point. Mentioning the
			// package-qualified pair class registers the PairTuple helper.
			_g0._g5(ref line);
			_g4095._g4112(ref line);
			Copyright_LorriVik_g2326._g2384(ref line);
			if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, HelperClasses.PairTupleClassNamePackageQualified) > -1)
			{
				_g3817._g3825(Copyright_LorriVik_g3816.PairTuple);
			}
			Copyright_LorriVik_g2266._g2324(ref line);
			Copyright_LorriVik_g2326.Copyright_LorriVik_g2386(ref line);
			return false;
		}
	}
	/// <summary>
	/// Clears per-method state. HandleBraceLine calls it when a method block closes and again when
	/// a class block closes.
	/// </summary>
	private static void ResetMemberState(_g3862 state)
	{
		_g3939._g3940._g2742();
		state._g3893.Clear();
		state.inMethodBody = false;
		state.currentMethodName = "";
		state.deleteCallsClose = false;
		state.methodHeaderFlag = false;
		state.isStaticMethod = false;
		state.usesVarArgs = false;
		state.paramCountDeclared = false;
		state.needsSuperClose = false;
		state.methodReturnInfo = null;
		state.methodParameters.Clear();
		state.Copyright_LorriVik_g3891.Clear();
		_g255._g260();
	}
	/// <summary>
	/// A namespace counts as empty when every line up to its matching close brace is blank, a lone
	/// brace, another namespace header or already "ignore". An empty namespace has its whole range,
	/// header included, marked "ignore". For example, "namespace a {", "namespace b {", "}", "}" is
	/// dropped entirely.
	/// </summary>
	private static bool IgnoreEmptyNamespace(List<string> lines, int index)
	{
		int closeBrace = _g965.Copyright_LorriVik_g971(lines, index);
		if (closeBrace > -1)
		{
			bool hasContent = false;
			for (int lineIndex = index + 1; lineIndex < closeBrace; lineIndex++)
			{
				if (lines[lineIndex].Trim().Length > 0 && lines[lineIndex].Trim() != "{" && lines[lineIndex].Trim() != "}" && !_g2940._g2968(lines[lineIndex], 0, "namespace ", true, true) && lines[lineIndex] != "ignore")
				{
					hasContent = true;
					break;
				}
			}
			if (!hasContent)
			{
				for (int lineIndex = index; lineIndex <= closeBrace; lineIndex++)
				{
					lines[lineIndex] = "ignore";
				}
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Runs _g3982 for the current class and then for each recorded base type, with the base flag
	/// set, and then the three other type-usage rewrites. The declaration flag is true for local
	/// and field declarations.
	/// </summary>
	private static void ConvertTypeUsages(ref string line, _g584 lineKind, bool isLocalDeclaration, StringBuilder target, List<string> lines, int index, ref int originalIndex, bool firstPass, _g3862 state)
	{
		_g4083._g3940._g3982(ref line, _g3939._g3940._g2765(), false, target, lines, ref originalIndex, isLocalDeclaration || lineKind == _g584.FieldDeclaration, firstPass, state);
		if (_g3939._g3940._g2765().Length > 0)
		{
			HashSet<string> baseTypes = _g4083._g3940._g909;
			if (baseTypes != null)
			{
				foreach (string baseType in baseTypes)
				{
					_g4083._g3940._g3982(ref line, baseType, true, target, lines, ref originalIndex, isLocalDeclaration || lineKind == _g584.FieldDeclaration, firstPass, state);
				}
			}
		}
		_g4083._g3940._g3983(ref line, _g3939._g3940._g2765(), target, lines, ref originalIndex, isLocalDeclaration || lineKind == _g584.FieldDeclaration, firstPass, state);
		_g4083._g3940._g4089(ref line, _g3939._g3940._g2765(), _g3939._g3940._g2784, target, lines, ref originalIndex, isLocalDeclaration || lineKind == _g584.FieldDeclaration, firstPass, state);
		_g4083._g3940._g4090(ref line, _g3939._g3940._g2765(), target, lines, ref originalIndex, isLocalDeclaration || lineKind == _g584.FieldDeclaration, firstPass, state);
	}

	/// <summary>
	/// Same shape as ConvertTypeUsages for member usages. The _g4015 step runs only for statements,
	/// and ignoreLine reports whether some step turned the line into "ignore".
	/// </summary>
	private static void ConvertMemberUsages(ref string line, _g584 lineKind, bool isLocalDeclaration, List<string> lines, ref int originalIndex, out bool ignoreLine, bool firstPass)
	{
		_g4083._g3940._g4013(ref line, _g3939._g3940._g2765(), false, lines, ref originalIndex, isLocalDeclaration || lineKind == _g584.FieldDeclaration, firstPass);
		if (_g3939._g3940._g2765().Length > 0)
		{
			HashSet<string> baseTypes = _g4083._g3940._g909;
			if (baseTypes != null)
			{
				foreach (string baseType in baseTypes)
				{
					_g4083._g3940._g4013(ref line, baseType, true, lines, ref originalIndex, isLocalDeclaration || lineKind == _g584.FieldDeclaration, firstPass);
				}
			}
		}
		_g4083._g3940._g4014(ref line, _g3939._g3940._g2765(), lines, ref originalIndex, isLocalDeclaration || lineKind == _g584.FieldDeclaration, firstPass);
		_g4083._g3940._g4092(ref line, _g3939._g3940._g2765(), lines, ref originalIndex, isLocalDeclaration || lineKind == _g584.FieldDeclaration, firstPass);
		if (lineKind == _g584.Other)
		{
			_g4083._g3940._g4015(ref line, lines, ref originalIndex, isLocalDeclaration, firstPass);
		}
		if (line == "ignore")
		{
			ignoreLine = true;
			return;
		}
		else
		{
			ignoreLine = false;
		}
	}

	/// <summary>
	/// Converts a method-like header. consumed makes the caller drop the line, done makes it emit
	/// the line immediately, and non-empty insertedLines are queued by the caller. With none of
	/// these, the caller continues into the shared passes. The order matters: the orphan check,
	/// then redirection, then _g19._g22 (which can make later steps pointless), then pushing the
	/// method block, then modifier edits.
	/// </summary>
	private static void ConvertMethodHeader(ref string line, _g3862 state, ref _g584 lineKind, bool wrapGlobals, ref StringBuilder target, StringBuilder output, List<string> lines, ref int index, ref int originalIndex, bool isMethodBlockStart, string attributeText, bool isFunctionPointer, ref string trailingComment, out bool consumed, out bool done, List<string> insertedLines, out bool addEndif, bool localFunctionPointer, Stack<string> includeStack)
	{
		consumed = false;
		done = false;
		addEndif = false;
		// Lines matched by _g585._g639 pass through _g202, lose their trailing comment and are
		// emitted.
		if (_g585._g639(line))
		{
			done = true;
			line = Copyright_LorriVik_g191._g202(line);
			trailingComment = "";
			return;
		}
		_g19.Copyright_LorriVik_g36(ref line, ref lineKind, lines, index);
		bool isOrphan = Copyright_LorriVik_g721._g735(lineKind, line);
		// Orphaned implementations that _g585._g650 accepts are consumed.
		if (isOrphan && _g585._g650(line, lines, index))
		{
			consumed = true;
			return;
		}
		// For a top-level header when globals are wrapped, target may be redirected. Inside a
		// namespace, a header at column zero and every non-blank line from its "{" to the matching
		// "}" get one indent unit.
		if (wrapGlobals && _g3939._g3940._g2757 == 0 && !state.inInterface && !isOrphan && !isFunctionPointer)
		{
			_g740._g753(ref target);
			if (state._g3889.Length > 0 && _g2940.Copyright_LorriVik_g2961(line).Length == 0)
			{
				line = _g3662._g3673 + line;
				int openBrace = _g3105.Copyright_LorriVik_g3156(lines, index + 1, true);
				if (openBrace > -1 && _g2940._g2968(lines[openBrace], 0, '{', true))
				{
					int closeBrace = _g965.Copyright_LorriVik_g971(lines, openBrace);
					if (closeBrace > -1)
					{
						for (int lineIndex = openBrace; lineIndex <= closeBrace; lineIndex++)
						{
							if (lines[lineIndex].Trim().Length > 0)
							{
								lines[lineIndex] = _g3662._g3673 + lines[lineIndex];
							}
						}
					}
				}
			}
		}
		else if (isOrphan)
		{
			target = output;
		}
		string className = _g3939._g3940._g2765();
		// _g19._g22 decides whether the header is skipped, is a prototype, lacks an implementation
		// or is a local method, sets the method name, and may supply lines to insert.
		_g19._g22(ref line, ref lineKind, true, lines, ref index, target, ref originalIndex, isMethodBlockStart, className, state.lastTypeName, attributeText, _g2253._g2259(state._g3889, -1), out bool skipHeader, out bool isPrototype, out state.currentMethodName, out bool implementationMissing, out bool isLocalMethod, insertedLines, out addEndif, includeStack);
		bool isAbstract = false, isConstructor = false, isDestructor = false;
		if (!skipHeader && !isPrototype)
		{
			if (isFunctionPointer)
			{
				_g19.Copyright_LorriVik_g21(ref line, lines, ref originalIndex, state.inMethodBody, false, false, state._g3888);
			}
			if (_g585._g605(line) && _g585.Copyright_LorriVik_g656(line, out string pointerName))
			{
				Copyright_LorriVik_g3746._g3750(ref line, ref pointerName, state, lines, index, ref originalIndex, target, state._g3888);
			}
			_g19._g24(ref line, lineKind, true, lines, index, className, out isPrototype, ref state.currentMethodName, out isAbstract, out isConstructor, implementationMissing, out state.needsSuperClose, out bool unusedFlag, out isDestructor);
		}
		// The destructor flag lasts for this method body only, because ResetMemberState clears it
		// when the method block closes.
		if (isDestructor)
		{
			state.deleteCallsClose = true;
		}
		if (isConstructor && Copyright_LorriVik_g2266._g2307(state.currentMethodName, out string renamed))
		{
			line = _g2940._g2985(line, state.currentMethodName, renamed, false, true);
		}
		// Inserted lines take priority: the caller queues them and consumes this line.
		if (insertedLines.Count > 0)
		{
			return;
		}
		else if (skipHeader)
		{
			consumed = true;
			return;
		}
		bool isStatic = _g2940._g2989(line, _g1017.Copyright_LorriVik_g406, 0, true) > -1;
		// When _g930._g932 takes over the method, the header is consumed and index is decremented,
		// so the loop reads lines[index] again outside a method body.
		if (!isFunctionPointer && !isAbstract && !isLocalMethod)
		{
			_g19._g39(lines, index);
			if (_g930._g932(lines, index, isStatic || _g740._g754(target) && !isOrphan, state.methodParameters, state.currentMethodName, state._g3888))
			{
				consumed = true;
				state.inMethodBody = false;
				index = index - 1;
				return;
			}
		}
		// Only real bodies push a MethodBlock; abstract methods, function pointers and local
		// methods push nothing.
		if (!isAbstract && !isFunctionPointer && !isLocalMethod)
		{
			state.inMethodBody = true;
			state._g3887.Push(new _g3763(_g3762.MethodBlock));
		}
		// A prototype with an implementation passes through with no flags set, so the caller runs
		// the shared passes. A missing implementation is passed through _g202, or gets a fixed
		// marker text with the class and method names.
		if (isPrototype)
		{
			if (implementationMissing)
			{
				if (_g168._g172)
				{
					_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.MethodImplementationNotFound);
					line = Copyright_LorriVik_g191._g202(line);
				}
				else
				{
					line = Copyright_LorriVik_g191._g202(line) + "Tangible Method Implementation Not Found" + _g3939._g3940._g2774 + "-" + state.currentMethodName;
				}
				done = true;
			}
			return;
		}
		List<string> overloads = new List<string>();
		// The static keyword is removed from function-pointer headers and is not recorded as
		// static.
		if (isStatic & isFunctionPointer)
		{
			line = _g2940._g2985(line, _g1017.Copyright_LorriVik_g406 + " ", "", false, true);
			isStatic = false;
		}
		state.isStaticMethod = isStatic;
		// Counted before _g3747 rewrites the header, and used at the end for headers inside a
		// type.
		int defaultArgCount = _g585.Copyright_LorriVik_g631(line);
		Copyright_LorriVik_g3746._g3747(ref line, state, lines, ref index, target, state.currentMethodName, out state.usesVarArgs, overloads, className, _g3939._g3940._g2784, isAbstract, isStatic, state.templateSuffix, out state.methodHeaderFlag, isConstructor, false, lineKind, state._g3888, localFunctionPointer, out _g415 returnInfo, "");
		// main gets the public modifier.
		if (line.Trim() == "static void main(String[] args)" || line.Trim() == "static int main(String[] args)")
		{
			line = _g2940.Copyright_LorriVik_g2961(line) + "public " + line.TrimStart();
		}
		else if (!isConstructor && _g4083._g3940._g3068(out string newName, out _g4082 nameKind))
		{
			if (nameKind != default(_g4082))
			{
				_g4083._g3940._g4094(state.currentMethodName, nameKind);
			}
			line = _g2940._g2985(line, state.currentMethodName, newName, false, true);
			state.currentMethodName = newName;
		}
		// Return information for the body's return statements, or null to disable that rewrite.
		if (returnInfo != null)
		{
			state.methodReturnInfo = new _g3922(returnInfo.Copyright_LorriVik_g416, returnInfo._g417, returnInfo._g418, state.methodHeaderFlag);
		}
		else
		{
			state.methodReturnInfo = null;
		}
		// The template suffix belongs to this header only.
		state.templateSuffix = "";
		if (line == "ignore" || lineKind == _g584.FunctionPointer)
		{
			consumed = true;
			return;
		}
		if (state.Copyright_LorriVik_g3891.Count > 0)
		{
			_g3817._g3825(Copyright_LorriVik_g3816.RefObject);
		}
		if (implementationMissing)
		{
			if (_g168._g172)
			{
				_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.MethodImplementationNotFound);
				line = Copyright_LorriVik_g191._g202(line);
			}
			else
			{
				line = Copyright_LorriVik_g191._g202(line) + "Tangible Method Implementation Not Found" + _g3939._g3940._g2774 + "-" + state.currentMethodName;
			}
			done = true;
			return;
		}
		bool isOperatorConversion = false;
		if (_g2940._g2968(line, 0, _g1017.Copyright_LorriVik_g1071, true, true))
		{
			if (isAbstract)
			{
				line = _g2940._g2985(line, _g1017.Copyright_LorriVik_g1071 + " ", "", false, true);
			}
		}
		// An abstract header ending in "=0;" is rewritten by _g19._g20 and prefixed with
		// _g1017._g1018 unless it sits in an interface.
		if (isAbstract && Copyright_LorriVik_g2916._g2924(Copyright_LorriVik_g2916._g2917(line), "=0;"))
		{
			_g19._g20(ref line);
			if (!state.inInterface)
			{
				line = _g2940.Copyright_LorriVik_g2961(line) + _g1017._g1018 + " " + line.Trim();
			}
		}
		// The "__property " text is removed only when the header has a trailing comment, which is
		// then dropped.
		if (lineKind == _g584.DeclspecProperty)
		{
			int propertyIndex = _g2940.Copyright_LorriVik_g2991(line, "__property ", 0, true);
			if (propertyIndex > -1 && trailingComment.Length > 0)
			{
				trailingComment = "";
				line = line.Remove(propertyIndex, "__property ".Length);
			}
		}
		else if (_g585._g612(line))
		{
			isOperatorConversion = true;
			// Reference return is read from the line as it was before conversion (_g168._g169),
			// compacted.
			bool returnsReference = Copyright_LorriVik_g2916._g2917(_g168._g169).Contains("&operator");
			Copyright_LorriVik_g3746._g3748(ref line, returnsReference, lines, index);
		}
		// Operator methods. The copy-assignment name is renamed with a warning unless the line
		// contains "&&". The call operator gets the _g2708._g2709 name. Every other operator
		// either gets a warning or is converted and emitted at once.
		if (!isOperatorConversion && _g2940._g2968(state.currentMethodName, 0, _g1017._g1048, false, true))
		{
			if (state.currentMethodName == _g1017._g1048 + " =")
			{
				if (_g2940._g2989(line, "&&", 0, true) == -1)
				{
					_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.CopyFromMethodConvertedFromCopyAssignmentOperator);
					line = _g2940._g2983(line, _g1017._g1048 + " =", _g585._g678, false, true);
					state.currentMethodName = _g585._g678;
				}
			}
			else if (state.currentMethodName == _g1017._g1048 + " ()")
			{
				line = _g2940._g2985(line, _g1017._g1048 + " ()", _g2708._g2709, false, true);
			}
			else
			{
				if (_g875._g877(line) == _g874.OpNotConverted)
				{
					_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.OperatorCannotBeConverted);
				}
				else
				{
					_g875.Copyright_LorriVik_g876(ref line);
					_g3773._g3777(ref line, state._g3888, _g3939._g3940.Copyright_LorriVik_g2786, false);
				}
				done = true;
				return;
			}
		}
		// Orphaned implementations get a fixed marker text with the method name in their trailing
		// comment.
		if (isOrphan)
		{
			trailingComment = trailingComment + "Tangible Orphaned Method Implementation" + state.currentMethodName;
		}
		bool hasVirtual = _g2940.Copyright_LorriVik_g2991(line, _g1017.Copyright_LorriVik_g1071, 0, true) > -1;
		bool hasOverride = _g2940.Copyright_LorriVik_g2991(line, _g1017._g1050, 0, true) > -1;
		// hasFinal counts the keyword only when it appears before the first '(', so a match in the
		// parameter list does not count.
		bool hasFinal = _g2940.Copyright_LorriVik_g2991(line, _g1017._g1035, 0, true) > -1 && _g2940.Copyright_LorriVik_g2991(line, _g1017._g1035, 0, true) < line.IndexOf('(');
		// The _g1071 keyword is removed from the line when hasFinal or hasOverride is also true.
		if (hasVirtual)
		{
			if (hasFinal)
			{
				line = _g2940._g2985(line, _g1017.Copyright_LorriVik_g1071 + " ", "", false, true);
			}
			else if (hasOverride)
			{
				line = _g2940._g2985(line, _g1017.Copyright_LorriVik_g1071 + " ", "", false, true);
			}
		}
		// Plain instance methods that are not private get the _g1035 keyword, placed after a
		// leading public, protected or private, or at the start when no modifier leads. A leading
		// "private" gets nothing.
		if (!isStatic && !isConstructor && !isAbstract && !hasVirtual && !hasOverride && !hasFinal && state._g3888 != "private" && !_g3939._g3940._g3948)
		{
			if (state._g3888.Length != 0 || _g3939._g3940.Copyright_LorriVik_g2786)
			{
				string accessModifier = GetAccessModifier(line);
				if (accessModifier.Length > 0)
				{
					if (accessModifier != "private")
					{
						line = _g2940._g2985(line, accessModifier, accessModifier + " " + _g1017._g1035, false, true);
					}
				}
				else
				{
					line = _g2940.Copyright_LorriVik_g2961(line) + _g1017._g1035 + " " + line.TrimStart();
				}
			}
		}
		// The _g1050 marker is added when the method was virtual, or when the base lookup _g917
		// reports that it overrides and is not excluded.
		if (!isAbstract && !isFunctionPointer && lineKind == _g584.MethodHeader && !hasOverride && _g4083._g3940._g917(state.currentMethodName, _g3939._g3940._g2774, _g3939._g3940.Copyright_LorriVik_g2756, out bool overridesBase, out bool excluded) && !excluded && (hasVirtual || overridesBase))
		{
			line = _g2940.Copyright_LorriVik_g2961(line) + _g1017._g1050 + " " + line.TrimStart();
		}
		if (!state.inInterface || isStatic)
		{
			// Non-static methods bound for a _g740._g754 target get the static keyword, then
			// access modifiers are applied with _g3777, unless the method is local.
			if (!isStatic && !isFunctionPointer && _g740._g754(target) && !isOrphan)
			{
				string accessModifier = GetAccessModifier(line);
				if (accessModifier.Length > 0)
				{
					line = _g2940._g2985(line, accessModifier, accessModifier + " " + _g1017.Copyright_LorriVik_g406, false, true);
				}
				else
				{
					line = _g2940.Copyright_LorriVik_g2961(line) + _g1017.Copyright_LorriVik_g406 + " " + line.TrimStart();
				}
			}
			if (!isLocalMethod)
			{
				if (isOrphan || _g740._g754(target))
				{
					_g3773._g3777(ref line, _g1017._g1054, _g3939._g3940.Copyright_LorriVik_g2786, isFunctionPointer);
				}
				else
				{
					_g3773._g3777(ref line, state._g3888, _g3939._g3940.Copyright_LorriVik_g2786, isFunctionPointer);
				}
			}
		}
		// API declarations with a DllImport attribute whose argument starts with a quote or '<'
		// are written straight to target. The library name is taken from the angle brackets or the
		// quoted string and passed to _g2374 with the native library set, and the header is
		// consumed.
		if (lineKind == _g584.APIDeclaration)
		{
			int importIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(attributeText, "DllImport");
			if (importIndex > -1)
			{
				int openParen = attributeText.IndexOf('(', importIndex);
				if (openParen > -1)
				{
					char firstChar = _g2940._g3005(attributeText, openParen + 1);
					if (firstChar.ToString() == "\"" || firstChar == '<')
					{
						_g2553._g2568(target);
						target.Append("\r\n" + line);
						string libraryName = "";
						if (firstChar == '<')
						{
							int angleIndex = attributeText.IndexOf('<');
							libraryName = "<" + _g222._g227(attributeText, angleIndex) + ">";
						}
						else
						{
							int quoteIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(attributeText, "\"", openParen);
							libraryName = _g2940._g2978(attributeText.Substring(quoteIndex));
						}
						Copyright_LorriVik_g2326._g2374(line, libraryName, state.nativeLibraries, target);
						consumed = true;
						return;
					}
				}
			}
		}
		// Overloads from _g3747 are written only when the option is on; the last argument says
		// whether the line lacks _g1072.
		if (overloads.Count > 0 && Options.Copyright_LorriVik_g2396._g2398)
		{
			_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.OverloadedMethodsCreated);
			Copyright_LorriVik_g3746.Copyright_LorriVik_g3751(state.currentMethodName, line, overloads, target, isConstructor, _g2940.Copyright_LorriVik_g2991(line, _g1017._g1072, 0, true) == -1);
		}
		if (state.inMethodBody)
		{
			// The method range from this line to its matching brace is handed to _g2343.
			Copyright_LorriVik_g2326._g2343(ref line, lines, index, _g965.Copyright_LorriVik_g971(lines, index));
		}
		if (!isConstructor && _g3939._g3940._g2757 > 0)
		{
			Copyright_LorriVik_g3381.Copyright_LorriVik_g3396(ref line, ref state.currentMethodName, defaultArgCount);
		}
		// A pending requires clause becomes bounds on the header's type parameters and is then
		// cleared.
		if (state.requiresClause.Length > 0)
		{
			ApplyRequiresClause(ref line, state.requiresClause);
			state.requiresClause = "";
		}
	}

	/// <summary>
	/// Every directive ends as handled, so the caller never emits it directly. Directives go to
	/// pendingComments with a "//" prefix when commentOut is set and "///" otherwise. A #define
	/// expanded inline is not queued at all.
	/// </summary>
	private static void ConvertPreprocessorLine(ref string line, ref _g3862 state, List<string> lines, int index, Stack<_g3862> conditionalStates, Stack<_g3939> conditionalContexts, List<string> pendingComments, _g2809 macroDefinitions, ref string trailingComment, out bool handled)
	{
		bool commentOut;

		bool expandedInline = false;
		if (_g2940._g2968(line, 0, "#define ", true, true))
		{
			// Macro option on: a #define of a known macro warns only when it has a body and sits
			// inside a conditional. A #define with a body either warns and is expanded inline
			// (second option on) or is dropped. commentOut holds only for a bare "#define NAME".
			if (Options._g780._g800)
			{
				int defineIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, "#define ");
				string definition = line.Substring(defineIndex + "#define ".Length).Trim();
				string macroName = _g2253._g2262(definition, 0);
				if (macroDefinitions != null && macroDefinitions._g2822(macroName))
				{
					if (conditionalStates.Count > 0 && definition != macroName)
					{
						_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.DefineMacroDefinedInConditionalsCanOnlyBeReplacedWithinConditionalScope);
					}
				}
				else if (definition != macroName)
				{
					if (Options._g780._g802)
					{
						_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.MacroReplacedInLine);
						expandedInline = true;
					}
					else
					{
						handled = true;
						return;
					}
				}
				if (definition == macroName)
				{
					commentOut = true;
				}
				else
				{
					commentOut = false;
				}
			}
			else
			{
				// Macro option off: without the inline option the #define is dropped; with it, the
				// define is queued with "///".
				if (!Options._g780._g802)
				{
					handled = true;
					return;
				}
				commentOut = false;
			}
		}
		else
		{
			// Directives other than #else, #elif and #endif get a warning. _g3662._g3677 then
			// updates the conditional stacks and may replace the active state.
			string directive = line.TrimStart();
			if (!Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(directive, "#else") && !Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(directive, "#elif") && !Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(directive, "#endif"))
			{
				_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.NoPreprocessor);
			}
			commentOut = Copyright_LorriVik_g2326._g2349(directive);
			_g3662._g3677(directive, lines, index, conditionalStates, ref state, conditionalContexts);
		}
		// The trailing comment travels with the queued directive instead of being emitted
		// separately.
		if (trailingComment.Length > 0)
		{
			line = line + " " + Copyright_LorriVik_g191._g193 + trailingComment;
			trailingComment = "";
		}
		if (commentOut)
		{
			line = _g2940.Copyright_LorriVik_g2961(line) + "//" + line.TrimStart();
		}
		else if (!expandedInline)
		{
			line = _g2940.Copyright_LorriVik_g2961(line) + "///" + line.TrimStart();
		}
		_g2553._g2570(pendingComments);
		if (!expandedInline)
		{
			pendingComments.Add(line);
		}
		handled = true;
	}

	/// <summary>
	/// Unions get a warning, and when the line after the close brace carries the ';' the close
	/// brace lacks, that line is passed through _g202; no block is pushed. Classes and structs are
	/// rewritten into Java type headers, and a block is pushed whose kind depends on the interface
	/// test. The type is registered with the type tables, and equality, exception and close
	/// interfaces are added as the recorded type info asks.
	/// </summary>
	private static void ConvertTypeHeader(ref string line, _g3862 state, _g584 lineKind, List<string> lines, int index)
	{
		bool isAbstract, isFinal;
		string keyword, typeName;

		if (lineKind == _g584.UnionHeader)
		{
			_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.UnionsNotSupported);
			int closeBrace = _g965.Copyright_LorriVik_g971(lines, index);
			if (closeBrace > -1)
			{
				_g965._g968(ref line, lines, index);
				if (!Copyright_LorriVik_g2916._g2923(lines[closeBrace], ';') && closeBrace + 1 < lines.Count && Copyright_LorriVik_g2916._g2923(lines[closeBrace + 1], ';'))
				{
					lines[closeBrace + 1] = Copyright_LorriVik_g191._g202(lines[closeBrace + 1]);
				}
			}
			return;
		}
		_g585._g640(line, lineKind, out isAbstract, out isFinal, out keyword, out typeName);
		if (lineKind != _g584.UnionHeader)
		{
			_g47._g50(ref line, keyword, typeName, out bool hadUnconvertedModifiers);
			if (hadUnconvertedModifiers)
			{
				_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.OriginalTypeDeclarationContainedUnconvertedModifiers);
			}
		}
		int templateParameterCount;
		if (state.templateParameters == null)
		{
			templateParameterCount = 0;
		}
		else
		{
			templateParameterCount = state.templateParameters.Count;
		}
		_g47._g48(ref line, typeName, templateParameterCount, keyword, Copyright_LorriVik_g2326._g2367(line), state._g3888, isFinal);
		List<_g419> baseTypes = new List<_g419>();
		if (lineKind == _g584.ClassHeader || lineKind == _g584.StructureHeader)
		{
			Copyright_LorriVik_g896 inheritanceInfo;
			_g47.Copyright_LorriVik_g51(ref line, lineKind == _g584.StructureHeader, baseTypes, out inheritanceInfo);
			_g585._g660(baseTypes, state.templateParameters);
		}
		// An unnamed type gets the name "AnonymousClass", adjusted by _g903, with a warning.
		if (typeName.Length == 0)
		{
			typeName = "AnonymousClass";
			_g4083._g3940._g903(ref typeName);
			_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.ClassesMustBeNamed);
			line = _g2940._g2983(line, keyword, keyword + " " + typeName, false, true);
		}
		line = _g2940._g2985(line, _g1017._g1060, _g1017._g1024, false, true);
		_g47._g49(ref line);
		bool modifierMoved;
		// A " _g1035" modifier is moved in front of the _g1024 keyword, and modifierMoved records
		// the move for registration.
		if (_g2940._g2989(line, " " + _g1017._g1035, 0, true) > -1)
		{
			line = _g2940._g2983(line, " " + _g1017._g1035, "", false, true);
			int keywordIndex = _g2940.Copyright_LorriVik_g2991(line, _g1017._g1024, 0, true);
			line = line.Insert(keywordIndex, _g1017._g1035 + " ");
			modifierMoved = true;
		}
		else
		{
			modifierMoved = false;
		}
		line = _g2940._g2985(line, _g1017._g1018 + " " + _g1017._g1035, _g1017._g1035, false, true);
		// Classes start with _g1017._g1052 access and structs with _g1017._g1054; the value is
		// pushed for HandleBraceLine to pop.
		if (lineKind == _g584.ClassHeader)
		{
			state._g3888 = _g1017._g1052;
		}
		else
		{
			state._g3888 = _g1017._g1054;
		}
		state.accessStack.Push(state._g3888);

		bool isInterface = false;
		// A type with _g1018 in its header becomes an interface only when its type info has _g2872
		// and it is abstract or final: the _g1018 keyword goes, and _g1024 becomes _g1043.
		if (_g2940.Copyright_LorriVik_g2991(line, _g1017._g1018, 0, true) > -1)
		{
			_g3992 typeInfo = _g4083._g3940._g3035(typeName, templateParameterCount);
			if (typeInfo != null && typeInfo._g2872 && (isAbstract || isFinal))
			{
				line = _g2940._g2985(line, _g1017._g1018 + " ", "", false, true);
				line = _g2940._g2985(line, _g1017._g1024, _g1017._g1043, false, true);
				isInterface = true;
				state.inInterface = true;
			}
		}
		if (isInterface)
		{
			state._g3887.Push(new _g3763(_g3762.InterfaceBlock, typeName));
		}
		else
		{
			state._g3887.Push(new _g3763(_g3762.ClassBlock, typeName));
		}
		if (state.templateSuffix.Length > 0)
		{
			line = line + state.templateSuffix;
			state.templateSuffix = "";
		}
		// Once the first interface-like base (per _g585._g649) has appeared, every later base
		// joins that list. For example, bases A (class), B (interface), C (class) give " _g1032 A
		// _g1042 B, C", and more than one class base raises the MultipleInheritance warning.
		int interfaceCount = 0;
		if (baseTypes.Count > 0)
		{
			int classCount = 0;
			foreach (_g419 baseType in baseTypes)
			{
				string baseName = baseType.Copyright_LorriVik_g421 + baseType._g423;
				if (interfaceCount > 0 || _g585._g649(baseType._g422, baseType._g424))
				{
					if (interfaceCount == 0)
					{
						if (isInterface)
						{
							line = line + " " + _g1017._g1032 + " " + baseName;
						}
						else
						{
							line = line + " " + _g1017._g1042 + " " + baseName;
						}
					}
					else
					{
						line = line + ", " + baseName;
					}
					interfaceCount++;
				}
				else
				{
					if (classCount == 0)
					{
						line = line + " " + _g1017._g1032 + " " + baseName;
					}
					else
					{
						line = line + ", " + baseName;
					}
					classCount++;
				}
			}
			if (classCount > 1)
			{
				_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.MultipleInheritance);
			}
		}
		// Types nested in another type (_g2757 > 0) get the static keyword before _g1024 when it
		// is missing.
		if (_g3939._g3940._g2757 > 0 && _g2940.Copyright_LorriVik_g2991(line, _g1017.Copyright_LorriVik_g406, 0, true) == -1)
		{
			line = _g2940._g2985(line, _g1017._g1024, _g1017.Copyright_LorriVik_g406 + " " + _g1017._g1024, false, true);
		}
		_g3939._g3940._g3947(typeName, state.templateParameters, Copyright_LorriVik_g271.ClassType, baseTypes, isAbstract, isFinal, modifierMoved);
		Copyright_LorriVik_g3381._g3393(typeName, _g2194._g2195(state.templateParameters));
		state.templateParameters = null;
		if (!isInterface && baseTypes != null)
		{
			List<string> baseNames = new List<string>();
			foreach (_g419 baseType in baseTypes)
			{
				baseNames.Add(baseType._g422 + baseType._g423);
			}
			Copyright_LorriVik_g3381._g3394(baseNames);
		}
		_g3939._g3940._g2788(baseTypes);
		_g3992 currentType = _g4083._g3940._g3034;
		if (currentType != null)
		{
			// Types flagged _g4002 implement Comparable of themselves. Fourteen lines are inserted
			// after the opening brace to build compareTo from lessThan (-1, 1 or 0), and the loop
			// converts them as ordinary lines.
			if (currentType._g4002)
			{
				if (interfaceCount == 0)
				{
					line = line + " " + _g1017._g1042 + " Comparable<" + typeName + ">";
				}
				else
				{
					line = line + ", Comparable<" + typeName + ">";
				}
				if (_g965._g972(lines, "{", index + 1, true, false, out int braceIndex, "", false))
				{
					string indent = _g2940._g2964 + _g3662._g3673;
					lines.Insert(braceIndex + 1, indent + "public int compareTo(" + typeName + " otherInstance)");
					lines.Insert(braceIndex + 2, indent + "{");
					lines.Insert(braceIndex + 3, indent + _g3662._g3673 + "if (lessThan(otherInstance))");
					lines.Insert(braceIndex + 4, indent + _g3662._g3673 + "{");
					lines.Insert(braceIndex + 5, indent + _g3662._g3673 + _g3662._g3673 + "return -1;");
					lines.Insert(braceIndex + 6, indent + _g3662._g3673 + "}");
					lines.Insert(braceIndex + 7, indent + _g3662._g3673 + "else if (otherInstance.lessThan(this))");
					lines.Insert(braceIndex + 8, indent + _g3662._g3673 + "{");
					lines.Insert(braceIndex + 9, indent + _g3662._g3673 + _g3662._g3673 + "return 1;");
					lines.Insert(braceIndex + 10, indent + _g3662._g3673 + "}");
					lines.Insert(braceIndex + 11, "");
					lines.Insert(braceIndex + 12, indent + _g3662._g3673 + "return 0;");
					lines.Insert(braceIndex + 13, indent + "}");
					lines.Insert(braceIndex + 14, "");
				}
			}
			if (baseTypes.Count == 0 && currentType.Copyright_LorriVik_g2866)
			{
				line = line + " " + _g1017._g1032 + " RuntimeException";
			}
			// The close interface java.io.Closeable is added when the type info asks for it and
			// "Closeable" is not yet in the line. It joins an existing _g1042 (or _g1032 for
			// interfaces) list with a comma, or starts a new clause.
			if (currentType._g2867 && !currentType.Copyright_LorriVik_g2876 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, "Closeable") == -1)
			{
				if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, isInterface ? _g1017._g1032 : _g1017._g1042) == -1)
				{
					line = line + " " + (isInterface ? _g1017._g1032 : _g1017._g1042) + " java.io.Closeable";
				}
				else
				{
					line = line + ", java.io.Closeable";
				}
			}
		}
		if (Copyright_LorriVik_g2266._g2307(typeName, out string renamed))
		{
			line = _g2940._g2985(line, typeName, renamed, false, true);
		}
		if (state.requiresClause.Length > 0)
		{
			ApplyRequiresClause(ref line, state.requiresClause);
			state.requiresClause = "";
		}
	}
	/// <summary>
	/// Handles lines that _g585._g598 classifies as braces or brace-like keywords. consumed means
	/// the line must not be emitted; isBraceLine without consumed means it is emitted as it is. An
	/// opening brace either completes the pending header block or pushes an UnknownBlock that waits
	/// for its close. A closing brace pops one block and undoes the state that block set up.
	/// </summary>
	private static void HandleBraceLine(ref string line, _g3862 state, out bool isBraceLine, out bool consumed, bool isFragment, ref StringBuilder target, StringBuilder output, List<string> lines, int index, ref string trailingComment, bool resetTypeName, List<string> pendingComments, ref int pendingCommentCount)
	{
		consumed = false;
		_g585._g598(line, state.inEnum, out isBraceLine, out bool isTry, out bool isElse, out bool isDo, out bool unusedFirst, out bool unusedSecond, out bool isOpening, out bool isClosing);
		if (isBraceLine)
		{
			if (isOpening)
			{
				_g3763 block;
				if (state._g3887.Count > 0)
				{
					block = state._g3887.Peek();
				}
				else
				{
					block = new _g3763(_g3762.UnknownBlock);
				}
				// A namespace's "{" is consumed, because Java has no namespace block.
				if (state._g3887.Count > 0 && block.Copyright_LorriVik_g3766 == _g3762.NamespaceBlock)
				{
					block._g3768();
					consumed = true;
					return;
				}
				if (state._g3887.Count > 0 && block._g3767 != _g933.WaitingForClosingBrace)
				{
					if (block.Copyright_LorriVik_g3766 == _g3762.ExternBlock || block.Copyright_LorriVik_g3766 == _g3762.ExceptBlock)
					{
						block._g3768();
						return;
					}
				}
				// With no pending header, a new UnknownBlock is pushed, unless the next line is a
				// lock statement that is moved up instead. A header still at
				// UninitializedCondition takes the brace through _g3768 rather than a new stack
				// entry.
				if (state._g3887.Count == 0 || block._g3767 != _g933.UninitializedCondition)
				{
					if (MoveFollowingLockLine(ref line, lines, index))
					{
						isBraceLine = false;
						return;
					}
					else
					{
						state._g3887.Push(new _g3763(_g3762.UnknownBlock, _g933.WaitingForClosingBrace));
						return;
					}
				}
				else if (block._g3767 == _g933.UninitializedCondition)
				{
					block._g3768();
					return;
				}
			}
			else
			{
				if (isClosing)
				{
					if (state._g3887.Count > 0)
					{
						// Closing a class, interface or enum records its name for a declarator
						// that may follow, unless resetTypeName is set.
						if (resetTypeName)
						{
							state.lastTypeName = "";
						}
						else
						{
							_g3762 blockKind = state._g3887.Peek().Copyright_LorriVik_g3766;
							switch (blockKind)
							{
								case _g3762.ClassBlock:
								case _g3762.InterfaceBlock:
								case _g3762.EnumBlock:
									state.lastTypeName = state._g3887.Peek()._g3765;
									break;
								default:
									state.lastTypeName = "";
									break;
							}
						}

						// PopBlock removes the top block even when it was not waiting for a brace;
						// in that case it returns null and every flag stays false.
						_g3763 closedBlock = PopBlock(state, lines, index, true, out bool closedClass, out bool closedInterface, out bool closedMethod, out bool closedEnum, out bool closedNamespace);
						if (closedEnum)
						{
							state.inEnum = false;
							state.enumConverter._g3787(line, target);
						}
						else if (closedNamespace)
						{
							_g3939._g3940._g2763();
							state._g3889 = _g3939._g3940._g2770();
							if (_g3939._g3940.Copyright_LorriVik_g2771.Length > 0)
							{
								int nextLine = _g3105.Copyright_LorriVik_g3156(lines, index + 1, true);
								if (nextLine > -1 && !_g2940._g2968(lines[nextLine], 0, '}', true) && !_g2940._g2968(lines[nextLine], 0, "namespace ", true, true))
								{
									if (!Copyright_LorriVik_g2916._g2924(output.ToString(), "\r\n"))
									{
										output.Append("\r\n");
									}
									output.Append("\r\npackage " + _g3939._g3940.Copyright_LorriVik_g2771 + ";");
									if (index + 1 < lines.Count && lines[index + 1].Trim().Length > 0)
									{
										output.Append("\r\n");
									}
									AppendParentPackageImports(output);
									AppendImportLines(output, state);
								}
							}
							target = output;
							consumed = true;
							return;
						}
						else if (closedMethod)
						{
							// The super.close() line goes into output before _g3770 writes the
							// closing brace below.
							if (state.needsSuperClose)
							{
								output.Append("\r\n" + _g2940.Copyright_LorriVik_g2961(line) + _g3662._g3673 + "super.close();");
							}
							ResetMemberState(state);
						}
						// Closing a type restores the enclosing type's access, or an empty access
						// at top level.
						if ((closedClass || closedInterface) && state.accessStack.Count > 0)
						{
							state.accessStack.Pop();
							if (state.accessStack.Count > 0)
							{
								state._g3888 = state.accessStack.Peek();
							}
							else
							{
								state._g3888 = "";
							}
						}
						if (closedInterface)
						{
							state.inInterface = false;
							_g3939._g3940._g2760();
						}
						else if (closedClass)
						{
							_g255._g257();
							state.nativeLibraries.Clear();
							_g3939._g3940._g2760();
							ResetMemberState(state);
						}
						if (!isFragment)
						{
							_g2553._g2568(target);
						}
						if (pendingComments.Count > 0)
						{
							_g539._g557(pendingComments, target, _g740._g754(target), ref pendingCommentCount);
						}
						if (closedBlock != null)
						{
							closedBlock._g3770(line, target, ref trailingComment, state.inMethodBody);
						}
						consumed = true;
						// Lines held for after the method are written once the code is back
						// outside a method body, indented like the brace plus one unit for
						// _g740._g754 targets.
						if (closedMethod && !state.inMethodBody && state._g3890.Count > 0)
						{
							foreach (string pendingLine in state._g3890)
							{
								if (_g740._g754(target))
								{
									target.Append("\r\n" + _g3662._g3673 + _g2940.Copyright_LorriVik_g2961(line) + pendingLine);
								}
								else
								{
									target.Append("\r\n" + _g2940.Copyright_LorriVik_g2961(line) + pendingLine);
								}
							}
							state._g3890.Clear();
						}
					}
					// The depth is reported even when the stack was already empty.
					_g4083._g3940.Copyright_LorriVik_g966(state._g3887.Count + 1);
					return;
				}
				else
				{
					// else and try push their blocks. do also calls _g965._g980 first, and all
					// three lines are emitted by the caller.
					if (isElse)
					{
						state.inMethodBody = true;
						state._g3887.Push(new _g3763(_g3762.ElseBlock));
						return;
					}
					else if (isTry)
					{
						state.inMethodBody = true;
						state._g3887.Push(new _g3763(_g3762.TryBlock));
						return;
					}
					else if (isDo)
					{
						state.inMethodBody = true;
						_g965._g980(lines, index);
						state._g3887.Push(new _g3763(_g3762.DoWhileBlock));
					}
				}
			}
		}
	}
	/// <summary>
	/// Imports each parent of a dotted package that _g760 accepts. For package "a.b.c", "a" and
	/// then "a.b" are checked; an accepted name is written as "import a.*;", and the first import
	/// gets a blank line before it. The full name itself is never imported.
	/// </summary>
	private static void AppendParentPackageImports(StringBuilder target)
	{
		if (_g3939._g3940.Copyright_LorriVik_g2771.IndexOf('.') > -1)
		{
			bool first = true;
			int dotIndex = -1;
			while ((dotIndex = _g3939._g3940.Copyright_LorriVik_g2771.IndexOf('.', dotIndex + 1)) > -1)
			{
				if (App.Copyright_LorriVik_g131)
				{
					return;
				}
				string parentPackage = _g3939._g3940.Copyright_LorriVik_g2771.Substring(0, dotIndex);
				if (_g760.Copyright_LorriVik_g776(parentPackage))
				{
					if (first)
					{
						first = false;
						target.Append("\r\n");
					}
					target.Append("import " + parentPackage + ".*;\r\n");
				}
			}
		}
	}
	/// <summary>
	/// Writes a blank line and then each recorded import line, each ending in CRLF.
	/// </summary>
	private static void AppendImportLines(StringBuilder target, _g3862 state)
	{
		if (state.importLines.Count > 0)
		{
			target.Append("\r\n");
			foreach (string importLine in state.importLines)
			{
				target.Append(importLine + "\r\n");
			}
		}
	}
	private static void ReplaceWithNull(ref string line, IReadOnlyList<string> names)
	{
		if (names != null)
		{
			foreach (string name in names)
			{
				line = _g2940._g2985(line, name + "()", "null", true, true);
			}
		}
	}
	/// <summary>
	/// For "delete[] p;" the operand is read after ']'; "delete(...)" is left unchanged. With the
	/// destructor flag or a type flagged _g2867, an array goes to a helper call, "this" gets
	/// "this.close();", and anything else gets a null-checked close() block. Otherwise, for
	/// example, "delete p;" becomes "p = null;".
	/// </summary>
	private static void ConvertDelete(ref string line, bool deleteCallsClose)
	{
		if (_g2940._g2968(line, 0, "delete", true, true))
		{
			string operand;
			bool isArray = false;
			if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(Copyright_LorriVik_g2916._g2917(line), "delete[]"))
			{
				isArray = true;
				int bracketIndex = line.IndexOf(']');
				operand = line.Substring(bracketIndex + 1).Trim().TrimEnd(';');
			}
			else
			{
				if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(Copyright_LorriVik_g2916._g2917(line), "delete("))
				{
					return;
				}
				int deleteIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, "delete");
				operand = line.Substring(deleteIndex + "delete".Length).Trim().TrimEnd(';');
			}
			bool isCloseable = false;
			// The operand's type is looked up only when the destructor flag is off.
			if (!deleteCallsClose && Copyright_LorriVik_g3406.Copyright_LorriVik_g3051(operand, out string typeName, out _, out _, false, false))
			{
				_g3992 typeInfo = _g4083._g3940._g3035(typeName);
				if (typeInfo != null && typeInfo._g2867)
				{
					isCloseable = true;
				}
			}
			if (deleteCallsClose || isCloseable)
			{
				string indent = _g2940.Copyright_LorriVik_g2961(line);
				if (isArray)
				{
					_g3817._g3825(Copyright_LorriVik_g3816._g3728);
					line = indent + _g3728._g3732 + "." + _g3728._g3734 + "(" + operand + ");";
					return;
				}
				else if (operand == "this")
				{
					line = indent + operand + ".close();";
				}
				else
				{
					line = indent + "if (" + operand + " != null)\r\n" + indent + "{\r\n" + indent + _g3662._g3673 + operand + ".close();\r\n" + indent + "}";
				}
			}
			else
			{
				line = _g2940.Copyright_LorriVik_g2961(line) + operand + " = null;";
				return;
			}
		}
	}
	/// <summary>
	/// Raises one ClassicTypeId warning per "typeid(" occurrence and leaves the line unchanged.
	/// </summary>
	private static void WarnTypeId(ref string line)
	{
		if (line.IndexOf('(') > -1)
		{
			int position = -1;
			while ((position = _g2940.Copyright_LorriVik_g2991(line, "typeid(", position + 1, true)) > -1)
			{
				if (App.Copyright_LorriVik_g131)
				{
					return;
				}
				_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.ClassicTypeId);
			}
		}
	}
	/// <summary>
	/// For if, else-if, while and "} while" lines (matched on the compacted text), the text inside
	/// the first parenthesis pair is passed to _g40._g42 and put back when that call reports a
	/// change.
	/// </summary>
	private static void ConvertConditions(ref string line)
	{
		int openParen = line.IndexOf('(');
		if (openParen == -1)
		{
			return;
		}
		string compact = Copyright_LorriVik_g2916._g2917(line);
		if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(compact, "if(") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(compact, "elseif(") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(compact, "while(") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(compact, "}while("))
		{
			int closeParen = _g222._g230(line, openParen);
			if (closeParen > -1)
			{
				string condition = _g222._g228(line, openParen, closeParen);
				if (_g40._g42(ref condition, false))
				{
					line = Copyright_LorriVik_g2916._g2918(line, openParen + 1, closeParen - openParen - 1, condition);
				}
			}
		}
	}
	/// <summary>
	/// Rewrites a for header in one of three ways: a range loop, a replacement loop supplied by
	/// _g585._g672, or a classic loop whose init declarators are rebuilt. Loop variables are
	/// registered at depth Count + 1, and "auto" becomes "var".
	/// </summary>
	private static void ConvertForHeader(ref string line, List<string> lines, int index, ref int originalIndex, StringBuilder output, _g3862 state, out string declarationInfo, out bool replaceFor, out string replacement)
	{
		declarationInfo = "";
		replaceFor = false;
		replacement = "";
		int parenIndex = line.IndexOf('(');
		string forHeader = _g222._g227(line, parenIndex);
		if (forHeader.Length == 0)
		{
			return;
		}
		if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(forHeader, "const "))
		{
			forHeader = forHeader.Substring("const ".Length);
		}
		string[] parts = _g2940.Copyright_LorriVik_g2986(forHeader, ';', false);
		bool rewriteInit;
		string initText;
		bool cannotRewrite;
		// Two parts means a range loop with an init statement. The init is converted as a fragment
		// and written to output before the loop, and the rest is split again.
		if (parts.Length == 2)
		{
			string initStatement = parts[0].Trim() + ";";
			forHeader = parts[1].Trim();
			parts = _g2940.Copyright_LorriVik_g2986(forHeader, ';', false);
			initStatement = _g3895(initStatement, true, state, false);
			output.Append("\r\n" + _g2940.Copyright_LorriVik_g2961(line) + initStatement);
		}
		if (parts.Length == 1)
		{
			int colonIndex = -1;
			// Finds the first ':' not followed by another ':', skipping "::" pairs, so "auto& x :
			// ns::items" splits at the single colon.
			while (true)
			{
				colonIndex = forHeader.IndexOf(':', colonIndex + 1);
				if (colonIndex == forHeader.Length || forHeader[colonIndex + 1] != ':')
				{
					break;
				}
				colonIndex++;
			}
			if (colonIndex > -1)
			{
				string variablePart = forHeader.Substring(0, colonIndex).Trim();
				variablePart = variablePart.Replace("&", " ");
				_g2940._g2992(ref variablePart);
				bool isAuto = _g2940._g2968(variablePart, 0, "auto", false, true);
				string rangePart = forHeader.Substring(colonIndex + 1).Trim();
				string firstElement = "";
				string loopVariable;
				// An auto loop over a braced list gets a typed collection. When _g585._g663 gives
				// element type T with no generics or suffix and _g2360 gives a boxed name B, "{1,
				// 2, 3}" becomes new java.util.ArrayList<B>(java.util.Arrays.asList(new T[] {1, 2,
				// 3})).
				if (Copyright_LorriVik_g2916._g2920(rangePart, '{'))
				{
					if (isAuto)
					{
						string initializer = _g222._g228(rangePart, 0);
						if (initializer.Length > 0)
						{
							firstElement = _g2940.Copyright_LorriVik_g2986(initializer, ',', false)[0].Trim();
							_g585._g663(firstElement, out string elementType, out string elementGenerics, out string elementSuffix);
							if (elementType.Length > 0)
							{
								string arrayType = elementType + elementGenerics + elementSuffix;
								string listType = arrayType;
								if (elementGenerics.Length == 0 && elementSuffix.Length == 0)
								{
									string boxedType = Copyright_LorriVik_g2326._g2360(elementType);
									if (boxedType.Length > 0)
									{
										listType = boxedType;
									}
								}
								rangePart = "new java.util.ArrayList<" + listType + ">(java.util.Arrays.asList(new " + arrayType + "[] " + rangePart + "))";
							}
						}
					}
				}
				// An auto variable gets a temporary initializer, the first list element or
				// "range[0]", so the declaration converter can infer its type. The initializer is
				// cut off again after conversion, and structured bindings skip that conversion.
				if (isAuto)
				{
					if (firstElement.Length > 0)
					{
						loopVariable = variablePart + " = " + firstElement + ";";
					}
					else
					{
						loopVariable = variablePart + " = " + rangePart + "[0];";
					}
				}
				else
				{
					loopVariable = variablePart + ";";
				}
				if (!isAuto || (!Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(loopVariable, "auto[") && !Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(loopVariable, "auto [")))
				{
					_g3758._g3759(ref loopVariable, lines, index, ref originalIndex, false, state._g3887.Count, out declarationInfo);
				}
				if (isAuto)
				{
					int equalsIndex = loopVariable.LastIndexOf('=');
					loopVariable = loopVariable.Substring(0, equalsIndex).TrimEnd();
				}
				else
				{
					loopVariable = loopVariable.TrimEnd(';');
				}
				line = _g2940.Copyright_LorriVik_g2961(line) + "for (" + loopVariable + " : " + rangePart + ")";
				return;
			}
		}
		// _g585._g672 may supply a whole replacement loop, which the caller substitutes.
		if (_g585._g672(line, parts, state._g3887.Count, lines, index, out replaceFor, out replacement, out string unusedText))
		{
			return;
		}
		rewriteInit = false;
		initText = "";
		cannotRewrite = false;
		// Each comma-separated init declarator is analysed. Any declarator without both a name and
		// an initial value blocks the rebuild of the init text, and any declarator reporting
		// needsRewrite requests it.
		if (parts[0].Trim().Length > 0)
		{
			string[] declarations = _g2940.Copyright_LorriVik_g2986(parts[0], ',', false);
			string firstType = "";
			for (int declarationIndex = 0; declarationIndex < declarations.Length; declarationIndex++)
			{
				_g934._g945(declarations[declarationIndex].Trim(), declarationIndex == 0, declarationIndex > 0 && firstType.Length > 0, out string variableName, out string variableType, out string initialValue, out bool isPointer, out bool needsRewrite);
				if (variableName.Length != 0)
				{
					if (needsRewrite)
					{
						rewriteInit = true;
					}
					if (!cannotRewrite)
					{
						if (variableName.Length > 0 && initialValue.Length > 0)
						{
							if (initText.Length > 0)
							{
								initText += ", ";
							}
							if (variableType.Length > 0)
							{
								initText = initText + variableType + " ";
							}
							if (isPointer && declarations[declarationIndex].IndexOf('*') > -1)
							{
								initText += "*";
							}
							initText = initText + variableName + " = " + initialValue;
						}
						else
						{
							cannotRewrite = true;
						}
					}
					// Generic arguments of a declared type lose their '*', and the line is updated
					// to match.
					if (Copyright_LorriVik_g2916._g2923(variableType, '>'))
					{
						int angleIndex = _g222._g235(variableType, variableType.Length - 1);
						if (angleIndex > -1)
						{
							string typeArguments = _g222._g228(variableType, angleIndex, variableType.Length - 1);
							typeArguments = typeArguments.Replace("*", "");
							_g2940._g2992(ref typeArguments);
							string cleanedType = variableType.Substring(0, angleIndex) + "<" + typeArguments + ">";
							if (cleanedType != variableType)
							{
								line = line.Replace(variableType, cleanedType);
								variableType = cleanedType;
							}
						}
					}
					if (declarationIndex == 0 && variableType.Length > 0)
					{
						firstType = variableType;
					}
					if (firstType.Length > 0)
					{
						_g3105._g3143(firstType, out string baseType, out string typeGenerics, out string typeSuffix);
						string container = "";
						// Free begin or cbegin calls (with or without std::) name the container
						// and are turned into member calls. An initial value ending in ".begin()"
						// or ".cbegin()" also names the container.
						if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(initialValue, "std::begin(") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(initialValue, "std::cbegin(") || _g585._g670("begin") && (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(initialValue, "begin(") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(initialValue, "cbegin(")))
						{
							parenIndex = initialValue.IndexOf('(');
							int closeParen = _g222._g230(initialValue, parenIndex);
							if (closeParen > -1)
							{
								container = _g222._g228(initialValue, parenIndex, closeParen);
								line = ReplaceIteratorCalls(line, container);
								forHeader = ReplaceIteratorCalls(forHeader, container);
								if (initText.Length > 0)
								{
									initText = ReplaceIteratorCalls(initText, container);
								}
							}
						}
						else if (Copyright_LorriVik_g2916._g2924(initialValue, ".begin()"))
						{
							container = initialValue.Substring(0, initialValue.Length - ".begin()".Length);
						}
						else if (Copyright_LorriVik_g2916._g2924(initialValue, ".cbegin()"))
						{
							container = initialValue.Substring(0, initialValue.Length - ".cbegin()".Length);
						}
						// An auto iterator takes its type from the container's declared type (the
						// STL vector type maps to its replacement) or, when there is no container,
						// from the initial value.
						if (baseType == _g1017._g1019)
						{
							if (container.Length > 0)
							{
								if (Copyright_LorriVik_g3406.Copyright_LorriVik_g3051(container, out string containerType, out string containerGenerics, out string containerSuffix, false, false))
								{
									if (containerType == _g2893._g2909(_g2892.STLVector))
									{
										baseType = _g2893._g2910(_g2892.STLVector);
									}
									else
									{
										baseType = containerType;
									}
									typeGenerics = containerGenerics;
									typeSuffix = containerSuffix;
								}
							}
							else
							{
								if (Copyright_LorriVik_g3406.Copyright_LorriVik_g3051(initialValue, out string valueType, out string valueGenerics, out string valueSuffix, false, false))
								{
									baseType = valueType;
									typeGenerics = valueGenerics;
									typeSuffix = valueSuffix;
								}
							}
						}
						_g4083._g3940._g4085(variableName, baseType, state._g3887.Count + 1, isPointer, false, _g4083._g3940._g920(baseType), false, typeGenerics, typeSuffix, false);
						if (variableType == _g1017._g1019)
						{
							line = _g2940._g2985(line, "auto", "var", false, true);
							initText = _g2940._g2985(initText, "auto", "var", false, true);
						}
					}
				}
			}
		}
		// The header is rebuilt from the new init text and the second and third clauses of
		// forHeader, which may already have had their iterator calls replaced.
		if (rewriteInit && !cannotRewrite && initText.Length > 0)
		{
			string[] headerParts = _g2940.Copyright_LorriVik_g2986(forHeader, ';', false);
			line = _g2940.Copyright_LorriVik_g2961(line) + _g1017._g1037 + " (" + initText + "; " + headerParts[1].Trim() + "; " + headerParts[2].Trim() + ")";
		}
	}
	/// <summary>
	/// The std:: forms are replaced before the bare forms, so "std::begin(c)" is never left as
	/// "std::c.begin()". cbegin and cend map to begin and end.
	/// </summary>
	private static string ReplaceIteratorCalls(string text, string container)
	{
		text = _g2940._g2985(text, "std::begin(" + container + ")", container + ".begin()", false, true);
		text = _g2940._g2985(text, "std::cbegin(" + container + ")", container + ".begin()", false, true);
		text = _g2940._g2985(text, "std::end(" + container + ")", container + ".end()", false, true);
		text = _g2940._g2985(text, "std::cend(" + container + ")", container + ".end()", false, true);
		text = _g2940._g2985(text, "begin(" + container + ")", container + ".begin()", false, true);
		text = _g2940._g2985(text, "cbegin(" + container + ")", container + ".begin()", false, true);
		text = _g2940._g2985(text, "end(" + container + ")", container + ".end()", false, true);
		text = _g2940._g2985(text, "cend(" + container + ")", container + ".end()", false, true);
		return text;
	}
	/// <summary>
	/// First pass: a cast followed by "." or "-&gt;" that is not already inside a '(' gets wrapped,
	/// so "static_cast&lt;Foo*&gt;(p)-&gt;bar()" becomes "(static_cast&lt;Foo*&gt;(p))-&gt;bar()".
	/// position moves one step to account for the inserted '('.
	/// </summary>
	private static void ConvertCasts(ref string line)
	{
		if (line.IndexOf('(') == -1)
		{
			return;
		}
		if (line.IndexOf('<') == -1)
		{
			return;
		}
		int position = -1;
		int staticCastIndex;
		int dynamicCastIndex = -1;
		while ((staticCastIndex = _g2940._g2989(line, "static_cast<", position + 1, true)) > -1 || (dynamicCastIndex = _g2940._g2989(line, "dynamic_cast<", position + 1, true)) > -1)
		{
			if (App.Copyright_LorriVik_g131)
			{
				return;
			}
			if (staticCastIndex > -1)
			{
				position = staticCastIndex;
			}
			else if (dynamicCastIndex > -1)
			{
				position = dynamicCastIndex;
			}
			else
			{
				break;
			}
			if (position == 0 || _g2940._g3007(line, position - 1) != '(')
			{
				int openAngle = line.IndexOf('<', position);
				int closeAngle = _g222._g252(line, openAngle);
				if (closeAngle > -1 && _g2940._g3005(line, closeAngle + 1) == '(')
				{
					int openParen = line.IndexOf('(', closeAngle + 1);
					int closeParen = _g222._g230(line, openParen);
					if (closeParen > -1)
					{
						int afterCast = closeParen + 1;
						if (afterCast < line.Length)
						{
							if (_g2940._g3005(line, afterCast) == '.' || _g2940._g2968(line, afterCast, "->", false, true))
							{
								line = line.Insert(afterCast, ")");
								line = line.Insert(position, "(");
								position++;
							}
						}
					}
				}
			}
		}
		position = -1;
		// Second pass: on each wrapped cast, a following "->" becomes '.'. The cast type is then
		// split into base, generics and suffix, with pointer and reference flags, and handed to
		// the _g4017 rewrite: once more first when _g3998 or _g3999 holds, and always once with
		// false. An empty cast type ends the pass.
		while ((staticCastIndex = _g2940._g2989(line, "(static_cast<", position + 1, true)) > -1 || (dynamicCastIndex = _g2940._g2989(line, "(dynamic_cast<", position + 1, true)) > -1)
		{
			if (App.Copyright_LorriVik_g131)
			{
				return;
			}
			if (staticCastIndex > -1)
			{
				position = staticCastIndex;
			}
			else if (dynamicCastIndex > -1)
			{
				position = dynamicCastIndex;
			}
			else
			{
				break;
			}
			int closeParen = _g222._g230(line, position);
			if (closeParen == -1)
			{
				break;
			}
			int afterCast = closeParen + 1;
			bool isMemberAccess = _g2940._g3005(line, afterCast) == '.';
			if (!isMemberAccess && _g2940._g2968(line, afterCast, "->", false, true))
			{
				line = Copyright_LorriVik_g2916._g2918(line, afterCast, "->".Length, '.');
				isMemberAccess = true;
			}
			if (isMemberAccess)
			{
				int openAngle = line.IndexOf('<', position);
				string castType = _g222._g228(line, openAngle);
				bool isPointer = Copyright_LorriVik_g2916._g2923(castType, '*');
				bool isReference = Copyright_LorriVik_g2916._g2923(castType, '&');
				castType = castType.TrimEnd('*', '&', ' ');
				if (castType.Length == 0)
				{
					break;
				}
				_g3105._g3143(castType, out string baseType, out string typeGenerics, out string typeSuffix);
				_g4017 typeInfo = new _g4017(baseType, isPointer, isReference, _g583.ClassicUserDefinedType, false, typeGenerics, typeSuffix);
				int offset = 0;
				if (typeInfo._g3998 || typeInfo._g3999)
				{
					_g4017.Copyright_LorriVik_g4071(typeInfo, ref line, false, null, ref offset, ref position, ref afterCast, true);
				}
				_g4017.Copyright_LorriVik_g4071(typeInfo, ref line, false, null, ref offset, ref position, ref afterCast, false);
			}
		}
	}
	/// <summary>
	/// Only constraints without "||" are handled. "&amp;&amp;" terms are split, and each
	/// derived_from&lt;T, Base&gt; adds Base as a bound of T, which the first template parameter
	/// list in the line then shows. For example, "requires std::derived_from&lt;T, Shape&gt;" on
	/// "class Box&lt;T&gt;" gives "class Box&lt;T extends Shape&gt;", and several bounds are joined
	/// with " &amp; ".
	/// </summary>
	private static void ApplyRequiresClause(ref string line, string requiresText)
	{
		string constraint = requiresText.Substring("requires".Length).Trim();
		if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(constraint, "||") == -1)
		{
			if (constraint.Contains("&&") || constraint.Contains("||"))
			{
				if (!Copyright_LorriVik_g2916._g2920(constraint, '(') && !Copyright_LorriVik_g2916._g2923(constraint, ')'))
				{
					constraint = "(" + constraint + ")";
				}
			}
			constraint = constraint.Replace("&&", "&");
			List<string> terms = new List<string>();
			if (Copyright_LorriVik_g2916._g2920(constraint, '(') && Copyright_LorriVik_g2916._g2923(constraint, ')'))
			{
				string[] parts = _g2940.Copyright_LorriVik_g2986(constraint.Substring(1, constraint.Length - 2), '&', false);
				for (int partIndex = 0; partIndex < parts.Length; partIndex++)
				{
					terms.Add(parts[partIndex].Trim());
				}
			}
			else
			{
				terms.Add(constraint);
			}
			Dictionary<string, List<string>> bounds = new Dictionary<string, List<string>>();
			foreach (string term in terms)
			{
				if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(term, "derived_from<") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(term, "std::derived_from<"))
				{
					int angleIndex = term.IndexOf('<');
					string[] arguments = _g2940.Copyright_LorriVik_g2986(_g222._g228(term, angleIndex), ',', false);
					if (arguments.Length == 2)
					{
						string parameter = arguments[0].Trim();
						string bound = arguments[1].Trim();
						if (!bounds.ContainsKey(parameter))
						{
							bounds.Add(parameter, new List<string>());
						}
						bounds[parameter].Add(bound);
					}
				}
			}
			int openAngle = _g2940._g2989(line, '<', 0);
			if (openAngle > -1)
			{
				string parameterText = _g222._g227(line, openAngle);
				int parameterLength = parameterText.Length;
				string[] parameters = _g2940.Copyright_LorriVik_g2986(parameterText, ',', false);
				string newParameters = "";
				for (int parameterIndex = 0; parameterIndex < parameters.Length; parameterIndex++)
				{
					string parameter = parameters[parameterIndex].Trim();
					string bounded = parameter;
					if (bounds.ContainsKey(parameter))
					{
						bounded += " extends ";
						for (int boundIndex = 0; boundIndex < bounds[parameter].Count; boundIndex++)
						{
							if (boundIndex > 0)
							{
								bounded += " & ";
							}
							bounded += bounds[parameter][boundIndex];
						}
					}
					if (parameterIndex == 0)
					{
						newParameters = bounded;
					}
					else
					{
						newParameters = newParameters + ", " + bounded;
					}
				}
				line = Copyright_LorriVik_g2916._g2918(line, openAngle + 1, parameterLength, newParameters);
			}
		}
	}
	private static void ConvertSizeOf(ref string line)
	{
		// First pass normalises sizeof: parenthesised operands go through _g539 and are put back
		// if changed, and "sizeof x" gets parentheses around the operand unless it begins with
		// '.'.
		int position = -1;
		while ((position = _g2940.Copyright_LorriVik_g2991(line, "sizeof", position + 1, true)) > -1)
		{
			if (App.Copyright_LorriVik_g131)
			{
				return;
			}
			int afterKeyword = position + "sizeof".Length;
			if (_g2940._g3005(line, afterKeyword) == '(')
			{
				int openParen = line.IndexOf('(', position);
				int closeParen = _g222._g230(line, openParen);
				if (closeParen > -1)
				{
					string operand = _g222._g228(line, openParen, closeParen);
					string originalOperand = operand;
					_g539.Copyright_LorriVik_g556(ref operand);
					if (operand != originalOperand)
					{
						line = Copyright_LorriVik_g2916._g2918(line, openParen + 1, closeParen - openParen - 1, operand);
					}
				}
			}
			else if (_g2940._g3005(line, afterKeyword) != '*')
			{
				string operand = _g3105._g3165(line, afterKeyword, _g3103.None);
				if (operand.Length > 0 && operand[0] != '.')
				{
					int operandIndex = _g2940._g2989(line, operand, afterKeyword, true);
					line = Copyright_LorriVik_g2916._g2918(line, operandIndex, operand.Length, "(" + operand + ")");
				}
			}
		}
		position = -1;
		// Second pass: "sizeof(arr)/sizeof(arr[0])" becomes "arr.length" (or "(arr).length" when
		// _g3176 holds) with a warning. Any other operand except _g1063 is rewritten by kind,
		// taken from the operand itself or from its declared type.
		while ((position = _g2940.Copyright_LorriVik_g2991(line, "sizeof", position + 1, true)) > -1)
		{
			if (App.Copyright_LorriVik_g131)
			{
				return;
			}
			int openParen = line.IndexOf('(', position);
			int closeParen = _g222._g230(line, openParen);
			if (_g2940._g3005(line, closeParen + 1) == '/')
			{
				int slashIndex = line.IndexOf('/', closeParen);
				if (_g2940._g2968(line, slashIndex + 1, "sizeof", true, true))
				{
					int divisorIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, "sizeof", slashIndex);
					if (_g2940._g3005(line, divisorIndex + "sizeof".Length) == '(')
					{
						int divisorOpen = line.IndexOf('(', divisorIndex);
						int divisorClose = _g222._g230(line, divisorOpen);
						if (divisorClose > -1)
						{
							string arrayName = _g222._g228(line, openParen, closeParen);
							string lengthExpression;
							if (_g3105.Copyright_LorriVik_g3176(arrayName))
							{
								lengthExpression = "(" + arrayName + ").length";
							}
							else
							{
								lengthExpression = arrayName + ".length";
							}
							line = Copyright_LorriVik_g2916._g2918(line, position, 1 + divisorClose - position, lengthExpression);
							_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.SizeOfRatioWasReplaced);
						}
					}
				}
			}
			else
			{
				int operandOpen = line.IndexOf('(', position);
				int operandClose = _g222._g230(line, operandOpen);
				string operand = _g222._g228(line, operandOpen, operandClose);
				if (!(operand == _g1017._g1063))
				{
					_g270 operandKind = Copyright_LorriVik_g3406._g3469(operand);
					if (operandKind != _g270.Other || _g4083._g3940._g3037(operand))
					{
						Copyright_LorriVik_g2326.Copyright_LorriVik_g2341(ref line, operand, operandKind, position, operandClose);
					}
					else
					{
						string operandType = Copyright_LorriVik_g3406._g3049(operand, false);
						if (operandType.Length > 0)
						{
							_g270 typeKind = Copyright_LorriVik_g3406._g3469(operandType);
							Copyright_LorriVik_g2326.Copyright_LorriVik_g2341(ref line, operand, typeKind, position, operandClose);
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// A throw whose value passes _g2940._g2974 is wrapped, so "throw x;" becomes "throw new
	/// RuntimeException(x);".
	/// </summary>
	private static void ConvertThrow(ref string line)
	{
		if (_g2940._g2968(line, 0, _g1017._g1064, true, true))
		{
			int valueIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, _g1017._g1064) + _g1017._g1064.Length;
			string thrownValue = line.Substring(valueIndex).Trim().TrimEnd(';', ' ');
			if (_g2940._g2974(thrownValue))
			{
				line = _g2940.Copyright_LorriVik_g2961(line) + _g1017._g1064 + " new RuntimeException(" + thrownValue + ");";
			}
		}
	}
	/// <summary>
	/// When the line after an opening brace is a lock statement, the two lines swap: this line
	/// takes the lock text at the brace's indent, the next line becomes "{", and the caller then
	/// converts this line as a statement.
	/// </summary>
	private static bool MoveFollowingLockLine(ref string line, List<string> lines, int index)
	{
		int nextLine = _g3105.Copyright_LorriVik_g3156(lines, index + 1, true);
		if (nextLine > -1 && _g585._g658(lines[nextLine]))
		{
			string indent = _g2940.Copyright_LorriVik_g2961(line);
			line = indent + lines[nextLine].Trim();
			lines[nextLine] = indent + "{";
			return true;
		}
		return false;
	}
	/// <summary>
	/// A lock line ending in ");" becomes "synchronized (target)", using the text inside its last
	/// parenthesis pair. When the next line does not start with '{', the lines from two below up to
	/// the matching brace's end get one indent unit.
	/// </summary>
	private static bool ConvertLockStatement(ref string line, List<string> lines, int index)
	{
		if (_g585._g658(line) && Copyright_LorriVik_g2916._g2924(line, ");"))
		{
			int closeParen = line.LastIndexOf(')');
			int openParen = _g222._g235(line, closeParen);
			if (openParen > -1)
			{
				int nextLine = _g3105.Copyright_LorriVik_g3156(lines, index + 1, true);
				bool indentBody = nextLine > -1 && !_g2940._g2968(lines[nextLine], 0, '{', true);
				_g965._g980(lines, index);
				string lockTarget = _g222._g228(line, openParen, closeParen);
				line = _g2940.Copyright_LorriVik_g2961(line) + "synchronized (" + lockTarget + ")";
				int blockEnd = _g965.Copyright_LorriVik_g971(lines, index);
				if (indentBody)
				{
					for (int lineIndex = index + 2; lineIndex < blockEnd; lineIndex++)
					{
						lines[lineIndex] = _g3662._g3673 + lines[lineIndex];
					}
				}
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Detects "auto [a, b] = ..." by a '[' straight after auto and '=' after the matching ']', and
	/// raises the DecompositionDeclaration warning.
	/// </summary>
	private static bool IsDecompositionDeclaration(string line)
	{
		if (_g2940._g2968(line, 0, _g1017._g1019, true, true))
		{
			int afterAuto = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, _g1017._g1019) + _g1017._g1019.Length;
			if (_g2940._g3005(line, afterAuto) == '[')
			{
				int openBracket = line.IndexOf('[', afterAuto);
				int closeBracket = _g222._g230(line, openBracket);
				if (closeBracket > -1 && closeBracket + 1 < line.Length && _g2940._g3005(line, closeBracket + 1) == '=')
				{
					_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.DecompositionDeclaration);
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// va_list, va_start and va_end lines pass through _g202. The first va_start in a method also
	/// declares "int paramCount = -1;" and later ones only reset it. Each va_arg(ap, T) becomes
	/// "(T)legacyParamArray[paramCount]", and "paramCount++;" is written before the line itself, so
	/// the first read uses index 0.
	/// </summary>
	private static void ConvertVarArgs(ref string line, StringBuilder target, ref bool paramCountDeclared, out bool handled)
	{
		handled = false;
		if (_g2940._g2968(line, 0, "va_list ", true, true))
		{
			line = Copyright_LorriVik_g191._g202(line);
			handled = true;
			return;
		}
		if (_g2940._g2968(line, 0, "va_start(", true, true) || _g2940._g2968(line, 0, "va_start (", true, true))
		{
			if (paramCountDeclared)
			{
				target.Append("\r\n" + _g2940.Copyright_LorriVik_g2961(line) + "paramCount = -1;");
			}
			else
			{
				paramCountDeclared = true;
				target.Append("\r\n" + _g2940.Copyright_LorriVik_g2961(line) + "int paramCount = -1;");
			}
			line = Copyright_LorriVik_g191._g202(line);
			handled = true;
			return;
		}
		if (_g2940._g2968(line, 0, "va_end(", true, true) || _g2940._g2968(line, 0, "va_end (", true, true))
		{
			line = Copyright_LorriVik_g191._g202(line);
			handled = true;
			return;
		}
		int position = -1;
		while ((position = _g2940._g2989(line, "va_arg", position + 1, true)) > -1)
		{
			if (App.Copyright_LorriVik_g131)
			{
				return;
			}
			int openParen = _g2940._g2989(line, '(', position);
			if (openParen == position + "va_arg".Length || openParen == position + "va_arg".Length + 1)
			{
				int closeParen = _g222._g230(line, openParen);
				if (closeParen > -1)
				{
					string[] arguments = _g2940.Copyright_LorriVik_g2986(_g222._g228(line, openParen, closeParen), ',', false);
					if (arguments.Length == 2)
					{
						string argumentType = arguments[1].Trim();
						line = Copyright_LorriVik_g2916._g2918(line, position, 1 + closeParen - position, "(" + argumentType + ")legacyParamArray[paramCount]");
						target.Append("\r\n" + _g2940.Copyright_LorriVik_g2961(line) + "paramCount++;");
					}
				}
			}
		}
	}
	/// <summary>
	/// Pops the top block and reports which kind closed; an empty stack returns null. With
	/// requireWaiting set, a block not waiting for its brace is still removed but null is returned.
	/// </summary>
	private static _g3763 PopBlock(_g3862 state, List<string> lines, int index, bool requireWaiting, out bool closedClass, out bool closedInterface, out bool closedMethod, out bool closedEnum, out bool closedNamespace)
	{
		closedClass = false;
		closedInterface = false;
		closedMethod = false;
		closedEnum = false;
		closedNamespace = false;
		if (state._g3887.Count == 0)
		{
			return null;
		}
		_g3763 block = state._g3887.Pop();
		if (requireWaiting && block._g3767 != _g933.WaitingForClosingBrace)
		{
			return null;
		}
		switch (block.Copyright_LorriVik_g3766)
		{
			case _g3762.ClassBlock:
				closedClass = true;
				break;
			case _g3762.MethodBlock:
				closedMethod = true;
				break;
			case _g3762.InterfaceBlock:
				closedInterface = true;
				break;
			case _g3762.EnumBlock:
				closedEnum = true;
				break;
			case _g3762.NamespaceBlock:
				closedNamespace = true;
				break;
			default:
				break;
		}
		return block;
	}
	/// <summary>
	/// Returns the first of _g1054, _g1052 or _g1053 that starts the trimmed line, or "" when none
	/// does.
	/// </summary>
	private static string GetAccessModifier(string line)
	{
		string trimmed = line.Trim();
		if (_g2940._g2968(trimmed, 0, _g1017._g1054, false, true))
		{
			return _g1017._g1054;
		}
		else if (_g2940._g2968(trimmed, 0, _g1017._g1052, false, true))
		{
			return _g1017._g1052;
		}
		else if (_g2940._g2968(trimmed, 0, _g1017._g1053, false, true))
		{
			return _g1017._g1053;
		}
		else
		{
			return "";
		}
	}
}
