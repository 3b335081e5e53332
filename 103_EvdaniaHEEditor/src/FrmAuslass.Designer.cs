namespace Evdania.HE_Editor
{
    partial class FrmAuslass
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAuslass));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabAuslass = new System.Windows.Forms.TabPage();
            this.c1Sizer1 = new C1.Win.C1Sizer.C1Sizer();
            this.label1 = new System.Windows.Forms.Label();
            this.ucZugeordneteGruppen1 = new UcZugeordneteGruppen();
            this.gridZeitreihe = new AuslassZeitreiheGrid(this.components);
            this.ucRueckschlagklappe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucKonstanterWasserspiegel = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucTyp = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.gridStuetzpunkte = new AuslassStuetzpunkteGrid(this.components);
            this.tabLage = new System.Windows.Forms.TabPage();
            this.ucxyKoordinate1 = new UCXYKoordinate();
            this.ucArt = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucKantenOben = new UCAngeschlosseneKanten();
            this.refGridOben = new Evdania.Gui.Forms.EvdaniaRefGrid(this.components);
            this.evdaniaRefGrid1 = new Evdania.Gui.Forms.EvdaniaRefGrid(this.components);
            this.ucKantenUnten = new UCAngeschlosseneKanten();
            this.refGridUnten1 = new Evdania.Gui.Forms.EvdaniaRefGrid(this.components);
            this.refGridUnten2 = new Evdania.Gui.Forms.EvdaniaRefGrid(this.components);
            this.ucGelaendehoehe0 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.txtSohlhoehe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabBautechnik = new System.Windows.Forms.TabPage();
            this.ucPlanungsstatus = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucNameKommentar1 = new UCNameKommentar();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabAuslass.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).BeginInit();
            this.c1Sizer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridZeitreihe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridStuetzpunkte)).BeginInit();
            this.tabLage.SuspendLayout();
            this.ucKantenOben.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.refGridOben)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGrid1)).BeginInit();
            this.ucKantenUnten.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.refGridUnten1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.refGridUnten2)).BeginInit();
            this.tabBautechnik.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabAuslass);
            this.tabControl1.Controls.Add(this.tabLage);
            this.tabControl1.Controls.Add(this.tabBautechnik);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabAuslass
            // 
            this.tabAuslass.Controls.Add(this.c1Sizer1);
            resources.ApplyResources(this.tabAuslass, "tabAuslass");
            this.tabAuslass.Name = "tabAuslass";
            this.tabAuslass.UseVisualStyleBackColor = true;
            // 
            // c1Sizer1
            // 
            this.c1Sizer1.Controls.Add(this.label1);
            this.c1Sizer1.Controls.Add(this.ucZugeordneteGruppen1);
            this.c1Sizer1.Controls.Add(this.gridZeitreihe);
            this.c1Sizer1.Controls.Add(this.ucRueckschlagklappe);
            this.c1Sizer1.Controls.Add(this.ucKonstanterWasserspiegel);
            this.c1Sizer1.Controls.Add(this.ucTyp);
            this.c1Sizer1.Controls.Add(this.gridStuetzpunkte);
            resources.ApplyResources(this.c1Sizer1, "c1Sizer1");
            this.c1Sizer1.GridDefinition = "96.969696969697:False:False;\t98.6666666666667:False:False;";
            this.c1Sizer1.Name = "c1Sizer1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ucZugeordneteGruppen1
            // 
            resources.ApplyResources(this.ucZugeordneteGruppen1, "ucZugeordneteGruppen1");
            this.ucZugeordneteGruppen1.Name = "ucZugeordneteGruppen1";
            // 
            // gridZeitreihe
            // 
            resources.ApplyResources(this.gridZeitreihe, "gridZeitreihe");
            this.gridZeitreihe.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Anchored;
            this.gridZeitreihe.Images.Add(((System.Drawing.Image)(resources.GetObject("gridZeitreihe.Images"))));
            this.gridZeitreihe.EvdaniaCaptions = new string[] {
        "Nr",
        "Zeitdauer [D.hh:mm:ss]",
        "Wasserstand [mNN]"};
            this.gridZeitreihe.EvdaniaDataMember = "Zeitreihe";
            this.gridZeitreihe.Name = "gridZeitreihe";
            this.gridZeitreihe.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridZeitreihe.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridZeitreihe.PreviewInfo.ZoomFactor = 75D;
            this.gridZeitreihe.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("gridZeitreihe.PrintInfo.PageSettings")));
            this.gridZeitreihe.PropBag = resources.GetString("gridZeitreihe.PropBag");
            // 
            // ucRueckschlagklappe
            // 
            this.ucRueckschlagklappe.DataMember = "Rueckschlagklappe";
            this.ucRueckschlagklappe.DisplayName = null;
            this.ucRueckschlagklappe.FillComboWithChild = false;
            this.ucRueckschlagklappe.GesamteBreite = false;
            this.ucRueckschlagklappe.IndexDataControl = 4;
            this.ucRueckschlagklappe.IstDateinameExport = false;
            this.ucRueckschlagklappe.IstDateinameImport = false;
            this.ucRueckschlagklappe.KeineEinheit = false;
            resources.ApplyResources(this.ucRueckschlagklappe, "ucRueckschlagklappe");
            this.ucRueckschlagklappe.Multiline = false;
            this.ucRueckschlagklappe.Name = "ucRueckschlagklappe";
            this.ucRueckschlagklappe.RefCombo_EntityInListCondition = null;
            this.ucRueckschlagklappe.ReferenzAlsCombobox = false;
            this.ucRueckschlagklappe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucKonstanterWasserspiegel
            // 
            this.ucKonstanterWasserspiegel.DataMember = "KonstanterWasserspiegel";
            this.ucKonstanterWasserspiegel.DisplayName = null;
            this.ucKonstanterWasserspiegel.FillComboWithChild = false;
            this.ucKonstanterWasserspiegel.GesamteBreite = false;
            this.ucKonstanterWasserspiegel.IndexDataControl = 4;
            this.ucKonstanterWasserspiegel.IstDateinameExport = false;
            this.ucKonstanterWasserspiegel.IstDateinameImport = false;
            this.ucKonstanterWasserspiegel.KeineEinheit = false;
            resources.ApplyResources(this.ucKonstanterWasserspiegel, "ucKonstanterWasserspiegel");
            this.ucKonstanterWasserspiegel.Multiline = false;
            this.ucKonstanterWasserspiegel.Name = "ucKonstanterWasserspiegel";
            this.ucKonstanterWasserspiegel.RefCombo_EntityInListCondition = null;
            this.ucKonstanterWasserspiegel.ReferenzAlsCombobox = false;
            this.ucKonstanterWasserspiegel.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucTyp
            // 
            this.ucTyp.DataMember = "Typ";
            this.ucTyp.DisplayName = null;
            this.ucTyp.FillComboWithChild = false;
            this.ucTyp.GesamteBreite = false;
            this.ucTyp.IndexDataControl = 4;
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
            // gridStuetzpunkte
            // 
            resources.ApplyResources(this.gridStuetzpunkte, "gridStuetzpunkte");
            this.gridStuetzpunkte.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Anchored;
            this.gridStuetzpunkte.Images.Add(((System.Drawing.Image)(resources.GetObject("gridStuetzpunkte.Images"))));
            this.gridStuetzpunkte.EvdaniaCaptions = new string[] {
        null};
            this.gridStuetzpunkte.EvdaniaDataMember = "Tabelle";
            this.gridStuetzpunkte.Name = "gridStuetzpunkte";
            this.gridStuetzpunkte.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridStuetzpunkte.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridStuetzpunkte.PreviewInfo.ZoomFactor = 75D;
            this.gridStuetzpunkte.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("gridStuetzpunkte.PrintInfo.PageSettings")));
            this.gridStuetzpunkte.PropBag = resources.GetString("gridStuetzpunkte.PropBag");
            // 
            // tabLage
            // 
            this.tabLage.Controls.Add(this.ucxyKoordinate1);
            this.tabLage.Controls.Add(this.ucArt);
            this.tabLage.Controls.Add(this.ucKantenOben);
            this.tabLage.Controls.Add(this.ucKantenUnten);
            this.tabLage.Controls.Add(this.ucGelaendehoehe0);
            this.tabLage.Controls.Add(this.txtSohlhoehe);
            resources.ApplyResources(this.tabLage, "tabLage");
            this.tabLage.Name = "tabLage";
            this.tabLage.UseVisualStyleBackColor = true;
            // 
            // ucxyKoordinate1
            // 
            resources.ApplyResources(this.ucxyKoordinate1, "ucxyKoordinate1");
            this.ucxyKoordinate1.Name = "ucxyKoordinate1";
            // 
            // ucArt
            // 
            this.ucArt.DataMember = "Art";
            this.ucArt.DisplayName = null;
            this.ucArt.FillComboWithChild = false;
            this.ucArt.GesamteBreite = false;
            this.ucArt.IndexDataControl = 3;
            this.ucArt.IstDateinameExport = false;
            this.ucArt.IstDateinameImport = false;
            this.ucArt.KeineEinheit = false;
            resources.ApplyResources(this.ucArt, "ucArt");
            this.ucArt.Multiline = false;
            this.ucArt.Name = "ucArt";
            this.ucArt.RefCombo_EntityInListCondition = null;
            this.ucArt.ReferenzAlsCombobox = false;
            this.ucArt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucKantenOben
            // 
            this.ucKantenOben.Controls.Add(this.refGridOben);
            this.ucKantenOben.Controls.Add(this.evdaniaRefGrid1);
            this.ucKantenOben.Labeltext = "Obere Transportelemente";
            resources.ApplyResources(this.ucKantenOben, "ucKantenOben");
            this.ucKantenOben.Name = "ucKantenOben";
            this.ucKantenOben.ObenUnten = UCAngeschlosseneKanten.eObenUnten.Oben;
            // 
            // refGridOben
            // 
            resources.ApplyResources(this.refGridOben, "object_7fbe2999_df78_4af5_8fc0_18fae96d2216");
            this.refGridOben.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Anchored;
            this.refGridOben.GridsDataSource = null;
            this.refGridOben.Images.Add(((System.Drawing.Image)(resources.GetObject("object_7fbe2999_df78_4af5_8fc0_18fae96d2216.Images"))));
            this.refGridOben.Name = "object_7fbe2999_df78_4af5_8fc0_18fae96d2216";
            this.refGridOben.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.refGridOben.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.refGridOben.PreviewInfo.ZoomFactor = 75D;
            this.refGridOben.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("object_7fbe2999_df78_4af5_8fc0_18fae96d2216.PrintInfo.PageSettings")));
            this.refGridOben.PropBag = resources.GetString("object_7fbe2999_df78_4af5_8fc0_18fae96d2216.PropBag");
            // 
            // evdaniaRefGrid1
            // 
            resources.ApplyResources(this.evdaniaRefGrid1, "evdaniaRefGrid1");
            this.evdaniaRefGrid1.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Anchored;
            this.evdaniaRefGrid1.GridsDataSource = null;
            this.evdaniaRefGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("evdaniaRefGrid1.Images"))));
            this.evdaniaRefGrid1.Name = "evdaniaRefGrid1";
            this.evdaniaRefGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.evdaniaRefGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.evdaniaRefGrid1.PreviewInfo.ZoomFactor = 75D;
            this.evdaniaRefGrid1.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("evdaniaRefGrid1.PrintInfo.PageSettings")));
            this.evdaniaRefGrid1.PropBag = resources.GetString("evdaniaRefGrid1.PropBag");
            // 
            // ucKantenUnten
            // 
            this.ucKantenUnten.Controls.Add(this.refGridUnten1);
            this.ucKantenUnten.Controls.Add(this.refGridUnten2);
            this.ucKantenUnten.Labeltext = "Untere Transportelemente";
            resources.ApplyResources(this.ucKantenUnten, "ucKantenUnten");
            this.ucKantenUnten.Name = "ucKantenUnten";
            this.ucKantenUnten.ObenUnten = UCAngeschlosseneKanten.eObenUnten.Unten;
            // 
            // refGridUnten1
            // 
            resources.ApplyResources(this.refGridUnten1, "object_2277af47_2b33_40c7_9a4e_139358ea6178");
            this.refGridUnten1.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Anchored;
            this.refGridUnten1.GridsDataSource = null;
            this.refGridUnten1.Images.Add(((System.Drawing.Image)(resources.GetObject("object_2277af47_2b33_40c7_9a4e_139358ea6178.Images"))));
            this.refGridUnten1.Name = "object_2277af47_2b33_40c7_9a4e_139358ea6178";
            this.refGridUnten1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.refGridUnten1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.refGridUnten1.PreviewInfo.ZoomFactor = 75D;
            this.refGridUnten1.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("object_2277af47_2b33_40c7_9a4e_139358ea6178.PrintInfo.PageSettings")));
            this.refGridUnten1.PropBag = resources.GetString("object_2277af47_2b33_40c7_9a4e_139358ea6178.PropBag");
            // 
            // refGridUnten2
            // 
            resources.ApplyResources(this.refGridUnten2, "object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3");
            this.refGridUnten2.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Anchored;
            this.refGridUnten2.GridsDataSource = null;
            this.refGridUnten2.Images.Add(((System.Drawing.Image)(resources.GetObject("object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3.Images"))));
            this.refGridUnten2.Name = "object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3";
            this.refGridUnten2.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.refGridUnten2.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.refGridUnten2.PreviewInfo.ZoomFactor = 75D;
            this.refGridUnten2.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3.PrintInfo.PageSettings")));
            this.refGridUnten2.PropBag = resources.GetString("object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3.PropBag");
            // 
            // ucGelaendehoehe0
            // 
            this.ucGelaendehoehe0.DataMember = "Gelaendehoehe0";
            this.ucGelaendehoehe0.DisplayName = null;
            this.ucGelaendehoehe0.FillComboWithChild = false;
            this.ucGelaendehoehe0.GesamteBreite = false;
            this.ucGelaendehoehe0.IndexDataControl = 3;
            this.ucGelaendehoehe0.IstDateinameExport = false;
            this.ucGelaendehoehe0.IstDateinameImport = false;
            this.ucGelaendehoehe0.KeineEinheit = false;
            resources.ApplyResources(this.ucGelaendehoehe0, "ucGelaendehoehe0");
            this.ucGelaendehoehe0.Multiline = false;
            this.ucGelaendehoehe0.Name = "ucGelaendehoehe0";
            this.ucGelaendehoehe0.RefCombo_EntityInListCondition = null;
            this.ucGelaendehoehe0.ReferenzAlsCombobox = false;
            this.ucGelaendehoehe0.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // txtSohlhoehe
            // 
            this.txtSohlhoehe.DataMember = "Sohlhoehe0";
            this.txtSohlhoehe.DisplayName = null;
            this.txtSohlhoehe.FillComboWithChild = false;
            this.txtSohlhoehe.GesamteBreite = false;
            this.txtSohlhoehe.IndexDataControl = 3;
            this.txtSohlhoehe.IstDateinameExport = false;
            this.txtSohlhoehe.IstDateinameImport = false;
            this.txtSohlhoehe.KeineEinheit = false;
            resources.ApplyResources(this.txtSohlhoehe, "txtSohlhoehe");
            this.txtSohlhoehe.Multiline = false;
            this.txtSohlhoehe.Name = "txtSohlhoehe";
            this.txtSohlhoehe.RefCombo_EntityInListCondition = null;
            this.txtSohlhoehe.ReferenzAlsCombobox = false;
            this.txtSohlhoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // tabBautechnik
            // 
            this.tabBautechnik.Controls.Add(this.ucPlanungsstatus);
            resources.ApplyResources(this.tabBautechnik, "tabBautechnik");
            this.tabBautechnik.Name = "tabBautechnik";
            this.tabBautechnik.UseVisualStyleBackColor = true;
            // 
            // ucPlanungsstatus
            // 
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
            // ucNameKommentar1
            // 
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // FrmAuslass
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucNameKommentar1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmAuslass";
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabAuslass.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).EndInit();
            this.c1Sizer1.ResumeLayout(false);
            this.c1Sizer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridZeitreihe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridStuetzpunkte)).EndInit();
            this.tabLage.ResumeLayout(false);
            this.ucKantenOben.ResumeLayout(false);
            this.ucKantenOben.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.refGridOben)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGrid1)).EndInit();
            this.ucKantenUnten.ResumeLayout(false);
            this.ucKantenUnten.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.refGridUnten1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.refGridUnten2)).EndInit();
            this.tabBautechnik.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabLage;
        private Evdania.Gui.Forms.EvdaniaUserControl ucArt;
        private UCAngeschlosseneKanten ucKantenOben;
        private Evdania.Gui.Forms.EvdaniaRefGrid refGridOben;
        private Evdania.Gui.Forms.EvdaniaRefGrid evdaniaRefGrid1;
        private UCAngeschlosseneKanten ucKantenUnten;
        private Evdania.Gui.Forms.EvdaniaRefGrid refGridUnten1;
        private Evdania.Gui.Forms.EvdaniaRefGrid refGridUnten2;
        private Evdania.Gui.Forms.EvdaniaUserControl ucGelaendehoehe0;
        private Evdania.Gui.Forms.EvdaniaUserControl txtSohlhoehe;
        private System.Windows.Forms.TabPage tabBautechnik;
        private Evdania.Gui.Forms.EvdaniaUserControl ucPlanungsstatus;
        private UCNameKommentar ucNameKommentar1;
        private System.Windows.Forms.TabPage tabAuslass;
        private C1.Win.C1Sizer.C1Sizer c1Sizer1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucRueckschlagklappe;
        private Evdania.Gui.Forms.EvdaniaUserControl ucKonstanterWasserspiegel;
        private Evdania.Gui.Forms.EvdaniaUserControl ucTyp;
        private AuslassStuetzpunkteGrid gridStuetzpunkte;
        private AuslassZeitreiheGrid gridZeitreihe;
        private UCXYKoordinate ucxyKoordinate1;
        private System.Windows.Forms.Label label1;
        private UcZugeordneteGruppen ucZugeordneteGruppen1;
    }
}
