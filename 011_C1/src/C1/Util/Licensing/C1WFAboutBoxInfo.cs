/*
 * Gathers the license validation result for a component type into a fixed-order object array for
 * the about box. It returns null when validation yields no license info. Entries are untyped and
 * read by position only, so the order here must not change.
 */
using System;
using System.Reflection;

namespace C1.Util.Licensing
{
    internal static class C1WFAboutBoxInfo
    {
        /// <summary>
        /// internal method to detect actual license status used by the AboutBox.
        /// </summary>
        internal static object[] GetInfo(Type componentType)
        {
            // After the first non-null result, WinFormLicenseProvider returns its cached info
            // whatever componentType is passed.
            var info = WinFormLicenseProvider.ValidateLicense(componentType);

            if (info == null)
                return null;

            var version = info.VersionString;
            var temporaryLicense = info.TemporaryLicense;
            var aboutNotes = info.AboutNotes;
            var errorLevel = info.VersionExpired;
            var usesProductionExpired = info.UsesProductionExpired;
            // A missing specified version gives 0 here, and a missing build expiration below falls
            // back to the current UTC time.
            var specifiedVersionNumber = info.SpecifiedVersion?.VersionNumber ?? 0;
            var assemblyName = Assembly.GetExecutingAssembly().GetName().Name ?? "";
            var assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version?.ToString() ?? "";
            var LicenseInfoProductVersion = (info.SpecifiedVersion as LicenseDetails)?.ProductVersion ?? "";
            var LicenseInfoBuildExpiration = (info.SpecifiedVersion as LicenseDetails)?.BuildExpiration ?? DateTimeOffset.UtcNow;
            var LicenseInfoLicenseKey = info.LicenseKey;

            // Enums are cast to int. The order is default level, version, temporary flag, notes,
            // expiry level, production-expired flag, version number, assembly name and version,
            // product version, build expiration and license key.
            return new object[] { (int)LicenseDefaults.DefaultLevel, version, temporaryLicense, aboutNotes, (int)errorLevel, usesProductionExpired,
                specifiedVersionNumber, assemblyName, assemblyVersion, LicenseInfoProductVersion, LicenseInfoBuildExpiration, LicenseInfoLicenseKey };
        }
    }
}
