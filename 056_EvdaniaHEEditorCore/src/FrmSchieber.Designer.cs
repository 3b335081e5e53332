using C1.Win.Sizer;
using Evdania.Gui.Controls;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    partial class FrmSchieber
    {
        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSchieber));
            this.grundSeitenauslassDOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.knotenDOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ucNameKommentar1 = new Evdania.HE_Editor.Core.UCNameKommentar();
            this.tabPageLage = new System.Windows.Forms.TabPage();
            this.ucPlanungsstatus = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSchachtObenUnten1 = new Evdania.HE_Editor.Core.UCSchachtObenUnten();
            this.tabPageGrundSeitenauslass = new System.Windows.Forms.TabPage();
            this.c1Sizer1 = new C1.Win.Sizer.C1Sizer();
            this.ucMaxOeffnungsweite = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAktOeffnungsweite = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.btnKennlinie = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.ucZugeordneteGruppen1 = new Evdania.HE_Editor.Core.UcZugeordneteGruppen();
            this.evdaniaUserControl1 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucGeometrie2 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.evdaniaUserControl3 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAnfangsstellung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucOeffnungszeit = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAuslassbeiwert = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.pageEreignisbilanzierung = new System.Windows.Forms.TabPage();
            this.ucEreignisbilanzierung1 = new Evdania.HE_Editor.Core.UCEreignisbilanzierung();
            this.tabZusatztext = new System.Windows.Forms.TabPage();
            this.ucZusatztext1 = new Evdania.HE_Editor.Core.UCZusatztext();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundSeitenauslassDOBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.knotenDOBindingSource)).BeginInit();
            this.tabPageLage.SuspendLayout();
            this.tabPageGrundSeitenauslass.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).BeginInit();
            this.c1Sizer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.pageEreignisbilanzierung.SuspendLayout();
            this.tabZusatztext.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindingNavigator1
            // 
            resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
            // 
            // grundSeitenauslassDOBindingSource
            // 
            this.grundSeitenauslassDOBindingSource.DataSource = typeof(Extran.Data.DataObjects.GrundSeitenauslassDO);
            // 
            // knotenDOBindingSource
            // 
            this.knotenDOBindingSource.DataSource = typeof(Extran.Data.DataObjects.KnotenDO);
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // tabPageLage
            // 
            this.tabPageLage.Controls.Add(this.ucPlanungsstatus);
            this.tabPageLage.Controls.Add(this.ucSchachtObenUnten1);
            resources.ApplyResources(this.tabPageLage, "tabPageLage");
            this.tabPageLage.Name = "tabPageLage";
            this.tabPageLage.UseVisualStyleBackColor = true;
            // 
            // ucPlanungsstatus
            // 
            this.ucPlanungsstatus.DataClass = "AuslassDO";
            this.ucPlanungsstatus.DataMember = "Planungsstatus";
            resources.ApplyResources(this.ucPlanungsstatus, "ucPlanungsstatus");
            this.ucPlanungsstatus.DisplayNameLabel = "Planungsstatus";
            this.ucPlanungsstatus.FillComboWithChild = false;
            this.ucPlanungsstatus.GesamteBreite = false;
            this.ucPlanungsstatus.IndexDataControl = ((byte)(3));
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
            // ucSchachtObenUnten1
            // 
            resources.ApplyResources(this.ucSchachtObenUnten1, "ucSchachtObenUnten1");
            this.ucSchachtObenUnten1.Name = "ucSchachtObenUnten1";
            this.ucSchachtObenUnten1.ShowBtnSchaechteTauschen = false;
            // 
            // tabPageGrundSeitenauslass
            // 
            this.tabPageGrundSeitenauslass.Controls.Add(this.c1Sizer1);
            resources.ApplyResources(this.tabPageGrundSeitenauslass, "tabPageGrundSeitenauslass");
            this.tabPageGrundSeitenauslass.Name = "tabPageGrundSeitenauslass";
            this.tabPageGrundSeitenauslass.UseVisualStyleBackColor = true;
            // 
            // c1Sizer1
            // 
            this.c1Sizer1.AutoSizeMode = C1.Win.Sizer.AutoSizeEnum.None;
            this.c1Sizer1.Controls.Add(this.ucMaxOeffnungsweite);
            this.c1Sizer1.Controls.Add(this.ucAktOeffnungsweite);
            this.c1Sizer1.Controls.Add(this.btnKennlinie);
            this.c1Sizer1.Controls.Add(this.label5);
            this.c1Sizer1.Controls.Add(this.ucZugeordneteGruppen1);
            this.c1Sizer1.Controls.Add(this.evdaniaUserControl1);
            this.c1Sizer1.Controls.Add(this.ucGeometrie2);
            this.c1Sizer1.Controls.Add(this.evdaniaUserControl3);
            this.c1Sizer1.Controls.Add(this.ucAnfangsstellung);
            this.c1Sizer1.Controls.Add(this.ucOeffnungszeit);
            this.c1Sizer1.Controls.Add(this.ucAuslassbeiwert);
            resources.ApplyResources(this.c1Sizer1, "c1Sizer1");
            this.c1Sizer1.GridDefinition = "97.73371104815864:False:False;\t98.86039886039886:False:False;";
            this.c1Sizer1.Name = "c1Sizer1";
            // 
            // ucMaxOeffnungsweite
            // 
            this.ucMaxOeffnungsweite.ControlPosition = ((byte)(105));
            this.ucMaxOeffnungsweite.DataClass = "SchieberDO";
            this.ucMaxOeffnungsweite.DataMember = "MaxOeffnungsweite";
            resources.ApplyResources(this.ucMaxOeffnungsweite, "ucMaxOeffnungsweite");
            this.ucMaxOeffnungsweite.DisplayNameLabel = "Max. Öffnungsweite";
            this.ucMaxOeffnungsweite.FillComboWithChild = false;
            this.ucMaxOeffnungsweite.GesamteBreite = false;
            this.ucMaxOeffnungsweite.IndexDataControl = ((byte)(1));
            this.ucMaxOeffnungsweite.IstDateinameExport = false;
            this.ucMaxOeffnungsweite.IstDateinameImport = false;
            this.ucMaxOeffnungsweite.IstVerzeichnis = false;
            this.ucMaxOeffnungsweite.Isy_DisplayMember = "WertBedeutung";
            this.ucMaxOeffnungsweite.Isy_Nullable = true;
            this.ucMaxOeffnungsweite.Isy_TypeName = null;
            this.ucMaxOeffnungsweite.Isy_ValueMember = null;
            this.ucMaxOeffnungsweite.KeineEinheit = false;
            this.ucMaxOeffnungsweite.Multiline = false;
            this.ucMaxOeffnungsweite.Name = "ucMaxOeffnungsweite";
            this.ucMaxOeffnungsweite.RefCombo_EntityInListCondition = null;
            this.ucMaxOeffnungsweite.ReferenzAlsCombobox = false;
            this.ucMaxOeffnungsweite.ReferenzAlsComboboxNullable = false;
            this.ucMaxOeffnungsweite.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucMaxOeffnungsweite.StringAlsCombobox = false;
            this.ucMaxOeffnungsweite.UseCompatibleTextRendering = false;
            // 
            // ucAktOeffnungsweite
            // 
            this.ucAktOeffnungsweite.ControlPosition = ((byte)(105));
            this.ucAktOeffnungsweite.DataClass = "SchieberDO";
            this.ucAktOeffnungsweite.DataMember = "AktOeffnungsweite";
            resources.ApplyResources(this.ucAktOeffnungsweite, "ucAktOeffnungsweite");
            this.ucAktOeffnungsweite.DisplayNameLabel = "Akt. Öffnungsweite";
            this.ucAktOeffnungsweite.FillComboWithChild = false;
            this.ucAktOeffnungsweite.GesamteBreite = false;
            this.ucAktOeffnungsweite.IndexDataControl = ((byte)(1));
            this.ucAktOeffnungsweite.IstDateinameExport = false;
            this.ucAktOeffnungsweite.IstDateinameImport = false;
            this.ucAktOeffnungsweite.IstVerzeichnis = false;
            this.ucAktOeffnungsweite.Isy_DisplayMember = "WertBedeutung";
            this.ucAktOeffnungsweite.Isy_Nullable = true;
            this.ucAktOeffnungsweite.Isy_TypeName = null;
            this.ucAktOeffnungsweite.Isy_ValueMember = null;
            this.ucAktOeffnungsweite.KeineEinheit = false;
            this.ucAktOeffnungsweite.Multiline = false;
            this.ucAktOeffnungsweite.Name = "ucAktOeffnungsweite";
            this.ucAktOeffnungsweite.RefCombo_EntityInListCondition = null;
            this.ucAktOeffnungsweite.ReferenzAlsCombobox = false;
            this.ucAktOeffnungsweite.ReferenzAlsComboboxNullable = false;
            this.ucAktOeffnungsweite.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAktOeffnungsweite.StringAlsCombobox = false;
            this.ucAktOeffnungsweite.UseCompatibleTextRendering = false;
            // 
            // btnKennlinie
            // 
            resources.ApplyResources(this.btnKennlinie, "btnKennlinie");
            this.btnKennlinie.Name = "btnKennlinie";
            this.btnKennlinie.UseVisualStyleBackColor = true;
            this.btnKennlinie.Click += new System.EventHandler(this.btnKennlinie_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // ucZugeordneteGruppen1
            // 
            resources.ApplyResources(this.ucZugeordneteGruppen1, "ucZugeordneteGruppen1");
            this.ucZugeordneteGruppen1.Name = "ucZugeordneteGruppen1";
            // 
            // evdaniaUserControl1
            // 
            this.evdaniaUserControl1.ControlPosition = ((byte)(105));
            this.evdaniaUserControl1.DataClass = "SchieberDO";
            this.evdaniaUserControl1.DataMember = "MaximaleHubhoehe";
            resources.ApplyResources(this.evdaniaUserControl1, "evdaniaUserControl1");
            this.evdaniaUserControl1.DisplayNameLabel = "Maximale Hubhöhe";
            this.evdaniaUserControl1.FillComboWithChild = false;
            this.evdaniaUserControl1.GesamteBreite = false;
            this.evdaniaUserControl1.IndexDataControl = ((byte)(1));
            this.evdaniaUserControl1.IstDateinameExport = false;
            this.evdaniaUserControl1.IstDateinameImport = false;
            this.evdaniaUserControl1.IstVerzeichnis = false;
            this.evdaniaUserControl1.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl1.Isy_Nullable = true;
            this.evdaniaUserControl1.Isy_TypeName = null;
            this.evdaniaUserControl1.Isy_ValueMember = null;
            this.evdaniaUserControl1.KeineEinheit = false;
            this.evdaniaUserControl1.Multiline = false;
            this.evdaniaUserControl1.Name = "evdaniaUserControl1";
            this.evdaniaUserControl1.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl1.ReferenzAlsCombobox = false;
            this.evdaniaUserControl1.ReferenzAlsComboboxNullable = false;
            this.evdaniaUserControl1.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl1.StringAlsCombobox = false;
            this.evdaniaUserControl1.UseCompatibleTextRendering = false;
            // 
            // ucGeometrie2
            // 
            this.ucGeometrie2.ControlPosition = ((byte)(105));
            this.ucGeometrie2.DataClass = "SchieberDO";
            this.ucGeometrie2.DataMember = "Geometrie2MM";
            resources.ApplyResources(this.ucGeometrie2, "ucGeometrie2");
            this.ucGeometrie2.DisplayNameLabel = "Schieberbreite";
            this.ucGeometrie2.FillComboWithChild = false;
            this.ucGeometrie2.GesamteBreite = false;
            this.ucGeometrie2.IndexDataControl = ((byte)(1));
            this.ucGeometrie2.IstDateinameExport = false;
            this.ucGeometrie2.IstDateinameImport = false;
            this.ucGeometrie2.IstVerzeichnis = false;
            this.ucGeometrie2.Isy_DisplayMember = "WertBedeutung";
            this.ucGeometrie2.Isy_Nullable = true;
            this.ucGeometrie2.Isy_TypeName = null;
            this.ucGeometrie2.Isy_ValueMember = null;
            this.ucGeometrie2.KeineEinheit = false;
            this.ucGeometrie2.Multiline = false;
            this.ucGeometrie2.Name = "ucGeometrie2";
            this.ucGeometrie2.RefCombo_EntityInListCondition = null;
            this.ucGeometrie2.ReferenzAlsCombobox = false;
            this.ucGeometrie2.ReferenzAlsComboboxNullable = false;
            this.ucGeometrie2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucGeometrie2.StringAlsCombobox = false;
            this.ucGeometrie2.UseCompatibleTextRendering = false;
            // 
            // evdaniaUserControl3
            // 
            this.evdaniaUserControl3.DataClass = "SchieberDO";
            this.evdaniaUserControl3.DataMember = "ProfiltypSchieber";
            resources.ApplyResources(this.evdaniaUserControl3, "evdaniaUserControl3");
            this.evdaniaUserControl3.DisplayNameLabel = "Profiltyp";
            this.evdaniaUserControl3.FillComboWithChild = false;
            this.evdaniaUserControl3.GesamteBreite = false;
            this.evdaniaUserControl3.IndexDataControl = ((byte)(3));
            this.evdaniaUserControl3.IstDateinameExport = false;
            this.evdaniaUserControl3.IstDateinameImport = false;
            this.evdaniaUserControl3.IstVerzeichnis = false;
            this.evdaniaUserControl3.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl3.Isy_Nullable = true;
            this.evdaniaUserControl3.Isy_TypeName = null;
            this.evdaniaUserControl3.Isy_ValueMember = null;
            this.evdaniaUserControl3.KeineEinheit = false;
            this.evdaniaUserControl3.Multiline = false;
            this.evdaniaUserControl3.Name = "evdaniaUserControl3";
            this.evdaniaUserControl3.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl3.ReferenzAlsCombobox = false;
            this.evdaniaUserControl3.ReferenzAlsComboboxNullable = false;
            this.evdaniaUserControl3.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl3.StringAlsCombobox = false;
            this.evdaniaUserControl3.UseCompatibleTextRendering = false;
            // 
            // ucAnfangsstellung
            // 
            this.ucAnfangsstellung.ControlPosition = ((byte)(105));
            this.ucAnfangsstellung.DataClass = "SchieberDO";
            this.ucAnfangsstellung.DataMember = "Anfangsstellung";
            resources.ApplyResources(this.ucAnfangsstellung, "ucAnfangsstellung");
            this.ucAnfangsstellung.DisplayNameLabel = "Anfangsstellung";
            this.ucAnfangsstellung.FillComboWithChild = false;
            this.ucAnfangsstellung.GesamteBreite = false;
            this.ucAnfangsstellung.IndexDataControl = ((byte)(1));
            this.ucAnfangsstellung.IstDateinameExport = false;
            this.ucAnfangsstellung.IstDateinameImport = false;
            this.ucAnfangsstellung.IstVerzeichnis = false;
            this.ucAnfangsstellung.Isy_DisplayMember = "WertBedeutung";
            this.ucAnfangsstellung.Isy_Nullable = true;
            this.ucAnfangsstellung.Isy_TypeName = null;
            this.ucAnfangsstellung.Isy_ValueMember = null;
            this.ucAnfangsstellung.KeineEinheit = false;
            this.ucAnfangsstellung.Multiline = false;
            this.ucAnfangsstellung.Name = "ucAnfangsstellung";
            this.ucAnfangsstellung.RefCombo_EntityInListCondition = null;
            this.ucAnfangsstellung.ReferenzAlsCombobox = false;
            this.ucAnfangsstellung.ReferenzAlsComboboxNullable = false;
            this.ucAnfangsstellung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAnfangsstellung.StringAlsCombobox = false;
            this.ucAnfangsstellung.UseCompatibleTextRendering = false;
            // 
            // ucOeffnungszeit
            // 
            this.ucOeffnungszeit.DataClass = "SchieberDO";
            this.ucOeffnungszeit.DataMember = "Verfahrgeschwindigkeit";
            resources.ApplyResources(this.ucOeffnungszeit, "ucOeffnungszeit");
            this.ucOeffnungszeit.DisplayNameLabel = "Verfahrgeschwindigkeit";
            this.ucOeffnungszeit.FillComboWithChild = false;
            this.ucOeffnungszeit.GesamteBreite = false;
            this.ucOeffnungszeit.IndexDataControl = ((byte)(4));
            this.ucOeffnungszeit.IstDateinameExport = false;
            this.ucOeffnungszeit.IstDateinameImport = false;
            this.ucOeffnungszeit.IstVerzeichnis = false;
            this.ucOeffnungszeit.Isy_DisplayMember = "WertBedeutung";
            this.ucOeffnungszeit.Isy_Nullable = true;
            this.ucOeffnungszeit.Isy_TypeName = null;
            this.ucOeffnungszeit.Isy_ValueMember = null;
            this.ucOeffnungszeit.KeineEinheit = false;
            this.ucOeffnungszeit.Multiline = false;
            this.ucOeffnungszeit.Name = "ucOeffnungszeit";
            this.ucOeffnungszeit.RefCombo_EntityInListCondition = null;
            this.ucOeffnungszeit.ReferenzAlsCombobox = false;
            this.ucOeffnungszeit.ReferenzAlsComboboxNullable = false;
            this.ucOeffnungszeit.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucOeffnungszeit.StringAlsCombobox = false;
            this.ucOeffnungszeit.UseCompatibleTextRendering = false;
            // 
            // ucAuslassbeiwert
            // 
            this.ucAuslassbeiwert.DataClass = "SchieberDO";
            this.ucAuslassbeiwert.DataMember = "Auslassbeiwert";
            resources.ApplyResources(this.ucAuslassbeiwert, "ucAuslassbeiwert");
            this.ucAuslassbeiwert.DisplayNameLabel = "Verlustbeiwert";
            this.ucAuslassbeiwert.FillComboWithChild = false;
            this.ucAuslassbeiwert.GesamteBreite = false;
            this.ucAuslassbeiwert.IndexDataControl = ((byte)(4));
            this.ucAuslassbeiwert.IstDateinameExport = false;
            this.ucAuslassbeiwert.IstDateinameImport = false;
            this.ucAuslassbeiwert.IstVerzeichnis = false;
            this.ucAuslassbeiwert.Isy_DisplayMember = "WertBedeutung";
            this.ucAuslassbeiwert.Isy_Nullable = true;
            this.ucAuslassbeiwert.Isy_TypeName = null;
            this.ucAuslassbeiwert.Isy_ValueMember = null;
            this.ucAuslassbeiwert.KeineEinheit = false;
            this.ucAuslassbeiwert.Multiline = false;
            this.ucAuslassbeiwert.Name = "ucAuslassbeiwert";
            this.ucAuslassbeiwert.RefCombo_EntityInListCondition = null;
            this.ucAuslassbeiwert.ReferenzAlsCombobox = false;
            this.ucAuslassbeiwert.ReferenzAlsComboboxNullable = false;
            this.ucAuslassbeiwert.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAuslassbeiwert.StringAlsCombobox = false;
            this.ucAuslassbeiwert.UseCompatibleTextRendering = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageGrundSeitenauslass);
            this.tabControl1.Controls.Add(this.tabPageLage);
            this.tabControl1.Controls.Add(this.pageEreignisbilanzierung);
            this.tabControl1.Controls.Add(this.tabZusatztext);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // pageEreignisbilanzierung
            // 
            this.pageEreignisbilanzierung.Controls.Add(this.ucEreignisbilanzierung1);
            resources.ApplyResources(this.pageEreignisbilanzierung, "pageEreignisbilanzierung");
            this.pageEreignisbilanzierung.Name = "pageEreignisbilanzierung";
            this.pageEreignisbilanzierung.UseVisualStyleBackColor = true;
            // 
            // ucEreignisbilanzierung1
            // 
            resources.ApplyResources(this.ucEreignisbilanzierung1, "ucEreignisbilanzierung1");
            this.ucEreignisbilanzierung1.Name = "ucEreignisbilanzierung1";
            // 
            // tabZusatztext
            // 
            this.tabZusatztext.Controls.Add(this.ucZusatztext1);
            resources.ApplyResources(this.tabZusatztext, "tabZusatztext");
            this.tabZusatztext.Name = "tabZusatztext";
            this.tabZusatztext.UseVisualStyleBackColor = true;
            // 
            // ucZusatztext1
            // 
            resources.ApplyResources(this.ucZusatztext1, "ucZusatztext1");
            this.ucZusatztext1.Name = "ucZusatztext1";
            // 
            // FrmSchieber
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.ucNameKommentar1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmSchieber";
            this.Controls.SetChildIndex(this.bindingNavigator1, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundSeitenauslassDOBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.knotenDOBindingSource)).EndInit();
            this.tabPageLage.ResumeLayout(false);
            this.tabPageGrundSeitenauslass.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).EndInit();
            this.c1Sizer1.ResumeLayout(false);
            this.c1Sizer1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.pageEreignisbilanzierung.ResumeLayout(false);
            this.tabZusatztext.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Evdania.Gui.Forms.EvdaniaUserControl evdaniaUserControl3;
        private Evdania.Gui.Forms.EvdaniaUserControl ucAnfangsstellung;
        private Evdania.Gui.Forms.EvdaniaUserControl ucOeffnungszeit;
        private Evdania.Gui.Forms.EvdaniaUserControl ucAuslassbeiwert;
        private Evdania.Gui.Forms.EvdaniaUserControl ucGeometrie2;
        private System.Windows.Forms.BindingSource grundSeitenauslassDOBindingSource;
        private UCNameKommentar ucNameKommentar1;
        private TabPage tabPageLage;
        private System.Windows.Forms.BindingSource knotenDOBindingSource;
        private TabPage tabPageGrundSeitenauslass;
        private C1Sizer c1Sizer1;
        private TabControl tabControl1;
        private EvdaniaUserControl evdaniaUserControl1;
        private UCSchachtObenUnten ucSchachtObenUnten1;
        private Label label5;
        private UcZugeordneteGruppen ucZugeordneteGruppen1;
        private EvdaniaUserControl ucPlanungsstatus;
        private TabPage pageEreignisbilanzierung;
        private UCEreignisbilanzierung ucEreignisbilanzierung1;
        private Button btnKennlinie;
        private EvdaniaUserControl ucMaxOeffnungsweite;
        private EvdaniaUserControl ucAktOeffnungsweite;
        private TabPage tabZusatztext;
        private UCZusatztext ucZusatztext1;
    }
}
