/*
 * Tracks the current namespace and type nesting while source is walked, and keeps derived name
 * strings in step with them. Namespaces sit on a string stack and type scopes on a stack of _g2735
 * entries, each holding a type name, its type parameters, a kind value and a list of extra names.
 * Every push or pop is followed by a rebuild of the type or namespace strings and then of the
 * qualified names, which read those strings. Namespace-level names form a separate, lazily created
 * list that only the reset methods or _g2778 replace. The _g265 properties return a copy of the
 * tracker whose stacks and lists are reassigned through _g264._g265.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal abstract class _g2722
{
	/// <summary>
	/// One type scope: the constructor sets its name, type-parameter list, kind value and _g2740
	/// dictionary once; _g2739 starts empty and is filled later by _g2788.
	/// </summary>
	protected class _g2735
	{
		public string Copyright_LorriVik_g2736 { get; }
		public Copyright_LorriVik_g271 _g2737 { get; }
		public System.Collections.Generic.IReadOnlyList<string> _g2738 { get; private set; }
		public System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.List<string>> _g2740 { get; private set; }
		public System.Collections.Generic.List<string> _g2739 { get; private set; } = new System.Collections.Generic.List<string>();

		public _g2735(string _p0, System.Collections.Generic.IReadOnlyList<string> Copyright_LorriVik_p1, Copyright_LorriVik_g271 _p2, System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.List<string>> _p3)
		{
			Copyright_LorriVik_g2736 = _p0;
			_g2738 = Copyright_LorriVik_p1;
			_g2737 = _p2;
			_g2740 = _p3;

			// When the _g168._g172 flag is on, each type parameter is handed to _g184 as the scope
			// is created; a null parameter list is skipped.
			if ((_g168._g172 && _g2738 != null))
			{
				foreach (string element in _g2738)
				{
					_g184.Copyright_LorriVik_g186(element);
				}
			}
		}

		public _g2735 _g265
		{
			get
			{
				// MemberwiseClone gives a shallow copy, so both lists are reassigned through
				// _g264._g265, while _g2740 keeps the same dictionary reference as the original.
				_g2735 c = (_g2735)MemberwiseClone();
				c._g2738 = _g264._g265(_g2738);

				c._g2739 = _g264._g265(_g2739);

				c._g2740 = _g2740;
				return c;
			}
		}
	}

	/// <summary>
	/// Namespaces entered, innermost on top; _g2772 builds the namespace string from it.
	/// </summary>
	private System.Collections.Generic.Stack<string> namespaceStack = new System.Collections.Generic.Stack<string>();
	/// <summary>
	/// These cached strings are rebuilt after each scope change and are "" rather than null when no
	/// scope applies.
	/// </summary>
	private string qualifiedTypeName = "";
	private string qualifiedOuterTypeName = "";
	private string namespaceName = "";
	private string typeName = "";
	private string typeNameWithTypeParameters = "";
	private string outerTypeName = "";

	/// <summary>
	/// Null until the first name is added or _g2778 supplies a list; every reader treats null as
	/// empty.
	/// </summary>
	private System.Collections.Generic.List<string> namespaceLevelNames;
	private System.Collections.Generic.Dictionary<string, string> nameMap;
	public bool _g2734 { get; private set; }
	/// <summary>
	/// Type parameters of the scope that directly encloses the innermost type, refilled by _g2769.
	/// </summary>
	protected System.Collections.Generic.List<string> _g2733 { get; private set; } = new System.Collections.Generic.List<string>();

	/// <summary>
	/// Type scopes, innermost on top; _g2769 walks it from bottom to top.
	/// </summary>
	protected System.Collections.Generic.Stack<_g2722._g2735> _g2732 { get; private set; } = new System.Collections.Generic.Stack<_g2722._g2735>();

	public _g2722 _g265
	{
		get
		{
			// MemberwiseClone shares every reference, so each stack and collection is reassigned,
			// and type scopes go through their own _g265.
			_g2722 e = (_g2722)MemberwiseClone();
			e.namespaceStack = _g264._g265(namespaceStack);

			e._g2732 = _g264._g265(_g2732, (c) => c._g265);

			e._g2733 = _g264._g265(_g2733);

			e.namespaceLevelNames = _g264._g265(namespaceLevelNames);

			e.nameMap = _g264._g265(nameMap);
			return e;
		}
	}

	/// <summary>
	/// Empties both stacks and all name state and records _p0 in _g2734; the strings are set to ""
	/// directly, which is what the rebuild would give with both stacks empty.
	/// </summary>
	protected void Copyright_LorriVik_g2741(bool _p0)
	{
		typeName = "";
		typeNameWithTypeParameters = "";
		outerTypeName = "";
		_g2733.Clear();

		namespaceName = "";
		qualifiedTypeName = "";
		qualifiedOuterTypeName = "";
		namespaceStack.Clear();

		_g2732.Clear();
		namespaceLevelNames = null;
		nameMap = null;

		_g2734 = _p0;
	}

	/// <summary>
	/// Drops only the namespace-level names and name map; both stacks and the cached strings are
	/// kept.
	/// </summary>
	public void _g2742()
	{
		namespaceLevelNames = null;
		nameMap = null;
	}

	public System.Collections.Generic.IReadOnlyList<string> _g2744
	{
		get
		{
			return namespaceLevelNames;
		}
	}

	/// <summary>
	/// True when _g2940's search finds any namespace-level name, or any type parameter of the
	/// innermost scope, inside _p0 (any index above -1 counts); _g2747 makes the same check by
	/// exact equality.
	/// </summary>
	public bool _g2745(string _p0)
	{
		if (namespaceLevelNames != null)
		{
			foreach (string s in namespaceLevelNames)
			{
				if (_g2940.Copyright_LorriVik_g2991(_p0, s, 0, true) > -1)
				{
					return true;
				}
			}
		}

		System.Collections.Generic.IReadOnlyList<string> typeParameters = _g2755;
		if (typeParameters != null)
		{
			foreach (string typeParameter in typeParameters)
			{
				if (_g2940.Copyright_LorriVik_g2991(_p0, typeParameter, 0, true) > -1)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// The list is created on first use, and duplicates are kept.
	/// </summary>
	public void Copyright_LorriVik_g2746(string _p0)
	{
		if (namespaceLevelNames == null)
		{
			namespaceLevelNames = new System.Collections.Generic.List<string>();
		}

		namespaceLevelNames.Add(_p0);
	}

	public bool _g2747(string _p0)
	{
		if (namespaceLevelNames != null)
		{
			foreach (string s in namespaceLevelNames)
			{
				if (s == _p0)
				{
					return true;
				}
			}
		}

		System.Collections.Generic.IReadOnlyList<string> typeParameters = _g2755;
		if (typeParameters != null)
		{
			foreach (string typeParameter in typeParameters)
			{
				if (typeParameter == _p0)
				{
					return true;
				}
			}
		}
		return false;
	}

	public int _g2748
	{
		get
		{
			if (namespaceLevelNames != null)
			{
				return namespaceLevelNames.Count;
			}
			return 0;
		}
	}

	public bool _g2749
	{
		get
		{
			return (namespaceLevelNames != null && namespaceLevelNames.Count > 0);
		}
	}

	public bool _g2750(string _p0)
	{
		if (namespaceLevelNames == null)
		{
			return false;
		}
		return namespaceLevelNames.Contains(_p0);
	}

	public bool Copyright_LorriVik_g2751(string _p0, string Copyright_LorriVik_p1, out int _p2, out int _p3)
	{
		return _g2194.Copyright_LorriVik_g2201(namespaceLevelNames, _p0, Copyright_LorriVik_p1, out _p2, out _p3);
	}

	/// <summary>
	/// Unlike the other type-parameter checks, this one searches every open scope, not only the
	/// innermost.
	/// </summary>
	public bool _g2752(string _p0)
	{
		if (_g2732 != null && _g2732.Count > 0)
		{
			foreach (_g2722._g2735 element in _g2732.ToArray())
			{
				if (element._g2738 != null && element._g2738.Contains(_p0))
				{
					return true;
				}
			}
		}

		return false;
	}

	public bool _g2753(string _p0, string Copyright_LorriVik_p1, out int _p2, out int _p3)
	{
		// Preset to -1 so both outs have a value when there is no top scope or it has no parameter
		// list.
		_p2 = -1;
		_p3 = -1;
		if (_g2732 != null && _g2732.Count > 0 && _g2732.Peek()._g2738 != null)
		{
			return _g2194.Copyright_LorriVik_g2201(_g2732.Peek()._g2738, _p0, Copyright_LorriVik_p1, out _p2, out _p3);
		}

		return false;
	}

	public bool _g2754
	{
		get
		{
			return _g2732 != null && _g2732.Count > 0 && _g2732.Peek()._g2738 != null && _g2732.Peek()._g2738.Count > 0;
		}
	}

	public System.Collections.Generic.IReadOnlyList<string> _g2755
	{
		get
		{
			// Null both when no type scope is open and when the innermost scope was created
			// without parameters.
			return _g2732 != null && _g2732.Count > 0 ? _g2732.Peek()._g2738 : null;
		}
	}

	public int Copyright_LorriVik_g2756
	{
		get
		{
			return _g2732 != null && _g2732.Count > 0 && _g2732.Peek()._g2738 != null ? _g2732.Peek()._g2738.Count : 0;
		}
	}

	public int _g2757
	{
		get
		{
			return _g2732.Count;
		}
	}

	public Copyright_LorriVik_g271 _g2758
	{
		get
		{
			return (_g2732 != null && _g2732.Count > 0 ? _g2732.Peek()._g2737 : Copyright_LorriVik_g271.None);
		}
	}

	/// <summary>
	/// Gathers _g2739 entries from all scopes, innermost first, because Stack.ToArray lists the top
	/// first; null when no scope is open, an empty list when the open scopes hold none.
	/// </summary>
	public System.Collections.Generic.IReadOnlyList<string> _g2759
	{
		get
		{
			if (_g2732.Count > 0)
			{
				System.Collections.Generic.List<string> c = new System.Collections.Generic.List<string>();
				foreach (_g2722._g2735 element in _g2732.ToArray())
				{
					if (element._g2739 != null && element._g2739.Count > 0)
					{
						c.AddRange(element._g2739);
					}
				}

				return c;
			}

			return null;
		}
	}

	/// <summary>
	/// Leaving a type: the pop is skipped on an empty stack, then type names are rebuilt before the
	/// qualified names that read them.
	/// </summary>
	public void _g2760()
	{
		if (_g2732.Count > 0)
		{
			_g2732.Pop();
		}

		_g2769();
		Copyright_LorriVik_g2776();
	}

	public int Copyright_LorriVik_g2761
	{
		get
		{
			return namespaceStack.Count;
		}
	}

	public void _g2762(string _p0)
	{
		// Add only if it's not the same as the parent namespace.
		if (namespaceStack.Count > 0)
		{
			// A name equal to the current top is ignored, so entering the same namespace twice in
			// a row doesn't deepen the stack.
			if (namespaceStack.Peek() == _p0)
			{
				return;
			}
			else if (App.Copyright_LorriVik_g101)
			{
				namespaceStack.Clear();
			}

			namespaceStack.Push(_p0);
		}
		else
		{
			namespaceStack.Push(_p0);
		}

		_g2772();
		Copyright_LorriVik_g2776();
	}

	/// <summary>
	/// Pops the innermost namespace and rebuilds names; with none open it returns "" and changes
	/// nothing.
	/// </summary>
	public string _g2763()
	{
		if (namespaceStack.Count > 0)
		{
			string c = namespaceStack.Pop();

			_g2772();
			Copyright_LorriVik_g2776();

			return c;
		}
		else
		{
			return "";
		}
	}

	public string _g2764
	{
		get
		{
			if (namespaceStack.Count > 0)
			{
				string[] c = namespaceStack.ToArray();

				// ToArray puts the top first, so the last element is the outermost namespace still
				// on the stack.
				return c[c.Length - 1];
			}
			else
			{
				return "";
			}
		}
	}

	public string _g2765()
	{
		if (_g2732 == null || _g2732.Count == 0)
		{
			return "";
		}
		return _g2732.Peek().Copyright_LorriVik_g2736;
	}

	public string Copyright_LorriVik_g2766
	{
		get
		{
			return typeName;
		}
	}

	public string _g2767
	{
		get
		{
			return typeNameWithTypeParameters;
		}
	}

	public string _g2768
	{
		get
		{
			return outerTypeName;
		}
	}

	/// <summary>
	/// Rebuilds the plain type path, the path with type parameters, the outer-type path and _g2733
	/// from the scope stack.
	/// </summary>
	protected void _g2769()
	{
		typeName = "";
		typeNameWithTypeParameters = "";
		outerTypeName = "";
		_g2733.Clear();

		if (_g2732 != null && _g2732.Count > 0)
		{
			_g2722._g2735[] array = new _g2722._g2735[_g2732.Count];
			_g2732.CopyTo(array, 0);

			// CopyTo copies in pop order with the top at index 0, so counting down joins names
			// outermost first. Example: push A with parameter T, then B: the array is [B, A]; i =
			// 1 gives "A" and "A<T>", sets the outer path to "A" and adds T to _g2733; i = 0 gives
			// "A.B" and "A<T>.B".
			for (int i = array.Length - 1; i > -1; i--)
			{
				// A scope with an empty name adds nothing to the joined paths, yet still counts
				// for the i == 1 check.
				if (array[i].Copyright_LorriVik_g2736.Length > 0)
				{
					if (typeName.Length > 0)
					{
						typeName += ".";
					}
					typeName += array[i].Copyright_LorriVik_g2736;

					if (typeNameWithTypeParameters.Length > 0)
					{
						typeNameWithTypeParameters += ".";
					}
					typeNameWithTypeParameters += array[i].Copyright_LorriVik_g2736;

					if (array[i]._g2738 != null && array[i]._g2738.Count > 0)
					{
						// App._g103 selects the "(Of T, U)" parameter form; otherwise "<T, U>" is
						// written.
						if (App._g103)
						{
							typeNameWithTypeParameters += "(Of ";
						}
						else
						{
							typeNameWithTypeParameters += "<";
						}

						for (int j = 0; j < array[i]._g2738.Count; j++)
						{
							if (j > 0)
							{
								typeNameWithTypeParameters += ", ";
							}

							typeNameWithTypeParameters += array[i]._g2738[j];
						}

						if (App._g103)
						{
							typeNameWithTypeParameters += ")";
						}
						else
						{
							typeNameWithTypeParameters += ">";
						}
					}
				}

				// Index 1 is the scope right around the innermost one, so the outer path stops
				// there; with a single scope it stays "".
				if (i == 1)
				{
					outerTypeName = typeName;
					if (array[i]._g2738 != null)
					{
						foreach (string element in array[i]._g2738)
						{
							_g2733.Add(element);
						}
					}
				}
			}
		}
	}

	public string _g2770()
	{
		if (namespaceStack.Count > 0) // Blank if at global namespace-level scope.
		{
			return namespaceStack.Peek();
		}
		else
		{
			return "";
		}
	}

	public string Copyright_LorriVik_g2771
	{
		get
		{
			return namespaceName;
		}
	}

	private void _g2772()
	{
		// An empty stack gives ""; otherwise _g3105 builds the string from the whole stack.
		if (namespaceStack == null || namespaceStack.Count == 0)
		{
			namespaceName = "";
			return;
		}
		namespaceName = _g3105.Copyright_LorriVik_g3186(namespaceStack);
	}

	/// <summary>
	/// Lists the outer-type path and each shorter prefix, longest first, each namespace-qualified
	/// when a namespace is open. Example: namespace "N" and outer path "A.B" give "N.A.B" then
	/// "N.A"; with no outer type the list is empty.
	/// </summary>
	public System.Collections.Generic.IReadOnlyList<string> _g2773
	{
		get
		{
			System.Collections.Generic.List<string> c = new System.Collections.Generic.List<string>();

			if (_g2768.Length > 0)
			{
				string s = _g2768;

				if (Copyright_LorriVik_g2771.Length > 0)
				{
					c.Add(Copyright_LorriVik_g2771 + "." + s);
				}
				else
				{
					c.Add(s);
				}
				int i = s.Length;
				// Each search starts one character before the last dot found, so every prefix is
				// added exactly once.
				while ((i = s.LastIndexOf('.', i - 1)) > -1)
				{
					if (Copyright_LorriVik_g2771.Length > 0)
					{
						c.Add(Copyright_LorriVik_g2771 + "." + s.Substring(0, i));
					}
					else
					{
						c.Add(s.Substring(0, i));
					}
				}
			}
			return c;
		}
	}

	public string _g2774
	{
		get
		{
			return qualifiedTypeName;
		}
	}

	public string _g2775
	{
		get
		{
			return qualifiedOuterTypeName;
		}
	}

	/// <summary>
	/// Must run after _g2769 and _g2772, because it only combines their cached strings; with no
	/// type open the qualified name is just the namespace.
	/// </summary>
	protected void Copyright_LorriVik_g2776()
	{
		string currentNamespace = Copyright_LorriVik_g2771;
		string currentType = Copyright_LorriVik_g2766;
		if (currentType.Length > 0)
		{
			qualifiedTypeName = (currentNamespace.Length > 0 ? currentNamespace + "." : "") + currentType;
		}
		else
		{
			qualifiedTypeName = currentNamespace;
		}

		string currentOuterType = _g2768;
		if (currentOuterType.Length > 0)
		{
			qualifiedOuterTypeName = (currentNamespace.Length > 0 ? currentNamespace + "." : "") + currentOuterType;
		}
		else
		{
			qualifiedOuterTypeName = currentNamespace;
		}
	}

	public bool _g2777
	{
		get
		{
			return _g2757 == 0;
		}
	}

	public void _g2778(System.Collections.Generic.List<string> _p0)
	{
		// The caller's list is stored by reference, so later additions through this class land in
		// that same list.
		namespaceLevelNames = _p0;
	}
}

/// <summary>
/// Scopes here also carry two flags and a list of _g419 items; _g2787 pushes each scope as the
/// derived entry, which the casts in the properties below rely on.
/// </summary>
internal abstract class _g2780 : _g2722
{
	public new _g2780 _g265
	{
		get
		{
			return (_g2780)base._g265;
		}
	}

	public void _g2783(bool _p0)
	{
		Copyright_LorriVik_g2741(_p0: _p0);
	}

	public System.Collections.Generic.IReadOnlyList<_g419> _g2784
	{
		get
		{
			if (_g2732.Count > 0)
			{
				return ((Copyright_LorriVik_g2781)_g2732.Peek())._g2782;
			}

			return null;
		}
	}

	public bool _g2785
	{
		get
		{
			return (_g2732.Count > 0 && ((Copyright_LorriVik_g2781)_g2732.Peek())._g1024);
		}
	}

	public bool Copyright_LorriVik_g2786
	{
		get
		{
			return (_g2732.Count > 0 && ((Copyright_LorriVik_g2781)_g2732.Peek())._g1060);
		}
	}

	public void _g2787(string _p0, System.Collections.Generic.IReadOnlyList<string> Copyright_LorriVik_p1, Copyright_LorriVik_g271 _p2, bool _p3, bool _p4, System.Collections.Generic.IReadOnlyList<_g419> _p5)
	{
		// A name equal to the innermost scope is ignored, so pushing the same type twice in a row
		// leaves one entry.
		if (_g2732.Count > 0 && _g2732.Peek().Copyright_LorriVik_g2736 == _p0)
		{
			return;
		}

		_g2732.Push(new Copyright_LorriVik_g2781(_p0, Copyright_LorriVik_p1, _p2, _p3, _p4, _p5));
		_g2769();
		Copyright_LorriVik_g2776();
	}

	/// <summary>
	/// Adds each item's _g422 to the innermost scope's _g2739; when _g4083._g3940 resolves it with
	/// _g424 to a _g3992, that type's _g2782 items are added recursively, so nested names at any
	/// depth land in the same list.
	/// </summary>
	public void _g2788(System.Collections.Generic.IReadOnlyList<_g419> _p0)
	{
		if (_g2732.Count > 0 && _p0 != null && _p0.Count > 0)
		{
			foreach (_g419 element in _p0)
			{
				_g2732.Peek()._g2739.Add(element._g422);

				_g3992 nestedType = _g4083._g3940.Copyright_LorriVik_g3036(element._g422, element._g424);

				if (nestedType != null)
				{
					_g2788(nestedType._g2782);
				}
			}
		}
	}

	protected class Copyright_LorriVik_g2781 : _g2722._g2735
	{
		public bool _g1024 { get; }
		public bool _g1060 { get; }
		public System.Collections.Generic.IReadOnlyList<_g419> _g2782 { get; private set; }

		/// <summary>
		/// The base receives null for its _g2740 dictionary.
		/// </summary>
		public Copyright_LorriVik_g2781(string _p0, System.Collections.Generic.IReadOnlyList<string> Copyright_LorriVik_p1, Copyright_LorriVik_g271 _p2, bool _p3, bool _p4, IReadOnlyList<_g419> _p5) : base(_p0, Copyright_LorriVik_p1, _p2, null)
		{
			_g1024 = _p3;
			_g1060 = _p4;
			_g2782 = _p5;
		}

		public _g2780.Copyright_LorriVik_g2781 _g265
		{
			get
			{
				_g2780.Copyright_LorriVik_g2781 c = (Copyright_LorriVik_g2781)base._g265;

				// The base copy is reused and only the _g419 list is reassigned.
				c._g2782 = _g264._g265(_g2782);

				return c;
			}
		}
	}
}
