namespace Evdania.HE_Editor
{
    partial class UCNameKommentar
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Label lblKommentar;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCNameKommentar));
            this.ucKommentar = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucName = new Evdania.Gui.Forms.EvdaniaUserControl();
            lblKommentar = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblKommentar
            // 
            resources.ApplyResources(lblKommentar, "lblKommentar");
            lblKommentar.Name = "lblKommentar";
            lblKommentar.Tag = "DoSetEnable";
            // 
            // ucKommentar
            // 
            this.ucKommentar.DataClass = "ElementDO";
            this.ucKommentar.DataMember = "Kommentar";
            this.ucKommentar.DisplayName = null;
            this.ucKommentar.FillComboWithChild = false;
            this.ucKommentar.GesamteBreite = true;
            this.ucKommentar.IndexDataControl = 3;
            this.ucKommentar.IstDateinameExport = false;
            this.ucKommentar.IstDateinameImport = false;
            this.ucKommentar.KeineEinheit = true;
            resources.ApplyResources(this.ucKommentar, "ucKommentar");
            this.ucKommentar.Multiline = true;
            this.ucKommentar.Name = "ucKommentar";
            this.ucKommentar.RefCombo_EntityInListCondition = null;
            this.ucKommentar.ReferenzAlsCombobox = false;
            this.ucKommentar.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.Both;
            // 
            // ucName
            // 
            this.ucName.DataClass = "ElementDO";
            this.ucName.DataMember = "Name";
            this.ucName.DisplayName = null;
            this.ucName.FillComboWithChild = false;
            this.ucName.GesamteBreite = false;
            this.ucName.IndexDataControl = 1;
            this.ucName.IstDateinameExport = false;
            this.ucName.IstDateinameImport = false;
            this.ucName.KeineEinheit = true;
            resources.ApplyResources(this.ucName, "ucName");
            this.ucName.Multiline = false;
            this.ucName.Name = "ucName";
            this.ucName.RefCombo_EntityInListCondition = null;
            this.ucName.ReferenzAlsCombobox = false;
            this.ucName.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // UCNameKommentar
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(lblKommentar);
            this.Controls.Add(this.ucKommentar);
            this.Controls.Add(this.ucName);
            this.Name = "UCNameKommentar";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Evdania.Gui.Forms.EvdaniaUserControl ucName;
        private Evdania.Gui.Forms.EvdaniaUserControl ucKommentar;
    }
}
