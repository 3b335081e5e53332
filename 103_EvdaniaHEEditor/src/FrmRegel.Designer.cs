namespace Evdania.HE_Editor
{
    partial class FrmRegel
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRegel));
            this.ucNameKommentar1 = new UCNameKommentar();
            this.ucPrior = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.regelDOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ucInhalt = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.lbInhalt = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.regelDOBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // ucPrior
            // 
            this.ucPrior.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.regelDOBindingSource, "Prioritaet", true));
            this.ucPrior.DataMember = "Prioritaet";
            this.ucPrior.DisplayName = null;
            this.ucPrior.FillComboWithChild = false;
            this.ucPrior.GesamteBreite = false;
            this.ucPrior.IndexDataControl = 2;
            this.ucPrior.IstDateinameExport = false;
            this.ucPrior.IstDateinameImport = false;
            this.ucPrior.KeineEinheit = false;
            resources.ApplyResources(this.ucPrior, "ucPrior");
            this.ucPrior.Multiline = false;
            this.ucPrior.Name = "ucPrior";
            this.ucPrior.RefCombo_EntityInListCondition = null;
            this.ucPrior.ReferenzAlsCombobox = false;
            this.ucPrior.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // regelDOBindingSource
            // 
            this.regelDOBindingSource.DataSource = typeof(Evdania.Extran.Data.DataObjects.RegelDO);
            // 
            // ucInhalt
            // 
            this.ucInhalt.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.regelDOBindingSource, "Inhalt", true));
            this.ucInhalt.DataMember = "Inhalt";
            this.ucInhalt.DisplayName = null;
            this.ucInhalt.FillComboWithChild = false;
            this.ucInhalt.GesamteBreite = true;
            this.ucInhalt.IndexDataControl = -1;
            this.ucInhalt.IstDateinameExport = false;
            this.ucInhalt.IstDateinameImport = false;
            this.ucInhalt.KeineEinheit = false;
            resources.ApplyResources(this.ucInhalt, "ucInhalt");
            this.ucInhalt.Multiline = true;
            this.ucInhalt.Name = "ucInhalt";
            this.ucInhalt.RefCombo_EntityInListCondition = null;
            this.ucInhalt.ReferenzAlsCombobox = false;
            this.ucInhalt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.Vertical;
            this.ucInhalt.Tag = "";
            // 
            // lbInhalt
            // 
            resources.ApplyResources(this.lbInhalt, "lbInhalt");
            this.lbInhalt.Name = "lbInhalt";
            this.lbInhalt.Tag = "";
            // 
            // FrmRegel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbInhalt);
            this.Controls.Add(this.ucInhalt);
            this.Controls.Add(this.ucPrior);
            this.Controls.Add(this.ucNameKommentar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmRegel";
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            this.Controls.SetChildIndex(this.ucPrior, 0);
            this.Controls.SetChildIndex(this.ucInhalt, 0);
            this.Controls.SetChildIndex(this.lbInhalt, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.regelDOBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private UCNameKommentar ucNameKommentar1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucPrior;
        private System.Windows.Forms.BindingSource regelDOBindingSource;
        private Evdania.Gui.Forms.EvdaniaUserControl ucInhalt;
        private System.Windows.Forms.Label lbInhalt;
    }
}
