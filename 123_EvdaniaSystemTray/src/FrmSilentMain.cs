using System;
using System.Windows.Forms;
using System.ServiceModel;
using System.Drawing;
using log4net;
using System.Runtime.InteropServices;
using Evdania.VerteiltesRechnen.Core;
using Evdania.VerteiltesRechnen.Client;
using System.Threading;
using Evdania.SystemTray.Properties;
using Microsoft.Win32;

namespace Evdania.SystemTray
{
    public class FrmSilentMain : System.Windows.Forms.Form
    {
        private NotifyIcon trayIcon;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Die Variable "log" ist der Logger für diese Klasse / Anwendung.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger("VRClient");
        /// <summary>
        /// Decides which of the two menus Connect builds.
        /// </summary>
        private bool serviceAvailable = true;
        /// <summary>
        /// Deklariert eine Klasse, die das registrierte "WaitHandle" und die zugehörige FrmSilentMain-Instanz beinhaltet.
        /// </summary>
        private class PauseInfo
        {
            public RegisteredWaitHandle Handle = null;
            public FrmSilentMain Me = null;
        }
        /// <summary>
        /// Erstellt und gibt eine neue Instanz von FrmSilentMain wieder.
        /// </summary>
        public FrmSilentMain()
        {
            InitializeComponent();
            Visible = false;
            System.Windows.Forms.Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
            trayIcon = new NotifyIcon();
            trayIcon.Icon = Resources.vr_service2;
            trayIcon.Visible = true;

            // trayIcon must exist before Connect, because Connect sets its menu and text. Connect
            // also shows the current job once, and the StatusChanged subscription below handles
            // every later change.
            Connect();
            Listener.Instance.StatusChanged += new Listener.StatusChangedHandler(Instance_StatusChanged);
            // WaitProc hands Connect to this thread through the window handle, so it must exist.
            IntPtr formHandle = this.Handle;
            PauseInfo pinfo = new PauseInfo();
            pinfo.Me = this;
            // Timeout is 36,000,000 ms, which is 10 hours. Because executeOnlyOnce is false, the
            // wait re-arms itself. WaitProc therefore runs on a thread-pool thread every time the
            // event is signalled and every 10 hours while it is not.
            pinfo.Handle = ThreadPool.RegisterWaitForSingleObject(Service.SeriveReadyEvent, 	// waits for this event
                new WaitOrTimerCallback(WaitProc),  	// calls this callback method
                pinfo,    	// passes this object to callback method
                36000000,      	// after this many milliseconds
                false);
        }

        /// <summary>
        /// Setzt die Informationen des Tray-Icons anhand eines Jobs.
        /// </summary>
        /// <param name="job"></param>
        private void SetJobInfo(JobInfo job)
        {
            if (job != null)
            {
                trayIcon.BalloonTipTitle = string.Format(Resources.msgStatus, job.Status.ToString());
                trayIcon.BalloonTipText = string.Format(Resources.msgToolTipID,job.JobId) + Environment.NewLine
                    + string.Format(Resources.msgTooTipIDBF,job.Idbf) + Environment.NewLine
                    + string.Format(Resources.msgToolTipParametersatz,job.Parametersatz);
                // The balloon is requested for 3000 ms.
                trayIcon.ShowBalloonTip(3000);
  
                // InArbeit and Pause jobs hold the shutdown block. Any other state releases it.
                switch (job.Status)
                {
                    case EJobState.InArbeit:
                        StopShutdown(Resources.msgStateJobRunning);
                        break;
                    case EJobState.Pause:
                        StopShutdown(Resources.msgStateJobSuspended);
                        break;
                    default:
                        ResetShutdown();
                        break;
                }
                return;
            }
            // A null job clears the balloon text and releases any shutdown block.
            trayIcon.BalloonTipTitle = Resources.msgNoJob;
            trayIcon.BalloonTipText = "";
            ResetShutdown();
        }

        /// <summary>
        /// Behandelt das "StatusChanged"-Event des Listeners.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="job"></param>
        void Instance_StatusChanged(object sender, JobInfo job)
        {
            SetJobInfo(job);
        }

