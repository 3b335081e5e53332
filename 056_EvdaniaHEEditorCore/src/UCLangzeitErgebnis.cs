/*
 * Shows the result state of a long-term analysis parameter set and starts its evaluation.
 * DoAktualisierung rebuilds the progress bar, the status count, the run's log text and the button
 * states from CurrentEntity; Init, EntityChanged, visibility changes and timer1 ticks all call it.
 * A FileSystemWatcher on *.idbr files in the model database directory feeds
 * StartDelayedRefresh_FileChanged, which keeps timer1 refreshing every fifth tick until
 * CheckStopAktualisierung finds more than three minutes without a file event while no batch is
 * running. timerCount, fileWatcherWait and dtLastChange hold the state these methods share.
 * Erzeugen checks the result file name, the database, RegenreiheRef and the threshold settings
 * with the user, then runs LangzeitAuswertungsManager and reports its messages. Init must follow
 * setting CurrentEntity, and Uninit disposes the watcher until the next Init.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using Evdania.Gui.Forms;
using Evdania.IO;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Works on the CurrentEntity from the EvdaniaControlContainer base and casts it to the
    /// parameter set types it needs; several members return early when it is null.
    /// </summary>
    public class UCLangzeitErgebnis : EvdaniaControlContainer
    {
        /// <summary>
        /// Number of available results last counted by DoAktualisierung, used there for the
        /// progress value and the status text.
        /// </summary>
        private int countErg;

        /// <summary>
        /// Set by StartDelayedRefresh_FileChanged after a file event; timer1_Tick clears it on a
        /// tick whose count is a multiple of 10 and skips the refresh on that tick.
        /// </summary>
        private bool fileWatcherWait;

        /// <summary>
        /// Time of the last file event or of the last stop check; CheckStopAktualisierung turns the
        /// timer off once more than three minutes have passed since then, unless a batch is
        /// running. If it still holds its default value, the first check already counts as more
        /// than three minutes.
        /// </summary>
        private DateTime dtLastChange;

        /// <summary>
        /// Ticks of timer1 (1000 ms interval); reset to 0 only when a file event finds the timer
        /// switched off.
        /// </summary>
        private int timerCount;

        /// <summary>
        /// Owns the tooltip, timer, image list, property panels and unit labels created with it in
        /// InitializeComponent, and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private Button btnErzeugen;
        private ToolTip toolTip1;
        private ProgressBar progressAuswertung;
        private Label lbStatusErgebnisse;
        private ProgressBar progressEreignisse;
        private System.Windows.Forms.Timer timer1;
        private Label lbInfo;
        private ImageList imageList1;
        /// <summary>
        /// Replaced by a new instance in Init after Uninit has disposed it and set the field to
        /// null.
        /// </summary>
        private FileSystemWatcher fileSystemWatcher1;
        private EvdaniaUserControl ucErgebnisdatenbank;
        /// <summary>
        /// Read-only view of the run's log file; non-empty text also blocks btnErzeugen in
        /// SetButtonAuswertungEnable.
        /// </summary>
        private RichTextBox tboxStatusmeldung;
        private Label label1;
        private Label lbMeldungen;
        private GroupBox groupBox1;
        private RadioButton rbAuswertgAlleVorhErgebnisse;
        private RadioButton rbAuswertgNurSelektierte;
        private GroupBox groupBox2;
        private Button btnAnzeigenInHv;
        private Button btnBatchBeenden;
        private Label lblStoffgroesse;
        private Label lbStoffgroesseBericht;
        private EvdaniaPropertyPanel evdaniaPPzulSchachtueberstauvolArt;
        private Label lblZusSchachtÜberstauvolArt;
        private EvdaniaComboBox evdaniaCbZulSchachtUeberstVolArt;
        private EvdaniaPropertyPanel evdaniaPPZulSchachtUeberstauVolGlobal;
        private Label lblZulSchachtUeberstauVolGlobal;
        private EvdaniaLabel_Unit evdaniaLabel_Unit1;
        private EvdaniaTextBox txtZulSchachtUeberstauVolumenGlobal;
        private EvdaniaPropertyPanel evdaniaPpBagatellgrenzeUeberstau;
        private Label lblBagatellgrenzeUeberstau;
        private EvdaniaLabel_Unit evdaniaLabel_Unit2;
        private EvdaniaTextBox txtBagatellGrenzeSchachtUeberstau;
        private EvdaniaPropertyPanel evdaniaPpArtBagatellgrenzeUeberstau;
        private EvdaniaComboBox evdaniaVbArtBagatellgrenzeUeberstau;
        private Label lblArtBagatellgrenzeUeberstau;

        /// <summary>
        /// Shows the batch stop button only when HelperClassBase.HE7intern() returns true, and
        /// limits both the result file picker and the watcher to the .idbr extension.
        /// </summary>
        public UCLangzeitErgebnis()
        {
            InitializeComponent();

            this.btnBatchBeenden.Visible = HelperClassBase.HE7intern();

            this.ucErgebnisdatenbank.DefaultExt = ".idbr";
            this.ucErgebnisdatenbank.Dateifilter = EvdaniaInfo.ResultDatabaseFilterStrict;

            fileSystemWatcher1.Filter = "*.idbr";
        }

        /// <summary>
        /// Call this after CurrentEntity is set. It recreates the watcher if Uninit has disposed
        /// it, copies the entity's evaluation mode into the radio buttons, and refreshes progress,
        /// controls and status.
        /// </summary>
        public void Init()
        {
            // The new watcher is wired like the designer one, but EnableRaisingEvents and Path
            // stay unset until UCLangzeitErgebnis_VisibleChanged assigns them.
            if (fileSystemWatcher1 == null)
            {
                fileSystemWatcher1 = new FileSystemWatcher();
                fileSystemWatcher1.Filter = "*.idbr";
                fileSystemWatcher1.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite | NotifyFilters.LastAccess;
                // Raises watcher events on the UI thread, so the handlers can touch controls and
                // timer1 directly.
                fileSystemWatcher1.SynchronizingObject = this;
                fileSystemWatcher1.Changed += new FileSystemEventHandler(this.fileSystemWatcher1_OnChanged);
                fileSystemWatcher1.Created += new FileSystemEventHandler(this.fileSystemWatcher1_OnChanged);
                fileSystemWatcher1.Deleted += new FileSystemEventHandler(this.fileSystemWatcher1_OnChanged);
                fileSystemWatcher1.Renamed += new RenamedEventHandler(this.fileSystemWatcher1_Renamed);
            }

            // The Error handler is attached only here, so buffer overflows are handled only after
            // Init has run.
            fileSystemWatcher1.Error += new ErrorEventHandler(fileSystemWatcher1_Error);

            LangzeitParametersatzDO entity = this.CurrentEntity as LangzeitParametersatzDO;
            if (entity != null)
            {
                // Checking a radio button raises CheckedChanged, and SetAuswertungModus writes
                // back the mode that was just read.
                if (entity.ArtAuswertungsmodus == EArtAuswertungsmodus.nurSelektierteEreignisse)
                {
                    rbAuswertgNurSelektierte.Checked = true;
                }
                else
                {
                    rbAuswertgAlleVorhErgebnisse.Checked = true;
                }

                // For the QuantileLang kind the result file picker is disabled; the same kind also
                // keeps btnErzeugen and btnAnzeigenInHv disabled.
                if (entity.Art == ELangzeitArt.QuantileLang)
                {
                    ucErgebnisdatenbank.Enabled = false;
                }
                else
                {
                    ucErgebnisdatenbank.Enabled = true;
                }

                this.ucErgebnisdatenbank.BackColor = EvdaniaUserControl.NotOptionalColor;

                // InitProgressbar must set Maximum before DoAktualisierung writes a Value bounded
                // by it.
                this.InitProgressbar(entity);
                this.UpdateControls();
                this.DoAktualisierung();
            }

            // Runs even without a LangzeitParametersatzDO, in which case the label is only
            // cleared.
            this.InitStoffgroesseBericht();
        }

        /// <summary>
        /// Displays StoffgroesseBericht of the system's first EreignisbilanzierungEinstellungDO and
        /// creates that entity through CreateEntity when GetFirst returns null.
        /// </summary>
        private void InitStoffgroesseBericht()
        {
            this.lbStoffgroesseBericht.Text = string.Empty;

            if (this.CurrentEntity is LangzeitParametersatzDO entity)
            {
                EreignisbilanzierungEinstellungDO bEreignEinstellung = entity.EvdaniaSystem.GetFirst<EreignisbilanzierungEinstellungDO>();
                if (bEreignEinstellung == null)
                {
                    bEreignEinstellung = entity.EvdaniaSystem.CreateEntity<EreignisbilanzierungEinstellungDO>();
                }

                bEreignEinstellung.CheckInitDefaultStoffgroesseBericht();

                // Anzeige
                this.lbStoffgroesseBericht.Text = bEreignEinstellung.StoffgroesseBericht;
            }
        }

        /// <summary>
        /// After this, UCLangzeitErgebnis_VisibleChanged returns early because the field is null,
        /// until Init creates a new watcher.
        /// </summary>
        public void Uninit()
        {
            if (fileSystemWatcher1 != null)
            {
                fileSystemWatcher1.Dispose();
            }
            fileSystemWatcher1 = null;
        }

        /// <summary>
        /// Maximum is one above the expected count, and Value is the available count capped at the
        /// expected count. Example: 40 expected and 12 available give Maximum 41 and Value 12; 0
        /// expected gives Maximum 1 and Value 0.
        /// </summary>
        private void InitProgressbar(LangzeitParametersatzDO lzpar)
        {
            int maxErgebnisse = lzpar.GetAnzahlBerechnung();
            int anzahlErgebnisse = lzpar.GetAnzahlErgebnisseVorhanden();

            this.progressEreignisse.Minimum = 0;
            // The extra 1 leaves room for the countErg + 1 value that DoAktualisierung writes.
            this.progressEreignisse.Maximum = maxErgebnisse + 1;
            if (maxErgebnisse > 0)
            {
                this.progressEreignisse.Value = maxErgebnisse >= anzahlErgebnisse ? anzahlErgebnisse : maxErgebnisse;
            }
            else
            {
                this.progressEreignisse.Value = 0;
            }
        }

        /// <summary>
        /// Behandlung geänderter Entities.
        /// </summary>
        /// <param name="be">Geänderte Entity</param>
        public void EntityChanged(BusinessEntity be)
        {
            this.InitProgressbar(be as LangzeitParametersatzDO);
            this.DoAktualisierung();

            this.ucErgebnisdatenbank.RefreshDataBinding();
        }

        /// <summary>
        /// OnClick-Ereignis btnErzeugen
        /// </summary> 
        private void btnErzeugen_Click(object sender, EventArgs e)
        {
            this.Erzeugen();
        }

        /// <summary>
        /// Analyse (mehr)
        /// </summary> 
        private void Erzeugen(string filePathEinzelExport = null, int n = 0)
        {
            if (this.CurrentEntity == null)
            {
                return;
            }

            // Prüfung des Dateinames
            if (!CheckErgebnisDateiname(
              this.CurrentEntity as LangzeitParametersatzDO))
            {
                this.SetButtonAuswertungEnable();
                return;
            }

            LangzeitParametersatzDO entity = this.CurrentEntity as LangzeitParametersatzDO;

            // Testmodell
            if (entity.EvdaniaSystem.ModelDatabase == null || !entity.EvdaniaSystem.ModelDatabaseLoaded)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(Properties.Resources.DatenbankGeschlossen);
                this.ParentForm.Close();
                return;
            }

            // For the Ueberstauvolumen kind, Inselregen requires RegenreiheRef. The Bagatellgrenze
            // values are then compared with the permitted overflow volume; a conflict only warns,
            // and the run goes on when the user answers Yes.
            if (entity.Art == ELangzeitArt.Ueberstauvolumen)
            {
                if (entity.ArtUeberregnung == ELangzeitArtUeberregung.Inselregen
                  && entity.RegenreiheRef == null)
                {
                    MessageBox.Show(this, Properties.Resources.LzParamRegenreiheNichtGesetzt,
                      string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Global threshold against the global limit, or against 0 under
                // ZusaetzlichesVolumen. Example: a limit of 10 with a threshold of 12 warns under
                // GlobaleVorgabe; under ZusaetzlichesVolumen any threshold above 0 warns.
                if (entity.ArtBagatellgrenzeUeberstau == ESchachtBagatellgrenzeUeberstau.GlobaleVorgabe)
                {
                    if ((entity.ArtSchachtUeberstauvolumen == ESchachtUeberstauvolumen.GlobaleVorgabe)
                      || (entity.ArtSchachtUeberstauvolumen == ESchachtUeberstauvolumen.ZusaetzlichesVolumen))
                    {
                        double maximaleGlobaleBagatellgrenze = entity.ZulSchachtueberstauvolumen;
                        if (entity.ArtSchachtUeberstauvolumen == ESchachtUeberstauvolumen.ZusaetzlichesVolumen)
                        {
                            maximaleGlobaleBagatellgrenze = 0;
                        }

                        if (entity.BagatellgrenzeUeberstau > maximaleGlobaleBagatellgrenze
                          && MessageBox.Show(this, Properties.Resources.LzParamBagatellgrenzeGtUeberstauvolumenGlobal,
                          string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // für alle Schächte, deren bagatellegrenze > dem zulässigen überstauvolumen ist
                        var kn = entity.EvdaniaSystem.GetList<SchachtDO>(kn => entity.BagatellgrenzeUeberstau > kn.SchachtLangzeitExt_ZulUeberstauvolumen
                          && kn.SchachtLangzeitExt_ZulUeberstauvolumen != null);
                        var sp = entity.EvdaniaSystem.GetList<SpeicherbauwerkDO>(kn => entity.BagatellgrenzeUeberstau > kn.SchachtLangzeitExt_ZulUeberstauvolumen
                          && kn.SchachtLangzeitExt_ZulUeberstauvolumen != null);
                        int count = kn.Count + sp.Count;
                        if (count > 0
                          && (MessageBox.Show(this, string.Format(Properties.Resources.LzParamBagatellgrenzeGtUeberstauvolumen, count),
                          string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No))
                        {
                            return;
                        }
                    }
                }
                else if (entity.ArtBagatellgrenzeUeberstau == ESchachtBagatellgrenzeUeberstau.IndividuelleVorgabe)
                {
                    // globales zulässiges Überstauvolumen zum Vergleich
                    if ((entity.ArtSchachtUeberstauvolumen == ESchachtUeberstauvolumen.GlobaleVorgabe)
                      || (entity.ArtSchachtUeberstauvolumen == ESchachtUeberstauvolumen.ZusaetzlichesVolumen))
                    {
                        // Each object's own Bagatellgrenze is compared with the global permitted
                        // volume, or with 0 under ZusaetzlichesVolumen. Example: an object
                        // threshold of 3 against a global 2 counts that object.
                        double vergleichswert = entity.ZulSchachtueberstauvolumen;
                        if (entity.ArtSchachtUeberstauvolumen == ESchachtUeberstauvolumen.ZusaetzlichesVolumen)
                        {
                            vergleichswert = 0;
                        }

                        // für alle Schächte, deren bagatellegrenze > dem zulässigen überstauvolumen ist
                        var kn = entity.EvdaniaSystem.GetList<SchachtDO>(kn => kn.SchachtLangzeitExt_Bagatellgrenze > vergleichswert);
                        var sp = entity.EvdaniaSystem.GetList<SpeicherbauwerkDO>(kn => kn.SchachtLangzeitExt_Bagatellgrenze > vergleichswert);
                        int count = kn.Count + sp.Count;
                        if (count > 0
                          && (MessageBox.Show(this, string.Format(Properties.Resources.LzParamBagatellgrenzeGtUeberstauvolumen, count),
                          string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No))
                        {
                            return;
                        }
                    }
                    else
                    {
                        // für alle Schächte, deren bagatellegrenze > dem zulässigen überstauvolumen ist
                        var kn = entity.EvdaniaSystem.GetList<SchachtDO>(kn => kn.SchachtLangzeitExt_Bagatellgrenze
                          > kn.SchachtLangzeitExt_ZulUeberstauvolumen && kn.SchachtLangzeitExt_ZulUeberstauvolumen != null);
                        var sp = entity.EvdaniaSystem.GetList<SpeicherbauwerkDO>(kn => kn.SchachtLangzeitExt_Bagatellgrenze
                          > kn.SchachtLangzeitExt_ZulUeberstauvolumen && kn.SchachtLangzeitExt_ZulUeberstauvolumen != null);
                        int count = kn.Count + sp.Count;
                        if (count > 0
                          && (MessageBox.Show(this, string.Format(Properties.Resources.LzParamBagatellgrenzeGtUeberstauvolumen, count),
                          string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No))
                        {
                            return;
                        }
                    }
                }
            }

            // The Quantilen kind also requires RegenreiheRef.
            if (entity.Art == ELangzeitArt.Quantilen
              && entity.RegenreiheRef == null)
            {
                MessageBox.Show(this, Properties.Resources.LzParamRegenreiheNichtGesetzt,
                  string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Prüfung Berechnung
            LangzeitAuswertungChecker checker = new LangzeitAuswertungChecker(entity);

            // The overflow and quantile kinds check overflow volume data, then Bagatellgrenze
            // data. Because of short-circuiting, declining the first question skips the second.
            // All other kinds check the Haeufigkeit/Regenspende data instead.
            if (entity.Art == ELangzeitArt.Ueberstauvolumen || entity.Art == ELangzeitArt.Quantilen)
            {
                if (!this.CheckConditions_AHA_UeberstauvolumenExist(checker)
                  || !this.CheckConditions_AHA_BagatellgrenzeExist(checker))
                {
                    return;
                }
            }
            else
            {
                if (!this.CheckConditions_AHA_HaeufigkeitRegenspendeExist(checker)
                  || !this.CheckConditions_AHA_HaeufigkeitRegenspendeIstKonform(checker))
                {
                    return;
                }
            }

            this.Cursor = Cursors.WaitCursor;

            this.progressAuswertung.Visible = true;

            // Collects the manager's messages or a database exception message; an empty result
            // means the finished notice is shown.
            StringBuilder message = new StringBuilder();
            try
            {
                // DoEinzelergebnisExport is always true; the path and count come from the
                // parameters.
                LangzeitAuswertungsManager manager = new LangzeitAuswertungsManager() { DoEinzelergebnisExport = true, FilepathEinzelexport = filePathEinzelExport, EinzelexportN = n };
                // Subscribed only around Auswertung; each report advances progressAuswertung by
                // one step.
                manager.ReportEvent += new LangzeitAuswertungsManager.ReportEventHandler(manager_ReportEvent);

                manager.Auswertung(entity);

                manager.ReportEvent -= manager_ReportEvent;

                foreach (string s in manager.Meldungen)
                {
                    message.AppendLine(s);
                }
            }
            catch (EvdaniaDatabaseException exc)
            {
                Logger.Log.Message(exc);
                message.AppendLine(exc.Message);
            }
            this.progressAuswertung.Visible = false;
            this.Cursor = Cursors.Default;
            string errorMessage = message.ToString();
            // Any manager message replaces the finished notice, whether or not it describes an
            // error.
            if (string.IsNullOrEmpty(errorMessage))
            {
                MessageBox.Show(Properties.Resources.AnalysisFinished, Properties.Resources.Message);
            }
            else
            {
                MessageBox.Show(errorMessage, Properties.Resources.Message);
            }
        }

        /// <summary>
        /// With no message, the checker's result is returned as is. With a message, Yes sets the
        /// standard Bagatellgrenze and keeps the checker's result, and No forces false.
        /// </summary>
        private bool CheckConditions_AHA_BagatellgrenzeExist(LangzeitAuswertungChecker checker)
        {
            this.Cursor = Cursors.WaitCursor;

            bool check = checker.CheckConditions_AHA_BagatellegrenzeExist1(out string message);

            this.Cursor = Cursors.Default;

            // bei Fehlern den Nutzer fragen, ob die Standardbagatellgrenze gesetzt werden soll
            if (!string.IsNullOrEmpty(message))
            {
                if (MessageBox.Show(message, Properties.Resources.FehlendeDaten,
                  MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.Cursor = Cursors.WaitCursor;
                    checker.SetStandartBagatellgrenze();
                    this.Cursor = Cursors.Default;
                }
                else
                {
                    check = false;
                }
            }

            return check;
        }

        /// <summary>
        /// Same pattern as CheckConditions_AHA_BagatellgrenzeExist, but Yes sets the standard
        /// overflow volume.
        /// </summary>
        private bool CheckConditions_AHA_UeberstauvolumenExist(LangzeitAuswertungChecker checker)
        {
            this.Cursor = Cursors.WaitCursor;

            // prüfen, ob alle Schächte, welche an Knoten der aktiven Kanalnetze(-regenmodelle) angeschlossen
            // sind, ein gültiges Überstauvolumen aufweisen.
            bool check = checker.CheckConditions_AHA_UeberstauvolumenExist1(out string message);

            this.Cursor = Cursors.Default;

            // bei Fehlern den Nutzer fragen, ob das Standardüberstauvolumen gesetzt werden soll
            if (!string.IsNullOrEmpty(message))
            {
                if (MessageBox.Show(message, Properties.Resources.FehlendeDaten,
                  MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.Cursor = Cursors.WaitCursor;
                    checker.SetStandartUberstauvolumen();
                    this.Cursor = Cursors.Default;
                }
                else
                {
                    check = false;
                }
            }

            return check;
        }

        /// <summary>
        /// No question is asked: a message is only shown, and the checker's result decides alone.
        /// </summary>
        private bool CheckConditions_AHA_HaeufigkeitRegenspendeExist(LangzeitAuswertungChecker checker)
        {
            this.Cursor = Cursors.WaitCursor;

            bool check = checker.CheckConditions_AHA_HaeufigkeitRegenspendeExist(out string message);

            this.Cursor = Cursors.Default;

            // falls Ereignisdaten nicht AHA-konform, dann ist das Prüfergebnis false
            if (!string.IsNullOrEmpty(message))
            {
                MessageBox.Show(message, Properties.Resources.LZDatenNichtAHAkonform, MessageBoxButtons.OK);
            }

            return check;
        }

        /// <summary>
        /// Like CheckConditions_AHA_HaeufigkeitRegenspendeExist, but uses the checker's conformity
        /// test.
        /// </summary>
        private bool CheckConditions_AHA_HaeufigkeitRegenspendeIstKonform(LangzeitAuswertungChecker checker)
        {
            this.Cursor = Cursors.WaitCursor;

            bool check = checker.CheckConditions_AHA_HaeufigkeitRegenspendeIstKonform(out string message);

            this.Cursor = Cursors.Default;

            // falls Ereignisdaten nicht AHA-konform, dann ist das Prüfergebnis false
            if (!string.IsNullOrEmpty(message))
            {
                MessageBox.Show(message, Properties.Resources.LZDatenNichtAHAkonform, MessageBoxButtons.OK);
            }

            return check;
        }

        /// <summary>
        /// Handhabung der Ereignisse des Managers.
        /// </summary>
        /// <param name="args">Parameter des Ereignisses.</param>
        private void manager_ReportEvent(LZReportEventArgs args)
        {
            this.progressAuswertung.Maximum = args.AnzahlEreignisse;
            this.progressAuswertung.Minimum = 0;
            this.progressAuswertung.Step = 1;
            this.progressAuswertung.PerformStep();
        }

        /// <summary>
        /// Hides the status widgets first. For a LangzeitParametersatzDO it then recounts the
        /// available results, updates progress and status text, loads the log file and decides
        /// whether groupBox1 is visible. Both buttons are refreshed at the end, so they always see
        /// the log text just loaded.
        /// </summary>
        private void DoAktualisierung()
        {
            this.lbStatusErgebnisse.Text = "";
            this.lbInfo.Visible = false;
            this.progressEreignisse.Visible = false;
            this.progressAuswertung.Visible = false;

            if (this.CurrentEntity is LangzeitParametersatzDO lzpar)
            {
                this.btnBatchBeenden.Enabled = lzpar.BatchIsRunning;

                this.lbInfo.Visible = lzpar.IsSimulationRunning;

                // The entity's available-result state is refreshed before
                // GetAnzahlErgebnisseVorhanden counts it.
                lzpar.AktualisiereErgebnisVorhanden();
                countErg = lzpar.GetAnzahlErgebnisseVorhanden();

                this.progressEreignisse.Visible = lzpar.IsSimulationRunning;
                // Value is countErg + 1 capped at Maximum. With Maximum 41 (40 expected), 12
                // results give 13, and 40 or more give 41.
                this.progressEreignisse.Value = (countErg + 1) < this.progressEreignisse.Maximum ? (countErg + 1) : this.progressEreignisse.Maximum;

                this.lbStatusErgebnisse.Text = string.Format(Properties.Resources.LZ_StatusErgebnisse, countErg, lzpar.GetAnzahlBerechnung());

                // Once all expected results exist, the running flag is cleared but the timer stays
                // on, so ticks keep refreshing until CheckStopAktualisierung stops them.
                if (countErg >= lzpar.GetAnzahlBerechnung() && lzpar.IsSimulationRunning)
                {
                    lzpar.IsSimulationRunning = false;
                    if (!this.timer1.Enabled)
                    {
                        this.timer1.Enabled = true;
                    }
                }

                this.tboxStatusmeldung.Text = "";

                StringBuilder msg = new StringBuilder();
                string _logfileName = lzpar.GetLogfileName();
                // The log is read as Windows-1252 and its lines are joined with \n. A read error
                // is only logged and keeps the lines read so far.
                if (File.Exists(_logfileName))
                {
                    StreamReader file = null;
                    try
                    {
                        file = new StreamReader(_logfileName, Encoding.GetEncoding("Windows-1252"));
                        string line = "";
                        while ((line = file.ReadLine()) != null)
                        {
                            if (msg.Length > 0)
                            {
                                msg.Append("\n");
                            }
                            msg.Append(line);
                        }
                    }
                    catch (Exception exc)
                    {
                        Logger.Log.Message(exc);
                    }
                    finally
                    {
                        if (file != null)
                        {
                            file.Close();
                        }
                    }
                }

                // A non-empty log shows the text box and its label; lbMeldungen is shown only when
                // no simulation is running as well.
                bool anzLines = msg.Length > 0;

                this.label1.Visible = anzLines;
                this.tboxStatusmeldung.Visible = anzLines;

                if (anzLines)
                {
                    this.tboxStatusmeldung.Text = msg.ToString();
                }

                this.lbMeldungen.Visible = (!lzpar.IsSimulationRunning) && anzLines;

                this.groupBox1.Visible = false;

                // The mode radio buttons appear only with an empty log and more events with a
                // result than expected calculations, for example 45 results for 40 calculations.
                if (!anzLines)
                {
                    int anzErgebnisVorhanden = lzpar.GetSimpleEreignisListe().Count(e => e.ErgebnisVorhanden);
                    int anzErgebnisMaximal = lzpar.GetAnzahlBerechnung();

                    if (anzErgebnisVorhanden > 0
                      && anzErgebnisVorhanden > anzErgebnisMaximal)
                    {
                        this.groupBox1.Visible = true;
                    }
                }
            }

            this.RefreshBtnAnzeigenInHV();
            this.SetButtonAuswertungEnable();
        }

        /// <summary>
        /// Enables the button with image index 1 only when a result database exists and the kind is
        /// not QuantileLang; otherwise it shows index 0 and is disabled.
        /// </summary>
        private void RefreshBtnAnzeigenInHV()
        {
            if (this.CurrentEntity != null
              && (this.CurrentEntity as LangzeitParametersatzDO).ErgebnisdatenbankExistiert()
              && (this.CurrentEntity as LangzeitParametersatzDO).Art != ELangzeitArt.QuantileLang)
            {
                this.btnAnzeigenInHv.BackgroundImage = imageList1.Images[1];
                this.btnAnzeigenInHv.Enabled = true;
            }
            else
            {
                this.btnAnzeigenInHv.BackgroundImage = imageList1.Images[0];
                this.btnAnzeigenInHv.Enabled = false;
            }
        }

        /// <param name="lzpar">Eine Langzeitanalyse</param>
        /// <returns>Ergebnis des Namenstests.</returns>
        private static bool CheckErgebnisDateiname(LangzeitParametersatzDO lzpar)
        {
            if (string.IsNullOrEmpty(lzpar.ErgebnisAusgabedatei))
            {
                return false;
            }
            if (Path.GetFileName(lzpar.ErgebnisAusgabedatei).ToLower() == Path.GetFileName(lzpar.EvdaniaSystem.ModelDatabaseName).ToLower())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Enabled only when no simulation is running, the file name passes, at least one result
        /// exists and no fewer than expected, the log text is empty, and the kind is not
        /// QuantileLang. Example: 39 of 40 results keeps it disabled.
        /// </summary>
        private void SetButtonAuswertungEnable()
        {
            this.btnErzeugen.Enabled = false;

            if (this.CurrentEntity != null && this.CurrentEntity is LangzeitParametersatzDO entity)
            {
                if (!(entity.IsSimulationRunning) &&
                  CheckErgebnisDateiname(entity) &&
                  entity.GetAnzahlBerechnung() <= entity.GetAnzahlErgebnisseVorhanden() &&
                  entity.GetAnzahlErgebnisseVorhanden() > 0 &&
                  this.tboxStatusmeldung.Text.Length == 0 &&
                  entity.Art != ELangzeitArt.QuantileLang)
                {
                    this.btnErzeugen.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Re-evaluates the viewer button after the result file name has been edited.
        /// </summary>
        private void ucErgebnisdatenbank_Validated(object sender, EventArgs e)
        {
            this.RefreshBtnAnzeigenInHV();
        }

        /// <summary>
        /// Created, Changed and Deleted events all lead to the same delayed refresh.
        /// </summary>
        private void fileSystemWatcher1_OnChanged(object sender, FileSystemEventArgs e)
        {
            this.StartDelayedRefresh_FileChanged();
        }

        private void fileSystemWatcher1_Renamed(object sender, RenamedEventArgs e)
        {
            this.StartDelayedRefresh_FileChanged();
        }

        /// <summary>
        /// Only for a model database on a network is a buffer overflow treated as a file change;
        /// other errors are ignored.
        /// </summary>
        private void fileSystemWatcher1_Error(object sender, ErrorEventArgs e)
        {
            if (this.CurrentEntity == null)
            {
                return;
            }

            if (this.CurrentEntity.EvdaniaSystem.ModelDatabase.DateiAufNetzwerk)
            {
                if (e.GetException().GetType() == typeof(System.IO.InternalBufferOverflowException))
                {
                    this.StartDelayedRefresh_FileChanged();
                }
            }
        }

        /// <summary>
        /// dtLastChange is updated even without an entity, which postpones the three-minute stop.
        /// The tick count restarts only when the timer was off, so a burst of events does not keep
        /// resetting it.
        /// </summary>
        private void StartDelayedRefresh_FileChanged()
        {
            this.dtLastChange = DateTime.Now;

            if (this.CurrentEntity == null)
            {
                return;
            }

            if (!this.timer1.Enabled)
            {
                this.timerCount = 0;

                this.timer1.Enabled = true;
            }

            this.fileWatcherWait = true;
        }

        /// <summary>
        /// OnTick Ereignis Timer
        /// </summary> 
        private void timer1_Tick(object sender, EventArgs e)
        {
            // At 1000 ms per tick, every fifth tick refreshes. While fileWatcherWait is set, the
            // next tick that is a multiple of 10 only clears the flag. Example: after an event,
            // tick 5 refreshes, tick 10 only clears the flag, and tick 15 refreshes again.
            this.timerCount++;

            if (this.fileWatcherWait && (this.timerCount % 10) == 0)
            {
                this.fileWatcherWait = false;
                return;
            }

            // Aktualisierung mit timer1 aller 5 Sekunden
            if ((this.timerCount % 5) == 0)
            {
                if (this.CurrentEntity == null)
                {
                    return;
                }

                this.DoAktualisierung();
                this.CheckStopAktualisierung();
            }
        }

        /// <summary>
        /// Runs after each timed refresh. Past 180 seconds it restarts the interval and, unless a
        /// batch is running, stops the timer and clears the running flag and its display.
        /// </summary>
        private void CheckStopAktualisierung()
        {
            if ((DateTime.Now - this.dtLastChange).TotalSeconds > 3 * 60)
            {
                this.dtLastChange = DateTime.Now;

                SerienParametersatzDO entity = this.CurrentEntity as SerienParametersatzDO;
                if (!entity.BatchIsRunning)
                {
                    this.timer1.Enabled = false;

                    entity.IsSimulationRunning = false;
                    this.lbInfo.Visible = false;
                    this.progressEreignisse.Visible = false;
                }
            }
        }

        /// <summary>
        /// When the control becomes visible, the watcher is pointed at the model database
        /// directory, the progress maximum is reset to expected + 1, and the view is refreshed. The
        /// watcher raises events only while the control is visible.
        /// </summary>
        private void UCLangzeitErgebnis_VisibleChanged(object sender, EventArgs e)
        {
            if (this.CurrentEntity == null || fileSystemWatcher1 == null)
            {
                return;
            }

            if (this.Visible)
            {
                LangzeitParametersatzDO entity = this.CurrentEntity as LangzeitParametersatzDO;
                this.progressEreignisse.Maximum = entity.GetAnzahlBerechnung() + 1;

                this.fileSystemWatcher1.Path = this.CurrentEntity.EvdaniaSystem.ModelDatabase.DatabaseDirectory;

                this.DoAktualisierung();
            }

            this.fileSystemWatcher1.EnableRaisingEvents = this.Visible;
        }

        private void rbAuswertgNurSelektierte_CheckedChanged(object sender, EventArgs e)
        {
            this.SetAuswertungModus();
        }

        private void rbAuswertgAlleVorhErgebnisse_CheckedChanged(object sender, EventArgs e)
        {
            this.SetAuswertungModus();
        }

        /// <summary>
        /// Both radio buttons call this. Checked rbAuswertgNurSelektierte means selected events
        /// only; otherwise all events with a result are used.
        /// </summary>
        private void SetAuswertungModus()
        {
            if (this.CurrentEntity != null)
            {
                (this.CurrentEntity as SerienParametersatzDO).ArtAuswertungsmodus = this.rbAuswertgNurSelektierte.Checked == true ? EArtAuswertungsmodus.nurSelektierteEreignisse : EArtAuswertungsmodus.alleEreignisseMitErgebnis;
            }
        }

        /// <summary>
        /// Tries ErgebnisdatenbankOeffnen first and starts StarterHEViewer only when that returns
        /// false.
        /// </summary>
        private void btnAnzeigenInHv_Click(object sender, EventArgs e)
        {
            if (this.CurrentEntity is RechenlaufBasisDO entity)
            {
                if (entity.ErgebnisdatenbankExistiert())
                {
                    if (!entity.ErgebnisdatenbankOeffnen())
                    {
                        // HEViewer öffnen
                        StarterHEViewer.StartFromParametersatz(entity);
                    }
                }
            }
        }

        /// <summary>
        /// After confirmation, stops the batch and disables the button; DoAktualisierung enables it
        /// again while BatchIsRunning stays true.
        /// </summary>
        private void btnBatchBeenden_Click(object sender, EventArgs e)
        {
            if (this.CurrentEntity != null)
            {
                if (MessageBox.Show(Properties.Resources.FrageBatchBeenden, Properties.Resources.Frage,
                  MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    (this.CurrentEntity as LangzeitParametersatzDO).BatchStoppen();
                    this.btnBatchBeenden.Enabled = false;
                }
            }
        }

        /// <summary>
        /// The global permitted-volume field is editable only under GlobaleVorgabe, and the global
        /// threshold field only when its kind is GlobaleVorgabe; both are disabled without an
        /// entity.
        /// </summary>
        internal void UpdateControls()
        {
            this.SetButtonAuswertungEnable();

            LangzeitParametersatzDO entity = this.CurrentEntity as LangzeitParametersatzDO;

            bool gg = entity != null && entity.ArtSchachtUeberstauvolumen == ESchachtUeberstauvolumen.GlobaleVorgabe;
            this.txtZulSchachtUeberstauVolumenGlobal.Enabled = gg;

            this.txtBagatellGrenzeSchachtUeberstau.Enabled = entity != null && entity.ArtBagatellgrenzeUeberstau == ESchachtBagatellgrenzeUeberstau.GlobaleVorgabe;
        }

        /// <summary>
        /// fileSystemWatcher1 is not part of components; Uninit disposes it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, applies localized resources, binds the property panels and the
        /// file picker to LangzeitParametersatzDO members, sets timer1 to 1000 ms and wires the
        /// watcher with events enabled and UI-thread marshalling.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCLangzeitErgebnis));
            this.btnErzeugen = new Button();
            this.toolTip1 = new ToolTip(this.components);
            this.btnAnzeigenInHv = new Button();
            this.lbStoffgroesseBericht = new Label();
            this.progressAuswertung = new ProgressBar();
            this.lbStatusErgebnisse = new Label();
            this.progressEreignisse = new ProgressBar();
            this.lbInfo = new Label();
            this.ucErgebnisdatenbank = new EvdaniaUserControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.imageList1 = new ImageList(this.components);
            this.fileSystemWatcher1 = new FileSystemWatcher();
            this.tboxStatusmeldung = new RichTextBox();
            this.label1 = new Label();
            this.lbMeldungen = new Label();
            this.groupBox1 = new GroupBox();
            this.rbAuswertgAlleVorhErgebnisse = new RadioButton();
            this.rbAuswertgNurSelektierte = new RadioButton();
            this.groupBox2 = new GroupBox();
            this.evdaniaPpBagatellgrenzeUeberstau = new EvdaniaPropertyPanel(this.components);
            this.lblBagatellgrenzeUeberstau = new Label();
            this.evdaniaLabel_Unit2 = new EvdaniaLabel_Unit(this.components);
            this.txtBagatellGrenzeSchachtUeberstau = new EvdaniaTextBox();
            this.evdaniaPpArtBagatellgrenzeUeberstau = new EvdaniaPropertyPanel(this.components);
            this.evdaniaVbArtBagatellgrenzeUeberstau = new EvdaniaComboBox();
            this.lblArtBagatellgrenzeUeberstau = new Label();
            this.evdaniaPPZulSchachtUeberstauVolGlobal = new EvdaniaPropertyPanel(this.components);
            this.lblZulSchachtUeberstauVolGlobal = new Label();
            this.evdaniaLabel_Unit1 = new EvdaniaLabel_Unit(this.components);
            this.txtZulSchachtUeberstauVolumenGlobal = new EvdaniaTextBox();
            this.evdaniaPPzulSchachtueberstauvolArt = new EvdaniaPropertyPanel(this.components);
            this.evdaniaCbZulSchachtUeberstVolArt = new EvdaniaComboBox();
            this.lblZusSchachtÜberstauvolArt = new Label();
            this.lblStoffgroesse = new Label();
            this.btnBatchBeenden = new Button();
            ((ISupportInitialize)this.fileSystemWatcher1).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.evdaniaPpBagatellgrenzeUeberstau.SuspendLayout();
            ((ISupportInitialize)this.txtBagatellGrenzeSchachtUeberstau).BeginInit();
            this.evdaniaPpArtBagatellgrenzeUeberstau.SuspendLayout();
            this.evdaniaPPZulSchachtUeberstauVolGlobal.SuspendLayout();
            ((ISupportInitialize)this.txtZulSchachtUeberstauVolumenGlobal).BeginInit();
            this.evdaniaPPzulSchachtueberstauvolArt.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnErzeugen
            // 
            resources.ApplyResources(this.btnErzeugen, "btnErzeugen");
            this.btnErzeugen.Name = "btnErzeugen";
            this.toolTip1.SetToolTip(this.btnErzeugen, resources.GetString("btnErzeugen.ToolTip"));
            this.btnErzeugen.UseVisualStyleBackColor = true;
            this.btnErzeugen.Click += new EventHandler(this.btnErzeugen_Click);
            // 
            // btnAnzeigenInHv
            // 
            resources.ApplyResources(this.btnAnzeigenInHv, "btnAnzeigenInHv");
            this.btnAnzeigenInHv.Name = "btnAnzeigenInHv";
            this.toolTip1.SetToolTip(this.btnAnzeigenInHv, resources.GetString("btnAnzeigenInHv.ToolTip"));
            this.btnAnzeigenInHv.UseVisualStyleBackColor = true;
            this.btnAnzeigenInHv.Click += new EventHandler(this.btnAnzeigenInHv_Click);
            // 
            // lbStoffgroesseBericht
            // 
            this.lbStoffgroesseBericht.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbStoffgroesseBericht, "lbStoffgroesseBericht");
            this.lbStoffgroesseBericht.Name = "lbStoffgroesseBericht";
            this.toolTip1.SetToolTip(this.lbStoffgroesseBericht, resources.GetString("lbStoffgroesseBericht.ToolTip"));
            // 
            // progressAuswertung
            // 
            resources.ApplyResources(this.progressAuswertung, "progressAuswertung");
            this.progressAuswertung.Name = "progressAuswertung";
            // 
            // lbStatusErgebnisse
            // 
            resources.ApplyResources(this.lbStatusErgebnisse, "lbStatusErgebnisse");
            this.lbStatusErgebnisse.Name = "lbStatusErgebnisse";
            // 
            // progressEreignisse
            // 
            resources.ApplyResources(this.progressEreignisse, "progressEreignisse");
            this.progressEreignisse.Name = "progressEreignisse";
            // 
            // lbInfo
            // 
            resources.ApplyResources(this.lbInfo, "lbInfo");
            this.lbInfo.Name = "lbInfo";
            // 
            // ucErgebnisdatenbank
            // 
            this.ucErgebnisdatenbank.DataClass = "LangzeitParametersatzDO";
            this.ucErgebnisdatenbank.DataMember = "ErgebnisAusgabedatei";
            this.ucErgebnisdatenbank.DefaultExtMandatory = true;
            resources.ApplyResources(this.ucErgebnisdatenbank, "ucErgebnisdatenbank");
            this.ucErgebnisdatenbank.DisplayNameLabel = "Langzeit Ergebnisdatenbank";
            this.ucErgebnisdatenbank.FillComboWithChild = false;
            this.ucErgebnisdatenbank.GesamteBreite = false;
            this.ucErgebnisdatenbank.IndexDataControl = 3;
            this.ucErgebnisdatenbank.IstDateinameExport = true;
            this.ucErgebnisdatenbank.IstDateinameImport = false;
            this.ucErgebnisdatenbank.IstVerzeichnis = false;
            this.ucErgebnisdatenbank.Isy_DisplayMember = "WertBedeutung";
            this.ucErgebnisdatenbank.Isy_Nullable = true;
            this.ucErgebnisdatenbank.Isy_TypeName = null;
            this.ucErgebnisdatenbank.Isy_ValueMember = null;
            this.ucErgebnisdatenbank.KeineEinheit = false;
            this.ucErgebnisdatenbank.Multiline = false;
            this.ucErgebnisdatenbank.Name = "ucErgebnisdatenbank";
            this.ucErgebnisdatenbank.RefCombo_EntityInListCondition = null;
            this.ucErgebnisdatenbank.ReferenzAlsCombobox = false;
            this.ucErgebnisdatenbank.ReferenzAlsComboboxNullable = false;
            this.ucErgebnisdatenbank.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucErgebnisdatenbank.StringAlsCombobox = false;
            this.ucErgebnisdatenbank.UseCompatibleTextRendering = false;
            this.ucErgebnisdatenbank.Validated += new EventHandler(this.ucErgebnisdatenbank_Validated);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "HE-V@16px_grey.png");
            this.imageList1.Images.SetKeyName(1, "HE-V@16px.png");
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite | NotifyFilters.LastAccess;
            this.fileSystemWatcher1.SynchronizingObject = this;
            this.fileSystemWatcher1.Changed += new FileSystemEventHandler(this.fileSystemWatcher1_OnChanged);
            this.fileSystemWatcher1.Created += new FileSystemEventHandler(this.fileSystemWatcher1_OnChanged);
            this.fileSystemWatcher1.Deleted += new FileSystemEventHandler(this.fileSystemWatcher1_OnChanged);
            this.fileSystemWatcher1.Renamed += new RenamedEventHandler(this.fileSystemWatcher1_Renamed);
            // 
            // tboxStatusmeldung
            // 
            resources.ApplyResources(this.tboxStatusmeldung, "tboxStatusmeldung");
            this.tboxStatusmeldung.Name = "tboxStatusmeldung";
            this.tboxStatusmeldung.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lbMeldungen
            // 
            resources.ApplyResources(this.lbMeldungen, "lbMeldungen");
            this.lbMeldungen.ForeColor = Color.Red;
            this.lbMeldungen.Name = "lbMeldungen";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbAuswertgAlleVorhErgebnisse);
            this.groupBox1.Controls.Add(this.rbAuswertgNurSelektierte);
            this.groupBox1.FlatStyle = FlatStyle.Flat;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rbAuswertgAlleVorhErgebnisse
            // 
            resources.ApplyResources(this.rbAuswertgAlleVorhErgebnisse, "rbAuswertgAlleVorhErgebnisse");
            this.rbAuswertgAlleVorhErgebnisse.Name = "rbAuswertgAlleVorhErgebnisse";
            this.rbAuswertgAlleVorhErgebnisse.UseVisualStyleBackColor = true;
            this.rbAuswertgAlleVorhErgebnisse.CheckedChanged += new EventHandler(this.rbAuswertgAlleVorhErgebnisse_CheckedChanged);
            // 
            // rbAuswertgNurSelektierte
            // 
            resources.ApplyResources(this.rbAuswertgNurSelektierte, "rbAuswertgNurSelektierte");
            this.rbAuswertgNurSelektierte.Checked = true;
            this.rbAuswertgNurSelektierte.Name = "rbAuswertgNurSelektierte";
            this.rbAuswertgNurSelektierte.TabStop = true;
            this.rbAuswertgNurSelektierte.UseVisualStyleBackColor = true;
            this.rbAuswertgNurSelektierte.CheckedChanged += new EventHandler(this.rbAuswertgNurSelektierte_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.evdaniaPpBagatellgrenzeUeberstau);
            this.groupBox2.Controls.Add(this.evdaniaPpArtBagatellgrenzeUeberstau);
            this.groupBox2.Controls.Add(this.evdaniaPPZulSchachtUeberstauVolGlobal);
            this.groupBox2.Controls.Add(this.evdaniaPPzulSchachtueberstauvolArt);
            this.groupBox2.Controls.Add(this.lbStoffgroesseBericht);
            this.groupBox2.Controls.Add(this.lblStoffgroesse);
            this.groupBox2.FlatStyle = FlatStyle.Flat;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // evdaniaPpBagatellgrenzeUeberstau
            // 
            this.evdaniaPpBagatellgrenzeUeberstau.Controls.Add(this.lblBagatellgrenzeUeberstau);
            this.evdaniaPpBagatellgrenzeUeberstau.Controls.Add(this.evdaniaLabel_Unit2);
            this.evdaniaPpBagatellgrenzeUeberstau.Controls.Add(this.txtBagatellGrenzeSchachtUeberstau);
            this.evdaniaPpBagatellgrenzeUeberstau.DataClass = "LangzeitParametersatzDO";
            this.evdaniaPpBagatellgrenzeUeberstau.DataMember = "BagatellgrenzeUeberstau";
            resources.ApplyResources(this.evdaniaPpBagatellgrenzeUeberstau, "evdaniaPpBagatellgrenzeUeberstau");
            this.evdaniaPpBagatellgrenzeUeberstau.FillComboWithChild = false;
            this.evdaniaPpBagatellgrenzeUeberstau.IstDateinameExport = false;
            this.evdaniaPpBagatellgrenzeUeberstau.IstDateinameImport = false;
            this.evdaniaPpBagatellgrenzeUeberstau.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaPpBagatellgrenzeUeberstau.Isy_Nullable = true;
            this.evdaniaPpBagatellgrenzeUeberstau.Isy_TypeName = null;
            this.evdaniaPpBagatellgrenzeUeberstau.Isy_ValueMember = null;
            this.evdaniaPpBagatellgrenzeUeberstau.Name = "evdaniaPpBagatellgrenzeUeberstau";
            this.evdaniaPpBagatellgrenzeUeberstau.RefCombo_EntityInListCondition = null;
            this.evdaniaPpBagatellgrenzeUeberstau.ReferenzAlsCombobox = false;
            this.evdaniaPpBagatellgrenzeUeberstau.StringAlsCombobox = false;
            this.evdaniaPpBagatellgrenzeUeberstau.UseCompatibleTextRendering = false;
            // 
            // lblBagatellgrenzeUeberstau
            // 
            resources.ApplyResources(this.lblBagatellgrenzeUeberstau, "lblBagatellgrenzeUeberstau");
            this.lblBagatellgrenzeUeberstau.Name = "lblBagatellgrenzeUeberstau";
            // 
            // evdaniaLabel_Unit2
            // 
            resources.ApplyResources(this.evdaniaLabel_Unit2, "evdaniaLabel_Unit2");
            this.evdaniaLabel_Unit2.DataMember = null;
            this.evdaniaLabel_Unit2.Name = "evdaniaLabel_Unit2";
            this.evdaniaLabel_Unit2.NameEvdaniaComponent = null;
            // 
            // txtBagatellGrenzeSchachtUeberstau
            // 
            resources.ApplyResources(this.txtBagatellGrenzeSchachtUeberstau, "txtBagatellGrenzeSchachtUeberstau");
            this.txtBagatellGrenzeSchachtUeberstau.Name = "txtBagatellGrenzeSchachtUeberstau";
            this.txtBagatellGrenzeSchachtUeberstau.NameEvdaniaComponent = null;
            // 
            // evdaniaPpArtBagatellgrenzeUeberstau
            // 
            this.evdaniaPpArtBagatellgrenzeUeberstau.Controls.Add(this.evdaniaVbArtBagatellgrenzeUeberstau);
            this.evdaniaPpArtBagatellgrenzeUeberstau.Controls.Add(this.lblArtBagatellgrenzeUeberstau);
            this.evdaniaPpArtBagatellgrenzeUeberstau.DataClass = "LangzeitParametersatzDO";
            this.evdaniaPpArtBagatellgrenzeUeberstau.DataMember = "ArtBagatellgrenzeUeberstau";
            resources.ApplyResources(this.evdaniaPpArtBagatellgrenzeUeberstau, "evdaniaPpArtBagatellgrenzeUeberstau");
            this.evdaniaPpArtBagatellgrenzeUeberstau.FillComboWithChild = false;
            this.evdaniaPpArtBagatellgrenzeUeberstau.IstDateinameExport = false;
            this.evdaniaPpArtBagatellgrenzeUeberstau.IstDateinameImport = false;
            this.evdaniaPpArtBagatellgrenzeUeberstau.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaPpArtBagatellgrenzeUeberstau.Isy_Nullable = true;
            this.evdaniaPpArtBagatellgrenzeUeberstau.Isy_TypeName = null;
            this.evdaniaPpArtBagatellgrenzeUeberstau.Isy_ValueMember = null;
            this.evdaniaPpArtBagatellgrenzeUeberstau.Name = "evdaniaPpArtBagatellgrenzeUeberstau";
            this.evdaniaPpArtBagatellgrenzeUeberstau.RefCombo_EntityInListCondition = null;
            this.evdaniaPpArtBagatellgrenzeUeberstau.ReferenzAlsCombobox = false;
            this.evdaniaPpArtBagatellgrenzeUeberstau.StringAlsCombobox = false;
            this.evdaniaPpArtBagatellgrenzeUeberstau.UseCompatibleTextRendering = false;
            // 
            // evdaniaVbArtBagatellgrenzeUeberstau
            // 
            this.evdaniaVbArtBagatellgrenzeUeberstau.FormattingEnabled = true;
            resources.ApplyResources(this.evdaniaVbArtBagatellgrenzeUeberstau, "evdaniaVbArtBagatellgrenzeUeberstau");
            this.evdaniaVbArtBagatellgrenzeUeberstau.Name = "evdaniaVbArtBagatellgrenzeUeberstau";
            this.evdaniaVbArtBagatellgrenzeUeberstau.NameEvdaniaComponent = null;
            // 
            // lblArtBagatellgrenzeUeberstau
            // 
            resources.ApplyResources(this.lblArtBagatellgrenzeUeberstau, "lblArtBagatellgrenzeUeberstau");
            this.lblArtBagatellgrenzeUeberstau.Name = "lblArtBagatellgrenzeUeberstau";
            // 
            // evdaniaPPZulSchachtUeberstauVolGlobal
            // 
            this.evdaniaPPZulSchachtUeberstauVolGlobal.Controls.Add(this.lblZulSchachtUeberstauVolGlobal);
            this.evdaniaPPZulSchachtUeberstauVolGlobal.Controls.Add(this.evdaniaLabel_Unit1);
            this.evdaniaPPZulSchachtUeberstauVolGlobal.Controls.Add(this.txtZulSchachtUeberstauVolumenGlobal);
            this.evdaniaPPZulSchachtUeberstauVolGlobal.DataClass = "LangzeitParametersatzDO";
            this.evdaniaPPZulSchachtUeberstauVolGlobal.DataMember = "ZulSchachtueberstauvolumen";
            resources.ApplyResources(this.evdaniaPPZulSchachtUeberstauVolGlobal, "evdaniaPPZulSchachtUeberstauVolGlobal");
            this.evdaniaPPZulSchachtUeberstauVolGlobal.FillComboWithChild = false;
            this.evdaniaPPZulSchachtUeberstauVolGlobal.IstDateinameExport = false;
            this.evdaniaPPZulSchachtUeberstauVolGlobal.IstDateinameImport = false;
            this.evdaniaPPZulSchachtUeberstauVolGlobal.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaPPZulSchachtUeberstauVolGlobal.Isy_Nullable = true;
            this.evdaniaPPZulSchachtUeberstauVolGlobal.Isy_TypeName = null;
            this.evdaniaPPZulSchachtUeberstauVolGlobal.Isy_ValueMember = null;
            this.evdaniaPPZulSchachtUeberstauVolGlobal.Name = "evdaniaPPZulSchachtUeberstauVolGlobal";
            this.evdaniaPPZulSchachtUeberstauVolGlobal.RefCombo_EntityInListCondition = null;
            this.evdaniaPPZulSchachtUeberstauVolGlobal.ReferenzAlsCombobox = false;
            this.evdaniaPPZulSchachtUeberstauVolGlobal.StringAlsCombobox = false;
            this.evdaniaPPZulSchachtUeberstauVolGlobal.UseCompatibleTextRendering = false;
            // 
            // lblZulSchachtUeberstauVolGlobal
            // 
            resources.ApplyResources(this.lblZulSchachtUeberstauVolGlobal, "lblZulSchachtUeberstauVolGlobal");
            this.lblZulSchachtUeberstauVolGlobal.Name = "lblZulSchachtUeberstauVolGlobal";
            // 
            // evdaniaLabel_Unit1
            // 
            resources.ApplyResources(this.evdaniaLabel_Unit1, "evdaniaLabel_Unit1");
            this.evdaniaLabel_Unit1.DataMember = null;
            this.evdaniaLabel_Unit1.Name = "evdaniaLabel_Unit1";
            this.evdaniaLabel_Unit1.NameEvdaniaComponent = null;
            // 
            // txtZulSchachtUeberstauVolumenGlobal
            // 
            resources.ApplyResources(this.txtZulSchachtUeberstauVolumenGlobal, "txtZulSchachtUeberstauVolumenGlobal");
            this.txtZulSchachtUeberstauVolumenGlobal.Name = "txtZulSchachtUeberstauVolumenGlobal";
            this.txtZulSchachtUeberstauVolumenGlobal.NameEvdaniaComponent = null;
            // 
            // evdaniaPPzulSchachtueberstauvolArt
            // 
            this.evdaniaPPzulSchachtueberstauvolArt.Controls.Add(this.evdaniaCbZulSchachtUeberstVolArt);
            this.evdaniaPPzulSchachtueberstauvolArt.Controls.Add(this.lblZusSchachtÜberstauvolArt);
            this.evdaniaPPzulSchachtueberstauvolArt.DataClass = "LangzeitParametersatzDO";
            this.evdaniaPPzulSchachtueberstauvolArt.DataMember = "ArtSchachtUeberstauvolumen";
            resources.ApplyResources(this.evdaniaPPzulSchachtueberstauvolArt, "evdaniaPPzulSchachtueberstauvolArt");
            this.evdaniaPPzulSchachtueberstauvolArt.FillComboWithChild = false;
            this.evdaniaPPzulSchachtueberstauvolArt.IstDateinameExport = false;
            this.evdaniaPPzulSchachtueberstauvolArt.IstDateinameImport = false;
            this.evdaniaPPzulSchachtueberstauvolArt.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaPPzulSchachtueberstauvolArt.Isy_Nullable = true;
            this.evdaniaPPzulSchachtueberstauvolArt.Isy_TypeName = null;
            this.evdaniaPPzulSchachtueberstauvolArt.Isy_ValueMember = null;
            this.evdaniaPPzulSchachtueberstauvolArt.Name = "evdaniaPPzulSchachtueberstauvolArt";
            this.evdaniaPPzulSchachtueberstauvolArt.RefCombo_EntityInListCondition = null;
            this.evdaniaPPzulSchachtueberstauvolArt.ReferenzAlsCombobox = false;
            this.evdaniaPPzulSchachtueberstauvolArt.StringAlsCombobox = false;
            this.evdaniaPPzulSchachtueberstauvolArt.UseCompatibleTextRendering = false;
            // 
            // evdaniaCbZulSchachtUeberstVolArt
            // 
            this.evdaniaCbZulSchachtUeberstVolArt.FormattingEnabled = true;
            resources.ApplyResources(this.evdaniaCbZulSchachtUeberstVolArt, "evdaniaCbZulSchachtUeberstVolArt");
            this.evdaniaCbZulSchachtUeberstVolArt.Name = "evdaniaCbZulSchachtUeberstVolArt";
            this.evdaniaCbZulSchachtUeberstVolArt.NameEvdaniaComponent = null;
            // 
            // lblZusSchachtÜberstauvolArt
            // 
            resources.ApplyResources(this.lblZusSchachtÜberstauvolArt, "lblZusSchachtÜberstauvolArt");
            this.lblZusSchachtÜberstauvolArt.Name = "lblZusSchachtÜberstauvolArt";
            // 
            // lblStoffgroesse
            // 
            resources.ApplyResources(this.lblStoffgroesse, "lblStoffgroesse");
            this.lblStoffgroesse.Name = "lblStoffgroesse";
            // 
            // btnBatchBeenden
            // 
            resources.ApplyResources(this.btnBatchBeenden, "btnBatchBeenden");
            this.btnBatchBeenden.Name = "btnBatchBeenden";
            this.btnBatchBeenden.UseVisualStyleBackColor = true;
            this.btnBatchBeenden.Click += new EventHandler(this.btnBatchBeenden_Click);
            // 
            // UCLangzeitErgebnis
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.btnBatchBeenden);
            this.Controls.Add(this.btnAnzeigenInHv);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lbMeldungen);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tboxStatusmeldung);
            this.Controls.Add(this.ucErgebnisdatenbank);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.progressEreignisse);
            this.Controls.Add(this.lbStatusErgebnisse);
            this.Controls.Add(this.progressAuswertung);
            this.Controls.Add(this.btnErzeugen);
            this.Name = "UCLangzeitErgebnis";
            this.VisibleChanged += new EventHandler(this.UCLangzeitErgebnis_VisibleChanged);
            ((ISupportInitialize)this.fileSystemWatcher1).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.evdaniaPpBagatellgrenzeUeberstau.ResumeLayout(false);
            this.evdaniaPpBagatellgrenzeUeberstau.PerformLayout();
            ((ISupportInitialize)this.txtBagatellGrenzeSchachtUeberstau).EndInit();
            this.evdaniaPpArtBagatellgrenzeUeberstau.ResumeLayout(false);
            this.evdaniaPPZulSchachtUeberstauVolGlobal.ResumeLayout(false);
            this.evdaniaPPZulSchachtUeberstauVolGlobal.PerformLayout();
            ((ISupportInitialize)this.txtZulSchachtUeberstauVolumenGlobal).EndInit();
            this.evdaniaPPzulSchachtueberstauvolArt.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
