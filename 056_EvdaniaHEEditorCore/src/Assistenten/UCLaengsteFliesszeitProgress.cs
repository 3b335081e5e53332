/*
 * User control that shows how many start nodes of a longest-flow-time run are done, and lets the
 * user cancel it. The constructor sets the bar's maximum to the total count, Init hands over the
 * cancellation source and starts the stopwatch, and each Step advances the bar and label by one.
 * The cancel button only signals the token; the running operation has to observe it.
 */
using System.Diagnostics;

namespace Evdania.HE_Editor.Core.Assistenten
{
    using System;
    using System.Windows.Forms;
    using System.Threading;
    using Properties;

    /// <inheritdoc />
    public partial class UCLaengsteFliesszeitProgress : UserControl
    {
        private int _m;
        private CancellationTokenSource _cts;
        private readonly Stopwatch sw = new Stopwatch();

        /// <summary>
        /// Seconds per finished step, meaningful only once Step has run at least once, since _m
        /// starts at zero. For example, 30 s elapsed after 10 steps gives 3 s per step.
        /// </summary>
        private double MeanExecTime => this.sw.ElapsedMilliseconds/1000.0/_m;
        /// <summary>
        /// Estimates the seconds left as mean time times open steps: with 3 s per step, Maximum 100
        /// and _m 10, that is 270 s, i.e. 4 min 30 s.
        /// </summary>
        private TimeSpan RemainingExecTime => new TimeSpan(0, 0, (int) (MeanExecTime*(progressBar1.Maximum - _m)));

        /// <inheritdoc />
        public UCLaengsteFliesszeitProgress(int n)
        {
            InitializeComponent();
            progressBar1.Maximum = n;
            progressBar1.Step = 1;
        }

        private void UCLaengsteFliesszeitProgress_Load(object sender, EventArgs e)
        {
            this.lblProcessedEnts.Text = string.Format(Resources.FrmLaengsteFliesszeitProzessierteStartknoten, 0, progressBar1.Maximum);
        }

        /// <summary>
        /// Initialisiert dieses Objekt. 
        /// </summary>
        /// <param name="cts">Tokenquelle, die von außen zur Beendigung dieser Operation verwendet werden kann</param>
        public void Init(CancellationTokenSource cts)
        {
            _cts = cts;
            sw.Start();
        }

        /// <summary>
        /// Inkrementelle Darstellung des Fortschritts
        /// </summary>
        public void Step()
        {
            // Step writes to the controls directly, so calls from a worker thread need marshalling
            // to the UI thread.
            _m++;
            progressBar1.PerformStep();
            lblProcessedEnts.Text = string.Format(Resources.FrmLaengsteFliesszeitProzessierteStartknoten, _m, progressBar1.Maximum);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Requires Init to have run, since _cts is only set there. The button is disabled so
            // the token is cancelled just once from here.
            btnCancel.Enabled = false;
            _cts.Cancel();
            Cursor = Cursors.WaitCursor;
        }
    }
}
