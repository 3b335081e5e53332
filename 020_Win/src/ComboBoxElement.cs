/*
 * Implements the visual element behind a ribbon combo box: an optional image and label, then a
 * panel holding an editable TextBox (or a read-only text element) and a drop-down arrow button
 * whose popup is a ScrollableDropDownPane of item buttons. Two item references drive selection:
 * _CheckItem is the committed selection and _ListItem is the highlighted entry in the open list.
 * Both are mirrored by index into ComboBox.ComboItems and announced through ComboBox events.
 * EnsureItems scans the items lazily whenever ItemsLoaded is false, rebuilding the enabled-button
 * list, the autocomplete strings and the page metrics. Key, mouse and focus events from the inner
 * TextBox flow through HandleKeyDown and HandleKeyPress into navigation, type-ahead and append
 * matching, and edits end in _CommitEdit or RevertEdit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Ribbon;

internal class ComboBoxElement : RibbonElementBase, IRibbonComboHost
{
  #region Fields

  /// <summary>
  /// Icon cell that exists only while the menu layout is active; _SetDefaultLayout sets it back to
  /// null, so MenuImageRow can return null.
  /// </summary>
  private RowPanel _InnerPanel;
  private ComboPanelElement _ComboPanel;
  private ComboTextElement _ComboTextPanel;
  private RibbonTextElement _Label;
  private ComboTextBoxElement _Edit;
  private RibbonTextElement _BoxText;
  private Element _DropDownArrow;
  /// <summary>
  /// Host view on which a non-empty tooltip was last registered for the inner TextBox, kept so that
  /// registration can be removed when the TextBox moves to another host.
  /// </summary>
  private XView _OldToolTipOuter;
  private System.Windows.Forms.HorizontalAlignment _Alignment;
  private int _PanelLeftMargin;
  /// <summary>
  /// Text restored by RevertEdit; captured when the TextBox gains focus and refreshed each time a
  /// user edit is committed.
  /// </summary>
  private string _OldText;
  /// <summary>
  /// Committed selection; its position in DropDownPane.ItemElements is what SelectedIndex reports.
  /// </summary>
  private XRibbonButton _CheckItem;
  /// <summary>
  /// Entry highlighted (drawn pressed) in the open list; it can differ from _CheckItem while the
  /// list is dropped.
  /// </summary>
  private XRibbonButton _ListItem;
  /// <summary>
  /// First and last visible pane elements as of the last RebuildItems, used as the top and bottom
  /// when measuring list heights.
  /// </summary>
  private Element _FirstVisibleChild;
  private Element _LastVisibleChild;
  /// <summary>
  /// When set, the next TextChanged runs append matching instead of plain matching, and
  /// SelectButton keeps the type-ahead prefix.
  /// </summary>
  private bool _ArtificialUserAction;
  /// <summary>
  /// Set only while _ToggleDropDown opens the list, so OnDeactivated skips its selection update
  /// during the open.
  /// </summary>
  private bool _SuspendDropDownClosing;
  /// <summary>
  /// Reentrancy guard for EnsureItems while a scan is in progress.
  /// </summary>
  private bool _Filling;
  /// <summary>
  /// Whether the text of the current selection has already been written to the TextBox since the
  /// selection last changed; _AcceptCheckText does its text step only while this is false.
  /// </summary>
  private bool _CheckTextAccepted;
  private bool _AutoCompleteConfigured;
  /// <summary>
  /// True only while AutoCompleteMode is Suggest; together with _InactivateAutoCompleteConfig and a
  /// parented TextBox it decides whether native TextBox suggestions are switched on.
  /// </summary>
  private bool _ExtendedSuggesting;
  private bool _InactivateAutoCompleteConfig;
  /// <summary>
  /// Cleared when visibility changes; while false, the next EnsureItems rescans the pane.
  /// </summary>
  private bool _ItemsLoaded;
  private bool _HasImageItem;
  private bool _IsEditable;
  private ScrollableDropDownPane _DropDownPane;
  /// <summary>
  /// -1 means the label sizes itself; otherwise a width in logical units that is scaled for DPI
  /// before use.
  /// </summary>
  private int _LabelWidth = -1;
  /// <summary>
  /// Prefix typed so far in the non-editable style; reset on focus, on most selections and on every
  /// commit.
  /// </summary>
  private string _SearchText = string.Empty;
  /// <summary>
  /// Items moved per PageUp or PageDown, the multiplier for Ctrl+wheel scrolling, and the number of
  /// items GetPageHeight measures.
  /// </summary>
  private int _PageStep = 8;
  private ComboBoxAutoCompleteMode _AutoCompleteModeEx = ComboBoxAutoCompleteMode.Append;
  /// <summary>
  /// Texts of the enabled buttons, in list order, used as the custom source for native suggestions.
  /// </summary>
  private readonly AutoCompleteStringCollection _AutocompleteStrings =
      new AutoCompleteStringCollection();
  /// <summary>
  /// Visible, enabled buttons of the pane in list order; all navigation and text matching walks
  /// this list rather than ItemElements.
  /// </summary>
  private readonly List<XRibbonButton> _Buttons = new List<XRibbonButton>();

  #endregion

  #region Constructor

  internal ComboBoxElement(IRibbonItem item)
    : base(item)
  {
  }

  #endregion

  #region Initialize

  protected override void Initialize()
  {
    base.Initialize();
    // The flag is set directly, not through SetEditable, so the matching visibility of _Edit and
    // _BoxText has to be set by hand below.
    IsEditable = true;
    _Label = new RibbonTextElement(null);
    _Edit = new ComboTextBoxElement(this);
    _BoxText = new RibbonTextElement(this);
    _DropDownArrow = new Element();
    _ComboPanel = new ComboPanelElement(this);
    _ComboTextPanel = new ComboTextElement(this);

    // Builds the tree: image, label and combo panel side by side; the panel holds the text area
    // (TextBox plus read-only text, with only one visible at a time) and MainButton, which carries
    // the arrow.
    Children.Add(ImageElement);
    Children.Add(_Label);
    Children.Add(_ComboPanel);
    _ComboPanel.Children.Add(_ComboTextPanel);
    _ComboPanel.Children.Add(MainButton);
    _ComboTextPanel.Children.Add(_Edit);
    _ComboTextPanel.Children.Add(_BoxText);
    MainButton.Children.Add(_DropDownArrow);

    _Label.Visible = false;
    _BoxText.Text = string.Empty;
    _BoxText.Width = 80;
    _BoxText.Visible = false;

    // Handlers attach to the real TextBox control because focus and keystrokes go to it, not to
    // the element.
    Control editBox = _Edit.TextBox;
    editBox.KeyDown += _Edit_KeyDown;
    editBox.KeyPress += _Edit_KeyPress;
    editBox.KeyUp += _Edit_KeyUp;
    editBox.GotFocus += _Edit_GotFocus;
    editBox.LostFocus += _Edit_LostFocus;
    // Leave goes to the same handler as LostFocus; the handler's TextImageRelation2 check keeps a
    // second call from raising LostFocus twice.
    editBox.Leave += _Edit_LostFocus;
    editBox.TextChanged += _Edit_TextChanged;
    editBox.MouseWheel += _Edit_MouseWheel;
    editBox.MouseDown += _Edit_MouseDown;
    editBox.MouseUp += _Edit_MouseUp;
    editBox.ParentChanged += _Edit_ParentChanged;
  }

  #endregion

  #region Common

  public override bool CanBeAddedToQat
  {
    get { return true; }
  }

  internal override bool IsInQatPane
  {
    // Returns the flag that _SetMenuLayout sets and _SetDefaultLayout clears.
    get { return ButtonOffsetX; }
  }

  bool IRibbonComboHost.Focused
  {
    get { return base.Focused; }
  }

  RibbonItem IRibbonComboHost.RibbonItem
  {
    get { return (RibbonItem)RibbonItem; }
  }

  internal override void CollectExtraItems(List<RibbonItemInfo> result)
  {
    RibbonUtil.AddRange(result, DropDownPane.GetItemList(ItemListType.ExtraItems));
  }

  #endregion

  #region Properties

  internal ComboTextBoxElement TextBoxElement
  {
    get { return _Edit; }
  }

  internal bool ItemsLoaded
  {
    get { return _ItemsLoaded; }
    set { _ItemsLoaded = value; }
  }

  internal bool HasImageItem
  {
    get { return _HasImageItem; }
    set { _HasImageItem = value; }
  }

  internal bool IsEditable
  {
    get { return _IsEditable; }
    set { _IsEditable = value; }
  }

  internal ScrollableDropDownPane DropDownPane
  {
    get { return _DropDownPane; }
    private set { _DropDownPane = value; }
  }

  internal ElementList PaneItems
  {
    get { return DropDownPane.ItemElements; }
  }

  internal ElementList PaneSecondaryItems
  {
    get { return DropDownPane.ExtraItemElements; }
  }

  internal List<XRibbonButton> EnabledButtons
  {
    get { return _Buttons; }
  }

  /// <summary>
  /// Reports DropDown when editable and DropDownList otherwise; setting any style other than
  /// DropDownList makes the box editable.
  /// </summary>
  internal RibbonComboBoxStyle DropDownStyle
  {
    get { return IsEditable ? RibbonComboBoxStyle.DropDown : RibbonComboBoxStyle.DropDownList; }
    set { SetEditable(value != RibbonComboBoxStyle.DropDownList); }
  }

  internal ComboBoxAutoCompleteMode AutoCompleteMode
  {
    get { return _AutoCompleteModeEx; }
    set
    {
      // Suggest is turned off under the old mode and back on only if the new mode is Suggest, so
      // the TextBox's native autocomplete follows the mode.
      if (_AutoCompleteModeEx != value)
      {
        _DisableSuggest();
        _AutoCompleteModeEx = value;
        _EnableSuggest();
      }
    }
  }

  /// <summary>
  /// The index counts every element of ItemElements (hidden, disabled and non-button ones
  /// included), not the position in EnabledButtons; it is -1 when nothing is selected.
  /// EnsureItems(true) may first match the current text to an item.
  /// </summary>
  internal int SelectedIndex
  {
    get
    {
      EnsureItems(true);
      if (_CheckItem != null)
        return DropDownPane.ItemElements.IndexOf(_CheckItem);
      return -1;
    }
  }

  /// <summary>
  /// Sets the selection silently: no text change, no event and no sync to ComboItems. A negative
  /// value clears it, and an element that is not an XRibbonButton also leaves it null.
  /// </summary>
  internal void SetSelectedIndex(int value)
  {
    EnsureItems(false);

    if (value < 0)
    {
      _CheckItem = null;
      return;
    }

    _CheckItem = DropDownPane.ItemElements[value] as XRibbonButton;
  }

  internal XRibbonButton SelectedButton
  {
    get
    {
      EnsureItems(true);
      return _CheckItem;
    }
  }

  internal int DroppedIndex
  {
    get
    {
      EnsureItems(true);
      if (_ListItem != null)
        return DropDownPane.ItemElements.IndexOf(_ListItem);
      return -1;
    }
  }

  /// <summary>
  /// Silent counterpart for the highlight: it does not press the button, scroll or raise
  /// DroppedIndexChanged.
  /// </summary>
  internal void SetDroppedIndex(int value)
  {
    EnsureItems(false);

    if (value < 0)
    {
      _ListItem = null;
      return;
    }
    _ListItem = DropDownPane.ItemElements[value] as XRibbonButton;
  }

  internal XRibbonButton DroppedButton
  {
    get
    {
      EnsureItems(true);
      return _ListItem;
    }
    set
    {
      // The old entry is unpressed, the new one highlighted without scrolling, and
      // DroppedIndexChanged is raised once per real change.
      if (_ListItem != value)
      {
        if (_ListItem != null)
          _ListItem.SetButtonPressed(false);

        _SetListItem(value, false);

        ComboBox.RaiseDroppedIndexChanged();
      }
    }
  }

  internal TextBox EditTextBox
  {
    get { return _Edit.TextBox; }
  }

  internal bool TextBoxEditing
  {
    get { return _Edit.Editing; }
    set { _Edit.Editing = value; }
  }

  internal override string ToolTip
  {
    get { return base.ToolTip; }
    set
    {
      // If the host view has changed, the registration is first removed from the view that held
      // it, then the new text is registered on the current host. The host is remembered only for
      // non-empty text, so an empty tooltip needs no later cleanup.
      if (base.ToolTip != value)
      {
        base.ToolTip = value;
        XView v = HostControl as XView;
        if (v != _OldToolTipOuter && _OldToolTipOuter != null)
        {
          if (_OldToolTipOuter.ShowToolTips)
            _OldToolTipOuter.EffectiveTooltip.SetToolTipInt(EditTextBox, null);
          _OldToolTipOuter = null;
        }
        if (v != null && v.ShowToolTips)
        {
          v.EffectiveTooltip.SetToolTipInt(EditTextBox, value);
          if (!string.IsNullOrEmpty(value))
          {
            _OldToolTipOuter = v;
            return;
          }
          _OldToolTipOuter = null;
        }
      }
    }
  }

  internal RowPanel MenuImageRow
  {
    get { return _InnerPanel; }
  }

  #endregion

  #region Label

  internal string Label
  {
    get { return _Label.Text; }
    set
    {
      if (_Label.Text != value)
      {
        _Label.Text = value;
        // The label takes space only when it has text; in the menu layout the restyle below is
        // skipped.
        _Label.Visible = value.Length > 0;
        if (!ButtonOffsetX)
          RefreshStyle();
      }
    }
  }

  internal RowPanel GetComboPanel()
  {
    return _ComboPanel;
  }

  #endregion

  #region TextBox access

  internal string Text
  {
    get { return EditTextBox.Text; }
  }

  #endregion

  #region Text Alignment

  internal System.Windows.Forms.HorizontalAlignment TextAlignment
  {
    get { return _Alignment; }
    set
    {
      if (_Alignment != value)
      {
        _Alignment = value;
        RefreshStyle();
      }
    }
  }

  #endregion

  #region Width

  internal int LabelWidth
  {
    // Reports -1 whenever the label sizes itself, whatever width is stored.
    get { return !_Label.AutoWidth ? _LabelWidth : -1; }
    set
    {
      if (LabelWidth != value)
      {
        _LabelWidth = value;
        // The logical value is stored, and the DPI-scaled value becomes the element width;
        // RescaleConstantsForDpi repeats this when DPI changes.
        _Label.Width = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(value);
        RefreshIfVisible();
      }
    }
  }

  internal int PanelLeftMargin
  {
    get { return _PanelLeftMargin; }
    set
    {
      if (_PanelLeftMargin != value)
      {
        _PanelLeftMargin = value;
        RefreshIfVisible();
      }
    }
  }

  internal int TextBoxWidth
  {
    get { return _Edit.TextWidth; }
    set
    {
      if (_Edit.TextWidth != value)
      {
        // _Edit keeps the width in logical units while the read-only text element gets device
        // units, so both text styles take the same space.
        _Edit.TextWidth = value;
        _BoxText.Width = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(value);
        RefreshIfVisible();
      }
    }
  }

  #endregion

  #region Text Filling Variants

  internal string TextBoxValue
  {
    get { return _Edit.Value; }
    set { _Edit.Value = value; }
  }

  internal int PageStep
  {
    get { return _PageStep; }
    set { _PageStep = value; }
  }

  #endregion

  #region Text & ComboPanel

  internal void SetDisplayText(string text)
  {
    // CloseButton is raised around the writes so _Edit_TextChanged ignores this programmatic
    // change. Both text elements get the same text, so switching editability shows the same value.
    CloseButton = true;
    EditTextBox.Text = text;
    _BoxText.Text = text;
    CloseButton = false;
  }

  #endregion

  #region SelectButton

  internal void SelectButton(XRibbonButton item, bool focus)
  {
    EnsureItems(false);
    // Type-ahead and append matching call in with _ArtificialUserAction set, which keeps the typed
    // prefix; any other selection starts a new one.
    if (!_ArtificialUserAction)
      ClearTypeAhead();
    if (_CheckItem != item)
    {
      // With the list open, the highlight follows the new selection and is scrolled into view.
      if (_ListItem != item && IsDroppedDown)
      {
        if (_ListItem != null)
          _ListItem.SetButtonPressed(false);
        _SetListItem(item, true);
        ComboBox.RaiseDroppedIndexChanged();
      }
      _CheckItem = item;
      int index = -1;
      if (item != null)
        index = DropDownPane.ItemElements.IndexOf(item);
      ComboBox.ComboItems.SetSelectedIndex(index, this);
      _CheckTextAccepted = false;
      // With items loaded, the text is written before SelectedIndexChanged fires and focusing
      // happens after it. The second call only focuses, because the first call set
      // _CheckTextAccepted. That first call passes clearIfNoItem false, so selecting null leaves
      // the text in place. Without loaded items, the text is written (or cleared for null) and
      // focused before the event.
      if (ItemsLoaded)
      {
        _AcceptCheckText(false, false);
        ComboBox.RaiseSelectedIndexChanged();
        _AcceptCheckText(focus, true);
        return;
      }
      _AcceptCheckText(focus, true);
      ComboBox.RaiseSelectedIndexChanged();
      return;
    }
    // The same item was chosen again: its text is rewritten only if the TextBox differs, e.g.
    // "apple" typed while "Apple" is selected (it matched case-insensitively) becomes "Apple".
    string checkText = item != null ? item.Text : string.Empty;
    if (EditTextBox.Text != checkText)
    {
      _CheckTextAccepted = false;
      _AcceptCheckText(focus, true);
      return;
    }
    // The text already matches: when focus is requested, a pending user edit is committed and
    // focus returns to the TextBox.
    if (focus && IsEditedByUser)
    {
      _CommitEdit(false);
      FocusHostTextBox(EditTextBox);
    }
  }

  #endregion

  #region Filling

  internal void EnsureItems(bool matchText)
  {
    // Scans at most once per load, and _Filling stops reentry from the matching and events the
    // scan triggers. RebuildItems marks the items loaded only when a ribbon control is attached,
    // so a detached element rescans on every call.
    if (!ItemsLoaded && !_Filling)
    {
      _Filling = true;
      RebuildItems();
      if (matchText)
        MatchTextToItem(false);
      _Filling = false;
      ClearTypeAhead();
    }
  }

  internal void RebuildItems()
  {
    _FirstVisibleChild = null;
    _LastVisibleChild = null;
    HasImageItem = false;
    EnabledButtons.Clear();
    // Suggest is switched off before the string collection is cleared and refilled, so the TextBox
    // is detached from it during the change; _EnableSuggest re-applies it at the end.
    _DisableSuggest();
    _AutocompleteStrings.Clear();

    RibbonStyle style = null;
    IRibbonControl rControl = RibbonItem.RibbonControl;
    if (rControl != null)
      style = rControl.XStyleSet.Owner;

    foreach (Element b in DropDownPane.ItemElements)
    {
      // Hidden elements are skipped entirely. Visible but disabled buttons still count as first or
      // last visible for measuring, but they are left out of EnabledButtons and the autocomplete
      // strings.
      if (!b.Visible)
        continue;
      if (_FirstVisibleChild == null)
        _FirstVisibleChild = b;
      _LastVisibleChild = b;
      XRibbonButton button = b as XRibbonButton;
      if (button != null)
      {
        if (rControl != null)
          button.UpdateImages(style, StyleImagePalette.DropDown);

        button.OnSizingChanged();

        // HasImageItem becomes true if any visible button has CloseButton set.
        if (button.CloseButton)
          HasImageItem = true;

        if (button.Enabled)
        {
          EnabledButtons.Add(button);
          _AutocompleteStrings.Add(button.Text);
        }
      }
    }
    _EnableSuggest();
    ItemsLoaded = rControl != null;
  }

  internal int GetPageHeight()
  {
    // Measures from the top of the first visible element to the bottom of the PageStep-th enabled
    // button; e.g. PageStep 8 with 20 enabled buttons measures down to EnabledButtons[7]. If
    // PageStep is 0 or at least the button count, it measures down to the last visible element,
    // and it returns 0 when nothing is visible.
    XView v = Popup.View;
    if (_FirstVisibleChild != null && _LastVisibleChild != null)
    {
      int top = v.GetBounds(_FirstVisibleChild).Top;
      int bottom;
      if (_PageStep > 0 && _PageStep < EnabledButtons.Count)
        bottom = v.GetBounds(EnabledButtons[_PageStep - 1]).Bottom;
      else
        bottom = v.GetBounds(_LastVisibleChild).Bottom;
      return bottom - top;
    }
    return 0;
  }

  internal int GetItemsHeight()
  {
    // Full height of the visible list, from the first to the last visible element.
    XView v = Popup.View;
    if (_FirstVisibleChild != null && _LastVisibleChild != null)
    {
      int top = v.GetBounds(_FirstVisibleChild).Top;
      return v.GetBounds(_LastVisibleChild).Bottom - top;
    }
    return 0;
  }

  internal void MatchTextToItem(bool notify)
  {
    XRibbonButton oldCheckItem = _CheckItem;
    XRibbonButton oldListItem = _ListItem;
    // Any highlight is dropped first, and ComboItems is told the dropped index is now -1.
    if (_ListItem != null)
    {
      _ListItem.SetButtonPressed(false);
      ComboBox.ComboItems.SetDroppedIndex(-1, this);
      _ListItem = null;
    }
    string text = Text;
    _CheckItem = null;
    // Case-insensitive whole-text match against enabled buttons in order, so the first of
    // duplicate texts wins and empty text selects nothing. A match becomes both the selection and
    // a highlight scrolled into view.
    if (!string.IsNullOrEmpty(text))
    {
      foreach (XRibbonButton button in EnabledButtons)
      {
        if (string.Compare(button.Text, text, true) == 0)
        {
          _SetListItem(button, true);
          _CheckItem = button;
          break;
        }
      }
    }
    int index = -1;
    if (_CheckItem != null)
      index = DropDownPane.ItemElements.IndexOf(_CheckItem);
    ComboBox.ComboItems.SetSelectedIndex(index, this);
    // DroppedIndexChanged is raised whenever the highlight changed; SelectedIndexChanged is raised
    // only when notify is set and the selection actually changed.
    if (oldListItem != _ListItem)
      ComboBox.RaiseDroppedIndexChanged();
    if (notify && oldCheckItem != _CheckItem)
      ComboBox.RaiseSelectedIndexChanged();
  }

  #endregion

  #region Navigation

  internal void SelectNextItem()
  {
    // Works from the highlight while dropped and from the selection otherwise, and does nothing
    // while the TextBox is in edit mode. With 5 buttons and the current one at 4, next is 5, which
    // equals Count, so it stays on 4. With nothing current, it starts at the first button.
    EnsureItems(true);
    if (!TextBoxEditing && EnabledButtons.Count > 0)
    {
      int index = 0;
      XRibbonButton current = IsDroppedDown ? _ListItem : _CheckItem;
      if (current != null)
      {
        int next = EnabledButtons.IndexOf(current) + 1;
        if (next < EnabledButtons.Count)
          index = next;
        else if (next == EnabledButtons.Count)
          index = EnabledButtons.Count - 1;
      }
      SelectButton(EnabledButtons[index], false);
      // After each keyboard-driven move, the pane is stamped with the current UTC ticks.
      DropDownPane.Timestamp = DateTime.UtcNow.Ticks;
    }
  }

  internal void SelectPreviousItem()
  {
    EnsureItems(true);
    if (!TextBoxEditing && EnabledButtons.Count > 0)
    {
      int index = 0;
      XRibbonButton current = IsDroppedDown ? _ListItem : _CheckItem;
      if (current != null)
      {
        // Before the first button, or with nothing current, it lands on index 0.
        int previous = EnabledButtons.IndexOf(current) - 1;
        if (previous >= 0)
          index = previous;
      }
      SelectButton(EnabledButtons[index], false);
      DropDownPane.Timestamp = DateTime.UtcNow.Ticks;
    }
  }

  internal void SelectFirstItem()
  {
    EnsureItems(true);
    if (!TextBoxEditing && EnabledButtons.Count > 0)
    {
      SelectButton(EnabledButtons[0], false);
      DropDownPane.Timestamp = DateTime.UtcNow.Ticks;
    }
  }

  internal void SelectLastItem()
  {
    EnsureItems(true);
    if (!TextBoxEditing && EnabledButtons.Count > 0)
    {
      SelectButton(EnabledButtons[EnabledButtons.Count - 1], false);
      DropDownPane.Timestamp = DateTime.UtcNow.Ticks;
    }
  }

  internal void SelectPageDown()
  {
    EnsureItems(true);
    if (!TextBoxEditing && EnabledButtons.Count > 0)
    {
      int index = 0;
      XRibbonButton current = IsDroppedDown ? _ListItem : _CheckItem;
      if (current != null)
      {
        // e.g. PageStep 8 with 20 buttons: from 3 it goes to 11, from 15 it would reach 23 and so
        // clamps to 19.
        int next = EnabledButtons.IndexOf(current) + _PageStep;
        if (next < EnabledButtons.Count)
          index = next;
        else if (next >= EnabledButtons.Count)
          index = EnabledButtons.Count - 1;
      }
      SelectButton(EnabledButtons[index], false);
      DropDownPane.Timestamp = DateTime.UtcNow.Ticks;
    }
  }

  internal void SelectPageUp()
  {
    EnsureItems(true);
    if (!TextBoxEditing && EnabledButtons.Count > 0)
    {
      int index = 0;
      XRibbonButton current = IsDroppedDown ? _ListItem : _CheckItem;
      if (current != null)
      {
        // e.g. PageStep 8: from 12 it goes to 4, from 5 it would reach -3 and so falls back to 0.
        int previous = EnabledButtons.IndexOf(current) - _PageStep;
        if (previous >= 0)
          index = previous;
      }
      SelectButton(EnabledButtons[index], false);
      DropDownPane.Timestamp = DateTime.UtcNow.Ticks;
    }
  }

  internal void ClearTypeAhead()
  {
    _SearchText = string.Empty;
  }

  #endregion

  #region Search In Ribbon

  protected XRibbonButton FindButtonByText(string input, bool fromCurr)
  {
    // Case-insensitive prefix match on the first input.Length characters: "ap" matches "Apple" but
    // not "Map". With fromCurr, the search starts at the selected item itself (so it can return it
    // again) and skips earlier ones. Empty input returns null without loading items.
    if (!string.IsNullOrEmpty(input))
    {
      EnsureItems(true);
      int from = 0;
      if (fromCurr && _CheckItem != null)
        from = Math.Max(0, EnabledButtons.IndexOf(_CheckItem));
      for (int i = from; i < EnabledButtons.Count; ++i)
      {
        XRibbonButton b = EnabledButtons[i];
        if (string.Compare(
          b.Text, 0, input, 0, input.Length, true) == 0)
          return b;
      }
    }
    return null;
  }

  #endregion

  #region Keyboard

  internal void HandleKeyDown(KeyEventArgs e)
  {
    switch (e.KeyCode)
    {
      // Enter writes the selected item's text, commits, refocuses and raises Clicked; Enter with
      // modifiers is passed on.
      case Keys.Enter:
        if (e.Modifiers != Keys.None)
          return;
        _AcceptCheckText(true, false);
        RaiseClicked();
        break;
      // Escape restores the pre-edit text and closes the list, then either reselects this element
      // in its popup (menu layout) or raises Clicked.
      case Keys.Escape:
        if (e.Modifiers != Keys.None)
          return;
        RevertEdit();
        IsDroppedDown = false;
        if (ButtonOffsetX)
          _CloseDropDown();
        else
          RaiseClicked();
        break;
      case Keys.F4:
        if (e.Modifiers != Keys.None)
          return;
        _ToggleDropDown();
        break;
      // Left closes the list only for a non-editable box in the menu layout whose list is open;
      // otherwise the key is not handled here.
      case Keys.Left:
        if (IsEditable || !ButtonOffsetX || !IsDroppedDown)
          return;
        IsDroppedDown = false;
        _CloseDropDown();
        break;
      case Keys.Up:
      case Keys.Down:
        // Alt+Up and Alt+Down toggle the list like F4; plain arrows move the selection.
        if ((e.Modifiers & Keys.Alt) == Keys.Alt)
        {
          _ToggleDropDown();
        }
        else
        {
          if (e.KeyCode == Keys.Up)
            SelectPreviousItem();
          else
            SelectNextItem();
        }
        break;
      case Keys.PageUp:
        SelectPageUp();
        break;
      case Keys.PageDown:
        SelectPageDown();
        break;
      // Home and End navigate only when not editable, so in an editable box they still move the
      // caret; these cases return before the shared e.Handled line.
      case Keys.Home:
        if (!IsEditable)
        {
          SelectFirstItem();
          e.Handled = true;
        }
        return;
      case Keys.End:
        if (!IsEditable)
        {
          SelectLastItem();
          e.Handled = true;
        }
        return;
      default:
        return;
    }
    // Every case that reaches here through break marks the key handled.
    e.Handled = true;
  }

  internal void HandleKeyPress(KeyPressEventArgs e)
  {
    // This character is marked handled but still falls through to the checks below.
    if (e.KeyChar == '\u263B')
    {
      e.Handled = true;
    }
    if (e.KeyChar == '\b')
    {
      // Backspace in the non-editable style trims the prefix ("ab" becomes "a") and searches
      // again; an emptied prefix selects the first item.
      if (!TextBoxEditing && !IsEditable && _SearchText.Length > 0)
      {
        _SearchText = _SearchText.Substring(0, _SearchText.Length - 1);
        if (_SearchText.Length == 0)
          SelectFirstItem();
        else
          _TypeAheadSearch(_SearchText);
        e.Handled = true;
      }
    }
    else if (!TextBoxEditing && e.KeyChar >= ' ')
    {
      // Printable characters only (code at or above space).
      if (IsEditable)
      {
        // In the editable style, selected text such as an appended completion is removed under the
        // CloseButton guard, so no TextChanged processing runs. The TextBox then inserts the
        // character itself, and in Append mode the flag makes that TextChanged run _AppendMatch.
        CloseButton = true;
        EditTextBox.SelectedText = string.Empty;
        CloseButton = false;
        _ArtificialUserAction = _AutoCompleteModeEx == ComboBoxAutoCompleteMode.Append;
        return;
      }
      // In the non-editable style the prefix grows: "a" then "b" searches "ab". If no item starts
      // with "ab", the prefix stays "a" and the selection is unchanged.
      _TypeAheadSearch(_SearchText + e.KeyChar);
      e.Handled = true;
    }
  }

  public override void OnKeyDown(KeyEventArgs e)
  {
    // Only the DropDownList style handles keys here; the editable style gets them through the
    // TextBox KeyDown handler.
    if (DropDownStyle == RibbonComboBoxStyle.DropDownList)
      HandleKeyDown(e);
    base.OnKeyDown(e);
  }

  public override void OnGotFocus(EventArgs e)
  {
    base.OnGotFocus(e);
    // Element focus is passed on to the inner TextBox.
    _Edit.TextBox.Focus();
  }

  #endregion

  #region RescaleConstantsForDpi

  protected override void RescaleConstantsForDpi(int deviceDpiOld, int deviceDpiNew)
  {
    base.RescaleConstantsForDpi(deviceDpiOld, deviceDpiNew);
    // Only a fixed label width is rescaled; a self-sizing label (-1) is left alone.
    if (LabelWidth > -1)
    {
      _Label.Width = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(LabelWidth);
    }
  }

  #endregion RescaleConstantsForDpi

  #region Styling

  internal override string GetCaptionText()
  {
    return Label;
  }

  internal override Element VisualElement
  {
    get { return _ComboPanel; }
  }

  internal override XRibbonDropDownPane CreateDropDownPane()
  {
    // The pane is kept as DropDownPane; members that read DropDownPane rely on this having run
    // first.
    DropDownPane = new ScrollableDropDownPane(this);
    return DropDownPane;
  }

  internal override DropDownPopupBase CreateDropDownHost()
  {
    return new RibbonDropDownPanel(this);
  }

  internal override void SetHotState(bool invalidate)
  {
    // Only invalidates, and only once Initialize has created _Edit.
    if (_Edit != null)
    {
      if (invalidate)
        Invalidate();
    }
  }

  internal override bool ComputeSizing(GroupSizing level, XStyleSet set)
  {
    // The label shows unless the level has SmallToCG bits and SizingSupport is 0. While hidden,
    // the label becomes the tooltip, and ShortcutKeys marks that tooltip as generated so it is
    // cleared when the label returns; a non-empty tooltip set elsewhere is never overwritten.
    bool labelVisible = (level & GroupSizing.SmallToCG) == 0 || (int)SizingSupport != 0;
    _Label.Visible = labelVisible && Label.Length > 0;
    if (labelVisible)
    {
      // restore ToolTip
      if (ShortcutKeys)
      {
        ToolTip = string.Empty;
        ShortcutKeys = false;
      }
    }
    else
    {
      // set ToolTip
      if (ShortcutKeys || ToolTip.Length == 0)
      {
        ToolTip = RibbonTextHelper.CreateTooltip(Label);
        ShortcutKeys = true;
      }
    }

    Style panelStyle = _ComboPanel.Style;
    Thickness margins = labelVisible ?
      new Thickness(((ISupportDpi)RibbonItem).LogicalToDeviceUnits(_PanelLeftMargin), 0, 0, 0) :
      Thickness.Empty;
    // The left margin applies only while the label is visible, and the style is written and
    // dirtied only when that margin actually changes.
    if (panelStyle != null && panelStyle.Margins.Left != margins.Left)
    {
      panelStyle.Margins = margins;
      _ComboPanel.SetDirty();
    }
    return true;
  }

  #endregion

  #region Color Scheme

  protected override bool UpdateStyle(DynamicStyle result, Element parent)
  {
    // The event args carry the enabled state. For text styles, the chosen color goes into e, and
    // RaiseUpdatingItemStyle lets handlers change it before it is copied into result; image styles
    // set colors directly. Unknown style names return false.
    UpdatingItemStyleEventArgs e = new UpdatingItemStyleEventArgs(
      RibbonItem as RibbonItem)
    {
      IsEnabled = IsEnabled
    };
    RibbonStyle rStyle = ((XStyleSet)result.Owner).Owner;
    StyleColorSet colors = rStyle.ColorSet;

    switch (result.Name)
    {
      case "ButtonImage":
      case "ButtonImageFlip":
      case "InnerButtonImage":
      case "InnerButtonImageFlip":
        result.ForeColor = colors[StyleColor.Text];
        return true;
      case "QatButtonImage":
      case "QatButtonImageFlip":
        if (IsInTopToolBarOrBelow)
          result.ForeColor = colors[StyleColor.FormActiveTitleText];
        else
          result.ForeColor = colors[IsInSpecialPanel ? StyleColor.HighContrastText : StyleColor.FormItemText];
        return true;
      case "OuterButtonImage":
      case "OuterButtonImageFlip":
        result.ForeColor = colors[StyleColor.StatusBarText];
        return true;
      case "OuterText":
      case "OuterTextWithHotKey":
        if (!IsEnabled)
          e.ForeColor = colors[StyleColor.StatusBarDisabledText];
        else
          e.ForeColor = colors[StyleColor.StatusBarText];
        RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
        result.ForeColor = e.ForeColor;
        return true;
      case "NormalText":
        if (!IsEnabled)
          e.ForeColor = colors[StyleColor.DisabledText];
        else
          e.ForeColor = colors[StyleColor.Text];
        RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
        result.ForeColor = e.ForeColor;
        return true;
      case "ConfigText":
        if (!IsEnabled)
          e.ForeColor = colors[StyleColor.ToolBarDisabledText];
        else
          e.ForeColor = colors[StyleColor.ToolBarText];
        RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
        result.ForeColor = e.ForeColor;
        return true;
      case "QatText":
        if (IsInTopToolBarOrBelow)
          e.ForeColor = colors[IsEnabled ?
            StyleColor.FormActiveTitleText : StyleColor.FormInactiveTitleText];
        else if (!IsEnabled)
          e.ForeColor = colors[StyleColor.FormItemDisabledText];
        else
          e.ForeColor = colors[StyleColor.FormItemText];
        RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
        result.ForeColor = e.ForeColor;
        return true;
      case "ComboPanel":
        // Precedence: disabled, then dropped or (editable and TextImageRelation2 set, outside the
        // menu layout or while hot), then Focused, then a hot panel while TextImageRelation2 is
        // clear, else the normal border. Emphasised borders are 2 logical units when the style's
        // bold flag is set.
        result.Border = (Thickness)((ISupportDpi)RibbonItem).LogicalToDeviceUnits(1);
        if (!IsEnabled)
        {
          result.BorderBrush = colors.GetBrush(StyleColor.BoxDisabledBorder);
          result.BackBrushProvider = colors.CreateProvider(StyleColor.BoxDisabledBackground);
        }
        else if (IsDroppedDown ||
          (IsEditable && TextImageRelation2 && (!ButtonOffsetX || IsHot)))
        {
          result.Border = (Thickness)((ISupportDpi)RibbonItem).LogicalToDeviceUnits(rStyle.FlagSet[StyleFlag.BoxBoldBorder] ? 2 : 1);
          result.BorderBrush = colors.GetBrush(StyleColor.BoxFocusedBorder);
          result.BackBrushProvider = colors.CreateProvider(StyleColor.BoxBackground);
        }
        else if (Focused)
        {
          result.Border = (Thickness)((ISupportDpi)RibbonItem).LogicalToDeviceUnits(rStyle.FlagSet[StyleFlag.FocusedBoldBorder] ? 2 : 1);
          result.BorderBrush = colors.GetBrush(StyleColor.FocusedBorder);
          result.BackBrushProvider = colors.CreateProvider(StyleColor.BoxBackground);
        }
        else if (_ComboPanel.IsHot && !TextImageRelation2)
        {
          result.BorderBrush = colors.GetBrush(StyleColor.BoxHotBorder);
          result.BackBrushProvider = colors.CreateProvider(StyleColor.BoxBackground);
        }
        else
        {
          result.BorderBrush = colors.GetBrush(StyleColor.BoxBorder);
          result.BackBrushProvider = colors.CreateProvider(StyleColor.BoxBackground);
        }
        return true;
      case "BoxText":
        if (!IsEnabled)
        {
          e.ForeColorEditor = colors[StyleColor.BoxDisabledText];
          result.BackBrushProvider = colors.CreateProvider(StyleColor.BoxDisabledBackground);
        }
        else
        {
          e.ForeColorEditor = colors[StyleColor.BoxText];
          result.BackBrushProvider = colors.CreateProvider(StyleColor.BoxBackground);
        }
        RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
        result.ForeColor = e.ForeColorEditor;
        return true;
      case "ComboDropDown":
        // The arrow button is styled only when enabled. When dropped, or hot while
        // TextImageRelation2 is set, the bold style draws a full border with a hot-colored left
        // edge; otherwise a 1-unit left divider.
        if (IsEnabled)
        {
          if (IsDroppedDown || MainButton.IsHot && TextImageRelation2)
          {
            if (rStyle.FlagSet[StyleFlag.BoxBoldBorder])
            {
              result.Border = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(0, 1, 1, 1);
              result.BorderLeft = colors.GetBrush(StyleColor.BoxHotBorder);
              result.BorderTop = colors.GetBrush(StyleColor.BoxFocusedBorder);
              result.BorderRight = colors.GetBrush(StyleColor.BoxFocusedBorder);
              result.BorderBottom = colors.GetBrush(StyleColor.BoxFocusedBorder);
            }
            else
            {
              result.Border = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(1, 0, 0, 0);
              result.BorderBrush = colors.GetBrush(StyleColor.BoxHotBorder);
            }
          }
          if (IsDroppedDown)
            result.BackBrushProvider = rStyle.BrushSet.GetBrushProvider(StyleBrush.Pressed);
          else if (MainButton.IsHot && TextImageRelation2)
            result.BackBrushProvider = rStyle.BrushSet.GetBrushProvider(StyleBrush.Hot);
          else if (MainButton.IsHot)
          {
            result.Border = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(1, 0, 0, 0);
            result.BorderBrush = colors.GetBrush(StyleColor.BoxHotBorder);
            result.BackBrushProvider = rStyle.BrushSet.GetBrushProvider(StyleBrush.Hot);
          }
        }
        return true;
      case "DropDownArrow":
        StyleColor arrowColor;
        // Arrow color precedence: dropped, then disabled, then hot or focused editable, then
        // normal.
        if (IsDroppedDown)
          arrowColor = StyleColor.ArrowPressedIcon;
        else if (!IsEnabled)
          arrowColor = StyleColor.ArrowDisabledIcon;
        else if (MainButton.IsHot || IsEditable && TextImageRelation2)
          arrowColor = StyleColor.ArrowHotIcon;
        else
          arrowColor = StyleColor.ArrowIcon;
        result.BackImage = rStyle.GlyphSet.GetColored(
          StyleGlyph.SmallArrowDown, colors[arrowColor], false);
        return true;
      case "MenuComboBox":
        if (IsDroppedDown)
          result.BackBrushProvider = rStyle.BrushSet.GetBrushProvider(StyleBrush.DropDownPressedItem);
        else if (IsHot)
          result.BackBrushProvider = rStyle.BrushSet.GetBrushProvider(StyleBrush.DropDownHotItem);
        return true;
      default:
        return false;
    }
  }

  #endregion

  #region Styles

  internal override void ApplyStyle2(XStyleSet set)
  {
    RibbonStyle style = set.Owner;
    // The style is cloned before the alignment change so the style held by the set is not altered;
    // Left keeps the set's style as is.
    Style s = set[XComboEditStyles.BoxText];

    // apply alignment on text string
    if (_Alignment == System.Windows.Forms.HorizontalAlignment.Center)
    {
      s = s.Clone();
      s.HorizontalAlignment = C1.Framework.Alignment.Center;
    }
    else if (_Alignment == System.Windows.Forms.HorizontalAlignment.Right)
    {
      s = s.Clone();
      s.HorizontalAlignment = C1.Framework.Alignment.Far;
    }

    // Both text elements get the same style, so editable and read-only modes look alike.
    _Edit.Style = s;
    _BoxText.Style = s;
    _BoxText.Height = _BoxText.Style.InflateHeight(set.Height);

    // set arrow visualstyle
    _DropDownArrow.Style = set[XCommonStyles.DropDownArrow];
    _DropDownArrow.Size = _DropDownArrow.Style.Inflate(
      style.GlyphSet.GetSize(StyleGlyph.SmallArrowDown));

    _ComboTextPanel.Style = set[XComboEditStyles.ComboTextPanel];

    MainButton.Width = -1;
    MainButton.Style = set[XComboEditStyles.ComboDropDown];

    bool inGroup = IsInGroup;
    AutoWidth = true;

    // Branches are tested in order and the first match returns, so the order decides the layout
    // when several placement flags hold. Hidden in backstage and not collapsed gives zero width.
    if (IsHiddenInBackstageLayout && !IsCollapsed)
    {
      if (ButtonOffsetX)
        _SetDefaultLayout();

      Width = 0;
      return;
    }
    // Top or bottom toolbar: QAT item height, QAT text style, default layout.
    if (IsInTopOrBottomToolBar)
    {
      if (ButtonOffsetX)
        _SetDefaultLayout();

      // icons/texts
      UpdateImages(style, StyleImagePalette.FormItem);
      Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
        style.ConstSet[StyleConst.QatItemHeight]);
      _Label.Style = set[XQatStyles.QatText];
      _Label.Height = _Label.Style.InflateHeight(set.Height);

      // combo
      Style = set[XComboEditStyles.ComboEdit];
      ImageElement.Style = set[IsFlipped ? XQatStyles.ButtonImageFlip : XQatStyles.ButtonImage];

      // panel
      _ComboPanel.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
        style.ConstSet[StyleConst.QatItemHeight]);
      _ComboPanel.Style = set[XComboEditStyles.ComboPanel];

      OnSizingChanged();
      return;
    }
    if (IsInsideMenu)
    {
      // The menu layout is created only if not already active; the height is the small item height
      // plus the combo style's padding and margins.
      if (!ButtonOffsetX)
        _SetMenuLayout();

      // icons/texts
      UpdateImages(style, StyleImagePalette.DropDown);

      // combo
      Style = set[XComboEditStyles.MorePaneComboBox];
      Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
        style.ConstSet[StyleConst.SmallItemHeight]) + Style.Padding.Height + Style.Margins.Height;

      _Label.Style = set[XCommonStyles.NormalText];
      _Label.Height = _Label.Style.InflateHeight(set.Height);

      // icon cell
      _InnerPanel.Visible = true;
      _InnerPanel.Style = set[XMenuStyles.MenuImageCell];
      // A 16-logical-unit icon, enlarged by the cell style's own insets.
      int dimension = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(16);
      _InnerPanel.Size = _InnerPanel.Style.Inflate(
        dimension, dimension);
      ImageElement.Style = set[IsFlipped ? XCommonStyles.InnerButtonImageFlip : XCommonStyles.InnerButtonImage];

      // panel
      s = set[XComboEditStyles.ComboPanel].Clone();
      Thickness margins = new Thickness(((ISupportDpi)RibbonItem).LogicalToDeviceUnits(_PanelLeftMargin), 0, 0, 0);
      if (s.Margins.Left != margins.Left)
      {
        s.Margins = margins;
        _ComboPanel.SetDirty();
      }
      _ComboPanel.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
        style.ConstSet[StyleConst.SmallItemHeight]);
      _ComboPanel.Style = s;

      OnSizingChanged();
      return;
    }
    if (inGroup || IsInToolBar)
    {
      // Simplified group or toolbar placement: medium height, with the panel reduced by twice
      // SimplifiedEditPadding; it ends with ApplyMediumIconSize instead of OnSizingChanged.
      if (!IsInConfigToolBar && IsHiddenInBackstageLayout)
      {
        if (ButtonOffsetX)
          _SetDefaultLayout();

        // icons/texts
        UpdateImages(style, StyleImagePalette.RibbonItem);
        _Label.Style = set[XCommonStyles.NormalText];
        Height = set.MediumHeight;
        _ComboPanel.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
          style.ConstSet[StyleConst.MediumItemHeight]);
        if (IsHiddenInBackstageLayout)
          _ComboPanel.Height -= 2 * ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
            style.ConstSet[StyleConst.SimplifiedEditPadding]);
        _Label.Height = _Label.Style.InflateHeight(set.Height);

        // combo
        Style = set[XComboEditStyles.ComboEdit];
        ImageElement.Style = set[
          IsFlipped ? XCommonStyles.ButtonImageFlip : XCommonStyles.ButtonImage];

        // button
        s = set[XComboEditStyles.ComboPanel];
        // In a group, the panel style is cloned because ComputeSizing writes margins into it.
        if (inGroup)
          s = s.Clone();
        _ComboPanel.Style = s;
        if (inGroup)
          ComputeSizing(EffectiveSizing, set);
        ApplyMediumIconSize();
        return;
      }
    }
    if (inGroup || IsInToolBar)
    {
      if (ButtonOffsetX)
        _SetDefaultLayout();

      // icons/texts
      if (IsInConfigToolBar)
      {
        UpdateImages(style, StyleImagePalette.FormItem);
        _Label.Style = set[XCommonStyles.ConfigText];
      }
      else
      {
        UpdateImages(style, StyleImagePalette.RibbonItem);
        _Label.Style = set[XCommonStyles.NormalText];
      }
      Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
        style.ConstSet[StyleConst.SmallItemHeight]);
      _ComboPanel.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
        style.ConstSet[StyleConst.SmallItemHeight]);
      _Label.Height = _Label.Style.InflateHeight(set.Height);

      // combo
      Style = set[XComboEditStyles.ComboEdit];
      ImageElement.Style = set[
        IsFlipped ? XCommonStyles.ButtonImageFlip : XCommonStyles.ButtonImage];

      // button
      s = set[XComboEditStyles.ComboPanel];
      if (inGroup)
        s = s.Clone();
      _ComboPanel.Style = s;
      if (inGroup)
        ComputeSizing(EffectiveSizing, set);
      OnSizingChanged();
      return;
    }
    if (HasStatusBarChild)
    {
      if (ButtonOffsetX)
        _SetDefaultLayout();

      UpdateImages(style, StyleImagePalette.StatusBar);
      Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
        style.ConstSet[StyleConst.StatusBarHeight]);
      C1StatusBar sb = RibbonItem.RibbonControl as C1StatusBar;
      // The hot-key label style is used only while the owning status bar is active.
      if (sb != null && sb.IsActive)
        _Label.Style = set[XCommonStyles.OuterTextWithHotKey];
      else
        _Label.Style = set[XCommonStyles.OuterText];
      _Label.Height = _Label.Style.InflateHeight(set.Height);

      // combo
      Style = set[XComboEditStyles.ComboEdit];
      ImageElement.Style = set[
        IsFlipped ? XCommonStyles.OuterButtonImageFlip : XCommonStyles.OuterButtonImage];

      // button
      _ComboPanel.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
        style.ConstSet[StyleConst.StatusBarHeight]);
      _ComboPanel.Style = set[XComboEditStyles.ComboPanel];
      OnSizingChanged();
      return;
    }
    // QAT: image and label are hidden, and the label goes into the tooltip unless a tooltip was
    // set elsewhere.
    if (IsHostedInQAT)
    {
      if (ButtonOffsetX)
        _SetDefaultLayout();

      // icons/texts
      UpdateImages(style, StyleImagePalette.FormItem);
      Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
        style.ConstSet[StyleConst.QatItemHeight]);

      // combo
      Style = set[XComboEditStyles.ComboEdit];

      // button
      _ComboPanel.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
        style.ConstSet[StyleConst.QatItemHeight]);
      _ComboPanel.Style = set[XComboEditStyles.ComboPanel];

      ImageElement.Visible = false;
      _Label.Visible = false;

      // tool tip
      if (ShortcutKeys || ToolTip.Length == 0)
      {
        ToolTip = RibbonTextHelper.CreateTooltip(Label);
        ShortcutKeys = true;
      }
      return;
    }
    if (IsInMenuOrSplit)
    {
      if (!ButtonOffsetX)
        _SetMenuLayout();

      // icons/texts
      UpdateImages(style, StyleImagePalette.DropDown);
      Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
        style.ConstSet[StyleConst.SmallItemHeight]);

      // combo
      Style = set[XComboEditStyles.MenuComboBox];

      _Label.Style = set[XCommonStyles.NormalText];
      _Label.Height = _Label.Style.InflateHeight(set.Height);

      // icon cell
      Thickness margins;
      // A large item in a group drops the icon cell and indents the label with a margin instead.
      if (IsLargeInGroup)
      {
        _InnerPanel.Visible = false;
        s = _Label.Style.Clone();
        s.Margins = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(6, 1, 0, 0);
        _Label.Style = s;
      }
      else
      {
        _InnerPanel.Visible = true;
        _InnerPanel.Style = set[XMenuStyles.MenuImageCell];
        int dimension = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(16);
        _InnerPanel.Size = _InnerPanel.Style.Inflate(
          dimension, dimension);
        ImageElement.Style = set[IsFlipped ? XCommonStyles.InnerButtonImageFlip : XCommonStyles.InnerButtonImage];
      }

      // panel
      s = set[XComboEditStyles.ComboPanel].Clone();
      margins = new Thickness(((ISupportDpi)RibbonItem).LogicalToDeviceUnits(_PanelLeftMargin), 0, 0, 0);
      if (s.Margins.Left != margins.Left)
      {
        s.Margins = margins;
        _ComboPanel.SetDirty();
      }
      _ComboPanel.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
        style.ConstSet[StyleConst.SmallItemHeight]);
      _ComboPanel.Style = s;

      OnSizingChanged();
      return;
    }
  }

  public override void OnMouseDown(MouseEventArgs e)
  {
    // In the menu layout, a left click starts editing or opens the list; the base handler is not
    // called.
    if (ButtonOffsetX && e.Button == MouseButtons.Left)
    {
      ClearSelection();
    }
  }

  internal override void ClearSelection()
  {
    // Editable boxes enter edit mode; others open the list; disabled ones do nothing.
    if (IsEnabled)
    {
      if (IsEditable)
      {
        _Edit.BeginEdit();
        ShortcutText = false;
        return;
      }
      ShowDropDown();
    }
  }

  private void SetEditable(bool value)
  {
    if (IsEditable != value)
    {
      // Swaps which text element is visible and resets the type-ahead prefix.
      IsEditable = value;
      _Edit.Visible = value;
      _BoxText.Visible = !value;
      ClearTypeAhead();
    }
  }

  #endregion

  #region Element Interface

  public override Rectangle GetLabelRect(XView v)
  {
    if (!_Label.Visible)
      return Rectangle.Empty;
    return v.GetBounds(_Label);
  }

  public override Rectangle GetTextRect(XView v)
  {
    if (!IsEditable)
      return Rectangle.Empty;
    return v.GetBounds(_Edit);
  }

  public override Element GetDropDownSpot()
  {
    // The font combo reports no drop-down spot.
    if (!(RibbonItem is RibbonFontComboBox))
      return _DropDownArrow;
    return null;
  }

  #endregion

  #region State handling

  protected override void OnStateChanged(Element.ElementFlags oldFlags)
  {
    base.OnStateChanged(oldFlags);

    // A visibility change in either direction forces a rescan on the next EnsureItems.
    if (Visible != ((oldFlags & Element.ElementFlags.Visible) == Element.ElementFlags.Visible))
    {
      ItemsLoaded = false;
    }

    if (IsHot != ((oldFlags & Element.ElementFlags.IsHot) == Element.ElementFlags.IsHot))
    {
      UpdateHotState();

      // In the menu layout, the hot state is mirrored onto the icon cell.
      if (ButtonOffsetX)
        _InnerPanel.IsHot = IsHot;
    }
  }

  internal override void OnActivate()
  {
    ClearSelection();
  }

  internal override void SelectButtonFromElement(Element element)
  {
    XRibbonButton item = element as XRibbonButton;
    // Only enabled buttons currently in the list are accepted, and selecting one also commits and
    // focuses.
    if (item != null && EnabledButtons.IndexOf(item) >= 0)
    {
      SelectButton(item, true);
    }
  }

  internal override void RevertEdit()
  {
    if (IsEditedByUser)
    {
      // The text recorded at focus or at the last commit is restored and re-matched with
      // notification. _CheckTextAccepted is set so a later accept does not overwrite it. Focus and
      // prefix reset happen even without a user edit.
      if (EditTextBox.Text != _OldText)
      {
        SetDisplayText(_OldText);
        ComboBox.RaiseTextChanged();
        MatchTextToItem(true);
      }
      IsEditedByUser = false;
      _CheckTextAccepted = true;
      ComboBox.RaiseEditCanceled();
    }
    FocusHostTextBox(EditTextBox);
    ClearTypeAhead();
  }

  internal override void OnDeactivated()
  {
    base.OnDeactivated();
    EnsureItems(false);
    // Items are made current, and the selection refresh is skipped while the list is being opened
    // or the TextBox is in edit mode.
    if (!_SuspendDropDownClosing && !TextBoxEditing)
      _Edit.UpdateSelection();
  }

  internal override void OnActivated()
  {
    base.OnActivated();
    // Native suggestions stay off from activation until OnDeselected resumes them.
    _SuspendAutoComplete();
    if (!IsEditable)
      SetHotState(true);
  }

  internal override void OnDeselected()
  {
    base.OnDeselected();
    _ResumeAutoComplete();
    SetHotState(true);
  }

  internal override Control GetFocusedControl()
  {
    if (IsEditable)
      return EditTextBox;
    return null;
  }

  protected override string AccName
  {
    get
    {
      if (Label.Length <= 0)
        return base.AccName;
      return RibbonTextHelper.CreateTooltip(Label);
    }
  }

  #endregion

  #region Edit events

  void _Edit_TextChanged(object sender, EventArgs e)
  {
    // Programmatic writes under the CloseButton guard are ignored. With the append flag, the flag
    // is consumed and _AppendMatch is tried. Only when nothing matched is the change treated as
    // ordinary: TextChanged is raised, the text is matched with notification, and the accepted
    // flag is cleared.
    if (!CloseButton)
    {
      bool changed = false;
      if (_ArtificialUserAction)
      {
        _ArtificialUserAction = false;
        changed = _AppendMatch();
      }
      if (!changed)
      {
        ComboBox.RaiseTextChanged();
        MatchTextToItem(true);
        _CheckTextAccepted = false;
      }
      IsEditedByUser = true;
    }
  }

  void _Edit_GotFocus(object sender, EventArgs e)
  {
    // Skipped when re-entered, with UseBasicEvents, with an unparented TextBox, or when the popup
    // ignores focus changes. ItemKey also makes LostFocus ignore focus churn during this handler.
    if (ItemKey || UseBasicEvents || EditTextBox.Parent == null)
      return;
    if (Popup != null && Popup.IgnoresFocusChanges)
      return;

    ItemKey = true;
    TextImageRelation2 = true;
    ClearTypeAhead();
    _OldText = Text;
    SetHotState(true);
    ComboBox.RaiseGotFocus();
    EnsureItems(true);

    // Keyboard focus selects all the text; focus by mouse sets ShortcutText so MouseUp updates the
    // selection instead.
    if (IsDroppedDown)
      ShortcutText = false;
    else if (!RibbonTextHelper.IsMouseOver(EditTextBox))
      EditTextBox.SelectAll();
    else
      ShortcutText = true;

    ItemKey = false;
  }

  void _Edit_LostFocus(object sender, EventArgs e)
  {
    if (ItemKey)
      return;

    // When focus changes are ignored, only the focus flag, hot state and LostFocus event are
    // handled, without committing.
    if (UseBasicEvents || Popup != null && Popup.IgnoresFocusChanges)
    {
      if (TextImageRelation2)
      {
        TextImageRelation2 = false;
        SetHotState(false);
        ComboBox.RaiseLostFocus();
      }
      return;
    }

    // The list is kept open when Element.ThreadHasFocus reports the TextBox handle; the selection
    // then collapses to the start.
    _CommitEdit(Element.ThreadHasFocus(EditTextBox.Handle));
    EditTextBox.Select(0, 0);

    if (TextImageRelation2)
    {
      TextImageRelation2 = false;
      SetHotState(true);
      ComboBox.RaiseLostFocus();
    }
  }

  void _Edit_KeyDown(object sender, KeyEventArgs e)
  {
    ComboBox.RaiseKeyDown(e);

    if (!e.Handled)
    {
      if (IsEditable && e.KeyData == Keys.Delete)
      {
        TextBox e2 = EditTextBox;
        // Delete with no selection and the caret before the end selects the next character, so the
        // key removes a one-character selection: with the caret at 2 in "Apple", "p" is selected.
        if (e2.SelectionLength == 0 && e2.SelectionStart < e2.Text.Length)
          e2.Select(e2.SelectionStart, 1);
      }
      HandleKeyDown(e);
    }
  }

  void _Edit_KeyPress(object sender, KeyPressEventArgs e)
  {
    ComboBox.RaiseKeyPress(e);

    if (!e.Handled)
    {
      HandleKeyPress(e);

      int ch = e.KeyChar;
      // Enter and Escape characters are marked handled, so the TextBox does not receive them after
      // HandleKeyDown has acted.
      if (ch == '\r' || ch == '\x001b')
        e.Handled = true;
    }
  }

  void _Edit_KeyUp(object sender, KeyEventArgs e)
  {
    ComboBox.RaiseKeyUp(e);
  }

  void _Edit_MouseWheel(object sender, MouseEventArgs e)
  {
    RibbonDropDownPanel panel = (RibbonDropDownPanel)(object)Popup;
    // Scrolls only while the list is visible and has enabled buttons, by 20 per event whatever the
    // delta's size; Ctrl multiplies this by PageStep, e.g. 8 gives 160.
    if (panel != null && panel.Visible && EnabledButtons.Count > 0)
    {
      int delta = e.Delta < 0 ? -20 : 20;
      if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
        delta *= _PageStep;
      DropDownPane.ScrollablePanel.ScrollPosition = new Point(
        0, DropDownPane.ScrollablePanel.ScrollPosition.Y + delta);
    }
  }

  void _Edit_MouseDown(object sender, MouseEventArgs e)
  {
    // ShortcutText is set when focus came by mouse; MouseDown refreshes the selection and MouseUp
    // then clears the flag.
    if (e.Button == MouseButtons.Left && ShortcutText)
    {
      _Edit.UpdateSelection();
    }
  }

  void _Edit_MouseUp(object sender, MouseEventArgs e)
  {
    if (e.Button == MouseButtons.Left && ShortcutText)
    {
      ShortcutText = false;
      _Edit.UpdateSelection();
    }
  }

  void _Edit_ParentChanged(object sender, EventArgs e)
  {
    // A non-empty tooltip is moved from the old host view to the new one, and autocomplete is
    // re-evaluated because it needs a parented TextBox.
    if (ToolTip.Length != 0)
    {
      if (_OldToolTipOuter != null)
      {
        if (_OldToolTipOuter.ShowToolTips)
          _OldToolTipOuter.EffectiveTooltip.SetToolTipInt(
            EditTextBox, null);
        _OldToolTipOuter = null;
      }
      XView v = HostControl as XView;
      if (v != null && v.ShowToolTips)
      {
        v.EffectiveTooltip.SetToolTipInt(
          EditTextBox, ToolTip);
        _OldToolTipOuter = v;
      }
    }
    _ApplyAutoCompleteConfig();
  }

  #endregion

  #region Common Implementation

  RibbonComboBox ComboBox
  {
    get { return (RibbonComboBox)RibbonItem; }
  }

  void _ApplyAutoCompleteConfig()
  {
    TextBox editor = _Edit.TextBox;
    // The TextBox is touched only when the needed state differs from the applied one.
    bool need = _ExtendedSuggesting && !_InactivateAutoCompleteConfig &&
      editor.Parent != null;
    if (need != _AutoCompleteConfigured)
    {
      if (need)
      {
        _AutoCompleteConfigured = true;
        editor.AutoCompleteCustomSource = _AutocompleteStrings;
        editor.AutoCompleteSource = AutoCompleteSource.CustomSource;
        editor.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
        return;
      }
      _AutoCompleteConfigured = false;
      editor.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
      editor.AutoCompleteSource = AutoCompleteSource.None;
      editor.AutoCompleteCustomSource = null;
    }
  }

  void _SuspendAutoComplete()
  {
    if (!_InactivateAutoCompleteConfig)
    {
      _InactivateAutoCompleteConfig = true;
      _ApplyAutoCompleteConfig();
    }
  }

  void _ResumeAutoComplete()
  {
    if (_InactivateAutoCompleteConfig)
    {
      _InactivateAutoCompleteConfig = false;
      _ApplyAutoCompleteConfig();
    }
  }

  void _EnableSuggest()
  {
    if (!_ExtendedSuggesting &&
      _AutoCompleteModeEx == ComboBoxAutoCompleteMode.Suggest)
    {
      _ExtendedSuggesting = true;
      _ApplyAutoCompleteConfig();
    }
  }

  void _DisableSuggest()
  {
    if (_ExtendedSuggesting)
    {
      _ExtendedSuggesting = false;
      _ApplyAutoCompleteConfig();
    }
  }

  bool _AppendMatch()
  {
    // e.g. "ap" typed with "Apple" in the list: the search tries from the selected item first,
    // then from the top. The TextBox becomes "Apple" and "ple" (start 2, length 5 - 2) is
    // selected, so the next keystroke replaces it. True tells the caller the change was handled.
    string text = EditTextBox.Text;
    XRibbonButton item = FindButtonByText(text, true);
    if (item == null)
      item = FindButtonByText(text, false);
    if (item != null)
    {
      int selStart = text.Length;
      SelectButton(item, false);
      EditTextBox.Select(selStart, Text.Length - selStart);
      return true;
    }
    return false;
  }

  void _TypeAheadSearch(string input)
  {
    // The prefix is kept only if something matched; the flag keeps SelectButton from clearing it.
    XRibbonButton item = FindButtonByText(input, false);
    if (item != null)
    {
      _SearchText = input;
      _ArtificialUserAction = true;
      SelectButton(item, false);
      _ArtificialUserAction = false;
      DropDownPane.Timestamp = DateTime.UtcNow.Ticks;
    }
  }

  void _ToggleDropDown()
  {
    if (!IsDroppedDown)
    {
      // Opening is bracketed by _SuspendDropDownClosing; closing also reselects the element in
      // menu layout.
      _SuspendDropDownClosing = true;
      IsDroppedDown = true;
      _SuspendDropDownClosing = false;
      return;
    }
    IsDroppedDown = false;
    _CloseDropDown();
  }

  void _SetListItem(XRibbonButton item, bool scrollIntoView)
  {
    _ListItem = item;
    int listIndex = -1;
    if (item != null)
      listIndex = DropDownPane.ItemElements.IndexOf(item);
    ComboBox.ComboItems.SetDroppedIndex(listIndex, this);
    if (item != null && IsDroppedDown)
    {
      Rectangle r = item.GetBounds(DropDownPane.ScrollablePanel);
      if (scrollIntoView)
      {
        // Walks back to the nearest visible element before the item; if it is a MenuLabelItem
        // header, its bounds join the scroll rectangle so the header stays in view.
        while (listIndex > 0)
        {
          --listIndex;
          Element e = DropDownPane.ItemElements[listIndex];
          if (e.Visible)
          {
            if (!(e is MenuLabelItem))
              break;
            r = Rectangle.Union(r, e.GetBounds(DropDownPane.ScrollablePanel));
            break;
          }
        }
      }
      DropDownPane.ScrollablePanel.ScrollIntoView(r);
      _ListItem.SetButtonPressed(true);
    }
  }

  #endregion

  #region Layout variants

  private void _SetMenuLayout()
  {
    // A fresh icon cell is made each time; ApplyStyle2 calls this only when the menu layout is not
    // already active.
    _InnerPanel = new RowPanel();
    Children.Clear();
    Children.Add(_InnerPanel);
    Children.Add(_Label);
    Children.Add(_ComboPanel);
    _InnerPanel.Children.Add(ImageElement);
    ButtonOffsetX = true;
  }

  private void _SetDefaultLayout()
  {
    // Restores the child order built by Initialize and drops the icon cell.
    _InnerPanel?.Children.Clear();
    _InnerPanel = null;
    Children.Clear();
    Children.Add(ImageElement);
    Children.Add(_Label);
    Children.Add(_ComboPanel);
    ButtonOffsetX = false;
  }

  void _CloseDropDown()
  {
    // Only in the menu layout: focus returns to the host control, and this element is reselected
    // in whichever popup type is the scope node.
    if (ButtonOffsetX)
    {
      HostControl.Focus();
      if (PopupScopeNode is RibbonDropDownView)
      {
        ((RibbonDropDownView)PopupScopeNode).SelectElement(this);
        return;
      }
      if (PopupScopeNode is DropDownNavigator)
      {
        ((DropDownNavigator)PopupScopeNode).SelectElement(this);
        return;
      }
      if (PopupScopeNode is GalleryDropDownPopup)
        ((GalleryDropDownPopup)PopupScopeNode).SelectElement(this);
    }
  }

  #endregion

  #region Text acceptance

  void _AcceptCheckText(bool focus, bool clearIfNoItem)
  {
    // The text is written at most once per selection change. A selected item's text replaces
    // differing text; with no selection, non-empty text is cleared only when clearIfNoItem is set.
    // Either change counts as a user edit and raises TextChanged.
    if (!_CheckTextAccepted)
    {
      _CheckTextAccepted = true;
      if (_CheckItem != null)
      {
        string checkText = _CheckItem.Text;
        if (Text != checkText)
        {
          IsEditedByUser = true;
          SetDisplayText(checkText);
          ComboBox.RaiseTextChanged();
        }
      }
      else if (clearIfNoItem && EditTextBox.Text != string.Empty)
      {
        IsEditedByUser = true;
        SetDisplayText(string.Empty);
        ComboBox.RaiseTextChanged();
      }
    }
    // Without focus only the TextBox selection is refreshed; with focus the edit is committed and
    // focus returned.
    if (!focus)
    {
      _Edit.UpdateSelection();
      return;
    }
    _CommitEdit(false);
    FocusHostTextBox(EditTextBox);
  }

  void _CommitEdit(bool keepDropDown)
  {
    // Keeping the list skips both closing and committing. Otherwise a pending user edit raises
    // ChangeCommitted and becomes the new revert baseline.
    if (!keepDropDown)
    {
      IsDroppedDown = false;
      if (IsEditedByUser)
      {
        IsEditedByUser = false;
        _OldText = Text;
        ComboBox.RaiseChangeCommitted();
      }
    }
    ClearTypeAhead();
  }

  #endregion
}
