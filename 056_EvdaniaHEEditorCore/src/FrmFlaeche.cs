/*
 * Implements the edit dialog for one FlaecheDO area on top of ObjectFlaecheDO, working on the base
 * class's currentEntity and bindingSource1. Load, Init, record-position changes and entity
 * property changes all lead into the same refresh methods: InitBerechnung,
 * SetAbfussparameterartTyp, InitFlaecheAgg, EnableBelastungskategorie and
 * Enable2DAbflusshindernis. These recompute which controls are enabled, visible or filled from the
 * current entity. The take buttons link a pipe, a stormwater treatment or another area, either
 * through CustomActions.StartAssignment when it is set or through HelperClassDialog. The text
 * field carries the caption from Init to InitFlaecheAgg, and handleFlaecheVorigeZuordnung carries
 * a handle from the polyline button to Cancel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.Gui.Controls;
using Evdania.IO;
using NetTopologySuite.Geometries;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Properties;
using NetTopologySuite.Operation.Union;
using C1.Win.FlexGrid;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Eigenschaftendialog (Bearbeitungsdialog für Fläche)
    /// </summary>
    public class FrmFlaeche : ObjectFlaecheDO
    {
        #region Felder

        /// <summary>
        /// Caption captured in Init so that InitFlaecheAgg can restore it each time it runs.
        /// </summary>
        private string text;
        /// <summary>
        /// Handle returned by FlaecheTakePolyline.Go; null until a polyline take succeeds, and read
        /// by btnCancel_Click.
        /// </summary>
        private long? handleFlaecheVorigeZuordnung;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse <see cref="FrmFlaeche"/>
        /// </summary>
        public FrmFlaeche()
        {
            // Aufruf der InitializeComponent-Methode
            InitializeComponent();
        }
        #endregion

        #region BaseEntity-Ereignishandler
        /// <summary>
        /// Handles the PropertyChanged event from a <see cref="BaseEntity" />.
        /// </summary>
        protected override void OnEntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The base handler runs first, so the entity is already processed by it when the
            // control states below are recomputed.
            base.OnEntityPropertyChanged(sender, e);

            // Cast of the edited entity, used by the Regenwasserbehandlung, Haltung and
            // Einzelflaeche branches to read the new link and FlurstueckRef.
            var entityDO = currentEntity as FlaecheDO;
            if (e.PropertyName == "Parametersatz")
            {
                // The catalog lookup reads bindingSource1.Current, so it is skipped while the
                // binding has no current record.
                if (this.bindingSource1 != null && this.bindingSource1.Current != null)
                {
                    SetAbfussparameterartTyp();
                }
            }
            else if (e.PropertyName == "BerechnungSpeicherkonstante")
            {
                // A new calculation mode changes which of the storage and flow-time fields may be
                // edited.
                InitBerechnung();
            }
            else if (e.PropertyName == "Regenwasserbehandlung")
            {
                // An empty or null link needs no redraw, so only a set value triggers the control
                // refresh and the Redraw notification.
                if (!string.IsNullOrEmpty(entityDO.Regenwasserbehandlung))
                {
                    // The link controls end up enabled only when the area has no FlurstueckRef,
                    // which matches the rule InitFlaecheAgg applies.
                    var lastState = entityDO.FlurstueckRef == null;
                    ToggleEnabledAnschlussControls(lastState);
                    // Redraw is set and then announced by name, so listeners see the change
                    // through the same property-changed path.
                    entityDO.Redraw = true;
                    entityDO.NotifyPropertyChanged("Redraw");
                }
            }
            else if (e.PropertyName == "Flurstueck")
            {
                // Setting or clearing the parcel switches the dialog between single-area and
                // aggregated mode.
                InitFlaecheAgg();
            }
            else if (e.PropertyName == "Flaechengruppe")
            {
                EnableBelastungskategorie();
            }
            else if (e.PropertyName == "Haltung")
            {
                if (!string.IsNullOrEmpty(entityDO.Haltung))
                {
                    var lastState = entityDO.FlurstueckRef == null;
                    ToggleEnabledAnschlussControls(lastState);
                    entityDO.Redraw = true;
                    entityDO.NotifyPropertyChanged("Redraw");
                }
            }
            else if (e.PropertyName == "Einzelflaeche")
            {
                if (!string.IsNullOrEmpty(entityDO.Einzelflaeche))
                {
                    var lastState = entityDO.FlurstueckRef == null;
                    ToggleEnabledAnschlussControls(lastState);
                    entityDO.Redraw = true;
                    entityDO.NotifyPropertyChanged("Redraw");
                }
            }
            else if (e.PropertyName == "Flaeche2D" || e.PropertyName == "Flaechentyp")
            {
                // Both properties feed the enabled condition of the 2D obstacle control, so either
                // change recomputes it.
                Enable2DAbflusshindernis();
            }
        }

        /// <summary>
        /// Applies the same end state to the pipe, single-area and stormwater-treatment controls.
        /// </summary>
        private void ToggleEnabledAnschlussControls(bool lastState)
        {
            ToggleEnabled(ucHaltung, lastState);
            ToggleEnabled(ucEinzelflaeche, lastState);
            ToggleEnabled(ucRegenwasserbehandlung, lastState);
        }

        /// <summary>
        /// The control finishes with Enabled equal to last; the three assignments before it first
        /// take it through both states.
        /// </summary>
        private void ToggleEnabled(Control control, bool last)
        {
            control.Enabled = true;
            control.Enabled = false;
            control.Enabled = true;
            control.Enabled = last;
        }
        #endregion
        

        #region Steuerelement-Ereignishandler

        protected override void btnCancel_Click(object sender, EventArgs e)
        {
            // The handle is read before the base cancel runs, because the base call may reset the
            // entity's values.
            long? handle = ((FlaecheDO)currentEntity).Handle;
            base.btnCancel_Click(sender, e);

            var flaeche = currentEntity as FlaecheDO;
            // Acts only if a polyline take stored a handle that differs from the one the entity
            // had when Cancel was pressed; a null stored handle skips it.
            if (flaeche != null && handleFlaecheVorigeZuordnung.HasValue && handleFlaecheVorigeZuordnung != handle)
            {
                // The LastHandle assignment is placed between a call with true and a call with
                // false to AddRemoveEntityPropertyChangeEventHandler.
                AddRemoveEntityPropertyChangeEventHandler(flaeche, true);
                ((FlaecheDO)currentEntity).GipsObjectExt_LastHandle = handle;
                AddRemoveEntityPropertyChangeEventHandler(flaeche, false);
            }
        }

        /// <summary>
        /// Async void handler: any exception is caught and logged below, because nothing can await
        /// this method.
        /// </summary>
        private async void btnTakeKante_Click(object sender, EventArgs e)
        {
            try
            {
                var currentEntity = GetCurrentEntity();
                if (currentEntity == null)
                    return;

                FlaecheDO flaeche;
                // With CustomActions set, the pick is started and the method returns at once; the
                // lambda sets HaltungRef later, when a pipe is chosen.
                if (CustomActions != null)
                {
                    flaeche = (FlaecheDO)currentEntity;
                    CustomActions.StartAssignment<RohrDO>(rohr => flaeche.HaltungRef = rohr);
                    return;
                }

                // Without CustomActions, the helper dialog sets the Haltung reference on the
                // entity.
                await HelperClassDialog.SetHaltungRef(currentEntity, "Haltung", this);
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
        }

        /// <summary>
        /// Same two-path pattern as btnTakeKante_Click, for a stormwater treatment element.
        /// </summary>
        private async void btnTakeRWB_Click(object sender, EventArgs e)
        {
            try
            {
                var currentEntity = GetCurrentEntity();
                if (currentEntity == null)
                    return;

                FlaecheDO flaeche;
                if (CustomActions != null)
                {
                    flaeche = (FlaecheDO)currentEntity;
                    CustomActions.StartAssignment<RegenwasserbehandlungDO>(rwb => flaeche.RegenwasserbehandlungRef = rwb);
                    return;
                }

                await HelperClassDialog.SetElementRef<RegenwasserbehandlungDO, ElementDO>(currentEntity, "Regenwasserbehandlung", this);
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
        }

        private async void btnTakeEinzFlaeche_Click(object sender, EventArgs e)
        {
            try
            {
                var currentEntity = GetCurrentEntity();
                if (currentEntity == null)
                    return;

                // The list and the current Haltung and Regenwasserbehandlung strings are captured
                // before the new reference is set, so CheckCircularDependencies can compare
                // against them and restore them.
                var flaeche = (FlaecheDO)currentEntity;
                var list = flaeche.GetListOf<FlaecheDO>();
                var haltung = flaeche.Haltung;
                var rwb = flaeche.Regenwasserbehandlung;
                
                if (CustomActions != null)
                {
                    // In the CustomActions path the circular check runs inside the callback, after
                    // the chosen area has been assigned.
                    CustomActions.StartAssignment<FlaecheDO>((f) =>
                    {
                        flaeche.EinzelflaecheRef = f;
                        CheckCircularDependencies(flaeche, list, haltung, rwb);
                    });
                    return;
                }
                
                await HelperClassDialog.SetElementRef<FlaecheDO, FlaecheDO>(currentEntity, "Einzelflaeche", this);
                // In the dialog path the check runs once the awaited helper has set the reference.
                CheckCircularDependencies(flaeche, list, haltung, rwb);
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
        }

        /// <summary>
        /// Rejects a new single-area link when the chosen area is in the list captured before the
        /// assignment: it shows a message, clears EinzelflaecheRef and writes back the saved
        /// Haltung and Regenwasserbehandlung. It does nothing when EinzelflaecheRef is null.
        /// </summary>
        private void CheckCircularDependencies(FlaecheDO flaeche, IEntityList<Evdania.Business.Framework.IBusinessEntity> list, string haltung, string rwb)
        {
            if (flaeche.EinzelflaecheRef != null && list.Contains(flaeche.EinzelflaecheRef))
            {
                MessageBox.Show(HE_Editor.Core.Properties.Resources.ZirkulaereAbhaengigkeitNichtMoeglich);
                flaeche.EinzelflaecheRef = null;
                flaeche.Haltung = haltung;
                flaeche.Regenwasserbehandlung = rwb;
            }
        }

        private void btnTakePolyline_Click(object sender, EventArgs e)
        {
            var entityDO = GetCurrentEntity() as FlaecheDO;
            if (entityDO == null)
                return;

            if (EditorManager.Manager.IsFogPro)
            {
                // In FogPro the size comes from the geometry area divided by 10000, so an area of
                // 25000 gives a Groesse of 2.5.
                entityDO.Groesse = entityDO.Geometry.Area/10000;
            }

            // only for ACAD and FogPro, otherwise the take-polyline button is invisible/disabled
            if (!EditorManager.Manager.IsAcad)
                return;

            
            // The take-polyline helper gets the dialog as owner and returns a nullable handle;
            // only a non-null result is kept for btnCancel_Click.
            var takePolyline = new FlaecheTakePolyline<FlaecheDO>(this);
            long? res = takePolyline.Go(entityDO);
            if (res != null)
            {
                handleFlaecheVorigeZuordnung = res;
            }

            // Validate runs whether or not Go returned a handle.
            Validate();
        }

        /// <summary>
        /// Ruft den AKP-Assistenten auf, der dem Benutzer hilft, eine passende Kombination von Flächenparametern aus dem Katalog auszuwählen.
        /// </summary>
        /// <param name="sender">Das Sender-Objekt.</param>
        /// <param name="e">Das <see cref="EventArgs" />-Objekt.</param>
        private void cmdAKPAssistent_Click(object sender, EventArgs e)
        {
            // The assistant runs modally and is disposed when it closes; this dialog reads none of
            // its results.
            using (FrmAbflussKonzParameterAssistent result = new FrmAbflussKonzParameterAssistent(ExtranSystem))
            {
                result.ShowDialog(this);
            }
        }

        #region InitDialog

        /// <summary>
        /// Initialisiert die Bedienoberfläche des Eigenschaften-Dialogs.
        /// </summary>
        /// <param name="sender">Das Absender-Objekt</param>
        /// <param name="e">Das Ereignisargument</param>
        protected override void FrmObjektdialog_Load(object sender, EventArgs e)
        {
            // The base load runs first, so the enabled states set below are applied after it.
            base.FrmObjektdialog_Load(sender, e);

            // Aggregateigenschaftendialog kann im Nicht-Acad-Modus und in nicht Modal aufgerufen werden
            if ((Modal) && (!EditorManager.Manager.IsFogPro))
            {
                // When the dialog is modal outside FogPro, the pipe and stormwater-treatment pick
                // buttons are disabled.
                btnTakeKante.Enabled = btnTakeRWB.Enabled = false;
            }

            // These three refreshes bring aggregation mode, load category and the 2D obstacle into
            // line with the entity loaded.
            InitFlaecheAgg();
            EnableBelastungskategorie();
            Enable2DAbflusshindernis();
        }

        /// <summary>
        /// Enables the belastungskategorie.
        /// </summary>
        private void EnableBelastungskategorie()
        {
            // A null or non-FlaecheDO entity leaves the control as it was; otherwise it is enabled
            // only for the Schmutzwasser group.
            var flaecheObj = currentEntity as FlaecheDO;
            if (flaecheObj != null)
            {
                if (flaecheObj.Flaechengruppe == EFlaechengruppe.Schmutzwasser)
                {
                    ucBelastungskategorie.Enabled = true;
                }
                else
                {
                    ucBelastungskategorie.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Enables the 2D-Abflusshindernis.
        /// </summary>
        private void Enable2DAbflusshindernis()
        {
            // Unlike EnableBelastungskategorie, a missing entity disables the control. It is
            // enabled only when Flaeche2D is true and the type is Abflusswirksam.
            var flaecheObj = currentEntity as FlaecheDO;
            ucAbflussAn2DGebaeude.Enabled = flaecheObj != null && flaecheObj.Flaeche2D &&
                                            flaecheObj.Flaechentyp == EFlaechentyp.Abflusswirksam;
        }

        /// <summary>
        /// Sets the abfussparameterart typ.
        /// </summary>
        private void SetAbfussparameterartTyp()
        {
            // Typ des Abflussparameters aus Katalog ablesen und im
            // verdeckten Textfeld txtAbflussparameterArt speichern
            var flaecheDO = bindingSource1.Current as FlaecheDO;

            // With a parameter set, the display name comes from the catalog enum whose Name equals
            // the ETypFlaechenArt type name, matched on the set's Typ as int.
            if (flaecheDO != null && flaecheDO.ParametersatzRef != null)
            {
                string typeName = typeof(ETypFlaechenArt).Name;

                foreach (var typEnum in EditorManager.Manager.Katalog.Enum)
                {
                    if (typEnum.Name == typeName)
                    {
                        foreach (var typEnumWertepaar in typEnum.Wertepaar)
                        {
                            // The first matching value wins; if none matches, the text field keeps
                            // its previous content.
                            if (typEnumWertepaar.Wert == (int)flaecheDO.ParametersatzRef.Typ)
                            {
                                txtAbflussparameterArt.Text = typEnumWertepaar.DisplayName;
                                break;
                            }
                        }

                        // The search ends after the first enum with that name, whether or not a
                        // value matched.
                        break;
                    }
                }
            }
            else
            {
                // Without a parameter set, the entry with value -1 of catalog enum
                // ETypFlaechenArt2 is shown. A missing enum or entry yields null, and an exception
                // leaves the empty string.
                string abflussParam = string.Empty;
                try
                {
                    abflussParam = EditorManager.Manager.Katalog.Enum.Find(ent => ent.Name == "ETypFlaechenArt2")
                            ?.Wertepaar.Find(ent => ent.Wert == -1)?.DisplayName;
                }
                catch (Exception ){}

                txtAbflussparameterArt.Text = abflussParam;
            }
        }

        /// <summary>
        /// Enables or disables all EvdaniaUserControl objects on this dialog.
        /// </summary>
        /// <param name="bEnable">true to enable, false to disable</param>
        /// <remarks>The logic is very similar as in the Init() method.</remarks>
        protected override void EnableUserControls(bool bEnable)
        {
            // The base call switches every user control; when enabling, InitBerechnung then
            // disables again the fields that do not belong to the current calculation mode.
            base.EnableUserControls(bEnable);
            if (bEnable)
                InitBerechnung();
        }

        /// <devdoc>This event handler is triggered when the daten source position changed
        /// by changing the bindings (setting, moving) or by changing the enabled state.</devdoc>
        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);
            // On a move to another record, the assigned groups and every derived control state are
            // refreshed for the new entity.
            ucZugeordneteGruppen1.DataSourcePositionChanged();
            InitBerechnung();
            SetAbfussparameterartTyp();
            InitFlaecheAgg();
            EnableBelastungskategorie();
            Enable2DAbflusshindernis();

        }

        /// <summary>
        /// Inits this instance.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            // The groups control is bound to bindingSource1 before the derived states are
            // computed.
            ucZugeordneteGruppen1.Init(bindingSource1);
            InitBerechnung();
            SetAbfussparameterartTyp();
            // FrmFlaeche_Load sets this same visibility with FogPro added to the condition.
            btnTakePolyline.Visible = EditorManager.Manager.IsAcad && EditorManager.Manager.IsGipsAdvanced;
            // The caption is saved here, and InitFlaecheAgg restores it at the start of every
            // call.
            text = Text;
        }

        /// <devdoc>Stellt in Abhängigkeit der Belegung des Feldes 
        /// "Berechnung Speicherkonstante" die nachgelagerten 
        /// Felder "Schwerpunktlaufzeit", "Speicherkonstante", 
        /// "Anzahl Speicher n", "Fließzeit Kanal", "Fließzeit Oberfläche"
        /// ein (gültig) oder aus (ungültig).
        /// 
        /// Die Berechnung von Speicherkonstante und Anzahl Speicher kann alternativ 
        /// - durch den Kaskadenansatz mittels der Längsten Fließzeit im Kanalnetz 
        /// tf und der Fließzeit auf der Oberfläche ta erfolgen, 
        /// - direkt durch Eingabe der Schwerpunkt-Laufzeit tL
        /// 
        /// 
        /// </devdoc>
        private void InitBerechnung()
        {
            // Only the three known modes change states; the default case leaves every field as it
            // was.
            if (currentEntity != null)
            {
                switch ((currentEntity as FlaecheDO).BerechnungSpeicherkonstante)
                {
                    // Direkt: storage count and storage constant are entered directly, and the
                    // centroid time and both flow times are locked.
                    case EBerechnungSpeicherkonstante.Direkt:
                        ucAnzSpeicher.Enabled = true;
                        ucSpeicherkonstante.Enabled = true;
                        ucSchwerpktLaufzeit.Enabled = false;

                        ucLaengsteFliesszeitKanal.Enabled = false;
                        ucFliesszeitOberfl.Enabled = false;
                        break;

                    // Fliesszeiten: only the channel and surface flow times are editable.
                    case EBerechnungSpeicherkonstante.Fliesszeiten:
                        ucAnzSpeicher.Enabled = false;
                        ucSpeicherkonstante.Enabled = false;
                        ucSchwerpktLaufzeit.Enabled = false;

                        ucLaengsteFliesszeitKanal.Enabled = true;
                        ucFliesszeitOberfl.Enabled = true;
                        break;

                    // Schwerpunktlaufzeit: only the centroid run time is editable.
                    case EBerechnungSpeicherkonstante.Schwerpunktlaufzeit:
                        ucAnzSpeicher.Enabled = false;
                        ucSpeicherkonstante.Enabled = false;
                        ucSchwerpktLaufzeit.Enabled = true;

                        ucLaengsteFliesszeitKanal.Enabled = false;
                        ucFliesszeitOberfl.Enabled = false;
                        break;

                    default:
                        break;
                }
            }
        }

        private void InitFlaecheAgg()
        {
            // The caption and a hidden group are reset first, so a null entity leaves the dialog
            // in non-aggregated layout.
            Text = text;
            grpZuordnung.Visible = false;

            var flaecheObj = currentEntity as FlaecheDO;
            if (flaecheObj != null)
            {
                // An area with a FlurstueckRef counts as aggregated; its single-area, stormwater,
                // rain gauge and take controls are disabled and hidden.
                bool isAgg = flaecheObj.FlurstueckRef != null;

                ucEinzelflaeche.Enabled = btnTakeEinzFlaeche.Enabled = !isAgg;
                ucRegenwasserbehandlung.Enabled = ucRegenschreiber.Enabled = !isAgg;

                btnTakePolyline.Visible = btnTakeRWB.Visible = !isAgg;
                btnTakeEinzFlaeche.Visible = btnTakeKante.Visible = !isAgg;

                grpZuordnung.Visible = isAgg;

                // Size, parameter set and area type are locked only when the parcel's type is
                // Flurstueck, not for other aggregate types.
                var readOnlyEnhancedInfos = isAgg && flaecheObj.FlurstueckRef?.Typ == EFlurstueckTyp.Flurstueck;
                ucGroesse.Enabled = !readOnlyEnhancedInfos;
                ucParametersatz.Enabled = !readOnlyEnhancedInfos;
                ucFlaechentyp.Enabled = !readOnlyEnhancedInfos;

                if (isAgg)
                {
                    // Einzelflaechen parcels get their own group title; any other type gets the
                    // Befestigungsgrad title.
                    var groupTitle = flaecheObj.FlurstueckRef?.Typ == EFlurstueckTyp.Einzelflaechen
                        ? HE_Editor.Core.Properties.Resources.FlurstueckEinzelflaechen
                        : HE_Editor.Core.Properties.Resources.FlurstueckBefestigungsgrad;

                    // The parcel name is written while the box is enabled and the box is then
                    // disabled, so it shows the name but cannot be edited.
                    txtZuordnung.Enabled = true;
                    txtZuordnung.Text = flaecheObj.Flurstueck;
                    txtZuordnung.Enabled = false;
                    grpZuordnung.Text = groupTitle;
                }
            }
        }

        #endregion

        #region Help

        /// <summary>
        /// <see cref="T:Evdania.Gui.Forms.EvdaniaForm" />
        /// </summary>
        public override void ShowHelp()
        {
            // Opens the help topic for defining areas.
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.FlaechenDefinieren);
        }
        #endregion

        #endregion

        #region AggInfoButton

        private void btnFlaecheAggInfo_Click(object sender, EventArgs e)
        {
            var currentFlaeche = currentEntity as FlaecheDO;
            // Opens the linked parcel's dialog; nothing happens when there is no area or no
            // parcel.
            currentFlaeche?.FlurstueckRef?.ShowDialog();
        }
        #endregion

        private void FrmFlaeche_Load(object sender, EventArgs e)
        {
            // && binds tighter than ||, so the button shows for Acad with GipsAdvanced, or for
            // FogPro alone.
            btnTakePolyline.Visible = EditorManager.Manager.IsAcad && EditorManager.Manager.IsGipsAdvanced || EditorManager.Manager.IsFogPro;
            if (EditorManager.Manager.IsFogPro)
            {
                toolTip1.SetToolTip(btnTakePolyline, HE_Editor.Core.Properties.Resources.GeomFlaecheUebernehmen);
            }
            // The AKP assistant button is shown only when the editor runs in neither Acad nor
            // FogPro mode.
            cmdAKPAssistent.Visible = !EditorManager.Manager.IsAcad && !EditorManager.Manager.IsFogPro;

            // Outside FogPro the 2D tab is removed from the tab control, and its controls are no
            // longer shown.
            if(!EditorManager.Manager.IsFogPro)
                tabControl1.TabPages.Remove(tab2D);
        }

        #region Windows Forms-Designer-generierter Code
        /// <summary>
        /// Bereinigt alle verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing">TRUE, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls FALSE.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose; the base class handles
            // the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFlaeche));
            this.ucNameKommentar1 = new global::Evdania.HE_Editor.Core.UCNameKommentar();
            this.flaecheDOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabAllgemein = new System.Windows.Forms.TabPage();
            this.btnTakeEinzFlaeche = new System.Windows.Forms.Button();
            this.ucEinzelflaeche = new global::Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucBelastungskategorie = new global::Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucFlaechengruppe = new global::Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucFlaechentyp = new global::Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucNeigungsklasse = new global::Evdania.Gui.Forms.EvdaniaUserControl();
            this.grpZuordnung = new System.Windows.Forms.GroupBox();
            this.txtZuordnung = new System.Windows.Forms.TextBox();
            this.btnFlaecheAggInfo = new System.Windows.Forms.Button();
            this.ucRegenwasserbehandlung = new global::Evdania.Gui.Forms.EvdaniaUserControl();
            this.btnTakeRWB = new System.Windows.Forms.Button();
            this.cmdAKPAssistent = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.ucZugeordneteGruppen1 = new global::Evdania.HE_Editor.Core.UcZugeordneteGruppen();
            this.evdaniaRefGridGruppen = new Evdania.Gui.Forms.EvdaniaRefGrid(this.components);
            this.btnTakePolyline = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtAbflussparameterArt = new System.Windows.Forms.TextBox();
            this.btnTakeKante = new System.Windows.Forms.Button();
            this.ucAnzSpeicher = new global::Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSpeicherkonstante = new global::Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSchwerpktLaufzeit = new global::Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucRegenschreiber = new global::Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucParametersatz = new global::Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucLaengsteFliesszeitKanal = new global::Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucHaltung = new global::Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucGroesse = new global::Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucFliesszeitOberfl = new global::Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucBerechngSpeicherkonstante = new global::Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabZusatztext = new System.Windows.Forms.TabPage();
            this.ucZusatztext1 = new global::Evdania.HE_Editor.Core.UCZusatztext();
            this.tab2D = new System.Windows.Forms.TabPage();
            this.ucAbflussAn2DGebaeude = new global::Evdania.Gui.Forms.EvdaniaUserControl();
            this.uc2DAbflussbildung = new global::Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucBodenklasse2D = new global::Evdania.Gui.Forms.EvdaniaUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flaecheDOBindingSource)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabAllgemein.SuspendLayout();
            this.grpZuordnung.SuspendLayout();
            this.ucZugeordneteGruppen1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGridGruppen)).BeginInit();
            this.tabZusatztext.SuspendLayout();
            this.tab2D.SuspendLayout();
            this.SuspendLayout();
            // 
            // warningProvider
            // 
            resources.ApplyResources(this.warningProvider, "warningProvider");
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // flaecheDOBindingSource
            // 
            this.flaecheDOBindingSource.DataSource = typeof(Evdania.Extran.Data.DataObjects.FlaecheDO);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabAllgemein);
            this.tabControl1.Controls.Add(this.tabZusatztext);
            this.tabControl1.Controls.Add(this.tab2D);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabAllgemein
            // 
            this.tabAllgemein.Controls.Add(this.btnTakeEinzFlaeche);
            this.tabAllgemein.Controls.Add(this.ucEinzelflaeche);
            this.tabAllgemein.Controls.Add(this.ucBelastungskategorie);
            this.tabAllgemein.Controls.Add(this.ucFlaechengruppe);
            this.tabAllgemein.Controls.Add(this.ucFlaechentyp);
            this.tabAllgemein.Controls.Add(this.ucNeigungsklasse);
            this.tabAllgemein.Controls.Add(this.grpZuordnung);
            this.tabAllgemein.Controls.Add(this.ucRegenwasserbehandlung);
            this.tabAllgemein.Controls.Add(this.btnTakeRWB);
            this.tabAllgemein.Controls.Add(this.cmdAKPAssistent);
            this.tabAllgemein.Controls.Add(this.label2);
            this.tabAllgemein.Controls.Add(this.ucZugeordneteGruppen1);
            this.tabAllgemein.Controls.Add(this.btnTakePolyline);
            this.tabAllgemein.Controls.Add(this.label1);
            this.tabAllgemein.Controls.Add(this.txtAbflussparameterArt);
            this.tabAllgemein.Controls.Add(this.btnTakeKante);
            this.tabAllgemein.Controls.Add(this.ucAnzSpeicher);
            this.tabAllgemein.Controls.Add(this.ucSpeicherkonstante);
            this.tabAllgemein.Controls.Add(this.ucSchwerpktLaufzeit);
            this.tabAllgemein.Controls.Add(this.ucRegenschreiber);
            this.tabAllgemein.Controls.Add(this.ucParametersatz);
            this.tabAllgemein.Controls.Add(this.ucLaengsteFliesszeitKanal);
            this.tabAllgemein.Controls.Add(this.ucHaltung);
            this.tabAllgemein.Controls.Add(this.ucGroesse);
            this.tabAllgemein.Controls.Add(this.ucFliesszeitOberfl);
            this.tabAllgemein.Controls.Add(this.ucBerechngSpeicherkonstante);
            resources.ApplyResources(this.tabAllgemein, "tabAllgemein");
            this.tabAllgemein.Name = "tabAllgemein";
            this.tabAllgemein.UseVisualStyleBackColor = true;
            // 
            // btnTakeEinzFlaeche
            // 
            resources.ApplyResources(this.btnTakeEinzFlaeche, "btnTakeEinzFlaeche");
            this.btnTakeEinzFlaeche.Name = "btnTakeEinzFlaeche";
            this.btnTakeEinzFlaeche.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.btnTakeEinzFlaeche, resources.GetString("btnTakeEinzFlaeche.ToolTip"));
            this.btnTakeEinzFlaeche.UseVisualStyleBackColor = true;
            this.btnTakeEinzFlaeche.Click += new System.EventHandler(this.btnTakeEinzFlaeche_Click);
            // 
            // ucEinzelflaeche
            // 
            this.ucEinzelflaeche.ControlPosition = 100;
            this.ucEinzelflaeche.DataMember = "Einzelflaeche";
            resources.ApplyResources(this.ucEinzelflaeche, "ucEinzelflaeche");
            this.ucEinzelflaeche.DisplayNameLabel = "Einzelfläche";
            this.ucEinzelflaeche.FillComboWithChild = false;
            this.ucEinzelflaeche.GesamteBreite = false;
            this.ucEinzelflaeche.IndexDataControl = 1;
            this.ucEinzelflaeche.IstDateinameExport = false;
            this.ucEinzelflaeche.IstDateinameImport = false;
            this.ucEinzelflaeche.Isy_DisplayMember = "WertBedeutung";
            this.ucEinzelflaeche.Isy_Nullable = true;
            this.ucEinzelflaeche.Isy_TypeName = null;
            this.ucEinzelflaeche.Isy_ValueMember = null;
            this.ucEinzelflaeche.KeineEinheit = false;
            this.ucEinzelflaeche.Multiline = false;
            this.ucEinzelflaeche.Name = "ucEinzelflaeche";
            this.ucEinzelflaeche.RefCombo_EntityInListCondition = null;
            this.ucEinzelflaeche.ReferenzAlsCombobox = false;
            this.ucEinzelflaeche.ReferenzAlsComboboxNullable = false;
            this.ucEinzelflaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucEinzelflaeche.StringAlsCombobox = false;
            this.ucEinzelflaeche.UseCompatibleTextRendering = false;
            // 
            // ucBelastungskategorie
            // 
            this.ucBelastungskategorie.DataMember = "Belastungskategorie";
            resources.ApplyResources(this.ucBelastungskategorie, "ucBelastungskategorie");
            this.ucBelastungskategorie.DisplayNameLabel = "Belastungskat.";
            this.ucBelastungskategorie.FillComboWithChild = false;
            this.ucBelastungskategorie.GesamteBreite = false;
            this.ucBelastungskategorie.IndexDataControl = 4;
            this.ucBelastungskategorie.IstDateinameExport = false;
            this.ucBelastungskategorie.IstDateinameImport = false;
            this.ucBelastungskategorie.Isy_DisplayMember = "WertBedeutung";
            this.ucBelastungskategorie.Isy_Nullable = true;
            this.ucBelastungskategorie.Isy_TypeName = null;
            this.ucBelastungskategorie.Isy_ValueMember = null;
            this.ucBelastungskategorie.KeineEinheit = false;
            this.ucBelastungskategorie.Multiline = false;
            this.ucBelastungskategorie.Name = "ucBelastungskategorie";
            this.ucBelastungskategorie.RefCombo_EntityInListCondition = null;
            this.ucBelastungskategorie.ReferenzAlsCombobox = false;
            this.ucBelastungskategorie.ReferenzAlsComboboxNullable = false;
            this.ucBelastungskategorie.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBelastungskategorie.StringAlsCombobox = false;
            this.ucBelastungskategorie.UseCompatibleTextRendering = false;
            // 
            // ucFlaechengruppe
            // 
            this.ucFlaechengruppe.DataMember = "Flaechengruppe";
            resources.ApplyResources(this.ucFlaechengruppe, "ucFlaechengruppe");
            this.ucFlaechengruppe.DisplayNameLabel = "Flächengruppe";
            this.ucFlaechengruppe.FillComboWithChild = false;
            this.ucFlaechengruppe.GesamteBreite = false;
            this.ucFlaechengruppe.IndexDataControl = 4;
            this.ucFlaechengruppe.IstDateinameExport = false;
            this.ucFlaechengruppe.IstDateinameImport = false;
            this.ucFlaechengruppe.Isy_DisplayMember = "WertBedeutung";
            this.ucFlaechengruppe.Isy_Nullable = true;
            this.ucFlaechengruppe.Isy_TypeName = null;
            this.ucFlaechengruppe.Isy_ValueMember = null;
            this.ucFlaechengruppe.KeineEinheit = false;
            this.ucFlaechengruppe.Multiline = false;
            this.ucFlaechengruppe.Name = "ucFlaechengruppe";
            this.ucFlaechengruppe.RefCombo_EntityInListCondition = null;
            this.ucFlaechengruppe.ReferenzAlsCombobox = false;
            this.ucFlaechengruppe.ReferenzAlsComboboxNullable = false;
            this.ucFlaechengruppe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucFlaechengruppe.StringAlsCombobox = false;
            this.ucFlaechengruppe.UseCompatibleTextRendering = false;
            // 
            // ucFlaechentyp
            // 
            this.ucFlaechentyp.DataMember = "Flaechentyp";
            resources.ApplyResources(this.ucFlaechentyp, "ucFlaechentyp");
            this.ucFlaechentyp.DisplayNameLabel = "Flächentyp";
            this.ucFlaechentyp.FillComboWithChild = false;
            this.ucFlaechentyp.GesamteBreite = false;
            this.ucFlaechentyp.IndexDataControl = 4;
            this.ucFlaechentyp.IstDateinameExport = false;
            this.ucFlaechentyp.IstDateinameImport = false;
            this.ucFlaechentyp.Isy_DisplayMember = "WertBedeutung";
            this.ucFlaechentyp.Isy_Nullable = true;
            this.ucFlaechentyp.Isy_TypeName = null;
            this.ucFlaechentyp.Isy_ValueMember = null;
            this.ucFlaechentyp.KeineEinheit = false;
            this.ucFlaechentyp.Multiline = false;
            this.ucFlaechentyp.Name = "ucFlaechentyp";
            this.ucFlaechentyp.RefCombo_EntityInListCondition = null;
            this.ucFlaechentyp.ReferenzAlsCombobox = true;
            this.ucFlaechentyp.ReferenzAlsComboboxNullable = false;
            this.ucFlaechentyp.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucFlaechentyp.StringAlsCombobox = false;
            this.ucFlaechentyp.UseCompatibleTextRendering = false;
            // 
            // ucNeigungsklasse
            // 
            this.ucNeigungsklasse.DataMember = "Neigungsklasse";
            resources.ApplyResources(this.ucNeigungsklasse, "ucNeigungsklasse");
            this.ucNeigungsklasse.DisplayNameLabel = "Neigungsklasse";
            this.ucNeigungsklasse.FillComboWithChild = false;
            this.ucNeigungsklasse.GesamteBreite = false;
            this.ucNeigungsklasse.IndexDataControl = 4;
            this.ucNeigungsklasse.IstDateinameExport = false;
            this.ucNeigungsklasse.IstDateinameImport = false;
            this.ucNeigungsklasse.Isy_DisplayMember = "WertBedeutung";
            this.ucNeigungsklasse.Isy_Nullable = true;
            this.ucNeigungsklasse.Isy_TypeName = null;
            this.ucNeigungsklasse.Isy_ValueMember = null;
            this.ucNeigungsklasse.KeineEinheit = false;
            this.ucNeigungsklasse.Multiline = false;
            this.ucNeigungsklasse.Name = "ucNeigungsklasse";
            this.ucNeigungsklasse.RefCombo_EntityInListCondition = null;
            this.ucNeigungsklasse.ReferenzAlsCombobox = true;
            this.ucNeigungsklasse.ReferenzAlsComboboxNullable = false;
            this.ucNeigungsklasse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucNeigungsklasse.StringAlsCombobox = false;
            this.ucNeigungsklasse.UseCompatibleTextRendering = false;
            // 
            // grpZuordnung
            // 
            this.grpZuordnung.Controls.Add(this.txtZuordnung);
            this.grpZuordnung.Controls.Add(this.btnFlaecheAggInfo);
            resources.ApplyResources(this.grpZuordnung, "grpZuordnung");
            this.grpZuordnung.Name = "grpZuordnung";
            this.grpZuordnung.TabStop = false;
            // 
            // txtZuordnung
            // 
            resources.ApplyResources(this.txtZuordnung, "txtZuordnung");
            this.txtZuordnung.Name = "txtZuordnung";
            // 
            // btnFlaecheAggInfo
            // 
            resources.ApplyResources(this.btnFlaecheAggInfo, "btnFlaecheAggInfo");
            this.btnFlaecheAggInfo.Name = "btnFlaecheAggInfo";
            this.btnFlaecheAggInfo.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.btnFlaecheAggInfo, resources.GetString("btnFlaecheAggInfo.ToolTip"));
            this.btnFlaecheAggInfo.UseVisualStyleBackColor = true;
            this.btnFlaecheAggInfo.Click += new System.EventHandler(this.btnFlaecheAggInfo_Click);
            // 
            // ucRegenwasserbehandlung
            // 
            this.ucRegenwasserbehandlung.ControlPosition = 145;
            this.ucRegenwasserbehandlung.DataMember = "Regenwasserbehandlung";
            resources.ApplyResources(this.ucRegenwasserbehandlung, "ucRegenwasserbehandlung");
            this.ucRegenwasserbehandlung.DisplayNameLabel = "Regenwasserbeh.";
            this.ucRegenwasserbehandlung.FillComboWithChild = false;
            this.ucRegenwasserbehandlung.GesamteBreite = false;
            this.ucRegenwasserbehandlung.IndexDataControl = 1;
            this.ucRegenwasserbehandlung.IstDateinameExport = false;
            this.ucRegenwasserbehandlung.IstDateinameImport = false;
            this.ucRegenwasserbehandlung.Isy_DisplayMember = "WertBedeutung";
            this.ucRegenwasserbehandlung.Isy_Nullable = true;
            this.ucRegenwasserbehandlung.Isy_TypeName = null;
            this.ucRegenwasserbehandlung.Isy_ValueMember = null;
            this.ucRegenwasserbehandlung.KeineEinheit = false;
            this.ucRegenwasserbehandlung.Multiline = false;
            this.ucRegenwasserbehandlung.Name = "ucRegenwasserbehandlung";
            this.ucRegenwasserbehandlung.RefCombo_EntityInListCondition = null;
            this.ucRegenwasserbehandlung.ReferenzAlsCombobox = false;
            this.ucRegenwasserbehandlung.ReferenzAlsComboboxNullable = false;
            this.ucRegenwasserbehandlung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucRegenwasserbehandlung.StringAlsCombobox = false;
            this.ucRegenwasserbehandlung.UseCompatibleTextRendering = false;
            // 
            // btnTakeRWB
            // 
            resources.ApplyResources(this.btnTakeRWB, "btnTakeRWB");
            this.btnTakeRWB.Name = "btnTakeRWB";
            this.btnTakeRWB.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.btnTakeRWB, resources.GetString("btnTakeRWB.ToolTip"));
            this.btnTakeRWB.UseVisualStyleBackColor = true;
            this.btnTakeRWB.Click += new System.EventHandler(this.btnTakeRWB_Click);
            // 
            // cmdAKPAssistent
            // 
            this.cmdAKPAssistent.Image = global::Evdania.HE_Editor.Core.Properties.Resources.Wrench;
            resources.ApplyResources(this.cmdAKPAssistent, "cmdAKPAssistent");
            this.cmdAKPAssistent.Name = "cmdAKPAssistent";
            this.cmdAKPAssistent.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.cmdAKPAssistent, resources.GetString("cmdAKPAssistent.ToolTip"));
            this.cmdAKPAssistent.UseVisualStyleBackColor = true;
            this.cmdAKPAssistent.Click += new System.EventHandler(this.cmdAKPAssistent_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ucZugeordneteGruppen1
            // 
            resources.ApplyResources(this.ucZugeordneteGruppen1, "ucZugeordneteGruppen1");
            this.ucZugeordneteGruppen1.Name = "ucZugeordneteGruppen1";
            // 
            // evdaniaRefGridGruppen
            // 
            resources.ApplyResources(this.evdaniaRefGridGruppen, "evdaniaRefGridGruppen");
            this.evdaniaRefGridGruppen.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            this.evdaniaRefGridGruppen.GridsDataSource = null;
            this.evdaniaRefGridGruppen.Images.Add((System.Drawing.Image)(resources.GetObject("evdaniaRefGridGruppen.Images")));
            this.evdaniaRefGridGruppen.Name = "evdaniaRefGridGruppen";
            // 
            // 
            // 
            this.evdaniaRefGridGruppen.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.evdaniaRefGridGruppen.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.evdaniaRefGridGruppen.PreviewInfo.ZoomFactor = 75D;
            // 
            // 
            // 
            this.evdaniaRefGridGruppen.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
            this.evdaniaRefGridGruppen.PrintInfo.MeasurementPrinterName = null;
            this.evdaniaRefGridGruppen.PropBag = resources.GetString("evdaniaRefGridGruppen.PropBag");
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtAbflussparameterArt
            // 
            resources.ApplyResources(this.txtAbflussparameterArt, "txtAbflussparameterArt");
            this.txtAbflussparameterArt.Name = "txtAbflussparameterArt";
            // 
            // btnTakeKante
            // 
            resources.ApplyResources(this.btnTakeKante, "btnTakeKante");
            this.btnTakeKante.Name = "btnTakeKante";
            this.btnTakeKante.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.btnTakeKante, resources.GetString("btnTakeKante.ToolTip"));
            this.btnTakeKante.UseVisualStyleBackColor = true;
            this.btnTakeKante.Click += new System.EventHandler(this.btnTakeKante_Click);
            // 
            // ucAnzSpeicher
            // 
            this.ucAnzSpeicher.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.flaecheDOBindingSource, "AnzahlSpeicher", true));
            this.ucAnzSpeicher.DataMember = "AnzahlSpeicher";
            resources.ApplyResources(this.ucAnzSpeicher, "ucAnzSpeicher");
            this.ucAnzSpeicher.DisplayNameLabel = "Anzahl Speicher n";
            this.ucAnzSpeicher.FillComboWithChild = false;
            this.ucAnzSpeicher.GesamteBreite = false;
            this.ucAnzSpeicher.IndexDataControl = 4;
            this.ucAnzSpeicher.IstDateinameExport = false;
            this.ucAnzSpeicher.IstDateinameImport = false;
            this.ucAnzSpeicher.Isy_DisplayMember = "WertBedeutung";
            this.ucAnzSpeicher.Isy_Nullable = true;
            this.ucAnzSpeicher.Isy_TypeName = null;
            this.ucAnzSpeicher.Isy_ValueMember = null;
            this.ucAnzSpeicher.KeineEinheit = false;
            this.ucAnzSpeicher.Multiline = false;
            this.ucAnzSpeicher.Name = "ucAnzSpeicher";
            this.ucAnzSpeicher.RefCombo_EntityInListCondition = null;
            this.ucAnzSpeicher.ReferenzAlsCombobox = false;
            this.ucAnzSpeicher.ReferenzAlsComboboxNullable = false;
            this.ucAnzSpeicher.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAnzSpeicher.StringAlsCombobox = false;
            this.ucAnzSpeicher.UseCompatibleTextRendering = false;
            // 
            // ucSpeicherkonstante
            // 
            this.ucSpeicherkonstante.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.flaecheDOBindingSource, "Speicherkonstante", true));
            this.ucSpeicherkonstante.DataMember = "Speicherkonstante";
            resources.ApplyResources(this.ucSpeicherkonstante, "ucSpeicherkonstante");
            this.ucSpeicherkonstante.DisplayNameLabel = "Speicherkonstante K";
            this.ucSpeicherkonstante.FillComboWithChild = false;
            this.ucSpeicherkonstante.GesamteBreite = false;
            this.ucSpeicherkonstante.IndexDataControl = 4;
            this.ucSpeicherkonstante.IstDateinameExport = false;
            this.ucSpeicherkonstante.IstDateinameImport = false;
            this.ucSpeicherkonstante.Isy_DisplayMember = "WertBedeutung";
            this.ucSpeicherkonstante.Isy_Nullable = true;
            this.ucSpeicherkonstante.Isy_TypeName = null;
            this.ucSpeicherkonstante.Isy_ValueMember = null;
            this.ucSpeicherkonstante.KeineEinheit = false;
            this.ucSpeicherkonstante.Multiline = false;
            this.ucSpeicherkonstante.Name = "ucSpeicherkonstante";
            this.ucSpeicherkonstante.RefCombo_EntityInListCondition = null;
            this.ucSpeicherkonstante.ReferenzAlsCombobox = false;
            this.ucSpeicherkonstante.ReferenzAlsComboboxNullable = false;
            this.ucSpeicherkonstante.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSpeicherkonstante.StringAlsCombobox = false;
            this.ucSpeicherkonstante.UseCompatibleTextRendering = false;
            // 
            // ucSchwerpktLaufzeit
            // 
            this.ucSchwerpktLaufzeit.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.flaecheDOBindingSource, "Schwerpunktlaufzeit", true));
            this.ucSchwerpktLaufzeit.DataMember = "Schwerpunktlaufzeit";
            resources.ApplyResources(this.ucSchwerpktLaufzeit, "ucSchwerpktLaufzeit");
            this.ucSchwerpktLaufzeit.DisplayNameLabel = "Schwerpunktlaufzeit tL";
            this.ucSchwerpktLaufzeit.FillComboWithChild = false;
            this.ucSchwerpktLaufzeit.GesamteBreite = false;
            this.ucSchwerpktLaufzeit.IndexDataControl = 4;
            this.ucSchwerpktLaufzeit.IstDateinameExport = false;
            this.ucSchwerpktLaufzeit.IstDateinameImport = false;
            this.ucSchwerpktLaufzeit.Isy_DisplayMember = "WertBedeutung";
            this.ucSchwerpktLaufzeit.Isy_Nullable = true;
            this.ucSchwerpktLaufzeit.Isy_TypeName = null;
            this.ucSchwerpktLaufzeit.Isy_ValueMember = null;
            this.ucSchwerpktLaufzeit.KeineEinheit = false;
            this.ucSchwerpktLaufzeit.Multiline = false;
            this.ucSchwerpktLaufzeit.Name = "ucSchwerpktLaufzeit";
            this.ucSchwerpktLaufzeit.RefCombo_EntityInListCondition = null;
            this.ucSchwerpktLaufzeit.ReferenzAlsCombobox = false;
            this.ucSchwerpktLaufzeit.ReferenzAlsComboboxNullable = false;
            this.ucSchwerpktLaufzeit.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSchwerpktLaufzeit.StringAlsCombobox = false;
            this.ucSchwerpktLaufzeit.UseCompatibleTextRendering = false;
            // 
            // ucRegenschreiber
            // 
            this.ucRegenschreiber.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.flaecheDOBindingSource, "Regenschreiber", true));
            this.ucRegenschreiber.DataMember = "Regenschreiber";
            resources.ApplyResources(this.ucRegenschreiber, "ucRegenschreiber");
            this.ucRegenschreiber.DisplayNameLabel = "Regenschreiber";
            this.ucRegenschreiber.FillComboWithChild = false;
            this.ucRegenschreiber.GesamteBreite = false;
            this.ucRegenschreiber.IndexDataControl = 4;
            this.ucRegenschreiber.IstDateinameExport = false;
            this.ucRegenschreiber.IstDateinameImport = false;
            this.ucRegenschreiber.Isy_DisplayMember = "WertBedeutung";
            this.ucRegenschreiber.Isy_Nullable = true;
            this.ucRegenschreiber.Isy_TypeName = null;
            this.ucRegenschreiber.Isy_ValueMember = null;
            this.ucRegenschreiber.KeineEinheit = false;
            this.ucRegenschreiber.Multiline = false;
            this.ucRegenschreiber.Name = "ucRegenschreiber";
            this.ucRegenschreiber.RefCombo_EntityInListCondition = null;
            this.ucRegenschreiber.ReferenzAlsCombobox = true;
            this.ucRegenschreiber.ReferenzAlsComboboxNullable = false;
            this.ucRegenschreiber.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucRegenschreiber.StringAlsCombobox = false;
            this.ucRegenschreiber.UseCompatibleTextRendering = false;
            // 
            // ucParametersatz
            // 
            this.ucParametersatz.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.flaecheDOBindingSource, "Parametersatz", true));
            this.ucParametersatz.DataMember = "Parametersatz";
            resources.ApplyResources(this.ucParametersatz, "ucParametersatz");
            this.ucParametersatz.DisplayNameLabel = "Abflussparameter";
            this.ucParametersatz.FillComboWithChild = false;
            this.ucParametersatz.GesamteBreite = false;
            this.ucParametersatz.IndexDataControl = 4;
            this.ucParametersatz.IstDateinameExport = false;
            this.ucParametersatz.IstDateinameImport = false;
            this.ucParametersatz.Isy_DisplayMember = "WertBedeutung";
            this.ucParametersatz.Isy_Nullable = true;
            this.ucParametersatz.Isy_TypeName = null;
            this.ucParametersatz.Isy_ValueMember = null;
            this.ucParametersatz.KeineEinheit = false;
            this.ucParametersatz.Multiline = false;
            this.ucParametersatz.Name = "ucParametersatz";
            this.ucParametersatz.RefCombo_EntityInListCondition = null;
            this.ucParametersatz.ReferenzAlsCombobox = true;
            this.ucParametersatz.ReferenzAlsComboboxNullable = false;
            this.ucParametersatz.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucParametersatz.StringAlsCombobox = false;
            this.ucParametersatz.UseCompatibleTextRendering = false;
            // 
            // ucLaengsteFliesszeitKanal
            // 
            this.ucLaengsteFliesszeitKanal.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.flaecheDOBindingSource, "LaengsteFliesszeitKanal", true));
            this.ucLaengsteFliesszeitKanal.DataMember = "LaengsteFliesszeitKanal";
            resources.ApplyResources(this.ucLaengsteFliesszeitKanal, "ucLaengsteFliesszeitKanal");
            this.ucLaengsteFliesszeitKanal.DisplayNameLabel = "Fließzeit Kanal tf";
            this.ucLaengsteFliesszeitKanal.FillComboWithChild = false;
            this.ucLaengsteFliesszeitKanal.GesamteBreite = false;
            this.ucLaengsteFliesszeitKanal.IndexDataControl = 4;
            this.ucLaengsteFliesszeitKanal.IstDateinameExport = false;
            this.ucLaengsteFliesszeitKanal.IstDateinameImport = false;
            this.ucLaengsteFliesszeitKanal.Isy_DisplayMember = "WertBedeutung";
            this.ucLaengsteFliesszeitKanal.Isy_Nullable = true;
            this.ucLaengsteFliesszeitKanal.Isy_TypeName = null;
            this.ucLaengsteFliesszeitKanal.Isy_ValueMember = null;
            this.ucLaengsteFliesszeitKanal.KeineEinheit = false;
            this.ucLaengsteFliesszeitKanal.Multiline = false;
            this.ucLaengsteFliesszeitKanal.Name = "ucLaengsteFliesszeitKanal";
            this.ucLaengsteFliesszeitKanal.RefCombo_EntityInListCondition = null;
            this.ucLaengsteFliesszeitKanal.ReferenzAlsCombobox = false;
            this.ucLaengsteFliesszeitKanal.ReferenzAlsComboboxNullable = false;
            this.ucLaengsteFliesszeitKanal.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucLaengsteFliesszeitKanal.StringAlsCombobox = false;
            this.ucLaengsteFliesszeitKanal.UseCompatibleTextRendering = false;
            // 
            // ucHaltung
            // 
            this.ucHaltung.ControlPosition = 80;
            this.ucHaltung.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.flaecheDOBindingSource, "Haltung", true));
            this.ucHaltung.DataMember = "Haltung";
            resources.ApplyResources(this.ucHaltung, "ucHaltung");
            this.ucHaltung.DisplayNameLabel = "Haltung";
            this.ucHaltung.FillComboWithChild = false;
            this.ucHaltung.GesamteBreite = false;
            this.ucHaltung.IndexDataControl = 1;
            this.ucHaltung.IstDateinameExport = false;
            this.ucHaltung.IstDateinameImport = false;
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
            // ucGroesse
            // 
            this.ucGroesse.ControlPosition = 80;
            this.ucGroesse.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.flaecheDOBindingSource, "Groesse", true));
            this.ucGroesse.DataMember = "Groesse";
            resources.ApplyResources(this.ucGroesse, "ucGroesse");
            this.ucGroesse.DisplayNameLabel = "Fläche";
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
            this.ucGroesse.ReferenzAlsComboboxNullable = false;
            this.ucGroesse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucGroesse.StringAlsCombobox = false;
            this.ucGroesse.UseCompatibleTextRendering = false;
            // 
            // ucFliesszeitOberfl
            // 
            this.ucFliesszeitOberfl.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.flaecheDOBindingSource, "FliesszeitOberflaeche", true));
            this.ucFliesszeitOberfl.DataMember = "FliesszeitOberflaeche";
            resources.ApplyResources(this.ucFliesszeitOberfl, "ucFliesszeitOberfl");
            this.ucFliesszeitOberfl.DisplayNameLabel = "Fließzeit Oberfläche ta";
            this.ucFliesszeitOberfl.FillComboWithChild = false;
            this.ucFliesszeitOberfl.GesamteBreite = false;
            this.ucFliesszeitOberfl.IndexDataControl = 4;
            this.ucFliesszeitOberfl.IstDateinameExport = false;
            this.ucFliesszeitOberfl.IstDateinameImport = false;
            this.ucFliesszeitOberfl.Isy_DisplayMember = "WertBedeutung";
            this.ucFliesszeitOberfl.Isy_Nullable = true;
            this.ucFliesszeitOberfl.Isy_TypeName = null;
            this.ucFliesszeitOberfl.Isy_ValueMember = null;
            this.ucFliesszeitOberfl.KeineEinheit = false;
            this.ucFliesszeitOberfl.Multiline = false;
            this.ucFliesszeitOberfl.Name = "ucFliesszeitOberfl";
            this.ucFliesszeitOberfl.RefCombo_EntityInListCondition = null;
            this.ucFliesszeitOberfl.ReferenzAlsCombobox = false;
            this.ucFliesszeitOberfl.ReferenzAlsComboboxNullable = false;
            this.ucFliesszeitOberfl.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucFliesszeitOberfl.StringAlsCombobox = false;
            this.ucFliesszeitOberfl.UseCompatibleTextRendering = false;
            // 
            // ucBerechngSpeicherkonstante
            // 
            this.ucBerechngSpeicherkonstante.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.flaecheDOBindingSource, "BerechnungSpeicherkonstante", true));
            this.ucBerechngSpeicherkonstante.DataMember = "BerechnungSpeicherkonstante";
            resources.ApplyResources(this.ucBerechngSpeicherkonstante, "ucBerechngSpeicherkonstante");
            this.ucBerechngSpeicherkonstante.DisplayNameLabel = "Abflusskonzentration";
            this.ucBerechngSpeicherkonstante.FillComboWithChild = false;
            this.ucBerechngSpeicherkonstante.GesamteBreite = false;
            this.ucBerechngSpeicherkonstante.IndexDataControl = 4;
            this.ucBerechngSpeicherkonstante.IstDateinameExport = false;
            this.ucBerechngSpeicherkonstante.IstDateinameImport = false;
            this.ucBerechngSpeicherkonstante.Isy_DisplayMember = "WertBedeutung";
            this.ucBerechngSpeicherkonstante.Isy_Nullable = true;
            this.ucBerechngSpeicherkonstante.Isy_TypeName = null;
            this.ucBerechngSpeicherkonstante.Isy_ValueMember = null;
            this.ucBerechngSpeicherkonstante.KeineEinheit = false;
            this.ucBerechngSpeicherkonstante.Multiline = false;
            this.ucBerechngSpeicherkonstante.Name = "ucBerechngSpeicherkonstante";
            this.ucBerechngSpeicherkonstante.RefCombo_EntityInListCondition = null;
            this.ucBerechngSpeicherkonstante.ReferenzAlsCombobox = false;
            this.ucBerechngSpeicherkonstante.ReferenzAlsComboboxNullable = false;
            this.ucBerechngSpeicherkonstante.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBerechngSpeicherkonstante.StringAlsCombobox = false;
            this.ucBerechngSpeicherkonstante.UseCompatibleTextRendering = false;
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
            // tab2D
            // 
            this.tab2D.Controls.Add(this.ucAbflussAn2DGebaeude);
            this.tab2D.Controls.Add(this.uc2DAbflussbildung);
            this.tab2D.Controls.Add(this.ucBodenklasse2D);
            resources.ApplyResources(this.tab2D, "tab2D");
            this.tab2D.Name = "tab2D";
            this.tab2D.UseVisualStyleBackColor = true;
            // 
            // ucAbflussAn2DGebaeude
            // 
            this.ucAbflussAn2DGebaeude.ControlPosition = 150;
            this.ucAbflussAn2DGebaeude.DataClass = "FlaecheDO";
            this.ucAbflussAn2DGebaeude.DataMember = "Abfluss_2D_an_Gebaeude";
            resources.ApplyResources(this.ucAbflussAn2DGebaeude, "ucAbflussAn2DGebaeude");
            this.ucAbflussAn2DGebaeude.DisplayNameLabel = "Abfluss an 2D-Abflusshindernis";
            this.ucAbflussAn2DGebaeude.FillComboWithChild = false;
            this.ucAbflussAn2DGebaeude.GesamteBreite = false;
            this.ucAbflussAn2DGebaeude.IndexDataControl = 1;
            this.ucAbflussAn2DGebaeude.IstDateinameExport = false;
            this.ucAbflussAn2DGebaeude.IstDateinameImport = false;
            this.ucAbflussAn2DGebaeude.Isy_DisplayMember = "WertBedeutung";
            this.ucAbflussAn2DGebaeude.Isy_Nullable = true;
            this.ucAbflussAn2DGebaeude.Isy_TypeName = null;
            this.ucAbflussAn2DGebaeude.Isy_ValueMember = null;
            this.ucAbflussAn2DGebaeude.KeineEinheit = false;
            this.ucAbflussAn2DGebaeude.Multiline = false;
            this.ucAbflussAn2DGebaeude.Name = "ucAbflussAn2DGebaeude";
            this.ucAbflussAn2DGebaeude.RefCombo_EntityInListCondition = null;
            this.ucAbflussAn2DGebaeude.ReferenzAlsCombobox = false;
            this.ucAbflussAn2DGebaeude.ReferenzAlsComboboxNullable = false;
            this.ucAbflussAn2DGebaeude.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAbflussAn2DGebaeude.StringAlsCombobox = false;
            this.ucAbflussAn2DGebaeude.UseCompatibleTextRendering = false;
            // 
            // uc2DAbflussbildung
            // 
            this.uc2DAbflussbildung.ControlPosition = 150;
            this.uc2DAbflussbildung.DataClass = "FlaecheDO";
            this.uc2DAbflussbildung.DataMember = "Flaeche2D";
            resources.ApplyResources(this.uc2DAbflussbildung, "uc2DAbflussbildung");
            this.uc2DAbflussbildung.DisplayNameLabel = "2D-Abflussbildung";
            this.uc2DAbflussbildung.FillComboWithChild = false;
            this.uc2DAbflussbildung.GesamteBreite = false;
            this.uc2DAbflussbildung.IndexDataControl = 1;
            this.uc2DAbflussbildung.IstDateinameExport = false;
            this.uc2DAbflussbildung.IstDateinameImport = false;
            this.uc2DAbflussbildung.Isy_DisplayMember = "WertBedeutung";
            this.uc2DAbflussbildung.Isy_Nullable = true;
            this.uc2DAbflussbildung.Isy_TypeName = null;
            this.uc2DAbflussbildung.Isy_ValueMember = null;
            this.uc2DAbflussbildung.KeineEinheit = false;
            this.uc2DAbflussbildung.Multiline = false;
            this.uc2DAbflussbildung.Name = "uc2DAbflussbildung";
            this.uc2DAbflussbildung.RefCombo_EntityInListCondition = null;
            this.uc2DAbflussbildung.ReferenzAlsCombobox = false;
            this.uc2DAbflussbildung.ReferenzAlsComboboxNullable = false;
            this.uc2DAbflussbildung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.uc2DAbflussbildung.StringAlsCombobox = false;
            this.uc2DAbflussbildung.UseCompatibleTextRendering = false;
            // 
            // ucBodenklasse2D
            // 
            this.ucBodenklasse2D.ControlPosition = 150;
            this.ucBodenklasse2D.DataClass = "FlaecheDO";
            this.ucBodenklasse2D.DataMember = "Bodenklasse2D";
            resources.ApplyResources(this.ucBodenklasse2D, "ucBodenklasse2D");
            this.ucBodenklasse2D.DisplayNameLabel = "2D-Bodenklasse";
            this.ucBodenklasse2D.FillComboWithChild = true;
            this.ucBodenklasse2D.GesamteBreite = false;
            this.ucBodenklasse2D.IndexDataControl = 1;
            this.ucBodenklasse2D.IstDateinameExport = false;
            this.ucBodenklasse2D.IstDateinameImport = false;
            this.ucBodenklasse2D.Isy_DisplayMember = "WertBedeutung";
            this.ucBodenklasse2D.Isy_Nullable = true;
            this.ucBodenklasse2D.Isy_TypeName = null;
            this.ucBodenklasse2D.Isy_ValueMember = null;
            this.ucBodenklasse2D.KeineEinheit = false;
            this.ucBodenklasse2D.Multiline = false;
            this.ucBodenklasse2D.Name = "ucBodenklasse2D";
            this.ucBodenklasse2D.RefCombo_EntityInListCondition = null;
            this.ucBodenklasse2D.ReferenzAlsCombobox = true;
            this.ucBodenklasse2D.ReferenzAlsComboboxNullable = false;
            this.ucBodenklasse2D.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBodenklasse2D.StringAlsCombobox = false;
            this.ucBodenklasse2D.UseCompatibleTextRendering = false;
            // 
            // FrmFlaeche
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.ucNameKommentar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmFlaeche";
            this.Load += new System.EventHandler(this.FrmFlaeche_Load);
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flaecheDOBindingSource)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabAllgemein.ResumeLayout(false);
            this.tabAllgemein.PerformLayout();
            this.grpZuordnung.ResumeLayout(false);
            this.grpZuordnung.PerformLayout();
            this.ucZugeordneteGruppen1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGridGruppen)).EndInit();
            this.tabZusatztext.ResumeLayout(false);
            this.tab2D.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private UCNameKommentar ucNameKommentar1;
        /// <summary>
        /// Binding source typed to FlaecheDO; the designer binds the Tag property of several user
        /// controls to it, while the logic in this class reads bindingSource1.
        /// </summary>
        private BindingSource flaecheDOBindingSource;
        private TabControl tabControl1;
        private TabPage tabAllgemein;
        private Button cmdAKPAssistent;
        private Label label2;
        private UcZugeordneteGruppen ucZugeordneteGruppen1;
        private EvdaniaRefGrid evdaniaRefGridGruppen;
        private Button btnTakePolyline;
        private Label label1;
        /// <summary>
        /// Read-only display of the parameter-type name, written only by SetAbfussparameterartTyp.
        /// </summary>
        private TextBox txtAbflussparameterArt;
        private Button btnTakeKante;
        private EvdaniaUserControl ucAnzSpeicher;
        private EvdaniaUserControl ucSpeicherkonstante;
        private EvdaniaUserControl ucSchwerpktLaufzeit;
        private EvdaniaUserControl ucRegenschreiber;
        private EvdaniaUserControl ucParametersatz;
        private EvdaniaUserControl ucLaengsteFliesszeitKanal;
        private EvdaniaUserControl ucHaltung;
        private EvdaniaUserControl ucGroesse;
        private EvdaniaUserControl ucFliesszeitOberfl;
        private EvdaniaUserControl ucBerechngSpeicherkonstante;
        private Button btnTakeRWB;
        private EvdaniaUserControl ucRegenwasserbehandlung;
        /// <summary>
        /// Visible only for aggregated areas; InitFlaecheAgg sets its title and contents.
        /// </summary>
        private GroupBox grpZuordnung;
        private Button btnFlaecheAggInfo;
        private TextBox txtZuordnung;
        private TabPage tabZusatztext;
        private UCZusatztext ucZusatztext1;
        private EvdaniaUserControl ucNeigungsklasse;
        private EvdaniaUserControl ucFlaechentyp;
        private EvdaniaUserControl ucFlaechengruppe;
        private EvdaniaUserControl ucBelastungskategorie;
        private EvdaniaUserControl ucEinzelflaeche;
        private Button btnTakeEinzFlaeche;
        /// <summary>
        /// Holds the 2D obstacle, 2D runoff and 2D soil class controls; removed at load unless in
        /// FogPro mode.
        /// </summary>
        private TabPage tab2D;
        private EvdaniaUserControl ucBodenklasse2D;
        private EvdaniaUserControl uc2DAbflussbildung;
        private EvdaniaUserControl ucAbflussAn2DGebaeude;
    }
}
