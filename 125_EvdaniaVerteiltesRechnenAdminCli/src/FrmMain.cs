/*
 * Main settings window for two Windows services, a distribution service and a worker service. On
 * load it copies GlobalSettings into the controls and shows whether each service is installed and
 * running. Save writes the controls back, checks directories and ports, and persists only when no
 * check failed. Each folder button fills a path box, and the TextChanged of the path boxes reruns
 * mnuCheckDir_Click, so the ErrorProvider markers follow every edit. On closing, unsaved
 * differences or a failed save prompt the user, and a failed save cancels the close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.VerteiltesRechnen.AdminClient.Properties;
using Evdania.VerteiltesRechnen.Core;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Linq;
using Microsoft.Win32;

namespace Evdania.VerteiltesRechnen.AdminClient
{
  public class FrmMain : Form
  {
    #region ExtraCode

    #region ShellExecute
    /// <summary>
    /// Native shell call used by ShowFileProperties to open the Explorer properties dialog. It
    /// returns false when the shell could not carry out the verb.
    /// </summary>
    [DllImport("shell32.dll", CharSet = CharSet.Auto)]
    static extern bool ShellExecuteEx(ref SHELLEXECUTEINFO lpExecInfo);

    /// <summary>
    /// Managed mirror of the native SHELLEXECUTEINFO structure. Field order and types must stay as
    /// they are, because the native side reads the structure by position and checks cbSize against
    /// its own size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct SHELLEXECUTEINFO
    {
      /// <summary>
      /// Must hold Marshal.SizeOf of this struct, otherwise the shell rejects the call.
      /// </summary>
      public int cbSize;
      public uint fMask;
      public IntPtr hwnd;
      [MarshalAs(UnmanagedType.LPTStr)]
      public string lpVerb;
      [MarshalAs(UnmanagedType.LPTStr)]
      public string lpFile;
      [MarshalAs(UnmanagedType.LPTStr)]
      public string lpParameters;
      [MarshalAs(UnmanagedType.LPTStr)]
      public string lpDirectory;
      public int nShow;
      public IntPtr hInstApp;
      public IntPtr lpIDList;
      [MarshalAs(UnmanagedType.LPTStr)]
      public string lpClass;
      public IntPtr hkeyClass;
      public uint dwHotKey;
      public IntPtr hIcon;
      public IntPtr hProcess;
    }

    /// <summary>
    /// Window show command passed in nShow so the properties dialog appears normally.
    /// </summary>
    private const int SW_SHOW = 5;
    /// <summary>
    /// Shell mask flag needed for verbs such as "properties" that are carried out through the
    /// item's context menu rather than by an executable.
    /// </summary>
    private const uint SEE_MASK_INVOKEIDLIST = 12;
    #endregion

    #endregion

    #region Attribute
    /// <summary>
    /// Created in FrmMain_Load before any control value is set, because the port ValueChanged
    /// handlers call IsInstalled on both services.
    /// </summary>
    private DistributionService serviceDistributor;
    private WorkerService serviceWorker;
    /// <summary>
    /// Set by Save when a check failed. After a failed save the settings object already holds the
    /// edited values, so FrmMain_Load's field-by-field comparison in FormClosing would find no
    /// difference. This flag makes the close prompt appear anyway.
    /// </summary>
    private bool saveFailed;

    #endregion

    #region Components
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private TabControl tabControl1;
    private TabPage tabVerteilungsservice;
    private Button btnStartStopDistributor;
    private TabPage tabBerechnungsservice;
    private Button btnStartStopWorker;
    private Button btnStageDirDistribution;
    private TextBox txtStageDirDistribution;
    private Label label1;
    private Button btnStageDirWorker;
    private TextBox txtStageDirWorker;
    private Label label2;
    private TextBox txtDistributionHost;
    private Label label5;
    private Button btnControlDir;
    private TextBox txtControlDir;
    private Label label4;
    private Button btnHEDir;
    private TextBox txtHEDir;
    private Label label3;
    private Label label7;
    private Label label6;
    private MenuStrip menuStrip1;
    private ToolStripMenuItem mnuFile;
    private ToolStripMenuItem mnuFileExit;
    private ToolStripMenuItem extrasToolStripMenuItem;
    private ToolStripMenuItem mnuLizenzAssistent;
    private ToolStripMenuItem hilfeToolStripMenuItem;
    private ToolStripMenuItem mnuHilfeInhalt;
    private ToolStripMenuItem mnuHilfeIndex;
    private ToolStripMenuItem mnuHilfeSuchen;
    private ToolStripSeparator xToolStripMenuItem;
    private ToolStripMenuItem mnuHomepage;
    private ToolStripSeparator xToolStripMenuItem1;
    private ToolStripMenuItem mnuAbout;
    private ToolStripMenuItem mnuFileSave;
    private ToolStripSeparator xToolStripMenuItem2;
    private FolderBrowserDialog folderDialog;
    private ErrorProvider errorProvider1;
    private ToolStripSeparator xToolStripMenuItem3;
    private Label label8;
    private ToolTip toolTip1;
    private C1.Win.Input.C1NumericEdit txtPortDistributor;
    private C1.Win.Input.C1NumericEdit txtPortWorker;
    private CheckBox EMailReminderActive;
    private GroupBox groupBox1;
    private TextBox SMTP_HOSTNAME;
    private Label label10;
    private Label lblZeitplan;
    private TextBox CRON_EXPR;
    private TextBox SMTP_FROMEMAIL;
    private GroupBox grpSMTP;
    private Label label14;
    private Label label13;
    private NumericUpDown SMTP_PORT;
    private TextBox SMTP_USER;
    private Label label12;
    private Label label11;
    private TextBox SMTP_PASSWD;
    private GroupBox grpJobStateChangedReminder;
    private CheckBox chkSendJobStateReminder;
    private LinkLabel linkPasswortKlartextWarnung;
    private Label lblPasswortKlartextWarnung;
    private Button btnHEDirDistri;
    private TextBox txtHEDirDistri;
    private Label lblHEDirDistri;
    private Button btnHEDirDistri2;
    private TextBox txtHEDirDistri2;
    private Label label9;
    private Button btnHEDir2;
    private TextBox txtHEDir2;
    private Label label15;
    private ToolStripMenuItem mnuCheckDir;

    #endregion

    #region Konstruktor
    public FrmMain()
    {
      InitializeComponent();
    }
    #endregion

    #region EventHandlers
    /// <summary>
    /// EventHandler-Methode, daß indirekt beim Start aufgerufen wird
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void FrmMain_Load(object sender, EventArgs e)
    {
      // The path is upper-cased first, so the marker matches in any letter case. When the running
      // executable's path contains it, the licence menu is hidden.
      if (Assembly.GetExecutingAssembly().Location.ToUpper().Contains("HYSTEM-EXTRAN"))
      {
        mnuLizenzAssistent.Visible = false;
      }
      // Both services must exist before the controls below are filled. Setting the port values
      // raises ValueChanged, whose handlers call these objects.
      serviceDistributor = new DistributionService();
      serviceWorker = new WorkerService();

      #region Service-Kontrollelemente

      // Without the distribution service its whole tab is removed. The licence check below runs
      // only when that service is installed.
      if (!serviceDistributor.IsInstalled())
      {
        tabControl1.TabPages.Remove(tabVerteilungsservice);
        // Mono leaves the page that follows a removed, selected page hidden: select it anew.
        tabControl1.SelectedIndex = -1;
        tabControl1.SelectedIndex = 0;
      }
      else
      {
        // Lizenz ist gültig?
        LizenzManager.Instance.ValidateLicence();
        // Because of short-circuit evaluation, the question box is shown only when the licence is
        // invalid. Declining it leaves the program running unlicensed.
        if ((!LizenzManager.Instance.IsLicenced) && (MessageBox.Show(Resources.NotLicencedStartAssi, string.Empty, MessageBoxButtons.YesNo) == DialogResult.Yes))
        {
          if (LizenzManager.Instance.StartAssistent())
          {
            // erneut Lizenz prüfen
            LizenzManager.Instance.ReValidateLicence();
          }
        }
        // The button caption reflects the service state at load time. The click handlers query the
        // state again and do not rely on this text.
        if (serviceDistributor.IsRunning())
        {
          btnStartStopDistributor.Text = "Stop";
        }
        else
        {
          btnStartStopDistributor.Text = "Start";
        }
        // Prüfen ob das Stagingverzeichnis existiert
        if (!Directory.Exists(GlobalSettings.Instance.Distributor.StageDirectory))
        {
          errorProvider1.SetError(txtStageDirDistribution, Resources.DirectoryNotExists);
        }
        else if (NetworkPath.IsNetworkDrive(GlobalSettings.Instance.Distributor.StageDirectory)) // Lokaler Pfad?
        {
          errorProvider1.SetError(txtStageDirDistribution, Resources.DirectoryOnNetworkPath);
        }
        else
        {
          errorProvider1.SetError(txtStageDirDistribution, "");
        }
      }
      // An absent worker service only disables its start/stop button. Its tab and fields stay
      // editable.
      if (!serviceWorker.IsInstalled())
      {
        btnStartStopWorker.Enabled = false;
      }
      else
      {
        if (serviceWorker.IsRunning())
        {
          btnStartStopWorker.Text = "Stop";
        }
        else
        {
          btnStartStopWorker.Text = "Start";
        }
        // Prüfen ob das Stagingverzeichnis existiert
        if (!Directory.Exists(GlobalSettings.Instance.Worker.StageDirectory))
        {
          errorProvider1.SetError(txtStageDirWorker, Resources.DirectoryNotExists);
        }
        else if (NetworkPath.IsNetworkDrive(GlobalSettings.Instance.Worker.StageDirectory)) // Lokaler Pfad?
        {
          errorProvider1.SetError(txtStageDirWorker, Resources.DirectoryOnNetworkPath);
        }
        else
        {
          errorProvider1.SetError(txtStageDirWorker, "");
        }
      }
      #endregion  Service-Kontrollelemente

      // Assigning a changed Text raises TextChanged on the path boxes. That runs mnuCheckDir_Click
      // and recomputes the error markers of all seven path boxes, replacing markers set above.
      txtControlDir.Text = GlobalSettings.Instance.Worker.ControlPath;
      txtHEDir.Text = GlobalSettings.Instance.Worker.HE7Path;
      txtHEDir2.Text = GlobalSettings.Instance.Worker.HEPath2;

      txtHEDirDistri.Text = GlobalSettings.Instance.Distributor.HE7Path;
      txtHEDirDistri2.Text = GlobalSettings.Instance.Distributor.HEPath2;
      // Voreinstellung des HE Pfades, falls nicht in der Konfiguration gesetzt ist
      if (string.IsNullOrEmpty(txtHEDir.Text))
      {
        var startupPath = System.Windows.Forms.Application.StartupPath;
        if (File.Exists(Path.Combine(startupPath, "extran.exe")))
        {
          txtHEDir.Text = startupPath;
        }
      }

      txtStageDirDistribution.Text = GlobalSettings.Instance.Distributor.StageDirectory;
      txtStageDirWorker.Text = GlobalSettings.Instance.Worker.StageDirectory;
      txtDistributionHost.Text = GlobalSettings.Instance.Distributor.Name;
      // The uint settings are assigned to the numeric edits. A change fires the port handlers,
      // which mark equal ports when both services are installed.
      txtPortWorker.Value = GlobalSettings.Instance.Worker.Port;
      txtPortDistributor.Value = GlobalSettings.Instance.Distributor.Port;

      EMailReminderActive.Checked = GlobalSettings.Instance.Distributor.EMailReminderActive;
      CRON_EXPR.Text = GlobalSettings.Instance.Distributor.CRON_EXPR;
      SMTP_HOSTNAME.Text = GlobalSettings.Instance.Distributor.SMTP_HOSTNAME;
      // The SMTP port is stored as a string and goes into the NumericUpDown through its Text.
      SMTP_PORT.Text = GlobalSettings.Instance.Distributor.SMTP_PORT;

      SMTP_USER.Text = GlobalSettings.Instance.Distributor.SMTP_USER;
      SMTP_PASSWD.Text = GlobalSettings.Instance.Distributor.SMTP_PASSWD;
      SMTP_FROMEMAIL.Text = GlobalSettings.Instance.Distributor.SMTP_FROMEMAIL;
      chkSendJobStateReminder.Checked = GlobalSettings.Instance.Distributor.EMailJobStateChangedNotificationActive;
    }

    /// <summary>
    /// Speicher die Einstellungen
    /// </summary>
    /// <returns> Konnten die Einstellungen gespeichert werden</returns>
    private bool Save()
    {
      // Set by any failed check. It decides whether GlobalSettings.Instance.Save runs and is
      // copied to saveFailed.
      bool warning = false;
      // Every control value is written into the in-memory settings before any check runs. A failed
      // check therefore skips persisting the edits but does not undo them, except the ports, which
      // are restored below.
      GlobalSettings.Instance.Distributor.EMailReminderActive = EMailReminderActive.Checked;
      GlobalSettings.Instance.Distributor.CRON_EXPR = CRON_EXPR.Text;
      GlobalSettings.Instance.Distributor.SMTP_HOSTNAME = SMTP_HOSTNAME.Text;
      GlobalSettings.Instance.Distributor.SMTP_PORT = SMTP_PORT.Text;
      GlobalSettings.Instance.Distributor.SMTP_USER = SMTP_USER.Text;
      GlobalSettings.Instance.Distributor.SMTP_PASSWD = SMTP_PASSWD.Text;
      GlobalSettings.Instance.Distributor.SMTP_FROMEMAIL = SMTP_FROMEMAIL.Text;
      GlobalSettings.Instance.Distributor.EMailJobStateChangedNotificationActive = chkSendJobStateReminder.Checked;


      GlobalSettings.Instance.Worker.ControlPath = txtControlDir.Text;
      GlobalSettings.Instance.Worker.HE7Path = txtHEDir.Text;
      GlobalSettings.Instance.Worker.HEPath2 = txtHEDir2.Text;
      GlobalSettings.Instance.Distributor.StageDirectory = txtStageDirDistribution.Text;
      GlobalSettings.Instance.Worker.StageDirectory = txtStageDirWorker.Text;
      GlobalSettings.Instance.Distributor.Name = txtDistributionHost.Text;

      GlobalSettings.Instance.Distributor.HE7Path = txtHEDirDistri.Text;
      GlobalSettings.Instance.Distributor.HEPath2 = txtHEDirDistri2.Text;

      // Earlier ports are kept so a port change can be detected and a clash can be rolled back.
      uint workerPort = GlobalSettings.Instance.Worker.Port;
      uint distributionPort = GlobalSettings.Instance.Distributor.Port;

      GlobalSettings.Instance.Worker.Port = Convert.ToUInt32(txtPortWorker.Value);
      GlobalSettings.Instance.Distributor.Port = Convert.ToUInt32(txtPortDistributor.Value);
      // A clash needs both services installed. Example: worker 8000 is changed to 8001 while the
      // distributor is on 8001. portsClash is then true, neither SetPort runs, both ports go back
      // to their old values below, and nothing is saved.
      bool portsClash = serviceWorker.IsInstalled() && serviceDistributor.IsInstalled()
        && GlobalSettings.Instance.Worker.Port == GlobalSettings.Instance.Distributor.Port;
      // Each installed service's staging directory must exist, or a message box is shown and
      // warning is set. The service's port is pushed with SetPort only when its config file
      // exists, the port changed and there is no clash.
      if (serviceWorker.IsInstalled())
      {
        if (!Directory.Exists(GlobalSettings.Instance.Worker.StageDirectory))
        {
          errorProvider1.SetError(txtStageDirWorker, Resources.DirectoryNotExists);
          warning = true;

          MessageBox.Show(Resources.DirectoryNotExists);
        }
        else
        {
          errorProvider1.SetError(txtStageDirWorker, "");
        }

        // SetPort runs before the final checks, so a port change can reach the service's config
        // file even when a different check later blocks GlobalSettings.Instance.Save.
        if (File.Exists(serviceWorker.ConfigFile))
        {
          // falls der Port geändert wurde
          if (!portsClash && workerPort != GlobalSettings.Instance.Worker.Port)
          {
            serviceWorker.SetPort(GlobalSettings.Instance.Worker.Port);
          }
        }
      }
      if (serviceDistributor.IsInstalled())
      {
        if (!Directory.Exists(GlobalSettings.Instance.Distributor.StageDirectory))
        {
          errorProvider1.SetError(txtStageDirDistribution, Resources.DirectoryNotExists);
          MessageBox.Show(Resources.DirectoryNotExists);
          warning = true;
        }
        else
        {
          errorProvider1.SetError(txtStageDirDistribution, "");
        }
        if (File.Exists(serviceDistributor.ConfigFile))
        {
          if (!portsClash && distributionPort != GlobalSettings.Instance.Distributor.Port)
          {
            serviceDistributor.SetPort(GlobalSettings.Instance.Distributor.Port);
          }
        }
      }
      // These cross-checks apply only with both services installed. The staging paths are compared
      // ignoring case, so C:\Stage and c:\stage count as the same folder.
      if (serviceWorker.IsInstalled() && serviceDistributor.IsInstalled())
      {
        if (txtStageDirWorker.Text.Equals(txtStageDirDistribution.Text, StringComparison.InvariantCultureIgnoreCase))
        {
          errorProvider1.SetError(txtStageDirWorker, Resources.VerzeichnisseGleich);
          errorProvider1.SetError(txtStageDirDistribution, Resources.VerzeichnisseGleich);
          MessageBox.Show(Resources.VerzeichnisseGleich);
          warning = true;
        }
        // On equal ports both boxes are marked, and the previous values are put back into the
        // settings object so that an unsaved clash is not kept in memory.
        if (GlobalSettings.Instance.Worker.Port == GlobalSettings.Instance.Distributor.Port)
        {
          errorProvider1.SetError(txtPortDistributor, Resources.PortsGleich);
          errorProvider1.SetError(txtPortWorker, Resources.PortsGleich);
          MessageBox.Show(Resources.PortsGleich);
          GlobalSettings.Instance.Worker.Port = workerPort;
          GlobalSettings.Instance.Distributor.Port = distributionPort;
          warning = true;
        }
      }
      // Recorded before returning, so FormClosing knows the last attempt failed even if the
      // controls now match the settings.
      saveFailed = warning;
      if (!warning)
      {
        GlobalSettings.Instance.Save();
        MessageBox.Show(Resources.EinstellungenGespeichert);
        return true;
      }
      return false;
    }
    /// <summary>
    /// Dient zum Starten oder Stoppen des Verteilungsdienstes
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnStartStopDistributor_Click(object sender, EventArgs e)
    {
      // The action follows IsRunning at click time. If Stop or Start throws, the cursor is reset,
      // the message is shown and the caption stays unchanged.
      try
      {
        Cursor = Cursors.WaitCursor;
        if (serviceDistributor.IsRunning())
        {
          serviceDistributor.Stop();
          btnStartStopDistributor.Text = "Start";
        }
        else
        {
          serviceDistributor.Start();
          btnStartStopDistributor.Text = "Stop";
        }
        Cursor = Cursors.Default;
      }
      catch (Exception ex)
      {
        Cursor = Cursors.Default;
        MessageBox.Show(ex.Message);

      }
    }

    /// <summary>
    /// Dient zum Starten oder Stoppen des Berechnungsdienstes
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnStartStopWorker_Click(object sender, EventArgs e)
    {
      // Same pattern as the distributor button. In addition, after a successful start the tray
      // program is launched.
      try
      {
        Cursor = Cursors.WaitCursor;
        if (serviceWorker.IsRunning())
        {
          serviceWorker.Stop();
          btnStartStopWorker.Text = "Start";
        }
        else
        {
          serviceWorker.Start();
          btnStartStopWorker.Text = "Stop";
          // nur starten falls nicht schon läuft
          // kann auch mehrfach ins Startup reinkopiert sein, deswegen ist HisSystemTray mehrfach starten blöd
          if (Process.GetProcessesByName("Evdania.SystemTray").Count() == 0)
          {
            Process processSysTray = new Process();

            // Configure the process using the StartInfo properties.
            processSysTray.StartInfo.FileName = System.Windows.Forms.Application.StartupPath + @"\Evdania.SystemTray.exe";
            processSysTray.StartInfo.Arguments = "";

            // With EnableRaisingEvents set the process can raise Exited, but no handler is
            // attached here.
            processSysTray.EnableRaisingEvents = true;
            processSysTray.Start();
          }
        }
        Cursor = Cursors.Default;

      }
      catch (Exception ex)
      {
        Cursor = Cursors.Default;
        MessageBox.Show(ex.Message);
      }
    }

    private void mnuFileExit_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void mnuLizenzAssistent_Click(object sender, EventArgs e)
    {
      LizenzManager.Instance.StartAssistent();
    }

    private void mnuHomepage_Click(object sender, EventArgs e)
    {
      // UseShellExecute lets the shell open the address with the default browser.
      Process.Start(new ProcessStartInfo { FileName = "http://www.vendor-homepage.example", UseShellExecute = true });
    }

    private void mnuHilfeInhalt_Click(object sender, EventArgs e)
    {
      // Contents and Find open the help file at the same topic id. Index opens it without a topic.
      Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Resources.HelpFile, HelpNavigator.TableOfContents, EvdaniaVrServiceHelpTopicId.Inhalt);
    }
    private void mnuHilfeIndex_Click(object sender, EventArgs e)
    {
      Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Resources.HelpFile, HelpNavigator.Index);
    }
    private void mnuHilfeSuchen_Click(object sender, EventArgs e)
    {
      Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Resources.HelpFile, HelpNavigator.Find, EvdaniaVrServiceHelpTopicId.Inhalt);
    }

    private void mnuAbout_Click(object sender, EventArgs e)
    {
      // FrmAbout-Dialog anzeigen
      FrmAbout frmAbout = new FrmAbout();
      // Shown modally, so the main window is blocked until the dialog closes.
      frmAbout.ShowDialog();
    }

    private void mnuFileSave_Click(object sender, EventArgs e)
    {
      // The bool result is not used here. Failures are already reported by Save through message
      // boxes and error markers.
      Save();
    }

    private void btnStageDirDistribution_Click(object sender, EventArgs e)
    {
      // New folders may be created here because a staging folder may not exist yet.
      folderDialog.ShowNewFolderButton = true;
      folderDialog.SelectedPath = txtStageDirDistribution.Text;
      folderDialog.Description = Resources.DistServiceDirectory;
      if (folderDialog.ShowDialog() == DialogResult.OK)
      {
        errorProvider1.SetError(txtStageDirDistribution, "");
        // Setting Text runs mnuCheckDir_Click, which resets and recomputes the markers of all path
        // boxes. The network-path and duplicate markers set after this line therefore take their
        // place for this box.
        txtStageDirDistribution.Text = folderDialog.SelectedPath;
        if (NetworkPath.IsNetworkDrive(txtStageDirDistribution.Text))
        {
          errorProvider1.SetError(txtStageDirDistribution, Resources.DirectoryOnNetworkPath);
        }

        // When the two staging paths differ, the other box's marker is cleared only if it holds
        // the duplicate message, so other messages there are kept.
        if (serviceWorker.IsInstalled() && serviceDistributor.IsInstalled())
        {
          if (txtStageDirWorker.Text.Equals(txtStageDirDistribution.Text, StringComparison.InvariantCultureIgnoreCase))
          {
            errorProvider1.SetError(txtStageDirWorker, Resources.VerzeichnisseGleich);
            errorProvider1.SetError(txtStageDirDistribution, Resources.VerzeichnisseGleich);
            return;
          }
          else
          {
            if (errorProvider1.GetError(txtStageDirWorker) == Resources.VerzeichnisseGleich)
            {
              errorProvider1.SetError(txtStageDirWorker, "");
            }
          }
        }
      }
    }

    /// <summary>
    /// Mirror of btnStageDirDistribution_Click with the two staging boxes swapped.
    /// </summary>
    private void btnStageDirWorker_Click(object sender, EventArgs e)
    {
      folderDialog.ShowNewFolderButton = true;
      folderDialog.SelectedPath = txtStageDirWorker.Text;
      folderDialog.Description = Resources.CalcServiceDirectory;
      if (folderDialog.ShowDialog() == DialogResult.OK)
      {
        errorProvider1.SetError(txtStageDirWorker, "");
        txtStageDirWorker.Text = folderDialog.SelectedPath;
        if (NetworkPath.IsNetworkDrive(txtStageDirWorker.Text))
        {
          errorProvider1.SetError(txtStageDirWorker, Resources.DirectoryOnNetworkPath);
        }

        if (serviceWorker.IsInstalled() && serviceDistributor.IsInstalled())
        {
          if (txtStageDirWorker.Text.Equals(txtStageDirDistribution.Text, StringComparison.InvariantCultureIgnoreCase))
          {
            errorProvider1.SetError(txtStageDirWorker, Resources.VerzeichnisseGleich);
            errorProvider1.SetError(txtStageDirDistribution, Resources.VerzeichnisseGleich);
            return;
          }
          else
          {
            if (errorProvider1.GetError(txtStageDirDistribution) == Resources.VerzeichnisseGleich)
            {
              errorProvider1.SetError(txtStageDirDistribution, "");
            }
          }
        }
      }
    }

    /// <summary>
    /// The chosen folder is accepted only if it contains extran.exe, otherwise a message box is
    /// shown and the box keeps its text.
    /// </summary>
    private void btnHEDir_Click(object sender, EventArgs e)
    {
      folderDialog.ShowNewFolderButton = false;
      folderDialog.SelectedPath = txtHEDir.Text;
      folderDialog.Description = Resources.He7Programdirectory;
      if (folderDialog.ShowDialog() == DialogResult.OK)
      {
        if (File.Exists(folderDialog.SelectedPath + @"\extran.exe"))
        {
          // A mapped drive letter is turned into its UNC path, so the stored path does not depend
          // on a drive mapping of the current user.
          Cursor = Cursors.WaitCursor;
          // Falls das Extran Programm auf einem Netzlaufwerk liegt, so muss dessen UNC entsprechend gespeichert werden!
          if (NetworkPath.IsNetworkDrive(folderDialog.SelectedPath))
          {
            txtHEDir.Text = NetworkPath.ResolveToUNC(folderDialog.SelectedPath);
          }
          else
          {
            txtHEDir.Text = folderDialog.SelectedPath;
          }
          Cursor = Cursors.Default;
        }
        else
        {
          MessageBox.Show(Resources.DirectoryDoesntContain + @"  extran.exe");
        }
      }
    }

    /// <summary>
    /// Same as btnHEDir_Click, but the folder must contain ctlextran.exe.
    /// </summary>
    private void btnControlDir_Click(object sender, EventArgs e)
    {
      folderDialog.ShowNewFolderButton = false;
      folderDialog.SelectedPath = txtControlDir.Text;
      folderDialog.Description = Resources.ControlProgramDirectory;
      if (folderDialog.ShowDialog() == DialogResult.OK)
      {
        if (File.Exists(folderDialog.SelectedPath + @"\ctlextran.exe"))
        {
          Cursor = Cursors.WaitCursor;
          // Falls das Control-Programm auf einem Netzlaufwerk liegt, so muss dessen UNC entsprechend gespeichert werden!
          if (NetworkPath.IsNetworkDrive(folderDialog.SelectedPath))
          {
            txtControlDir.Text = NetworkPath.ResolveToUNC(folderDialog.SelectedPath);
          }
          else
          {
            txtControlDir.Text = folderDialog.SelectedPath;
          }
          Cursor = Cursors.Default;
        }
        else
        {
          MessageBox.Show(Resources.DirectoryDoesntContain + @"  ctlextran.exe");
        }
      }
    }

    private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
    {
      // When Windows shuts down or the task manager ends the program, the close goes ahead with no
      // prompt and no permission update.
      if (e.CloseReason == CloseReason.TaskManagerClosing || e.CloseReason == CloseReason.WindowsShutDown)
      {
        return;
      }

      // The prompt appears after a failed save or when any control differs from the in-memory
      // settings. Ports are compared after conversion to uint, as in Save.
      if (saveFailed || GlobalSettings.Instance.Worker.ControlPath != txtControlDir.Text
          || GlobalSettings.Instance.Worker.HE7Path != txtHEDir.Text
          || GlobalSettings.Instance.Worker.HEPath2 != txtHEDir2.Text
          || GlobalSettings.Instance.Distributor.StageDirectory != txtStageDirDistribution.Text
          || GlobalSettings.Instance.Worker.StageDirectory != txtStageDirWorker.Text
          || GlobalSettings.Instance.Distributor.Name != txtDistributionHost.Text
          || GlobalSettings.Instance.Worker.Port != Convert.ToUInt32(txtPortWorker.Value)
          || GlobalSettings.Instance.Distributor.Port != Convert.ToUInt32(txtPortDistributor.Value)
          || GlobalSettings.Instance.Distributor.HE7Path != txtHEDirDistri.Text
          || GlobalSettings.Instance.Distributor.HEPath2 != txtHEDirDistri2.Text
          || GlobalSettings.Instance.Distributor.EMailReminderActive != EMailReminderActive.Checked
          || GlobalSettings.Instance.Distributor.CRON_EXPR != CRON_EXPR.Text
          || GlobalSettings.Instance.Distributor.SMTP_HOSTNAME != SMTP_HOSTNAME.Text
          || GlobalSettings.Instance.Distributor.SMTP_PORT != SMTP_PORT.Text
          || GlobalSettings.Instance.Distributor.SMTP_USER != SMTP_USER.Text
          || GlobalSettings.Instance.Distributor.SMTP_PASSWD != SMTP_PASSWD.Text
          || GlobalSettings.Instance.Distributor.SMTP_FROMEMAIL != SMTP_FROMEMAIL.Text
          || GlobalSettings.Instance.Distributor.EMailJobStateChangedNotificationActive != chkSendJobStateReminder.Checked)
      {
        // Answering No closes without saving. Answering Yes closes only if Save succeeds,
        // otherwise e.Cancel keeps the window open.
        if (MessageBox.Show(Resources.msgSave, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
          if (!Save())
          {
            e.Cancel = true;
          }
        }
      }

      // setzt alle Dateirechte
      LogHelper.SetFilePermissions();
    }

    /// <summary>
    /// Both port markers are cleared first, then set again only if the values are equal. The check
    /// runs only when both services are installed, the same condition Save uses.
    /// </summary>
    private void txtPortDistributor_TextChanged(object sender, EventArgs e)
    {
      if (serviceWorker.IsInstalled() && serviceDistributor.IsInstalled())
      {
        errorProvider1.SetError(txtPortWorker, "");
        errorProvider1.SetError(txtPortDistributor, "");
        // Value is an object, so the comparison uses Equals on the boxed values, and a null
        // distributor value never counts as a clash.
        if (txtPortDistributor.Value != null && txtPortDistributor.Value.Equals(txtPortWorker.Value))
        {
          errorProvider1.SetError(txtPortWorker, Resources.PortsGleich);
          errorProvider1.SetError(txtPortDistributor, Resources.PortsGleich);
        }
      }
    }

    private void txtPortWorker_TextChanged(object sender, EventArgs e)
    {
      if (serviceWorker.IsInstalled() && serviceDistributor.IsInstalled())
      {
        errorProvider1.SetError(txtPortWorker, "");
        errorProvider1.SetError(txtPortDistributor, "");
        if (txtPortWorker.Value != null && txtPortWorker.Value.Equals(txtPortDistributor.Value))
        {
          errorProvider1.SetError(txtPortWorker, Resources.PortsGleich);
          errorProvider1.SetError(txtPortDistributor, Resources.PortsGleich);
        }
      }
    }

    /// <summary>
    /// Replaces the control's message with the port-range text only for errors raised from typed
    /// text.
    /// </summary>
    private void txtPortDistributor_ValidationError(object sender, C1.Win.Input.ValidationErrorEventArgs e)
    {
      if (e.Reason == C1.Win.Input.ErrorReason.OnTextBox)
      {
        e.ErrorInfo.ErrorMessage = Resources.Portnummern;
      }
    }

    private void txtPortWorker_ValidationError(object sender, C1.Win.Input.ValidationErrorEventArgs e)
    {
      if (e.Reason == C1.Win.Input.ErrorReason.OnTextBox)
      {
        e.ErrorInfo.ErrorMessage = Resources.Portnummern;
      }
    }

    /// <summary>
    /// The schedule label and expression box are usable only while the reminder is on.
    /// </summary>
    private void EMailReminderActive_CheckedChanged(object sender, EventArgs e)
    {
      lblZeitplan.Enabled = EMailReminderActive.Checked;
      CRON_EXPR.Enabled = EMailReminderActive.Checked;
    }



    private void CRON_EXPR_TextChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Opens the Explorer properties dialog of the settings file. Any exception is ignored, and so
    /// is the bool result.
    /// </summary>
    private void LinkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      try
      {
        ShowFileProperties(Core.GlobalSettings.ConfigFilename);
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Fills the native structure and asks the shell to run the "properties" verb on Filename. It
    /// returns the shell's result, where false means the dialog could not be opened.
    /// </summary>
    public static bool ShowFileProperties(string Filename)
    {
      SHELLEXECUTEINFO info = new SHELLEXECUTEINFO();
      info.cbSize = Marshal.SizeOf(info);
      info.lpVerb = "properties";
      info.lpFile = Filename;
      info.nShow = SW_SHOW;
      info.fMask = SEE_MASK_INVOKEIDLIST;
      return ShellExecuteEx(ref info);
    }
    /// <summary>
    /// The warning label and its link are visible exactly while a password is entered.
    /// </summary>
    private void SMTP_PASSWD_TextChanged(object sender, EventArgs e)
    {
      if (string.IsNullOrEmpty(SMTP_PASSWD.Text))
      {
        lblPasswortKlartextWarnung.Visible = false;
        linkPasswortKlartextWarnung.Visible = false;
      }
      else
      {
        lblPasswortKlartextWarnung.Visible = true;
        linkPasswortKlartextWarnung.Visible = true;
      }
    }
    #endregion

    /// <summary>
    /// Same as btnHEDir_Click, but for the distributor's first program path.
    /// </summary>
    private void btnHEDirDistri_Click(object sender, EventArgs e)
    {
      folderDialog.ShowNewFolderButton = false;
      folderDialog.SelectedPath = txtHEDirDistri.Text;
      folderDialog.Description = Resources.He7Programdirectory;
      if (folderDialog.ShowDialog() == DialogResult.OK)
      {
        if (File.Exists(folderDialog.SelectedPath + @"\extran.exe"))
        {
          Cursor = Cursors.WaitCursor;
          // Falls das Extran-Programm auf einem Netzlaufwerk liegt, so muss dessen UNC entsprechend gespeichert werden!
          if (NetworkPath.IsNetworkDrive(folderDialog.SelectedPath))
          {
            txtHEDirDistri.Text = NetworkPath.ResolveToUNC(folderDialog.SelectedPath);
          }
          else
          {
            txtHEDirDistri.Text = folderDialog.SelectedPath;
          }
          Cursor = Cursors.Default;
        }
        else
        {
          MessageBox.Show(Resources.DirectoryDoesntContain + @"  extran.exe");
        }
      }
    }

    /// <summary>
    /// Same as btnHEDir_Click, but for the distributor's second program path. It also requires
    /// extran.exe.
    /// </summary>
    private void btnHEDirDistri2_Click(object sender, EventArgs e)
    {
      folderDialog.ShowNewFolderButton = false;
      folderDialog.SelectedPath = txtHEDirDistri2.Text;
      folderDialog.Description = Resources.He7Programdirectory;
      if (folderDialog.ShowDialog() == DialogResult.OK)
      {
        if (File.Exists(folderDialog.SelectedPath + @"\extran.exe"))
        {
          Cursor = Cursors.WaitCursor;
          // Falls das Extran-Programm auf einem Netzlaufwerk liegt, so muss dessen UNC entsprechend gespeichert werden!
          if (NetworkPath.IsNetworkDrive(folderDialog.SelectedPath))
          {
            txtHEDirDistri2.Text = NetworkPath.ResolveToUNC(folderDialog.SelectedPath);
          }
          else
          {
            txtHEDirDistri2.Text = folderDialog.SelectedPath;
          }
          Cursor = Cursors.Default;
        }
        else
        {
          MessageBox.Show(Resources.DirectoryDoesntContain + @"  extran.exe");
        }
      }
    }


    /// <summary>
    /// Same as btnHEDir_Click, but for the worker's second program path.
    /// </summary>
    private void btnHEDir2_Click(object sender, EventArgs e)
    {
      folderDialog.ShowNewFolderButton = false;
      folderDialog.SelectedPath = txtHEDir2.Text;
      folderDialog.Description = Resources.He7Programdirectory;
      if (folderDialog.ShowDialog() == DialogResult.OK)
      {
        if (File.Exists(folderDialog.SelectedPath + @"\extran.exe"))
        {
          Cursor = Cursors.WaitCursor;
          // Falls das Extran-Programm auf einem Netzlaufwerk liegt, so muss dessen UNC entsprechend gespeichert werden!
          if (NetworkPath.IsNetworkDrive(folderDialog.SelectedPath))
          {
            txtHEDir2.Text = NetworkPath.ResolveToUNC(folderDialog.SelectedPath);
          }
          else
          {
            txtHEDir2.Text = folderDialog.SelectedPath;
          }
          Cursor = Cursors.Default;
        }
        else
        {
          MessageBox.Show(Resources.DirectoryDoesntContain + @"  extran.exe");
        }
      }

    }

    /// <summary>
    /// Sets at most one marker on txt, in this order: empty and required, then missing folder, then
    /// missing program file. An empty optional path clears the marker and passes. A null or empty
    /// programm skips the file check.
    /// </summary>
    private void CheckDir(TextBox txt, bool notwendig, string programm)
    {
      // Clears the marker first, so a box that passes every check ends with no error.
      errorProvider1.SetError(txt, null);
      if (string.IsNullOrEmpty(txt.Text))
      {
        if (notwendig)
        {
          errorProvider1.SetError(txt, Resources.Notwendig);
        }
        return;
      }

      if (!Directory.Exists(txt.Text))
      {
        errorProvider1.SetError(txt, Resources.DirectoryNotExists);
        return;
      }

      if (!string.IsNullOrEmpty(programm))
      {
        if (!File.Exists(txt.Text + @"\" + programm))
        {
          errorProvider1.SetError(txt, Resources.DirectoryDoesntContain + @"  " + programm);
        }
      }
    }

    /// <summary>
    /// Runs from the menu and from the TextChanged of seven path boxes, so any edit rechecks all
    /// boxes. Only the distributor's first program path and both staging paths are required.
    /// </summary>
    private void mnuCheckDir_Click(object sender, EventArgs e)
    {
      // Ist das Verzeichnis vorhanden / Notwendige Programme vorhanden

      CheckDir(txtHEDir, true, "extran.exe");
      CheckDir(txtHEDir2, false, "extran.exe");
      CheckDir(txtHEDirDistri, true, "extran.exe");
      CheckDir(txtHEDirDistri2, false, "extran.exe");
      CheckDir(txtControlDir, false, "ctlextran.exe");
      CheckDir(txtStageDirWorker, true, null);
      CheckDir(txtStageDirDistribution, true, null);

      // Unlike Save, this compares with ==, so the two staging paths count as equal here only if
      // their letter case also matches.
      if (txtStageDirDistribution.Text == txtStageDirWorker.Text)
      {
        errorProvider1.SetError(txtStageDirDistribution, Resources.VerzeichnisseGleich);
        errorProvider1.SetError(txtStageDirWorker, Resources.VerzeichnisseGleich);
      }
    }
    #region Generated Code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Disposes designer components such as errorProvider1 and toolTip1, which were created with
      // the components container.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabVerteilungsservice = new System.Windows.Forms.TabPage();
      this.btnHEDirDistri2 = new System.Windows.Forms.Button();
      this.btnHEDirDistri = new System.Windows.Forms.Button();
      this.txtHEDirDistri = new System.Windows.Forms.TextBox();
      this.txtHEDirDistri2 = new System.Windows.Forms.TextBox();
      this.label9 = new System.Windows.Forms.Label();
      this.lblHEDirDistri = new System.Windows.Forms.Label();
      this.grpJobStateChangedReminder = new System.Windows.Forms.GroupBox();
      this.chkSendJobStateReminder = new System.Windows.Forms.CheckBox();
      this.grpSMTP = new System.Windows.Forms.GroupBox();
      this.linkPasswortKlartextWarnung = new System.Windows.Forms.LinkLabel();
      this.lblPasswortKlartextWarnung = new System.Windows.Forms.Label();
      this.SMTP_PASSWD = new System.Windows.Forms.TextBox();
      this.SMTP_FROMEMAIL = new System.Windows.Forms.TextBox();
      this.label14 = new System.Windows.Forms.Label();
      this.label13 = new System.Windows.Forms.Label();
      this.SMTP_HOSTNAME = new System.Windows.Forms.TextBox();
      this.SMTP_USER = new System.Windows.Forms.TextBox();
      this.SMTP_PORT = new System.Windows.Forms.NumericUpDown();
      this.label11 = new System.Windows.Forms.Label();
      this.label10 = new System.Windows.Forms.Label();
      this.label12 = new System.Windows.Forms.Label();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.lblZeitplan = new System.Windows.Forms.Label();
      this.EMailReminderActive = new System.Windows.Forms.CheckBox();
      this.CRON_EXPR = new System.Windows.Forms.TextBox();
      this.txtPortDistributor = new C1.Win.Input.C1NumericEdit();
      this.label7 = new System.Windows.Forms.Label();
      this.btnStageDirDistribution = new System.Windows.Forms.Button();
      this.txtStageDirDistribution = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.btnStartStopDistributor = new System.Windows.Forms.Button();
      this.tabBerechnungsservice = new System.Windows.Forms.TabPage();
      this.btnHEDir2 = new System.Windows.Forms.Button();
      this.txtHEDir2 = new System.Windows.Forms.TextBox();
      this.label15 = new System.Windows.Forms.Label();
      this.txtPortWorker = new C1.Win.Input.C1NumericEdit();
      this.label8 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.txtDistributionHost = new System.Windows.Forms.TextBox();
      this.label5 = new System.Windows.Forms.Label();
      this.btnControlDir = new System.Windows.Forms.Button();
      this.txtControlDir = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.btnHEDir = new System.Windows.Forms.Button();
      this.txtHEDir = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.btnStageDirWorker = new System.Windows.Forms.Button();
      this.txtStageDirWorker = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.btnStartStopWorker = new System.Windows.Forms.Button();
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
      this.menuStrip1 = new System.Windows.Forms.MenuStrip();
      this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuFileSave = new System.Windows.Forms.ToolStripMenuItem();
      this.xToolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
      this.extrasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuLizenzAssistent = new System.Windows.Forms.ToolStripMenuItem();
      this.xToolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuCheckDir = new System.Windows.Forms.ToolStripMenuItem();
      this.hilfeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuHilfeInhalt = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuHilfeIndex = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuHilfeSuchen = new System.Windows.Forms.ToolStripMenuItem();
      this.xToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
      this.mnuHomepage = new System.Windows.Forms.ToolStripMenuItem();
      this.xToolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
      this.folderDialog = new System.Windows.Forms.FolderBrowserDialog();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.tabControl1.SuspendLayout();
      this.tabVerteilungsservice.SuspendLayout();
      this.grpJobStateChangedReminder.SuspendLayout();
      this.grpSMTP.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.SMTP_PORT)).BeginInit();
      this.groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtPortDistributor)).BeginInit();
      this.tabBerechnungsservice.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtPortWorker)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      this.menuStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabVerteilungsservice);
      this.tabControl1.Controls.Add(this.tabBerechnungsservice);
      resources.ApplyResources(this.tabControl1, "tabControl1");
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      // 
      // tabVerteilungsservice
      // 
      this.tabVerteilungsservice.Controls.Add(this.btnHEDirDistri2);
      this.tabVerteilungsservice.Controls.Add(this.btnHEDirDistri);
      this.tabVerteilungsservice.Controls.Add(this.txtHEDirDistri);
      this.tabVerteilungsservice.Controls.Add(this.txtHEDirDistri2);
      this.tabVerteilungsservice.Controls.Add(this.label9);
      this.tabVerteilungsservice.Controls.Add(this.lblHEDirDistri);
      this.tabVerteilungsservice.Controls.Add(this.grpJobStateChangedReminder);
      this.tabVerteilungsservice.Controls.Add(this.grpSMTP);
      this.tabVerteilungsservice.Controls.Add(this.groupBox1);
      this.tabVerteilungsservice.Controls.Add(this.txtPortDistributor);
      this.tabVerteilungsservice.Controls.Add(this.label7);
      this.tabVerteilungsservice.Controls.Add(this.btnStageDirDistribution);
      this.tabVerteilungsservice.Controls.Add(this.txtStageDirDistribution);
      this.tabVerteilungsservice.Controls.Add(this.label1);
      this.tabVerteilungsservice.Controls.Add(this.btnStartStopDistributor);
      resources.ApplyResources(this.tabVerteilungsservice, "tabVerteilungsservice");
      this.tabVerteilungsservice.Name = "tabVerteilungsservice";
      this.tabVerteilungsservice.UseVisualStyleBackColor = true;
      // 
      // btnHEDirDistri2
      // 
      resources.ApplyResources(this.btnHEDirDistri2, "btnHEDirDistri2");
      this.btnHEDirDistri2.Name = "btnHEDirDistri2";
      this.btnHEDirDistri2.UseVisualStyleBackColor = true;
      this.btnHEDirDistri2.Click += new System.EventHandler(this.btnHEDirDistri2_Click);
      // 
      // btnHEDirDistri
      // 
      resources.ApplyResources(this.btnHEDirDistri, "btnHEDirDistri");
      this.btnHEDirDistri.Name = "btnHEDirDistri";
      this.btnHEDirDistri.UseVisualStyleBackColor = true;
      this.btnHEDirDistri.Click += new System.EventHandler(this.btnHEDirDistri_Click);
      // 
      // txtHEDirDistri
      // 
      resources.ApplyResources(this.txtHEDirDistri, "txtHEDirDistri");
      this.txtHEDirDistri.Name = "txtHEDirDistri";
      this.toolTip1.SetToolTip(this.txtHEDirDistri, resources.GetString("txtHEDirDistri.ToolTip"));
      this.txtHEDirDistri.TextChanged += new System.EventHandler(this.mnuCheckDir_Click);
      // 
      // txtHEDirDistri2
      // 
      resources.ApplyResources(this.txtHEDirDistri2, "txtHEDirDistri2");
      this.txtHEDirDistri2.Name = "txtHEDirDistri2";
      this.toolTip1.SetToolTip(this.txtHEDirDistri2, resources.GetString("txtHEDirDistri2.ToolTip"));
      this.txtHEDirDistri2.TextChanged += new System.EventHandler(this.mnuCheckDir_Click);
      // 
      // label9
      // 
      resources.ApplyResources(this.label9, "label9");
      this.label9.Name = "label9";
      // 
      // lblHEDirDistri
      // 
      resources.ApplyResources(this.lblHEDirDistri, "lblHEDirDistri");
      this.lblHEDirDistri.Name = "lblHEDirDistri";
      // 
      // grpJobStateChangedReminder
      // 
      this.grpJobStateChangedReminder.Controls.Add(this.chkSendJobStateReminder);
      resources.ApplyResources(this.grpJobStateChangedReminder, "grpJobStateChangedReminder");
      this.grpJobStateChangedReminder.Name = "grpJobStateChangedReminder";
      this.grpJobStateChangedReminder.TabStop = false;
      // 
      // chkSendJobStateReminder
      // 
      resources.ApplyResources(this.chkSendJobStateReminder, "chkSendJobStateReminder");
      this.chkSendJobStateReminder.Name = "chkSendJobStateReminder";
      this.chkSendJobStateReminder.UseVisualStyleBackColor = true;
      // 
      // grpSMTP
      // 
      this.grpSMTP.Controls.Add(this.linkPasswortKlartextWarnung);
      this.grpSMTP.Controls.Add(this.lblPasswortKlartextWarnung);
      this.grpSMTP.Controls.Add(this.SMTP_PASSWD);
      this.grpSMTP.Controls.Add(this.SMTP_FROMEMAIL);
      this.grpSMTP.Controls.Add(this.label14);
      this.grpSMTP.Controls.Add(this.label13);
      this.grpSMTP.Controls.Add(this.SMTP_HOSTNAME);
      this.grpSMTP.Controls.Add(this.SMTP_USER);
      this.grpSMTP.Controls.Add(this.SMTP_PORT);
      this.grpSMTP.Controls.Add(this.label11);
      this.grpSMTP.Controls.Add(this.label10);
      this.grpSMTP.Controls.Add(this.label12);
      resources.ApplyResources(this.grpSMTP, "grpSMTP");
      this.grpSMTP.Name = "grpSMTP";
      this.grpSMTP.TabStop = false;
      // 
      // linkPasswortKlartextWarnung
      // 
      resources.ApplyResources(this.linkPasswortKlartextWarnung, "linkPasswortKlartextWarnung");
      this.linkPasswortKlartextWarnung.Name = "linkPasswortKlartextWarnung";
      this.linkPasswortKlartextWarnung.TabStop = true;
      this.linkPasswortKlartextWarnung.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel1_LinkClicked);
      // 
      // lblPasswortKlartextWarnung
      // 
      resources.ApplyResources(this.lblPasswortKlartextWarnung, "lblPasswortKlartextWarnung");
      this.lblPasswortKlartextWarnung.ForeColor = System.Drawing.Color.Red;
      this.lblPasswortKlartextWarnung.Name = "lblPasswortKlartextWarnung";
      // 
      // SMTP_PASSWD
      // 
      resources.ApplyResources(this.SMTP_PASSWD, "SMTP_PASSWD");
      this.SMTP_PASSWD.Name = "SMTP_PASSWD";
      this.SMTP_PASSWD.TextChanged += new System.EventHandler(this.SMTP_PASSWD_TextChanged);
      // 
      // SMTP_FROMEMAIL
      // 
      resources.ApplyResources(this.SMTP_FROMEMAIL, "SMTP_FROMEMAIL");
      this.SMTP_FROMEMAIL.Name = "SMTP_FROMEMAIL";
      // 
      // label14
      // 
      resources.ApplyResources(this.label14, "label14");
      this.label14.Name = "label14";
      // 
      // label13
      // 
      resources.ApplyResources(this.label13, "label13");
      this.label13.Name = "label13";
      // 
      // SMTP_HOSTNAME
      // 
      resources.ApplyResources(this.SMTP_HOSTNAME, "SMTP_HOSTNAME");
      this.SMTP_HOSTNAME.Name = "SMTP_HOSTNAME";
      // 
      // SMTP_USER
      // 
      resources.ApplyResources(this.SMTP_USER, "SMTP_USER");
      this.SMTP_USER.Name = "SMTP_USER";
      // 
      // SMTP_PORT
      // 
      resources.ApplyResources(this.SMTP_PORT, "SMTP_PORT");
      this.SMTP_PORT.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
      this.SMTP_PORT.Name = "SMTP_PORT";
      // 
      // label11
      // 
      resources.ApplyResources(this.label11, "label11");
      this.label11.Name = "label11";
      // 
      // label10
      // 
      resources.ApplyResources(this.label10, "label10");
      this.label10.Name = "label10";
      // 
      // label12
      // 
      resources.ApplyResources(this.label12, "label12");
      this.label12.Name = "label12";
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.lblZeitplan);
      this.groupBox1.Controls.Add(this.EMailReminderActive);
      this.groupBox1.Controls.Add(this.CRON_EXPR);
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // lblZeitplan
      // 
      resources.ApplyResources(this.lblZeitplan, "lblZeitplan");
      this.lblZeitplan.Name = "lblZeitplan";
      // 
      // EMailReminderActive
      // 
      resources.ApplyResources(this.EMailReminderActive, "EMailReminderActive");
      this.EMailReminderActive.Name = "EMailReminderActive";
      this.EMailReminderActive.UseVisualStyleBackColor = true;
      this.EMailReminderActive.CheckedChanged += new System.EventHandler(this.EMailReminderActive_CheckedChanged);
      // 
      // CRON_EXPR
      // 
      resources.ApplyResources(this.CRON_EXPR, "CRON_EXPR");
      this.CRON_EXPR.Name = "CRON_EXPR";
      this.CRON_EXPR.TextChanged += new System.EventHandler(this.CRON_EXPR_TextChanged);
      // 
      // txtPortDistributor
      // 
      this.txtPortDistributor.ErrorInfo.ErrorMessageCaption = "Port";
      resources.ApplyResources(this.txtPortDistributor, "txtPortDistributor");
      this.txtPortDistributor.Name = "txtPortDistributor";
      this.txtPortDistributor.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.txtPortDistributor.ValueChanged += new System.EventHandler(this.txtPortDistributor_TextChanged);
      this.txtPortDistributor.ValidationError += new System.EventHandler<C1.Win.Input.ValidationErrorEventArgs>(this.txtPortDistributor_ValidationError);
      // 
      // label7
      // 
      resources.ApplyResources(this.label7, "label7");
      this.label7.Name = "label7";
      // 
      // btnStageDirDistribution
      // 
      resources.ApplyResources(this.btnStageDirDistribution, "btnStageDirDistribution");
      this.btnStageDirDistribution.Name = "btnStageDirDistribution";
      this.btnStageDirDistribution.UseVisualStyleBackColor = true;
      this.btnStageDirDistribution.Click += new System.EventHandler(this.btnStageDirDistribution_Click);
      // 
      // txtStageDirDistribution
      // 
      resources.ApplyResources(this.txtStageDirDistribution, "txtStageDirDistribution");
      this.txtStageDirDistribution.Name = "txtStageDirDistribution";
      this.toolTip1.SetToolTip(this.txtStageDirDistribution, resources.GetString("txtStageDirDistribution.ToolTip"));
      this.txtStageDirDistribution.TextChanged += new System.EventHandler(this.mnuCheckDir_Click);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // btnStartStopDistributor
      // 
      resources.ApplyResources(this.btnStartStopDistributor, "btnStartStopDistributor");
      this.btnStartStopDistributor.Name = "btnStartStopDistributor";
      this.btnStartStopDistributor.UseVisualStyleBackColor = true;
      this.btnStartStopDistributor.Click += new System.EventHandler(this.btnStartStopDistributor_Click);
      // 
      // tabBerechnungsservice
      // 
      this.tabBerechnungsservice.Controls.Add(this.btnHEDir2);
      this.tabBerechnungsservice.Controls.Add(this.txtHEDir2);
      this.tabBerechnungsservice.Controls.Add(this.label15);
      this.tabBerechnungsservice.Controls.Add(this.txtPortWorker);
      this.tabBerechnungsservice.Controls.Add(this.label8);
      this.tabBerechnungsservice.Controls.Add(this.label6);
      this.tabBerechnungsservice.Controls.Add(this.txtDistributionHost);
      this.tabBerechnungsservice.Controls.Add(this.label5);
      this.tabBerechnungsservice.Controls.Add(this.btnControlDir);
      this.tabBerechnungsservice.Controls.Add(this.txtControlDir);
      this.tabBerechnungsservice.Controls.Add(this.label4);
      this.tabBerechnungsservice.Controls.Add(this.btnHEDir);
      this.tabBerechnungsservice.Controls.Add(this.txtHEDir);
      this.tabBerechnungsservice.Controls.Add(this.label3);
      this.tabBerechnungsservice.Controls.Add(this.btnStageDirWorker);
      this.tabBerechnungsservice.Controls.Add(this.txtStageDirWorker);
      this.tabBerechnungsservice.Controls.Add(this.label2);
      this.tabBerechnungsservice.Controls.Add(this.btnStartStopWorker);
      resources.ApplyResources(this.tabBerechnungsservice, "tabBerechnungsservice");
      this.tabBerechnungsservice.Name = "tabBerechnungsservice";
      this.tabBerechnungsservice.UseVisualStyleBackColor = true;
      // 
      // btnHEDir2
      // 
      resources.ApplyResources(this.btnHEDir2, "btnHEDir2");
      this.btnHEDir2.Name = "btnHEDir2";
      this.btnHEDir2.UseVisualStyleBackColor = true;
      this.btnHEDir2.Click += new System.EventHandler(this.btnHEDir2_Click);
      // 
      // txtHEDir2
      // 
      resources.ApplyResources(this.txtHEDir2, "txtHEDir2");
      this.txtHEDir2.Name = "txtHEDir2";
      this.toolTip1.SetToolTip(this.txtHEDir2, resources.GetString("txtHEDir2.ToolTip"));
      this.txtHEDir2.TextChanged += new System.EventHandler(this.mnuCheckDir_Click);
      // 
      // label15
      // 
      resources.ApplyResources(this.label15, "label15");
      this.label15.Name = "label15";
      // 
      // txtPortWorker
      // 
      this.txtPortWorker.ErrorInfo.ErrorMessageCaption = "Port";
      resources.ApplyResources(this.txtPortWorker, "txtPortWorker");
      this.txtPortWorker.Name = "txtPortWorker";
      this.txtPortWorker.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.txtPortWorker.ValueChanged += new System.EventHandler(this.txtPortWorker_TextChanged);
      this.txtPortWorker.ValidationError += new System.EventHandler<C1.Win.Input.ValidationErrorEventArgs>(this.txtPortWorker_ValidationError);
      // 
      // label8
      // 
      resources.ApplyResources(this.label8, "label8");
      this.label8.Name = "label8";
      // 
      // label6
      // 
      resources.ApplyResources(this.label6, "label6");
      this.label6.Name = "label6";
      // 
      // txtDistributionHost
      // 
      resources.ApplyResources(this.txtDistributionHost, "txtDistributionHost");
      this.txtDistributionHost.Name = "txtDistributionHost";
      this.toolTip1.SetToolTip(this.txtDistributionHost, resources.GetString("txtDistributionHost.ToolTip"));
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      // 
      // btnControlDir
      // 
      resources.ApplyResources(this.btnControlDir, "btnControlDir");
      this.btnControlDir.Name = "btnControlDir";
      this.btnControlDir.UseVisualStyleBackColor = true;
      this.btnControlDir.Click += new System.EventHandler(this.btnControlDir_Click);
      // 
      // txtControlDir
      // 
      resources.ApplyResources(this.txtControlDir, "txtControlDir");
      this.txtControlDir.Name = "txtControlDir";
      this.toolTip1.SetToolTip(this.txtControlDir, resources.GetString("txtControlDir.ToolTip"));
      this.txtControlDir.TextChanged += new System.EventHandler(this.mnuCheckDir_Click);
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // btnHEDir
      // 
      resources.ApplyResources(this.btnHEDir, "btnHEDir");
      this.btnHEDir.Name = "btnHEDir";
      this.btnHEDir.UseVisualStyleBackColor = true;
      this.btnHEDir.Click += new System.EventHandler(this.btnHEDir_Click);
      // 
      // txtHEDir
      // 
      resources.ApplyResources(this.txtHEDir, "txtHEDir");
      this.txtHEDir.Name = "txtHEDir";
      this.toolTip1.SetToolTip(this.txtHEDir, resources.GetString("txtHEDir.ToolTip"));
      this.txtHEDir.TextChanged += new System.EventHandler(this.mnuCheckDir_Click);
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // btnStageDirWorker
      // 
      resources.ApplyResources(this.btnStageDirWorker, "btnStageDirWorker");
      this.btnStageDirWorker.Name = "btnStageDirWorker";
      this.btnStageDirWorker.UseVisualStyleBackColor = true;
      this.btnStageDirWorker.Click += new System.EventHandler(this.btnStageDirWorker_Click);
      // 
      // txtStageDirWorker
      // 
      resources.ApplyResources(this.txtStageDirWorker, "txtStageDirWorker");
      this.txtStageDirWorker.Name = "txtStageDirWorker";
      this.toolTip1.SetToolTip(this.txtStageDirWorker, resources.GetString("txtStageDirWorker.ToolTip"));
      this.txtStageDirWorker.TextChanged += new System.EventHandler(this.mnuCheckDir_Click);
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // btnStartStopWorker
      // 
      resources.ApplyResources(this.btnStartStopWorker, "btnStartStopWorker");
      this.btnStartStopWorker.Name = "btnStartStopWorker";
      this.toolTip1.SetToolTip(this.btnStartStopWorker, resources.GetString("btnStartStopWorker.ToolTip"));
      this.btnStartStopWorker.UseVisualStyleBackColor = true;
      this.btnStartStopWorker.Click += new System.EventHandler(this.btnStartStopWorker_Click);
      // 
      // errorProvider1
      // 
      this.errorProvider1.ContainerControl = this;
      // 
      // menuStrip1
      // 
      this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.extrasToolStripMenuItem,
            this.hilfeToolStripMenuItem});
      resources.ApplyResources(this.menuStrip1, "menuStrip1");
      this.menuStrip1.Name = "menuStrip1";
      // 
      // mnuFile
      // 
      this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileSave,
            this.xToolStripMenuItem2,
            this.mnuFileExit});
      this.mnuFile.Name = "mnuFile";
      resources.ApplyResources(this.mnuFile, "mnuFile");
      // 
      // mnuFileSave
      // 
      this.mnuFileSave.Name = "mnuFileSave";
      resources.ApplyResources(this.mnuFileSave, "mnuFileSave");
      this.mnuFileSave.Click += new System.EventHandler(this.mnuFileSave_Click);
      // 
      // xToolStripMenuItem2
      // 
      this.xToolStripMenuItem2.Name = "xToolStripMenuItem2";
      resources.ApplyResources(this.xToolStripMenuItem2, "xToolStripMenuItem2");
      // 
      // mnuFileExit
      // 
      this.mnuFileExit.Name = "mnuFileExit";
      resources.ApplyResources(this.mnuFileExit, "mnuFileExit");
      this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
      // 
      // extrasToolStripMenuItem
      // 
      this.extrasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLizenzAssistent,
            this.xToolStripMenuItem3,
            this.mnuCheckDir});
      this.extrasToolStripMenuItem.Name = "extrasToolStripMenuItem";
      resources.ApplyResources(this.extrasToolStripMenuItem, "extrasToolStripMenuItem");
      // 
      // mnuLizenzAssistent
      // 
      this.mnuLizenzAssistent.Name = "mnuLizenzAssistent";
      resources.ApplyResources(this.mnuLizenzAssistent, "mnuLizenzAssistent");
      this.mnuLizenzAssistent.Click += new System.EventHandler(this.mnuLizenzAssistent_Click);
      // 
      // xToolStripMenuItem3
      // 
      this.xToolStripMenuItem3.Name = "xToolStripMenuItem3";
      resources.ApplyResources(this.xToolStripMenuItem3, "xToolStripMenuItem3");
      // 
      // mnuCheckDir
      // 
      this.mnuCheckDir.Name = "mnuCheckDir";
      resources.ApplyResources(this.mnuCheckDir, "mnuCheckDir");
      this.mnuCheckDir.Click += new System.EventHandler(this.mnuCheckDir_Click);
      // 
      // hilfeToolStripMenuItem
      // 
      this.hilfeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHilfeInhalt,
            this.mnuHilfeIndex,
            this.mnuHilfeSuchen,
            this.xToolStripMenuItem,
            this.mnuHomepage,
            this.xToolStripMenuItem1,
            this.mnuAbout});
      this.hilfeToolStripMenuItem.Name = "hilfeToolStripMenuItem";
      resources.ApplyResources(this.hilfeToolStripMenuItem, "hilfeToolStripMenuItem");
      // 
      // mnuHilfeInhalt
      // 
      this.mnuHilfeInhalt.Name = "mnuHilfeInhalt";
      resources.ApplyResources(this.mnuHilfeInhalt, "mnuHilfeInhalt");
      this.mnuHilfeInhalt.Click += new System.EventHandler(this.mnuHilfeInhalt_Click);
      // 
      // mnuHilfeIndex
      // 
      this.mnuHilfeIndex.Name = "mnuHilfeIndex";
      resources.ApplyResources(this.mnuHilfeIndex, "mnuHilfeIndex");
      this.mnuHilfeIndex.Click += new System.EventHandler(this.mnuHilfeIndex_Click);
      // 
      // mnuHilfeSuchen
      // 
      this.mnuHilfeSuchen.Name = "mnuHilfeSuchen";
      resources.ApplyResources(this.mnuHilfeSuchen, "mnuHilfeSuchen");
      this.mnuHilfeSuchen.Click += new System.EventHandler(this.mnuHilfeSuchen_Click);
      // 
      // xToolStripMenuItem
      // 
      this.xToolStripMenuItem.Name = "xToolStripMenuItem";
      resources.ApplyResources(this.xToolStripMenuItem, "xToolStripMenuItem");
      // 
      // mnuHomepage
      // 
      this.mnuHomepage.Name = "mnuHomepage";
      resources.ApplyResources(this.mnuHomepage, "mnuHomepage");
      this.mnuHomepage.Click += new System.EventHandler(this.mnuHomepage_Click);
      // 
      // xToolStripMenuItem1
      // 
      this.xToolStripMenuItem1.Name = "xToolStripMenuItem1";
      resources.ApplyResources(this.xToolStripMenuItem1, "xToolStripMenuItem1");
      // 
      // mnuAbout
      // 
      this.mnuAbout.Name = "mnuAbout";
      resources.ApplyResources(this.mnuAbout, "mnuAbout");
      this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
      // 
      // FrmMain
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.tabControl1);
      this.Controls.Add(this.menuStrip1);
      this.Name = "FrmMain";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
      this.Load += new System.EventHandler(this.FrmMain_Load);
      this.tabControl1.ResumeLayout(false);
      this.tabVerteilungsservice.ResumeLayout(false);
      this.tabVerteilungsservice.PerformLayout();
      this.grpJobStateChangedReminder.ResumeLayout(false);
      this.grpJobStateChangedReminder.PerformLayout();
      this.grpSMTP.ResumeLayout(false);
      this.grpSMTP.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.SMTP_PORT)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtPortDistributor)).EndInit();
      this.tabBerechnungsservice.ResumeLayout(false);
      this.tabBerechnungsservice.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtPortWorker)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      this.menuStrip1.ResumeLayout(false);
      this.menuStrip1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
