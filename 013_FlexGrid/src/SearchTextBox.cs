/*
 * Text box element for the picker's search field that republishes text changes and selection as
 * its own events and moves focus onto the inner control. It also creates the UI Automation
 * provider for its window lazily, on the first automation request. ColumnPickerProvider listens
 * for UiaProviderCreated so it can add that provider as a child when it appears after attaching.
 */
using System;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using C1.Framework;

#nullable disable

internal class SearchTextBox : TextBoxElement
{
  internal TextBoxProvider uiaProvider;

  internal event EventHandler TextEdited;

  internal event EventHandler UiaProviderCreated;

  internal event EventHandler SelectionModified;

  protected override TextBox CreateTextBoxControl() => new UiaTextBox(this);

  public override void OnTextChanged(EventArgs e)
  {
    base.OnTextChanged(e);
    EventHandler textChanged = this.TextEdited;
    if (textChanged == null)
      return;
    textChanged(this, e);
  }

  public override void OnGotFocus(EventArgs e)
  {
    base.OnGotFocus(e);
    // Moves focus to the inner control only when its handle exists and it isn't already focused.
    if (!this.Control.IsHandleCreated || this.Control.Focused)
      return;
    this.Control?.Focus();
  }

  private class UiaTextBox : TextBoxElement.TextBoxWithTabHandling
  {
    private SearchTextBox owner;

    internal UiaTextBox(SearchTextBox owner) => this.owner = owner;

    /// <summary>
    /// Raised after the base selection runs, so listeners see the new state.
    /// </summary>
    protected override void Select(bool directed, bool forward)
    {
      base.Select(directed, forward);
      EventHandler selectionChanged = this.owner.SelectionModified;
      if (selectionChanged == null)
        return;
      selectionChanged(this.owner, EventArgs.Empty);
    }

    protected override void WndProc(ref Message m)
    {
      // Answers the automation object request tested here, outside design mode, with this
      // element's provider; every other message goes to the base handler.
      if (m.Msg == 61 && m.LParam == (IntPtr) (-25) && !this.DesignMode)
      {
        // Created whenever the provider is null; after the owner clears it, the next request
        // creates a new one and raises UiaProviderCreated again.
        if (this.owner.uiaProvider == null)
        {
          this.owner.uiaProvider = new TextBoxProvider(this.owner);
          EventHandler uiaObjectCreated = this.owner.UiaProviderCreated;
          if (uiaObjectCreated != null)
            uiaObjectCreated(this.owner, EventArgs.Empty);
        }
        m.Result = AutomationInteropProvider.ReturnRawElementProvider(this.Handle, m.WParam, m.LParam, (IRawElementProviderSimple) this.owner.uiaProvider);
      }
      else
        base.WndProc(ref m);
    }
  }
}
