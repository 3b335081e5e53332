/*
 * Settings page for online map services. The tile-cache mode and cache duration are written into
 * the shared OnlinedienstEinstellungen instance as soon as the radio buttons or the combo box
 * change, while Check and Save of the settings interface only report success. The consent group
 * lists the WMS and WFS services with stored user consent and lets the user revoke them, or revoke
 * the separate Evdania service consent; each revocation saves the settings at once. Controls are
 * filled in the Load handler, so IsGips must be set before the control loads.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Gui.Controls.Properties;
using Evdania.Util.Core;

namespace Evdania.Gui.Controls
{
    public class UCEinstellungenOnlinedienste : UserControl, ISettingsUserControl
    {
        /// <summary>
        /// Raised with null event args after all WMS and WFS consents have been cleared and saved.
        /// </summary>
        public event EventHandler WMSWFSConsentRevoked;

        private bool m_bWasLoaded;

        private readonly OnlinedienstEinstellungen _onlinedienstEinstellungen;

        /// <summary>
        /// When true, Load hides the proxy and cache group and moves the consent group into its
        /// place.
        /// </summary>
        private bool _isGips;

        private IContainer components;
        private Button cmdClearCache;
        private GroupBox gpProxy;
        private ComboBox comboBox1;
        private RadioButton rbPersistentCache;
        private RadioButton rbOnlyMemoryCache;
        private Label label1;
        private Label lblHaltedauer;
        private Label lblZwischenspeicher;
        private GroupBox grpDSGVO;
        private Label label2;
        private Button btnAlleWiderrufen;
        private Label lblNumWMSWFSConsent;
        private ListBox lbConsentedOnlinedienste;
        private Button btnEvdaniaWiderrufen;
        private Label label3;

        public bool IsGips
        {
            get { return _isGips; }
            set { _isGips = value; }
        }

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

        private void SetWMSWFSConsented()
        {
            // Both consent collections are counted together; with zero, the revoke-all button is
            // disabled.
            int numConsented = _onlinedienstEinstellungen.WMSWithDSGVOUserConsent.Count
                               + _onlinedienstEinstellungen.WFSWithDSGVOUserConsent.Count;

            lblNumWMSWFSConsent.Text = string.Format(Properties.Resources.NumWMSWFSConsented, numConsented);
            btnAlleWiderrufen.Enabled = numConsented > 0;

            lbConsentedOnlinedienste.Items.Clear();

            // The list is rebuilt from scratch: WFS entries first, then WMS entries, each group
            // sorted by name and tagged with its type.
            foreach (var wfs in _onlinedienstEinstellungen.WFSWithDSGVOUserConsent.Cast<string>().OrderBy((str) => str))
            {
                lbConsentedOnlinedienste.Items.Add("(WFS) " + wfs);
            }

            foreach (var wms in _onlinedienstEinstellungen.WMSWithDSGVOUserConsent.Cast<string>().OrderBy((str) => str))
            {
                lbConsentedOnlinedienste.Items.Add("(WMS) " + wms);
            }
        }

        private void SetEvdaniaDiensteConsented()
        {
            btnEvdaniaWiderrufen.Enabled = _onlinedienstEinstellungen.StarkregenBibliothekHasUserConsent;
        }

        private void UCEinstellungenOnlinedienste_Load(object sender, EventArgs e)
        {
            m_bWasLoaded = true;

            // tile caching
            if (_onlinedienstEinstellungen.UsePersistentTileCaching)
            {
                rbPersistentCache.Checked = true;
            }
            else
            {
                // Checking this button unchecks rbPersistentCache, so both CheckedChanged handlers
                // fire.
                rbOnlyMemoryCache.Checked = true;
            }

            SetWMSWFSConsented();
            SetEvdaniaDiensteConsented();

            // Stored durations 1, 5, 10 and 30 map to the first four combo items; for example, 10
            // selects index 2. Any other value leaves the combo unselected. Setting the index
            // fires comboBox1_SelectedIndexChanged, which writes the parsed item text back.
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

            if (IsGips)
            {
                grpDSGVO.Location = gpProxy.Location;
                gpProxy.Visible = false;

                // Widens the consent group by 25 pixels and keeps its height.
                grpDSGVO.Size = new System.Drawing.Size(grpDSGVO.Size.Width + 25, grpDSGVO.Height);
            }
        }

        private void cmdClearCache_Click(object sender, EventArgs e)
        {
            var tileCacheStart = System.IO.Path.Combine(Application.UserAppDataPath, "TileCache");
            if (!Directory.Exists(tileCacheStart))
            {
                return;
            }

            try
            {
                // Only subdirectories are deleted, each recursively, and files directly in
                // TileCache stay. The first failure ends the loop silently, leaving the remaining
                // subdirectories in place.
                foreach (var subdir in Directory.EnumerateDirectories(tileCacheStart))
                {
                    Directory.Delete(subdir, true);
                }
            }
            catch
            {
                // nop
            }
        }

        private void btnAlleWiderrufen_Click(object sender, EventArgs e)
        {
            _onlinedienstEinstellungen.WMSWithDSGVOUserConsent.Clear();
            _onlinedienstEinstellungen.WFSWithDSGVOUserConsent.Clear();
            _onlinedienstEinstellungen.Save();

            // Rebuilds the list and label from the now empty collections, which also disables this
            // button.
            SetWMSWFSConsented();

            MessageBox.Show(this, Properties.Resources.ConsentDeleteSucces, Properties.Resources.Information,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);

            if (WMSWFSConsentRevoked != null)
            {
                WMSWFSConsentRevoked(this, null);
            }
        }
        #region DropdownBox Einstellung

        private void rbOnlyMemoryCache_CheckedChanged(object sender, EventArgs e)
        {
            // Returns early when this button is being unchecked, so only the newly checked button
            // of the pair sets UsePersistentTileCaching.
            if (!rbOnlyMemoryCache.Checked)
            {
                return;
            }

            _onlinedienstEinstellungen.UsePersistentTileCaching = false;
        }

        private void rbPersistentCache_CheckedChanged(object sender, EventArgs e)
        {
            if (!rbPersistentCache.Checked)
            {
                return;
            }

            _onlinedienstEinstellungen.UsePersistentTileCaching = true;
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int val;
            // The value comes from the selected item's text; if that text does not parse as an
            // integer, the stored duration is left unchanged.
            if (!int.TryParse(comboBox1.Text, out val))
            {
                return;
            }

            _onlinedienstEinstellungen.TileCachingDuration = val;
        }
        #endregion

        private void grpDSGVO_Enter(object sender, EventArgs e)
        {

        }

        private void btnEvdaniaWiderrufen_Click(object sender, EventArgs e)
        {
            _onlinedienstEinstellungen.StarkregenBibliothekHasUserConsent = false;
            _onlinedienstEinstellungen.Save();

            MessageBox.Show(this, Properties.Resources.ConsentDeleteSucces, Properties.Resources.Information,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Disables the button directly instead of rereading the consent flag.
            btnEvdaniaWiderrufen.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(UCEinstellungenOnlinedienste));
            cmdClearCache = new System.Windows.Forms.Button();
            gpProxy = new System.Windows.Forms.GroupBox();
            lblHaltedauer = new System.Windows.Forms.Label();
            lblZwischenspeicher = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            comboBox1 = new System.Windows.Forms.ComboBox();
            rbPersistentCache = new System.Windows.Forms.RadioButton();
            rbOnlyMemoryCache = new System.Windows.Forms.RadioButton();
            grpDSGVO = new System.Windows.Forms.GroupBox();
            lbConsentedOnlinedienste = new System.Windows.Forms.ListBox();
            lblNumWMSWFSConsent = new System.Windows.Forms.Label();
            btnAlleWiderrufen = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            btnEvdaniaWiderrufen = new System.Windows.Forms.Button();
            gpProxy.SuspendLayout();
            grpDSGVO.SuspendLayout();
            SuspendLayout();
            // 
            // cmdClearCache
            // 
            resources.ApplyResources(cmdClearCache, "cmdClearCache");
            cmdClearCache.Name = "cmdClearCache";
            cmdClearCache.UseVisualStyleBackColor = true;
            cmdClearCache.Click += new System.EventHandler(cmdClearCache_Click);
            // 
            // gpProxy
            // 
            gpProxy.Controls.Add(lblHaltedauer);
            gpProxy.Controls.Add(lblZwischenspeicher);
            gpProxy.Controls.Add(label1);
            gpProxy.Controls.Add(comboBox1);
            gpProxy.Controls.Add(rbPersistentCache);
            gpProxy.Controls.Add(rbOnlyMemoryCache);
            gpProxy.Controls.Add(cmdClearCache);
            resources.ApplyResources(gpProxy, "gpProxy");
            gpProxy.Name = "gpProxy";
            gpProxy.TabStop = false;
            // 
            // lblHaltedauer
            // 
            resources.ApplyResources(lblHaltedauer, "lblHaltedauer");
            lblHaltedauer.Name = "lblHaltedauer";
            // 
            // lblZwischenspeicher
            // 
            resources.ApplyResources(lblZwischenspeicher, "lblZwischenspeicher");
            lblZwischenspeicher.Name = "lblZwischenspeicher";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // comboBox1
            // 
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.FormattingEnabled = true;
            comboBox1.Items.AddRange(new object[]
            {
                resources.GetString("comboBox1.Items"),
                resources.GetString("comboBox1.Items1"),
                resources.GetString("comboBox1.Items2"),
                resources.GetString("comboBox1.Items3")
            });
            resources.ApplyResources(comboBox1, "comboBox1");
            comboBox1.Name = "comboBox1";
            comboBox1.SelectedIndexChanged += new System.EventHandler(comboBox1_SelectedIndexChanged);
            // 
            // rbPersistentCache
            // 
            resources.ApplyResources(rbPersistentCache, "rbPersistentCache");
            rbPersistentCache.Checked = true;
            rbPersistentCache.Name = "rbPersistentCache";
            rbPersistentCache.TabStop = true;
            rbPersistentCache.UseVisualStyleBackColor = true;
            rbPersistentCache.CheckedChanged += new System.EventHandler(rbPersistentCache_CheckedChanged);
            // 
            // rbOnlyMemoryCache
            // 
            resources.ApplyResources(rbOnlyMemoryCache, "rbOnlyMemoryCache");
            rbOnlyMemoryCache.Name = "rbOnlyMemoryCache";
            rbOnlyMemoryCache.UseVisualStyleBackColor = true;
            rbOnlyMemoryCache.CheckedChanged += new System.EventHandler(rbOnlyMemoryCache_CheckedChanged);
            // 
            // grpDSGVO
            // 
            grpDSGVO.Controls.Add(btnEvdaniaWiderrufen);
            grpDSGVO.Controls.Add(label3);
            grpDSGVO.Controls.Add(lbConsentedOnlinedienste);
            grpDSGVO.Controls.Add(lblNumWMSWFSConsent);
            grpDSGVO.Controls.Add(btnAlleWiderrufen);
            grpDSGVO.Controls.Add(label2);
            resources.ApplyResources(grpDSGVO, "grpDSGVO");
            grpDSGVO.Name = "grpDSGVO";
            grpDSGVO.TabStop = false;
            grpDSGVO.Enter += new System.EventHandler(grpDSGVO_Enter);
            // 
            // lbConsentedOnlinedienste
            // 
            resources.ApplyResources(lbConsentedOnlinedienste, "lbConsentedOnlinedienste");
            lbConsentedOnlinedienste.FormattingEnabled = true;
            lbConsentedOnlinedienste.Name = "lbConsentedOnlinedienste";
            // 
            // lblNumWMSWFSConsent
            // 
            resources.ApplyResources(lblNumWMSWFSConsent, "lblNumWMSWFSConsent");
            lblNumWMSWFSConsent.Name = "lblNumWMSWFSConsent";
            // 
            // btnAlleWiderrufen
            // 
            resources.ApplyResources(btnAlleWiderrufen, "btnAlleWiderrufen");
            btnAlleWiderrufen.Name = "btnAlleWiderrufen";
            btnAlleWiderrufen.UseVisualStyleBackColor = true;
            btnAlleWiderrufen.Click += new System.EventHandler(btnAlleWiderrufen_Click);
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // btnEvdaniaWiderrufen
            // 
            resources.ApplyResources(btnEvdaniaWiderrufen, "btnEvdaniaWiderrufen");
            btnEvdaniaWiderrufen.Name = "btnEvdaniaWiderrufen";
            btnEvdaniaWiderrufen.UseVisualStyleBackColor = true;
            btnEvdaniaWiderrufen.Click += new System.EventHandler(btnEvdaniaWiderrufen_Click);
            // 
            // UCEinstellungenOnlinedienste
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(grpDSGVO);
            Controls.Add(gpProxy);
            Name = "UCEinstellungenOnlinedienste";
            Load += new System.EventHandler(UCEinstellungenOnlinedienste_Load);
            gpProxy.ResumeLayout(false);
            gpProxy.PerformLayout();
            grpDSGVO.ResumeLayout(false);
            grpDSGVO.PerformLayout();
            ResumeLayout(false);
        }
    }
}
