// The docking controller of a container (form), which no file of the part declares, written from
// its callers: the docking code asks it whether a tab may float, dock, be dragged or resized and
// tells it when a tab floated or docked. The part's files named it DockTabInfo and
// FloatingWindowManager (with m_b/m_c/m_d/m_l); those callers are pointed at this one class.
// Nothing in the program listens to these requests and notices, so each request is allowed.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace C1.Win.Command
{
    public class ResizeEventArgs : CancelEventArgs
    {
        public ResizeEventArgs(Control control, AnchorStyles edge, Size newSize, Control resizedControl)
        {
        }
    }

    internal sealed class DockTabInfo
    {
        private static readonly ConditionalWeakTable<Control, DockTabInfo> s_infos = new ConditionalWeakTable<Control, DockTabInfo>();
        private static readonly DockTabInfo s_detached = new DockTabInfo();

        /// <summary>Anchors a floating window offers when it docks back.</summary>
        public AllowedAnchors AllowedAnchors { get; set; } = AllowedAnchors.CenterCenterOnly;

        /// <summary>Anchors of the auto-dock guides around a tab.</summary>
        public AllowedAnchors AllowAutoDocking { get; set; } = AllowedAnchors.All;

        /// <summary>Closing a floating window closes only its selected page.</summary>
        public bool CloseSelectedTabOnly { get; set; }

        internal static DockTabInfo ForContainer(ContainerControl container)
        {
            return container == null ? s_detached : s_infos.GetValue(container, c => new DockTabInfo());
        }

        /// <summary>The controller of the form that holds the control (a floating window counts under its owner).</summary>
        internal static DockTabInfo ForControl(Control control)
        {
            Form form = control?.FindForm();
            while (form?.Owner != null && form is FloatingDockForm)
                form = form.Owner;
            return ForContainer(form);
        }

        /// <summary>True when the tab may float.</summary>
        internal bool RaiseFloating(FloatingEventArgs e) => !e.Cancel;

        internal void RaiseDocked(C1DockingTab dockingTab, C1CommandDock dock)
        {
        }

        internal void RaiseFloatingWindowCreated(FloatingWindowCreatedEventArgs e)
        {
        }

        /// <summary>True when the resize may go on.</summary>
        internal bool RaiseResizing(ResizeEventArgs e) => !e.Cancel;

        /// <summary>A tab may dock anywhere its guides offer.</summary>
        internal bool CanDock(C1CommandDock dock, C1DockingTab target, Rectangle bounds, DockStyle style, C1DockingTab tab, C1DockingTabPage page) => true;

        internal Anchors FilterAnchors(C1DockingTab tab, C1DockingTabPage page, Point screenPoint, C1CommandDock dock, C1DockingTab target, Anchors anchors) => anchors;

        /// <summary>A page may be dragged out of its tab when the tab moves tabs or its dock lets tabs float.</summary>
        internal bool CanDragPage(C1DockingTab owner, C1DockingTabPage page)
        {
            return owner != null && page != null && (owner.CanMoveTabs || owner.MasterDock != null && owner.MasterDock.AllowFloat);
        }
    }
}
