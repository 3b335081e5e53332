namespace Evdania.HE_Editor.Core
{
    partial class UCSchachtObenUnten
    {
        private System.ComponentModel.IContainer components;
        private Evdania.Gui.Forms.EvdaniaUserControl ucSohlhoeheUnten;
        private Evdania.Gui.Forms.EvdaniaUserControl ucDeckelhoeheUnten;
        private Evdania.Gui.Forms.EvdaniaUserControl ucSchachtUnten;
        private Evdania.Gui.Forms.EvdaniaUserControl ucSohlhoeheOben;
        private Evdania.Gui.Forms.EvdaniaUserControl ucDeckelhoeheOben;
        private Evdania.Gui.Forms.EvdaniaUserControl ucSchachtOben;
        private System.Windows.Forms.Button btnTakeKnotenO;
        private System.Windows.Forms.Button btnTakeKnotenU;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnSchaechteTauschen;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSchachtObenUnten));
            this.btnTakeKnotenO = new System.Windows.Forms.Button();
            this.btnTakeKnotenU = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnSchaechteTauschen = new System.Windows.Forms.Button();
            this.ucSohlhoeheUnten = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucDeckelhoeheUnten = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSchachtUnten = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSohlhoeheOben = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucDeckelhoeheOben = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSchachtOben = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.SuspendLayout();
            // 
            // btnTakeKnotenO
            // 
            resources.ApplyResources(this.btnTakeKnotenO, "btnTakeKnotenO");
            this.btnTakeKnotenO.Name = "btnTakeKnotenO";
            this.btnTakeKnotenO.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.btnTakeKnotenO, resources.GetString("btnTakeKnotenO.ToolTip"));
            this.btnTakeKnotenO.UseVisualStyleBackColor = true;
            this.btnTakeKnotenO.Click += new System.EventHandler(this.btnTakeKnotenO_Click);
            // 
            // btnTakeKnotenU
            // 
            resources.ApplyResources(this.btnTakeKnotenU, "btnTakeKnotenU");
            this.btnTakeKnotenU.Name = "btnTakeKnotenU";
            this.btnTakeKnotenU.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.btnTakeKnotenU, resources.GetString("btnTakeKnotenU.ToolTip"));
            this.btnTakeKnotenU.UseVisualStyleBackColor = true;
            this.btnTakeKnotenU.Click += new System.EventHandler(this.btnTakeKnotenU_Click);
            // 
            // btnSchaechteTauschen
            // 
            this.btnSchaechteTauschen.BackColor = System.Drawing.SystemColors.Control;
            this.btnSchaechteTauschen.Image = Evdania.HE_Editor.Core.Properties.Resources.schaechtetauschen1;
            resources.ApplyResources(this.btnSchaechteTauschen, "btnSchaechteTauschen");
            this.btnSchaechteTauschen.Name = "btnSchaechteTauschen";
            this.btnSchaechteTauschen.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.btnSchaechteTauschen, resources.GetString("btnSchaechteTauschen.ToolTip"));
            this.btnSchaechteTauschen.UseVisualStyleBackColor = false;
            this.btnSchaechteTauschen.Click += new System.EventHandler(this.btnSchaechteTauschen_Click);
            // 
            // ucSohlhoeheUnten
            // 
            this.ucSohlhoeheUnten.ControlPosition = 58;
            this.ucSohlhoeheUnten.DataClass = "RohrDO";
            this.ucSohlhoeheUnten.DataMember = "SchachtUnten.Sohlhoehe0";
            resources.ApplyResources(this.ucSohlhoeheUnten, "ucSohlhoeheUnten");
            this.ucSohlhoeheUnten.DisplayNameLabel = "";
            this.ucSohlhoeheUnten.FillComboWithChild = false;
            this.ucSohlhoeheUnten.GesamteBreite = false;
            this.ucSohlhoeheUnten.IndexDataControl = 1;
            this.ucSohlhoeheUnten.IstDateinameExport = false;
            this.ucSohlhoeheUnten.IstDateinameImport = false;
            this.ucSohlhoeheUnten.Isy_DisplayMember = "WertBedeutung";
            this.ucSohlhoeheUnten.Isy_Nullable = true;
            this.ucSohlhoeheUnten.Isy_TypeName = null;
            this.ucSohlhoeheUnten.Isy_ValueMember = null;
            this.ucSohlhoeheUnten.KeineEinheit = false;
            this.ucSohlhoeheUnten.Multiline = false;
            this.ucSohlhoeheUnten.Name = "ucSohlhoeheUnten";
            this.ucSohlhoeheUnten.RefCombo_EntityInListCondition = null;
            this.ucSohlhoeheUnten.ReferenzAlsCombobox = false;
            this.ucSohlhoeheUnten.ReferenzAlsComboboxNullable = false;
            this.ucSohlhoeheUnten.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSohlhoeheUnten.StringAlsCombobox = false;
            this.ucSohlhoeheUnten.TabStop = false;
            this.ucSohlhoeheUnten.UseCompatibleTextRendering = false;
            // 
            // ucDeckelhoeheUnten
            // 
            this.ucDeckelhoeheUnten.ControlPosition = 72;
            this.ucDeckelhoeheUnten.DataClass = "RohrDO";
            this.ucDeckelhoeheUnten.DataMember = "SchachtUnten.ObereHoehe0";
            resources.ApplyResources(this.ucDeckelhoeheUnten, "ucDeckelhoeheUnten");
            this.ucDeckelhoeheUnten.DisplayNameLabel = "";
            this.ucDeckelhoeheUnten.FillComboWithChild = false;
            this.ucDeckelhoeheUnten.GesamteBreite = false;
            this.ucDeckelhoeheUnten.IndexDataControl = 1;
            this.ucDeckelhoeheUnten.IstDateinameExport = false;
            this.ucDeckelhoeheUnten.IstDateinameImport = false;
            this.ucDeckelhoeheUnten.Isy_DisplayMember = "WertBedeutung";
            this.ucDeckelhoeheUnten.Isy_Nullable = true;
            this.ucDeckelhoeheUnten.Isy_TypeName = null;
            this.ucDeckelhoeheUnten.Isy_ValueMember = null;
            this.ucDeckelhoeheUnten.KeineEinheit = false;
            this.ucDeckelhoeheUnten.Multiline = false;
            this.ucDeckelhoeheUnten.Name = "ucDeckelhoeheUnten";
            this.ucDeckelhoeheUnten.RefCombo_EntityInListCondition = null;
            this.ucDeckelhoeheUnten.ReferenzAlsCombobox = false;
            this.ucDeckelhoeheUnten.ReferenzAlsComboboxNullable = false;
            this.ucDeckelhoeheUnten.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucDeckelhoeheUnten.StringAlsCombobox = false;
            this.ucDeckelhoeheUnten.TabStop = false;
            this.ucDeckelhoeheUnten.UseCompatibleTextRendering = false;
            // 
            // ucSchachtUnten
            // 
            this.ucSchachtUnten.DataClass = "RohrDO";
            this.ucSchachtUnten.DataMember = "SchachtUnten";
            resources.ApplyResources(this.ucSchachtUnten, "ucSchachtUnten");
            this.ucSchachtUnten.DisplayNameLabel = "Schacht unten";
            this.ucSchachtUnten.FillComboWithChild = false;
            this.ucSchachtUnten.GesamteBreite = false;
            this.ucSchachtUnten.IndexDataControl = 3;
            this.ucSchachtUnten.IstDateinameExport = false;
            this.ucSchachtUnten.IstDateinameImport = false;
            this.ucSchachtUnten.Isy_DisplayMember = "WertBedeutung";
            this.ucSchachtUnten.Isy_Nullable = true;
            this.ucSchachtUnten.Isy_TypeName = null;
            this.ucSchachtUnten.Isy_ValueMember = null;
            this.ucSchachtUnten.KeineEinheit = false;
            this.ucSchachtUnten.Multiline = false;
            this.ucSchachtUnten.Name = "ucSchachtUnten";
            this.ucSchachtUnten.RefCombo_EntityInListCondition = null;
            this.ucSchachtUnten.ReferenzAlsCombobox = false;
            this.ucSchachtUnten.ReferenzAlsComboboxNullable = false;
            this.ucSchachtUnten.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSchachtUnten.StringAlsCombobox = false;
            this.ucSchachtUnten.UseCompatibleTextRendering = false;
            // 
            // ucSohlhoeheOben
            // 
            this.ucSohlhoeheOben.ControlPosition = 58;
            this.ucSohlhoeheOben.DataClass = "RohrDO";
            this.ucSohlhoeheOben.DataMember = "SchachtOben.Sohlhoehe0";
            resources.ApplyResources(this.ucSohlhoeheOben, "ucSohlhoeheOben");
            this.ucSohlhoeheOben.DisplayNameLabel = "";
            this.ucSohlhoeheOben.FillComboWithChild = false;
            this.ucSohlhoeheOben.GesamteBreite = false;
            this.ucSohlhoeheOben.IndexDataControl = 1;
            this.ucSohlhoeheOben.IstDateinameExport = false;
            this.ucSohlhoeheOben.IstDateinameImport = false;
            this.ucSohlhoeheOben.Isy_DisplayMember = "WertBedeutung";
            this.ucSohlhoeheOben.Isy_Nullable = true;
            this.ucSohlhoeheOben.Isy_TypeName = null;
            this.ucSohlhoeheOben.Isy_ValueMember = null;
            this.ucSohlhoeheOben.KeineEinheit = false;
            this.ucSohlhoeheOben.Multiline = false;
            this.ucSohlhoeheOben.Name = "ucSohlhoeheOben";
            this.ucSohlhoeheOben.RefCombo_EntityInListCondition = null;
            this.ucSohlhoeheOben.ReferenzAlsCombobox = false;
            this.ucSohlhoeheOben.ReferenzAlsComboboxNullable = false;
            this.ucSohlhoeheOben.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSohlhoeheOben.StringAlsCombobox = false;
            this.ucSohlhoeheOben.TabStop = false;
            this.ucSohlhoeheOben.UseCompatibleTextRendering = false;
            // 
            // ucDeckelhoeheOben
            // 
            this.ucDeckelhoeheOben.ControlPosition = 72;
            this.ucDeckelhoeheOben.DataClass = "RohrDO";
            this.ucDeckelhoeheOben.DataMember = "SchachtOben.ObereHoehe0";
            resources.ApplyResources(this.ucDeckelhoeheOben, "ucDeckelhoeheOben");
            this.ucDeckelhoeheOben.DisplayNameLabel = "";
            this.ucDeckelhoeheOben.FillComboWithChild = false;
            this.ucDeckelhoeheOben.GesamteBreite = false;
            this.ucDeckelhoeheOben.IndexDataControl = 1;
            this.ucDeckelhoeheOben.IstDateinameExport = false;
            this.ucDeckelhoeheOben.IstDateinameImport = false;
            this.ucDeckelhoeheOben.Isy_DisplayMember = "WertBedeutung";
            this.ucDeckelhoeheOben.Isy_Nullable = true;
            this.ucDeckelhoeheOben.Isy_TypeName = null;
            this.ucDeckelhoeheOben.Isy_ValueMember = null;
            this.ucDeckelhoeheOben.KeineEinheit = false;
            this.ucDeckelhoeheOben.Multiline = false;
            this.ucDeckelhoeheOben.Name = "ucDeckelhoeheOben";
            this.ucDeckelhoeheOben.RefCombo_EntityInListCondition = null;
            this.ucDeckelhoeheOben.ReferenzAlsCombobox = false;
            this.ucDeckelhoeheOben.ReferenzAlsComboboxNullable = false;
            this.ucDeckelhoeheOben.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucDeckelhoeheOben.StringAlsCombobox = false;
            this.ucDeckelhoeheOben.TabStop = false;
            this.ucDeckelhoeheOben.UseCompatibleTextRendering = false;
            // 
            // ucSchachtOben
            // 
            this.ucSchachtOben.DataClass = "RohrDO";
            this.ucSchachtOben.DataMember = "SchachtOben";
            resources.ApplyResources(this.ucSchachtOben, "ucSchachtOben");
            this.ucSchachtOben.DisplayNameLabel = "Schacht oben";
            this.ucSchachtOben.FillComboWithChild = false;
            this.ucSchachtOben.GesamteBreite = false;
            this.ucSchachtOben.IndexDataControl = 3;
            this.ucSchachtOben.IstDateinameExport = false;
            this.ucSchachtOben.IstDateinameImport = false;
            this.ucSchachtOben.Isy_DisplayMember = "WertBedeutung";
            this.ucSchachtOben.Isy_Nullable = true;
            this.ucSchachtOben.Isy_TypeName = null;
            this.ucSchachtOben.Isy_ValueMember = null;
            this.ucSchachtOben.KeineEinheit = false;
            this.ucSchachtOben.Multiline = false;
            this.ucSchachtOben.Name = "ucSchachtOben";
            this.ucSchachtOben.RefCombo_EntityInListCondition = null;
            this.ucSchachtOben.ReferenzAlsCombobox = false;
            this.ucSchachtOben.ReferenzAlsComboboxNullable = false;
            this.ucSchachtOben.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSchachtOben.StringAlsCombobox = false;
            this.ucSchachtOben.UseCompatibleTextRendering = false;
            // 
            // UCSchachtObenUnten
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnSchaechteTauschen);
            this.Controls.Add(this.btnTakeKnotenU);
            this.Controls.Add(this.btnTakeKnotenO);
            this.Controls.Add(this.ucSohlhoeheUnten);
            this.Controls.Add(this.ucDeckelhoeheUnten);
            this.Controls.Add(this.ucSchachtUnten);
            this.Controls.Add(this.ucSohlhoeheOben);
            this.Controls.Add(this.ucDeckelhoeheOben);
            this.Controls.Add(this.ucSchachtOben);
            this.Name = "UCSchachtObenUnten";
            this.ResumeLayout(false);
        }
    }
}
