/*
 * Binds the tile-cache options and the DSGVO consent records to the shared
 * OnlinedienstEinstellungen instance. On Load the stored values are pushed into the controls, and
 * the control events then write changes straight back to that instance. The cache options are only
 * set on the instance, while the revoke buttons also call Save. Clearing all WMS/WFS consents
 * additionally raises WMSWFSConsentRevoked.
 */
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// Panel with settings for how tiled images are loaded, i.e. from memory, web or persistent cache
    /// </summary>
    public partial class UCEinstellungenOnlinedienste : UserControl, Evdania.Gui.Controls.ISettingsUserControl
    {
        private bool m_bWasLoaded;
        /// <summary>
        /// Same singleton that DSGVOUserConsent updates, so consents granted in its dialogs appear
        /// here on the next Load.
        /// </summary>
        private readonly OnlinedienstEinstellungen _onlinedienstEinstellungen;

        /// <summary>
        /// Read only in Load, so it must be set before the control is first shown; when true the
        /// cache group is hidden and the consent group takes its place.
        /// </summary>
        public bool IsGips { get; set; }

        /// <summary>
        /// Raised with null event args after every WMS and WFS consent has been cleared and saved.
        /// </summary>
        public event System.EventHandler WMSWFSConsentRevoked;

        public UCEinstellungenOnlinedienste()
        {
            IsGips = false;
            InitializeComponent();
            _onlinedienstEinstellungen = OnlinedienstEinstellungen.Instance;
        }

        public string GetProgName()
        {
            return string.Empty;
        }

        public bool Check()
        {
            return true;
        }

        public bool Save()
        {
            return true;
        }

        /// <summary>
        /// Rebuilds the list from scratch: all WFS names sorted alphabetically, then all WMS names.
        /// For example, WFS {B, A} and WMS {C} gives "(WFS) A", "(WFS) B", "(WMS) C", a count of 3
        /// and an enabled revoke button.
        /// </summary>
        private void SetWMSWFSConsented()
        {
            var numConsent = _onlinedienstEinstellungen.WMSWithDSGVOUserConsent.Count + _onlinedienstEinstellungen.WFSWithDSGVOUserConsent.Count;
            lblNumWMSWFSConsent.Text = string.Format(Properties.Resources.NumWMSWFSConsented, numConsent);
            btnAlleWiderrufen.Enabled = numConsent > 0;

            lbConsentedOnlinedienste.Items.Clear();
            foreach (string wfsName in _onlinedienstEinstellungen.WFSWithDSGVOUserConsent.Cast<string>().OrderBy(str => str))
            {
                lbConsentedOnlinedienste.Items.Add($"(WFS) {wfsName}");
            }
            foreach (string wmsName in _onlinedienstEinstellungen.WMSWithDSGVOUserConsent.Cast<string>().OrderBy(str => str))
            {
                lbConsentedOnlinedienste.Items.Add($"(WMS) {wmsName}");
            }
        }

        private void SetEvdaniaDiensteConsented()
        {
            btnEvdaniaWiderrufen.Enabled = _onlinedienstEinstellungen.StarkregenBibliothekHasUserConsent;
        }

        /// <summary>
        /// Loading the settingsUserControl
        /// </summary>
        private void UCEinstellungenOnlinedienste_Load(object sender, System.EventArgs e)
        {
            m_bWasLoaded = true;

            // Setting Checked raises the CheckedChanged handlers, which write the same value back
            // to the settings.
            if (_onlinedienstEinstellungen.UsePersistentTileCaching)
            {
                rbPersistentCache.Checked = true;
            }
            else
            {
                rbOnlyMemoryCache.Checked = true;
            }

            SetWMSWFSConsented();
            SetEvdaniaDiensteConsented();

            // Maps the stored duration to a list position (1→0, 5→1, 10→2, 30→3); any other value
            // leaves the combo box without a selection.
            switch (_onlinedienstEinstellungen.TileCachingDuration)
            {
                case 1:
                    comboBox1.SelectedIndex = 0;
                    break;
                case 5:
                    comboBox1.SelectedIndex = 1;
                    break;
                case 10:
                    comboBox1.SelectedIndex = 2;
                    break;
                case 30:
                    comboBox1.SelectedIndex = 3;
                    break;
            }

            // when opened in gips
            if(IsGips)
            {
                grpDSGVO.Location = gpProxy.Location;
                gpProxy.Visible = false;
                // Widened by 25 pixels to use the space freed by the hidden group.
                grpDSGVO.Size = new System.Drawing.Size(grpDSGVO.Size.Width + 25, grpDSGVO.Height);
            }
        }

        #region Cache-Controlls

        /// <summary>
        /// Deletes each subdirectory of the TileCache folder, but not files lying directly in it;
        /// the first deletion that throws ends the loop without a message.
        /// </summary>
        private void cmdClearCache_Click(object sender, System.EventArgs e)
        {
            // Empty folder
            string ordner = System.IO.Path.Combine(Application.UserAppDataPath, "TileCache");
            if (!System.IO.Directory.Exists(ordner))
            {
                return;
            }

            try
            {
                foreach (var directory in System.IO.Directory.EnumerateDirectories(ordner))
                {
                    System.IO.Directory.Delete(directory, true);
                }
            }
            catch
            {
            }
        }

        #endregion Cache-Controlls

        private void btnAlleWiderrufen_Click(object sender, System.EventArgs e)
        {
            // Both lists are cleared before Save, so DSGVOUserConsent asks again the next time any
            // WMS or WFS is used.
            _onlinedienstEinstellungen.WMSWithDSGVOUserConsent.Clear();
            _onlinedienstEinstellungen.WFSWithDSGVOUserConsent.Clear();
            _onlinedienstEinstellungen.Save();

            SetWMSWFSConsented();
            MessageBox.Show(this, Properties.Resources.ConsentDeleteSucces, Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
            WMSWFSConsentRevoked?.Invoke(this, null);
        }

        private void rbOnlyMemoryCache_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged fires on both radio buttons when the choice switches, so only the
            // button becoming checked writes the setting.
            if (!rbOnlyMemoryCache.Checked)
                return;

            _onlinedienstEinstellungen.UsePersistentTileCaching = false;
        }

        private void rbPersistentCache_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!rbPersistentCache.Checked)
                return;

            _onlinedienstEinstellungen.UsePersistentTileCaching = true;
        }

        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Parses the visible text of the selected item; if it is not a plain integer, the
            // stored duration stays unchanged.
            if (!int.TryParse(comboBox1.Text, out int duration))
                return;

            _onlinedienstEinstellungen.TileCachingDuration = duration;
        }

        private void grpDSGVO_Enter(object sender, System.EventArgs e)
        {

        }

        private void btnEvdaniaWiderrufen_Click(object sender, System.EventArgs e)
        {
            // After saving this, the next Starkregenbibliothek access shows the consent dialog
            // again.
            _onlinedienstEinstellungen.StarkregenBibliothekHasUserConsent = false;
            _onlinedienstEinstellungen.Save();

            MessageBox.Show(this, Properties.Resources.ConsentDeleteSucces, Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
            btnEvdaniaWiderrufen.Enabled = false;
        }
    }
}
