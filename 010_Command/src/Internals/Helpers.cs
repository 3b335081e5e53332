// Small classes of C1.Win.Command that no file of the part declares, written from their callers:
// the stack of links and docks, the layout item of a command dock, the central tab minimum size,
// the page-collection events and the licence provider of the commands.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.Command
{
    /// <summary>A list used as a stack: Push adds at the end, Pop and Top take the last item.</summary>
    public class C1Stack : ArrayList
    {
        public void Push(object item) => Add(item);

        public object Pop()
        {
            object top = Top;
            RemoveAt(Count - 1);
            return top;
        }

        public object Top => Count > 0 ? this[Count - 1] : null;

        public bool IsEmpty => Count == 0;

        public int Length => Count;
    }

    /// <summary>
    /// One control in a command dock's row layout: its planned bounds (a field, moved in place by
    /// the layout), whether the layout may refit it, and its kind: docking tabs dock, auto-hidden
    /// tabs go to the auto-hide group, anything else (toolbars, menus) is laid out by default.
    /// Items sort by their row across the dock (top in a top or bottom dock, left in a side dock), then along it.
    /// </summary>
    internal class DockItem : IComparable<DockItem>
    {
        public Rectangle Bounds;

        public DockItem(Control control, Rectangle bounds, bool isFixed)
        {
            Control = control;
            Bounds = bounds;
            IsFixed = isFixed;
        }

        public Control Control { get; }

        public bool IsFixed { get; set; }

        /// <summary>How the group the item starts lays out: docked tabs stretch over the dock, other controls keep their place.</summary>
        public DockGroupKind LayoutMode => Kind == DockGroupKind.Docked ? DockGroupKind.Stretch : DockGroupKind.Near;

        public Size OriginalSize { get; set; }

        public DockGroupKind Kind
        {
            get
            {
                C1DockingTab tab = Control as C1DockingTab;
                if (tab == null)
                    return DockGroupKind.None;
                return tab.AutoHiding ? DockGroupKind.AutoHide : DockGroupKind.Docked;
            }
        }

        /// <summary>A docked tab of a top or bottom dock spans the dock's width.</summary>
        public bool IsHorizontal
        {
            get
            {
                DockStyle dock = Control?.Parent?.Dock ?? DockStyle.None;
                return Kind == DockGroupKind.Docked && (dock == DockStyle.Top || dock == DockStyle.Bottom);
            }
        }

        public int CompareTo(DockItem other)
        {
            DockStyle dock = Control?.Parent?.Dock ?? DockStyle.None;
            bool rows = dock != DockStyle.Left && dock != DockStyle.Right;
            int result = rows ? Bounds.Top.CompareTo(other.Bounds.Top) : Bounds.Left.CompareTo(other.Bounds.Left);
            return result != 0 ? result : rows ? Bounds.Left.CompareTo(other.Bounds.Left) : Bounds.Top.CompareTo(other.Bounds.Top);
        }

        public void UpdateBounds()
        {
            if (Control != null && Control.Bounds != Bounds)
                Control.Bounds = Bounds;
        }
    }

    /// <summary>
    /// How much a central tab keeps when a page is docked beside it: Width pixels (Absolute) or
    /// Width percent (Percent) of the new pane's width.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CentralTabMinimumSize
    {
        [DefaultValue(0)]
        public int Width { get; set; }

        [DefaultValue(SizeType.Absolute)]
        public SizeType WidthType { get; set; } = SizeType.Absolute;
    }

    public delegate void TabPageEventHandler(object sender, TabPageEventArgs e);

    /// <summary>A page left the collection; a is its index before removal.</summary>
    public class TabPageRemovedEventArgs : TabPageEventArgs
    {
        public TabPageRemovedEventArgs(C1DockingTabPage tabPage, int index) : base(tabPage)
        {
            this.a = index;
        }

        public readonly int a;
    }

    public delegate void PageCollectionHandler(object sender, TabPageRemovedEventArgs e);
}

/// <summary>Kind of licence the command provider found.</summary>
internal enum ProviderKind { None, Design, Runtime }

internal class ThemeInfo
{
    public ProviderKind Kind;
}

/// <summary>
/// The licence provider of the command components (the licensing runtime is not in the tree). No
/// key exists for it: it always refuses, and reports no licence.
/// </summary>
internal sealed class CommandLicenseProvider : LicenseProvider
{
    public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
    {
        if (allowExceptions)
            throw new LicenseException(type, instance);
        return null;
    }

    internal static bool Validate(Type type, out ThemeInfo info)
    {
        info = null;
        return false;
    }
}

/// <summary>The licence provider named on the holder and the main menu: like the command provider, it always refuses.</summary>
internal sealed class DockingTabLicenseProvider : LicenseProvider
{
    public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
    {
        if (allowExceptions)
            throw new LicenseException(type, instance);
        return null;
    }
}
