/*
 * Edits a pipe (RohrDO) in a dialog: data-bound fields for length, computed length, slope and
 * bottom heights, plus the upper and lower manhole control and the assigned groups. A shared
 * context menu on the length and bottom-height fields offers to take over a derived value. Its
 * Opening handler stores the chosen field's DataMember in the menu item's Tag, and the Click
 * handler reads it back. One button recomputes bottom heights and length from the edge; the other
 * lets the user redraw the geometry when EditorManager.Manager.IsAcad is true. The host calls Init
 * to bind the groups control and forwards changes through EntityChanged and
 * OnEntityPropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.Gui.Controls;
using NetTopologySuite.Geometries;
using Evdania.Basestructures;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Kontrol zur Anzeige der Rohrdaten 
    /// </summary>
    public class UCRohr : EvdaniaControlContainer, IUserControlWithCustomAction
    {
        #region Konstruktor
        /// <summary>
        /// Initialisierung
        /// </summary>
        public UCRohr() 
        {
            // The Knickpunkte button is shown only when the manager reports IsAcad; if reading the
            // manager throws, the button stays hidden.
            InitializeComponent();
            if (!DesignMode) 
            {
                try 
                {
                    btnKnickpunkteBearbeiten.Visible = EditorManager.Manager.IsAcad;
                }
                catch 
                {
                    btnKnickpunkteBearbeiten.Visible = false;
                }
            }
        }

        #endregion Konstruktor

        #region Methoden

        /// <summary>
        /// Schaltet den Set-Button in den SchachtOben und SchachtUnten-Kontrolle ab.
        /// </summary>
        public void DisableSetButton()
        {
            // Delegates to the manhole control, which holds both Set buttons.
            ucSchachtObenUnten1.DisableSetButton();
        }
        #endregion Methoden

        #region Eventhandler

        /// <summary>
        /// Tag holds the DataMember written by cmnuUebernehmen_Opening; a null Tag means nothing is
        /// copied. Each branch copies only when its source exists: Laenge takes BerechneteLaenge
        /// when it has a value, and each bottom height takes Sohlhoehe from the upper or lower
        /// manhole reference.
        /// </summary>
        private void mnuUebernahme_Click(object sender, EventArgs e) 
        {
            RohrDO rohr = CurrentEntity as RohrDO;
            if (rohr == null || (sender as ToolStripMenuItem).Tag == null)
            {
                return;
            }
            if ((sender as ToolStripMenuItem).Tag.Equals("Laenge"))
            {
                if (rohr.BerechneteLaenge.HasValue)
                {
                    rohr.Laenge = rohr.BerechneteLaenge.Value;
                }
            }
            else if ((sender as ToolStripMenuItem).Tag.Equals("SohlhoeheOben"))
            {
                if (rohr.SchachtObenRef != null)
                {
                    rohr.SohlhoeheOben = rohr.SchachtObenRef.Sohlhoehe;
                }
            }
            else if ((sender as ToolStripMenuItem).Tag.Equals("SohlhoeheUnten"))
            {
                if (rohr.SchachtUntenRef != null)
                {
                    rohr.SohlhoeheUnten = rohr.SchachtUntenRef.Sohlhoehe;
                }
            }
        }

        private void btnKanteUebernahme_Click(object sender, EventArgs e)
        {
            if (CurrentEntity != null)
            {
                RohrDO _rohr = CurrentEntity as RohrDO;
                // The recompute is bracketed by UserInteractionStarted and UserInteractionEnded
                // with the same resource text; without CustomActions it runs without the bracket.
                CustomActions?.UserInteractionStarted(_rohr, Evdania.HE_Editor.Core.Properties.Resources.UCRohrUebernehmen);
                _rohr.SetSohlhoeheLaenge();
                CustomActions?.UserInteractionEnded(_rohr, Evdania.HE_Editor.Core.Properties.Resources.UCRohrUebernehmen, Evdania.HE_Editor.Core.Properties.Resources.UCRohrUebernehmen);
            }
        }
        /// <summary>
        /// Aktualisiert die Schaltflächen und die zugeordneten Gruppen nach Wechsel des Objekts
        /// </summary>
        /// <param name="be">Geändertes Objekt</param>
        public void EntityChanged(BusinessEntity be)
        {
            // Both buttons need a current entity; the groups control is then told to follow the
            // new binding position.
            btnKanteUebernahme.Enabled = (CurrentEntity != null);
            btnKnickpunkteBearbeiten.Enabled = (CurrentEntity != null);
            ucZugeordneteGruppen1.DataSourcePositionChanged();
        }
        /// <summary>
        /// Durchleitung an Control weiter
        /// </summary>
        /// <param name="sender">Datenquelle</param>
        /// <param name="e">Parameterobjekt PropertyChangedEventArgs</param>
        public void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the manhole control receives property changes from here.
            ucSchachtObenUnten1.OnEntityPropertyChanged(sender, e);
        }

        /// <summary>
        /// Binds the groups control to the host's BindingSource and turns on the swap-manholes
        /// button, which InitializeComponent sets off.
        /// </summary>
        public void Init(bool klappeVisible, BindingSource bindingSource)
        {
            ucZugeordneteGruppen1.Init(bindingSource);
            ucSchachtObenUnten1.ShowBtnSchaechteTauschen = true;
        }
        /// <summary>
        /// Kontextmenü zur Übernahme abfüllen
        /// </summary>
        /// <param name="sender">Kontextmenü</param>
        /// <param name="e">Paramter</param>
        private void cmnuUebernehmen_Opening(object sender, CancelEventArgs e)
        {
            // Text and Tag are cleared first so a value left from an earlier opening never reaches
            // the Click handler.
            mnuUebernahme.Text = "";
            mnuUebernahme.Tag = null;
            // Over a control that is not an EvdaniaUserControl, or without a RohrDO, the menu
            // still opens, but with a null Tag its click does nothing.
            if (!((sender as ContextMenuStrip).SourceControl is EvdaniaUserControl))
            {
                return;
            }
            EvdaniaUserControl sender2 = (sender as ContextMenuStrip).SourceControl as EvdaniaUserControl;
            RohrDO rohr = CurrentEntity as RohrDO;
            if (rohr == null)
            {
                return;
            }
            // Only these three members have a value that can be taken over; for any other field
            // the opening is cancelled.
            if (sender2.DataMember.Equals("Laenge") ||
                 sender2.DataMember.Equals("SohlhoeheOben") ||
                 sender2.DataMember.Equals("SohlhoeheUnten"))
            {
                string displayName = sender2.DisplayName;
                // Falls back to the entity's display name when the control has none; the name
                // fills the placeholder of the menu text resource.
                if (string.IsNullOrEmpty(displayName))
                {
                    displayName = rohr.GetDisplayName(sender2.DataMember);
                }
                mnuUebernahme.Text = string.Format(Evdania.HE_Editor.Core.Properties.Resources.UcRohrContextMenuUebernehme, displayName);
                mnuUebernahme.Tag = sender2.DataMember;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Set by the host dialog; null is allowed, as every use here goes through the
        /// null-conditional operator.
        /// </summary>
        public IObjektDialogCustomActions CustomActions { get; set; }
        public bool DialogIsClosed { get; set; }

        private void btnGeometrieBearbeiten_Click(object sender, EventArgs e)
        {
            // The current geometry is stored through SetGeometryAlt before any edit, even when no
            // interactive edit follows.
            RohrDO rohr = CurrentEntity as RohrDO;

            if (rohr != null)
            {
                rohr.SetGeometryAlt();
            }

            try
            {
                if (EditorManager.Manager.IsAcad)
                {
                    RohrDO rohrNf = CurrentEntity as RohrDO;
                    bool bestehteUnterschied = false;
                    double aktLaenge = 0;
                    if (rohrNf != null)
                    {
                        // A difference counts when Laenge is more than 0.001 away from
                        // BerechneteLaenge rounded to two places. Example: Laenge 13.00 and a
                        // computed 12.4968, which rounds to 12.50, differ by 0.5, so the current
                        // length is kept aside; Laenge 12.50 with the same computed value differs
                        // by 0 and nothing is restored.
                        bestehteUnterschied = rohrNf.BerechneteLaenge.HasValue && Math.Abs(rohrNf.Laenge - Math.Round(rohrNf.BerechneteLaenge.Value, 2)) > 0.0010;
                        aktLaenge = rohrNf.Laenge;
                    }

                    // NetzplanAktion(true) and NetzplanAktion(false) bracket the interactive edit
                    // on the parent form.
                    HelperClassDialog.GipsCallingFormHelper helper = new HelperClassDialog.GipsCallingFormHelper(this.ParentForm);
                    helper.NetzplanAktion(true);

                    using (var resourcesSwitcher = new ResourceSwitcherGips())
                    {
                        btnKnickpunkteBearbeiten.Enabled = false;
                        // The edit runs only when the view owner is an IGipsManager. When it
                        // reports a change and a difference existed beforehand, the length saved
                        // earlier is written back so the manually set value survives the edit.
                        if ((EditorManager.Manager.NetzansichtOwner as IGipsManager)?.UserChangeGeometry(CurrentEntity as KanteDO) ?? false)
                        {
                            if (bestehteUnterschied && rohrNf != null)
                            {
                                rohrNf.Laenge = aktLaenge;
                            }
                        }
                    }

                    helper.NetzplanAktion(false);
                }
            }
            finally
            {
                // Re-enables the button after the edit, also when the edit threw or when IsAcad
                // was false.
                btnKnickpunkteBearbeiten.Enabled = true;
            }
        }
        #endregion Eventhandler        

        #region zu überschreibende Methoden

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it exists, before the base class releases the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Vom Windows Form-Designer generierter Code

        private System.ComponentModel.IContainer components;
        private EvdaniaUserControl ucLaenge;
        private EvdaniaUserControl ucGefaelle;
        private EvdaniaUserControl ucBerechneteLaenge;
        /// <summary>
        /// Shared by ucLaenge, ucSohlhoeheOben and ucSohlhoeheUnten; its single item is relabelled
        /// on every opening.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmnuUebernehmen;
        private System.Windows.Forms.ToolStripMenuItem mnuUebernahme;
        private UCSchachtObenUnten ucSchachtObenUnten1;
        private EvdaniaUserControl ucSohlhoeheOben;
        private EvdaniaUserControl ucSohlhoeheUnten;
        private System.Windows.Forms.Button btnKanteUebernahme;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label1;
        private UcZugeordneteGruppen ucZugeordneteGruppen1;
        private System.Windows.Forms.Button btnKnickpunkteBearbeiten;

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCRohr));
            this.ucBerechneteLaenge = new EvdaniaUserControl();
            this.ucGefaelle = new EvdaniaUserControl();
            this.ucLaenge = new EvdaniaUserControl();
            this.cmnuUebernehmen = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuUebernahme = new System.Windows.Forms.ToolStripMenuItem();
            this.ucSohlhoeheOben = new EvdaniaUserControl();
            this.ucSohlhoeheUnten = new EvdaniaUserControl();
            this.btnKanteUebernahme = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnKnickpunkteBearbeiten = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.ucZugeordneteGruppen1 = new UcZugeordneteGruppen();
            this.ucSchachtObenUnten1 = new UCSchachtObenUnten();
            this.cmnuUebernehmen.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucBerechneteLaenge
            // 
            this.ucBerechneteLaenge.DataClass = "RohrDO";
            this.ucBerechneteLaenge.DataMember = "BerechneteLaenge";
            resources.ApplyResources(this.ucBerechneteLaenge, "ucBerechneteLaenge");
            this.ucBerechneteLaenge.DisplayNameLabel = "Berechnete Länge";
            this.ucBerechneteLaenge.FillComboWithChild = false;
            this.ucBerechneteLaenge.GesamteBreite = false;
            this.ucBerechneteLaenge.IndexDataControl = 3;
            this.ucBerechneteLaenge.IstDateinameExport = false;
            this.ucBerechneteLaenge.IstDateinameImport = false;
            this.ucBerechneteLaenge.IstVerzeichnis = false;
            this.ucBerechneteLaenge.Isy_DisplayMember = "WertBedeutung";
            this.ucBerechneteLaenge.Isy_Nullable = true;
            this.ucBerechneteLaenge.Isy_TypeName = null;
            this.ucBerechneteLaenge.Isy_ValueMember = null;
            this.ucBerechneteLaenge.KeineEinheit = false;
            this.ucBerechneteLaenge.Multiline = false;
            this.ucBerechneteLaenge.Name = "ucBerechneteLaenge";
            this.ucBerechneteLaenge.RefCombo_EntityInListCondition = null;
            this.ucBerechneteLaenge.ReferenzAlsCombobox = false;
            this.ucBerechneteLaenge.ReferenzAlsComboboxNullable = false;
            this.ucBerechneteLaenge.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBerechneteLaenge.StringAlsCombobox = false;
            this.ucBerechneteLaenge.TabStop = false;
            this.ucBerechneteLaenge.UseCompatibleTextRendering = false;
            // 
            // ucGefaelle
            // 
            this.ucGefaelle.DataMember = "Gefaelle";
            resources.ApplyResources(this.ucGefaelle, "ucGefaelle");
            this.ucGefaelle.DisplayNameLabel = "Gefaelle";
            this.ucGefaelle.FillComboWithChild = false;
            this.ucGefaelle.GesamteBreite = false;
            this.ucGefaelle.IndexDataControl = 3;
            this.ucGefaelle.IstDateinameExport = false;
            this.ucGefaelle.IstDateinameImport = false;
            this.ucGefaelle.IstVerzeichnis = false;
            this.ucGefaelle.Isy_DisplayMember = "WertBedeutung";
            this.ucGefaelle.Isy_Nullable = true;
            this.ucGefaelle.Isy_TypeName = null;
            this.ucGefaelle.Isy_ValueMember = null;
            this.ucGefaelle.KeineEinheit = false;
            this.ucGefaelle.Multiline = false;
            this.ucGefaelle.Name = "ucGefaelle";
            this.ucGefaelle.RefCombo_EntityInListCondition = null;
            this.ucGefaelle.ReferenzAlsCombobox = false;
            this.ucGefaelle.ReferenzAlsComboboxNullable = false;
            this.ucGefaelle.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucGefaelle.StringAlsCombobox = false;
            this.ucGefaelle.TabStop = false;
            this.ucGefaelle.UseCompatibleTextRendering = false;
            // 
            // ucLaenge
            // 
            this.ucLaenge.ContextMenuStrip = this.cmnuUebernehmen;
            this.ucLaenge.DataClass = "RohrDO";
            this.ucLaenge.DataMember = "Laenge";
            resources.ApplyResources(this.ucLaenge, "ucLaenge");
            this.ucLaenge.DisplayNameLabel = "Länge";
            this.ucLaenge.FillComboWithChild = false;
            this.ucLaenge.GesamteBreite = false;
            this.ucLaenge.IndexDataControl = 3;
            this.ucLaenge.IstDateinameExport = false;
            this.ucLaenge.IstDateinameImport = false;
            this.ucLaenge.IstVerzeichnis = false;
            this.ucLaenge.Isy_DisplayMember = "WertBedeutung";
            this.ucLaenge.Isy_Nullable = true;
            this.ucLaenge.Isy_TypeName = null;
            this.ucLaenge.Isy_ValueMember = null;
            this.ucLaenge.KeineEinheit = false;
            this.ucLaenge.Multiline = false;
            this.ucLaenge.Name = "ucLaenge";
            this.ucLaenge.RefCombo_EntityInListCondition = null;
            this.ucLaenge.ReferenzAlsCombobox = false;
            this.ucLaenge.ReferenzAlsComboboxNullable = false;
            this.ucLaenge.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucLaenge.StringAlsCombobox = false;
            this.ucLaenge.UseCompatibleTextRendering = false;
            // 
            // cmnuUebernehmen
            // 
            this.cmnuUebernehmen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuUebernahme});
            this.cmnuUebernehmen.Name = "cmnuUebernehmen";
            resources.ApplyResources(this.cmnuUebernehmen, "cmnuUebernehmen");
            this.cmnuUebernehmen.Opening += new System.ComponentModel.CancelEventHandler(this.cmnuUebernehmen_Opening);
            // 
            // mnuUebernahme
            // 
            this.mnuUebernahme.Name = "mnuUebernahme";
            resources.ApplyResources(this.mnuUebernahme, "mnuUebernahme");
            this.mnuUebernahme.Click += new System.EventHandler(this.mnuUebernahme_Click);
            // 
            // ucSohlhoeheOben
            // 
            this.ucSohlhoeheOben.ContextMenuStrip = this.cmnuUebernehmen;
            this.ucSohlhoeheOben.DataMember = "SohlhoeheOben";
            resources.ApplyResources(this.ucSohlhoeheOben, "ucSohlhoeheOben");
            this.ucSohlhoeheOben.DisplayNameLabel = "SohlhoeheOben";
            this.ucSohlhoeheOben.FillComboWithChild = false;
            this.ucSohlhoeheOben.GesamteBreite = false;
            this.ucSohlhoeheOben.IndexDataControl = 3;
            this.ucSohlhoeheOben.IstDateinameExport = false;
            this.ucSohlhoeheOben.IstDateinameImport = false;
            this.ucSohlhoeheOben.IstVerzeichnis = false;
            this.ucSohlhoeheOben.Isy_DisplayMember = "WertBedeutung";
            this.ucSohlhoeheOben.Isy_Nullable = true;
            this.ucSohlhoeheOben.Isy_TypeName = null;
            this.ucSohlhoeheOben.Isy_ValueMember = null;
            this.ucSohlhoeheOben.KeineEinheit = false;
            this.ucSohlhoeheOben.Multiline = false;
            this.ucSohlhoeheOben.Name = "ucSohlhoeheOben";
            this.ucSohlhoeheOben.RefCombo_EntityInListCondition = null;
            this.ucSohlhoeheOben.ReferenzAlsCombobox = false;
            this.ucSohlhoeheOben.ReferenzAlsComboboxNullable = false;
            this.ucSohlhoeheOben.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSohlhoeheOben.StringAlsCombobox = false;
            this.ucSohlhoeheOben.UseCompatibleTextRendering = false;
            // 
            // ucSohlhoeheUnten
            // 
            this.ucSohlhoeheUnten.ContextMenuStrip = this.cmnuUebernehmen;
            this.ucSohlhoeheUnten.DataClass = "RohrDO";
            this.ucSohlhoeheUnten.DataMember = "SohlhoeheUnten";
            resources.ApplyResources(this.ucSohlhoeheUnten, "ucSohlhoeheUnten");
            this.ucSohlhoeheUnten.DisplayNameLabel = "Sohlhöhe unten";
            this.ucSohlhoeheUnten.FillComboWithChild = false;
            this.ucSohlhoeheUnten.GesamteBreite = false;
            this.ucSohlhoeheUnten.IndexDataControl = 3;
            this.ucSohlhoeheUnten.IstDateinameExport = false;
            this.ucSohlhoeheUnten.IstDateinameImport = false;
            this.ucSohlhoeheUnten.IstVerzeichnis = false;
            this.ucSohlhoeheUnten.Isy_DisplayMember = "WertBedeutung";
            this.ucSohlhoeheUnten.Isy_Nullable = true;
            this.ucSohlhoeheUnten.Isy_TypeName = null;
            this.ucSohlhoeheUnten.Isy_ValueMember = null;
            this.ucSohlhoeheUnten.KeineEinheit = false;
            this.ucSohlhoeheUnten.Multiline = false;
            this.ucSohlhoeheUnten.Name = "ucSohlhoeheUnten";
            this.ucSohlhoeheUnten.RefCombo_EntityInListCondition = null;
            this.ucSohlhoeheUnten.ReferenzAlsCombobox = false;
            this.ucSohlhoeheUnten.ReferenzAlsComboboxNullable = false;
            this.ucSohlhoeheUnten.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSohlhoeheUnten.StringAlsCombobox = false;
            this.ucSohlhoeheUnten.UseCompatibleTextRendering = false;
            // 
            // btnKanteUebernahme
            // 
            resources.ApplyResources(this.btnKanteUebernahme, "btnKanteUebernahme");
            this.btnKanteUebernahme.Name = "btnKanteUebernahme";
            this.toolTip1.SetToolTip(this.btnKanteUebernahme, resources.GetString("btnKanteUebernahme.ToolTip"));
            this.btnKanteUebernahme.UseVisualStyleBackColor = true;
            this.btnKanteUebernahme.Click += new System.EventHandler(this.btnKanteUebernahme_Click);
            // 
            // btnKnickpunkteBearbeiten
            // 
            this.btnKnickpunkteBearbeiten.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(this.btnKnickpunkteBearbeiten, "btnKnickpunkteBearbeiten");
            this.btnKnickpunkteBearbeiten.Name = "btnKnickpunkteBearbeiten";
            this.toolTip1.SetToolTip(this.btnKnickpunkteBearbeiten, resources.GetString("btnKnickpunkteBearbeiten.ToolTip"));
            this.btnKnickpunkteBearbeiten.UseVisualStyleBackColor = false;
            this.btnKnickpunkteBearbeiten.Click += new System.EventHandler(this.btnGeometrieBearbeiten_Click);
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
            // ucSchachtObenUnten1
            // 
            resources.ApplyResources(this.ucSchachtObenUnten1, "ucSchachtObenUnten1");
            this.ucSchachtObenUnten1.Name = "ucSchachtObenUnten1";
            this.ucSchachtObenUnten1.ShowBtnSchaechteTauschen = false;
            // 
            // UCRohr
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnKnickpunkteBearbeiten);
            this.Controls.Add(this.ucZugeordneteGruppen1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnKanteUebernahme);
            this.Controls.Add(this.ucSchachtObenUnten1);
            this.Controls.Add(this.ucSohlhoeheOben);
            this.Controls.Add(this.ucSohlhoeheUnten);
            this.Controls.Add(this.ucBerechneteLaenge);
            this.Controls.Add(this.ucGefaelle);
            this.Controls.Add(this.ucLaenge);
            resources.ApplyResources(this, "$this");
            this.Name = "UCRohr";
            this.cmnuUebernehmen.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Vom Windows Form-Designer generierter Code


        #endregion zu überschreibende Methoden
    }
}
