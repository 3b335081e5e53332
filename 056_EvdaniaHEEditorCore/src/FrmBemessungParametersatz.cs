/*
 * Edits one design parameter set (BemessungParametersatzDO) and runs its iterative design
 * calculation on a background thread. Property edits, record navigation and re-enabling the
 * controls all lead to ValidateCurrentEntity, which revalidates the entity and then recomputes
 * which buttons and the profile list are enabled. The simulation button saves the database,
 * optionally deletes an existing result database and starts the worker thread. A one-second timer
 * polls that thread, keeps the buttons disabled while it runs, and at the end shows the message
 * the worker left in Meldung.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;

using Evdania.IO;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Basestructures;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Dialog für Bemessungsparametersätze
    /// </summary>
    public class FrmBemessungParametersatz : ObjectBemessungParameter
    {
        #region Variablen

        /// <summary>
        /// timer1
        /// </summary>
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// title
        /// </summary>
        private string title;

        /// <summary>
        /// Worker thread to do background work
        /// </summary>
        private Thread workerThread;
        #endregion

        #region Konstruktoren

        /// <summary>
        /// Konstruktor
        /// </summary>
        public FrmBemessungParametersatz()
        {
            this.InitializeComponent();

            // Read after InitializeComponent so it holds the designer's caption; Timer1_Tick
            // appends a running notice to it and restores it afterwards.
            this.title = this.Text;
            this.timer1 = new System.Windows.Forms.Timer();
            // The worker's state is polled once per second.
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.Timer1_Tick);

            // These run after InitializeComponent, so they replace the designer's ".idbf"
            // extension and filter for the result file.
            this.ucErgebnisAusgabedatei.DefaultExt = ".idbr";
            this.ucErgebnisAusgabedatei.Dateifilter = EvdaniaInfo.ResultDatabaseFilter;

            // The debug checkbox appears only when HE7intern returns true; StartBemessung passes
            // its Checked state to BemessungIterativ.
            this.chkDebugModus.Visible = HelperClassBase.HE7intern();
        }
        #endregion

        //Zwischenergebnisse, die nach der Bemessung gelöscht werden können
        private List<string> zwischenErgebnisse2Delete = new List<string>();

        #region Methoden

        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            // Changing the EXTRAN parameter set resets the result output file to the default name
            // the entity derives.
            if (e.PropertyName == "ExtranParametersatz")
            {
                this.SetErgebnisAusgabedatei();
            }

            // Revalidates after every property change so the button states follow each edit.
            this.ValidateCurrentEntity();
        }

        public void SetErgebnisAusgabedatei()
        {
            if (this.currentEntity is BemessungParametersatzDO parametersatz)
            {
                parametersatz.SetDefaultNameErgebnisAusgabedatei();
            }
        }

        /// <summary>
        /// Wechsel des Datensatzes
        /// </summary>
        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);

            this.ValidateCurrentEntity();
        }

        /// <summary>
        /// EnableUserControls
        /// </summary>
        /// <param name="bEnable">bEnable</param>
        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);

            // Button states are recomputed only when enabling; disabling does not revalidate.
            if (bEnable)
            {
                this.ValidateCurrentEntity();
            }
        }

        /// <summary>
        /// Aktuelle Entity neu überprüfen
        /// </summary>
        public override void ValidateCurrentEntity()
        {
            base.ValidateCurrentEntity();

            if (this.currentEntity != null)
            {
                // Validate runs before InitButtons, which reads parametersatz.Error to decide
                // whether a simulation may start.
                this.currentEntity.Validate();
            }

            this.InitButtons();
            this.InitProfil();
        }

        private void InitButtons()
        {
            if (this.currentEntity != null)
            {
                BemessungParametersatzDO parametersatz = currentEntity;

                // Showing and taking over results both need an existing result database, so both
                // buttons share this state.
                this.btnResult.Enabled = parametersatz.ErgebnisdatenbankExistiert();
                this.btnÜbernehmen.Enabled = this.btnResult.Enabled;

                // Simulation needs an empty Error text, a non-empty name and a true
                // CheckHaltungen.
                this.btnSimulation.Enabled = parametersatz.Error.Length == 0 
                    && !String.IsNullOrEmpty(parametersatz.Name)
                    && parametersatz.CheckHaltungen();
            }
            else
            {
                this.btnResult.Enabled = false;
                this.btnÜbernehmen.Enabled = false;
                this.btnSimulation.Enabled = false;
            }
        }

        private void btnSimulation_Click(object sender, EventArgs e)
        {
            // Revalidates first because the button may have been enabled by an older state.
            this.ValidateCurrentEntity();
            if (this.currentEntity is BemessungParametersatzDO parametersatz)
            {
                if (!parametersatz.CheckHaltungen())
                {
                    return;
                }

                if (!this.CheckEntityName(null))
                {
                    return;
                }

                try
                {
                    if (HelperClassDialog.SimulationAusfuehren())
                    {
                        EditorManager.Manager.SaveDB();

                        // Asks before deleting, and only if a result database exists; a failed
                        // delete is logged and reported, but the run still starts.
                        if (parametersatz.ErgebnisdatenbankExistiert()
                            && MessageBox.Show(Properties.Resources.BemessungErgebnisdatenbankLoeschen, "",
                                MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            try
                            {
                                File.Delete(parametersatz.ErgebnisAusgabedatei);
                            }
                            catch (Exception ex)
                            {
                                Logger.Log.Message(Properties.Resources.BemessungFehlerBeimLöschenErgebnisdatenbank + ex.Message);
                                MessageBox.Show(Properties.Resources.BemessungFehlerBeimLöschenErgebnisdatenbank);
                            }
                        }

                        // The worker starts only after the database has been saved.
                        this.RunWorkerThread();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Fehler bei der Bemessung, s. Logfile.");
                    Logger.Log.Message(ex.Message);
                }
            }
        }

        private void btnResult_Click(object sender, EventArgs e)
        {
            if (this.currentEntity != null)
            {
                BemessungParametersatzDO parametersatz = currentEntity;

                // If ErgebnisdatenbankOeffnen returns false, the viewer is started from the
                // parameter set.
                if (!parametersatz.ErgebnisdatenbankOeffnen())
                {
                    StarterHEViewer.StartFromParametersatz(parametersatz);
                }
            }
        }

        private async void btnÜbernehmen_Click(object sender, EventArgs e)
        {
            if (this.currentEntity != null)
            {
                try
                {
                    FrmZebevUebernahme dialog = new FrmZebevUebernahme(currentEntity, "EXTRAN", null);
                    // Init is awaited before the dialog is shown; exceptions from it or from
                    // ShowDialog land in the catch below.
                    await dialog.Init();
                    dialog.HelpTopicId = EvdaniaHelpTopicId_HystemExtran.BemessungProfildatenUebernehmen;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        // An Abort result disables this button until the next InitButtons call.
                        this.btnÜbernehmen.Enabled = false;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// ShowHelp
        /// </summary>
        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.Bemessungparameter);
        }

        private void InitProfil()
        {
            if (this.currentEntity is BemessungParametersatzDO parametersatz)
            {
                // The profile list can be edited only when Standardprofile is false.
                this.ucProfilListe.Enabled = !parametersatz.Standardprofile;
            }
        }

        private void FrmBemessungParametersatz_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void RunWorkerThread()
        {
            if (this.currentEntity is BemessungParametersatzDO parametersatz)
            {
                // A missing or whitespace-only output file name gets the default name before the
                // worker runs.
                if (String.IsNullOrWhiteSpace(parametersatz.ErgebnisAusgabedatei))
                {
                    parametersatz.SetDefaultNameErgebnisAusgabedatei();
                }
                workerThread = new Thread(this.StartBemessung);
                // Gives the worker the UI thread's culture so resource texts it produces use the
                // same language.
                workerThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                workerThread.Start();
                // The timer is started after Thread.Start, so a tick never sees an Unstarted
                // thread.
                timer1.Start();
            }
        }

        private void Timer1_Tick(object sender, EventArgs e)
        {
            // Forces all three buttons off on each tick, so a revalidation during the run cannot
            // re-enable them.
            this.btnResult.Enabled = (this.btnSimulation.Enabled = this.btnÜbernehmen.Enabled = false);
            this.Text = this.title + " - " + Properties.Resources.BemessungSimulationLaeuft;

            // See if our thread has ended
            if ((this.workerThread.ThreadState == ThreadState.Stopped)
                || (this.workerThread.ThreadState == ThreadState.Aborted))
            {
                // Stopped before the modal message box, so ticks that arrive while it is open
                // cannot report the end a second time.
                timer1.Stop();
                // An empty Meldung means the run ended without a message, so the standard
                // completion text is shown.
                if(String.IsNullOrEmpty(Meldung))
                {
                    MessageBox.Show(Properties.Resources.BemessungBerechnungAbgeschlossen);
                }
                else
                {
                    MessageBox.Show(Meldung);
                }
                // Restores the buttons from the entity, for example enabling the result buttons
                // once a result database exists.
                InitButtons();
                this.Text = this.title;
            }
        }

        /// <summary>
        /// Written on the worker thread and read by the timer only after the thread has stopped or
        /// aborted.
        /// </summary>
        private string Meldung { get; set; }

        #region Berechnung

        private void StartBemessung()
        {
            if (this.currentEntity is BemessungParametersatzDO parametersatz)
            {
                // Cleared first so a message from an earlier run is not shown again.
                this.Meldung = "";
                try
                {
                    // Runs on the worker thread and reads chkDebugModus.Checked there, not on the
                    // UI thread.
                    BemessungIterativ bemessung = new BemessungIterativ(this.currentEntity.EvdaniaSystem, parametersatz.Name, chkDebugModus.Checked);
                    bemessung.Start();
                    this.Meldung = bemessung.Meldung;
                }
                catch (Exception ex)
                {
                    Logger.Log.Message(ex.Message);
                    // The exception text goes to the log only; the user sees this generic message
                    // through Timer1_Tick.
                    this.Meldung = "Fehler bei der Bemessung, s. Logfile.";
                }
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Disposes the designer's component container before the base class cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnÜbernehmen;
        private System.Windows.Forms.Button btnResult;
        private System.Windows.Forms.Button btnSimulation;
        private UcRechenlaufKopf ucRechenlaufKopf1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabBemessung;
        private System.Windows.Forms.TabPage tabErgebnis;
        private Gui.Forms.EvdaniaUserControl ucBildschirmausgabe;
        private Gui.Forms.EvdaniaUserControl ucErgebnisAusgabedatei;
        private Gui.Forms.EvdaniaUserControl ucGesperrteHaltungen;
        private Gui.Forms.EvdaniaUserControl ucAuslastung;
        private Gui.Forms.EvdaniaUserControl ucExtranParametersatz;
        private Gui.Forms.EvdaniaUserControl ucProfilListe;
        private Gui.Forms.EvdaniaUserControl ucStandardprofile;
        private System.Windows.Forms.CheckBox chkDebugModus;

        /// <summary>
        /// Designer layout: a parameter tab and a result tab, each with controls bound by
        /// DataMember to entity properties, plus the three action buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBemessungParametersatz));
            this.btnÜbernehmen = new System.Windows.Forms.Button();
            this.btnResult = new System.Windows.Forms.Button();
            this.btnSimulation = new System.Windows.Forms.Button();
            this.ucRechenlaufKopf1 = new Evdania.HE_Editor.Core.UcRechenlaufKopf();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabBemessung = new System.Windows.Forms.TabPage();
            this.chkDebugModus = new System.Windows.Forms.CheckBox();
            this.ucProfilListe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucStandardprofile = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucGesperrteHaltungen = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAuslastung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucExtranParametersatz = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabErgebnis = new System.Windows.Forms.TabPage();
            this.ucBildschirmausgabe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucErgebnisAusgabedatei = new Evdania.Gui.Forms.EvdaniaUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabBemessung.SuspendLayout();
            this.tabErgebnis.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnÜbernehmen
            // 
            resources.ApplyResources(this.btnÜbernehmen, "btnÜbernehmen");
            this.btnÜbernehmen.Name = "btnÜbernehmen";
            this.toolTip1.SetToolTip(this.btnÜbernehmen, resources.GetString("btnÜbernehmen.ToolTip"));
            this.btnÜbernehmen.UseVisualStyleBackColor = true;
            this.btnÜbernehmen.Click += new System.EventHandler(this.btnÜbernehmen_Click);
            // 
            // btnResult
            // 
            resources.ApplyResources(this.btnResult, "btnResult");
            this.btnResult.Name = "btnResult";
            this.toolTip1.SetToolTip(this.btnResult, resources.GetString("btnResult.ToolTip"));
            this.btnResult.UseVisualStyleBackColor = true;
            this.btnResult.Click += new System.EventHandler(this.btnResult_Click);
            // 
            // btnSimulation
            // 
            resources.ApplyResources(this.btnSimulation, "btnSimulation");
            this.btnSimulation.Name = "btnSimulation";
            this.btnSimulation.TabStop = false;
            this.toolTip1.SetToolTip(this.btnSimulation, resources.GetString("btnSimulation.ToolTip"));
            this.btnSimulation.UseVisualStyleBackColor = true;
            this.btnSimulation.Click += new System.EventHandler(this.btnSimulation_Click);
            // 
            // ucRechenlaufKopf1
            // 
            resources.ApplyResources(this.ucRechenlaufKopf1, "ucRechenlaufKopf1");
            this.ucRechenlaufKopf1.Name = "ucRechenlaufKopf1";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabBemessung);
            this.tabControl1.Controls.Add(this.tabErgebnis);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabBemessung
            // 
            this.tabBemessung.Controls.Add(this.chkDebugModus);
            this.tabBemessung.Controls.Add(this.ucProfilListe);
            this.tabBemessung.Controls.Add(this.ucStandardprofile);
            this.tabBemessung.Controls.Add(this.ucGesperrteHaltungen);
            this.tabBemessung.Controls.Add(this.ucAuslastung);
            this.tabBemessung.Controls.Add(this.ucExtranParametersatz);
            resources.ApplyResources(this.tabBemessung, "tabBemessung");
            this.tabBemessung.Name = "tabBemessung";
            this.tabBemessung.UseVisualStyleBackColor = true;
            // 
            // chkDebugModus
            // 
            resources.ApplyResources(this.chkDebugModus, "chkDebugModus");
            this.chkDebugModus.Name = "chkDebugModus";
            this.chkDebugModus.UseVisualStyleBackColor = true;
            // 
            // ucProfilListe
            // 
            this.ucProfilListe.ControlPosition = 150;
            this.ucProfilListe.DataMember = "ProfilListe";
            resources.ApplyResources(this.ucProfilListe, "ucProfilListe");
            this.ucProfilListe.DisplayNameLabel = "ProfilListe";
            this.ucProfilListe.FillComboWithChild = true;
            this.ucProfilListe.GesamteBreite = false;
            this.ucProfilListe.IndexDataControl = 1;
            this.ucProfilListe.IstDateinameExport = false;
            this.ucProfilListe.IstDateinameImport = false;
            this.ucProfilListe.Isy_DisplayMember = "WertBedeutung";
            this.ucProfilListe.Isy_Nullable = true;
            this.ucProfilListe.Isy_TypeName = null;
            this.ucProfilListe.Isy_ValueMember = null;
            this.ucProfilListe.KeineEinheit = false;
            this.ucProfilListe.Multiline = false;
            this.ucProfilListe.Name = "ucProfilListe";
            this.ucProfilListe.RefCombo_EntityInListCondition = null;
            this.ucProfilListe.ReferenzAlsCombobox = true;
            this.ucProfilListe.ReferenzAlsComboboxNullable = false;
            this.ucProfilListe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucProfilListe.StringAlsCombobox = false;
            this.ucProfilListe.UseCompatibleTextRendering = false;
            // 
            // ucStandardprofile
            // 
            this.ucStandardprofile.ControlPosition = 150;
            this.ucStandardprofile.DataMember = "Standardprofile";
            resources.ApplyResources(this.ucStandardprofile, "ucStandardprofile");
            this.ucStandardprofile.DisplayNameLabel = "Standardprofile";
            this.ucStandardprofile.FillComboWithChild = false;
            this.ucStandardprofile.GesamteBreite = false;
            this.ucStandardprofile.IndexDataControl = 1;
            this.ucStandardprofile.IstDateinameExport = false;
            this.ucStandardprofile.IstDateinameImport = false;
            this.ucStandardprofile.Isy_DisplayMember = "WertBedeutung";
            this.ucStandardprofile.Isy_Nullable = true;
            this.ucStandardprofile.Isy_TypeName = null;
            this.ucStandardprofile.Isy_ValueMember = null;
            this.ucStandardprofile.KeineEinheit = false;
            this.ucStandardprofile.Multiline = false;
            this.ucStandardprofile.Name = "ucStandardprofile";
            this.ucStandardprofile.RefCombo_EntityInListCondition = null;
            this.ucStandardprofile.ReferenzAlsCombobox = false;
            this.ucStandardprofile.ReferenzAlsComboboxNullable = false;
            this.ucStandardprofile.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucStandardprofile.StringAlsCombobox = false;
            this.ucStandardprofile.UseCompatibleTextRendering = false;
            // 
            // ucGesperrteHaltungen
            // 
            this.ucGesperrteHaltungen.ControlPosition = 150;
            this.ucGesperrteHaltungen.DataMember = "Haltungen";
            resources.ApplyResources(this.ucGesperrteHaltungen, "ucGesperrteHaltungen");
            this.ucGesperrteHaltungen.DisplayNameLabel = "Haltungen";
            this.ucGesperrteHaltungen.FillComboWithChild = false;
            this.ucGesperrteHaltungen.GesamteBreite = false;
            this.ucGesperrteHaltungen.IndexDataControl = 1;
            this.ucGesperrteHaltungen.IstDateinameExport = false;
            this.ucGesperrteHaltungen.IstDateinameImport = false;
            this.ucGesperrteHaltungen.Isy_DisplayMember = "WertBedeutung";
            this.ucGesperrteHaltungen.Isy_Nullable = true;
            this.ucGesperrteHaltungen.Isy_TypeName = null;
            this.ucGesperrteHaltungen.Isy_ValueMember = null;
            this.ucGesperrteHaltungen.KeineEinheit = false;
            this.ucGesperrteHaltungen.Multiline = false;
            this.ucGesperrteHaltungen.Name = "ucGesperrteHaltungen";
            this.ucGesperrteHaltungen.RefCombo_EntityInListCondition = null;
            this.ucGesperrteHaltungen.ReferenzAlsCombobox = true;
            this.ucGesperrteHaltungen.ReferenzAlsComboboxNullable = false;
            this.ucGesperrteHaltungen.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucGesperrteHaltungen.StringAlsCombobox = false;
            this.ucGesperrteHaltungen.UseCompatibleTextRendering = false;
            // 
            // ucAuslastung
            // 
            this.ucAuslastung.ControlPosition = 150;
            this.ucAuslastung.DataMember = "Auslastung";
            resources.ApplyResources(this.ucAuslastung, "ucAuslastung");
            this.ucAuslastung.DisplayNameLabel = "Auslastung";
            this.ucAuslastung.FillComboWithChild = false;
            this.ucAuslastung.GesamteBreite = false;
            this.ucAuslastung.IndexDataControl = 1;
            this.ucAuslastung.IstDateinameExport = false;
            this.ucAuslastung.IstDateinameImport = false;
            this.ucAuslastung.Isy_DisplayMember = "WertBedeutung";
            this.ucAuslastung.Isy_Nullable = true;
            this.ucAuslastung.Isy_TypeName = null;
            this.ucAuslastung.Isy_ValueMember = null;
            this.ucAuslastung.KeineEinheit = false;
            this.ucAuslastung.Multiline = false;
            this.ucAuslastung.Name = "ucAuslastung";
            this.ucAuslastung.RefCombo_EntityInListCondition = null;
            this.ucAuslastung.ReferenzAlsCombobox = false;
            this.ucAuslastung.ReferenzAlsComboboxNullable = false;
            this.ucAuslastung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAuslastung.StringAlsCombobox = false;
            this.ucAuslastung.UseCompatibleTextRendering = false;
            // 
            // ucExtranParametersatz
            // 
            this.ucExtranParametersatz.ControlPosition = 150;
            this.ucExtranParametersatz.DataMember = "ExtranParametersatz";
            resources.ApplyResources(this.ucExtranParametersatz, "ucExtranParametersatz");
            this.ucExtranParametersatz.DisplayNameLabel = "ExtranParametersatz";
            this.ucExtranParametersatz.FillComboWithChild = false;
            this.ucExtranParametersatz.GesamteBreite = false;
            this.ucExtranParametersatz.IndexDataControl = 1;
            this.ucExtranParametersatz.IstDateinameExport = false;
            this.ucExtranParametersatz.IstDateinameImport = false;
            this.ucExtranParametersatz.Isy_DisplayMember = "WertBedeutung";
            this.ucExtranParametersatz.Isy_Nullable = true;
            this.ucExtranParametersatz.Isy_TypeName = null;
            this.ucExtranParametersatz.Isy_ValueMember = null;
            this.ucExtranParametersatz.KeineEinheit = false;
            this.ucExtranParametersatz.Multiline = false;
            this.ucExtranParametersatz.Name = "ucExtranParametersatz";
            this.ucExtranParametersatz.RefCombo_EntityInListCondition = null;
            this.ucExtranParametersatz.ReferenzAlsCombobox = true;
            this.ucExtranParametersatz.ReferenzAlsComboboxNullable = false;
            this.ucExtranParametersatz.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucExtranParametersatz.StringAlsCombobox = false;
            this.ucExtranParametersatz.UseCompatibleTextRendering = false;
            // 
            // tabErgebnis
            // 
            this.tabErgebnis.Controls.Add(this.ucBildschirmausgabe);
            this.tabErgebnis.Controls.Add(this.ucErgebnisAusgabedatei);
            resources.ApplyResources(this.tabErgebnis, "tabErgebnis");
            this.tabErgebnis.Name = "tabErgebnis";
            this.tabErgebnis.UseVisualStyleBackColor = true;
            // 
            // ucBildschirmausgabe
            // 
            this.ucBildschirmausgabe.DataClass = "BemessungParametersatzDO";
            this.ucBildschirmausgabe.DataMember = "Bildschirmausgabe";
            resources.ApplyResources(this.ucBildschirmausgabe, "ucBildschirmausgabe");
            this.ucBildschirmausgabe.DisplayNameLabel = "Bildschirmausgabe";
            this.ucBildschirmausgabe.FillComboWithChild = false;
            this.ucBildschirmausgabe.GesamteBreite = false;
            this.ucBildschirmausgabe.IndexDataControl = 4;
            this.ucBildschirmausgabe.IstDateinameExport = false;
            this.ucBildschirmausgabe.IstDateinameImport = false;
            this.ucBildschirmausgabe.Isy_DisplayMember = "WertBedeutung";
            this.ucBildschirmausgabe.Isy_Nullable = true;
            this.ucBildschirmausgabe.Isy_TypeName = null;
            this.ucBildschirmausgabe.Isy_ValueMember = null;
            this.ucBildschirmausgabe.KeineEinheit = false;
            this.ucBildschirmausgabe.Multiline = false;
            this.ucBildschirmausgabe.Name = "ucBildschirmausgabe";
            this.ucBildschirmausgabe.RefCombo_EntityInListCondition = null;
            this.ucBildschirmausgabe.ReferenzAlsCombobox = false;
            this.ucBildschirmausgabe.ReferenzAlsComboboxNullable = false;
            this.ucBildschirmausgabe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBildschirmausgabe.StringAlsCombobox = false;
            this.ucBildschirmausgabe.UseCompatibleTextRendering = false;
            // 
            // ucErgebnisAusgabedatei
            // 
            this.ucErgebnisAusgabedatei.DataMember = "ErgebnisAusgabedatei";
            this.ucErgebnisAusgabedatei.Dateifilter = "EVDANIA Datenbanken (*.idbf)|*.idbf|Alle Dateien (*.*)|*.*";
            this.ucErgebnisAusgabedatei.DefaultExt = ".idbf";
            resources.ApplyResources(this.ucErgebnisAusgabedatei, "ucErgebnisAusgabedatei");
            this.ucErgebnisAusgabedatei.DisplayNameLabel = "ErgebnisAusgabedatei";
            this.ucErgebnisAusgabedatei.FillComboWithChild = false;
            this.ucErgebnisAusgabedatei.GesamteBreite = false;
            this.ucErgebnisAusgabedatei.IndexDataControl = 3;
            this.ucErgebnisAusgabedatei.IstDateinameExport = true;
            this.ucErgebnisAusgabedatei.IstDateinameImport = false;
            this.ucErgebnisAusgabedatei.Isy_DisplayMember = "WertBedeutung";
            this.ucErgebnisAusgabedatei.Isy_Nullable = true;
            this.ucErgebnisAusgabedatei.Isy_TypeName = null;
            this.ucErgebnisAusgabedatei.Isy_ValueMember = null;
            this.ucErgebnisAusgabedatei.KeineEinheit = false;
            this.ucErgebnisAusgabedatei.Multiline = false;
            this.ucErgebnisAusgabedatei.Name = "ucErgebnisAusgabedatei";
            this.ucErgebnisAusgabedatei.RefCombo_EntityInListCondition = null;
            this.ucErgebnisAusgabedatei.ReferenzAlsCombobox = false;
            this.ucErgebnisAusgabedatei.ReferenzAlsComboboxNullable = false;
            this.ucErgebnisAusgabedatei.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucErgebnisAusgabedatei.StringAlsCombobox = false;
            this.ucErgebnisAusgabedatei.UseCompatibleTextRendering = false;
            // 
            // FrmBemessungParametersatz
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnÜbernehmen);
            this.Controls.Add(this.btnResult);
            this.Controls.Add(this.btnSimulation);
            this.Controls.Add(this.ucRechenlaufKopf1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmBemessungParametersatz";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmBemessungParametersatz_FormClosed);
            this.Controls.SetChildIndex(this.ucRechenlaufKopf1, 0);
            this.Controls.SetChildIndex(this.btnSimulation, 0);
            this.Controls.SetChildIndex(this.btnResult, 0);
            this.Controls.SetChildIndex(this.btnÜbernehmen, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabBemessung.ResumeLayout(false);
            this.tabBemessung.PerformLayout();
            this.tabErgebnis.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
