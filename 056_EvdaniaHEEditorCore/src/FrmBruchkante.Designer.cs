namespace Evdania.HE_Editor.Core
{
    partial class FrmBruchkante
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBruchkante));
            this.ucNameKommentar1 = new UCNameKommentar();
            this.ucSegmentklasse = new Evdania.Gui.Forms.EvdaniaUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            this.ucSegmentklasse.ControlPosition = 165;
            this.ucSegmentklasse.DataClass = "Modellgrenze2DDO";
            this.ucSegmentklasse.DataMember = "Segmentklasse";
            resources.ApplyResources(this.ucSegmentklasse, "ucSegmentklasse");
            this.ucSegmentklasse.DisplayNameLabel = "Segmentklasse";
            this.ucSegmentklasse.FillComboWithChild = true;
            this.ucSegmentklasse.GesamteBreite = false;
            this.ucSegmentklasse.IndexDataControl = 1;
            this.ucSegmentklasse.IstDateinameExport = false;
            this.ucSegmentklasse.IstDateinameImport = false;
            this.ucSegmentklasse.Isy_DisplayMember = "WertBedeutung";
            this.ucSegmentklasse.Isy_Nullable = true;
            this.ucSegmentklasse.Isy_TypeName = null;
            this.ucSegmentklasse.Isy_ValueMember = null;
            this.ucSegmentklasse.KeineEinheit = false;
            this.ucSegmentklasse.Multiline = false;
            this.ucSegmentklasse.Name = "ucSegmentklasse";
            this.ucSegmentklasse.RefCombo_EntityInListCondition = null;
            this.ucSegmentklasse.ReferenzAlsCombobox = true;
            this.ucSegmentklasse.ReferenzAlsComboboxNullable = false;
            this.ucSegmentklasse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSegmentklasse.StringAlsCombobox = false;
            this.ucSegmentklasse.UseCompatibleTextRendering = false;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ucNameKommentar1);
            this.Controls.Add(this.ucSegmentklasse);
            this.Name = "FrmBruchkante";
            this.Controls.SetChildIndex(this.ucSegmentklasse, 0);
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private UCNameKommentar ucNameKommentar1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucSegmentklasse;
    }
}
