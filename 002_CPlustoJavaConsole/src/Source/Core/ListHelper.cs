/*
 * Copies a list: null stays null, a missing cloneItem gives a shallow copy, and otherwise each
 * item is mapped through cloneItem.
 */
using System;
using System.Collections.Generic;

internal static class ListHelper
{
	public static List<T> Clone<T>(List<T> source, Func<T, T> cloneItem)
	{
		if (source == null)
		{
			return null;
		}
		return cloneItem == null ? new List<T>(source) : source.ConvertAll(item => cloneItem(item));
	}
}
