namespace Evdania.HE_Editor
{
    partial class UcRechenlaufKopf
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcRechenlaufKopf));
            this.txtKommentar2 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.txtKommentar1 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.txtName = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.txtAnwendername = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.SuspendLayout();
            // 
            // txtKommentar2
            // 
            resources.ApplyResources(this.txtKommentar2, "txtKommentar2");
            this.txtKommentar2.ControlPosition = Evdania.Gui.Forms.ControlPosition.Rechts;
            this.txtKommentar2.DataMember = "Kommentar2";
            this.txtKommentar2.DisplayName = null;
            this.txtKommentar2.FillComboWithChild = false;
            this.txtKommentar2.GesamteBreite = false;
            this.txtKommentar2.IndexDataControl = 1;
            this.txtKommentar2.IstDateinameExport = false;
            this.txtKommentar2.IstDateinameImport = false;
            this.txtKommentar2.KeineEinheit = true;
            this.txtKommentar2.Multiline = false;
            this.txtKommentar2.Name = "txtKommentar2";
            this.txtKommentar2.RefCombo_EntityInListCondition = null;
            this.txtKommentar2.ReferenzAlsCombobox = false;
            this.txtKommentar2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // txtKommentar1
            // 
            resources.ApplyResources(this.txtKommentar1, "txtKommentar1");
            this.txtKommentar1.ControlPosition = Evdania.Gui.Forms.ControlPosition.Rechts;
            this.txtKommentar1.DataMember = "Kommentar1";
            this.txtKommentar1.DisplayName = null;
            this.txtKommentar1.FillComboWithChild = false;
            this.txtKommentar1.GesamteBreite = false;
            this.txtKommentar1.IndexDataControl = 1;
            this.txtKommentar1.IstDateinameExport = false;
            this.txtKommentar1.IstDateinameImport = false;
            this.txtKommentar1.KeineEinheit = true;
            this.txtKommentar1.Multiline = false;
            this.txtKommentar1.Name = "txtKommentar1";
            this.txtKommentar1.RefCombo_EntityInListCondition = null;
            this.txtKommentar1.ReferenzAlsCombobox = false;
            this.txtKommentar1.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // txtName
            // 
            this.txtName.ControlPosition = Evdania.Gui.Forms.ControlPosition.Rechts;
            this.txtName.DataMember = "Name";
            this.txtName.DisplayName = null;
            this.txtName.FillComboWithChild = false;
            this.txtName.GesamteBreite = false;
            this.txtName.IndexDataControl = 1;
            this.txtName.IstDateinameExport = false;
            this.txtName.IstDateinameImport = false;
            this.txtName.KeineEinheit = false;
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Multiline = false;
            this.txtName.Name = "txtName";
            this.txtName.RefCombo_EntityInListCondition = null;
            this.txtName.ReferenzAlsCombobox = false;
            this.txtName.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // txtAnwendername
            // 
            resources.ApplyResources(this.txtAnwendername, "txtAnwendername");
            this.txtAnwendername.ControlPosition = Evdania.Gui.Forms.ControlPosition.Rechts;
            this.txtAnwendername.DataMember = "Anwendername";
            this.txtAnwendername.DisplayName = null;
            this.txtAnwendername.FillComboWithChild = false;
            this.txtAnwendername.GesamteBreite = false;
            this.txtAnwendername.IndexDataControl = 1;
            this.txtAnwendername.IstDateinameExport = false;
            this.txtAnwendername.IstDateinameImport = false;
            this.txtAnwendername.KeineEinheit = true;
            this.txtAnwendername.Multiline = false;
            this.txtAnwendername.Name = "txtAnwendername";
            this.txtAnwendername.RefCombo_EntityInListCondition = null;
            this.txtAnwendername.ReferenzAlsCombobox = false;
            this.txtAnwendername.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // UcRechenlaufKopf
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtAnwendername);
            this.Controls.Add(this.txtKommentar2);
            this.Controls.Add(this.txtKommentar1);
            this.Controls.Add(this.txtName);
            this.Name = "UcRechenlaufKopf";
            this.ResumeLayout(false);
        }

        #endregion

        private Evdania.Gui.Forms.EvdaniaUserControl txtName;
        private Evdania.Gui.Forms.EvdaniaUserControl txtKommentar1;
        private Evdania.Gui.Forms.EvdaniaUserControl txtKommentar2;
        private Evdania.Gui.Forms.EvdaniaUserControl txtAnwendername;

    }
}
