/*
 * Edits one Extran parameter set (the current entity, cast to ExtranParametersatzDO) in a tabbed
 * dialog. It switches dependent controls on and off from entity values, and keeps the entity's
 * lists of running outputs, diagram outputs, sub-network edges and wave files in step with the
 * grids. Init runs once. EnableUserControls and OnDataSourcePositionChanged re-run all the Init*
 * helpers whenever the edited record changes, and OnEntityPropertyChanged re-runs only the helper
 * that belongs to the changed property. The element lists, the wave DataTable and the flag
 * isColEditingWorking are state shared between the event handlers. Both simulation buttons save
 * the database before the run starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using C1.Win.C1TrueDBGrid;
using System.ComponentModel;
using Evdania.Extran.Simulation;
using Evdania.Gui.Forms;
using Evdania.Gui.Controls;
using Evdania.Business.Framework;
using System.Drawing;
using System.Data;
using System.IO;

namespace Evdania.HE_Editor
{
    public partial class FrmExtranParametersatz : ObjectExtranParameter
    {
        #region Felder
        /// <summary>
        /// Every element of the system. It feeds the template grids of the running-output and
        /// diagram-output tabs.
        /// </summary>
        private BindingList<ElementDO> elementliste = null;
        /// <summary>
        /// Filled only when elementliste has more than 500 entries, and then holds just its first
        /// 50. It is bound at start so the first binding stays small, and BindGridVorlage later
        /// swaps in the full list.
        /// </summary>
        private BindingList<ElementDO> teilElementliste = null;
        /// <summary>
        /// Elements whose IstKnoten is false. These are the choices for the sub-network template
        /// grid.
        /// </summary>
        private BindingList<ElementDO> transportelemente = null;
        /// <summary>
        /// The first 50 entries of transportelemente, built only when that list has more than 500
        /// entries, and used the same way as teilElementliste.
        /// </summary>
        private BindingList<ElementDO> teilTransportelemente = null;
        /// <summary>
        /// One-column table that mirrors extpar.Wellendatei for gridWellendatei. InitWelle rebuilds
        /// it for each record, and its ColumnChanging and RowDeleting handlers write edits back to
        /// the entity.
        /// </summary>
        private DataTable tabelleWellen;
        private UcRechenlaufKopf ucRechenlaufKopf1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabSimulation;
        private System.Windows.Forms.TabPage tabTrockenwetter;
        private System.Windows.Forms.TabPage tabErgebnisausgabe;
        private EvdaniaUserControl ucSimulationZeitschritt;
        private EvdaniaUserControl ucVariablerZeitschritt;
        private EvdaniaUserControl ucSimulationEnde;
        private EvdaniaUserControl ucSimulationAnfang;
        private EvdaniaUserControl ucCourantFaktor;
        private EvdaniaUserControl ucMinimalerZeitschritt;
        private EvdaniaUserControl ucZeitschrittRohrverlaengerung;
        private EvdaniaUserControl ucMindesthaltungslaenge;
        private EvdaniaUserControl ucUeberspringeStabilenZustand;
        private EvdaniaUserControl ucGeuteSimulation;
        private System.Windows.Forms.CheckBox chkRohrverlängerung;
        private System.Windows.Forms.CheckBox chkMindesthaltungslänge;
        private System.Windows.Forms.TabPage tabEinstau;
        private EvdaniaUserControl ucWasserrueckfuehrung;
        private EvdaniaUserControl ucGrenzabflussKriterium;
        private EvdaniaUserControl ucSchachtoberflaechenberechnung;
        private EvdaniaUserControl ucHoehendifferenzEinstauiteration;
        private EvdaniaUserControl ucMaxEinstauiterationen;
        private EvdaniaUserControl ucErgebnisAusgabedatei;
        private EvdaniaUserControl ucBerichtZeitschritt;
        private EvdaniaUserControl ucBerichtEnde;
        private EvdaniaUserControl ucBerichtAnfang;
        private EvdaniaUserControl ucTWKonstanteZeitschritt;
        private EvdaniaUserControl ucTWMinDurchflussaenderung;
        private EvdaniaUserControl ucTWVorlauf;
        private EvdaniaUserControl ucTWZeitschritt;
        private EvdaniaUserControl ucTWIdealePumpen;
        private EvdaniaUserControl ucNurTrockenwetterInit;
        private EvdaniaUserControl ucTrockenwetterAusgabedatei;
        private EvdaniaUserControl ucTrockenwetterEingabedatei;
        private EvdaniaUserControl ucFinalHotStart;
        private System.Windows.Forms.TabPage tabBelastung;
        private C1TrueDBGrid gridWellendatei;
        private System.Windows.Forms.TabPage tabAusgabeDiagramme;
        private System.Windows.Forms.TabPage tabLaufendeAusgabe;
        private EvdaniaUserControl ucKompletteAusgabe;
        private EvdaniaGrid gridLaufendeAusgabe;
        private EvdaniaGrid gridDiagrammAusgabe;
        private System.Windows.Forms.Button btnResult;
        private System.Windows.Forms.Button btnSimulation;
        private EvdaniaUserControl ucHystemParametersatz;
        private System.Windows.Forms.Button btnKombSimulation;
        private System.Windows.Forms.Label label1;
        private EvdaniaGrid gridLaufendeAusgabeVorlage;
        private System.Windows.Forms.Button btnRemoveLaufend;
        private System.Windows.Forms.Button btnAddLaufend;
        private System.Windows.Forms.Button btnRemoveDiagramm;
        private System.Windows.Forms.Button btnAddDiagramm;
        private System.Windows.Forms.Label lblDiagramme;
        private EvdaniaGrid gridDiagrammAusgabeVorlage;
        private System.Windows.Forms.Button btnSimZeitraum;
        private EvdaniaUserControl ucSchachtueberstauflaeche;
        private EvdaniaUserControl ucGlobaleSchachtueberstauflaeche;
        private EvdaniaUserControl ucGlobaleSchachtoberflaeche;
        private EvdaniaUserControl ucPreissmannSlot;
        private EvdaniaUserControl ucGruppe;
        private OpenFileDialog openWellendatei;
        private Button btnTransferTime;
        private EvdaniaUserControl ucOhneOberflaechenzufluss;
        private EvdaniaUserControl ucMitTrockenwetterzufluss;
        private CheckBox chkIdentisch;
        private GroupBox gbSchmutzwasserabfluss;
        /// <summary>
        /// Slider from 0 to 100, starting at 50. It shows and sets
        /// ZuflussanteilSchachtUntenProzent.
        /// </summary>
        private TrackBar trackBar1;
        private Label label3;
        private EvdaniaUserControl ucObererSchacht;
        private Label lblUntererSchacht;
        private EvdaniaUserControl ucAnteilUntererSchacht;
        private GroupBox gbTrockenwetterzeitschritt;
        private GroupBox gbAbbruchkriterienVorlauf;
        private EvdaniaUserControl ucBildschirmausgabe;
        private EvdaniaUserControl ucAlteAusgabe;
        private EvdaniaUserControl ucLaufendeAusgabedateiAlt;
        private EvdaniaUserControl ucCSVDatei;
        private EvdaniaUserControl ucSeriensimulationDatei;
        private EvdaniaUserControl ucIsybauEYDatei;
        private Label label4;
        private Label lblGewaehlt;
        private Label lblZuflusswelle;
        private CheckBox chkTeilnetzausgabe;
        private EvdaniaUserControl ucTeilnetzAusgabedatei;
        private EvdaniaUserControl ucTeilnetzausgabeAnfang;
        private EvdaniaUserControl ucTeilnetzausgabeZeitschritt;
        private Label lblSimulationEndeValue;
        private Label lblSimulationEnde;
        private Label lblSimulationAnfangValue;
        private Label lblSimuationAnfangValue;
        private Label lblSimulationAnfang;
        private Label lblTeilnetzGewaehlt;
        private EvdaniaGrid gridTeilnetz;
        private Button btnRemoveTeilnetz;
        private Button btnAddTeilnetz;
        private Label lblTeilnetzVorlage;
        private EvdaniaGrid gridTeilnetzVorlage;
        private ContextMenuStrip cmnuWellendatei;
        private ToolStripMenuItem cmnuWellendateiEntfernen;
        private EvdaniaUserControl ucVerdunstungsfaktor;
        private EvdaniaUserControl ucParallelerRechenlauf;
        #endregion


        public FrmExtranParametersatz()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs after construction. It loads the element lists and binds the template grids with
        /// cheap subsets. It also hides expert settings unless the variable ExtranExperte allows
        /// them.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            // Gives the slider the same background as its parent. Any exception is swallowed so
            // that a layout problem cannot stop Init.
            try
            {
                this.trackBar1.BackColor = this.trackBar1.Parent.BackColor;
            }
            catch
            { }

            elementliste = ExtranSystem.GetBindingList<ElementDO>();
            // Lists with more entries than this threshold are first bound as a 50-element subset.
            // For example, 800 elements bind 50 rows at start, and all 800 rows once the grid is
            // entered or scrolled.
            int anzahl = 500;
            if (elementliste.Count > anzahl)
            {
                teilElementliste = new BindingList<ElementDO>();
                // Indices 0 to 49 are valid here because the list is known to hold more than 500
                // entries.
                for (int i = 0; i < 50; i++)
                {
                    teilElementliste.Add(elementliste[i]);
                }
            }
            transportelemente = ExtranSystem.GetBindingList<ElementDO>(l => l.IstKnoten == false);
            if (transportelemente.Count > anzahl)
            {
                teilTransportelemente = new BindingList<ElementDO>();
                for (int i = 0; i < 50; i++)
                {
                    teilTransportelemente.Add(transportelemente[i]);
                }
            }

            // These helpers return without effect while currentEntity is null. EnableUserControls
            // and OnDataSourcePositionChanged call them again once a record is loaded.
            InitDiagrammAusgabe();
            InitEinstau();
            InitAlteAusgabe();
            InitTrockenwetter();
            //propagierter Datensatz
            bool PropagiertenDatensatzZeigen = true;
            // The expert controls are shown unless the variable is missing or its Inhalt is
            // exactly "0". An Inhalt of "1" or "yes" shows them.
            VariablenDO variable = ExtranSystem.GetByName<VariablenDO>("ExtranExperte");
            if (variable != null && variable.Inhalt != "0")
            {
                PropagiertenDatensatzZeigen = true;
            }
            else
            {
                PropagiertenDatensatzZeigen = false;
            }
            this.ucSchachtoberflaechenberechnung.Visible = PropagiertenDatensatzZeigen;
            this.ucGlobaleSchachtoberflaeche.Visible = PropagiertenDatensatzZeigen;
            this.ucMaxEinstauiterationen.Visible = PropagiertenDatensatzZeigen;
            this.ucHoehendifferenzEinstauiteration.Visible = PropagiertenDatensatzZeigen;
            this.ucGrenzabflussKriterium.Visible = PropagiertenDatensatzZeigen;

            // The same subset-or-full choice as above. The two element grids share one list
            // instance.
            BindGridVorlage(this.gridDiagrammAusgabeVorlage, elementliste.Count > anzahl ? teilElementliste : elementliste);
            BindGridVorlage(this.gridLaufendeAusgabeVorlage, elementliste.Count > anzahl ? teilElementliste : elementliste);
            BindGridVorlage(this.gridTeilnetzVorlage, transportelemente.Count > anzahl ? teilTransportelemente : transportelemente);
            // The sub-network template holds only non-node elements, so the IstKnoten column would
            // always read false.
            this.gridTeilnetzVorlage.Splits[0].DisplayColumns[1].Visible = false; //IstKnoten
        }

        /// <summary>
        /// On enabling, every dependent control state is recomputed from the current entity. If no
        /// entity is loaded, the slider falls back to its middle position.
        /// </summary>
        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);
            if (bEnable)
            {
                Checkboxen();
                Zeitschritte();
                InitLaufendeAusgabe();
                InitButtons();
                InitEinstau();
                InitAlteAusgabe();
                InitTrockenwetter();
                InitWelle();
                InitKombiRechenlauf();
                if (currentEntity != null)
                {
                    // Convert.ToInt32 turns the stored percentage into the slider's integer
                    // position. TrackBar.Value throws for values outside 0 to 100.
                    this.trackBar1.Value = Convert.ToInt32((currentEntity as ExtranParametersatzDO).ZuflussanteilSchachtUntenProzent);
                }
                else
                {
                    this.trackBar1.Value = 50;
                }
            }
        }

        /// <summary>
        /// Validation can change extpar.Error, and that controls the simulation buttons, so the
        /// buttons are recomputed afterwards.
        /// </summary>
        public override void ValidateCurrentEntity()
        {
            base.ValidateCurrentEntity();
            InitButtons();
        }

        #region Methoden

        /// <summary>
        /// Derives the two mutually exclusive options from whether their nullable values are set.
        /// Setting Checked raises the CheckedChanged handlers. Checking one box there unchecks the
        /// other, and unchecking clears that box's value on the entity.
        /// </summary>
        private void Checkboxen() {
            if (currentEntity == null)
            {
                return;
            }
            ExtranParametersatzDO extpar = currentEntity as ExtranParametersatzDO;
            ucZeitschrittRohrverlaengerung.Enabled = extpar.ZeitschrittRohrverlaengerung.HasValue;
            ucMindesthaltungslaenge.Enabled = extpar.Mindesthaltungslaenge.HasValue;
            chkMindesthaltungslänge.Checked = extpar.Mindesthaltungslaenge.HasValue;
            chkRohrverlängerung.Checked = extpar.ZeitschrittRohrverlaengerung.HasValue;
        }

        /// <summary>
        /// With a variable time step, the step field is labelled as the maximum step, and the
        /// minimum step and Courant factor are enabled and coloured as required. With a fixed step,
        /// both are disabled and shown in the plain window colour.
        /// </summary>
        private void Zeitschritte() {
            if (currentEntity == null)
            {
                return;
            }
            ExtranParametersatzDO extpar = currentEntity as ExtranParametersatzDO;
            if (extpar.VariablerZeitschritt)
            {
                ucSimulationZeitschritt.DisplayName = Properties.Resources.ExtparMaxZeitschritt;
                ucMinimalerZeitschritt.Enabled = true;
                ucCourantFaktor.Enabled = true;
                ucMinimalerZeitschritt.BackColor = EvdaniaUserControl.NotOptionalColor;
                ucCourantFaktor.BackColor = EvdaniaUserControl.NotOptionalColor;
            }
            else
            {
                ucSimulationZeitschritt.DisplayName = Properties.Resources.ExtparSimulationszeitschritt;
                ucMinimalerZeitschritt.Enabled = false;
                ucCourantFaktor.Enabled = false;
                ucMinimalerZeitschritt.BackColor = Color.FromKnownColor(KnownColor.Window);
                ucCourantFaktor.BackColor = Color.FromKnownColor(KnownColor.Window);
            }
        }

        /// <summary>
        /// A null AlteAusgabe counts as enabled. Only an explicit false disables the four legacy
        /// output file fields.
        /// </summary>
        private void InitAlteAusgabe()
        {
            if (currentEntity != null)
            {
                bool enable = true;
                ExtranParametersatzDO extpar = (currentEntity as ExtranParametersatzDO);
                if (extpar.AlteAusgabe != null && !extpar.AlteAusgabe.Value)
                {
                    enable = false;                    
                }
                ucSeriensimulationDatei.Enabled = enable;
                ucCSVDatei.Enabled = enable;
                ucIsybauEYDatei.Enabled = enable;
                ucLaufendeAusgabedateiAlt.Enabled = enable;
            }
        }

        /// <summary>
        /// If a dry-weather input file is given, the dry-weather calculation settings are disabled
        /// and NurTrockenwetterInit is forced to false on the entity. Without an input file they
        /// are editable.
        /// </summary>
        private void InitTrockenwetter()
        {
            if (currentEntity != null)
            {
                ExtranParametersatzDO pehes = (currentEntity as ExtranParametersatzDO);
                bool enabled = false;
                if (string.IsNullOrEmpty(pehes.TrockenwetterEingabedatei))
                { enabled = true; }
                else
                {
                    enabled = false;
                    if (pehes.NurTrockenwetterInit)
                    {
                        pehes.NurTrockenwetterInit = false;
                    }
                }

                ucTWVorlauf.Enabled = enabled;
                ucNurTrockenwetterInit.Enabled = enabled;
                chkIdentisch.Enabled = enabled;
                ucTWZeitschritt.Enabled = enabled;
                ucTWMinDurchflussaenderung.Enabled = enabled;
                ucTWIdealePumpen.Enabled = enabled;
                ucTWKonstanteZeitschritt.Enabled = enabled;
                ucTrockenwetterAusgabedatei.Enabled = enabled;
                // This runs after the general enable step, so a zero step keeps the step field
                // disabled even when the rest is enabled. Checking chkIdentisch raises its
                // handler, which writes the zero step again.
                if (pehes.TWZeitschritt.Ticks == 0)
                {
                    ucTWZeitschritt.Enabled = false;
                    chkIdentisch.Checked = true;
                }
            }
        }

        /// <summary>
        /// The selection controls are off when KompletteAusgabe requests output of every element.
        /// The grid gets a new BindingSource of the entries whose ParametersatzRef is this exact
        /// entity, compared by reference. An entity without a system gets an empty list.
        /// </summary>
        private void InitLaufendeAusgabe() {
            if (currentEntity != null)
            {
                ExtranParametersatzDO extpar = currentEntity as ExtranParametersatzDO;
                this.gridLaufendeAusgabe.Enabled = !extpar.KompletteAusgabe;
                this.btnAddLaufend.Enabled = !extpar.KompletteAusgabe;
                this.btnRemoveLaufend.Enabled = !extpar.KompletteAusgabe;
                this.gridLaufendeAusgabeVorlage.Enabled = !extpar.KompletteAusgabe;
                BindingList<LaufendeAusgabe> ausgabeList = null;
                if (extpar.EvdaniaSystem != null)
                {
                    ausgabeList = extpar.EvdaniaSystem.GetBindingList<LaufendeAusgabe>(l => object.ReferenceEquals(l.ParametersatzRef, extpar));
                }
                else
                {
                    ausgabeList = new BindingList<LaufendeAusgabe>();
                }
                // Template object the grid uses for its column layout and for new rows.
                this.gridLaufendeAusgabe.DefaultEntity = BaseEntity.CreateEntity<LaufendeAusgabe>();
                BindingSource bs = new BindingSource(ausgabeList, "");
                this.gridLaufendeAusgabe.SetDataBinding(bs, "");
            }
        }

        /// <summary>
        /// The Preissmann slot flag gates the two shaft-surface settings. Without water return, the
        /// overflow area is forced to Ohne and locked. The global overflow area is editable only
        /// when the overflow area is set to GlobaleVorgabe.
        /// </summary>
        private void InitEinstau() {
            if (currentEntity != null)
            {
                ExtranParametersatzDO extpar = currentEntity as ExtranParametersatzDO;
                this.ucSchachtoberflaechenberechnung.Enabled = extpar.PreissmannSlot;
                this.ucGlobaleSchachtoberflaeche.Enabled = extpar.PreissmannSlot;
                this.ucSchachtueberstauflaeche.Enabled = true;
                if (!extpar.Wasserrueckfuehrung)
                {
                    extpar.Schachtueberstauflaeche = ESchachtueberstauflaeche.Ohne;
                    this.ucSchachtueberstauflaeche.Enabled = false;
                }
                this.ucGlobaleSchachtueberstauflaeche.Enabled = extpar.Schachtueberstauflaeche == ESchachtueberstauflaeche.GlobaleVorgabe;                
            }
        }

        /// <summary>
        /// Binds the diagram grid to the entity's own Diagrammausgabe entries, chosen by reference
        /// equality like the running outputs. btnAdd and btnRemove handlers later cast its
        /// DataSource back to this BindingList.
        /// </summary>
        private void InitDiagrammAusgabe()
        {
            if (currentEntity != null)
            {
                ExtranParametersatzDO extpar = currentEntity as ExtranParametersatzDO;
                BindingList<Diagrammausgabe> ausgabeList = null;
                if (extpar.EvdaniaSystem != null)
                {
                    ausgabeList = extpar.EvdaniaSystem.GetBindingList<Diagrammausgabe>(l => object.ReferenceEquals(l.ParametersatzRef, extpar));
                }
                else
                {
                    ausgabeList = new BindingList<Diagrammausgabe>();
                }
                this.gridDiagrammAusgabe.DefaultEntity = BaseEntity.CreateEntity<Diagrammausgabe>();
                BindingSource bs = new BindingSource(ausgabeList, "");
                this.gridDiagrammAusgabe.SetDataBinding(bs, "");
            }            
        }

        /// <summary>
        /// The labels are refreshed even without a record. The wave table and the sub-network grid
        /// are rebuilt only for a loaded record.
        /// </summary>
        private void InitWelle()
        {            
            this.lblSimulationAnfang.Text = BaseEntity.GetDisplayName<ExtranParametersatzDO>("SimulationAnfang");
            this.lblSimulationEnde.Text = BaseEntity.GetDisplayName<ExtranParametersatzDO>("SimulationEnde");

            #region Grid Wellendateien

            if (tabelleWellen != null)
            {
                // Detaches the previous table so that only the table bound now can write wave-file
                // edits into the entity.
                tabelleWellen.ColumnChanging -= tabelleWellen_ColumnChanging;
                tabelleWellen.RowDeleting -= tabelleWellen_RowDeleting;
            }

            if (currentEntity != null)
            {
                ExtranParametersatzDO extpar = currentEntity as ExtranParametersatzDO;
                // Builds one row per file name, in list order. The handlers are attached only
                // after the table is filled and bound, which keeps the fill itself out of the
                // write-back path.
                tabelleWellen = new System.Data.DataTable();
                tabelleWellen.Columns.Add("Wellendatei");
                foreach (var item in extpar.Wellendatei)
                {
                    tabelleWellen.Rows.Add(item);
                }
                this.gridWellendatei.SetDataBinding(tabelleWellen, "", true);
                tabelleWellen.ColumnChanging += tabelleWellen_ColumnChanging;
                tabelleWellen.RowDeleting += tabelleWellen_RowDeleting;

                // An unset output start, stored as DateTime.MaxValue or MinValue, defaults to the
                // simulation start. For example, MinValue with a start of 01.06.2020 00:00 becomes
                // 01.06.2020 00:00.
                if (extpar.TeilnetzausgabeAnfang == DateTime.MaxValue || extpar.TeilnetzausgabeAnfang == DateTime.MinValue)
                {
                    extpar.TeilnetzausgabeAnfang = extpar.SimulationAnfang;
                }
                // The box is checked exactly when an output file name is set. A change of Checked
                // raises InitTeilnetzausgabe, and the explicit call below covers the case where
                // Checked did not change.
                chkTeilnetzausgabe.Checked = !String.IsNullOrEmpty(extpar.TeilnetzAusgabedatei);
                this.lblSimulationAnfangValue.Text = extpar.SimulationAnfang.ToString("dd.MM.yyyy HH:mm");
                this.lblSimulationEndeValue.Text = extpar.SimulationEnde.ToString("dd.MM.yyyy HH:mm");
                // Shows fresh ElementDO rows built from the stored edge names. Names with no
                // matching KanteDO are skipped in the grid but stay in extpar.Teilnetzelemente.
                BindingList<ElementDO> teilnetzList = new BindingList<ElementDO>();
                gridTeilnetz.DefaultEntity = new ElementDO();                
                if(extpar.Teilnetzelemente != null)
                {
                    foreach(string name in extpar.Teilnetzelemente)
                    {
                        KanteDO kante = extpar.EvdaniaSystem.GetByName<KanteDO>(name);
                        if(kante != null)
                        {
                            ElementDO el = new ElementDO();
                            el.Name = name;
                            el.Kommentar = kante.Kommentar;
                            teilnetzList.Add(el);
                        }
                    }
                }
                BindingSource bs = new BindingSource(teilnetzList, "");
                this.gridTeilnetz.SetDataBinding(bs, "");
                // Columns are addressed by their display names. These three are hidden because
                // they carry nothing for a name list.
                this.gridTeilnetz.Splits[0].DisplayColumns[BaseEntity.GetDisplayName<ElementDO>("LastModified")].Visible = false;
                this.gridTeilnetz.Splits[0].DisplayColumns[BaseEntity.GetDisplayName<ElementDO>("Planungsstatus")].Visible = false;
                this.gridTeilnetz.Splits[0].DisplayColumns[BaseEntity.GetDisplayName<ElementDO>("IstKnoten")].Visible = false;
                InitTeilnetzausgabe();                
            }

            #endregion
        }



        /// <summary>
        /// Deleting a grid row removes its file name from the entity and marks the entity as
        /// modified. A name that is not in the list causes no change.
        /// </summary>
        private void tabelleWellen_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            string name = e.Row[0] as string;
            ExtranParametersatzDO extpar = currentEntity as ExtranParametersatzDO;
            if (extpar.Wellendatei.Contains(name))
            {
                extpar.Wellendatei.Remove(name);
                extpar.SetModified();
            }
        }

        /// <summary>
        /// Replaces the old cell value with the proposed one in the entity list, so an edited name
        /// moves to the end. For example, editing "a.idbf" to "b.idbf" in [a, c] gives [c, b]. A
        /// new row has no old value, so its name is simply appended.
        /// </summary>
        private void tabelleWellen_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            string oldValue = e.Row[0] as string;
            string newValue = e.ProposedValue as string;
            ExtranParametersatzDO extpar = currentEntity as ExtranParametersatzDO;
            if (extpar.Wellendatei.Contains(oldValue))
            {
                extpar.Wellendatei.Remove(oldValue);
            }
            extpar.Wellendatei.Add(newValue);
            extpar.SetModified();
        }

        /// <summary>
        /// Simulation needs an empty Error string. The combined run also needs a Hystem parameter
        /// set and KombinierterRechenlauf to be off. The result button needs an existing result
        /// database, and the time transfer needs the Hystem reference.
        /// </summary>
        private void InitButtons() {
            if (currentEntity != null)
            {
                ExtranParametersatzDO extpar = (currentEntity as ExtranParametersatzDO);
                this.btnSimulation.Enabled = extpar.Error.Length == 0 ;
                this.btnKombSimulation.Enabled = extpar.Error.Length == 0  && extpar.HystemParametersatzRef != null && !extpar.KombinierterRechenlauf;
                this.btnResult.Enabled = extpar.ErgebnisdatenbankExistiert();
                this.btnTransferTime.Enabled = extpar.HystemParametersatzRef != null;
            }
        }

        /// <summary>
        /// The combined-run flag makes no sense without a Hystem parameter set, so it is cleared
        /// and its control locked in that case.
        /// </summary>
        private void InitKombiRechenlauf()
        {
            if (currentEntity != null)
            {
                var inst = (currentEntity as ExtranParametersatzDO);
                if (inst.HystemParametersatzRef == null && inst.KombinierterRechenlauf)
                {
                    inst.KombinierterRechenlauf = false;
                }
                ucParallelerRechenlauf.Enabled = inst.HystemParametersatzRef != null;
            }
        }

        #region Events

        /// <summary>
        /// Another record became current, so every derived control state, grid binding and the
        /// slider are rebuilt for it.
        /// </summary>
        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);
            Checkboxen();
            Zeitschritte();
            InitWelle();
            InitLaufendeAusgabe();
            InitDiagrammAusgabe();
            InitButtons();
            InitEinstau();
            InitAlteAusgabe();
            InitTrockenwetter();
            InitKombiRechenlauf();
            if (currentEntity != null)
            {
                trackBar1.Value = Convert.ToInt32((currentEntity as ExtranParametersatzDO).ZuflussanteilSchachtUntenProzent);
            }
            else
            {
                trackBar1.Value = 50;
            }
        }

        /// <summary>
        /// Re-runs only the helper tied to the changed property. Buttons are always recomputed
        /// because any change can alter the entity's Error text.
        /// </summary>
        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);
            if (e.PropertyName == "AnsatzMindesthaltungslaengeSWMM")
            {
                Checkboxen();
            }
            else if (e.PropertyName == "VariablerZeitschritt")
            {
                Zeitschritte();
            }
            else if (e.PropertyName == "KompletteAusgabe")
            {
                InitLaufendeAusgabe();
            }
            else if (e.PropertyName == "PreissmannSlot" || e.PropertyName == "Schachtueberstauflaeche" || e.PropertyName == "Wasserrueckfuehrung")
            {
                InitEinstau();
            }
            else if (e.PropertyName == "AlteAusgabe")
            {
                InitAlteAusgabe();
            }
            else if (e.PropertyName == "HystemParametersatz")
            {
                InitKombiRechenlauf();
            }
            else if (e.PropertyName == "TrockenwetterEingabedatei")
            {
                InitTrockenwetter();
            }
            else if (e.PropertyName == "ZuflussanteilSchachtUnten")
            {
                trackBar1.Value = Convert.ToInt32((currentEntity as ExtranParametersatzDO).ZuflussanteilSchachtUntenProzent);
            }
            InitButtons();
        }

        /// <summary>
        /// The two pipe options exclude each other. Checking this box unchecks the other one, whose
        /// handler clears its value. Unchecking sets ZeitschrittRohrverlaengerung to null, so
        /// Checkboxen reads HasValue as false afterwards.
        /// </summary>
        private void chkRohrverlängerung_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkRohrverlängerung.Checked)
            {
                //zuerst enablebar schalten, danach checked -> trigger für changeEvent, ändert Wert der Datenbank -> setzt gleiche Eigenschaft des controls
                ucZeitschrittRohrverlaengerung.Enabled = true;
                chkMindesthaltungslänge.Checked = false;
            }
            else
            {
                ucZeitschrittRohrverlaengerung.Enabled = false;
                var currentData = currentEntity as ExtranParametersatzDO;
                if (currentData != null)
                {
                    currentData.ZeitschrittRohrverlaengerung = null;
                }
            }
        }

        /// <summary>
        /// The mirror of chkRohrverlängerung_CheckedChanged. Checking this box clears the
        /// pipe-extension option, and unchecking sets Mindesthaltungslaenge to null.
        /// </summary>
        private void chkMindesthaltungslänge_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkMindesthaltungslänge.Checked)
            {
                ucMindesthaltungslaenge.Enabled = true;
                chkRohrverlängerung.Checked = false;
            }
            else
            {
                ucMindesthaltungslaenge.Enabled = false;
                var currentData = currentEntity as ExtranParametersatzDO;
                if (currentData != null)
                {
                    currentData.Mindesthaltungslaenge = null;
                }
            }
        }

        /// <summary>
        /// Stops if the entity name fails CheckEntityName or the user declines the confirmation.
        /// Otherwise the database is saved and a full Extran run is started.
        /// </summary>
        private void btnSimulation_Click(object sender, EventArgs e)
        {
            if (currentEntity != null)
            {
                if (!CheckEntityName())
                {
                    return;
                }
                if (HelperClassDialog.SimulationAusfuehren())
                {
                    MainWindow mainWindow = EditorManager.MainWindow;
                    mainWindow.SaveDB();
                    ExtranParametersatzDO extpar = currentEntity as ExtranParametersatzDO;
                    extpar.SimulationStarten(RechenlaufParametersatzDO.EStartTyp.ExtranGesamt);
                    
                }		
            }          
        }

        /// <summary>
        /// Opens the result database. The button is enabled only when that database exists.
        /// </summary>
        private void btnResult_Click(object sender, EventArgs e)
        {
            if (currentEntity != null)
            {
                ExtranParametersatzDO extpar = currentEntity as ExtranParametersatzDO;
                extpar.ErgebnisdatenbankOeffnen();                
            }			
        }

        /// <summary>
        /// Same gate and save as btnSimulation_Click, but starts the run with the parallel start
        /// type.
        /// </summary>
        private void btnKombSimulation_Click(object sender, EventArgs e)
        {
            if (currentEntity != null)
            {
                if (!CheckEntityName())
                {
                    return;
                }
                if (HelperClassDialog.SimulationAusfuehren())
                {
                    MainWindow mainWindow = EditorManager.MainWindow;
                    mainWindow.SaveDB();
                    ExtranParametersatzDO extpar = currentEntity as ExtranParametersatzDO;
                    extpar.SimulationStarten(RechenlaufParametersatzDO.EStartTyp.Parallelrechenlauf);                    
                }
            }          
        }

        /// <summary>
        /// Row indices refer to whichever list the template grid currently shows, either the
        /// 50-element subset or the full list. Each selected element becomes a manual running
        /// output.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (currentEntity != null)
            {
                SelectedRowCollection sel = this.gridLaufendeAusgabeVorlage.SelectedRows;
                if (sel.Count > 0)
                {
                    BindingList<ElementDO> transfElements = (this.gridLaufendeAusgabeVorlage.DataSource as BindingSource).DataSource as BindingList<ElementDO>;
                    foreach (int rowIndex in sel)
                    {
                        bool isKnoten = transfElements[rowIndex].IstKnoten;
                        String name = transfElements[rowIndex].Name;
                        String kommentar = transfElements[rowIndex].Kommentar;
                        AddLaufendeAusgabe(name, isKnoten, kommentar,false);
                    }
                }                
            }
        }

        /// <summary>
        /// Creates a running output only if none exists yet for the same name and node flag. An
        /// existing entry is left untouched, so an element first added through a diagram keeps
        /// IsViaDiagrammAusgabe true when it is added again by hand. SingleOrDefault throws if two
        /// matching entries are already in the list.
        /// </summary>
        private void AddLaufendeAusgabe(string name, bool istKnoten, string kommentar,bool viaDiagrammAusgabe)
        {
            ExtranParametersatzDO extpar = currentEntity as ExtranParametersatzDO;
            BindingList<LaufendeAusgabe> ausgabeListe = (this.gridLaufendeAusgabe.DataSource as BindingSource).DataSource as BindingList<LaufendeAusgabe>;
            LaufendeAusgabe ausgabeLookup = ausgabeListe.SingleOrDefault(l => l.Name == name && l.IstKnoten == istKnoten);
            if (ausgabeLookup == null)
            {
                LaufendeAusgabe lfdAusgabe = ExtranSystem.CreateEntity<LaufendeAusgabe>();
                lfdAusgabe.IstKnoten = istKnoten;
                lfdAusgabe.Name = name;
                lfdAusgabe.ParametersatzRef = extpar;
                lfdAusgabe.Kommentar = kommentar;
                lfdAusgabe.IsViaDiagrammAusgabe = viaDiagrammAusgabe;
                ausgabeListe.Add(lfdAusgabe);
            }
        }

        /// <summary>
        /// Removes the selected running outputs. If some of them also have a diagram output, the
        /// user is asked once: Yes deletes those pairs, and No keeps them but still deletes the
        /// rest. For example, with 3 rows selected, 1 of them in a diagram, answering No deletes 2
        /// rows.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (currentEntity != null)
            {
                ExtranParametersatzDO extpar = currentEntity as ExtranParametersatzDO;
                BindingList<LaufendeAusgabe> ausgabeListe = (this.gridLaufendeAusgabe.DataSource as BindingSource).DataSource as BindingList<LaufendeAusgabe>;
                SelectedRowCollection sel = this.gridLaufendeAusgabe.SelectedRows;
                if (sel.Count > 0)
                {
                    List<LaufendeAusgabe> toDelete = new List<LaufendeAusgabe>();
                    List<Diagrammausgabe> diagrammlist = new List<Diagrammausgabe>();
                    BindingList<Diagrammausgabe> diagrammAusgabeListe = (this.gridDiagrammAusgabe.DataSource as BindingSource).DataSource as BindingList<Diagrammausgabe>;
                    Diagrammausgabe diagrammEntry = null;
                    foreach (int sin in sel)
                    {
                        // Entries are collected first and removed afterwards, because removing
                        // during the loop would shift the selected indices.
                        toDelete.Add(ausgabeListe[sin]);
                        diagrammEntry = diagrammAusgabeListe.SingleOrDefault(l => l.Name == ausgabeListe[sin].Name && l.IstKnoten == ausgabeListe[sin].IstKnoten);
                        if (diagrammEntry != null)
                        {
                            diagrammlist.Add(diagrammEntry);
                        }
                    }
                    // Stays Cancel when no diagram entry is involved. Every selected row then goes
                    // down the branch without a diagram and is deleted.
                    DialogResult result = DialogResult.Cancel;
                    diagrammEntry = null;
                    if (diagrammlist.Count > 0)
                    {
                        String text = Evdania.HE_Editor.Properties.Resources.LfdAusgabeIstAuchDiagrammAusgabeSing;
                        if (diagrammlist.Count > 1)
                        {
                            text = String.Format(Evdania.HE_Editor.Properties.Resources.LfdAusgabeIstAuchDiagrammAusgabePlur, diagrammlist.Count.ToString());
                        }
                        result = MessageBox.Show(text, Evdania.HE_Editor.Properties.Resources.Frage, MessageBoxButtons.YesNo);
                    }
                    foreach (LaufendeAusgabe lfd in toDelete)
                    {
                        diagrammEntry = diagrammAusgabeListe.SingleOrDefault(l => l.Name == lfd.Name && l.IstKnoten == lfd.IstKnoten);
                        if (result == DialogResult.Yes)
                        {
                            ExtranSystem.Delete(lfd);
                            ausgabeListe.Remove(lfd);
                            if (diagrammEntry != null)
                            {
                                ExtranSystem.Delete(diagrammEntry);
                                diagrammAusgabeListe.Remove(diagrammEntry);
                            }
                        }
                        else
                        {
                            if (diagrammEntry == null)
                            {
                                ExtranSystem.Delete(lfd);
                                ausgabeListe.Remove(lfd);
                            }
                        }
                    }
                }                
            }
        }

        /// <summary>
        /// Adds copies of the selected template edges to the sub-network grid, skipping names
        /// already present. It then merges all grid names into extpar.Teilnetzelemente, creating
        /// that list if needed.
        /// </summary>
        private void btnAddTeilnetz_Click(object sender, EventArgs e)
        {
            if (currentEntity != null)
            {
                ExtranParametersatzDO extpar = currentEntity as ExtranParametersatzDO;

                BindingList<ElementDO> teilnetzVorhanden = (this.gridTeilnetz.DataSource as BindingSource).DataSource as BindingList<ElementDO>;
                SelectedRowCollection sel = this.gridTeilnetzVorlage.SelectedRows;
                if (sel.Count > 0)
                {
                    BindingList<ElementDO> teilnetzVorlage = (this.gridTeilnetzVorlage.DataSource as BindingSource).DataSource as BindingList<ElementDO>;
                    foreach (int rowIndex in sel)
                    {
                        String name = teilnetzVorlage[rowIndex].Name;
                        ElementDO vorhanden = teilnetzVorhanden.SingleOrDefault(l => l.Name == name);
                        if (vorhanden == null)
                        {
                            ElementDO teilnetzObj = new ElementDO();
                            teilnetzObj.Name = name;
                            teilnetzObj.Kommentar = teilnetzVorlage[rowIndex].Kommentar;
                            teilnetzVorhanden.Add(teilnetzObj);
                        }
                        
                    }
                }
                foreach (ElementDO teilnetzElement in teilnetzVorhanden)
                {
                    if (extpar.Teilnetzelemente == null)
                    {
                        extpar.Teilnetzelemente = new List<string>();
                    }
                    if (!extpar.Teilnetzelemente.Contains(teilnetzElement.Name))
                    {
                        extpar.Teilnetzelemente.Add(teilnetzElement.Name);
                    }
                }
                if (sel.Count > 0)
                {
                    // Assigning a new list instance goes through the property setter, which the
                    // in-place Add calls above do not.
                    extpar.Teilnetzelemente = new List<string>(extpar.Teilnetzelemente);
                }
            }
        }

        /// <summary>
        /// Removes the selected names from the entity list, then deletes the rows after the loop so
        /// the indices stay valid. The final reassignment of a copy runs the property setter.
        /// </summary>
        private void btnRemoveTeilnetz_Click(object sender, EventArgs e)
        {
            if (currentEntity != null)
            {
                ExtranParametersatzDO extpar = currentEntity as ExtranParametersatzDO;
                BindingList<ElementDO> teilnetzVorhanden = (this.gridTeilnetz.DataSource as BindingSource).DataSource as BindingList<ElementDO>;
                SelectedRowCollection sel = this.gridTeilnetz.SelectedRows;
                string name;
                if (sel.Count > 0)
                {
                    List<ElementDO> toDelete = new List<ElementDO>();
                    foreach (int sin in sel)
                    {
                        name = teilnetzVorhanden[sin].Name;
                        if (extpar.Teilnetzelemente.Contains(name))
                        {
                            extpar.Teilnetzelemente.Remove(name);
                        }
                        toDelete.Add(teilnetzVorhanden[sin]);
                    }
                    
                    foreach (ElementDO teilnetzElement in toDelete)
                    {
                        teilnetzVorhanden.Remove(teilnetzElement);
                    }
                    extpar.Teilnetzelemente = new List<string>(extpar.Teilnetzelemente);
                }
            }
        }

        /// <summary>
        /// Each selected element gets a diagram output if it has none for the same name and node
        /// flag. It also gets a running output, marked as added through the diagram.
        /// </summary>
        private void btnAddDiagramm_Click(object sender, EventArgs e)
        {
            if (currentEntity != null)
            {
                ExtranParametersatzDO extpar = currentEntity as ExtranParametersatzDO;

                BindingList<Diagrammausgabe> diagrammList = (this.gridDiagrammAusgabe.DataSource as BindingSource).DataSource as BindingList<Diagrammausgabe>;
                SelectedRowCollection sel = this.gridDiagrammAusgabeVorlage.SelectedRows;
                if (sel.Count > 0)
                {
                    BindingList<ElementDO> elementListe = (this.gridDiagrammAusgabeVorlage.DataSource as BindingSource).DataSource as BindingList<ElementDO>;
                    foreach (int rowIndex in sel)
                    {
                        bool isKnoten = elementListe[rowIndex].IstKnoten;
                        String name = elementListe[rowIndex].Name;
                        String kommentar = elementListe[rowIndex].Kommentar;
                        Diagrammausgabe diagrammAusgabe = diagrammList.SingleOrDefault(l => l.Name == name && l.IstKnoten == isKnoten);
                        if (diagrammAusgabe == null)
                        {
                            Diagrammausgabe newDiagrammAusgabe = ExtranSystem.CreateEntity<Diagrammausgabe>();                            
                            newDiagrammAusgabe.IstKnoten = isKnoten;
                            newDiagrammAusgabe.Name = name;
                            newDiagrammAusgabe.ParametersatzRef = extpar;                            
							newDiagrammAusgabe.Kommentar = kommentar;
                            diagrammList.Add(newDiagrammAusgabe);
                        }

                        AddLaufendeAusgabe(name, isKnoten, kommentar, true);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the selected diagram outputs. The matching running output is deleted as well
        /// only when it was created through the diagram, so a running output added by hand
        /// survives.
        /// </summary>
        private void btnRemoveDiagramm_Click(object sender, EventArgs e)
        {
            if (currentEntity != null)
            {
                ExtranParametersatzDO extpar = currentEntity as ExtranParametersatzDO;
                BindingList<Diagrammausgabe> ausgabeListe = (this.gridDiagrammAusgabe.DataSource as BindingSource).DataSource as BindingList<Diagrammausgabe>;
                SelectedRowCollection sel = this.gridDiagrammAusgabe.SelectedRows;
                if (sel.Count > 0)
                {
                    List<Diagrammausgabe> toDelete = new List<Diagrammausgabe>();
                    foreach (int sin in sel)
                    {
                        toDelete.Add(ausgabeListe[sin]);
                    }

                    foreach (Diagrammausgabe lfd in toDelete)
                    {
                        BindingList<LaufendeAusgabe> lfdAusgabeListe = (this.gridLaufendeAusgabe.DataSource as BindingSource).DataSource as BindingList<LaufendeAusgabe>;
                        LaufendeAusgabe toDeleteFromLfd = lfdAusgabeListe.SingleOrDefault(l => l.Name == lfd.Name && l.IstKnoten == lfd.IstKnoten);
                        if (toDeleteFromLfd != null)
                        {
                            if (toDeleteFromLfd.IsViaDiagrammAusgabe)
                            {
                                ExtranSystem.Delete(toDeleteFromLfd);
                                lfdAusgabeListe.Remove(toDeleteFromLfd);
                            }
                        }
                        ExtranSystem.Delete(lfd);
                        ausgabeListe.Remove(lfd);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the simulation period into the report period.
        /// </summary>
        private void btnSimZeitraum_Click(object sender, EventArgs e)
        {
			if (currentEntity != null)
			{
				ExtranParametersatzDO extpar = currentEntity as ExtranParametersatzDO;
				extpar.BerichtAnfang = extpar.SimulationAnfang;
				extpar.BerichtEnde = extpar.SimulationEnde;
			}
        }        

        /// <summary>
        /// Opens the help topic for the Extran parameters.
        /// </summary>
        public override void ShowHelp()
        {
            Help.ShowHelp(Evdania.Gui.Controls.EvdaniaHelp.SecretHelpParentWindow, Evdania.HE_Editor.Properties.Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HystemExtran.Extranparameter);
        }

        /// <summary>
        /// Opens the file dialog for the clicked row, prefilled with its current path. Row equal to
        /// the row count means the empty new-row line. The chosen path is stored relative to the
        /// model database, and CheckFileExists is off, so names of files that do not exist yet are
        /// accepted.
        /// </summary>
        private void gridWellendatei_ButtonClick(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
        {
            if (currentEntity != null)
            {
                string path = string.Empty;
                if (gridWellendatei.Row < tabelleWellen.Rows.Count)
                {
                    path = tabelleWellen.Rows[gridWellendatei.Row][0].ToString();
                }

                this.openWellendatei.FileName = path;
                if (this.openWellendatei.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string csvpath = currentEntity.EvdaniaSystem.RelativePathToModelDB(openWellendatei.FileName);

                    if (gridWellendatei.Row == tabelleWellen.Rows.Count)
                    {
                        DataRow row = tabelleWellen.NewRow();
                        row[0] = csvpath;
                        tabelleWellen.Rows.Add(row);                        
                    }
                    else
                    {                        
                        // Editing an existing cell raises tabelleWellen_ColumnChanging, which
                        // swaps the name in the entity list.
                        tabelleWellen.Rows[gridWellendatei.Row][0] = csvpath;
                    }	
                }
            }	
        }

        /// <summary>
        /// Takes the simulation period from the linked Hystem parameter set and uses it for the
        /// report period too. InitButtons enables this button only while that reference is set.
        /// </summary>
        private void btnTransferTime_Click(object sender, EventArgs e)
        {
			if (currentEntity != null)
			{
				ExtranParametersatzDO extpar = currentEntity as ExtranParametersatzDO;
				extpar.SimulationAnfang = extpar.HystemParametersatzRef.SimulationAnfang;
				extpar.SimulationEnde = extpar.HystemParametersatzRef.SimulationEnde;
				extpar.BerichtAnfang = extpar.SimulationAnfang;
				extpar.BerichtEnde = extpar.SimulationEnde;
			}
		}

        /// <summary>
        /// The slider position is stored directly as the percentage of inflow to the lower shaft.
        /// </summary>
        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            ExtranParametersatzDO extpar = currentEntity as ExtranParametersatzDO;
            if (extpar == null)
            {
                return;
            }
            extpar.ZuflussanteilSchachtUntenProzent = trackBar1.Value;
        }

        /// <summary>
        /// A checked box stores a zero dry-weather step and locks the field. InitTrockenwetter
        /// reads zero ticks back as the checked state.
        /// </summary>
        private void chkIdentisch_CheckedChanged(object sender, EventArgs e)
        {
            ExtranParametersatzDO extpar = currentEntity as ExtranParametersatzDO;
            if (extpar == null)
            {
                return;
            }
            if ((sender as CheckBox).Checked)
            {
                extpar.TWZeitschritt = new TimeSpan(0);
                ucTWZeitschritt.Enabled = false;
            }
            else
            {
                ucTWZeitschritt.Enabled = true;
            }
        }

        private void chkTeilnetzausgabe_CheckedChanged(object sender, EventArgs e)
        {
            InitTeilnetzausgabe();
        }

        /// <summary>
        /// Unchecking clears the output file name, which is what InitWelle reads as the unchecked
        /// state next time. The box then enables or disables every sub-network control together.
        /// </summary>
        private void InitTeilnetzausgabe()
        {
            ExtranParametersatzDO extpar = currentEntity as ExtranParametersatzDO;
            if (extpar == null)
            {
                return;
            }
            if (!chkTeilnetzausgabe.Checked)
            {
                extpar.TeilnetzAusgabedatei = null;
            }
            bool enable = chkTeilnetzausgabe.Checked;
            ucTeilnetzAusgabedatei.Enabled = enable;
            ucTeilnetzausgabeZeitschritt.Enabled = enable;
            ucTeilnetzausgabeAnfang.Enabled = enable;
            this.gridTeilnetz.Enabled = enable;
            this.gridTeilnetzVorlage.Enabled = enable;
            this.lblSimulationAnfang.Enabled = this.lblSimulationEnde.Enabled = enable;
            this.lblSimulationAnfangValue.Enabled = this.lblSimulationEndeValue.Enabled = enable;
            this.lblTeilnetzGewaehlt.Enabled = this.lblTeilnetzVorlage.Enabled = enable;
            this.btnAddTeilnetz.Enabled = this.btnRemoveTeilnetz.Enabled = enable;
        }

        /// <summary>
        /// Skips rebinding when the grid already shows this exact list instance, so repeated Enter
        /// or Scroll events cost nothing. For example, with more than 500 elements the first Enter
        /// replaces the 50-element subset with the full list, and later calls return early.
        /// </summary>
        private void BindGridVorlage(EvdaniaGrid grid, BindingList<ElementDO> bindinglist)
        {
            if (grid.DataSource != null)
            {
                BindingList<ElementDO> objektList = (grid.DataSource as BindingSource).DataSource as BindingList<ElementDO>;
                if (objektList == bindinglist)
                {
                    return;
                }
            }
            this.Cursor = Cursors.WaitCursor;
            BindingSource bs = new BindingSource(bindinglist, "");
            grid.DefaultEntity = BaseEntity.CreateEntity<ElementDO>();
            grid.SetDataBinding(bs, "");
            this.Cursor = Cursors.Default;
        }

        private void gridTeilnetzVorlage_Enter(object sender, EventArgs e)
        {
            BindGridVorlage(this.gridTeilnetzVorlage, transportelemente);
            // Rebinding rebuilds the columns, so the IstKnoten column has to be hidden again.
            this.gridTeilnetzVorlage.Splits[0].DisplayColumns[1].Visible = false; //IstKnoten
        }

        private void gridTeilnetzVorlage_Scroll(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
        {
            BindGridVorlage(sender as EvdaniaGrid, transportelemente);
            this.gridTeilnetzVorlage.Splits[0].DisplayColumns[1].Visible = false; //IstKnoten
        }

        private void gridLaufendeAusgabeVorlage_Enter(object sender, EventArgs e)
        {
            BindGridVorlage(sender as EvdaniaGrid, elementliste);
        }

        private void gridLaufendeAusgabeVorlage_Scroll(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
        {
            BindGridVorlage(sender as EvdaniaGrid, elementliste);
        }

        private void gridDiagrammAusgabeVorlage_Enter(object sender, EventArgs e)
        {
            BindGridVorlage(sender as EvdaniaGrid, elementliste);
        }

        private void gridDiagrammAusgabeVorlage_Scroll(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
        {
            BindGridVorlage(sender as EvdaniaGrid, elementliste);
        }
        #endregion

        /// <summary>
        /// Acts only on rows that hold a stored file name, not on the new-row line. Deleting the
        /// row view raises tabelleWellen_RowDeleting, which updates the entity.
        /// </summary>
        private void cmnuWellendateiEntfernen_Click(object sender, EventArgs e)
        {
            if (gridWellendatei.Row > -1 && gridWellendatei.Row < (currentEntity as ExtranParametersatzDO).Wellendatei.Count)
            {
                (((DataRowView)gridWellendatei[gridWellendatei.Row])).Delete();
            }
        }

        /// <summary>
        /// Cancels the menu off a stored row. Otherwise it puts the row's file name into the menu
        /// caption through the format resource.
        /// </summary>
        private void cmnuWellendatei_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (gridWellendatei.Row > -1 && gridWellendatei.Row < (currentEntity as ExtranParametersatzDO).Wellendatei.Count)
            {
                String text = ((DataRowView)gridWellendatei[gridWellendatei.Row]).Row.ItemArray[0].ToString();
                cmnuWellendateiEntfernen.Text = String.Format(Properties.Resources.ExtranParam_WellendateiEntf, text);
                cmnuWellendatei.Show();
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Set while AfterColEdit deletes a row, so if Delete raises AfterColEdit again, that
        /// nested call returns at once.
        /// </summary>
        private bool isColEditingWorking = false;
        private void gridWellendatei_AfterColEdit(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
        {
            if (isColEditingWorking)
            {
                return;
            }
            // An emptied cell removes the row. A name without an extension gets ".idbf" appended,
            // so "welle1" becomes "welle1.idbf" while "welle1.csv" is kept. The cell write then
            // reaches the entity through ColumnChanging.
            String filename = ((DataRowView)gridWellendatei[gridWellendatei.Row]).Row.ItemArray[0].ToString();
            if (filename.Equals(String.Empty))
            {
                isColEditingWorking = true;
                (((DataRowView)gridWellendatei[gridWellendatei.Row])).Delete();
            }
            else
            {
                String extension = Path.GetExtension(filename).ToLower();
                if (String.IsNullOrEmpty(extension))
                {
                    this.gridWellendatei[gridWellendatei.Row, 0] = filename + ".idbf";
                }
            }
            isColEditingWorking = false;
        }

        /// <summary>
        /// Entering the result tab fills in a default result file name when none is set.
        /// </summary>
        private void tabErgebnisausgabe_Enter(object sender, EventArgs e)
        {
            if (currentEntity == null)
            {
                return;
            }
            var extpar = currentEntity as ExtranParametersatzDO;
            if (String.IsNullOrEmpty(extpar.ErgebnisAusgabedatei))
            {
                extpar.SetDefaultNameErgebnisAusgabedatei();
            }
        }

        #endregion
    }
}
