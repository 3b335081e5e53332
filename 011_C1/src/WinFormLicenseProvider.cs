/*
 * License provider for the WinForms components. It validates a component type through
 * LicenseManager with the "winform" context, caches the first non-null LicenseInfo, and takes its
 * components and default level from LicenseDefaults. TryGetLicense reports success without
 * validating when TrustedAssemblyAttribute finds a matching caller. Key and info validation return
 * false without calling the base class when the entry assembly matches a test host name and token.
 * The license and about dialogs are shown modally.
 */
using System;
using System.ComponentModel;
using System.Reflection;

internal class WinFormLicenseProvider : LicenseProviderBase
{
    override public LicenseComponent[] Components { get { return LicenseDefaults.Components; } }
    static LicenseInfo _licenseInfo;

    internal static LicenseInfo ValidateLicense(Type componentType)
    {
        if (_licenseInfo == null)
        {
            // A null result is not cached, so the next call validates again.
            _licenseInfo = LicenseManager.Validate(componentType, "winform") as LicenseInfo;
        }
        return _licenseInfo;
    }

    internal static bool IsLicensed(Type componentType)
    {
        LicenseInfo info = null;
        return TryGetLicense(componentType, out info);
    }

    internal static bool TryGetLicense(Type componentType, out LicenseInfo licenseInfo)
    {
        // On the attribute path, the out value is whatever is cached, possibly null, even though
        // the method returns true.
        licenseInfo = _licenseInfo;

        if (TrustedAssemblyAttribute.IsCalledFromTrustedAssembly())
        {
            return true;
        }
        else
        {
            licenseInfo = ValidateLicense(componentType);
            return licenseInfo != null;
        }
    }

    private static bool ShouldNotInteractWithLicenseError()
    {
        string entryAssemblyName = Assembly.GetEntryAssembly()?.FullName;
        if (string.IsNullOrEmpty(entryAssemblyName))
            return false;

        // Matches only when the name starts with testhost and ends with this exact token, both
        // compared ignoring case.
        if(IsPublicKeyTokenMatch(entryAssemblyName, "testhost", "b03f5f7f11d50a3a"))
            return true;

        return false;
    }

    private static bool IsPublicKeyTokenMatch(string name, string prefix, string publicKeyToken)
    {
        return name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)
            && name.EndsWith("PublicKeyToken=" + publicKeyToken, StringComparison.OrdinalIgnoreCase);
    }

    override protected bool ValidateLicenseKey(string key, LicenseInfo licenseInfo)
    {
        // When the entry assembly matches, the base check is skipped and false is returned.
        if (ShouldNotInteractWithLicenseError())
            return false;
        return base.ValidateLicenseKey(key, licenseInfo);
    }
    override protected bool ValidateLicenseInfo(string key, LicenseInfo licenseInfo)
    {
        if (ShouldNotInteractWithLicenseError())
            return false;
        return base.ValidateLicenseInfo(key, licenseInfo);
    }

    protected override void ShowLicenseDialog(string key, LicenseInfo licenseInfo)
    {
        LicenseDialog message = new LicenseDialog(LicenseDefaults.DefaultLevel, licenseInfo, null);
        message.ShowDialog();
    }

    static internal void ShowAboutDialog(Type componentType)
    {
        // Runs validation first so that _licenseInfo is filled, when a license is found, before
        // the dialog reads it.
        ValidateLicense(componentType); // always excute Validate().
        LicenseDialog message = new LicenseDialog(LicenseDefaults.DefaultLevel, _licenseInfo, null);
        message.ShowDialog();
    }
}
