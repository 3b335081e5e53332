/*
 * Hosts four caption buttons for a ribbon's window-button area and drives them from both framework
 * rendering and raw non-client window messages. The constructor adds the buttons to Children in a
 * fixed order, and the index-based accessors depend on that order. SetButtonStates and
 * UpdateWindowState only store flags, which ApplyStyle2, UpdateStyle and RenderChildren read
 * later, so they must run before a style pass for their changes to show. The HandleNc methods turn
 * screen-coordinate non-client mouse messages into element mouse events for the button at
 * Children[2] only, and return true when they consumed the message. Each click handler releases
 * capture, clears its button's hot and pressed state and then calls a method on the host form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Util.Win;
using C1.Win.Ribbon;
using Framework = C1.Framework;

internal class WindowButtonsElement2 : XRibbonElement
{
  /// <summary>
  /// Visibility and enabled flags set by SetButtonStates and read by ApplyStyle2, UpdateStyle and
  /// RenderChildren.
  /// </summary>
  private bool showHelpButton;
  private bool showMinimizeButton;
  private bool minimizeEnabled;
  private bool showMaximizeButton;
  private bool maximizeEnabled;
  private bool showCloseButton;
  private bool closeEnabled;
  /// <summary>
  /// Derived from the last FormWindowState passed to UpdateWindowState; both are false for Normal.
  /// </summary>
  private bool isMaximized;
  private bool isMinimized;
  /// <summary>
  /// Ownership flags checked by ReleaseButtonImages; each one gates disposal of one button's style
  /// images.
  /// </summary>
  private bool helpImagesOwned;
  private bool minimizeImagesOwned;
  private bool maximizeImagesOwned;
  private bool closeImagesOwned;

  /// <summary>
  /// Buttons are added in the order wired to help, minimize, maximize and close clicks; the
  /// accessors below pick children by index, so reordering these adds changes which button each
  /// accessor returns.
  /// </summary>
  internal WindowButtonsElement2(IRibbonItem ribbonItem) 
    : base(ribbonItem)
  {
    // Only the first and last buttons get a tooltip here; the middle two get theirs in ApplyStyle2
    // because their text depends on the window state.
    CaptionButton helpButton = new CaptionButton(cq.e);
    helpButton.ToolTipText = C1.Win.Ribbon.Localization.Strings.WindowButtons.Help;
    helpButton.Click += new EventHandler(this.OnHelpClick);
    ((System.Collections.ArrayList) this.Children).Add((object) helpButton);
    CaptionButton minimizeButton = new CaptionButton(cq.b);
    minimizeButton.Click += new EventHandler(this.OnMinimizeClick);
    ((System.Collections.ArrayList) this.Children).Add((object) minimizeButton);
    CaptionButton maximizeButton = new CaptionButton(cq.c);
    maximizeButton.Click += new EventHandler(this.OnMaximizeClick);
    ((System.Collections.ArrayList) this.Children).Add((object) maximizeButton);
    CaptionButton closeButton = new CaptionButton(cq.d);
    closeButton.ToolTipText = C1.Win.Ribbon.Localization.Strings.WindowButtons.Close;
    closeButton.Click += new EventHandler(this.OnCloseClick);
    ((System.Collections.ArrayList) this.Children).Add((object) closeButton);
  }

  public override bool IsDraggable => false;

  /// <summary>
  /// Each of these four accessors returns a fixed child index whatever its name says: 0 is the
  /// help-click button, 1 minimize, 2 maximize, 3 close.
  /// </summary>
  internal Framework.ButtonElement ContentElement => (Framework.ButtonElement) this.Children[0];

  internal Framework.ButtonElement TextImageRelation2 => (Framework.ButtonElement) this.Children[1];

  internal Framework.ButtonElement ItemKey => (Framework.ButtonElement) this.Children[2];

  internal Framework.ButtonElement CloseButton => (Framework.ButtonElement) this.Children[3];

  /// <summary>
  /// Only stores the flags; nothing is restyled until ApplyStyle2 runs, and UpdateStyle reads the
  /// enabled flags on each style update.
  /// </summary>
  internal void SetButtonStates(bool showHelp, bool showMinimize, bool minimizeEnabled, bool showMaximize, bool maximizeEnabled, bool showClose, bool closeEnabled)
  {
    this.showHelpButton = showHelp;
    this.showMinimizeButton = showMinimize;
    this.minimizeEnabled = minimizeEnabled;
    this.showMaximizeButton = showMaximize;
    this.maximizeEnabled = maximizeEnabled;
    this.showCloseButton = showClose;
    this.closeEnabled = closeEnabled;
  }

  /// <summary>
  /// Any state other than Maximized or Minimized, such as Normal, clears both flags; they choose
  /// glyphs in UpdateStyle and tooltips in ApplyStyle2.
  /// </summary>
  internal void UpdateWindowState(FormWindowState state)
  {
    this.isMaximized = state == FormWindowState.Maximized;
    this.isMinimized = state == FormWindowState.Minimized;
  }

  /// <summary>
  /// Returns false so the message falls through when the button at Children[2] is hidden, disabled
  /// or not under the pointer; every true return sets m.Result to zero.
  /// </summary>
  internal bool HandleNcLButtonDown(ref Message m)
  {
    // Non-client mouse messages carry screen coordinates, which is why IsOverButton converts the
    // button bounds to screen space before testing.
    int xlParam = Win32.GET_X_LPARAM(m.LParam);
    int ylParam = Win32.GET_Y_LPARAM(m.LParam);
    Framework.ButtonElement button = this.ItemKey;
    Framework.XView hostControl = (Framework.XView) this.HostControl;
    if (!button.Visible || !button.Enabled || !this.IsOverButton((Framework.Element) button, xlParam, ylParam))
      return false;
    MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, xlParam, ylParam, 1);
    // If the left button was held before Focus and is no longer held after it, the message is
    // consumed without starting a press, so no capture is set for a release that already happened.
    if (!((Control) hostControl).ContainsFocus)
    {
      bool wasLeftDown = false;
      if ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left)
        wasLeftDown = true;
      this.Focus();
      if (wasLeftDown && (Control.MouseButtons & MouseButtons.Left) != MouseButtons.Left)
      {
        m.Result = IntPtr.Zero;
        return true;
      }
    }
    // Capture is set before the mouse-down so later moves and the release stay routed to this
    // button; the null check covers CapturedElement being cleared between these steps.
    hostControl.CapturedElement = (Framework.Element) button;
    hostControl.Focus((Framework.Element) button);
    if (hostControl.CapturedElement != null)
    {
      hostControl.CapturedElement.OnMouseDown(e);
      if (button.IsDirty)
        this.Invalidate();
    }
    // The button also receives OnMouseDown directly, whether or not capture is still set.
    button.OnMouseDown(e);
    m.Result = IntPtr.Zero;
    return true;
  }

  /// <summary>
  /// Fires the mouse-up, which can raise Click through CaptionButton.OnMouseUp, then drops the
  /// framework capture and re-runs CheckHover so hot state matches the pointer.
  /// </summary>
  internal bool HandleNcLButtonUp(ref Message m)
  {
    int xlParam = Win32.GET_X_LPARAM(m.LParam);
    int ylParam = Win32.GET_Y_LPARAM(m.LParam);
    Framework.ButtonElement button = this.ItemKey;
    if (!button.Visible || !button.Enabled || !this.IsOverButton((Framework.Element) button, xlParam, ylParam))
      return false;
    button.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, xlParam, ylParam, 1));
    if (button.IsDirty)
      this.Invalidate();
    Framework.XView hostControl = (Framework.XView) this.HostControl;
    hostControl.CapturedElement = (Framework.Element) null;
    hostControl.CheckHover();
    m.Result = IntPtr.Zero;
    return true;
  }

  /// <summary>
  /// Returns false when the host is not an XView or the pointer is off the button; in the
  /// off-button case CheckHover still runs so hover state is updated.
  /// </summary>
  internal bool HandleNcMouseMove(ref Message m)
  {
    int xlParam = Win32.GET_X_LPARAM(m.LParam);
    int ylParam = Win32.GET_Y_LPARAM(m.LParam);
    Framework.ButtonElement button = this.ItemKey;
    if (!(this.HostControl is Framework.XView hostControl))
      return false;
    if (!button.Visible || !this.IsOverButton((Framework.Element) button, xlParam, ylParam))
    {
      hostControl.CheckHover();
      return false;
    }
    // Enter is raised only on the first move over the button, keyed on IsHot.
    if (!button.IsHot)
      button.OnMouseEnter(EventArgs.Empty);
    button.OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, xlParam, ylParam, 0));
    if (button.IsDirty)
      this.Invalidate();
    // When nothing in the host is hovered yet, the host's own mouse-enter is raised for a C1Ribbon
    // or a backstage drop-down view; other host types only get CheckHover.
    if (hostControl.HoveredElement == null && hostControl is C1Ribbon c1Ribbon)
      c1Ribbon.TriggerMouseEnter();
    else if (hostControl.HoveredElement == null && hostControl is BackstageDropDownPane.BackstageDropDownView backstageView)
      backstageView.RaiseMouseEnter();
    hostControl.CheckHover();
    m.Result = IntPtr.Zero;
    return true;
  }

  /// <summary>
  /// Claims the hit test while the pointer is over the visible button at Children[2]; unlike the
  /// down and up handlers it does not check Enabled. Otherwise it clears the button's hot and
  /// pressed display and lets the message fall through.
  /// </summary>
  internal bool HandleNcHitTest(ref Message m)
  {
    int xlParam = Win32.GET_X_LPARAM(m.LParam);
    int ylParam = Win32.GET_Y_LPARAM(m.LParam);
    Framework.ButtonElement button = this.ItemKey;
    if (button.Visible && this.IsOverButton((Framework.Element) button, xlParam, ylParam))
    {
      button.Invalidate();
      m.Result = new IntPtr(9);
      return true;
    }
    if (button.IsHot)
      button.OnMouseLeave(EventArgs.Empty);
    if (button.IsPressed)
      button.OnMouseLeaveHover(EventArgs.Empty);
    return false;
  }

  /// <summary>
  /// Shrinks the bounds by one pixel at top and bottom before testing; e.g. Y=0, Height=30 becomes
  /// Y=1, Height=28, so control rows 1 through 28 count as over.
  /// </summary>
  private bool IsOverButton(Framework.Element element, int x, int y)
  {
    C1Ribbon ribbonControl = (C1Ribbon) this.RibbonItem.RibbonControl;
    Rectangle bounds = ribbonControl.GetBounds(element);
    ++bounds.Y;
    bounds.Height -= 2;
    return ribbonControl.RectangleToScreen(bounds).Contains(x, y);
  }

  /// <summary>
  /// An enabled ribbon renders children normally; a disabled one hands drawing to the host form's
  /// yhtb at the ribbon's Left and Top, unless all four buttons are hidden or there is no host
  /// form.
  /// </summary>
  public override void RenderChildren(Graphics g, Rectangle radius)
  {
    C1Ribbon ribbonControl = (C1Ribbon) this.RibbonItem.RibbonControl;
    if (((Control) ribbonControl).Enabled)
    {
      base.RenderChildren(g, radius);
    }
    else
    {
      if (!this.showHelpButton && !this.showMaximizeButton && !this.showMinimizeButton && !this.showCloseButton)
        return;
      IRibbonHostForm hostForm = ribbonControl.HostForm;
      if (hostForm == null)
        return;
      hostForm.yhtb(g, ((Control) ribbonControl).Left, ((Control) ribbonControl).Top);
    }
  }

  /// <summary>
  /// Recomputes a caption button's glyph, glyph color and background brush on each style update:
  /// the glyph comes from button kind and window state, the color from pressed, hot or idle state,
  /// app menu pane placement and, when idle, the enabled flag. The help button has no enabled flag,
  /// so it keeps the enabled color.
  /// </summary>
  protected override bool UpdateStyle(Framework.DynamicStyle style, Framework.Element elem)
  {
    RibbonStyle ownerRibbonStyle = (((XStyleSet) style.Owner)).p_b;
    StyleColorSet colorSet = ownerRibbonStyle.ColorSet;
    StyleGlyph glyph = StyleGlyph.None;
    bool enabled = true;
    CaptionButton element = (CaptionButton) elem;
    cq buttonType = element.ButtonKind;
    // A kind other than the four listed keeps StyleGlyph.None and enabled true.
    switch (buttonType)
    {
      case cq.b:
        // The minimize glyph depends on isMaximized and the maximize glyph on isMinimized, so each
        // shows a different glyph in its matching window state.
        glyph = (StyleGlyph) (this.isMaximized ? 25 : 16);
        enabled = this.minimizeEnabled;
        break;
      case cq.c:
        glyph = (StyleGlyph) (this.isMinimized ? 25 : 14);
        enabled = this.maximizeEnabled;
        break;
      case cq.d:
        glyph = StyleGlyph.CloseButton;
        enabled = this.closeEnabled;
        break;
      case cq.e:
        glyph = StyleGlyph.HelpButton;
        break;
    }
    Color color;
    // Pressed takes priority over hot; in every pane the button of kind cq.d gets its own pressed
    // color and brush.
    if (elem.IsPressed)
    {
      if (this.IsInAppMenuPane2 || this.IsInAppMenuPane)
      {
        if (buttonType == cq.d)
        {
          color = colorSet[StyleColor.FormPressedCloseButton];
          style.BackBrushProvider = ownerRibbonStyle.BrushSet.m_b(StyleBrush.FormPressedCloseButton);
        }
        else
        {
          color = colorSet[StyleColor.FormAppMenuPressedGlyph];
          style.BackBrushProvider = ownerRibbonStyle.BrushSet.m_b(StyleBrush.FormAppMenuPressedButton);
        }
      }
      else if (buttonType == cq.d)
      {
        color = colorSet[StyleColor.FormPressedCloseButton];
        style.BackBrushProvider = ownerRibbonStyle.BrushSet.m_b(StyleBrush.FormPressedCloseButton);
      }
      else
      {
        color = colorSet[StyleColor.FormPressedGlyph];
        style.BackBrushProvider = ownerRibbonStyle.BrushSet.m_b(StyleBrush.FormPressedButton);
      }
    }
    else if (elem.IsHot)
    {
      if (this.IsInAppMenuPane2 || this.IsInAppMenuPane)
      {
        if (buttonType == cq.d)
        {
          // In the hot state IsAllowedInForm selects between two color entries and two brush
          // entries.
          color = colorSet[(StyleColor) (!this.IsAllowedInForm ? 21 : 20)];
          style.BackBrushProvider = ownerRibbonStyle.BrushSet.m_b((StyleBrush) (!this.IsAllowedInForm ? 13 : 12));
        }
        else
        {
          color = colorSet[StyleColor.FormAppMenuHotGlyph];
          style.BackBrushProvider = ownerRibbonStyle.BrushSet.m_b(StyleBrush.FormAppMenuHotButton);
        }
      }
      else if (buttonType == cq.d)
      {
        color = colorSet[(StyleColor) (!this.IsAllowedInForm ? 21 : 20)];
        style.BackBrushProvider = ownerRibbonStyle.BrushSet.m_b((StyleBrush) (!this.IsAllowedInForm ? 13 : 12));
      }
      else
      {
        color = colorSet[(StyleColor) (!this.IsAllowedInForm ? 13 : 12)];
        style.BackBrushProvider = ownerRibbonStyle.BrushSet.m_b((StyleBrush) (!this.IsAllowedInForm ? 8 : 7));
      }
    }
    else
    {
      // Idle buttons set no BackBrushProvider here; the color index is chosen first by enabled,
      // then by RibbonRoot.p_ag.
      C1Ribbon ribbonControl = (C1Ribbon) this.RibbonItem.RibbonControl;
      if (this.IsInAppMenuPane2 || this.IsInAppMenuPane)
      {
        color = colorSet[(StyleColor) (!enabled ? 17 : (ribbonControl.RibbonRoot.p_ag ? 15 : 16))];
      }
      else
      {
        color = colorSet[(StyleColor) (!enabled ? 11 : (ribbonControl.RibbonRoot.p_ag ? 9 : 10))];
      }
    }
    // The glyph set's colored image is tried first; if it is null the button renders its own path
    // icon through ApplyGlyph, and if that also yields null BackImage stays null.
    style.BackImage = ownerRibbonStyle.GlyphSet.GetColored(glyph, color, style.RightToLeft);
    if (style.BackImage == null)
    {
      element.ApplyGlyph(glyph, ownerRibbonStyle, color);
      Image image = element.GetImage();
      if (image != null)
        style.BackImage = image;
    }
    // Only the top border is set, to the DPI-scaled FormButtonOffsetY, which pushes the glyph
    // down; ApplyStyle2 adds the same offset to the button height.
    style.Border = ((ISupportDpi) this.RibbonItem).LogicalToDeviceUnits(0, ownerRibbonStyle.ConstSet[StyleConst.FormButtonOffsetY], 0, 0);
    return true;
  }

  /// <summary>
  /// Sizes the area to the DPI-scaled title height, then shows, hides, enables and sizes each
  /// button from the stored flags; hidden buttons keep their previous size and style.
  /// </summary>
  internal override void ApplyStyle2(XStyleSet styleSet)
  {
    this.ReleaseButtonImages();
    RibbonStyle ribbonStyle = styleSet.p_b;
    this.Height = ((ISupportDpi) this.RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.FormTitleHeight]);
    this.Style = styleSet[XFormAreaStyles.WindowButtonArea];
    // All visible buttons share one size: FormButtonWidth wide and FormButtonOffsetY plus
    // FormButtonHeight tall, e.g. width 46, offset 2 and height 28 give 46 by 30 logical units
    // before DPI scaling.
    Size size = ((ISupportDpi) this.RibbonItem).LogicalToDeviceUnits(new Size(ribbonStyle.ConstSet[StyleConst.FormButtonWidth], ribbonStyle.ConstSet[StyleConst.FormButtonOffsetY] + ribbonStyle.ConstSet[StyleConst.FormButtonHeight]));
    Framework.ButtonElement helpButton = this.ContentElement;
    if (!this.showHelpButton)
    {
      helpButton.Visible = false;
    }
    else
    {
      helpButton.Size = size;
      helpButton.Style = styleSet[XFormAreaStyles.WindowButton];
      helpButton.Visible = true;
    }
    Framework.ButtonElement minimizeButton = this.TextImageRelation2;
    if (!this.showMinimizeButton)
    {
      minimizeButton.Visible = false;
    }
    else
    {
      minimizeButton.Enabled = this.minimizeEnabled;
      minimizeButton.Size = size;
      minimizeButton.Style = styleSet[XFormAreaStyles.WindowButton];
      minimizeButton.Visible = true;
      // Tooltip text follows the stored window state, so it refreshes only when ApplyStyle2 runs
      // again after UpdateWindowState.
      if (!this.isMaximized)
        minimizeButton.ToolTipText = C1.Win.Ribbon.Localization.Strings.WindowButtons.Minimize;
      else
        minimizeButton.ToolTipText = C1.Win.Ribbon.Localization.Strings.WindowButtons.RestoreUp;
    }
    Framework.ButtonElement maximizeButton = this.ItemKey;
    if (!this.showMaximizeButton)
    {
      maximizeButton.Visible = false;
    }
    else
    {
      maximizeButton.Enabled = this.maximizeEnabled;
      maximizeButton.Size = size;
      maximizeButton.Style = styleSet[XFormAreaStyles.WindowButton];
      maximizeButton.Visible = true;
      if (!this.isMinimized)
        maximizeButton.ToolTipText = C1.Win.Ribbon.Localization.Strings.WindowButtons.Maximize;
      else
        maximizeButton.ToolTipText = C1.Win.Ribbon.Localization.Strings.WindowButtons.RestoreDown;
    }
    Framework.ButtonElement closeButton = this.CloseButton;
    if (!this.showCloseButton)
    {
      closeButton.Visible = false;
    }
    else
    {
      closeButton.Enabled = this.closeEnabled;
      closeButton.Size = size;
      closeButton.Style = styleSet[XFormAreaStyles.WindowButton];
      closeButton.Visible = true;
    }
  }

  /// <summary>
  /// Each block runs only when its ownership flag is set and clears that flag first, so a repeated
  /// call does nothing for that button; the normal, hot and pressed back images are disposed and
  /// then set to null.
  /// </summary>
  private void ReleaseButtonImages()
  {
    if (this.helpImagesOwned)
    {
      this.helpImagesOwned = false;
      Framework.Style style = ((Framework.Element) this.ContentElement).Style;
      style.BackImage.Dispose();
      style.Hot.BackImage.Dispose();
      style.Pressed.BackImage.Dispose();
      ((IDisposable) this.ContentElement)?.Dispose();
      style.BackImage = (Image) null;
      style.Hot.BackImage = (Image) null;
      style.Pressed.BackImage = (Image) null;
    }
    if (this.minimizeImagesOwned)
    {
      this.minimizeImagesOwned = false;
      Framework.Style style = ((Framework.Element) this.TextImageRelation2).Style;
      style.BackImage.Dispose();
      style.Hot.BackImage.Dispose();
      style.Pressed.BackImage.Dispose();
      ((IDisposable) this.TextImageRelation2)?.Dispose();
      style.BackImage = (Image) null;
      style.Hot.BackImage = (Image) null;
      style.Pressed.BackImage = (Image) null;
    }
    if (this.maximizeImagesOwned)
    {
      this.maximizeImagesOwned = false;
      Framework.Style style = ((Framework.Element) this.ItemKey).Style;
      style.BackImage.Dispose();
      style.Hot.BackImage.Dispose();
      style.Pressed.BackImage.Dispose();
      ((IDisposable) this.ItemKey)?.Dispose();
      style.BackImage = (Image) null;
      style.Hot.BackImage = (Image) null;
      style.Pressed.BackImage = (Image) null;
    }
    if (!this.closeImagesOwned)
      return;
    this.closeImagesOwned = false;
    Framework.Style closeStyle = ((Framework.Element) this.CloseButton).Style;
    closeStyle.BackImage.Dispose();
    closeStyle.Hot.BackImage.Dispose();
    closeStyle.Pressed.BackImage.Dispose();
    ((IDisposable) this.CloseButton)?.Dispose();
    closeStyle.BackImage = (Image) null;
    closeStyle.Hot.BackImage = (Image) null;
    closeStyle.Pressed.BackImage = (Image) null;
  }

  /// <summary>
  /// Both checks walk the parent chain on every access; nothing is cached.
  /// </summary>
  private bool IsInAppMenuPane2 => this.GetParentOfType(typeof (AppMenuPane2)) != null;

  private bool IsInAppMenuPane => this.GetParentOfType(typeof (AppMenuPane)) != null;

  /// <summary>
  /// Does nothing without a host form; capture and the hot and pressed states are cleared before
  /// the host call so the button is not left drawn as pressed.
  /// </summary>
  private void OnHelpClick(object sender, EventArgs e)
  {
    IRibbonHostForm hostForm = ((C1Ribbon) this.RibbonItem.RibbonControl).HostForm;
    if (hostForm == null)
      return;
    Win32.ReleaseCapture();
    ((Framework.Element) this.ContentElement).IsPressed = false;
    ((Framework.Element) this.ContentElement).IsHot = false;
    hostForm.estb();
  }

  /// <summary>
  /// Same sequence as OnHelpClick for the button at Children[1], ending in the host form's xplg.
  /// </summary>
  private void OnMinimizeClick(object sender, EventArgs e)
  {
    IRibbonHostForm hostForm = ((C1Ribbon) this.RibbonItem.RibbonControl).HostForm;
    if (hostForm == null)
      return;
    Win32.ReleaseCapture();
    ((Framework.Element) this.TextImageRelation2).IsPressed = false;
    ((Framework.Element) this.TextImageRelation2).IsHot = false;
    hostForm.xplg();
  }

  /// <summary>
  /// Same sequence for the button at Children[2], ending in the host form's plty.
  /// </summary>
  private void OnMaximizeClick(object sender, EventArgs e)
  {
    IRibbonHostForm hostForm = ((C1Ribbon) this.RibbonItem.RibbonControl).HostForm;
    if (hostForm == null)
      return;
    Win32.ReleaseCapture();
    ((Framework.Element) this.ItemKey).IsPressed = false;
    ((Framework.Element) this.ItemKey).IsHot = false;
    hostForm.plty();
  }

  /// <summary>
  /// Same sequence for the button at Children[3], ending in the host form's srkf.
  /// </summary>
  private void OnCloseClick(object sender, EventArgs e)
  {
    IRibbonHostForm hostForm = ((C1Ribbon) this.RibbonItem.RibbonControl).HostForm;
    if (hostForm == null)
      return;
    Win32.ReleaseCapture();
    ((Framework.Element) this.CloseButton).IsPressed = false;
    ((Framework.Element) this.CloseButton).IsHot = false;
    hostForm.srkf();
  }

  /// <summary>
  /// Raises Click only for a left press and release that both pass its checks, tracked through
  /// isTracking, and can render its own glyph through a path icon renderer it owns.
  /// </summary>
  private class CaptionButton : Framework.ButtonElement, IDisposable
  {
    internal cq ButtonKind;
    private bool isTracking;
    private Framework.C1PathIcon icon;
    private Framework.PathIconRenderer renderer;
    private StyleGlyph currentGlyph;
    private bool disposed;

    internal CaptionButton(cq type)
      : base((Framework.Style) null, (object[]) null)
    {
      this.ButtonKind = type;
    }

    /// <summary>
    /// While a left press is tracked, each move sets IsHot and IsPressed together to the result of
    /// RibbonUtil.m_l for this button.
    /// </summary>
    public override void OnMouseMove(MouseEventArgs args)
    {
      base.OnMouseMove(args);
      if (!this.isTracking)
        return;
      this.IsHot = this.IsPressed = RibbonUtil.m_l((Framework.Element) this);
    }

    /// <summary>
    /// Ignored unless the button is enabled and already hot, so a press must follow a hover; only
    /// the left button starts tracking, though the base handler runs for any button.
    /// </summary>
    public override void OnMouseDown(MouseEventArgs args)
    {
      if (!this.IsEnabled || !this.IsHot)
        return;
      if (args.Button == MouseButtons.Left)
        this.isTracking = true;
      base.OnMouseDown(args);
    }

    public override void OnMouseUp(MouseEventArgs args)
    {
      // Click fires only when enabled, pressed, tracked from a left press and RibbonUtil.m_l is
      // true for this button; tracking ends on any left release, clicked or not.
      if (this.IsEnabled && this.IsPressed && args.Button == MouseButtons.Left && this.isTracking && RibbonUtil.m_l((Framework.Element) this))
        this.OnClick();
      if (args.Button != MouseButtons.Left)
        return;
      this.isTracking = false;
    }

    /// <summary>
    /// Losing capture cancels tracking, so a later release cannot raise a click.
    /// </summary>
    public override void OnMouseLostCapture(MouseEventArgs args) => this.isTracking = false;

    /// <summary>
    /// Rebuilds the icon and renderer only when the glyph changes, disposing the old renderer;
    /// color, device DPI and direction are updated on every call, with the renderer built at 96 DPI
    /// and then given the device DPI.
    /// </summary>
    public void ApplyGlyph(StyleGlyph glyph, RibbonStyle ribbonStyle, Color color)
    {
      if (this.currentGlyph != glyph)
      {
        this.currentGlyph = glyph;
        this.icon = ribbonStyle.GlyphSet.CreateIcon(glyph);
        this.renderer?.Dispose();
        this.renderer = new Framework.PathIconRenderer(this.icon, 96);
      }
      this.renderer.Color = color;
      this.renderer.DeviceDpi = this.GetDeviceDPI();
      this.renderer.RightToLeft = this.RightToLeft;
    }

    /// <summary>
    /// Returns null when ApplyGlyph has never created a renderer.
    /// </summary>
    public Image GetImage() => this.renderer?.GetImage();

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize((object) this);
    }

    /// <summary>
    /// Only the first call has an effect; disposing releases the renderer and resets currentGlyph
    /// so a later ApplyGlyph with any glyph other than None builds a new one.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (this.disposed)
        return;
      if (disposing)
      {
        this.renderer?.Dispose();
        this.currentGlyph = StyleGlyph.None;
      }
      this.disposed = true;
    }
  }
}
