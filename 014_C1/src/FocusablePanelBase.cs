using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using C1.Framework;
using C1.Framework.Extension;
using C1.Util.Win;
using C1.Win.Input.Base.Elements;
using C1.Win.Input.Base.Views;
using C1.Win.Input.Styles;
using C1.Win.Input.Styles.Primitives;
using C1.Win.Themes;
using Keys = System.Windows.Forms.Keys;

internal abstract class FocusablePanelBase : InputPanel, ButtonElement2, IFocusAware, IAppearanceOwner, IDisposable
{
    private readonly ImageTextPanel m_ContentPanel;
    private bool m_FocusBorderAllowed;

    /// <summary>
    /// Costructor
    /// </summary>
    protected FocusablePanelBase()
    {
        m_ContentPanel = new ImageTextPanel();
        AddChild(ContentPanel, DockStyle.Fill);
        Focusable = true;
        HitTestable = true;
    }

    /// <summary>
    /// Gets the text-element in the main-area
    /// </summary>
    protected ImageTextPanel ContentPanel
    {
        get
        {
            return m_ContentPanel;
        }
    }

    /// <summary>
    /// Gets or sets the editor-style.
    /// </summary>
    public Style ContentStyle
    {
        get { return m_ContentPanel.Style; }
        set { m_ContentPanel.Style = value; }
    }

    /// <summary>
    /// Gets or sets which item are used when trimming a line of text that is too long to fit within the rectangle that contains the text. 
    /// </summary>
    public StringTrimming TextTrimming
    {
        get { return m_ContentPanel.TextTrimming; }
        set { m_ContentPanel.TextTrimming = value; }
    }

