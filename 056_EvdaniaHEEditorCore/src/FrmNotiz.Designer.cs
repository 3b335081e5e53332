namespace Evdania.HE_Editor.Core
{
    partial class FrmNotiz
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNotiz));
            this.ucName = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucxyKoordinate1 = new UCXYKoordinate();
            this.ucElement = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.gbKommentar1 = new System.Windows.Forms.GroupBox();
            this.ucKommentar1 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucBearbeiter1 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucDatum1 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucErledigt = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.gbKommentar2 = new System.Windows.Forms.GroupBox();
            this.evdaniaUserControl1 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucBearbeiter2 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucDatum2 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucElementtyp = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.btnSetzen = new System.Windows.Forms.Button();
            this.btnObjektdialog = new System.Windows.Forms.Button();
            this.lblTyp = new System.Windows.Forms.Label();
            this.gBTyp = new System.Windows.Forms.GroupBox();
            this.rBMassnahme = new System.Windows.Forms.RadioButton();
            this.rBRecherche = new System.Windows.Forms.RadioButton();
            this.rBInfo = new System.Windows.Forms.RadioButton();
            this.rBFrage = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.gbKommentar1.SuspendLayout();
            this.gbKommentar2.SuspendLayout();
            this.gBTyp.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucName
            // 
            this.ucName.DataClass = "ElementDO";
            this.ucName.DataMember = "Name";
            resources.ApplyResources(this.ucName, "ucName");
            this.ucName.DisplayNameLabel = "Name";
            this.ucName.FillComboWithChild = false;
            this.ucName.GesamteBreite = false;
            this.ucName.IndexDataControl = 1;
            this.ucName.IstDateinameExport = false;
            this.ucName.IstDateinameImport = false;
            this.ucName.Isy_DisplayMember = "WertBedeutung";
            this.ucName.Isy_Nullable = true;
            this.ucName.Isy_TypeName = null;
            this.ucName.Isy_ValueMember = null;
            this.ucName.KeineEinheit = true;
            this.ucName.Multiline = false;
            this.ucName.Name = "ucName";
            this.ucName.RefCombo_EntityInListCondition = null;
            this.ucName.ReferenzAlsCombobox = false;
            this.ucName.ReferenzAlsComboboxNullable = false;
            this.ucName.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucName.StringAlsCombobox = false;
            this.ucName.UseCompatibleTextRendering = false;
            // 
            // ucxyKoordinate1
            // 
            this.errorProvider1.SetIconAlignment(this.ucxyKoordinate1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucxyKoordinate1.IconAlignment"))));
            this.warningProvider.SetIconAlignment(this.ucxyKoordinate1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucxyKoordinate1.IconAlignment1"))));
            resources.ApplyResources(this.ucxyKoordinate1, "ucxyKoordinate1");
            this.ucxyKoordinate1.Name = "ucxyKoordinate1";
            // 
            // ucElement
            // 
            this.ucElement.ControlPosition = 130;
            this.ucElement.DataClass = "NotizDO";
            this.ucElement.DataMember = "Element";
            resources.ApplyResources(this.ucElement, "ucElement");
            this.ucElement.DisplayNameLabel = "Element";
            this.ucElement.FillComboWithChild = false;
            this.ucElement.GesamteBreite = false;
            this.ucElement.IndexDataControl = 1;
            this.ucElement.IstDateinameExport = false;
            this.ucElement.IstDateinameImport = false;
            this.ucElement.Isy_DisplayMember = "WertBedeutung";
            this.ucElement.Isy_Nullable = true;
            this.ucElement.Isy_TypeName = null;
            this.ucElement.Isy_ValueMember = null;
            this.ucElement.KeineEinheit = true;
            this.ucElement.Multiline = false;
            this.ucElement.Name = "ucElement";
            this.ucElement.RefCombo_EntityInListCondition = null;
            this.ucElement.ReferenzAlsCombobox = false;
            this.ucElement.ReferenzAlsComboboxNullable = false;
            this.ucElement.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucElement.StringAlsCombobox = false;
            this.ucElement.UseCompatibleTextRendering = false;
            // 
            // gbKommentar1
            // 
            resources.ApplyResources(this.gbKommentar1, "gbKommentar1");
            this.gbKommentar1.Controls.Add(this.ucKommentar1);
            this.gbKommentar1.Controls.Add(this.ucBearbeiter1);
            this.gbKommentar1.Controls.Add(this.ucDatum1);
            this.gbKommentar1.Name = "gbKommentar1";
            this.gbKommentar1.TabStop = false;
            // 
            // ucKommentar1
            // 
            this.ucKommentar1.ControlPosition = 130;
            this.ucKommentar1.DataClass = "NotizDO";
            this.ucKommentar1.DataMember = "TextKommentar1";
            resources.ApplyResources(this.ucKommentar1, "ucKommentar1");
            this.ucKommentar1.DisplayNameLabel = "Text";
            this.ucKommentar1.FillComboWithChild = false;
            this.ucKommentar1.GesamteBreite = false;
            this.ucKommentar1.IndexDataControl = 1;
            this.ucKommentar1.IstDateinameExport = false;
            this.ucKommentar1.IstDateinameImport = false;
            this.ucKommentar1.Isy_DisplayMember = "WertBedeutung";
            this.ucKommentar1.Isy_Nullable = true;
            this.ucKommentar1.Isy_TypeName = null;
            this.ucKommentar1.Isy_ValueMember = null;
            this.ucKommentar1.KeineEinheit = true;
            this.ucKommentar1.Multiline = true;
            this.ucKommentar1.Name = "ucKommentar1";
            this.ucKommentar1.RefCombo_EntityInListCondition = null;
            this.ucKommentar1.ReferenzAlsCombobox = false;
            this.ucKommentar1.ReferenzAlsComboboxNullable = false;
            this.ucKommentar1.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.Both;
            this.ucKommentar1.StringAlsCombobox = false;
            this.ucKommentar1.UseCompatibleTextRendering = false;
            // 
            // ucBearbeiter1
            // 
            this.ucBearbeiter1.ControlPosition = 150;
            this.ucBearbeiter1.DataClass = "NotizDO";
            this.ucBearbeiter1.DataMember = "BearbeiterKommentar1";
            resources.ApplyResources(this.ucBearbeiter1, "ucBearbeiter1");
            this.ucBearbeiter1.DisplayNameLabel = "Bearbeiter/-in";
            this.ucBearbeiter1.FillComboWithChild = false;
            this.ucBearbeiter1.GesamteBreite = false;
            this.ucBearbeiter1.IndexDataControl = 1;
            this.ucBearbeiter1.IstDateinameExport = false;
            this.ucBearbeiter1.IstDateinameImport = false;
            this.ucBearbeiter1.Isy_DisplayMember = "WertBedeutung";
            this.ucBearbeiter1.Isy_Nullable = true;
            this.ucBearbeiter1.Isy_TypeName = null;
            this.ucBearbeiter1.Isy_ValueMember = null;
            this.ucBearbeiter1.KeineEinheit = true;
            this.ucBearbeiter1.Multiline = false;
            this.ucBearbeiter1.Name = "ucBearbeiter1";
            this.ucBearbeiter1.RefCombo_EntityInListCondition = null;
            this.ucBearbeiter1.ReferenzAlsCombobox = false;
            this.ucBearbeiter1.ReferenzAlsComboboxNullable = false;
            this.ucBearbeiter1.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBearbeiter1.StringAlsCombobox = false;
            this.ucBearbeiter1.UseCompatibleTextRendering = false;
            // 
            // ucDatum1
            // 
            this.ucDatum1.ControlPosition = 130;
            this.ucDatum1.CustomFormat = "dd.MM.yyyy";
            this.ucDatum1.DataClass = "NotizDO";
            this.ucDatum1.DataMember = "DatumKommentar1";
            resources.ApplyResources(this.ucDatum1, "ucDatum1");
            this.ucDatum1.DisplayNameLabel = "Datum";
            this.ucDatum1.FillComboWithChild = false;
            this.ucDatum1.GesamteBreite = false;
            this.ucDatum1.IndexDataControl = 1;
            this.ucDatum1.IstDateinameExport = false;
            this.ucDatum1.IstDateinameImport = false;
            this.ucDatum1.Isy_DisplayMember = "WertBedeutung";
            this.ucDatum1.Isy_Nullable = true;
            this.ucDatum1.Isy_TypeName = null;
            this.ucDatum1.Isy_ValueMember = null;
            this.ucDatum1.KeineEinheit = true;
            this.ucDatum1.Multiline = false;
            this.ucDatum1.Name = "ucDatum1";
            this.ucDatum1.RefCombo_EntityInListCondition = null;
            this.ucDatum1.ReferenzAlsCombobox = false;
            this.ucDatum1.ReferenzAlsComboboxNullable = false;
            this.ucDatum1.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucDatum1.StringAlsCombobox = false;
            this.ucDatum1.UseCompatibleTextRendering = false;
            // 
            // ucErledigt
            // 
            this.ucErledigt.ControlPosition = 45;
            this.ucErledigt.DataClass = "NotizDO";
            this.ucErledigt.DataMember = "ErledigtNot0";
            resources.ApplyResources(this.ucErledigt, "ucErledigt");
            this.ucErledigt.DisplayNameLabel = "Erledigt";
            this.ucErledigt.FillComboWithChild = false;
            this.ucErledigt.GesamteBreite = false;
            this.ucErledigt.IndexDataControl = 1;
            this.ucErledigt.IstDateinameExport = false;
            this.ucErledigt.IstDateinameImport = false;
            this.ucErledigt.Isy_DisplayMember = "WertBedeutung";
            this.ucErledigt.Isy_Nullable = true;
            this.ucErledigt.Isy_TypeName = null;
            this.ucErledigt.Isy_ValueMember = null;
            this.ucErledigt.KeineEinheit = true;
            this.ucErledigt.Multiline = false;
            this.ucErledigt.Name = "ucErledigt";
            this.ucErledigt.RefCombo_EntityInListCondition = null;
            this.ucErledigt.ReferenzAlsCombobox = false;
            this.ucErledigt.ReferenzAlsComboboxNullable = false;
            this.ucErledigt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucErledigt.StringAlsCombobox = false;
            this.ucErledigt.UseCompatibleTextRendering = false;
            // 
            // gbKommentar2
            // 
            resources.ApplyResources(this.gbKommentar2, "gbKommentar2");
            this.gbKommentar2.Controls.Add(this.evdaniaUserControl1);
            this.gbKommentar2.Controls.Add(this.ucBearbeiter2);
            this.gbKommentar2.Controls.Add(this.ucDatum2);
            this.gbKommentar2.Name = "gbKommentar2";
            this.gbKommentar2.TabStop = false;
            // 
            // evdaniaUserControl1
            // 
            this.evdaniaUserControl1.ControlPosition = 130;
            this.evdaniaUserControl1.DataClass = "NotizDO";
            this.evdaniaUserControl1.DataMember = "TextKommentar2";
            resources.ApplyResources(this.evdaniaUserControl1, "evdaniaUserControl1");
            this.evdaniaUserControl1.DisplayNameLabel = "Text";
            this.evdaniaUserControl1.FillComboWithChild = false;
            this.evdaniaUserControl1.GesamteBreite = false;
            this.evdaniaUserControl1.IndexDataControl = 1;
            this.evdaniaUserControl1.IstDateinameExport = false;
            this.evdaniaUserControl1.IstDateinameImport = false;
            this.evdaniaUserControl1.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl1.Isy_Nullable = true;
            this.evdaniaUserControl1.Isy_TypeName = null;
            this.evdaniaUserControl1.Isy_ValueMember = null;
            this.evdaniaUserControl1.KeineEinheit = true;
            this.evdaniaUserControl1.Multiline = true;
            this.evdaniaUserControl1.Name = "evdaniaUserControl1";
            this.evdaniaUserControl1.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl1.ReferenzAlsCombobox = false;
            this.evdaniaUserControl1.ReferenzAlsComboboxNullable = false;
            this.evdaniaUserControl1.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.Both;
            this.evdaniaUserControl1.StringAlsCombobox = false;
            this.evdaniaUserControl1.UseCompatibleTextRendering = false;
            // 
            // ucBearbeiter2
            // 
            this.ucBearbeiter2.ControlPosition = 150;
            this.ucBearbeiter2.DataClass = "NotizDO";
            this.ucBearbeiter2.DataMember = "BearbeiterKommentar2";
            resources.ApplyResources(this.ucBearbeiter2, "ucBearbeiter2");
            this.ucBearbeiter2.DisplayNameLabel = "Bearbeiter/-in";
            this.ucBearbeiter2.FillComboWithChild = false;
            this.ucBearbeiter2.GesamteBreite = false;
            this.ucBearbeiter2.IndexDataControl = 1;
            this.ucBearbeiter2.IstDateinameExport = false;
            this.ucBearbeiter2.IstDateinameImport = false;
            this.ucBearbeiter2.Isy_DisplayMember = "WertBedeutung";
            this.ucBearbeiter2.Isy_Nullable = true;
            this.ucBearbeiter2.Isy_TypeName = null;
            this.ucBearbeiter2.Isy_ValueMember = null;
            this.ucBearbeiter2.KeineEinheit = true;
            this.ucBearbeiter2.Multiline = false;
            this.ucBearbeiter2.Name = "ucBearbeiter2";
            this.ucBearbeiter2.RefCombo_EntityInListCondition = null;
            this.ucBearbeiter2.ReferenzAlsCombobox = false;
            this.ucBearbeiter2.ReferenzAlsComboboxNullable = false;
            this.ucBearbeiter2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBearbeiter2.StringAlsCombobox = false;
            this.ucBearbeiter2.UseCompatibleTextRendering = false;
            // 
            // ucDatum2
            // 
            this.ucDatum2.ControlPosition = 130;
            this.ucDatum2.CustomFormat = "dd.MM.yyyy";
            this.ucDatum2.DataClass = "NotizDO";
            this.ucDatum2.DataMember = "DatumKommentar2";
            resources.ApplyResources(this.ucDatum2, "ucDatum2");
            this.ucDatum2.DisplayNameLabel = "Datum";
            this.ucDatum2.FillComboWithChild = false;
            this.ucDatum2.GesamteBreite = false;
            this.ucDatum2.IndexDataControl = 1;
            this.ucDatum2.IstDateinameExport = false;
            this.ucDatum2.IstDateinameImport = false;
            this.ucDatum2.Isy_DisplayMember = "WertBedeutung";
            this.ucDatum2.Isy_Nullable = true;
            this.ucDatum2.Isy_TypeName = null;
            this.ucDatum2.Isy_ValueMember = null;
            this.ucDatum2.KeineEinheit = true;
            this.ucDatum2.Multiline = false;
            this.ucDatum2.Name = "ucDatum2";
            this.ucDatum2.RefCombo_EntityInListCondition = null;
            this.ucDatum2.ReferenzAlsCombobox = false;
            this.ucDatum2.ReferenzAlsComboboxNullable = false;
            this.ucDatum2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucDatum2.StringAlsCombobox = false;
            this.ucDatum2.UseCompatibleTextRendering = false;
            // 
            // ucElementtyp
            // 
            this.ucElementtyp.ControlPosition = 130;
            this.ucElementtyp.DataClass = "NotizDO";
            this.ucElementtyp.DataMember = "ElementtypDisplay";
            resources.ApplyResources(this.ucElementtyp, "ucElementtyp");
            this.ucElementtyp.DisplayNameLabel = "Elementtyp";
            this.ucElementtyp.FillComboWithChild = false;
            this.ucElementtyp.GesamteBreite = false;
            this.ucElementtyp.IndexDataControl = 1;
            this.ucElementtyp.IstDateinameExport = false;
            this.ucElementtyp.IstDateinameImport = false;
            this.ucElementtyp.Isy_DisplayMember = "WertBedeutung";
            this.ucElementtyp.Isy_Nullable = true;
            this.ucElementtyp.Isy_TypeName = null;
            this.ucElementtyp.Isy_ValueMember = null;
            this.ucElementtyp.KeineEinheit = true;
            this.ucElementtyp.Multiline = false;
            this.ucElementtyp.Name = "ucElementtyp";
            this.ucElementtyp.RefCombo_EntityInListCondition = null;
            this.ucElementtyp.ReferenzAlsCombobox = false;
            this.ucElementtyp.ReferenzAlsComboboxNullable = false;
            this.ucElementtyp.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucElementtyp.StringAlsCombobox = false;
            this.ucElementtyp.UseCompatibleTextRendering = false;
            // 
            // btnSetzen
            // 
            resources.ApplyResources(this.btnSetzen, "btnSetzen");
            this.btnSetzen.Name = "btnSetzen";
            this.btnSetzen.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.btnSetzen, resources.GetString("btnSetzen.ToolTip"));
            this.btnSetzen.UseVisualStyleBackColor = true;
            this.btnSetzen.Click += new System.EventHandler(this.btnSetzen_Click_1);
            // 
            // btnObjektdialog
            // 
            this.btnObjektdialog.Image = global::Evdania.HE_Editor.Core.Properties.Resources.InformationButton;
            resources.ApplyResources(this.btnObjektdialog, "btnObjektdialog");
            this.btnObjektdialog.Name = "btnObjektdialog";
            this.btnObjektdialog.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.btnObjektdialog, resources.GetString("btnObjektdialog.ToolTip"));
            this.btnObjektdialog.UseVisualStyleBackColor = true;
            this.btnObjektdialog.Click += new System.EventHandler(this.btnObjektdialog_Click);
            // 
            // lblTyp
            // 
            resources.ApplyResources(this.lblTyp, "lblTyp");
            this.lblTyp.Name = "lblTyp";
            // 
            // gBTyp
            // 
            this.gBTyp.Controls.Add(this.rBMassnahme);
            this.gBTyp.Controls.Add(this.rBRecherche);
            this.gBTyp.Controls.Add(this.rBInfo);
            this.gBTyp.Controls.Add(this.rBFrage);
            resources.ApplyResources(this.gBTyp, "gBTyp");
            this.gBTyp.Name = "gBTyp";
            this.gBTyp.TabStop = false;
            // 
            // rBMassnahme
            // 
            resources.ApplyResources(this.rBMassnahme, "rBMassnahme");
            this.rBMassnahme.Name = "rBMassnahme";
            this.rBMassnahme.TabStop = true;
            this.rBMassnahme.UseVisualStyleBackColor = true;
            this.rBMassnahme.CheckedChanged += new System.EventHandler(this.rBTyp_CheckedChanged);
            // 
            // rBRecherche
            // 
            resources.ApplyResources(this.rBRecherche, "rBRecherche");
            this.rBRecherche.Name = "rBRecherche";
            this.rBRecherche.TabStop = true;
            this.rBRecherche.UseVisualStyleBackColor = true;
            this.rBRecherche.CheckedChanged += new System.EventHandler(this.rBTyp_CheckedChanged);
            // 
            // rBInfo
            // 
            resources.ApplyResources(this.rBInfo, "rBInfo");
            this.rBInfo.Name = "rBInfo";
            this.rBInfo.TabStop = true;
            this.rBInfo.UseVisualStyleBackColor = true;
            this.rBInfo.CheckedChanged += new System.EventHandler(this.rBTyp_CheckedChanged);
            // 
            // rBFrage
            // 
            resources.ApplyResources(this.rBFrage, "rBFrage");
            this.rBFrage.Name = "rBFrage";
            this.rBFrage.TabStop = true;
            this.rBFrage.UseVisualStyleBackColor = true;
            this.rBFrage.CheckedChanged += new System.EventHandler(this.rBTyp_CheckedChanged);
            // 
            // FrmNotiz
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblTyp);
            this.Controls.Add(this.btnObjektdialog);
            this.Controls.Add(this.ucErledigt);
            this.Controls.Add(this.btnSetzen);
            this.Controls.Add(this.ucElementtyp);
            this.Controls.Add(this.gbKommentar2);
            this.Controls.Add(this.gbKommentar1);
            this.Controls.Add(this.ucElement);
            this.Controls.Add(this.ucxyKoordinate1);
            this.Controls.Add(this.ucName);
            this.Controls.Add(this.gBTyp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmNotiz";
            this.Load += new System.EventHandler(this.FrmNotiz_Load);
            this.Controls.SetChildIndex(this.gBTyp, 0);
            this.Controls.SetChildIndex(this.ucName, 0);
            this.Controls.SetChildIndex(this.ucxyKoordinate1, 0);
            this.Controls.SetChildIndex(this.ucElement, 0);
            this.Controls.SetChildIndex(this.gbKommentar1, 0);
            this.Controls.SetChildIndex(this.gbKommentar2, 0);
            this.Controls.SetChildIndex(this.ucElementtyp, 0);
            this.Controls.SetChildIndex(this.btnSetzen, 0);
            this.Controls.SetChildIndex(this.ucErledigt, 0);
            this.Controls.SetChildIndex(this.btnObjektdialog, 0);
            this.Controls.SetChildIndex(this.lblTyp, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.gbKommentar1.ResumeLayout(false);
            this.gbKommentar2.ResumeLayout(false);
            this.gBTyp.ResumeLayout(false);
            this.gBTyp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Evdania.Gui.Forms.EvdaniaUserControl ucName;
        private UCXYKoordinate ucxyKoordinate1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucElement;
        private System.Windows.Forms.GroupBox gbKommentar1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucErledigt;
        private Evdania.Gui.Forms.EvdaniaUserControl ucBearbeiter1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucDatum1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucKommentar1;
        private System.Windows.Forms.GroupBox gbKommentar2;
        private Evdania.Gui.Forms.EvdaniaUserControl evdaniaUserControl1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucBearbeiter2;
        private Evdania.Gui.Forms.EvdaniaUserControl ucDatum2;
        private Evdania.Gui.Forms.EvdaniaUserControl ucElementtyp;
        private System.Windows.Forms.Button btnSetzen;
        private System.Windows.Forms.Button btnObjektdialog;
        private System.Windows.Forms.Label lblTyp;
        private System.Windows.Forms.GroupBox gBTyp;
        private System.Windows.Forms.RadioButton rBFrage;
        private System.Windows.Forms.RadioButton rBMassnahme;
        private System.Windows.Forms.RadioButton rBRecherche;
        private System.Windows.Forms.RadioButton rBInfo;
    }
}
