using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.FenleVel
{
    /// <summary>
    /// Shows text for hover targets after InitialDelay; the text per target comes from listeners of
    /// ToolTipRequestListeners, cached in a Hashtable keyed by the target object.
    /// </summary>
    [ToolboxItem(false)]
    public class PreviewToolTip : System.Windows.Forms.ToolTip
    {
        #region Private members

        // Control that owns the PreviewToolTip
        private System.Windows.Forms.Control _owner;

        // Timer that delays showing the ToolTip
        private Timer timer;

        // Hashtable to store ToolTip text values for different target objects
        private Hashtable _targetElementToolTips = new Hashtable();

        private Point _targetElementLocation = Point.Empty;
        private Size _toolTipSize = Size.Empty;

        /// <summary>
        /// Every add or remove rebuilds the whole cache, so a listener sees the request as soon as
        /// it subscribes.
        /// </summary>
        private event ToolTipRequestHandler _getToolTips;
        internal event ToolTipRequestHandler ToolTipRequestListeners
        {
            add
            {
                _getToolTips += value;
                RebuildToolTipCache();
            }
            remove
            {
                _getToolTips -= value;
                RebuildToolTipCache();
            }
        }
        #endregion

        #region Constructor and Basics
        /// <summary>
        /// UpdateActivation runs here so a tooltip that starts active gets its timer and cache at
        /// once.
        /// </summary>
        internal PreviewToolTip(System.Windows.Forms.Control owner)
        {
            _owner = owner;
            UpdateActivation();
        }
        #endregion

        #region Public Activation Interface

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public bool Active
        {
            get { return ToolTipActive; }
            set { ToolTipActive = value; }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        internal bool ToolTipActive
        {
            // Setting this property goes through UpdateActivation, which creates or disposes the
            // timer; Active only forwards here.
            get { return base.Active; }
            set
            {
                base.Active = value;
                UpdateActivation();
            }
        }

        #endregion

        #region UI support

        // A target element interested in a ToolTip calls this to inform
        // PreviewToolTip that it is under the mouse.
        internal void UpdateHoverTarget(object targetElement)
        {
            // The timer exists only while active, so this guard also keeps timer from being null
            // below.
            if (ToolTipActive == false) return;
            Point currentPosition = System.Windows.Forms.Cursor.Position;
            bool restartTimer = false;
            // Stop the timer if already running if mouse has moved
            if (_targetElementLocation != currentPosition)
            {
                timer.Stop();
                _targetElementLocation = currentPosition;
                restartTimer = true;
            }
            // The same target under a moving mouse only restarts the delay; a new target also
            // hides the current tooltip.
            if (timer.Tag == null || !timer.Tag.Equals(targetElement))
            {
                // New TargetElement, Hide tooltip if visible, Start New Tick Interval
                Hide(_owner);
                // Make sure that value is valid, Interval not less than 1 tick (needed when  InitialDelay == 0)
                timer.Interval = Math.Max(1, InitialDelay);
                timer.Tag = targetElement;
                restartTimer = true;
            }
            if (restartTimer)
                timer.Start();
        }

        // Collects ToolTip values of the target elements from the listeners.
        internal void RebuildToolTipCache()
        {
            // Listeners fill the shared table passed in the event args, so it is cleared first to
            // drop entries from removed listeners.
            _targetElementToolTips.Clear();

            if (_getToolTips != null)
                _getToolTips(this, new ToolTipRequestEventArgs(_targetElementToolTips));
        }

        internal class ToolTipRequestEventArgs : EventArgs
        {
            private Hashtable _targetElementToolTips;
            public ToolTipRequestEventArgs(Hashtable targetElementToolTips)
            {
                _targetElementToolTips = targetElementToolTips;
            }
            public System.Collections.Hashtable Tooltips
            {
                get { return _targetElementToolTips; }
            }
        }

        internal delegate void ToolTipRequestHandler(object sender, ToolTipRequestEventArgs e);

        #endregion

        #region Size measuring

        // Measures the size of the tooltip window for the given text
        // without actually showing it.
        internal Size MeasurePopupSize(string toolTipText)
        {
            // Empty marks "not measured yet"; the Popup handler fills it in during Show.
            _toolTipSize = Size.Empty;

            // The handler unsubscribes itself after the first popup, so each measurement attaches
            // it again.
            Popup += ToolTipWindow_Popup;

            // Calls into ToolTipWindow_Popup
            Show(toolTipText, _owner);

            return _toolTipSize;
        }

        // Stores the tooltip size and stops Show() from actually showing PreviewToolTip
        private void ToolTipWindow_Popup(object sender, System.Windows.Forms.PopupEventArgs e)
        {
            // Only the first popup after attaching is cancelled, so later real Show calls are not
            // swallowed.
            if (_toolTipSize == Size.Empty)
            {
                _toolTipSize = e.ToolTipSize;
                Popup -= ToolTipWindow_Popup;
                e.Cancel = true;
            }
        }

        #endregion

        #region Implementation

        // If object is active and hasn't been initialized, initialize;
        // if inactive and has been initialized, deinitialize.
        void UpdateActivation()
        {
            // Active with a timer, or inactive without one, is already the right state.
            if (ToolTipActive == (timer != null))
                return;
            if (ToolTipActive)
            {
                // Old tooltips are removed and the cache is filled before the timer exists, so the
                // first tick finds current text.
                RemoveAll();
                RebuildToolTipCache();
                timer = new Timer();
                timer.Tick += OnTimerTick;
            }
            else
            {
                Hide(_owner);
                RemoveAll();
                _targetElementToolTips.Clear();
                // The handler is detached before Dispose so a pending tick cannot reach a null
                // timer.
                timer.Tick -= OnTimerTick;
                timer.Dispose();
                timer = null;
            }
        }

        void OnTimerTick(object sender, EventArgs args)
        {
            // Disperse Background Exceptions as there's no way for application/user to catch them
            try
            {
                // Stop the timer from repeat initialization of tooltip
                timer.Stop();
                // A tooltip shows only if the cursor has not moved since UpdateHoverTarget
                // recorded it.
                Point currentPosition = System.Windows.Forms.Cursor.Position;
                // Verify that it is about the same target element
                if (currentPosition == _targetElementLocation)
                {
                    // Find tooltip for the target Element
                    string toolTipText = _targetElementToolTips[timer.Tag] as string;
                    // A missing or empty text for the target shows nothing.
                    if (toolTipText != null && toolTipText.Length > 0)
                    {
                        // Find the point relative to client control to show tooltip at
                        Point clientPosition = _owner.PointToClient(currentPosition);
                        // Half the cursor size, e.g. 32x32 gives an offset of (16,16), moves the
                        // tip off the pointer.
                        Size cursorSize = _owner.Cursor.Size;
                        // Make sure that tooltip shows at the bottom right of the mouse pointer
                        clientPosition.Offset(cursorSize.Width / 2, cursorSize.Height / 2);
                        Show(toolTipText, _owner, clientPosition, AutoPopDelay);
                    }
                }
            }
            catch
            {
                // Ignore background exceptions
            }
        }

        #endregion
    }
}
