/*
 * Abstract base that holds a converted element's identifying data, set once by the constructor
 * through get-only properties. Arguments are stored without null checks. The list references are
 * kept as passed, so later changes the caller makes to the visibility converter list show through
 * VisibilityConverters.
 */
using System;
using System.Collections.Generic;

internal abstract class ConvertedElementBase {
	public String StringReplacementsId { get; }
	public String OriginalLocation { get; }
	public CodePreferences Preferences { get; }
	public IReadOnlyList<String> OriginalLines { get; }
	public CodeElementType ElementType { get; }
	public List<VisibilityConverter> VisibilityConverters { get; }

	protected ConvertedElementBase(String stringReplacementsId, String originalLocation, CodePreferences preferences, IReadOnlyList<String> originalLines, CodeElementType elementType, List<VisibilityConverter> visibilityConverters) {
		StringReplacementsId = stringReplacementsId;
		OriginalLocation = originalLocation;
		Preferences = preferences;
		OriginalLines = originalLines;
		ElementType = elementType;
		VisibilityConverters = visibilityConverters;
	}
}
