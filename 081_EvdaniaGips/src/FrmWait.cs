using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Gips
{
    /// <summary>
    /// Warten-Dialog für die Aktualisierung
    /// </summary>
    public class FrmWait : Form
    {
        // Timer, der die Wait-Animation steuert
        private Timer timer;
        // Step-Anzahl der Animation ab der Ausgangsposition
        private const int waitStep = 4;

        // Flag für Threadbeendigung von außen, wird von mehreren Threads verwendet und daher im lock verwendet
        private object syncRoot = new object();
        /// <summary>
        /// Read and written only inside lock (syncRoot), since Stop() and the timer tick may run on
        /// different threads.
        /// </summary>
        private bool _threadStopping;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar progressBar1;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public FrmWait()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Start der Animation
        /// </summary>
        private void FrmWait_Load(object sender, EventArgs e)
        {
            timer = new Timer();
            timer.Interval = 150;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
            progressBar1.Step = 10;

            // Form-Position geringfügig nach oben korrigieren
            Location = new Point(Location.X, Location.Y - 200);
        }

        /// <summary>
        /// Animation: Alle 150 msec wird ein 
        /// Schritt weitergerückt.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            // falls Thread zwischenzeitlich angehalten wird den Dialog beenden
            if (IsThreadStopping())
            {
                // Stop() may have been called from another thread. The form closes here, on the UI
                // thread that runs the timer.
                timer.Stop();
                this.Close();
                return;
            }

            if (progressBar1.Value < progressBar1.Maximum)
                progressBar1.PerformStep();
            else
                wait--;

            // Once the bar is full, wait counts down one per tick, so the bar stays full for
            // waitStep ticks (4 × 150 ms = 600 ms) before restarting at 0.
            if (wait == 0)
            {
                progressBar1.Value = 0;
                wait = waitStep;
            }

            // falls Thread zwischenzeitlich angehalten wird den Dialog beenden
            if (IsThreadStopping())
            {
                // Checked again after the step so that a Stop() arriving meanwhile closes the form
                // on this tick, not the next.
                timer.Stop();
                this.Close();
            }
        }

        /// <summary>
        /// Außerhalb des Dialogs kann das Beenden des Warte-Threads ausgelöst werden, 
        /// wenn ließender Thread fertig ist.
        /// </summary>
        public void Stop()
        {
            // Only sets the flag. The form closes on the next timer tick, up to 150 ms later.
            lock (syncRoot)
            {
                _threadStopping = true;
            }
        }

        /// <summary>
        /// Abfrage, ob Warte-Thread zu beenden ist.
        /// </summary>
        private bool IsThreadStopping()
        {
            lock (syncRoot)
            {
                return this._threadStopping;
            }          
        }

        int wait = waitStep;

        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWait));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.UseWaitCursor = true;
            // 
            // FrmWait
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmWait";
            this.TopMost = true;
            this.UseWaitCursor = true;
            this.Load += new System.EventHandler(this.FrmWait_Load);
            this.ResumeLayout(false);
        }
    }
}
