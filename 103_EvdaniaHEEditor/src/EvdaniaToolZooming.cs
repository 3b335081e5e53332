/*
 * Rubber-band zoom tool that reports its start and stop to the EvdaniaView and records the zoom
 * state and the new scale on the main form whenever Stop is called.
 */
using System;
using Northwoods.Go;

namespace Evdania.HE_Editor
{
    [Serializable()]
    public class EvdaniaToolZooming : GoToolZooming
    {
        #region [Constructor]

        /// <summary>
        /// The view must be a EvdaniaView; Start and Stop cast it without a check.
        /// </summary>
        public EvdaniaToolZooming(GoView v) : base(v) { }

        #endregion

        #region [Overrides]

        public override void Start()
        {
            base.Start();
            if ((this.View as EvdaniaView).ViewToolStartedEvent != null)
                (this.View as EvdaniaView).ViewToolStartedEvent(this, new EventArgs());
        }

        public override void Stop()
        {
            (this.View as EvdaniaView).RememberZoomScaleStatus(true);
            (this.View as EvdaniaView).MainForm.SetDocScaleInfo(this.View.DocScale);
            // While the tool is still active, the recording and scale display above still happen,
            // but the stop event and base.Stop are skipped.
            if (this.Active) return;

            if ((this.View as EvdaniaView).ViewToolStoppedEvent != null)
                (this.View as EvdaniaView).ViewToolStoppedEvent(this, new EventArgs());
            base.Stop();

        }

        #endregion
    }
}
