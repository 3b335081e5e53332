/*
 * Builds the drop-down side of a split button: a text box view, and a drop-down panel that scrolls
 * a column of item elements and styles them by state. SplitButtonDropDownPanel places a
 * DropDownStackPanel with custom arrow buttons over a SplitItemsPanel. ApplyStyle creates the
 * named styles that GetActualStyle later looks up and UpdateStyle copies into dynamic themes.
 * SplitItemsPanel lays its children out as one column of equal width. Through SplitElementList it
 * raises ChildrenChangedEvent when its list changes or is replaced.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Input;
using C1.Win.Input.Base.Views;
using C1.Win.Input.Localization;
using C1.Win.Input.Styles;
using C1.Win.Themes;
using C1.Win.Util;
using C1.Win.Accessibility;

#pragma warning disable 618, 659

/// <summary>
/// Text box view built with a null argument to its base; its editor element is made on request and
/// kept in _editorElement.
/// </summary>
internal class SplitTextBoxView : InputEditorViewBase2, IHotInvalidator, IAppearanceOwner, IDisposable, ITextBoxBaseView, IInputEditorViewBase, ISupportUiaContainer
{
  InputTextBoxElement _editorElement;

  protected override IInputEditorElement GetEditorElement()
  {
    // Each call makes a new element and overwrites the field, so the field holds only the latest
    // one.
    _editorElement = new InputTextBoxElement(this);
    return _editorElement;
  }

  public SplitTextBoxView()
    : base(null)
  {
  }

  #region IHotInvalidator Members

  /// <summary>
  /// Reads and writes the view's own IsHot, so both names share one hot state.
  /// </summary>
  bool IHotInvalidator.IsHotState
  {
    get
    {
      return IsHot;
    }
    set
    {
      IsHot = value;
    }
  }

  void IHotInvalidator.Invalidate()
  {
    Invalidate();
  }
  #endregion

  #region ITextBoxBaseView Members

  bool ITextBoxBaseView.Focused
  {
    get { return Focused; }
  }

  #endregion
}

#region ** split button ui classes
internal class SplitButtonDropDownPanel : InputPanel, IDropDownView
{
  /// <summary>
  /// Both scroll values are only stored for IDropDownView; nothing in this class reads them.
  /// </summary>
  int _scrollOffset;
  int _scrollPosition;
  readonly DropDownStackPanel _ScrollPanel;
  readonly BasePanel _panel;
  long _flags;
  readonly RowPanel _previousBtn;
  readonly RowPanel _nextBtn;

  public SplitButtonDropDownPanel(IDropDownOwner owner)
  {
    _ScrollPanel = new DropDownStackPanel(owner)
    {
      ForceScrollButtons = false,
      Style = new Style()
      {
        HorizontalAlignment = Alignment.Center
      },
      ScrollStep = 5,
      ScrollDelay = 200,  //ms
      ScrollInterval = 50,  //ms
      ScrollDelayHover = 200 //ms
    };
    _panel = new SplitItemsPanel();

    // previous button inside the parent's panel
    C1PathIcon iconPrev = ButtonIcons.UpArrow;
    iconPrev.Size = LayoutDefaults.SmallArrowSize;
    _previousBtn = new RowPanel();
    _previousBtn.Children.Add(IconElement.CreateElement(iconPrev));
    // The default contents are cleared so only the up-arrow row is shown in the button.
    _ScrollPanel.ButtonPrevious.Children.Clear();
    _ScrollPanel.ButtonPrevious.Style = new Style()
    {
      HorizontalAlignment = Alignment.Left,
      Padding = new Thickness(0, 5),
      Border = new Thickness(1),
    };
    // Hot and HotPressed start as clones of the base style, so ApplyStateStyles can later set
    // colors and corners on each state separately.
    _ScrollPanel.ButtonPrevious.Style.Hot = _ScrollPanel.ButtonPrevious.Style.Clone() as Style;
    _ScrollPanel.ButtonPrevious.Style.HotPressed = _ScrollPanel.ButtonPrevious.Style.Clone() as Style;
    _ScrollPanel.ButtonPrevious.Children.Add(_previousBtn);

    // next button
    C1PathIcon iconDown = ButtonIcons.DownArrow;
    iconDown.Size = LayoutDefaults.SmallArrowSize;
    _nextBtn = new RowPanel();
    _nextBtn.Children.Add(IconElement.CreateElement(iconDown));
    _ScrollPanel.ButtonNext.Children.Clear();
    // The next button copies the previous button's alignment, padding and border through a clone.
    _ScrollPanel.ButtonNext.Style = _ScrollPanel.ButtonPrevious.Style.Clone() as Style;
    _ScrollPanel.ButtonNext.Children.Add(_nextBtn);

    // The scroll panel fills the drop-down and scrolls the items panel as its content.
    this.AddChild(_ScrollPanel, DockStyle.Fill);
    _ScrollPanel.ContentElement = _panel;
  }

  /// <summary>
  /// For "Item" the checks run in order: disabled, then pressed or explicitly selected, then hot,
  /// then default. Pressed items choose between HotPressed and Pressed by this panel's IsHot, not
  /// the item's own. For example, an enabled, explicitly selected item while the pointer is over
  /// the drop-down gets ItemHotPressed.
  /// </summary>
  protected override Style GetActualStyle(string styleName, Element element)
  {
    if (styleName == "Item")
    {
      ItemContentElement item = element as ItemContentElement;
      Style style = GetStyle("ItemDefault");
      if (!element.IsEnabled)
        style = GetStyle("ItemDisabled");
      else if (element.IsPressed || item.IsExplicitSelected)
        style = GetStyle(IsHot ? "ItemHotPressed" : "ItemPressed");
      else if (element.IsHot)
        style = GetStyle("ItemHot");

      return style;
    }
    else if (styleName == "IconPanel")
    {
      // The icon style depends on the Checked state of the enclosing item, not on the icon element
      // itself.
      ItemContentElement item = (ItemContentElement)element.GetParentOfType(typeof(ItemContentElement));
      Style style = GetStyle("IconDefault");
      if (item.Checked)
        style = GetStyle("IconChecked");
      return style;
    }
    else if (styleName == "SeparatorLine")
    {
      return GetStyle("SeparatorLine");
    }
    // Other names return null, and UpdateStyle passes them to the base instead.
    return null;
  }

  /// <summary>
  /// The panel border is set to 1 and scaled to device DPI, then the whole style is scaled for the
  /// given dpi. After that the scroll buttons, the named state styles and every item are styled.
  /// </summary>
  public void ApplyStyle(BaseStyle style, int dpi)
  {
    SplitButtonStyles standardStyle = style as SplitButtonStyles;

    if (Style == null)
      Style = new Style();
    standardStyle.DropDown.ApplyToStyle(Style);
    Style.Border = ScaleToDeviceDPI(new Thickness(1));
    Style.Font = standardStyle.Font;
    Style.Corners = standardStyle.DropDown.Corners;
    DpiHelper.ScaleToDPI(Style, dpi);

    ApplyStateStyles(_ScrollPanel.ButtonNext, standardStyle);
    ApplyStateStyles(_ScrollPanel.ButtonPrevious, standardStyle);

    standardStyle.Item.Default.ApplyToStyle(CreateStyle("ItemDefault"));
    standardStyle.Item.Hot.ApplyToStyle(CreateStyle("ItemHot"));
    standardStyle.Item.Pressed.ApplyToStyle(CreateStyle("ItemPressed"));
    standardStyle.Item.HotPressed.ApplyToStyle(CreateStyle("ItemHotPressed"));
    standardStyle.Item.Disabled.ApplyToStyle(CreateStyle("ItemDisabled"));
    // IconDefault is created with no settings; only IconChecked takes the icon style, plus a
    // border of 1.
    CreateStyle("IconDefault");
    Style iconChecked = CreateStyle("IconChecked");
    standardStyle.Item.Icon.ApplyToStyle(iconChecked);
    iconChecked.Border = 1;

    // separator style
    Style separator = CreateStyle("SeparatorLine");
    separator.BackColor = standardStyle.Item.SeparatorColor;

    // apply parent's item styles
    foreach (var item in _panel.Children)
    {
      ItemContentElement ie = item as ItemContentElement;
      if (ie != null)
        ApplytemStyles(ie, standardStyle);
    }
  }

  /// <summary>
  /// Recurses into each item's drop-down list, so items in nested lists at any depth get the same
  /// styles.
  /// </summary>
  void ApplytemStyles(ItemContentElement ie, SplitButtonStyles style)
  {
    ie.ApplyStyle(style);

    foreach (SplitButtonItem item in ie.GetDropDownList().Items)
      ApplytemStyles(item._itemElement, style);
  }

  /// <summary>
  /// All three states share the control's corners; each state takes back and border colors from its
  /// matching state style.
  /// </summary>
  void ApplyStateStyles(Element element, SplitButtonStyles standardStyle)
  {
    element.Style.Corners = standardStyle.Corners;
    element.Style.Hot.Corners = standardStyle.Corners;
    element.Style.HotPressed.Corners = standardStyle.Corners;

    ApplyStyleFromState(element.Style, standardStyle.Default);
    ApplyStyleFromState(element.Style.Hot, standardStyle.Hot);
    ApplyStyleFromState(element.Style.HotPressed, standardStyle.HotPressed);

  }

  static void ApplyStyleFromState(Style style, StateElementStyle state)
  {
    style.BackColor = state.BackColor;
    style.BorderColor = state.BorderColor;
  }

  /// <summary>
  /// Item and icon themes take brush, border, border brush and fore color from the resolved style.
  /// Separators take only the background brush.
  /// </summary>
  protected override bool UpdateStyle(DynamicStyle theme, Element element)
  {
    if (theme.Name == "Item" || theme.Name == "IconPanel")
    {
      Style style = GetActualStyle(theme.Name, element);
      theme.BackBrushProvider = style.BackBrushProvider;
      theme.Border = style.Border;
      theme.BorderBrush = style.BorderBrush;
      theme.ForeColor = style.ForeColor;
      return true;
    }
    else if (theme.Name == "SeparatorLine")
    {
      Style style = GetActualStyle(theme.Name, element);
      theme.BackBrushProvider = style.BackBrushProvider;
      return true;
    }
    return base.UpdateStyle(theme, element);
  }

  #region IDropDownView
  /// <summary>
  /// Items added here go into a SplitElementList, so each change raises ChildrenChangedEvent on the
  /// items panel.
  /// </summary>
  public ElementList ContentItems
  {
    get { return _panel.Children; }
  }

  public int ScrollOffset
  {
    get { return _scrollOffset; }
    set { _scrollOffset = value; }
  }

  public int ScrollPosition
  {
    get { return _scrollPosition; }
    set { _scrollPosition = value; }
  }

  /// <summary>
  /// View's container, that provides scrollable button's panel.
  /// </summary>
  public DropDownStackPanel ScrollButtons
  {
    get { return _ScrollPanel; }
  }

  public ScrollablePanel ScrollHost
  {
    get { return ScrollButtons.ScrollablePanel; }
  }

  /// <summary>
  /// Button's panel with button items.
  /// </summary>
  public BasePanel ContentPanel
  {
    get { return _panel; }
  }

  public long Flags
  {
    get { return _flags; }
    set { _flags = value; }
  }


  public Element GetElement()
  {
    return this;
  }

  /// <summary>
  /// Scrolls the item into view now and also records it as pending on the stack panel.
  /// </summary>
  public void EnsureVisible(Element item)
  {
    ScrollHost.ScrollIntoView(item);
    _ScrollPanel.SetPendingElement(item);
  }
  #endregion

  #region IDropDownView Members

  Style IDropDownView.ViewStyle { get { return Style; } }
  bool IDropDownView.ViewRightToLeft { get { return RightToLeft; } set { RightToLeft = value; } }

  #endregion
}

internal class SplitItemsPanel : BasePanel
{
  public event EventHandler ChildrenChangedEvent;

  public SplitItemsPanel()
  {
    _children = new SplitElementList(this);
    (_children as SplitElementList).ListChangedEvent += OnListChanged;
  }
  void OnListChanged(object sender, EventArgs e)
  {
    if (null != ChildrenChangedEvent)
      ChildrenChangedEvent(this, EventArgs.Empty);
  }

  /// <summary>
  /// Two passes. The first resets widths to -1 and lays out visible children at natural size to
  /// find the widest. The second gives every visible child that width and stacks them downward. For
  /// example, widths 80, 120 and 100, each 20 high, end at 120 wide, at Y 0, 20 and 40, for a
  /// 120x60 panel.
  /// </summary>
  public override void Layout(Graphics g)
  {
    if (!IsDirty)
      return;
    int maxWidth = 0;
    Size computedSize = Size.Empty;

    foreach (Element e in Children)
    {
      // Hidden children also get width -1 but are not laid out or placed.
      e.Width = -1;
      if (e.Visible)
      {
        e.Layout(g);
        maxWidth = Math.Max(e.Width, maxWidth);
      }
    }

    Point point = Point.Empty;
    foreach (Element e in Children)
    {
      if (!e.Visible)
        continue;
      e.Width = maxWidth;
      e.Location = point;
      e.Layout(g);
      point.Y += e.Height;
      computedSize.Height += e.Height;
    }
    computedSize.Width = maxWidth;

    SizeToContent(g, false, computedSize);
    SetDirty(false);
  }

  public override ElementList Children
  {
    get { return _children; }
    // Only a SplitElementList is accepted; any other list throws. The old list's handler is
    // removed before the swap, and the event is raised once for the replacement.
    set
    {
      if (value as SplitElementList == null)
        throw new Exception(Strings.ExceptionMessages.ExpectedSplitElementList);
      if (_children != null)
        (_children as SplitElementList).ListChangedEvent -= OnListChanged;
      _children = value;
      if (ChildrenChangedEvent != null)
        ChildrenChangedEvent(this, EventArgs.Empty);
      (value as SplitElementList).ListChangedEvent += OnListChanged;
    }
  }

}

internal class SplitElementList : ElementList
{
  public SplitElementList(Element parent) : base(parent)
  {
  }

  public event EventHandler ListChangedEvent;

  /// <summary>
  /// Subscribers are told of the change before the base list handling runs.
  /// </summary>
  protected override void OnListChanged()
  {
    if (ListChangedEvent != null)
      ListChangedEvent(this, EventArgs.Empty);
    base.OnListChanged();
  }
}
#endregion
#pragma warning restore 618, 659
