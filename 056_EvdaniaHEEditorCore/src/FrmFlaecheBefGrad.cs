/*
 * Edits a single FlurstueckDO in a dialog whose designer-built controls bind by property name to
 * the entity. Read-only boxes show paved and unpaved sizes and their whole-percent shares. These
 * are recomputed when the geometry size, paved share or paved surcharge changes, and on record
 * navigation. The Haltung reference control is enabled only while no rainwater-treatment reference
 * is set. In a CAD host, a polyline can replace the entity's geometry, and the previous geometry
 * is kept so that cancelling puts it back.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using NetTopologySuite.Geometries;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    public class FrmFlaecheBefGrad : ObjectFlaecheBefGradDO
    {
        private UCNameKommentar ucNameKommentar;
        private TabControl tabControl1;
        private TabPage tabAllgemein;
        private Button btnTakePolyline;
        private EvdaniaUserControl ucGroesse;
        private UCListeAngeschlFlaechen ucListeAngeschlFlaechen1;
        private EvdaniaUserControl ucAnteilBef;
        private Label lblUnbefFlaeche;
        private TextBox txtGroesseUnbef;
        private TextBox txtGroesseBef;
        private EvdaniaUserControl evdaniaUserControl1;
        private Label label2;
        private Label label1;
        private Label label6;
        private TextBox txtBerechneterAnteilUnbef;
        private Label label5;
        private TextBox txtBerechneterAnteilBef;
        private EvdaniaUserControl evdaniaUserControl2;
        private EvdaniaUserControl ucAbflussParamBef;
        private EvdaniaUserControl ucAbflussParamUnbef;
        private Label label3;
        private UcFlaecheRefsHaltungRwbRegenschr ucFlaecheRefsHaltungRwbRegenschr1;
        private UcZugeordneteGruppen ucZugeordneteGruppen1;
        private System.Windows.Forms.Label lblGruppen;

        /// <summary>
        /// Geometry the entity had before the last polyline was taken; it stays null until then and
        /// is read only by btnCancel_Click.
        /// </summary>
        private object flaecheVorigeZuordnung;

        public FrmFlaecheBefGrad()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The enable state is set after the base load so that it reflects the entity loaded there.
        /// </summary>
        protected override void FrmObjektdialog_Load(object sender, EventArgs e)
        {
            base.FrmObjektdialog_Load(sender, e);
            EnableHaltung();
        }

        /// <summary>
        /// Does nothing unless currentEntity is a FlurstueckDO. The Haltung control is enabled
        /// exactly when RegenwasserbehandlungRef is null.
        /// </summary>
        void EnableHaltung()
        {          
           if (currentEntity is FlurstueckDO fso)
                this.ucFlaecheRefsHaltungRwbRegenschr1.SetUcHaltungEnable(fso.RegenwasserbehandlungRef == null);
        }

        /// <summary>
        /// Runs after base.Init, then hands bindingSource1 and the current entity to the group and
        /// connected-area child controls.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            InitBerechneteAnzeigefelder();
            ucZugeordneteGruppen1.Init(bindingSource1);
            ucListeAngeschlFlaechen1.Init(currentEntity, base.ExtranSystem, this.bindingSource1);
        }

        /// <summary>
        /// Clearing first means that with no current entity the boxes stay empty instead of keeping
        /// the previous record's values.
        /// </summary>
        private void InitBerechneteAnzeigefelder()
        {
            this.txtGroesseBef.Text = string.Empty;
            this.txtGroesseUnbef.Text = string.Empty;
            this.txtBerechneterAnteilBef.Text = string.Empty;
            this.txtBerechneterAnteilUnbef.Text = string.Empty;

            this.UpdateBerechneteFlaechengroessen();
        }

        private void UpdateBerechneteFlaechengroessen()
        {
            if (currentEntity == null)
                return;

            FlurstueckDO flaeche = currentEntity;
            // Sizes are shown with four decimals.
            txtGroesseBef.Text = flaeche.BefestigteFlaeche.ToString("N4");
            txtGroesseUnbef.Text = flaeche.UnbefestigteFlaeche.ToString("N4");

            // Example: BefestigteFlaeche 250 and GroesseGeom 1000 give 25, so the unpaved share is
            // 75. The unpaved share is the complement of the rounded paved share, so the two
            // always add up to 100. A GroesseGeom of 0 gives Infinity or NaN under double
            // division.
            double dAnteilBefestigteFlaeche = Math.Round(flaeche.BefestigteFlaeche * 100 / flaeche.GroesseGeom, 0);
            double dAnteilUnbefestigteFlaeche = 100 - dAnteilBefestigteFlaeche;

            this.txtBerechneterAnteilBef.Text = dAnteilBefestigteFlaeche.ToString("N0");
            this.txtBerechneterAnteilUnbef.Text = dAnteilUnbefestigteFlaeche.ToString("N0");
        }

        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);
            if (!(this.currentEntity is FlurstueckDO))
                return;

            // These three inputs determine the partial sizes, so the entity's UpdateTeilgroessen
            // runs before the display is refreshed.
            if (e.PropertyName == "GroesseGeom" || e.PropertyName == "Befestigungsgrad" || e.PropertyName == "BefestigterAufschlag")
            {
                currentEntity.UpdateTeilgroessen();
                UpdateBerechneteFlaechengroessen();
            }
            else if (e.PropertyName == "Regenwasserbehandlung" || e.PropertyName == "RegenwasserbehandlungRef")
            {
                EnableHaltung();
            }

        }

        /// <summary>
        /// After navigation, the computed fields, the Haltung enable state and the connected-area
        /// list all follow the newly current entity.
        /// </summary>
        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);

            this.InitBerechneteAnzeigefelder();
            EnableHaltung();
            ucListeAngeschlFlaechen1.EntityChanged(currentEntity);
        }

        /// <summary>
        /// The list's handler is detached before base.OnClosed while currentEntity is still
        /// available.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            if (this.currentEntity != null)
            {
                ucListeAngeschlFlaechen1.RemovePropertyChangedEventHandler(currentEntity);
            }

            base.OnClosed(e);
        }

        private void btnTakePolyline_Click(object sender, EventArgs e)
        {
            // Taking a polyline is possible only when hosted in the CAD application.
            if (!EditorManager.Manager.IsAcad)
                return;

            FlurstueckDO fso = GetCurrentEntity() as FlurstueckDO;
            if (fso == null)
                return;
            object cloneGeom = null;
            double dFlaeche = 0;
            string sLaenge = "";

            Geometry geom = fso.GetGeometry();
            // cloneGeom is filled by reference. If it stays null, nothing was taken and the entity
            // keeps its geometry.
            base.netzansichtOwner.GetPolylineArea(ref cloneGeom, ref dFlaeche, ref sLaenge, fso.GipsNo, fso.Name, true);
            if (cloneGeom != null)
            {
                // The old geometry is saved before it is replaced, so that cancel can reapply it.
                flaecheVorigeZuordnung = geom;
                fso.Geometry = (MultiPolygon)cloneGeom;
            }

            Validate();
        }

        protected override void btnCancel_Click(object sender, EventArgs e)
        {
            // The geometry is read before the base cancel runs, so the comparison below uses the
            // pre-cancel value.
            MultiPolygon geom = currentEntity.Geometry;
            base.btnCancel_Click(sender, e);

            FlurstueckDO fso = currentEntity;
            // Reapplies the outline saved when a polyline was taken, only when it differs by
            // reference from the geometry captured before base cancel.
            if (fso != null && this.flaecheVorigeZuordnung != null && this.flaecheVorigeZuordnung != (object)geom)
            {
                this.AddRemoveEntityPropertyChangeEventHandler(fso, true);
                this.currentEntity.Geometry = (MultiPolygon)this.flaecheVorigeZuordnung;
                this.AddRemoveEntityPropertyChangeEventHandler(fso, false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer layout. Each EvdaniaUserControl binds through DataClass and DataMember to a
        /// FlurstueckDO property, and the computed text boxes are read-only.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFlaecheBefGrad));
            this.ucNameKommentar = new Evdania.HE_Editor.Core.UCNameKommentar();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabAllgemein = new System.Windows.Forms.TabPage();
            this.lblGruppen = new System.Windows.Forms.Label();
            this.ucZugeordneteGruppen1 = new Evdania.HE_Editor.Core.UcZugeordneteGruppen();
            this.ucFlaecheRefsHaltungRwbRegenschr1 = new Evdania.HE_Editor.Core.UcFlaecheRefsHaltungRwbRegenschr();
            this.label3 = new System.Windows.Forms.Label();
            this.ucAbflussParamUnbef = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAbflussParamBef = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.evdaniaUserControl2 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.label6 = new System.Windows.Forms.Label();
            this.txtBerechneterAnteilUnbef = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtBerechneterAnteilBef = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblUnbefFlaeche = new System.Windows.Forms.Label();
            this.txtGroesseUnbef = new System.Windows.Forms.TextBox();
            this.txtGroesseBef = new System.Windows.Forms.TextBox();
            this.evdaniaUserControl1 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAnteilBef = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucListeAngeschlFlaechen1 = new Evdania.HE_Editor.Core.UCListeAngeschlFlaechen();
            this.btnTakePolyline = new System.Windows.Forms.Button();
            this.ucGroesse = new Evdania.Gui.Forms.EvdaniaUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabAllgemein.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucNameKommentar
            // 
            resources.ApplyResources(this.ucNameKommentar, "ucNameKommentar");
            this.ucNameKommentar.Name = "ucNameKommentar";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabAllgemein);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabAllgemein
            // 
            this.tabAllgemein.Controls.Add(this.lblGruppen);
            this.tabAllgemein.Controls.Add(this.ucZugeordneteGruppen1);
            this.tabAllgemein.Controls.Add(this.ucFlaecheRefsHaltungRwbRegenschr1);
            this.tabAllgemein.Controls.Add(this.label3);
            this.tabAllgemein.Controls.Add(this.ucAbflussParamUnbef);
            this.tabAllgemein.Controls.Add(this.ucAbflussParamBef);
            this.tabAllgemein.Controls.Add(this.evdaniaUserControl2);
            this.tabAllgemein.Controls.Add(this.label6);
            this.tabAllgemein.Controls.Add(this.txtBerechneterAnteilUnbef);
            this.tabAllgemein.Controls.Add(this.label5);
            this.tabAllgemein.Controls.Add(this.txtBerechneterAnteilBef);
            this.tabAllgemein.Controls.Add(this.label2);
            this.tabAllgemein.Controls.Add(this.label1);
            this.tabAllgemein.Controls.Add(this.lblUnbefFlaeche);
            this.tabAllgemein.Controls.Add(this.txtGroesseUnbef);
            this.tabAllgemein.Controls.Add(this.txtGroesseBef);
            this.tabAllgemein.Controls.Add(this.evdaniaUserControl1);
            this.tabAllgemein.Controls.Add(this.ucAnteilBef);
            this.tabAllgemein.Controls.Add(this.ucListeAngeschlFlaechen1);
            this.tabAllgemein.Controls.Add(this.btnTakePolyline);
            this.tabAllgemein.Controls.Add(this.ucGroesse);
            resources.ApplyResources(this.tabAllgemein, "tabAllgemein");
            this.tabAllgemein.Name = "tabAllgemein";
            this.tabAllgemein.UseVisualStyleBackColor = true;
            // 
            // lblGruppen
            // 
            resources.ApplyResources(this.lblGruppen, "lblGruppen");
            this.lblGruppen.Name = "lblGruppen";
            // 
            // ucZugeordneteGruppen1
            // 
            resources.ApplyResources(this.ucZugeordneteGruppen1, "ucZugeordneteGruppen1");
            this.ucZugeordneteGruppen1.Name = "ucZugeordneteGruppen1";
            // 
            // ucFlaecheRefsHaltungRwbRegenschr1
            // 
            resources.ApplyResources(this.ucFlaecheRefsHaltungRwbRegenschr1, "ucFlaecheRefsHaltungRwbRegenschr1");
            this.ucFlaecheRefsHaltungRwbRegenschr1.Name = "ucFlaecheRefsHaltungRwbRegenschr1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ucAbflussParamUnbef
            // 
            this.ucAbflussParamUnbef.ControlPosition = 10;
            this.ucAbflussParamUnbef.DataClass = "FlurstueckDO";
            this.ucAbflussParamUnbef.DataMember = "AbflussparameterUnbef";
            resources.ApplyResources(this.ucAbflussParamUnbef, "ucAbflussParamUnbef");
            this.ucAbflussParamUnbef.DisplayNameLabel = "Abflussparameter";
            this.ucAbflussParamUnbef.FillComboWithChild = false;
            this.ucAbflussParamUnbef.GesamteBreite = true;
            this.ucAbflussParamUnbef.IndexDataControl = 1;
            this.ucAbflussParamUnbef.IstDateinameExport = false;
            this.ucAbflussParamUnbef.IstDateinameImport = false;
            this.ucAbflussParamUnbef.Isy_DisplayMember = "WertBedeutung";
            this.ucAbflussParamUnbef.Isy_Nullable = true;
            this.ucAbflussParamUnbef.Isy_TypeName = null;
            this.ucAbflussParamUnbef.Isy_ValueMember = null;
            this.ucAbflussParamUnbef.KeineEinheit = false;
            this.ucAbflussParamUnbef.Multiline = false;
            this.ucAbflussParamUnbef.Name = "ucAbflussParamUnbef";
            this.ucAbflussParamUnbef.RefCombo_EntityInListCondition = null;
            this.ucAbflussParamUnbef.ReferenzAlsCombobox = true;
            this.ucAbflussParamUnbef.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAbflussParamUnbef.StringAlsCombobox = false;
            this.ucAbflussParamUnbef.UseCompatibleTextRendering = false;
            // 
            // ucAbflussParamBef
            // 
            this.ucAbflussParamBef.ControlPosition = 10;
            this.ucAbflussParamBef.DataClass = "FlurstueckDO";
            this.ucAbflussParamBef.DataMember = "AbflussparameterBef";
            resources.ApplyResources(this.ucAbflussParamBef, "ucAbflussParamBef");
            this.ucAbflussParamBef.DisplayNameLabel = "Abflussparameter";
            this.ucAbflussParamBef.FillComboWithChild = false;
            this.ucAbflussParamBef.GesamteBreite = true;
            this.ucAbflussParamBef.IndexDataControl = 1;
            this.ucAbflussParamBef.IstDateinameExport = false;
            this.ucAbflussParamBef.IstDateinameImport = false;
            this.ucAbflussParamBef.Isy_DisplayMember = "WertBedeutung";
            this.ucAbflussParamBef.Isy_Nullable = true;
            this.ucAbflussParamBef.Isy_TypeName = null;
            this.ucAbflussParamBef.Isy_ValueMember = null;
            this.ucAbflussParamBef.KeineEinheit = false;
            this.ucAbflussParamBef.Multiline = false;
            this.ucAbflussParamBef.Name = "ucAbflussParamBef";
            this.ucAbflussParamBef.RefCombo_EntityInListCondition = null;
            this.ucAbflussParamBef.ReferenzAlsCombobox = true;
            this.ucAbflussParamBef.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAbflussParamBef.StringAlsCombobox = false;
            this.ucAbflussParamBef.UseCompatibleTextRendering = false;
            // 
            // evdaniaUserControl2
            // 
            this.evdaniaUserControl2.ControlPosition = 100;
            this.evdaniaUserControl2.DataClass = "FlurstueckDO";
            this.evdaniaUserControl2.DataMember = "GroesseGeom";
            resources.ApplyResources(this.evdaniaUserControl2, "evdaniaUserControl2");
            this.evdaniaUserControl2.DisplayNameLabel = "Polygonfläche";
            this.evdaniaUserControl2.FillComboWithChild = false;
            this.evdaniaUserControl2.GesamteBreite = false;
            this.evdaniaUserControl2.IndexDataControl = 1;
            this.evdaniaUserControl2.IstDateinameExport = false;
            this.evdaniaUserControl2.IstDateinameImport = false;
            this.evdaniaUserControl2.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl2.Isy_Nullable = true;
            this.evdaniaUserControl2.Isy_TypeName = null;
            this.evdaniaUserControl2.Isy_ValueMember = null;
            this.evdaniaUserControl2.KeineEinheit = false;
            this.evdaniaUserControl2.Multiline = false;
            this.evdaniaUserControl2.Name = "evdaniaUserControl2";
            this.evdaniaUserControl2.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl2.ReferenzAlsCombobox = false;
            this.evdaniaUserControl2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl2.StringAlsCombobox = false;
            this.evdaniaUserControl2.UseCompatibleTextRendering = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txtBerechneterAnteilUnbef
            // 
            resources.ApplyResources(this.txtBerechneterAnteilUnbef, "txtBerechneterAnteilUnbef");
            this.txtBerechneterAnteilUnbef.Name = "txtBerechneterAnteilUnbef";
            this.txtBerechneterAnteilUnbef.ReadOnly = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtBerechneterAnteilBef
            // 
            resources.ApplyResources(this.txtBerechneterAnteilBef, "txtBerechneterAnteilBef");
            this.txtBerechneterAnteilBef.Name = "txtBerechneterAnteilBef";
            this.txtBerechneterAnteilBef.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblUnbefFlaeche
            // 
            resources.ApplyResources(this.lblUnbefFlaeche, "lblUnbefFlaeche");
            this.lblUnbefFlaeche.Name = "lblUnbefFlaeche";
            // 
            // txtGroesseUnbef
            // 
            resources.ApplyResources(this.txtGroesseUnbef, "txtGroesseUnbef");
            this.txtGroesseUnbef.Name = "txtGroesseUnbef";
            this.txtGroesseUnbef.ReadOnly = true;
            // 
            // txtGroesseBef
            // 
            resources.ApplyResources(this.txtGroesseBef, "txtGroesseBef");
            this.txtGroesseBef.Name = "txtGroesseBef";
            this.txtGroesseBef.ReadOnly = true;
            // 
            // evdaniaUserControl1
            // 
            this.evdaniaUserControl1.ControlPosition = 100;
            this.evdaniaUserControl1.DataClass = "FlurstueckDO";
            this.evdaniaUserControl1.DataMember = "BefestigterAufschlag";
            resources.ApplyResources(this.evdaniaUserControl1, "evdaniaUserControl1");
            this.evdaniaUserControl1.DisplayNameLabel = "Bef. Aufschlag";
            this.evdaniaUserControl1.FillComboWithChild = false;
            this.evdaniaUserControl1.GesamteBreite = false;
            this.evdaniaUserControl1.IndexDataControl = 1;
            this.evdaniaUserControl1.IstDateinameExport = false;
            this.evdaniaUserControl1.IstDateinameImport = false;
            this.evdaniaUserControl1.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl1.Isy_Nullable = true;
            this.evdaniaUserControl1.Isy_TypeName = null;
            this.evdaniaUserControl1.Isy_ValueMember = null;
            this.evdaniaUserControl1.KeineEinheit = false;
            this.evdaniaUserControl1.Multiline = false;
            this.evdaniaUserControl1.Name = "evdaniaUserControl1";
            this.evdaniaUserControl1.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl1.ReferenzAlsCombobox = false;
            this.evdaniaUserControl1.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl1.StringAlsCombobox = false;
            this.evdaniaUserControl1.UseCompatibleTextRendering = false;
            // 
            // ucAnteilBef
            // 
            this.ucAnteilBef.ControlPosition = 100;
            this.ucAnteilBef.DataClass = "FlurstueckDO";
            this.ucAnteilBef.DataMember = "Befestigungsgrad";
            resources.ApplyResources(this.ucAnteilBef, "ucAnteilBef");
            this.ucAnteilBef.DisplayNameLabel = "Befestige Fläche";
            this.ucAnteilBef.FillComboWithChild = false;
            this.ucAnteilBef.GesamteBreite = false;
            this.ucAnteilBef.IndexDataControl = 1;
            this.ucAnteilBef.IstDateinameExport = false;
            this.ucAnteilBef.IstDateinameImport = false;
            this.ucAnteilBef.Isy_DisplayMember = "WertBedeutung";
            this.ucAnteilBef.Isy_Nullable = true;
            this.ucAnteilBef.Isy_TypeName = null;
            this.ucAnteilBef.Isy_ValueMember = null;
            this.ucAnteilBef.KeineEinheit = false;
            this.ucAnteilBef.Multiline = false;
            this.ucAnteilBef.Name = "ucAnteilBef";
            this.ucAnteilBef.RefCombo_EntityInListCondition = null;
            this.ucAnteilBef.ReferenzAlsCombobox = false;
            this.ucAnteilBef.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAnteilBef.StringAlsCombobox = false;
            this.ucAnteilBef.UseCompatibleTextRendering = false;
            // 
            // ucListeAngeschlFlaechen1
            // 
            this.ucListeAngeschlFlaechen1.AllowAddFlaeche = false;
            this.ucListeAngeschlFlaechen1.AllowRemoveFlaeche = false;
            resources.ApplyResources(this.ucListeAngeschlFlaechen1, "ucListeAngeschlFlaechen1");
            this.ucListeAngeschlFlaechen1.Name = "ucListeAngeschlFlaechen1";
            // 
            // btnTakePolyline
            // 
            resources.ApplyResources(this.btnTakePolyline, "btnTakePolyline");
            this.btnTakePolyline.Name = "btnTakePolyline";
            this.btnTakePolyline.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.btnTakePolyline, resources.GetString("btnTakePolyline.ToolTip"));
            this.btnTakePolyline.UseVisualStyleBackColor = true;
            this.btnTakePolyline.Click += new System.EventHandler(this.btnTakePolyline_Click);
            // 
            // ucGroesse
            // 
            this.ucGroesse.ControlPosition = 100;
            this.ucGroesse.DataClass = "FlurstueckDO";
            this.ucGroesse.DataMember = "Groesse";
            resources.ApplyResources(this.ucGroesse, "ucGroesse");
            this.ucGroesse.DisplayNameLabel = "Sumee Flächengrößen";
            this.ucGroesse.FillComboWithChild = false;
            this.ucGroesse.GesamteBreite = false;
            this.ucGroesse.IndexDataControl = 1;
            this.ucGroesse.IstDateinameExport = false;
            this.ucGroesse.IstDateinameImport = false;
            this.ucGroesse.Isy_DisplayMember = "WertBedeutung";
            this.ucGroesse.Isy_Nullable = true;
            this.ucGroesse.Isy_TypeName = null;
            this.ucGroesse.Isy_ValueMember = null;
            this.ucGroesse.KeineEinheit = false;
            this.ucGroesse.Multiline = false;
            this.ucGroesse.Name = "ucGroesse";
            this.ucGroesse.RefCombo_EntityInListCondition = null;
            this.ucGroesse.ReferenzAlsCombobox = false;
            this.ucGroesse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucGroesse.StringAlsCombobox = false;
            this.ucGroesse.UseCompatibleTextRendering = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.ucNameKommentar);
            this.Name = "FrmFlaecheBefGrad";
            this.Controls.SetChildIndex(this.ucNameKommentar, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabAllgemein.ResumeLayout(false);
            this.tabAllgemein.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
    /// <summary>
    /// Fixes the generic dialog's type argument to FlurstueckDO, so that currentEntity is used as a
    /// FlurstueckDO without casts.
    /// </summary>
    public class ObjectFlaecheBefGradDO : FrmObjektdialog<FlurstueckDO>
    {
        public ObjectFlaecheBefGradDO() : base()
        { }
    }
}
