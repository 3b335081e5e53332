/*
 * Renders one combo box drop-down item as an HTML element and exposes it to keyboard, mouse and UI
 * Automation. The constructor takes margins, corners and the selection view from the owning
 * ComboBoxControl's item style, then builds HTML from the item through UpdateHtml. Enter,
 * releasing Space after it was pressed, a left mouse-up after a press, and UIA Invoke all raise
 * Clicked. UIA selection calls write the owner's SelectedItem directly. Render draws a highlight
 * over the HTML content when the item is hot and either selected or pressed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Automation.Provider;
using C1.Framework;
using C1.Framework.Html;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;
using C1.Win.Accessibility.Items.BaseInterfaces;
using C1.Win.Input;

internal class ComboBoxItemElement : C1.Framework.Html.HtmlElement, DropDownListItem, IDisposable, IToolTipElement, IUiaSelectionItemProvider, IUiaScrollItemProvider, IUiaInvokeProvider
{
  private readonly ComboBoxItem _item;
  private readonly ComboBoxControl _button;
  private readonly SelectionView _selectionView;

  public ComboBoxItemElement(ComboBoxItem item, ComboBoxControl button, IDictionary imageDictionary, bool hotEnabled)
    : base(new C1.Framework.Style(item), hotEnabled)
  {
    ImageDictionary = imageDictionary;
    _item = item;
    _button = button;

    // style
    Style.Name = "Item";
    Style.Padding = LayoutDefaults.DefaultMargin;
    Style.ChildSpacing = new System.Drawing.Size(2, 0);
    Style.Margins = button.Styles.Item.Margins;
    Style.Corners = button.Styles.Item.Corners;

    // Read once here, so later changes to the owner's item style do not reach this element.
    _selectionView = button.Styles.Item.SelectionView;
    HitTestable = true;
    // Must run after _item and _button are assigned, because UpdateHtml reads both.
    UpdateHtml();
  }

  public virtual void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual new void Dispose(bool disposing)
  {
    // The flag makes repeated Dispose calls unregister and dispose the style only once.
    if (_disposed) return;

    if (disposing)
    {
      ElementRegistry.Unregister(this);
      Style?.Dispose();
    }
    _disposed = true;
  }

  // IToolTipElement implementation: provide ToolTipText
  public string ToolTipText
  {
    get
    {
      string text = Text;
      // In HtmlPattern mode the tooltip is the raw display text. Otherwise it is the visible plain
      // text wrapped in a one-cell table.
      if (_button.ItemMode == ComboBoxItemMode.HtmlPattern)
      {
        return _item.DisplayText;
      }
      return "<table><tr><td>" + text + "</td></tr></table>";
    }
  }

  public string Text
  {
    // Built from the rendered child elements, so it reflects what is shown, not the item's source
    // text.
    get { return GetInnerText(this); }
  }

  public void UpdateHtml()
  {
    // Html mode formats only the display text with the pattern; other modes also pass the item's
    // HtmlTag.
    if (this._button.ItemMode == ComboBoxItemMode.Html)
    {
      Html = NullValues.GetItemForHtmlDisplay(this._item.DisplayText, this._button.GetHtmlPattern());
    }
    else
    {
      Html = NullValues.GetItemForDisplay(this._item.HtmlTag, this._item.DisplayText, this._button.GetHtmlPattern());
    }
  }

  #region DropDownListItem

  public Element AsElement()
  {
    return this;
  }

  public ComboBoxItem GetItem()
  {
    return _item;
  }

  #endregion

  // events
  public event EventHandler HotStateChanged;

  private void OnHotChanged()
  {
    HotStateChanged?.Invoke(this, EventArgs.Empty);
  }

  public event EventHandler Clicked;

  private void OnClick()
  {
    Clicked?.Invoke(this, EventArgs.Empty);
  }

  /// <summary>
  /// Clears the dirty flag on direct children and on this element; deeper descendants are left as
  /// they are.
  /// </summary>
  public void ResetDirty()
  {
    foreach (Element child in Children)
    {
      child.SetDirty(false);
    }
    SetDirty(false);
  }

  public UiaListItem CreateUiaListItem(UiaItem parent)
  {
    return new UiaListItem(this, this, parent, null, null, this, this, null, null, _item);
  }

  #region Event handling and overriding

  /// <summary>
  /// Left empty, so the base handler does not run for this item.
  /// </summary>
  public override void OnMouseEnter(EventArgs e)
  {
  }

  public override void OnMouseLeave(EventArgs e)
  {
  }

  /// <summary>
  /// Enter clicks at once, while Space only marks the item pressed; the click for Space comes on
  /// key-up.
  /// </summary>
  public override void OnKeyDown(KeyEventArgs e)
  {
    if (e.KeyCode == Keys.Enter && !e.Handled)
    {
      OnClick();
      e.Handled = true;
    }
    if (e.KeyCode == Keys.Space && !e.Handled)
    {
      IsPressed = true;
      e.Handled = true;
    }
    base.OnKeyDown(e);
  }

  public override void OnKeyUp(KeyEventArgs e)
  {
    // Space clicks only if the item is still pressed. Escape drops the pressed state without
    // clicking.
    if (e.KeyCode == Keys.Space && !e.Handled && IsPressed)
    {
      OnClick();
      IsPressed = false;
      e.Handled = true;
    }
    if (e.KeyCode == Keys.Escape && !e.Handled)
    {
      IsPressed = false;
      e.Handled = true;
    }
    base.OnKeyUp(e);
  }

  public override void OnMouseUp(MouseEventArgs e)
  {
    // Clicks only when a press is pending and the left button is released; the base handler is not
    // called.
    if (IsPressed && e.Button == System.Windows.Forms.MouseButtons.Left)
    {
      OnClick();
      IsPressed = false;
    }
  }

  public override void Render(System.Drawing.Graphics graphics, System.Drawing.Rectangle rect)
  {
    base.Render(graphics, rect);
    // custom paint
    HighlightSelection(graphics, rect);
  }

  private void HighlightSelection(Graphics graphics, Rectangle rect)
  {
    if (_selectionView == SelectionView.None)
      return;

    if (IsEnabled && IsHot)
    {
      // Being hot alone draws nothing; the item must also be the owner's selected item or
      // currently pressed.
      if (_button.SelectedItem == _item || IsPressed)
      {
        ComboBoxItemsView container = GetParent<ComboBoxItemsView>();
        // Removes the margins so the highlight covers the content area, not the outer spacing.
        rect = Style.Margins.Deflate(rect);
        DrawUtil.DrawHighlightSelector(rect, graphics, container.GetUiaListItem(this), RightToLeft, IsPressed);
      }
    }
  }

  protected override void OnStateChanged(ElementFlags changed)
  {
    base.OnStateChanged(changed);
    // hot changed
    if (IsHot != ((changed & ElementFlags.Hot) == ElementFlags.Hot))
    {
      OnHotChanged();
    }
  }

  /// <summary>
  /// Walks visible children depth-first. Text elements add their text, and other elements are
  /// searched recursively, so an invisible element hides its whole subtree. Text in Wingdings or
  /// Webdings fonts is skipped because those elements draw icons.
  /// </summary>
  private string GetInnerText(C1.Framework.Element element)
  {
    var sb = new System.Text.StringBuilder();

    if (element.Children != null)
    {
      foreach (Element child in element.Children)
      {
        if (child.IsVisible)
        {
          if (child is C1.Framework.TextElement)
          {
            // do not display text from font elements with icons
            if (child.Style == null || (child.Style != null && child.Style.Font != null && child.Style.Font.Name != "Wingdings" &&
                                                               child.Style.Font.Name != "Webdings"))
            {
              string txt = ((C1.Framework.TextElement)child).Text;
              sb.Append(txt);
            }
          }
          else
          {
            sb.Append(GetInnerText(child));
          }
        }
      }
    }
    return sb.ToString();
  }

  #endregion Event handling and overriding

  #region IUiaSelectionItemProvider implementation

  /// <summary>
  /// The item counts as selected only when it is the owner's SelectedItem.
  /// </summary>
  bool IUiaSelectionItemProvider.IsSelected => _button.SelectedItem == _item;

  IRawElementProviderSimple IUiaSelectionItemProvider.SelectionContainer => ((XView)HostControl).GetUiaItem(false, null);

  void IUiaSelectionItemProvider.AddToSelection()
  {
    _button.SelectedItem = _item;
  }

  void IUiaSelectionItemProvider.RemoveFromSelection()
  {
    // Clears the owner's selection as a whole, whichever item is selected.
    _button.SelectedItem = null;
  }

  void IUiaSelectionItemProvider.Select()
  {
    _button.SelectedItem = _item;
  }

  #endregion IUiaSelectionItemProvider implementation

  #region IUiaScrollItemProvider implementation

  void IUiaScrollItemProvider.ScrollIntoView()
  {
    var xView = HostControl as XView;
    // Does nothing when the host is not an XView.
    xView?.ScrollIntoView(this);
  }

  #endregion IUiaScrollItemProvider implementation

  #region IUiaInvokeProvider

  void IUiaInvokeProvider.Invoke()
  {
    // Raises Clicked just as Enter or a mouse click does.
    OnClick();
  }

  #endregion IUiaInvokeProvider

  bool _disposed;

  #region DropDownListItem Members

  /// <summary>
  /// Explicit members forward to the base element's flags.
  /// </summary>
  bool DropDownListItem.IsHot { get => IsHot; set => IsHot = value; }

  bool DropDownListItem.IsDirty => IsDirty;

  bool DropDownListItem.Visible { get => Visible; set => Visible = value; }

  #endregion DropDownListItem Members
}
