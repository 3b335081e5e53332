/*
 * Dialog for viewing and editing a DetailgebietDO: a name/comment control plus three nullable
 * value editors, each bound by data class and member to desired triangle size, generalization
 * length and interpolated support point spacing. Its help button opens the detail-area topic.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Dialog zur Anzeige und Bearbeitung der Eigenschaften in Zielgebieten
    /// </summary>
    public class FrmDetailgebiet : ObjectDetailgebietDO
    {

        #region Konstruktor, Verwaltung

        public FrmDetailgebiet()
        {
            // Calls BeginInit/EndInit on the inherited bindingSource1, errorProvider1 and
            // warningProvider, so those must already exist.
            this.InitializeComponent();
        }

        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.DetailgebietDefinieren);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Skip the container when called from finalization or when it was never created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region VBG-Designer Code
        private UCNameKommentar ucNameKommentar1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucZellgroesse;
        private Evdania.Gui.Forms.EvdaniaUserControl ucGeneralisierungslaenge;
        private Evdania.Gui.Forms.EvdaniaUserControl ucAbstandStuetzpunkte;

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDetailgebiet));
            this.ucNameKommentar1 = new Evdania.HE_Editor.Core.UCNameKommentar();
            this.ucZellgroesse = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucGeneralisierungslaenge = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAbstandStuetzpunkte = new Evdania.Gui.Forms.EvdaniaUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // ucZellgroesse
            // 
            this.ucZellgroesse.ControlPosition = 165;
            this.ucZellgroesse.DataClass = "DetailgebietDO";
            this.ucZellgroesse.DataMember = "GewuenschteZellgroesse";
            resources.ApplyResources(this.ucZellgroesse, "ucZellgroesse");
            this.ucZellgroesse.DisplayNameLabel = "Gewünschte Dreiecksgröße";
            this.ucZellgroesse.FillComboWithChild = true;
            this.ucZellgroesse.GesamteBreite = false;
            this.ucZellgroesse.IndexDataControl = 1;
            this.ucZellgroesse.IstDateinameExport = false;
            this.ucZellgroesse.IstDateinameImport = false;
            this.ucZellgroesse.Isy_DisplayMember = "WertBedeutung";
            this.ucZellgroesse.Isy_Nullable = true;
            this.ucZellgroesse.Isy_TypeName = null;
            this.ucZellgroesse.Isy_ValueMember = null;
            this.ucZellgroesse.KeineEinheit = false;
            this.ucZellgroesse.Multiline = false;
            this.ucZellgroesse.Name = "ucZellgroesse";
            this.ucZellgroesse.RefCombo_EntityInListCondition = null;
            this.ucZellgroesse.ReferenzAlsCombobox = false;
            this.ucZellgroesse.ReferenzAlsComboboxNullable = false;
            this.ucZellgroesse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucZellgroesse.StringAlsCombobox = false;
            this.ucZellgroesse.UseCompatibleTextRendering = false;
            // 
            // ucGeneralisierungslaenge
            // 
            this.ucGeneralisierungslaenge.ControlPosition = 165;
            this.ucGeneralisierungslaenge.DataClass = "DetailgebietDO";
            this.ucGeneralisierungslaenge.DataMember = "Generalisierungslaenge";
            resources.ApplyResources(this.ucGeneralisierungslaenge, "ucGeneralisierungslaenge");
            this.ucGeneralisierungslaenge.DisplayNameLabel = "Generalisierungslänge";
            this.ucGeneralisierungslaenge.FillComboWithChild = true;
            this.ucGeneralisierungslaenge.GesamteBreite = false;
            this.ucGeneralisierungslaenge.IndexDataControl = 1;
            this.ucGeneralisierungslaenge.IstDateinameExport = false;
            this.ucGeneralisierungslaenge.IstDateinameImport = false;
            this.ucGeneralisierungslaenge.Isy_DisplayMember = "WertBedeutung";
            this.ucGeneralisierungslaenge.Isy_Nullable = true;
            this.ucGeneralisierungslaenge.Isy_TypeName = null;
            this.ucGeneralisierungslaenge.Isy_ValueMember = null;
            this.ucGeneralisierungslaenge.KeineEinheit = false;
            this.ucGeneralisierungslaenge.Multiline = false;
            this.ucGeneralisierungslaenge.Name = "ucGeneralisierungslaenge";
            this.ucGeneralisierungslaenge.RefCombo_EntityInListCondition = null;
            this.ucGeneralisierungslaenge.ReferenzAlsCombobox = false;
            this.ucGeneralisierungslaenge.ReferenzAlsComboboxNullable = false;
            this.ucGeneralisierungslaenge.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucGeneralisierungslaenge.StringAlsCombobox = false;
            this.ucGeneralisierungslaenge.UseCompatibleTextRendering = false;
            // 
            // ucAbstandStuetzpunkte
            // 
            this.ucAbstandStuetzpunkte.ControlPosition = 165;
            this.ucAbstandStuetzpunkte.DataClass = "DetailgebietDO";
            this.ucAbstandStuetzpunkte.DataMember = "AbstandStuetzpunkte";
            resources.ApplyResources(this.ucAbstandStuetzpunkte, "ucAbstandStuetzpunkte");
            this.ucAbstandStuetzpunkte.DisplayNameLabel = "Abstand interpolierte Stützpunkte";
            this.ucAbstandStuetzpunkte.FillComboWithChild = true;
            this.ucAbstandStuetzpunkte.GesamteBreite = false;
            this.ucAbstandStuetzpunkte.IndexDataControl = 1;
            this.ucAbstandStuetzpunkte.IstDateinameExport = false;
            this.ucAbstandStuetzpunkte.IstDateinameImport = false;
            this.ucAbstandStuetzpunkte.Isy_DisplayMember = "WertBedeutung";
            this.ucAbstandStuetzpunkte.Isy_Nullable = true;
            this.ucAbstandStuetzpunkte.Isy_TypeName = null;
            this.ucAbstandStuetzpunkte.Isy_ValueMember = null;
            this.ucAbstandStuetzpunkte.KeineEinheit = false;
            this.ucAbstandStuetzpunkte.Multiline = false;
            this.ucAbstandStuetzpunkte.Name = "ucAbstandStuetzpunkte";
            this.ucAbstandStuetzpunkte.RefCombo_EntityInListCondition = null;
            this.ucAbstandStuetzpunkte.ReferenzAlsCombobox = false;
            this.ucAbstandStuetzpunkte.ReferenzAlsComboboxNullable = false;
            this.ucAbstandStuetzpunkte.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAbstandStuetzpunkte.StringAlsCombobox = false;
            this.ucAbstandStuetzpunkte.UseCompatibleTextRendering = false;
            // 
            // FrmDetailgebiet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ucAbstandStuetzpunkte);
            this.Controls.Add(this.ucGeneralisierungslaenge);
            this.Controls.Add(this.ucNameKommentar1);
            this.Controls.Add(this.ucZellgroesse);
            this.Name = "FrmDetailgebiet";
            this.Controls.SetChildIndex(this.ucZellgroesse, 0);
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            this.Controls.SetChildIndex(this.ucGeneralisierungslaenge, 0);
            this.Controls.SetChildIndex(this.ucAbstandStuetzpunkte, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
