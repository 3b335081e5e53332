using System;
using Northwoods.Go;
using System.Windows.Forms;

namespace Evdania.HE_Editor
{
    [Serializable()]
    public class EvdaniaToolPanning : GoToolPanning
    {
        #region [Constructor]

        /// <summary>
        /// Panning is modal and does not auto-pan; the view must be a EvdaniaView because every
        /// override casts to it without a null check.
        /// </summary>
        public EvdaniaToolPanning(EvdaniaView v) : base(v)
        {
            this.AutoPan = false;
            this.Modal = true;
        }

        #endregion

        #region [Methods]

        /// <summary>
        /// Stops the tool on a right mouse click and marks this on the view.
        /// </summary>
        private void v_MouseDown(Object sender, MouseEventArgs e)
        {
            // A right click ends panning and sets a flag on the view, so the context menu command
            // can put the pan tool back afterwards.
            if (e.Button == MouseButtons.Right)
            {
                this.StopTool();
                (this.View as EvdaniaView).MouseRightClickWhilePanning = true;
            }
        }

        #endregion

        #region [Overrides]

        /// <summary>
        /// The right-click handler is attached on every start and detached in Stop, so each start
        /// must be paired with a stop or handlers pile up.
        /// </summary>
        public override void Start()
        {
            base.Start();
            this.View.Cursor = Cursors.Hand;
            this.View.MouseDown += new MouseEventHandler(v_MouseDown);
            (this.View as EvdaniaView).MouseRightClickWhilePanning = false;
            if ((this.View as EvdaniaView).ViewToolStartedEvent != null)
                (this.View as EvdaniaView).ViewToolStartedEvent(this, new EventArgs());
        }

        public override void Stop()
        {
            // Detaching with a new delegate instance works because delegate equality compares
            // target and method.
            this.View.MouseDown -= new MouseEventHandler(v_MouseDown);
            if ((this.View as EvdaniaView).ViewToolStoppedEvent != null)
                (this.View as EvdaniaView).ViewToolStoppedEvent(this, new EventArgs());
            base.Stop();

        }


        public override void DoMouseDown()
        {
            // The cursor shows a drag while the button is held and returns to the hand on release.
            this.View.Cursor = Cursors.SizeAll;
            base.DoMouseDown();
        }

        public override void DoMouseUp()
        {
            this.View.Cursor = Cursors.Hand;
            // The zoom state is remembered after each drag, once the base tool has moved the view.
            base.DoMouseUp();
            (this.View as EvdaniaView).RememberZoomScaleStatus(true);
        }

        #endregion
    }
}
