/*
 * A dialog for viewing and editing GrundSeitenauslassDO records, built on the generic object
 * dialog with tabs for outlet data, location, profile, event balancing and extra text. Every
 * lifecycle hook (initialisation, enabling, moving to another record, property changes) first
 * calls the base class and then re-runs InitProfil and ucEreignisbilanzierung1.Init. This keeps
 * the width lock for circular profiles and the event-balancing control matched to the current
 * entity. Property changes are also passed on to ucSchachtObenUnten1.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Gui;
using Evdania.Extran.Simulation;
using Evdania.Gis.Interfaces;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.Sizer;
using Evdania.Basestructures;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Objektdialog für Grundstückseitig Auslasss
    /// </summary>
    public class FrmGrundSeitenauslass : ObjectGrundSeitenauslassDO
    {
        /// <summary>
        /// Owns both binding sources created in InitializeComponent; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Typed to GrundSeitenauslassDO at design time; the dialog's record binding goes through
        /// the base class's bindingSource1.
        /// </summary>
        private System.Windows.Forms.BindingSource grundSeitenauslassDOBindingSource;
        private System.Windows.Forms.BindingSource knotenDOBindingSource;
        private TabControl tabControl1;
        private TabPage tabPageGrundSeitenauslass;
        private C1Sizer c1Sizer1;
        private EvdaniaUserControl ucOeffnungszeit;
        private EvdaniaUserControl ucRueckschlagklappe;
        private EvdaniaUserControl ucHoeheUnterkante;
        private EvdaniaUserControl ucAuslassbeiwert;
        private EvdaniaUserControl ucTyp;
        private TabPage tabPageLage;
        private TabPage tabPageProfil;
        private UCNameKommentar ucNameKommentar1;
        private EvdaniaUserControl ucGeometrie2;
        private EvdaniaUserControl ucGeometrie1;
        private EvdaniaUserControl ucProfiltyp;
        private UCSchachtObenUnten ucSchachtObenUnten1;
        private EvdaniaUserControl ucPlanungsstatus;
        private UcZugeordneteGruppen ucZugeordneteGruppen1;
        private Label label1;
        private TabPage pageEreignisbilanzierung;
        private UCEreignisbilanzierung ucEreignisbilanzierung1;
        /// <summary>
        /// Opens the characteristic-curve window; only made visible in Init.
        /// </summary>
        private Button btnKennlinie;
        private TabPage tabZusatztext;
        private UCZusatztext ucZusatztext1;

        
        /// <summary>
        /// Konstruktor
        /// </summary>
        public FrmGrundSeitenauslass()
        {
            InitializeComponent();
        }

        /// <summary>
        /// FormHelp öffnen
        /// </summary>
        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.GS_AuslaesseDefinieren);
        }

        /// <summary>
        /// Runs once after the base set-up. The group control is bound to the same bindingSource1
        /// as the dialog, so it follows the record navigator.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            InitProfil();
            ucZugeordneteGruppen1.Init(bindingSource1);

            ucEreignisbilanzierung1.Init();

            // The button is only shown here and never hidden, so when HE7intern returns false it
            // keeps the visibility set by the designer resources.
            if (HelperClassBase.HE7intern())
            {
                btnKennlinie.Visible = true;
            }
        }

        protected override void FrmObjektdialog_Load(object sender, EventArgs e)
        {
            base.FrmObjektdialog_Load(sender, e);

            // Only for modal dialogs outside FogPro mode is the set button of the manhole control
            // disabled; a non-modal dialog keeps it.
            if (Modal && !EditorManager.Manager.IsFogPro)
            {
                this.ucSchachtObenUnten1.DisableSetButton();
            }
        }

        /// <summary>
        /// InitProfil runs after the base call, so its enabled state for the width field is the one
        /// left in place.
        /// </summary>
        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);

            InitProfil();

            ucEreignisbilanzierung1.Init();
        }

        /// <summary>
        /// Called when the navigator moves to another record, so the profile lock, groups and event
        /// balancing are rebuilt for the new entity.
        /// </summary>
        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            // Objekt hat sich geändert
            base.OnDataSourcePositionChanged(ref bSetLastPosition);

            InitProfil();
            ucZugeordneteGruppen1.DataSourcePositionChanged();
            ucEreignisbilanzierung1.Init();
        }

        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            // Contains matches both Geometrie1MM and Geometrie2MM, so a changed height is copied
            // into the width again for circular profiles.
            if (e.PropertyName == "Profiltyp" || e.PropertyName.Contains("Geometrie"))
            {
                InitProfil();
            }

            if (e.PropertyName == "Ereignisbilanzierung" || e.PropertyName == "EreignisIndividuell")
            {
                ucEreignisbilanzierung1.Init();
            }

            // Forwarded for every property, not only for the ones checked above.
            this.ucSchachtObenUnten1.OnEntityPropertyChanged(sender, e);
        }

        private void InitProfil()
        {
            // Returns with no control changed when there is no current entity or it is not a
            // GrundSeitenauslassDO.
            GrundSeitenauslassDO entity = currentEntity as GrundSeitenauslassDO;
            if (entity == null)
            {
                return;
            }
            ucGeometrie2.Enabled = ucGeometrie1.Enabled;
            // For circular profiles the width must equal the height, so the height is copied into
            // the width and the width field is locked; other profile types get the field back
            // in the same enabled state as the height field, set above on every call.
            if (entity.Profiltyp == EProfiltyp.Kreis)
            {
                // Example: a circular profile with Geometrie1MM = 400 gets Geometrie2MM = 400,
                // written into the entity itself and not just the display.
                entity.Geometrie2MM = entity.Geometrie1MM;
                ucGeometrie2.Enabled = false;
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void btnKennlinie_Click(object sender, EventArgs e)
        {
            // Each click opens a new, non-modal window for the current entity, which takes this
            // dialog's icon.
            if (currentEntity != null)
            {
                new FrmKennlinieSonderbauwerke(currentEntity as GrundSeitenauslassDO){Icon = Icon}.Show();
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the binding sources held by components before the base form disposes its
            // own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGrundSeitenauslass));
            this.grundSeitenauslassDOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.knotenDOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageGrundSeitenauslass = new System.Windows.Forms.TabPage();
            this.c1Sizer1 = new C1.Win.Sizer.C1Sizer();
            this.btnKennlinie = new System.Windows.Forms.Button();
            this.ucZugeordneteGruppen1 = new Evdania.HE_Editor.Core.UcZugeordneteGruppen();
            this.label1 = new System.Windows.Forms.Label();
            this.ucOeffnungszeit = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucRueckschlagklappe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucHoeheUnterkante = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAuslassbeiwert = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucTyp = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabPageLage = new System.Windows.Forms.TabPage();
            this.ucPlanungsstatus = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSchachtObenUnten1 = new Evdania.HE_Editor.Core.UCSchachtObenUnten();
            this.tabPageProfil = new System.Windows.Forms.TabPage();
            this.ucGeometrie2 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucGeometrie1 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucProfiltyp = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.pageEreignisbilanzierung = new System.Windows.Forms.TabPage();
            this.ucEreignisbilanzierung1 = new Evdania.HE_Editor.Core.UCEreignisbilanzierung();
            this.tabZusatztext = new System.Windows.Forms.TabPage();
            this.ucZusatztext1 = new Evdania.HE_Editor.Core.UCZusatztext();
            this.ucNameKommentar1 = new Evdania.HE_Editor.Core.UCNameKommentar();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundSeitenauslassDOBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.knotenDOBindingSource)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageGrundSeitenauslass.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).BeginInit();
            this.c1Sizer1.SuspendLayout();
            this.tabPageLage.SuspendLayout();
            this.tabPageProfil.SuspendLayout();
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
            this.grundSeitenauslassDOBindingSource.DataSource = typeof(Evdania.Extran.Data.DataObjects.GrundSeitenauslassDO);
            // 
            // knotenDOBindingSource
            // 
            this.knotenDOBindingSource.DataSource = typeof(Evdania.Extran.Data.DataObjects.KnotenDO);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageGrundSeitenauslass);
            this.tabControl1.Controls.Add(this.tabPageLage);
            this.tabControl1.Controls.Add(this.tabPageProfil);
            this.tabControl1.Controls.Add(this.pageEreignisbilanzierung);
            this.tabControl1.Controls.Add(this.tabZusatztext);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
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
            this.c1Sizer1.Controls.Add(this.btnKennlinie);
            this.c1Sizer1.Controls.Add(this.ucZugeordneteGruppen1);
            this.c1Sizer1.Controls.Add(this.label1);
            this.c1Sizer1.Controls.Add(this.ucOeffnungszeit);
            this.c1Sizer1.Controls.Add(this.ucRueckschlagklappe);
            this.c1Sizer1.Controls.Add(this.ucHoeheUnterkante);
            this.c1Sizer1.Controls.Add(this.ucAuslassbeiwert);
            this.c1Sizer1.Controls.Add(this.ucTyp);
            resources.ApplyResources(this.c1Sizer1, "c1Sizer1");
            // 
            // c1Sizer1.GridDefinition
            // 
            this.c1Sizer1.GridDefinition = "95.45454545454545:False:False;\t98.66666666666667:False:False;";
            this.c1Sizer1.Name = "c1Sizer1";
            // 
            // btnKennlinie
            // 
            resources.ApplyResources(this.btnKennlinie, "btnKennlinie");
            this.btnKennlinie.Name = "btnKennlinie";
            this.btnKennlinie.UseVisualStyleBackColor = true;
            this.btnKennlinie.Click += new System.EventHandler(this.btnKennlinie_Click);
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
            // ucOeffnungszeit
            // 
            this.ucOeffnungszeit.DataMember = "Oeffnungszeit";
            resources.ApplyResources(this.ucOeffnungszeit, "ucOeffnungszeit");
            this.ucOeffnungszeit.DisplayNameLabel = "Oeffnungszeit";
            this.ucOeffnungszeit.FillComboWithChild = false;
            this.ucOeffnungszeit.GesamteBreite = false;
            this.ucOeffnungszeit.IndexDataControl = 3;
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
            // ucRueckschlagklappe
            // 
            this.ucRueckschlagklappe.DataMember = "Rueckschlagklappe";
            resources.ApplyResources(this.ucRueckschlagklappe, "ucRueckschlagklappe");
            this.ucRueckschlagklappe.DisplayNameLabel = "Rueckschlagklappe";
            this.ucRueckschlagklappe.FillComboWithChild = false;
            this.ucRueckschlagklappe.GesamteBreite = false;
            this.ucRueckschlagklappe.IndexDataControl = 3;
            this.ucRueckschlagklappe.IstDateinameExport = false;
            this.ucRueckschlagklappe.IstDateinameImport = false;
            this.ucRueckschlagklappe.IstVerzeichnis = false;
            this.ucRueckschlagklappe.Isy_DisplayMember = "WertBedeutung";
            this.ucRueckschlagklappe.Isy_Nullable = true;
            this.ucRueckschlagklappe.Isy_TypeName = null;
            this.ucRueckschlagklappe.Isy_ValueMember = null;
            this.ucRueckschlagklappe.KeineEinheit = false;
            this.ucRueckschlagklappe.Multiline = false;
            this.ucRueckschlagklappe.Name = "ucRueckschlagklappe";
            this.ucRueckschlagklappe.RefCombo_EntityInListCondition = null;
            this.ucRueckschlagklappe.ReferenzAlsCombobox = false;
            this.ucRueckschlagklappe.ReferenzAlsComboboxNullable = false;
            this.ucRueckschlagklappe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucRueckschlagklappe.StringAlsCombobox = false;
            this.ucRueckschlagklappe.UseCompatibleTextRendering = false;
            // 
            // ucHoeheUnterkante
            // 
            this.ucHoeheUnterkante.DataMember = "HoeheUnterkante";
            resources.ApplyResources(this.ucHoeheUnterkante, "ucHoeheUnterkante");
            this.ucHoeheUnterkante.DisplayNameLabel = "HoeheUnterkante";
            this.ucHoeheUnterkante.FillComboWithChild = false;
            this.ucHoeheUnterkante.GesamteBreite = false;
            this.ucHoeheUnterkante.IndexDataControl = 3;
            this.ucHoeheUnterkante.IstDateinameExport = false;
            this.ucHoeheUnterkante.IstDateinameImport = false;
            this.ucHoeheUnterkante.IstVerzeichnis = false;
            this.ucHoeheUnterkante.Isy_DisplayMember = "WertBedeutung";
            this.ucHoeheUnterkante.Isy_Nullable = true;
            this.ucHoeheUnterkante.Isy_TypeName = null;
            this.ucHoeheUnterkante.Isy_ValueMember = null;
            this.ucHoeheUnterkante.KeineEinheit = false;
            this.ucHoeheUnterkante.Multiline = false;
            this.ucHoeheUnterkante.Name = "ucHoeheUnterkante";
            this.ucHoeheUnterkante.RefCombo_EntityInListCondition = null;
            this.ucHoeheUnterkante.ReferenzAlsCombobox = false;
            this.ucHoeheUnterkante.ReferenzAlsComboboxNullable = false;
            this.ucHoeheUnterkante.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucHoeheUnterkante.StringAlsCombobox = false;
            this.ucHoeheUnterkante.UseCompatibleTextRendering = false;
            // 
            // ucAuslassbeiwert
            // 
            this.ucAuslassbeiwert.DataMember = "Auslassbeiwert";
            resources.ApplyResources(this.ucAuslassbeiwert, "ucAuslassbeiwert");
            this.ucAuslassbeiwert.DisplayNameLabel = "Auslassbeiwert";
            this.ucAuslassbeiwert.FillComboWithChild = false;
            this.ucAuslassbeiwert.GesamteBreite = false;
            this.ucAuslassbeiwert.IndexDataControl = 3;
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
            // ucTyp
            // 
            this.ucTyp.DataMember = "Typ";
            resources.ApplyResources(this.ucTyp, "ucTyp");
            this.ucTyp.DisplayNameLabel = "Typ";
            this.ucTyp.FillComboWithChild = false;
            this.ucTyp.GesamteBreite = false;
            this.ucTyp.IndexDataControl = 3;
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
            this.ucPlanungsstatus.IndexDataControl = 3;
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
            // tabPageProfil
            // 
            this.tabPageProfil.Controls.Add(this.ucGeometrie2);
            this.tabPageProfil.Controls.Add(this.ucGeometrie1);
            this.tabPageProfil.Controls.Add(this.ucProfiltyp);
            resources.ApplyResources(this.tabPageProfil, "tabPageProfil");
            this.tabPageProfil.Name = "tabPageProfil";
            this.tabPageProfil.UseVisualStyleBackColor = true;
            // 
            // ucGeometrie2
            // 
            this.ucGeometrie2.ControlPosition = 100;
            this.ucGeometrie2.DataClass = "GrundSeitenauslassDO";
            this.ucGeometrie2.DataMember = "Geometrie2MM";
            resources.ApplyResources(this.ucGeometrie2, "ucGeometrie2");
            this.ucGeometrie2.DisplayNameLabel = "Profilbreite";
            this.ucGeometrie2.FillComboWithChild = false;
            this.ucGeometrie2.GesamteBreite = false;
            this.ucGeometrie2.IndexDataControl = 1;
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
            // ucGeometrie1
            // 
            this.ucGeometrie1.ControlPosition = 100;
            this.ucGeometrie1.DataClass = "GrundSeitenauslassDO";
            this.ucGeometrie1.DataMember = "Geometrie1MM";
            resources.ApplyResources(this.ucGeometrie1, "ucGeometrie1");
            this.ucGeometrie1.DisplayNameLabel = "Profilhöhe";
            this.ucGeometrie1.FillComboWithChild = false;
            this.ucGeometrie1.GesamteBreite = false;
            this.ucGeometrie1.IndexDataControl = 1;
            this.ucGeometrie1.IstDateinameExport = false;
            this.ucGeometrie1.IstDateinameImport = false;
            this.ucGeometrie1.IstVerzeichnis = false;
            this.ucGeometrie1.Isy_DisplayMember = "WertBedeutung";
            this.ucGeometrie1.Isy_Nullable = true;
            this.ucGeometrie1.Isy_TypeName = null;
            this.ucGeometrie1.Isy_ValueMember = null;
            this.ucGeometrie1.KeineEinheit = false;
            this.ucGeometrie1.Multiline = false;
            this.ucGeometrie1.Name = "ucGeometrie1";
            this.ucGeometrie1.RefCombo_EntityInListCondition = null;
            this.ucGeometrie1.ReferenzAlsCombobox = false;
            this.ucGeometrie1.ReferenzAlsComboboxNullable = false;
            this.ucGeometrie1.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucGeometrie1.StringAlsCombobox = false;
            this.ucGeometrie1.UseCompatibleTextRendering = false;
            // 
            // ucProfiltyp
            // 
            this.ucProfiltyp.ControlPosition = 100;
            this.ucProfiltyp.DataClass = "GrundSeitenauslassDO";
            this.ucProfiltyp.DataMember = "ProfiltypGS";
            resources.ApplyResources(this.ucProfiltyp, "ucProfiltyp");
            this.ucProfiltyp.DisplayNameLabel = "Profiltyp";
            this.ucProfiltyp.FillComboWithChild = false;
            this.ucProfiltyp.GesamteBreite = false;
            this.ucProfiltyp.IndexDataControl = 1;
            this.ucProfiltyp.IstDateinameExport = false;
            this.ucProfiltyp.IstDateinameImport = false;
            this.ucProfiltyp.IstVerzeichnis = false;
            this.ucProfiltyp.Isy_DisplayMember = "WertBedeutung";
            this.ucProfiltyp.Isy_Nullable = true;
            this.ucProfiltyp.Isy_TypeName = null;
            this.ucProfiltyp.Isy_ValueMember = null;
            this.ucProfiltyp.KeineEinheit = false;
            this.ucProfiltyp.Multiline = false;
            this.ucProfiltyp.Name = "ucProfiltyp";
            this.ucProfiltyp.RefCombo_EntityInListCondition = null;
            this.ucProfiltyp.ReferenzAlsCombobox = false;
            this.ucProfiltyp.ReferenzAlsComboboxNullable = false;
            this.ucProfiltyp.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucProfiltyp.StringAlsCombobox = false;
            this.ucProfiltyp.UseCompatibleTextRendering = false;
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
            // ucNameKommentar1
            // 
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // FrmGrundSeitenauslass
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ucNameKommentar1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmGrundSeitenauslass";
            this.Controls.SetChildIndex(this.bindingNavigator1, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundSeitenauslassDOBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.knotenDOBindingSource)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageGrundSeitenauslass.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).EndInit();
            this.c1Sizer1.ResumeLayout(false);
            this.c1Sizer1.PerformLayout();
            this.tabPageLage.ResumeLayout(false);
            this.tabPageProfil.ResumeLayout(false);
            this.pageEreignisbilanzierung.ResumeLayout(false);
            this.tabZusatztext.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }


    /// <summary>
    /// Objektdialog für Seitenauslass
    /// </summary>
    public class ObjectGrundSeitenauslassDO : FrmObjektdialog<GrundSeitenauslassDO>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public ObjectGrundSeitenauslassDO()
        {
        }
    }
}
