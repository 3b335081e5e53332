/*
 * Presents an IGipsProgressBar to the Thiessen engine as an IThiessenProgressBar by forwarding
 * message, maximum, position and step calls to the wrapped bar. Hide and ValidateCanceled do
 * nothing, so the engine can neither hide the bar nor learn of a cancellation through this
 * adapter.
 */
using System;
using Thiessen;
using Evdania.BaseStructures;
using Evdania.Gips.UpdatesLes.Service;

namespace Evdania.Gips.ThiessenPolygonBuilder.Thiessen
{
    public class ThiessenProgressBarAdapter : IThiessenProgressBar
    {
        /// <summary>
        /// Leaves InternalProgressBar null; it must be set before any forwarding member is used, or
        /// that member throws NullReferenceException.
        /// </summary>
        public ThiessenProgressBarAdapter()
        {
        }

        public ThiessenProgressBarAdapter(IGipsProgressBar internalProgressBar)
        {
            InternalProgressBar = internalProgressBar;
        }

        #region IThiessenProgressBar Members

        public IGipsProgressBar InternalProgressBar { get; set; }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Dispose only drops the reference and does not dispose the wrapped bar; afterwards
            // the forwarding members fail on the null reference.
            if (InternalProgressBar != null)
            {
                InternalProgressBar = null;
            }
        }

        #endregion

        #region IThiessenProgressBar Members

        public void ValidateCanceled()
        {
        }

        #endregion

        #region IGipsProgressBar Members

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
            get
            {
                return InternalProgressBar.Message;
            }
            set
            {
                InternalProgressBar.Message = value;
            }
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
            // das Hide-Kommando wird hier nicht ausgeführt, da die Fortschritts-Anzeige 
            // permanent angezeigt werden soll.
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

        public double Position
        {
            get { return InternalProgressBar.Position; }
        }

        #endregion

        public override string ToString()
        {
            // ToString is forwarded as well, so it too needs a wrapped bar.
            return InternalProgressBar.ToString();
        }
    }
}
