/*
 * Drop-down editor view whose editor element is a DropDownTextBoxElement bound to this view.
 */
using C1.Win.Input.Base.Views;

internal class DropDownEditorView : DropDownEditorViewBase
{
  public DropDownEditorView(C1.Win.Input.ButtonsSettings settings = null)
    : base(settings)
  { }
  protected override IInputEditorElement GetEditorElement()
  {
    return new DropDownTextBoxElement(this);
  }
}
