/*
 * A WinForms user control that edits the long-term simulation parameters of the current entity, a
 * LangzeitParametersatzDO held in the base CurrentEntity. Three radio groups (type of rainfall
 * coverage, gross or effective rain, and event selection method) each write their choice into the
 * entity from a CheckedChanged handler. The internal Init methods do the reverse: they load the
 * entity's values into the radios, the nested series control and the nested Hystem control, and
 * set which inputs are visible. InitButtonErzeugen counts the Hystem rain recorders and series,
 * writes the info texts, and enables the generate button only when the rain data is complete and,
 * for KOSTRA, a dataset and a valid minimum return period are set.
 */
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core.LangzeitControls
{
    /// <summary>
    /// UserControl für die Anzeige der Parameter der langzeitsimulation
    /// </summary>
    public class UCLzParamEAuswahlSerie2 : EvdaniaControlContainer
    {
        #region Felder

        /// <summary>
        ///  Anzahl der Hystem-Regenschreiber für das Anzeigeelement "Anzahl Regenschreiber" 
        /// </summary>
        private int anzahlHystemRegenschreiber;

        /// <summary>
        /// Anzahl der Hystem-Regenreihen für das Anzeigeelement "Anzahl Regenschreiber"
        /// </summary>
        private int anzahlHystemRegenreihen;

        /// <summary>
        /// Hystem-Datensatz mit Regenreihenzuordnung nach Regenraster
        /// </summary>
        private bool hystemRegenraster;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="UCLzParamEAuswahlSerie2"/> - Klasse.
        /// </summary>
        public UCLzParamEAuswahlSerie2()
        {
            // Creates the child controls and attaches every CheckedChanged and Click handler, so
            // it must run before anything else touches a control.
            InitializeComponent();
            // The additional discharge load button is visible only when
            // HelperClassBase.HE7intern() returns true, so its dialog can only be opened in that
            // case.
            btnZusEntlastungsfracht.Visible = HelperClassBase.HE7intern();
        }

        #endregion Konstruktoren  

        /// <summary>
        ///  Befüllung der Regenreihencombobox
        /// </summary>
        internal void InitRegenreihe()
        {
            // Clears the series first so that an entity without RegenreiheRef, or one that is not
            // a parameter set, does not keep the series of the previously shown entity.
            ucLzRegenreihe1.Regenreihe = null;
            if (CurrentEntity is LangzeitParametersatzDO Parametersatz)
            {
                if (Parametersatz.RegenreiheRef != null)
                {
                    ucLzRegenreihe1.Regenreihe = Parametersatz.RegenreiheRef;
                }
                // The parameter set is passed on whether or not it has a series.
                ucLzRegenreihe1.LangzeitParametersatz = Parametersatz;
            }
            // Runs in every case, so the child refreshes from whatever was assigned above, even
            // when CurrentEntity is not a parameter set.
            this.ucLzRegenreihe1.InitRegenreihe();
        }

        /// <summary>
        /// Initialisation ucUngleichmUeberregnungHystemVorlauf control
        /// </summary>
        internal void InitUcUngleichmUeberregnungHystemVorlauf()
        {
            // When CurrentEntity is not a parameter set, the nested control keeps the parameter
            // set it was given earlier and InitControls still runs.
            if (CurrentEntity is LangzeitParametersatzDO Parametersatz)
            {
                ucUngleichmUeberregnungHystemVorlauf.LangzeitParametersatz = Parametersatz;
            }
            ucUngleichmUeberregnungHystemVorlauf.InitControls();
        }

        /// <summary>
        /// Initialisierung der UserControls für die Art der Überregnung
        /// </summary>
        internal void InitArtUeberregnung()
        {
            // The local name hides the base property; the pattern match gives the typed parameter
            // set, or skips radio and visibility setup entirely.
            if (base.CurrentEntity is LangzeitParametersatzDO CurrentEntity)
            {
                switch (CurrentEntity.ArtUeberregnung)
                {
                    // Setting Checked raises ArtUeberregnung_CheckedChanged when the state
                    // actually changes, which writes the same enum back and calls InitArtWert. An
                    // enum value outside these cases leaves the radios unchanged.
                    case ELangzeitArtUeberregung.Gleichmaessig:
                        rbGleichmaessigeUeberR.Checked = true;
                        break;
                    case ELangzeitArtUeberregung.Ungleichmaessig:
                        rbUngleichmUeberR.Checked = true;
                        ucUngleichmUeberregnungHystemVorlauf.Modus = UcUngleichmUeberregnungHystemVorlauf.ArtUeberregnung.UngleichmaessigeUeberregnung;
                        break;
                    case ELangzeitArtUeberregung.Hystemvorlauf:
                        rbHystemVorlauf.Checked = true;
                        ucUngleichmUeberregnungHystemVorlauf.Modus = UcUngleichmUeberregnungHystemVorlauf.ArtUeberregnung.HystemVorlauf;
                        break;
                }
                // Only uniform coverage uses a single rain series, so the Ausfall button and the
                // series selector are shown and enabled just for it.
                bool gleichmaessigeUeberregnungChecked = CurrentEntity.ArtUeberregnung == ELangzeitArtUeberregung.Gleichmaessig;
                btnAusfall.Visible = gleichmaessigeUeberregnungChecked;

                ucLzRegenreihe1.Visible = gleichmaessigeUeberregnungChecked;
                ucLzRegenreihe1.Enabled = gleichmaessigeUeberregnungChecked;

                // This is a chained assignment: Visible and Enabled both get the inverse flag, so
                // the nested Hystem control serves the two non-uniform modes.
                ucUngleichmUeberregnungHystemVorlauf.Visible = ucUngleichmUeberregnungHystemVorlauf.Enabled = !gleichmaessigeUeberregnungChecked;

                // The gross/effective radios appear only for Hystemvorlauf. In the other modes the
                // entity's ArtRelevanterWert still decides which of the effective-rain and
                // dry-weather-equivalent inputs is shown.
                bool isHystemVorlauf = CurrentEntity.ArtUeberregnung == ELangzeitArtUeberregung.Hystemvorlauf;
                UpdateEffektivregenUndTrockenwetterAequivalentControls();
                rbWertEffektivRegen.Visible = isHystemVorlauf;
                rbWertRegen.Visible = isHystemVorlauf;
            }
            // This runs outside the type check, so the generate button is recalculated and turns
            // disabled when there is no parameter set.
            InitButtonErzeugen();
        }

        /// <summary>
        /// Gibt an, welche Art der Überregnung für die Erstellung der Langzeitserie verwendet wird.
        /// </summary>
        private void ArtUeberregnung_CheckedChanged(object? sender, EventArgs? e)
        {
            // Three radios share this handler. It reads their current Checked states rather than
            // sender, so it stores whichever radio is checked at that moment.
            if (base.CurrentEntity is not LangzeitParametersatzDO CurrentEntity)
            {
                return;
            }

            if (rbGleichmaessigeUeberR.Checked)
            {
                CurrentEntity.ArtUeberregnung = ELangzeitArtUeberregung.Gleichmaessig;
            }
            else if (rbUngleichmUeberR.Checked)
            {
                CurrentEntity.ArtUeberregnung = ELangzeitArtUeberregung.Ungleichmaessig;
            }
            else if (rbHystemVorlauf.Checked)
            {
                CurrentEntity.ArtUeberregnung = ELangzeitArtUeberregung.Hystemvorlauf;
            }
            // After the mode is stored, this re-syncs the gross/effective radios and the dependent
            // inputs from the entity.
            InitArtWert();
        }

        /// <summary>
        /// Initialisierung der Auswahl Niederschlagshöhe/Effektivregen
        /// </summary>
        internal void InitArtWert()
        {
            if (base.CurrentEntity is LangzeitParametersatzDO CurrentEntity)
            {
                // Checking a radio here raises ArtWert_CheckedChanged, which stores the same value
                // back; other enum values leave the radios as they are.
                switch (CurrentEntity.ArtRelevanterWert)
                {
                    case ELangzeitRelevanterWert.BruttoRegen:
                        rbWertRegen.Checked = true;
                        break;
                    case ELangzeitRelevanterWert.EffektivRegen:
                        rbWertEffektivRegen.Checked = true;
                        break;
                }
                // Runs for any ArtRelevanterWert, so visibility follows the entity even when no
                // radio was set.
                UpdateEffektivregenUndTrockenwetterAequivalentControls();
            }
        }

        /// <summary>
        /// Gibt an, ob Trockenwetteräquivalent oder Effektivregen relevant sind
        /// </summary>
        private void ArtWert_CheckedChanged(object? sender, EventArgs? e)
        {
            if (base.CurrentEntity is not LangzeitParametersatzDO CurrentEntity)
            {
                return;
            }

            // If neither radio is checked at that moment, the entity keeps its value and only
            // visibility is refreshed.
            if (rbWertEffektivRegen.Checked)
            {
                CurrentEntity.ArtRelevanterWert = ELangzeitRelevanterWert.EffektivRegen;
            }
            else if (rbWertRegen.Checked)
            {
                CurrentEntity.ArtRelevanterWert = ELangzeitRelevanterWert.BruttoRegen;
            }

            UpdateEffektivregenUndTrockenwetterAequivalentControls();
        }

        /// <summary>
        /// Initialisierung der Controls gemäß der Auswahl nach der die Gesamtserie bestimmt wird
        /// </summary>
        internal void InitArtEreignisauswahl()
        {
            // All four method-specific inputs are hidden first, so that only those of the current
            // method become visible. An unknown method, or no parameter set, leaves all four
            // hidden.
            ucUeberstauhaeufigkeit.Visible = false;
            ucMindestregensumme.Visible = false;
            ucKostraDatensatz.Visible = false;
            ucMinWiederkehrzeit.Visible = false;

            if (base.CurrentEntity is LangzeitParametersatzDO CurrentEntity)
            {
                switch (CurrentEntity.ArtEreignisauswahl)
                {
                    case EArtEreignisauswahl.Ueberstauhaeufigkeit:
                        ucUeberstauhaeufigkeit.Visible = true;
                        rbUeberstauhaeufigkeit.Checked = true;
                        break;
                    case EArtEreignisauswahl.Grenzwertmethode:
                        ucMindestregensumme.Visible = true;
                        rbGrenzwertmethode.Checked = true;
                        break;
                    // KOSTRA shows two inputs, the dataset and the minimum return period, which
                    // are the two values InitButtonErzeugen requires for this method.
                    case EArtEreignisauswahl.KostraStatistik:
                        ucKostraDatensatz.Visible = true;
                        ucMinWiederkehrzeit.Visible = true;
                        rbKostraStatistik.Checked = true;
                        break;
                }
                // The button state depends on ArtEreignisauswahl, so it is recalculated after
                // loading the method.
                InitButtonErzeugen();
            }
        }

        /// <summary>
        /// Gibt an, welche Auswahlmethode (Überstauhäufigkeit, Grenzwertmethode oder KOSTRA) für die Erstellung der 
        /// Langzeitserie verwendet wird.
        /// </summary>
        private void ArtEreignisauswahl_CheckedChanged(object? sender, EventArgs? e)
        {
            // This only stores the chosen method in the entity; input visibility and the button
            // state are set by InitArtEreignisauswahl and InitButtonErzeugen.
            if (base.CurrentEntity != null)
            {
                LangzeitParametersatzDO CurrentEntity = base.CurrentEntity as LangzeitParametersatzDO;

                if (rbUeberstauhaeufigkeit.Checked)
                {
                    CurrentEntity.ArtEreignisauswahl = EArtEreignisauswahl.Ueberstauhaeufigkeit;
                }
                else if (rbGrenzwertmethode.Checked)
                {
                    CurrentEntity.ArtEreignisauswahl = EArtEreignisauswahl.Grenzwertmethode;
                }
                else if (rbKostraStatistik.Checked)
                {
                    CurrentEntity.ArtEreignisauswahl = EArtEreignisauswahl.KostraStatistik;
                }
            }
        }

        /// <summary>
        /// Befüllung der Anzeige von Simulationszeit, Anzahl der Regenschreiber und Anzahl der Regenreihen
        /// </summary>
        internal void InitButtonErzeugen()
        {
            // The button defaults to disabled, and the counts and the raster flag are reset on
            // every call, so no values from an earlier entity or mode remain.
            bool enableButton = false;
            LangzeitParametersatzDO CurrentEntity = base.CurrentEntity as LangzeitParametersatzDO;
            anzahlHystemRegenreihen = 0;
            anzahlHystemRegenschreiber = 0;
            hystemRegenraster = false;
            if (CurrentEntity is not null)
            {
                // there is an actual value in the field used to determine the serie, but not for KOSTRA value
                //  where a minimum return period must be given too

                bool regenreiheLangzeitSerieOK = false;
                // Uniform coverage needs nothing but a referenced rain series.
                if (CurrentEntity.ArtUeberregnung == ELangzeitArtUeberregung.Gleichmaessig)
                {
                    if (CurrentEntity.RegenreiheRef != null)
                    {
                        regenreiheLangzeitSerieOK = true;
                    }
                }
                else if (CurrentEntity.ArtUeberregnung == ELangzeitArtUeberregung.Ungleichmaessig ||
                            CurrentEntity.ArtUeberregnung == ELangzeitArtUeberregung.Hystemvorlauf)
                {
                    // The two Hystem-based modes need HystemRef. Without it both counts stay 0 and
                    // the button stays disabled.
                    if (CurrentEntity.HystemRef != null)
                    {
                        // For a raster source, an existing raster counts as one series and one
                        // recorder; a missing raster leaves the data incomplete.
                        if (CurrentEntity.HystemRef.HerkunftRegenreihe == HystemParametersatzDO.EHerkunftRegenreihe.Regenraster)
                        {
                            if (CurrentEntity.HystemRef.RegenrasterRef != null)
                            {
                                anzahlHystemRegenreihen = 1;
                                anzahlHystemRegenschreiber = 1;
                                regenreiheLangzeitSerieOK = true;
                            }
                            else
                            {
                                anzahlHystemRegenreihen = 0;
                                anzahlHystemRegenschreiber = 0;
                                regenreiheLangzeitSerieOK = false;
                            }

                            // The flag is set whether or not a raster is referenced, so the count
                            // texts are replaced by the fixed raster text in both cases.
                            hystemRegenraster = true;
                        }
                        else
                        {
                            // Otherwise the recorder-to-series assignments are read and the
                            // distinct recorders and series are counted.
                            IEnumerable<RegenschreiberZuordnungDO> zuRegenreihenzuordnungen = CurrentEntity.HystemRef.GetRegenschreiberZuordnung();

                            // HashSets collapse duplicates. For example, the assignments (S1,R1),
                            // (S1,R2) and (S2,R2) give 2 recorders and 2 series, not 3 and 3.
                            HashSet<RegenschreiberDO> regenschreiberHashSet = new HashSet<RegenschreiberDO>();
                            HashSet<RegenreiheDO> regenreihenHashSet = new HashSet<RegenreiheDO>();

                            foreach (RegenschreiberZuordnungDO regenschreiberzuordnung in zuRegenreihenzuordnungen)
                            {
                                regenschreiberHashSet.Add(regenschreiberzuordnung.RegenschreiberRef);
                                regenreihenHashSet.Add(regenschreiberzuordnung.RegenreiheRef);
                            }

                            // Both counts must be above zero for the data to count as complete; an
                            // empty assignment list gives 0 and 0.
                            anzahlHystemRegenreihen = regenreihenHashSet.Count;
                            anzahlHystemRegenschreiber = regenschreiberHashSet.Count;

                            //check for valid numbers of Hystem-Regenschreiber and Hystem-Regenreihen
                            regenreiheLangzeitSerieOK = anzahlHystemRegenschreiber > 0 && anzahlHystemRegenreihen > 0;
                        }

                        // set the info texts on the panel
                        ucUngleichmUeberregnungHystemVorlauf.TextSimulationszeit = string.Format(Properties.Resources.LangzeitSimulationszeit,
                            CurrentEntity.HystemRef.SimulationAnfang.ToShortDateString(), CurrentEntity.HystemRef.SimulationEnde.ToShortDateString());
                    }
                }
                // With complete rain data, every method except KOSTRA enables the button directly.
                if (regenreiheLangzeitSerieOK)
                {
                    if (CurrentEntity.ArtEreignisauswahl != EArtEreignisauswahl.KostraStatistik)
                    {
                        enableButton = true;
                    }
                    else
                    {
                        // The rule result is computed before the other checks and is combined with
                        // them using the non-short-circuiting &.
                        bool checkKostraMin = LangzeitParametersatzDO.ruleLangzeitParametersatzMindestWiederkehrzeit.IsValid(CurrentEntity);
                        // KOSTRA needs three things: a dataset reference, a MindestWiederkehrzeit
                        // with a value, and a passing rule. If any one is missing, the button
                        // stays disabled.
                        enableButton = (CurrentEntity.KostraDatensatzRef != null && CurrentEntity.MindestWiederkehrzeit.HasValue) & checkKostraMin;
                    }
                }

                // For a raster, the series text is emptied and the recorder text becomes a fixed
                // resource string instead of a number.
                if (hystemRegenraster)
                {
                    ucUngleichmUeberregnungHystemVorlauf.TextRegenreihen = String.Empty;
                    ucUngleichmUeberregnungHystemVorlauf.TextRegenschreiber = Properties.Resources.RegenrasterHystem;
                }
                else
                {
                    // In uniform mode the counts are still 0, so these texts show zero recorders
                    // and series.
                    ucUngleichmUeberregnungHystemVorlauf.TextRegenreihen = String.Format(Properties.Resources.AnzahlRegenreihen, anzahlHystemRegenreihen);
                    ucUngleichmUeberregnungHystemVorlauf.TextRegenschreiber = String.Format(Properties.Resources.AnzahlRegenschreiber, anzahlHystemRegenschreiber);
                }
                // The precipitation period text is set for every mode, using RegenBeginn and
                // RegenEnde.
                ucUngleichmUeberregnungHystemVorlauf.TextNiederschlagszeitraum = String.Format(Properties.Resources.Niederschlagszeitraum,
                    CurrentEntity.RegenBeginn, CurrentEntity.RegenEnde);
            }

            // This is the only place in this type that enables the generate button.
            btnErzeugenSerie.Enabled = enableButton;
        }

        /// <summary>
        /// Starten der Langzeitserienerzeugung
        /// </summary>
        private void btnErzeugenSerie_Click(object? sender, EventArgs? e)
        {
            LangzeitParametersatzDO CurrentEntity = base.CurrentEntity as LangzeitParametersatzDO;

            // With UseOwnTimePeriod, a start that is not strictly before the end (for example, an
            // equal start and end) is rejected with a message, and no series is generated.
            if (CurrentEntity.UseOwnTimePeriod && CurrentEntity.RegenBeginn >= CurrentEntity.RegenEnde)
            {
                MessageBox.Show(Properties.Resources.LangzeitParametersatzRegenbeginnCheck);
                // Generation itself is delegated to the parent form through
                // IFrmLangzeitParametersatz.DoSerieErzeugen.
                return;
            }

            (base.ParentForm as IFrmLangzeitParametersatz).DoSerieErzeugen();
        }

        /// <summary>
        /// setzen der jahre
        /// </summary>
        private void btnBrutto_Click(object? sender, EventArgs? e)
        {
            if (base.CurrentEntity is LangzeitParametersatzDO CurrentEntity)
            {
                // The three buttons pass the three states of the nullable flag: Brutto passes
                // true, Netto passes false and Ausfall passes null. The years themselves are
                // computed by the parameter set.
                CurrentEntity.SetzeJahreRegenreihe(true);
            }
        }

        private void btnNetto_Click(object? sender, EventArgs? e)
        {
            if (base.CurrentEntity is LangzeitParametersatzDO CurrentEntity)
            {
                CurrentEntity.SetzeJahreRegenreihe(false);
            }
        }

        private void btnAusfall_Click(object? sender, EventArgs? e)
        {
            if (base.CurrentEntity is LangzeitParametersatzDO CurrentEntity)
            {
                // The Ausfall button is visible only for uniform coverage, as set in
                // InitArtUeberregnung.
                CurrentEntity.SetzeJahreRegenreihe(null);
            }
        }

        /// <summary>
        /// Zusätzliche Entlastungsfracht
        /// </summary>
        private void btnZusEntlastungsfracht_Click(object sender, EventArgs e)
        {
            // The dialog receives the current entity as a parameter set; the as-cast yields null
            // for any other type.
            FrmLzZusEntlastungsfracht frmLzZusEntlastungsfracht = new FrmLzZusEntlastungsfracht(CurrentEntity as LangzeitParametersatzDO);
            // ShowDialog opens the form modally and blocks until it is closed.
            frmLzZusEntlastungsfracht.ShowDialog();
        }

        /// <summary>
        /// Updates the visibility using by <see cref="LangzeitParametersatzDO.ArtRelevanterWert"/>
        /// </summary>
        private void UpdateEffektivregenUndTrockenwetterAequivalentControls()
        {
            if (base.CurrentEntity is LangzeitParametersatzDO CurrentEntity)
            {
                // Exactly one of the two inputs is visible: effective rain shows ucEffektivRegen,
                // and every other value, including BruttoRegen, shows ucTrockenaequivalent.
                bool effektivregen = CurrentEntity.ArtRelevanterWert == ELangzeitRelevanterWert.EffektivRegen;
                this.ucEffektivRegen.Visible = effektivregen;
                this.ucTrockenaequivalent.Visible = !effektivregen;
            }
        }

        #region Component Designer generierter Code

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the unit and name labels that were created with this.components, so
            // disposing it releases them together with this control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call disposes the child controls and the control itself.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCLzParamEAuswahlSerie2));
            this.ucTrockenzeit = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.gbEreignistrennung = new System.Windows.Forms.GroupBox();
            this.ucEffektivRegen = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.rbWertEffektivRegen = new System.Windows.Forms.RadioButton();
            this.rbWertRegen = new System.Windows.Forms.RadioButton();
            this.ucTrockenzeit_Unit = new Evdania.Gui.Forms.EvdaniaRefLabel_Unit(this.components);
            this.ucTrockenaequivalent_Unit = new Evdania.Gui.Forms.EvdaniaRefLabel_Unit(this.components);
            this.ucTrockenaequivalent = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucMinWiederkehrzeit = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucMindestregensumme = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucUeberstauhaeufigkeit = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.btnErzeugenSerie = new System.Windows.Forms.Button();
            this.ucKostraDatensatz = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.rbGrenzwertmethode = new System.Windows.Forms.RadioButton();
            this.rbKostraStatistik = new System.Windows.Forms.RadioButton();
            this.rbUeberstauhaeufigkeit = new System.Windows.Forms.RadioButton();
            this.gbAuswahlRegenEreignis = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gbArtUeberregng = new System.Windows.Forms.GroupBox();
            this.ucUngleichmUeberregnungHystemVorlauf = new UcUngleichmUeberregnungHystemVorlauf();
            this.btnAusfall = new System.Windows.Forms.Button();
            this.btnNetto = new System.Windows.Forms.Button();
            this.btnBrutto = new System.Windows.Forms.Button();
            this.ucJahreName = new Evdania.Gui.Forms.EvdaniaRefLabel_Name(this.components);
            this.ucJahre = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbHystemVorlauf = new System.Windows.Forms.RadioButton();
            this.rbUngleichmUeberR = new System.Windows.Forms.RadioButton();
            this.rbGleichmaessigeUeberR = new System.Windows.Forms.RadioButton();
            this.ucLzRegenreihe1 = new UcLzRegenreihe();
            this.gbPrototypParametersaetze = new System.Windows.Forms.GroupBox();
            this.btnZusEntlastungsfracht = new System.Windows.Forms.Button();
            this.ucNachlaufzeitExtran = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucExtranParam = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucHystemParam = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.gbEreignistrennung.SuspendLayout();
            this.gbAuswahlRegenEreignis.SuspendLayout();
            this.gbArtUeberregng.SuspendLayout();
            this.gbPrototypParametersaetze.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucTrockenzeit
            // 
            this.ucTrockenzeit.DataClass = "LangzeitParametersatzDO";
            this.ucTrockenzeit.DataMember = "TrockenzeitHHMM";
            resources.ApplyResources(this.ucTrockenzeit, "ucTrockenzeit");
            this.ucTrockenzeit.DisplayNameLabel = "Trockenzeit";
            this.ucTrockenzeit.FillComboWithChild = false;
            this.ucTrockenzeit.GesamteBreite = false;
            this.ucTrockenzeit.IndexDataControl = 4;
            this.ucTrockenzeit.IstDateinameExport = false;
            this.ucTrockenzeit.IstDateinameImport = false;
            this.ucTrockenzeit.Isy_DisplayMember = "WertBedeutung";
            this.ucTrockenzeit.Isy_Nullable = true;
            this.ucTrockenzeit.Isy_TypeName = null;
            this.ucTrockenzeit.Isy_ValueMember = null;
            this.ucTrockenzeit.KeineEinheit = true;
            this.ucTrockenzeit.Multiline = false;
            this.ucTrockenzeit.Name = "ucTrockenzeit";
            this.ucTrockenzeit.RefCombo_EntityInListCondition = null;
            this.ucTrockenzeit.ReferenzAlsCombobox = false;
            this.ucTrockenzeit.ReferenzAlsComboboxNullable = false;
            this.ucTrockenzeit.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucTrockenzeit.StringAlsCombobox = false;
            this.ucTrockenzeit.UseCompatibleTextRendering = false;
            // 
            // gbEreignistrennung
            // 
            resources.ApplyResources(this.gbEreignistrennung, "gbEreignistrennung");
            this.gbEreignistrennung.Controls.Add(this.ucEffektivRegen);
            this.gbEreignistrennung.Controls.Add(this.rbWertEffektivRegen);
            this.gbEreignistrennung.Controls.Add(this.rbWertRegen);
            this.gbEreignistrennung.Controls.Add(this.ucTrockenzeit_Unit);
            this.gbEreignistrennung.Controls.Add(this.ucTrockenaequivalent_Unit);
            this.gbEreignistrennung.Controls.Add(this.ucTrockenzeit);
            this.gbEreignistrennung.Controls.Add(this.ucTrockenaequivalent);
            this.gbEreignistrennung.Name = "gbEreignistrennung";
            this.gbEreignistrennung.TabStop = false;
            // 
            // ucEffektivRegen
            // 
            this.ucEffektivRegen.DataClass = "LangzeitParametersatzDO";
            this.ucEffektivRegen.DataMember = "Effektivregen";
            resources.ApplyResources(this.ucEffektivRegen, "ucEffektivRegen");
            this.ucEffektivRegen.DisplayNameLabel = "Effektivregen";
            this.ucEffektivRegen.FillComboWithChild = false;
            this.ucEffektivRegen.GesamteBreite = false;
            this.ucEffektivRegen.IndexDataControl = 4;
            this.ucEffektivRegen.IstDateinameExport = false;
            this.ucEffektivRegen.IstDateinameImport = false;
            this.ucEffektivRegen.Isy_DisplayMember = "WertBedeutung";
            this.ucEffektivRegen.Isy_Nullable = true;
            this.ucEffektivRegen.Isy_TypeName = null;
            this.ucEffektivRegen.Isy_ValueMember = null;
            this.ucEffektivRegen.KeineEinheit = true;
            this.ucEffektivRegen.Multiline = false;
            this.ucEffektivRegen.Name = "ucEffektivRegen";
            this.ucEffektivRegen.RefCombo_EntityInListCondition = null;
            this.ucEffektivRegen.ReferenzAlsCombobox = false;
            this.ucEffektivRegen.ReferenzAlsComboboxNullable = false;
            this.ucEffektivRegen.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucEffektivRegen.StringAlsCombobox = false;
            this.ucEffektivRegen.UseCompatibleTextRendering = false;
            // 
            // rbWertEffektivRegen
            // 
            resources.ApplyResources(this.rbWertEffektivRegen, "rbWertEffektivRegen");
            this.rbWertEffektivRegen.Name = "rbWertEffektivRegen";
            this.rbWertEffektivRegen.TabStop = true;
            this.rbWertEffektivRegen.UseVisualStyleBackColor = true;
            this.rbWertEffektivRegen.CheckedChanged += new System.EventHandler(this.ArtWert_CheckedChanged);
            // 
            // rbWertRegen
            // 
            resources.ApplyResources(this.rbWertRegen, "rbWertRegen");
            this.rbWertRegen.Name = "rbWertRegen";
            this.rbWertRegen.TabStop = true;
            this.rbWertRegen.UseVisualStyleBackColor = true;
            this.rbWertRegen.CheckedChanged += new System.EventHandler(this.ArtWert_CheckedChanged);
            // 
            // ucTrockenzeit_Unit
            // 
            this.ucTrockenzeit_Unit.DataClass = "LangzeitParametersatzDO";
            this.ucTrockenzeit_Unit.DataMember = "TrockenzeitHHMM";
            resources.ApplyResources(this.ucTrockenzeit_Unit, "ucTrockenzeit_Unit");
            this.ucTrockenzeit_Unit.Name = "ucTrockenzeit_Unit";
            this.ucTrockenzeit_Unit.NameEvdaniaComponent = null;
            // 
            // ucTrockenaequivalent_Unit
            // 
            this.ucTrockenaequivalent_Unit.DataClass = "LangzeitParametersatzDO";
            this.ucTrockenaequivalent_Unit.DataMember = "Trockenaequivalent";
            resources.ApplyResources(this.ucTrockenaequivalent_Unit, "ucTrockenaequivalent_Unit");
            this.ucTrockenaequivalent_Unit.Name = "ucTrockenaequivalent_Unit";
            this.ucTrockenaequivalent_Unit.NameEvdaniaComponent = null;
            // 
            // ucTrockenaequivalent
            // 
            this.ucTrockenaequivalent.DataClass = "LangzeitParametersatzDO";
            this.ucTrockenaequivalent.DataMember = "Trockenaequivalent";
            resources.ApplyResources(this.ucTrockenaequivalent, "ucTrockenaequivalent");
            this.ucTrockenaequivalent.DisplayNameLabel = "Trockenäquivalent";
            this.ucTrockenaequivalent.FillComboWithChild = false;
            this.ucTrockenaequivalent.GesamteBreite = false;
            this.ucTrockenaequivalent.IndexDataControl = 4;
            this.ucTrockenaequivalent.IstDateinameExport = false;
            this.ucTrockenaequivalent.IstDateinameImport = false;
            this.ucTrockenaequivalent.Isy_DisplayMember = "WertBedeutung";
            this.ucTrockenaequivalent.Isy_Nullable = true;
            this.ucTrockenaequivalent.Isy_TypeName = null;
            this.ucTrockenaequivalent.Isy_ValueMember = null;
            this.ucTrockenaequivalent.KeineEinheit = true;
            this.ucTrockenaequivalent.Multiline = false;
            this.ucTrockenaequivalent.Name = "ucTrockenaequivalent";
            this.ucTrockenaequivalent.RefCombo_EntityInListCondition = null;
            this.ucTrockenaequivalent.ReferenzAlsCombobox = false;
            this.ucTrockenaequivalent.ReferenzAlsComboboxNullable = false;
            this.ucTrockenaequivalent.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucTrockenaequivalent.StringAlsCombobox = false;
            this.ucTrockenaequivalent.UseCompatibleTextRendering = false;
            // 
            // ucMinWiederkehrzeit
            // 
            this.ucMinWiederkehrzeit.DataClass = "LangzeitParametersatzDO";
            this.ucMinWiederkehrzeit.DataMember = "MindestWiederkehrzeit";
            resources.ApplyResources(this.ucMinWiederkehrzeit, "ucMinWiederkehrzeit");
            this.ucMinWiederkehrzeit.DisplayNameLabel = "Mindest-Wiederkehrzeit";
            this.ucMinWiederkehrzeit.FillComboWithChild = false;
            this.ucMinWiederkehrzeit.GesamteBreite = false;
            this.ucMinWiederkehrzeit.IndexDataControl = 4;
            this.ucMinWiederkehrzeit.IstDateinameExport = false;
            this.ucMinWiederkehrzeit.IstDateinameImport = false;
            this.ucMinWiederkehrzeit.Isy_DisplayMember = "WertBedeutung";
            this.ucMinWiederkehrzeit.Isy_Nullable = true;
            this.ucMinWiederkehrzeit.Isy_TypeName = null;
            this.ucMinWiederkehrzeit.Isy_ValueMember = null;
            this.ucMinWiederkehrzeit.KeineEinheit = false;
            this.ucMinWiederkehrzeit.Multiline = false;
            this.ucMinWiederkehrzeit.Name = "ucMinWiederkehrzeit";
            this.ucMinWiederkehrzeit.RefCombo_EntityInListCondition = null;
            this.ucMinWiederkehrzeit.ReferenzAlsCombobox = false;
            this.ucMinWiederkehrzeit.ReferenzAlsComboboxNullable = false;
            this.ucMinWiederkehrzeit.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucMinWiederkehrzeit.StringAlsCombobox = false;
            this.ucMinWiederkehrzeit.UseCompatibleTextRendering = false;
            // 
            // ucMindestregensumme
            // 
            this.ucMindestregensumme.DataClass = "LangzeitParametersatzDO";
            this.ucMindestregensumme.DataMember = "Mindestregensumme";
            resources.ApplyResources(this.ucMindestregensumme, "ucMindestregensumme");
            this.ucMindestregensumme.DisplayNameLabel = "Mindestregensumme";
            this.ucMindestregensumme.FillComboWithChild = false;
            this.ucMindestregensumme.GesamteBreite = false;
            this.ucMindestregensumme.IndexDataControl = 4;
            this.ucMindestregensumme.IstDateinameExport = false;
            this.ucMindestregensumme.IstDateinameImport = false;
            this.ucMindestregensumme.Isy_DisplayMember = "WertBedeutung";
            this.ucMindestregensumme.Isy_Nullable = true;
            this.ucMindestregensumme.Isy_TypeName = null;
            this.ucMindestregensumme.Isy_ValueMember = null;
            this.ucMindestregensumme.KeineEinheit = false;
            this.ucMindestregensumme.Multiline = false;
            this.ucMindestregensumme.Name = "ucMindestregensumme";
            this.ucMindestregensumme.RefCombo_EntityInListCondition = null;
            this.ucMindestregensumme.ReferenzAlsCombobox = false;
            this.ucMindestregensumme.ReferenzAlsComboboxNullable = false;
            this.ucMindestregensumme.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucMindestregensumme.StringAlsCombobox = false;
            this.ucMindestregensumme.UseCompatibleTextRendering = false;
            // 
            // ucUeberstauhaeufigkeit
            // 
            this.ucUeberstauhaeufigkeit.DataClass = "LangzeitParametersatzDO";
            this.ucUeberstauhaeufigkeit.DataMember = "Ueberstauhaeufigkeit";
            resources.ApplyResources(this.ucUeberstauhaeufigkeit, "ucUeberstauhaeufigkeit");
            this.ucUeberstauhaeufigkeit.DisplayNameLabel = "Überstauhäufigkeit";
            this.ucUeberstauhaeufigkeit.FillComboWithChild = false;
            this.ucUeberstauhaeufigkeit.GesamteBreite = false;
            this.ucUeberstauhaeufigkeit.IndexDataControl = 4;
            this.ucUeberstauhaeufigkeit.IstDateinameExport = false;
            this.ucUeberstauhaeufigkeit.IstDateinameImport = false;
            this.ucUeberstauhaeufigkeit.Isy_DisplayMember = "WertBedeutung";
            this.ucUeberstauhaeufigkeit.Isy_Nullable = true;
            this.ucUeberstauhaeufigkeit.Isy_TypeName = null;
            this.ucUeberstauhaeufigkeit.Isy_ValueMember = null;
            this.ucUeberstauhaeufigkeit.KeineEinheit = false;
            this.ucUeberstauhaeufigkeit.Multiline = false;
            this.ucUeberstauhaeufigkeit.Name = "ucUeberstauhaeufigkeit";
            this.ucUeberstauhaeufigkeit.RefCombo_EntityInListCondition = null;
            this.ucUeberstauhaeufigkeit.ReferenzAlsCombobox = false;
            this.ucUeberstauhaeufigkeit.ReferenzAlsComboboxNullable = false;
            this.ucUeberstauhaeufigkeit.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucUeberstauhaeufigkeit.StringAlsCombobox = false;
            this.ucUeberstauhaeufigkeit.UseCompatibleTextRendering = false;
            // 
            // btnErzeugenSerie
            // 
            resources.ApplyResources(this.btnErzeugenSerie, "btnErzeugenSerie");
            this.btnErzeugenSerie.Name = "btnErzeugenSerie";
            this.btnErzeugenSerie.UseVisualStyleBackColor = true;
            this.btnErzeugenSerie.Click += new System.EventHandler(this.btnErzeugenSerie_Click);
            // 
            // ucKostraDatensatz
            // 
            this.ucKostraDatensatz.DataClass = "LangzeitParametersatzDO";
            this.ucKostraDatensatz.DataMember = "KostraDatensatz";
            resources.ApplyResources(this.ucKostraDatensatz, "ucKostraDatensatz");
            this.ucKostraDatensatz.DisplayNameLabel = "Kostra Datensatz";
            this.ucKostraDatensatz.FillComboWithChild = false;
            this.ucKostraDatensatz.GesamteBreite = false;
            this.ucKostraDatensatz.IndexDataControl = 3;
            this.ucKostraDatensatz.IstDateinameExport = false;
            this.ucKostraDatensatz.IstDateinameImport = false;
            this.ucKostraDatensatz.Isy_DisplayMember = "WertBedeutung";
            this.ucKostraDatensatz.Isy_Nullable = true;
            this.ucKostraDatensatz.Isy_TypeName = null;
            this.ucKostraDatensatz.Isy_ValueMember = null;
            this.ucKostraDatensatz.KeineEinheit = false;
            this.ucKostraDatensatz.Multiline = false;
            this.ucKostraDatensatz.Name = "ucKostraDatensatz";
            this.ucKostraDatensatz.RefCombo_EntityInListCondition = null;
            this.ucKostraDatensatz.ReferenzAlsCombobox = true;
            this.ucKostraDatensatz.ReferenzAlsComboboxNullable = false;
            this.ucKostraDatensatz.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucKostraDatensatz.StringAlsCombobox = false;
            this.ucKostraDatensatz.UseCompatibleTextRendering = false;
            // 
            // rbGrenzwertmethode
            // 
            resources.ApplyResources(this.rbGrenzwertmethode, "rbGrenzwertmethode");
            this.rbGrenzwertmethode.Name = "rbGrenzwertmethode";
            this.rbGrenzwertmethode.TabStop = true;
            this.rbGrenzwertmethode.UseVisualStyleBackColor = true;
            this.rbGrenzwertmethode.CheckedChanged += new System.EventHandler(this.ArtEreignisauswahl_CheckedChanged);
            // 
            // rbKostraStatistik
            // 
            resources.ApplyResources(this.rbKostraStatistik, "rbKostraStatistik");
            this.rbKostraStatistik.Name = "rbKostraStatistik";
            this.rbKostraStatistik.TabStop = true;
            this.rbKostraStatistik.UseVisualStyleBackColor = true;
            this.rbKostraStatistik.CheckedChanged += new System.EventHandler(this.ArtEreignisauswahl_CheckedChanged);
            // 
            // rbUeberstauhaeufigkeit
            // 
            resources.ApplyResources(this.rbUeberstauhaeufigkeit, "rbUeberstauhaeufigkeit");
            this.rbUeberstauhaeufigkeit.Name = "rbUeberstauhaeufigkeit";
            this.rbUeberstauhaeufigkeit.TabStop = true;
            this.rbUeberstauhaeufigkeit.UseVisualStyleBackColor = true;
            this.rbUeberstauhaeufigkeit.CheckedChanged += new System.EventHandler(this.ArtEreignisauswahl_CheckedChanged);
            // 
            // gbAuswahlRegenEreignis
            // 
            resources.ApplyResources(this.gbAuswahlRegenEreignis, "gbAuswahlRegenEreignis");
            this.gbAuswahlRegenEreignis.Controls.Add(this.panel2);
            this.gbAuswahlRegenEreignis.Controls.Add(this.ucMinWiederkehrzeit);
            this.gbAuswahlRegenEreignis.Controls.Add(this.ucMindestregensumme);
            this.gbAuswahlRegenEreignis.Controls.Add(this.ucUeberstauhaeufigkeit);
            this.gbAuswahlRegenEreignis.Controls.Add(this.ucKostraDatensatz);
            this.gbAuswahlRegenEreignis.Controls.Add(this.rbGrenzwertmethode);
            this.gbAuswahlRegenEreignis.Controls.Add(this.rbKostraStatistik);
            this.gbAuswahlRegenEreignis.Controls.Add(this.rbUeberstauhaeufigkeit);
            this.gbAuswahlRegenEreignis.Name = "gbAuswahlRegenEreignis";
            this.gbAuswahlRegenEreignis.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // gbArtUeberregng
            // 
            resources.ApplyResources(this.gbArtUeberregng, "gbArtUeberregng");
            this.gbArtUeberregng.Controls.Add(this.ucUngleichmUeberregnungHystemVorlauf);
            this.gbArtUeberregng.Controls.Add(this.btnAusfall);
            this.gbArtUeberregng.Controls.Add(this.btnNetto);
            this.gbArtUeberregng.Controls.Add(this.btnBrutto);
            this.gbArtUeberregng.Controls.Add(this.ucJahreName);
            this.gbArtUeberregng.Controls.Add(this.ucJahre);
            this.gbArtUeberregng.Controls.Add(this.panel1);
            this.gbArtUeberregng.Controls.Add(this.rbHystemVorlauf);
            this.gbArtUeberregng.Controls.Add(this.rbUngleichmUeberR);
            this.gbArtUeberregng.Controls.Add(this.rbGleichmaessigeUeberR);
            this.gbArtUeberregng.Controls.Add(this.ucLzRegenreihe1);
            this.gbArtUeberregng.Name = "gbArtUeberregng";
            this.gbArtUeberregng.TabStop = false;
            // 
            // ucUngleichmUeberregnungHystemVorlauf
            // 
            resources.ApplyResources(this.ucUngleichmUeberregnungHystemVorlauf, "ucUngleichmUeberregnungHystemVorlauf");
            this.ucUngleichmUeberregnungHystemVorlauf.Modus = UcUngleichmUeberregnungHystemVorlauf.ArtUeberregnung.UngleichmaessigeUeberregnung;
            this.ucUngleichmUeberregnungHystemVorlauf.Name = "ucUngleichmUeberregnungHystemVorlauf";
            // 
            // btnAusfall
            // 
            resources.ApplyResources(this.btnAusfall, "btnAusfall");
            this.btnAusfall.Name = "btnAusfall";
            this.btnAusfall.UseVisualStyleBackColor = true;
            this.btnAusfall.Click += new System.EventHandler(this.btnAusfall_Click);
            // 
            // btnNetto
            // 
            resources.ApplyResources(this.btnNetto, "btnNetto");
            this.btnNetto.Name = "btnNetto";
            this.btnNetto.UseVisualStyleBackColor = true;
            this.btnNetto.Click += new System.EventHandler(this.btnNetto_Click);
            // 
            // btnBrutto
            // 
            resources.ApplyResources(this.btnBrutto, "btnBrutto");
            this.btnBrutto.Name = "btnBrutto";
            this.btnBrutto.UseVisualStyleBackColor = true;
            this.btnBrutto.Click += new System.EventHandler(this.btnBrutto_Click);
            // 
            // ucJahreName
            // 
            resources.ApplyResources(this.ucJahreName, "ucJahreName");
            this.ucJahreName.DataClass = "LangzeitParametersatzDO";
            this.ucJahreName.DataMember = "JahreRegenreihe";
            this.ucJahreName.Name = "ucJahreName";
            this.ucJahreName.NameEvdaniaComponent = null;
            // 
            // ucJahre
            // 
            this.ucJahre.DataClass = "LangzeitParametersatzDO";
            this.ucJahre.DataMember = "JahreRegenreihe";
            resources.ApplyResources(this.ucJahre, "ucJahre");
            this.ucJahre.DisplayNameLabel = "Jahre";
            this.ucJahre.FillComboWithChild = false;
            this.ucJahre.GesamteBreite = true;
            this.ucJahre.IndexDataControl = 2;
            this.ucJahre.IstDateinameExport = false;
            this.ucJahre.IstDateinameImport = false;
            this.ucJahre.Isy_DisplayMember = "WertBedeutung";
            this.ucJahre.Isy_Nullable = true;
            this.ucJahre.Isy_TypeName = null;
            this.ucJahre.Isy_ValueMember = null;
            this.ucJahre.KeineEinheit = true;
            this.ucJahre.Multiline = false;
            this.ucJahre.Name = "ucJahre";
            this.ucJahre.RefCombo_EntityInListCondition = null;
            this.ucJahre.ReferenzAlsCombobox = false;
            this.ucJahre.ReferenzAlsComboboxNullable = false;
            this.ucJahre.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucJahre.StringAlsCombobox = false;
            this.ucJahre.UseCompatibleTextRendering = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // rbHystemVorlauf
            // 
            resources.ApplyResources(this.rbHystemVorlauf, "rbHystemVorlauf");
            this.rbHystemVorlauf.Name = "rbHystemVorlauf";
            this.rbHystemVorlauf.TabStop = true;
            this.rbHystemVorlauf.UseVisualStyleBackColor = true;
            this.rbHystemVorlauf.CheckedChanged += new System.EventHandler(this.ArtUeberregnung_CheckedChanged);
            // 
            // rbUngleichmUeberR
            // 
            resources.ApplyResources(this.rbUngleichmUeberR, "rbUngleichmUeberR");
            this.rbUngleichmUeberR.Name = "rbUngleichmUeberR";
            this.rbUngleichmUeberR.TabStop = true;
            this.rbUngleichmUeberR.UseVisualStyleBackColor = true;
            this.rbUngleichmUeberR.CheckedChanged += new System.EventHandler(this.ArtUeberregnung_CheckedChanged);
            // 
            // rbGleichmaessigeUeberR
            // 
            resources.ApplyResources(this.rbGleichmaessigeUeberR, "rbGleichmaessigeUeberR");
            this.rbGleichmaessigeUeberR.Name = "rbGleichmaessigeUeberR";
            this.rbGleichmaessigeUeberR.TabStop = true;
            this.rbGleichmaessigeUeberR.UseVisualStyleBackColor = true;
            this.rbGleichmaessigeUeberR.CheckedChanged += new System.EventHandler(this.ArtUeberregnung_CheckedChanged);
            // 
            // ucLzRegenreihe1
            // 
            resources.ApplyResources(this.ucLzRegenreihe1, "ucLzRegenreihe1");
            this.ucLzRegenreihe1.Name = "ucLzRegenreihe1";
            // 
            // gbPrototypParametersaetze
            // 
            resources.ApplyResources(this.gbPrototypParametersaetze, "gbPrototypParametersaetze");
            this.gbPrototypParametersaetze.Controls.Add(this.btnZusEntlastungsfracht);
            this.gbPrototypParametersaetze.Controls.Add(this.ucNachlaufzeitExtran);
            this.gbPrototypParametersaetze.Controls.Add(this.ucExtranParam);
            this.gbPrototypParametersaetze.Controls.Add(this.ucHystemParam);
            this.gbPrototypParametersaetze.Name = "gbPrototypParametersaetze";
            this.gbPrototypParametersaetze.TabStop = false;
            // 
            // btnZusEntlastungsfracht
            // 
            resources.ApplyResources(this.btnZusEntlastungsfracht, "btnZusEntlastungsfracht");
            this.btnZusEntlastungsfracht.Name = "btnZusEntlastungsfracht";
            this.btnZusEntlastungsfracht.UseVisualStyleBackColor = true;
            this.btnZusEntlastungsfracht.Click += new System.EventHandler(this.btnZusEntlastungsfracht_Click);
            // 
            // ucNachlaufzeitExtran
            // 
            this.ucNachlaufzeitExtran.DataClass = "LangzeitParametersatzDO";
            this.ucNachlaufzeitExtran.DataMember = "LeerlaufzeitHHMM";
            resources.ApplyResources(this.ucNachlaufzeitExtran, "ucNachlaufzeitExtran");
            this.ucNachlaufzeitExtran.DisplayNameLabel = "Nachlaufzeit";
            this.ucNachlaufzeitExtran.FillComboWithChild = false;
            this.ucNachlaufzeitExtran.GesamteBreite = false;
            this.ucNachlaufzeitExtran.IndexDataControl = 4;
            this.ucNachlaufzeitExtran.IstDateinameExport = false;
            this.ucNachlaufzeitExtran.IstDateinameImport = false;
            this.ucNachlaufzeitExtran.Isy_DisplayMember = "WertBedeutung";
            this.ucNachlaufzeitExtran.Isy_Nullable = true;
            this.ucNachlaufzeitExtran.Isy_TypeName = null;
            this.ucNachlaufzeitExtran.Isy_ValueMember = null;
            this.ucNachlaufzeitExtran.KeineEinheit = false;
            this.ucNachlaufzeitExtran.Multiline = false;
            this.ucNachlaufzeitExtran.Name = "ucNachlaufzeitExtran";
            this.ucNachlaufzeitExtran.RefCombo_EntityInListCondition = null;
            this.ucNachlaufzeitExtran.ReferenzAlsCombobox = false;
            this.ucNachlaufzeitExtran.ReferenzAlsComboboxNullable = false;
            this.ucNachlaufzeitExtran.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucNachlaufzeitExtran.StringAlsCombobox = false;
            this.ucNachlaufzeitExtran.UseCompatibleTextRendering = false;
            // 
            // ucExtranParam
            // 
            this.ucExtranParam.DataClass = "LangzeitParametersatzDO";
            this.ucExtranParam.DataMember = "Extran";
            resources.ApplyResources(this.ucExtranParam, "ucExtranParam");
            this.ucExtranParam.DisplayNameLabel = "Extran";
            this.ucExtranParam.FillComboWithChild = false;
            this.ucExtranParam.GesamteBreite = false;
            this.ucExtranParam.IndexDataControl = 2;
            this.ucExtranParam.IstDateinameExport = false;
            this.ucExtranParam.IstDateinameImport = false;
            this.ucExtranParam.Isy_DisplayMember = "WertBedeutung";
            this.ucExtranParam.Isy_Nullable = true;
            this.ucExtranParam.Isy_TypeName = null;
            this.ucExtranParam.Isy_ValueMember = null;
            this.ucExtranParam.KeineEinheit = false;
            this.ucExtranParam.Multiline = false;
            this.ucExtranParam.Name = "ucExtranParam";
            this.ucExtranParam.RefCombo_EntityInListCondition = null;
            this.ucExtranParam.ReferenzAlsCombobox = true;
            this.ucExtranParam.ReferenzAlsComboboxNullable = false;
            this.ucExtranParam.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucExtranParam.StringAlsCombobox = false;
            this.ucExtranParam.UseCompatibleTextRendering = false;
            // 
            // ucHystemParam
            // 
            this.ucHystemParam.DataClass = "LangzeitParametersatzDO";
            this.ucHystemParam.DataMember = "Hystem";
            resources.ApplyResources(this.ucHystemParam, "ucHystemParam");
            this.ucHystemParam.DisplayNameLabel = "Hystem";
            this.ucHystemParam.FillComboWithChild = true;
            this.ucHystemParam.GesamteBreite = false;
            this.ucHystemParam.IndexDataControl = 2;
            this.ucHystemParam.IstDateinameExport = false;
            this.ucHystemParam.IstDateinameImport = false;
            this.ucHystemParam.Isy_DisplayMember = "WertBedeutung";
            this.ucHystemParam.Isy_Nullable = true;
            this.ucHystemParam.Isy_TypeName = null;
            this.ucHystemParam.Isy_ValueMember = null;
            this.ucHystemParam.KeineEinheit = false;
            this.ucHystemParam.Multiline = false;
            this.ucHystemParam.Name = "ucHystemParam";
            this.ucHystemParam.RefCombo_EntityInListCondition = null;
            this.ucHystemParam.ReferenzAlsCombobox = true;
            this.ucHystemParam.ReferenzAlsComboboxNullable = false;
            this.ucHystemParam.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucHystemParam.StringAlsCombobox = false;
            this.ucHystemParam.UseCompatibleTextRendering = false;
            // 
            // UCLzParamEAuswahlSerie2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.gbPrototypParametersaetze);
            this.Controls.Add(this.gbArtUeberregng);
            this.Controls.Add(this.gbEreignistrennung);
            this.Controls.Add(this.btnErzeugenSerie);
            this.Controls.Add(this.gbAuswahlRegenEreignis);
            this.Name = "UCLzParamEAuswahlSerie2";
            this.gbEreignistrennung.ResumeLayout(false);
            this.gbEreignistrennung.PerformLayout();
            this.gbAuswahlRegenEreignis.ResumeLayout(false);
            this.gbAuswahlRegenEreignis.PerformLayout();
            this.gbArtUeberregng.ResumeLayout(false);
            this.gbArtUeberregng.PerformLayout();
            this.gbPrototypParametersaetze.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Component Designer generierter Code

        private EvdaniaUserControl ucTrockenzeit;
        private System.Windows.Forms.GroupBox gbEreignistrennung;
        private EvdaniaUserControl ucTrockenaequivalent;
        private EvdaniaUserControl ucMinWiederkehrzeit;
        private EvdaniaUserControl ucMindestregensumme;
        private EvdaniaUserControl ucUeberstauhaeufigkeit;
        /// <summary>
        /// Enabled only through InitButtonErzeugen; its click handler checks the time period before
        /// starting generation.
        /// </summary>
        private System.Windows.Forms.Button btnErzeugenSerie;
        private EvdaniaUserControl ucKostraDatensatz;
        private RadioButton rbGrenzwertmethode;
        private RadioButton rbKostraStatistik;
        private RadioButton rbUeberstauhaeufigkeit;
        private System.Windows.Forms.GroupBox gbAuswahlRegenEreignis;
        private EvdaniaRefLabel_Unit ucTrockenzeit_Unit;
        private EvdaniaRefLabel_Unit ucTrockenaequivalent_Unit;
        private GroupBox gbArtUeberregng;
        private RadioButton rbHystemVorlauf;
        private RadioButton rbUngleichmUeberR;
        private RadioButton rbGleichmaessigeUeberR;
        private Panel panel1;
        private Panel panel2;
        /// <summary>
        /// This is the rain series selector, filled by InitRegenreihe and shown only for uniform
        /// coverage.
        /// </summary>
        private UcLzRegenreihe ucLzRegenreihe1;
        private GroupBox gbPrototypParametersaetze;
        private EvdaniaUserControl ucNachlaufzeitExtran;
        private EvdaniaUserControl ucExtranParam;
        private EvdaniaUserControl ucHystemParam;
        /// <summary>
        /// The gross/effective radios are visible only in the Hystemvorlauf mode.
        /// </summary>
        private RadioButton rbWertEffektivRegen;
        private RadioButton rbWertRegen;
        private EvdaniaRefLabel_Name ucJahreName;
        private EvdaniaUserControl ucJahre;
        private Button btnNetto;
        private Button btnBrutto;
        /// <summary>
        /// Visible only for uniform coverage; a click passes null to SetzeJahreRegenreihe.
        /// </summary>
        private Button btnAusfall;
        /// <summary>
        /// This nested control receives the coverage mode, the parameter set and the info texts for
        /// simulation time, recorders, series and precipitation period.
        /// </summary>
        private UcUngleichmUeberregnungHystemVorlauf ucUngleichmUeberregnungHystemVorlauf;
        private EvdaniaUserControl ucEffektivRegen;
        /// <summary>
        /// Visible only when HE7intern() returns true; a click opens the additional discharge load
        /// dialog.
        /// </summary>
        private Button btnZusEntlastungsfracht;
    }
}
