/*
 * Builds the tabbed body of the color drop-down: a tab strip with System, Web and Custom headers
 * over two preset color lists and a custom color pane. Only one of the three is visible at a time.
 * A change in any palette goes to SetSelectedColor, which stores the color, pushes it to all three
 * palettes and raises SelectedColorChanged, while setting Color from outside updates the palettes
 * without raising it. Keyboard navigation moves the selection within the active list or hands off
 * to the custom pane, and UI Automation sees a tab control whose tab items each expose their
 * palette.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;
using C1.Win.Accessibility.Items.BaseInterfaces;
using C1.Win.Input.Pickers.ColorPicker.Styles;
using C1.Win.Themes;
using C1.Win.Util;

internal class ColorTabPanel : ColumnPanel, IStyledElement, IFontPickerHost, IColorSource, IColorHolder, IPopupContent, IColorPicker, IUiaSelectionProvider, ISupportUiaContainer
{
  #region Fields
  private Color m_selectedColor;
  private bool _wrapNavigation;
  private TabStripPanel _headerPanel;
  private ColorTabItem _systemButton;
  private ColorTabItem _webButton;
  private ColorTabItem _customButton;
  private ColorList _systemPalette;
  private ColorList _webPalette;
  private CustomColorPane _customPalette;
  private bool _isFinalized;
  #endregion

  #region ctor
  public ColorTabPanel()
  {
    Style = new Style();
    AddPalette(_systemPalette = new ColorList());
    // Each preset list is filled from a ColorPalettes list, and navigation relies on this:
    // GetActiveColors returns that same source list, so list indexes and colors.Count must stay in
    // step.
    ColorPalettes.Instance.SystemColors.ForEach(_systemPalette.AddColor);
    AddPalette(_webPalette = new ColorList());
    ColorPalettes.Instance.WebColors.ForEach(_webPalette.AddColor);
    AddCustomPalette(_customPalette = new CustomColorPane());
    AddHeaderPanel(_headerPanel = new TabStripPanel());

    _headerPanel.AddItem(_systemButton = new ColorTabItem("System"));
    _headerPanel.AddItem(_webButton = new ColorTabItem("Web"));
    _headerPanel.AddItem(_customButton = new ColorTabItem("Custom"));
    // System is the starting tab. The three palettes are shown and hidden only in
    // HeaderPanelOnActiveButtonChanged.
    _headerPanel.ActiveButton = _systemButton;
    _systemButton.Focusable = true;
    _webButton.Focusable = true;
    _customButton.Focusable = true;
    _systemButton.ShowFocusRectangle = false;
    _webButton.ShowFocusRectangle = false;
    _customButton.ShowFocusRectangle = false;

    // Choosing a custom color moves keyboard focus to the Custom tab header.
    _customPalette.CustomColorSelected = (sender, eventArgs) =>
    {
      _customButton.Focus();
    };

    Children.Add(_headerPanel);
    Children.Add(_systemPalette);
    Children.Add(_webPalette);
    Children.Add(_customPalette);
  }
  private void AddHeaderPanel(TabStripPanel headerPanel)
  {
    headerPanel.Changed += HeaderPanelOnActiveButtonChanged;
  }
  private void RemoveHeaderPanel(TabStripPanel headerPanel)
  {
    headerPanel.Changed -= HeaderPanelOnActiveButtonChanged;
  }
  private void AddPalette(IChangeNotifier palette)
  {
    palette.Changed += PaletteOnColorChanged;
  }
  private void RemovePalette(IChangeNotifier palette)
  {
    palette.Changed -= PaletteOnColorChanged;
  }
  private void AddCustomPalette(IColorSource palette)
  {
    palette.SelectedColorChanged += PaletteOnColorChanged;
  }
  private void RemoveCustomPalette(IColorSource palette)
  {
    palette.SelectedColorChanged -= PaletteOnColorChanged;
  }
  private void HeaderPanelOnActiveButtonChanged(object sender, EventArgs eventArgs)
  {
    // When a preset list becomes visible it is laid out again; the custom pane is only shown.
    if (_headerPanel.ActiveButton == _systemButton)
    {
      _systemPalette.Visible = true;
      _systemPalette.UpdateLayout();
      _webPalette.Visible = false;
      _customPalette.Visible = false;
      return;
    }

    if (_headerPanel.ActiveButton == _webButton)
    {
      _systemPalette.Visible = false;
      _webPalette.Visible = true;
      _webPalette.UpdateLayout();
      _customPalette.Visible = false;
      return;
    }

    if (_headerPanel.ActiveButton == _customButton)
    {
      _systemPalette.Visible = false;
      _webPalette.Visible = false;
      _customPalette.Visible = true;
      return;
    }
  }
  #endregion

  public Size MeasureContent(Size size)
  {
    // The size comes from the custom pane alone. The pane gets -1 width and height and is laid
    // out, the preset lists get its resulting size, and the header is stretched to its width, so
    // every tab occupies the same area. Example: if Style.Inflate adds nothing, a 240x180 pane and
    // a 28-high header give 240x208.
    SetDirty(true, false);
    _customPalette.Width = -1;
    _customPalette.Height = -1;
    _customPalette.Layout();
    _systemPalette.Size = _customPalette.Size;
    _webPalette.Size = _customPalette.Size;
    _headerPanel.Width = _customPalette.Width;
    _headerPanel.Height = -1;
    _headerPanel.Layout();

    Layout();
    Size result = Style.Inflate(_customPalette.Size);
    result.Height += _headerPanel.Height;
    return result;
  }

  public event EventHandler SelectedColorChanged;
  #region Properties
  public Color Color
  {
    get
    {
      return m_selectedColor;
    }

    set
    {
      SetSelectedColor(value, false);
    }
  }

  public bool IsFinalized
  {
    get { return _isFinalized; }
    private set { _isFinalized = value; }
  }
  #endregion
  #region Methods
  #region Event handlers
  /// <summary>
  /// isSync skips the equality check, so a change that comes from a palette or from
  /// ActivateSelection is always sent to all palettes and can raise the event. An outside setter
  /// call with an equal ARGB value returns early, and setter calls never raise
  /// SelectedColorChanged.
  /// </summary>
  private void SetSelectedColor(Color value, bool isRaiseColorChanged, bool isSync = false)
  {
    if (!isSync && m_selectedColor.ToArgb() == value.ToArgb())
    {
      return;
    }
    m_selectedColor = value;
    _systemPalette.Color = value;
    _webPalette.Color = value;
    _customPalette.Color = value;
    if (isRaiseColorChanged)
    {
      OnColorChanged(EventArgs.Empty);
    }
  }
  private void OnColorChanged(EventArgs e)
  {
    SelectedColorChanged?.Invoke(this, e);
  }
  private void PaletteOnColorChanged(object sender, EventArgs eventArgs)
  {
    // sender is the palette that changed, and the cast requires it to implement IColorHolder.
    SetSelectedColor(((IColorHolder)sender).Color, true, true);
  }
  #endregion
  public void SetItemsEnabled(bool enabled)
  {
    _systemPalette.SetItemsEnabled(enabled);
    _webPalette.SetItemsEnabled(enabled);
    _customPalette.SetItemsEnabled(enabled);
  }
  public void SetItemsFocusable(bool focusable)
  {
    _systemPalette.SetItemsFocusable(focusable);
    _webPalette.SetItemsFocusable(focusable);
    _customPalette.SetItemsFocusable(focusable);
  }
  public void ApplyStyle(BaseStyle style, int dpi)
  {
    ColorPickerStyles colorPickerStyles = style as ColorPickerStyles;
    if (colorPickerStyles != null)
    {
      // Padding is cleared after the theme is applied, so Style.Inflate in MeasureContent adds no
      // drop-down padding. Child panels receive the style even when it is not ColorPickerStyles.
      colorPickerStyles.DropDown.ApplyToStyle(Style);
      Style.Padding = Thickness.Empty;
      DpiHelper.ScaleToDPI(Style, dpi);
      Style.Font = colorPickerStyles.Font;
    }
    _headerPanel.ApplyStyle(style, dpi);
    _systemPalette.ApplyStyle(style, dpi);
    _webPalette.ApplyStyle(style, dpi);
    _customPalette.ApplyStyle(style, dpi);
  }

  protected override void FinalizeUI()
  {
    // The IsFinalized guard keeps repeated calls from unsubscribing or unregistering a second
    // time.
    if (!IsFinalized)
    {
      IsFinalized = true;
      RemoveHeaderPanel(_headerPanel);
      RemovePalette(_systemPalette);
      RemovePalette(_webPalette);
      RemoveCustomPalette(_customPalette);
      base.FinalizeUI();
      ColorPickerRegistry.Unregister(this);
    }
  }

  #region Accessibility
  IEnumerable<UiaItem> ISupportUiaContainer.GetInnerItems(UiaItem owner)
  {
    List<UiaItem> items = new List<UiaItem>();
    UiaTabItem tabItem = owner as UiaTabItem;
    if (tabItem != null)
    {
      // The tab item's UIA Name decides which palette becomes its single child. The case strings
      // match those passed to the header buttons' constructors.
      switch (tabItem.GetPropertyValue(AutomationElementIdentifiers.NameProperty.Id)?.ToString())
      {
        case "System":
          items.Add(new UiaList(_systemPalette, _systemPalette, _systemPalette, owner, null, "List of system colors", null, _systemPalette));
          break;
        case "Web":
          items.Add(new UiaList(_webPalette, _webPalette, _webPalette, owner, null, "List of web colors", null, _webPalette));
          break;
        case "Custom":
          items.Add(new UiaPane(_customPalette, _customPalette, owner, null, null, null, null, "List of custom colors", null, null));
          break;
      }
    }
    // The tab itself gets the three header buttons as its tab items, which are named from their
    // Text.
    if (owner is UiaTab)
    {
      items.Add(new UiaTabItem(_systemButton, this, _systemButton, owner, null, _systemButton.Text, null, _systemButton));
      items.Add(new UiaTabItem(_webButton, this, _webButton, owner, null, _webButton.Text, null, _webButton));
      items.Add(new UiaTabItem(_customButton, this, _customButton, owner, null, _customButton.Text, null, _customButton));
    }
    return items;
  }

  bool IUiaSelectionProvider.CanSelectMultiple
  {
    get { return false; }
  }

  bool IUiaSelectionProvider.IsSelectionRequired
  {
    get { return true; }
  }

  IRawElementProviderSimple[] IUiaSelectionProvider.GetSelection()
  {
    // Selection is single and required, and the returned array always has one entry: the cached
    // UIA item for the active header button.
    IRawElementProviderSimple[] selection = new UiaItem[] { UiaItem.FindUiaItemInCache(_headerPanel.ActiveButton) };
    return selection;
  }
  #endregion

  #region Navigation
  public void SetWrapNavigation(bool wrap)
  {
    _wrapNavigation = wrap;
  }

  private List<Color> GetActiveColors()
  {
    // Stays null on the Custom tab, which makes the preset-list navigation below do nothing there.
    List<Color> colors = null;
    if (_headerPanel.ActiveButton == _systemButton)
    {
      colors = ColorPalettes.Instance.SystemColors;
    }
    else if (_headerPanel.ActiveButton == _webButton)
    {
      colors = ColorPalettes.Instance.WebColors;
    }
    return colors;
  }

  private ColorList GetActivePalette()
  {
    ColorList palette = null;
    if (_headerPanel.ActiveButton == _systemButton)
    {
      palette = _systemPalette;
    }
    else if (_headerPanel.ActiveButton == _webButton)
    {
      palette = _webPalette;
    }
    return palette;
  }

  private ElementList ActiveItems
  {
    // Walks down two levels of first children from the list to reach the swatch elements. It is
    // null when no preset list is active.
    get { return GetActivePalette()?.Children[0]?.Children[0]?.Children; }
  }

  private void ClearHotItems()
  {
    // Clears IsHot on every color item of the active list, so no hover highlight left by the mouse
    // remains after keyboard navigation.
    foreach (object item in ActiveItems)
    {
      ComboBoxColorItem colorItem = item as ComboBoxColorItem;
      if (colorItem != null)
      {
        colorItem.IsHot = false;
      }
    }
  }

  public void MoveSelectionUp()
  {
    List<Color> colors = GetActiveColors();
    if (colors == null)
    {
      return;
    }
    ColorList palette = GetActivePalette();
    if (palette == null)
    {
      return;
    }
    // Example with 10 colors: index 0 moves to 9 only when wrapping is on, otherwise it stays at
    // 0, and index 4 moves to 3.
    int index = palette.SelectedIndex;
    if (index == 0 && _wrapNavigation)
    {
      palette.SelectIndex(colors.Count - 1);
    }
    else if (index > 0)
    {
      palette.SelectIndex(index - 1);
    }
    palette.UpdateLayout();
    ClearHotItems();
  }

  public void MoveSelectionDown()
  {
    List<Color> colors = GetActiveColors();
    if (colors == null)
    {
      return;
    }
    ColorList palette = GetActivePalette();
    if (palette == null)
    {
      return;
    }
    int index = palette.SelectedIndex;
    // Example with 10 colors: index 9 moves to 0 only when wrapping is on, and index 4 moves to 5.
    if (index < colors.Count - 1)
    {
      palette.SelectIndex(index + 1);
    }
    else if (index == colors.Count - 1 && _wrapNavigation)
    {
      palette.SelectIndex(0);
    }
    palette.UpdateLayout();
    ClearHotItems();
  }

  public void ActivateSelection()
  {
    ColorList palette = GetActivePalette();
    if (palette?.CurrentItem == null)
    {
      return;
    }
    palette.CurrentItem.Focus();
    // Commits the current swatch as the selected color and raises SelectedColorChanged, even if
    // the color is unchanged.
    SetSelectedColor(palette.CurrentItem.Color, true, true);
  }

  public void FocusNextTab()
  {
    // Wraps around the header buttons. Example: with 3 tabs, index 2 moves to 0.
    _headerPanel.SelectedIndex = (_headerPanel.SelectedIndex + 1) % _headerPanel.Children.Count;
    _headerPanel.ActiveButton.Focus();
  }

  public void FocusPreviousTab()
  {
    // Example: with 3 tabs, index 0 wraps to 2.
    int index = _headerPanel.SelectedIndex - 1;
    if (index < 0)
    {
      index = _headerPanel.Children.Count - 1;
    }
    _headerPanel.SelectedIndex = index;
    _headerPanel.ActiveButton.Focus();
  }

  public bool HandleTabForward()
  {
    // On the Custom tab the pane gets the first chance to move focus among its own parts; Tab
    // moves to another header only when the pane returns false.
    if (_headerPanel.ActiveButton == _customButton && _customPalette.HandleTabForward())
    {
      return true;
    }
    if (_headerPanel.SelectedIndex >= 0)
    {
      FocusNextTab();
    }
    // Always returns true, so the hosting view keeps treating Tab as an input key.
    return true;
  }

  public bool HandleTabBackward()
  {
    if (_headerPanel.ActiveButton == _customButton && _customPalette.HandleTabBackward())
    {
      return true;
    }
    if (_headerPanel.SelectedIndex >= 0)
    {
      FocusPreviousTab();
    }
    return true;
  }

  public bool HandleUpKey()
  {
    if (_headerPanel.ActiveButton == _customButton)
    {
      return _customPalette.HandleUpKey();
    }
    MoveSelectionUp();
    return true;
  }

  public bool HandleDownKey()
  {
    if (_headerPanel.ActiveButton == _customButton)
    {
      return _customPalette.HandleDownKey();
    }
    MoveSelectionDown();
    return true;
  }

  public bool HandleRightKey()
  {
    // Left and Right act only in the custom pane. On the preset tabs they are reported as handled
    // and do nothing.
    return _headerPanel.ActiveButton != _customButton || _customPalette.HandleRightKey();
  }

  public bool HandleLeftKey()
  {
    return _headerPanel.ActiveButton != _customButton || _customPalette.HandleLeftKey();
  }

  public override void OnMouseMove(MouseEventArgs e)
  {
    base.OnMouseMove(e);
    Element element = HitTest(e.Location);
    // Hovering over a color item selects it in the active list by its position among its siblings,
    // so the mouse and the keyboard share one selection.
    if (!(element is ComboBoxColorItem))
    {
      return;
    }
    ColorList palette = GetActivePalette();
    if (palette == null)
    {
      return;
    }
    int index = element.Parent.Children.IndexOf(element);
    if (index >= 0)
    {
      palette.SelectIndex(index);
    }
  }
  #endregion

  #region IStyledElement
  Style IStyledElement.ElementStyle
  {
    get
    {
      return Style;
    }
    set
    {
      Style = value;
    }
  }
  #endregion

  #endregion
}
