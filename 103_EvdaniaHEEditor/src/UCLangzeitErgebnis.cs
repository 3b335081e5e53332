/*
 * Shows a long-term run's result status and starts its statistical evaluation for the
 * LangzeitParametersatzDO held in CurrentEntity. Init and EntityChanged seed the radio buttons and
 * progress bar from the entity, and DoAktualisierung recounts existing results, loads the
 * simulation log and then updates the picture box and the evaluate button. While the control is
 * visible, a FileSystemWatcher on the model database directory reports .idbf changes and starts
 * timer1 (1000 ms per tick), which refreshes every fifth tick until 180 seconds pass with no
 * change. The evaluate button runs the DWA or AHA precondition checks first and only then calls
 * LangzeitAuswertungsManager.Auswertung. The watcher raises events on the UI thread through
 * SynchronizingObject, so every field here is touched only from that thread.
 */
using System;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

using Evdania.Extran.Database;
using Evdania.Gui.Forms;

using Evdania.HE_Editor.Properties;
using Evdania.Business.Framework;
using Evdania.IO.Logger;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;





namespace Evdania.HE_Editor
{
    public partial class UCLangzeitErgebnis : EvdaniaControlContainer
    {
        /// <summary>
        /// Result count seen by the last DoAktualisierung; it drives the progress bar value and the
        /// status text.
        /// </summary>
        int countErg = 0;
        /// <summary>
        /// When set, the next timer tick whose count is a multiple of 10 only clears this flag and
        /// skips its refresh, which delays the refresh after a burst of file events.
        /// </summary>
        bool fileWatcherWait = false;
        /// <summary>
        /// Time of the most recent watcher event; timer1_Tick stops polling once 180 seconds have
        /// passed since it.
        /// </summary>
        DateTime dtLastChange;
        /// <summary>
        /// Tick counter for timer1; refreshes fall on multiples of 5 and flag clearing on multiples
        /// of 10, so at 1000 ms per tick the refresh runs about every 5 seconds.
        /// </summary>
        int timerCount = 0;

        public UCLangzeitErgebnis()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Seeds the UI from the current entity; it must run after CurrentEntity is set, since it
        /// does nothing when that is null.
        /// </summary>
        internal void Init() {
            if (CurrentEntity != null)
            {
                var lzRun = CurrentEntity as LangzeitParametersatzDO;

                // The DWA/AHA choice is shown only for Gesamtstatistik_HRBER runs, which start on
                // DWA; every other run type is fixed to AHA with the choice hidden.
                bool bArt = lzRun.Art == ELangzeitArt.Gesamtstatistik_HRBER;
                groupBox2.Visible = bArt;
                if (bArt)
                {
                    // Setting Checked fires rbDWA_AHA_CheckedChanged, which writes the same
                    // ArtAuswertung again, so the radio button and the entity stay in step.
                    rbDWA.Checked = true;
                    lzRun.ArtAuswertung = Evdania.Extran.Data.DataObjects.ELangzeitArtAuswertung.DWA;
                }
                else
                {
                    lzRun.ArtAuswertung = Evdania.Extran.Data.DataObjects.ELangzeitArtAuswertung.AHA;
                    rbAHA.Checked = true;
                }

                // Restores the stored mode; the CheckedChanged handlers then call
                // SetAuswertungModus, which writes back the same value.
                if (lzRun.ArtAuswertungsmodus == EArtAuswertungsmodus.NurSelektierte)
                {
                    rbAuswertgNurSelektierte.Checked = true;
                }
                else
                {
                    rbAuswertgAlleVorhErgebnisse.Checked = true;
                }

                InitProgressbar(lzRun);
                DoAktualisierung();
            }
        }

        /// <summary>
        /// The maximum is one above the number of calculations, and the value is the count of
        /// existing results capped at that number. Example: 10 calculations and 12 results give
        /// maximum 11 and value 10; with 0 calculations the value is 0.
        /// </summary>
        private void InitProgressbar(LangzeitParametersatzDO lzpar)
        {
            progressEreignisse.Minimum = 0;
            progressEreignisse.Maximum = lzpar.GetAnzahlBerechnung() + 1;

            int iValue = lzpar.GetAnzahlErgebnisseVorhanden();

            if (lzpar.GetAnzahlBerechnung() > 0)
            {
                progressEreignisse.Value = lzpar.GetAnzahlBerechnung() >= iValue ? iValue : lzpar.GetAnzahlBerechnung();
            }
            else
            {
                progressEreignisse.Value = 0;
            }
        }

