/*
 * Decides whether a type may be used under license. TryGetLicense returns true at once when
 * LicenseCheckAttribute.IsCallerTrusted finds a matching assembly on the call stack; otherwise it
 * validates through LicenseManager, caches the result, and throws LicenseException unless the
 * level is MarkerSize.Large or the entry assembly matches the test host name and token.
 */
using System;
using System.ComponentModel;
using System.Reflection;

internal class LicenseProvider : LicenseProviderBase
{
	private static LicenseInfo license;

	public override LicenseFeature[] Features { get { return LicenseData.Features; } }

	internal static LicenseInfo ValidateLicense(Type type)
	{
		if (license == null)
		{
			// Only a non-null result is cached, so a null result is validated again on the next
			// call.
			license = LicenseManager.Validate(type, "datasvc") as LicenseInfo;
		}
		return license;
	}

	internal static bool HasLicense(Type type)
	{
		LicenseInfo info = null;
		return TryGetLicense(type, out info);
	}

	internal static bool TryGetLicense(Type type, out LicenseInfo info)
	{
		// On the early-return path info is whatever is cached, possibly null.
		info = license;
		if (LicenseCheckAttribute.IsCallerTrusted())
		{
			return true;
		}

		info = ValidateLicense(type);
		if (info?.Level != MarkerSize.Large && !IsTestHost())
		{
			throw new LicenseException(type);
		}
		return info != null;
	}

	private static bool IsTestHost()
	{
		string entryName = Assembly.GetEntryAssembly()?.FullName;
		if (string.IsNullOrEmpty(entryName))
		{
			return false;
		}

		if (IsAssembly(entryName, "testhost", "b03f5f7f11d50a3a"))
		{
			return true;
		}
		return false;
	}

	private static bool IsAssembly(string fullName, string name, string token)
	{
		// Both the name prefix and the token suffix must match, case-insensitively.
		return fullName.StartsWith(name, StringComparison.OrdinalIgnoreCase) && fullName.EndsWith("PublicKeyToken=" + token, StringComparison.OrdinalIgnoreCase);
	}

	/// <summary>
	/// Both key checks reject every key.
	/// </summary>
	protected override bool IsKeyValid(string key, LicenseInfo info)
	{
		return false;
	}

	protected override bool CanUseLicense(string key, LicenseInfo info)
	{
		return false;
	}
}
