using System;

/// <summary>
/// Values are powers of two, so both options combine as 3.
/// </summary>
[Flags]
internal enum ScanOptions
{
    None = 0,
    SkipLiterals = 1,
    IncludeOperators = 2
}