    /// <summary>
    /// Gets or sets the HotKeyPrefix for this
    /// </summary>
    public HotkeyPrefix MnemonicPrefix
    {
        get { return m_ContentPanel.MnemonicPrefix; }
        set { m_ContentPanel.MnemonicPrefix = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether focused border is allowed to be shown.
    /// </summary>
    public bool ShowFocusRectangle
    {
        get
        {
            // A style that draws its own focus border turns off the drawn focus rectangle,
            // whatever the stored flag holds.
            return m_FocusBorderAllowed && !FocusBorderFromStyle;
        }
        set
        {
            if (m_FocusBorderAllowed != value)
            {
                m_FocusBorderAllowed = value;
                Invalidate();
            }
        }
    }

    /// <summary>
    /// Gets a value indicating whether the focus border should be shown.
    /// </summary>
    public bool HasVisibleFocusCue
    {
        // This is the opposite case to DrawFocusCue: true only when the style supplies the focus
        // border.
        get { return ShowFocusCues && (Focused && FocusBorderFromStyle); }
    }

    /// <summary>
    /// Gets or sets the a value indicating whether it's a focus border in element.
    /// </summary>
    public bool FocusBorderFromStyle { get; set; }

    /// <summary>
    /// Gets or sets the text associated with this element.
    /// </summary>
    public string Text
    {
        get
        {
            return ContentPanel.Text;
        }
        set
        {
            ContentPanel.Text = value;
        }
    }

    /// <summary>
    /// Gets or sets the image for this element.
    /// </summary>
    public C1Icon Icon
    {
        get { return ContentPanel.Icon; }
        set { ContentPanel.Icon = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating how the <see cref="Image"/> and <see cref="Text"/> are positioned relative to each other.
    /// </summary>
    public TextImageRelation ImageRelation
    {
        get { return ContentPanel.ImageRelation; }
        set { ContentPanel.ImageRelation = value; }
    }

    /// <summary>
    /// Gets or sets how the text should be positioned inside the element.
    /// </summary>
    public ContentAlignment TextAlign
    {
        get { return ContentPanel.TextAlignment; }
        set { ContentPanel.TextAlignment = value; }
    }

    /// <summary>
    /// Gets or sets how the image should be positioned inside the element.
    /// </summary>
    public ContentAlignment ImageAlign
    {
        get { return ContentPanel.ImageAlign; }
        set { ContentPanel.ImageAlign = value; }
    }

    /// <summary>
    /// Sets the auto-size flag of the content panel.
    /// </summary>
    /// <param name="value">The new flag value.</param>
    public void SetContentFlag(bool value)
    {
        ContentPanel.SetAutoSize(value);
    }

    /// <summary>
    /// Gets the border thickness of the given style, widened by one device pixel on each side that has a border.
    /// </summary>
    /// <param name="vStyle">The style to measure.</param>
    protected Thickness GetBorderThickness(Style vStyle)
    {
        // One unit scaled to the device DPI, for example 2 at 200 percent scaling.
        int dpi = ScaleToDeviceDPI(1);

        // Each side that has a border is widened by one device pixel, and a side with no border
        // stays 0; a left border of 1 at 200 percent gives 3.
        int vLeft = vStyle.Border.Left == 0 ? 0 : vStyle.Border.Left + dpi;
        int vTop = vStyle.Border.Top == 0 ? 0 : vStyle.Border.Top + dpi;
        int vRight = vStyle.Border.Right == 0 ? 0 : vStyle.Border.Right + dpi;
        int vBottom = vStyle.Border.Bottom == 0 ? 0 : vStyle.Border.Bottom + dpi;

        return new Thickness(vLeft, vTop, vRight, vBottom);
    }

    /// <summary>
    /// Gets the rectangle around the element.
    /// </summary>
    protected virtual Rectangle GetFocusRectangle()
    {
        Rectangle workingRect = this.Bounds;
        Thickness paddings = GetBorderThickness(this.Style);

        // Inflate takes only two values, so the bounds shrink by Left and Top on both opposite
        // sides, and the Right and Bottom thicknesses are not used.
        workingRect.Inflate(-paddings.Left, -paddings.Top);

        return workingRect;
    }

    /// <summary>
    /// Draws the focus border if is needed.
    /// </summary>
    /// <param name="graphics"></param>
    protected virtual void DrawFocusCue(Graphics graphics)
    {
        // The drawn rectangle and the style focus border never appear together.
        if (this.Focused && ShowFocusCues && !FocusBorderFromStyle)
        {
            Rectangle focusBorderRectangle = GetFocusRectangle();

            // An empty rectangle after shrinking means the element is too small for a focus cue.
            if (!focusBorderRectangle.IsEmpty)
            {
                Style c1FocusedBorder = this.GetActualStyle(this.Style.Name);

                // The clip is saved before it is narrowed and restored after drawing, so later
                // rendering keeps the original clip.
                using (Region clip = graphics.Clip)
                {
                    graphics.IntersectClip(focusBorderRectangle);

                    ControlPaint.DrawFocusRectangle(graphics, focusBorderRectangle, c1FocusedBorder.ForeColor, c1FocusedBorder.BackColor);
                    graphics.Clip = clip;
                }
            }
        }
    }

    /// <summary>
    /// Processes new theme for <see cref="BaseStyle"/>.
    /// </summary>
    /// <param name="baseStyle">New style.</param>
    protected void ApplyFocusedStyle(BaseStyle baseStyle)
    {
        if (baseStyle is FocusedBaseStyles focusedBaseStyles)
        {
            FocusBorderFromStyle = focusedBaseStyles.ShowFocusBorder;

            // add new style focused border if needed 
            Style focusedBorder = this.CreateStyle("FocusedBorder");

            int dpi = ScaleToDeviceDPI(1);

            // The focused border is one device pixel thicker than the Default style's border.
            focusedBorder.Border = this.GetStyle("Default").Border.Inflate(dpi);
            focusedBorder.BorderColor = focusedBaseStyles.FocusBorderColor;
        }
    }
    #region OnEvent
    /// <summary>
    /// Handles getting the focus; the element takes no action.
    /// </summary>
    /// <param name="e">A <see cref="EventArgs" /> that contains the event data.</param>
    public override void OnGotFocus(EventArgs e)
    {
    }
    #endregion
    #region OnMouseEvent

    /// <summary>
    /// Implements the logic of element behavior when mouse button is released.
    /// </summary>
    /// <param name="e">Mouse event arguments.</param>
    public override void OnMouseUp(MouseEventArgs e)
    {
    }
    #endregion
    #region Rendering
    /// <summary>
    /// Renders the element.
    /// </summary>
    /// <param name="graphics"></param>
    /// <param name="refreshBounds"></param>
    public override void Render(Graphics graphics, Rectangle refreshBounds)
    {
        base.Render(graphics, refreshBounds);
        // The focus cue is drawn after the base rendering so it stays on top of the content.
        this.DrawFocusCue(graphics);
    }
    #endregion
    #region ButtonElement2

    bool ButtonElement2.IsPressed
    {
        get { return this.IsPressed; }
        set { this.IsPressed = value; }
    }
    bool ButtonElement2.IsHot
    {
        get { return this.IsHot; }
        set { this.IsHot = value; }
    }

    void ButtonElement2.InvalidateElement()
    {
        this.Invalidate();
    }

    #endregion
}
