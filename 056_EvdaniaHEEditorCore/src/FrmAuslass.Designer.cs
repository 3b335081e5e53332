namespace Evdania.HE_Editor.Core
{
    partial class FrmAuslass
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

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAuslass));
            tabControl1 = new System.Windows.Forms.TabControl();
            tabAuslass = new System.Windows.Forms.TabPage();
            c1Sizer1 = new C1.Win.Sizer.C1Sizer();
            ucMessdaten = new Evdania.Gui.Forms.EvdaniaUserControl();
            label1 = new System.Windows.Forms.Label();
            ucZugeordneteGruppen1 = new UcZugeordneteGruppen();
            gridZeitreihe = new AuslassZeitreiheGrid(components);
            ucRueckschlagklappe = new Evdania.Gui.Forms.EvdaniaUserControl();
            ucKonstanterWasserspiegel = new Evdania.Gui.Forms.EvdaniaUserControl();
            ucTyp = new Evdania.Gui.Forms.EvdaniaUserControl();
            gridStuetzpunkte = new AuslassStuetzpunkteGrid(components);
            tabLage = new System.Windows.Forms.TabPage();
            ucStrasse = new Evdania.Gui.Forms.EvdaniaUserControl();
            btnGHAusDEM = new System.Windows.Forms.Button();
            btnHaltungen = new System.Windows.Forms.Button();
            btnInterpolateGelaendehoehe = new System.Windows.Forms.Button();
            ucxyKoordinate1 = new UCXYKoordinate();
            ucArt = new Evdania.Gui.Forms.EvdaniaUserControl();
            ucKantenOben = new UCAngeschlosseneKanten();
            refGridKantenOben = new Evdania.Gui.Forms.EvdaniaRefGrid(components);
            evdaniaRefGrid1 = new Evdania.Gui.Forms.EvdaniaRefGrid(components);
            ucKantenUnten = new UCAngeschlosseneKanten();
            refGridKantenUnten1 = new Evdania.Gui.Forms.EvdaniaRefGrid(components);
            refGridKantenUnten2 = new Evdania.Gui.Forms.EvdaniaRefGrid(components);
            ucGelaendehoehe0 = new Evdania.Gui.Forms.EvdaniaUserControl();
            txtSohlhoehe = new Evdania.Gui.Forms.EvdaniaUserControl();
            tabBautechnik = new System.Windows.Forms.TabPage();
            ucSonderschacht = new Evdania.Gui.Forms.EvdaniaPropertyPanel(components);
            chkSonderschacht = new Evdania.Gui.Forms.EvdaniaCheckBox();
            lblNameSonderschacht = new Evdania.Gui.Forms.EvdaniaLabel_Name(components);
            ucPlanungsstatus = new Evdania.Gui.Forms.EvdaniaUserControl();
            tabBehandlung = new System.Windows.Forms.TabPage();
            ucBehandlung = new UCBehandlung();
            tabZusatztext = new System.Windows.Forms.TabPage();
            ucZusatztext1 = new UCZusatztext();
            tab2D = new System.Windows.Forms.TabPage();
            ucKopplungsknoten = new Evdania.Gui.Forms.EvdaniaUserControl();
            ucNameKommentar1 = new UCNameKommentar();
            ((System.ComponentModel.ISupportInitialize)(bindingNavigator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(warningProvider)).BeginInit();
            tabControl1.SuspendLayout();
            tabAuslass.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(c1Sizer1)).BeginInit();
            c1Sizer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridZeitreihe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridStuetzpunkte)).BeginInit();
            tabLage.SuspendLayout();
            ucKantenOben.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(refGridKantenOben)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(evdaniaRefGrid1)).BeginInit();
            ucKantenUnten.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(refGridKantenUnten1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(refGridKantenUnten2)).BeginInit();
            tabBautechnik.SuspendLayout();
            ucSonderschacht.SuspendLayout();
            tabBehandlung.SuspendLayout();
            tabZusatztext.SuspendLayout();
            tab2D.SuspendLayout();
            SuspendLayout();
            // 
            // bindingNavigator1
            // 
            resources.ApplyResources(bindingNavigator1, "bindingNavigator1");
            // 
            // warningProvider
            // 
            resources.ApplyResources(warningProvider, "warningProvider");
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabAuslass);
            tabControl1.Controls.Add(tabLage);
            tabControl1.Controls.Add(tabBautechnik);
            tabControl1.Controls.Add(tabBehandlung);
            tabControl1.Controls.Add(tabZusatztext);
            tabControl1.Controls.Add(tab2D);
            resources.ApplyResources(tabControl1, "tabControl1");
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            // 
            // tabAuslass
            // 
            tabAuslass.Controls.Add(c1Sizer1);
            resources.ApplyResources(tabAuslass, "tabAuslass");
            tabAuslass.Name = "tabAuslass";
            tabAuslass.UseVisualStyleBackColor = true;
            // 
            // c1Sizer1
            // 
            c1Sizer1.Controls.Add(ucMessdaten);
            c1Sizer1.Controls.Add(label1);
            c1Sizer1.Controls.Add(ucZugeordneteGruppen1);
            c1Sizer1.Controls.Add(gridZeitreihe);
            c1Sizer1.Controls.Add(ucRueckschlagklappe);
            c1Sizer1.Controls.Add(ucKonstanterWasserspiegel);
            c1Sizer1.Controls.Add(ucTyp);
            c1Sizer1.Controls.Add(gridStuetzpunkte);
            resources.ApplyResources(c1Sizer1, "c1Sizer1");
            c1Sizer1.GridDefinition = "97.24137931034483:False:False;\t98.73217115689381:False:False;";
            c1Sizer1.Name = "c1Sizer1";
            // 
            // ucMessdaten
            // 
            ucMessdaten.DataMember = "Messdaten";
            resources.ApplyResources(ucMessdaten, "ucMessdaten");
            ucMessdaten.DisplayNameLabel = "Messdaten";
            ucMessdaten.FillComboWithChild = false;
            ucMessdaten.GesamteBreite = false;
            ucMessdaten.IndexDataControl = 4;
            ucMessdaten.IstDateinameExport = false;
            ucMessdaten.IstDateinameImport = false;
            ucMessdaten.IstVerzeichnis = false;
            ucMessdaten.Isy_DisplayMember = "WertBedeutung";
            ucMessdaten.Isy_Nullable = true;
            ucMessdaten.Isy_TypeName = null;
            ucMessdaten.Isy_ValueMember = null;
            ucMessdaten.KeineEinheit = false;
            ucMessdaten.Multiline = false;
            ucMessdaten.Name = "ucMessdaten";
            ucMessdaten.RefCombo_EntityInListCondition = null;
            ucMessdaten.ReferenzAlsCombobox = true;
            ucMessdaten.ReferenzAlsComboboxNullable = false;
            ucMessdaten.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            ucMessdaten.StringAlsCombobox = false;
            ucMessdaten.UseCompatibleTextRendering = false;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // ucZugeordneteGruppen1
            // 
            resources.ApplyResources(ucZugeordneteGruppen1, "ucZugeordneteGruppen1");
            ucZugeordneteGruppen1.Name = "ucZugeordneteGruppen1";
            // 
            // gridZeitreihe
            // 
            resources.ApplyResources(gridZeitreihe, "gridZeitreihe");
            gridZeitreihe.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            gridZeitreihe.Images.Add(((System.Drawing.Image)(resources.GetObject("gridZeitreihe.Images"))));
            gridZeitreihe.Images.Add(((System.Drawing.Image)(resources.GetObject("gridZeitreihe.Images1"))));
            gridZeitreihe.Images.Add(((System.Drawing.Image)(resources.GetObject("gridZeitreihe.Images2"))));
            gridZeitreihe.EvdaniaCaptions = new string[] {
                "Nr.",
                "Zeitpunkt [D.hh:mm:ss]",
                "Wasserstand [mNN]"};
            gridZeitreihe.EvdaniaDataMember = "Zeitreihe";
            gridZeitreihe.Name = "gridZeitreihe";
            gridZeitreihe.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            gridZeitreihe.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            gridZeitreihe.PreviewInfo.ZoomFactor = 75D;
            gridZeitreihe.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            gridZeitreihe.PrintInfo.MeasurementPrinterName = null;
            gridZeitreihe.PropBag = resources.GetString("gridZeitreihe.PropBag");
            // 
            // ucRueckschlagklappe
            // 
            ucRueckschlagklappe.DataMember = "Rueckschlagklappe";
            resources.ApplyResources(ucRueckschlagklappe, "ucRueckschlagklappe");
            ucRueckschlagklappe.DisplayNameLabel = "Rueckschlagklappe";
            ucRueckschlagklappe.FillComboWithChild = false;
            ucRueckschlagklappe.GesamteBreite = false;
            ucRueckschlagklappe.IndexDataControl = 4;
            ucRueckschlagklappe.IstDateinameExport = false;
            ucRueckschlagklappe.IstDateinameImport = false;
            ucRueckschlagklappe.IstVerzeichnis = false;
            ucRueckschlagklappe.Isy_DisplayMember = "WertBedeutung";
            ucRueckschlagklappe.Isy_Nullable = true;
            ucRueckschlagklappe.Isy_TypeName = null;
            ucRueckschlagklappe.Isy_ValueMember = null;
            ucRueckschlagklappe.KeineEinheit = false;
            ucRueckschlagklappe.Multiline = false;
            ucRueckschlagklappe.Name = "ucRueckschlagklappe";
            ucRueckschlagklappe.RefCombo_EntityInListCondition = null;
            ucRueckschlagklappe.ReferenzAlsCombobox = false;
            ucRueckschlagklappe.ReferenzAlsComboboxNullable = false;
            ucRueckschlagklappe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            ucRueckschlagklappe.StringAlsCombobox = false;
            ucRueckschlagklappe.UseCompatibleTextRendering = false;
            // 
            // ucKonstanterWasserspiegel
            // 
            ucKonstanterWasserspiegel.DataMember = "KonstanterWasserspiegel";
            resources.ApplyResources(ucKonstanterWasserspiegel, "ucKonstanterWasserspiegel");
            ucKonstanterWasserspiegel.DisplayNameLabel = "KonstanterWasserspiegel";
            ucKonstanterWasserspiegel.FillComboWithChild = false;
            ucKonstanterWasserspiegel.GesamteBreite = false;
            ucKonstanterWasserspiegel.IndexDataControl = 4;
            ucKonstanterWasserspiegel.IstDateinameExport = false;
            ucKonstanterWasserspiegel.IstDateinameImport = false;
            ucKonstanterWasserspiegel.IstVerzeichnis = false;
            ucKonstanterWasserspiegel.Isy_DisplayMember = "WertBedeutung";
            ucKonstanterWasserspiegel.Isy_Nullable = true;
            ucKonstanterWasserspiegel.Isy_TypeName = null;
            ucKonstanterWasserspiegel.Isy_ValueMember = null;
            ucKonstanterWasserspiegel.KeineEinheit = false;
            ucKonstanterWasserspiegel.Multiline = false;
            ucKonstanterWasserspiegel.Name = "ucKonstanterWasserspiegel";
            ucKonstanterWasserspiegel.RefCombo_EntityInListCondition = null;
            ucKonstanterWasserspiegel.ReferenzAlsCombobox = false;
            ucKonstanterWasserspiegel.ReferenzAlsComboboxNullable = false;
            ucKonstanterWasserspiegel.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            ucKonstanterWasserspiegel.StringAlsCombobox = false;
            ucKonstanterWasserspiegel.UseCompatibleTextRendering = false;
            // 
            // ucTyp
            // 
            ucTyp.DataMember = "Typ";
            resources.ApplyResources(ucTyp, "ucTyp");
            ucTyp.DisplayNameLabel = "Typ";
            ucTyp.FillComboWithChild = false;
            ucTyp.GesamteBreite = false;
            ucTyp.IndexDataControl = 4;
            ucTyp.IstDateinameExport = false;
            ucTyp.IstDateinameImport = false;
            ucTyp.IstVerzeichnis = false;
            ucTyp.Isy_DisplayMember = "WertBedeutung";
            ucTyp.Isy_Nullable = true;
            ucTyp.Isy_TypeName = null;
            ucTyp.Isy_ValueMember = null;
            ucTyp.KeineEinheit = false;
            ucTyp.Multiline = false;
            ucTyp.Name = "ucTyp";
            ucTyp.RefCombo_EntityInListCondition = null;
            ucTyp.ReferenzAlsCombobox = false;
            ucTyp.ReferenzAlsComboboxNullable = false;
            ucTyp.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            ucTyp.StringAlsCombobox = false;
            ucTyp.UseCompatibleTextRendering = false;
            // 
            // gridStuetzpunkte
            // 
            resources.ApplyResources(gridStuetzpunkte, "gridStuetzpunkte");
            gridStuetzpunkte.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            gridStuetzpunkte.Images.Add(((System.Drawing.Image)(resources.GetObject("gridStuetzpunkte.Images"))));
            gridStuetzpunkte.Images.Add(((System.Drawing.Image)(resources.GetObject("gridStuetzpunkte.Images1"))));
            gridStuetzpunkte.Images.Add(((System.Drawing.Image)(resources.GetObject("gridStuetzpunkte.Images2"))));
            gridStuetzpunkte.EvdaniaCaptions = new string[] {
                null};
            gridStuetzpunkte.EvdaniaDataMember = "Tabelle";
            gridStuetzpunkte.Name = "gridStuetzpunkte";
            gridStuetzpunkte.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            gridStuetzpunkte.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            gridStuetzpunkte.PreviewInfo.ZoomFactor = 75D;
            gridStuetzpunkte.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            gridStuetzpunkte.PrintInfo.MeasurementPrinterName = null;
            gridStuetzpunkte.PropBag = resources.GetString("gridStuetzpunkte.PropBag");
            // 
            // tabLage
            // 
            tabLage.Controls.Add(ucStrasse);
            tabLage.Controls.Add(btnGHAusDEM);
            tabLage.Controls.Add(btnHaltungen);
            tabLage.Controls.Add(btnInterpolateGelaendehoehe);
            tabLage.Controls.Add(ucxyKoordinate1);
            tabLage.Controls.Add(ucArt);
            tabLage.Controls.Add(ucKantenOben);
            tabLage.Controls.Add(ucKantenUnten);
            tabLage.Controls.Add(ucGelaendehoehe0);
            tabLage.Controls.Add(txtSohlhoehe);
            resources.ApplyResources(tabLage, "tabLage");
            tabLage.Name = "tabLage";
            tabLage.UseVisualStyleBackColor = true;
            // 
            // ucStrasse
            // 
            ucStrasse.ControlPosition = 93;
            ucStrasse.DataClass = "SchachtDO";
            ucStrasse.DataMember = "Strasse";
            resources.ApplyResources(ucStrasse, "ucStrasse");
            ucStrasse.DisplayNameLabel = "Straße";
            ucStrasse.FillComboWithChild = false;
            ucStrasse.GesamteBreite = false;
            errorProvider1.SetIconAlignment(ucStrasse, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucStrasse.IconAlignment"))));
            warningProvider.SetIconAlignment(ucStrasse, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucStrasse.IconAlignment1"))));
            ucStrasse.IndexDataControl = 1;
            ucStrasse.IstDateinameExport = false;
            ucStrasse.IstDateinameImport = false;
            ucStrasse.IstVerzeichnis = false;
            ucStrasse.Isy_DisplayMember = "WertBedeutung";
            ucStrasse.Isy_Nullable = true;
            ucStrasse.Isy_TypeName = null;
            ucStrasse.Isy_ValueMember = null;
            ucStrasse.KeineEinheit = false;
            ucStrasse.Multiline = false;
            ucStrasse.Name = "ucStrasse";
            ucStrasse.RefCombo_EntityInListCondition = null;
            ucStrasse.ReferenzAlsCombobox = true;
            ucStrasse.ReferenzAlsComboboxNullable = false;
            ucStrasse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            ucStrasse.StringAlsCombobox = false;
            ucStrasse.UseCompatibleTextRendering = false;
            // 
            // btnGHAusDEM
            // 
            resources.ApplyResources(btnGHAusDEM, "btnGHAusDEM");
            errorProvider1.SetIconAlignment(btnGHAusDEM, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnGHAusDEM.IconAlignment"))));
            warningProvider.SetIconAlignment(btnGHAusDEM, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnGHAusDEM.IconAlignment1"))));
            btnGHAusDEM.Name = "btnGHAusDEM";
            toolTip1.SetToolTip(btnGHAusDEM, resources.GetString("btnGHAusDEM.ToolTip"));
            btnGHAusDEM.UseVisualStyleBackColor = true;
            btnGHAusDEM.Click += new System.EventHandler(btnGHAusDEM_Click);
            // 
            // btnHaltungen
            // 
            resources.ApplyResources(btnHaltungen, "btnHaltungen");
            errorProvider1.SetIconAlignment(btnHaltungen, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnHaltungen.IconAlignment"))));
            warningProvider.SetIconAlignment(btnHaltungen, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnHaltungen.IconAlignment1"))));
            btnHaltungen.Name = "btnHaltungen";
            toolTip1.SetToolTip(btnHaltungen, resources.GetString("btnHaltungen.ToolTip"));
            btnHaltungen.UseVisualStyleBackColor = true;
            btnHaltungen.Click += new System.EventHandler(btnHaltungen_Click);
            // 
            // btnInterpolateGelaendehoehe
            // 
            btnInterpolateGelaendehoehe.Image = Properties.Resources.schachthoeheninterpolation;
            resources.ApplyResources(btnInterpolateGelaendehoehe, "btnInterpolateGelaendehoehe");
            btnInterpolateGelaendehoehe.Name = "btnInterpolateGelaendehoehe";
            toolTip1.SetToolTip(btnInterpolateGelaendehoehe, resources.GetString("btnInterpolateGelaendehoehe.ToolTip"));
            btnInterpolateGelaendehoehe.UseVisualStyleBackColor = true;
            btnInterpolateGelaendehoehe.Click += new System.EventHandler(btnInterpolateGelaendehoehe_Click);
            // 
            // ucxyKoordinate1
            // 
            resources.ApplyResources(ucxyKoordinate1, "ucxyKoordinate1");
            ucxyKoordinate1.Name = "ucxyKoordinate1";
            // 
            // ucArt
            // 
            ucArt.DataMember = "Art";
            resources.ApplyResources(ucArt, "ucArt");
            ucArt.DisplayNameLabel = "Art";
            ucArt.FillComboWithChild = false;
            ucArt.GesamteBreite = false;
            ucArt.IndexDataControl = 3;
            ucArt.IstDateinameExport = false;
            ucArt.IstDateinameImport = false;
            ucArt.IstVerzeichnis = false;
            ucArt.Isy_DisplayMember = "WertBedeutung";
            ucArt.Isy_Nullable = true;
            ucArt.Isy_TypeName = null;
            ucArt.Isy_ValueMember = null;
            ucArt.KeineEinheit = false;
            ucArt.Multiline = false;
            ucArt.Name = "ucArt";
            ucArt.RefCombo_EntityInListCondition = null;
            ucArt.ReferenzAlsCombobox = false;
            ucArt.ReferenzAlsComboboxNullable = false;
            ucArt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            ucArt.StringAlsCombobox = false;
            ucArt.UseCompatibleTextRendering = false;
            // 
            // ucKantenOben
            // 
            ucKantenOben.Controls.Add(refGridKantenOben);
            ucKantenOben.Controls.Add(evdaniaRefGrid1);
            resources.ApplyResources(ucKantenOben, "ucKantenOben");
            ucKantenOben.Name = "ucKantenOben";
            ucKantenOben.ObenUnten = UCAngeschlosseneKanten.eObenUnten.Oben;
            // 
            // refGridKantenOben
            // 
            resources.ApplyResources(refGridKantenOben, "object_7fbe2999_df78_4af5_8fc0_18fae96d2216");
            refGridKantenOben.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            refGridKantenOben.GridsDataSource = null;
            refGridKantenOben.Images.Add(((System.Drawing.Image)(resources.GetObject("object_7fbe2999_df78_4af5_8fc0_18fae96d2216.Images"))));
            refGridKantenOben.Name = "object_7fbe2999_df78_4af5_8fc0_18fae96d2216";
            refGridKantenOben.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            refGridKantenOben.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            refGridKantenOben.PreviewInfo.ZoomFactor = 75D;
            refGridKantenOben.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            refGridKantenOben.PrintInfo.MeasurementPrinterName = null;
            refGridKantenOben.PropBag = resources.GetString("object_7fbe2999_df78_4af5_8fc0_18fae96d2216.PropBag");
            // 
            // evdaniaRefGrid1
            // 
            resources.ApplyResources(evdaniaRefGrid1, "evdaniaRefGrid1");
            evdaniaRefGrid1.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            evdaniaRefGrid1.GridsDataSource = null;
            evdaniaRefGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("evdaniaRefGrid1.Images"))));
            evdaniaRefGrid1.Name = "evdaniaRefGrid1";
            evdaniaRefGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            evdaniaRefGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            evdaniaRefGrid1.PreviewInfo.ZoomFactor = 75D;
            evdaniaRefGrid1.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            evdaniaRefGrid1.PrintInfo.MeasurementPrinterName = null;
            evdaniaRefGrid1.PropBag = resources.GetString("evdaniaRefGrid1.PropBag");
            // 
            // ucKantenUnten
            // 
            ucKantenUnten.Controls.Add(refGridKantenUnten1);
            ucKantenUnten.Controls.Add(refGridKantenUnten2);
            resources.ApplyResources(ucKantenUnten, "ucKantenUnten");
            ucKantenUnten.Name = "ucKantenUnten";
            ucKantenUnten.ObenUnten = UCAngeschlosseneKanten.eObenUnten.Unten;
            // 
            // refGridKantenUnten1
            // 
            resources.ApplyResources(refGridKantenUnten1, "object_2277af47_2b33_40c7_9a4e_139358ea6178");
            refGridKantenUnten1.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            refGridKantenUnten1.GridsDataSource = null;
            refGridKantenUnten1.Images.Add(((System.Drawing.Image)(resources.GetObject("object_2277af47_2b33_40c7_9a4e_139358ea6178.Images"))));
            refGridKantenUnten1.Name = "object_2277af47_2b33_40c7_9a4e_139358ea6178";
            refGridKantenUnten1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            refGridKantenUnten1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            refGridKantenUnten1.PreviewInfo.ZoomFactor = 75D;
            refGridKantenUnten1.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            refGridKantenUnten1.PrintInfo.MeasurementPrinterName = null;
            refGridKantenUnten1.PropBag = resources.GetString("object_2277af47_2b33_40c7_9a4e_139358ea6178.PropBag");
            // 
            // refGridKantenUnten2
            // 
            resources.ApplyResources(refGridKantenUnten2, "object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3");
            refGridKantenUnten2.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            refGridKantenUnten2.GridsDataSource = null;
            refGridKantenUnten2.Images.Add(((System.Drawing.Image)(resources.GetObject("object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3.Images"))));
            refGridKantenUnten2.Name = "object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3";
            refGridKantenUnten2.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            refGridKantenUnten2.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            refGridKantenUnten2.PreviewInfo.ZoomFactor = 75D;
            refGridKantenUnten2.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            refGridKantenUnten2.PrintInfo.MeasurementPrinterName = null;
            refGridKantenUnten2.PropBag = resources.GetString("object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3.PropBag");
            // 
            // ucGelaendehoehe0
            // 
            ucGelaendehoehe0.DataMember = "Gelaendehoehe0";
            resources.ApplyResources(ucGelaendehoehe0, "ucGelaendehoehe0");
            ucGelaendehoehe0.DisplayNameLabel = "Gelaendehoehe0";
            ucGelaendehoehe0.FillComboWithChild = false;
            ucGelaendehoehe0.GesamteBreite = false;
            ucGelaendehoehe0.IndexDataControl = 3;
            ucGelaendehoehe0.IstDateinameExport = false;
            ucGelaendehoehe0.IstDateinameImport = false;
            ucGelaendehoehe0.IstVerzeichnis = false;
            ucGelaendehoehe0.Isy_DisplayMember = "WertBedeutung";
            ucGelaendehoehe0.Isy_Nullable = true;
            ucGelaendehoehe0.Isy_TypeName = null;
            ucGelaendehoehe0.Isy_ValueMember = null;
            ucGelaendehoehe0.KeineEinheit = false;
            ucGelaendehoehe0.Multiline = false;
            ucGelaendehoehe0.Name = "ucGelaendehoehe0";
            ucGelaendehoehe0.RefCombo_EntityInListCondition = null;
            ucGelaendehoehe0.ReferenzAlsCombobox = false;
            ucGelaendehoehe0.ReferenzAlsComboboxNullable = false;
            ucGelaendehoehe0.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            ucGelaendehoehe0.StringAlsCombobox = false;
            ucGelaendehoehe0.UseCompatibleTextRendering = false;
            // 
            // txtSohlhoehe
            // 
            txtSohlhoehe.DataMember = "Sohlhoehe0";
            resources.ApplyResources(txtSohlhoehe, "txtSohlhoehe");
            txtSohlhoehe.DisplayNameLabel = "Sohlhoehe0";
            txtSohlhoehe.FillComboWithChild = false;
            txtSohlhoehe.GesamteBreite = false;
            txtSohlhoehe.IndexDataControl = 3;
            txtSohlhoehe.IstDateinameExport = false;
            txtSohlhoehe.IstDateinameImport = false;
            txtSohlhoehe.IstVerzeichnis = false;
            txtSohlhoehe.Isy_DisplayMember = "WertBedeutung";
            txtSohlhoehe.Isy_Nullable = true;
            txtSohlhoehe.Isy_TypeName = null;
            txtSohlhoehe.Isy_ValueMember = null;
            txtSohlhoehe.KeineEinheit = false;
            txtSohlhoehe.Multiline = false;
            txtSohlhoehe.Name = "txtSohlhoehe";
            txtSohlhoehe.RefCombo_EntityInListCondition = null;
            txtSohlhoehe.ReferenzAlsCombobox = false;
            txtSohlhoehe.ReferenzAlsComboboxNullable = false;
            txtSohlhoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            txtSohlhoehe.StringAlsCombobox = false;
            txtSohlhoehe.UseCompatibleTextRendering = false;
            // 
            // tabBautechnik
            // 
            tabBautechnik.Controls.Add(ucSonderschacht);
            tabBautechnik.Controls.Add(ucPlanungsstatus);
            resources.ApplyResources(tabBautechnik, "tabBautechnik");
            tabBautechnik.Name = "tabBautechnik";
            tabBautechnik.UseVisualStyleBackColor = true;
            // 
            // ucSonderschacht
            // 
            ucSonderschacht.Controls.Add(chkSonderschacht);
            ucSonderschacht.Controls.Add(lblNameSonderschacht);
            ucSonderschacht.DataMember = "Sonderschacht";
            resources.ApplyResources(ucSonderschacht, "ucSonderschacht");
            ucSonderschacht.FillComboWithChild = false;
            ucSonderschacht.IstDateinameExport = false;
            ucSonderschacht.IstDateinameImport = false;
            ucSonderschacht.Isy_DisplayMember = "WertBedeutung";
            ucSonderschacht.Isy_Nullable = true;
            ucSonderschacht.Isy_TypeName = null;
            ucSonderschacht.Isy_ValueMember = null;
            ucSonderschacht.Name = "ucSonderschacht";
            ucSonderschacht.RefCombo_EntityInListCondition = null;
            ucSonderschacht.ReferenzAlsCombobox = false;
            ucSonderschacht.StringAlsCombobox = false;
            ucSonderschacht.UseCompatibleTextRendering = false;
            // 
            // chkSonderschacht
            // 
            resources.ApplyResources(chkSonderschacht, "chkSonderschacht");
            chkSonderschacht.Name = "chkSonderschacht";
            chkSonderschacht.NameEvdaniaComponent = null;
            chkSonderschacht.UseVisualStyleBackColor = true;
            // 
            // lblNameSonderschacht
            // 
            resources.ApplyResources(lblNameSonderschacht, "lblNameSonderschacht");
            lblNameSonderschacht.DataMember = null;
            lblNameSonderschacht.Name = "lblNameSonderschacht";
            lblNameSonderschacht.NameEvdaniaComponent = null;
            // 
            // ucPlanungsstatus
            // 
            ucPlanungsstatus.DataMember = "Planungsstatus";
            resources.ApplyResources(ucPlanungsstatus, "ucPlanungsstatus");
            ucPlanungsstatus.DisplayNameLabel = "Planungsstatus";
            ucPlanungsstatus.FillComboWithChild = false;
            ucPlanungsstatus.GesamteBreite = false;
            ucPlanungsstatus.IndexDataControl = 3;
            ucPlanungsstatus.IstDateinameExport = false;
            ucPlanungsstatus.IstDateinameImport = false;
            ucPlanungsstatus.IstVerzeichnis = false;
            ucPlanungsstatus.Isy_DisplayMember = "WertBedeutung";
            ucPlanungsstatus.Isy_Nullable = true;
            ucPlanungsstatus.Isy_TypeName = null;
            ucPlanungsstatus.Isy_ValueMember = null;
            ucPlanungsstatus.KeineEinheit = false;
            ucPlanungsstatus.Multiline = false;
            ucPlanungsstatus.Name = "ucPlanungsstatus";
            ucPlanungsstatus.RefCombo_EntityInListCondition = null;
            ucPlanungsstatus.ReferenzAlsCombobox = false;
            ucPlanungsstatus.ReferenzAlsComboboxNullable = false;
            ucPlanungsstatus.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            ucPlanungsstatus.StringAlsCombobox = false;
            ucPlanungsstatus.UseCompatibleTextRendering = false;
            // 
            // tabBehandlung
            // 
            tabBehandlung.Controls.Add(ucBehandlung);
            resources.ApplyResources(tabBehandlung, "tabBehandlung");
            tabBehandlung.Name = "tabBehandlung";
            tabBehandlung.UseVisualStyleBackColor = true;
            // 
            // ucBehandlung
            // 
            resources.ApplyResources(ucBehandlung, "ucBehandlung");
            ucBehandlung.Name = "ucBehandlung";
            // 
            // tabZusatztext
            // 
            tabZusatztext.Controls.Add(ucZusatztext1);
            resources.ApplyResources(tabZusatztext, "tabZusatztext");
            tabZusatztext.Name = "tabZusatztext";
            tabZusatztext.UseVisualStyleBackColor = true;
            // 
            // ucZusatztext1
            // 
            resources.ApplyResources(ucZusatztext1, "ucZusatztext1");
            ucZusatztext1.Name = "ucZusatztext1";
            // 
            // tab2D
            // 
            tab2D.Controls.Add(ucKopplungsknoten);
            resources.ApplyResources(tab2D, "tab2D");
            tab2D.Name = "tab2D";
            tab2D.UseVisualStyleBackColor = true;
            // 
            // ucKopplungsknoten
            // 
            ucKopplungsknoten.ControlPosition = 150;
            ucKopplungsknoten.DataMember = "Kopplung2D";
            resources.ApplyResources(ucKopplungsknoten, "ucKopplungsknoten");
            ucKopplungsknoten.DisplayNameLabel = "2D-Kopplungsknoten";
            ucKopplungsknoten.FillComboWithChild = false;
            ucKopplungsknoten.GesamteBreite = false;
            ucKopplungsknoten.IndexDataControl = 1;
            ucKopplungsknoten.IstDateinameExport = false;
            ucKopplungsknoten.IstDateinameImport = false;
            ucKopplungsknoten.IstVerzeichnis = false;
            ucKopplungsknoten.Isy_DisplayMember = "WertBedeutung";
            ucKopplungsknoten.Isy_Nullable = true;
            ucKopplungsknoten.Isy_TypeName = null;
            ucKopplungsknoten.Isy_ValueMember = null;
            ucKopplungsknoten.KeineEinheit = false;
            ucKopplungsknoten.Multiline = false;
            ucKopplungsknoten.Name = "ucKopplungsknoten";
            ucKopplungsknoten.RefCombo_EntityInListCondition = null;
            ucKopplungsknoten.ReferenzAlsCombobox = false;
            ucKopplungsknoten.ReferenzAlsComboboxNullable = false;
            ucKopplungsknoten.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            ucKopplungsknoten.StringAlsCombobox = false;
            ucKopplungsknoten.UseCompatibleTextRendering = false;
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(ucNameKommentar1, "ucNameKommentar1");
            ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // FrmAuslass
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(ucNameKommentar1);
            Controls.Add(tabControl1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = "FrmAuslass";
            Controls.SetChildIndex(bindingNavigator1, 0);
            Controls.SetChildIndex(tabControl1, 0);
            Controls.SetChildIndex(ucNameKommentar1, 0);
            ((System.ComponentModel.ISupportInitialize)(bindingNavigator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(warningProvider)).EndInit();
            tabControl1.ResumeLayout(false);
            tabAuslass.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(c1Sizer1)).EndInit();
            c1Sizer1.ResumeLayout(false);
            c1Sizer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(gridZeitreihe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridStuetzpunkte)).EndInit();
            tabLage.ResumeLayout(false);
            ucKantenOben.ResumeLayout(false);
            ucKantenOben.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(refGridKantenOben)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(evdaniaRefGrid1)).EndInit();
            ucKantenUnten.ResumeLayout(false);
            ucKantenUnten.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(refGridKantenUnten1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(refGridKantenUnten2)).EndInit();
            tabBautechnik.ResumeLayout(false);
            ucSonderschacht.ResumeLayout(false);
            ucSonderschacht.PerformLayout();
            tabBehandlung.ResumeLayout(false);
            tabZusatztext.ResumeLayout(false);
            tab2D.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabLage;
        private Evdania.Gui.Forms.EvdaniaUserControl ucArt;
        private UCAngeschlosseneKanten ucKantenOben;
        private Evdania.Gui.Forms.EvdaniaRefGrid refGridKantenOben;
        private Evdania.Gui.Forms.EvdaniaRefGrid evdaniaRefGrid1;
        private UCAngeschlosseneKanten ucKantenUnten;
        private Evdania.Gui.Forms.EvdaniaRefGrid refGridKantenUnten1;
        private Evdania.Gui.Forms.EvdaniaRefGrid refGridKantenUnten2;
        private Evdania.Gui.Forms.EvdaniaUserControl ucGelaendehoehe0;
        private Evdania.Gui.Forms.EvdaniaUserControl txtSohlhoehe;
        private System.Windows.Forms.TabPage tabBautechnik;
        private Evdania.Gui.Forms.EvdaniaUserControl ucPlanungsstatus;
        private UCNameKommentar ucNameKommentar1;
        private System.Windows.Forms.TabPage tabAuslass;
        private C1.Win.Sizer.C1Sizer c1Sizer1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucRueckschlagklappe;
        private Evdania.Gui.Forms.EvdaniaUserControl ucKonstanterWasserspiegel;
        private Evdania.Gui.Forms.EvdaniaUserControl ucTyp;
        private AuslassStuetzpunkteGrid gridStuetzpunkte;
        private AuslassZeitreiheGrid gridZeitreihe;
        private UCXYKoordinate ucxyKoordinate1;
        private System.Windows.Forms.Label label1;
        private UcZugeordneteGruppen ucZugeordneteGruppen1;
        private System.Windows.Forms.Button btnInterpolateGelaendehoehe;
        private System.Windows.Forms.Button btnHaltungen;
        private System.Windows.Forms.Button btnGHAusDEM;
        private Evdania.Gui.Forms.EvdaniaUserControl ucStrasse;
        private Evdania.Gui.Forms.EvdaniaUserControl ucMessdaten;
        private System.Windows.Forms.TabPage tabZusatztext;
        private UCZusatztext ucZusatztext1;
        private Evdania.Gui.Forms.EvdaniaPropertyPanel ucSonderschacht;
        private Evdania.Gui.Forms.EvdaniaCheckBox chkSonderschacht;
        private Evdania.Gui.Forms.EvdaniaLabel_Name lblNameSonderschacht;
        private System.Windows.Forms.TabPage tabBehandlung;
        private UCBehandlung ucBehandlung;
        private System.Windows.Forms.TabPage tab2D;
        private Evdania.Gui.Forms.EvdaniaUserControl ucKopplungsknoten;
    }
}
