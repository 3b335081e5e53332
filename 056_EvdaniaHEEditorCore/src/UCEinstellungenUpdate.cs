/*
 * Shows and stores the update-search settings: whether to look for updates and upgrades, and how
 * often. On load, proxy settings are copied from the product configuration into the shared
 * Einstellungen singleton, and the controls are then filled from that singleton. Save writes the
 * control values back and persists them. The upgrade checkbox and the frequency list stay enabled
 * only while update search is checked. The button starts an immediate check, and the proxy values
 * are copied again on every visibility change.
 */
using Evdania.Gui.Controls;
using Evdania.IO.Logger;
using Evdania.Updater;
using System;
using System.ComponentModel;
using System.Configuration;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    public class UCEinstellungenUpdate : UserControl, ISettingsUserControl
    {
        /// <summary>
        /// Stays false until the Load event fires, so Save skips writing untouched default control
        /// values over the stored settings.
        /// </summary>
        private bool m_bWasLoaded;
        private IContainer components;
        private Button cmdSucheJetzt;
        private Label label9;
        private Label lblSuchhaeufigkeit;
        private ComboBox cmbUpdateHfgk;
        private CheckBox chkFindUpdates;
        private CheckBox chkFindUpgrades;

        public UCEinstellungenUpdate()
        {
            InitializeComponent();
        }

        private void chkVerwendeProxy_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void chkVerwendeAuthent_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void chkFindUpdates_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void UCEinstellungenUpdate_Load(object sender, EventArgs e)
        {
            m_bWasLoaded = true;

            LoadSettings();

            Einstellungen einst = Einstellungen.Instance;
            chkFindUpdates.Checked = einst.UpdateSuche;
            chkFindUpgrades.Checked = einst.UpgradeSuche;

            // The frequency number is matched as a string against the combo items; if it matches
            // no item, the first item is selected instead.
            int iIndex = cmbUpdateHfgk.Items.IndexOf(einst.UpdateSuchFrequenz.ToString());
            if (iIndex >= 0)
            {
                cmbUpdateHfgk.SelectedIndex = iIndex;
            }
            else if (cmbUpdateHfgk.Items.Count > 0)
            {
                cmbUpdateHfgk.SelectedIndex = 0;
            }
            // Runs after the checkboxes are set, because assigning Checked in code also raises the
            // CheckedChanged handler.
            EnableControls();
        }

        private void EnableControls()
        {
            // Both dependent controls follow the update checkbox, so clearing it disables the
            // upgrade and frequency choices together.
            chkFindUpgrades.Enabled = cmbUpdateHfgk.Enabled = chkFindUpdates.Checked;
        }

        #region ISettingsUserControl Members

        public string GetProgName()
        {
            return string.Empty;
        }

        public bool Save()
        {
            // A page that was never shown has nothing to save, so it reports success without
            // writing anything.
            if (!m_bWasLoaded)
            {
                return true;
            }

            try
            {
                Einstellungen einst = Einstellungen.Instance;
                einst.UpdateSuche = chkFindUpdates.Checked;
                einst.UpgradeSuche = chkFindUpgrades.Checked;
                // Throws if the selected item text is not an integer; the catch below logs the
                // error and makes Save return false.
                einst.UpdateSuchFrequenz = int.Parse(cmbUpdateHfgk.Text);
                ((SettingsBase)einst).Save();
            }
            catch (Exception ex)
            {
                Log.Message(ex);
                return false;
            }

            return true;
        }

        private void cmdSucheJetzt_Click(object sender, EventArgs e)
        {
            // Uses the singleton values that LoadSettings has just filled.
            UpdateChecker checker = new UpdateChecker(EditorManager.UPDATEURL, 0)
            {
                HelpFile = EvdaniaHelp.HelpFile
            };
            checker.CheckForUpdates(true);
        }

        public bool Check()
        {
            // Keine Prüfung zurzeit
            return true;
        }

        private void LoadSettings()
        {
            // Lade die Einstellungen in die Update-lib,
            //damit das Suchergebnis aktuell ist
            Einstellungen instUpdate = Einstellungen.Instance;
            // Builds the product settings from the application paths, the config file and the
            // defaults in Properties.Settings.
            ProduktabhaengigeEinstellung instProd = ProduktabhaengigeEinstellung.CreateFromConfig(
                HelperClassGeneral.GetLocalApplicationPath(),
                HelperClassGeneral.GetCommonApplicationPath(),
                HelperClassGeneral.ProductName,
                HelperClassGeneral.GetConfigFilePath(),
                ProduktabhaengigeEinstellung.GetDefaults(Properties.Settings.Default));
            instUpdate.WebProxy = instProd.WebProxyAddress;
            instUpdate.WebProxyPort = instProd.WebProxyPort;
            instUpdate.WebProxyPwd = instProd.WebProxyPwd;
            instUpdate.WebProxyUser = instProd.WebProxyUser;
            instUpdate.WebProxyAuthent = instProd.WebProxyAuthent;
            instUpdate.UseWebProxy = instProd.UseWebProxy;
            instUpdate.WebProxyAuthent = instProd.WebProxyAuthent;
        }

        #endregion

        /// <summary>
        /// VisibleChanged fires both when the page is shown and when it is hidden, so the proxy
        /// values are copied on each change.
        /// </summary>
        private void UCEinstellungenUpdate_VisibleChanged(object sender, EventArgs e)
        {
            LoadSettings();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer components when called from Dispose; the base class
            // handles the child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The combo is a DropDownList, so its Text is always one of the four frequency strings
        /// loaded from resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCEinstellungenUpdate));
            cmdSucheJetzt = new Button();
            label9 = new Label();
            lblSuchhaeufigkeit = new Label();
            cmbUpdateHfgk = new ComboBox();
            chkFindUpdates = new CheckBox();
            chkFindUpgrades = new CheckBox();
            SuspendLayout();
            // 
            // cmdSucheJetzt
            // 
            resources.ApplyResources(cmdSucheJetzt, "cmdSucheJetzt");
            cmdSucheJetzt.Name = "cmdSucheJetzt";
            cmdSucheJetzt.UseVisualStyleBackColor = true;
            cmdSucheJetzt.Click += new EventHandler(cmdSucheJetzt_Click);
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            // 
            // lblSuchhaeufigkeit
            // 
            resources.ApplyResources(lblSuchhaeufigkeit, "lblSuchhaeufigkeit");
            lblSuchhaeufigkeit.Name = "lblSuchhaeufigkeit";
            // 
            // cmbUpdateHfgk
            // 
            cmbUpdateHfgk.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbUpdateHfgk.FormattingEnabled = true;
            cmbUpdateHfgk.Items.AddRange(new object[]
            {
                resources.GetString("cmbUpdateHfgk.Items"),
                resources.GetString("cmbUpdateHfgk.Items1"),
                resources.GetString("cmbUpdateHfgk.Items2"),
                resources.GetString("cmbUpdateHfgk.Items3")
            });
            resources.ApplyResources(cmbUpdateHfgk, "cmbUpdateHfgk");
            cmbUpdateHfgk.Name = "cmbUpdateHfgk";
            // 
            // chkFindUpdates
            // 
            resources.ApplyResources(chkFindUpdates, "chkFindUpdates");
            chkFindUpdates.Name = "chkFindUpdates";
            chkFindUpdates.UseVisualStyleBackColor = true;
            chkFindUpdates.CheckedChanged += new EventHandler(chkFindUpdates_CheckedChanged);
            // 
            // chkFindUpgrades
            // 
            resources.ApplyResources(chkFindUpgrades, "chkFindUpgrades");
            chkFindUpgrades.Name = "chkFindUpgrades";
            chkFindUpgrades.UseVisualStyleBackColor = true;
            // 
            // UCEinstellungenUpdate
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(chkFindUpgrades);
            Controls.Add(cmdSucheJetzt);
            Controls.Add(label9);
            Controls.Add(lblSuchhaeufigkeit);
            Controls.Add(cmbUpdateHfgk);
            Controls.Add(chkFindUpdates);
            Name = "UCEinstellungenUpdate";
            Load += new EventHandler(UCEinstellungenUpdate_Load);
            VisibleChanged += new EventHandler(UCEinstellungenUpdate_VisibleChanged);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
