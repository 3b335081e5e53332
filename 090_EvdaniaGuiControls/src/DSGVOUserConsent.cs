/*
 * Asks the user for data-protection consent before a WFS service, a WMS service or the
 * Starkregenbibliothek service is used, and remembers a yes in the shared
 * OnlinedienstEinstellungen instance. Each public check looks in the stored settings first. Only
 * when no consent is stored does it show a modal task dialog. On a yes it records the service name
 * (or sets the flag) and calls Save. A no is not recorded, so the dialog appears again on the next
 * call.
 */
using Evdania.Gui.Controls.Properties;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Diagnostics;

namespace Evdania.Gui.Controls
{
	public class DSGVOUserConsent
	{

		/// <summary>
		/// WFS consent is saved like the other two.
		/// </summary>
		public static bool WFSHasDSGVOUserConsent(string serviceName, string serviceDSGCOInfo)
		{
			// Consent is keyed by the service name exactly as passed in, so any other spelling of
			// the same service asks again.
			if ( OnlinedienstEinstellungen.Instance.WFSWithDSGVOUserConsent.Contains(serviceName) )
			{
				return true;
			}
			var hasConsent = GetDSGVOUserConsentWMSWFS(serviceName, serviceDSGCOInfo);
			if ( hasConsent )
			{
				// Add and Save run only after a yes, so a refusal leaves the settings untouched.
				OnlinedienstEinstellungen.Instance.WFSWithDSGVOUserConsent.Add(serviceName);
				OnlinedienstEinstellungen.Instance.Save();
			}
			return hasConsent;
		}

		/// <summary>
		/// The WMS list is separate from the WFS list, so consent given for a name in one does not
		/// count for the other.
		/// </summary>
		public static bool WMSHasDSGVOUserConsent(string serviceName, string serviceDSGCOInfo)
		{
			if ( OnlinedienstEinstellungen.Instance.WMSWithDSGVOUserConsent.Contains(serviceName) )
			{
				return true;
			}
			var hasConsent = GetDSGVOUserConsentWMSWFS(serviceName, serviceDSGCOInfo);
			if ( hasConsent )
			{
				OnlinedienstEinstellungen.Instance.WMSWithDSGVOUserConsent.Add(serviceName);
                OnlinedienstEinstellungen.Instance.Save();
            }
			return hasConsent;
		}

		public static bool EvdaniaServiceHasUserConsent()
		{
			// The service has a single boolean flag instead of a per-name list.
			if ( OnlinedienstEinstellungen.Instance.StarkregenBibliothekHasUserConsent )
			{
				return true;
			}
			var hasConsent = GetDSGVOUserConsentEvdaniaService();
			if ( hasConsent )
			{
				OnlinedienstEinstellungen.Instance.StarkregenBibliothekHasUserConsent = true;
                OnlinedienstEinstellungen.Instance.Save();
            }
			return hasConsent;
		}


		/// <summary>
		/// Builds the consent dialog for a named service and returns true only when the user clicks
		/// the agree link. Any other way of closing the dialog returns a result other than Yes and
		/// counts as refusal.
		/// </summary>
		private static bool GetDSGVOUserConsentWMSWFS(string serviceName, string serviceDSGVOInfo)
		{
			var td = new TaskDialog();
			td.Caption = Resources.DSGVOHinweisZumDatenschutz;
			td.Icon = TaskDialogStandardIcon.Information;
			td.InstructionText = Resources.DSGVOHinweisZumDatenschutz;
			td.Text = string.Format(Resources.DSGVOHinweis, serviceName);

			var cmdAblehnen = new TaskDialogCommandLink("cmdAblehnen", Resources.DSGVOAblehnen);
			cmdAblehnen.Instruction = Resources.DSGVOAblehnenDienstNichtNutzbar;
			// Refusing is marked as the dialog's default command.
			cmdAblehnen.Default = true;
			cmdAblehnen.Click += (sender, args) => { td.Close(TaskDialogResult.No); };

			var cmdZustimmen = new TaskDialogCommandLink("cmdZustimmen", Resources.DSGVOZustimmen);
			cmdZustimmen.Instruction = Resources.DSGVOZustimmenZustimmungWiderrufbar;
			cmdZustimmen.Click += (sender, args) => { td.Close(TaskDialogResult.Yes); };

			// The agree link is added first, so it is listed above the refuse link.
			td.Controls.Add(cmdZustimmen);
			td.Controls.Add(cmdAblehnen);

			td.HyperlinksEnabled = true;
			td.HyperlinkClick += (sender, args) => { OpenLinkInBrowser(args.LinkText); };

			// Without privacy information for the service, the footer text without a link is used;
			// otherwise the information is formatted into the footer, where a link can be clicked.
			if ( string.IsNullOrEmpty(serviceDSGVOInfo) )
			{
				td.FooterText = Resources.DSGVOFooterNoURI;
			}
			else
			{
				td.FooterText = string.Format(Resources.DSGVOFooter, serviceDSGVOInfo);
			}
			td.FooterIcon = TaskDialogStandardIcon.Information;

			if ( td.Show() == TaskDialogResult.Yes )
			{
				return true;
			}
			return false;
		}

		private static bool GetDSGVOUserConsentEvdaniaService()
		{
			var td = new TaskDialog();
			td.Caption = Resources.DSGVOHinweisZumDatenschutz;
			td.Icon = TaskDialogStandardIcon.Information;
			td.InstructionText = Resources.DSGVOHinweisZumDatenschutz;
			// Same dialog as the WMS/WFS one, but with the Starkregenbibliothek resource as the
			// service name and a fixed privacy-statement URL in the footer.
			td.Text = string.Format(Resources.DSGVOHinweis, Resources.Starkregenbibliothek);

			var cmdAblehnen = new TaskDialogCommandLink("cmdAblehnen", Resources.DSGVOAblehnen);
			cmdAblehnen.Instruction = Resources.DSGVOAblehnenDienstNichtNutzbar;
			cmdAblehnen.Default = true;
			cmdAblehnen.Click += (sender, args) => { td.Close(TaskDialogResult.No); };

			var cmdZustimmen = new TaskDialogCommandLink("cmdZustimmen", Resources.DSGVOZustimmen);
			cmdZustimmen.Instruction = Resources.DSGVOZustimmenZustimmungWiderrufbar;
			cmdZustimmen.Click += (sender, args) => { td.Close(TaskDialogResult.Yes); };

			td.Controls.Add(cmdZustimmen);
			td.Controls.Add(cmdAblehnen);

			td.HyperlinksEnabled = true;
			td.HyperlinkClick += (sender, args) => { OpenLinkInBrowser(args.LinkText); };

			td.FooterText = string.Format(Resources.DSGVOFooter, Resources.DatenschutzerklaerungURL);
			td.FooterIcon = TaskDialogStandardIcon.Information;

			if ( td.Show() == TaskDialogResult.Yes )
			{
				return true;
			}
			return false;
		}

        
        /// <summary>
        /// UseShellExecute lets the shell choose the handler for the link text, for example the
        /// default browser for a web address.
        /// </summary>
        private static void OpenLinkInBrowser(string link)
		{
			ProcessStartInfo psInfo = new ProcessStartInfo()
			{
				FileName = link,
				UseShellExecute = true
			};

			Process.Start(psInfo);
		}
	}
}
