/*
 * Drives a step dialog for a long-term simulation parameter set, where five state buttons switch
 * the content panel between the steps e0Art to e4Auswertung of EViewState. The shared field
 * currentViewState holds the active step. The Init* helpers refresh the embedded user controls
 * from currentEntity and may move that step, and SetViewState then rebuilds button styles and
 * panel visibility from it. Record loads, record navigation and entity property changes all lead
 * into these helpers, with keepViewState and protectEnableUserControls guarding against step jumps
 * and re-entrant enabling. Event generation for single, series and Zebev series modes runs a
 * generator and then refreshes the events, which can move the dialog on to the event display.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using PelraRo;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Dialog for editing of Extran parameter sets.
    /// </summary>
    public partial class FrmLangzeitParametersatz : ObjectLangzeitParametersatzDO, IFrmLangzeitParametersatz, IFrmSerienParametersatz
    {
        /// <summary>
        /// Current view state of form = content display
        /// </summary>
        private EViewState currentViewState;
        /// <summary>
        /// Re-entrancy guard: InitArt calls EnableUserControls(true), which calls InitArt again;
        /// while this is true the nested call returns at once, so the chain stops after one round.
        /// </summary>
        private bool protectEnableUserControls;
        /// <summary>
        /// Set only while OnDataSourcePositionChanged runs, so that InitArt and InitEreignisse keep
        /// the step the user is on instead of choosing one from the event count.
        /// </summary>
        private bool keepViewState;

        //-------------------------------------------------------------------

        #region Constructor

        /// <summary>
        /// basic constructor
        /// </summary>
        public FrmLangzeitParametersatz()
        {
            // Must run first, since every handler and Init* helper below works on controls created
            // there.
            InitializeComponent();

            isUndoAllowed = false;
        }
        #endregion

        //-------------------------------------------------------------------

        #region Init Data
        /// <summary>
        /// Initialize editing controls.
        /// </summary>
        protected override void Init()
        {
            // call base class Init!
            base.Init();

            // Initialize elements
            InitArt();
            // InitArt runs first because it sets currentViewState to e1EreignisAuswahl when the
            // entity already has events, else to e0Art. InitEreignisse then moves
            // e1EreignisAuswahl on to e2EreignisAnzeige, so a record with events opens on the
            // event display, and the final SetViewState draws that step.
            InitArtEreignisauswahl();
            InitRegenreihe();
            InitButtonErzeugen();
            InitEreignisse();
            InitErgebnisanzeige();

            // Set display of window
            SetViewState();
        }

        protected override void EnableUserControls(bool bEnable)
        {
            // Example: Init calls InitArt, which calls here with the flag false; the flag is set,
            // base.EnableUserControls runs, InitArt is called again and its nested call returns at
            // this check, then the remaining initializers run and the flag is cleared.
            if (protectEnableUserControls)
                return;

            protectEnableUserControls = true;

            base.EnableUserControls(bEnable);

            // Only enabling refreshes the embedded controls; disabling just passes to the base
            // class.
            if (bEnable)
            {
                // Initialize controls
                InitArt();
                InitArtEreignisauswahl();
                InitButtonErzeugen();
                InitUserControls();
            }

            protectEnableUserControls = false;
        }

        /// <summary>
        /// Event-handler for event DataSource-PositionChanged
        /// </summary>
        /// <param name="bSetLastPosition"></param>
        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            // Call base before filling the info fields further below
            base.OnDataSourcePositionChanged(ref bSetLastPosition);

            // With the flag set, InitArt falls back to e0Art only when the new record is null or
            // has no events, and InitEreignisse does not jump to e2EreignisAnzeige. So moving
            // between records keeps the current step, e.g. e3SimVorbereitung stays on
            // e3SimVorbereitung for a record with events.
            keepViewState = true;

            // Initialize elements
            InitArt();
            InitArtEreignisauswahl();
            InitRegenreihe();
            InitButtonErzeugen();
            InitUserControls();
            InitEreignisse();

            // Set display of window
            SetViewState();

            // Cleared after SetViewState so later property changes and clicks choose steps
            // normally again.
            keepViewState = false;
        }

        /// <summary>
        /// Initializes all user controls.
        /// </summary>
        private void InitUserControls()
        {
            // Both preparation controls are refreshed, whichever one SetViewState will show.
            ucLzParamSimVorbSerieEinzel.Init();
            ucLzParamSimVorbZebev1.Init();
        }

        /// <summary>
        /// Event-handling for changes to the underlying entity.
        /// </summary>
        protected override void OnEntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            // Each property name refreshes only the controls tied to it; any other name is left to
            // the base class.
            if (e.PropertyName == "Art")
            {
                InitArt();
            }
            else if (e.PropertyName == "ArtEreignisauswahl")
            {
                InitArtEreignisauswahl();
            }
            else if (e.PropertyName == "Regenreihe")
            {
                InitRegenreihe();
                InitButtonErzeugen();
            }
            else if (e.PropertyName == "ErgebnisAusgabedatei")
            {
                // Only the result control is told about the new output file; the step is not
                // changed.
                ucLangzeitErgebnis1.EntityChanged(currentEntity);
            }
        }

        /// <summary>
        /// Shows the help topic of this dialog.
        /// </summary>
        public override void ShowHelp()
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Properties.Resources.HelpFile, System.Windows.Forms.HelpNavigator.TopicId, EvdaniaHelpTopicId_HystemExtran.LangzeitParameter);
        }
        #endregion

        //-------------------------------------------------------------------

        #region Validate

        /// <summary>
        /// Validierung der Eingabefelder
        /// </summary>
        public override void ValidateCurrentEntity()
        {
            // call base class
            base.ValidateCurrentEntity();

            // ZebevSerie entities are validated through the Zebev preparation control. Every other
            // case, including a null entity, goes to the series/single preparation control. Each
            // callback runs only when one has been assigned.
            if (currentEntity != null && currentEntity.Art == ELangzeitArt.ZebevSerie)
            {
                if (ucLzParamSimVorbZebev1.EntityValidated != null)
                    ucLzParamSimVorbZebev1.EntityValidated();
            }
            else if (ucLzParamSimVorbSerieEinzel.EntityValidated != null)
                ucLzParamSimVorbSerieEinzel.EntityValidated();
        }
        #endregion

        //-------------------------------------------------------- Internal Stuff -
        #region Internal Stuff
        /// <summary>
        /// Init input of longterm simulation '0 Simulationsart'.
        /// </summary>
        private void InitArt()
        {
            // Outside record navigation the step is chosen from the data: any events mean
            // e1EreignisAuswahl, none or no entity mean e0Art. During navigation the current step
            // is kept unless there are no events, since buttons 2 to 4 are disabled without
            // events.
            if (!this.keepViewState)
            {
                if (currentEntity != null && currentEntity.GetEreignisListe().Count > 0)
                {
                    currentViewState = EViewState.e1EreignisAuswahl;
                }
                else
                {
                    currentViewState = EViewState.e0Art;
                }
            }
            else if (currentEntity == null || currentEntity.GetEreignisListe().Count == 0)
            {
                currentViewState = EViewState.e0Art;
            }
            ucLzParamSimArt1.InitArt();

            // Enabling runs only with an entity; see EnableUserControls for how the resulting call
            // back into InitArt is cut off.
            if (currentEntity != null)
            {
                EnableUserControls(true);
            }
        }

        /// <summary>
        /// Init input of longterm simulation '1 EreignisAuswahl'.
        /// </summary>
        private void InitArtEreignisauswahl()
        {
            ucLzParamEAuswahlSerie1.InitArtEreignisauswahl();
        }

        /// <summary>
        /// Init input of longterm simulation '11 Auswahl' for storm event selection rain series.
        /// </summary>
        private void InitRegenreihe()
        {
            ucLzParamEAuswahlSerie1.InitRegenreihe();
        }

        private void InitButtonErzeugen()
        {
            ucLzParamEAuswahlSerie1.InitButtonErzeugen();
        }

        /// <summary>
        /// Init input of longterm simulation '21 Ereignisauswahl'.
        /// </summary>
        internal void InitEreignisse()
        {
            ucLzParamEreignisseAnzeigen1.InitEreignisse();

            // Right after events are generated, or when a record with events is loaded, the dialog
            // moves from e1EreignisAuswahl to e2EreignisAnzeige and redraws. This path returns
            // before ucLangzeitErgebnis1.Init, so the result control is not refreshed here.
            if(!keepViewState && currentEntity != null && currentViewState == EViewState.e1EreignisAuswahl)
            {
                currentViewState = EViewState.e2EreignisAnzeige;
                SetViewState();
                return;
            }

            ucLangzeitErgebnis1.Init();
        }

        /// <summary>
        /// Forwards to the simulation type control's own radio button handler.
        /// </summary>
        private void rbHEserie_CheckedChanged(object sender, EventArgs e)
        {
            ucLzParamSimArt1.rb_CheckedChanged(sender, e);
        }

        /// <summary>
        /// Generates the rain series for single-event mode after three checks in order: a
        /// Regenreihe name must be set, KostraDatensatzRef must exist, and an existing
        /// RegenreiheRef must be confirmed for overwriting. Any failed check or a No answer returns
        /// before generation.
        /// </summary>
        public void DoEinzelErzeugen()
        {
            if (currentEntity != null)
            {
                var ES = currentEntity;

                // check if regenreihe exists
                if (string.IsNullOrEmpty(ES.Regenreihe))
                {
                    MessageBox.Show(Properties.Resources.RegenreiheFehlt);
                    return;
                }

                // check for kostraDatensatz
                if (ES.KostraDatensatzRef == null)
                {
                    MessageBox.Show(Properties.Resources.KeinKostradatensatz);
                    return;
                }

                // warn if regenreihe already exist
                if (ES.RegenreiheRef != null && MessageBox.Show(string.Format(Properties.Resources.RegenreiheUeberschreiben, ES.Regenreihe), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                // InitEreignisse moves e1EreignisAuswahl on to e2EreignisAnzeige, and
                // ValidateCurrentEntity then runs the matching preparation control's validation
                // callback.
                Cursor = Cursors.WaitCursor;
                RegenutilLangzeit.ErzeugeLangzeitRegenreiheEinzel(ES);
                InitEreignisse();
                ValidateCurrentEntity();

                Cursor = Cursors.Default;
                SetViewState();
            }
        }

        private void btnZebevEreignisseErzeugen_Click(object sender, EventArgs e)
        {
            if (currentEntity != null)
            {
                var ES = currentEntity;

                // Collects every pipe whose HaltungLangzeitExt_RegenspendeHaeufigkeit has no
                // value. The Zebev generation below runs only when none are missing or after the
                // user agrees to fill them.
                List<RohrDO> list = ExtranSystem.GetList<RohrDO>(s =>
                {
                    bool erg = false;
                    erg = (s.HaltungLangzeitExt_RegenspendeHaeufigkeit.HasValue == false);
                    return erg;
                });

                if ((list != null) && (list.Count > 0))
                {
                    //besitzt "mindestens eine" Haltung fehlende Daten im LZSim-Datenfeld "Regenhäufigkeitsspende"?
                    StringBuilder sb = new StringBuilder();
                    sb.Append(Properties.Resources.LZModellregenErz_DatenFehlen);
                    sb.Append("\n\n");
                    if ((list != null) && (list.Count > 0))
                    {
                        // One pipe is named in the message; two or more are reported by count
                        // only, e.g. seven pipes give the count text with 7.
                        if (list.Count == 1)
                        {
                            sb.Append(string.Format(Properties.Resources.LZInfoHaltungMissingVal, list.First().Name));
                        }
                        else
                        {
                            sb.Append(string.Format(Properties.Resources.LZInfoHaltungenMissingVal, list.Count.ToString()));
                        }
                    }
                    sb.Append("\n\n");
                    sb.Append(Properties.Resources.LZFrageDefaultHaeufigkeitSetzen);

                    // Yes fills the missing values and continues to generation; No returns before
                    // anything is changed.
                    DialogResult dr = MessageBox.Show(sb.ToString(), Properties.Resources.FehlendeDaten, MessageBoxButtons.YesNo);
                    if (dr == DialogResult.Yes)
                    {
                        Cursor = Cursors.WaitCursor;
                        if (list != null)
                            foreach (RohrDO haltung in list)
                            {
                                // Each listed pipe gets HaltungLangzeitExt_RegenspendeHaeufigkeit = 1
                                // (HaeufigkeitTrocken_1_1mal: once a year) before the events are generated.
                                haltung.HaltungLangzeitExt_RegenspendeHaeufigkeit = 1;
                            }
                        Cursor = Cursors.Default;
                    }
                    else
                        return; // don't do anything
                }

                // Reached when every pipe has a frequency, either from the start or after the
                // defaults above.
                Cursor = Cursors.WaitCursor;
                Evdania.Langzeit.LangzeitZebevSerie.Erzeugen(ES);
                InitEreignisse();

                Cursor = Cursors.Default;
                SetViewState();
            }
        }

        /// <summary>
        /// Set display of window according with current state.
        /// </summary>
        private void SetViewState()
        {
            // The info label is hidden only on e0Art. Every button is first reset to disabled and
            // regular style and every step panel is hidden, so each case below only enables and
            // shows its own parts.
            lbInfoSimArt.Visible = (currentViewState != EViewState.e0Art);
            SetStateButtonDefault(btnState0, false);
            SetStateButtonDefault(btnState1, false);
            SetStateButtonDefault(btnState2, false);
            SetStateButtonDefault(btnState3, false);
            SetStateButtonDefault(btnState4, false);

            ucLzParamSimArt1.Visible = false;
            ucLzParamEAuswahlSerie1.Visible = false;
            ucLzParamEAuswahlEinzel1.Visible = false;
            btnZebevEreignisseErzeugen.Visible = false;

            ucLzParamEreignisseAnzeigen1.Visible = false;
            ucLzParamSimVorbSerieEinzel.Visible = false;
            ucLzParamSimVorbZebev1.Visible = false;
            ucLangzeitErgebnis1.Visible = false;

            bool bHasEntity = (currentEntity != null);
            LangzeitParametersatzDO longTermparameter = null;
            ucLzParamSimArt1.Enabled = bHasEntity;

            // Without an entity only e0Art is allowed. This also ensures that longTermparameter is
            // non-null in the e1EreignisAuswahl and e3SimVorbereitung cases that read its Art.
            if (!bHasEntity)
                currentViewState = EViewState.e0Art;

            if (bHasEntity)
            {
                longTermparameter = currentEntity;
            }
            // True only when the entity already has at least one event; buttons 2 to 4 depend on
            // it, and button 0 depends on its opposite.
            bool hasLongTermParameter = longTermparameter != null ? longTermparameter.GetEreignisListe().Count > 0 : false;

            switch (currentViewState)
            {
                case EViewState.e0Art:
                    // Same rule in every case: btnState0 is enabled only with an entity and no
                    // events, btnState1 whenever there is an entity, and btnState2 to btnState4
                    // only with events. For example, an entity with 3 events gets buttons 1 to 4
                    // enabled and 0 disabled. The current step's button is then marked pushed.
                    SetStateButtonDefault(btnState0, (bHasEntity && !hasLongTermParameter));
                    // btnState0 is marked pushed only when an entity exists.
                    if (bHasEntity)
                    {
                        SetStateButtonPushed(btnState0);
                    }
                    SetStateButtonDefault(btnState1, bHasEntity);
                    SetStateButtonDefault(btnState2, (!bHasEntity ? false : hasLongTermParameter));
                    SetStateButtonDefault(btnState3, (!bHasEntity ? false : hasLongTermParameter));
                    SetStateButtonDefault(btnState4, (!bHasEntity ? false : hasLongTermParameter));
                    ucLzParamSimArt1.Visible = true;
                    break;

                case EViewState.e1EreignisAuswahl:
                    SetStateButtonDefault(btnState0, (bHasEntity && !hasLongTermParameter));
                    SetStateButtonDefault(btnState1, bHasEntity);
                    SetStateButtonPushed(btnState1);
                    SetStateButtonDefault(btnState2, (!bHasEntity ? false : hasLongTermParameter));
                    SetStateButtonDefault(btnState3, (!bHasEntity ? false : hasLongTermParameter));
                    SetStateButtonDefault(btnState4, (!bHasEntity ? false : hasLongTermParameter));

                    ELangzeitArt art = longTermparameter.Art;
                    // The selection step shows a different editor per Art; ZebevSerie shows only
                    // the generate button, and any other value shows nothing.
                    switch (art)
                    {
                        case ELangzeitArt.HESerie:
                            ucLzParamEAuswahlSerie1.Visible = true;
                            break;
                        case ELangzeitArt.HEEinzelereignis:
                            ucLzParamEAuswahlEinzel1.Dock = DockStyle.Fill;
                            ucLzParamEAuswahlEinzel1.Visible = true;
                            break;
                        case ELangzeitArt.ZebevSerie:
                            btnZebevEreignisseErzeugen.Visible = true;
                            break;
                        default:
                            break;
                    }
                    break;

                case EViewState.e2EreignisAnzeige:
                    SetStateButtonDefault(btnState0, (bHasEntity && !hasLongTermParameter));
                    SetStateButtonDefault(btnState1, bHasEntity);
                    SetStateButtonDefault(btnState2, (!bHasEntity ? false : hasLongTermParameter));
                    SetStateButtonPushed(btnState2);
                    SetStateButtonDefault(btnState3, (!bHasEntity ? false : hasLongTermParameter));
                    SetStateButtonDefault(btnState4, (!bHasEntity ? false : hasLongTermParameter));
                    ucLzParamEreignisseAnzeigen1.Dock = DockStyle.Fill;
                    ucLzParamEreignisseAnzeigen1.Visible = true;
                    break;

                case EViewState.e3SimVorbereitung:
                    SetStateButtonDefault(btnState0, (bHasEntity && !hasLongTermParameter));
                    SetStateButtonDefault(btnState1, bHasEntity);
                    SetStateButtonDefault(btnState2, (!bHasEntity ? false : hasLongTermParameter));
                    SetStateButtonDefault(btnState3, (!bHasEntity ? false : hasLongTermParameter));
                    SetStateButtonPushed(btnState3);
                    SetStateButtonDefault(btnState4, (!bHasEntity ? false : hasLongTermParameter));

                    // HESerie and HEEinzelereignis share one preparation control; ZebevSerie uses
                    // its own.
                    switch (longTermparameter.Art)
                    {
                        case ELangzeitArt.HESerie:
                        case ELangzeitArt.HEEinzelereignis:
                            ucLzParamSimVorbSerieEinzel.Visible = true;
                            break;
                        case ELangzeitArt.ZebevSerie:
                            ucLzParamSimVorbZebev1.Visible = true;
                            break;
                        default:
                            break;
                    }
                    break;

                case EViewState.e4Auswertung:
                    SetStateButtonDefault(btnState0, (bHasEntity && !hasLongTermParameter));
                    SetStateButtonDefault(btnState1, bHasEntity);
                    SetStateButtonDefault(btnState2, (!bHasEntity ? false : hasLongTermParameter));
                    SetStateButtonDefault(btnState3, (!bHasEntity ? false : hasLongTermParameter));
                    SetStateButtonDefault(btnState4, (!bHasEntity ? false : hasLongTermParameter));
                    SetStateButtonPushed(btnState4);
                    ucLangzeitErgebnis1.Dock = DockStyle.Fill;
                    ucLangzeitErgebnis1.Visible = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Set option button to default style.
        /// </summary>
        /// <param name="b"></param>
        /// <param name="enabled"></param>
        private void SetStateButtonDefault(System.Windows.Forms.Button b, bool enabled)
        {
            // Also undoes SetStateButtonPushed: Standard style and a regular font mark the button
            // as not current.
            b.Enabled = enabled;
            b.FlatStyle = FlatStyle.Standard;
            Font font = new Font(b.Font, FontStyle.Regular);
            b.Font = font;
        }

        /// <summary>
        /// Set option button to pushed style.
        /// </summary>
        /// <param name="b"></param>
        private void SetStateButtonPushed(System.Windows.Forms.Button b)
        {
            // Flat style doubles as the current-step marker that the btnState*_Click handlers
            // check before acting.
            b.FlatStyle = FlatStyle.Flat;
            Font font = new Font(b.Font, FontStyle.Underline);
            b.Font = font;
        }

        private void btnState0_Click(object sender, EventArgs e)
        {
            Button b = sender as Button;
            // A click on the current step's button does nothing.
            if (b.FlatStyle == FlatStyle.Flat)
                return;

            currentViewState = EViewState.e0Art;
            SetViewState();
        }

        private void btnState1_Click(object sender, EventArgs e)
        {
            Button b = sender as Button;
            if (b.FlatStyle == FlatStyle.Flat)
                return;

            currentViewState = EViewState.e1EreignisAuswahl;
            SetViewState();
        }

        private void btnState2_Click(object sender, EventArgs e)
        {
            Button b = sender as Button;
            if (b.FlatStyle == FlatStyle.Flat)
                return;

            currentViewState = EViewState.e2EreignisAnzeige;
            SetViewState();
        }

        private void btnState3_Click(object sender, EventArgs e)
        {
            Button b = sender as Button;
            if (b.FlatStyle == FlatStyle.Flat)
                return;

            currentViewState = EViewState.e3SimVorbereitung;
            SetViewState();
        }

        private void btnState4_Click(object sender, EventArgs e)
        {
            Button b = sender as Button;
            if (b.FlatStyle == FlatStyle.Flat)
                return;

            if (currentEntity != null)
            {
                var ES = currentEntity;
                ES.GetAnzahlBerechnung();
            }
            // On e3SimVorbereitung, InitErgebnisanzeige already moves to e4Auswertung and redraws,
            // so the check below skips a second redraw; from any other step the switch happens
            // here.
            InitErgebnisanzeige();

            if (this.currentViewState != EViewState.e4Auswertung)
            {
                currentViewState = EViewState.e4Auswertung;
                SetViewState();
            }
        }

        /// <summary>
        /// Adjust simulation state information label.
        /// </summary>
        /// <param name="art"></param>
        public void SetInfoLabelSimulationsart(string art)
        {
            // The label is shown only when SetViewState finds a step other than e0Art.
            this.lbInfoSimArt.Text = art;
        }

        /// <summary>
        /// Generates the series with a new RegenUtilKostra instance and refreshes the events.
        /// Unlike DoEinzelErzeugen it has no input checks here, and it redraws only through
        /// InitEreignisse, that is when the dialog was on e1EreignisAuswahl.
        /// </summary>
        public void DoSerieErzeugen()
        {
            if (currentEntity != null)
            {
                Cursor = Cursors.WaitCursor;
                LangzeitParametersatzDO ES = currentEntity;
                Evdania.Langzeit.LangzeitSerie.Erzeugen(ES, new RegenUtilKostra());
                InitEreignisse();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Refreshes the result control and, if e3SimVorbereitung is the current step, advances to
        /// e4Auswertung; called from Init and from btnState4_Click.
        /// </summary>
        public void InitErgebnisanzeige()
        {
            ucLangzeitErgebnis1.Init();
            if (currentEntity != null && currentViewState == EViewState.e3SimVorbereitung)
            {
                currentViewState = EViewState.e4Auswertung;
                SetViewState();
            }
        }

        /// <summary>
        /// Yes clears IsSimulationRunning and lets the form close; No cancels the close.
        /// </summary>
        private void FrmLangzeitParametersatz_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Check regarding running simulation
            if (currentEntity != null && currentEntity.IsSimulationRunning)
            {
                DialogResult result = MessageBox.Show(Properties.Resources.LZDlgCloseWhenSimIsRunning, "", MessageBoxButtons.YesNo);
                if (result == System.Windows.Forms.DialogResult.No)
                    e.Cancel = true;
                else if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    currentEntity.IsSimulationRunning = false;
                }
            }
        }
        #endregion

        #region IFrmLangzeitParametersatz Members

        /// <summary>
        /// Check the name of the current entity.
        /// </summary>
        /// <returns>result of the base class check</returns>
        public bool CheckEntityName()
        {
            // Exposes the base class check through IFrmLangzeitParametersatz.
            return base.CheckEntityName();
        }

        /// <summary>
        /// 056's batch control asks the series window (IFrmSerienParametersatz) for this: the series is generated as above.
        /// </summary>
        void IFrmSerienParametersatz.DoSerieErzeugen(bool? stayInViewVorgaben)
        {
            // stayInViewVorgaben is ignored; the step after generation follows InitEreignisse, as
            // in DoSerieErzeugen.
            DoSerieErzeugen();
        }

        #endregion

    }
}
