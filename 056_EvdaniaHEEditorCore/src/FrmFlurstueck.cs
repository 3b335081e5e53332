/*
 * Edit form for a single parcel entity (FlurstueckDO) taken from the inherited binding source. It
 * shows one of two type-specific tabs, depending on whether the parcel is described by single
 * areas or by a degree of sealing. Init and OnDataSourcePositionChanged each rebuild the tab
 * order, the type-conversion drop-down and the computed area fields, and then call CalcGroesse.
 * OnEntityPropertyChanged refreshes those displays after every property change and rejects
 * duplicate names. btnCancel_Click reads the field flaecheVorigeZuordnung to decide whether the
 * geometry must be written back after a cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using NetTopologySuite.Geometries;

namespace Evdania.HE_Editor.Core
{
    [SuppressMessage("ReSharper", "RedundantNameQualifier")]
    public class FrmFlurstueck : ObjectFlurstueckDO
    {
        #region Public Fields

        /// <summary>
        /// Standardabflussparameter
        /// </summary>
        public static AbflussParameterDO defaultAbflussparameter = null;

        #endregion

        /// <summary>
        /// Holds the entity name read when the "$StartRename$" notification arrives, so a duplicate
        /// name can be reverted to it; it stays null until a rename has started.
        /// </summary>
        private string name;

        #region private Fields

        /// <summary>
        /// Backup der alten Geometry wenn diese über "Zuordnen" geändert wurde
        /// </summary>
        public object flaecheVorigeZuordnung;

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components;

        private UCNameKommentar ucNameKommentar;
        private TabControl tabControl;
        private TabPage tabAllgemein;
        private UcFlaecheRefsHaltungRwbRegenschr ucFlaecheRefsHaltungRwbRegenschr1;
        private ContextMenuStrip contextMenuStrip1;
        private Label lblGruppen;
        private TabPage tabPageTypEinzelflaeche;
        private GroupBox grpRestflaeche;
        private Button btnRestflaecheErzeugen;
        private ComboBox cmbAbflussparameter;
        private Label lblAbflussparameter;
        private EvdaniaUserControl ucRestflaeche;
        private EvdaniaUserControl ucSumme;
        private TabPage tabPageTypBefGrad;
        private Label label3;
        private EvdaniaUserControl ucAbflussParamUnbef;
        private EvdaniaUserControl ucAbflussParamBef;
        private Label label6;
        private TextBox txtBerechneterAnteilUnbef;
        private Label label5;
        private TextBox txtBerechneterAnteilBef;
        private Label label2;
        private Label label1;
        private Label lblUnbefFlaeche;
        private TextBox txtGroesseUnbef;
        private TextBox txtGroesseBef;
        private EvdaniaUserControl ucBefAufschlag;
        private EvdaniaUserControl ucAnteilBef;
        private UcZugeordneteGruppen ucZugeordneteGruppen1;
        private UCListeAngeschlFlaechen ucListeAngeschlFlaechen1;
        private UCListeAngeschlFlaechen ucListeAngeschlFlaechen2;
        private TabPage tabPageZusatztext;
        private Button btnAssistentFlaechensumme;
        private UcFlurstueckDetail ucFlurstueckDetail2;
        private UcFlurstueckDetail ucFlurstueckDetail3;
        private EvdaniaUserControl ucFlurstueckFlaeche2;
        private UcFlurstueckDetail ucFlurstueckDetail1;
        private UCZusatztext ucZusatztext1;
        private EvdaniaUserControl ucAlkisId;

        #endregion

        #region Public Constructors

        public FrmFlurstueck()
        {
            this.InitializeComponent();

            this.btnAssistentFlaechensumme.Visible = EditorManager.Manager.IsAcad;
        }

        #endregion

        #region Public Methods & functions

        /// <summary>
        /// Filter for the sealed-area runoff combo: any entity that is not an AbflussParameterDO is
        /// rejected, and otherwise only parameters of type Befestigt pass.
        /// </summary>
        private bool AbflussparameterFilterBef(IBusinessEntity ent)
        {
            AbflussParameterDO param = ent as AbflussParameterDO;
            if (!(ent is AbflussParameterDO))
                return false;

            return param.Typ == ETypFlaechenArt.Befestigt;
        }

        /// <summary>
        /// Mirror of AbflussparameterFilterBef for the unsealed combo; it passes only parameters of
        /// type Unbefestigt.
        /// </summary>
        private bool AbflussparameterFilterUnbef(IBusinessEntity ent)
        {
            AbflussParameterDO param = ent as AbflussParameterDO;
            if (!(ent is AbflussParameterDO))
                return false;

            return param.Typ == ETypFlaechenArt.Unbefestigt;
        }

        protected override void Init()
        {
            base.Init();

            // The combo filters are installed after base.Init, so both reference combos list only
            // parameters of the matching surface type.
            this.ucAbflussParamBef.RefCombo_EntityInListCondition = this.AbflussparameterFilterBef;
            this.ucAbflussParamUnbef.RefCombo_EntityInListCondition = this.AbflussparameterFilterUnbef;

            this.UpdateConvertItemDropDownList();

            this.InitTabPages();

            this.InitFlurstueckDetails();
            this.UpdateFlurstueckDetails();

            var flaeche = currentEntity;
            // Both connected-area lists share the form's binding source; list 1 sits on the
            // sealing-degree tab and list 2 on the single-area tab.
            this.ucListeAngeschlFlaechen1.Init(flaeche, base.ExtranSystem, this.bindingSource1, false);
            this.ucListeAngeschlFlaechen2.Init(flaeche, base.ExtranSystem, this.bindingSource1, false);

            this.InitBerechneteBefGradAnzeigefelder();
            this.ucZugeordneteGruppen1.Init(this.bindingSource1);

            // Recomputes the size last, after every display is wired, and is skipped when no
            // entity is bound.
            flaeche?.CalcGroesse();
        }

        private void InitFlurstueckDetails()
        {
            this.ucFlurstueckDetail1.Init(this.netzansichtOwner);
            this.ucFlurstueckDetail2.Init(this.netzansichtOwner);
            this.ucFlurstueckDetail3.Init(this.netzansichtOwner);
        }

        /// <summary>
        /// Refreshes the computed sizes in all three detail controls, one on each tab, so the
        /// visible tab is always current.
        /// </summary>
        public void UpdateFlurstueckDetails()
        {
            this.ucFlurstueckDetail1.UpdateBerechneteFlaechengroessen();
            this.ucFlurstueckDetail2.UpdateBerechneteFlaechengroessen();
            this.ucFlurstueckDetail3.UpdateBerechneteFlaechengroessen();

            if (currentEntity is FlurstueckDO flurstueck && flurstueck.Typ == EFlurstueckTyp.Einzelflaechen)
            {
                // Rounds the difference area to four decimals before taking its absolute value, so
                // float noise does not enable the button: -0.00003 becomes 0.0000 and leaves it
                // disabled, while 0.0012 enables it. For other parcel types the button's enabled
                // state is left as it was.
                var restflaeche = Math.Abs(Math.Round(flurstueck.Restflaeche, 4));
                this.btnAssistentFlaechensumme.Enabled = restflaeche >= 0.0001;
            }
        }

        /// <summary>
        /// Rebuilds the tab order on every call, so it can run again whenever the bound entity
        /// changes.
        /// </summary>
        private void InitTabPages()
        {
            var flaeche = currentEntity;

            this.tabControl.TabPages.Remove(this.tabPageZusatztext);
            this.tabControl.TabPages.Remove(this.tabPageTypEinzelflaeche);
            this.tabControl.TabPages.Remove(this.tabPageTypBefGrad);

            // Takes whichever page is last once the three type and extra pages are gone, and in
            // AutoCAD mode moves it to the end after the re-added pages.
            TabPage tabPageAcadHattenstruktur = this.tabControl.TabPages[this.tabControl.TabPages.Count - 1];
            if (EditorManager.Manager.IsAcad)
            {
                this.tabControl.TabPages.Remove(tabPageAcadHattenstruktur);
            }

            // A sealing-degree parcel gets the sealing-degree tab; any other type, and a null
            // entity, get the single-area tab.
            this.tabControl.TabPages.Add(flaeche?.Typ == EFlurstueckTyp.Befestigungsgrad ? this.tabPageTypBefGrad : this.tabPageTypEinzelflaeche); 
            this.tabControl.TabPages.Add(this.tabPageZusatztext);
            if (EditorManager.Manager.IsAcad)
            {
                this.tabControl.TabPages.Add(tabPageAcadHattenstruktur);
            }
        }

        /// <summary>
        /// Clears the four read-only fields first, so values from the previous parcel never remain
        /// when the new one is not of sealing-degree type.
        /// </summary>
        private void InitBerechneteBefGradAnzeigefelder()
        {
            this.txtGroesseBef.Text = string.Empty;
            this.txtGroesseUnbef.Text = string.Empty;
            this.txtBerechneterAnteilBef.Text = string.Empty;
            this.txtBerechneterAnteilUnbef.Text = string.Empty;

            this.UpdateBerechneteBefGradFlaechengroessen();
        }

        /// <summary>
        /// Fills the sealing-degree fields and then always refreshes the details, unless no entity
        /// is bound, in which case it returns before doing either.
        /// </summary>
        private void UpdateBerechneteBefGradFlaechengroessen()
        {
            if (this.currentEntity == null)
                return;

            FlurstueckDO flaeche = currentEntity;
            // Anzeige der Flaechengrössen bei befestigtem Grad
            if (flaeche != null && flaeche.Typ == EFlurstueckTyp.Befestigungsgrad)
            {
                // Target areas are shown with four decimals; the simulated shares are percentages
                // with one decimal.
                double sollBef = flaeche.GetSollAnteilBefestigteFlaeche();
                double sollUnbef = flaeche.GetSollAnteilUnbefestigteFlaeche();
                this.txtGroesseBef.Text = sollBef.ToString("N4");
                this.txtGroesseUnbef.Text = sollUnbef.ToString("N4");

                double berechnetBef = flaeche.GetAnteilBefestigteTeilflaechenSimulation();
                // The unsealed share is the remainder to 100 percent: a computed sealed share of
                // 62.5 gives 37.5.
                double berechnetUnbef = 100.0d - berechnetBef;
                this.txtBerechneterAnteilBef.Text = berechnetBef.ToString("N1");
                this.txtBerechneterAnteilUnbef.Text = berechnetUnbef.ToString("N1");
            }
            this.UpdateFlurstueckDetails();
        }

        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            // The entity is read before the base call, so the lists and CalcGroesse below receive
            // the value that was current before the base class handled the move.
            var flaeche = currentEntity;

            base.OnDataSourcePositionChanged(ref bSetLastPosition);

            this.ucListeAngeschlFlaechen1.EntityChanged(flaeche);
            this.ucListeAngeschlFlaechen2.EntityChanged(flaeche);

            this.InitTabPages();
            this.InitBerechneteBefGradAnzeigefelder();
            this.UpdateConvertItemDropDownList();
            this.UpdateFlurstueckDetails();

            flaeche?.CalcGroesse();
        }

        private void UpdateConvertItemDropDownList()
        {
            ToolStripDropDownButton convertItemsBtn;
            // Looks the drop-down up by its item name, searching nested items too, and rebuilds
            // its entries for each bound parcel.
            convertItemsBtn = this.bindingNavigator1.Items.Find("btnDropDownChangeType", true)[0] as ToolStripDropDownButton;

            if (convertItemsBtn == null)
                return;

            convertItemsBtn.DropDownItems.Clear();

            // Only the opposite parcel type is offered as a conversion target: a sealing-degree
            // parcel offers single areas, and every other case offers sealing degree.
            string desc = currentEntity?.Typ == EFlurstueckTyp.Befestigungsgrad ?
                EditorManager.Manager.Katalog.GetEnumString(typeof (EFlurstueckTyp), (int) EFlurstueckTyp.Einzelflaechen) :
                EditorManager.Manager.Katalog.GetEnumString(typeof (EFlurstueckTyp), (int) EFlurstueckTyp.Befestigungsgrad);
            ToolStripButton btnSurface = new ToolStripButton(BaseEntity.GetDisplayName<FlurstueckDO>(string.Empty) + " " + desc);
            // The tag carries the entity type name instead of a type object.
            btnSurface.Tag = typeof (FlurstueckDO).Name;
            convertItemsBtn.DropDownItems.Add(btnSurface);

            ToolStripButton btnConnection = new ToolStripButton("              ");
            convertItemsBtn.DropDownItems.Add(btnConnection);
            convertItemsBtn.Enabled = true;
        }

        protected override void OnClosed(EventArgs e)
        {
            if (this.currentEntity != null)
            {
                // Detaches both lists from the entity's change notifications before the base close
                // runs.
                this.ucListeAngeschlFlaechen1.RemovePropertyChangedEventHandler(currentEntity);
                this.ucListeAngeschlFlaechen2.RemovePropertyChangedEventHandler(currentEntity);
            }

            base.OnClosed(e);
        }

        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            // Only changes to the area sizes or to the rain gauge or sewer references affect the
            // detail displays.
            if (e.PropertyName == "BefestigteFlaeche" || e.PropertyName == "UnbefestigteFlaeche" || e.PropertyName == "RegenschreiberRef" || e.PropertyName == "HaltungRef")
            {
                this.UpdateFlurstueckDetails();
            }

            // den alten Namen merken wenn ein Umbenennen gestartet wurde
            if (e.PropertyName == "$StartRename$")
            {
                // "$StartRename$" is a pseudo-property that marks the start of a rename, not a
                // data field.
                this.name = this.currentEntity.Name;
            }

            // wurde eine Bezeichnung bereits eingegeben die schon vorhanden ist?
            if (e.PropertyName == "Name" && !String.IsNullOrEmpty(Name))
            {
                // Collects every parcel in the system with the new name; a count above one means
                // another parcel already uses it, for example two parcels both named "A".
                var flaechen = this.currentEntity.EvdaniaSystem.GetList<FlurstueckDO>().FindAll(ent => ent.Name == this.currentEntity.Name);

                var result = flaechen.Count > 1;
                // The name is reverted only when a previous name was stored; if no rename was
                // started, the duplicate stays.
                if (result && !String.IsNullOrEmpty(this.name))
                {
                    this.currentEntity.Name = this.name;

                    System.Windows.Forms.MessageBox.Show("Doppelte Namen sind unzulässig.");
                }

                // Rebinds the name control so it shows the reverted name.
                this.ucNameKommentar.RefreshDatabinding();
            }

            // Runs for every property change, not only for the names checked above.
            this.UpdateBerechneteBefGradFlaechengroessen();
            this.ucListeAngeschlFlaechen1.RefreshGridElements();
            this.ucListeAngeschlFlaechen2.RefreshGridElements();
        }

        protected override void btnCancel_Click(object sender, EventArgs e)
        {
            // The geometry is captured before the base cancel, which may replace it.
            MultiPolygon undoFlaeche = currentEntity.Geometry;

            base.btnCancel_Click(sender, e);

            FlurstueckDO flaeche = currentEntity;
            if (flaeche != null)
            {
                // bei einer geänderten Zuordnung der Fläche muss auch die alte Geometrie für den CancelItem
                // gesetzt werden, die gesetzte Geometrie kann nur eine Kopie der alten Geometry werden.
                // um die Geometrie richtig für den Undo-Vorgang zu erzeugen, ist der PropertyChanged-Hand-
                // ler aus- und wieder einzuschalten.
                if (this.flaecheVorigeZuordnung != null && this.flaecheVorigeZuordnung != undoFlaeche)
                {
                    this.AddRemoveEntityPropertyChangeEventHandler(flaeche, true);
                    currentEntity.Geometry = undoFlaeche;
                    this.AddRemoveEntityPropertyChangeEventHandler(flaeche, false);
                }
            }
        }

        #endregion

        #region Private Methods & functions

        private void FrmFlurstueck_Load(object sender, EventArgs e)
        {

        }

        private void btnAssistentFlaechensumme_Click(object sender, EventArgs e)
        {
            if (this.currentEntity != null)
            {
                // The assistant runs only when the view owner implements IGipsManager; otherwise
                // the click does nothing. The parcel is passed by its Id.
                var op = (EditorManager.Manager.NetzansichtOwner as IGipsManager);
                op?.DifferenzflaechenFlurstuecke(this.currentEntity.Id);
            }
        }

        // Hilfeseite
        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.FlurstueckDefinieren);
        }

        #endregion

        #region Windows-Formular-Designer generierter Code

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFlurstueck));
            this.ucNameKommentar = new Evdania.HE_Editor.Core.UCNameKommentar();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabAllgemein = new System.Windows.Forms.TabPage();
            this.ucFlurstueckDetail1 = new Evdania.HE_Editor.Core.UcFlurstueckDetail();
            this.ucZugeordneteGruppen1 = new Evdania.HE_Editor.Core.UcZugeordneteGruppen();
            this.lblGruppen = new System.Windows.Forms.Label();
            this.ucFlaecheRefsHaltungRwbRegenschr1 = new Evdania.HE_Editor.Core.UcFlaecheRefsHaltungRwbRegenschr();
            this.tabPageTypEinzelflaeche = new System.Windows.Forms.TabPage();
            this.ucFlurstueckFlaeche2 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucFlurstueckDetail2 = new Evdania.HE_Editor.Core.UcFlurstueckDetail();
            this.btnAssistentFlaechensumme = new System.Windows.Forms.Button();
            this.ucListeAngeschlFlaechen2 = new Evdania.HE_Editor.Core.UCListeAngeschlFlaechen();
            this.grpRestflaeche = new System.Windows.Forms.GroupBox();
            this.btnRestflaecheErzeugen = new System.Windows.Forms.Button();
            this.cmbAbflussparameter = new System.Windows.Forms.ComboBox();
            this.lblAbflussparameter = new System.Windows.Forms.Label();
            this.ucRestflaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSumme = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabPageTypBefGrad = new System.Windows.Forms.TabPage();
            this.ucFlurstueckDetail3 = new Evdania.HE_Editor.Core.UcFlurstueckDetail();
            this.ucListeAngeschlFlaechen1 = new Evdania.HE_Editor.Core.UCListeAngeschlFlaechen();
            this.label3 = new System.Windows.Forms.Label();
            this.ucAbflussParamUnbef = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAbflussParamBef = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.label6 = new System.Windows.Forms.Label();
            this.txtBerechneterAnteilUnbef = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtBerechneterAnteilBef = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblUnbefFlaeche = new System.Windows.Forms.Label();
            this.txtGroesseUnbef = new System.Windows.Forms.TextBox();
            this.txtGroesseBef = new System.Windows.Forms.TextBox();
            this.ucBefAufschlag = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAnteilBef = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabPageZusatztext = new System.Windows.Forms.TabPage();
            this.ucAlkisId = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucZusatztext1 = new Evdania.HE_Editor.Core.UCZusatztext();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabAllgemein.SuspendLayout();
            this.tabPageTypEinzelflaeche.SuspendLayout();
            this.grpRestflaeche.SuspendLayout();
            this.tabPageTypBefGrad.SuspendLayout();
            this.tabPageZusatztext.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucNameKommentar
            // 
            resources.ApplyResources(this.ucNameKommentar, "ucNameKommentar");
            this.ucNameKommentar.Name = "ucNameKommentar";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabAllgemein);
            this.tabControl.Controls.Add(this.tabPageTypEinzelflaeche);
            this.tabControl.Controls.Add(this.tabPageTypBefGrad);
            this.tabControl.Controls.Add(this.tabPageZusatztext);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabAllgemein
            // 
            this.tabAllgemein.Controls.Add(this.ucFlurstueckDetail1);
            this.tabAllgemein.Controls.Add(this.ucZugeordneteGruppen1);
            this.tabAllgemein.Controls.Add(this.lblGruppen);
            this.tabAllgemein.Controls.Add(this.ucFlaecheRefsHaltungRwbRegenschr1);
            resources.ApplyResources(this.tabAllgemein, "tabAllgemein");
            this.tabAllgemein.Name = "tabAllgemein";
            this.tabAllgemein.UseVisualStyleBackColor = true;
            // 
            // ucFlurstueckDetail1
            // 
            resources.ApplyResources(this.ucFlurstueckDetail1, "ucFlurstueckDetail1");
            this.ucFlurstueckDetail1.Name = "ucFlurstueckDetail1";
            // 
            // ucZugeordneteGruppen1
            // 
            resources.ApplyResources(this.ucZugeordneteGruppen1, "ucZugeordneteGruppen1");
            this.ucZugeordneteGruppen1.Name = "ucZugeordneteGruppen1";
            // 
            // lblGruppen
            // 
            resources.ApplyResources(this.lblGruppen, "lblGruppen");
            this.lblGruppen.Name = "lblGruppen";
            // 
            // ucFlaecheRefsHaltungRwbRegenschr1
            // 
            resources.ApplyResources(this.ucFlaecheRefsHaltungRwbRegenschr1, "ucFlaecheRefsHaltungRwbRegenschr1");
            this.ucFlaecheRefsHaltungRwbRegenschr1.Name = "ucFlaecheRefsHaltungRwbRegenschr1";
            // 
            // tabPageTypEinzelflaeche
            // 
            this.tabPageTypEinzelflaeche.Controls.Add(this.ucFlurstueckFlaeche2);
            this.tabPageTypEinzelflaeche.Controls.Add(this.ucFlurstueckDetail2);
            this.tabPageTypEinzelflaeche.Controls.Add(this.btnAssistentFlaechensumme);
            this.tabPageTypEinzelflaeche.Controls.Add(this.ucListeAngeschlFlaechen2);
            this.tabPageTypEinzelflaeche.Controls.Add(this.grpRestflaeche);
            this.tabPageTypEinzelflaeche.Controls.Add(this.ucRestflaeche);
            this.tabPageTypEinzelflaeche.Controls.Add(this.ucSumme);
            resources.ApplyResources(this.tabPageTypEinzelflaeche, "tabPageTypEinzelflaeche");
            this.tabPageTypEinzelflaeche.Name = "tabPageTypEinzelflaeche";
            this.tabPageTypEinzelflaeche.UseVisualStyleBackColor = true;
            // 
            // ucFlurstueckFlaeche2
            // 
            this.ucFlurstueckFlaeche2.DataClass = "FlurstueckDO";
            this.ucFlurstueckFlaeche2.DataMember = "GroesseGeom";
            resources.ApplyResources(this.ucFlurstueckFlaeche2, "ucFlurstueckFlaeche2");
            this.ucFlurstueckFlaeche2.DisplayNameLabel = "Flurstückfläche";
            this.ucFlurstueckFlaeche2.FillComboWithChild = false;
            this.ucFlurstueckFlaeche2.GesamteBreite = false;
            this.ucFlurstueckFlaeche2.IndexDataControl = 3;
            this.ucFlurstueckFlaeche2.IstDateinameExport = false;
            this.ucFlurstueckFlaeche2.IstDateinameImport = false;
            this.ucFlurstueckFlaeche2.Isy_DisplayMember = "WertBedeutung";
            this.ucFlurstueckFlaeche2.Isy_Nullable = true;
            this.ucFlurstueckFlaeche2.Isy_TypeName = null;
            this.ucFlurstueckFlaeche2.Isy_ValueMember = null;
            this.ucFlurstueckFlaeche2.KeineEinheit = false;
            this.ucFlurstueckFlaeche2.Multiline = false;
            this.ucFlurstueckFlaeche2.Name = "ucFlurstueckFlaeche2";
            this.ucFlurstueckFlaeche2.RefCombo_EntityInListCondition = null;
            this.ucFlurstueckFlaeche2.ReferenzAlsCombobox = false;
            this.ucFlurstueckFlaeche2.ReferenzAlsComboboxNullable = false;
            this.ucFlurstueckFlaeche2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucFlurstueckFlaeche2.StringAlsCombobox = false;
            this.ucFlurstueckFlaeche2.UseCompatibleTextRendering = false;
            // 
            // ucFlurstueckDetail2
            // 
            resources.ApplyResources(this.ucFlurstueckDetail2, "ucFlurstueckDetail2");
            this.ucFlurstueckDetail2.Name = "ucFlurstueckDetail2";
            // 
            // btnAssistentFlaechensumme
            // 
            resources.ApplyResources(this.btnAssistentFlaechensumme, "btnAssistentFlaechensumme");
            this.btnAssistentFlaechensumme.Name = "btnAssistentFlaechensumme";
            this.btnAssistentFlaechensumme.UseVisualStyleBackColor = true;
            this.btnAssistentFlaechensumme.Click += new System.EventHandler(this.btnAssistentFlaechensumme_Click);
            // 
            // ucListeAngeschlFlaechen2
            // 
            this.ucListeAngeschlFlaechen2.AllowAddFlaeche = true;
            this.ucListeAngeschlFlaechen2.AllowRemoveFlaeche = true;
            resources.ApplyResources(this.ucListeAngeschlFlaechen2, "ucListeAngeschlFlaechen2");
            this.ucListeAngeschlFlaechen2.Name = "ucListeAngeschlFlaechen2";
            // 
            // grpRestflaeche
            // 
            this.grpRestflaeche.Controls.Add(this.btnRestflaecheErzeugen);
            this.grpRestflaeche.Controls.Add(this.cmbAbflussparameter);
            this.grpRestflaeche.Controls.Add(this.lblAbflussparameter);
            resources.ApplyResources(this.grpRestflaeche, "grpRestflaeche");
            this.grpRestflaeche.Name = "grpRestflaeche";
            this.grpRestflaeche.TabStop = false;
            // 
            // btnRestflaecheErzeugen
            // 
            resources.ApplyResources(this.btnRestflaecheErzeugen, "btnRestflaecheErzeugen");
            this.btnRestflaecheErzeugen.Name = "btnRestflaecheErzeugen";
            this.toolTip1.SetToolTip(this.btnRestflaecheErzeugen, resources.GetString("btnRestflaecheErzeugen.ToolTip"));
            this.btnRestflaecheErzeugen.UseVisualStyleBackColor = true;
            // 
            // cmbAbflussparameter
            // 
            this.cmbAbflussparameter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAbflussparameter.FormattingEnabled = true;
            resources.ApplyResources(this.cmbAbflussparameter, "cmbAbflussparameter");
            this.cmbAbflussparameter.Name = "cmbAbflussparameter";
            // 
            // lblAbflussparameter
            // 
            resources.ApplyResources(this.lblAbflussparameter, "lblAbflussparameter");
            this.lblAbflussparameter.Name = "lblAbflussparameter";
            // 
            // ucRestflaeche
            // 
            this.ucRestflaeche.DataClass = "FlurstueckDO";
            this.ucRestflaeche.DataMember = "Restflaeche";
            resources.ApplyResources(this.ucRestflaeche, "ucRestflaeche");
            this.ucRestflaeche.DisplayNameLabel = "Differenzfläche";
            this.ucRestflaeche.FillComboWithChild = false;
            this.ucRestflaeche.GesamteBreite = false;
            this.ucRestflaeche.IndexDataControl = 3;
            this.ucRestflaeche.IstDateinameExport = false;
            this.ucRestflaeche.IstDateinameImport = false;
            this.ucRestflaeche.Isy_DisplayMember = "WertBedeutung";
            this.ucRestflaeche.Isy_Nullable = true;
            this.ucRestflaeche.Isy_TypeName = null;
            this.ucRestflaeche.Isy_ValueMember = null;
            this.ucRestflaeche.KeineEinheit = false;
            this.ucRestflaeche.Multiline = false;
            this.ucRestflaeche.Name = "ucRestflaeche";
            this.ucRestflaeche.RefCombo_EntityInListCondition = null;
            this.ucRestflaeche.ReferenzAlsCombobox = false;
            this.ucRestflaeche.ReferenzAlsComboboxNullable = false;
            this.ucRestflaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucRestflaeche.StringAlsCombobox = false;
            this.ucRestflaeche.UseCompatibleTextRendering = false;
            // 
            // ucSumme
            // 
            this.ucSumme.DataClass = "FlurstueckDO";
            this.ucSumme.DataMember = "Groesse";
            resources.ApplyResources(this.ucSumme, "ucSumme");
            this.ucSumme.DisplayNameLabel = "∑ Einzelflächen";
            this.ucSumme.FillComboWithChild = false;
            this.ucSumme.GesamteBreite = false;
            this.ucSumme.IndexDataControl = 3;
            this.ucSumme.IstDateinameExport = false;
            this.ucSumme.IstDateinameImport = false;
            this.ucSumme.Isy_DisplayMember = "WertBedeutung";
            this.ucSumme.Isy_Nullable = true;
            this.ucSumme.Isy_TypeName = null;
            this.ucSumme.Isy_ValueMember = null;
            this.ucSumme.KeineEinheit = false;
            this.ucSumme.Multiline = false;
            this.ucSumme.Name = "ucSumme";
            this.ucSumme.RefCombo_EntityInListCondition = null;
            this.ucSumme.ReferenzAlsCombobox = false;
            this.ucSumme.ReferenzAlsComboboxNullable = false;
            this.ucSumme.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSumme.StringAlsCombobox = false;
            this.ucSumme.UseCompatibleTextRendering = false;
            // 
            // tabPageTypBefGrad
            // 
            this.tabPageTypBefGrad.Controls.Add(this.ucFlurstueckDetail3);
            this.tabPageTypBefGrad.Controls.Add(this.ucListeAngeschlFlaechen1);
            this.tabPageTypBefGrad.Controls.Add(this.label3);
            this.tabPageTypBefGrad.Controls.Add(this.ucAbflussParamUnbef);
            this.tabPageTypBefGrad.Controls.Add(this.ucAbflussParamBef);
            this.tabPageTypBefGrad.Controls.Add(this.label6);
            this.tabPageTypBefGrad.Controls.Add(this.txtBerechneterAnteilUnbef);
            this.tabPageTypBefGrad.Controls.Add(this.label5);
            this.tabPageTypBefGrad.Controls.Add(this.txtBerechneterAnteilBef);
            this.tabPageTypBefGrad.Controls.Add(this.label2);
            this.tabPageTypBefGrad.Controls.Add(this.label1);
            this.tabPageTypBefGrad.Controls.Add(this.lblUnbefFlaeche);
            this.tabPageTypBefGrad.Controls.Add(this.txtGroesseUnbef);
            this.tabPageTypBefGrad.Controls.Add(this.txtGroesseBef);
            this.tabPageTypBefGrad.Controls.Add(this.ucBefAufschlag);
            this.tabPageTypBefGrad.Controls.Add(this.ucAnteilBef);
            resources.ApplyResources(this.tabPageTypBefGrad, "tabPageTypBefGrad");
            this.tabPageTypBefGrad.Name = "tabPageTypBefGrad";
            this.tabPageTypBefGrad.UseVisualStyleBackColor = true;
            // 
            // ucFlurstueckDetail3
            // 
            resources.ApplyResources(this.ucFlurstueckDetail3, "ucFlurstueckDetail3");
            this.ucFlurstueckDetail3.Name = "ucFlurstueckDetail3";
            // 
            // ucListeAngeschlFlaechen1
            // 
            this.ucListeAngeschlFlaechen1.AllowAddFlaeche = false;
            this.ucListeAngeschlFlaechen1.AllowRemoveFlaeche = false;
            resources.ApplyResources(this.ucListeAngeschlFlaechen1, "ucListeAngeschlFlaechen1");
            this.ucListeAngeschlFlaechen1.Name = "ucListeAngeschlFlaechen1";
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
            this.ucAbflussParamUnbef.ReferenzAlsComboboxNullable = false;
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
            this.ucAbflussParamBef.ReferenzAlsComboboxNullable = false;
            this.ucAbflussParamBef.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAbflussParamBef.StringAlsCombobox = false;
            this.ucAbflussParamBef.UseCompatibleTextRendering = false;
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
            // ucBefAufschlag
            // 
            this.ucBefAufschlag.ControlPosition = 100;
            this.ucBefAufschlag.DataClass = "FlurstueckDO";
            this.ucBefAufschlag.DataMember = "BefestigterAufschlag";
            resources.ApplyResources(this.ucBefAufschlag, "ucBefAufschlag");
            this.ucBefAufschlag.DisplayNameLabel = "Bef. Aufschlag";
            this.ucBefAufschlag.FillComboWithChild = false;
            this.ucBefAufschlag.GesamteBreite = false;
            this.ucBefAufschlag.IndexDataControl = 1;
            this.ucBefAufschlag.IstDateinameExport = false;
            this.ucBefAufschlag.IstDateinameImport = false;
            this.ucBefAufschlag.Isy_DisplayMember = "WertBedeutung";
            this.ucBefAufschlag.Isy_Nullable = true;
            this.ucBefAufschlag.Isy_TypeName = null;
            this.ucBefAufschlag.Isy_ValueMember = null;
            this.ucBefAufschlag.KeineEinheit = false;
            this.ucBefAufschlag.Multiline = false;
            this.ucBefAufschlag.Name = "ucBefAufschlag";
            this.ucBefAufschlag.RefCombo_EntityInListCondition = null;
            this.ucBefAufschlag.ReferenzAlsCombobox = false;
            this.ucBefAufschlag.ReferenzAlsComboboxNullable = false;
            this.ucBefAufschlag.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBefAufschlag.StringAlsCombobox = false;
            this.ucBefAufschlag.UseCompatibleTextRendering = false;
            // 
            // ucAnteilBef
            // 
            this.ucAnteilBef.ControlPosition = 100;
            this.ucAnteilBef.DataClass = "FlurstueckDO";
            this.ucAnteilBef.DataMember = "BefestigteFlaecheProzent";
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
            this.ucAnteilBef.ReferenzAlsComboboxNullable = false;
            this.ucAnteilBef.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAnteilBef.StringAlsCombobox = false;
            this.ucAnteilBef.UseCompatibleTextRendering = false;
            // 
            // tabPageZusatztext
            // 
            this.tabPageZusatztext.Controls.Add(this.ucAlkisId);
            this.tabPageZusatztext.Controls.Add(this.ucZusatztext1);
            resources.ApplyResources(this.tabPageZusatztext, "tabPageZusatztext");
            this.tabPageZusatztext.Name = "tabPageZusatztext";
            this.tabPageZusatztext.UseVisualStyleBackColor = true;
            // 
            // ucAlkisId
            // 
            this.ucAlkisId.DataClass = "FlurstueckDO";
            this.ucAlkisId.DataMember = "AlkisId";
            resources.ApplyResources(this.ucAlkisId, "ucAlkisId");
            this.ucAlkisId.DisplayNameLabel = "";
            this.ucAlkisId.FillComboWithChild = false;
            this.ucAlkisId.GesamteBreite = false;
            this.ucAlkisId.IndexDataControl = 2;
            this.ucAlkisId.IstDateinameExport = false;
            this.ucAlkisId.IstDateinameImport = false;
            this.ucAlkisId.Isy_DisplayMember = "WertBedeutung";
            this.ucAlkisId.Isy_Nullable = true;
            this.ucAlkisId.Isy_TypeName = null;
            this.ucAlkisId.Isy_ValueMember = null;
            this.ucAlkisId.KeineEinheit = true;
            this.ucAlkisId.Multiline = false;
            this.ucAlkisId.Name = "ucAlkisId";
            this.ucAlkisId.RefCombo_EntityInListCondition = null;
            this.ucAlkisId.ReferenzAlsCombobox = false;
            this.ucAlkisId.ReferenzAlsComboboxNullable = false;
            this.ucAlkisId.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAlkisId.StringAlsCombobox = false;
            this.ucAlkisId.UseCompatibleTextRendering = false;
            // 
            // ucZusatztext1
            // 
            resources.ApplyResources(this.ucZusatztext1, "ucZusatztext1");
            this.ucZusatztext1.Name = "ucZusatztext1";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // FrmFlurstueck
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.ucNameKommentar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmFlurstueck";
            this.Load += new System.EventHandler(this.FrmFlurstueck_Load);
            this.Controls.SetChildIndex(this.ucNameKommentar, 0);
            this.Controls.SetChildIndex(this.tabControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabAllgemein.ResumeLayout(false);
            this.tabAllgemein.PerformLayout();
            this.tabPageTypEinzelflaeche.ResumeLayout(false);
            this.tabPageTypEinzelflaeche.PerformLayout();
            this.grpRestflaeche.ResumeLayout(false);
            this.grpRestflaeche.PerformLayout();
            this.tabPageTypBefGrad.ResumeLayout(false);
            this.tabPageTypBefGrad.PerformLayout();
            this.tabPageZusatztext.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
