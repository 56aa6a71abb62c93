using System;
using System.Collections.Generic;

static partial class CastConverter
{
	private static readonly List<string> _primitiveTypes;
	/// <summary>
	/// Runs once, so flag changes made after the first use of the class are not picked up. If none
	/// of the three flags is set, _primitiveTypes stays null and ConvertFunctionStyleCasts cannot
	/// iterate it.
	/// </summary>
	static CastConverter()
	{
		if (App._g94)
			_primitiveTypes = new List<string>() { "boolean", "byte", "char", "double", "float", "int", "long", "sbyte", "short", "String" };
		else if (App._g95)
			_primitiveTypes = new List<string>() { "bool", "byte", "char", "double", "float", "int", "long", "short", "String" };
		else if (App._g93)
			_primitiveTypes = new List<string>() { "bool", "byte", "char", "decimal", "double", "float", "int", "long", "object", "sbyte", "short", "string", "uint", "ulong", "ushort" };
	}

	/// <summary>
	/// The named-cast pass runs first, so its "(Type)" output then goes through the C-style
	/// handling in the same call.
	/// </summary>
	public static void ConvertStaticCasts(ref string code)
	{
		ConvertNamedCast(ref code, "static_cast");
		ConvertCStyleCasts(ref code);
	}

	public static void ConvertFunctionStyleCasts(ref string code)
	{
		foreach (var typeName in _primitiveTypes)
		{
			// Removes the space in forms like "int (" so the search below only has to look for the
			// "int(" spelling.
			code = _g2940._g2983(code, typeName + " (", typeName + "(", true, true);
			var index = -1;
			while ((index = _g2940.Copyright_LorriVik_g2991(code, typeName + "(", index + 1, true)) > -1)
			{
				if (App.Copyright_LorriVik_g131)
					return;

				var preceding = code.Substring(0, index).TrimEnd();
				// Hits whose preceding text passes the "std::function<" or "function<" check are
				// skipped, so a function signature type is not taken for a cast.
				if (!Copyright_LorriVik_g2916._g2924(preceding, "std::function<") && !Copyright_LorriVik_g2916._g2924(preceding, "function<"))
				{
					var openIndex = index + typeName.Length;
					var closeIndex = _g222._g230(code, openIndex);
					if (closeIndex > -1)
					{
						var inner = _g222._g228(code, openIndex, closeIndex);
						// Empty contents and a lone "*" are left untouched.
						if (inner.Length > 0 && inner != "*")
						{
							// Records whether the word just before the type is the _g2472 keyword.
							// That keyword changes which branch applies below.
							bool precededByKeyword = _g2253._g2259(code, index - 1) == Copyright_LorriVik_g2436._g2472;
							// For a String-kind type whose contents pass _g2974, the whole
							// "Type(...)" span is replaced by the contents alone.
							if (Copyright_LorriVik_g3406._g3469(typeName) == _g270.String && _g2940._g2974(inner))
							{
								code = Copyright_LorriVik_g2916._g2918(code, index, 1 + closeIndex - index, inner);
								if (precededByKeyword)
								{
									var keywordIndex = Copyright_LorriVik_g2916._g2929(code, Copyright_LorriVik_g2436._g2472, index);
									// Removes the keyword plus one extra character after it.
									code = code.Remove(keywordIndex, Copyright_LorriVik_g2436._g2472.Length + 1);
								}
							}
							else if (!precededByKeyword)
							{
								// Rewrites a call form into a cast form. For "int(x)" with index
								// 0, openIndex 3 and closeIndex 5, when _g3176 fails the parens
								// are dropped and the result is "(int)x". When it holds they stay,
								// giving "(int)(x)".
								if (!_g3105.Copyright_LorriVik_g3176(inner))
								{
									// The closing paren is removed before the opening one, and ")"
									// is inserted before "(", so each earlier index still points
									// at the right place.
									code = code.Remove(closeIndex, 1);
									code = code.Remove(openIndex, 1);
								}
								code = code.Insert(openIndex, ")");
								code = code.Insert(index, "(");
							}
						}
					}
				}
			}
		}
	}

