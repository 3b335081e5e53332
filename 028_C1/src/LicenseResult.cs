/*
 * Collects license entries found for one or more product descriptors and keeps the best-ranked one
 * behind the System.ComponentModel.License surface. The LicenseValidator factories create one
 * result and feed it each descriptor's matches through AddLicenses.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

internal sealed class LicenseResult : System.ComponentModel.License
{
    private bool _designMode;
    private string _licenseContext;
    private LicenseDescriptor _productDescriptor;
    private LicenseEntry _licenseData;
    private List<LicenseEntry> _loadedLicenses = new List<LicenseEntry>();

    internal LicenseResult(bool designMode, string licenseContext, LicenseDescriptor productDescriptor)
    {
        _designMode = designMode;
        _licenseContext = licenseContext;
        _productDescriptor = productDescriptor;
    }

    /// <summary>
    /// The first entry of each incoming set stands for the whole set. It becomes the best when none
    /// is held yet, or when CompareLicenses ranks it below the current best (it sorts earlier). On
    /// a tie the earlier set and its descriptor are kept. Every entry still goes into Licenses.
    /// </summary>
    internal void AddLicenses(IEnumerable<LicenseEntry> licenses, LicenseDescriptor productDescriptor)
    {
        if (!licenses.Any())
        {
            return;
        }

        _loadedLicenses.AddRange(licenses);

        LicenseEntry license = licenses.First();

        if (_licenseData == null || LicenseEntry.CompareLicenses(license, _licenseData) < 0)
        {
            _licenseData = license;
            _productDescriptor = productDescriptor;
        }
    }

    /// <summary>
    /// CreateSavedLicense passes true here and CreateLicense passes false.
    /// </summary>
    internal bool IsCached => _designMode;
    internal string Feature => _licenseContext;
    internal LicenseDescriptor Product => _productDescriptor;
    internal string ProductLabel => Product.Name ?? string.Empty;
    internal LicenseEntry BestLicense => _licenseData;
    internal string BestLicenseName => BestLicense == null ? string.Empty : BestLicense.Edition;
    public override string LicenseKey => BestLicense == null ? string.Empty : BestLicense.DisplayName;
    internal LicenseState BestLicenseState => BestLicense == null ? LicenseState.None : BestLicense.Status;
    internal bool IsBestTrial => BestLicense == null ? false : BestLicense.IsActive;
    internal IEnumerable<LicenseEntry> Licenses => _loadedLicenses;

    public override void Dispose()
    {
    }
}
