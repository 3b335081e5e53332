namespace Evdania.HE_Editor.Core
{
    partial class FrmRegenwasserbehandlung
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRegenwasserbehandlung));
            this.ucNameKommentar1 = new UCNameKommentar();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.ucRwbEntleerung = new ucRwbEntleerung();
            this.btnTakeKante = new System.Windows.Forms.Button();
            this.ucHaltung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucRegenwasserbehandlungDrosselEb2 = new UCRegenwasserbehandlungDrosselEB();
            this.ucFlaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucVersickerung2 = new UCVersickerung();
            this.ucRegenwasserbehandlungAbfluss1 = new UCRegenwasserbehandlungAbfluss();
            this.ucVersickerung1 = new UCVersickerung();
            this.ucUeberlauf1 = new UCUeberlauf();
            this.ucVolumenUnten = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucVolumenOben = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucTyp = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabPageLocation = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.ucZugeordneteGruppen1 = new UcZugeordneteGruppen();
            this.evdaniaRefGridElemente = new Evdania.Gui.Forms.EvdaniaRefGrid(this.components);
            this.evdaniaRefGridGruppen = new Evdania.Gui.Forms.EvdaniaRefGrid(this.components);
            this.ucPlanungsstatus = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.evdaniaUserControl6 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucxyKoordinate1 = new UCXYKoordinate();
            this.tabPageAreas = new System.Windows.Forms.TabPage();
            this.ucListeAngeschlFlaechen1 = new UCListeAngeschlFlaechen();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageLocation.SuspendLayout();
            this.ucZugeordneteGruppen1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGridElemente)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGridGruppen)).BeginInit();
            this.tabPageAreas.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindingNavigator1
            // 
            resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageGeneral);
            this.tabControl1.Controls.Add(this.tabPageLocation);
            this.tabControl1.Controls.Add(this.tabPageAreas);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.ucRwbEntleerung);
            this.tabPageGeneral.Controls.Add(this.btnTakeKante);
            this.tabPageGeneral.Controls.Add(this.ucHaltung);
            this.tabPageGeneral.Controls.Add(this.ucRegenwasserbehandlungDrosselEb2);
            this.tabPageGeneral.Controls.Add(this.ucFlaeche);
            this.tabPageGeneral.Controls.Add(this.ucVersickerung2);
            this.tabPageGeneral.Controls.Add(this.ucRegenwasserbehandlungAbfluss1);
            this.tabPageGeneral.Controls.Add(this.ucVersickerung1);
            this.tabPageGeneral.Controls.Add(this.ucUeberlauf1);
            this.tabPageGeneral.Controls.Add(this.ucVolumenUnten);
            this.tabPageGeneral.Controls.Add(this.ucVolumenOben);
            this.tabPageGeneral.Controls.Add(this.ucTyp);
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // ucRwbEntleerung
            // 
            resources.ApplyResources(this.ucRwbEntleerung, "ucRwbEntleerung");
            this.ucRwbEntleerung.Name = "ucRwbEntleerung";
            // 
            // btnTakeKante
            // 
            resources.ApplyResources(this.btnTakeKante, "btnTakeKante");
            this.btnTakeKante.Name = "btnTakeKante";
            this.btnTakeKante.Tag = "DoSetEnable";
            this.btnTakeKante.UseVisualStyleBackColor = true;
            this.btnTakeKante.Click += new System.EventHandler(this.btnTakeKante_Click);
            // 
            // ucHaltung
            // 
            this.ucHaltung.ControlPosition = 125;
            this.ucHaltung.DataMember = "Haltung";
            resources.ApplyResources(this.ucHaltung, "ucHaltung");
            this.ucHaltung.DisplayNameLabel = "Haltung (Drossel + Überl.)";
            this.ucHaltung.FillComboWithChild = false;
            this.ucHaltung.GesamteBreite = false;
            this.ucHaltung.IndexDataControl = 1;
            this.ucHaltung.IstDateinameExport = false;
            this.ucHaltung.IstDateinameImport = false;
            this.ucHaltung.IstVerzeichnis = false;
            this.ucHaltung.Isy_DisplayMember = "WertBedeutung";
            this.ucHaltung.Isy_Nullable = true;
            this.ucHaltung.Isy_TypeName = null;
            this.ucHaltung.Isy_ValueMember = null;
            this.ucHaltung.KeineEinheit = false;
            this.ucHaltung.Multiline = false;
            this.ucHaltung.Name = "ucHaltung";
            this.ucHaltung.RefCombo_EntityInListCondition = null;
            this.ucHaltung.ReferenzAlsCombobox = false;
            this.ucHaltung.ReferenzAlsComboboxNullable = false;
            this.ucHaltung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucHaltung.StringAlsCombobox = false;
            this.ucHaltung.UseCompatibleTextRendering = false;
            // 
            // ucRegenwasserbehandlungDrosselEb2
            // 
            resources.ApplyResources(this.ucRegenwasserbehandlungDrosselEb2, "ucRegenwasserbehandlungDrosselEb2");
            this.ucRegenwasserbehandlungDrosselEb2.Name = "ucRegenwasserbehandlungDrosselEb2";
            // 
            // ucFlaeche
            // 
            this.ucFlaeche.ControlPosition = 125;
            this.ucFlaeche.DataMember = "AngeschlFlaeche";
            resources.ApplyResources(this.ucFlaeche, "ucFlaeche");
            this.ucFlaeche.DisplayNameLabel = "Angeschlossene Fläche";
            this.ucFlaeche.FillComboWithChild = false;
            this.ucFlaeche.GesamteBreite = false;
            this.ucFlaeche.IndexDataControl = 1;
            this.ucFlaeche.IstDateinameExport = false;
            this.ucFlaeche.IstDateinameImport = false;
            this.ucFlaeche.IstVerzeichnis = false;
            this.ucFlaeche.Isy_DisplayMember = "WertBedeutung";
            this.ucFlaeche.Isy_Nullable = true;
            this.ucFlaeche.Isy_TypeName = null;
            this.ucFlaeche.Isy_ValueMember = null;
            this.ucFlaeche.KeineEinheit = false;
            this.ucFlaeche.Multiline = false;
            this.ucFlaeche.Name = "ucFlaeche";
            this.ucFlaeche.RefCombo_EntityInListCondition = null;
            this.ucFlaeche.ReferenzAlsCombobox = false;
            this.ucFlaeche.ReferenzAlsComboboxNullable = false;
            this.ucFlaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucFlaeche.StringAlsCombobox = false;
            this.ucFlaeche.UseCompatibleTextRendering = false;
            // 
            // ucVersickerung2
            // 
            resources.ApplyResources(this.ucVersickerung2, "ucVersickerung2");
            this.ucVersickerung2.DisplayNameHydrLeitfaehigkeit = "HydrLeitfaehigkeit1";
            this.ucVersickerung2.HydrLeitfaehigkeitVisible = false;
            this.ucVersickerung2.Name = "ucVersickerung2";
            // 
            // ucRegenwasserbehandlungAbfluss1
            // 
            resources.ApplyResources(this.ucRegenwasserbehandlungAbfluss1, "ucRegenwasserbehandlungAbfluss1");
            this.ucRegenwasserbehandlungAbfluss1.Name = "ucRegenwasserbehandlungAbfluss1";
            // 
            // ucVersickerung1
            // 
            resources.ApplyResources(this.ucVersickerung1, "ucVersickerung1");
            this.ucVersickerung1.DisplayNameHydrLeitfaehigkeit = "HydrLeitfaehigkeit1";
            this.ucVersickerung1.HydrLeitfaehigkeitVisible = false;
            this.ucVersickerung1.Name = "ucVersickerung1";
            // 
            // ucUeberlauf1
            // 
            resources.ApplyResources(this.ucUeberlauf1, "ucUeberlauf1");
            this.ucUeberlauf1.Name = "ucUeberlauf1";
            // 
            // ucVolumenUnten
            // 
            this.ucVolumenUnten.ControlPosition = 125;
            this.ucVolumenUnten.DataMember = "Volumen2";
            resources.ApplyResources(this.ucVolumenUnten, "ucVolumenUnten");
            this.ucVolumenUnten.DisplayNameLabel = "Volumen2";
            this.ucVolumenUnten.FillComboWithChild = false;
            this.ucVolumenUnten.GesamteBreite = false;
            this.ucVolumenUnten.IndexDataControl = 1;
            this.ucVolumenUnten.IstDateinameExport = false;
            this.ucVolumenUnten.IstDateinameImport = false;
            this.ucVolumenUnten.IstVerzeichnis = false;
            this.ucVolumenUnten.Isy_DisplayMember = "WertBedeutung";
            this.ucVolumenUnten.Isy_Nullable = true;
            this.ucVolumenUnten.Isy_TypeName = null;
            this.ucVolumenUnten.Isy_ValueMember = null;
            this.ucVolumenUnten.KeineEinheit = false;
            this.ucVolumenUnten.Multiline = false;
            this.ucVolumenUnten.Name = "ucVolumenUnten";
            this.ucVolumenUnten.RefCombo_EntityInListCondition = null;
            this.ucVolumenUnten.ReferenzAlsCombobox = false;
            this.ucVolumenUnten.ReferenzAlsComboboxNullable = false;
            this.ucVolumenUnten.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucVolumenUnten.StringAlsCombobox = false;
            this.ucVolumenUnten.UseCompatibleTextRendering = false;
            // 
            // ucVolumenOben
            // 
            this.ucVolumenOben.ControlPosition = 125;
            this.ucVolumenOben.DataMember = "Volumen1";
            resources.ApplyResources(this.ucVolumenOben, "ucVolumenOben");
            this.ucVolumenOben.DisplayNameLabel = "Volumen1";
            this.ucVolumenOben.FillComboWithChild = false;
            this.ucVolumenOben.GesamteBreite = false;
            this.ucVolumenOben.IndexDataControl = 1;
            this.ucVolumenOben.IstDateinameExport = false;
            this.ucVolumenOben.IstDateinameImport = false;
            this.ucVolumenOben.IstVerzeichnis = false;
            this.ucVolumenOben.Isy_DisplayMember = "WertBedeutung";
            this.ucVolumenOben.Isy_Nullable = true;
            this.ucVolumenOben.Isy_TypeName = null;
            this.ucVolumenOben.Isy_ValueMember = null;
            this.ucVolumenOben.KeineEinheit = false;
            this.ucVolumenOben.Multiline = false;
            this.ucVolumenOben.Name = "ucVolumenOben";
            this.ucVolumenOben.RefCombo_EntityInListCondition = null;
            this.ucVolumenOben.ReferenzAlsCombobox = false;
            this.ucVolumenOben.ReferenzAlsComboboxNullable = false;
            this.ucVolumenOben.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucVolumenOben.StringAlsCombobox = false;
            this.ucVolumenOben.UseCompatibleTextRendering = false;
            // 
            // ucTyp
            // 
            this.ucTyp.ControlPosition = 125;
            this.ucTyp.DataMember = "Typ";
            resources.ApplyResources(this.ucTyp, "ucTyp");
            this.ucTyp.DisplayNameLabel = "Typ";
            this.ucTyp.FillComboWithChild = false;
            this.ucTyp.GesamteBreite = false;
            this.ucTyp.IndexDataControl = 1;
            this.ucTyp.IstDateinameExport = false;
            this.ucTyp.IstDateinameImport = false;
            this.ucTyp.IstVerzeichnis = false;
            this.ucTyp.Isy_DisplayMember = "WertBedeutung";
            this.ucTyp.Isy_Nullable = true;
            this.ucTyp.Isy_TypeName = null;
            this.ucTyp.Isy_ValueMember = null;
            this.ucTyp.KeineEinheit = false;
            this.ucTyp.Multiline = false;
            this.ucTyp.Name = "ucTyp";
            this.ucTyp.RefCombo_EntityInListCondition = null;
            this.ucTyp.ReferenzAlsCombobox = false;
            this.ucTyp.ReferenzAlsComboboxNullable = false;
            this.ucTyp.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucTyp.StringAlsCombobox = false;
            this.ucTyp.UseCompatibleTextRendering = false;
            // 
            // tabPageLocation
            // 
            this.tabPageLocation.Controls.Add(this.label2);
            this.tabPageLocation.Controls.Add(this.ucZugeordneteGruppen1);
            this.tabPageLocation.Controls.Add(this.ucPlanungsstatus);
            this.tabPageLocation.Controls.Add(this.evdaniaUserControl6);
            this.tabPageLocation.Controls.Add(this.ucxyKoordinate1);
            resources.ApplyResources(this.tabPageLocation, "tabPageLocation");
            this.tabPageLocation.Name = "tabPageLocation";
            this.tabPageLocation.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ucZugeordneteGruppen1
            // 
            this.ucZugeordneteGruppen1.CustomActions = null;
            this.ucZugeordneteGruppen1.DialogIsClosed = false;
            resources.ApplyResources(this.ucZugeordneteGruppen1, "ucZugeordneteGruppen1");
            this.ucZugeordneteGruppen1.Name = "ucZugeordneteGruppen1";
            // 
            // evdaniaRefGridElemente
            // 
            resources.ApplyResources(this.evdaniaRefGridElemente, "object_6ffca286_a07e_4714_97a9_2d6fc58a86c9");
            this.evdaniaRefGridElemente.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            this.evdaniaRefGridElemente.CustomActions = null;
            this.evdaniaRefGridElemente.DialogIsClosed = false;
            this.evdaniaRefGridElemente.GridsDataSource = null;
            this.evdaniaRefGridElemente.Images.Add(((System.Drawing.Image)(resources.GetObject("object_6ffca286_a07e_4714_97a9_2d6fc58a86c9.Images"))));
            this.evdaniaRefGridElemente.Name = "object_6ffca286_a07e_4714_97a9_2d6fc58a86c9";
            this.evdaniaRefGridElemente.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.evdaniaRefGridElemente.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.evdaniaRefGridElemente.PreviewInfo.ZoomFactor = 75D;
            this.evdaniaRefGridElemente.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            this.evdaniaRefGridElemente.PrintInfo.MeasurementPrinterName = null;
            this.evdaniaRefGridElemente.PropBag = resources.GetString("object_6ffca286_a07e_4714_97a9_2d6fc58a86c9.PropBag");
            // 
            // evdaniaRefGridGruppen
            // 
            resources.ApplyResources(this.evdaniaRefGridGruppen, "evdaniaRefGridGruppen");
            this.evdaniaRefGridGruppen.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            this.evdaniaRefGridGruppen.CustomActions = null;
            this.evdaniaRefGridGruppen.DialogIsClosed = false;
            this.evdaniaRefGridGruppen.GridsDataSource = null;
            this.evdaniaRefGridGruppen.Images.Add(((System.Drawing.Image)(resources.GetObject("evdaniaRefGridGruppen.Images"))));
            this.evdaniaRefGridGruppen.Name = "evdaniaRefGridGruppen";
            this.evdaniaRefGridGruppen.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.evdaniaRefGridGruppen.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.evdaniaRefGridGruppen.PreviewInfo.ZoomFactor = 75D;
            this.evdaniaRefGridGruppen.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            this.evdaniaRefGridGruppen.PrintInfo.MeasurementPrinterName = null;
            this.evdaniaRefGridGruppen.PropBag = resources.GetString("evdaniaRefGridGruppen.PropBag");
            // 
            // ucPlanungsstatus
            // 
            this.ucPlanungsstatus.ControlPosition = 105;
            this.ucPlanungsstatus.DataClass = "SchachtDO";
            this.ucPlanungsstatus.DataMember = "Planungsstatus";
            resources.ApplyResources(this.ucPlanungsstatus, "ucPlanungsstatus");
            this.ucPlanungsstatus.DisplayNameLabel = "Planungsstatus";
            this.ucPlanungsstatus.FillComboWithChild = false;
            this.ucPlanungsstatus.GesamteBreite = false;
            this.errorProvider1.SetIconAlignment(this.ucPlanungsstatus, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucPlanungsstatus.IconAlignment"))));
            this.warningProvider.SetIconAlignment(this.ucPlanungsstatus, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucPlanungsstatus.IconAlignment1"))));
            this.ucPlanungsstatus.IndexDataControl = 1;
            this.ucPlanungsstatus.IstDateinameExport = false;
            this.ucPlanungsstatus.IstDateinameImport = false;
            this.ucPlanungsstatus.IstVerzeichnis = false;
            this.ucPlanungsstatus.Isy_DisplayMember = "WertBedeutung";
            this.ucPlanungsstatus.Isy_Nullable = true;
            this.ucPlanungsstatus.Isy_TypeName = null;
            this.ucPlanungsstatus.Isy_ValueMember = null;
            this.ucPlanungsstatus.KeineEinheit = false;
            this.ucPlanungsstatus.Multiline = false;
            this.ucPlanungsstatus.Name = "ucPlanungsstatus";
            this.ucPlanungsstatus.RefCombo_EntityInListCondition = null;
            this.ucPlanungsstatus.ReferenzAlsCombobox = false;
            this.ucPlanungsstatus.ReferenzAlsComboboxNullable = false;
            this.ucPlanungsstatus.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucPlanungsstatus.StringAlsCombobox = false;
            this.ucPlanungsstatus.UseCompatibleTextRendering = false;
            // 
            // evdaniaUserControl6
            // 
            this.evdaniaUserControl6.ControlPosition = 105;
            this.evdaniaUserControl6.DataClass = "SchachtDO";
            this.evdaniaUserControl6.DataMember = "Strasse";
            resources.ApplyResources(this.evdaniaUserControl6, "evdaniaUserControl6");
            this.evdaniaUserControl6.DisplayNameLabel = "Straße";
            this.evdaniaUserControl6.FillComboWithChild = false;
            this.evdaniaUserControl6.GesamteBreite = false;
            this.errorProvider1.SetIconAlignment(this.evdaniaUserControl6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("evdaniaUserControl6.IconAlignment"))));
            this.warningProvider.SetIconAlignment(this.evdaniaUserControl6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("evdaniaUserControl6.IconAlignment1"))));
            this.evdaniaUserControl6.IndexDataControl = 1;
            this.evdaniaUserControl6.IstDateinameExport = false;
            this.evdaniaUserControl6.IstDateinameImport = false;
            this.evdaniaUserControl6.IstVerzeichnis = false;
            this.evdaniaUserControl6.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl6.Isy_Nullable = true;
            this.evdaniaUserControl6.Isy_TypeName = null;
            this.evdaniaUserControl6.Isy_ValueMember = null;
            this.evdaniaUserControl6.KeineEinheit = false;
            this.evdaniaUserControl6.Multiline = false;
            this.evdaniaUserControl6.Name = "evdaniaUserControl6";
            this.evdaniaUserControl6.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl6.ReferenzAlsCombobox = true;
            this.evdaniaUserControl6.ReferenzAlsComboboxNullable = false;
            this.evdaniaUserControl6.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl6.StringAlsCombobox = false;
            this.evdaniaUserControl6.UseCompatibleTextRendering = false;
            // 
            // ucxyKoordinate1
            // 
            this.errorProvider1.SetIconAlignment(this.ucxyKoordinate1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucxyKoordinate1.IconAlignment"))));
            this.warningProvider.SetIconAlignment(this.ucxyKoordinate1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucxyKoordinate1.IconAlignment1"))));
            resources.ApplyResources(this.ucxyKoordinate1, "ucxyKoordinate1");
            this.ucxyKoordinate1.Name = "ucxyKoordinate1";
            // 
            // tabPageAreas
            // 
            this.tabPageAreas.Controls.Add(this.ucListeAngeschlFlaechen1);
            resources.ApplyResources(this.tabPageAreas, "tabPageAreas");
            this.tabPageAreas.Name = "tabPageAreas";
            this.tabPageAreas.UseVisualStyleBackColor = true;
            // 
            // ucListeAngeschlFlaechen1
            // 
            this.ucListeAngeschlFlaechen1.AllowAddFlaeche = true;
            this.ucListeAngeschlFlaechen1.AllowRemoveFlaeche = true;
            resources.ApplyResources(this.ucListeAngeschlFlaechen1, "ucListeAngeschlFlaechen1");
            this.ucListeAngeschlFlaechen1.Name = "ucListeAngeschlFlaechen1";
            // 
            // FrmRegenwasserbehandlung
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.ucNameKommentar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmRegenwasserbehandlung";
            this.Controls.SetChildIndex(this.bindingNavigator1, 0);
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageLocation.ResumeLayout(false);
            this.tabPageLocation.PerformLayout();
            this.ucZugeordneteGruppen1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGridElemente)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGridGruppen)).EndInit();
            this.tabPageAreas.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private UCNameKommentar ucNameKommentar1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPageLocation;
        private System.Windows.Forms.TabPage tabPageAreas;
        private Evdania.Gui.Forms.EvdaniaUserControl ucTyp;
        private Evdania.Gui.Forms.EvdaniaUserControl ucVolumenOben;
        private Evdania.Gui.Forms.EvdaniaUserControl ucVolumenUnten;
        private UCXYKoordinate ucxyKoordinate1;
        private Evdania.Gui.Forms.EvdaniaUserControl evdaniaUserControl6;
        private Evdania.Gui.Forms.EvdaniaUserControl ucPlanungsstatus;
        private UCVersickerung ucVersickerung1;
        private UCUeberlauf ucUeberlauf1;
        private UCVersickerung ucVersickerung2;
        private UCRegenwasserbehandlungAbfluss ucRegenwasserbehandlungAbfluss1;
        private UcZugeordneteGruppen ucZugeordneteGruppen1;
        private Evdania.Gui.Forms.EvdaniaRefGrid evdaniaRefGridElemente;
        private Evdania.Gui.Forms.EvdaniaRefGrid evdaniaRefGridGruppen;
        private System.Windows.Forms.Label label2;
        private Evdania.Gui.Forms.EvdaniaUserControl ucFlaeche;
        private UCRegenwasserbehandlungDrosselEB ucRegenwasserbehandlungDrosselEb2;
        private System.Windows.Forms.Button btnTakeKante;
        private Evdania.Gui.Forms.EvdaniaUserControl ucHaltung;
        private ucRwbEntleerung ucRwbEntleerung;
        private UCListeAngeschlFlaechen ucListeAngeschlFlaechen1;
    }
}
