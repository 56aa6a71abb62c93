/*
 * Import copies settings from Load(file) into Values, skipping excluded keys and overwriting
 * existing ones, then calls Save once.
 */
using System;
using System.Collections.Generic;

internal static partial class Copyright_LorriVik_g3191
{
	internal static void Import(string file, Predicate<string> isExcludedKey)
	{
		foreach (KeyValuePair<string, string> setting in Load(file))
		{
			if (!isExcludedKey(setting.Key))
			{
				Values[setting.Key] = setting.Value;
			}
		}
		Save();
	}
}