	public static void CollapseQualifiedCasts(ref string code)
	{
		var openIndex = -1;
		// The loop condition is "> 0", so a parenthesis found at position 0 ends the whole scan.
		while ((openIndex = _g2940._g2989(code, '(', openIndex + 1)) > 0)
		{
			if (App.Copyright_LorriVik_g131)
				return;

			var closeIndex = _g222._g230(code, openIndex);
			if (closeIndex > -1)
			{
				var inner = _g222._g228(code, openIndex, closeIndex);
				// Accepts only contents that form a single comma-separated part and pass the
				// _g3096 check.
				if (inner.Length > 0 && _g2940.Copyright_LorriVik_g2986(inner, ',', false).Length == 1 && _g4083._g3940.Copyright_LorriVik_g3096(inner))
				{
					inner = inner.Replace(".", "::");
					var separatorIndex = Copyright_LorriVik_g2916._g2929(inner, "::");
					if (separatorIndex > -1)
					{
						var qualifier = inner.Substring(0, separatorIndex);
						// Continues only when the text just before the open paren matches the
						// qualifier. The span from that qualifier through the close paren then
						// becomes the "::" path; for example "A(A.B)" collapses toward "A::B".
						if (_g2940._g2969(code, openIndex - 1, qualifier, true, true))
						{
							var qualifierIndex = Copyright_LorriVik_g2916._g2929(code, qualifier, openIndex);
							code = Copyright_LorriVik_g2916._g2918(code, qualifierIndex, 1 + closeIndex - qualifierIndex, inner);
						}
					}
				}
			}
		}
	}

	public static void ConvertDynamicCasts(ref string code)
	{
		var castIndex = -1;
		while ((castIndex = _g2940._g2989(code, "dynamic_cast", castIndex + 1, true)) > -1)
		{
			if (App.Copyright_LorriVik_g131)
				return;

			var openAngle = code.IndexOf('<', castIndex);
			if (openAngle != -1)
			{
				var closeAngle = _g222._g252(code, openAngle);
				if (closeAngle != -1)
				{
					// For a pointer target such as "Foo*", the stars are trimmed from the type
					// name, and any leading '&' is later stripped from the operand.
					var targetType = _g222._g228(code, openAngle, closeAngle);
					var isPointer = Copyright_LorriVik_g2916._g2923(targetType, '*');
					targetType = targetType.TrimEnd(new char[] { ' ', '*' });
					var openParen = code.IndexOf('(', closeAngle);
					if (openParen != -1)
					{
						var closeParen = _g222._g230(code, openParen);
						if (closeParen != -1)
						{
							if (_g168._g172)
								_g184.Copyright_LorriVik_g186(targetType);

							var operand = _g222._g228(code, openParen, closeParen);
							if (isPointer)
								operand = operand.TrimStart(new char[] { '&', ' ' });

							if (App._g93)
							{
								// "dynamic_cast<Foo*>(p)" becomes "p as Foo". The next lines fix
								// spacing around "!=" and "==" across the whole string, so the
								// exact-text replacements that follow can turn null or zero
								// comparisons into "is" tests.
								code = Copyright_LorriVik_g2916._g2918(code, castIndex, closeParen - castIndex + 1, operand + " as " + targetType);

								code = _g2940._g2983(code, " !=" + _g1017.Copyright_LorriVik_g1046, " != " + _g1017.Copyright_LorriVik_g1046, true, true);
								code = _g2940._g2983(code, "!=" + _g1017.Copyright_LorriVik_g1046, " != " + _g1017.Copyright_LorriVik_g1046, true, true);
								code = _g2940._g2983(code, operand + " as " + targetType + " != " + _g1017.Copyright_LorriVik_g1046, operand + " is " + targetType, false, true);
								code = _g2940._g2983(code, operand + " as " + targetType + " != 0", operand + " is " + targetType, false, true);

								code = _g2940._g2983(code, " ==" + _g1017.Copyright_LorriVik_g1046, " == " + _g1017.Copyright_LorriVik_g1046, true, true);
								code = _g2940._g2983(code, "==" + _g1017.Copyright_LorriVik_g1046, " == " + _g1017.Copyright_LorriVik_g1046, true, true);
								code = _g2940._g2983(code, operand + " as " + targetType + " == " + _g1017.Copyright_LorriVik_g1046, "!(" + operand + " is " + targetType + ")", false, true);
								code = _g2940._g2983(code, operand + " as " + targetType + " == 0", "!(" + operand + " is " + targetType + ")", false, true);
							}
							else if (App._g94)
							{
								// Produces a conditional expression that keeps the operand only
								// when the instanceof test passes. Comparing that expression
								// against null or 0 is then reduced to the bare test or its
								// negation.
								var converted = operand + " instanceof " + targetType + " ? (" + targetType + ")" + operand + " : null";
								code = Copyright_LorriVik_g2916._g2918(code, castIndex, closeParen - castIndex + 1, converted);

								code = _g2940._g2983(code, " !=" + _g1017.Copyright_LorriVik_g1046, " != " + _g1017.Copyright_LorriVik_g1046, true, true);
								code = _g2940._g2983(code, "!=" + _g1017.Copyright_LorriVik_g1046, " != " + _g1017.Copyright_LorriVik_g1046, true, true);
								code = _g2940._g2983(code, converted + " != " + _g1017.Copyright_LorriVik_g1046, operand + " instanceof " + targetType, false, true);
								code = _g2940._g2983(code, converted + " != 0", operand + " instanceof " + targetType, false, true);

								code = _g2940._g2983(code, " ==" + _g1017.Copyright_LorriVik_g1046, " == " + _g1017.Copyright_LorriVik_g1046, true, true);
								code = _g2940._g2983(code, "==" + _g1017.Copyright_LorriVik_g1046, " == " + _g1017.Copyright_LorriVik_g1046, true, true);
								code = _g2940._g2983(code, converted + " == " + _g1017.Copyright_LorriVik_g1046, "!(" + operand + " instanceof " + targetType + ")", false, true);
								code = _g2940._g2983(code, converted + " == 0", "!(" + operand + " instanceof " + targetType + ")", false, true);
							}
							else if (App._g95)
							{
								// Produces a conditional expression built on isinstance. The
								// comparison patterns below reduce "is not", "is", "!=" and "=="
								// forms to isinstance or "not isinstance".
								var converted = operand + " if isinstance(" + operand + ", " + targetType + ") else null";
								code = Copyright_LorriVik_g2916._g2918(code, castIndex, closeParen - castIndex + 1, converted);

								code = _g2940._g2983(code, converted + " is not " + _g1017.Copyright_LorriVik_g1046, "isinstance(" + operand + ", " + targetType + ")", false, true);
								code = _g2940._g2983(code, converted + " != 0", "isinstance(" + operand + ", " + targetType + ")", false, true);
								code = _g2940._g2983(code, converted + " is " + _g1017.Copyright_LorriVik_g1046, "not isinstance(" + operand + ", " + targetType + ")", false, true);
								code = _g2940._g2983(code, converted + " == 0", "not isinstance(" + operand + ", " + targetType + ")", false, true);
							}
						}
					}
				}
			}
		}
	}

