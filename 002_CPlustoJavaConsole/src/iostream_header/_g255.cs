/*
 * Hooks the converter calls at fixed stages. Initialize runs the subsystem set-ups at the start of
 * each ConvertCode call and includes ReinitializeOptionDependents. Per-line, file and block hooks
 * each call _g3662._g3687. OnFileStart also resets ConsoleInputConversion, so its whitespace flag
 * never leaks between files.
 */
using System.Text;

public static partial class ConversionLifecycle {
	public static void Initialize() {
		App._g138();
		_g1077._g1085();
		_g4083._g3940._g138();
		_g184._g187();
		Copyright_LorriVik_g2266._g138();
		_g3817._g3827();
		_g3728._g3735();
		_g2387._g2392();
		_g449._g482();
		_g2795._g2803();
		Copyright_LorriVik_g2221._g445();
		_g740._g138();
		_g585._g588();
		// Called here so option-dependent state is built before _g2418._g138 runs.
		ReinitializeOptionDependents();
		_g2418._g138();
	}

	public static void ReinitializeOptionDependents() {
		_g3840._g138();
		_g4083._g3940._g138();
		_g449._g445();
		_g439._g445();
		_g760._g138();
		_g760._g749();
		_g740._g749();
	}

	internal static void BeforeFirstPass() {
		_g4083._g3940._g257();
		_g4083._g3940.Copyright_LorriVik_g906();
	}

	internal static void BeforeSecondPass() {
		_g2479._g258();
		Copyright_LorriVik_g3406._g258();
		_g4083._g3940._g258();
	}

	internal static void OnLine(StringBuilder output, int lineIndex = -1) {
		_g3662._g3687();
	}

	internal static void OnFileStart() {
		_g3662._g3687();
		_g4083._g3940._g4084();
		Copyright_LorriVik_g561._g573();
		ConsoleInputConversion.ResetState();
	}

	internal static void OnFileEnd() {
		_g3662._g3687();
	}

	internal static void OnBlockStart() {
		_g3662._g3687();
	}

	internal static void OnBlockEnd() {
		_g3662._g3687();
	}
}
