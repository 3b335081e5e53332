// Written for the build from its user (FrmEFThiessen, whose catchment calculation reports through it): the progress
// bar of the Thiessen catchment builder, which no part held. A status text over a progress bar, implementing 039's
// IThiessenProgressBar; nothing cancels a run from it.
using System;
using System.Windows.Forms;

namespace Evdania.Gips.ThiessenPolygonBuilder.UI
{
    public class GipsThiessenProgressBar : UserControl, global::Thiessen.IThiessenProgressBar
    {
        private const int Aufloesung = 1000;
        private readonly Label lblMessage = new Label { Dock = DockStyle.Top, AutoEllipsis = true };
        private readonly ProgressBar progressBar = new ProgressBar { Dock = DockStyle.Top, Maximum = Aufloesung };
        private double maximum;
        private double position;

        public GipsThiessenProgressBar()
        {
            Controls.Add(progressBar);
            Controls.Add(lblMessage);
        }

        public string Message
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        public double Maximum => maximum;

        public double Position => position;

        public void Initialize(string message, double max)
        {
            Update(message, max);
            SetPosition(0);
            Show();
        }

        public void Update(string message, double max)
        {
            Message = message;
            maximum = max;
            SetPosition(position);
        }

        public void CoverRest() => SetPosition(maximum);

        public void SetPosition(double position)
        {
            this.position = Math.Max(0, Math.Min(position, maximum));
            progressBar.Value = maximum > 0 ? (int)(this.position / maximum * Aufloesung) : 0;
            Application.DoEvents();
        }

        public void Step(double delta) => SetPosition(position + delta);

        public void Step() => Step(1);

        /// <summary>The bar has no cancel button: a run is never cancelled from here.</summary>
        public void ValidateCanceled()
        {
        }
    }
}
