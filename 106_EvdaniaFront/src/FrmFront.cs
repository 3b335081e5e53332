/*
 * Hosts the main MDI window that starts, watches, pauses, aborts and kills simulation runs of the
 * HYSTEM, EXTRAN and ZEBEV programs on a background worker thread. A start comes from Shown or the
 * start dialog and goes to Prepare, which creates or reuses a ProgramManager and subscribes its
 * Report, Finish and Done events. RunWorkerThread then starts Run, and Run loads the model
 * database and calls each program's RechenlaufMitIdbf through RunWithModelldb. While the worker
 * runs, ProgMan_ReportEvent turns each report into progress, elapsed and remaining time and status
 * text on the overview child window, and it hands m_bAbbruch back to the program as a stop
 * request. m_SimState is shared by all handlers and decides the toolbar, menu and tray icon
 * through SetSimState. With Rechenlauf and Warte set, a run is split into a HYSTEM pass and a
 * later EXTRAN pass, with a Waiting state between them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Data.Net;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.IO;
using Evdania.ProgramManagement;

namespace Evdania.Front;

/// <summary>
/// Hauptprogramm-Dialog.
/// </summary>
internal class FrmFront : FrmSettingsBasis
{
    #region Declarations

    /// <summary>
    /// Delegate that ShowMeldungenInvoker uses to marshal ShowMeldungen onto the UI thread.
    /// </summary>
    private delegate void MethodInvokerDelegate();

    /// <summary>
    /// Taken from LizenzManager.Instance in FrmFront_Load; its school or test licence flags add a
    /// suffix to the title.
    /// </summary>
    public LizenzManager m_LizenzMan;

    private const int DemoLimit = 80;

    /// <summary>
    /// Child window showing status, progress bar, times, message text and the result button; it is
    /// created in the constructor and shown in FrmFront_Shown.
    /// </summary>
    private FrmUebersicht m_frmUebersicht;

    /// <summary>
    /// Message list window; ShowMeldungen creates a new one when the user has closed and disposed
    /// it.
    /// </summary>
    private FrmMeldungen m_FrmMeldungen;

    /// <summary>
    /// Manager of the current run, null between runs; Prepare keeps it between the HYSTEM and
    /// EXTRAN passes when Warte and RunExt are both set.
    /// </summary>
    private ProgramManager m_ProgMan;

    /// <summary>
    /// Start parameters; Run and RunWithModelldb change the RunHys, RunExt, Rechenlauf and Warte
    /// flags to order the passes, an abort from Waiting replaces the object, and a kill sets it to
    /// null.
    /// </summary>
    private SimParameter m_SimPar;

    /// <summary>
    /// Hydrograph collector; it is added to the result reporters for real EXTRAN runs and feeds the
    /// hydrograph selection window.
    /// </summary>
    private GanglinienReporter m_GanglReporter;

    /// <summary>
    /// Open diagram windows, kept through AddDiagrammWindow and RemoveDiagrammWindow;
    /// StartSimulationsDlg requires them closed before a new run.
    /// </summary>
    private List<FrmDiagramm> m_lstDiagramm;

    private FrmGanglinieNeu m_frmGanglinienAuswahl;

    /// <summary>
    /// Thread executing Run; pause uses Suspend and Resume on it, and kill uses Abort.
    /// </summary>
    private Thread m_WorkerThread;

    /// <summary>
    /// Expected number of steps in the current phase, from SetInfoFields; -1 means not known yet.
    /// </summary>
    private long m_lMaxStep;

    /// <summary>
    /// Request to stop at the program's own pace; ProgMan_ReportEvent copies it into each report's
    /// args.abbruch, and RunWithModelldb skips the EXTRAN pass when it is set.
    /// </summary>
    private bool m_bAbbruch;

    /// <summary>
    /// Tells whether SetInfoFields has run for the current phase; it is cleared when the
    /// dry-weather phase ends, so the main phase reads its parameters again.
    /// </summary>
    private bool m_bInfosGeschrieben;

    /// <summary>
    /// Count of report events in the current phase, starting at 1 with the first event; it is
    /// divided into the elapsed time to estimate time per step.
    /// </summary>
    private long m_lCurrStep;

    /// <summary>
    /// Wall-clock start of the run, used for elapsed time and for the final duration.
    /// </summary>
    private DateTime m_dtStartZeit;

    /// <summary>
    /// Wall-clock moment the dry-weather phase ended, MinValue until then; after it is set,
    /// remaining-time estimates measure only the time since this moment, so the pre-run does not
    /// skew the rate.
    /// </summary>
    private DateTime m_dtTryWeatherFinish;

    /// <summary>
    /// Wall-clock time of the last progress refresh, used to throttle updates.
    /// </summary>
    private DateTime m_dtLast;

    /// <summary>
    /// Step length used to derive m_lMaxStep; for EXTRAN it is the report step in seconds, falling
    /// back to SimulationZeitschritt.
    /// </summary>
    private long m_lZeitschritt;

    /// <summary>
    /// When set, progress is a percentage of simulated time instead of a step count.
    /// </summary>
    private bool m_bVariablerZeitschritt;

    /// <summary>
    /// State to return to when leaving the minimized or tray state, captured at construction and on
    /// ResizeBegin.
    /// </summary>
    private FormWindowState m_LastWindowState;

    /// <summary>
    /// Wall-clock start of the current pause; PauseSimulation adds its length to m_zeitPausiert on
    /// resume, so elapsed and remaining times exclude pauses.
    /// </summary>
    private DateTime m_pauseStart = DateTime.MinValue;

    private TimeSpan m_zeitPausiert = TimeSpan.Zero;

    private string m_strProjectDir;

    /// <summary>
    /// Report status of the previous event; a change away from DryWeatherSimulation marks the end
    /// of the dry-weather pre-run.
    /// </summary>
    private ReportState m_LastReportState;

    /// <summary>
    /// Current control state that selects which buttons and menu items are enabled.
    /// </summary>
    private SimState m_SimState;

    /// <summary>
    /// Dry-weather lead time (TWVorlauf); it is the 100 % mark for progress during the dry-weather
    /// phase.
    /// </summary>
    private TimeSpan m_tsTwVorlaufzeit;

    /// <summary>
    /// When set, the run covers only the dry-weather init, and SetInfoFields moves the window to
    /// [Anfang − TWVorlauf, Anfang].
    /// </summary>
    private bool m_bNurTrockenwetterInit;

    /// <summary>
    /// Simulated time of the last handled report; a report carrying the same simulated time again
    /// is dropped.
    /// </summary>
    private DateTime m_dtLastReportTime;

    /// <summary>
    /// Wall-clock time of the last full report handling, tracked only while the GUI slow-down is
    /// active.
    /// </summary>
    private DateTime dtLastGuiUpdate = DateTime.MinValue;

    /// <summary>
    /// Simulated start and end of the current window, which are the 0 % and 100 % marks of the
    /// variable-step progress.
    /// </summary>
    private DateTime m_dtSimAnfang;

    private DateTime m_dtSimEnde;

    /// <summary>
    /// Set for HYSTEM runs spanning more than SLOWDOWNDURATIONDAY days; then ProgMan_ReportEvent
    /// does full handling at most every AKTINTERVALLSEK seconds.
    /// </summary>
    private bool m_bSlowDownGuiRefresh;
    /// <summary>
    /// Threshold in days of simulated span above which the refresh slow-down starts.
    /// </summary>
    private const int SLOWDOWNDURATIONDAY = 1;
    /// <summary>
    /// Minimum seconds between full report handlings while slowed down.
    /// </summary>
    private const int AKTINTERVALLSEK = 5;

    /// <summary>
    /// Designer container holding the tray icon, timer, context menu and image list; Dispose
    /// releases it.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private MenuStrip mnuMain;
    private ToolStripMenuItem mnuDatei;
    private ToolStripMenuItem mnuBearbeiten;
    private ToolStripMenuItem mnuKontrolle;
    private ToolStripMenuItem mnuFenster;
    private ToolStripMenuItem mnuHilfe;
    private ToolStripMenuItem mnuDateiBeenden;
    private ToolStripMenuItem mnuBearbeitenKopieren;
    private ToolStripMenuItem mnuKontrolleAngehalten;
    private ToolStripMenuItem mnuKontrolleAbbrechen;
    private ToolStripMenuItem mnuFensterUeberlappend;
    private ToolStripMenuItem mnuFensterNebeneinander;
    private ToolStripMenuItem mnuHilfeThemen;
    private ToolStripMenuItem mnuHilfeUeber;
    private StatusStrip stbMain;
    private ToolStripMenuItem mnuAnsicht;
    private ToolStripMenuItem mnuAnsichtGanglinienAuswahl;
    private ToolStripMenuItem mnuFensterUntereinander;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripMenuItem mnuFensterDiagrammeSchliessen;
    private ToolStripMenuItem mnuKontrolleKill;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripMenuItem mnuBearbeitenSimulation;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripMenuItem mnuAnsichtMeldungen;
    private ToolStripMenuItem mnuKontrollePause;
    private NotifyIcon notifyIcon1;
    private ToolStrip tbarMain;
    private ToolStripStatusLabel StatusLabelLinks;
    private ToolStripStatusLabel StatusLabel2Rechts;
    private System.Windows.Forms.Timer TimerMain;
    private ToolStripButton tbbPlay;
    private ToolStripButton tbbPause;
    private ToolStripButton tbbStop;
    private ToolStripButton tbbBreak;
    private ToolStripButton tbbHelp;
    private ToolStripMenuItem mnuExtras;
    private ToolStripMenuItem mnuExtrasProblembericht;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem mnuHEEditor;
    private ToolStripMenuItem mnuHEViewer;
    private ContextMenuStrip menuNotify;
    private ToolStripMenuItem mnuNotifyRestore;
    private ToolStripSeparator toolStripSeparator5;
    private ToolStripMenuItem mnuNotifyPause;
    private ToolStripMenuItem mnuNotifyStop;
    private ToolStripMenuItem mnuNotifyCancel;
    private ToolStripMenuItem mnuNotifyContinue;
    private ImageList imageList1;
    #endregion Declarations

    #region Constructors

    /// <summary>
    /// Dialogklasse-Konstruktor.
    /// </summary>
    /// <param name="SimPar"></param>
    public FrmFront(SimParameter SimPar)
    {
      // Must come first, because the statements below use TimerMain and the menu controls it
      // creates.
      this.InitializeComponent();

      // -1 marks that the step count is not known until the first report fills the info fields.
      m_lMaxStep = -1;
      m_SimPar = SimPar;
      m_bAbbruch = false;
      m_GanglReporter = new GanglinienReporter();
      m_lstDiagramm = new List<FrmDiagramm>();

      // The message window is created now but shown only on demand or when a simulation finishes.
      m_FrmMeldungen = new FrmMeldungen(false);
      m_FrmMeldungen.ShowInTaskbar = true;

      // The overview receives this form as owner and becomes an MDI child; FrmFront_Shown displays
      // it.
      m_frmUebersicht = new FrmUebersicht(this);
      m_frmUebersicht.MdiParent = this;
      m_LastWindowState = this.WindowState;

      // The timer ticks every 1000 ms and only refreshes the clock label on the right of the
      // status bar.
      TimerMain.Start();

      // Finished enables Play for a first start; SetSimState reads m_SimPar.Warte, so m_SimPar has
      // to be assigned before this call.
      SetSimState(SimState.Finished);

      // Builds for internal use show the product version in the title.
      if (HelperClassBase.HE7intern())
      {
        this.Text = $"{this.Text} {HelperClassGeneral.ProductVersion}";
      }

      // A run title from the parameters is appended to the window title, for example "… - Run A".
      if (!string.IsNullOrEmpty(SimPar.Titel))
      {
        this.Text = this.Text + " - " + SimPar.Titel;
      }
    }

    /// <summary>
    /// Finalizer that releases the manager; errors are swallowed, because an exception escaping a
    /// finalizer would end the process.
    /// </summary>
    ~FrmFront()
    {
      try
      {
        if (m_ProgMan != null)
        {
          m_ProgMan.Close();
        }
      }
      catch
      {
      }
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Gets the frm meldungen.
    /// </summary>
    /// <value>The frm meldungen.</value>
    internal FrmMeldungen FrmMeldungen
    {
      get
      {
        return m_FrmMeldungen;
      }
    }

    /// <summary>
    /// Gets or sets the ganglinien reporter.
    /// </summary>
    /// <value>The ganglinien reporter.</value>
    internal GanglinienReporter GanglReporter
    {
      get
      {
        return m_GanglReporter;
      }
      set
      {
        m_GanglReporter = value;
      }
    }

    /// <summary>
    /// Gets the m_lst diagramm.
    /// </summary>
    /// <value>The list diagramm windows.</value>
    internal List<FrmDiagramm> ListDiagrammWindows
    {
      get { return m_lstDiagramm; }
    }
    #endregion Properties


    /// <summary>
    /// Run's finally block calls this from the worker thread, so the work is marshalled onto the UI
    /// thread with Invoke when needed.
    /// </summary>
    public void RestoreWindow()
    {
      if (InvokeRequired)
      {
        RestoreWindowDelegate cfg = RestoreWindowInvoker;
        Invoke(cfg);
      }
      else
      {
        RestoreWindowInvoker();
      }
    }

    public void RestoreWindowInvoker()
    {
      // Acts only when minimized and returns to the state recorded before minimizing.
      if (this.WindowState == FormWindowState.Minimized)
      {
        this.WindowState = m_LastWindowState;
      }
    }

    #region Methods

    #region Event handlers

    /// <summary>
    /// Play depends on the state: from Paused it resumes through PauseSimulation, from Waiting it
    /// starts the EXTRAN pass, and from any end state it opens the start dialog; while running or
    /// during an abort request it does nothing.
    /// </summary>
    private void tbbPlay_Click(object sender, EventArgs e)
    {
      if (m_SimState == SimState.Paused)
      {
        this.PauseSimulation();
      }
      else if (m_SimState == SimState.Waiting)
      {
        this.ContinueFromWaitstate();
      }
      else if (m_SimState == SimState.Finished || m_SimState == SimState.Killed
        || m_SimState == SimState.Stoped || m_SimState == SimState.Aborted)
      {
        this.StartSimulationsDlg();
      }
    }

    private void tbbPause_Click(object sender, EventArgs e)
    {
      this.PauseSimulation();
    }

    private void tbbStop_Click(object sender, EventArgs e)
    {
      this.AbortSimulation();
    }

    /// <summary>
    /// Break is the hard stop: it kills the worker thread after a confirmation.
    /// </summary>
    private void tbbBreak_Click(object sender, EventArgs e)
    {
      this.KillSimulation();
    }

    private void tbbHelp_Click(object sender, EventArgs e)
    {
      EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.BenutzeroberflaecheHS);
    }

    /// <summary>
    /// Checks the angehalten invoker.
    /// </summary>
    /// <param name="bCheck">if set to <c>true</c> [b check].</param>
    private void CheckAngehaltenInvoker(bool bCheck)
    {
      mnuKontrolleAngehalten.Checked = bCheck;
    }

    /// <summary>
    /// Clears the overview (keeping the message text when bKeepMsgs is true) and resets the
    /// counters, so the next report starts a new phase and reads the info fields again.
    /// </summary>
    private void ResetProgressValues(bool bKeepMsgs)
    {
      m_frmUebersicht.Clear(bKeepMsgs);
      m_lMaxStep = -1;
      m_bInfosGeschrieben = false;
      m_lCurrStep = -1;
      m_dtTryWeatherFinish = DateTime.MinValue;

    }

    /// <summary>
    /// Prepares this instance.
    /// </summary>
    private void Prepare()
    {

      // An existing manager is dropped unless the run is waiting for its EXTRAN pass, where both
      // Warte and RunExt are still set and the loaded state has to survive.
      if (m_ProgMan != null)
      {
        if (!m_SimPar.Warte || !m_SimPar.RunExt)
        {
          m_ProgMan.Close();
          m_ProgMan = null;
        }
      }

      ResetProgressValues(true);

      // Only a newly created manager is subscribed here; a reused one already holds the
      // subscriptions that Run restored at its end.
      bool bNeuerManager = m_ProgMan == null;
      if (m_ProgMan == null)
      {
        m_ProgMan = new ProgramManager();
        m_ProgMan.CheckOnly = false;
        m_ProgMan.CreateReportDb = true;
        m_strProjectDir = m_SimPar.GetProjectDirectory();
      }

      m_dtStartZeit = DateTime.Now;
      m_bInfosGeschrieben = false;
      if (bNeuerManager)
      {
        if (m_ProgMan != null)
        {
          m_ProgMan.ReportEvent += this.ProgMan_ReportEvent;
          m_ProgMan.FinishEvent += this.ProgMan_FinishEvent;
          m_ProgMan.DoneEvent += this.ProgMan_DoneEvent;
        }
      }

      // An empty ReportEventArgs goes with the init status text, because no program report exists
      // yet.
      m_frmUebersicht.SetStatus(new ReportEventArgs(), Evdania.Front.Properties.Resources.StatusInit);

      // A pre-check run (RunVor) works through the EXTRAN branch; RunWithModelldb later turns it
      // into CheckOnly mode.
      if (m_SimPar.RunVor)
      {
        m_SimPar.RunExt = true;
      }

      // Returns once the worker is started, so the UI thread stays responsive during the run.
      this.RunWorkerThread();
    }

    /// <summary>
    /// Runs the worker thread.
    /// </summary>
    private void RunWorkerThread()
    {
      // The worker takes the UI culture, so resource texts it produces are in the same language as
      // the form.
      m_WorkerThread = new Thread(new ThreadStart(this.Run));
      m_WorkerThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
      m_WorkerThread.Start();
      // Busy-waits until the new thread has started, so pause and kill handlers see a running
      // thread.
      while (!m_WorkerThread.IsAlive)
      {
      }
    }

    /// <summary>
    /// Runs this instance.
    /// </summary>
    private void Run()
    {
      // Marks the thread-abort path, on which the finally block must not enable results or set
      // Finished.
      bool bAbort = false;

      try
      {
        SetSimState(SimState.Running);

        // Sequencing: with Warte, this pass runs HYSTEM only and EXTRAN follows after Waiting;
        // without Warte, both run now and Rechenlauf is cleared.
        if (m_SimPar.Rechenlauf)
        {
          if (m_SimPar.Warte)
          {
            m_SimPar.RunHys = true;
            m_SimPar.RunExt = false;
          }
          else
          {
            m_SimPar.Rechenlauf = false;
            m_SimPar.RunExt = m_SimPar.RunHys = true;
          }
        }

        m_lMaxStep = -1;
        m_frmUebersicht.ResultButtonEnabled = false;
        m_frmUebersicht.AnzMeldungen = "";

        if (m_GanglReporter != null)
        {
          m_GanglReporter.Clear();
        }

        try
        {
          // Only a start from a model database runs anything here; other start types pass through
          // to the end-of-run handling.
          if (m_SimPar.SimulationStartTyp == SimStartTyp.ModellDb)
          {
            this.RunWithModelldb();
          }
        }
        catch (ThreadAbortException)
        {
          bAbort = true;

          if (m_ProgMan != null)
          {
            m_ProgMan.ReportEvent -= this.ProgMan_ReportEvent;
            m_ProgMan.FinishEvent -= this.ProgMan_FinishEvent;
            m_ProgMan.DoneEvent -= this.ProgMan_DoneEvent;
          }

          m_frmUebersicht.AddMessageText(Evdania.Front.Properties.Resources.AbbruchSimulation);
          return;
        }

        // After a split HYSTEM pass, the parameters are set up for the EXTRAN pass, and Waiting is
        // entered unless an abort was requested meanwhile.
        if (m_SimPar.Rechenlauf)
        {
          if (m_SimPar.Warte)
          {
            m_SimPar.Rechenlauf = false;
            m_SimPar.RunExt = true;
            m_SimPar.RunHys = false;
            if (!m_bAbbruch)
            {
              SetSimState(SimState.Waiting);
            }
            else
            {
              SetSimState(SimState.Finished);
            }
          }
        }
        else
        {
          // A finished single run clears Warte, which lets SetSimState enable the result button.
          m_SimPar.Warte = false;
          SetSimState(SimState.Finished);
        }

        // Removing and then adding each handler leaves exactly one subscription, because removing
        // an absent handler has no effect; a reused manager must not deliver each event twice.
        if (m_ProgMan != null)
        {
          try
          {
            m_ProgMan.ReportEvent -= this.ProgMan_ReportEvent;
            m_ProgMan.FinishEvent -= this.ProgMan_FinishEvent;
            m_ProgMan.DoneEvent -= this.ProgMan_DoneEvent;
          }
          catch
          {
          }

          m_ProgMan.ReportEvent += this.ProgMan_ReportEvent;
          m_ProgMan.FinishEvent += this.ProgMan_FinishEvent;
          m_ProgMan.DoneEvent += this.ProgMan_DoneEvent;
        }
      }
      catch (EvdaniaDemoException evdaniaDemo)
      {
        m_frmUebersicht.AddMessageText(evdaniaDemo.Message);
      }
      catch (EvdaniaImportException importEx)
      {
        m_frmUebersicht.AddMessageText(string.Format(Evdania.Front.Properties.Resources.FatalerFehler, importEx.Message));
      }
      catch (Exception ex)
      {
        // Any other failure, including the database exception thrown by RunWithModelldb, is logged
        // and shown as a fatal error.
        Logger.Log.Message(ex);
        m_frmUebersicht.AddMessageText(string.Format(Evdania.Front.Properties.Resources.FatalerFehler, ex.Message));
      }
      finally
      {
        // On a normal end the report database is closed unless the EXTRAN pass is still pending;
        // the Finished call is ignored by SetSimState when the state is Waiting, so the waiting
        // pause survives.
        if (!bAbort)
        {
          m_frmUebersicht.ResultButtonEnabled = true;
          if (m_SimPar != null && m_ProgMan != null)
          {
            if (!m_SimPar.Warte || !m_SimPar.RunExt)
            {
              m_ProgMan.ExtranSystem.CloseReportDatabase();
            }
          }
          SetSimState(SimState.Finished);
        }

        // The user can ask in the overview to restore the minimized window when the simulation
        // ends.
        if (m_frmUebersicht.RestoreWindowOnSimEnde)
        {
          this.RestoreWindow();
        }
      }
    }

    /// <summary>
    /// Loads the model database, runs the HYSTEM, EXTRAN and ZEBEV passes that are flagged, and
    /// refreshes the message count between steps; it closes the model database at the end, while
    /// Run closes the report database.
    /// </summary>
    private void RunWithModelldb()
    {
      var bUpdateOk = true;
      // With Firebird as the default database type, the model is converted to SQLite first; a
      // failed conversion throws with an empty message, which Run reports as a fatal error.
      if (Evdania.Extran.Database.DirectDatabase.DefaultDbManagerType == Evdania.Extran.Database.EnumDbManagerType.Firebird)
      {
        bUpdateOk = this.m_ProgMan.IoManager.ExtranSystem.UpdateToSqliteIfFirebird(m_SimPar.Modelldatenbank, true, true, true);
      }

      if (!bUpdateOk)
      {
        throw new Evdania.Extran.Database.EvdaniaDatabaseException(string.Empty);
      }

      // If the given file is missing but one with the same name and the .idbm extension exists,
      // that one is used, for example model.idbf becoming model.idbm.
      if (!File.Exists(m_SimPar.Modelldatenbank) && File.Exists(Path.ChangeExtension(m_SimPar.Modelldatenbank, ".idbm")))
      {
        m_SimPar.Modelldatenbank = Path.ChangeExtension(m_SimPar.Modelldatenbank, ".idbm");
      }

      m_ProgMan.IoManager.ExtranSystem.LoadModelDatabase(m_SimPar.Modelldatenbank, true, true);
      // Called again after each stage, because loading and each pass add validation messages.
      SetSystemMeldungen();

      var strModelldbName = m_ProgMan.IoManager.ExtranSystem.ModelDatabaseName;
      // Stores the database name as a variable in the model, and gives the hydrograph reporter the
      // same system.
      VariablenDO.SetVariable(m_ProgMan.IoManager.ExtranSystem, "ModelDatabaseName", strModelldbName);
      m_GanglReporter.ExtranSystem = m_ProgMan.ExtranSystem;

      // Runs when either HYSTEM or EXTRAN is flagged and receives both parameter sets.
      if (m_SimPar.RunHys || m_SimPar.RunExt)
      {
        OtterKoenigerParametersatzDO.TrenneHystemRegenreiheAb(m_ProgMan.IoManager.ExtranSystem, m_SimPar.HystemParameter, m_SimPar.ExtranParameter);
      }
      m_ProgMan.IoManager.ExtranSystem.DeleteAll<SerienParametersatzDO>(); // Hack -> Sonst Absturz bei Unterbrechung in provisorischer Rechenereignisdatei

      // RunHys is cleared after the pass, so a later EXTRAN pass in the same Run does not repeat
      // HYSTEM.
      if (m_SimPar.RunHys)
      {
        m_ProgMan.Hystem.RechenlaufMitIdbf(m_SimPar.HystemParameter);
        m_SimPar.RunHys = false;
      }

      SetSystemMeldungen();

      // The EXTRAN pass is skipped when an abort was requested during HYSTEM.
      if (m_SimPar.RunExt && !m_bAbbruch)
      {
        if (m_SimState != SimState.Running)
        {
          SetSimState(SimState.Running);
        }
        // Resets counters between passes but keeps the messages written so far.
        ResetProgressValues(true);
        // In check-only mode (RunVor) no hydrographs are collected, so the reporter is added only
        // for real runs.
        m_ProgMan.CheckOnly = m_SimPar.RunVor;
        if (!m_ProgMan.CheckOnly)
        {
          m_ProgMan.ErgebnisReporter.Add(m_GanglReporter);
        }

        m_ProgMan.Extran.RechenlaufMitIdbf(m_SimPar.ExtranParameter);
        m_SimPar.RunExt = false;
      }

      if (m_SimPar.RunZeb)
      {
        // ZEBEV receives its parameter set together with a new KOSTRA rain helper.
        m_ProgMan.Zebev.RechenlaufMitIdbf(m_SimPar.ZebevParameter, new PelraRo.RegenUtilKostra());
      }

      SetSystemMeldungen();

      m_ProgMan.ExtranSystem.CloseModelDatabase();
    }

    /// <summary>
    /// Sets the system meldungen.
    /// </summary>
    private void SetSystemMeldungen()
    {
      // Counts warnings, information and errors, leaving out the three listed categories; for
      // example 3 warnings, 1 information in category Gips and 2 errors give "5".
      m_FrmMeldungen.ExtranSystem = m_ProgMan.IoManager.ExtranSystem;
      const string cModellgenerierungCategoryName = "Modellgenerierung";
      const string cIsyLtgCategoryName = "IsyLtg";
      const string cGipsCategoryName = "Gips";
      string strMsgAnz = (
        (from e in m_ProgMan.IoManager.ExtranSystem.Validator.GetList(Evdania.Basestructures.Enums.ValidationType.Warning) where (e.Category != cModellgenerierungCategoryName && e.Category != cGipsCategoryName && e.Category != cIsyLtgCategoryName) select e).Count() +
        (from e in m_ProgMan.IoManager.ExtranSystem.Validator.GetList(Evdania.Basestructures.Enums.ValidationType.Information) where (e.Category != cModellgenerierungCategoryName && e.Category != cGipsCategoryName && e.Category != cIsyLtgCategoryName) select e).Count() +
        (from e in m_ProgMan.IoManager.ExtranSystem.Validator.GetList(Evdania.Basestructures.Enums.ValidationType.Error) where (e.Category != cModellgenerierungCategoryName && e.Category != cGipsCategoryName && e.Category != cIsyLtgCategoryName) select e).Count()).ToString();

      // The label is written only when the count has changed.
      if (m_frmUebersicht.AnzMeldungen != strMsgAnz)
      {
        m_frmUebersicht.AnzMeldungen = strMsgAnz;
      }

      m_frmUebersicht.EnableMeldungenButton(true);
    }

    /// <summary>
    /// Sets the info fields.
    /// </summary>
    /// <param name="bWithProgress">if set to <c>true</c> [b with progress].</param>
    private void SetInfoFields(bool bWithProgress)
    {
      // Fills the overview from the parameter set of the first flagged program, in the order
      // HYSTEM, EXTRAN, ZEBEV; with bWithProgress it also sets the step count, the time step and
      // the progress bar scale.
      if (m_ProgMan.IoManager.ExtranSystem != null)
      {
        m_frmUebersicht.Projektbezeichnung = m_ProgMan.IoManager.ExtranSystem.Projektbezeichnung;
        m_frmUebersicht.Ausgabedatenbank = m_ProgMan.IoManager.ExtranSystem.ReportDatabase.Basename;
        m_frmUebersicht.AusgabedatenbankPfad = m_ProgMan.IoManager.ExtranSystem.ReportDatabase.DatabaseName;

        HystemParametersatzDO hystemParameter = null;
        ExtranParametersatzDO extranParameter = null;
        ZebevParametersatzDO zebevParameter = null;
        if (m_SimPar.RunHys)
        {
          hystemParameter = m_ProgMan.IoManager.ExtranSystem.GetByName<HystemParametersatzDO>
            (m_SimPar.HystemFileName, false);
          if (hystemParameter != null)
          {
            m_dtSimAnfang = hystemParameter.SimulationAnfang;
            m_dtSimEnde = hystemParameter.SimulationEnde;

            m_frmUebersicht.SetNameSimProgramm("HYSTEM");
            m_frmUebersicht.SetBeschreibung(hystemParameter.Kommentar1 + Environment.NewLine + hystemParameter.Kommentar2);
            m_frmUebersicht.NameParametersatz = hystemParameter.Name;
            m_frmUebersicht.Anfang = hystemParameter.SimulationAnfang.ToString();
            m_frmUebersicht.Ende = hystemParameter.SimulationEnde.ToString();
            m_frmUebersicht.Zeitschritt = hystemParameter.Zeitschrittlaenge.ToString();

            if (bWithProgress)
            {
              // m_lMaxStep is the span in minutes divided by Zeitschrittlaenge; for example one
              // day (1440 minutes) with Zeitschrittlaenge 5 gives 288 steps.
              m_lZeitschritt = hystemParameter.Zeitschrittlaenge / 60;
              m_bVariablerZeitschritt = false;
              var ts = hystemParameter.SimulationEnde - hystemParameter.SimulationAnfang;
              // A zero step length leaves m_lMaxStep at -1, and the progress setup below is then
              // skipped.
              if (hystemParameter.Zeitschrittlaenge > 0)
              {
                m_lMaxStep = (long)(ts.TotalMinutes / hystemParameter.Zeitschrittlaenge);
              }

              // Spans longer than one day turn on the throttled report handling in
              // ProgMan_ReportEvent.
              m_bSlowDownGuiRefresh = ts.TotalDays > SLOWDOWNDURATIONDAY;
            }
          }
        }
        else if (m_SimPar.RunExt)
        {
          extranParameter = m_ProgMan.IoManager.ExtranSystem.GetByName<ExtranParametersatzDO>
            (m_SimPar.ExtranFileName, false);
          if (extranParameter != null)
          {
            // In a dry-weather-init-only run the window is the lead time ending at the simulation
            // start, for example 06:00–08:00 for a start at 08:00 with a 2 h lead.
            if (extranParameter.NurTrockenwetterInit)
            {
              m_dtSimAnfang = extranParameter.SimulationAnfang - extranParameter.TWVorlauf;
              m_dtSimEnde = extranParameter.SimulationAnfang;
            }
            else
            {
              m_dtSimAnfang = extranParameter.SimulationAnfang;
              m_dtSimEnde = extranParameter.SimulationEnde;
            }

            m_frmUebersicht.SetNameSimProgramm("EXTRAN");
            m_frmUebersicht.SetBeschreibung(extranParameter.Kommentar1 + Environment.NewLine + extranParameter.Kommentar2);
            m_frmUebersicht.NameParametersatz = extranParameter.Name;
            m_frmUebersicht.Anfang = m_dtSimAnfang.ToString();
            m_frmUebersicht.Ende = m_dtSimEnde.ToString();
            m_frmUebersicht.Zeitschritt = extranParameter.BerichtZeitschritt.ToString();
            m_tsTwVorlaufzeit = extranParameter.TWVorlauf;
            m_bNurTrockenwetterInit = extranParameter.NurTrockenwetterInit;

            if (bWithProgress)
            {
              // The report step in seconds sets the step count, with the simulation step as
              // fallback; for example a 2 h window with a 60 s step gives 120 steps.
              m_lZeitschritt = (long)extranParameter.BerichtZeitschritt.TotalSeconds;
              if (m_lZeitschritt <= 0)
              {
                m_lZeitschritt = (long)extranParameter.SimulationZeitschritt;
              }

              m_bVariablerZeitschritt = extranParameter.VariablerZeitschritt;
              var ts = m_dtSimEnde - m_dtSimAnfang;
              if (m_lZeitschritt > 0)
              {
                m_lMaxStep = (long)(ts.TotalSeconds / m_lZeitschritt);
              }
            }
          }
        }
        else if (m_SimPar.RunZeb) //ZEBEV
        {
          zebevParameter = m_ProgMan.IoManager.ExtranSystem.GetByName<ZebevParametersatzDO>
            (m_SimPar.ZebevFileName, false);
          if (zebevParameter != null)
          {
            m_frmUebersicht.SetNameSimProgramm("ZEBEV");
            m_frmUebersicht.SetBeschreibung(zebevParameter.Kommentar1 + Environment.NewLine +
                                             zebevParameter.Kommentar2);
            m_frmUebersicht.NameParametersatz = zebevParameter.Name;
            m_frmUebersicht.Anfang = zebevParameter.SimulationAnfang.ToString();
            m_frmUebersicht.Ende = zebevParameter.SimulationEnde.ToString();
            m_frmUebersicht.Zeitschritt = "N.V.";
          }
          return;
        }
        else
        {
          return;
        }

        if (bWithProgress)
        {
          // Without at least one expected step the progress bar is left unchanged.
          if (m_lMaxStep < 1)
          {
            return;
          }

          // With a variable step the bar runs over 1–100 as a percentage of simulated time;
          // otherwise it counts steps.
          if (m_bVariablerZeitschritt)
          {
            m_frmUebersicht.SetProgress("Maximum", 100);
          }
          else
          {
            m_frmUebersicht.SetProgress("Maximum", (int)m_lMaxStep);
          }

          m_frmUebersicht.SetProgress("Minimum", 1);
          m_frmUebersicht.SetProgress("Value", 1);
          m_frmUebersicht.SetProgress("Step", 1);
          // Lets the overview repaint, because this runs inside report handling.
          Application.DoEvents();
        }
      }
    }

    /// <summary>
    /// Sets ganglinien-objekte
    /// </summary>
    private void SetGanglinienObjekte()
    {
      try
      {
        foreach (Diagrammausgabe itemDg in m_ProgMan.IoManager.ExtranSystem.GetList<Diagrammausgabe>())
        {
          if (itemDg.IstKnoten)
          {
            m_GanglReporter.AddKnoten(itemDg.Name);
          }
          else
          {
            m_GanglReporter.AddElement(itemDg.Name);
          }
        }
      }
      catch (Exception e)
      {
        Logger.Log.Message(e);
      }
    }

    /// <summary>
    /// Berechnet variable zeitschritt
    /// </summary>
    /// <param name="args">The <see cref="Evdania.Extran.Data.ExtranIO.ReportEventArgs"/> instance containing the event data.</param>
    private void CalculatVarTimestep(ReportEventArgs args)
    {
      // Progress for variable time steps, based on simulated time; dry-weather reports are handed
      // to CalcTimesTwSim.
      if (args.status == ReportState.DryWeatherSimulation)
      {
        this.CalcTimesTwSim(args);
      }
      else //simulationstyp ist simulation
      {
        if (args.simulationszeit != null)
        {
          var timespan = DateTime.Now - m_dtLast;
          // Updates at most once per wall-clock second, except for the report at the simulation
          // end.
          if (timespan.TotalSeconds > 1 || args.simulationszeit == m_dtSimEnde)
          {
            m_dtLast = DateTime.Now;

            var dur = DateTime.Now - m_dtStartZeit - m_zeitPausiert;
            if (dur.TotalSeconds > 0)
              m_frmUebersicht.SetElapsedTime(string.Format("{0:00}:{1:00}:{2:00}", (int)dur.TotalHours, dur.Minutes, dur.Seconds));

            // Percent = simulated time done / window length; for example 2.5 h of a 10 h window
            // gives 25.
            var totalsimspan = m_dtSimEnde - m_dtSimAnfang;
            var currsimspan = args.simulationszeit.Value - m_dtSimAnfang;
            double prozentcalc = (currsimspan.TotalSeconds / totalsimspan.TotalSeconds) * 100;
            int prozentValue = (int)prozentcalc;
            if (m_frmUebersicht.GetProgressValue() != prozentValue)
            {
              m_frmUebersicht.SetProgress("Value", prozentValue);
            }

            // Once the dry-weather phase has ended, the rate is measured from its end instead of
            // the run start.
            if (m_dtTryWeatherFinish != DateTime.MinValue)
            {
              dur = DateTime.Now - m_dtTryWeatherFinish;
            }

            // No estimate is possible at 0 %, and dividing by it would fail.
            if (prozentcalc == 0)
            {
              return;
            }

            // Remaining = elapsed / percent × (100 − percent); for example 60 s at 25 % gives 180
            // s.
            var timeremcalc = TimeSpan.FromSeconds((dur.TotalSeconds / prozentcalc) * (100 - prozentcalc));
            if (timeremcalc.Seconds > 0)
            {
              m_frmUebersicht.SetRemainingTime(string.Format("{0:00}:{1:00}:{2:00}", (int)timeremcalc.TotalHours, timeremcalc.Minutes, timeremcalc.Seconds));
            }

            this.SetBallonTip();
          }
        }
      }
    }

    /// <summary>
    /// Progress during the dry-weather phase, as a share of the lead time, updated at most every
    /// 0.2 s or at the window end.
    /// </summary>
    private void CalcTimesTwSim(ReportEventArgs args)
    {
      if (args.simulationszeit != null)
      {
        var timespan = DateTime.Now - m_dtLast;
        if (timespan.TotalSeconds > 0.2 || args.simulationszeit == m_dtSimEnde)
        {
          if (m_frmUebersicht.GetProgressMaxValue() != 100)
          {
            m_frmUebersicht.SetProgress("Maximum", 100);
          }

          // With NurTrockenwetterInit, m_dtSimAnfang is already moved back by the lead time, so it
          // is not subtracted a second time.
          DateTime start = m_bNurTrockenwetterInit ? m_dtSimAnfang : m_dtSimAnfang - m_tsTwVorlaufzeit;
          TimeSpan totalSim = args.simulationszeit.Value - start;
          TimeSpan doneTime = DateTime.Now - m_dtStartZeit - m_zeitPausiert;
          // For example a 2 h lead with 30 minutes simulated gives 25 %; with 40 s elapsed that is
          // 1.6 s per percent and 1.6 × 75 = 120 s remaining.
          double percentCalc = (totalSim.TotalSeconds / m_tsTwVorlaufzeit.TotalSeconds) * 100;
          double timeAll = doneTime.TotalSeconds / percentCalc;

          int prozentValue = (int)percentCalc;
          if (m_frmUebersicht.GetProgressValue() != prozentValue)
          {
            m_frmUebersicht.SetProgress("Value", prozentValue);
          }

          var timeremcalc = TimeSpan.FromSeconds((timeAll) * (100 - percentCalc));
          if (timeremcalc.Seconds > 0)
          {
            m_frmUebersicht.SetRemainingTime(string.Format("{0:00}:{1:00}:{2:00}", (int)timeremcalc.TotalHours, timeremcalc.Minutes, timeremcalc.Seconds));
          }

          if (m_frmUebersicht.GetProgressValue() != prozentValue)
          {
            m_frmUebersicht.SetProgress("Value", prozentValue);
          }

          this.SetBallonTip();
        }
      }
    }

    /// <summary>
    /// Berechnet zeiten
    /// </summary>
    /// <param name="args">The <see cref="Evdania.Extran.Data.ExtranIO.ReportEventArgs"/> instance containing the event data.</param>
    private void CalcTimes(ReportEventArgs args)
    {
      // Elapsed and remaining time for fixed time steps; the remaining time is the average wall
      // time per step multiplied by the steps left.
      try
      {
        DateTime dtNow = DateTime.Now;

        // Fortschritt abhängig von aktueller Zeit
        var dur = DateTime.Now - m_dtStartZeit - m_zeitPausiert;
        if (dur.TotalSeconds > 0)
          m_frmUebersicht.SetElapsedTime(string.Format("{0:00}:{1:00}:{2:00}", (int)dur.TotalHours, dur.Minutes, dur.Seconds));

        // Only from the second step on, or during dry weather, so m_lCurrStep is a sensible
        // divisor.
        if (m_lCurrStep > 1 || args.status == ReportState.DryWeatherSimulation)
        {
          var timespan = dtNow - m_dtLast;
          // Recalculates every 2 s, at the last step, or on each dry-weather report.
          if (timespan.TotalSeconds > 2 || m_lMaxStep == m_lCurrStep || args.status == ReportState.DryWeatherSimulation)
          {
            if (args.status != ReportState.DryWeatherSimulation)
            {
              if (m_dtTryWeatherFinish != DateTime.MinValue)
              {
                dur = DateTime.Now - m_dtTryWeatherFinish;
              }

              // For example 90 s for 30 of 120 steps gives 3 s per step × 90 steps left = 270 s.
              var timeremcalc = TimeSpan.FromSeconds((dur.TotalSeconds / m_lCurrStep) * (m_lMaxStep - m_lCurrStep));
              if (timeremcalc.Seconds > 0)
                m_frmUebersicht.SetRemainingTime(string.Format("{0:00}:{1:00}:{2:00}", (int)timeremcalc.TotalHours, timeremcalc.Minutes, timeremcalc.Seconds));
              else
                m_frmUebersicht.SetRemainingTime(string.Format("{0:00}:{1:00}:{2:00}", 0, 0, 0));

              this.SetBallonTip();
            }
            else
            {
              this.CalcTimesTwSim(args);
            }
            // The throttle is restarted only when an update actually happened.
            m_dtLast = dtNow;
          }
        }
      }
      catch (Exception ex)
      {
        Logger.Log.Message(ex);
      }
    }

    /// <summary>
    /// The tray tooltip shows elapsed and remaining time, but only while the tray icon is visible,
    /// which is while the window is minimized.
    /// </summary>
    private void SetBallonTip()
    {
      if (notifyIcon1.Visible)
      {
        notifyIcon1.Text = Evdania.Front.Properties.Resources.Verstrichen + " " + m_frmUebersicht.ElapsedTime
          + " - " + Evdania.Front.Properties.Resources.Verbleibend + " " + m_frmUebersicht.RemainingTime;
      }
    }

    /// <summary>
    /// Central state change: it sets the result button, then updates the toolbar and menus, which
    /// marshal onto the UI thread themselves.
    /// </summary>
    private void SetSimState(SimState sstate)
    {
      // Results become available only on Finished, when no second pass is pending, when the
      // previous state is not Killed and when an output database is known.
      if (sstate == SimState.Finished && !m_SimPar.Warte && m_SimState != SimState.Killed
        && !string.IsNullOrEmpty(m_frmUebersicht.Ausgabedatenbank))
      {
        m_frmUebersicht.EnableErgebnisButton(true, false);
      }
      else
      {
        m_frmUebersicht.EnableErgebnisButton(false, false);
      }

      // Finished is ignored while Waiting, so Run's finally block cannot end the pause between the
      // HYSTEM and EXTRAN passes.
      if (sstate == SimState.Finished && this.m_SimState == SimState.Waiting)
      {
        return;
      }

      this.m_SimState = sstate;
      this.EnableToolbarButton();
      this.SetMenuState();
    }

    /// <summary>
    /// Called from the worker thread as well, so the menu update is invoked on the menu's thread
    /// when needed.
    /// </summary>
    private void SetMenuState()
    {
      if (mnuMain.InvokeRequired)
      {
        SetMenuStateDelegate cfg = new SetMenuStateDelegate(this.SetMenuStateInvoker);
        mnuMain.Invoke(cfg);
      }
      else
      {
        this.SetMenuStateInvoker();
      }
    }

    private delegate void RestoreWindowDelegate();

    private delegate void SetMenuStateDelegate();

    /// <summary>
    /// Every menu item is reset first, then enabled or checked for the current state; "Angehalten"
    /// is checked only in Waiting and "Pause" only in Paused.
    /// </summary>
    private void SetMenuStateInvoker()
    {
      mnuKontrolleAngehalten.Checked = mnuKontrollePause.Checked = false;
      mnuKontrolleKill.Enabled = mnuKontrollePause.Enabled = mnuKontrolleAbbrechen.Enabled = false;
      switch (m_SimState)
      {
        case SimState.StopRequested:
        case SimState.Stoped:
        case SimState.Killed:
          mnuKontrolleKill.Enabled
            = mnuKontrollePause.Enabled
            = mnuKontrolleAbbrechen.Enabled
            = false;
          break;

        case SimState.Waiting:
          mnuKontrolleAngehalten.Checked = true;
          mnuKontrollePause.Enabled = false;
          mnuKontrolleKill.Enabled = mnuKontrolleAbbrechen.Enabled = true;
          break;

        case SimState.Running:
          mnuKontrolleKill.Enabled
            = mnuKontrolleAbbrechen.Enabled
            = mnuKontrollePause.Enabled
            = true;
          break;

        case SimState.Aborted:
        case SimState.Finished:
          mnuKontrolleAbbrechen.Enabled
            = mnuKontrolleKill.Enabled
            = false;
          break;

        case SimState.AbortRequest:
          mnuKontrolleKill.Enabled = true;
          mnuKontrollePause.Enabled = mnuKontrolleAbbrechen.Enabled = false;
          break;

        case SimState.Paused:
          mnuKontrollePause.Checked = true;
          mnuKontrollePause.Enabled
            = mnuKontrolleKill.Enabled
            = mnuKontrolleAbbrechen.Enabled
            = true;
          break;

        default:
          break;
      }
    }

    /// <summary>
    /// Enables the toolbar button.
    /// </summary>
    private void EnableToolbarButton()
    {
      if (tbarMain.InvokeRequired)
      {
        EnableToolbarDelegate cfg = new EnableToolbarDelegate(this.EnableToolbarButtonInvoker);
        tbarMain.Invoke(cfg);
      }
      else
      {
        this.EnableToolbarButtonInvoker();
      }
    }

    private delegate void EnableToolbarDelegate();

    /// <summary>
    /// Toolbar and tray menu follow the same state table; in Running, Stop, Pause and Break are
    /// enabled and Play is not.
    /// </summary>
    private void EnableToolbarButtonInvoker()
    {
      tbbBreak.Enabled = tbbPause.Enabled = tbbPlay.Enabled = tbbStop.Enabled = false;
      mnuNotifyCancel.Enabled = mnuNotifyPause.Enabled = mnuNotifyStop.Enabled = false;
      mnuNotifyContinue.Visible = false;
      switch (m_SimState)
      {
        case SimState.StopRequested:
        case SimState.Stoped:
        case SimState.Killed:
          tbbPlay.Enabled = true;

          // With the Close parameter (unattended runs) the form closes itself as soon as the run
          // is stopped or killed.
          if (m_SimPar.Close)
          {
            Close();
          }
          break;

        case SimState.Waiting:
          tbbPlay.Enabled = tbbStop.Enabled = true;

          break;

        case SimState.Running:
          tbbBreak.Enabled = tbbStop.Enabled = tbbPause.Enabled = true;
          mnuNotifyCancel.Enabled = mnuNotifyPause.Enabled = mnuNotifyStop.Enabled = true;
          break;

        case SimState.Aborted:
        case SimState.Finished:
          tbbPlay.Enabled = true;
          // After Finished or Aborted the form closes only once a worker thread exists, so the
          // Finished state set in the constructor does not close the form at startup.
          if (m_SimPar.Close)
          {
            if (m_WorkerThread != null)
            {
              Close();
            }
          }
          break;

        case SimState.AbortRequest:
          mnuNotifyCancel.Enabled = tbbBreak.Enabled = true;
          break;

        case SimState.Paused:
          tbbBreak.Enabled = tbbStop.Enabled = tbbPlay.Enabled = tbbBreak.Enabled = true;
          mnuNotifyStop.Enabled = mnuNotifyCancel.Enabled = true;
          mnuNotifyContinue.Visible = true;
          break;

        default:
          break;
      }

      try
      {
        // Tray icon by state: image 0 (stop) by default, 1 (play) while running and 2 (pause)
        // while paused, following the key names given in InitializeComponent.
        int imageIndex = 0;
        switch (m_SimState)
        {
          case SimState.Running:
            imageIndex = 1;
            break;
          case SimState.Paused:
            imageIndex = 2;
            break;
          default:
            imageIndex = 0;
            break;
        }

        Icon icon = Icon.FromHandle(((Bitmap)imageList1.Images[imageIndex]).GetHicon());
        notifyIcon1.Icon = icon;
      }
      catch (Exception ex)
      {
        Logger.Log.Message(ex.Message);
      }
    }

    /// <summary>
    /// Extran mans the g_ report event.
    /// </summary>
    /// <param name="args">The <see cref="Evdania.Extran.Data.ExtranIO.ReportEventArgs"/> instance containing the event data.</param>
    private void ProgMan_ReportEvent(ReportEventArgs args)
    {
      // While slowed down and within 5 s of the last full handling, only the step is counted, and
      // the bar moves once it lags by more than 1/200 of the steps; for example with 2000 steps
      // that means more than 10 steps behind.
      if (dtLastGuiUpdate != DateTime.MinValue && m_bSlowDownGuiRefresh)
      {
        TimeSpan timeSpan = DateTime.Now - dtLastGuiUpdate;
        if (timeSpan.TotalSeconds < AKTINTERVALLSEK)
        {
          m_lCurrStep++;
          if (!m_bVariablerZeitschritt && args.status != ReportState.DryWeatherSimulation
            && (m_lCurrStep - m_frmUebersicht.GetProgressValue()) > (m_lMaxStep / 200))
            m_frmUebersicht.SetProgress("Value", (int)m_lCurrStep);
          return;
        }
      }

      // A repeated simulated time is dropped, so the same instant is not counted as a step twice.
      if (args.simulationszeit != null)
      {
        if (m_dtLastReportTime == args.simulationszeit)
          return;
        m_dtLastReportTime = (DateTime)args.simulationszeit;
      }

      // Leaving the dry-weather phase records when it ended and forces the info fields to be read
      // again for the main phase.
      if (args.status != m_LastReportState)
      {
        if (m_LastReportState == ReportState.DryWeatherSimulation)
        {
          m_dtTryWeatherFinish = DateTime.Now;
          m_bInfosGeschrieben = false;
        }
        m_LastReportState = args.status;
      }

      if (args.status == ReportState.Simulation ||
        args.status == ReportState.InitSimulation)
      {
        // The first report of a phase sets up the info fields and progress; later reports count
        // steps and update the times.
        if (!m_bInfosGeschrieben)
        {
          this.SetInfoFields(true);
          m_bInfosGeschrieben = true;
          m_lCurrStep = 1;
          m_dtLast = DateTime.Now;
        }
        else
        {
          m_lCurrStep++;
          if (!m_bVariablerZeitschritt)
          {
            this.CalcTimes(args);
            // With fixed steps the bar advances by one step per report.
            m_frmUebersicht.SetProgress("PerformStep", 1);
          }
          else
          {
            this.CalculatVarTimestep(args);
          }
        }
      }
      else if (args.status == ReportState.Abort)
      {
        m_frmUebersicht.AddMessageText(Environment.NewLine + args.abschnitt + Environment.NewLine);
        // When the abort message says a report database exists, the result button is enabled so
        // partial results can be opened.
        if (args.abschnitt == m_ProgMan.AbortMessageWithReportdatabaseExists)
        {
          m_frmUebersicht.Ausgabedatenbank = m_ProgMan.IoManager.ExtranSystem.ReportDatabase.Basename;
          m_frmUebersicht.AusgabedatenbankPfad = m_ProgMan.IoManager.ExtranSystem.ReportDatabase.DatabaseName;
          m_frmUebersicht.EnableErgebnisButton(true, true);
        }
      }
      else if (args.status == ReportState.DryWeatherSimulation)
      {
        if (!m_bInfosGeschrieben)
        {
          this.SetInfoFields(true);
          m_bInfosGeschrieben = true;
          m_lCurrStep = 1;
          m_dtLast = DateTime.Now;
        }
        else
          this.CalcTimes(args);
      }
      else if (args.status == ReportState.FinishSimulation)
      {
        // Opens the message window on the UI thread when a simulation finishes.
        this.ShowMeldungenInvoker();
      }

      StringBuilder sbMsg = new StringBuilder();
      sbMsg.Append(args.abschnitt);

      if (args.simulationszeit != null)
      {
        sbMsg.Append("    " + (DateTime)args.simulationszeit);
      }

      string strMsg = sbMsg.ToString();
      // The abort request goes back to the program through the event arguments.
      args.abbruch = m_bAbbruch;

      if (strMsg.Length > 0)
      {
        m_frmUebersicht.SetStatus(args, strMsg);
      }

      if (m_bAbbruch ||
        args.status == ReportState.Abort)
      {
        m_frmUebersicht.AddMessageText("****************************************" + Environment.NewLine);
        m_frmUebersicht.AddMessageText(Evdania.Front.Properties.Resources.AbbruchSimulation + Environment.NewLine);
      }

      if (m_bSlowDownGuiRefresh)
      {
        dtLastGuiUpdate = DateTime.Now;
      }
      // Keeps the UI responsive during the long calls on the worker thread.
      Application.DoEvents();
    }

    /// <summary>
    /// Extran mans the g_ done event.
    /// </summary>
    /// <param name="prog">The prog.</param>
    /// <param name="arg">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void ProgMan_DoneEvent(ProgrammTyp prog, EventArgs arg)
    {
      // Marks the whole process as done, both in the status line and in the message text.
      m_frmUebersicht.SetStatus(new ReportEventArgs(), Evdania.Front.Properties.Resources.VorgangAbgeschlossen);
      m_frmUebersicht.AddMessageText("\r\n\r\n" + Evdania.Front.Properties.Resources.VorgangAbgeschlossen);
    }

    /// <summary>
    /// Extran mans the g_ finish event.
    /// </summary>
    /// <param name="prog">The prog.</param>
    /// <param name="arg">The <see cref="Evdania.Extran.Data.ExtranIO.FinishEventArgs"/> instance containing the event data.</param>
    private void ProgMan_FinishEvent(ProgrammTyp prog, FinishEventArgs arg)
    {
      // Abort is set as the last state, so the first report of the next run is not taken as the
      // end of a dry-weather phase.
      m_LastReportState = ReportState.Abort;
      SetSystemMeldungen();

      StringBuilder sbResult = new StringBuilder();

      this.ShowBalloonTipFinished();
      sbResult.AppendLine("****************************************");
      if (prog == ProgrammTyp.Extran)
      {
        // Writes the EXTRAN balance: time, inflows, start and rest volume, total outflow and
        // volume error.
        FinishEventArgsExtran finishArgs = arg as FinishEventArgsExtran;
        sbResult.AppendLine(string.Format(Evdania.Front.Properties.Resources.ErgebnisZeitpunkt, finishArgs.simulationszeit));
        sbResult.AppendLine(string.Format(Evdania.Front.Properties.Resources.ErgebnisOberflaechenabfluss, finishArgs.oberflaechenzufluss));
        sbResult.AppendLine(string.Format(Evdania.Front.Properties.Resources.ErgebnisTrockenwetter, finishArgs.trockenwetterzufluss));
        sbResult.AppendLine(string.Format(Evdania.Front.Properties.Resources.ErgebnisAnfangsvolumen, finishArgs.anfangsvolumen));
        sbResult.AppendLine(string.Format(Evdania.Front.Properties.Resources.ErgebnisRestvolumen, finishArgs.restvolumen));
        sbResult.AppendLine(string.Format(Evdania.Front.Properties.Resources.ErgebnisGesamtabfluss, finishArgs.gesamtabfluss));
        sbResult.AppendLine(string.Format(Evdania.Front.Properties.Resources.ErgebnisVolumenfehler, finishArgs.volumenfehler));
      }

      if (prog == ProgrammTyp.Hystem)
      {
        // Writes the HYSTEM balance: area counts and flows, plus one rain sum per rain gauge.
        FinishEventArgsHystem hystemArgs = arg as FinishEventArgsHystem;

        sbResult.AppendLine(string.Format(
          Evdania.Front.Properties.Resources.AnzahlHaltungen,
          hystemArgs.bilanz.AnzahlHaltungen));
        sbResult.AppendLine(string.Format(
          Evdania.Front.Properties.Resources.HystemGesamtflaeche,
          hystemArgs.bilanz.Gesamtflaeche));
        sbResult.AppendLine(string.Format(
          Evdania.Front.Properties.Resources.HystemUndurchlaessigeFlaeche,
          hystemArgs.bilanz.UndurchlaessigeFlaeche));
        sbResult.AppendLine(string.Format(
          Evdania.Front.Properties.Resources.HystemDurchlaessigeFlaeche,
          hystemArgs.bilanz.DurchlaessigeFlaeche));
        sbResult.AppendLine(string.Format(
          Evdania.Front.Properties.Resources.HystemGesamtabfluss,
          hystemArgs.bilanz.Gesamtabfluss));
        sbResult.AppendLine(string.Format(
          Evdania.Front.Properties.Resources.HystemAbflussUndurchlaessig,
          hystemArgs.bilanz.AbflussUndurchlaessigeFlaeche));
        sbResult.AppendLine(string.Format(
          Evdania.Front.Properties.Resources.HystemAbflussDurchlaessig,
          hystemArgs.bilanz.AbflussDurchlaessigeFlaeche));
        sbResult.AppendLine(string.Format(
          Evdania.Front.Properties.Resources.HystemAbflussAussengebiet,
          hystemArgs.bilanz.AbflussAussengebieteFlaeche));
        foreach (SummendatenRegenschreiber item in hystemArgs.bilanz.listeRegenschreiber)
        {
          sbResult.AppendLine(string.Format(
              Evdania.Front.Properties.Resources.HystemRegensumme,
              item.RegenschreiberNr,
              item.Regensumme));
        }
      }

      m_frmUebersicht.SetStatus(new ReportEventArgs(), Evdania.Front.Properties.Resources.SimulationBeendet);

      // ZEBEV results get no closing line of asterisks.
      if (prog != ProgrammTyp.Zebev)
      {
        sbResult.AppendLine("****************************************");
      }

      // The duration counts from the run start and includes pauses; for example 42.37 s under one
      // minute, "1.02:05:09" with days, otherwise "hh:mm:ss".
      TimeSpan tsDur = DateTime.Now - m_dtStartZeit;
      string strDur = "";
      if (tsDur.TotalMinutes < 1)
      {
        strDur = string.Format(Evdania.Front.Properties.Resources.Dauer, Math.Round(tsDur.TotalSeconds, 2));
      }
      else if (tsDur.Days > 0)
      {
        string tmpDur = $"{tsDur.Days}.{tsDur.Hours:00}:{tsDur.Minutes:00}:{tsDur.Seconds:00}";
        strDur = string.Format(Evdania.Front.Properties.Resources.DauerTag, tmpDur);
      }
      else
      {
        string tmpDur = $"{tsDur.Hours:00}:{tsDur.Minutes:00}:{tsDur.Seconds:00}";
        strDur = string.Format(Evdania.Front.Properties.Resources.DauerNormal, tmpDur);
      }

      sbResult.Append(strDur);
      m_frmUebersicht.AddMessageText(sbResult.ToString());

      // The bar is set full and the remaining time to zero, whatever the estimate was before.
      int imax = m_frmUebersicht.GetProgressMaxValue();
      m_frmUebersicht.SetProgress("Value", imax);
      m_frmUebersicht.SetRemainingTime(string.Format("{0:00}:{1:00}:{2:00}", 0, 0, 0));
      m_GanglReporter.SimulationBeendet();
      notifyIcon1.Text = "";
    }

    private void ShowBalloonTipFinished()
    {
      try
      {
        // The balloon shows the parameter set name; errors from the tray icon are logged only.
        notifyIcon1.BalloonTipTitle = "Simulation beendet";
        notifyIcon1.BalloonTipText = m_frmUebersicht.NameParametersatz;
        notifyIcon1.ShowBalloonTip(30);
      }
      catch (Exception ex)
      {
        Logger.Log.Message(ex);
      }
    }

    /// <summary>
    /// Handles the Click event of the mnuDateiBeenden control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void mnuDateiBeenden_Click(object sender, EventArgs e)
    {
      // Quitting is refused while a run is active, paused or waiting; the user has to stop it
      // first.
      if (this.m_SimState == SimState.Paused
      || this.m_SimState == SimState.Running || this.m_SimState == SimState.Waiting)
      {
        if (this.m_SimState == SimState.AbortRequest)
        {
          MessageBox.Show(Evdania.Front.Properties.Resources.ErstAbbrechen);
        }
        else
        {
          MessageBox.Show(Evdania.Front.Properties.Resources.WartenAufBeendigung);
        }
      }
      else
      {
        this.Close();
      }
    }

    /// <summary>
    /// Handles the Shown event of the FrmFront control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void FrmFront_Shown(object sender, EventArgs e)
    {
      // Without interaction the run starts at once with the parameters given; in interactive mode
      // the start dialog opens if the settings ask for it or a model database was given.
      Application.DoEvents();
      m_frmUebersicht.Show();
      if (!m_SimPar.Interaktiv)
      {
        this.Prepare();
      }
      else
      {
        var showOnStart = Einstellungen.GetInstance().ShowSimWindowOnStart;
        if (showOnStart || !string.IsNullOrEmpty(m_SimPar.Modelldatenbank))
        {
          this.StartSimulationsDlg();
        }
      }
    }

    /// <summary>
    /// Handles the Click event of the mnuKontrolleAbbrechen control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void mnuKontrolleAbbrechen_Click(object sender, EventArgs e)
    {
      this.AbortSimulation();
    }

    /// <summary>
    /// Asks for a cooperative stop: a suspended thread is resumed with the abort flag set after a
    /// confirmation, a waiting run is discarded, and otherwise the flag is set and the program sees
    /// it with its next report.
    /// </summary>
    private void AbortSimulation()
    {
      if (m_WorkerThread != null)
      {
        if (m_WorkerThread.ThreadState == System.Threading.ThreadState.Suspended)
        {
          if (MessageBox.Show(this, Evdania.Front.Properties.Resources.FortsetzenNachAbbrechenPause, "",
              MessageBoxButtons.OKCancel) == DialogResult.OK)
          {
            m_WorkerThread.Resume();
            SetSimState(SimState.AbortRequest);
            mnuKontrollePause.Checked = false;
            m_bAbbruch = true;
          }
        }
        else if (m_SimState == SimState.Waiting)
        {
          // Fresh parameters discard the pending EXTRAN pass; Aborted comes first, so the
          // following Finished is not ignored as it would be during Waiting.
          m_SimPar = new SimParameter();
          this.SetSimState(SimState.Aborted);
          this.SetSimState(SimState.Finished);
        }
        else
        {
          m_bAbbruch = true;
          SetSimState(SimState.AbortRequest);
        }
      }
      else
      {
        // Without a worker thread, a checked "Angehalten" means a pending second pass, which is
        // dropped here.
        if (mnuKontrolleAngehalten.Checked)
        {
          m_SimPar = new SimParameter();
          mnuKontrolleAngehalten.Checked = false;
          SetSimState(SimState.Finished);
        }
        else
        {
          MessageBox.Show(
            this,
            Evdania.Front.Properties.Resources.KeineSimulationZumAbbrechen,
            "");
        }
      }
#pragma warning disable RCS1110 // You can also supress via an attribute.
      // While an abort is pending or the run is paused, the worker is still using the manager, so
      // the manager is released here only when no abort was flagged and the run is not paused.
      try
      {
        if (m_ProgMan != null && !m_bAbbruch && m_SimState != SimState.Paused)
        {
          m_ProgMan.ReportEvent -= this.ProgMan_ReportEvent;
          m_ProgMan.FinishEvent -= this.ProgMan_FinishEvent;
          m_ProgMan.DoneEvent -= this.ProgMan_DoneEvent;
          m_ProgMan.Close();
          m_ProgMan = null;
        }
      }
      catch
      {
      }
#pragma warning restore RCS1110 // You can also supress via an attribute.
    }

    /// <summary>
    /// Handles the Click event of the mnuKontrolleAngehalten control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void mnuKontrolleAngehalten_Click(object sender, EventArgs e)
    {
      this.ContinueFromWaitstate();
    }

    /// <summary>
    /// Starts the pending EXTRAN pass; Prepare keeps the manager, because Warte and RunExt are
    /// still set.
    /// </summary>
    private void ContinueFromWaitstate()
    {
      if (mnuKontrolleAngehalten.Checked)
      {
        this.Prepare();
        SetSimState(SimState.Running);
      }
    }

    /// <summary>
    /// Handles the Click event of the mnuHilfeUeber control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void mnuHilfeUeber_Click(object sender, EventArgs e)
    {
      new FrmAbout(this).ShowDialog(this);
    }

    /// <summary>
    /// Adds the diagramm window.
    /// </summary>
    /// <param name="frm">The FRM.</param>
    public void AddDiagrammWindow(FrmDiagramm frm)
    {
      m_lstDiagramm.Add(frm);
    }

    /// <summary>
    /// Removes the diagramm window.
    /// </summary>
    /// <param name="frm">FRM.</param>
    public void RemoveDiagrammWindow(FrmDiagramm frm)
    {
      m_lstDiagramm.Remove(frm);
    }

    /// <summary>
    /// Handles the Click event of the mnuAnsichtGanglinienAuswahl control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void mnuAnsichtGanglinienAuswahl_Click(object sender, EventArgs e)
    {
      // The selection window opens only while the hydrograph reporter is running; an open one is
      // brought to front, and a disposed one is replaced.
      if (!m_GanglReporter.IsRunning)
      {
        MessageBox.Show(
          this,
          Evdania.Front.Properties.Resources.GanglinieNurNachOderWaehrendSim,
          "");
      }
      else
      {
        if (m_frmGanglinienAuswahl == null)
        {
          this.ShowGanglinienAuswahl();
        }
        else
        {
          if (m_frmGanglinienAuswahl.IsDisposed)
          {
            this.ShowGanglinienAuswahl();
          }
          else
          {
            m_frmGanglinienAuswahl.BringToFront();
          }
        }
      }
    }

    private void ShowGanglinienAuswahl()
    {
      m_frmGanglinienAuswahl = new FrmGanglinieNeu(this, m_GanglReporter);
      m_frmGanglinienAuswahl.MdiParent = this;
      m_frmGanglinienAuswahl.Show();
    }

    /// <summary>
    /// Jedes Zeichenfenster einzeln schliessen.
    /// </summary>
    /// <param name="bAuswahlFenster">if set to <c>true</c> [b auswahl fenster].</param>
    private void CloseAllHydrographWindows(bool bAuswahlFenster)
    {
      // Works on a copy of the list, so removals from m_lstDiagramm while the windows close cannot
      // disturb the loop.
      FrmDiagramm[] arrWin = m_lstDiagramm.ToArray();
      for (int i = 0; i < arrWin.Length; i++)
      {
        if (!arrWin[i].IsDisposed)
        {
          arrWin[i].Close();
          arrWin[i].Dispose();
        }
      }

      if (bAuswahlFenster)
      {
        this.CloseGanglinienAuswahlFenster();
      }
    }

    private void CloseGanglinienAuswahlFenster()
    {
      if (m_frmGanglinienAuswahl != null)
      {
        if (!m_frmGanglinienAuswahl.IsDisposed)
        {
          m_frmGanglinienAuswahl.Close();
        }

        // The reference is cleared, so the next request creates a new selection window.
        m_frmGanglinienAuswahl = null;
      }
    }

    /// <summary>
    /// Handles the Click event of the mnuKontrolleKill control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void mnuKontrolleKill_Click(object sender, EventArgs e)
    {
      this.KillSimulation();
    }

    private void KillSimulation()
    {
      this.KillSimulation(true);
    }

    /// <summary>
    /// Hard stop: aborts the worker thread, drops the parameters and closes the manager, ignoring
    /// failures; bAsk false skips the confirmation when the form is closing.
    /// </summary>
    private void KillSimulation(bool bAsk)
    {
      if (this.m_SimState == SimState.Paused
        || this.m_SimState == SimState.Running || this.m_SimState == SimState.Waiting)
      {
        DialogResult dr = DialogResult.OK;
        if (bAsk)
        {
          dr = MessageBox.Show(
            this,
            Evdania.Front.Properties.Resources.WarnungAbbruch,
            "",
            MessageBoxButtons.OKCancel,
            MessageBoxIcon.Warning);
        }
        if (dr == DialogResult.OK)
        {
          try
          {
            if (m_WorkerThread != null)
            {
              m_WorkerThread.Abort();
            }
          }
          catch (Exception)
          {
          }

          m_WorkerThread = null;
          // Killed is set before m_SimPar becomes null, because the toolbar update reads
          // m_SimPar.Close.
          this.SetSimState(SimState.Killed);
          m_SimPar = null;
          try
          {
            if (m_ProgMan != null)
            {
              m_ProgMan.Close();
              m_ProgMan = null;
            }
          }
          catch (Exception)
          {
          }
        }
      }
      else
      {
        MessageBox.Show(
          this,
          Evdania.Front.Properties.Resources.KeineSimulationZumKillen,
          "");
      }
    }

    /// <summary>
    /// Handles the Click event of the mnuBearbeitenSimulation control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void mnuBearbeitenSimulation_Click(object sender, EventArgs e)
    {
      // Editing a simulation is blocked while one is running, paused or being aborted.
      if (this.m_SimState == SimState.Paused || this.m_SimState == SimState.Running
        || this.m_SimState == SimState.AbortRequest)
      {
        MessageBox.Show(this, Evdania.Front.Properties.Resources.WartenAufBeendigung, "");
        return;
      }
      this.StartSimulationsDlg();
    }

    /// <summary>
    /// Starts the simulations DLG.
    /// </summary>
    private void StartSimulationsDlg()
    {
      // Diagram windows of the previous run must be closed before a new start; declining cancels
      // the start.
      if (m_lstDiagramm.Count > 0)
      {
        if (MessageBox.Show(
            this,
            Evdania.Front.Properties.Resources.AlleDiagrammeSchliessen,
            "",
            MessageBoxButtons.OKCancel) == DialogResult.OK)
        {
          this.CloseAllHydrographWindows(true);
        }
        else
        {
          return;
        }
      }

      this.CloseGanglinienAuswahlFenster();
      FrmSimulationsStart frm = new FrmSimulationsStart();
      if (m_SimPar != null)
      {
        // The previous parameters are offered only if they name a model database.
        if (!string.IsNullOrEmpty(m_SimPar.Modelldatenbank))
        {
          frm.SimParameter = m_SimPar;
        }
      }

      frm.ShowDialog(this);

      if (frm.DialogResult == DialogResult.OK)
      {
        // The form stays on top while Prepare starts the run; with OnlyBatchFile a batch file is
        // written and no run starts.
        this.TopMost = true;
        m_SimPar = frm.SimParameter;
        m_bAbbruch = false;
        this.ResetProgressValues(false);
        if (!m_SimPar.OnlyBatchFile)
        {
          this.Prepare();
        }
        else
        {
          BatchFileGenerator.GenerateBatchFile(this, m_SimPar);
        }
        this.TopMost = false;
      }
    }

    /// <summary>
    /// Handles the Click event of the mnuAnsichtMeldungen control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void mnuAnsichtMeldungen_Click(object sender, EventArgs e)
    {
      this.ShowMeldungen();
    }

    /// <summary>
    /// Shows the meldungen invoker.
    /// </summary>
    public void ShowMeldungenInvoker()
    {
      // Report events can arrive from the worker thread, so the call is invoked on the UI thread
      // when needed.
      if (InvokeRequired)
      {
        MethodInvokerDelegate methodInvoker = new MethodInvokerDelegate(this.ShowMeldungen);
        Invoke(methodInvoker, null);
      }
      else
      {
        this.ShowMeldungen();
      }
    }

    /// <summary>
    /// Shows the meldungen.
    /// </summary>
    public void ShowMeldungen()
    {
      // Recounts the messages first, then shows the window, creating a new one if the user closed
      // the old one.
      this.SetSystemMeldungen();
      if (m_FrmMeldungen.IsDisposed)
      {
        m_FrmMeldungen = null;
      }

      if (m_FrmMeldungen == null)
      {
        m_FrmMeldungen = new FrmMeldungen(false);
      }

      m_FrmMeldungen.ShowIcon = true;
      m_FrmMeldungen.Icon = this.Icon;
      m_FrmMeldungen.NeuPruefeSichtbar = false;
      m_FrmMeldungen.Show();
      m_FrmMeldungen.Aktualisieren();
    }

    /// <summary>
    /// Handles the Click event of the mnuKontrollePause control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void mnuKontrollePause_Click(object sender, EventArgs e)
    {
      this.PauseSimulation();
    }

    /// <summary>
    /// Toggles on the menu check mark, which SetMenuStateInvoker sets only in Paused: suspend and
    /// note the pause start, or resume and add the paused time; errors such as a missing thread are
    /// ignored.
    /// </summary>
    private void PauseSimulation()
    {
      try
      {
        if (!mnuKontrollePause.Checked)
        {
          m_WorkerThread.Suspend();
          SetSimState(SimState.Paused);
          m_pauseStart = DateTime.Now;
        }
        else
        {
          m_zeitPausiert += (DateTime.Now - m_pauseStart);
          m_pauseStart = DateTime.MinValue;
          m_WorkerThread.Resume();
          SetSimState(SimState.Running);
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Handles the Click event of the mnuHilfeThemen control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void mnuHilfeThemen_Click(object sender, EventArgs e)
    {
      EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.HE_Simulation);
    }

    /// <summary>
    /// Handles the Click event of the mnuBearbeitenKopieren control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void mnuBearbeitenKopieren_Click(object sender, EventArgs e)
    {
      // Copies the overview message text to the clipboard, keeping it after the program exits.
      Clipboard.SetDataObject(m_frmUebersicht.Messages, true);
    }

    /// <summary>
    /// Handles the FormClosing event of the FrmFront control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
    private void FrmFront_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Closing during an active, paused or waiting run needs a confirmation; it then kills the
      // run without asking again, or else cancels the close.
      if (this.m_SimState == SimState.Paused
        || this.m_SimState == SimState.Running || this.m_SimState == SimState.Waiting)
      {
        if (MessageBox.Show(
          this,
          Evdania.Front.Properties.Resources.WirklichSchliessen,
          string.Empty,
          MessageBoxButtons.YesNo) == DialogResult.Yes)
        {
          this.KillSimulation(false);
          m_bAbbruch = true;
        }
        else
        {
          e.Cancel = true;
          return;
        }
      }

#pragma warning disable RCS1110
      try
      {
        if (m_ProgMan != null)
        {
          m_ProgMan.Close();
          m_ProgMan = null;
        }
      }
      catch
      {
      }

      try
      {
        // The settings are saved on every close; errors are ignored so closing goes on.
        Einstellungen.GetInstance().Save();
      }
      catch
      {
      }
#pragma warning restore RCS1110

      // In unattended mode (Close) a killed, stopped or aborted run ends the process with exit
      // code 1; otherwise exit code 0 is used.
      if (m_SimState == SimState.Killed
        || m_SimState == SimState.Stoped
        || m_bAbbruch)
      {
        if (m_SimPar != null && m_SimPar.Close)
        {
          Environment.Exit(1);
        }
      }

      if (!e.Cancel)
      {
        Environment.Exit(0);
      }
    }
    #endregion Event handlers

    /// <summary>
    /// Opens the report database in HE-Viewer; it needs a known output name and an existing file,
    /// and shows a message otherwise.
    /// </summary>
    public void ShowErgebnisse()
    {
      string strReportDatabaseFilename = m_frmUebersicht.AusgabedatenbankPfad;
      if (!string.IsNullOrEmpty(m_frmUebersicht.Ausgabedatenbank))
      {
        if (File.Exists(strReportDatabaseFilename))
        {
          StartHeViewer(strReportDatabaseFilename);
        }
        else
        {
          MessageBox.Show(this, string.Format(
            Evdania.Front.Properties.Resources.DateiExistsNot,
            strReportDatabaseFilename), "");
        }
      }
      else
      {
        MessageBox.Show(
          this,
          Evdania.Front.Properties.Resources.KeineBerDatenVorhanden,
          "");
      }
    }

    private void StartHeViewer(string strArg)
    {
      Process heViewer = new Process();
      heViewer.StartInfo.FileName = Path.Combine(Application.StartupPath, "HE-Viewer.exe");
      // The path is quoted, so paths with spaces reach the viewer as a single argument.
      heViewer.StartInfo.Arguments = string.Format(@"""{0}""", strArg);
      heViewer.Start();
    }

    /// <summary>
    /// Records the state before a resize, so restoring returns to it.
    /// </summary>
    private void FrmFront_ResizeBegin(object sender, EventArgs e)
    {
      m_LastWindowState = this.WindowState;
    }

    private void TimerMain_Tick(object sender, EventArgs e)
    {
      StatusLabel2Rechts.Text = DateTime.Now.ToShortTimeString();
    }

    private void mnuFensterUeberlappend_Click(object sender, EventArgs e)
    {
      this.LayoutMdi(MdiLayout.Cascade);
    }

    private void mnuFensterNebeneinander_Click(object sender, EventArgs e)
    {
      this.LayoutMdi(MdiLayout.TileVertical);
    }

    private void mnuFensterUntereinander_Click(object sender, EventArgs e)
    {
      this.LayoutMdi(MdiLayout.TileHorizontal);
    }

    private void mnuFensterDiagrammeSchliessen_Click(object sender, EventArgs e)
    {
      this.CloseAllHydrographWindows(false);
    }

    private void notifyIcon1_Click(object sender, EventArgs e)
    {
    }

    private void mnuExtrasProblembericht_Click(object sender, EventArgs e)
    {
      Form dlg = new FrmProblembericht(Logger.Log.Filename);
      dlg.Icon = this.Icon;
      dlg.ShowDialog();
    }

    private void FrmFront_Load(object sender, EventArgs e)
    {
      m_LizenzMan = LizenzManager.Instance;
      // The licence is checked again on load, and the licence type appears in the title.
      m_LizenzMan.ReValidateLicence(new LizenzAssistentImplementation());

      if (m_LizenzMan.IsSchullizenz)
      {
        this.Text = this.Text + " " + Evdania.Front.Properties.Resources.Schullizenz;
      }
      else if (m_LizenzMan.IsPrueflizenz)
      {
        this.Text = this.Text + " " + Evdania.Front.Properties.Resources.Prueflizenz;
      }
    }

    private void mnuHEEditor_Click(object sender, EventArgs e)
    {
      System.Diagnostics.ProcessStartInfo psInfo = new System.Diagnostics.ProcessStartInfo();
      // Starts HE-Editor from the program folder.
      psInfo.FileName = Application.StartupPath + @"\HE-Editor.exe";
      System.Diagnostics.Process.Start(psInfo);
    }

    private void mnuHEViewer_Click(object sender, EventArgs e)
    {
      System.Diagnostics.ProcessStartInfo psInfo = new System.Diagnostics.ProcessStartInfo();
      psInfo.FileName = Path.Combine(Application.StartupPath, "HE-Viewer.exe");
      System.Diagnostics.Process.Start(psInfo);
    }

    private void FrmFront_Resize(object sender, EventArgs e)
    {
      // Minimizing moves the window to the tray: the icon becomes visible and the taskbar entry is
      // hidden, which also enables the tooltip updates in SetBallonTip.
      if (this.WindowState == FormWindowState.Minimized)
      {
        notifyIcon1.BalloonTipTitle = this.Text;
        notifyIcon1.BalloonTipText = Evdania.Front.Properties.Resources.TrayBalloonMessage;
        this.WindowState = FormWindowState.Minimized;

        notifyIcon1.Visible = true;
        this.ShowInTaskbar = false;
      }
      else if (!this.ShowInTaskbar)
      {
        this.ShowInTaskbar = true;
      }
    }

    private void notifyIcon1_DoubleClick(object sender, EventArgs e)
    {
      this.RestoreWindowFromTray();
    }

    private void mnuNotifyRestore_Click(object sender, EventArgs e)
    {
      this.RestoreWindowFromTray();
    }

    /// <summary>
    /// Shared by the tray double-click and the tray "restore" item; it undoes the tray state and
    /// returns to the last window state.
    /// </summary>
    private void RestoreWindowFromTray()
    {
      this.ShowInTaskbar = true;
      notifyIcon1.Visible = false;
      this.WindowState = m_LastWindowState;
    }

    private void mnuNotifyPause_Click(object sender, EventArgs e)
    {
      this.PauseSimulation();
    }

    private void mnuNotifyStop_Click(object sender, EventArgs e)
    {
      this.AbortSimulation();
    }

    private void mnuNotifyCancel_Click(object sender, EventArgs e)
    {
      this.KillSimulation();
    }

    private void mnuNotifyContinue_Click(object sender, EventArgs e)
    {
      this.PauseSimulation();
    }

    #endregion Methods

    #region Designer

    /// <summary>
    /// Releases the designer components (tray icon, timer, menus, images) along with the form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer setup: builds the menus, toolbar, status bar, tray icon and context menu, connects
    /// every click and form event to its handler, and loads the tray images used by
    /// EnableToolbarButtonInvoker.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFront));
      this.mnuMain = new MenuStrip();
      this.mnuDatei = new ToolStripMenuItem();
      this.mnuDateiBeenden = new ToolStripMenuItem();
      this.mnuBearbeiten = new ToolStripMenuItem();
      this.mnuBearbeitenKopieren = new ToolStripMenuItem();
      this.toolStripSeparator3 = new ToolStripSeparator();
      this.mnuBearbeitenSimulation = new ToolStripMenuItem();
      this.mnuAnsicht = new ToolStripMenuItem();
      this.mnuAnsichtGanglinienAuswahl = new ToolStripMenuItem();
      this.mnuAnsichtMeldungen = new ToolStripMenuItem();
      this.mnuKontrolle = new ToolStripMenuItem();
      this.mnuKontrolleAngehalten = new ToolStripMenuItem();
      this.toolStripSeparator4 = new ToolStripSeparator();
      this.mnuKontrollePause = new ToolStripMenuItem();
      this.mnuKontrolleAbbrechen = new ToolStripMenuItem();
      this.mnuKontrolleKill = new ToolStripMenuItem();
      this.mnuExtras = new ToolStripMenuItem();
      this.mnuExtrasProblembericht = new ToolStripMenuItem();
      this.toolStripSeparator1 = new ToolStripSeparator();
      this.mnuHEEditor = new ToolStripMenuItem();
      this.mnuHEViewer = new ToolStripMenuItem();
      this.mnuFenster = new ToolStripMenuItem();
      this.mnuFensterUeberlappend = new ToolStripMenuItem();
      this.mnuFensterNebeneinander = new ToolStripMenuItem();
      this.mnuFensterUntereinander = new ToolStripMenuItem();
      this.toolStripSeparator2 = new ToolStripSeparator();
      this.mnuFensterDiagrammeSchliessen = new ToolStripMenuItem();
      this.mnuHilfe = new ToolStripMenuItem();
      this.mnuHilfeThemen = new ToolStripMenuItem();
      this.mnuHilfeUeber = new ToolStripMenuItem();
      this.stbMain = new StatusStrip();
      this.StatusLabelLinks = new ToolStripStatusLabel();
      this.StatusLabel2Rechts = new ToolStripStatusLabel();
      this.notifyIcon1 = new NotifyIcon(this.components);
      this.menuNotify = new ContextMenuStrip(this.components);
      this.mnuNotifyRestore = new ToolStripMenuItem();
      this.toolStripSeparator5 = new ToolStripSeparator();
      this.mnuNotifyPause = new ToolStripMenuItem();
      this.mnuNotifyStop = new ToolStripMenuItem();
      this.mnuNotifyCancel = new ToolStripMenuItem();
      this.mnuNotifyContinue = new ToolStripMenuItem();
      this.tbarMain = new ToolStrip();
      this.tbbPlay = new ToolStripButton();
      this.tbbPause = new ToolStripButton();
      this.tbbStop = new ToolStripButton();
      this.tbbBreak = new ToolStripButton();
      this.tbbHelp = new ToolStripButton();
      this.TimerMain = new System.Windows.Forms.Timer(this.components);
      this.imageList1 = new ImageList(this.components);
      this.mnuMain.SuspendLayout();
      this.stbMain.SuspendLayout();
      this.menuNotify.SuspendLayout();
      this.tbarMain.SuspendLayout();
      this.SuspendLayout();
      //
      // mnuMain
      //
      this.mnuMain.Items.AddRange(new ToolStripItem[] {
        this.mnuDatei,
        this.mnuBearbeiten,
        this.mnuAnsicht,
        this.mnuKontrolle,
        this.mnuExtras,
        this.mnuFenster,
        this.mnuHilfe});
      resources.ApplyResources(this.mnuMain, "mnuMain");
      this.mnuMain.Name = "mnuMain";
      //
      // mnuDatei
      //
      this.mnuDatei.DropDownItems.AddRange(new ToolStripItem[] {
        this.mnuDateiBeenden});
      this.mnuDatei.Name = "mnuDatei";
      resources.ApplyResources(this.mnuDatei, "mnuDatei");
      //
      // mnuDateiBeenden
      //
      this.mnuDateiBeenden.Name = "mnuDateiBeenden";
      resources.ApplyResources(this.mnuDateiBeenden, "mnuDateiBeenden");
      this.mnuDateiBeenden.Click += new EventHandler(this.mnuDateiBeenden_Click);
      //
      // mnuBearbeiten
      //
      this.mnuBearbeiten.DropDownItems.AddRange(new ToolStripItem[] {
        this.mnuBearbeitenKopieren,
        this.toolStripSeparator3,
        this.mnuBearbeitenSimulation});
      this.mnuBearbeiten.Name = "mnuBearbeiten";
      resources.ApplyResources(this.mnuBearbeiten, "mnuBearbeiten");
      //
      // mnuBearbeitenKopieren
      //
      this.mnuBearbeitenKopieren.Name = "mnuBearbeitenKopieren";
      resources.ApplyResources(this.mnuBearbeitenKopieren, "mnuBearbeitenKopieren");
      this.mnuBearbeitenKopieren.Click += new EventHandler(this.mnuBearbeitenKopieren_Click);
      //
      // toolStripSeparator3
      //
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
      //
      // mnuBearbeitenSimulation
      //
      this.mnuBearbeitenSimulation.Name = "mnuBearbeitenSimulation";
      resources.ApplyResources(this.mnuBearbeitenSimulation, "mnuBearbeitenSimulation");
      this.mnuBearbeitenSimulation.Click += new EventHandler(this.mnuBearbeitenSimulation_Click);
      //
      // mnuAnsicht
      //
      this.mnuAnsicht.DropDownItems.AddRange(new ToolStripItem[] {
        this.mnuAnsichtGanglinienAuswahl,
        this.mnuAnsichtMeldungen});
      this.mnuAnsicht.Name = "mnuAnsicht";
      resources.ApplyResources(this.mnuAnsicht, "mnuAnsicht");
      //
      // mnuAnsichtGanglinienAuswahl
      //
      this.mnuAnsichtGanglinienAuswahl.Name = "mnuAnsichtGanglinienAuswahl";
      resources.ApplyResources(this.mnuAnsichtGanglinienAuswahl, "mnuAnsichtGanglinienAuswahl");
      this.mnuAnsichtGanglinienAuswahl.Click += new EventHandler(this.mnuAnsichtGanglinienAuswahl_Click);
      //
      // mnuAnsichtMeldungen
      //
      this.mnuAnsichtMeldungen.Name = "mnuAnsichtMeldungen";
      resources.ApplyResources(this.mnuAnsichtMeldungen, "mnuAnsichtMeldungen");
      this.mnuAnsichtMeldungen.Click += new EventHandler(this.mnuAnsichtMeldungen_Click);
      //
      // mnuKontrolle
      //
      this.mnuKontrolle.DropDownItems.AddRange(new ToolStripItem[] {
        this.mnuKontrolleAngehalten,
        this.toolStripSeparator4,
        this.mnuKontrollePause,
        this.mnuKontrolleAbbrechen,
        this.mnuKontrolleKill});
      this.mnuKontrolle.Name = "mnuKontrolle";
      resources.ApplyResources(this.mnuKontrolle, "mnuKontrolle");
      //
      // mnuKontrolleAngehalten
      //
      this.mnuKontrolleAngehalten.Name = "mnuKontrolleAngehalten";
      resources.ApplyResources(this.mnuKontrolleAngehalten, "mnuKontrolleAngehalten");
      this.mnuKontrolleAngehalten.Click += new EventHandler(this.mnuKontrolleAngehalten_Click);
      //
      // toolStripSeparator4
      //
      this.toolStripSeparator4.Name = "toolStripSeparator4";
      resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
      //
      // mnuKontrollePause
      //
      this.mnuKontrollePause.Name = "mnuKontrollePause";
      resources.ApplyResources(this.mnuKontrollePause, "mnuKontrollePause");
      this.mnuKontrollePause.Click += new EventHandler(this.mnuKontrollePause_Click);
      //
      // mnuKontrolleAbbrechen
      //
      this.mnuKontrolleAbbrechen.Name = "mnuKontrolleAbbrechen";
      resources.ApplyResources(this.mnuKontrolleAbbrechen, "mnuKontrolleAbbrechen");
      this.mnuKontrolleAbbrechen.Click += new EventHandler(this.mnuKontrolleAbbrechen_Click);
      //
      // mnuKontrolleKill
      //
      this.mnuKontrolleKill.Name = "mnuKontrolleKill";
      resources.ApplyResources(this.mnuKontrolleKill, "mnuKontrolleKill");
      this.mnuKontrolleKill.Click += new EventHandler(this.mnuKontrolleKill_Click);
      //
      // mnuExtras
      //
      this.mnuExtras.DropDownItems.AddRange(new ToolStripItem[] {
        this.mnuExtrasProblembericht,
        this.toolStripSeparator1,
        this.mnuHEEditor,
        this.mnuHEViewer});
      this.mnuExtras.Name = "mnuExtras";
      resources.ApplyResources(this.mnuExtras, "mnuExtras");
      //
      // mnuExtrasProblembericht
      //
      this.mnuExtrasProblembericht.Name = "mnuExtrasProblembericht";
      resources.ApplyResources(this.mnuExtrasProblembericht, "mnuExtrasProblembericht");
      this.mnuExtrasProblembericht.Click += new EventHandler(this.mnuExtrasProblembericht_Click);
      //
      // toolStripSeparator1
      //
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
      //
      // mnuHEEditor
      //
      this.mnuHEEditor.Name = "mnuHEEditor";
      resources.ApplyResources(this.mnuHEEditor, "mnuHEEditor");
      this.mnuHEEditor.Click += new EventHandler(this.mnuHEEditor_Click);
      //
      // mnuHEViewer
      //
      this.mnuHEViewer.Name = "mnuHEViewer";
      resources.ApplyResources(this.mnuHEViewer, "mnuHEViewer");
      this.mnuHEViewer.Click += new EventHandler(this.mnuHEViewer_Click);
      //
      // mnuFenster
      //
      this.mnuFenster.DropDownItems.AddRange(new ToolStripItem[] {
        this.mnuFensterUeberlappend,
        this.mnuFensterNebeneinander,
        this.mnuFensterUntereinander,
        this.toolStripSeparator2,
        this.mnuFensterDiagrammeSchliessen});
      this.mnuFenster.Name = "mnuFenster";
      resources.ApplyResources(this.mnuFenster, "mnuFenster");
      //
      // mnuFensterUeberlappend
      //
      this.mnuFensterUeberlappend.Name = "mnuFensterUeberlappend";
      resources.ApplyResources(this.mnuFensterUeberlappend, "mnuFensterUeberlappend");
      this.mnuFensterUeberlappend.Click += new EventHandler(this.mnuFensterUeberlappend_Click);
      //
      // mnuFensterNebeneinander
      //
      this.mnuFensterNebeneinander.Name = "mnuFensterNebeneinander";
      resources.ApplyResources(this.mnuFensterNebeneinander, "mnuFensterNebeneinander");
      this.mnuFensterNebeneinander.Click += new EventHandler(this.mnuFensterNebeneinander_Click);
      //
      // mnuFensterUntereinander
      //
      this.mnuFensterUntereinander.Name = "mnuFensterUntereinander";
      resources.ApplyResources(this.mnuFensterUntereinander, "mnuFensterUntereinander");
      this.mnuFensterUntereinander.Click += new EventHandler(this.mnuFensterUntereinander_Click);
      //
      // toolStripSeparator2
      //
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
      //
      // mnuFensterDiagrammeSchliessen
      //
      this.mnuFensterDiagrammeSchliessen.Name = "mnuFensterDiagrammeSchliessen";
      resources.ApplyResources(this.mnuFensterDiagrammeSchliessen, "mnuFensterDiagrammeSchliessen");
      this.mnuFensterDiagrammeSchliessen.Click += new EventHandler(this.mnuFensterDiagrammeSchliessen_Click);
      //
      // mnuHilfe
      //
      this.mnuHilfe.DropDownItems.AddRange(new ToolStripItem[] {
        this.mnuHilfeThemen,
        this.mnuHilfeUeber});
      this.mnuHilfe.Name = "mnuHilfe";
      resources.ApplyResources(this.mnuHilfe, "mnuHilfe");
      //
      // mnuHilfeThemen
      //
      resources.ApplyResources(this.mnuHilfeThemen, "mnuHilfeThemen");
      this.mnuHilfeThemen.Name = "mnuHilfeThemen";
      this.mnuHilfeThemen.Click += new EventHandler(this.mnuHilfeThemen_Click);
      //
      // mnuHilfeUeber
      //
      resources.ApplyResources(this.mnuHilfeUeber, "mnuHilfeUeber");
      this.mnuHilfeUeber.Name = "mnuHilfeUeber";
      this.mnuHilfeUeber.Click += new EventHandler(this.mnuHilfeUeber_Click);
      //
      // stbMain
      //
      this.stbMain.Items.AddRange(new ToolStripItem[] {
        this.StatusLabelLinks,
        this.StatusLabel2Rechts});
      resources.ApplyResources(this.stbMain, "stbMain");
      this.stbMain.Name = "stbMain";
      //
      // StatusLabelLinks
      //
      this.StatusLabelLinks.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.StatusLabelLinks.Name = "StatusLabelLinks";
      resources.ApplyResources(this.StatusLabelLinks, "StatusLabelLinks");
      this.StatusLabelLinks.Spring = true;
      //
      // StatusLabel2Rechts
      //
      resources.ApplyResources(this.StatusLabel2Rechts, "StatusLabel2Rechts");
      this.StatusLabel2Rechts.BorderSides = ToolStripStatusLabelBorderSides.All;
      this.StatusLabel2Rechts.BorderStyle = Border3DStyle.SunkenInner;
      this.StatusLabel2Rechts.Name = "StatusLabel2Rechts";
      //
      // notifyIcon1
      //
      resources.ApplyResources(this.notifyIcon1, "notifyIcon1");
      this.notifyIcon1.ContextMenuStrip = this.menuNotify;
      this.notifyIcon1.Click += new EventHandler(this.notifyIcon1_Click);
      this.notifyIcon1.DoubleClick += new EventHandler(this.notifyIcon1_DoubleClick);
      //
      // menuNotify
      //
      this.menuNotify.Items.AddRange(new ToolStripItem[] {
        this.mnuNotifyRestore,
        this.toolStripSeparator5,
        this.mnuNotifyPause,
        this.mnuNotifyStop,
        this.mnuNotifyCancel,
        this.mnuNotifyContinue});
      this.menuNotify.Name = "menuNotify";
      resources.ApplyResources(this.menuNotify, "menuNotify");
      //
      // mnuNotifyRestore
      //
      this.mnuNotifyRestore.Name = "mnuNotifyRestore";
      resources.ApplyResources(this.mnuNotifyRestore, "mnuNotifyRestore");
      this.mnuNotifyRestore.Click += new EventHandler(this.mnuNotifyRestore_Click);
      //
      // toolStripSeparator5
      //
      this.toolStripSeparator5.Name = "toolStripSeparator5";
      resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
      //
      // mnuNotifyPause
      //
      this.mnuNotifyPause.Name = "mnuNotifyPause";
      resources.ApplyResources(this.mnuNotifyPause, "mnuNotifyPause");
      this.mnuNotifyPause.Click += new EventHandler(this.mnuNotifyPause_Click);
      //
      // mnuNotifyStop
      //
      this.mnuNotifyStop.Name = "mnuNotifyStop";
      resources.ApplyResources(this.mnuNotifyStop, "mnuNotifyStop");
      this.mnuNotifyStop.Click += new EventHandler(this.mnuNotifyStop_Click);
      //
      // mnuNotifyCancel
      //
      this.mnuNotifyCancel.Name = "mnuNotifyCancel";
      resources.ApplyResources(this.mnuNotifyCancel, "mnuNotifyCancel");
      this.mnuNotifyCancel.Click += new EventHandler(this.mnuNotifyCancel_Click);
      //
      // mnuNotifyContinue
      //
      this.mnuNotifyContinue.Name = "mnuNotifyContinue";
      resources.ApplyResources(this.mnuNotifyContinue, "mnuNotifyContinue");
      this.mnuNotifyContinue.Click += new EventHandler(this.mnuNotifyContinue_Click);
      //
      // tbarMain
      //
      this.tbarMain.Items.AddRange(new ToolStripItem[] {
        this.tbbPlay,
        this.tbbPause,
        this.tbbStop,
        this.tbbBreak,
        this.tbbHelp});
      resources.ApplyResources(this.tbarMain, "tbarMain");
      this.tbarMain.Name = "tbarMain";
      //
      // tbbPlay
      //
      this.tbbPlay.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.tbbPlay, "tbbPlay");
      this.tbbPlay.Name = "tbbPlay";
      this.tbbPlay.Click += new EventHandler(this.tbbPlay_Click);
      //
      // tbbPause
      //
      this.tbbPause.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.tbbPause, "tbbPause");
      this.tbbPause.Name = "tbbPause";
      this.tbbPause.Click += new EventHandler(this.tbbPause_Click);
      //
      // tbbStop
      //
      this.tbbStop.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.tbbStop, "tbbStop");
      this.tbbStop.Name = "tbbStop";
      this.tbbStop.Click += new EventHandler(this.tbbStop_Click);
      //
      // tbbBreak
      //
      this.tbbBreak.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.tbbBreak, "tbbBreak");
      this.tbbBreak.Name = "tbbBreak";
      this.tbbBreak.Click += new EventHandler(this.tbbBreak_Click);
      //
      // tbbHelp
      //
      this.tbbHelp.Alignment = ToolStripItemAlignment.Right;
      this.tbbHelp.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.tbbHelp, "tbbHelp");
      this.tbbHelp.Name = "tbbHelp";
      this.tbbHelp.Click += new EventHandler(this.tbbHelp_Click);
      //
      // TimerMain
      //
      this.TimerMain.Interval = 1000;
      this.TimerMain.Tick += new EventHandler(this.TimerMain_Tick);
      //
      // imageList1
      //
      this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
      this.imageList1.TransparentColor = Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "He-S_stop@150px.png");
      this.imageList1.Images.SetKeyName(1, "HE-S_play@150px.png");
      this.imageList1.Images.SetKeyName(2, "He-S_pause@150px.png");
      this.imageList1.Images.SetKeyName(3, "HE-S@150px.png");
      //
      // FrmFront
      //
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.tbarMain);
      this.Controls.Add(this.stbMain);
      this.Controls.Add(this.mnuMain);
      this.IsMdiContainer = true;
      this.MainMenuStrip = this.mnuMain;
      this.Name = "FrmFront";
      this.FormClosing += new FormClosingEventHandler(this.FrmFront_FormClosing);
      this.Load += new EventHandler(this.FrmFront_Load);
      this.Shown += new EventHandler(this.FrmFront_Shown);
      this.ResizeBegin += new EventHandler(this.FrmFront_ResizeBegin);
      this.Resize += new EventHandler(this.FrmFront_Resize);
      this.mnuMain.ResumeLayout(false);
      this.mnuMain.PerformLayout();
      this.stbMain.ResumeLayout(false);
      this.stbMain.PerformLayout();
      this.menuNotify.ResumeLayout(false);
      this.tbarMain.ResumeLayout(false);
      this.tbarMain.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion Designer
}
