// The component's licence providers, which no part of the tree holds (ProductLicenseProvider for
// C1SuperTooltip and C1SuperLabel, C1.C1Licenser for C1SuperErrorProvider). The licence engine
// and its keys are not part of this build: no key is made, none is accepted, so every check
// refuses with the runtime "licence not found" text of SA3.LicenseResource.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SA3;

internal sealed class ProductLicenseProvider : LicenseProvider
{
    public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
    {
        return SA.Refuse(type, instance, allowExceptions);
    }

    internal static License GetLicInfo(Type type)
    {
        return new ProductLicenseProvider().GetLicense(LicenseManager.CurrentContext, type, null, true);
    }

    internal static void ShowAboutBox(Type type)
    {
        SA.ShowAbout(type);
    }
}

namespace C1
{
    internal sealed class C1Licenser : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            return SA.Refuse(type, instance, allowExceptions);
        }

        internal static void ValidateLicense(Type type)
        {
            new C1Licenser().GetLicense(LicenseManager.CurrentContext, type, null, true);
        }

        internal static void AboutBox(Type type)
        {
            SA.ShowAbout(type);
        }
    }
}

namespace SA3
{
    internal enum LicenseRegion { Default, China, Japan }

    internal enum LicenseType { NoLicense, NoValidLicense, TrialEnded, Expired, Valid }

    internal class Key
    {
        public string BuildLocation;
        public DateTimeOffset BuildDate;
        public int DaysRemaining;
    }

    internal class LicenseState
    {
        internal bool _designed;
        internal string _internalProductCode;
        internal Key _key;
        internal string LicenseKey;
        internal string _source;
        internal LicenseType _liceType;
        internal bool _isTrial;
    }

    internal class Content
    {
        public readonly string Text;
        public readonly bool Bold;
        public readonly string Url;
        public Content(string text, bool bold, string url) { Text = text; Bold = bold; Url = url; }
    }

    internal class Link
    {
        public readonly string Text;
        public readonly Action Action;
        public Link(string text, Action action) { Text = text; Action = action; }
    }

    internal static class SA
    {
        /// <summary>The licence tool is not part of this build; the link does nothing.</summary>
        internal static void _LaunchKeyRing() { }

        /// <summary>No licence key is present for the type: the run-time texts say so.</summary>
        internal static LicenseResource NoLicense(Type type)
        {
            // design true selects the run-time texts (see LicenseResource.GetDialogHeader).
            bool runtime = LicenseManager.UsageMode == LicenseUsageMode.Runtime;
            return new LicenseResource(LicenseRegion.Default, new LicenseState
            {
                _designed = runtime,
                _internalProductCode = type.Name,
                LicenseKey = string.Empty,
                _source = type.FullName,
                _liceType = LicenseType.NoLicense,
            });
        }

        internal static License Refuse(Type type, object instance, bool allowExceptions)
        {
            if (allowExceptions)
                throw new LicenseException(type, instance, NoLicense(type).GetDialogHeader());
            return null;
        }

        internal static void ShowAbout(Type type)
        {
            LicenseResource res = NoLicense(type);
            MessageBox.Show(res.GetDialogHeader() + "\r\n\r\n" + res.GetDetails(), res.GetAboutCaption());
        }
    }
}
