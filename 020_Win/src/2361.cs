/*
 * Supplies the internal ribbon element pieces used to build text-box, combo and up-down items and
 * menu panes, along with the names and children they expose to UI Automation. ComboTextBoxElement
 * hosts a private WinForms TextBox subclass and keeps its read-only state, colours, font and cue
 * banner in step with its IRibbonComboHost owner. The inner text box routes focus, clipboard and
 * automation window messages back to that owner through its Tag. The smaller panels and buttons
 * mostly forward mouse presses and hot state to an owning XRibbonElement. PaneAccessibilityHost
 * turns a pane's children into automation items, either as menu items or through the ribbon's
 * general helper.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Drawing.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;
using C1.Framework;
using C1.Framework.Theming;
using C1.Util.Win;
using C1.Win.Ribbon;
using C1.Win.Ribbon.Design;
using System.Windows.Forms.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Automation.Provider;
using System.Windows.Automation;
using C1.Win.Accessibility.Items;
using C1.Win.Accessibility;

/// <summary>
/// Column panel that can report a custom automation name and, when asMenuItems is set, expose its
/// children to UI Automation as menu items.
/// </summary>
internal class PaneAccessibilityHost : ColumnPanel, ISupportUiaContainer
{
    /// <summary>
    /// Automation name; when null or empty the base panel's name is used instead.
    /// </summary>
    private string name;
    private bool asMenuItems;

    internal PaneAccessibilityHost(string name, bool asMenuItems = false)
    {
        this.name = name;
        this.asMenuItems = asMenuItems;
    }

    public override string UiaName
    {
        get
        {
            if (string.IsNullOrEmpty(this.name))
            {
                return base.UiaName;
            }

            return this.name;
        }
    }

    /// <summary>
    /// In menu mode each child is tested against the element types in turn, and the first match
    /// decides which UiaMenuItem constructor slots receive its ribbon item; children matching none
    /// of the tested types are left out of the result. Children must be an ArrayList or the cast
    /// throws. Outside menu mode all children are converted by
    /// RibbonRootItem.CreateUiaItemsFromArrayList.
    /// </summary>
    System.Collections.Generic.IEnumerable<C1.Win.Accessibility.UiaItem> C1.Win.Accessibility.ISupportUiaContainer.GetInnerItems(

    C1.Win.Accessibility.UiaItem parent

    )
    {
        if (this.asMenuItems)
        {
            System.Collections.Generic.List<C1.Win.Accessibility.UiaItem> items = new System.Collections.Generic.List<C1.Win.Accessibility.UiaItem>();

            // The cast is a precondition: Children must be an ArrayList whose entries are
            // XRibbonElement, or the loop throws.
            foreach (XRibbonElement element in (System.Collections.ArrayList)this.Children)
            {
                XRibbonButton button = element as XRibbonButton;

                if (button != null)
                {
                    RibbonButton buttonItem = (RibbonButton)element.RibbonItem;

                    items.Add(new UiaMenuItem(button, parent, null, null, null, buttonItem, buttonItem, null, null, null, null, buttonItem));
                }
                else
                {
                    MenuLabelItem labelElement = element as MenuLabelItem;

                    if (labelElement != null)
                    {
                        RibbonLabel labelItem = (RibbonLabel)element.RibbonItem;

                        items.Add(new UiaMenuItem(labelElement, parent, null, null, null, null, labelItem, null, null, null, null, labelItem));
                    }
                    else
                    {
                        XRibbonSplitButton splitButton = element as XRibbonSplitButton;

                        if (splitButton != null)
                        {
                            RibbonSplitButton splitButtonItem = (RibbonSplitButton)element.RibbonItem;

                            items.Add(new UiaMenuItem(splitButton, parent, null, splitButtonItem, splitButtonItem, splitButtonItem, splitButtonItem, null, null, null, null, splitButtonItem));
                        }
                        else
                        {
                            XRibbonMenu menu = element as XRibbonMenu;

                            if (menu != null)
                            {
                                RibbonMenu menuItem = (RibbonMenu)menu.RibbonItem;

                                items.Add(new UiaMenuItem(menu, parent, null, menuItem, menuItem, null, null, null, null, null, null, menu));
                            }
                            else
                            {
                                // Backstage entries carry a BackstageViewTab as their ribbon item,
                                // which fills the same slots that a label uses plus one more.
                                BackstageMenuItem backstageItem = element as BackstageMenuItem;
                                if (backstageItem != null)
                                {
                                    BackstageViewTab tab = (BackstageViewTab)backstageItem.RibbonItem;
                                    items.Add(new UiaMenuItem(backstageItem, parent, null, null, null, null, tab, tab, null, null, null, tab));
                                }
                            }
                        }
                    }
                }
            }

            return items;
        }
        else
        {
            return RibbonRootItem.CreateUiaItemsFromArrayList(parent, this.Children, null);
        }
    }
}

/// <summary>
/// Text element whose automation name falls back to "Label" when it holds no text, so assistive
/// tools never get an empty name.
/// </summary>
internal class RibbonTextElement : TextElement
{
    private object owner;

    internal RibbonTextElement(object owner)
    {
        this.owner = owner;
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override string UiaName
    {
        get
        {
            if (string.IsNullOrEmpty(base.Text))
            {
                return "Label";
            }

            return this.Text;
        }
    }
}

/// <summary>
/// Hit-testable row panel that passes hover changes on to its owning ribbon element.
/// </summary>
internal class ComboPanelElement : RowPanel
{
    private XRibbonElement owner;

    internal ComboPanelElement(XRibbonElement owner)
    {
        this.owner = owner;
        base.HitTestable = true;
    }

    protected override void OnStateChanged(Element.ElementFlags flags)
    {
        base.OnStateChanged(flags);
        // Because == binds tighter than ^, this tests IsHot against whether flags carries the
        // MouseOver bit: with IsHot true and no MouseOver bit, or IsHot false and the bit set, the
        // owner is made hot; when both agree nothing happens.
        if (base.IsHot ^ ((int)flags & (int)Element.ElementFlags.MouseOver) == (int)Element.ElementFlags.MouseOver)
        {
            this.owner.SetHotState(true);
        }
    }
}

/// <summary>
/// Hit-testable text area of a combo: a left press clears the owner's selection, and a right press
/// and release become the owner's press and click pair. The base mouse handlers are not called.
/// </summary>
internal class ComboTextElement : RowPanel
{
    private XRibbonElement owner;

    internal ComboTextElement(XRibbonElement owner)
    {
        this.owner = owner;
        base.HitTestable = true;
    }

    public override void OnMouseDown(MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            this.owner.ClearSelection();
        }
        else if (e.Button == MouseButtons.Right)
        {
            this.owner.BeginMousePress(e);
        }
    }

    public override void OnMouseUp(MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {
            this.owner.CompleteMouseClick(e);
        }
    }
}

/// <summary>
/// Repeat button that forwards right clicks to its owner and only lets a click through while the
/// left button is really held over it or the click comes from UI Automation.
/// </summary>
internal class RibbonRepeatButton : RepeatButtonElement
{
    private XRibbonElement owner;
    private string uiaName;
    /// <summary>
    /// True only while base.OnMouseDown runs, so that a click raised from inside that call passes
    /// the first test in OnClick.
    /// </summary>
    private bool isMouseDownInProgress;

    public event MouseEventHandler ItemMouseUp;

    internal RibbonRepeatButton(XRibbonElement owner, string uiaName)
    {
        this.owner = owner;
        this.uiaName = uiaName;
    }

    public override void OnMouseDown(MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            // A left press first hands focus back from any owner text box before the button
            // reacts.
            this.owner.RestoreFocusAfterTextBox();
        }

        this.isMouseDownInProgress = true;

        base.OnMouseDown(e);

        this.isMouseDownInProgress = false;

        if (e.Button == MouseButtons.Right)
        {
            this.owner.BeginMousePress(e);
        }
    }

    public override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        if (e.Button == MouseButtons.Left)
        {
            // A left release goes to ItemMouseUp subscribers when there are any; with no
            // subscribers nothing more happens.
            if (this.ItemMouseUp != null)
            {
                this.ItemMouseUp(this, e);
                return;
            }
        }
        else if (e.Button == MouseButtons.Right)
        {
            this.owner.CompleteMouseClick(e);
        }
    }

    public override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        if (e.Button == MouseButtons.Left)
        {
            // While dragging with the left button down, both pressed and hot states follow the
            // pointer, so moving off the button visually releases it.
            base.IsHot = (base.IsPressed = RibbonUtil.IsMouseOver(this));
        }
    }

    protected override void OnClick()
    {
        // Clicks come through only from a press in progress, a pressed state or an automation
        // call. For a mouse click the left button must still be down over the button; otherwise
        // the pressed state is cleared and the click is dropped.
        if (this.isMouseDownInProgress || base.IsPressed || base.UiaCall)
        {
            if (((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left && RibbonUtil.IsMouseOver(this)) || base.UiaCall)
            {
                base.OnClick();
                return;
            }

            base.IsPressed = false;
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override string UiaName
    {
        get
        {
            return this.uiaName;
        }
    }
}

/// <summary>
/// Ribbon element that wraps a single-line TextBox for combo-style hosts and sizes it from a
/// logical maximum width.
/// </summary>
internal class ComboTextBoxElement : TextBoxElement
{
    /// <summary>
    /// Win32 edit control message that sets the cue banner, the hint text shown while the box is
    /// empty.
    /// </summary>
    private const int EM_SETCUEBANNER = 0x1501;

    private IRibbonComboHost owner;
    /// <summary>
    /// Width in logical units; Layout converts it to device pixels through the owner's ribbon item.
    /// </summary>
    private int maxWidth = 80;
    /// <summary>
    /// Sent to the text box as its cue banner, not as its contents.
    /// </summary>
    private string editText = string.Empty;
    /// <summary>
    /// Only used to measure a one-line height; Layout then replaces the measured width.
    /// </summary>
    private static readonly string sizingSample = "00000000";
    private bool isReadOnly;
    /// <summary>
    /// Set when the cue banner could not be sent yet; ApplyStyle sends it once the handle exists
    /// and clears the flag.
    /// </summary>
    private bool textPending;

    internal ComboTextBoxElement(IRibbonComboHost owner)
    {
        this.owner = owner;
        TextBox textBox = (TextBox)this.Control;
        textBox.MaxLength = 250;
        textBox.Multiline = false;
        textBox.AcceptsReturn = false;
        textBox.AcceptsTab = false;
        textBox.TabStop = false;
        base.HitTestable = true;
    }

    protected override TextBox CreateTextBoxControl()
    {
        return new ComboTextBoxElement.InnerTextBox();
    }

    internal IRibbonComboHost OwnerItem
    {
        get
        {
            return this.owner;
        }
    }

    internal string EditText
    {
        get
        {
            return this.editText;
        }
        set
        {
            // Setting the same text again does nothing. New text is sent at once if the window
            // handle exists, otherwise it waits in textPending for ApplyStyle.
            if (this.editText != value)
            {
                this.editText = value;
                Control control = this.Control;
                if (control != null && control.IsHandleCreated)
                {
                    C1.Util.Win.Win32.SendMessage(control.Handle, EM_SETCUEBANNER, System.IntPtr.Zero, this.editText);

                    return;
                }

                this.textPending = true;
            }
        }
    }

    internal void MarkTextPending()
    {
        this.textPending = true;
    }

    internal int MaxWidth
    {
        get
        {
            return this.maxWidth;
        }
        set
        {
            // Zero, negative or unchanged values are ignored; a real change marks the element
            // dirty so Layout runs again.
            if (this.maxWidth != value && value > 0)
            {
                this.maxWidth = value;

                this.SetDirty();
            }
        }
    }

    internal bool IsReadOnly
    {
        get
        {
            return this.isReadOnly;
        }
        set
        {
            if (this.isReadOnly != value)
            {
                this.isReadOnly = value;
                // While the owner is disabled the text box is left alone, because ApplyStyle
                // already forces it read-only; the stored flag takes effect when the owner is
                // enabled again. The cast requires the owner to be an XRibbonElement.
                if (this.owner == null || ((XRibbonElement)this.owner).IsEnabled)
                {
                    this.TextBox.ReadOnly = value;
                }
            }
        }
    }

    internal void SelectAllText()
    {
        if (this.Visible)
        {
            this.TextBox.SelectAll();
        }
    }

    internal void FocusAndSelectAll()
    {
        if (this.Visible)
        {
            if (!this.TextBox.Focused)
            {
                this.TextBox.Focus();
            }

            this.TextBox.SelectAll();
        }
    }

    /// <summary>
    /// Only auto-sized elements are resized: height comes from the sample string, width from
    /// maxWidth, and both are inflated by the render style. Dirty is cleared either way, so a
    /// non-auto-sized element keeps its size.
    /// </summary>
    public override void Layout(Graphics g)
    {
        if (this.IsDirty)
        {
            if (this.AutoSize)
            {
                Style style = this.RenderStyle;

                Rectangle bounds = Rectangle.Empty;
                bounds.Size = this.Measure(style, g, ComboTextBoxElement.sizingSample, -1);
                // For example, a maxWidth of 80 at 150% scaling would give 120 device pixels,
                // assuming LogicalToDevice scales linearly.
                bounds.Width = this.owner.RibbonItem.LogicalToDevice(this.maxWidth);
                bounds = style.Inflate(bounds);
                this.SetSize(bounds.Size);
            }

            this.SetDirty(false);
        }
    }

    public override void UpdateControlBounds()
    {
        // Focus is restored only when the owner is focused and this update is the one that gave
        // the control its parent; without it a freshly attached text box would not hold focus.
        bool hadParent = this.Control.Parent != null;
        base.UpdateControlBounds();

        if (this.owner.Focused && !hadParent && this.Control.Parent != null)
        {
            this.Control.Focus();
        }
    }

    public override void ApplyStyle()
    {
        TextBox textBox = this.TextBox;
        if (this.owner != null && textBox != null)
        {
            bool enabled = ((XRibbonElement)this.owner).IsEnabled;
            // A disabled box must not keep focus, so focus moves to the owning XView, clearing its
            // focused element first.
            if (!enabled && textBox.Focused)
            {
                XView view = ((IRibbonItem)this.owner.RibbonItem).RibbonControl as XView;
                if (view != null)
                {
                    view.Focus(null);
                    view.Focus();
                }
            }

            // A disabled owner makes the box read-only regardless of IsReadOnly.
            textBox.ReadOnly = !enabled || this.isReadOnly;
            // Alpha is forced to 255 because a WinForms TextBox does not accept transparent
            // background colours.
            textBox.ForeColor = Color.FromArgb(255, ComboTextBoxElement.GetForeColor(this, false));
            textBox.BackColor = Color.FromArgb(255, ComboTextBoxElement.GetBackColor(this));
            // SettingFont guards against re-entering this font step if assigning Font leads back
            // here.
            if (!this.SettingFont)
            {
                this.SettingFont = true;
                textBox.Font = ComboTextBoxElement.GetFont(this);
                this.SettingFont = false;
            }

            // Sends a cue banner deferred by EditText or by handle re-creation, but only once a
            // handle exists.
            if (this.textPending && textBox.IsHandleCreated)
            {
                C1.Util.Win.Win32.SendMessage(textBox.Handle, EM_SETCUEBANNER, System.IntPtr.Zero, this.editText);

                this.textPending = false;
            }

            this.UpdateAlignment();
        }
    }

    public override void OnGotFocus(System.EventArgs e)
    {
        this.RaiseGotFocus(e);
    }

    public override void OnLostFocus(System.EventArgs e)
    {
        this.RaiseLostFocus(e);
    }

    public override void OnMouseLeave(System.EventArgs e)
    {
        base.IsHot = false;
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override string UiaName
    {
        get
        {
            return ((ISupportUia)this.owner).UiaName;
        }
    }

    /// <summary>
    /// TextBox whose Tag is expected to hold the owning ComboTextBoxElement; every owner lookup
    /// goes through it and yields null when it is missing.
    /// </summary>
    private class InnerTextBox : TextBoxWithTabHandling
    {
        private const int WM_SETFOCUS = 0x0007;
        private const int WM_GETOBJECT = 0x003D;
        private const int WM_CUT = 0x0300;
        private const int WM_COPY = 0x0301;
        private const int WM_PASTE = 0x0302;
        private const int WM_CLEAR = 0x0303;
        private const int UiaRootObjectId = -25;

        private IRibbonComboHost OwnerItem
        {
            get
            {
                ComboTextBoxElement element = this.Tag as ComboTextBoxElement;
                if (element == null)
                {
                    return null;
                }

                return element.owner;
            }
        }

        protected override void CreateHandle()
        {
            // Handle creation is bracketed by RibbonUtil's begin, enter and end calls, with the
            // base call made under the shared HandleCreationLock.
            RibbonUtil.BeginHandleCreation(15);
            lock (RibbonUtil.HandleCreationLock)
            {
                RibbonUtil.EnterHandleCreation(15);
                base.CreateHandle();
            }

            RibbonUtil.EndHandleCreation(15);
            // A new handle has no cue banner, so the element is told to send it again on the next
            // ApplyStyle.
            ComboTextBoxElement element = this.Tag as ComboTextBoxElement;
            if (element != null)
            {
                element.MarkTextPending();
            }
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            XRibbonElement element = this.OwnerItem as XRibbonElement;
            if (element != null)
            {
                IRibbonControl ribbonControl = element.RibbonItem.RibbonControl;
                if (ribbonControl != null)
                {
                    // The mouse moving onto the native box is reported to the ribbon control so
                    // its hover tracking stays right.
                    ribbonControl.EnsureMouseEntered();
                }
            }
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            XRibbonElement element = this.OwnerItem as XRibbonElement;
            if (element != null)
            {
                IRibbonControl ribbonControl = element.RibbonItem.RibbonControl;
                if (ribbonControl != null)
                {
                    ribbonControl.EnsureMouseLeaved();
                }
            }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                // Set-focus only records where focus came from; the base handler still runs
                // afterwards.
                case WM_SETFOCUS:
                    this.HandleSetFocus(ref m);
                    break;

                // Clipboard messages are swallowed when a handler returns true, so the default
                // edit behaviour does not run; otherwise they fall through to the base handler.
                case WM_PASTE:
                    if (this.HandlePaste())
                    {
                        return;
                    }
                    break;

                case WM_CLEAR:
                    if (this.HandleClear())
                    {
                        return;
                    }
                    break;

                case WM_CUT:
                    if (this.HandleCut())
                    {
                        return;
                    }
                    break;

                case WM_COPY:
                    if (this.HandleCopy())
                    {
                        return;
                    }
                    break;

                case WM_GETOBJECT:
                    // A UI Automation root request, outside design mode, is answered with the
                    // ribbon's cached automation item for this text box; without a cached item the
                    // default handling is used.
                    if (m.LParam == (IntPtr)UiaRootObjectId && !this.DesignMode)
                    {
                        UiaItem uiaItem = RibbonRootItem.FindCachedItem(this.OwnerItem.RibbonItem, this);
                        if (uiaItem != null)
                        {
                            m.Result = AutomationInteropProvider.ReturnRawElementProvider(base.Handle, m.WParam, m.LParam, uiaItem);

                            return;
                        }
                    }
                    break;
            }
            base.WndProc(ref m);
        }

        private void HandleSetFocus(ref System.Windows.Forms.Message m)
        {
            // For WM_SETFOCUS, WParam is the window losing focus; zero means there is none to
            // record.
            if (m.WParam != IntPtr.Zero)
            {
                Control previous = Control.FromHandle(m.WParam);
                if (previous == null || previous is Form || previous is C1Ribbon || previous is C1StatusBar || previous is DropDownPopupBase || previous is KeyTipFocusControl || (previous is TextBox && ((TextBox)previous).Tag is Element))
                {
                    return;
                }

                IRibbonComboHost host = this.OwnerItem;
                if (host != null && host.RibbonItem != null)
                {
                    IRibbonControl ribbonControl = ((IRibbonItem)host.RibbonItem).RibbonControl;
                    if (ribbonControl != null)
                    {
                        ribbonControl.PreviousFocus = previous;
                    }
                }
            }
        }

        private bool HandlePaste()
        {
            // Only numeric-box owners change clipboard handling; other owners get normal TextBox
            // behaviour.
            NumericBoxElement numericBox = this.OwnerItem as NumericBoxElement;
            // A read-only box falls through to the base handler instead of pasting through the
            // numeric box.
            if (numericBox != null && !this.ReadOnly)
            {
                numericBox.PasteFromClipboard();
                return true;
            }

            return false;
        }

        private bool HandleClear()
        {
            NumericBoxElement numericBox = this.OwnerItem as NumericBoxElement;
            if (numericBox != null && !this.ReadOnly)
            {
                numericBox.DeleteSelection();
                return true;
            }

            return false;
        }

        private bool HandleCut()
        {
            NumericBoxElement numericBox = this.OwnerItem as NumericBoxElement;
            if (numericBox != null && !this.ReadOnly)
            {
                // Cut first gives focus back from the text box, then deletes the selection through
                // the numeric box.
                numericBox.RestoreFocusAfterTextBox();
                numericBox.DeleteSelection();
                return true;
            }

            return false;
        }

        private bool HandleCopy()
        {
            NumericBoxElement numericBox = this.OwnerItem as NumericBoxElement;
            // Copy is handled for any numeric-box owner, read-only or not, by restoring focus; the
            // default copy is then skipped.
            if (numericBox != null)
            {
                numericBox.RestoreFocusAfterTextBox();
                return true;
            }
            return false;
        }
    }
}

/// <summary>
/// Dock panel that reports the fixed automation name "Up-Down" for its up-down group.
/// </summary>
internal class UpDownDockPanel : DockPanel
{
    private XRibbonElement owner;

    internal UpDownDockPanel(XRibbonElement owner)
    {
        this.owner = owner;
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override string UiaName
    {
        get
        {
            return "Up-Down";
        }
    }
}
