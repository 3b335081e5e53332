/*
 * Implements an on/off switch control. The control holds a toggle panel and a side label panel;
 * the toggle panel in turn holds a pill-shaped bar, a thumb, and two labels that sit inside the
 * bar. The label-related setters store a value and call UpdateLabels, which decides whether the
 * text or icon shows inside the bar or beside it. ApplyStyle registers named styles for every
 * state. GetActualStyle and UpdateStyle later resolve the current style name from the enabled,
 * pressed, hot and on/off flags. LayoutChildren divides the width between the two panels, and the
 * toggle panel moves the thumb and slides one inside label out of view.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Input;
using C1.Win.Input.Styles;
using C1.Win.Input.Base.Views;

/// <summary>
/// Within this class, isOn changes only through SetValue, and the pressed flag only through
/// SetThumbPressed. Nothing here flips the state on a click.
/// </summary>
internal class ToggleSwitch : InputPanel, IToggleSwitch, IAppearanceOwner, IDisposable
{
    private LabelDisplayMode labelDisplayMode;

    private LabelPosition labelPosition;

    private string onText;

    private string offText;

    private C1Icon onIcon;

    private C1Icon offIcon;

    private readonly ToggleSwitch.LabelPanel labelPanel;

    private readonly ToggleSwitch.TogglePanel togglePanel;

    /// <summary>
    /// Starts true to match the toggle panel, whose constructor also sets IsOn to true. The two
    /// agree before the first SetValue.
    /// </summary>
    private bool isOn = true;

    /// <summary>
    /// -1 means unset. LayoutChildren uses this value only when it is greater than zero and
    /// narrower than the content.
    /// </summary>
    private int labelWidth = -1;

    internal ToggleSwitch()
    {
        // Both panels get a dock here. LayoutChildren reads the label panel's dock back through
        // GetDock to choose which side it goes on, and UpdateLabels may switch that dock to Right.
        this.togglePanel = new ToggleSwitch.TogglePanel();
        base.AddChild(this.togglePanel, DockStyle.Fill);
        this.labelPanel = new ToggleSwitch.LabelPanel();
        base.AddChild(this.labelPanel, DockStyle.Left);
        base.Focusable = true;
    }

    public LabelDisplayMode LabelDisplayMode
    {
        get
        {
            return this.labelDisplayMode;
        }
        set
        {
            // An equal value skips UpdateLabels, so setting the same value again causes no
            // relabel.
            if (this.labelDisplayMode != value)
            {
                this.labelDisplayMode = value;
                this.UpdateLabels();
            }
        }
    }

    public LabelPosition LabelPosition
    {
        get
        {
            return this.labelPosition;
        }
        set
        {
            if (this.labelPosition != value)
            {
                this.labelPosition = value;
                this.UpdateLabels();
            }
        }
    }

    public string OnText
    {
        get
        {
            return this.onText;
        }
        set
        {
            if (this.onText != value)
            {
                this.onText = value;
                this.UpdateLabels();
            }
        }
    }

    public string OffText
    {
        get
        {
            return this.offText;
        }
        set
        {
            if (this.offText != value)
            {
                this.offText = value;
                this.UpdateLabels();
            }
        }
    }

    public C1Icon OnIcon
    {
        get
        {
            return this.onIcon;
        }
        set
        {
            if (this.onIcon != value)
            {
                this.onIcon = value;
                this.UpdateLabels();
            }
        }
    }

    public C1Icon OffIcon
    {
        get
        {
            return this.offIcon;
        }
        set
        {
            if (this.offIcon != value)
            {
                this.offIcon = value;
                this.UpdateLabels();
            }
        }
    }

    /// <summary>
    /// Forwards to the toggle panel, which marks itself dirty only when the value changes.
    /// </summary>
    public int ThumbMaxWidth
    {
        get
        {
            return this.togglePanel.ThumbMaxWidth;
        }
        set
        {
            this.togglePanel.ThumbMaxWidth = value;
        }
    }

    public int LabelWidth
    {
        get
        {
            return this.labelWidth;
        }
        set
        {
            if (this.labelWidth != value)
            {
                this.labelWidth = value;
                // Only marks the control dirty. The value is read during the next LayoutChildren,
                // where it sizes the toggle panel, not the label panel.
                base.SetDirty();
            }
        }
    }

    public bool IsHandlePressed
    {
        get
        {
            // The handle counts as pressed when either the whole toggle panel or just its thumb
            // reports pressed.
            return this.togglePanel.IsPressed || this.togglePanel.Thumb.IsPressed;
        }
    }

    /// <summary>
    /// Always calls UpdateLabels, even when the value is unchanged, so the side label shows the
    /// text and icon for the state just set. The toggle panel relayouts only if its own IsOn
    /// actually changes.
    /// </summary>
    public void SetValue(bool value)
    {
        this.isOn = value;
        this.togglePanel.IsOn = value;
        this.UpdateLabels();
    }

    /// <summary>
    /// Sets the pressed flag on the toggle panel, not the thumb. IsHandlePressed reports either
    /// one.
    /// </summary>
    public void SetThumbPressed(bool value)
    {
        this.togglePanel.IsPressed = value;
    }

    /// <summary>
    /// LabelPosition sets visibility. Inside hides the side panel and shows both bar labels. Left
    /// and Right hide the bar labels, show the side panel and redock it. Any other position value
    /// changes no visibility. The text, icon and mode are then copied to every label whether or not
    /// it is visible, so a later position change needs no resend.
    /// </summary>
    private void UpdateLabels()
    {
        switch (this.labelPosition)
        {
            case C1.Win.Input.LabelPosition.Inside:
            this.labelPanel.Visible = false;
            this.togglePanel.SetLabelsVisible(true);
            break;
            case C1.Win.Input.LabelPosition.Left:
            this.togglePanel.SetLabelsVisible(false);
            this.labelPanel.Visible = true;
            base.SetDock(this.labelPanel, DockStyle.Left);
            break;
            case C1.Win.Input.LabelPosition.Right:
            this.togglePanel.SetLabelsVisible(false);
            this.labelPanel.Visible = true;
            base.SetDock(this.labelPanel, DockStyle.Right);
            break;
        }
        // Both inside labels always get both texts, because layout keeps one in view and slides
        // the other out of range instead of swapping text.
        this.togglePanel.OnLabel.Text = this.onText;
        this.togglePanel.OffLabel.Text = this.offText;
        this.togglePanel.OnLabel.Icon = this.onIcon;
        this.togglePanel.OffLabel.Icon = this.offIcon;
        this.togglePanel.OnLabel.DisplayMode = this.labelDisplayMode;
        this.togglePanel.OffLabel.DisplayMode = this.labelDisplayMode;
        // The side panel shows only the current state's content. For example, with isOn false,
        // OnText "On" and OffText "Off", it shows "Off".
        this.labelPanel.Text = this.isOn ? this.onText : this.offText;
        this.labelPanel.Icon = this.isOn ? this.onIcon : this.offIcon;
        this.labelPanel.DisplayMode = this.labelDisplayMode;
    }

    /// <summary>
    /// Expects a ToggleSwitchStyles instance. It builds "Default" and "Disabled" for the control,
    /// then five state styles for each on/off state of the bar and of the thumb: twenty named
    /// styles in all. Each is scaled to the device DPI after its values are set.
    /// </summary>
    public override void ApplyStyle(C1.Win.Themes.BaseStyle style)
    {
        base.ApplyStyle(style);
        ToggleSwitchStyles toggleSwitchStyles = style as ToggleSwitchStyles;
        // "ToggleSwitch" is the name that GetActualStyle, UpdateStyle and Render match on.
        base.Style.Name = "ToggleSwitch";
        base.Style.Font = toggleSwitchStyles.Font;
        base.ScaleToDeviceDPI(base.Style);
        C1.Framework.Style style2 = this.CreateStyle("Default");
        toggleSwitchStyles.Default.ApplyToStyle(style2);
        base.ScaleToDeviceDPI(style2);
        C1.Framework.Style style3 = this.CreateStyle("Disabled");
        toggleSwitchStyles.Disabled.ApplyToStyle(style3);
        base.ScaleToDeviceDPI(style3);
        // Margins, border and rounding go straight onto the bar's own style and stay the same in
        // every state. The thumb gets no margins here; UpdateStyle copies them from its state
        // style.
        this.togglePanel.Bar.Style.Margins = toggleSwitchStyles.Bar.Margins;
        this.togglePanel.Bar.Style.Border = toggleSwitchStyles.Bar.Border;
        this.togglePanel.Bar.Style.Ellipse = toggleSwitchStyles.Bar.Rounded;
        this.ApplyItemStyles(toggleSwitchStyles.Bar.OnState, "Bar_OnState", toggleSwitchStyles.Bar.Border);
        this.ApplyItemStyles(toggleSwitchStyles.Bar.OffState, "Bar_OffState", toggleSwitchStyles.Bar.Border);
        this.togglePanel.Thumb.Style.Border = toggleSwitchStyles.Thumb.Border;
        this.togglePanel.Thumb.Style.Ellipse = toggleSwitchStyles.Thumb.Rounded;
        this.ApplyThumbStyles(toggleSwitchStyles.Thumb.OnState, "Thumb_OnState", toggleSwitchStyles.Thumb.Border);
        this.ApplyThumbStyles(toggleSwitchStyles.Thumb.OffState, "Thumb_OffState", toggleSwitchStyles.Thumb.Border);
    }

    /// <summary>
    /// Style names are the prefix plus a state suffix, for example "Bar_OnState" + "_Hot" =
    /// "Bar_OnState_Hot". This is the exact form GetStateStyle looks up.
    /// </summary>
    private void ApplyItemStyles(ItemBaseStyle itemBaseStyle, string text, Thickness border)
    {
        this.CreateStateStyle(text + "_Default", itemBaseStyle.Default, border);
        this.CreateStateStyle(text + "_Hot", itemBaseStyle.Hot, border);
        this.CreateStateStyle(text + "_Pressed", itemBaseStyle.Pressed, border);
        this.CreateStateStyle(text + "_HotPressed", itemBaseStyle.HotPressed, border);
        this.CreateStateStyle(text + "_Disabled", itemBaseStyle.Disabled, border);
    }

    /// <summary>
    /// Builds the same five suffixes as ApplyItemStyles, but from the thumb's state style type.
    /// </summary>
    private void ApplyThumbStyles(ThumbStateStyle thumbStateStyle, string text, Thickness border)
    {
        this.CreateStateStyle(text + "_Default", thumbStateStyle.Default, border);
        this.CreateStateStyle(text + "_Hot", thumbStateStyle.Hot, border);
        this.CreateStateStyle(text + "_Pressed", thumbStateStyle.Pressed, border);
        this.CreateStateStyle(text + "_HotPressed", thumbStateStyle.HotPressed, border);
        this.CreateStateStyle(text + "_Disabled", thumbStateStyle.Disabled, border);
    }

    /// <summary>
    /// The border is assigned after ApplyToStyle, so the shared thickness wins over any border that
    /// call wrote. Scaling runs last, so the border is scaled as well.
    /// </summary>
    private void CreateStateStyle(string styleName, StateElementBaseStyle stateElementBaseStyle, Thickness border)
    {
        C1.Framework.Style style = this.CreateStyle(styleName);
        stateElementBaseStyle.ApplyToStyle(style);
        style.Border = border;
        base.ScaleToDeviceDPI(style);
    }

    /// <summary>
    /// The checks run in order: disabled, then pressed, then hot, then default. A pressed element
    /// picks HotPressed from the control's IsHot, while the plain hot case uses the element's own
    /// IsHot. Example: enabled, thumb pressed, pointer over the control, switch on gives
    /// "Thumb_OnState_HotPressed".
    /// </summary>
    private C1.Framework.Style GetStateStyle(string baseName, Element elem)
    {
        C1.Framework.Style result;
        if (!this.IsEnabled)
        {
            result = this.GetStyle(baseName + "_Disabled");
        }
        else
        {
            if (elem.IsPressed)
            {
                result = ((!base.IsHot) ? this.GetStyle(baseName + "_Pressed") : this.GetStyle(baseName + "_HotPressed"));
            }
            else
            {
                if (elem.IsHot)
                {
                    result = this.GetStyle(baseName + "_Hot");
                }
                else
                {
                    result = this.GetStyle(baseName + "_Default");
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Resolves only the "ToggleSwitch" name and returns null for any other. Every call in this
    /// class passes that name, because Render uses the Style.Name set in ApplyStyle.
    /// </summary>
    protected override C1.Framework.Style GetActualStyle(string baseName)
    {
        C1.Framework.Style result;
        if (baseName == "ToggleSwitch")
        {
            if (!this.IsEnabled)
            {
                result = this.GetStyle("Disabled");
            }
            else
            {
                result = this.GetStyle("Default");
            }
        }
        else
        {
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Bar and Thumb get "_OnState" or "_OffState" added from the toggle panel's IsOn before the
    /// state lookup. Every other name goes to the base lookup.
    /// </summary>
    protected override C1.Framework.Style GetActualStyle(string baseName, Element elem)
    {
        C1.Framework.Style result;
        if (!(baseName == "Thumb") && !(baseName == "Bar"))
        {
            result = base.GetActualStyle(baseName, elem);
        }
        else
        {
            result = this.GetStateStyle(baseName + (this.togglePanel.IsOn ? "_OnState" : "_OffState"), elem);
        }
        return result;
    }

    /// <summary>
    /// Fills a dynamic style from the resolved state style. Bar and Thumb both copy the back brush,
    /// border brush, border and fore color. Thumb also writes its state margins onto the thumb's
    /// own style, so its inset can differ per state.
    /// </summary>
    protected override bool UpdateStyle(C1.Framework.DynamicStyle styleToUpdate, Element elem)
    {
        bool result;
        if (styleToUpdate.Name == "ToggleSwitch")
        {
            C1.Framework.Style actualStyle = this.GetActualStyle(styleToUpdate.Name);
            styleToUpdate.BackBrushProvider = actualStyle.BackBrushProvider;
            styleToUpdate.ForeColor = actualStyle.ForeColor;
            result = true;
        }
        else
        {
            if (styleToUpdate.Name == "Bar")
            {
                C1.Framework.Style actualStyle2 = this.GetActualStyle(styleToUpdate.Name, elem);
                styleToUpdate.BackBrushProvider = actualStyle2.BackBrushProvider;
                styleToUpdate.BorderBrush = actualStyle2.BorderBrush;
                styleToUpdate.Border = actualStyle2.Border;
                styleToUpdate.ForeColor = actualStyle2.ForeColor;
                result = true;
            }
            else if (styleToUpdate.Name == "Thumb")
            {
                C1.Framework.Style actualStyle4 = this.GetActualStyle(styleToUpdate.Name, elem);
                styleToUpdate.BackBrushProvider = actualStyle4.BackBrushProvider;
                styleToUpdate.BorderBrush = actualStyle4.BorderBrush;
                styleToUpdate.Border = actualStyle4.Border;
                styleToUpdate.ForeColor = actualStyle4.ForeColor;
                this.togglePanel.Thumb.Style.Margins = actualStyle4.Margins;
                result = true;
            }
            else
            {
                // The inside labels take their fore color from the bar's current state style. They
                // resolve against the bar element, so the labels' own hot or pressed flags play no
                // part.
                if (styleToUpdate.Name == "OnLabel" || styleToUpdate.Name == "OffLabel")
                {
                    C1.Framework.Style actualStyle3 = this.GetActualStyle("Bar", this.togglePanel.Bar);
                    styleToUpdate.ForeColor = actualStyle3.ForeColor;
                    result = true;
                }
                else
                {
                    result = base.UpdateStyle(styleToUpdate, elem);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// bounds is the toggle panel and bounds2 is the label panel. Both start at the content origin,
    /// and then one is shifted past the other.
    /// </summary>
    protected override void LayoutChildren(Graphics graphics)
    {
        Rectangle contentBounds = base.ContentBounds;
        if (this.labelPanel.Visible)
        {
            // The label panel is marked dirty before Layout so that its Width reflects the current
            // text or icon, which the split below needs.
            this.labelPanel.SetDirty();
            this.labelPanel.Layout(graphics);
        }
        Rectangle bounds = contentBounds;
        Rectangle bounds2 = contentBounds;
        // A set LabelWidth fixes the toggle width, and the label takes the rest. With content 200
        // wide and LabelWidth 80, the toggle gets 80 and the label 120. If the label is hidden,
        // the toggle still gets 80.
        if (this.LabelWidth > 0 && this.LabelWidth < contentBounds.Width)
        {
            bounds.Width = this.LabelWidth;
            if (this.labelPanel.Visible)
            {
                bounds2.Width = contentBounds.Width - bounds.Width;
            }
        }
        else
        {
            // Without a usable LabelWidth, the label keeps its measured width. With content 200
            // and a label measuring 50, the toggle gets 150 and the label 50. A hidden label
            // leaves the toggle the full width.
            if (this.labelPanel.Visible)
            {
                bounds.Width = contentBounds.Width - this.labelPanel.Width;
                bounds2.Width = this.labelPanel.Width;
            }
        }
        if (this.labelPanel.Visible)
        {
            // Right-to-left mirrors the dock: with Right dock the label comes first and the toggle
            // follows it, which is the Left-dock arrangement in left-to-right.
            if (base.RightToLeft)
            {
                if (base.GetDock(this.labelPanel) == DockStyle.Right)
                {
                    bounds.X = bounds2.Right;
                }
                else
                {
                    bounds2.X = bounds.Right;
                }
            }
            else if (base.GetDock(this.labelPanel) == DockStyle.Left)
            {
                bounds.X = bounds2.Right;
            }
            else
            {
                bounds2.X = bounds.Right;
            }
            this.labelPanel.SetBounds(graphics, bounds2);
        }
        this.togglePanel.SetBounds(graphics, bounds);
    }

    /// <summary>
    /// Draws the focus rectangle after the base content, only when focused and focus cues are on.
    /// Its colors come from the control's current Default or Disabled style.
    /// </summary>
    public override void Render(Graphics g, Rectangle clipRect)
    {
        base.Render(g, clipRect);
        if (base.Focused && this.ShowFocusCues)
        {
            Rectangle bounds = this.Bounds;
            if (!bounds.IsEmpty)
            {
                C1.Framework.Style actualStyle = this.GetActualStyle(base.Style.Name);
                // The current clip is kept and restored after IntersectClip, so the focus
                // rectangle cannot draw outside Bounds and later painting keeps the original clip.
                // The saved region is disposed after it is restored.
                using (Region region = g.Clip)
                {
                    g.IntersectClip(bounds);
                    ControlPaint.DrawFocusRectangle(g, bounds, actualStyle.ForeColor, actualStyle.BackColor);
                    g.Clip = region;
                }
            }
        }
    }

    /// <summary>
    /// A dock panel that shows either centered single-line text or a centered icon. It serves as
    /// the side label and as both labels inside the bar.
    /// </summary>
    private class LabelPanel : DockPanel
    {
        private readonly TextElement textElement;

        private readonly RowPanel iconPanel;

        private IconElement iconElement;

        private C1Icon icon;

        private LabelDisplayMode displayMode;

        public LabelPanel()
        {
            base.Style = new C1.Framework.Style
            {
                Margins = 1
            };
            this.textElement = new TextElement();
            this.textElement.Style = new C1.Framework.Style
            {
                VerticalAlignment = Alignment.Center,
                HorizontalAlignment = Alignment.Center,
                WordWrap = false
            };
            this.iconPanel = new RowPanel();
            this.iconPanel.Style = new C1.Framework.Style
            {
                HorizontalAlignment = Alignment.Center,
                VerticalAlignment = Alignment.Center
            };
            // Builds the first children from the display mode's default field value. With no icon
            // yet, Icon mode shows nothing.
            this.UpdateContent();
        }

        public string Text
        {
            get
            {
                return this.textElement.Text;
            }
            set
            {
                this.textElement.Text = value;
            }
        }

        /// <summary>
        /// The icon element is rebuilt only when the icon changes. A null icon leaves no element,
        /// and Icon mode then shows an empty panel.
        /// </summary>
        public C1Icon Icon
        {
            get
            {
                return this.icon;
            }
            set
            {
                if (this.icon != value)
                {
                    this.icon = value;
                    this.iconElement = null;
                    if (this.icon != null)
                    {
                        this.iconElement = IconElement.CreateElement(this.icon);
                    }
                    this.UpdateContent();
                }
            }
        }

        public LabelDisplayMode DisplayMode
        {
            get
            {
                return this.displayMode;
            }
            set
            {
                if (value != this.displayMode)
                {
                    this.displayMode = value;
                    this.UpdateContent();
                }
            }
        }

        /// <summary>
        /// Both child lists are cleared first, so switching modes never leaves old content behind.
        /// Text fills the panel with the text element. Icon adds the icon panel only when an icon
        /// element exists. Any other mode falls to default and leaves the panel empty.
        /// </summary>
        private void UpdateContent()
        {
            this.Children.Clear();
            this.iconPanel.Children.Clear();
            switch (this.displayMode)
            {
                case C1.Win.Input.LabelDisplayMode.Text:
                base.AddChild(this.textElement, DockStyle.Fill);
                return;
                case C1.Win.Input.LabelDisplayMode.Icon:
                if (this.iconElement != null)
                {
                    this.iconPanel.Children.Add(this.iconElement);
                    base.AddChild(this.iconPanel, DockStyle.Fill);
                }
                return;
                default:
                return;
            }
        }

        /// <summary>
        /// Disposes the text element's style and then this panel's current style, after
        /// unregistering the panel.
        /// </summary>
        protected override void FinalizeUI()
        {
            base.FinalizeUI();
            this.textElement.Style?.Dispose();
            ElementRegistry.Unregister(this);
            base.Style?.Dispose();
        }
    }

    /// <summary>
    /// Holds the bar at full width, the thumb at one end, and two labels that each fill the bar
    /// minus the thumb. The label for the inactive state is moved outside the panel's bounds.
    /// </summary>
    private class TogglePanel : BasePanel
    {
        private bool isOn;

        private readonly ToggleSwitch.EllipseElement thumb;

        private readonly ToggleSwitch.EllipseElement bar;

        private readonly ToggleSwitch.LabelPanel onLabel;

        private readonly ToggleSwitch.LabelPanel offLabel;

        private int thumbMaxWidth = -1;

        public TogglePanel()
        {
            this.onLabel = new ToggleSwitch.LabelPanel();
            this.OnLabel.Style = new C1.Framework.Style(this.OnLabel)
            {
                Name = "OnLabel",
                Margins = 1
            };
            this.offLabel = new ToggleSwitch.LabelPanel();
            this.OffLabel.Style = new C1.Framework.Style(this.OffLabel)
            {
                Name = "OffLabel",
                Margins = 1
            };
            this.thumb = new ToggleSwitch.EllipseElement();
            this.Thumb.HitTestable = true;
            this.Thumb.Style = new C1.Framework.Style(this.Thumb);
            this.Thumb.Style.Name = "Thumb";
            this.bar = new ToggleSwitch.EllipseElement();
            this.Bar.Style = new C1.Framework.Style(this.Bar);
            this.Bar.Style.Name = "Bar";
            this.Children.Add(this.Bar);
            this.Children.Add(this.Thumb);
            this.Children.Add(this.OnLabel);
            this.Children.Add(this.OffLabel);
            base.HitTestable = true;
            // The field is false by default, so this assignment passes the change check and marks
            // the panel dirty for its first layout.
            this.IsOn = true;
        }

        public ToggleSwitch.EllipseElement Thumb
        {
            get
            {
                return this.thumb;
            }
        }

        public ToggleSwitch.EllipseElement Bar
        {
            get
            {
                return this.bar;
            }
        }

        public ToggleSwitch.LabelPanel OnLabel
        {
            get
            {
                return this.onLabel;
            }
        }

        public ToggleSwitch.LabelPanel OffLabel
        {
            get
            {
                return this.offLabel;
            }
        }

        public int ThumbMaxWidth
        {
            get
            {
                return this.thumbMaxWidth;
            }
            set
            {
                if (this.thumbMaxWidth != value)
                {
                    this.thumbMaxWidth = value;
                    base.SetDirty();
                }
            }
        }

        public bool IsOn
        {
            get
            {
                return this.isOn;
            }
            set
            {
                if (this.isOn != value)
                {
                    this.isOn = value;
                    base.SetDirty();
                }
            }
        }

        public void SetLabelsVisible(bool visible)
        {
            this.OnLabel.Visible = visible;
            this.OffLabel.Visible = visible;
        }

        /// <summary>
        /// Relayouts only when dirty and then clears the flag, so repeated Layout calls with no
        /// change do no work.
        /// </summary>
        public override void Layout(Graphics graphics)
        {
            if (base.IsDirty)
            {
                this.LayoutChildren(graphics);
                base.SetDirty(false);
            }
        }

        /// <summary>
        /// The thumb is square at the content height unless ThumbMaxWidth overrides it. The
        /// override replaces the width rather than capping it. With content 60×20, the thumb is 20
        /// wide; with ThumbMaxWidth 30 it becomes 30 wide. The thumb keeps the full height, so num
        /// always equals contentBounds.Y.
        /// </summary>
        protected override void LayoutChildren(Graphics graphics)
        {
            Rectangle contentBounds = base.ContentBounds;
            Rectangle bounds = contentBounds;
            bounds.Width = Math.Min(bounds.Height, bounds.Width);
            if (this.ThumbMaxWidth > 0 && contentBounds.Width > this.ThumbMaxWidth)
            {
                bounds.Width = this.ThumbMaxWidth;
            }
            int num = contentBounds.Y + (contentBounds.Height - bounds.Height) / 2;
            // rect stays undeflated and is given to the bar. rectangle is the on-label and
            // rectangle2 is the off-label; both start at the bar-deflated position, with the
            // content width minus the thumb width.
            Rectangle rect = contentBounds;
            Rectangle rectangle = this.Bar.Style.Deflate(contentBounds);
            rectangle.Width = rect.Width - bounds.Width;
            Rectangle rectangle2 = rectangle;
            if (base.RightToLeft)
            {
                if (this.IsOn)
                {
                    bounds.Location = new Point(bounds.X, num);
                    rectangle.Location = new Point(bounds.Width - this.Bar.Style.Border.Right, rectangle.Y);
                    rectangle2.Location = new Point(-rectangle2.Width, rectangle2.Y);
                }
                else
                {
                    bounds.Location = new Point(contentBounds.Right - bounds.Width, num);
                    rectangle.Location = new Point(contentBounds.Right, rectangle.Y);
                }
            }
            else
            {
                // Left-to-right on: the thumb goes right, the on-label stays left, and the
                // off-label moves to X = contentBounds.Right, out of view. Off: the thumb goes
                // left, the off-label starts at the thumb width minus the bar's right border, and
                // the on-label moves to minus its own width. Right-to-left swaps these sides.
                if (this.IsOn)
                {
                    bounds.Location = new Point(contentBounds.Right - bounds.Width, num);
                    rectangle2.Location = new Point(contentBounds.Right, rectangle2.Y);
                }
                else
                {
                    bounds.Location = new Point(bounds.X, num);
                    rectangle2.Location = new Point(bounds.Width - this.Bar.Style.Border.Right, rectangle2.Y);
                    rectangle.Location = new Point(-rectangle.Width, rectangle.Y);
                }
            }
            this.Thumb.SetBounds(graphics, bounds);
            this.Bar.SetBounds(graphics, rect);
            this.OnLabel.SetBounds(graphics, rectangle);
            this.OffLabel.SetBounds(graphics, rectangle2);
            base.SetDirty(false);
        }

        protected override void FinalizeUI()
        {
            base.FinalizeUI();
            ElementRegistry.Unregister(this);
            base.Style?.Dispose();
        }
    }

    /// <summary>
    /// Draws its style as a pill or circle when RenderStyle.Ellipse is set. Otherwise it uses the
    /// base rendering.
    /// </summary>
    private class EllipseElement : BasePanel
    {
        public EllipseElement()
        {
        }

        public override void RenderContent(Graphics g, Rectangle clipRect)
        {
            if (this.RenderStyle.Ellipse)
            {
                this.RenderBackAndBorder(this.RenderStyle, g, null, clipRect);
                return;
            }
            base.RenderContent(g, clipRect);
        }

        /// <summary>
        /// Uses the frozen dynamic style if there is one. Otherwise it builds a new one and fills
        /// it through UpdateStyle. A style with no owner draws nothing. The path is a top line, a
        /// right half-circle, a bottom line and a left half-circle, all with a diameter equal to
        /// the rect height.
        /// </summary>
        private void RenderBackAndBorder(C1.Framework.Style style, Graphics graphics, object tag, Rectangle rect)
        {
            C1.Framework.DynamicStyle dynamicStyle = null;
            if (style.Owner != null)
            {
                dynamicStyle = style.FrozenDS;
                if (dynamicStyle == null)
                {
                    dynamicStyle = new C1.Framework.DynamicStyle(style);
                    this.UpdateStyle(dynamicStyle, this);
                }
            }
            if (dynamicStyle == null)
            {
                return;
            }
            Thickness marginsRtl = style.MarginsRtl;
            rect = marginsRtl.Deflate(rect);
            Thickness thickness = (dynamicStyle != null) ? dynamicStyle.Border : style.Border;
            // Shrinks by one pixel and then by half the border width, so the pen stays inside.
            // Example: 41×21 with border 2 becomes 40×20, then 38×18, offset by 1, which gives a
            // radius of 9.
            rect.Width--;
            rect.Height--;
            SmoothingMode smoothingMode = graphics.SmoothingMode;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            int num = Math.Max(thickness.Left, 0);
            if (num > 1)
            {
                rect.Inflate(-num / 2, -num / 2);
            }
            // A rect taller than wide is centered vertically and made square, so it draws as a
            // circle. For example, 20×30 becomes 20×20 with Y moved down 5.
            if (rect.Height > rect.Width)
            {
                rect.Y += (rect.Height - rect.Width) / 2;
                rect.Height = rect.Width;
            }
            int num2 = rect.Height;
            int num3 = num2 / 2;
            Point pt = new Point(rect.X + num3, rect.Y);
            Point point = new Point(rect.Right - num3, rect.Y);
            Point pt2 = new Point(rect.X + num3, rect.Bottom);
            Point point3 = new Point(rect.Right - num3, rect.Bottom);
            // Rects of zero or negative size draw nothing, but the smoothing mode is still
            // restored below.
            if (rect.Width > 0 && rect.Height > 0)
            {
                using (GraphicsPath graphicsPath = new GraphicsPath())
                {
                    graphicsPath.AddLine(pt, point);
                    graphicsPath.AddArc(new Rectangle(new Point(rect.Right - num2, rect.Y), new Size(num2, num2)), 270f, 180f);
                    graphicsPath.AddLine(point3, pt2);
                    graphicsPath.AddArc(new Rectangle(rect.Location, new Size(num2, num2)), 90f, 180f);
                    IBrushProvider backBrushProvider = dynamicStyle.BackBrushProvider;
                    if (backBrushProvider != null)
                    {
                        System.Drawing.Brush brush = backBrushProvider.GetBrush(rect);
                        if (brush != null)
                        {
                            graphics.FillPath(brush, graphicsPath);
                        }
                        // The brush is disposed only when the provider marks it for disposal after
                        // use.
                        if (brush != null && backBrushProvider.DisposeBrushAfterUse)
                        {
                            brush.Dispose();
                        }
                    }
                    // The border is drawn only with a positive width and a border brush. The pen
                    // width comes from the left thickness alone.
                    if (num > 0 && dynamicStyle.BorderBrush != null)
                    {
                        using (Pen pen = new Pen(dynamicStyle.BorderBrush, num))
                        {
                            graphics.DrawPath(pen, graphicsPath);
                        }
                    }
                }
            }
            graphics.SmoothingMode = smoothingMode;
        }

        /// <summary>
        /// Unregisters the element and disposes its style after the base cleanup, as the other
        /// panels here do.
        /// </summary>
        protected override void FinalizeUI()
        {
            base.FinalizeUI();
            ElementRegistry.Unregister(this);
            base.Style?.Dispose();
        }
    }
}
