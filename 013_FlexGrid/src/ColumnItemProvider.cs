/*
 * Exposes one column check item of the column picker to UI Automation as a list item that can be
 * toggled and scrolled into view. ColumnPickerProvider creates it, passing itself as owner and a
 * 1-based index. The owner answers sibling navigation, visibility checks and scrolling, while the
 * item itself supplies text, bounds, check state and focus. Handlers hooked in the constructor
 * turn item changes into UIA events, and Detach must be called to unhook them.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using C1.Framework;
using C1.Win.Accessibility;

#nullable disable

internal class ColumnItemProvider : 
  IRawElementProviderFragment,
  IRawElementProviderSimple,
  IToggleProvider,
  IScrollItemProvider
{
  private ColumnPickerProvider owner;
  private ColumnCheckItem item;
  /// <summary>
  /// Flipped on every EnabledChanged notification and used as the old/new pair in the raised event;
  /// it starts false and is never read from the item.
  /// </summary>
  private bool enabledState;
  private int index;
  /// <summary>
  /// Last offscreen state reported to clients. It starts false, so an item that stays visible never
  /// raises an IsOffscreen event.
  /// </summary>
  private bool isOffscreen;
  internal bool HasFocus => this.item.Focused;
  public ProviderOptions ProviderOptions => ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading;

  public IRawElementProviderSimple HostRawElementProvider
  {
    get => null;
  }

  public ToggleState ToggleState
  {
    get => !this.item.Checked ? ToggleState.Off : ToggleState.On;
  }

  public Rect BoundingRectangle
  {
    get
    {
      if (this.item.HostControl == null)
        return Rect.Empty;
      // item.Bounds is relative to the host control, so it is mapped to screen coordinates, which
      // UIA expects for bounding rectangles.
      Rectangle bounds = this.item.HostControl.RectangleToScreen(this.item.Bounds);
      return new Rect((double) bounds.X, (double) bounds.Y, (double) bounds.Width, (double) bounds.Height);
    }
  }

  public IRawElementProviderFragmentRoot FragmentRoot => this.owner;

  public ColumnItemProvider(ColumnCheckItem item, ColumnPickerProvider owner, int index)
  {
    this.item = item;
    // Hooked here and unhooked in Detach; the owner's Detach calls that for every item.
    this.item.e_a += new EventHandler(this.OnFocused);
    this.item.EnabledChanged += new EventHandler(this.OnEnabledChanged);
    this.index = index;
    this.owner = owner;
  }

  private void OnEnabledChanged(object sender, EventArgs e)
  {
    UiAutomationExt.RaiseUiaEvent((IRawElementProviderSimple) this, new AutomationPropertyChangedEventArgs(AutomationElementIdentifiers.IsEnabledProperty, (object) this.enabledState, (object) !this.enabledState));
    this.enabledState = !this.enabledState;
  }

  private void OnFocused(object sender, EventArgs e)
  {
    UiAutomationExt.RaiseUiaEvent((IRawElementProviderSimple) this, AutomationElementIdentifiers.AutomationFocusChangedEvent, null);
  }

  internal void Detach()
  {
    this.item.e_a -= new EventHandler(this.OnFocused);
    this.item.EnabledChanged -= new EventHandler(this.OnEnabledChanged);
  }

  /// <summary>
  /// The owner calls this on each view change. An event is raised only when visibility differs from
  /// the last reported value: an item scrolled out of sight goes from false to true once, then
  /// stays quiet on further scrolls until it comes back.
  /// </summary>
  internal void UpdateOffscreen()
  {
    bool flag = !this.owner.IsItemVisible(this.item);
    if (flag == this.isOffscreen)
      return;
    UiAutomationExt.RaiseUiaEvent((IRawElementProviderSimple) this, new AutomationPropertyChangedEventArgs(AutomationElementIdentifiers.IsOffscreenProperty, (object) this.isOffscreen, (object) flag));
    this.isOffscreen = flag;
  }

  public object GetPatternProvider(int patternId)
  {
    // Toggle and ScrollItem are both implemented by this object; any other pattern id gets null.
    return patternId == TogglePatternIdentifiers.Pattern.Id || patternId == ScrollItemPatternIdentifiers.Pattern.Id ? (object) this : null;
  }

  public object GetPropertyValue(int propertyId)
  {
    if (propertyId == AutomationElementIdentifiers.NameProperty.Id)
      return this.item.Text;
    if (propertyId == AutomationElementIdentifiers.ControlTypeProperty.Id)
      return ControlType.ListItem.Id;
    if (propertyId == AutomationElementIdentifiers.ItemTypeProperty.Id)
      return ControlType.CheckBox.Id;
    if (propertyId == AutomationElementIdentifiers.IsEnabledProperty.Id)
      return this.item.Enabled;
    if (propertyId == AutomationElementIdentifiers.IsContentElementProperty.Id || propertyId == AutomationElementIdentifiers.IsControlElementProperty.Id)
      return true;
    if (propertyId == AutomationElementIdentifiers.BoundingRectangleProperty.Id)
      return this.BoundingRectangle;
    if (propertyId == AutomationElementIdentifiers.IsKeyboardFocusableProperty.Id || propertyId == AutomationElementIdentifiers.IsTogglePatternAvailableProperty.Id)
      return true;
    // Properties not listed here return null, so UIA falls back to its defaults.
    return null;
  }

  public void Toggle()
  {
    // Flips the item's Checked value, which ToggleState reads back.
    this.item.Checked = !this.item.Checked;
  }

  /// <summary>
  /// Only the parent and siblings are answered; an item has no children, so FirstChild and
  /// LastChild return null.
  /// </summary>
  public IRawElementProviderFragment Navigate(NavigateDirection direction)
  {
    switch (direction)
    {
      case NavigateDirection.Parent:
        return this.FragmentRoot;
      case NavigateDirection.NextSibling:
        return this.owner?.GetNextSibling(this);
      case NavigateDirection.PreviousSibling:
        return this.owner?.GetPreviousSibling(this);
      default:
        return null;
    }
  }

  /// <summary>
  /// Unique among siblings through the index that the owner's Attach loop assigns, starting at 1.
  /// </summary>
  public int[] GetRuntimeId() => new int[2]{ 3, this.index };

  public IRawElementProviderSimple[] GetEmbeddedFragmentRoots() => null;

  public void SetFocus() => this.item.Focus();

  public void ScrollIntoView() => this.owner.ScrollItemIntoView(this.item);
}
