/*
 * Settings page for the single product-dependent value GeheZuDocScale, edited in a numeric box
 * limited to 1 through 1000. Load shows the product settings, and the reset button shows the
 * defaults without storing them. Save writes the box value into the product settings and saves
 * them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.IO;

namespace Evdania.Gui.Controls
{
    public class UcEinstellungenNetzansichtAllg : UserControl, ISettingsUserControl
    {
        private readonly ProduktabhaengigeEinstellung m_prodEinstel;
        private readonly ProduktabhaengigeEinstellung m_defaultSettings;
        private readonly string m_strProgramName;
        private bool m_bWasLoaded;
        private IContainer components;
        private ErrorProvider errorProvider1;
        private Button btnReset;
        private NumericUpDown tbDocScale;
        private Label lblSkalierung;
        private Label label1;

        public UcEinstellungenNetzansichtAllg(ProduktabhaengigeEinstellung prodSettings, ProduktabhaengigeEinstellung defaultSettings)
        {
            InitializeComponent();
            m_prodEinstel = prodSettings;
            m_defaultSettings = defaultSettings;
        }

        /// <summary>
        /// Only this constructor sets the program name; with the other constructor, GetProgName
        /// returns null.
        /// </summary>
        public UcEinstellungenNetzansichtAllg(ProduktabhaengigeEinstellung prodSettings, ProduktabhaengigeEinstellung defaultSettings, string strProgramName)
        {
            InitializeComponent();
            m_prodEinstel = prodSettings;
            m_defaultSettings = defaultSettings;
            m_strProgramName = strProgramName;
        }

        private void UcEinstellungenNetzansichtAllg_Load(object sender, EventArgs e)
        {
            m_bWasLoaded = true;
            InitControls(m_prodEinstel);
        }

        private void InitControls(ProduktabhaengigeEinstellung einstellungen)
        {
            // NumericUpDown rejects values outside 1 to 1000 with an exception, so a stored value
            // outside that range fails here.
            tbDocScale.Value = einstellungen.GeheZuDocScale;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {

            InitControls(m_defaultSettings);
        }

        public string GetProgName()
        {
            return m_strProgramName;
        }

        public bool Save()
        {
            // Without a prior Load, the box still holds the designer default of 9, so saving is
            // skipped to avoid overwriting the stored value with it.
            if (!m_bWasLoaded)
            {
                return true;
            }

            try
            {
                m_prodEinstel.GeheZuDocScale = (int)tbDocScale.Value;
                m_prodEinstel.Save();

            }
            catch (Exception ex)
            {
                // Any failure while saving is logged and reported as false instead of propagating.
                Logger.Log.Message(ex);
                return false;
            }

            return true;
        }

        public bool Check()
        {
            return true;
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
            components = new Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(UcEinstellungenNetzansichtAllg));
            errorProvider1 = new System.Windows.Forms.ErrorProvider(components);
            btnReset = new System.Windows.Forms.Button();
            tbDocScale = new System.Windows.Forms.NumericUpDown();
            lblSkalierung = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tbDocScale).BeginInit();
            SuspendLayout();
            // 
            // errorProvider1
            // 
            errorProvider1.ContainerControl = this;
            // 
            // btnReset
            // 
            resources.ApplyResources(btnReset, "btnReset");
            btnReset.Name = "btnReset";
            btnReset.UseVisualStyleBackColor = true;
            btnReset.Click += new System.EventHandler(btnReset_Click);
            // 
            // tbDocScale
            // 
            resources.ApplyResources(tbDocScale, "tbDocScale");
            tbDocScale.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            tbDocScale.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            tbDocScale.Name = "tbDocScale";
            tbDocScale.Value = new decimal(new int[] { 9, 0, 0, 0 });
            // 
            // lblSkalierung
            // 
            resources.ApplyResources(lblSkalierung, "lblSkalierung");
            lblSkalierung.Name = "lblSkalierung";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // UcEinstellungenNetzansichtAllg
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(label1);
            Controls.Add(tbDocScale);
            Controls.Add(lblSkalierung);
            Controls.Add(btnReset);
            Name = "UcEinstellungenNetzansichtAllg";
            Load += new System.EventHandler(UcEinstellungenNetzansichtAllg_Load);
            ((System.ComponentModel.ISupportInitialize)errorProvider1).EndInit();
            ((System.ComponentModel.ISupportInitialize)tbDocScale).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
