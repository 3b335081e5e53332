using System.Windows.Forms;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// Control for the status bar (hosted in a ToolStripControlHost) that shows while basemaps (WMS) are loading: a
    /// running progress bar while HasProgressbar is set.
    /// </summary>
    public class WMSAttributionAndStatusToolStripItem : UserControl
    {
        private readonly ProgressBar progressBar;

        public WMSAttributionAndStatusToolStripItem()
        {
            progressBar = new ProgressBar { Dock = DockStyle.Fill, Style = ProgressBarStyle.Marquee, Visible = false };
            Controls.Add(progressBar);
        }

        /// <summary>Whether the progress bar shows (a basemap is loading).</summary>
        public bool HasProgressbar
        {
            get => progressBar.Visible;
            set => progressBar.Visible = value;
        }
    }
}
