/*
 * Lays out, tracks the state of, and paints the window caption buttons that a C1RibbonForm draws
 * itself, and exposes each button to UI Automation. The owning form calls ComputeLayout to place a
 * button and decide whether it is visible and enabled, then UpdateState to pick its visual state,
 * then Draw to paint it. Both ComputeLayout and UpdateState return true only when something
 * changed, so the caller can skip repainting otherwise. MdiCaptionButton reuses the same state,
 * drawing and accessibility plumbing, but places its buttons on a separate row below the title and
 * picks its own visibility rules.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Ribbon;

/// <summary>
/// Each instance represents one caption button, chosen by a WindowState value: Floating, Collapsed,
/// Expanded and Docked are drawn with close, minimize, maximize and help glyphs. The UIA interfaces
/// are implemented explicitly and forward to the public members below.
/// </summary>
internal class CaptionButton : IDisposable, C1.Win.Accessibility.Items.BaseInterfaces.IUiaInvokeProvider, C1.Win.Accessibility.ISupportUia, C1.Win.Accessibility.Items.IUiaButton
{
    public event EventHandler VisibilityChanged;

    public event EventHandler EnablementChanged;

    public event EventHandler<C1.Win.Util.BoundsChangedEventArgs> BoundsChangedEvent;

    public event EventHandler FocusGained;

    public event EventHandler FocusLost;

    /// <summary>
    /// Guards Dispose(bool) so the icon renderer is released once even if Dispose is called again.
    /// </summary>
    private bool disposed = false;

    private Rectangle bounds;

    private bool visible;
    private bool enabled;

    private string name;

    /// <summary>
    /// Vector renderer cached across Draw calls; it is rebuilt only when the glyph it was made for,
    /// held in glyph below, changes.
    /// </summary>
    private PathIconRenderer iconRenderer;

    private C1PathIcon icon;

    private StyleGlyph glyph;

    /// <summary>
    /// Horizontal position of the button relative to the X of the rectangle last passed to
    /// ComputeLayout; Draw paints at this offset rather than at Bounds.
    /// </summary>
    private int x;

    /// <summary>
    /// Vertical counterpart of x, relative to the Y of the rectangle last passed to ComputeLayout.
    /// </summary>
    private int y;

    private readonly C1RibbonForm form;

    /// <summary>
    /// Fixed at construction; every layout, glyph, colour and UIA action below branches on it.
    /// </summary>
    private readonly WindowState buttonKind;

    public CaptionButton(C1RibbonForm form, WindowState buttonKind)
    {
        this.form = form;
        this.buttonKind = buttonKind;
    }

    public CaptionButton(C1RibbonForm form, WindowState buttonKind, string name)
    {
        this.form = form;
        this.buttonKind = buttonKind;
        this.name = name;
    }

    public int OffsetX
    {
        get
        {
            return x;
        }

        protected set
        {
            x = value;
        }
    }

    public int OffsetY
    {
        get
        {
            return y;
        }

        protected set
        {
            y = value;
        }
    }

    protected C1RibbonForm OwnerForm
    {
        get
        {
            return form;
        }
    }

    protected WindowState ButtonKind
    {
        get
        {
            return buttonKind;
        }
    }

    /// <summary>
    /// Left at its default until UpdateState first runs on a visible button; Draw switches on it to
    /// choose colours and a background brush.
    /// </summary>
    protected CaptionButtonState State { get; private set; }

    public bool Visible
    {
        get
        {
            return visible;
        }

        // Raises VisibilityChanged only on a real change, so ComputeLayout can reset the flag to
        // false and set it again without an event storm.
        protected set
        {
            if (visible != value)
            {
                visible = value;
                VisibilityChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public bool Enabled
    {
        get
        {
            return enabled;
        }

        // Same change-only rule as Visible; subscribers attached through the UIA EnabledChanged
        // event receive these notifications.
        protected set
        {
            if (enabled != value)
            {
                enabled = value;
                EnablementChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public Rectangle Bounds
    {
        get
        {
            return bounds;
        }

        // Passes both the previous and the new rectangle to subscribers, including UIA listeners
        // attached through BoundsChanged.
        protected set
        {
            if (bounds != value)
            {
                var oldvalue = bounds;
                bounds = value;
                BoundsChangedEvent?.Invoke(this, new C1.Win.Util.BoundsChangedEventArgs(oldvalue, bounds));
            }
        }
    }

    protected C1.Framework.PathIconRenderer IconRenderer
    {
        get
        {
            return iconRenderer;
        }

        set
        {
            iconRenderer = value;
        }
    }

    protected C1.Framework.C1PathIcon Icon
    {
        get
        {
            return icon;
        }

        set
        {
            icon = value;
        }
    }

    protected StyleGlyph Glyph
    {
        get
        {
            return glyph;
        }

        set
        {
            glyph = value;
        }
    }

    internal void RaiseGotFocus()
    {
        FocusGained?.Invoke(this, EventArgs.Empty);
    }

    internal void RaiseLostFocus()
    {
        FocusLost?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Recomputes State from Enabled and the owner form's flags, and returns whether it changed. A
    /// hidden button keeps its old State and reports no change. Checks run in priority order: a
    /// disabled button is Disabled; the button is Pressed when p_p and p_o both equal its kind; it
    /// is Hot when p_p is Hidden and p_o equals its kind; otherwise it is Disabled if p_ac is
    /// false, else Normal.
    /// </summary>
    internal bool UpdateState()
    {
        if (!Visible)
        {
            return false;
        }

        var oldValue = State;
        State = CaptionButtonState.Normal;
        if (!Enabled)
        {
            State = CaptionButtonState.Disabled;
        }
        else if (OwnerForm.p_p == ButtonKind
            && OwnerForm.p_o == ButtonKind)
        {
            State = CaptionButtonState.Pressed;
        }
        else if (OwnerForm.p_p == WindowState.Hidden && OwnerForm.p_o == ButtonKind)
        {
            State = CaptionButtonState.Hot;
        }
        else if (!OwnerForm.p_ac)
        {
            State = CaptionButtonState.Disabled;
        }

        return State != oldValue;
    }

    /// <summary>
    /// Places the button inside bounds, then recomputes Visible and Enabled from the form's box
    /// settings. It returns true if either flag changed. Bounds and its event are updated before
    /// the flags, so BoundsChangedEvent can fire even when the method returns false.
    /// </summary>
    internal virtual bool ComputeLayout(Rectangle bounds)
    {
        // Despite its name, x collects the vertical offset of the button row. The same m_af()
        // value also serves as the inset from the side edge, held in right.
        int x = OwnerForm.m_af();
        int right = x;

        RibbonStyle style = OwnerForm.RibbonStyle;
        StyleConstSet styleConst = style.ConstSet;

        if (OwnerForm.p_l != FormWindowState.Maximized)
        {
            x += OwnerForm.LogicalToDeviceUnits(styleConst[StyleConst.FormButtonOffsetY]);
        }

        int width = OwnerForm.LogicalToDeviceUnits(styleConst[StyleConst.FormButtonWidth]);
        int height = OwnerForm.LogicalToDeviceUnits(styleConst[StyleConst.FormButtonHeight]);
        int bx;
        int by = bounds.Y + x;

        if (!OwnerForm.p_at)
        {
            bx = bounds.X + bounds.Width - right;
            switch (ButtonKind)
            {
                case WindowState.Docked:
                    {
                        // Docked shares the Expanded slot. The visibility switch below shows
                        // Docked only when there is neither a minimize nor a maximize box, and
                        // Expanded only when at least one exists, so the two never show together.
                        bx -= width * 2;
                        break;
                    }
                case WindowState.Collapsed:
                    {
                        bx -= width * 3;
                        break;
                    }
                case WindowState.Expanded:
                    {
                        bx -= width * 2;
                        break;
                    }
                case WindowState.Floating:
                    {
                        bx -= width;
                        break;
                    }
            }
        }
        else
        {
            // When p_at is true the row starts at the left edge and the order is mirrored:
            // Floating at bounds.X + right, Docked and Expanded one width further, and Collapsed
            // two widths further.
            bx = bounds.X + right;

            switch (ButtonKind)
            {
                case WindowState.Docked:
                    {
                        bx += width;
                        break;
                    }
                case WindowState.Collapsed:
                    {
                        bx += width * 2;
                        break;
                    }
                case WindowState.Expanded:
                    {
                        bx += width;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        OffsetX = bx - bounds.X;
        OffsetY = by - bounds.Y;
        Bounds = new Rectangle(bx, by, width, height);

        bool oldstate = Visible;
        bool oldenabled = Enabled;

        // Both flags are reset first so that each case below only has to turn on what applies.
        // Kinds not listed stay hidden and disabled.
        Visible = false;
        Enabled = false;

        switch (ButtonKind)
        {
            case WindowState.Docked:
                {
                    if (OwnerForm.HelpButton && !OwnerForm.MinimizeBox && !OwnerForm.MaximizeBox)
                    {
                        Visible = true;
                        Enabled = true;
                    }

                    break;
                }
            case WindowState.Collapsed:
                {
                    if (OwnerForm.MinimizeBox)
                    {
                        Visible = true;
                        Enabled = true;
                    }
                    else if (OwnerForm.MaximizeBox)
                    {
                        Visible = true;
                        Enabled = false;
                    }

                    break;
                }
            case WindowState.Expanded:
                {
                    if (OwnerForm.MaximizeBox)
                    {
                        Visible = true;
                        Enabled = true;
                    }
                    else if (OwnerForm.MinimizeBox)
                    {
                        Visible = true;
                        Enabled = false;
                    }

                    break;
                }
            case WindowState.Floating:
                {
                    Visible = true;
                    Enabled = OwnerForm.p_aa;
                    break;
                }
        }

        // A false p_i hides every button regardless of the case chosen above, while Enabled keeps
        // its computed value.
        if (!OwnerForm.p_i)
        {
            Visible = false;
        }

        return Visible != oldstate || Enabled != oldenabled;
    }

    /// <summary>
    /// Paints the button at its stored offsets shifted by (dx, dy); hidden buttons draw nothing.
    /// The glyph follows the button kind and the form's window state, the colour and optional
    /// background follow State, and the image comes from a ready coloured bitmap or, failing that,
    /// the cached vector renderer.
    /// </summary>
    internal virtual void Draw(Graphics g, int dx, int dy)
    {
        if (!Visible)
        {
            return;
        }

        StyleGlyph glyph = StyleGlyph.None;

        if (ButtonKind == WindowState.Floating)
        {
            glyph = StyleGlyph.CloseButton;
        }
        else if ((ButtonKind == WindowState.Collapsed && OwnerForm.p_l == FormWindowState.Minimized) || (ButtonKind == WindowState.Expanded && OwnerForm.p_l == FormWindowState.Maximized))
        {
            glyph = StyleGlyph.RestoreButton;
        }
        else if (ButtonKind == WindowState.Collapsed)
        {
            glyph = StyleGlyph.MinimizeButton;
        }
        else if (ButtonKind == WindowState.Expanded)
        {
            glyph = StyleGlyph.MaximizeButton;
        }
        else if (ButtonKind == WindowState.Docked)
        {
            glyph = StyleGlyph.HelpButton;
        }

        Color color = Color.Empty;
        IBrushProvider bprovider = null;

        RibbonStyle style = OwnerForm.RibbonStyle;

        // Only Hot and Pressed set a background brush. Normal and Disabled draw just the glyph
        // over whatever is already painted there.
        switch (State)
        {
            case CaptionButtonState.Normal:
                {
                    color = style.ColorSet[StyleColor.FormActiveGlyph];
                    break;
                }
            case CaptionButtonState.Hot:
                {
                    if (ButtonKind == WindowState.Floating)
                    {
                        color = style.ColorSet[OwnerForm.p_ad ? StyleColor.FormHotCloseButtonGlyph : StyleColor.FormInactiveHotCloseButtonGlyph];
                        bprovider = style.BrushSet.m_b(OwnerForm.p_ad ? StyleBrush.FormHotCloseButton : StyleBrush.FormInactiveHotCloseButton);
                    }
                    else
                    {
                        color = style.ColorSet[OwnerForm.p_ad ? StyleColor.FormHotButtonGlyph : StyleColor.FormInactiveHotButtonGlyph];
                        bprovider = style.BrushSet.m_b(OwnerForm.p_ad ? StyleBrush.FormHotButton : StyleBrush.FormInactiveHotButton);
                    }

                    break;
                }
            case CaptionButtonState.Disabled:
                {
                    color = style.ColorSet[Enabled ? StyleColor.FormInactiveGlyph : StyleColor.FormDisabledGlyph];
                    break;
                }
            case CaptionButtonState.Pressed:
                {
                    if (ButtonKind == WindowState.Floating)
                    {
                        color = style.ColorSet[StyleColor.FormPressedCloseButton];
                        bprovider = style.BrushSet.m_b(StyleBrush.FormPressedCloseButton);
                    }
                    else
                    {
                        color = style.ColorSet[StyleColor.FormPressedGlyph];
                        bprovider = style.BrushSet.m_b(StyleBrush.FormPressedButton);
                    }

                    break;
                }
        }

        // In mirrored layout OffsetX was measured from the left, so the horizontal shift is
        // negated to keep the button aligned with the mirrored surface.
        if (OwnerForm.p_at)
        {
            dx = -dx;
        }

        // For example, OffsetX 746, OffsetY 8 and dx = dy = 0 give a 46-wide rectangle at (746, 8)
        // in the Graphics coordinates.
        Rectangle bounds = new Rectangle(OffsetX - dx, OffsetY - dy, this.bounds.Width, this.bounds.Height);

        if (bprovider != null)
        {
            Brush brush = bprovider.GetBrush(bounds);

            if (brush != null)
            {
                g.FillRectangle(brush, bounds);

                // The provider decides whether the brush is a fresh object that this method owns
                // and must dispose.
                if (bprovider.DisposeBrushAfterUse)
                {
                    brush.Dispose();
                }
            }
        }

        // A non-null result is a bitmap glyph in the requested colour; null makes the code fall
        // back to a vector icon for the same glyph.
        System.Drawing.Image image = style.GlyphSet.GetColored(glyph, color, OwnerForm.p_at);

        if (image == null)
        {
            // Rebuilds the icon and renderer only when the glyph differs from the one last drawn,
            // disposing the old renderer first. The renderer is created at 96 DPI, and the real
            // DeviceDpi is assigned on every draw.
            if (Glyph != glyph)
            {
                Glyph = glyph;
                Icon = style.GlyphSet.CreateIcon(glyph);
                IconRenderer?.Dispose();
                IconRenderer = new PathIconRenderer(Icon, 96);
            }

            IconRenderer.Color = color;
            IconRenderer.DeviceDpi = OwnerForm.DeviceDpi;
            IconRenderer.RightToLeft = OwnerForm.RightToLeftLayout && OwnerForm.RightToLeft == RightToLeft.Yes;
            // Icon size is in logical units and is scaled to the form's DPI so the image is
            // centred at its device size.
            Size size = (OwnerForm as Control).LogicalToDeviceUnits(Icon.Size);

            if (IconRenderer != null)
            {
                image = IconRenderer.GetImage();

                if (image != null)
                {
                    // Centres the glyph in the button. For example, a 46-wide button with a
                    // 10-wide glyph puts the glyph 18 pixels in from its left edge.
                    g.DrawImage(image, (bounds.Width - size.Width) / 2 + bounds.X, (bounds.Height - size.Height) / 2 + bounds.Y, size.Width, size.Height);
                }
            }
        }
        else
        {
            // Bitmap glyphs use the size reported by the glyph set as is, with no DPI scaling
            // applied here.
            Size size = style.GlyphSet.GetSize(glyph);
            g.DrawImage(image, (bounds.Width - size.Width) / 2 + bounds.X, (bounds.Height - size.Height) / 2 + bounds.Y, size.Width, size.Height);
        }
    }

    #region IDisposable Members

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Releases only the cached icon renderer on the managed path; later calls return immediately
    /// because of the disposed flag.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposed)
        {
            return;
        }

        if (disposing)
        {
            // Free other state (managed objects)
            IconRenderer?.Dispose();
        }

        disposed = true;
    }

    #endregion
    #region ** UIA implementation
    string C1.Win.Accessibility.Items.IUiaButton.AcceleratorKey
    {
        get { return string.Empty; }
    }

    /// <summary>
    /// UIA invoke hands the button's kind to the owner form's m_v, so the form carries out the
    /// action rather than the button.
    /// </summary>
    void C1.Win.Accessibility.Items.BaseInterfaces.IUiaInvokeProvider.Invoke()
    {
        OwnerForm.m_v(ButtonKind);
    }

    /// <summary>
    /// Reported as always on screen; UIA visibility relies on Visible instead.
    /// </summary>
    bool C1.Win.Accessibility.ISupportUia.IsOffscreen
    {
        get { return false; }
    }
    bool C1.Win.Accessibility.ISupportUia.Visible
    {
        get { return Visible; }
    }

    bool C1.Win.Accessibility.ISupportUia.Enabled
    {
        get { return Enabled; }
    }

    C1.Win.Accessibility.ISupportUia C1.Win.Accessibility.ISupportUia.Parent
    {
        get { return OwnerForm; }
    }

    /// <summary>
    /// Taken from the rectangle set by ComputeLayout, so it is in the coordinates of the bounds
    /// passed there.
    /// </summary>
    Point C1.Win.Accessibility.ISupportUia.Location
    {
        get { return bounds.Location; }
    }

    Size C1.Win.Accessibility.ISupportUia.Size
    {
        get { return bounds.Size; }
    }

    string C1.Win.Accessibility.ISupportUia.UiaName { get { return this.name; } }

    /// <summary>
    /// The explicit UIA events map straight onto the public events, so the change-only setters
    /// above notify UIA clients too.
    /// </summary>
    event EventHandler C1.Win.Accessibility.ISupportUia.VisibleChanged
    {
        add { VisibilityChanged += value; }
        remove { VisibilityChanged -= value; }
    }

    event EventHandler C1.Win.Accessibility.ISupportUia.EnabledChanged
    {
        add { EnablementChanged += value; }
        remove { EnablementChanged -= value; }
    }

    event EventHandler<C1.Win.Util.BoundsChangedEventArgs> C1.Win.Accessibility.ISupportUia.BoundsChanged
    {
        add { BoundsChangedEvent += value; }
        remove { BoundsChangedEvent -= value; }
    }

    event EventHandler C1.Win.Accessibility.ISupportUia.GotFocus
    {
        add { FocusGained += value; }
        remove { FocusGained -= value; }
    }

    event EventHandler C1.Win.Accessibility.ISupportUia.LostFocus
    {
        add { FocusLost += value; }
        remove { FocusLost -= value; }
    }

    /// <summary>
    /// Focus requests are passed to the owner form with the button's kind; the form is expected to
    /// call RaiseGotFocus and RaiseLostFocus.
    /// </summary>
    void C1.Win.Accessibility.ISupportUia.SetFocus()
    {
        OwnerForm.m_x(ButtonKind);
    }
    #endregion
}

/// <summary>
/// Caption buttons for the active MDI child, using the Minimized, Restored and Closed kinds and
/// drawn on their own row below the form title.
/// </summary>
internal class MdiCaptionButton : CaptionButton
{
    public MdiCaptionButton(C1RibbonForm form, WindowState buttonKind)
        : base(form, buttonKind)
    { }

    public MdiCaptionButton(C1RibbonForm form, WindowState buttonKind, string name)
        : base(form, buttonKind, name)
    { }

    /// <summary>
    /// Works like the base layout but adds FormTitleHeight to drop the row below the title, and
    /// sizes buttons with MdiChildButtonWidth and MdiFormTitleHeight. For example, with right 8,
    /// width 30 and an 800-wide area starting at 0, Closed sits at 762, Restored at 732 and
    /// Minimized at 702.
    /// </summary>
    internal override bool ComputeLayout(Rectangle bounds)
    {
        int x = OwnerForm.m_af();
        int right = x;

        RibbonStyle style = OwnerForm.RibbonStyle;
        StyleConstSet styleConst = style.ConstSet;

        if (OwnerForm.p_l != FormWindowState.Maximized)
        {
            x += OwnerForm.LogicalToDeviceUnits(styleConst[StyleConst.FormButtonOffsetY]);
        }

        x += OwnerForm.LogicalToDeviceUnits(styleConst[StyleConst.FormTitleHeight]);

        int width = OwnerForm.LogicalToDeviceUnits(styleConst[StyleConst.MdiChildButtonWidth]);
        int height = OwnerForm.LogicalToDeviceUnits(styleConst[StyleConst.MdiFormTitleHeight]);
        int bx;
        int by = bounds.Y + x;

        if (!OwnerForm.p_at)
        {
            bx = bounds.X + bounds.Width - right;
            switch (ButtonKind)
            {
                case WindowState.Minimized:
                    {
                        bx -= width * 3;
                        break;
                    }
                case WindowState.Restored:
                    {
                        bx -= width * 2;
                        break;
                    }
                case WindowState.Closed:
                    {
                        bx -= width;
                        break;
                    }
            }
        }
        else
        {
            // In mirrored layout Closed sits at the left edge, Restored one width in and Minimized
            // two widths in.
            bx = bounds.X + right;

            switch (ButtonKind)
            {
                case WindowState.Minimized:
                    {
                        bx += width * 2;
                        break;
                    }
                case WindowState.Restored:
                    {
                        bx += width;
                        break;
                    }
                case WindowState.Closed:
                    {
                        break;
                    }
            }
        }

        OffsetX = bx - bounds.X;
        OffsetY = by - bounds.Y;
        Bounds = new Rectangle(bx, by, width, height);

        bool oldstate = Visible;
        bool oldenabled = Enabled;

        Visible = false;
        Enabled = false;

        switch (ButtonKind)
        {
            // Minimize is always shown but is enabled only if the active MDI child allows
            // minimizing, so ActiveMdiChild must be non-null whenever this runs for a Minimized
            // button.
            case WindowState.Minimized:
                {
                    Visible = true;

                    if (OwnerForm.ActiveMdiChild.MinimizeBox)
                    {
                        Enabled = true;
                    }
                    break;
                }
            case WindowState.Restored:
                {
                    Visible = true;
                    Enabled = true;
                    break;
                }
            case WindowState.Closed:
                {
                    Visible = true;
                    Enabled = true;
                    break;
                }
        }

        // As in the base class, a false p_i hides the button and leaves Enabled as computed.
        if (!OwnerForm.p_i)
        {
            Visible = false;
        }

        return Visible != oldstate || Enabled != oldenabled;
    }

    /// <summary>
    /// Same painting pipeline as the base Draw, but only Closed gets the close-button hot and
    /// pressed colours. The glyph is restore for Restored and minimize for Minimized, and is never
    /// swapped by the form's window state.
    /// </summary>
    internal override void Draw(Graphics g, int dx, int dy)
    {
        if (!Visible)
        {
            return;
        }

        StyleGlyph glyph = StyleGlyph.None;

        if (ButtonKind == WindowState.Closed)
        {
            glyph = StyleGlyph.CloseButton;
        }

        if (ButtonKind == WindowState.Restored)
        {
            glyph = StyleGlyph.RestoreButton;
        }
        else if (ButtonKind == WindowState.Minimized)
        {
            glyph = StyleGlyph.MinimizeButton;
        }

        Color color = Color.Empty;
        IBrushProvider bprovider = null;

        RibbonStyle style = OwnerForm.RibbonStyle;

        switch (State)
        {
            case CaptionButtonState.Normal:
                {
                    color = style.ColorSet[StyleColor.FormActiveGlyph];
                    break;
                }
            case CaptionButtonState.Hot:
                {
                    if (ButtonKind == WindowState.Closed)
                    {
                        color = style.ColorSet[OwnerForm.p_ad ? StyleColor.FormHotCloseButtonGlyph : StyleColor.FormInactiveHotCloseButtonGlyph];
                        bprovider = style.BrushSet.m_b(OwnerForm.p_ad ? StyleBrush.FormHotCloseButton : StyleBrush.FormInactiveHotCloseButton);
                    }
                    else
                    {
                        color = style.ColorSet[OwnerForm.p_ad ? StyleColor.FormHotButtonGlyph : StyleColor.FormInactiveHotButtonGlyph];
                        bprovider = style.BrushSet.m_b(OwnerForm.p_ad ? StyleBrush.FormHotButton : StyleBrush.FormInactiveHotButton);
                    }

                    break;
                }
            case CaptionButtonState.Disabled:
                {
                    color = style.ColorSet[Enabled ? StyleColor.FormInactiveGlyph : StyleColor.FormDisabledGlyph];
                    break;
                }
            case CaptionButtonState.Pressed:
                {
                    if (ButtonKind == WindowState.Closed)
                    {
                        color = style.ColorSet[StyleColor.FormPressedCloseButton];
                        bprovider = style.BrushSet.m_b(StyleBrush.FormPressedCloseButton);
                    }
                    else
                    {
                        color = style.ColorSet[StyleColor.FormPressedGlyph];
                        bprovider = style.BrushSet.m_b(StyleBrush.FormPressedButton);
                    }

                    break;
                }
        }

        if (OwnerForm.p_at)
        {
            dx = -dx;
        }

        // Reads the size through the Bounds property, which returns the same rectangle the base
        // class stores in its private field.
        Rectangle bounds = new Rectangle(OffsetX - dx, OffsetY - dy, Bounds.Width, Bounds.Height);

        if (bprovider != null)
        {
            Brush brush = bprovider.GetBrush(bounds);

            if (brush != null)
            {
                g.FillRectangle(brush, bounds);

                if (bprovider.DisposeBrushAfterUse)
                {
                    brush.Dispose();
                }
            }
        }

        System.Drawing.Image image = style.GlyphSet.GetColored(glyph, color, OwnerForm.p_at);

        // Vector fallback shared with the base class; it reuses the renderer cached in the base
        // fields and rebuilds it only when the glyph changes.
        if (image == null)
        {
            if (Glyph != glyph)
            {
                Glyph = glyph;
                Icon = style.GlyphSet.CreateIcon(glyph);
                IconRenderer?.Dispose();
                IconRenderer = new PathIconRenderer(Icon, 96);
            }

            IconRenderer.Color = color;
            IconRenderer.DeviceDpi = OwnerForm.DeviceDpi;
            IconRenderer.RightToLeft = OwnerForm.RightToLeftLayout && OwnerForm.RightToLeft == RightToLeft.Yes;
            Size size = (OwnerForm as Control).LogicalToDeviceUnits(Icon.Size);

            if (IconRenderer != null)
            {
                image = IconRenderer.GetImage();

                if (image != null)
                {
                    g.DrawImage(image, (bounds.Width - size.Width) / 2 + bounds.X, (bounds.Height - size.Height) / 2 + bounds.Y, size.Width, size.Height);
                }
            }
        }
        else
        {
            Size size = style.GlyphSet.GetSize(glyph);
            g.DrawImage(image, (bounds.Width - size.Width) / 2 + bounds.X, (bounds.Height - size.Height) / 2 + bounds.Y, size.Width, size.Height);
        }
    }
}