        /// <summary>
        /// Löst das Event aus, wenn die Anwendung beendet wird. Dadurch wird das Tray-Icon ausgeblendet
        /// und die entsprechenden Ressourcen freigegeben.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Application_ApplicationExit(object sender, EventArgs e)
        {
            // The icon is hidden first, then the listener is closed, then JobAdmin is disposed.
            trayIcon.Visible = false;
            Listener.Instance.Close();
            JobAdmin.Instance.Dispose();
        }


        /// <summary>
        /// Wird dieses Event ausgelöst, wird das Menü befüllt.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenu_Popup(object sender, EventArgs e)
        {
            ContextMenuStrip menu = trayIcon.ContextMenuStrip;

            // Indices 0 and 1 are the first two items Connect adds, so reordering the menu there
            // changes which items get checked. Any exception unchecks both and is logged.
            try
            {
                ((ToolStripMenuItem)menu.Items[0]).Checked = JobAdmin.Instance.IsServiceSuspended();
                ((ToolStripMenuItem)menu.Items[1]).Checked = JobAdmin.Instance.IsJobPaused();
            }
            catch (Exception ex)
            {
                ((ToolStripMenuItem)menu.Items[0]).Checked = false;
                ((ToolStripMenuItem)menu.Items[1]).Checked = false;
                log.Error(ex);
            }
        }

        [DllImport("user32.dll")]
        
        public static extern bool ShutdownBlockReasonCreate
        (
            IntPtr hWnd,
            [MarshalAs(UnmanagedType.LPWStr)]  string pwszReason
        );

        [DllImport("user32.dll")]
        
        public static extern bool ShutdownBlockReasonDestroy
        (
             IntPtr hWnd
        );
        
        /// <summary>
        /// Only StopShutdown and ResetShutdown change this flag, and only after their Win32 call
        /// returns true. WndProc reads it to decide whether to swallow messages.
        /// </summary>
        bool isBlocked = false;

        protected override void WndProc(ref Message aMessage)
        {
            if (isBlocked)
            {
                // While isBlocked is set, these two messages return here and never reach
                // base.WndProc. Every other message always passes through.
                if (aMessage.Msg == 0x0011 || aMessage.Msg == 0x0016)
                    return; // Cancel the shutdown
            }

            base.WndProc(ref aMessage); // pass unhandled messages according the official doc
        }


