using Microsoft.WindowsAPICodePack.Dialogs;
using System.Diagnostics;
using System.Windows.Forms;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// Methods that inform the user about DSGVO (Datenschutz-Grundverordnung) Datenschutzerklärungen and allow to
    /// give a consent and withdraw consent
    /// </summary>
    public class DSGVOUserConsent
    {
        /// <summary>
        /// Gets whether the service has an user consent for the DSGVO
        /// </summary>
        /// <param name="serviceName">Unique identifier of the service</param>
        /// <param name="serviceDSGCOInfo">Url indicating the data protection regulations</param>
        /// <returns>true if the user agrees</returns>
        public static bool WFSHasDSGVOUserConsent(string serviceName, string serviceDSGCOInfo)
        {
            // A stored name means consent was already given, so the dialog is skipped. Names are
            // matched exactly as passed.
            if (OnlinedienstEinstellungen.Instance.WFSWithDSGVOUserConsent.Contains(serviceName))
                return true;

            // A refusal is not recorded, so the dialog appears again on the next call for the same
            // service.
            bool hasUserConsent = GetDSGVOUserConsentWMSWFS(serviceName, serviceDSGCOInfo);
            if(hasUserConsent)
            {
                OnlinedienstEinstellungen.Instance.WFSWithDSGVOUserConsent.Add(serviceName);
                OnlinedienstEinstellungen.Instance.Save();
            }

            return hasUserConsent;
        }

        /// <summary>
        /// Gets whether the service has an user consent for the DSGVO
        /// </summary>
        /// <param name="serviceName">Unique identifier of the service</param>
        /// <param name="serviceDSGCOInfo">Url indicating the data protection regulations</param>
        /// <returns>true if the user agrees</returns>
        public static bool WMSHasDSGVOUserConsent(string serviceName, string serviceDSGCOInfo)
        {
            if (OnlinedienstEinstellungen.Instance.WMSWithDSGVOUserConsent.Contains(serviceName))
                return true;

            // The WMS consent list is kept apart from the WFS list, so a service name consented
            // here still needs its own WFS consent.
            bool hasUserConsent = GetDSGVOUserConsentWMSWFS(serviceName, serviceDSGCOInfo);
            if (hasUserConsent)
            {
                OnlinedienstEinstellungen.Instance.WMSWithDSGVOUserConsent.Add(serviceName);
                OnlinedienstEinstellungen.Instance.Save();
            }

            return hasUserConsent;
        }

        /// <summary>
        /// Gets whether the Starkregenbibliothek service has an user consent for the DSGVO
        /// </summary>
        /// <returns>true if the user agrees</returns>
        public static bool StarkregenbibliothekHasDSGVOUserContent()
        {
            // Once this flag is set, the dialog is not shown again until the flag is cleared in
            // the settings panel.
            if (OnlinedienstEinstellungen.Instance.StarkregenBibliothekHasUserConsent)
                return true;

            var hasUserConsent = GetDSGVOUserConsentEvdaniaService();
            if (hasUserConsent)
            {
                OnlinedienstEinstellungen.Instance.StarkregenBibliothekHasUserConsent = true;
                OnlinedienstEinstellungen.Instance.Save();
            }

            return hasUserConsent;
        }

        /// <summary>
        /// Gets whether the WMS/WFS has an user consent for the DSGVO
        /// </summary>
        /// <param name="serviceName">Unique identifier of the service</param>
        /// <param name="serviceDSGVOInfo">Url indicating the data protection regulations</param>
        /// <returns>true if the user agrees</returns>
        private static bool GetDSGVOUserConsentWMSWFS(string serviceName, string serviceDSGVOInfo)
        {
            var td = new TaskDialog()
            {
                Caption = Properties.Resources.DSGVOHinweisZumDatenschutz,
                Icon = TaskDialogStandardIcon.Information,
                InstructionText = Properties.Resources.DSGVOHinweisZumDatenschutz,
                Text = string.Format(Properties.Resources.DSGVOHinweis, serviceName)
            };

            // Declining is the default command, so accepting the default choice does not grant
            // consent.
            var widerrufLink = new TaskDialogCommandLink("cmdAblehnen", Properties.Resources.DSGVOAblehnen)
            {
                Instruction = Properties.Resources.DSGVOAblehnenDienstNichtNutzbar,
                Default = true,
            };
            widerrufLink.Click += (sender, args) =>
            {
                td.Close(TaskDialogResult.No);
            };

            var zustimmenLink = new TaskDialogCommandLink("cmdZustimmen", Properties.Resources.DSGVOZustimmen)
            {
                Instruction = Properties.Resources.DSGVOZustimmenZustimmungWiderrufbar,
            };
            zustimmenLink.Click += (sender, args) =>
            {
                td.Close(TaskDialogResult.Yes);
            };

            // Commands appear in the order they are added, with "agree" listed above "decline".
            td.Controls.Add(zustimmenLink);
            td.Controls.Add(widerrufLink);

            // allow hyperlinks inside the text with tags <a href="link">text</a>
            td.HyperlinksEnabled = true;
            td.HyperlinkClick += (sender, args) =>
            {
                // LinkText holds the href of an anchor in Text or FooterText, which opens with the
                // shell's default handler.
                Process.Start(args.LinkText);
            };
            // only show the link in the footer when serviceDSGVOInfo is given
            if (string.IsNullOrEmpty(serviceDSGVOInfo))
            {
                // With no URL, a footer without a link is shown, so the dialog can still be
                // answered.
                td.FooterText = Properties.Resources.DSGVOFooterNoURI;
            }
            else
            {
                td.FooterText = string.Format(Properties.Resources.DSGVOFooter, serviceDSGVOInfo);
            }
            td.FooterIcon = TaskDialogStandardIcon.Information;

            // Only the agree command returns Yes. Closing the dialog any other way counts as a
            // refusal.
            TaskDialogResult result = td.Show();

            if (result == TaskDialogResult.Yes)
                return true;

            return false;
        }

        /// <summary>
        /// Gets whether the Starkregenbibliothek service has an user consent for the DSGVO
        /// </summary>
        /// <returns>true if the user agrees</returns>
        private static bool GetDSGVOUserConsentEvdaniaService()
        {
            var td = new TaskDialog()
            {
                Caption = Properties.Resources.DSGVOHinweisZumDatenschutz,
                Icon = TaskDialogStandardIcon.Information,
                InstructionText = Properties.Resources.DSGVOHinweisZumDatenschutz,
                Text = string.Format(Properties.Resources.DSGVOHinweis, Properties.Resources.Starkregenbibliothek)
            };

            var widerrufLink = new TaskDialogCommandLink("cmdAblehnen", Properties.Resources.DSGVOAblehnen)
            {
                Instruction = Properties.Resources.DSGVOAblehnenDienstNichtNutzbar,
                Default = true,
            };
            widerrufLink.Click += (sender, args) =>
            {
                td.Close(TaskDialogResult.No);
            };

            var zustimmenLink = new TaskDialogCommandLink("cmdZustimmen", Properties.Resources.DSGVOZustimmen)
            {
                Instruction = Properties.Resources.DSGVOZustimmenZustimmungWiderrufbar,
            };
            zustimmenLink.Click += (sender, args) =>
            {
                td.Close(TaskDialogResult.Yes);
            };

            td.Controls.Add(zustimmenLink);
            td.Controls.Add(widerrufLink);

            // allow hyperlinks inside the text with tags <a href="link">text</a>
            td.HyperlinksEnabled = true;
            td.HyperlinkClick += (sender, args) =>
            {
                Process.Start(args.LinkText);
            };
            // This service always links to the fixed privacy URL from the resources.
            td.FooterText = string.Format(Properties.Resources.DSGVOFooter, Properties.Resources.DatenschutzerklaerungURL);
            td.FooterIcon = TaskDialogStandardIcon.Information;

            TaskDialogResult result = td.Show();

            if (result == TaskDialogResult.Yes)
                return true;

            return false;
        }
    }
}
