/*
 * Hosts a ColorTabPanel element inside an auto-sizing view with no scroll bars, so the element can
 * serve as popup content. Color, enabled and focusable state, wrap navigation, styling and
 * measurement are forwarded to that element unchanged. The element's SelectedColorChanged is
 * raised again with this panel as sender. Keyboard input is routed through IsInputKey to the
 * element's navigation handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;
using C1.Win.Themes;

internal class ColorDropDownPanel : XView, IColorSource, IColorHolder, IPopupContent, IFontPickerHost
{
  private ColorTabPanel _widget;

  #region ctor
  public ColorDropDownPanel()
  {
    HandleElementFocus = true;
    Name = "Drop down color panel";
    BorderStyle = System.Windows.Forms.BorderStyle.None;
    ScrollBars = System.Windows.Forms.ScrollBars.None;
    AutoSizeElement = AutoSizeElement.Both;

    // The inner element is created here and is not reassigned anywhere else in this class, so the
    // forwarding members below use _widget without a null check.
    _widget = new ColorTabPanel();
    _widget.SelectedColorChanged += _WidgetColorChanged;
    Element = _widget;
  }
  #endregion

  public event EventHandler SelectedColorChanged;

  #region Event handlers
  private void _WidgetColorChanged(object sender, EventArgs e)
  {
    SelectedColorChanged?.Invoke(this, e);
  }
  #endregion
  #region Properties
  public Color Color
  {
    get { return _widget.Color; }
    set { _widget.Color = value; }
  }
  #endregion
  #region Methods
  public void SetWrapNavigation(bool wrap)
  {
    _widget.SetWrapNavigation(wrap);
  }

  public void SetItemsEnabled(bool enabled)
  {
    _widget.SetItemsEnabled(enabled);
  }

  public void SetItemsFocusable(bool focusable)
  {
    _widget.SetItemsFocusable(focusable);
  }

  public void ApplyStyle(BaseStyle style, int dpi)
  {
    _widget.ApplyStyle(style, dpi);
  }

  public Size GetPreferredSize()
  {
    return _widget.MeasureContent(Size);
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing)
    {
      // Unsubscribing removes the element's reference back to this panel, which the handler
      // delegate would otherwise keep.
      _widget.SelectedColorChanged -= _WidgetColorChanged;
    }
    base.Dispose(disposing);
  }
  protected override bool IsInputKey(Keys keyData)
  {
    // Arrow keys and Enter trigger navigation and are reported as input keys. Tab and Shift+Tab
    // return whatever the element's tab handlers report, and in ColorTabPanel those always return
    // true. Every other key also returns true.
    switch (keyData)
    {
      case Keys.Up:
        _widget.HandleUpKey();
        break;
      case Keys.Down:
        _widget.HandleDownKey();
        break;
      case Keys.Left:
        _widget.HandleLeftKey();
        break;
      case Keys.Right:
        _widget.HandleRightKey();
        break;
      case Keys.Enter:
        _widget.ActivateSelection();
        break;
      case Keys.Shift | Keys.Tab:
        return _widget.HandleTabBackward();
      case Keys.Tab:
        return _widget.HandleTabForward();
    }
    return true;
  }

  protected override void OnMouseMove(MouseEventArgs e)
  {
    base.OnMouseMove(e);
    _widget.OnMouseMove(e);
  }

  protected override UiaItem CreateUiaItem(UiaItem owner = null)
  {
    // The panel is exposed to UI Automation as a tab whose container is the element, and the
    // element supplies the tab items through ISupportUiaContainer.
    return new UiaTab(this, _widget, _widget, null, owner, FindForm());
  }
  #endregion
}
