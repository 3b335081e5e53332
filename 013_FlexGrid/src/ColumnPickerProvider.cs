/*
 * Acts as the UI Automation fragment root for the column picker control and exposes it as a
 * scrollable group. Its children are the search box provider, when there is one, followed by one
 * ColumnItemProvider per column check item. Attach hooks the picker's events, builds the child
 * providers in the order of p_f and raises structure and property events; Detach unhooks them and
 * must be paired with Attach. The children list drives navigation, hit testing and embedded roots,
 * while the items list serves focus lookup and offscreen updates. Scroll pattern calls act on the
 * vertical scroll bar of p_c, and horizontal scrolling is never reported.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using C1.Framework;
using C1.Win.Accessibility;
using C1.Win.Util;

#nullable disable

internal class ColumnPickerProvider : 
  IRawElementProviderFragmentRoot,
  IRawElementProviderFragment,
  IRawElementProviderSimple,
  IScrollProvider
{
  private TextBoxProvider textBoxProvider;
  private ColumnPickerControl picker;
  /// <summary>
  /// Fragment above this root; Navigate(Parent) returns it, and while it is null BoundingRectangle
  /// is empty.
  /// </summary>
  private IRawElementProviderFragment parent;
  private bool enabledState;
  /// <summary>
  /// Navigation order: the search box provider at index 0 when present, then the items in creation
  /// order.
  /// </summary>
  private List<IRawElementProviderFragment> children;
  /// <summary>
  /// Holds only the column item providers, so focus lookup and offscreen updates need no type
  /// checks.
  /// </summary>
  private List<ColumnItemProvider> items;

  internal bool IsAttached{ get; private set; }

  public ProviderOptions ProviderOptions => ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading;

  public IRawElementProviderSimple HostRawElementProvider
  {
    get
    {
      // Once the picker is disposed there is no window handle to host from, so null is returned.
      return !this.picker.IsDisposed ? AutomationInteropProvider.HostProviderFromHandle(this.picker.Handle) : null;
    }
  }

  public Rect BoundingRectangle
  {
    get => this.parent == null ? Rect.Empty : UiAutomationExt.ToRect(this.ToScreenRectangle(this.picker.Bounds));
  }

  public IRawElementProviderFragmentRoot FragmentRoot => this;

  public double HorizontalScrollPercent => -1.0;

  public double VerticalScrollPercent
  {
    get
    {
      // Example: a Value of 50 with a Maximum of 200 gives 25 percent.
      return (double) this.picker.p_c.ScrollBarVertical.Value / (double) this.picker.p_c.ScrollBarVertical.Maximum * 100.0;
    }
  }

  public double HorizontalViewSize => 100.0;

  public double VerticalViewSize
  {
    // Ratio of the p_c height to the p_e height: 100 over 400 gives 25 percent.
    get => (double) this.picker.p_c.Height / (double) this.picker.p_e.Height * 100.0;
  }

  public bool HorizontallyScrollable => false;

  public bool VerticallyScrollable => true;

  internal ColumnPickerProvider(ColumnPickerControl picker, IRawElementProviderFragment parent)
  {
    this.parent = parent;
    this.picker = picker;
    this.items = new List<ColumnItemProvider>();
    this.children = new List<IRawElementProviderFragment>();
  }

  /// <summary>
  /// Guarded by IsAttached, so a second call does nothing until Detach resets the flag.
  /// </summary>
  internal void Attach()
  {
    if (this.IsAttached)
      return;
    this.picker.e_b += new ColumnPickerControl.a(this.OnBoundsChanged);
    this.picker.EnabledChanged += new EventHandler(this.OnEnabledChanged);
    this.picker.LostFocus += new EventHandler(this.OnLostFocus);
    this.picker.GotFocus += new EventHandler(this.OnGotFocus);
    this.picker.e_a += new EventHandler(this.OnViewChanged);
    // SearchTextBox creates its provider lazily, so it may not exist yet; in that case attaching
    // waits for UiaProviderCreated.
    if (this.picker.p_d != null)
    {
      SearchTextBox searchBox = this.picker.p_d.SearchBox;
      this.textBoxProvider = searchBox.uiaProvider;
      if (this.textBoxProvider != null)
        this.AttachTextBoxProvider(this.textBoxProvider);
      else
        searchBox.UiaProviderCreated += new EventHandler(this.OnUiaProviderCreated);
    }
    // Item runtime ids start at 1 and follow the enumeration order of p_f, which is also their
    // sibling order.
    int num = 1;
    foreach (KeyValuePair<C1.Win.FlexGrid.Column, ColumnCheckItem> pair in this.picker.p_f)
    {
      ColumnItemProvider itemProvider = new ColumnItemProvider(pair.Value, this, num++);
      this.items.Add(itemProvider);
      this.children.Add(itemProvider);
      UiAutomationExt.RaiseUiaEvent((IRawElementProviderSimple) this, new StructureChangedEventArgs(StructureChangeType.ChildAdded, itemProvider.GetRuntimeId()));
      UiAutomationExt.RaiseUiaEvent((IRawElementProviderSimple) this, new AutomationPropertyChangedEventArgs(AutomationElementIdentifiers.NameProperty, (object) null, (object) ((ButtonElement) pair.Value).Text));
    }
    // Raised after all the children exist, reporting the picker as on screen.
    UiAutomationExt.RaiseUiaEvent((IRawElementProviderSimple) this, new AutomationPropertyChangedEventArgs(AutomationElementIdentifiers.IsOffscreenProperty, (object) true, (object) false));
    this.IsAttached = true;
  }

  private void OnGotFocus(object sender, EventArgs e)
  {
    UiAutomationExt.RaiseUiaEvent((IRawElementProviderSimple) this, AutomationElementIdentifiers.AutomationFocusChangedEvent, null);
  }

  private void OnLostFocus(object sender, EventArgs e)
  {
    UiAutomationExt.RaiseUiaEvent((IRawElementProviderSimple) this, AutomationElementIdentifiers.AutomationFocusChangedEvent, null);
  }

  /// <summary>
  /// Same flag scheme as the item provider: the old/new pair comes from a local flag that starts
  /// false and flips on each notification.
  /// </summary>
  private void OnEnabledChanged(object sender, EventArgs e)
  {
    UiAutomationExt.RaiseUiaEvent((IRawElementProviderSimple) this, new AutomationPropertyChangedEventArgs(AutomationElementIdentifiers.IsEnabledProperty, (object) this.enabledState, (object) !this.enabledState));
    this.enabledState = !this.enabledState;
  }

  private void OnBoundsChanged(object sender, BoundsChangedEventArgs e)
  {
    // The old bounds come from the event args, and the new ones are read from the picker in screen
    // coordinates.
    UiAutomationExt.RaiseUiaEvent((IRawElementProviderSimple) this, new AutomationPropertyChangedEventArgs(AutomationElementIdentifiers.BoundingRectangleProperty, (object) UiAutomationExt.ToDouble(e.OldValue), (object) UiAutomationExt.ToDouble(this.picker.RectangleToScreen(this.picker.Bounds))));
  }

  /// <summary>
  /// Runs once, because the handler removes itself before attaching the newly created provider.
  /// </summary>
  private void OnUiaProviderCreated(object sender, EventArgs e)
  {
    SearchTextBox searchBox = (SearchTextBox) sender;
    searchBox.UiaProviderCreated -= new EventHandler(this.OnUiaProviderCreated);
    this.AttachTextBoxProvider(searchBox.uiaProvider);
  }

  private void AttachTextBoxProvider(TextBoxProvider provider)
  {
    this.textBoxProvider = provider;
    // Inserted at index 0 so the search box stays the first child even when it arrives after the
    // items were added.
    this.children.Insert(0, (IRawElementProviderFragment) this.textBoxProvider);
    UiAutomationExt.RaiseUiaEvent((IRawElementProviderSimple) this, new StructureChangedEventArgs(StructureChangeType.ChildAdded, this.textBoxProvider.GetRuntimeId()));
    this.textBoxProvider.m_h(this);
  }

  private void OnViewChanged(object sender, EventArgs e)
  {
    // Any view change may scroll items into or out of sight, so every item rechecks its own
    // visibility.
    this.items.ForEach(x => x.UpdateOffscreen());
  }

  internal IRawElementProviderFragment GetNextSibling(IRawElementProviderFragment fragment)
  {
    IRawElementProviderFragment current = fragment;
    // Matches by reference: skips up to the given fragment, then takes the one after it. The last
    // child, or a fragment not in the list, yields null.
    return this.children.SkipWhile(x => x != current).Skip(1).FirstOrDefault();
  }

  internal IRawElementProviderFragment GetPreviousSibling(IRawElementProviderFragment fragment)
  {
    IRawElementProviderFragment current = fragment;
    // Takes every child before the given fragment and returns the last of them, so the first child
    // yields null.
    return this.children.TakeWhile(x => x != current).LastOrDefault();
  }

  internal IRawElementProviderFragment GetFirstChild()
  {
    List<IRawElementProviderFragment> es = this.children;
    return es == null ? null : es.FirstOrDefault();
  }

  internal IRawElementProviderFragment GetLastChild()
  {
    List<IRawElementProviderFragment> es = this.children;
    return es == null ? null : es.LastOrDefault();
  }

  internal Rectangle ToScreenRectangle(Rectangle rectangle) => this.picker.RectangleToScreen(rectangle);

  internal bool IsItemVisible(Element element) => this.picker.saf(element, true);

  internal void ScrollItemIntoView(CheckBoxButtonElement element) => this.picker.hwv(element);

  /// <summary>
  /// Reverses Attach. The item providers also unhook from their items, and the search box provider
  /// is cleared, so the text box builds a new one on its next request.
  /// </summary>
  internal void Detach()
  {
    this.picker.e_b -= new ColumnPickerControl.a(this.OnBoundsChanged);
    this.picker.EnabledChanged -= new EventHandler(this.OnEnabledChanged);
    this.picker.LostFocus -= new EventHandler(this.OnLostFocus);
    this.picker.GotFocus -= new EventHandler(this.OnGotFocus);
    this.picker.e_a -= new EventHandler(this.OnViewChanged);
    if (this.picker.p_d != null)
    {
      this.picker.p_d.SearchBox.uiaProvider?.m_g();
      this.picker.p_d.SearchBox.uiaProvider = null;
    }
    this.items.ForEach(x => x.Detach());
    this.IsAttached = false;
  }

  public object GetPatternProvider(int patternId)
  {
    return patternId == ScrollPatternIdentifiers.Pattern.Id ? (object) this : null;
  }

  public object GetPropertyValue(int propertyId)
  {
    if (propertyId == AutomationElementIdentifiers.NameProperty.Id)
      return "ColumnPicker";
    if (propertyId == AutomationElementIdentifiers.ControlTypeProperty.Id)
      return ControlType.Group.Id;
    if (propertyId == AutomationElementIdentifiers.IsControlElementProperty.Id)
      return true;
    if (propertyId == AutomationElementIdentifiers.IsContentElementProperty.Id)
      return true;
    if (propertyId == AutomationElementIdentifiers.ClickablePointProperty.Id)
      return new System.Drawing.Point(0, 0);
    if (propertyId == AutomationElementIdentifiers.IsEnabledProperty.Id)
      return this.picker.Enabled;
    // Anything else returns null so UIA uses its defaults.
    return propertyId == AutomationElementIdentifiers.IsKeyboardFocusableProperty.Id ? (object) true : null;
  }

  public IRawElementProviderFragment ElementProviderFromPoint(double a, double b)
  {
    double x = a;
    double y = b;
    // Checks the children in navigation order against screen coordinates and returns the first
    // hit, or null; the root itself is never returned.
    return this.children.FirstOrDefault(z => z.BoundingRectangle.Contains(x, y));
  }

  public IRawElementProviderFragment GetFocus()
  {
    // The search box wins when p_a is set; otherwise the first item that has focus is returned, or
    // null if none has it.
    if (this.textBoxProvider != null && this.textBoxProvider.p_a)
      return this.textBoxProvider;
    return this.items.FirstOrDefault(x => x.HasFocus);
  }

  /// <summary>
  /// Sibling directions return null because the root's siblings are not tracked here.
  /// </summary>
  public IRawElementProviderFragment Navigate(NavigateDirection direction)
  {
    switch (direction)
    {
      case NavigateDirection.Parent:
        return this.parent;
      case NavigateDirection.FirstChild:
        return this.GetFirstChild();
      case NavigateDirection.LastChild:
        return this.GetLastChild();
      default:
        return null;
    }
  }

  public int[] GetRuntimeId() => null;

  public IRawElementProviderSimple[] GetEmbeddedFragmentRoots()
  {
    // Every child, the search box provider included, is reported as an embedded root.
    IRawElementProviderSimple[] array = this.children.ToArray();
    return array;
  }

  public void SetFocus() => this.picker.Focus();

  public void Scroll(ScrollAmount horizontalAmount, ScrollAmount verticalAmount)
  {
    // The horizontal amount is ignored, and NoAmount leaves the value unchanged. Example:
    // SmallIncrement with a Value of 10 and a SmallChange of 1 gives 11.
    switch (verticalAmount)
    {
      case ScrollAmount.LargeDecrement:
        this.picker.p_c.ScrollBarVertical.Value -= this.picker.p_c.ScrollBarVertical.LargeChange;
        break;
      case ScrollAmount.SmallDecrement:
        this.picker.p_c.ScrollBarVertical.Value -= this.picker.p_c.ScrollBarVertical.SmallChange;
        break;
      case ScrollAmount.LargeIncrement:
        this.picker.p_c.ScrollBarVertical.Value += this.picker.p_c.ScrollBarVertical.LargeChange;
        break;
      case ScrollAmount.SmallIncrement:
        this.picker.p_c.ScrollBarVertical.Value += this.picker.p_c.ScrollBarVertical.SmallChange;
        break;
    }
  }

  /// <summary>
  /// Only the vertical percent is passed to rfd; the horizontal one is dropped.
  /// </summary>
  public void SetScrollPercent(double horizontalPercent, double verticalPercent) => this.picker.rfd(verticalPercent);
}