	private static void ConvertCStyleCasts(ref string code)
	{
		var openIndex = -1;
		while ((openIndex = _g2940._g2989(code, '(', openIndex + 1)) > -1)
		{
			if (App.Copyright_LorriVik_g131)
				return;

			var closeIndex = _g222._g230(code, openIndex);
			// A paren with no matching close ends the whole pass, not just this candidate.
			if (closeIndex == -1)
				return;

			// Requires room after the close paren: at least two characters when the string
			// contains ';', otherwise at least one.
			if (Copyright_LorriVik_g2916._g2923(code, ';'))
			{
				if (closeIndex + 3 > code.Length)
					continue;
			}
			else
			{
				if (closeIndex + 2 > code.Length)
					continue;
			}

			var inner = _g222._g228(code, openIndex, closeIndex);
			if (inner.Length == 0)
				continue;

			// Trailing pointer, reference and space characters are trimmed, so "Foo *" yields
			// "Foo".
			var typeName = inner.TrimEnd(new char[] { '*', '&', ' ' }).TrimEnd();
			var isCast = false;
			if (typeName.IndexOf(' ') > -1)
			{
				// A type with a space that matches one of the four _g1017 prefixes plus a space
				// has that prefix cut off. The contents are then treated as a cast even without
				// '*' or '&'.
				if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(typeName, _g1017._g1024 + " "))
				{
					typeName = typeName.Substring(_g1017._g1024.Length + 1);
					isCast = true;
				}
				else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(typeName, _g1017._g1060 + " "))
				{
					typeName = typeName.Substring(_g1017._g1060.Length + 1);
					isCast = true;
				}
				else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(typeName, _g1017.Copyright_LorriVik_g1031 + " "))
				{
					typeName = typeName.Substring(_g1017.Copyright_LorriVik_g1031.Length + 1);
					isCast = true;
				}
				else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(typeName, _g1017._g1025 + " "))
				{
					typeName = typeName.Substring(_g1017._g1025.Length + 1);
					isCast = true;
				}
			}

			if (_g2253._g2263(typeName, 0).Length == 0)
				continue;

			if (!isCast)
			{
				// Without a prefix, only a '*' or '&' in the contents marks the parentheses as a
				// cast.
				if (Copyright_LorriVik_g2916._g2923(inner, '*') || Copyright_LorriVik_g2916._g2923(inner, '&'))
					isCast = true;
			}

			if (isCast)
			{
				var startIndex = openIndex;
				if (openIndex > 0)
				{
					var previousChar = _g2940._g3007(code, openIndex - 1);
					// A preceding '*' that passes _g668 moves the replaced span back to that star.
					// The same applies to an outer "*(" wrapper, whose own close paren is removed
					// so the brackets stay balanced.
					if (previousChar == '*')
					{
						var starIndex = code.LastIndexOf('*', openIndex - 1);
						if (_g585._g668(code, starIndex))
						{
							startIndex = starIndex;
							if (starIndex > 0 && _g2940._g3007(code, starIndex - 1) == '(')
							{
								var outerOpen = code.LastIndexOf('(', starIndex);
								if (outerOpen - 1 > 0 && _g2940._g3007(code, outerOpen - 1) == '*')
								{
									var outerStar = code.LastIndexOf('*', outerOpen - 1);
									if (_g585._g668(code, outerStar))
									{
										var outerClose = _g222._g230(code, outerOpen);
										if (outerClose > -1)
										{
											startIndex = outerStar;
											code = code.Remove(outerClose, 1);
										}
									}
								}
							}
						}
					}
					else if (previousChar == '(')
					{
						var outerOpen = code.LastIndexOf('(', openIndex - 1);
						if (outerOpen - 1 > 0 && _g2940._g3007(code, outerOpen - 1) == '*')
						{
							var outerStar = code.LastIndexOf('*', outerOpen - 1);
							if (_g585._g668(code, outerStar))
							{
								var outerClose = _g222._g230(code, outerOpen);
								if (outerClose > -1)
								{
									startIndex = outerStar;
									code = code.Remove(outerClose, 1);
								}
							}
						}
					}
				}
				// A pointer to a type that passes _g637 becomes a string cast, spelled "(string)"
				// or "(String)" depending on the flag.
				if (Copyright_LorriVik_g2916._g2923(inner, '*') && _g585._g637(typeName))
				{
					if (App._g93 || App._g95)
						code = Copyright_LorriVik_g2916._g2918(code, startIndex, 1 + closeIndex - startIndex, "(string)");
					else if (App._g94)
						code = Copyright_LorriVik_g2916._g2918(code, startIndex, 1 + closeIndex - startIndex, "(String)");
				}
				else
					code = Copyright_LorriVik_g2916._g2918(code, startIndex, 1 + closeIndex - startIndex, "(" + typeName + ")");
			}
		}
	}

	private static void ConvertNamedCast(ref string code, string castKeyword)
	{
		var castIndex = -1;
		while ((castIndex = _g2940._g2989(code, castKeyword, castIndex + 1, true)) > -1)
		{
			if (App.Copyright_LorriVik_g131)
				return;

			var openAngle = code.IndexOf('<', castIndex);
			if (openAngle != -1)
			{
				var closeAngle = _g222._g252(code, openAngle);
				// Handles only forms where '(' comes right after the closing '>'.
				if (closeAngle != -1 && _g2940._g3005(code, closeAngle + 1) == '(')
				{
					var targetType = code.Substring(openAngle + 1, closeAngle - openAngle - 1).Trim();
					var openParen = code.IndexOf('(', closeAngle + 1);
					// For a pointer target, a leading '&' on the operand is dropped before the
					// close paren is searched, so closeParen reflects the shortened string.
					if (Copyright_LorriVik_g2916._g2923(targetType, '*') && _g2940._g3005(code, openParen + 1) == '&')
					{
						var ampersandIndex = code.IndexOf('&', openParen);
						code = code.Remove(ampersandIndex, 1);
					}

					targetType = targetType.TrimEnd(new char[] { ' ', '*' });

					var closeParen = _g222._g230(code, openParen);
					if (closeParen != -1)
					{
						var operand = _g222._g227(code, openParen, closeParen);
						// When _g3176 fails on the operand with leading stars and spaces trimmed,
						// the parenthesised span is replaced with the _g227 operand text.
						if (!_g3105.Copyright_LorriVik_g3176(operand.TrimStart(new char[] { '*', ' ' })))
							code = Copyright_LorriVik_g2916._g2918(code, openParen, 1 + closeParen - openParen, operand);

						// The keyword-through-'>' part becomes "(Type)". It is edited after the
						// operand on its right, so castIndex and closeAngle are still valid here.
						code = Copyright_LorriVik_g2916._g2918(code, castIndex, closeAngle - castIndex + 1, "(" + targetType + ")");
					}
				}
			}
		}
	}
}
