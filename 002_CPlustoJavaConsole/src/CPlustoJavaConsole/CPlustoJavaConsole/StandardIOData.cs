/*
 * Registers four Task messages for cin manipulators that are not converted: hex, oct, boolalpha
 * and noboolalpha. Each passes false as the flag. Dictionary.Add throws if any of these kinds is
 * already present.
 */
using System.Collections.Generic;

internal static class StandardIOData
{
	public static void RegisterItems(Dictionary<ConversionItemKind, ConversionItem> items)
	{
		items.Add(ConversionItemKind.CinHex, new ConversionItem("The 'hex' manipulator on 'cin' is not converted to Java:", TypeOfTask.Task, false));
		items.Add(ConversionItemKind.CinOct, new ConversionItem("The 'oct' manipulator on 'cin' is not converted to Java:", TypeOfTask.Task, false));
		items.Add(ConversionItemKind.CinBoolAlpha, new ConversionItem("The 'boolalpha' manipulator on 'cin' is not converted to Java:", TypeOfTask.Task, false));
		items.Add(ConversionItemKind.CinNoBoolAlpha, new ConversionItem("The 'noboolalpha' manipulator on 'cin' is not converted to Java:", TypeOfTask.Task, false));
	}
}
