/*
 * Forwards the Thiessen library's progress bar calls to the GIPS progress bar held in
 * InternalProgressBar. Initialize, Update, Step, SetPosition, CoverRest and the properties pass
 * straight through, so the wrapped bar must be set through the constructor or the property before
 * any of them runs. ValidateCanceled and Hide do nothing.
 */
using Evdania.Gips.ThiessenPolygonBuilder.Gui;

namespace Evdania.Gips.ThiessenPolygonBuilder.Thiessen
{
    public class ThiessenProgressBarAdapter : global::Thiessen.IThiessenProgressBar
    {
        /// <summary>
        /// Leaves InternalProgressBar null until the property is set.
        /// </summary>
        public ThiessenProgressBarAdapter()
        { }
        public ThiessenProgressBarAdapter(IGipsProgressBar internalProgressBar)
        {
            InternalProgressBar = internalProgressBar;
        }

        public IGipsProgressBar InternalProgressBar { get; set; }

        /// <summary>
        /// Only clears the reference; the wrapped bar itself is not disposed, and forwarding calls
        /// after this would find it null.
        /// </summary>
        public void Dispose()
        {
            if (InternalProgressBar != null)
            {
                InternalProgressBar = null;
            }
        }


        public void ValidateCanceled()
        {

        }

        public void Initialize(string message, double max)
        {
            InternalProgressBar.Initialize(message, max);
        }

        public void Update(string message, double max)
        {
            InternalProgressBar.Update(message, max);
        }

        public string Message
        {
            get { return InternalProgressBar.Message; }
            set { InternalProgressBar.Message = value; }
        }

        public double Maximum
        {
            get { return InternalProgressBar.Maximum; }
        }

        public void CoverRest()
        {
            InternalProgressBar.CoverRest();
        }

        public void Hide()
        {

        }

        public void SetPosition(double position)
        {
            InternalProgressBar.SetPosition(position);
        }

        public void Step(double delta)
        {
            InternalProgressBar.Step(delta);
        }

        public void Step()
        {
            InternalProgressBar.Step();
        }

        public double Position { get { return InternalProgressBar.Position; } }

        public override string ToString()
        {
            return InternalProgressBar.ToString();
        }
    }
}
