// Written from its callers: the licence provider base, licence info and feature list that
// LicenseProvider builds on and no part holds. A licence is granted only for a saved key that the
// derived provider accepts; LicenseProvider accepts none, so the level stays below Large.
using System;
using System.ComponentModel;

internal enum MarkerSize
{
	Small,
	Large
}

internal class LicenseFeature
{
}

internal static class LicenseData
{
	public static readonly LicenseFeature[] Features = new LicenseFeature[0];
}

internal class LicenseInfo : License
{
	private readonly string key;

	public LicenseInfo(string key)
	{
		this.key = key;
	}

	public MarkerSize Level { get; set; }

	public override string LicenseKey => key;

	public override void Dispose()
	{
	}
}

internal abstract class LicenseProviderBase : System.ComponentModel.LicenseProvider
{
	public abstract LicenseFeature[] Features { get; }

	protected abstract bool IsKeyValid(string key, LicenseInfo info);

	protected abstract bool CanUseLicense(string key, LicenseInfo info);

	public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
	{
		string key = context?.GetSavedLicenseKey(type, null);
		var info = new LicenseInfo(key);
		if (key != null && IsKeyValid(key, info) && CanUseLicense(key, info))
		{
			info.Level = MarkerSize.Large;
		}
		return info;
	}
}
