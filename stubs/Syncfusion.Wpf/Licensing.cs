// Stand-in for Syncfusion's licence registration (Syncfusion.Licensing, not served): the programs register their key
// at start (103's Program). The stand-in controls check no licence; the key is kept as given.
namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        internal static string LicenseKey { get; private set; }

        public static void RegisterLicense(string licenseKey)
        {
            LicenseKey = licenseKey;
        }
    }
}
