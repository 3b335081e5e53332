using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    public partial class FrmFlaecheFlurstueck
    {
        private IContainer components;
        private UCNameKommentar ucNameKommentar;
        private TabControl tabControl;
        private TabPage tabAllgemein;
        private UCListeAngeschlFlaechen ucListeAngeschlFlaechen;
        private EvdaniaUserControl ucFlurstuecknummer;
        private EvdaniaUserControl ucGroesse;
        private Button btnTakePolyline;
        private EvdaniaUserControl ucBefestigteFlaeche;
        private EvdaniaUserControl ucUnbefestigteFlaeche;
        private EvdaniaUserControl ucRestflaeche;
        private EvdaniaUserControl ucSumme;
        private EvdaniaRefGrid evdaniaRefGridGruppen;
        private UcFlaecheRefsHaltungRwbRegenschr ucFlaecheRefsHaltungRwbRegenschr1;
        private Button btnRestflaecheErzeugen;
        private ComboBox cmbAbflussparameter;
        private ContextMenuStrip contextMenuStrip1;
        private GroupBox grpRestflaeche;
        private Label lblAbflussparameter;
        private Label lblGruppen;
        private UcZugeordneteGruppen ucZugeordneteGruppen1;
        private EvdaniaRefGrid evdaniaRefGridZugeordnet;
        private EvdaniaRefGrid evdaniaRefGrid1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(FrmFlaecheFlurstueck));
            ucNameKommentar = new UCNameKommentar();
            tabControl = new TabControl();
            tabAllgemein = new TabPage();
            lblGruppen = new Label();
            grpRestflaeche = new GroupBox();
            btnRestflaecheErzeugen = new Button();
            cmbAbflussparameter = new ComboBox();
            lblAbflussparameter = new Label();
            ucZugeordneteGruppen1 = new UcZugeordneteGruppen();
            evdaniaRefGridZugeordnet = new EvdaniaRefGrid(components);
            evdaniaRefGrid1 = new EvdaniaRefGrid(components);
            ucFlaecheRefsHaltungRwbRegenschr1 = new UcFlaecheRefsHaltungRwbRegenschr();
            ucBefestigteFlaeche = new EvdaniaUserControl();
            ucUnbefestigteFlaeche = new EvdaniaUserControl();
            ucRestflaeche = new EvdaniaUserControl();
            ucSumme = new EvdaniaUserControl();
            ucListeAngeschlFlaechen = new UCListeAngeschlFlaechen();
            ucFlurstuecknummer = new EvdaniaUserControl();
            ucGroesse = new EvdaniaUserControl();
            btnTakePolyline = new Button();
            evdaniaRefGridGruppen = new EvdaniaRefGrid(components);
            contextMenuStrip1 = new ContextMenuStrip(components);
            ((ISupportInitialize)bindingSource1).BeginInit();
            ((ISupportInitialize)errorProvider1).BeginInit();
            ((ISupportInitialize)warningProvider).BeginInit();
            tabControl.SuspendLayout();
            tabAllgemein.SuspendLayout();
            grpRestflaeche.SuspendLayout();
            ucZugeordneteGruppen1.SuspendLayout();
            ((ISupportInitialize)evdaniaRefGridZugeordnet).BeginInit();
            ((ISupportInitialize)evdaniaRefGrid1).BeginInit();
            ((ISupportInitialize)evdaniaRefGridGruppen).BeginInit();
            SuspendLayout();
            // 
            // ucNameKommentar
            // 
            resources.ApplyResources(ucNameKommentar, "ucNameKommentar");
            ucNameKommentar.Name = "ucNameKommentar";
            // 
            // tabControl
            // 
            tabControl.Controls.Add(tabAllgemein);
            resources.ApplyResources(tabControl, "tabControl");
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            // 
            // tabAllgemein
            // 
            tabAllgemein.Controls.Add(lblGruppen);
            tabAllgemein.Controls.Add(grpRestflaeche);
            tabAllgemein.Controls.Add(ucZugeordneteGruppen1);
            tabAllgemein.Controls.Add(ucFlaecheRefsHaltungRwbRegenschr1);
            tabAllgemein.Controls.Add(ucBefestigteFlaeche);
            tabAllgemein.Controls.Add(ucUnbefestigteFlaeche);
            tabAllgemein.Controls.Add(ucRestflaeche);
            tabAllgemein.Controls.Add(ucSumme);
            tabAllgemein.Controls.Add(ucListeAngeschlFlaechen);
            tabAllgemein.Controls.Add(ucFlurstuecknummer);
            tabAllgemein.Controls.Add(ucGroesse);
            tabAllgemein.Controls.Add(btnTakePolyline);
            resources.ApplyResources(tabAllgemein, "tabAllgemein");
            tabAllgemein.Name = "tabAllgemein";
            tabAllgemein.UseVisualStyleBackColor = true;
            // 
            // lblGruppen
            // 
            resources.ApplyResources(lblGruppen, "lblGruppen");
            lblGruppen.Name = "lblGruppen";
            // 
            // grpRestflaeche
            // 
            grpRestflaeche.Controls.Add(btnRestflaecheErzeugen);
            grpRestflaeche.Controls.Add(cmbAbflussparameter);
            grpRestflaeche.Controls.Add(lblAbflussparameter);
            resources.ApplyResources(grpRestflaeche, "grpRestflaeche");
            grpRestflaeche.Name = "grpRestflaeche";
            grpRestflaeche.TabStop = false;
            // 
            // btnRestflaecheErzeugen
            // 
            resources.ApplyResources(btnRestflaecheErzeugen, "btnRestflaecheErzeugen");
            btnRestflaecheErzeugen.Name = "btnRestflaecheErzeugen";
            toolTip1.SetToolTip(btnRestflaecheErzeugen, resources.GetString("btnRestflaecheErzeugen.ToolTip"));
            btnRestflaecheErzeugen.UseVisualStyleBackColor = true;
            btnRestflaecheErzeugen.Click += new EventHandler(btnRestflaecheErzeugen_Click);
            // 
            // cmbAbflussparameter
            // 
            cmbAbflussparameter.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAbflussparameter.FormattingEnabled = true;
            resources.ApplyResources(cmbAbflussparameter, "cmbAbflussparameter");
            cmbAbflussparameter.Name = "cmbAbflussparameter";
            // 
            // lblAbflussparameter
            // 
            resources.ApplyResources(lblAbflussparameter, "lblAbflussparameter");
            lblAbflussparameter.Name = "lblAbflussparameter";
            // 
            // ucZugeordneteGruppen1
            // 
            resources.ApplyResources(ucZugeordneteGruppen1, "ucZugeordneteGruppen1");
            ucZugeordneteGruppen1.Name = "ucZugeordneteGruppen1";
            // 
            // evdaniaRefGridZugeordnet
            // 
            resources.ApplyResources(evdaniaRefGridZugeordnet, "object_67c66763_dc20_4e54_9228_681469013a82");
            evdaniaRefGridZugeordnet.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            evdaniaRefGridZugeordnet.GridsDataSource = null;
            evdaniaRefGridZugeordnet.Images.Add((Image)resources.GetObject("object_67c66763_dc20_4e54_9228_681469013a82.Images"));
            evdaniaRefGridZugeordnet.Name = "object_67c66763_dc20_4e54_9228_681469013a82";
            evdaniaRefGridZugeordnet.PreviewInfo.Location = new Point(0, 0);
            evdaniaRefGridZugeordnet.PreviewInfo.Size = new Size(0, 0);
            evdaniaRefGridZugeordnet.PreviewInfo.ZoomFactor = 75D;
            evdaniaRefGridZugeordnet.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            evdaniaRefGridZugeordnet.PrintInfo.MeasurementPrinterName = null;
            evdaniaRefGridZugeordnet.PrintInfo.PageSettings = (PageSettings)resources.GetObject("object_67c66763_dc20_4e54_9228_681469013a82.PrintInfo.PageSettings");
            evdaniaRefGridZugeordnet.UseCompatibleTextRendering = false;
            evdaniaRefGridZugeordnet.PropBag = resources.GetString("object_67c66763_dc20_4e54_9228_681469013a82.PropBag");
            // 
            // evdaniaRefGrid1
            // 
            resources.ApplyResources(evdaniaRefGrid1, "evdaniaRefGrid1");
            evdaniaRefGrid1.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            evdaniaRefGrid1.GridsDataSource = null;
            evdaniaRefGrid1.Images.Add((Image)resources.GetObject("evdaniaRefGrid1.Images"));
            evdaniaRefGrid1.Name = "evdaniaRefGrid1";
            evdaniaRefGrid1.PreviewInfo.Location = new Point(0, 0);
            evdaniaRefGrid1.PreviewInfo.Size = new Size(0, 0);
            evdaniaRefGrid1.PreviewInfo.ZoomFactor = 75D;
            evdaniaRefGrid1.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            evdaniaRefGrid1.PrintInfo.MeasurementPrinterName = null;
            evdaniaRefGrid1.PrintInfo.PageSettings = (PageSettings)resources.GetObject("evdaniaRefGrid1.PrintInfo.PageSettings");
            evdaniaRefGrid1.UseCompatibleTextRendering = false;
            evdaniaRefGrid1.PropBag = resources.GetString("evdaniaRefGrid1.PropBag");
            // 
            // ucFlaecheRefsHaltungRwbRegenschr1
            // 
            resources.ApplyResources(ucFlaecheRefsHaltungRwbRegenschr1, "ucFlaecheRefsHaltungRwbRegenschr1");
            ucFlaecheRefsHaltungRwbRegenschr1.Name = "ucFlaecheRefsHaltungRwbRegenschr1";
            // 
            // ucBefestigteFlaeche
            // 
            ucBefestigteFlaeche.ControlPosition = 120;
            ucBefestigteFlaeche.DataClass = "FlurstueckDO";
            ucBefestigteFlaeche.DataMember = "BefestigteFlaeche";
            resources.ApplyResources(ucBefestigteFlaeche, "ucBefestigteFlaeche");
            ucBefestigteFlaeche.DisplayNameLabel = "Befestigte Fläche";
            ucBefestigteFlaeche.FillComboWithChild = false;
            ucBefestigteFlaeche.GesamteBreite = false;
            ucBefestigteFlaeche.IndexDataControl = 1;
            ucBefestigteFlaeche.IstDateinameExport = false;
            ucBefestigteFlaeche.IstDateinameImport = false;
            ucBefestigteFlaeche.Isy_DisplayMember = "WertBedeutung";
            ucBefestigteFlaeche.Isy_Nullable = true;
            ucBefestigteFlaeche.Isy_TypeName = null;
            ucBefestigteFlaeche.Isy_ValueMember = null;
            ucBefestigteFlaeche.KeineEinheit = false;
            ucBefestigteFlaeche.Multiline = false;
            ucBefestigteFlaeche.Name = "ucBefestigteFlaeche";
            ucBefestigteFlaeche.RefCombo_EntityInListCondition = (Func<IBusinessEntity, bool>)null;
            ucBefestigteFlaeche.ReferenzAlsCombobox = false;
            ucBefestigteFlaeche.ScrollbarsBeiTextfeld = ScrollBars.None;
            ucBefestigteFlaeche.StringAlsCombobox = false;
            ucBefestigteFlaeche.UseCompatibleTextRendering = false;
            // 
            // ucUnbefestigteFlaeche
            // 
            ucUnbefestigteFlaeche.ControlPosition = 120;
            ucUnbefestigteFlaeche.DataClass = "FlurstueckDO";
            ucUnbefestigteFlaeche.DataMember = "UnbefestigteFlaeche";
            resources.ApplyResources(ucUnbefestigteFlaeche, "ucUnbefestigteFlaeche");
            ucUnbefestigteFlaeche.DisplayNameLabel = "Unbefestigte Fläche";
            ucUnbefestigteFlaeche.FillComboWithChild = false;
            ucUnbefestigteFlaeche.GesamteBreite = false;
            ucUnbefestigteFlaeche.IndexDataControl = 1;
            ucUnbefestigteFlaeche.IstDateinameExport = false;
            ucUnbefestigteFlaeche.IstDateinameImport = false;
            ucUnbefestigteFlaeche.Isy_DisplayMember = "WertBedeutung";
            ucUnbefestigteFlaeche.Isy_Nullable = true;
            ucUnbefestigteFlaeche.Isy_TypeName = null;
            ucUnbefestigteFlaeche.Isy_ValueMember = null;
            ucUnbefestigteFlaeche.KeineEinheit = false;
            ucUnbefestigteFlaeche.Multiline = false;
            ucUnbefestigteFlaeche.Name = "ucUnbefestigteFlaeche";
            ucUnbefestigteFlaeche.RefCombo_EntityInListCondition = (Func<IBusinessEntity, bool>)null;
            ucUnbefestigteFlaeche.ReferenzAlsCombobox = false;
            ucUnbefestigteFlaeche.ScrollbarsBeiTextfeld = ScrollBars.None;
            ucUnbefestigteFlaeche.StringAlsCombobox = false;
            ucUnbefestigteFlaeche.UseCompatibleTextRendering = false;
            // 
            // ucRestflaeche
            // 
            ucRestflaeche.ControlPosition = 120;
            ucRestflaeche.DataClass = "FlurstueckDO";
            ucRestflaeche.DataMember = "Restflaeche";
            resources.ApplyResources(ucRestflaeche, "ucRestflaeche");
            ucRestflaeche.DisplayNameLabel = "Rest";
            ucRestflaeche.FillComboWithChild = false;
            ucRestflaeche.GesamteBreite = false;
            ucRestflaeche.IndexDataControl = 1;
            ucRestflaeche.IstDateinameExport = false;
            ucRestflaeche.IstDateinameImport = false;
            ucRestflaeche.Isy_DisplayMember = "WertBedeutung";
            ucRestflaeche.Isy_Nullable = true;
            ucRestflaeche.Isy_TypeName = null;
            ucRestflaeche.Isy_ValueMember = null;
            ucRestflaeche.KeineEinheit = false;
            ucRestflaeche.Multiline = false;
            ucRestflaeche.Name = "ucRestflaeche";
            ucRestflaeche.RefCombo_EntityInListCondition = (Func<IBusinessEntity, bool>)null;
            ucRestflaeche.ReferenzAlsCombobox = false;
            ucRestflaeche.ScrollbarsBeiTextfeld = ScrollBars.None;
            ucRestflaeche.StringAlsCombobox = false;
            ucRestflaeche.UseCompatibleTextRendering = false;
            // 
            // ucSumme
            // 
            ucSumme.ControlPosition = 120;
            ucSumme.DataClass = "FlurstueckDO";
            ucSumme.DataMember = "Groesse";
            resources.ApplyResources(ucSumme, "ucSumme");
            ucSumme.DisplayNameLabel = "Summe Einzelflächen";
            ucSumme.FillComboWithChild = false;
            ucSumme.GesamteBreite = false;
            ucSumme.IndexDataControl = 1;
            ucSumme.IstDateinameExport = false;
            ucSumme.IstDateinameImport = false;
            ucSumme.Isy_DisplayMember = "WertBedeutung";
            ucSumme.Isy_Nullable = true;
            ucSumme.Isy_TypeName = null;
            ucSumme.Isy_ValueMember = null;
            ucSumme.KeineEinheit = false;
            ucSumme.Multiline = false;
            ucSumme.Name = "ucSumme";
            ucSumme.RefCombo_EntityInListCondition = (Func<IBusinessEntity, bool>)null;
            ucSumme.ReferenzAlsCombobox = false;
            ucSumme.ScrollbarsBeiTextfeld = ScrollBars.None;
            ucSumme.StringAlsCombobox = false;
            ucSumme.UseCompatibleTextRendering = false;
            // 
            // ucListeAngeschlFlaechen
            // 
            ucListeAngeschlFlaechen.AllowAddFlaeche = true;
            ucListeAngeschlFlaechen.AllowRemoveFlaeche = true;
            resources.ApplyResources(ucListeAngeschlFlaechen, "ucListeAngeschlFlaechen");
            ucListeAngeschlFlaechen.Name = "ucListeAngeschlFlaechen";
            // 
            // ucFlurstuecknummer
            // 
            ucFlurstuecknummer.ControlPosition = 100;
            ucFlurstuecknummer.DataClass = "FlurstueckDO";
            ucFlurstuecknummer.DataMember = "Flurstuecknummer";
            resources.ApplyResources(ucFlurstuecknummer, "ucFlurstuecknummer");
            ucFlurstuecknummer.DisplayNameLabel = "Flurstücknummer";
            ucFlurstuecknummer.FillComboWithChild = false;
            ucFlurstuecknummer.GesamteBreite = false;
            ucFlurstuecknummer.IndexDataControl = 1;
            ucFlurstuecknummer.IstDateinameExport = false;
            ucFlurstuecknummer.IstDateinameImport = false;
            ucFlurstuecknummer.Isy_DisplayMember = "WertBedeutung";
            ucFlurstuecknummer.Isy_Nullable = true;
            ucFlurstuecknummer.Isy_TypeName = null;
            ucFlurstuecknummer.Isy_ValueMember = null;
            ucFlurstuecknummer.KeineEinheit = false;
            ucFlurstuecknummer.Multiline = false;
            ucFlurstuecknummer.Name = "ucFlurstuecknummer";
            ucFlurstuecknummer.RefCombo_EntityInListCondition = (Func<IBusinessEntity, bool>)null;
            ucFlurstuecknummer.ReferenzAlsCombobox = false;
            ucFlurstuecknummer.ScrollbarsBeiTextfeld = ScrollBars.None;
            ucFlurstuecknummer.StringAlsCombobox = false;
            ucFlurstuecknummer.UseCompatibleTextRendering = false;
            // 
            // ucGroesse
            // 
            ucGroesse.ControlPosition = 120;
            ucGroesse.DataClass = "FlurstueckDO";
            ucGroesse.DataMember = "GroesseGeom";
            resources.ApplyResources(ucGroesse, "ucGroesse");
            ucGroesse.DisplayNameLabel = "Flurstückgröße";
            ucGroesse.FillComboWithChild = false;
            ucGroesse.GesamteBreite = false;
            ucGroesse.IndexDataControl = 1;
            ucGroesse.IstDateinameExport = false;
            ucGroesse.IstDateinameImport = false;
            ucGroesse.Isy_DisplayMember = "WertBedeutung";
            ucGroesse.Isy_Nullable = true;
            ucGroesse.Isy_TypeName = null;
            ucGroesse.Isy_ValueMember = null;
            ucGroesse.KeineEinheit = false;
            ucGroesse.Multiline = false;
            ucGroesse.Name = "ucGroesse";
            ucGroesse.RefCombo_EntityInListCondition = (Func<IBusinessEntity, bool>)null;
            ucGroesse.ReferenzAlsCombobox = false;
            ucGroesse.ScrollbarsBeiTextfeld = ScrollBars.None;
            ucGroesse.StringAlsCombobox = false;
            ucGroesse.UseCompatibleTextRendering = false;
            // 
            // btnTakePolyline
            // 
            resources.ApplyResources(btnTakePolyline, "btnTakePolyline");
            btnTakePolyline.Name = "btnTakePolyline";
            btnTakePolyline.Tag = "DoSetEnable";
            toolTip1.SetToolTip(btnTakePolyline, resources.GetString("btnTakePolyline.ToolTip"));
            btnTakePolyline.UseVisualStyleBackColor = true;
            btnTakePolyline.Click += new EventHandler(btnTakePolyline_Click);
            // 
            // evdaniaRefGridGruppen
            // 
            resources.ApplyResources(evdaniaRefGridGruppen, "evdaniaRefGridGruppen");
            evdaniaRefGridGruppen.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            evdaniaRefGridGruppen.GridsDataSource = null;
            evdaniaRefGridGruppen.Images.Add((Image)resources.GetObject("evdaniaRefGridGruppen.Images"));
            evdaniaRefGridGruppen.Name = "evdaniaRefGridGruppen";
            evdaniaRefGridGruppen.PreviewInfo.Location = new Point(0, 0);
            evdaniaRefGridGruppen.PreviewInfo.Size = new Size(0, 0);
            evdaniaRefGridGruppen.PreviewInfo.ZoomFactor = 75D;
            evdaniaRefGridGruppen.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            evdaniaRefGridGruppen.PrintInfo.MeasurementPrinterName = null;
            evdaniaRefGridGruppen.PrintInfo.PageSettings = (PageSettings)resources.GetObject("evdaniaRefGridGruppen.PrintInfo.PageSettings");
            evdaniaRefGridGruppen.UseCompatibleTextRendering = false;
            evdaniaRefGridGruppen.PropBag = resources.GetString("evdaniaRefGridGruppen.PropBag");
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(contextMenuStrip1, "contextMenuStrip1");
            // 
            // FrmFlaecheFlurstueck
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabControl);
            Controls.Add(ucNameKommentar);
            Name = "FrmFlaecheFlurstueck";
            Load += new EventHandler(FrmFlaecheFlurstueck_Load);
            Controls.SetChildIndex(ucNameKommentar, 0);
            Controls.SetChildIndex(tabControl, 0);
            ((ISupportInitialize)bindingSource1).EndInit();
            ((ISupportInitialize)errorProvider1).EndInit();
            ((ISupportInitialize)warningProvider).EndInit();
            tabControl.ResumeLayout(false);
            tabAllgemein.ResumeLayout(false);
            tabAllgemein.PerformLayout();
            grpRestflaeche.ResumeLayout(false);
            grpRestflaeche.PerformLayout();
            ucZugeordneteGruppen1.ResumeLayout(false);
            ((ISupportInitialize)evdaniaRefGridZugeordnet).EndInit();
            ((ISupportInitialize)evdaniaRefGrid1).EndInit();
            ((ISupportInitialize)evdaniaRefGridGruppen).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
