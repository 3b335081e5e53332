/*
 * Provides a settings page for proxy access and automatic update search, backed by the
 * Einstellungen.Instance singleton. Load fills the controls from the singleton and sets the loaded
 * flag. The three checkbox handlers and Load call EnableControls so that dependent inputs follow
 * their checkboxes. Check validates the proxy input. Save writes every control back and persists
 * it; both are skipped when the page never loaded. The two buttons validate the proxy input first
 * and then either run an update search or test the connection through UpdateChecker.
 */
using System;
using System.Windows.Forms;

using Evdania.Gui.Controls;
using Evdania.HE_Editor.Properties;
using Evdania.IO.Logger;
using Evdania.Updater;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Einstellungen Update
    /// </summary>
    public partial class UCEinstellungenUpdate : UserControl, ISettingsUserControl
    {
        /// <summary>
        /// Check and Save both return true without doing anything until Load has set this.
        /// </summary>
        private bool m_bWasLoaded;
        private string m_strProgramName;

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

            Einstellungen einst = Einstellungen.Instance;

            txtProxy.Text = einst.WebProxy;
            txtPort.Text = einst.WebProxyPort;
            txtProxyPwd.Text = einst.WebProxyPwd;
            txtProxyUser.Text = einst.WebProxyUser;
            chkFindUpdates.Checked = einst.UpdateSuche;
            chkFindUpgrades.Checked = einst.UpgradeSuche;
            chkVerwendeAuthent.Checked = einst.WebProxyAuthent;
            // Setting Checked raises CheckedChanged only when the value actually changes, so the
            // explicit EnableControls call below is still needed.
            chkVerwendeProxy.Checked = einst.UseWebProxy;
            // A frequency is selected only when its text matches a list entry exactly. Otherwise
            // the first list entry is selected.
            if (cmbUpdateHfgk.Items.Contains(einst.UpdateSuchFrequenz.ToString()))
            {
                int i = cmbUpdateHfgk.Items.IndexOf(einst.UpdateSuchFrequenz.ToString());
                if (i >= 0)
                    cmbUpdateHfgk.SelectedIndex = i;
                else
                    cmbUpdateHfgk.SelectedIndex = 0;
            }
            else if (cmbUpdateHfgk.Items.Count > 0)
                cmbUpdateHfgk.SelectedIndex = 0;
            EnableControls();
        }

        /// <summary>
        /// Each group follows one checkbox only. The credential fields and the test button follow
        /// the authentication box, not the proxy box. So unchecking the proxy box disables the
        /// authentication checkbox but leaves the credential fields enabled if it was checked.
        /// </summary>
        private void EnableControls()
        {
            cmdTest.Enabled = lblPasswort.Enabled = txtProxyPwd.Enabled = lblProxyUser.Enabled = txtProxyUser.Enabled = chkVerwendeAuthent.Checked;
            chkVerwendeAuthent.Enabled = lblProxy.Enabled = txtProxy.Enabled = lblPort.Enabled = txtPort.Enabled = chkVerwendeProxy.Checked;
            chkFindUpgrades.Enabled = cmbUpdateHfgk.Enabled = chkFindUpdates.Checked;
        }

        /// <summary>
        /// Rules are checked in order, and the first one that fails shows its message and returns
        /// false. The proxy host must be non-blank and the port must parse as an int. For example,
        /// "8080" passes and "80a" fails, and no range check is made. The user name and password
        /// must be non-blank after trimming. These are checked whenever authentication is on, even
        /// with the proxy off.
        /// </summary>
        private bool CheckProxySettings()
        {
            if (chkVerwendeProxy.Checked)
            {
                if (txtProxy.Text.Trim().Length == 0)
                {
                    MessageBox.Show(this, Resources.EinstUpdateProxyFehlt);
                    return false;
                }
                else
                {
                    int i;
                    if (!int.TryParse(txtPort.Text, out i))
                    {
                        MessageBox.Show(this, Resources.EinstUpdatePortFehlt);
                        return false;
                    }
                }
            }

            if (chkVerwendeAuthent.Checked)
            {
                if (txtProxyUser.Text.Trim().Length == 0)
                {
                    MessageBox.Show(this, Resources.EinstUpdateProxyUser);
                    return false;
                }
                if (txtProxyPwd.Text.Trim().Length == 0)
                {
                    MessageBox.Show(this, Resources.EinstUpdateProxyPwdFehlt);
                    return false;
                }
            }
            return true;
        }

        #region ISettingsUserControl Members

        public string GetProgName()
        {
            return this.m_strProgramName;
        }

        public bool Check()
        {
            if (!m_bWasLoaded)
                return true;

            return CheckProxySettings();
        }

        public bool Save()
        {
            if (!m_bWasLoaded)
                return true;

            try
            {
                Einstellungen einst = Einstellungen.Instance;

                einst.WebProxy = txtProxy.Text;
                einst.WebProxyPort = txtPort.Text;
                einst.WebProxyPwd = txtProxyPwd.Text;
                einst.WebProxyUser = txtProxyUser.Text;
                einst.WebProxyAuthent = chkVerwendeAuthent.Checked;
                einst.UseWebProxy = chkVerwendeProxy.Checked;
                einst.UpdateSuche = chkFindUpdates.Checked;
                einst.UpgradeSuche = chkFindUpgrades.Checked;
                // A combo text that does not parse, including an empty one, throws here.
                // Properties assigned above remain changed in the singleton, and the exception is
                // logged and false is returned.
                einst.UpdateSuchFrequenz = int.Parse(cmbUpdateHfgk.Text);

                einst.Save();
            }
            catch (Exception ex)
            {
                // The error is logged, not shown to the user.
                Log.Message(ex);
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Invalid proxy input stops the search before any UpdateChecker is created. No control
        /// value is passed to the checker here, so unsaved edits are not used directly.
        /// </summary>
        private void cmdSucheJetzt_Click(object sender, EventArgs e)
        {
            if (!CheckProxySettings())
                return;

            UpdateChecker uC = new UpdateChecker(Evdania.HE_Editor.Properties.Settings.Default.UpdateURL, 0);
            uC.HelpFile = Evdania.HE_Editor.Properties.Resources.HelpFile;
            uC.CheckForUpdates(true);
        }

        private void cmdTest_Click(object sender, EventArgs e)
        {
            if (!CheckProxySettings())
                return;

            UpdateChecker uC = new UpdateChecker(Evdania.HE_Editor.Properties.Settings.Default.UpdateURL, 0);
            string strMessage = string.Empty;
            // On failure, TestSettings fills strMessage through the ref parameter, and that text
            // is shown instead of the success message.
            if (uC.TestSettings(ref strMessage))
                MessageBox.Show(this, Evdania.HE_Editor.Properties.Resources.TestErfolg);
            else
                MessageBox.Show(this, strMessage);
        }
    }
}
