/*
 * Tallies categories in a static dictionary. Count adds one per call, and a new category starts at
 * 1 because TryGetValue leaves count at 0.
 */
using System.Collections.Generic;

internal static class TypeStatistics
{
    private static readonly Dictionary<TypeCategory, int> counts = new Dictionary<TypeCategory, int>();

    public static void Count(TypeCategory category)
    {
        counts.TryGetValue(category, out int count);
        counts[category] = count + 1;
    }
}
