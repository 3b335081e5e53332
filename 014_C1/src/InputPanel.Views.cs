internal partial class RangeSliderThumb : global::C1.Win.Input.Base.Views.InputPanel, dl, IAppearanceOwner, global::System.IDisposable, global::C1.Framework.IToolTipElement, global::C1.Win.Accessibility.Items.BaseInterfaces.IUiaRangeValueProvider
{
    /// <summary>
    /// Set once in the constructor to "UpperThumb" or "LowerThumb". It is passed as the first
    /// argument of TooltipShowingEventArgs, so a tooltip handler can tell which thumb is asking.
    /// </summary>
    private readonly string thumbName;
    private global::C1.Framework.C1CompositeIcon compositeIcon;
    /// <summary>
    /// Filled lazily by ParentSlider on the first lookup that finds a RangeSlider ancestor.
    /// </summary>
    private RangeSlider parentSlider;
    private double currentValue;
    /// <summary>
    /// Set on every real change of Value and cleared in OnMouseUp, so a press that moved the value
    /// raises ValueChangedEvent once more at release.
    /// </summary>
    private bool valueChanged;
    public event global::System.EventHandler ValueChangedEvent;
    protected void OnValueChanged()
    {
        // The handler is copied to a local first, so an unsubscribe between the null check and the
        // call cannot cause a null invocation.
        var handler = this.ValueChangedEvent;
        handler?.Invoke(this, System.EventArgs.Empty);
    }

    public RangeSliderThumb(bool isUpper = false)
    {
        // The default argument gives a lower thumb, and IsUpper cannot change after construction.
        this.IsUpper = isUpper;
        if (this.IsUpper)
            this.thumbName = "UpperThumb";
        else
            this.thumbName = "LowerThumb";
        // The thumb takes part in hit testing, which the mouse overrides below rely on.
        this.HitTestable = true;
    }


    public bool IsUpper { get; private set; }


    /// <summary>
    /// Position of the thumb along the track in pixels, measured from the origin of the parent's
    /// ContentBounds. OnMouseMove writes it just before calling sln.
    /// </summary>
    public int Offset
    {
        get;
        set;
    }


    /// <summary>
    /// Optional custom shape. When it is null, RenderContent falls back to base rendering;
    /// otherwise a copy is scaled into the render rectangle on each paint.
    /// </summary>
    public global::System.Drawing.Drawing2D.GraphicsPath ThumbPath
    {
        get;
        set;
    }

    public double Value
    {
        get
        {
            return this.currentValue;
        }
        set
        {
            // Only an actual change stores the value, marks valueChanged and raises the event, so
            // assigning the same value again raises nothing.
            if (value != this.currentValue)
            {
                this.currentValue = value;
                this.valueChanged = true;
                this.OnValueChanged();
            }
        }
    }

    public bool IsDragging { get; private set; }


    /// <summary>
    /// Child elements are rebuilt for the new thumb type. Each of the five state styles is first
    /// filled from the shared thumb style and then from its state's overrides, so state values win,
    /// and each is DPI-scaled afterwards. The cast throws if style is not a RangeSliderStyles.
    /// </summary>
    public override void ApplyStyle(global::C1.Win.Themes.BaseStyle style)
    {
        base.ApplyStyle(style);
        var thumbStyle = ((global::C1.Win.Input.Styles.RangeSliderStyles)style).Thumb;

        this.Children.Clear();

        this.Style.Name = "Thumb";
        thumbStyle.ApplyToStyle(this.Style);
        this.ApplyThumbType(thumbStyle.ThumbType);
        this.ScaleToDeviceDPI(this.Style);

        var @default = this.CreateStyle("Default");
        thumbStyle.ApplyToStyle(@default);
        thumbStyle.Default.ApplyToStyle(@default);
        this.ScaleToDeviceDPI(@default);

        var hot = this.CreateStyle("Hot");
        thumbStyle.ApplyToStyle(hot);
        thumbStyle.Hot.ApplyToStyle(hot);
        this.ScaleToDeviceDPI(hot);

        var pressed = this.CreateStyle("Pressed");
        thumbStyle.ApplyToStyle(pressed);
        thumbStyle.Pressed.ApplyToStyle(pressed);
        this.ScaleToDeviceDPI(pressed);

        var hotPressed = this.CreateStyle("HotPressed");
        thumbStyle.ApplyToStyle(hotPressed);
        thumbStyle.HotPressed.ApplyToStyle(hotPressed);
        this.ScaleToDeviceDPI(hotPressed);

        var disabled = this.CreateStyle("Disabled");
        thumbStyle.ApplyToStyle(disabled);
        thumbStyle.Disabled.ApplyToStyle(disabled);
        this.ScaleToDeviceDPI(disabled);
    }

    /// <summary>
    /// Precedence is disabled, then pressed, then hot, then default. For example, pressed while
    /// hovered gives HotPressed, and pressed after the pointer leaves gives Pressed. Any name other
    /// than "Thumb" returns null.
    /// </summary>
    protected override global::C1.Framework.Style GetActualStyle(string styleName)
    {
        if (styleName == "Thumb")
        {
            if (!this.IsEnabled)
                return this.GetStyle("Disabled");
            if (this.IsPressed)
                return this.GetStyle(this.IsHot ? "HotPressed" : "Pressed");
            if (this.IsHot)
                return this.GetStyle("Hot");
            return this.GetStyle("Default");
        }
        return null;
    }


    protected override bool UpdateStyle(global::C1.Framework.DynamicStyle dynStyle, global::C1.Framework.Element element)
    {
        if (dynStyle.Name == "Thumb")
        {
            var @default = this.GetActualStyle(dynStyle.Name);
            dynStyle.BackBrushProvider = @default.BackBrushProvider;
            dynStyle.Border = @default.Border;
            dynStyle.BorderBrush = @default.BorderBrush;
            return true;
        }
        // The icon layers take their colours from the current thumb state: BackIcon from
        // BackColor, MarkIcon from ForeColor and BorderIcon from BorderColor.
        if (dynStyle.Name == "BackIcon")
        {
            var actualStyle = this.GetActualStyle("Thumb");
            dynStyle.ForeColor = actualStyle.BackColor;
            return true;
        }
        else if (dynStyle.Name == "MarkIcon")
        {
            var actualStyle = this.GetActualStyle("Thumb");
            dynStyle.ForeColor = actualStyle.ForeColor;
            return true;
        }
        else if (dynStyle.Name == "BorderIcon")
        {
            var actualStyle = this.GetActualStyle("Thumb");
            dynStyle.ForeColor = actualStyle.BorderColor;
            return true;
        }
        return base.UpdateStyle(dynStyle, element);
    }


    public override void Render(global::System.Drawing.Graphics gr, global::System.Drawing.Rectangle r)
    {
        // The centre glyph is switched to the current state before base painting, so it matches
        // the hot or pressed look.
        this.UpdateCenterIcon();
        base.Render(gr, r);
    }

    public override void OnMouseMove(global::System.Windows.Forms.MouseEventArgs e)
    {
        // A RangeSlider ancestor must exist, because its ContentBounds is read before any state
        // check.
        var parentRangeSlider = this.ParentSlider;

        var bounds = parentRangeSlider.ContentBounds;
        if (this.IsPressed || this.IsDragging)
        {
            if (e.Button == global::System.Windows.Forms.MouseButtons.Left)
            {
                // reverse starts as p_m XOR IsUpper. Horizontally it is also XORed with
                // RightToLeft, and it picks how much of the thumb size is subtracted from the
                // pointer position.
                var reverse = parentRangeSlider.p_m ^ this.IsUpper;

                if (parentRangeSlider.p_l == global::System.Windows.Forms.Orientation.Horizontal)
                {
                    reverse ^= this.RightToLeft;

                    // Example with Width 10, e.X 110 and bounds.X 10: the raw offset is 100. It
                    // becomes 95 when not reversed (minus 0.5×Width) and 85 when reversed (minus
                    // 1.5×Width).
                    this.Offset = e.X - bounds.X;
                    this.Offset = this.Offset - (reverse ? (int)(1.5 * this.Width) : (int)(.5 * this.Width));
                }
                else
                {
                    this.Offset = e.Y - bounds.Y;
                    // The vertical axis uses the opposite factors to the horizontal case: not
                    // reversed subtracts 1.5×Height, and reversed subtracts 0.5×Height.
                    this.Offset = this.Offset - (reverse ? (int)(.5 * this.Height) : (int)(1.5 * this.Height));
                }

                // sln receives this thumb after Offset is set. The thumb is then marked dirty and
                // invalidated so the new position is repainted.
                this.ParentSlider.sln(this);
                this.SetDirty(true);
                this.Invalidate(true);
            }
        }
    }

    public override void OnMouseDown(global::System.Windows.Forms.MouseEventArgs e)
    {
        base.OnMouseDown(e);
        // Records this thumb in the parent's yfy. IsDragging lets OnMouseMove continue even when
        // IsPressed is false, because that method checks either flag.
        this.ParentSlider.yfy = this;
        this.IsDragging = true;
    }

    public override void OnMouseUp(global::System.Windows.Forms.MouseEventArgs e)
    {
        base.OnMouseUp(e);

        // The setter already raised the event during the drag. This gives handlers one more
        // notification at release, but only when the value changed since the last release.
        if (this.valueChanged)
            this.OnValueChanged();

        this.valueChanged = false;

        this.IsDragging = false;
    }

    public override void RenderContent(global::System.Drawing.Graphics gr, global::System.Drawing.Rectangle r)
    {
        if (this.ThumbPath == null)
        {
            base.RenderContent(gr, r);
            return;
        }

        // The stored ThumbPath is cloned so the transform never alters it. The clone and the
        // matrix are disposed after drawing.
        using (var path = (global::System.Drawing.Drawing2D.GraphicsPath)this.ThumbPath.Clone())
        using (var m = new global::System.Drawing.Drawing2D.Matrix())
        {
            var style = this.GetActualStyle("Thumb");

            // Half of the larger border dimension is used both as the pen width and as the inset.
            // For example, a border of 4 by 2 gives 2.
            var borderSize = global::System.Math.Max(style.Border.Width / 2, style.Border.Height / 2);
            var bounds = path.GetBounds();

            m.Translate(r.X, r.Y);
            // With the default prepend order, points are scaled first and then shifted to r. For
            // example, path bounds of 10×10 with r of 22×22 and borderSize 2 give a scale of 2.0.
            m.Scale((r.Width - borderSize) / bounds.Width, (r.Height - borderSize) / bounds.Height);

            path.Transform(m);

            gr.FillPath(style.BackBrushProvider.GetBrush(r), path);
            using (var p = new global::System.Drawing.Pen(style.BorderColor, borderSize))
                gr.DrawPath(p, path);
        }
    }


    private void UpdateCenterIcon()
    {
        if (this.compositeIcon == null)
            return;

        // Expects the composite icon's third entry to be a C1PathIcon. Its data is reset to the
        // default glyph, then Pressed overrides Hot.
        var icon = (global::C1.Framework.C1PathIcon)this.compositeIcon.Icons[2];
        icon.Data = global::C1.Framework.C1IconTemplate.ThumbCenterDefault;
        if (this.IsPressed)
            icon.Data = global::C1.Framework.C1IconTemplate.ThumbCenterPressed;
        else if (this.IsHot)
            icon.Data = global::C1.Framework.C1IconTemplate.ThumbCenterHot;
        // A dirty thumb asks the host view's element to lay out again. The null-conditional calls
        // skip this when there is no host view.
        if (this.IsDirty)
        {
            var element = this.HostView?.Element;
            element?.Layout();
        }
    }


    /// <summary>
    /// The cached value is reused after the first success. Without a RangeSlider ancestor the
    /// property returns null and searches again on every access.
    /// </summary>
    private RangeSlider ParentSlider
    {
        get
        {
            if (this.parentSlider == null)
                this.parentSlider = this.GetParentOfType(typeof(RangeSlider)) as RangeSlider;
            return this.parentSlider;
        }
    }

    public string ToolTipText
    {
        get
        {
            var tooltipProvider = this.ParentSlider;
            if (tooltipProvider != null)
            {
                // The value is formatted with InvariantCulture, so 2.5 becomes "2.5" under any
                // locale. nqm may replace the text or set Cancel.
                var toolTipShowingEventArgs = new global::C1.Win.Input.TooltipShowingEventArgs(this.thumbName, this.Value.ToString(global::System.Globalization.CultureInfo.InvariantCulture), this.Value);
                tooltipProvider.nqm(toolTipShowingEventArgs);
                // A cancelled tooltip and a thumb with no slider both yield an empty string.
                return toolTipShowingEventArgs.Cancel ? string.Empty : toolTipShowingEventArgs.ToolTip;
            }
            return string.Empty;
        }
    }

    bool global::C1.Win.Accessibility.Items.BaseInterfaces.IUiaRangeValueProvider.IsReadOnly
    {
        get
        {
            // The thumb reports read-only exactly when its host control is disabled.
            return !this.HostControl.Enabled;
        }
    }

    double global::C1.Win.Accessibility.Items.BaseInterfaces.IUiaRangeValueProvider.LargeChange
    {
        get
        {
            var parent = this.ParentSlider;
            return parent.LargeChange;
        }
    }

    double global::C1.Win.Accessibility.Items.BaseInterfaces.IUiaRangeValueProvider.Maximum
    {
        get
        {
            var parent = this.ParentSlider;
            // The lower thumb reports p_k as its maximum, and the upper thumb reports p_h.
            if (!this.IsUpper)
                return parent.p_k;
            return parent.p_h;
        }
    }

    double global::C1.Win.Accessibility.Items.BaseInterfaces.IUiaRangeValueProvider.Minimum
    {
        get
        {
            var parent = this.ParentSlider;
            // The lower thumb reports p_i as its minimum, and the upper thumb reports p_j.
            if (!this.IsUpper)
                return parent.p_i;
            return parent.p_j;
        }
    }

    double global::C1.Win.Accessibility.Items.BaseInterfaces.IUiaRangeValueProvider.SmallChange
    {
        get
        {
            var parent = this.ParentSlider;
            return parent.SmallChange;
        }
    }

    double global::C1.Win.Accessibility.Items.BaseInterfaces.IUiaRangeValueProvider.Value
    {
        get
        {
            return this.Value;
        }
    }

    void global::C1.Win.Accessibility.Items.BaseInterfaces.IUiaRangeValueProvider.SetValue(double value)
    {
        var parent = this.ParentSlider;
        // The upper thumb writes p_k and the lower thumb writes p_j, going through the parent
        // slider rather than Value.
        if (this.IsUpper)
            parent.p_k = value;
        else
            parent.p_j = value;
    }
}
