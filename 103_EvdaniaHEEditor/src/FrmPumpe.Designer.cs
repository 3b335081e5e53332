namespace Evdania.HE_Editor
{
    partial class FrmPumpe : Evdania.HE_Editor.ObjectPumpeDO
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPumpe));
            this.ucNameKommentar1 = new Evdania.HE_Editor.UCNameKommentar();
            this.tabPagePumpe = new System.Windows.Forms.TabPage();
            this.ucZugeordneteGruppen1 = new Evdania.HE_Editor.UcZugeordneteGruppen();
            this.label1 = new System.Windows.Forms.Label();
            this.ucPlanungsstatus = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSchachtObenUnten1 = new Evdania.HE_Editor.UCSchachtObenUnten();
            this.btnTakeKnoten = new System.Windows.Forms.Button();
            this.ucAnfangsstatus = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAusschalthoehe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucEinschalthoehe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSohlhoheSteuerschacht = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucDeckelhoeheSteuerschacht = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSteuerschacht = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucTyp = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tab = new System.Windows.Forms.TabControl();
            this.tabPageStufen = new System.Windows.Forms.TabPage();
            this.c1Sizer1 = new C1.Win.C1Sizer.C1Sizer();
            this.lblSohlhoehe2 = new System.Windows.Forms.Label();
            this.lblDeckelhoehe2 = new System.Windows.Forms.Label();
            this.lblSohlhoehe1 = new System.Windows.Forms.Label();
            this.lblSohlhoehe = new System.Windows.Forms.Label();
            this.lblDeckelhoehe1 = new System.Windows.Forms.Label();
            this.lblDeckelhoehe = new System.Windows.Forms.Label();
            this.pumpeStufenGrid1 = new Evdania.HE_Editor.PumpeStufenGrid(this.components);
            this.c1Chart1 = new C1.Win.C1Chart.C1Chart();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.tabPagePumpe.SuspendLayout();
            this.tab.SuspendLayout();
            this.tabPageStufen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).BeginInit();
            this.c1Sizer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pumpeStufenGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).BeginInit();
            this.SuspendLayout();
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // tabPagePumpe
            // 
            this.tabPagePumpe.Controls.Add(this.ucZugeordneteGruppen1);
            this.tabPagePumpe.Controls.Add(this.label1);
            this.tabPagePumpe.Controls.Add(this.ucPlanungsstatus);
            this.tabPagePumpe.Controls.Add(this.ucSchachtObenUnten1);
            this.tabPagePumpe.Controls.Add(this.btnTakeKnoten);
            this.tabPagePumpe.Controls.Add(this.ucAnfangsstatus);
            this.tabPagePumpe.Controls.Add(this.ucAusschalthoehe);
            this.tabPagePumpe.Controls.Add(this.ucEinschalthoehe);
            this.tabPagePumpe.Controls.Add(this.ucSohlhoheSteuerschacht);
            this.tabPagePumpe.Controls.Add(this.ucDeckelhoeheSteuerschacht);
            this.tabPagePumpe.Controls.Add(this.ucSteuerschacht);
            this.tabPagePumpe.Controls.Add(this.ucTyp);
            resources.ApplyResources(this.tabPagePumpe, "tabPagePumpe");
            this.tabPagePumpe.Name = "tabPagePumpe";
            this.tabPagePumpe.UseVisualStyleBackColor = true;
            // 
            // ucZugeordneteGruppen1
            // 
            resources.ApplyResources(this.ucZugeordneteGruppen1, "ucZugeordneteGruppen1");
            this.ucZugeordneteGruppen1.Name = "ucZugeordneteGruppen1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ucPlanungsstatus
            // 
            this.ucPlanungsstatus.DataClass = "PumpeDO";
            this.ucPlanungsstatus.DataMember = "Planungsstatus";
            this.ucPlanungsstatus.DisplayName = null;
            this.ucPlanungsstatus.FillComboWithChild = false;
            this.ucPlanungsstatus.GesamteBreite = false;
            this.ucPlanungsstatus.IndexDataControl = 3;
            this.ucPlanungsstatus.IstDateinameExport = false;
            this.ucPlanungsstatus.IstDateinameImport = false;
            this.ucPlanungsstatus.KeineEinheit = false;
            resources.ApplyResources(this.ucPlanungsstatus, "ucPlanungsstatus");
            this.ucPlanungsstatus.Multiline = false;
            this.ucPlanungsstatus.Name = "ucPlanungsstatus";
            this.ucPlanungsstatus.RefCombo_EntityInListCondition = null;
            this.ucPlanungsstatus.ReferenzAlsCombobox = false;
            this.ucPlanungsstatus.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucSchachtObenUnten1
            // 
            resources.ApplyResources(this.ucSchachtObenUnten1, "ucSchachtObenUnten1");
            this.ucSchachtObenUnten1.Name = "ucSchachtObenUnten1";
            // 
            // btnTakeKnoten
            // 
            resources.ApplyResources(this.btnTakeKnoten, "btnTakeKnoten");
            this.btnTakeKnoten.Name = "btnTakeKnoten";
            this.btnTakeKnoten.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.btnTakeKnoten, resources.GetString("btnTakeKnoten.ToolTip"));
            this.btnTakeKnoten.UseVisualStyleBackColor = true;
            this.btnTakeKnoten.Click += new System.EventHandler(this.btnTakeKnoten_Click);
            // 
            // ucAnfangsstatus
            // 
            this.ucAnfangsstatus.DataMember = "Anfangsstatus";
            this.ucAnfangsstatus.DisplayName = null;
            this.ucAnfangsstatus.FillComboWithChild = false;
            this.ucAnfangsstatus.GesamteBreite = false;
            this.ucAnfangsstatus.IndexDataControl = 3;
            this.ucAnfangsstatus.IstDateinameExport = false;
            this.ucAnfangsstatus.IstDateinameImport = false;
            this.ucAnfangsstatus.KeineEinheit = false;
            resources.ApplyResources(this.ucAnfangsstatus, "ucAnfangsstatus");
            this.ucAnfangsstatus.Multiline = false;
            this.ucAnfangsstatus.Name = "ucAnfangsstatus";
            this.ucAnfangsstatus.RefCombo_EntityInListCondition = null;
            this.ucAnfangsstatus.ReferenzAlsCombobox = false;
            this.ucAnfangsstatus.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucAusschalthoehe
            // 
            this.ucAusschalthoehe.DataMember = "Ausschalthoehe";
            this.ucAusschalthoehe.DisplayName = null;
            this.ucAusschalthoehe.FillComboWithChild = false;
            this.ucAusschalthoehe.GesamteBreite = false;
            this.ucAusschalthoehe.IndexDataControl = 3;
            this.ucAusschalthoehe.IstDateinameExport = false;
            this.ucAusschalthoehe.IstDateinameImport = false;
            this.ucAusschalthoehe.KeineEinheit = false;
            resources.ApplyResources(this.ucAusschalthoehe, "ucAusschalthoehe");
            this.ucAusschalthoehe.Multiline = false;
            this.ucAusschalthoehe.Name = "ucAusschalthoehe";
            this.ucAusschalthoehe.RefCombo_EntityInListCondition = null;
            this.ucAusschalthoehe.ReferenzAlsCombobox = false;
            this.ucAusschalthoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucEinschalthoehe
            // 
            this.ucEinschalthoehe.DataMember = "Einschalthoehe";
            this.ucEinschalthoehe.DisplayName = null;
            this.ucEinschalthoehe.FillComboWithChild = false;
            this.ucEinschalthoehe.GesamteBreite = false;
            this.ucEinschalthoehe.IndexDataControl = 3;
            this.ucEinschalthoehe.IstDateinameExport = false;
            this.ucEinschalthoehe.IstDateinameImport = false;
            this.ucEinschalthoehe.KeineEinheit = false;
            resources.ApplyResources(this.ucEinschalthoehe, "ucEinschalthoehe");
            this.ucEinschalthoehe.Multiline = false;
            this.ucEinschalthoehe.Name = "ucEinschalthoehe";
            this.ucEinschalthoehe.RefCombo_EntityInListCondition = null;
            this.ucEinschalthoehe.ReferenzAlsCombobox = false;
            this.ucEinschalthoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucSohlhoheSteuerschacht
            // 
            this.ucSohlhoheSteuerschacht.DataClass = "PumpeDO";
            this.ucSohlhoheSteuerschacht.DataMember = "Steuerschacht.Sohlhoehe";
            this.ucSohlhoheSteuerschacht.DisplayName = "Sohlhöhe";
            this.ucSohlhoheSteuerschacht.FillComboWithChild = false;
            this.ucSohlhoheSteuerschacht.GesamteBreite = false;
            this.ucSohlhoheSteuerschacht.IndexDataControl = 3;
            this.ucSohlhoheSteuerschacht.IstDateinameExport = false;
            this.ucSohlhoheSteuerschacht.IstDateinameImport = false;
            this.ucSohlhoheSteuerschacht.KeineEinheit = false;
            resources.ApplyResources(this.ucSohlhoheSteuerschacht, "ucSohlhoheSteuerschacht");
            this.ucSohlhoheSteuerschacht.Multiline = false;
            this.ucSohlhoheSteuerschacht.Name = "ucSohlhoheSteuerschacht";
            this.ucSohlhoheSteuerschacht.RefCombo_EntityInListCondition = null;
            this.ucSohlhoheSteuerschacht.ReferenzAlsCombobox = false;
            this.ucSohlhoheSteuerschacht.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucDeckelhoeheSteuerschacht
            // 
            this.ucDeckelhoeheSteuerschacht.DataClass = "PumpeDO";
            this.ucDeckelhoeheSteuerschacht.DataMember = "Steuerschacht.ObereHoehe";
            this.ucDeckelhoeheSteuerschacht.DisplayName = "Deckelhöhe";
            this.ucDeckelhoeheSteuerschacht.FillComboWithChild = false;
            this.ucDeckelhoeheSteuerschacht.GesamteBreite = false;
            this.ucDeckelhoeheSteuerschacht.IndexDataControl = 3;
            this.ucDeckelhoeheSteuerschacht.IstDateinameExport = false;
            this.ucDeckelhoeheSteuerschacht.IstDateinameImport = false;
            this.ucDeckelhoeheSteuerschacht.KeineEinheit = false;
            resources.ApplyResources(this.ucDeckelhoeheSteuerschacht, "ucDeckelhoeheSteuerschacht");
            this.ucDeckelhoeheSteuerschacht.Multiline = false;
            this.ucDeckelhoeheSteuerschacht.Name = "ucDeckelhoeheSteuerschacht";
            this.ucDeckelhoeheSteuerschacht.RefCombo_EntityInListCondition = null;
            this.ucDeckelhoeheSteuerschacht.ReferenzAlsCombobox = false;
            this.ucDeckelhoeheSteuerschacht.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucSteuerschacht
            // 
            this.ucSteuerschacht.DataMember = "Steuerschacht";
            this.ucSteuerschacht.DisplayName = null;
            this.ucSteuerschacht.FillComboWithChild = false;
            this.ucSteuerschacht.GesamteBreite = false;
            this.ucSteuerschacht.IndexDataControl = 3;
            this.ucSteuerschacht.IstDateinameExport = false;
            this.ucSteuerschacht.IstDateinameImport = false;
            this.ucSteuerschacht.KeineEinheit = false;
            resources.ApplyResources(this.ucSteuerschacht, "ucSteuerschacht");
            this.ucSteuerschacht.Multiline = false;
            this.ucSteuerschacht.Name = "ucSteuerschacht";
            this.ucSteuerschacht.RefCombo_EntityInListCondition = null;
            this.ucSteuerschacht.ReferenzAlsCombobox = false;
            this.ucSteuerschacht.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucTyp
            // 
            this.ucTyp.DataMember = "Typ";
            this.ucTyp.DisplayName = null;
            this.ucTyp.FillComboWithChild = false;
            this.ucTyp.GesamteBreite = false;
            this.ucTyp.IndexDataControl = 1;
            this.ucTyp.IstDateinameExport = false;
            this.ucTyp.IstDateinameImport = false;
            this.ucTyp.KeineEinheit = false;
            resources.ApplyResources(this.ucTyp, "ucTyp");
            this.ucTyp.Multiline = false;
            this.ucTyp.Name = "ucTyp";
            this.ucTyp.RefCombo_EntityInListCondition = null;
            this.ucTyp.ReferenzAlsCombobox = false;
            this.ucTyp.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // tab
            // 
            this.tab.Controls.Add(this.tabPagePumpe);
            this.tab.Controls.Add(this.tabPageStufen);
            resources.ApplyResources(this.tab, "tab");
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            // 
            // tabPageStufen
            // 
            this.tabPageStufen.Controls.Add(this.c1Sizer1);
            resources.ApplyResources(this.tabPageStufen, "tabPageStufen");
            this.tabPageStufen.Name = "tabPageStufen";
            this.tabPageStufen.UseVisualStyleBackColor = true;
            // 
            // c1Sizer1
            // 
            this.c1Sizer1.Controls.Add(this.lblSohlhoehe2);
            this.c1Sizer1.Controls.Add(this.lblDeckelhoehe2);
            this.c1Sizer1.Controls.Add(this.lblSohlhoehe1);
            this.c1Sizer1.Controls.Add(this.lblSohlhoehe);
            this.c1Sizer1.Controls.Add(this.lblDeckelhoehe1);
            this.c1Sizer1.Controls.Add(this.lblDeckelhoehe);
            this.c1Sizer1.Controls.Add(this.pumpeStufenGrid1);
            this.c1Sizer1.Controls.Add(this.c1Chart1);
            resources.ApplyResources(this.c1Sizer1, "c1Sizer1");
            this.c1Sizer1.GridDefinition = "88.2352941176471:False:False;\t95.6989247311828:False:False;";
            this.c1Sizer1.Name = "c1Sizer1";
            // 
            // lblSohlhoehe2
            // 
            resources.ApplyResources(this.lblSohlhoehe2, "lblSohlhoehe2");
            this.lblSohlhoehe2.Name = "lblSohlhoehe2";
            // 
            // lblDeckelhoehe2
            // 
            resources.ApplyResources(this.lblDeckelhoehe2, "lblDeckelhoehe2");
            this.lblDeckelhoehe2.Name = "lblDeckelhoehe2";
            // 
            // lblSohlhoehe1
            // 
            resources.ApplyResources(this.lblSohlhoehe1, "lblSohlhoehe1");
            this.lblSohlhoehe1.Name = "lblSohlhoehe1";
            // 
            // lblSohlhoehe
            // 
            resources.ApplyResources(this.lblSohlhoehe, "lblSohlhoehe");
            this.lblSohlhoehe.Name = "lblSohlhoehe";
            // 
            // lblDeckelhoehe1
            // 
            resources.ApplyResources(this.lblDeckelhoehe1, "lblDeckelhoehe1");
            this.lblDeckelhoehe1.Name = "lblDeckelhoehe1";
            // 
            // lblDeckelhoehe
            // 
            resources.ApplyResources(this.lblDeckelhoehe, "lblDeckelhoehe");
            this.lblDeckelhoehe.Name = "lblDeckelhoehe";
            // 
            // pumpeStufenGrid1
            // 
            resources.ApplyResources(this.pumpeStufenGrid1, "pumpeStufenGrid1");
            this.pumpeStufenGrid1.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Anchored;
            this.pumpeStufenGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("pumpeStufenGrid1.Images"))));
            this.pumpeStufenGrid1.EvdaniaCaptions = new string[] {
        null};
            this.pumpeStufenGrid1.EvdaniaDataMember = "Tabelle";
            this.pumpeStufenGrid1.Name = "pumpeStufenGrid1";
            this.pumpeStufenGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.pumpeStufenGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.pumpeStufenGrid1.PreviewInfo.ZoomFactor = 75D;
            this.pumpeStufenGrid1.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("pumpeStufenGrid1.PrintInfo.PageSettings")));
            this.pumpeStufenGrid1.PropBag = resources.GetString("pumpeStufenGrid1.PropBag");
            // 
            // c1Chart1
            // 
            this.c1Chart1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.c1Chart1, "c1Chart1");
            this.c1Chart1.Name = "c1Chart1";
            this.c1Chart1.PropBag = resources.GetString("c1Chart1.PropBag");
            // 
            // FrmPumpe
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucNameKommentar1);
            this.Controls.Add(this.tab);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmPumpe";
            this.Controls.SetChildIndex(this.tab, 0);
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.tabPagePumpe.ResumeLayout(false);
            this.tabPagePumpe.PerformLayout();
            this.tab.ResumeLayout(false);
            this.tabPageStufen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).EndInit();
            this.c1Sizer1.ResumeLayout(false);
            this.c1Sizer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pumpeStufenGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private UCNameKommentar ucNameKommentar1;
        private System.Windows.Forms.TabPage tabPagePumpe;
        private System.Windows.Forms.TabControl tab;
        private Gui.Forms.EvdaniaUserControl ucTyp;
        private Gui.Forms.EvdaniaUserControl ucAnfangsstatus;
        private Gui.Forms.EvdaniaUserControl ucAusschalthoehe;
        private Gui.Forms.EvdaniaUserControl ucEinschalthoehe;
        private Gui.Forms.EvdaniaUserControl ucSohlhoheSteuerschacht;
        private Gui.Forms.EvdaniaUserControl ucDeckelhoeheSteuerschacht;
        private Gui.Forms.EvdaniaUserControl ucSteuerschacht;
        private System.Windows.Forms.TabPage tabPageStufen;
        private C1.Win.C1Sizer.C1Sizer c1Sizer1;
        private C1.Win.C1Chart.C1Chart c1Chart1;
        private PumpeStufenGrid pumpeStufenGrid1;
        private System.Windows.Forms.Button btnTakeKnoten;
        private UCSchachtObenUnten ucSchachtObenUnten1;
        private Gui.Forms.EvdaniaUserControl ucPlanungsstatus;
        private System.Windows.Forms.Label lblDeckelhoehe;
        private System.Windows.Forms.Label lblSohlhoehe1;
        private System.Windows.Forms.Label lblSohlhoehe;
        private System.Windows.Forms.Label lblDeckelhoehe1;
        private System.Windows.Forms.Label lblSohlhoehe2;
        private System.Windows.Forms.Label lblDeckelhoehe2;
        private System.Windows.Forms.Label label1;
        private UcZugeordneteGruppen ucZugeordneteGruppen1;
    }
}