        /// <summary>
        /// Sperrt den Shutdown-Vorgang mit dem gegebenen String.
        /// </summary>
        /// <param name="strMessage"></param>
        private void StopShutdown(string strMessage)
        {
            try
            {
                // If the call returns false or throws, isBlocked keeps its previous value and the
                // error is discarded.
                if (ShutdownBlockReasonCreate(this.Handle, strMessage))
                {
                    isBlocked = true;
                }
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Erlaubt den Shutdown-Prozess.
        /// </summary>
        private void ResetShutdown()
        {
            try
            {
                if (ShutdownBlockReasonDestroy(this.Handle))
                {
                    isBlocked = false;
                }
            }
            catch (Exception)
            { }
        }


        /// <summary>
        /// Wird dieses Event ausgelöst, wird der Shutdown abgebrochen, solange ein Job läuft.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSessionEnding(object sender, SessionEndingEventArgs e)
        {
            // Only a system shutdown is cancelled, and only while a job is running. A logoff
            // always proceeds.
            if (e.Reason == SessionEndReasons.SystemShutdown)
            {
                if(JobAdmin.Instance.IsJobRunning())
                {
                    e.Cancel = true;
                    
                }
            }
        }


        /// <summary>
        /// Löst dieser Handler aus, wird die Anwendung verlassen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Exit(object sender, EventArgs e)
        {
            System.Windows.Forms.Application.Exit();
        }


        /// <summary>
        /// Löst dieser Handler aus, wird die Bearbeitung pausiert.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Pause(object sender, EventArgs e)
        {
            JobAdmin.Instance.PauseCurrentJob(GlobalSettings.Instance.Worker.DauerPause);
        }
        /// <summary>
        /// Löst dieser Handler aus, wird die Bearbeitung für eine Stunde pausiert.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Pause1h(object sender, EventArgs e)
        {
            // The summary says this pauses for one hour, which makes the argument 60 a count of
            // minutes.
            JobAdmin.Instance.PauseCurrentJob(60);
        }
        /// <summary>
        /// Löst dieser Handler aus, wird der Service suspendiert bzw. fortgesetzt.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Suspend(object sender, EventArgs e)
        {
            if (JobAdmin.Instance.IsServiceSuspended())
            {
                JobAdmin.Instance.ResumeService();
            }
            else 
            {
                JobAdmin.Instance.SuspendService();
            }
        }
        /// <summary>
        /// Stellt neue Verbindung her.
        /// </summary>
        private void Connect()
        {
            try
            {
                log.Debug("Connecting");
                Einstellungen.Instance.CurrentHost = "localhost";
                // Closing first makes a reconnect start from a freshly opened listener.
                Listener.Instance.Close();
                Listener.Instance.Open();
                serviceAvailable = true;
            }
            catch (Exception ex)
            {
                serviceAvailable = false;
                // EndpointNotFoundException gets the resource text and logs the exception only at
                // debug level. Any other error shows its own message and is logged as an error.
                if (ex is EndpointNotFoundException)
                {
                    log.Error(Resources.msgServiceException);
                    System.Windows.Forms.MessageBox.Show(Resources.msgServiceException, Resources.msgNoService);

                    log.Debug(ex);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, Resources.msgNoService);
                    log.Error(ex);
                }
            }
            // The menu is rebuilt on every Connect, so its items always match the latest
            // connection result.
            trayIcon.ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
            ContextMenuStrip menu = trayIcon.ContextMenuStrip;
            // The Opening handler, the SessionEnding subscription and the job display are set up
            // only after a successful connect.
            if (serviceAvailable)
            {
                menu.Items.Add(new System.Windows.Forms.ToolStripMenuItem("Suspendieren", null, Suspend));
                menu.Items.Add(new System.Windows.Forms.ToolStripMenuItem("Pause", null, Pause));
                menu.Items.Add(new System.Windows.Forms.ToolStripMenuItem("Pause für 1h", null, Pause1h));
                menu.Items.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
                menu.Items.Add(new System.Windows.Forms.ToolStripMenuItem("Neu Verbinden", null, Connect));
                menu.Items.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
                menu.Items.Add(new System.Windows.Forms.ToolStripMenuItem("Exit", null, Exit));
                menu.Opening += new System.ComponentModel.CancelEventHandler(ContextMenu_Popup);
                trayIcon.Text = "Evdania Tray";
                Microsoft.Win32.SystemEvents.SessionEnding += new SessionEndingEventHandler(OnSessionEnding);
                SetJobInfo(Listener.Instance.GetCurrentJob());
            }
            else
            {
                menu.Items.Add(new System.Windows.Forms.ToolStripMenuItem("Verbinden", null, Connect));
                menu.Items.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
                menu.Items.Add(new System.Windows.Forms.ToolStripMenuItem("Exit", null, Exit));
                trayIcon.Text = Resources.msgNoService;
            }
        }

        /// <summary>
        /// Löst eine neue Verbindung aus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Connect(object sender, EventArgs e)
        {
            Connect();
        }

        private static void WaitProc(object state, bool timedOut) 
        {
            FrmSilentMain me = ((PauseInfo)state).Me;
            me.BeginInvoke(new MethodInvoker(me.Connect));
        }
        private void FrmSilentMain_Shown(object sender, EventArgs e)
        {
            // Application.Run shows the main form despite Visible being false in the constructor,
            // so it is hidden again here.
            this.Hide();
        }

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) 
            { 
                components.Dispose(); 
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSilentMain));
            this.SuspendLayout();
            // 
            // FrmSilentMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(217, 1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmSilentMain";
            this.ShowInTaskbar = false;
            this.Text = "Evdania.System.Tray";
            this.Shown += new System.EventHandler(this.FrmSilentMain_Shown);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