        /// <summary>
        /// Entry point when the edited entity changes: recomputes the progress range, then
        /// refreshes the whole view.
        /// </summary>
        public void EntityChanged(Evdania.Business.Framework.BusinessEntity be)
        {
            InitProgressbar(be as LangzeitParametersatzDO);
            DoAktualisierung();
        }

        /// <summary>
        /// Checks run in a fixed order, and each one returns early after showing its own message:
        /// output file set, rain series set for non-single-event runs, then the DWA or AHA data
        /// checks. The evaluation runs only when all of them pass.
        /// </summary>
        private void btnErzeugen_Click(object sender, EventArgs e)
        {
            if (CurrentEntity == null)
            {
                return;
            }
            LangzeitParametersatzDO lzpar = CurrentEntity as LangzeitParametersatzDO;
            
            // Without an output file nothing can be evaluated; the button state is recomputed so
            // it shows as disabled.
            if (String.IsNullOrEmpty(lzpar.ErgebnisAusgabedatei))
            {
                SetButtonAuswertungEnable();
                return;
            }

            if ((lzpar.Art != ELangzeitArt.Einzelereignisse) && lzpar.RegenreiheRef == null)
            {
                MessageBox.Show(this, Evdania.HE_Editor.Properties.Resources.LzParamRegenreiheNichtGesetzt, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (lzpar.ArtAuswertung == Evdania.Extran.Data.DataObjects.ELangzeitArtAuswertung.DWA)
            {
                if(!CheckConditions_DWA())
                {
                    return;
                }
            }
            else
            {
                // For total-statistics runs the AHA check is on shafts; for all other run types it
                // is on pipes. The || short-circuits, so the conformity check and its message
                // appear only after the existence check has passed.
                if ((lzpar.Art == ELangzeitArt.Gesamtstatistik_HRBER) || (lzpar.Art == ELangzeitArt.Gesamtstatistik))
                {
                    if(!this.CheckConditions_AHA_UeberstauUeberflutungExist() || !this.CheckConditions_AHA_UeberstauUeberflutungSindKonform())
                    {
                        return;
                    }
                    // Runs last because the user may choose here to fill missing surcharge volumes
                    // with a default and carry on.
                    if (!this.CheckConditions_AHA_UeberstauvolumenExist())
                    {
                        return;
                    }

                }
                else
                {
                    if (!this.CheckConditions_AHA_HaeufigkeitRegenspendeExist() || !this.CheckConditions_AHA_HaeufigkeitRegenspendeIstKonform())
                    {
                        return;
                    }
                }
            }

            this.Cursor = Cursors.WaitCursor;
            progressAuswertung.Visible = true;
            StringBuilder sbMeldungen = new StringBuilder();
            try
            {
                LangzeitAuswertungsManager manager = new LangzeitAuswertungsManager();
                // The handler is attached only for this run so that progressAuswertung advances
                // once per reported event.
                manager.ReportEvent += manager_ReportEvent;
                manager.Auswertung(lzpar);
                manager.ReportEvent -= manager_ReportEvent;

                // Every message the manager collected becomes one line of the final dialog.
                foreach (string s in manager.Meldungen)
                {
                    sbMeldungen.AppendLine(s);
                }
            }
            catch (EvdaniaDatabaseException dbExc)
            {
                sbMeldungen.AppendLine(dbExc.Message);
            }

            progressAuswertung.Visible = false;
            this.Cursor = Cursors.Default;

            string sMeldungen = sbMeldungen.ToString();

            // An empty collection of messages means the run finished without remarks, so a fixed
            // completion text is shown instead.
            if (string.IsNullOrEmpty(sMeldungen))
            {
                MessageBox.Show("Auswertung beendet.", "Meldungen");
            }
            else
            {
                MessageBox.Show(sMeldungen, "Meldungen");
            }
        }

        /// <summary>
        /// Finds shafts and storage shafts that lack an allowed surcharge frequency or an allowed
        /// flooding frequency. If any exist it shows one message box and returns false; otherwise
        /// it returns true.
        /// </summary>
        private bool CheckConditions_AHA_UeberstauUeberflutungExist() 
        {
            if (CurrentEntity == null)
            {
                return false;
            }

            bool returnValue = true;

            var schaechteFilter = CurrentEntity.EvdaniaSystem.GetList<SchachtDO>(
                    delegate(SchachtDO s)
                    {
                        bool hasValue = false;
                        // A shaft is listed when either of the two frequencies is null; one
                        // missing value is enough.
                        hasValue = s.SchachtLangzeitExt_ZulUeberstauhaeufigkeit == null || s.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit == null;
                        return hasValue;
                    }
                );

            var speicherschaechteFilter = CurrentEntity.EvdaniaSystem.GetList<SpeicherschachtDO>(
                    delegate(SpeicherschachtDO s)
                    {
                        bool hasValue = false;
                        hasValue = s.SchachtLangzeitExt_ZulUeberstauhaeufigkeit == null || s.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit == null;
                        return hasValue;
                    }
                );

            // The message has a header, then one line per object kind: the name when exactly one
            // object is affected, the count otherwise. Example: 1 shaft and 3 storage shafts give
            // the shaft's name, a newline, then a line with the count 3.
            if ((schaechteFilter != null && schaechteFilter.Count > 0) || (speicherschaechteFilter != null && speicherschaechteFilter.Count > 0))
            {
                StringBuilder message = this.InitFehlermeldung(); // Fehlermeldung Kopfzeile
                StringBuilder builder = new StringBuilder();

                if (schaechteFilter != null && schaechteFilter.Count > 0)
                {
                    if (schaechteFilter.Count == 1)
                    {
                        builder.Append(string.Format(Resources.LZSchacht_nichtAHAkonform, schaechteFilter.First().Name));
                    }
                    else
                    {
                        builder.Append(string.Format(Resources.LZSchaechte_nichtAHAkonform, schaechteFilter.Count.ToString()));
                    }
                }

                if (speicherschaechteFilter != null && speicherschaechteFilter.Count > 0)
                {
                    // The newline is added only when shaft text comes first, so a message about
                    // storage shafts alone does not start with an empty line.
                    if (builder.Length > 0)
                    {
                        builder.Append("\n");
                    }
                    if (speicherschaechteFilter.Count == 1)
                    {
                        builder.Append(string.Format(Resources.LZSpeicherschacht_nichtAHAkonform, speicherschaechteFilter.First().Name));
                    }
                    else
                    {
                        builder.Append(string.Format(Resources.LZSpeicherschaechte_nichtAHAkonform, speicherschaechteFilter.Count.ToString()));
                    }
                }

                message.Append(builder);
                returnValue = false;

                System.Windows.Forms.MessageBox.Show(message.ToString(), Resources.LZDatenNichtAHAkonform, MessageBoxButtons.OK);
            }

            return returnValue;
        }

        /// <summary>
        /// Same listing and message layout as the existence check, but it selects shafts whose
        /// building class and both frequencies fail SchachtLangzeitExt.Check_AHAKonform. It is
        /// called only after the existence check has passed.
        /// </summary>
        private bool CheckConditions_AHA_UeberstauUeberflutungSindKonform()
        {
            if (CurrentEntity == null)
            {
                return false;
            }

            bool returnValue = true;

            var schaechteFilter = CurrentEntity.EvdaniaSystem.GetList<SchachtDO>(
                    delegate (SchachtDO s) 
                    {
                        return !SchachtLangzeitExt.Check_AHAKonform(s.SchachtLangzeitExt_Bebauungsklasse, s.SchachtLangzeitExt_ZulUeberstauhaeufigkeit, s.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit);
                    }
                );

            var speicherschaechteFilter = CurrentEntity.EvdaniaSystem.GetList<SpeicherschachtDO>(
                    delegate (SpeicherschachtDO s)
                    {
                        return !SchachtLangzeitExt.Check_AHAKonform(s.SchachtLangzeitExt_Bebauungsklasse, s.SchachtLangzeitExt_ZulUeberstauhaeufigkeit, s.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit);
                    }
                );

            if ((schaechteFilter != null && schaechteFilter.Count > 0) || (speicherschaechteFilter != null && speicherschaechteFilter.Count > 0))
            {
                StringBuilder message = this.InitFehlermeldung(); // Fehlermeldung Kopfzeile
                StringBuilder builder = new StringBuilder();

                if (schaechteFilter != null && schaechteFilter.Count > 0)
                {
                    if (schaechteFilter.Count == 1)
                    {
                        builder.Append(string.Format(Resources.LZSchacht_nichtAHAkonform, schaechteFilter.First().Name));
                    }
                    else
                    {
                        builder.Append(string.Format(Resources.LZSchaechte_nichtAHAkonform, schaechteFilter.Count.ToString()));
                    }
                }

                if (speicherschaechteFilter != null && speicherschaechteFilter.Count > 0)
                {
                    if (builder.Length > 0)
                    {
                        builder.Append("\n");
                    }
                    if (speicherschaechteFilter.Count == 1)
                    {
                        builder.Append(string.Format(Resources.LZSpeicherschacht_nichtAHAkonform, speicherschaechteFilter.First().Name));
                    }
                    else
                    {
                        builder.Append(string.Format(Resources.LZSpeicherschaechte_nichtAHAkonform, speicherschaechteFilter.Count.ToString()));
                    }
                }

                message.Append(builder);
                returnValue = false;

                System.Windows.Forms.MessageBox.Show(message.ToString(), Resources.LZDatenNichtAHAkonform, MessageBoxButtons.OK);
            }

            return returnValue;
        }

        /// <summary>
        /// Finds shafts and storage shafts without an allowed surcharge volume and offers to fill
        /// the gap instead of failing outright. Yes assigns 1.0 to each missing value and returns
        /// true, so the evaluation continues; No returns false.
        /// </summary>
        private bool CheckConditions_AHA_UeberstauvolumenExist()
        {
            if (CurrentEntity == null)
            {
                return false;
            }

            bool returnValue = true;

            var schaechteFilter = CurrentEntity.EvdaniaSystem.GetList<SchachtDO>(
                    delegate(SchachtDO s)
                    {
                        return s.SchachtLangzeitExt_ZulUeberstauvolumen == null;
                    }
                );

            var speicherschaechteFilter = CurrentEntity.EvdaniaSystem.GetList<SpeicherschachtDO>(
                    delegate(SpeicherschachtDO s)
                    {
                        return s.SchachtLangzeitExt_ZulUeberstauvolumen == null;
                    }
                );

            if ((schaechteFilter != null && schaechteFilter.Count > 0) || (speicherschaechteFilter != null && speicherschaechteFilter.Count > 0))
            {
                StringBuilder message = this.InitFehlermeldung(); // Fehlermeldung Kopfzeile
                StringBuilder builder = new StringBuilder();

                if (schaechteFilter != null && schaechteFilter.Count > 0)
                {
                    if (schaechteFilter.Count == 1)
                    {
                        builder.Append(string.Format(Resources.LZInfoSchachtMissingVal_Vol, schaechteFilter.First().Name));
                    }
                    else
                    {
                        builder.Append(string.Format(Resources.LZInfoSchaechteMissingVal_Vol, schaechteFilter.Count.ToString()));
                    }
                }

                if (speicherschaechteFilter != null && speicherschaechteFilter.Count > 0)
                {
                    if (builder.Length > 0)
                    {
                        builder.Append("\n");
                    }
                    if (speicherschaechteFilter.Count == 1)
                    {
                        builder.Append(string.Format(Resources.LZInfoSpeicherschachtMissingVal_Vol, speicherschaechteFilter.First().Name));
                    }
                    else
                    {
                        builder.Append(string.Format(Resources.LZInfoSpeicherschaechteMissingVal_Vol, speicherschaechteFilter.Count.ToString()));
                    }
                }

                message.Append(builder);

                // The blank line separates the list of affected objects from the Yes/No question.
                message.Append("\n\n");
                message.Append(Resources.LangzeitFrageSetSchachtUeberstauvol);

                DialogResult result = System.Windows.Forms.MessageBox.Show(message.ToString(), Resources.FehlendeDaten, MessageBoxButtons.YesNo);

                if (result == DialogResult.Yes)
                {
                    // Values are written straight onto the listed data objects; the check passes
                    // only after all of them have a value.
                    this.Cursor = Cursors.WaitCursor;

                    if (schaechteFilter != null)
                    {
                        foreach (SchachtDO s in schaechteFilter)
                        {
                            // HasValue is checked again for each object, so only values that are
                            // still missing get the default of 1.0.
                            if (!s.SchachtLangzeitExt_ZulUeberstauvolumen.HasValue)
                            {
                                s.SchachtLangzeitExt_ZulUeberstauvolumen = 1.0;
                            }
                        }
                    }

                    if (speicherschaechteFilter != null)
                    {
                        foreach (SpeicherschachtDO s in speicherschaechteFilter)
                        {
                            if (!s.SchachtLangzeitExt_ZulUeberstauvolumen.HasValue)
                            {
                                s.SchachtLangzeitExt_ZulUeberstauvolumen = 1.0;
                            }
                        }
                    }

                    this.Cursor = Cursors.Default;
                }
                else
                {
                    returnValue = false;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Checks that every pipe has a rain intensity frequency. There is a single object kind
        /// here, so the text goes straight onto the header with no separate builder; one pipe is
        /// named, several are counted.
        /// </summary>
        private bool CheckConditions_AHA_HaeufigkeitRegenspendeExist()
        {
            if (CurrentEntity == null)
            {
                return false;
            }

            bool returnValue = true;

            var rohreFilter = CurrentEntity.EvdaniaSystem.GetList<RohrDO>(
                    delegate(RohrDO s)
                    {
                        return s.HaltungLangzeitExt_RegenspendeHaeufigkeit == null;
                    }
                );

            if (rohreFilter != null && rohreFilter.Count > 0)
            {
                StringBuilder message = this.InitFehlermeldung(); // Fehlermeldung Kopfzeile

                if (rohreFilter.Count == 1)
                {
                    message.Append(string.Format(Resources.LZHaltung_NichtAHAkonform, rohreFilter.First().Name));
                }
                else
                {
                    message.Append(string.Format(Resources.LZHaltungen_NichtAHAkonform, rohreFilter.Count.ToString()));
                }

                returnValue = false;

                System.Windows.Forms.MessageBox.Show(message.ToString(), Resources.LZDatenNichtAHAkonform, MessageBoxButtons.OK);
            }

            return returnValue;
        }

        /// <summary>
        /// Selects pipes whose building class and rain intensity frequency fail
        /// HaltungLangzeitExt.Check_AHAKonform, and reports them with the same texts as the
        /// existence check. It is called only after that check has passed.
        /// </summary>
        private bool CheckConditions_AHA_HaeufigkeitRegenspendeIstKonform()
        {
            if (CurrentEntity == null)
            {
                return false;
            }

            bool returnValue = true;

            var rohreFilter = CurrentEntity.EvdaniaSystem.GetList<RohrDO>(
                    delegate(RohrDO s)
                    {
                        return !HaltungLangzeitExt.Check_AHAKonform(s.HaltungLangzeitExt_Bebauungsklasse, s.HaltungLangzeitExt_RegenspendeHaeufigkeit);
                    }
                );

            if (rohreFilter != null && rohreFilter.Count > 0)
            {
                StringBuilder message = this.InitFehlermeldung(); // Fehlermeldung Kopfzeile
                
                if (rohreFilter.Count == 1)
                {
                    message.Append(string.Format(Resources.LZHaltung_NichtAHAkonform, rohreFilter.First().Name));
                }
                else
                {
                    message.Append(string.Format(Resources.LZHaltungen_NichtAHAkonform, rohreFilter.Count.ToString()));
                }

                returnValue = false;

                System.Windows.Forms.MessageBox.Show(message.ToString(), Resources.LZDatenNichtAHAkonform, MessageBoxButtons.OK);
            }

            return returnValue;
        }

        /// <summary>
        /// For DWA only the allowed surcharge frequency of shafts and storage shafts is required.
        /// Missing data always blocks the evaluation: the dialog has only an OK button, and the
        /// method returns false.
        /// </summary>
        private bool CheckConditions_DWA()
        {
            if (CurrentEntity == null)
            {
                return false;
            }

            bool returnValue = true;

            var schaechteFilter = CurrentEntity.EvdaniaSystem.GetList<SchachtDO>(
                    delegate(SchachtDO s)
                    {
                        return s.SchachtLangzeitExt_ZulUeberstauhaeufigkeit == null;
                    }
                );

            var speicherschaechteFilter = CurrentEntity.EvdaniaSystem.GetList<SpeicherschachtDO>(
                    delegate(SpeicherschachtDO s)
                    {
                        return s.SchachtLangzeitExt_ZulUeberstauhaeufigkeit == null;
                    }
                );

            if ((schaechteFilter != null && schaechteFilter.Count > 0) || (speicherschaechteFilter != null && speicherschaechteFilter.Count > 0))
            {
                StringBuilder message = this.InitFehlermeldung(); // Fehlermeldung Kopfzeile
                StringBuilder builder = new StringBuilder();

                if (schaechteFilter != null && schaechteFilter.Count > 0)
                {
                    if (schaechteFilter.Count == 1)
                    {
                        builder.Append(string.Format(Resources.LZInfoSchachtMissingVal_1, schaechteFilter.First().Name));
                    }
                    else
                    {
                        builder.Append(string.Format(Resources.LZInfoSchaechteMissingVal_1, schaechteFilter.Count.ToString()));
                    }
                }

                if (speicherschaechteFilter != null && speicherschaechteFilter.Count > 0)
                {
                    if (builder.Length > 0)
                    {
                        builder.Append("\n");
                    }
                    if (speicherschaechteFilter.Count == 1)
                    {
                        builder.Append(string.Format(Resources.LZInfoSpeicherschachtMissingVal_1, speicherschaechteFilter.First().Name));
                    }
                    else
                    {
                        builder.Append(string.Format(Resources.LZInfoSpeicherschaechteMissingVal_1, speicherschaechteFilter.Count.ToString()));
                    }
                }

                message.Append(builder);

                message.Append("\n\n");

                // The closing sentence is singular only when exactly one object in total is
                // affected. Example: 1 shaft and 0 storage shafts give singular; 1 and 1 give
                // plural.
                if (schaechteFilter.Count + speicherschaechteFilter.Count == 1)
                {
                    message.Append(Resources.DatenZuweisenSing);
                }
                else
                {
                    message.Append(Resources.DatenZuweisenPlur);
                }

                returnValue = false;

                System.Windows.Forms.MessageBox.Show(message.ToString(), Resources.FehlendeDaten, MessageBoxButtons.OK);
            }

            return returnValue;
        }

        /// <summary>
        /// Builds the shared header of the precondition messages, naming the evaluation type from
        /// the checked radio button, followed by a blank line.
        /// </summary>
        private StringBuilder InitFehlermeldung()
        {
            StringBuilder message = new StringBuilder();
            message.Append(string.Format(Resources.LangzeitInfoAllgFehlendeWerte, this.GetCurrentAuswertungsart()));
            
            message.Append("\n\n");

            return message;
        }

        /// <summary>
        /// Each report sets the maximum to the event count the manager reports and advances the bar
        /// by one step; PerformStep does not move the value beyond the maximum.
        /// </summary>
        void manager_ReportEvent(Evdania.Extran.Data.ExtranIO.LZReportEventArgs args)
        {
            progressAuswertung.Maximum = args.AnzahlEreignisse;
            progressAuswertung.Minimum = 0;
            progressAuswertung.Step = 1;
            progressAuswertung.PerformStep();
        }
        
        /// <summary>
        /// Opens the result database only if it exists; a click on the grey image does nothing.
        /// </summary>
        private void pboxAnzeigenInHV_Click(object sender, EventArgs e)
        {
            if ( CurrentEntity != null && (CurrentEntity as LangzeitParametersatzDO).ErgebnisdatenbankExistiert() == true )
            {
                (CurrentEntity as LangzeitParametersatzDO).ErgebnisdatenbankOeffnen();
            }
        }

        private void btnAktualisieren_Click(object sender, EventArgs e)
        {
            DoAktualisierung();        
        }

        /// <summary>
        /// Refresh steps: hide the run indicators, recount results from the entity, show progress
        /// while a simulation runs, detect when it has finished, load the log file and decide which
        /// panels to show. It ends by updating the picture box and the evaluate button, which
        /// depend on those results.
        /// </summary>
        private void DoAktualisierung()
        {
            lbStatusErgebnisse.Text = "";
            lbInfo.Visible = false;
            progressEreignisse.Visible = false;
            progressAuswertung.Visible = false;
            if (CurrentEntity != null)
            {
                LangzeitParametersatzDO lzRun = (CurrentEntity as LangzeitParametersatzDO);
                // The result flags must be refreshed before counting, or the count would reflect
                // an older state.
                lzRun.AktualisiereErgebnisVorhanden();

                countErg = (CurrentEntity as LangzeitParametersatzDO).GetAnzahlErgebnisseVorhanden();

                lbInfo.Visible = lzRun.IsSimulationRunning;
                progressEreignisse.Visible = lzRun.IsSimulationRunning;
                // The value is one ahead of the result count but capped at the maximum. Example:
                // maximum 11 and 4 results give 5; 10 results give 11.
                progressEreignisse.Value = (countErg + 1 < progressEreignisse.Maximum) ? (countErg + 1) : (progressEreignisse.Maximum);
                lbStatusErgebnisse.Text = String.Format(Resources.LZ_StatusErgebnisse, countErg, lzRun.GetAnzahlBerechnung());
                
                // Once the result count reaches the calculation count, the run counts as finished.
                // The timer is started if idle; if it is already running, the wait flag makes it
                // skip one refresh.
                if(countErg >= lzRun.GetAnzahlBerechnung() && lzRun.IsSimulationRunning)
                {
                    lzRun.IsSimulationRunning = false;

                    if (!timer1.Enabled)
                    {
                        timer1.Enabled = true;
                        fileWatcherWait = false;
                    }
                    else
                    {
                        fileWatcherWait = true;
                    }
                 }
                
                tboxStatusmeldung.Text = "";

                StringBuilder sFileString = new StringBuilder();

                // The simulation log is expected next to the model database file and is read as
                // Windows-1252 text.
                DirectoryInfo dInfo = new DirectoryInfo(Path.GetDirectoryName(lzRun.EvdaniaSystem.ModelDatabaseName));
                string sFilePath = Path.Combine(dInfo.FullName, "LZSimulationLog.txt");

                if (File.Exists(sFilePath))
                {
                    StreamReader sr = null;

                    try
                    {
                        sr = new StreamReader(sFilePath, Encoding.GetEncoding("Windows-1252"));

                        string line = "";
                        // Lines are joined with \n and no trailing newline, so an empty file gives
                        // an empty string and counts as no log.
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (sFileString.Length > 0)
                                sFileString.Append("\n");

                            sFileString.Append(line) ;
                        }
                    }
                    catch (Exception exc)
                    {
                        // A read failure is only logged; the view then behaves as if the log were
                        // empty or partly read.
                        Evdania.IO.Logger.Log.Message(exc); 
                    }
                    finally
                    {
                        // The reader is closed in finally so that the file is released even when
                        // reading fails.
                        if (sr != null)
                            sr.Close();
                    }
                }

                // Any log text shows the log panel, and it also disables the evaluate button,
                // because SetButtonAuswertungEnable requires an empty log box.
                bool bFound = sFileString.Length > 0;
                label1.Visible = bFound;
                tboxStatusmeldung.Visible = bFound;

                if (bFound)
                {
                    tboxStatusmeldung.Text = sFileString.ToString();
                }

                // The red notice is shown only when the simulation is not running and a log is
                // present.
                lbMeldungen.Visible = lzRun.IsSimulationRunning? false : bFound;

                groupBox1.Visible = false;
                // The mode choice appears only when there is no log and more events have results
                // than there are calculations. Example: 12 events with results and 10 calculations
                // show it.
                if (!bFound)
                {
                    int iErgCount = lzRun.GetSimpleEreignisListe().Where(e => e.ErgebnisVorhanden).Count();
                    int iEreignisCount = lzRun.GetAnzahlBerechnung();
                    if (iErgCount > 0 && iErgCount > iEreignisCount)
                    {
                        groupBox1.Visible = true;
                    }
                }
            }
            // Runs even when CurrentEntity is null, so both controls fall back to their default
            // states.
            RefreshPboxErgAnzeigenInHV();
            SetButtonAuswertungEnable();            
        }

        /// <summary>
        /// Image index 1 ("HE-View.jpg") is shown when the result database exists; otherwise index
        /// 0 ("HE-View_grau.jpg") is shown.
        /// </summary>
        private void RefreshPboxErgAnzeigenInHV()
        {
            if (CurrentEntity != null && (CurrentEntity as LangzeitParametersatzDO).ErgebnisdatenbankExistiert())
            {
                pboxAnzeigenInHv.Image = imageList1.Images[1];
                pboxAnzeigenInHv.Enabled = true;
            }
            else
            {
                pboxAnzeigenInHv.Image = imageList1.Images[0];
                pboxAnzeigenInHv.Enabled = true;
            }
        }

        /// <summary>
        /// The button starts disabled and is enabled only when all of these hold: no simulation
        /// running, an output file set, DWA or AHA checked, at least one result, every calculation
        /// has a result, and the log box is empty.
        /// </summary>
        private void SetButtonAuswertungEnable()
        {
            btnErzeugen.Enabled = false;
            
            if (CurrentEntity != null && CurrentEntity is LangzeitParametersatzDO)
            {
                LangzeitParametersatzDO lzRun = (CurrentEntity as LangzeitParametersatzDO);

                if (!lzRun.IsSimulationRunning && !string.IsNullOrEmpty(lzRun.ErgebnisAusgabedatei))
                {
                    if (rbDWA.Checked || rbAHA.Checked) 
                    {
                        if (lzRun.GetAnzahlBerechnung() <= lzRun.GetAnzahlErgebnisseVorhanden() && lzRun.GetAnzahlErgebnisseVorhanden() > 0 && tboxStatusmeldung.Text.Length == 0)
                        {
                            btnErzeugen.Enabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shared by both radio buttons. Switching fires it twice, once for the button being
        /// cleared and once for the one being checked, and each call writes whichever button is
        /// checked at that moment.
        /// </summary>
        private void rbDWA_AHA_CheckedChanged(object sender, EventArgs e)
        {
            if(CurrentEntity == null)
            {
                return;
            }

            LangzeitParametersatzDO lzRun = (CurrentEntity as LangzeitParametersatzDO);

            if (rbDWA.Checked)
            {
                lzRun.ArtAuswertung = Evdania.Extran.Data.DataObjects.ELangzeitArtAuswertung.DWA;
            }
            else if (rbAHA.Checked)
            {
                lzRun.ArtAuswertung = Evdania.Extran.Data.DataObjects.ELangzeitArtAuswertung.AHA;
            }
            
            SetButtonAuswertungEnable();
        }

        /// <summary>
        /// Returns the DWA text whenever AHA is not checked, including when neither button is
        /// checked.
        /// </summary>
        private string GetCurrentAuswertungsart()
        {
            if (rbAHA.Checked)
            {
                return rbAHA.Text;
            }
            else
            {
                return rbDWA.Text;
            }
        }

        /// <summary>
        /// After the output file name is edited, the image is recomputed so it reflects whether
        /// that database exists.
        /// </summary>
        private void ucErgebnisdatenbank_Validated(object sender, EventArgs e)
        {
            RefreshPboxErgAnzeigenInHV();
        }

        private void fileSystemWatcher1_OnChanged(object sender, FileSystemEventArgs e)
        {
            StartDelayedRefresh_FileChanged();
        }
        private void fileSystemWatcher1_Renamed(object sender, RenamedEventArgs e)
        {
            StartDelayedRefresh_FileChanged();
        }

        /// <summary>
        /// Each watcher event records its time and makes sure timer1 is running. A fresh start
        /// resets the tick count; the wait flag delays the next refresh so that a burst of writes
        /// is followed by a single refresh.
        /// </summary>
        private void StartDelayedRefresh_FileChanged()
        {
            bool bEnabled = fileSystemWatcher1.EnableRaisingEvents;
            if (!bEnabled)
            {
                // Turns the watcher back on if it is off, so later changes keep arriving.
                fileSystemWatcher1.EnableRaisingEvents = true;
            }
                        
            this.dtLastChange = DateTime.Now;
            if (CurrentEntity == null)
            {
                return;
            }

            if (!timer1.Enabled)
            {
                timer1.Enabled = true;
                timerCount = 0;
            }

            fileWatcherWait = true;
        }

        /// <summary>
        /// Example with the wait flag set after an event: tick 5 refreshes, tick 10 only clears the
        /// flag, and tick 15 refreshes. Without the flag, ticks 5, 10, 15 and so on all refresh.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {            
            timerCount++;
            if (fileWatcherWait && timerCount % 10 == 0)
            {
                fileWatcherWait = false;
            }
            else
            {
                if (timerCount % 5 == 0)
                {
                    if (CurrentEntity == null)
                    {
                        return;
                    }

                    this.DoAktualisierung();

                    // After 180 seconds with no file event, polling stops and the run is marked as
                    // not running, which also hides its progress indicators.
                    if ((DateTime.Now - this.dtLastChange).TotalSeconds > 180)
                    {
                        timerCount = 0;
                        timer1.Enabled = false;

                        LangzeitParametersatzDO lzRun = (CurrentEntity as LangzeitParametersatzDO);
                        lzRun.IsSimulationRunning = false;

                        lbInfo.Visible = false;
                        progressEreignisse.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Watching follows visibility, so no file events are handled while the control is hidden.
        /// </summary>
        private void UCLangzeitErgebnis_VisibleChanged(object sender, EventArgs e)
        {
            if (CurrentEntity == null)
            {
                return;
            }

            if (fileSystemWatcher1.EnableRaisingEvents != this.Visible)
            {
                if (this.Visible)
                {
                    LangzeitParametersatzDO lzRun = (CurrentEntity as LangzeitParametersatzDO);
                    // A missing output file name gets a default before the refresh, so the checks
                    // that need a file name can pass.
                    if (string.IsNullOrEmpty(lzRun.ErgebnisAusgabedatei))
                    {
                        lzRun.SetDefaultNameErgebnisAusgabedatei();
                    }

                    progressEreignisse.Maximum = lzRun.GetAnzahlBerechnung() + 1;
                    // The watcher path is set before EnableRaisingEvents is turned on below, so
                    // watching starts in the model database directory.
                    fileSystemWatcher1.Path = CurrentEntity.EvdaniaSystem.ModelDatabase.DatabaseDirectory;

                    DoAktualisierung();
                }
                fileSystemWatcher1.EnableRaisingEvents = this.Visible;
            }
        }

        private void rbAuswertgNurSelektierte_CheckedChanged(object sender, EventArgs e)
        {
            SetAuswertungModus();

        }

        private void rbAuswertgAlleVorhErgebnisse_CheckedChanged(object sender, EventArgs e)
        {
            SetAuswertungModus();
        }

        /// <summary>
        /// Writes the mode chosen by radio button into the entity; any state other than
        /// NurSelektierte checked is stored as AlleVorhandenen.
        /// </summary>
        private void SetAuswertungModus()
        {
            if (CurrentEntity != null)
            {
                LangzeitParametersatzDO lzRun = (CurrentEntity as LangzeitParametersatzDO);

                if (rbAuswertgNurSelektierte.Checked)
                {
                    lzRun.ArtAuswertungsmodus = global::Evdania.Extran.Data.DataObjects.EArtAuswertungsmodus.NurSelektierte;
                }
                else
                {
                    lzRun.ArtAuswertungsmodus = global::Evdania.Extran.Data.DataObjects.EArtAuswertungsmodus.AlleVorhandenen;
                }
            }
        }
    }
}
