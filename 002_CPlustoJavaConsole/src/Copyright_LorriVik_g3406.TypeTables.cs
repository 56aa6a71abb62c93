/*
 * Builds, once per run, the static lookup tables the rest of the class reads: empty collections,
 * fixed name sets, and dictionaries that map type-name spellings to _g270 values. All of it
 * happens in the static constructor, so the runtime runs it before any static member is first
 * touched. Which type dictionaries get entries depends on App flags read at that moment. Four
 * independent if/else-if chains each fill at most one dictionary of a pair, and the other one
 * stays empty for the whole run. The flags must therefore be set before the class is first used,
 * since later changes are never seen.
 */
using System;
using System.Collections.Generic;
using static _g272;
using static _g414;
using static Copyright_LorriVik_g3406;

internal static partial class Copyright_LorriVik_g3406
{
    /// <summary>
    /// Runs once per AppDomain. If any Add below throws, for example on a duplicate key, the
    /// runtime wraps the exception in TypeInitializationException and every later access to the
    /// class fails as well. Key uniqueness and fill order below therefore matter for the whole
    /// program.
    /// </summary>
    static Copyright_LorriVik_g3406()
    {
        // Eight string-to-_g270 dictionaries start empty, and the flag-driven blocks further down
        // fill them. They use the default string comparer, so keys are case-sensitive. 'Int32' and
        // 'int32' are different keys, which is why some alias lists below carry both.
        _g3408 = new Dictionary<string, _g270>
        {
        };

        _g3409 = new Dictionary<string, _g270>
        {
        };

        _g3410 = new Dictionary<string, _g270>
        {
        };

        Copyright_LorriVik_g3411 = new Dictionary<string, _g270>
        {
        };

        _g3412 = new Dictionary<string, _g270>
        {
        };

        _g3413 = new Dictionary<string, _g270>
        {
        };

        _g3414 = new Dictionary<string, _g270>
        {
        };

        _g3415 = new Dictionary<string, _g270>
        {
        };

        // Created empty, and nothing in this constructor adds to it or to the other empty lists
        // that follow.
        Copyright_LorriVik_g3416 = new List<string>
        {
        };

        _g3417 = new List<Copyright_LorriVik_g3436>
        {
        };

        _g3418 = new List<string>
        {
        };

        _g3419 = new List<string>
        {
        };

        _g3420 = new List<string>
        {
        };

        // Nine constant names, each starting with 'vb', stored as plain strings. List.Contains
        // compares them exactly, so 'vbcrlf' in lower case would not be found.
        Copyright_LorriVik_g3421 = new List<string> { "vbTab", "vbVerticalTab", "vbFormFeed", "vbBack", "vbNullChar", "vbCr", "vbLf", "vbNewLine", "vbCrLf" };

        _g3422 = new List<string>
        {
        };

        _g3423 = new List<string>
        {
        };

        // The next six fields are sets of method names. HashSet<string> with the default comparer
        // gives case-sensitive, constant-time Contains checks. The sets overlap: 'Abs' is in this
        // set and in _g3426, _g3427 and _g3428, while 'Max' and 'Min' are here and in the last
        // three sets.
        _g3424 = new HashSet<string> { "Abs", "Ceiling", "DivRem", "Floor", "Max", "Min", "Round", "Truncate" };

        // Each name is the lower-cased form of a name in _g3424 (abs/Abs, max/Max, min/Min,
        // round/Round). Because the comparer is case-sensitive, the two sets never both contain
        // the same string.
        _g3425 = new HashSet<string> { "abs", "max", "min", "round" };

        // The largest set, with 23 names. It holds no 'Max', 'Min', 'Round' or 'Truncate', so a
        // test against this set alone rejects those names.
        Copyright_LorriVik_g3426 = new HashSet<string> { "Abs", "Acos", "Asin", "Atan", "Atan2", "Cbrt", "Ceiling", "CopySign", "Cos", "Cosh", "Exp", "ExpM1", "Floor", "Log", "Log2", "Log10", "Pow", "ScaleB", "Sin", "Sinh", "Sqrt", "Tan", "Tanh" };

        _g3427 = new HashSet<string> { "Abs", "CopySign", "Floor", "Max", "Min", "Round", "Truncate" };

        _g3428 = new HashSet<string> { "Abs", "CopySign", "Log2", "Max", "Min" };

        // Every name here is also in _g3428, which adds 'Abs' and 'CopySign' on top of 'Log2',
        // 'Max' and 'Min'.
        _g3429 = new HashSet<string> { "Log2", "Max", "Min" };

        _g3430 = new Dictionary<string, _g270>
        {
        };

        // Four string-to-_g415 dictionaries, created empty, with nothing added by this
        // constructor.
        Copyright_LorriVik_g3431 = new Dictionary<string, _g415>
        {
        };

        _g3432 = new Dictionary<string, _g415>
        {
        };

        _g3433 = new Dictionary<string, _g415>
        {
        };

        _g3434 = new Dictionary<string, _g415>
        {
        };

        // Maps full type names, in the same form Type.FullName uses for these built-in types, to
        // _g270 values, with 18 entries. Note that System.Single maps to Float and System.DateTime
        // to Date. Any other full name, such as 'System.Void', is absent: the indexer would throw
        // KeyNotFoundException and TryGetValue would return false.
        _g3435 = new Dictionary<string, _g270> { { "System.Int32", _g270.Int }, { "System.Int64", _g270.Long }, { "System.Int16", _g270.Short }, { "System.Byte", _g270.Byte }, { "System.SByte", _g270.SByte }, { "System.Double", _g270.Double }, { "System.Single", _g270.Float }, { "System.Decimal", _g270.Decimal }, { "System.Char", _g270.Char }, { "System.String", _g270.String }, { "System.Boolean", _g270.Boolean }, { "System.DateTime", _g270.Date }, { "System.Object", _g270.Object }, { "System.UInt32", _g270.UnsignedInt }, { "System.UInt64", _g270.UnsignedLong }, { "System.UInt16", _g270.UnsignedShort }, { "System.IntPtr", _g270.IntPtr }, { "System.UIntPtr", _g270.UIntPtr } };

        // Each list holds three spellings of one numeric type: the C# keyword, the full name and
        // the short name. Contains on _g3479 is true for 'double', 'Double' and 'System.Double',
        // but false for 'DOUBLE'.
        _g3479 = new List<string> { "double", "System.Double", "Double" };

        _g3480 = new List<string> { "float", "System.Single", "Single" };

        Copyright_LorriVik_g3481 = new List<string> { "decimal", "System.Decimal", "Decimal" };

        // With the lists around it, this gives eleven lists, one per numeric type. There is no
        // such list for char, bool, string or the pointer-sized types.
        _g3482 = new List<string> { "sbyte", "System.SByte", "SByte" };

        _g3483 = new List<string> { "short", "System.Int16", "Int16" };

        _g3484 = new List<string> { "int", "System.Int32", "Int32" };

        _g3485 = new List<string> { "long", "System.Int64", "Int64" };

        Copyright_LorriVik_g3486 = new List<string> { "byte", "System.Byte", "Byte" };

        _g3487 = new List<string> { "ushort", "System.UInt16", "UInt16" };

        _g3488 = new List<string> { "uint", "System.UInt32", "UInt32" };

        _g3489 = new List<string> { "ulong", "System.UInt64", "UInt64" };

        // The two sign characters, held as a list of char.
        _g3497 = new List<char> { '+', '-' };

        // True exactly when one of the four flags tested by the last two if/else-if chains is set.
        // In other words, it tells whether _g3410, its paired dictionary, _g3414 or _g3415 will
        // receive entries in this run. It is evaluated once here, so a flag changed afterwards is
        // not reflected.
        _g3407 = App._g102 || App._g99 || App.Copyright_LorriVik_g106 || App._g103;

        // Called after every collection above exists, but before any flag-driven entry is added.
        // At this point the type dictionaries are still empty apart from whatever this call itself
        // puts in them.
        _g3442();
        // Only one of _g3409 and _g3408 is filled. If both flags are set, _g107 wins because it is
        // tested first.
        if (App._g107)
        {
            // Uses plain Add, not the guarded pattern used later. Add throws ArgumentException on
            // an existing key, so each key must appear only once in this block and must not
            // already be in the dictionary. The block adds 15 keys, all lower-case except
            // 'String'.
            _g3409.Add("int", _g270.Int);
            _g3409.Add("long", _g270.Long);
            _g3409.Add("short", _g270.Short);
            // 'str' and 'String' lead to the same value. A lookup of lower-case 'string' finds
            // nothing in this dictionary.
            _g3409.Add("str", _g270.String);
            _g3409.Add("String", _g270.String);
            _g3409.Add("char", _g270.Char);
            _g3409.Add("bool", _g270.Boolean);
            _g3409.Add("double", _g270.Double);
            _g3409.Add("float", _g270.Float);
            _g3409.Add("byte", _g270.Byte);
            _g3409.Add("sbyte", _g270.SByte);
            _g3409.Add("uint", _g270.UnsignedInt);
            _g3409.Add("ulong", _g270.UnsignedLong);
            _g3409.Add("ushort", _g270.UnsignedShort);
            // No 'decimal' or date key is added in this branch, so those spellings do not resolve
            // through _g3409.
            _g3409.Add("object", _g270.Object);
        }
        else if (App._g104)
        {
            // This branch adds 18 keys, again with unguarded Add. Several spellings share a value:
            // 'char' and 'wchar_t' both give _g270.Char, and 'string', 'std.string' and
            // 'std.wstring' all give _g270.String.
            _g3408.Add("int", _g270.Int);
            _g3408.Add("long", _g270.Long);
            _g3408.Add("TangibleCoreTempLong", _g270.Long);
            _g3408.Add("short", _g270.Short);
            _g3408.Add("char", _g270.Char);
            _g3408.Add("wchar_t", _g270.Char);
            _g3408.Add("string", _g270.String);
            // Qualified keys are written with a dot, so only a name already spelled 'std.string'
            // matches. The form 'std::string' is a different key.
            _g3408.Add("std.string", _g270.String);
            _g3408.Add("std.wstring", _g270.String);
            _g3408.Add("bool", _g270.Boolean);
            // 'std.any' is the only key in this table that maps to _g270.Object.
            _g3408.Add("std.any", _g270.Object);
            _g3408.Add("float", _g270.Float);
            _g3408.Add("double", _g270.Double);
            // The last five keys are the only routes in this table to _g270.Byte, SByte,
            // UnsignedInt, UnsignedLong and UnsignedShort. No keyword key leads to any of them.
            _g3408.Add("TangibleCoreTempUnsignedChar", _g270.Byte);
            _g3408.Add("TangibleCoreTempSignedChar", _g270.SByte);
            _g3408.Add("TangibleCoreTempUnsignedInt", _g270.UnsignedInt);
            _g3408.Add("TangibleCoreTempUnsignedLong", _g270.UnsignedLong);
            _g3408.Add("TangibleCoreTempUnsignedShort", _g270.UnsignedShort);
        }

        // These lists are alias spellings, one list per target value and per naming family, and
        // they live only for this constructor. The first family (types, types4, types7 and so on)
        // uses forms like 'Integer' and 'java.lang.Integer'. The second (types2, types5 and so on)
        // uses the keyword plus the short and full .NET names. The third (types3, types6 and so
        // on) uses capitalized short names, some lower-case variants and the full name.
        IReadOnlyList<string> types = new List<string> { "int", "Integer", "java.lang.Integer" };
        IReadOnlyList<string> types2 = new List<string> { "int", "Int32", "System.Int32" };
        // Both 'Int32' and 'int32' are listed because keys are case-sensitive. For example, with
        // _g99 set, _g3414 resolves 'int32' to _g270.Int. With _g102 set instead, _g3410 is filled
        // from types2, which has no 'int32', so the same lookup misses.
        IReadOnlyList<string> types3 = new List<string> { "Integer", "Int32", "int32", "System.Int32" };
        IReadOnlyList<string> types4 = new List<string> { "long", "Long", "java.lang.Long" };
        IReadOnlyList<string> types5 = new List<string> { "long", "Int64", "System.Int64" };
        IReadOnlyList<string> types6 = new List<string> { "Long", "Int64", "int64", "System.Int64" };
        IReadOnlyList<string> types7 = new List<string> { "short", "Short", "java.lang.Short" };
        IReadOnlyList<string> types8 = new List<string> { "short", "Int16", "System.Int16" };
        IReadOnlyList<string> types9 = new List<string> { "Short", "Int16", "int16", "System.Int16" };
        IReadOnlyList<string> types10 = new List<string> { "char", "Character", "java.lang.Character" };
        IReadOnlyList<string> types11 = new List<string> { "char", "Char", "System.Char" };
        // This list drops the keyword 'char' that types11 has. Across the third family the
        // lower-case keywords are all absent. The only lower-case keys are 'int32', 'int64',
        // 'int16', 'uint32', 'uint64', 'uint16', 'datetime', 'intptr' and 'uintptr'.
        IReadOnlyList<string> types12 = new List<string> { "Char", "System.Char" };
        // Sends 'BigDecimal' and its java.math form to _g270.Decimal. No 'decimal' spelling exists
        // in the first family.
        IReadOnlyList<string> types13 = new List<string> { "BigDecimal", "java.math.BigDecimal" };
        IReadOnlyList<string> types14 = new List<string> { "decimal", "Decimal", "System.Decimal" };
        IReadOnlyList<string> types15 = new List<string> { "Decimal", "System.Decimal" };
        IReadOnlyList<string> types16 = new List<string> { "String", "java.lang.String" };
        IReadOnlyList<string> types17 = new List<string> { "string", "String", "System.String" };
        IReadOnlyList<string> types18 = new List<string> { "String", "System.String" };
        IReadOnlyList<string> types19 = new List<string> { "boolean", "Boolean", "java.lang.Boolean" };
        IReadOnlyList<string> types20 = new List<string> { "bool", "Boolean", "System.Boolean" };
        IReadOnlyList<string> types21 = new List<string> { "Boolean", "System.Boolean" };
        IReadOnlyList<string> types22 = new List<string> { "Object", "java.lang.Object" };
        IReadOnlyList<string> types23 = new List<string> { "object", "Object", "System.Object" };
        IReadOnlyList<string> types24 = new List<string> { "Object", "System.Object" };
        IReadOnlyList<string> types25 = new List<string> { "float", "Float", "java.lang.Float" };
        IReadOnlyList<string> types26 = new List<string> { "float", "Single", "System.Single" };
        IReadOnlyList<string> types27 = new List<string> { "Single", "System.Single" };
        IReadOnlyList<string> types28 = new List<string> { "double", "Double", "java.lang.Double" };
        IReadOnlyList<string> types29 = new List<string> { "double", "Double", "System.Double" };
        IReadOnlyList<string> types30 = new List<string> { "Double", "System.Double" };
        IReadOnlyList<string> types31 = new List<string> { "byte", "Byte", "java.lang.Byte" };
        IReadOnlyList<string> types32 = new List<string> { "byte", "Byte", "System.Byte" };
        IReadOnlyList<string> types33 = new List<string> { "Byte", "System.Byte" };
        // types34, types37, types40 and types43 each hold only the keyword, and only the _g105
        // branch reads them. As a result, _g3413 resolves 'sbyte', 'uint', 'ulong' and 'ushort',
        // while _g3412 does not.
        IReadOnlyList<string> types34 = new List<string> { "sbyte" };
        IReadOnlyList<string> types35 = new List<string> { "sbyte", "SByte", "System.SByte" };
        IReadOnlyList<string> types36 = new List<string> { "SByte", "System.SByte" };
        IReadOnlyList<string> types37 = new List<string> { "uint" };
        IReadOnlyList<string> types38 = new List<string> { "uint", "UInt32", "System.UInt32" };
        // Leads with 'UInteger', matching the 'Integer' form in types3. In the same way, types42
        // and types45 lead with 'ULong' and 'UShort'.
        IReadOnlyList<string> types39 = new List<string> { "UInteger", "UInt32", "uint32", "System.UInt32" };
        IReadOnlyList<string> types40 = new List<string> { "ulong" };
        IReadOnlyList<string> types41 = new List<string> { "ulong", "UInt64", "System.UInt64" };
        IReadOnlyList<string> types42 = new List<string> { "ULong", "UInt64", "uint64", "System.UInt64" };
        IReadOnlyList<string> types43 = new List<string> { "ushort" };
        IReadOnlyList<string> types44 = new List<string> { "ushort", "UInt16", "System.UInt16" };
        IReadOnlyList<string> types45 = new List<string> { "UShort", "UInt16", "uint16", "System.UInt16" };
        // Four spellings, including the java.util and java.time forms, all map to _g270.Date.
        // 'Date' also appears in types48, but that list feeds different dictionaries, so no key
        // clashes.
        IReadOnlyList<string> types46 = new List<string> { "Date", "java.util.Date", "LocalDateTime", "java.time.LocalDateTime" };
        IReadOnlyList<string> types47 = new List<string> { "DateTime", "System.DateTime" };
        IReadOnlyList<string> types48 = new List<string> { "Date", "DateTime", "datetime", "System.DateTime" };
        // The second family maps 'nint' and 'nuint' (types49 and types51) to IntPtr and UIntPtr.
        // The third family uses 'intptr' and 'uintptr' instead, and the first family has no
        // pointer-sized entries at all.
        IReadOnlyList<string> types49 = new List<string> { "IntPtr", "System.IntPtr", "nint" };
        IReadOnlyList<string> types50 = new List<string> { "IntPtr", "intptr", "System.IntPtr" };
        IReadOnlyList<string> types51 = new List<string> { "UIntPtr", "System.UIntPtr", "nuint" };
        IReadOnlyList<string> types52 = new List<string> { "UIntPtr", "uintptr", "System.UIntPtr" };

        // First chain: _g3412 or _g3413, never both, and _g3412 wins if both flags are set. The
        // two branches run the same twelve loops, and the _g105 branch adds four more.
        if (App.Copyright_LorriVik_g101)
        {
            // Add Java type mappings:
            foreach (string type in types)
            {
                // Guarded add. No key occurs in two lists of this family, so the guard only
                // matters for a key the dictionary held before this point. In that case the
                // earlier entry is kept rather than replaced, and Add cannot throw.
                if (!_g3412.ContainsKey(type))
                {
                    _g3412.Add(type, _g270.Int);
                }
            }

            // Short comes before long here but after it in the later families. The order has no
            // effect, because each key appears in just one list.
            foreach (string type in types7)
            {
                if (!_g3412.ContainsKey(type))
                {
                    _g3412.Add(type, _g270.Short);
                }
            }

            foreach (string type in types4)
            {
                if (!_g3412.ContainsKey(type))
                {
                    _g3412.Add(type, _g270.Long);
                }
            }

            foreach (string type in types10)
            {
                if (!_g3412.ContainsKey(type))
                {
                    _g3412.Add(type, _g270.Char);
                }
            }

            // After this loop, looking up 'java.math.BigDecimal' in _g3412 gives _g270.Decimal.
            foreach (string type in types13)
            {
                if (!_g3412.ContainsKey(type))
                {
                    _g3412.Add(type, _g270.Decimal);
                }
            }

            foreach (string type in types16)
            {
                if (!_g3412.ContainsKey(type))
                {
                    _g3412.Add(type, _g270.String);
                }
            }

            foreach (string type in types19)
            {
                if (!_g3412.ContainsKey(type))
                {
                    _g3412.Add(type, _g270.Boolean);
                }
            }

            foreach (string type in types22)
            {
                if (!_g3412.ContainsKey(type))
                {
                    _g3412.Add(type, _g270.Object);
                }
            }

            foreach (string type in types25)
            {
                if (!_g3412.ContainsKey(type))
                {
                    _g3412.Add(type, _g270.Float);
                }
            }

            foreach (string type in types28)
            {
                if (!_g3412.ContainsKey(type))
                {
                    _g3412.Add(type, _g270.Double);
                }
            }

            foreach (string type in types31)
            {
                if (!_g3412.ContainsKey(type))
                {
                    _g3412.Add(type, _g270.Byte);
                }
            }

            // Last loop of this branch. Starting from an empty dictionary, _g3412 now holds 34
            // keys: eight lists of three, three lists of two and this list of four.
            foreach (string type in types46)
            {
                if (!_g3412.ContainsKey(type))
                {
                    _g3412.Add(type, _g270.Date);
                }
            }
        }
        else if (App._g105)
        {
            // Same lists in the same order as the _g3412 branch, written to _g3413 instead.
            foreach (string type in types)
            {
                if (!_g3413.ContainsKey(type))
                {
                    _g3413.Add(type, _g270.Int);
                }
            }

            foreach (string type in types7)
            {
                if (!_g3413.ContainsKey(type))
                {
                    _g3413.Add(type, _g270.Short);
                }
            }

            foreach (string type in types4)
            {
                if (!_g3413.ContainsKey(type))
                {
                    _g3413.Add(type, _g270.Long);
                }
            }

            foreach (string type in types10)
            {
                if (!_g3413.ContainsKey(type))
                {
                    _g3413.Add(type, _g270.Char);
                }
            }

            foreach (string type in types13)
            {
                if (!_g3413.ContainsKey(type))
                {
                    _g3413.Add(type, _g270.Decimal);
                }
            }

            foreach (string type in types16)
            {
                if (!_g3413.ContainsKey(type))
                {
                    _g3413.Add(type, _g270.String);
                }
            }

            foreach (string type in types19)
            {
                if (!_g3413.ContainsKey(type))
                {
                    _g3413.Add(type, _g270.Boolean);
                }
            }

            foreach (string type in types22)
            {
                if (!_g3413.ContainsKey(type))
                {
                    _g3413.Add(type, _g270.Object);
                }
            }

            foreach (string type in types25)
            {
                if (!_g3413.ContainsKey(type))
                {
                    _g3413.Add(type, _g270.Float);
                }
            }

            foreach (string type in types28)
            {
                if (!_g3413.ContainsKey(type))
                {
                    _g3413.Add(type, _g270.Double);
                }
            }

            foreach (string type in types31)
            {
                if (!_g3413.ContainsKey(type))
                {
                    _g3413.Add(type, _g270.Byte);
                }
            }

            // From here on this branch goes beyond the _g3412 one. Four single-keyword lists add
            // 'sbyte', 'uint', 'ulong' and 'ushort', which gives 38 keys from an empty start.
            foreach (string type in types34)
            {
                if (!_g3413.ContainsKey(type))
                {
                    _g3413.Add(type, _g270.SByte);
                }
            }

            foreach (string type in types37)
            {
                if (!_g3413.ContainsKey(type))
                {
                    _g3413.Add(type, _g270.UnsignedInt);
                }
            }

            foreach (string type in types40)
            {
                if (!_g3413.ContainsKey(type))
                {
                    _g3413.Add(type, _g270.UnsignedLong);
                }
            }

            foreach (string type in types43)
            {
                if (!_g3413.ContainsKey(type))
                {
                    _g3413.Add(type, _g270.UnsignedShort);
                }
            }

            foreach (string type in types46)
            {
                if (!_g3413.ContainsKey(type))
                {
                    _g3413.Add(type, _g270.Date);
                }
            }
        }

        // Second chain, independent of the first, so both can fill a dictionary in the same run.
        // _g102 is tested first and wins if the flag in the else-if branch is also set. Both
        // branches add the same 18 lists, none of which share a key.
        if (App._g102)
        {
            // After this loop, 'int', 'Int32' and 'System.Int32' all give _g270.Int. 'Integer' is
            // not added, since only the first and third families list it.
            foreach (string type in types2)
            {
                if (!_g3410.ContainsKey(type))
                {
                    _g3410.Add(type, _g270.Int);
                }
            }

            foreach (string type in types5)
            {
                if (!_g3410.ContainsKey(type))
                {
                    _g3410.Add(type, _g270.Long);
                }
            }

            foreach (string type in types8)
            {
                if (!_g3410.ContainsKey(type))
                {
                    _g3410.Add(type, _g270.Short);
                }
            }

            foreach (string type in types11)
            {
                if (!_g3410.ContainsKey(type))
                {
                    _g3410.Add(type, _g270.Char);
                }
            }

            foreach (string type in types14)
            {
                if (!_g3410.ContainsKey(type))
                {
                    _g3410.Add(type, _g270.Decimal);
                }
            }

            foreach (string type in types17)
            {
                if (!_g3410.ContainsKey(type))
                {
                    _g3410.Add(type, _g270.String);
                }
            }

            foreach (string type in types20)
            {
                if (!_g3410.ContainsKey(type))
                {
                    _g3410.Add(type, _g270.Boolean);
                }
            }

            foreach (string type in types23)
            {
                if (!_g3410.ContainsKey(type))
                {
                    _g3410.Add(type, _g270.Object);
                }
            }

            foreach (string type in types26)
            {
                if (!_g3410.ContainsKey(type))
                {
                    _g3410.Add(type, _g270.Float);
                }
            }

            foreach (string type in types29)
            {
                if (!_g3410.ContainsKey(type))
                {
                    _g3410.Add(type, _g270.Double);
                }
            }

            foreach (string type in types32)
            {
                if (!_g3410.ContainsKey(type))
                {
                    _g3410.Add(type, _g270.Byte);
                }
            }

            foreach (string type in types35)
            {
                if (!_g3410.ContainsKey(type))
                {
                    _g3410.Add(type, _g270.SByte);
                }
            }

            foreach (string type in types38)
            {
                if (!_g3410.ContainsKey(type))
                {
                    _g3410.Add(type, _g270.UnsignedInt);
                }
            }

            foreach (string type in types41)
            {
                if (!_g3410.ContainsKey(type))
                {
                    _g3410.Add(type, _g270.UnsignedLong);
                }
            }

            foreach (string type in types44)
            {
                if (!_g3410.ContainsKey(type))
                {
                    _g3410.Add(type, _g270.UnsignedShort);
                }
            }

            // Only 'DateTime' and 'System.DateTime' map to _g270.Date here. The bare 'Date' is not
            // a key in this family.
            foreach (string type in types47)
            {
                if (!_g3410.ContainsKey(type))
                {
                    _g3410.Add(type, _g270.Date);
                }
            }

            // 'nint' is keyed alongside 'IntPtr', so both resolve to _g270.IntPtr. With this loop
            // and the next, the branch reaches 53 keys from an empty start: fifteen lists of
            // three, one of two and two more of three.
            foreach (string type in types49)
            {
                if (!_g3410.ContainsKey(type))
                {
                    _g3410.Add(type, _g270.IntPtr);
                }
            }

            foreach (string type in types51)
            {
                if (!_g3410.ContainsKey(type))
                {
                    _g3410.Add(type, _g270.UIntPtr);
                }
            }
        }
        else if (App.Copyright_LorriVik_g106)
        {

            // Identical lists and order to the _g102 branch, so this dictionary ends with the same
            // 53 keys and values. It runs only when that branch is not taken.
            foreach (string type in types2)
            {
                if (!Copyright_LorriVik_g3411.ContainsKey(type))
                {
                    Copyright_LorriVik_g3411.Add(type, _g270.Int);
                }
            }

            foreach (string type in types5)
            {
                if (!Copyright_LorriVik_g3411.ContainsKey(type))
                {
                    Copyright_LorriVik_g3411.Add(type, _g270.Long);
                }
            }

            foreach (string type in types8)
            {
                if (!Copyright_LorriVik_g3411.ContainsKey(type))
                {
                    Copyright_LorriVik_g3411.Add(type, _g270.Short);
                }
            }

            foreach (string type in types11)
            {
                if (!Copyright_LorriVik_g3411.ContainsKey(type))
                {
                    Copyright_LorriVik_g3411.Add(type, _g270.Char);
                }
            }

            foreach (string type in types14)
            {
                if (!Copyright_LorriVik_g3411.ContainsKey(type))
                {
                    Copyright_LorriVik_g3411.Add(type, _g270.Decimal);
                }
            }

            foreach (string type in types17)
            {
                if (!Copyright_LorriVik_g3411.ContainsKey(type))
                {
                    Copyright_LorriVik_g3411.Add(type, _g270.String);
                }
            }

            foreach (string type in types20)
            {
                if (!Copyright_LorriVik_g3411.ContainsKey(type))
                {
                    Copyright_LorriVik_g3411.Add(type, _g270.Boolean);
                }
            }

            foreach (string type in types23)
            {
                if (!Copyright_LorriVik_g3411.ContainsKey(type))
                {
                    Copyright_LorriVik_g3411.Add(type, _g270.Object);
                }
            }

            foreach (string type in types26)
            {
                if (!Copyright_LorriVik_g3411.ContainsKey(type))
                {
                    Copyright_LorriVik_g3411.Add(type, _g270.Float);
                }
            }

            foreach (string type in types29)
            {
                if (!Copyright_LorriVik_g3411.ContainsKey(type))
                {
                    Copyright_LorriVik_g3411.Add(type, _g270.Double);
                }
            }

            foreach (string type in types32)
            {
                if (!Copyright_LorriVik_g3411.ContainsKey(type))
                {
                    Copyright_LorriVik_g3411.Add(type, _g270.Byte);
                }
            }

            foreach (string type in types35)
            {
                if (!Copyright_LorriVik_g3411.ContainsKey(type))
                {
                    Copyright_LorriVik_g3411.Add(type, _g270.SByte);
                }
            }

            foreach (string type in types38)
            {
                if (!Copyright_LorriVik_g3411.ContainsKey(type))
                {
                    Copyright_LorriVik_g3411.Add(type, _g270.UnsignedInt);
                }
            }

            foreach (string type in types41)
            {
                if (!Copyright_LorriVik_g3411.ContainsKey(type))
                {
                    Copyright_LorriVik_g3411.Add(type, _g270.UnsignedLong);
                }
            }

            foreach (string type in types44)
            {
                if (!Copyright_LorriVik_g3411.ContainsKey(type))
                {
                    Copyright_LorriVik_g3411.Add(type, _g270.UnsignedShort);
                }
            }

            foreach (string type in types47)
            {
                if (!Copyright_LorriVik_g3411.ContainsKey(type))
                {
                    Copyright_LorriVik_g3411.Add(type, _g270.Date);
                }
            }

            foreach (string type in types49)
            {
                if (!Copyright_LorriVik_g3411.ContainsKey(type))
                {
                    Copyright_LorriVik_g3411.Add(type, _g270.IntPtr);
                }
            }

            foreach (string type in types51)
            {
                if (!Copyright_LorriVik_g3411.ContainsKey(type))
                {
                    Copyright_LorriVik_g3411.Add(type, _g270.UIntPtr);
                }
            }
        }

        // Third chain, independent of the first two. _g99 takes precedence over _g103, and both
        // branches add the same entries from the third family.
        if (App._g99)
        {
            // After this loop, 'Integer', 'Int32', 'int32' and 'System.Int32' all give _g270.Int,
            // but 'int' misses.
            foreach (string type in types3)
            {
                if (!_g3414.ContainsKey(type))
                {
                    _g3414.Add(type, _g270.Int);
                }
            }

            foreach (string type in types6)
            {
                if (!_g3414.ContainsKey(type))
                {
                    _g3414.Add(type, _g270.Long);
                }
            }

            foreach (string type in types9)
            {
                if (!_g3414.ContainsKey(type))
                {
                    _g3414.Add(type, _g270.Short);
                }
            }

            // Char has only two spellings here, 'Char' and 'System.Char', so lower-case 'char'
            // misses in _g3414.
            foreach (string type in types12)
            {
                if (!_g3414.ContainsKey(type))
                {
                    _g3414.Add(type, _g270.Char);
                }
            }

            foreach (string type in types15)
            {
                if (!_g3414.ContainsKey(type))
                {
                    _g3414.Add(type, _g270.Decimal);
                }
            }

            foreach (string type in types18)
            {
                if (!_g3414.ContainsKey(type))
                {
                    _g3414.Add(type, _g270.String);
                }
            }

            foreach (string type in types21)
            {
                if (!_g3414.ContainsKey(type))
                {
                    _g3414.Add(type, _g270.Boolean);
                }
            }

            foreach (string type in types24)
            {
                if (!_g3414.ContainsKey(type))
                {
                    _g3414.Add(type, _g270.Object);
                }
            }

            foreach (string type in types27)
            {
                if (!_g3414.ContainsKey(type))
                {
                    _g3414.Add(type, _g270.Float);
                }
            }

            foreach (string type in types30)
            {
                if (!_g3414.ContainsKey(type))
                {
                    _g3414.Add(type, _g270.Double);
                }
            }

            foreach (string type in types33)
            {
                if (!_g3414.ContainsKey(type))
                {
                    _g3414.Add(type, _g270.Byte);
                }
            }

            foreach (string type in types36)
            {
                if (!_g3414.ContainsKey(type))
                {
                    _g3414.Add(type, _g270.SByte);
                }
            }

            foreach (string type in types39)
            {
                if (!_g3414.ContainsKey(type))
                {
                    _g3414.Add(type, _g270.UnsignedInt);
                }
            }

            foreach (string type in types42)
            {
                if (!_g3414.ContainsKey(type))
                {
                    _g3414.Add(type, _g270.UnsignedLong);
                }
            }

            foreach (string type in types45)
            {
                if (!_g3414.ContainsKey(type))
                {
                    _g3414.Add(type, _g270.UnsignedShort);
                }
            }

            // 'Date', 'DateTime' and 'datetime' all map to _g270.Date. Unlike the second family,
            // the bare 'Date' is a key here.
            foreach (string type in types48)
            {
                if (!_g3414.ContainsKey(type))
                {
                    _g3414.Add(type, _g270.Date);
                }
            }

            foreach (string type in types50)
            {
                if (!_g3414.ContainsKey(type))
                {
                    _g3414.Add(type, _g270.IntPtr);
                }
            }

            foreach (string type in types52)
            {
                if (!_g3414.ContainsKey(type))
                {
                    _g3414.Add(type, _g270.UIntPtr);
                }
            }
        }
        else if (App._g103)
        {

            // Mirrors the _g99 branch list for list, writing to _g3415. It runs only when _g99 is
            // false and _g103 is true.
            foreach (string type in types3)
            {
                if (!_g3415.ContainsKey(type))
                {
                    _g3415.Add(type, _g270.Int);
                }
            }

            foreach (string type in types6)
            {
                if (!_g3415.ContainsKey(type))
                {
                    _g3415.Add(type, _g270.Long);
                }
            }

            foreach (string type in types9)
            {
                if (!_g3415.ContainsKey(type))
                {
                    _g3415.Add(type, _g270.Short);
                }
            }

            foreach (string type in types12)
            {
                if (!_g3415.ContainsKey(type))
                {
                    _g3415.Add(type, _g270.Char);
                }
            }

            foreach (string type in types15)
            {
                if (!_g3415.ContainsKey(type))
                {
                    _g3415.Add(type, _g270.Decimal);
                }
            }

            foreach (string type in types18)
            {
                if (!_g3415.ContainsKey(type))
                {
                    _g3415.Add(type, _g270.String);
                }
            }

            foreach (string type in types21)
            {
                if (!_g3415.ContainsKey(type))
                {
                    _g3415.Add(type, _g270.Boolean);
                }
            }

            foreach (string type in types24)
            {
                if (!_g3415.ContainsKey(type))
                {
                    _g3415.Add(type, _g270.Object);
                }
            }

            foreach (string type in types27)
            {
                if (!_g3415.ContainsKey(type))
                {
                    _g3415.Add(type, _g270.Float);
                }
            }

            foreach (string type in types30)
            {
                if (!_g3415.ContainsKey(type))
                {
                    _g3415.Add(type, _g270.Double);
                }
            }

            foreach (string type in types33)
            {
                if (!_g3415.ContainsKey(type))
                {
                    _g3415.Add(type, _g270.Byte);
                }
            }

            foreach (string type in types36)
            {
                if (!_g3415.ContainsKey(type))
                {
                    _g3415.Add(type, _g270.SByte);
                }
            }

            foreach (string type in types39)
            {
                if (!_g3415.ContainsKey(type))
                {
                    _g3415.Add(type, _g270.UnsignedInt);
                }
            }

            foreach (string type in types42)
            {
                if (!_g3415.ContainsKey(type))
                {
                    _g3415.Add(type, _g270.UnsignedLong);
                }
            }

            foreach (string type in types45)
            {
                if (!_g3415.ContainsKey(type))
                {
                    _g3415.Add(type, _g270.UnsignedShort);
                }
            }

            foreach (string type in types48)
            {
                if (!_g3415.ContainsKey(type))
                {
                    _g3415.Add(type, _g270.Date);
                }
            }

            foreach (string type in types50)
            {
                if (!_g3415.ContainsKey(type))
                {
                    _g3415.Add(type, _g270.IntPtr);
                }
            }

            // Final loop. From an empty start, the dictionary now holds 52 keys: seven lists of
            // four, nine of two and two of three. Because each loop only adds missing keys, a
            // value already present for a key such as 'Double' is left unchanged.
            foreach (string type in types52)
            {
                if (!_g3415.ContainsKey(type))
                {
                    _g3415.Add(type, _g270.UIntPtr);
                }
            }
        }
    }
}
