/*
 * Hosts C1ToolBar or C1DockingTab children in a panel and moves them between docks and floating
 * windows while they are dragged. A dock created with the public constructor acts as master. On
 * demand it creates sibling docks for each edge, keyed by negative predefined slot indexes, and
 * copies its appearance and behavior settings onto them. Each drag step goes through DoDrag, which
 * asks HitTestDropTarget for an existing dock, an edge strip that yields an auto-created dock, or
 * the float sentinel, then reparents the child or wraps it in a floating form. Child placement is
 * delegated to a DockLayoutEngine through the DockingHost members, fed by a pending child and
 * point.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using C1.Win.Command.Localization;

namespace C1.Win.Command
{
    /// <summary>
    /// Provides docking and floating capabilities to <see cref="C1ToolBar"/> and <see cref="C1DockingTab"/> controls.
    /// </summary>
    [Designer("C1.Win.Command.Design.C1CommandDockDesigner")]
    [DesignerCategory("Form")]
    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(C1CommandDock), "C1CommandDock.png")]
    [C1Description("C1CommandDock", "Provides docking and floating capabilities to C1ToolBar and C1DockingTab controls.")]
    [LicenseProvider(typeof(CommandLicenseProvider))]
    public partial class C1CommandDock : Panel, ISupportInitialize, DockingHost, IAutoHideHost
    {
        /// <summary>
        /// True between BeginInit and EndInit. While set, added controls trigger a plain relayout
        /// instead of being placed at a pending point.
        /// </summary>
        private bool _initializing;
        /// <summary>
        /// The dock that auto-created this one; null for a dock built with the public constructor.
        /// Settings such as AutoDockLeft and AllowFloat are read from and written to this master.
        /// </summary>
        private readonly C1CommandDock _master;
        /// <summary>
        /// Docks auto-created by this master. The list is only allocated by InitializeComponent, so
        /// it stays null on auto-created docks, and every loop over it checks for null first.
        /// </summary>
        private List<C1CommandDock> _slaves;
        /// <summary>
        /// Predefined slot this dock was auto-created for, matched by reference. Null marks a
        /// master dock, which is what AutoCreated reports.
        /// </summary>
        private readonly DockSlot _predefDock;
        /// <summary>
        /// Backing value for Id. Auto-created docks take their slot's negative index; other docks
        /// get a generated value on first read outside design mode.
        /// </summary>
        private int _id;
        /// <summary>
        /// Surface and target of the previous DoDrag call, together with _mousePos. DoDrag uses
        /// them to suppress target flicker while the pointer barely moves.
        /// </summary>
        private Control _dragControl;
        private object _dropTarget;
        /// <summary>
        /// Which kind of child the dock holds: None when empty, otherwise ToolBar or DockingTab.
        /// OnControlAdded uses it to reject a child of the other kind.
        /// </summary>
        private DockMode _dockType;
        /// <summary>
        /// Set only while OnResize runs base.OnResize, so that DockingHost.IsBeingSized reports
        /// true during resize-driven layout.
        /// </summary>
        private bool _isSynchronizing;
        private FloatHide _floatHide;
        /// <summary>
        /// Child and point waiting to be placed, set by SetPendingDockControl and exposed through
        /// DockingHost.NewChild and NewPt.
        /// </summary>
        private Control _newChild;
        private Point _newPt;
        private DockingStyle _dockingStyle;
        private LayoutEngine _layoutEngine;
        private CentralTabMinimumSize _tabMinSize;
        private Size _savedHorizontalSize;
        private bool _layoutSuspended;
        /// <summary>
        /// Set only while the Dock setter assigns base.Dock, so that IsBeingSized is true during
        /// the layout that assignment triggers.
        /// </summary>
        private bool _ignoreBoundsUpdates;


        /// <summary>
        /// Fraction of the parent height given to a dock when it becomes Top or Bottom. A 600 px
        /// tall parent yields (int)(600*0.33) = 198.
        /// </summary>
        private const double MinHorizSizeRatio = 0.33;
        /// <summary>
        /// Fraction of the parent width given to a dock when it becomes Left or Right. An 800 px
        /// wide parent yields 200.
        /// </summary>
        private const double MaxVertSizeRatio = 0.25;

        /// <summary>
        /// Slot indexes double as Ids for auto-created docks. Indexes from -1 to -5 are float and
        /// toolbar edge slots. Indexes of -6 and lower are docking-tab edge slots, which is why
        /// comparisons against AutoCreateTopTabDock split the two groups.
        /// </summary>
        private const int AutoCreateTop = -2;
        private const int AutoCreateLeft = -5;
        private const int AutoCreateRight = -4;
        private const int AutoCreateBottom = -3;
        private const int AutoCreateFloat = -1;
        private const int AutoCreateTopTabDock = -6;
        private const int AutoCreateLeftTabDock = -9;
        private const int AutoCreateRightTabDock = -8;
        private const int AutoCreateBottomTabDock = -7;

        /// <summary>
        /// Children already placed by the layout engine, shared through DockingHost.ArrangedBounds.
        /// A removed child is dropped from it in OnControlRemoved.
        /// </summary>
        private readonly List<Control> _arrangedBounds = new List<Control>();
        /// <summary>
        /// Per-child size factors exposed as ControlScaleFactors. The cache is emptied whenever
        /// children or the parent change, so stale factors are not reused.
        /// </summary>
        private Dictionary<Control, float> _controlSizes = new Dictionary<Control, float>();
        /// <summary>
        /// Floating docking-tab forms attached to this dock. GetDropTargetInternal searches the
        /// docks inside them when a toolbar is dragged.
        /// </summary>
        private readonly List<FloatingDockForm> _floatingForms = new List<FloatingDockForm>();
        private bool _autoCreateLeft = true;
        private bool _autoCreateTop = true;
        private bool _autoCreateRight = true;
        private bool _autoCreateBottom = true;
        private bool _allowFloat = true;
        private bool _autoSize = true;
        private Point _mousePos = Point.Empty;
        /// <summary>
        /// Movement box around the last drag point. Within it, DoDrag ignores a change of target
        /// for the same surface.
        /// </summary>
        private readonly Size _mouseMovementThreshold = new Size(4, 4);
        /// <summary>
        /// Backing value for IAutoHideHost.Scale. It starts at -1 and is not changed elsewhere in
        /// this class.
        /// </summary>
        private float _dockDim = -1f;

        /// <summary>
        /// Sentinel returned when no dock or edge strip is under the pointer. IsValidDropTarget
        /// never matches it, so it is reached only as the final fallback of GetDropTargetInternal.
        /// </summary>
        static readonly object AutoFloat = new DockSlot(AutoCreateFloat, DockStyle.None);
        static readonly object AutoTop = new DockSlot(AutoCreateTop, DockStyle.Top);
        static readonly object AutoRight = new DockSlot(AutoCreateRight, DockStyle.Right);
        static readonly object AutoBottom = new DockSlot(AutoCreateBottom, DockStyle.Bottom);
        static readonly object AutoLeft = new DockSlot(AutoCreateLeft, DockStyle.Left);

        /// <summary>
        /// Docking-tab edge slots. They are shared statics, so auto-created docks are found again
        /// by reference comparison against these same instances.
        /// </summary>
        internal static DockSlot TopDockTarget = new DockSlot(AutoCreateTopTabDock, DockStyle.Top);
        internal static DockSlot RightDockTarget = new DockSlot(AutoCreateRightTabDock, DockStyle.Right);
        internal static DockSlot BottomDockTarget = new DockSlot(AutoCreateBottomTabDock, DockStyle.Bottom);
        internal static DockSlot LeftDockTarget = new DockSlot(AutoCreateLeftTabDock, DockStyle.Left);

        /// <summary>
        /// Order matters: GetDropTargetInternal tests slots in this order, so the top edge strip
        /// wins over the right strip where the two overlap at a corner. FindDockById also scans
        /// this array to map a negative Id back to a slot.
        /// </summary>
        static readonly object[] DockStyles = { AutoFloat, AutoTop, AutoRight, AutoBottom, AutoLeft, TopDockTarget, RightDockTarget, BottomDockTarget, LeftDockTarget };

        /// <summary>
        /// Registry shared by every dock. It records floating bar forms by owning dock and is
        /// emptied for a dock when that dock is disposed.
        /// </summary>
        internal static FloatingFormRegistry DockManager = new FloatingFormRegistry();

        internal static int instanceCount = 0;

        /// <summary>
        /// Creates a new instance of the <see cref="C1CommandDock"/> class.
        /// </summary>
        public C1CommandDock()
        {
            // Runs before any child setup. The private constructor does not chain to this one, so
            // auto-created docks skip both calls.
            TypeGuard.Initialize(typeof(C1CommandDock));

            InitializeComponent();
        }


        /// <summary>
        /// Builds an auto-created dock for a slot. The master must be a dock made by the public
        /// constructor, because only such a dock has a non-null _slaves list to register in.
        /// </summary>
        C1CommandDock(C1CommandDock master, DockSlot predefDock)
        {
            _master = master;
            _master._slaves.Add(this);
            _predefDock = predefDock;
            // The slot index becomes the Id, so FindDockById can locate this dock by a negative
            // number.
            _id = _predefDock.Index;
            // Parent is still null here, so OnDockChanged applies no size ratio at this point.
            Dock = _predefDock.DockStyle;
            // Tab slots (-6 to -9) pre-set the dock to hold docking tabs; other slots pre-set it
            // for toolbars, before any child arrives.
            _dockType = _id <= AutoCreateTopTabDock ? DockMode.DockingTab : DockMode.ToolBar;
            // Copies the master's look and behavior. The change handlers that run here return
            // early in UpdateProperty because this dock's _slaves is null.
            BackColor = _master.BackColor;
            BackgroundImage = _master.BackgroundImage;
            Font = _master.Font;
            ForeColor = _master.ForeColor;
            BorderStyle = _master.BorderStyle;
            DockingStyle = _master.DockingStyle;
            FloatHide = _master.FloatHide;
        }

        internal bool CanHoldDockingTabs
        {
            // True for DockingTab and also for None, so an empty dock can take docking tabs.
            get { return _dockType != DockMode.ToolBar; }
        }

        internal Size DockSize
        {
            get
            {
                // Read and written as a whole. The class itself does not derive or update this
                // size.
                return _savedHorizontalSize;
            }
            set
            {
                _savedHorizontalSize = value;
            }
        }

        /// <summary>
        /// Size the dock would take if its side were opened to half the parent. Fill docks, docks
        /// without a parent and undocked docks return their current size. Example: a Top dock 120
        /// px high in a 600 px tall parent reports a height of max(120, 300) = 300; the width is
        /// unchanged.
        /// </summary>
        internal Size GetAdjustedSize()
        {
            if (Dock == DockStyle.Fill || Parent == null)
            {
                return Size;
            }
            else if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
            {
                return new Size(Size.Width, Math.Max(Size.Height, Parent.Height/2));
            }
            else if (Dock == DockStyle.Right || Dock == DockStyle.Left)
            {
                return new Size(Math.Max(Size.Width, Parent.Width/2), Size.Height);
            }
            return Size;
        }

        /// <summary>
        /// Turns on double-buffered user painting so OnPaint draws the dock region. New docks
        /// default to the Top edge. The slave list is created only here.
        /// </summary>
        private void InitializeComponent()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            Dock = DockStyle.Top;
            _slaves = new List<C1CommandDock>(4);
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Empties the caches and unregisters this dock from the shared floating-form registry
            // before base disposal, so no floating form keeps a reference to a dead dock. The size
            // cache is nulled only on explicit disposal.
            if (_controlSizes != null)
            {
                _controlSizes.Clear();
            }

            if (_arrangedBounds != null)
            {
                _arrangedBounds.Clear();
            }

            C1CommandDock.DockManager.RemoveAllForms(this);
            FloatingDockForm.ClearDockReferences(this);

            base.Dispose(disposing);
            if (disposing)
            {
                _controlSizes = null;
            }
        }

        #endregion

        #region ISupportInitialize implementation

        /// <summary>
        /// Signals the object that initialization is starting.
        /// </summary>
        public void BeginInit()
        {
            // Suppresses pending-point placement for controls added while the flag is set.
            _initializing = true;
        }

        /// <summary>
        /// Signals the object that initialization is complete.
        /// </summary>
        public void EndInit()
        {
            // One relayout after initialization lets the layout engine place every child added
            // during the batch.
            _initializing = false;
            RelayoutDock();
        }

        #endregion

        #region Docking

        /// <summary>
        /// Docks or floats a control docked within the dock.
        /// </summary>
        /// <param name="child">A child C1DockingTab or C1ToolBar control.</param>
        /// <param name="screenPt">A <see cref="Point"/> representing a mouse coordinate in screen coordinates.</param>
        public void DockOrFloatChild(Control child, Point screenPt)
        {
            // Public entry point for a drag step: the same logic runs on each call, with screenPt
            // in screen coordinates.
            DoDrag(child, screenPt);
        }

        internal void OnChildDisposed(Control child)
        {
        }

        internal void RelayoutChild(Control child)
        {
            // The child argument is not used. The whole dock is laid out again.
            PerformLayout();
        }

        #endregion

        #region IsValidDropTarget

        /// <summary>
        /// Decides whether a screen point lies over a drop target. For an existing dock, the test
        /// area is its screen bounds grown by 8 px. An edge slot tests a 9 px band centred on the
        /// matching edge of the surface's client area.
        /// </summary>
        private static bool IsValidDropTarget(Control surface, object target, Point location)
        {
            if (surface == null)
            {
                return false;
            }

            Rectangle area = surface.RectangleToScreen(surface.ClientRectangle);
            C1CommandDock masterDock = target as C1CommandDock;
            if (masterDock != null)
            {
                if (masterDock.Parent == null)
                {
                    return false;
                }

                // An auto-created dock whose edge has been switched off through AutoDock* no
                // longer accepts drops.
                if (!masterDock.ValidDropTargetDirection(masterDock._predefDock))
                {
                    return false;
                }

                area = masterDock.Parent.RectangleToScreen(masterDock.Bounds);

                // A collapsed dock gets a wider margin across its empty axis so it stays
                // reachable. Example: a zero-width dock at (100,200) 300 px tall becomes (84,192)
                // with a size of 32x316.
                if (area.Width == 0)
                {
                    area.Inflate(16, 8);
                }
                else if (area.Height == 0)
                {
                    area.Inflate(8, 16);
                }
                else
                {
                    area.Inflate(8, 8);
                }

                return area.Contains(location);
            }

            if (ReferenceEquals(target, AutoTop) || ReferenceEquals(target, TopDockTarget))
            {
                area = new Rectangle(area.Location, new Size(area.Width, 1));
                // With a C1MainMenu as the last control, the top strip is moved down by the menu
                // height, so docking targets the area just under the menu.
                if (surface.Controls[surface.Controls.Count - 1] is C1MainMenu)
                {
                    area.Offset(0, surface.Controls[surface.Controls.Count - 1].Height);
                }
                // Inflating the 1 px strip by 4 on each side gives a 9 px band, e.g. y from -4 to
                // 4 for a surface whose client area starts at screen y 0.
                area.Inflate(0, 4);
                return area.Contains(location);
            }
            if (ReferenceEquals(target, AutoRight) || ReferenceEquals(target, RightDockTarget))
            {
                // Right strip starts at area.Right. For a client area spanning x 0 to 800, the
                // band covers x 796 to 804.
                area = new Rectangle(area.Right, area.Top, 1, area.Height);
                area.Inflate(4, 0);
                return area.Contains(location);
            }
            if (ReferenceEquals(target, AutoBottom) || ReferenceEquals(target, BottomDockTarget))
            {
                area = new Rectangle(area.Left, area.Bottom, area.Width, 1);
                area.Inflate(0, 4);
                return area.Contains(location);
            }
            if (ReferenceEquals(target, AutoLeft) || ReferenceEquals(target, LeftDockTarget))
            {
                area = new Rectangle(area.Location, new Size(1, area.Height));
                area.Inflate(4, 0);
                return area.Contains(location);
            }
            return false;
        }

        #endregion

        #region Invalidation

        /// <summary>
        /// Forces all docks contained within a control to repaint.
        /// </summary>
        /// <param name="control">The <see cref="Control"/> containing the docks to invalidate.</param>
        internal static void InvalidateAllDocks(Control control)
        {
            // Repaints every C1CommandDock nested anywhere under the control, including docks
            // inside child containers.
            C1Stack docks = FindDockDescendants(control, typeof(C1CommandDock));
            if (docks.Count > 0)
            {
                foreach (object dock in docks)
                {
                    ((C1CommandDock)dock).Invalidate();
                }
            }
        }

        /// <summary>
        /// Returns a stack of all docks contained within a control.
        /// </summary>
        /// <param name="control">The <see cref="Control"/> containing docks.</param>
        /// <param name="dockType">The <see cref="Type"/> of dock to be searched for.</param>
        /// <param name="skipType">The type of control whose children are not searched.</param>
        /// <returns>A <see cref="C1Stack"/> containing all matching child docks.</returns>
        internal static C1Stack FindDockDescendants(Control control, Type dockType, Type skipType = null)
        {
            C1Stack result = new C1Stack();
            if (control != null)
            {
                // A null control yields an empty stack rather than an exception.
                BuildDocksList(result, control, dockType, skipType);
            }

            return result;
        }

        /// <summary>
        /// Depth-first walk. A matching control is pushed before its own children, so outer docks
        /// precede docks nested inside them. Children of an MdiClient are never searched. A control
        /// is also not descended into when skipType can be assigned to that control's type.
        /// </summary>
        private static void BuildDocksList(C1Stack result, Control parent, Type dockType, Type skipType)
        {
            foreach (Control ctl in parent.Controls)
            {
                if (dockType.IsAssignableFrom(ctl.GetType()))
                {
                    result.Push(ctl);
                }

                if (!(ctl is MdiClient))
                {
                    if (skipType == null || !ctl.GetType().IsAssignableFrom(skipType))
                    {
                        BuildDocksList(result, ctl, dockType, skipType);
                    }
                }
            }
        }

        internal static C1Stack GetFormDockStack(Form form)
        {
            // Looks up the registry by form instead of by dock.
            return C1CommandDock.DockManager.GetFormChildControlsForForm(form);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Called by the system to paint the control.
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Only toolbar docks left at the default back color are painted by the toolbar
            // renderer. Docks holding docking tabs or with a custom color get the plain panel
            // background from base.OnPaint.
            if (!ContainsDockingTab && BackColor == DefaultBackColor)
            {
                if (pe.ClipRectangle.IntersectsWith(ClientRectangle))
                {
                    CommandBarRenderer renderer = CommandBarRenderer.GetRendererFor(this);
                    if (renderer != null)
                    {
                        renderer.FillDockRegion(this, pe.ClipRectangle, pe.Graphics);
                        // Runs right after the fill, for each renderer found.
                        renderer.ClearControlBar();
                    }
                }
            }

            base.OnPaint(pe);
        }


        /// <summary>
        /// Called when the <see cref="C1CommandDock"/> is initialized.
        /// </summary>
        protected override void InitLayout()
        {
            // Lays out the dock before base.InitLayout, as soon as the control is initialised into
            // its parent.
            RelayoutDock();
            base.InitLayout();
        }

        /// <summary>
        /// Called when the <see cref="Control.Dock"/> property value has changed.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> containing the event data.</param>
        protected override void OnDockChanged(EventArgs e)
        {
            // Layout is suspended so that the size change and the toolbar checks cause one layout
            // pass, run by ResumeLayout(true) at the end.
            SuspendLayout();

            // Each switch to an edge with a parent resets the thickness from the parent size,
            // which discards any earlier manual width or height.
            if (Parent != null && Dock != DockStyle.Fill && Dock != DockStyle.None)
            {
                if (Dock == DockStyle.Right || Dock == DockStyle.Left)
                {
                    Width = (int) (Parent.Width*MaxVertSizeRatio);
                }
                else
                {
                    Height = (int) (Parent.Height*MinHorizSizeRatio);
                }
            }

            foreach (Control ctl in Controls)
            {
                if (ctl is C1ToolBar)
                {
                    ((C1ToolBar)ctl).CommandLinks.VerifyBarPlacement(false);
                }
            }

            base.OnDockChanged(e);
            ResumeLayout(true);
        }

        /// <summary>
        /// Copies one property from this dock to each slave by name, through TypeDescriptor. The
        /// name must match a public property of C1CommandDock, or the descriptor lookup yields
        /// null. Slaves have a null list, so the copy goes one level deep.
        /// </summary>
        private void UpdateProperty(string propertyName)
        {
            if (_slaves == null)
            {
                return;
            }

            PropertyDescriptor property = TypeDescriptor.GetProperties(typeof(C1CommandDock))[propertyName];

            object value = property.GetValue(this);

            foreach (C1CommandDock slave in _slaves)
            {
                property.SetValue(slave, value);
            }
        }

        /// <summary>
        /// Called when the <see cref="Control.BackColor"/> property value changes.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> containing the event data.</param>
        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            UpdateProperty("BackColor");
        }

        /// <summary>
        /// Called when the <see cref="Control.BackgroundImage"/> property value has changed.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> containing the event data.</param>
        protected override void OnBackgroundImageChanged(EventArgs e)
        {
            base.OnBackgroundImageChanged(e);
            UpdateProperty("BackgroundImage");
        }

        /// <summary>
        /// Called when the <see cref="Control.Font"/> property value has changed.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> containing the event data.</param>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            UpdateProperty("Font");
            RelayoutDock();
        }

        /// <summary>
        /// Called when the <see cref="Control.ForeColor"/> property value has changed.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> containing the event data.</param>
        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            UpdateProperty("ForeColor");
        }

        /// <summary>
        /// Called when a new control is added to the <see cref="C1CommandDock"/>.
        /// </summary>
        /// <param name="e">A <see cref="ControlEventArgs"/> containing the event data.</param>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            // Child set changed, so cached size factors no longer apply.
            _controlSizes.Clear();

            //there are already controls that are of incompatible types
            if (e.Control is C1DockingTab && _dockType == DockMode.ToolBar)
            {
                throw new ArgumentException(Strings.BothToolbarAndDockingTab);
            }

            if (e.Control is C1ToolBar && _dockType == DockMode.DockingTab)
            {
                throw new ArgumentException(Strings.BothToolbarAndDockingTab);
            }

            if (e.Control is C1DockingTab)
            {
                _dockType = DockMode.DockingTab;
            }
            else if (e.Control is C1ToolBar)
            {
                _dockType = DockMode.ToolBar;
            }

            // During initialization the child keeps its designer location. Otherwise its current
            // location becomes the pending point that the layout engine uses to place it.
            if (_initializing)
            {
                RelayoutDock();
            }
            else
            {
                SetPendingDockControl(e.Control, e.Control.Location);
            }

            base.OnControlAdded(e);

            if (!_initializing)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Called when a child control is removed from the <see cref="C1CommandDock"/>.
        /// </summary>
        /// <param name="e">A <see cref="ControlEventArgs"/> containing the event data.</param>
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            _controlSizes.Clear();

            // An empty dock goes back to None, so it can accept either toolbars or docking tabs
            // again.
            if (Controls.Count == 0)
            {
                _dockType = DockMode.None;
            }

            base.OnControlRemoved(e);

            // Runs after base removal, so a later layout no longer treats the child as placed.
            _arrangedBounds.Remove(e.Control);
        }

        /// <summary>
        /// Called when the <see cref="C1CommandDock"/> <see cref="Control.Style"/> has changed.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> containing the event data.</param>
        protected override void OnStyleChanged(EventArgs e)
        {
            // Border style is pushed to slaves before base.OnStyleChanged runs.
            UpdateProperty("BorderStyle");
            base.OnStyleChanged(e);
        }

        /// <summary>
        /// Called when the <see cref="Control.Enabled"/> property has changed.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> containing the event data.</param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            // Relayout runs before the Enabled change is passed on to base.
            RelayoutDock();
            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// Called when the <see cref="Control.Size"/> property value has changed.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> containing the event data.</param>
        protected override void OnResize(EventArgs e)
        {
            // Both flags make DockingHost.IsBeingSized true while base.OnResize raises Resize and
            // lays out. The finally block clears them even if a handler throws.
            IsResizingLayout = true;
            _isSynchronizing = true;
            try
            {
                base.OnResize(e);
            }
            finally
            {
                _isSynchronizing = false;
                IsResizingLayout = false;
            }
        }

        /// <summary>
        /// Called when the parent of the control has changed.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            _controlSizes.Clear();
            base.OnParentChanged(e);
        }

        #endregion

        #region Scaling

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // The cached size is invalidated before either branch. Toolbar docks then skip base
            // scaling, so the dock's bounds are not scaled here. Only docks holding a docking tab
            // are scaled by the framework.
            ScaleHelper.InvalidateCachedSize(this, factor);
            if(!ContainsDockingTab)
            {
                return;
            }

            base.ScaleControl(factor, specified);
        }

        protected override bool ScaleChildren
        {
            get
            {
                // Children are scaled only for docks holding a docking tab and only when base
                // allows it.
                return ContainsDockingTab && base.ScaleChildren;
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// Set together with _isSynchronizing while OnResize runs.
        /// </summary>
        internal bool IsResizingLayout { get; set; }
        internal Dictionary<Control, float> ControlScaleFactors
        {
            get { return _controlSizes; }
        }
        List<Control> DockingHost.ArrangedBounds
        {
            get { return _arrangedBounds; }
        }
        bool DockingHost.IsLayoutSuspended
        {
            get { return _layoutSuspended; }
            set { _layoutSuspended = value; }
        }
        bool DockingHost.AutoSize
        {
            get { return AutoSize; }
            set { AutoSize = value; }
        }

        /// <summary>
        /// Auto-property stored here; nothing in this class reads or writes it.
        /// </summary>
        int DockingHost.DefaultSpacing { get; set; }

        Rectangle DockingHost.ClientRectangle
        {
            get { return ClientRectangle; }
        }
        Size DockingHost.ClientSize
        {
            get { return ClientSize; }
            set { ClientSize = value; }
        }
        ControlCollection DockingHost.Controls
        {
            get { return Controls; }
        }
        bool DockingHost.DesignMode
        {
            get { return DesignMode; }
        }
        DockStyle DockingHost.Dock
        {
            get { return Dock; }
            set { Dock = value; }
        }


        DockingStyle DockingHost.DockingStyle
        {
            get { return DockingStyle; }
        }
        bool DockingHost.Initializing
        {
            get { return _initializing; }
        }
        bool DockingHost.ManagedByParent
        {
            // A dock holding docking tabs reports ManagedByParent; one holding only toolbars does
            // not.
            get { return ContainsDockingTab; }
        }
        Control DockingHost.NewChild
        {
            get { return _newChild; }
            set { _newChild = value; }
        }
        Point DockingHost.NewPt
        {
            get { return _newPt; }
            set { _newPt = value; }
        }
        bool DockingHost.IsBeingSized
        {
            get
            {
                // True during a resize or during a Dock assignment.
                return _isSynchronizing || _ignoreBoundsUpdates;
            }
        }
        Size DockingHost.Size
        {
            get { return Size; }
            set { Size = value; }
        }

        Form DockingHost.FindForm()
        {
            return FindForm();
        }

        void DockingHost.UpdateZOrder()
        {
            UpdateZOrder();
        }

        #endregion


        internal bool HasLeadingToolBar
        {
            // Checks only the first entry of the Controls collection.
            get { return Controls.Count > 0 && Controls[0] is C1ToolBar; }
        }

        internal bool ContainsDockingTab
        {
            get
            {
                // Scans every child; true if any child is a C1DockingTab.
                bool result = false;
                foreach (Control c in Controls)
                {
                    if (c is C1DockingTab)
                    {
                        result = true;
                    }
                }
                return result;
            }
        }

        internal C1Stack GetDockStack()
        {
            // Registry lookup keyed by this dock.
            return C1CommandDock.DockManager.GetFormChildControls(this);
        }

        internal void RelayoutDock()
        {
            PerformLayout();
        }

        /// <summary>
        /// Records the child and point, then lays out at once. It always returns true, so callers
        /// such as DoDrag always treat the call as a change.
        /// </summary>
        internal bool SetPendingDockControl(Control child, Point pt)
        {
            _newChild = child;
            _newPt = pt;
            PerformLayout();
            return true;
        }

        /// <summary>
        /// Refreshes SavedBounds of visible, non-auto-hiding docking tabs. A single such tab saves
        /// its bounds only if none are saved yet. With two or more, every one is refreshed, because
        /// their shares of the dock may have changed.
        /// </summary>
        internal void UpdateAutoHideBounds()
        {
            int horizontalCount = 0;
            foreach (Control c in Controls)
            {
                if (c is C1DockingTab && ((C1DockingTab)c).AutoHiding == false)
                {
                    horizontalCount++;
                }
            }

            foreach (Control c in Controls)
            {
                if (c is C1DockingTab)
                {
                    C1DockingTab ct = (C1DockingTab)c;
                    if (!ct.AutoHiding)
                    {
                        if (ct.SavedBounds.IsEmpty || horizontalCount > 1)
                        {
                            ct.SavedBounds = ct.Bounds;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a slot to the master's matching AutoDock* flag. Null, which means a master dock,
        /// always passes. Any other object, such as the float sentinel, fails.
        /// </summary>
        private bool ValidDropTargetDirection(DockSlot predefDock)
        {
            if (predefDock == null)
            {
                return true;
            }
            else if (ReferenceEquals(predefDock, AutoLeft) || ReferenceEquals(predefDock, LeftDockTarget))
            {
                return AutoDockLeft;
            }
            else if (ReferenceEquals(predefDock, AutoTop) || ReferenceEquals(predefDock, TopDockTarget))
            {
                return AutoDockTop;
            }
            else if (ReferenceEquals(predefDock, AutoRight) || ReferenceEquals(predefDock, RightDockTarget))
            {
                return AutoDockRight;
            }
            else if (ReferenceEquals(predefDock, AutoBottom) || ReferenceEquals(predefDock, BottomDockTarget))
            {
                return AutoDockBottom;
            }

            return false;
        }

        private int GetVisibleCount(Control ctl)
        {
            int cnt = 0;

            // Counts direct children only; hidden children are ignored.
            foreach (Control c in ctl.Controls)
            {
                if (c.Visible)
                {
                    cnt++;
                }
            }

            return cnt;
        }

        /// <summary>
        /// Returns a sibling dock on the given edge that holds docking tabs or is empty. With
        /// emptyDock set, it must also have no visible children. If none fits, the dock for the
        /// matching tab slot is found or created. Fill and None give null.
        /// </summary>
        internal C1CommandDock GetOrCreateDockForStyle(DockStyle dockStyle, bool emptyDock = false)
        {
            foreach (Control owner in Parent.Controls)
            {
                C1CommandDock dock = owner as C1CommandDock;
                if (dock != null)
                {
                    if (dock.Dock == dockStyle)
                    {
                        if (!emptyDock || GetVisibleCount(dock) == 0)
                        {
                            if (dock._dockType == DockMode.DockingTab || dock._dockType == DockMode.None)
                            {
                                return dock;
                            }
                        }
                    }
                }
            }
            switch (dockStyle)
            {
                case DockStyle.Left:
                    return FindOrCreateDock(LeftDockTarget, true, emptyDock);
                case DockStyle.Right:
                    return FindOrCreateDock(RightDockTarget, true, emptyDock);
                case DockStyle.Bottom:
                    return FindOrCreateDock(BottomDockTarget, true, emptyDock);
                case DockStyle.Top:
                    return FindOrCreateDock(TopDockTarget, true, emptyDock);
                default:
                    return null;
            }
        }

        internal C1CommandDock GetOrCreateDock(DockSlot predefDock)
        {
            return FindOrCreateDock(predefDock, false, false);
        }

        internal C1CommandDock FindOrCreateDock(DockSlot predefDock, bool findExisting, bool emptyDock = false)
        {
            if (!ValidDropTargetDirection(predefDock))
            {
                return null;
            }

            // When reusing, only this dock's parent is searched; otherwise the search covers the
            // parent returned by MiscHelper.MasterParent.
            Control parentControl = findExisting ? Parent : MiscHelper.MasterParent(this);
            foreach (Control c in parentControl.Controls)
            {
                C1CommandDock dock = c as C1CommandDock;
                // Slots are compared by reference, which works because all docks share the static
                // slot instances.
                if (dock != null && dock._predefDock == predefDock)
                {
                    if (!emptyDock || dock.Controls.Count == 0)
                    {
                        // Z-order fixes the docking order: WinForms lays out docked controls from
                        // the back forward, so a dock brought to front takes the innermost edge
                        // position. Fill controls are then brought to front again so they still
                        // receive the space left over.
                        dock.BringToFront();
                        BringStaticDocksToFront(dock.Parent);
                        return dock;
                    }
                }
            }

            // Slaves always register with the root master. An auto-created dock passes its own
            // master on, because its own _slaves list is null.
            C1CommandDock newCommandDock = new C1CommandDock(AutoCreated ? _master : this, predefDock);

            // The new dock inherits this dock's context menu from the focused command holder, so
            // right-clicking it behaves the same.
            C1CommandHolder holder = C1CommandHolder.GetFocusedHolder();
            if (holder != null)
            {
                C1ContextMenu mnu = holder.GetC1ContextMenu(this);
                if (mnu != null)
                {
                    holder.SetC1ContextMenu(newCommandDock, mnu);
                }
            }

            // The new dock is added to this dock's own parent and brought to front, then the Fill
            // controls are raised above it.
            Parent.Controls.Add(newCommandDock);
            newCommandDock.BringToFront();
            BringStaticDocksToFront(Parent);
            return newCommandDock;
        }


        /// <summary>
        /// Raises Fill docks to the front of the z-order. If there are none, any Fill control in
        /// the parent is raised instead, so the fill area is laid out last.
        /// </summary>
        private void BringStaticDocksToFront(Control parent)
        {
            bool found = false;
            foreach (Control c in parent.Controls)
            {
                C1CommandDock dock = c as C1CommandDock;
                if (dock != null && dock.Dock == DockStyle.Fill)
                {
                    dock.BringToFront();
                    found = true;
                }
            }
            if (found == false)
            {
                foreach (Control c in parent.Controls)
                {
                    if (c.Dock == DockStyle.Fill)
                    {
                        c.BringToFront();
                    }
                }
            }
        }

        /// <summary>
        /// Search order: this dock, then every dock under the master parent. A negative Id matching
        /// a predefined slot is resolved by finding or creating that slot's dock, so it can return
        /// a new dock.
        /// </summary>
        internal C1CommandDock FindDockById(int id)
        {
            if (Id == id)
            {
                return this;
            }

            foreach (C1CommandDock dock in FindDockDescendants(MiscHelper.MasterParent(this), typeof(C1CommandDock)))
            {
                if (dock.Id == id)
                {
                    return dock;
                }
            }

            foreach (DockSlot pd in DockStyles)
            {
                if (pd.Index == id)
                {
                    return GetOrCreateDock(pd);
                }
            }

            return null;
        }

        /// <summary>
        /// Name comparison is ordinal and case-sensitive; a null name matches a dock whose Name is
        /// null.
        /// </summary>
        internal C1CommandDock FindDockByName(string name)
        {
            if (string.Equals(name, Name))
            {
                return this;
            }

            foreach (C1CommandDock dock in FindDockDescendants(MiscHelper.MasterParent(this), typeof(C1CommandDock)))
            {
                if (string.Equals(name, dock.Name))
                {
                    return dock;
                }
            }

            return null;
        }

        /// <summary>
        /// Both Id and Name must match. As in FindDockById, a slot index alone can still produce an
        /// auto-created dock.
        /// </summary>
        internal C1CommandDock FindDockByIdAndName(int id, string name)
        {
            if (Id == id && string.Equals(name, Name))
            {
                return this;
            }

            foreach (C1CommandDock dock in FindDockDescendants(MiscHelper.MasterParent(this), typeof(C1CommandDock)))
            {
                if (dock.Id == id && string.Equals(name, dock.Name))
                {
                    return dock;
                }
            }

            foreach (DockSlot dock in DockStyles)
            {
                if (dock.Index == id)
                {
                    return GetOrCreateDock(dock);
                }
            }

            return null;
        }

        internal C1CommandDock FindDockByNameFallback(string name)
        {
            if (string.Equals(name, Name))
            {
                return this;
            }

            foreach (C1CommandDock dock in FindDockDescendants(MiscHelper.MasterParent(this), typeof(C1CommandDock)))
            {
                if (string.Equals(name, dock.Name))
                {
                    return dock;
                }
            }

            return null;
        }

        /// <summary>
        /// Turns a raw target into something DoDrag can act on. The float sentinel is returned only
        /// if AllowFloat is on. An edge slot is resolved to a real dock, so hovering over an edge
        /// strip already creates that dock. A switched-off edge gives null.
        /// </summary>
        internal object HitTestDropTarget(Point pt, Control surface)
        {
            object target = GetDropTargetInternal(pt, surface);
            if (target is C1CommandDock)
            {
                return target;
            }
            if (ReferenceEquals(target, AutoFloat))
            {
                return AllowFloat ? target : null;
            }
            if (target is DockSlot)
            {
                return GetOrCreateDock(target as DockSlot);
            }
            return null;
        }

        /// <summary>
        /// Checks in priority order: this dock, then every dock under the master parent (and, for
        /// toolbars, docks in their floating forms), then edge strips. Only docks that are visible
        /// and empty or holding the same kind of child as the dragged surface qualify. Falls back
        /// to the float sentinel.
        /// </summary>
        private object GetDropTargetInternal(Point p, Control surface)
        {
            Control masterParent = MiscHelper.MasterParent(this);
            if (masterParent == null)
            {
                return null;
            }

            // Anything that is neither a docking tab nor a toolbar counts as None, which the
            // edge-strip stage treats like a toolbar.
            DockMode dockType = surface is C1DockingTab ? DockMode.DockingTab : (surface is C1ToolBar ? DockMode.ToolBar : DockMode.None);

            //look for master dock

            if (ValidTargetVisible())
            {
                // A dock qualifies only if it is empty or already holds the dragged surface's kind
                // of child.
                if (_dockType == dockType || _dockType == DockMode.None)
                    if (IsValidDropTarget(masterParent, this, p))
                        return this;
            }

            C1Stack docks = FindDockDescendants(masterParent, typeof(C1CommandDock));

            //Get dock control and predefined dock types.
            for (int i = docks.Count - 1; i >= 0; --i)
            {
                C1CommandDock dock = docks[i] as C1CommandDock;
                if (dock != null && dock.ValidTargetVisible())
                {
                    if (dock._dockType == dockType || dock._dockType == DockMode.None)
                    {
                        if (IsValidDropTarget(masterParent, dock, p))
                            return dock;
                    }
                }
                // Docks inside floating docking-tab windows are offered only to a dragged toolbar,
                // and their area is tested against the floating form.
                if (dock != null && dock.FloatingWindowList.Count > 0 && surface is C1ToolBar)
                {
                    foreach (FloatingDockForm form in dock.FloatingWindowList)
                    {
                        C1Stack floatingDocks = FindDockDescendants(form, typeof(C1CommandDock));
                        foreach (C1CommandDock floatingDock in floatingDocks)
                        {
                            if (floatingDock.ValidTargetVisible())
                            {
                                if (floatingDock._dockType == dockType || floatingDock._dockType == DockMode.None)
                                {
                                    if (IsValidDropTarget(form, floatingDock, p))
                                        return floatingDock;
                                }
                            }
                        }

                        floatingDocks.Clear();
                    }
                }
            }
            docks.Clear();

            if (ValidTargetVisible())
            {
                foreach (object o in DockStyles)
                {
                    DockSlot predefDockStyle = o as DockSlot;
                    //autocreation of DockingTab
                    if (predefDockStyle != null && predefDockStyle.Index <= AutoCreateTopTabDock && dockType == DockMode.DockingTab)
                    {
                        if (IsValidDropTarget(masterParent, o, p))
                        {
                            return o;
                        }
                    }
                    //autocreation of ToolBar
                    else if (predefDockStyle != null && predefDockStyle.Index > AutoCreateTopTabDock && dockType != DockMode.DockingTab)
                    {
                        if (IsValidDropTarget(masterParent, o, p))
                        {
                            return o;
                        }
                    }
                }
            }

            return AutoFloat;
        }

        /// <summary>
        /// A dock on a docking tab page counts only when that page is shown as a tab, visible and
        /// selected, so hidden pages cannot capture drops.
        /// </summary>
        private bool ValidTargetVisible()
        {
            if (Parent is C1DockingTabPage)
            {
                C1DockingTabPage pg = Parent as C1DockingTabPage;
                if (!pg.TabVisible || !pg.Visible || !pg.IsSelected)
                {
                    return false;
                }
            }

            return Visible;
        }

        /// <summary>
        /// Performs one drag step for a surface at a screen point. It floats the surface, docks it
        /// into a target dock, or returns an off-screen floating bar to the owner form's docks. The
        /// parent's layout is suspended for the whole step.
        /// </summary>
        private void DoDrag(Control surface, Point pt)
        {
            object target = HitTestDropTarget(pt, surface);

            // Hysteresis: when the same surface would switch targets but the pointer is still
            // inside the 4x4 box centred on the last point, nothing happens. Example: last point
            // (100,100), new point (101,99) gives a box from (99,97) to (102,100), which contains
            // (100,100), so the step is skipped.
            if (ReferenceEquals(surface, _dragControl) && target != _dropTarget)
            {
                Rectangle updateArea = new Rectangle(pt, _mouseMovementThreshold);
                updateArea.Offset(-_mouseMovementThreshold.Width / 2, -_mouseMovementThreshold.Height / 2);
                if (updateArea.Contains(_mousePos))
                {
                    return;
                }
            }
            // A disabled target dock ignores the drop, and the previous drag state is kept.
            if (target is C1CommandDock && !((C1CommandDock)target).Enabled)
            {
                return;
            }

            _dragControl = surface;
            _dropTarget = target;
            _mousePos = pt;

            if (Parent != null)
            {
                Parent.SuspendLayout();
            }

            // Floating applies only when the surface is not already in a floating bar form, so a
            // floating toolbar is simply left where it is.
            if (ReferenceEquals(target, AutoFloat) && !(surface.Parent is FloatingBarForm))
            {
                Control previousParent = surface.Parent;

                if (surface is C1DockingTab)
                {
                    // A docking tab gets its own floating form, shown without activation and then
                    // activated, and the floating-window-created event is raised for this dock.
                    FloatingDockForm floatingForm = new FloatingDockForm((C1DockingTab)surface, pt, this, false, default(Size), null);
                    floatingForm.ShowNoActivate();
                    floatingForm.Activate();

                    var controller = DockTabInfo.ForControl(this);
                    controller.RaiseFloatingWindowCreated(new FloatingWindowCreatedEventArgs(floatingForm));
                }
                else
                {
                    previousParent.Controls.Remove(surface);
                    previousParent.Invalidate();

                    Form parentForm = FindForm();
                    // The floating bar is attached to the master dock, or to the host dock when
                    // the drag starts inside a floating docking-tab form; in that case the form's
                    // owner becomes the owning form.
                    C1CommandDock parentDock = _master != null ? _master : this;

                    if (parentForm is FloatingDockForm)
                    {
                        parentDock = ((FloatingDockForm)parentForm).DockHost;
                        parentForm = parentForm.Owner;
                    }

                    FloatingBarForm floater = new FloatingBarForm(parentForm, pt, parentDock);

                    floater.SuspendLayout();
                    floater.Controls.Add(surface);
                    floater.ResumeLayout(false);
                    floater.ShowFloatingWindow();

                    // Focus goes back to the owning window (the MDI parent for an MDI child) so
                    // the new floating bar does not keep activation.
                    if (parentForm != null && parentForm.IsMdiChild && parentForm.MdiParent != null)
                    {
                        parentForm.MdiParent.Activate();
                    }
                    else if (parentForm != null)
                    {
                        parentForm.Activate();
                    }

                    // Registered so that removal and disposal can find this floating bar again.
                    DockManager.AddForm(parentDock, floater);
                }
            }
            else if (target is C1CommandDock)
            {
                C1CommandDock tObj = target as C1CommandDock;
                Rectangle screenRect = tObj.Parent.RectangleToScreen(tObj.Bounds);

                // The point is clamped 2 px inside the target across the dock's thickness, so
                // placement never lands outside it. Example: a horizontal dock spanning screen y
                // 50 to 80 and a point at y 40 gives y 52.
                if (tObj.Horizontal)
                {
                    if (pt.Y < screenRect.Top)
                    {
                        pt.Y = screenRect.Top + 2;
                    }
                    else if (pt.Y > screenRect.Bottom)
                    {
                        pt.Y = screenRect.Bottom - 2;
                    }
                }
                else
                {
                    if (pt.X < screenRect.Left)
                    {
                        pt.X = screenRect.Left + 2;
                    }
                    else if (pt.X > screenRect.Right)
                    {
                        pt.X = screenRect.Right - 2;
                    }
                }

                bool updateTabs = false;

                tObj.SuspendLayout();
                // Reparenting happens only when the surface is not already in the target;
                // otherwise only its position is updated.
                if (!ReferenceEquals(surface.Parent, tObj))
                {
                    if (surface.Parent is FloatingBarForm)
                    {
                        FloatingBarForm sff = surface.Parent as FloatingBarForm;
                        // A floating toolbar form is ended, unregistered, emptied and disposed
                        // before the toolbar moves into the target dock.
                        sff.EndMove();
                        DockManager.RemoveForm(sff);
                        sff.Controls.Remove(surface);
                        sff.Close();
                        sff.Dispose();
                    }
                    else if (surface.Parent is FloatingDockForm)
                    {
                        Control pct = surface.Parent;
                        // A tab leaving a floating tab form is undocked and sized to half the
                        // target before its host form is disposed.
                        surface.Dock = DockStyle.None;
                        surface.Size = new Size(tObj.Width / 2, tObj.Height / 2);
                        pct.Controls.Remove(surface);
                        pct.Dispose();
                    }
                    else
                    {
                        Controls.Remove(surface);

                        if (surface is C1DockingTab)
                        {
                            surface.Size = new Size(tObj.Width/2, tObj.Height/2);
                        }
                    }

                    if (!(surface is C1DockingTab))
                    {
                        // Toolbars take mouse capture in their new parent so the ongoing drag
                        // keeps receiving mouse input.
                        surface.Capture = true;
                    }

                    tObj.Controls.Add(surface);
                    updateTabs = true;
                }

                // Converts the point to target coordinates and places the surface there; this
                // always reports a change.
                updateTabs |= tObj.AddNewChildInternal(surface, pt);

                tObj.ResumeLayout(true);
                if (updateTabs)
                {
                    tObj.Invalidate();
                }
            }
            else if (!PointOnActiveDisplay(pt))
            {
                // A floating bar dragged off every screen's working area is returned to the dock
                // at the top of the owner form's dock stack, so it cannot be lost off-screen.
                FloatingBarForm sff = surface.Parent as FloatingBarForm;
                if (sff != null)
                {
                    C1Stack docks = FindDockDescendants(sff.OwnerForm, typeof(C1CommandDock));

                    if (docks.Count > 0)
                    {
                        C1CommandDock dock = (C1CommandDock)docks.Top;
                        sff.EndMove();
                        DockManager.RemoveForm(sff);
                        sff.Controls.Remove(surface);
                        sff.Close();
                        sff.Dispose();

                        surface.Capture = true;
                        dock.Controls.Add(surface);
                    }
                }
            }

            if (Parent != null)
            {
                Parent.ResumeLayout();
            }
        }

        private bool PointOnActiveDisplay(Point pt)
        {
            // Uses each screen's working area, so a point over a taskbar counts as off-display.
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.WorkingArea.Contains(pt))
                {
                    return true;
                }
            }
            return false;
        }

        private bool AddNewChildInternal(Control child, Point pt)
        {
            // Screen to client conversion, with negative coordinates clamped to 0 so a point just
            // above or left of the dock lands at its edge. Example: client (-5,12) becomes (0,12).
            Point temp = PointToClient(pt);
            temp.X = Math.Max(temp.X, 0);
            temp.Y = Math.Max(temp.Y, 0);
            return SetPendingDockControl(child, temp);
        }

        internal void AddFloatingWindow(FloatingDockForm floatingForm)
        {
            _floatingForms.Add(floatingForm);
        }

        internal void RemoveFloatingWindow(FloatingDockForm floatingForm)
        {
            _floatingForms.Remove(floatingForm);
        }

        internal bool IsDesignMode
        {
            get { return DesignMode; }
        }


        #region Properties

        /// <summary>
        /// This property is not used by the <see cref="C1CommandDock"/>.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(false)]
        public new bool TabStop
        {
            // Always reports false; assignments are ignored.
            get { return false; }
            set { }
        }

        /// <summary>
        /// This property is not used by the <see cref="C1CommandDock"/>.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(0)]
        public new int TabIndex
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// This property is not used by the <see cref="C1CommandDock"/>.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(false)]
        public new bool AutoScroll
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// The docking location of the dock.
        /// </summary>
        [C1Category("Layout")]
        [C1Description("C1CommandDock.Dock", "The docking location of the dock.")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(DockStyle.Top)]
        public override DockStyle Dock
        {
            get
            {
                return base.Dock;
            }
            set
            {
                // While base.Dock is assigned, IsBeingSized reports true, so the layout triggered
                // by the change can tell it apart from user sizing.
                _ignoreBoundsUpdates = true;
                base.Dock = value;
                _ignoreBoundsUpdates = false;
            }
        }

        /// <summary>
        /// Determines how the central tab width is calculated when there are two pages of tabs docked on the left and right.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("C1CommandDock.CentralTabMinimumSize", "Determines how the central tab width is calculated when there are two pages of tabs docked on the left and right.")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public CentralTabMinimumSize CentralTabMinimumSize
        {
            get
            {
                // Created on first read, so the getter never returns null unless null was
                // assigned.
                if (_tabMinSize == null)
                {
                    _tabMinSize = new CentralTabMinimumSize();
                }
                return _tabMinSize;
            }
            set
            {
                _tabMinSize = value;
            }
        }

        /// <summary>
        /// Indicates whether to automatically create a dock area on the left.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("C1CommandDock.AutoDockLeft", "Indicates whether to automatically create a dock area on the left.")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(true)]
        public bool AutoDockLeft
        {
            get
            {
                // Auto-created docks have no flag of their own: they read the master's value, and
                // setting it on them changes the master.
                return _master != null ? _master.AutoDockLeft : _autoCreateLeft;
            }
            set
            {
                if (_master == null)
                {
                    _autoCreateLeft = value;
                }
                else
                {
                    _master.AutoDockLeft = value;
                }
            }
        }

        /// <summary>
        /// Indicates whether to automatically create a dock area at the top.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("C1CommandDock.AutoDockTop", "Indicates whether to automatically create a dock area at the top.")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(true)]
        public bool AutoDockTop
        {
            get
            {
                return _master != null ? _master.AutoDockTop : _autoCreateTop;
            }
            set
            {
                if (_master == null)
                {
                    _autoCreateTop = value;
                }
                else
                {
                    _master.AutoDockTop = value;
                }
            }
        }

        /// <summary>
        /// Indicates whether to automatically create a dock area on the right.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("C1CommandDock.AutoDockRight", "Indicates whether to automatically create a dock area on the right.")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(true)]
        public bool AutoDockRight
        {
            get
            {
                return _master != null ? _master.AutoDockRight : _autoCreateRight;
            }
            set
            {
                if (_master == null)
                {
                    _autoCreateRight = value;
                }
                else
                {
                    _master.AutoDockRight = value;
                }
            }
        }

        /// <summary>
        /// Indicates whether to automatically create a dock area at the bottom.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("C1CommandDock.AutoDockBottom", "Indicates whether to automatically create a dock area at the bottom.")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(true)]
        public bool AutoDockBottom
        {
            get
            {
                return _master != null ? _master.AutoDockBottom : _autoCreateBottom;
            }
            set
            {
                if (_master == null)
                {
                    _autoCreateBottom = value;
                }
                else
                {
                    _master.AutoDockBottom = value;
                }
            }
        }

        /// <summary>
        /// Indicates whether to allow floating  C1ToolBar and C1DockingTab controls.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("C1CommandDock.AllowFloat", "Indicates whether to allow floating C1ToolBar and C1DockingTab controls.")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(true)]
        public bool AllowFloat
        {
            get
            {
                // Read from the master when one exists; HitTestDropTarget consults it before
                // offering the float target.
                return _master != null ? _master.AllowFloat : _allowFloat;
            }
            set
            {
                if (_master == null)
                {
                    _allowFloat = value;
                }
                else
                {
                    _master.AllowFloat = value;
                }
            }
        }

        /// <summary>
        /// Sets or returns whether the dock automatically adjusts its size.
        /// </summary>
        [C1Category("Layout")]
        [C1Description("C1CommandDock.AutoSize", "Sets or returns whether the dock automatically adjusts its size.")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(true)]
        public bool AutoSize
        {
            get
            {
                return _autoSize;
            }
            set
            {
                // Relayout only on a real change.
                if (_autoSize != value)
                {
                    _autoSize = value;
                    RelayoutDock();
                }
            }
        }

        /// <summary>
        /// Determines whether the dock is horizontal or vertical. This property is read-only.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Horizontal
        {
            get
            {
                // Fill counts as horizontal. An undocked dock compares its sides, so a square one
                // is horizontal.
                if (Dock == DockStyle.Top || Dock == DockStyle.Bottom || Dock == DockStyle.Fill)
                {
                    return true;
                }
                else if (Dock == DockStyle.Right || Dock == DockStyle.Left)
                {
                    return false;
                }
                else
                {
                    return Width >= Height;
                }
            }
        }

        /// <summary>
        /// Determines whether the dock was created automatically. This property is read-only.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoCreated
        {
            get
            {
                // Depends only on whether a predefined slot was passed to the private constructor.
                return _predefDock != null;
            }
        }

        /// <summary>
        /// Specifies docking behavior of C1DockingTab controls.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("C1CommandDock.DockingStyle", "Specifies docking behavior of C1DockingTab controls.")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(Command.DockingStyle.Default)]
        public DockingStyle DockingStyle
        {
            get
            {
                return _dockingStyle;
            }
            set
            {
                // Passed down only on change. Each slave's own setter stops at its null slave
                // list.
                if (_dockingStyle != value)
                {
                    _dockingStyle = value;
                    if (_slaves != null)
                    {
                        foreach (C1CommandDock d in _slaves)
                        {
                            d.DockingStyle = value;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Defines behavior of floating windows when the application loses focus.
        /// </summary>
        [DefaultValue(FloatHide.Default)]
        [C1Category("Behavior")]
        [C1Description("C1CommandDock.FloatHide", "Defines behavior of floating windows when the application loses focus.")]
        public FloatHide FloatHide
        {
            get
            {
                return _floatHide;
            }
            set
            {
                // Unlike DockingStyle, this is pushed to slaves on every assignment, even when the
                // value is unchanged.
                _floatHide = value;
                if (_slaves != null)
                {
                    foreach (C1CommandDock d in _slaves)
                    {
                        d.FloatHide = value;
                    }
                }
            }
        }

        /// <summary>
        /// Generated on first read outside the designer from a new Guid's hash, then kept. In
        /// design mode it stays 0 until assigned. Auto-created docks already hold their negative
        /// slot index.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int Id
        {
            get
            {
                if (_id == 0 && !DesignMode)
                {
                    _id = Guid.NewGuid().GetHashCode();
                }
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        internal DockMode DockModeValue
        {
            get { return _dockType; }
        }

        internal List<FloatingDockForm> FloatingWindowList
        {
            get { return _floatingForms; }
        }

        #endregion

        #region Layout controlling

        /// <summary>
        /// Returns the layout engine for this control.
        /// </summary>
        public override LayoutEngine LayoutEngine
        {
            get
            {
                // Created once and bound to this dock, which the engine reaches through the
                // DockingHost members.
                if (_layoutEngine == null)
                {
                    _layoutEngine = new DockLayoutEngine(this);
                }
                return _layoutEngine;
            }
        }

        internal Point GetChildLocation(Control ctl)
        {
            // Uses only an engine that already exists. Before the LayoutEngine property is first
            // read, the child's current location is returned.
            if (_layoutEngine != null)
            {
                return ((DockLayoutEngine)_layoutEngine).GetNewControlLocation(ctl);
            }
            return ctl.Location;
        }

        internal Rectangle GetChildBounds(Size prefClientSize)
        {
            DockLayoutEngine engine = _layoutEngine as DockLayoutEngine;
            // Before the engine exists there is no free-slot search, and an empty rectangle is
            // returned.
            return engine != null ? engine.FindFreeSlot(prefClientSize) : Rectangle.Empty;
        }

        internal Size GetDefaultDockSize()
        {
            // Fixed fallback size; it does not depend on orientation or children.
            return new Size(32, 40);
        }

        #endregion

        float IAutoHideHost.Scale
        {
            // Stored only; the dock's layout code here does not read it.
            get { return _dockDim; }
            set { _dockDim = value; }
        }
    }
}
