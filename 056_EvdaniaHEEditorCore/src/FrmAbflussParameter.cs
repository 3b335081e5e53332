/*
 * Edits one AbflussParameterDO at a time (the base class's currentEntity) and keeps the controls'
 * enabled and visible state in step with that entity's values. Init binds the area reference grid
 * and the substance grid and sets up the snow-melt tab. After that, moving to another record,
 * enabling the controls or changing Typ or a Speicherkonstante flag re-runs the matching helpers:
 * InitFlaechenArt, ChangeKonstant1/2, InitStoffe and InitAbflussSchneeSchmelze. InitFlaechenArt
 * must run before ChangeKonstant2, because ChangeKonstant2 reads an Enabled state that
 * InitFlaechenArt sets. The static UpdateAbhaengigeObjekte pair asks the net view to redraw the
 * areas that use a parameter set, and the pipes those areas drain into.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using C1.Win.TrueDBGrid;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.IO;
using DataColumn = System.Data.DataColumn;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Userinterface zur Eingabe/Bearbeitung von Abflussparametern.
    /// </summary>
    public partial class FrmAbflussParameter : ObjectAbflussParameterDO
    {
        public FrmAbflussParameter() : base()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Initiale Daten anzeigen.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            // The area grid draws on bindingSource1 and shows only entities that are FlaecheDO.
            evdaniaRefGridFlaechen.Init(bindingSource1,
                delegate(BusinessEntity e) { return e is FlaecheDO; },
                false, null);

            // This is set before InitStoffe binds the grid, so the grid has a template entity
            // ready when the first binding happens.
            gridStoffe.DefaultEntity = BaseEntity.CreateEntity<StoffgroesseParameterDO>();

            InitStoffe();
            
            bool hystemExperte = GetSetting("HystemExperte");

            if (EditorManager.Manager.Einstellungen.Eingaben.schneeschmelzeEnabled == false)
            {
                // Nothing in this class adds the tab back, so the tab stays hidden for the form's
                // lifetime once the setting is off at Init.
                tabControl1.TabPages.Remove(tabAbflussSchneeschmelze);
            }

            gbExpertenmodus.Visible = hystemExperte;

            // The four second-set controls are hidden even when expert mode shows the group, so
            // expert users see only the first set.
            ucCharRegenspende2.Visible = false;
            ucSpeicherkonstanteMin2.Visible = false;
            ucSpeicherkonstanteMax2.Visible = false;
            ucSpeicherkonstanteKonstant2.Visible = false;

            InitFlaechenArt();

            // Schneeschmelze Abfluss
            InitAbflussSchneeSchmelze();
            
        }

        /// <summary>
        /// Anzuwendend beim Wechsel des DatasourcePositions Werts.
        /// </summary>
        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);

            // InitFlaechenArt runs first because it disables ucSpeicherkonstanteKonstant2, and
            // ChangeKonstant2 reads that control's Enabled state.
            InitFlaechenArt();

            ChangeKonstant1();
            ChangeKonstant2();

            InitStoffe();

            InitAbflussSchneeSchmelze();
        }

        /// <summary>
        /// Anzuwende wenn die Userinterface Controls aktivier oder deaktiviert werden.
        /// </summary>
        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);

            // When the controls are being disabled, only the base handles it. Re-enabling must
            // reapply the per-entity rules, or fields that should stay locked would become
            // editable.
            if (bEnable)
            {
                InitFlaechenArt();

                ChangeKonstant1();
                ChangeKonstant2();

                InitStoffe();
            }
        }

        /// <summary>
        /// EventHandler für Änderungen an den Speicherkonstanten und der Flächenart.
        /// </summary>
        /// <param name="sender">Objekt.</param>
        /// <param name="e">PropertyChangesEventArgs.</param>
        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            // Only these three property names change the layout. Every other property change stops
            // at the base handler.
            if (e.PropertyName == "SpeicherkonstanteKonstant")
            {
                ChangeKonstant1();
            }
            else if (e.PropertyName == "SpeicherkonstanteKonstant2")
            {
                ChangeKonstant2();
            }
            else if (e.PropertyName == "Typ")
            {
                InitFlaechenArt();
            }
        }


        /// <summary>
        /// Updatet die Vorschau nach änderungen am Abflussparameter.
        /// Wird nur für GIPS und nur bei Änderung von Typ oder AbflussbeiwertEnde ausgeführt.
        /// </summary>
        public static void UpdateAbhaengigeObjekte(AbflussParameterDO abflussParameter, INetzansichtOwner netzansichtOwner, string propertyName)
        {
            // Nothing happens for non-Gips systems, or for properties other than Typ and
            // AbflussbeiwertEnde.
            if (abflussParameter.EvdaniaSystem.IsGips) // Extran wird hier nicht benötigt, da Redraw auch im Extran funktioniert.
            {
                if (propertyName == "Typ" || propertyName == "AbflussbeiwertEnde")
                { 
                    UpdateAbhaengigeObjekte(abflussParameter, netzansichtOwner);
                }
            }
        }

        /// <summary>
        /// Updatet die Vorschau nach änderungen am Abflussparameter.
        /// </summary>
        /// <param name="abflussParameter">Abflussparameter welcher verändert wurde.</param>
        /// <param name="netzansichtOwner">Interface zum Netzeditor.</param>
        public static void UpdateAbhaengigeObjekte(AbflussParameterDO abflussParameter,INetzansichtOwner netzansichtOwner)
        {
            // A missing parameter set is logged and ignored rather than thrown.
            if (abflussParameter == null)
            {
                Logger.Log.Message(Properties.Resources.FrmAbflussparameterKonnteAbhaengigeObjekteNichtBestimmen);
                return;
            }

            // Areas without a HaltungRef are skipped, so the pipe list built below has no null
            // entries.
            List<FlaecheDO> flaechen =
                abflussParameter.ListRefs.Where(f => f is FlaecheDO && (f as FlaecheDO).HaltungRef != null)
                    .Cast<FlaecheDO>().ToList();

            flaechen.ForEach(f =>
            {
                // The handler is attached only while Redraw is toggled off and back on, so
                // notifications raised by that toggle reach the net view. It is detached straight
                // after, so the area never keeps a reference to the handler.
                f.PropertyChanged += netzansichtOwner.aPropertyChangedEventHandler;
                f.Redraw = false;
                f.Redraw = true;
                f.PropertyChanged -= netzansichtOwner.aPropertyChangedEventHandler;
            });

            // The list is not deduplicated. If two areas drain into one pipe, that pipe is toggled
            // twice.
            List<RohrDO> haltungen = flaechen.Select(f => f.HaltungRef).ToList();

            haltungen.ForEach(h =>
            {
                h.PropertyChanged += netzansichtOwner.aPropertyChangedEventHandler;
                h.Redraw = false;
                h.Redraw = true;
                h.PropertyChanged -= netzansichtOwner.aPropertyChangedEventHandler;
            });
        }

        /// <summary>
        /// Mit der ersten Speicherkonstante verbundene Daten Controls aktivieren/deaktivieren.
        /// </summary>
        private void ChangeKonstant1()
        {
            if (currentEntity == null)
            {
                return;
            }

            // The flag locks the dependent fields. For example, SpeicherkonstanteKonstant = true
            // gives bEnable = false, which disables all three controls.
            bool bEnable = !(currentEntity as AbflussParameterDO).SpeicherkonstanteKonstant;

            ucCharRegenspende.Enabled = bEnable;
            ucSpeicherkonstanteMin.Enabled = bEnable;
            ucSpeicherkonstanteMax.Enabled = bEnable;
        }

        /// <summary>
        /// Mit der zweiten Speicherkonstante verbundene Daten Controls aktivieren/deaktivieren.
        /// </summary>
        private void ChangeKonstant2()
        {
            if (currentEntity == null)
            {
                return;
            }

            bool bEnable = !(currentEntity as AbflussParameterDO).SpeicherkonstanteKonstant2;
            // InitFlaechenArt always disables ucSpeicherkonstanteKonstant2. Once it has run, this
            // check forces bEnable to false whatever the flag holds, so the second set stays
            // disabled.
            if (!ucSpeicherkonstanteKonstant2.Enabled)
            {
                bEnable = false;
            }

            ucCharRegenspende2.Enabled = bEnable;
            ucSpeicherkonstanteMin2.Enabled = bEnable;
            ucSpeicherkonstanteMax2.Enabled = bEnable;
        }

        /// <summary>
        /// Stoffinformationen anzeigen und initiieren wenn noch nicht vorhanden.
        /// </summary>
        private void InitStoffe()
        {
            if (currentEntity != null)
            {
                AbflussParameterDO par = currentEntity as AbflussParameterDO;

                // False here differs from the true passed in mnuResetAll_Click. The call runs
                // before the list is queried, so any entries it adds appear in the grid.
                par.ResetStoffgroesse(false);

                BindingSource source = new BindingSource();
                // A new BindingSource is built on every call. It filters the system's substance
                // parameters down to those that reference this parameter set.
                source.DataSource =
                    base.ExtranSystem.GetBindingList<StoffgroesseParameterDO>(
                        sp => sp.AbflussParameterRef == par);

                // Any open cell edit is ended before the grid is pointed at a new source.
                if (gridStoffe.EditActive)
                {
                    gridStoffe.EditActive = false;
                }

                gridStoffe.DataSource = source;

                // Column visibility and sort are applied after the DataSource is assigned, because
                // the columns come from the new source.
                gridStoffe.SetColumnVisible("AbflussParameter", false);
                gridStoffe.SetColumnVisible("Schmutzabtrag", false);

                gridStoffe.SetSort("Stoffgroesse");

                // The expert setting is read again here, so the four rate and potential columns
                // follow it on each rebind.
                bool hystemExperte = GetSetting("HystemExperte");

                gridStoffe.SetColumnVisible("Akkumulationsrate", hystemExperte);
                gridStoffe.SetColumnVisible("Abtragsrate", hystemExperte);
                gridStoffe.SetColumnVisible("SchmutzfrachtpotenzialMax", hystemExperte);
                gridStoffe.SetColumnVisible("SchmutzfrachtpotenzialStart", hystemExperte);
            }
        }

        private void InitFlaechenArt()
        {
            if (currentEntity != null)
            {
                AbflussParameterDO par = currentEntity as AbflussParameterDO;

                // Bodenklasse is editable for every area type except Befestigt.
                ucBodenklasse.Enabled = par.Typ != ETypFlaechenArt.Befestigt;
                ucBodenklasse.Refresh();

                ucSpeicherkonstanteKonstant2.Enabled = false;
                // Only Unbefestigt enables the annual loss curve. Every other type disables it.
                ucJahresgangVerluste.Enabled = (par.Typ == ETypFlaechenArt.Unbefestigt)
                    ? true
                    : false;
            }
        }

        private void FrmAbflussParameter_Load(object sender, EventArgs e)
        {
            // This applies the Speicherkonstante locks once the form has loaded.
            ChangeKonstant1();
            ChangeKonstant2();
        }

        private void mnuReset_Click(object sender, EventArgs e)
        {
            // Row is negative when no row is current. Otherwise the row index selects the item
            // from the CurrencyManager list for the grid's DataSource and DataMember.
            if (gridStoffe.Row >= 0)
            {
                ((StoffgroesseParameterDO) ((CurrencyManager) this.BindingContext[gridStoffe.DataSource,gridStoffe.DataMember]).List[gridStoffe.Row]).Reset();
            }
        }

        private void mnuResetAll_Click(object sender, EventArgs e)
        {
            // True here differs from the false passed in InitStoffe.
            if (currentEntity != null)
            {
                (currentEntity as AbflussParameterDO).ResetStoffgroesse(true);
            }
        }

        /// <summary>
        /// Hilfe anzeigen.
        /// </summary>
        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.AbflussparameterDefinieren);
        }

        private void ucBodenklasse_Load(object sender, EventArgs e)
        {
        }

         
        /// <summary>
        /// Erstelle Initalisierten Abfluss Schneeschmelze 
        /// </summary>
        private void InitAbflussSchneeSchmelze()
        {
            if (currentEntity == null)
            {
                return;
            }

            AbflussParameterDO par = currentEntity as AbflussParameterDO;
            // The AbflussSnow field is rebuilt on every call, and the grid is rebound to its
            // Table_ab.
            AbflussSnow = par.InitSnwoLists();
            AbflussSnowGrid.DataSource = AbflussSnow.Table_ab;

           
            // Width and captions are applied again after each rebind. The columns are looked up by
            // name, so Table_ab must contain Info, Impervious_abfluss, Pervious_abfluss and
            // Plowable.
            AbflussSnowGrid.Splits[0].DisplayColumns["Info"].Width = 169;
            AbflussSnowGrid.Splits[0].DisplayColumns["Info"].DataColumn.Caption = Properties.Resources.Info_ab;
            AbflussSnowGrid.Splits[0].DisplayColumns["Impervious_abfluss"].DataColumn.Caption = Properties.Resources.Impervious_abfluss;
            AbflussSnowGrid.Splits[0].DisplayColumns["Pervious_abfluss"].DataColumn.Caption = Properties.Resources.Pervious_abfluss;
            AbflussSnowGrid.Splits[0].DisplayColumns["Plowable"].DataColumn.Caption = Properties.Resources.Plowable;
            VisibleUCsundColumns();
        }

        private void tabAbflussSchneeschmelze_Enter(object sender, EventArgs e)
        {
            // The snow tables are rebuilt each time the tab is entered, so a Typ change made on
            // another tab shows up here.
            InitAbflussSchneeSchmelze();
        }


        /// <summary>
        /// Definert welche UCs und Grids abhängig von der Flächenart sichtbar sind, um 
        /// Darstellungsfehler für den User zu vermeiden
        /// </summary>
        private void VisibleUCsundColumns()
        {
            // There is no null check here. Its only caller, InitAbflussSchneeSchmelze, returns
            // early when currentEntity is null.
            AbflussParameterDO par = currentEntity as AbflussParameterDO;

            // Befestigt shows the paved-area fields. Unbefestigt shows only the Pervious_abfluss
            // column. Any other type hides all three snow columns and all paved fields.
            lblRaeumbarerAntel.Visible = ucPlowableFraction.Visible = par.Typ == ETypFlaechenArt.Befestigt; 
            ucDepthSnow.Visible = par.Typ == ETypFlaechenArt.Befestigt;
            lblAnteilAufUndFlaechen.Visible = ucImpFrac.Visible = par.Typ == ETypFlaechenArt.Befestigt;
            lblAnteilSchmelzwasser.Visible = ucMeltFrac.Visible = par.Typ == ETypFlaechenArt.Befestigt;
            lblAnteilAusSystem.Visible = ucWatershedFraction.Visible = par.Typ == ETypFlaechenArt.Befestigt;

            AbflussSnowGrid.Splits[0].DisplayColumns["Pervious_abfluss"].Visible = par.Typ == ETypFlaechenArt.Unbefestigt;
            AbflussSnowGrid.Splits[0].DisplayColumns["Plowable"].Visible = par.Typ == ETypFlaechenArt.Befestigt;
            AbflussSnowGrid.Splits[0].DisplayColumns["Impervious_abfluss"].Visible = par.Typ == ETypFlaechenArt.Befestigt;
        }

        private void AbflussSnowGrid_AfterColUpdate(object sender, ColEventArgs e)
        {
            AbflussParameterDO par = currentEntity as AbflussParameterDO;
            // Each edited grid column raises a change notification on the matching list property
            // of the entity. For example, an edit in Plowable reports PlowableList.
            if (e.Column.DataColumn.DataField == "Pervious_abfluss")
            {
                par.NotifyPropertyChanged("PerviousList");
            }

            if (e.Column.DataColumn.DataField == "Plowable")
            {
                par.NotifyPropertyChanged("PlowableList");

            }

            if (e.Column.DataColumn.DataField == "Impervious_abfluss")
            {
                par.NotifyPropertyChanged("ImperviousList");

            }

            AbflussSnowGrid.Refresh();
        }
    }
}
