/*
 * Editor dialog for a ground side outlet record (GrundSeitenauslassDO), with its fields spread
 * over three tabs. The form reruns InitProfil after it initializes, after its enabled state
 * changes, after it moves to another record, and after the profile type or a geometry property
 * changes. For a circle profile, InitProfil copies Geometrie1MM into Geometrie2MM and locks the
 * second geometry field. For any other profile, that field follows the enabled state stored by
 * EnableUserControls. The assigned-groups control is set up with the form's binding source and is
 * told of each position change.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace Evdania.HE_Editor
{
    public class FrmGrundSeitenauslass : ObjectGrundSeitenauslassDO
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource grundSeitenauslassDOBindingSource;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageGrundSeitenauslass;
        private C1.Win.C1Sizer.C1Sizer c1Sizer1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucOeffnungszeit;
        private Evdania.Gui.Forms.EvdaniaUserControl ucRueckschlagklappe;
        private Evdania.Gui.Forms.EvdaniaUserControl ucHoeheUnterkante;
        private Evdania.Gui.Forms.EvdaniaUserControl ucAuslassbeiwert;
        private Evdania.Gui.Forms.EvdaniaUserControl ucTyp;
        private System.Windows.Forms.TabPage tabPageLage;
        private System.Windows.Forms.TabPage tabPageProfil;
        private UCNameKommentar ucNameKommentar1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucGeometrie2;
        private Evdania.Gui.Forms.EvdaniaUserControl ucGeometrie1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucProfiltyp;
        private UCSchachtObenUnten ucSchachtObenUnten1;
        private System.Windows.Forms.BindingSource knotenDOBindingSource;
        private Evdania.Gui.Forms.EvdaniaUserControl ucPlanungsstatus;
        private Label label1;
        private UcZugeordneteGruppen ucZugeordneteGruppen1;
        /// <summary>
        /// Last value passed to EnableUserControls, so InitProfil does not re-enable the width
        /// field while the form is locked.
        /// </summary>
        private bool bUserControlsEnabled = true;

        /// <summary>
        /// Initalisierungsroutine für den Form
        /// </summary>
        public FrmGrundSeitenauslass()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        public override void ShowHelp()
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Evdania.HE_Editor.Properties.Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HystemExtran.GS_AuslaesseDefinieren);
        }

        /// <summary>
        /// Initialisierung aller Objekte auf dem Form
        /// </summary>
        protected override void Init()
        {
            base.Init();

            this.InitProfil();

            // Needs the base binding source, which base.Init has already prepared.
            this.ucZugeordneteGruppen1.Init(this.bindingSource1);
        }

        ///<inheritdoc/>
        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);
            // Stored before InitProfil runs, so the width field picks up the new state in the same
            // call.
            this.bUserControlsEnabled = bEnable;

            this.InitProfil();
        }

        ///<inheritdoc/>
        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);

            this.InitProfil();

            // Keeps the group list in step with the newly selected record.
            this.ucZugeordneteGruppen1.DataSourcePositionChanged();
        }

        ///<inheritdoc/>
        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            // Geometry names are matched by substring, so a change to either Geometrie1MM or
            // Geometrie2MM reruns InitProfil.
            if (e.PropertyName == "Profiltyp" || e.PropertyName.Contains("Geometrie"))
            {
                this.InitProfil();
            }
        }

        private void InitProfil()
        {
            //Das aktuelle Bezugsobjekt
            GrundSeitenauslassDO entity = this.currentEntity as GrundSeitenauslassDO;
            // Returns without change when no record is current or the current record is of another
            // type.
            if (entity == null) return;

            this.ucGeometrie2.Enabled = this.bUserControlsEnabled;
            if (entity.Profiltyp == EProfiltyp.Kreis)
            {
                // For a circle, the width must equal the height; for example, Geometrie1MM 800
                // sets Geometrie2MM to 800, and the width field is locked so it cannot differ.
                entity.Geometrie2MM = entity.Geometrie1MM;
                ucGeometrie2.Enabled = false;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, before base disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// erstellt Instanzen und Handler für alle Objekte auf diesem Form
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGrundSeitenauslass));
            this.grundSeitenauslassDOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.knotenDOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageGrundSeitenauslass = new System.Windows.Forms.TabPage();
            this.c1Sizer1 = new C1.Win.C1Sizer.C1Sizer();
            this.ucZugeordneteGruppen1 = new Evdania.HE_Editor.UcZugeordneteGruppen();
            this.label1 = new System.Windows.Forms.Label();
            this.ucOeffnungszeit = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucRueckschlagklappe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucHoeheUnterkante = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAuslassbeiwert = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucTyp = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabPageLage = new System.Windows.Forms.TabPage();
            this.ucPlanungsstatus = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSchachtObenUnten1 = new Evdania.HE_Editor.UCSchachtObenUnten();
            this.tabPageProfil = new System.Windows.Forms.TabPage();
            this.ucGeometrie2 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucGeometrie1 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucProfiltyp = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucNameKommentar1 = new Evdania.HE_Editor.UCNameKommentar();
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
            this.SuspendLayout();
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
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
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
            this.c1Sizer1.AutoSizeMode = C1.Win.C1Sizer.AutoSizeEnum.None;
            this.c1Sizer1.Controls.Add(this.ucZugeordneteGruppen1);
            this.c1Sizer1.Controls.Add(this.label1);
            this.c1Sizer1.Controls.Add(this.ucOeffnungszeit);
            this.c1Sizer1.Controls.Add(this.ucRueckschlagklappe);
            this.c1Sizer1.Controls.Add(this.ucHoeheUnterkante);
            this.c1Sizer1.Controls.Add(this.ucAuslassbeiwert);
            this.c1Sizer1.Controls.Add(this.ucTyp);
            resources.ApplyResources(this.c1Sizer1, "c1Sizer1");
            this.c1Sizer1.GridDefinition = "95.4545454545455:False:False;\t98.6666666666667:False:False;";
            this.c1Sizer1.Name = "c1Sizer1";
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
            this.ucOeffnungszeit.DisplayName = null;
            this.ucOeffnungszeit.FillComboWithChild = false;
            this.ucOeffnungszeit.GesamteBreite = false;
            this.ucOeffnungszeit.IndexDataControl = 3;
            this.ucOeffnungszeit.IstDateinameExport = false;
            this.ucOeffnungszeit.IstDateinameImport = false;
            this.ucOeffnungszeit.KeineEinheit = false;
            resources.ApplyResources(this.ucOeffnungszeit, "ucOeffnungszeit");
            this.ucOeffnungszeit.Multiline = false;
            this.ucOeffnungszeit.Name = "ucOeffnungszeit";
            this.ucOeffnungszeit.RefCombo_EntityInListCondition = null;
            this.ucOeffnungszeit.ReferenzAlsCombobox = false;
            this.ucOeffnungszeit.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            //
            // ucRueckschlagklappe
            //
            this.ucRueckschlagklappe.DataMember = "Rueckschlagklappe";
            this.ucRueckschlagklappe.DisplayName = null;
            this.ucRueckschlagklappe.FillComboWithChild = false;
            this.ucRueckschlagklappe.GesamteBreite = false;
            this.ucRueckschlagklappe.IndexDataControl = 3;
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
            // ucHoeheUnterkante
            //
            this.ucHoeheUnterkante.DataMember = "HoeheUnterkante";
            this.ucHoeheUnterkante.DisplayName = null;
            this.ucHoeheUnterkante.FillComboWithChild = false;
            this.ucHoeheUnterkante.GesamteBreite = false;
            this.ucHoeheUnterkante.IndexDataControl = 3;
            this.ucHoeheUnterkante.IstDateinameExport = false;
            this.ucHoeheUnterkante.IstDateinameImport = false;
            this.ucHoeheUnterkante.KeineEinheit = false;
            resources.ApplyResources(this.ucHoeheUnterkante, "ucHoeheUnterkante");
            this.ucHoeheUnterkante.Multiline = false;
            this.ucHoeheUnterkante.Name = "ucHoeheUnterkante";
            this.ucHoeheUnterkante.RefCombo_EntityInListCondition = null;
            this.ucHoeheUnterkante.ReferenzAlsCombobox = false;
            this.ucHoeheUnterkante.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            //
            // ucAuslassbeiwert
            //
            this.ucAuslassbeiwert.DataMember = "Auslassbeiwert";
            this.ucAuslassbeiwert.DisplayName = null;
            this.ucAuslassbeiwert.FillComboWithChild = false;
            this.ucAuslassbeiwert.GesamteBreite = false;
            this.ucAuslassbeiwert.IndexDataControl = 3;
            this.ucAuslassbeiwert.IstDateinameExport = false;
            this.ucAuslassbeiwert.IstDateinameImport = false;
            this.ucAuslassbeiwert.KeineEinheit = false;
            resources.ApplyResources(this.ucAuslassbeiwert, "ucAuslassbeiwert");
            this.ucAuslassbeiwert.Multiline = false;
            this.ucAuslassbeiwert.Name = "ucAuslassbeiwert";
            this.ucAuslassbeiwert.RefCombo_EntityInListCondition = null;
            this.ucAuslassbeiwert.ReferenzAlsCombobox = false;
            this.ucAuslassbeiwert.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            //
            // ucTyp
            //
            this.ucTyp.DataMember = "Typ";
            this.ucTyp.DisplayName = null;
            this.ucTyp.FillComboWithChild = false;
            this.ucTyp.GesamteBreite = false;
            this.ucTyp.IndexDataControl = 3;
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
            this.ucGeometrie2.DataClass = "GrundSeitenauslassDO";
            this.ucGeometrie2.DataMember = "Geometrie2MM";
            this.ucGeometrie2.DisplayName = "Profilbreite";
            this.ucGeometrie2.FillComboWithChild = false;
            this.ucGeometrie2.GesamteBreite = false;
            this.ucGeometrie2.IndexDataControl = 2;
            this.ucGeometrie2.IstDateinameExport = false;
            this.ucGeometrie2.IstDateinameImport = false;
            this.ucGeometrie2.KeineEinheit = false;
            resources.ApplyResources(this.ucGeometrie2, "ucGeometrie2");
            this.ucGeometrie2.Multiline = false;
            this.ucGeometrie2.Name = "ucGeometrie2";
            this.ucGeometrie2.RefCombo_EntityInListCondition = null;
            this.ucGeometrie2.ReferenzAlsCombobox = false;
            this.ucGeometrie2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            //
            // ucGeometrie1
            //
            this.ucGeometrie1.DataClass = "GrundSeitenauslassDO";
            this.ucGeometrie1.DataMember = "Geometrie1MM";
            this.ucGeometrie1.DisplayName = "Profilhöhe";
            this.ucGeometrie1.FillComboWithChild = false;
            this.ucGeometrie1.GesamteBreite = false;
            this.ucGeometrie1.IndexDataControl = 2;
            this.ucGeometrie1.IstDateinameExport = false;
            this.ucGeometrie1.IstDateinameImport = false;
            this.ucGeometrie1.KeineEinheit = false;
            resources.ApplyResources(this.ucGeometrie1, "ucGeometrie1");
            this.ucGeometrie1.Multiline = false;
            this.ucGeometrie1.Name = "ucGeometrie1";
            this.ucGeometrie1.RefCombo_EntityInListCondition = null;
            this.ucGeometrie1.ReferenzAlsCombobox = false;
            this.ucGeometrie1.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            //
            // ucProfiltyp
            //
            this.ucProfiltyp.DataClass = "GrundSeitenauslassDO";
            this.ucProfiltyp.DataMember = "ProfiltypGS";
            this.ucProfiltyp.DisplayName = null;
            this.ucProfiltyp.FillComboWithChild = false;
            this.ucProfiltyp.GesamteBreite = false;
            this.ucProfiltyp.IndexDataControl = 2;
            this.ucProfiltyp.IstDateinameExport = false;
            this.ucProfiltyp.IstDateinameImport = false;
            this.ucProfiltyp.KeineEinheit = false;
            resources.ApplyResources(this.ucProfiltyp, "ucProfiltyp");
            this.ucProfiltyp.Multiline = false;
            this.ucProfiltyp.Name = "ucProfiltyp";
            this.ucProfiltyp.RefCombo_EntityInListCondition = null;
            this.ucProfiltyp.ReferenzAlsCombobox = false;
            this.ucProfiltyp.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            //
            // ucNameKommentar1
            //
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            //
            // FrmGrundSeitenauslass
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucNameKommentar1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmGrundSeitenauslass";
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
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
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
