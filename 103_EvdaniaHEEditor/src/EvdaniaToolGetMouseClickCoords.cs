/*
 * Captures one left-click position in the netzansicht and hands it to a single registered handler.
 * TrySetEventHandler stores the handler and marks the tool busy. DoMouseUp converts the clicked
 * document point, stores it as text in TransactionResult and stops the tool. Stop, or a cancel,
 * raises the handler once, clears it and the busy flag, and restores the default cursor.
 */
using System;
using Northwoods.Go;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.HE_Editor
{
    [Serializable()]
    public class EvdaniaToolGetMouseClickCoords : GoTool
    {
        #region [Fields]

        private bool isBusy = false;

        #endregion

        #region [Event]

        private event EventHandler sendingMouseClickCoords;

		#endregion

		#region [Properties]

		/// <summary>
		/// Registers the handler only when none is pending and returns false while busy, so a
		/// second caller cannot replace the first one until a stop or cancel clears the flag.
		/// </summary>
		public bool TrySetEventHandler(EventHandler evtHdl)
		{
			if (this.isBusy) return false;
			this.sendingMouseClickCoords = evtHdl;
			isBusy = true;
			return true;
		}

        public bool IsBusy
        {
            get { return this.isBusy; }
        }

        #endregion

        #region [Constructor]

        public EvdaniaToolGetMouseClickCoords(GoView v) : base(v) { }

        #endregion

        #region [Overrides]

        public override void Start()
        {
            base.Start();
            this.View.Cursor = Cursors.Cross;
            if ((this.View as EvdaniaView).ViewToolStartedEvent != null)
                (this.View as EvdaniaView).ViewToolStartedEvent(this, new EventArgs());
        }

        public override void Stop()
        {
            StopEvdaniaToolGetMouseClickCoord();
            if ((this.View as EvdaniaView).ViewToolStoppedEvent != null)
                (this.View as EvdaniaView).ViewToolStoppedEvent(this, new EventArgs());
            base.Stop();
        }

        /// <summary>
        /// Operates the event of the registered eventhandler "sendingMouseClickCoords".
        /// </summary>
        private void StopEvdaniaToolGetMouseClickCoord()
        {
            if (this.sendingMouseClickCoords != null)
            {
                this.sendingMouseClickCoords(this, new EventArgs());
                // Clearing the handler makes it one-shot, so a later Stop without a new
                // registration calls nothing.
                this.sendingMouseClickCoords = null;
            }
            isBusy = false;
            this.View.Cursor = Cursors.Default;
        }

        public override void DoMouseUp()
        {
            // Clicks with other buttons are ignored and leave the tool running with no result.
            if (this.LastInput.MouseEventArgs.Button != MouseButtons.Left) return;

            // Transform the Location of the clicked point to a pure vector-based coordinate in exchange format.
            PointF real = EvdaniaView.ConvertFakeCoord2RealCoord(this.LastInput.DocPoint);
            // A converted point (12.5, 7) becomes "12.5; 7", formatted with the current culture.
            this.TransactionResult = real.X.ToString() + "; " + real.Y.ToString();
            base.DoMouseUp();
            // StopTool leads to Stop, which runs the registered handler, so it sees the coordinate just stored.
            this.StopTool();
        }

        public override void DoCancelMouse()
        {
            // Clearing the result first means the handler, raised next, finds no coordinate after
            // a cancel.
            this.TransactionResult = null;
            StopEvdaniaToolGetMouseClickCoord();
            base.DoCancelMouse();
        }

        #endregion
    }
}
