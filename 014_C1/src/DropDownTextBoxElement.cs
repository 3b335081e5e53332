/*
 * Input text box element whose underlying WinForms text box is a TranslatableEditor.
 */
using C1.Win.Input.Base.Views;

internal class DropDownTextBoxElement : InputTextBoxElement
{
  internal DropDownTextBoxElement(IDropDownEditorViewBase view)
    : base(view)
  { }

  protected override System.Windows.Forms.TextBox CreateTextBoxControl()
  {
    return new TranslatableEditor();
  }
}
