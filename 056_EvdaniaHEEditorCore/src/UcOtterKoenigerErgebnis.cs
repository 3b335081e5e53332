/*
 * Shows and drives the result stage of a parameter set: how many per-event result databases exist,
 * whether the simulation is still running, the simulator's log text, and a maximum evaluation that
 * merges the result databases into one output database. Init and EntityChanged set up the event
 * progress bar and then call DoAktualisierung, which reads the entity and its log file and sets
 * what is visible and enabled. While the control is visible, a file watcher on the model database
 * directory reacts to changes in *.idbr files and starts timer1. The timer then refreshes every
 * fifth tick and stops about 180 seconds after the last file event, unless a batch is running.
 * btnErzeugen resolves the paths of all result databases and steps a Maximalauswertung through
 * them, showing progress.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Extran.Gui;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Properties;
using Evdania.Viewer;
using Evdania.IO.Logger;
using Evdania.Basestructures;

namespace Evdania.HE_Editor.Core
{
    public partial class UcOtterKoenigerErgebnis : EvdaniaControlContainer
    {

        /// <summary>
        /// Number of existing results counted at the last refresh; it sets the event progress bar.
        /// </summary>
        private int countErg = 0;
        /// <summary>
        /// Set by every file event; it makes the next tick at a multiple of 10 skip its refresh.
        /// </summary>
        private bool fileWatcherWait = false;
        /// <summary>
        /// Time of the last file event or of the last 180-second stop check. It is
        /// DateTime.MinValue until the first file event, so an earlier stop check always exceeds
        /// the limit.
        /// </summary>
        private DateTime dtLastChange;

        /// <summary>
        /// Ticks since the timer was last started by a file event; it is not reset when
        /// DoAktualisierung starts the timer.
        /// </summary>
        private int timerCount = 0;

        public UcOtterKoenigerErgebnis()
        {
            InitializeComponent();
            // The batch-end button exists only when HE7intern returns true.
            btnBatchBeenden.Visible = HelperClassBase.HE7intern();

            ucErgebnisdatenbank.Dateifilter = EvdaniaInfo.ResultDatabaseFilterStrict;
            ucErgebnisdatenbank.DefaultExt = ".idbr";
            // The watcher filter matches the default extension, so only result database files
            // trigger refreshes.
            fileSystemWatcher1.Filter = "*.idbr";
        }

        internal void Init()
        {
            if (CurrentEntity != null)
            {
                OtterKoenigerParametersatzDO okpar = CurrentEntity as OtterKoenigerParametersatzDO;
                // Setting Checked raises rbAuswertgNurSelektierte_CheckedChanged when the state
                // changes, which writes the mode back to the entity.
                if (okpar.ArtAuswertungsmodus == EArtAuswertungsmodus.nurSelektierteEreignisse)
                {
                    rbAuswertgNurSelektierte.Checked = true;
                }
                else
                {
                    rbAuswertgAlleVorhErgebnisse.Checked = true;
                }
                InitProgressbar(okpar);
                DoAktualisierung();
            }
        }

        private void InitProgressbar(OtterKoenigerParametersatzDO lzpar)
        { 
            //auswertung OK
            progressEreignisse.Minimum = 0;
            // The maximum is one above the calculation count, so DoAktualisierung can set countErg
            // + 1. For example, 4 calculations give a maximum of 5.
            progressEreignisse.Maximum = lzpar.GetAnzahlBerechnung() + 1;
            int countergebnisse = lzpar.GetAnzahlErgebnisseVorhanden();
            if (lzpar.GetAnzahlBerechnung() > 0)
            {
                // The value is capped at the calculation count: with 4 calculations, 6 existing
                // results give 4 and 2 results give 2.
                progressEreignisse.Value = lzpar.GetAnzahlBerechnung() >= countergebnisse ? countergebnisse : lzpar.GetAnzahlBerechnung();
            }
            else
            {
                progressEreignisse.Value = 0;
            }
        }

        public void EntityChanged(BusinessEntity be)
        {
            //auswertung OK
            InitProgressbar(be as OtterKoenigerParametersatzDO);
            // The progress maximum must be rebuilt first, because DoAktualisierung sets the bar
            // value against it.
            DoAktualisierung();
            //status noch alle OK
            ucErgebnisdatenbank.RefreshDataBinding();
        }

        private void btnErzeugen_Click(object sender, EventArgs e)
        {
            if (CurrentEntity == null)
                return;

            // Without an output file name the button state is checked again, which disables the
            // button, and nothing is evaluated.
            if (string.IsNullOrEmpty((CurrentEntity as OtterKoenigerParametersatzDO).ErgebnisAusgabedatei))
            {
                SetButtonAuswertungEnable();
                return;
            }
            OtterKoenigerParametersatzDO okpar = CurrentEntity as OtterKoenigerParametersatzDO;

            Cursor = Cursors.WaitCursor;
            progressAuswertung.Visible = true;
            StringBuilder sbFehlermeldung = new StringBuilder();
            try
            {
                Maximalauswertung maximalauswertung = new Maximalauswertung();

                List<string> dateinamen = new List<string>();

                // Only events that have a result are used. In "selected only" mode the event must
                // also have Berechnen set. The query runs lazily in the foreach below.
                IEnumerable<OtterKoenigerEreignisDO> ereignisList =
                    okpar.GetSimpleEreignisListe().Where(er =>
                        er.ErgebnisVorhanden &&
                        (okpar.ArtAuswertungsmodus != EArtAuswertungsmodus.nurSelektierteEreignisse
                        || er.Berechnen));

                // The trailing backslash lets relative names be joined by concatenation, for
                // example directory "Modell" plus "erg1.idbr" gives "Modell\erg1.idbr".
                string databaseDirectoryWithSeparator = okpar.EvdaniaSystem.ModelDatabase.DatabaseDirectory + @"\";
                foreach (OtterKoenigerEreignisDO er in ereignisList)
                {
                    string ergdb = er.Ergebnisdatenbank();

                    // Rooted paths are used as given.
                    if (!Path.IsPathRooted(ergdb))
                        ergdb = databaseDirectoryWithSeparator + ergdb;

                    dateinamen.Add(ergdb);
                }

                Vergleichsfunktion vergl = Vergleichsfunktion.Maximum;


                string outputfile = Path.IsPathRooted(okpar.ErgebnisAusgabedatei) ?
                    okpar.ErgebnisAusgabedatei :
                    databaseDirectoryWithSeparator + okpar.ErgebnisAusgabedatei;

                try
                {
                    // The progress bar steps once only when Start returns true, then once for each
                    // file that NextFile processes. DoEvents lets the bar repaint during the loop.
                    if (maximalauswertung.Start(outputfile, "EXTRAN", okpar.Kommentar,
                        dateinamen, vergl))
                    {
                        progressAuswertung.PerformStep();
                        while (maximalauswertung.NextFile())
                        {
                            progressAuswertung.PerformStep();
                            Application.DoEvents();
                        }
                    }
                }
                catch (InvalidDataException exc)
                {
                    // This error is shown at once but is not collected, so the finished message
                    // still follows it.
                    Logger.Log.Message(exc);
                    MessageBox.Show(exc.Message);
                }
                finally
                {
                    // Loeschen der Locking-Datei.
                    maximalauswertung.Manager.Close();
                }
            }
            catch (EvdaniaDatabaseException exc)
            {
                // Collected database errors replace the finished message at the end.
                sbFehlermeldung.AppendLine(exc.Message);
            }

            // Cursor and progress bar are restored only after both catch paths.
            progressAuswertung.Visible = false;
            Cursor = Cursors.Default;

            string fehlermeldung = sbFehlermeldung.ToString();
            if (string.IsNullOrEmpty(fehlermeldung))
            {
                MessageBox.Show(Resources.AnalysisFinished,
                    Resources.Message);
            }
            else
            {
                MessageBox.Show(fehlermeldung,
                    Resources.Message);
            }
        }

        private void btnAnzeigenInHv_Click(object sender, EventArgs e)
        {
            RechenlaufBasisDO rechenlauf = CurrentEntity as RechenlaufBasisDO;

            // The entity is cast to the RechenlaufBasisDO base type, so nothing happens when the
            // cast fails or no result database exists.
            if (rechenlauf != null && rechenlauf.ErgebnisdatenbankExistiert())
            {
                // When opening returns false, the viewer is started from the parameter set
                // instead.
                if (!rechenlauf.ErgebnisdatenbankOeffnen())
                {
                    StarterHEViewer.StartFromParametersatz(rechenlauf);
                }
            }
        }

        /// <summary>
        /// Holt sich Informationen aus der Datenbank und fuellt die Anzeige neu
        /// </summary>
        private void DoAktualisierung()
        {
            // Labels and progress bars are reset first, so they stay hidden when no entity is set.
            lbStatusErgebnisse.Text = "";

            lbInfo.Visible = false;
            progressEreignisse.Visible = false;
            progressAuswertung.Visible = false;

            if (CurrentEntity != null)
            {
                OtterKoenigerParametersatzDO myEntity = CurrentEntity as OtterKoenigerParametersatzDO;

                this.btnBatchBeenden.Enabled = myEntity.BatchIsRunning;
                // Result flags are refreshed before counting, so countErg reflects the files on
                // disk.
                myEntity.AktualisiereErgebnisVorhanden();
                countErg = myEntity.GetAnzahlErgebnisseVorhanden();

                lbInfo.Visible = myEntity.IsSimulationRunning;
                progressEreignisse.Visible = myEntity.IsSimulationRunning;

                // The value is countErg + 1 capped at the maximum: with a maximum of 5, 2 results
                // give 3 and 6 results give 5.
                this.progressEreignisse.Value =
                    (this.countErg + 1) < this.progressEreignisse.Maximum ? this.countErg + 1 : this.progressEreignisse.Maximum;

                lbStatusErgebnisse.Text = string.Format(Resources.LZ_StatusErgebnisse, countErg, myEntity.GetAnzahlBerechnung());

                // Once all calculations have results, the running flag is cleared and the timer is
                // started so refreshing continues until CheckStopAktualisierung stops it.
                if (this.countErg >= myEntity.GetAnzahlBerechnung() && myEntity.IsSimulationRunning)
                {
                    myEntity.IsSimulationRunning = false;
                    if (!timer1.Enabled)
                    {
                        timer1.Enabled = true;
                    }
                }
                tboxStatusmeldung.Text = "";
                StringBuilder sb = new StringBuilder();

                string logfile = myEntity.GetLogfileName();
                string line;

                if (System.IO.File.Exists(logfile))
                {
                    System.IO.StreamReader sr = null;
                    try
                    {
                        // The whole log file is read as Windows-1252 and its lines are joined with
                        // "\n", without a trailing newline. A read error is logged, and the lines
                        // read before it are kept.
                        sr = new System.IO.StreamReader(logfile,
                            System.Text.Encoding.GetEncoding("Windows-1252"));
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (sb.Length > 0)
                            {
                                sb.Append("\n");
                            }
                            sb.Append(line);
                        }
                    }
                    catch(Exception exc)
                    {
                        Logger.Log.Message(exc);
                    }
                    finally
                    {
                        if (sr != null)
                        {
                            sr.Close();
                        }
                    }
                }

                // Any non-empty log text counts as a message. An empty or missing log file counts
                // as none.
                bool istFehlermeldung = sb.Length > 0;

                label1.Visible = istFehlermeldung;
                tboxStatusmeldung.Visible = istFehlermeldung;
                if (istFehlermeldung)
                {
                    tboxStatusmeldung.Text = sb.ToString();
                }

                // Die Meldung soll nicht angezeigt werden, wenn noch eine Simulation laeuft.
                lbMeldungen.Visible = !myEntity.IsSimulationRunning & istFehlermeldung;

                groupBox1.Visible = false;

                // The mode choice is offered only when there are no log messages and more events
                // have results than are to be calculated, for example 5 with results against 3.
                if (!istFehlermeldung)
                {
                    int anzahlMitErgebnis =
                        myEntity.GetSimpleEreignisListe().Where(e => e.ErgebnisVorhanden).Count();
                    int anzahlBerechnung = myEntity.GetAnzahlBerechnung();
                    if (anzahlMitErgebnis > 0 && anzahlMitErgebnis > anzahlBerechnung)
                    {
                        groupBox1.Visible = true;
                    }
                }
            }
            // SetButtonAuswertungEnable depends on tboxStatusmeldung.Text, which is set above, so
            // it must run after the refresh.
            RefreshBtnAnzeigenInHV();
            SetButtonAuswertungEnable();
        }

        private void RefreshBtnAnzeigenInHV()
        {
            // The button is enabled in both branches; only the image (index 1 or 0) shows whether
            // the result database exists.
            if (CurrentEntity != null &&
                (CurrentEntity as OtterKoenigerParametersatzDO).ErgebnisdatenbankExistiert())
            {
                btnAnzeigenInHv.Image = imageList1.Images[1];
                btnAnzeigenInHv.Enabled = true;
            }
            else
            {
                btnAnzeigenInHv.Image = imageList1.Images[0];
                btnAnzeigenInHv.Enabled = true;
            }
        }

        private void SetButtonAuswertungEnable()
        {
            // The button is disabled by default and enabled only when every condition holds. For
            // example, 3 calculations, 3 results and no log text enable it, while 0 results keep
            // it disabled even with 0 calculations.
            btnErzeugen.Enabled = false;
            if (CurrentEntity is OtterKoenigerParametersatzDO)
            {
                OtterKoenigerParametersatzDO inpu = CurrentEntity as OtterKoenigerParametersatzDO;
                if (!inpu.IsSimulationRunning &&
                    !string.IsNullOrEmpty(inpu.ErgebnisAusgabedatei) &&
                    inpu.GetAnzahlBerechnung() <= inpu.GetAnzahlErgebnisseVorhanden() &&
                    inpu.GetAnzahlErgebnisseVorhanden() > 0 &&
                    tboxStatusmeldung.Text.Length == 0)
                {
                    btnErzeugen.Enabled = true;
                }
            }
        }

        private void ucErgebnisdatenbank_Validated(object sender, EventArgs e)
        {
            RefreshBtnAnzeigenInHV();
        }

        /// <summary>
        /// The watcher's SynchronizingObject is this control, so these handlers run on the UI
        /// thread.
        /// </summary>
        private void fileSystemWatcher1_OnChanged(object sender, FileSystemEventArgs e)
        {
            StartDelayedRefresh_FileChanged();
        }

        private void fileSystemWatcher1_Renamed(object sender, RenamedEventArgs e)
        {
            StartDelayedRefresh_FileChanged();
        }

        private void StartDelayedRefresh_FileChanged()
        {
            // The timestamp is updated even without an entity, which delays the 180-second stop.
            dtLastChange = DateTime.Now;
            if (this.CurrentEntity == null)
                return;

            // The tick counter is reset only when the timer is started here, not when it is
            // already running.
            if (!timer1.Enabled)
            {
                timerCount = 0;
                timer1.Enabled = true;
            }

            fileWatcherWait = true;
            return;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timerCount++;

            // Tracing from a fresh start at one tick per second: tick 5 refreshes. At tick 10, if
            // a file event set the flag, the flag is cleared and the refresh is skipped, so the
            // next refresh is at tick 15.
            if (fileWatcherWait && timerCount % 10 == 0)
            {
                //vor dem ersten aktualisieren noch etwas warten, bis der Simulator richtig laeuft
                //und nicht eine Logdatei von einem anderen Lauf geloescht hat.
                fileWatcherWait = false;
                return;
            }

            // The entity is re-read every fifth tick, roughly every 5 seconds at the designer's
            // 1000 ms interval.
            if (timerCount % 5 == 0)
            {
                if (CurrentEntity == null)
                    return;

                DoAktualisierung();

                CheckStopAktualisierung();
            }
        }

        private void CheckStopAktualisierung()
        {
            TimeSpan elapsed = DateTime.Now - this.dtLastChange;

            // After more than 180 seconds without a file event the timestamp is reset. The timer
            // is stopped only when no batch runs; otherwise the check repeats after another 180
            // seconds.
            if (elapsed.TotalSeconds>180.0)
            {
                dtLastChange = DateTime.Now;

                //Timer stoppen bzw nicht starten
                SerienParametersatzDO lzpar = this.CurrentEntity as SerienParametersatzDO;
                if (!lzpar.BatchIsRunning)
                {
                    timer1.Enabled = false;
                    lzpar.IsSimulationRunning = false;
                    lbInfo.Visible = false;
                    this.progressEreignisse.Visible = false;
                }
            }
        }

        private void UcOtterKoenigerErgebnis_VisibleChanged(object sender, EventArgs e)
        {
            if (CurrentEntity == null) return;

            // The watcher runs only while the control is visible, and the control acts only when
            // the two states differ.
            if (fileSystemWatcher1.EnableRaisingEvents != this.Visible)
            {
                if (this.Visible)
                {
                    OtterKoenigerParametersatzDO lzpar = this.CurrentEntity as OtterKoenigerParametersatzDO;
                    this.progressEreignisse.Maximum = lzpar.GetAnzahlBerechnung() + 1;
                    // The path must be set before events are enabled, so the watcher monitors the
                    // model database directory.
                    fileSystemWatcher1.Path = CurrentEntity.EvdaniaSystem.ModelDatabase.DatabaseDirectory;
                    DoAktualisierung();
                }
                fileSystemWatcher1.EnableRaisingEvents = this.Visible;
            }
        }

        private void btnBatchBeenden_Click(object sender, EventArgs e)
        {
            if (CurrentEntity != null)
            {
                DialogResult dr = MessageBox.Show(Resources.FrageBatchBeenden,
                                                  Resources.Frage,
                                                  MessageBoxButtons.YesNo,
                                                  MessageBoxIcon.Question);
                // Only a Yes answer stops the batch. Both validations below run either way.
                if (dr == DialogResult.Yes)
                {
                    (CurrentEntity as OtterKoenigerParametersatzDO).BatchStoppen();
                    btnBatchBeenden.Enabled = false;
                }
                (CurrentEntity as OtterKoenigerParametersatzDO).Validate();
                (this.ParentForm as IFrmSerienParametersatz).ValidateCurrentEntity();
            }
        }

        private void rbAuswertgNurSelektierte_CheckedChanged(object sender, EventArgs e)
        {
            SetAuswertungModus();
        }

        private void SetAuswertungModus()
        {
            // The mode follows the "selected only" radio button; when that button is not checked,
            // all events with results are used.
            if (CurrentEntity != null)
                (CurrentEntity as SerienParametersatzDO).ArtAuswertungsmodus =
                    rbAuswertgNurSelektierte.Checked ?
                        EArtAuswertungsmodus.nurSelektierteEreignisse :
                        EArtAuswertungsmodus.alleEreignisseMitErgebnis;
        }
    }
}
