/*
 * Runs CommandLicenseProvider.Validate until it succeeds or returns Runtime-kind info, then turns
 * later calls into no-ops.
 */
using System;
using System.Windows.Forms;

internal static class TypeGuard
{
	private static bool ms_Initialized;

	internal static void Initialize(Type type)
	{
		if (ms_Initialized)
			return;

		ThemeInfo info = null;
		bool validated = CommandLicenseProvider.Validate(type, out info);
		ms_Initialized |= validated || (info != null && info.Kind == ProviderKind.Runtime);
	}
}
