/*
 * Edits an Extran parameter set, held in currentEntity as an ExtranParametersatzDO, in a tabbed
 * Windows Forms dialog. Init builds the element and group lists, fills the two group combos and
 * binds the template grids. EnableUserControls re-runs the entity-dependent Init helpers each time
 * the controls are enabled, so enabled, checked and visible states follow the entity's current
 * values. Some helpers also write back to the entity: InitTrockenwetter can clear
 * NurTrockenwetterInit, and InitEinstau can reset Schachtueberstauflaeche. The entity-dependent
 * helpers do nothing when currentEntity is null, except InitSimulationTab, which falls back to a
 * default slider position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Forms;
using C1.Win.TrueDBGrid;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core
{
   public partial class FrmExtranParametersatz : ObjectExtranParameter
   {
      /// <summary>
      /// Holds every Extran element. When it has more than 500 entries, its first 50 entries are
      /// copied into teilElementliste.
      /// </summary>
      private BindingList<ElementDO> elementliste;
      private BindingList<ElementDO> elementlisteGanglinie;
      private BindingList<ElementDO> elementlisteBericht;
      /// <summary>
      /// Holds the elements that are neither nodes nor EinzeleinleiterDO instances, filtered in
      /// Init. These feed the partial-network template grid.
      /// </summary>
      private BindingList<ElementDO> transportelemente;
      /// <summary>
      /// Created in Init only when elementliste has more than 500 entries, and it then holds that
      /// list's first 50 elements. Otherwise it stays null.
      /// </summary>
      private BindingList<ElementDO> teilElementliste;
      private BindingList<ElementDO> teilTransportelemente;
      /// <summary>
      /// Combo entries are added in this list's order after the "(Alle)" entry. Combo index i
      /// therefore corresponds to listGruppen[i - 1].
      /// </summary>
      private List<GruppeDO> listGruppen;
      private DataTable tabelleWellen;
      private bool isColEditingWorking;
      private IContainer components;
      private UcRechenlaufKopf ucRechenlaufKopf1;
      private TabControl tabControl1;
      private TabPage tabSimulation;
      private TabPage tabTrockenwetter;
      private TabPage tabErgebnisausgabe;
      private EvdaniaUserControl ucSimulationEnde;
      private EvdaniaUserControl ucSimulationAnfang;
      private EvdaniaUserControl ucGeuteSimulation;
      private TabPage tabEinstau;
      private EvdaniaUserControl ucWasserrueckfuehrung;
      private EvdaniaUserControl ucSchachtoberflaechenberechnung;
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
      private TabPage tabBelastung;
      private C1TrueDBGrid gridWellendatei;
      private TabPage tabAusgabeDiagramme;
      private TabPage tabLaufendeAusgabe;
      private EvdaniaUserControl ucKompletteAusgabe;
      private EvdaniaGrid gridLaufendeAusgabe;
      private EvdaniaGrid gridDiagrammAusgabe;
      private Button btnResult;
      private Button btnSimulation;
      private EvdaniaUserControl ucHystemParametersatz;
      private Button btnKombSimulation;
      private Label label1;
      private EvdaniaGrid gridLaufendeAusgabeVorlage;
      private Button btnRemoveLaufend;
      private Button btnAddLaufend;
      private Button btnRemoveDiagramm;
      private Button btnAddDiagramm;
      private Label lblDiagramme;
      private EvdaniaGrid gridDiagrammAusgabeVorlage;
      private Button btnSimZeitraum;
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
      private GroupBox gbTrockenwetterzeitschritt;
      private GroupBox gbAbbruchkriterienVorlauf;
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
      private Button btnVerteiltesRechnen;
      private ComboBox cbGruppeGanglinie;
      private Label lblGruppeGanglinie;
      private ComboBox cbGruppeBericht;
      private Label lblGruppeBericht;
      private EvdaniaUserControl ucWandschubspannung;
      private EvdaniaUserControl ucBildschirmausgabe;
      private EvdaniaUserControl ucTWMitAbbruch;
      private EvdaniaUserControl ucOhneZeitmuster;
      private EvdaniaUserControl ucVerdunstung;
      private TabPage tabAlgorithmus;
      private GroupBox grpTrockenwetterzufluss;
      private CheckBox chkTrockenwetterzufluss;
      private GroupBox gbSchmutzwasserabfluss;
      private TrackBar trackBar1;
      private Label label3;
      private EvdaniaUserControl ucObererSchacht;
      private Label lblUntererSchacht;
      private EvdaniaUserControl ucAnteilUntererSchacht;
      private GroupBox grpOberflaechenzufluss;
      private EvdaniaUserControl ucOnlineAnpassungDauer;
      private EvdaniaUserControl ucAnpassungOnline;
      private EvdaniaUserControl ucDaempfung;
      private EvdaniaUserControl ucGrenzabflussKriterium;
      private EvdaniaUserControl ucHoehendifferenzEinstauiteration;
      private EvdaniaUserControl ucMaxEinstauiterationen;
      private EvdaniaUserControl ucKeineWellenausgabe;
      private EvdaniaUserControl ucParallelerRechenlauf;
      private CheckBox chkRohrverlängerung;
      private CheckBox chkMindesthaltungslänge;
      private EvdaniaUserControl ucUeberspringeStabilenZustand;
      private EvdaniaUserControl ucCourantFaktor;
      private EvdaniaUserControl ucMinimalerZeitschritt;
      private EvdaniaUserControl ucSimulationZeitschritt;
      private EvdaniaUserControl ucVariablerZeitschritt;
      private CheckBox chkOberflaechenzufluss;
      private Label lblParameterVerdunstung;
      private Label lblGruppe;
      private Label label2;
      private Button btnSimEndePlus1h;
      private Button btnTransferComments;
      private Button btnAssistentStarten;
      private EvdaniaUserControl ucIntervallSystemzustand;
      private ImageList imageFileButton;
      private EvdaniaUserControl ucPrognoseDauer;
      private EvdaniaPropertyPanel ucZeitschrittRohrverlaengerung;
      private EvdaniaLabel_Unit lblUnitZeitschrittRohrVerlaengerung;
      private EvdaniaTextBox tbZeitschrittRohrverlaengerung;
      private EvdaniaLabel_Name lblNameZeitschrittRohrverlaengerung;
      private EvdaniaPropertyPanel ucMindesthaltungslaenge;
      private EvdaniaLabel_Unit lblUnitMindesthaltungslaenge;
      private EvdaniaTextBox tbMindesthaltungslaenge;
      private EvdaniaLabel_Name lblNameMindesthaltungslaenge;
      private EvdaniaUserControl ucOnlineAnpassungAbsenkungZiel;
      private EvdaniaUserControl ucOnlineAnpassungMaxMessdatenAlter;
      private EvdaniaPropertyPanel evdaniaPropertyPanel1;
      private EvdaniaCheckBox evdaniaCheckBox1;
      private EvdaniaLabel_Name evdaniaLabel_MessDatenSteuernElem;

      public FrmExtranParametersatz ()
      {
         InitializeComponent();

         // The distributed-calculation button is hidden when the editor runs as FogPro. The
         // combined-simulation button is always hidden.
         btnVerteiltesRechnen.Visible = !EditorManager.Manager.IsFogPro;
         btnKombSimulation.Visible = false;

         ucErgebnisAusgabedatei.DefaultExt = ".idbr";
         ucErgebnisAusgabedatei.Dateifilter = EvdaniaInfo.ResultDatabaseFilter;

         // The filter alternates description and pattern pairs, giving three choices: result
         // database, wave file and all files.
         ucTeilnetzAusgabedatei.Dateifilter = "*.idbr|*.idbr|*.wel|*.wel|*.*|*.*" ;

         // Builds a three-entry filter from resource labels. With extension "idbr", the first
         // entry becomes "<label>(*.idbr)|*.idbr".
         string extension = "idbr";
         openWellendatei.Filter = $"{Resources.ErgebnidatenbankMitWelle}(*.{extension})|*.{extension}|" +
                                  $"{Resources.Wellendatei}(*.wel)|*.wel|" +
                                  $"{Resources.AlleDateien}(*.*)|*.*";
      }

      #region Init and Validate!
      
      /// <summary>
      /// Führt die Initialisierung der UserControls durch. Wird vom base.Init aufgerufen.
      /// </summary>
      protected override void Init()
      {
         base.Init();
         
         // Sets the caption and file-button picture of the wave grid's first column. Any exception
         // here, such as an empty image list, is swallowed so that the rest of Init still runs.
         try
         {
            gridWellendatei.Splits[0].DisplayColumns[0].DataColumn.Caption = Resources.ExtParWellendatei;
            gridWellendatei.Splits[0].DisplayColumns[0].DataColumn.ButtonPicture = imageFileButton.Images[0];
         }
         catch
         {}

         // Fetches three element lists by separate calls and stores them in separate fields. One
         // field serves the report grid, one the hydrograph grid, and one is the reference list
         // for the partial copy.
         elementliste = ExtranSystem.GetBindingList< ElementDO >();
         elementlisteBericht = ExtranSystem.GetBindingList<ElementDO>();
         elementlisteGanglinie = ExtranSystem.GetBindingList<ElementDO>();
         int maxLen = 500;//length, that the automatic merging algorithm can easily handle
         // The loop reads indexes 0 to 49, which exist because this branch requires more than 500
         // entries. For example, 1200 elements give a 50-element teilElementliste.
         if (elementliste.Count > maxLen)
         {
            this.teilElementliste = new BindingList<ElementDO>();
            for (int i = 0; i < 50; i++)
            {
               this.teilElementliste.Add(this.elementliste[i]);
            }
         }
        
         transportelemente = ExtranSystem.GetBindingList<ElementDO>(l => !l.IstKnoten && !(l is EinzeleinleiterDO));
         // Applies the same 500-entry threshold and 50-element copy as for elementliste, this time
         // to the filtered transport elements.
         if (transportelemente.Count > maxLen)
         {
            this.teilTransportelemente = new BindingList<ElementDO>();
            for (int i = 0; i < 50; i++)
            {
               this.teilTransportelemente.Add(this.transportelemente[i]);
            }
         }

         // InitGruppen must run before InitDiagrammAusgabe. InitDiagrammAusgabe reads
         // cbGruppeBericht.Items.Count to decide whether the group combo is enabled, so reversing
         // the order would test a stale item count.
         InitGruppen();

         InitDiagrammAusgabe();

         InitEinstau();

         InitTrockenwetter();

         InitWelle();

         InitOnlineAnpassung();

         // The value of the "ExtranExperte" setting decides the visibility of every expert-only
         // control below. The online-adjustment, system-state interval and forecast-duration
         // controls also require He8Warschau() to return true.
         var editMode = GetSetting("ExtranExperte");

         ucSchachtoberflaechenberechnung.Visible = editMode;
         ucGlobaleSchachtoberflaeche.Visible = editMode;
         ucMaxEinstauiterationen.Visible = editMode;
         ucHoehendifferenzEinstauiteration.Visible = editMode;
         ucGrenzabflussKriterium.Visible = editMode;
         ucDaempfung.Visible = editMode;
         ucTWMitAbbruch.Visible = editMode;
         gbAbbruchkriterienVorlauf.Visible = editMode;
         gbTrockenwetterzeitschritt.Visible = editMode;
         ucParallelerRechenlauf.Visible = editMode;
         ucKeineWellenausgabe.Visible = editMode;
         ucUeberspringeStabilenZustand.Visible = editMode;
         ucAnpassungOnline.Visible = editMode && HelperClassBase.He8Warschau();
         ucOnlineAnpassungDauer.Visible = editMode && HelperClassBase.He8Warschau();
         ucOnlineAnpassungMaxMessdatenAlter.Visible = editMode && HelperClassBase.He8Warschau();
         ucOnlineAnpassungAbsenkungZiel.Visible = editMode && HelperClassBase.He8Warschau();
         ucIntervallSystemzustand.Visible = editMode && HelperClassBase.He8Warschau();//NGK8-7215: Nur in der Experte einsehbar
         ucPrognoseDauer.Visible = editMode && HelperClassBase.He8Warschau();//NGK8-7291 nur im experte Mode

         // A template grid gets the 50-element partial list only when its own list exceeds 500
         // entries. For the hydrograph grid, KompletteAusgabe must also be set; a null entity
         // counts as false through the ?? false fallback.
         BindGridVorlage(gridDiagrammAusgabeVorlage, elementlisteBericht.Count > maxLen ? teilElementliste : elementlisteBericht);
         BindGridVorlage(gridLaufendeAusgabeVorlage,
            elementlisteGanglinie.Count > maxLen && (((ExtranParametersatzDO)currentEntity)?.KompletteAusgabe ?? false) ?
               teilElementliste : elementlisteGanglinie);
         BindGridVorlage(gridTeilnetzVorlage, transportelemente.Count > maxLen ? this.teilTransportelemente : transportelemente);

         gridTeilnetzVorlage.Splits[0].DisplayColumns[1].Visible = false; //Die Spalte mit der Haltung soll nicht angezeigt werden!
      }

      /// <summary>
      /// Syncs the simulation tab with the entity. Each checkbox is set first, and then
      /// EnableDisableGroupboxContents enables or disables its group box to match.
      /// </summary>
      private void InitSimulationTab()
      {
         ExtranParametersatzDO ext = currentEntity as ExtranParametersatzDO;

         if (ext is not null)
         {
            trackBar1.Value = Convert.ToInt32(ext.ZuflussanteilSchachtUntenProzent);

            chkTrockenwetterzufluss.Checked = ext.TrockenwetterzuflussJa;
            EnableDisableGroupboxContents(chkTrockenwetterzufluss, grpTrockenwetterzufluss);
            // The checkbox uses inverted logic. It is checked when the entity is not restricted to
            // dry-weather inflow, so surface inflow is included.
            chkOberflaechenzufluss.Checked = !ext.NurTrockenwetterzufluss;
            EnableDisableGroupboxContents(chkOberflaechenzufluss, grpOberflaechenzufluss);
         }
         else
            trackBar1.Value = 50;
      }
      
      /// <summary>
      /// Re-syncs the tabs only when the controls are being enabled. InitGruppen and
      /// InitDiagrammAusgabe run in Init only, so the group combo items and the diagram binding are
      /// not rebuilt here.
      /// </summary>
      protected override void EnableUserControls( bool bEnable )
      {
         base.EnableUserControls( bEnable );
         if ( bEnable )
         {
            Checkboxen();
            Zeitschritte();
            InitLaufendeAusgabe();
            InitButtons();
            InitEinstau();
            InitTrockenwetter();
            InitWelle();
            InitKombiRechenlauf();
            InitSimulationTab();
            InitOnlineAnpassung();
         }
      }

      /// <summary>
      /// Runs InitButtons after base validation, so button states reflect the entity's state after
      /// validation.
      /// </summary>
      public override void ValidateCurrentEntity()
      {
         base.ValidateCurrentEntity();
         InitButtons();
      }

      /// <summary>
      /// A null optional value means "off". Both the checkbox and its input panel follow whether
      /// ZeitschrittRohrverlaengerung and Mindesthaltungslaenge are null.
      /// </summary>
      private void Checkboxen()
      {
         if (currentEntity == null)
            return;

         ExtranParametersatzDO extpar = (ExtranParametersatzDO) currentEntity;

         ucZeitschrittRohrverlaengerung.Enabled = extpar.ZeitschrittRohrverlaengerung != null;
         ucMindesthaltungslaenge.Enabled = extpar.Mindesthaltungslaenge != null;

         chkMindesthaltungslänge.Checked = extpar.Mindesthaltungslaenge != null;
         chkRohrverlängerung.Checked = extpar.ZeitschrittRohrverlaengerung != null;
      }

      /// <summary>
      /// With a variable timestep, the main timestep field is relabelled as the maximum timestep.
      /// The minimum timestep and Courant factor are then enabled and coloured as required. With a
      /// fixed timestep, both are disabled and use the plain window background.
      /// </summary>
      private void Zeitschritte()
      {
         if (currentEntity == null)
            return;

         if (((ExtranParametersatzDO)currentEntity).VariablerZeitschritt)
         {
            ucSimulationZeitschritt.DisplayName = Resources.ExtparMaxZeitschritt;
            ucMinimalerZeitschritt.Enabled = true;
            ucCourantFaktor.Enabled = true;
            ucMinimalerZeitschritt.BackColor = EvdaniaUserControl.NotOptionalColor;
            ucCourantFaktor.BackColor = EvdaniaUserControl.NotOptionalColor;
         }
         else
         {
            ucSimulationZeitschritt.DisplayName = Resources.ExtparSimulationszeitschritt;
            ucMinimalerZeitschritt.Enabled = false;
            ucCourantFaktor.Enabled = false;
            ucMinimalerZeitschritt.BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Window);
            ucCourantFaktor.BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Window);
         }
      }

      /// <summary>
      /// Index 0 of both combos is always the "(Alle)" entry, followed by one entry per group. An
      /// item count of 1 therefore means there are no groups to choose from.
      /// </summary>
      private void InitGruppen()
      {
         this.cbGruppeGanglinie.Items.Clear();
         this.cbGruppeGanglinie.Items.Add(String.Format("({0})", Resources.Alle));
         this.cbGruppeGanglinie.SelectedIndex = 0;
         this.cbGruppeBericht.Items.Clear();
         this.cbGruppeBericht.Items.Add(String.Format("({0})", Resources.Alle));
         this.cbGruppeBericht.SelectedIndex = 0;

         this.listGruppen = ExtranSystem.GetList< GruppeDO >();

         foreach (GruppeDO o in this.listGruppen)
         {
            this.cbGruppeGanglinie.Items.Add(o.Name);
            this.cbGruppeBericht.Items.Add(o.Name);
         }
      }

      /// <summary>
      /// The pre-run abort-criteria group box is usable only while the entity's
      /// TWMitAbbruchkriterien flag is set.
      /// </summary>
      private void TWMitAbbruch()
      {
         if (currentEntity != null)
         {
            ExtranParametersatzDO parsatz = (ExtranParametersatzDO)currentEntity;
            gbAbbruchkriterienVorlauf.Enabled = parsatz.TWMitAbbruchkriterien;
         }
      }

      /// <summary>
      /// The duration, lowering-target and maximum measurement-age controls are enabled only while
      /// OnlineAnpassung is on.
      /// </summary>
      private void InitOnlineAnpassung()
      {
         if (currentEntity != null)
         {
            ExtranParametersatzDO parsatz = (ExtranParametersatzDO)currentEntity;
            ucOnlineAnpassungDauer.Enabled = parsatz.OnlineAnpassung;
            ucOnlineAnpassungAbsenkungZiel.Enabled = parsatz.OnlineAnpassung;
            ucOnlineAnpassungMaxMessdatenAlter.Enabled = parsatz.OnlineAnpassung;
         }
      }

      private void InitTrockenwetter()
      {
         if( currentEntity != null )
         {
            ExtranParametersatzDO parsatz = ( ExtranParametersatzDO ) currentEntity;

            bool ewkt = false;

            // With no dry-weather input file, the pre-run settings are editable. When a file is
            // given, those controls are disabled and a set NurTrockenwetterInit is cleared on the
            // entity itself.
            if( string.IsNullOrEmpty( parsatz.TrockenwetterEingabedatei ) )
               ewkt = true;
            else
            {
               ewkt = false;
               if( parsatz.NurTrockenwetterInit )
                  parsatz.NurTrockenwetterInit = false;
            }

            ucNurTrockenwetterInit.Enabled = ewkt;
            chkIdentisch.Enabled = ewkt;
            ucTWZeitschritt.Enabled = ewkt;
            ucTWMinDurchflussaenderung.Enabled = ewkt;
            ucTWKonstanteZeitschritt.Enabled = ewkt;
            ucTrockenwetterAusgabedatei.Enabled = ewkt;
            ucTWMitAbbruch.Enabled = ewkt;

            // A TWZeitschritt of zero ticks means the dry-weather timestep is identical to the
            // simulation timestep. The "identical" checkbox is then checked and the timestep field
            // disabled. This decision is based on the tick count alone and replaces the enabled
            // state of ucTWZeitschritt set from the input-file check above.
            if (parsatz.TWZeitschritt.Ticks == 0)
            {
               ucTWZeitschritt.Enabled = false;
               chkIdentisch.Checked = true;
            }
            else
            {
               ucTWZeitschritt.Enabled = true;
               chkIdentisch.Checked = false;
            }
            
            TWMitAbbruch();
            
         }
      }

      /// <summary>
      /// Removes duplicate running-output entries from the system before binding, so the grid does
      /// not list the same element twice. KompletteAusgabe disables the whole per-element
      /// selection, because every element is then written anyway.
      /// </summary>
      private void InitLaufendeAusgabe()
      {
         if (currentEntity != null)
         {
            currentEntity.EvdaniaSystem.DeleteDuplicates(new EqualityComparerLaufendendeAusgabe());

            var extpar = (ExtranParametersatzDO)currentEntity;

            gridLaufendeAusgabe.Enabled = !extpar.KompletteAusgabe;
            btnAddLaufend.Enabled = !extpar.KompletteAusgabe;
            btnRemoveLaufend.Enabled = !extpar.KompletteAusgabe;
            gridLaufendeAusgabeVorlage.Enabled = !extpar.KompletteAusgabe;
            this.lblGruppeGanglinie.Enabled = gridLaufendeAusgabeVorlage.Enabled;
            this.cbGruppeGanglinie.Enabled = gridLaufendeAusgabeVorlage.Enabled;

            // With only the "(Alle)" entry, there are no groups, so the group filter stays
            // disabled even when the template grid is enabled.
            if (cbGruppeGanglinie.Items.Count <= 1)
            {
               this.lblGruppeGanglinie.Enabled = false;
               this.cbGruppeGanglinie.Enabled = false;
            }

            cbGruppeGanglinie.SelectedIndex = 0;

            // Binds only the running-output entries whose ParametersatzRef is this entity. An
            // entity without a system gets an empty list.
            BindingList<LaufendeAusgabe> bindingAusgabe = extpar.EvdaniaSystem != null
               ? extpar.EvdaniaSystem.GetBindingList<LaufendeAusgabe>(l => l.ParametersatzRef == extpar)
               : new BindingList<LaufendeAusgabe>();

            this.gridLaufendeAusgabe.DefaultEntity = BaseEntity.CreateEntity<LaufendeAusgabe>();
            BindingSource lBindingSource = new BindingSource(bindingAusgabe, "");
            gridLaufendeAusgabe.SetDataBinding(lBindingSource, "", false);

            // Cells cannot be edited in place; the grid shows the bound entries read-only.
            this.gridLaufendeAusgabe.AllowUpdate = false;
         }
      }

      private void InitEinstau()
      {
         if (currentEntity != null)
         {
            ExtranParametersatzDO parsatz = (ExtranParametersatzDO)currentEntity;

            // The shaft-surface calculation controls apply only when the Preissmann slot is
            // active.
            ucSchachtoberflaechenberechnung.Enabled = parsatz.PreissmannSlot;

            ucGlobaleSchachtoberflaeche.Enabled = parsatz.PreissmannSlot;

            ucSchachtueberstauflaeche.Enabled = true;
            // Without water return, the overflow area is forced to OhneUeberstauflaeche on the
            // entity before the global-area check below. For example, a set previously on
            // GlobaleVorgabe is reset, which then also disables the global-area control.
            if (!parsatz.Wasserrueckfuehrung)
            {
               parsatz.Schachtueberstauflaeche = ESchachtueberstauflaeche.OhneUeberstauflaeche;
               ucSchachtueberstauflaeche.Enabled = false;
            }

            ucGlobaleSchachtueberstauflaeche.Enabled = parsatz.Schachtueberstauflaeche ==
                                                        ESchachtueberstauflaeche.GlobaleVorgabe;
         }
      }

      private void InitDiagrammAusgabe()
      {
         if (currentEntity != null)
         {
            // Removes duplicate diagram-output entries, then binds only this entity's entries to a
            // read-only grid. An entity without a system gets an empty list.
            currentEntity.EvdaniaSystem.DeleteDuplicates(new EqualityComparerDiagrammausgabe());

            var extpar = (ExtranParametersatzDO)currentEntity;

            BindingList<Diagrammausgabe> bindingAusgabe = extpar.EvdaniaSystem != null
               ? extpar.EvdaniaSystem.GetBindingList<Diagrammausgabe>(l => l.ParametersatzRef == extpar)
               : new BindingList<Diagrammausgabe>();
               
            this.gridDiagrammAusgabe.DefaultEntity = BaseEntity.CreateEntity<Diagrammausgabe>();
            BindingSource lBindingSource = new BindingSource(bindingAusgabe, "");
            gridDiagrammAusgabe.SetDataBinding(lBindingSource, "", false);
            this.gridDiagrammAusgabe.AllowUpdate = false;

            // The report group combo is enabled only when at least one group exists beyond
            // "(Alle)". Its selection is then reset to "(Alle)".
            if (this.cbGruppeBericht.Items.Count <= 1)
            {
               this.lblGruppeBericht.Enabled = false;
               this.cbGruppeBericht.Enabled = false;
            }
            else
            {
               this.lblGruppeBericht.Enabled = true;
               this.cbGruppeBericht.Enabled = true;
            }
            this.cbGruppeBericht.SelectedIndex = 0;
         }
      }

      #endregion Init and Validate!
   }
}
