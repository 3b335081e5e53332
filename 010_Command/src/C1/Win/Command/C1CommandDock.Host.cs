// The layout side of C1CommandDock as a DockingHost, which its file does not hold, written from
// the dock layout engine and the floating code that read it: the area the controls are laid out
// in, the sizes the engine computes and stores, and the lists of docked and wrapped controls.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.Command
{
    /// <summary>The dock side the docking tabs see: their list in the dock, the move flag and the pending target.</summary>
    internal interface DockHostBase
    {
        List<C1DockingTab> ChildTabControls { get; }
        bool p_k { get; set; }
        object PendingDockTarget { get; set; }
    }

    public partial class C1CommandDock : DockHostBase
    {
        private readonly List<C1DockingTab> _childTabControls = new List<C1DockingTab>();

        /// <summary>The docking tabs that belong to this dock as their master dock.</summary>
        List<C1DockingTab> DockHostBase.ChildTabControls => _childTabControls;

        /// <summary>Set while a docking tab moves to an adjacent dock: the dock doesn't resize for it.</summary>
        bool DockHostBase.p_k
        {
            get { return _ignoreBoundsUpdates; }
            set { _ignoreBoundsUpdates = value; }
        }

        /// <summary>Where a dragged tab will dock (null: nowhere).</summary>
        object DockHostBase.PendingDockTarget
        {
            get { return _dropTarget; }
            set { _dropTarget = value; }
        }

        private Size _contentSize;
        private int _dockedLength;
        private readonly List<Control> _wrappedControls = new List<Control>();
        private readonly List<Control> _dockedControls = new List<Control>();
        private static readonly ArrayList s_noPages = ArrayList.ReadOnly(new ArrayList());

        /// <summary>Set while the user drags the dock's splitter, so the layout keeps the size the user chose.</summary>
        internal bool IsUserSized { get; set; }

        /// <summary>Set while a saved layout is being restored.</summary>
        internal bool IsRestoringLayout { get; set; }

        Rectangle DockingHost.DisplayBounds => DisplayRectangle;

        /// <summary>
        /// The size the layout works in: the dock's client size. The layout sets it to the extent
        /// of its content, which the dock takes when it sizes itself (AutoSize).
        /// </summary>
        Size DockingHost.PreferredLayoutSize
        {
            get { return ClientSize; }
            set
            {
                if (AutoSize && value != ClientSize)
                    ClientSize = value;
            }
        }

        /// <summary>The size of the content; an empty dock that sizes itself collapses to it.</summary>
        Size DockingHost.ContentSize
        {
            get { return _contentSize; }
            set
            {
                _contentSize = value;
                if (AutoSize && value != ClientSize)
                    ClientSize = value;
            }
        }

        int DockingHost.DockedLength
        {
            get { return _dockedLength; }
            set { _dockedLength = value; }
        }

        Control.ControlCollection DockingHost.LayoutControls => Controls;

        List<Control> DockingHost.WrappedControls => _wrappedControls;

        List<Control> DockingHost.DockedControls => _dockedControls;

        /// <summary>A command dock holds controls, no tab pages.</summary>
        IList DockingHost.TabPages => s_noPages;

        DockingStyle DockingHost.DockingMode => DockingStyle;

        bool DockingHost.IsResizing => IsResizingLayout;

        bool DockingHost.IsUserSized => IsUserSized;

        bool DockingHost.IsRestoringLayout => IsRestoringLayout;

        Form DockingHost.GetHostForm() => FindForm();

        void DockingHost.ForceLayout()
        {
            PerformLayout();
            Invalidate();
        }

        /// <summary>The client size the docked tabs share.</summary>
        internal Size GetClientSize() => ClientSize;

        /// <summary>Width of the splitter at the dock's inner edge.</summary>
        internal int SplitterThickness => 4;
    }
}
