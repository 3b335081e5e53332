// Stand-in for the numeric input box of the outside component library C1.Win.Input (not served by a
// registry): a C1TextBox holding a decimal (or the DataType set) without range limits. The up/down keys
// step the value by one while its up/down buttons are visible. Only the members its callers use.
using System;
using System.Windows.Forms;

namespace C1.Win.Input
{
    public class C1NumericEdit : C1TextBox
    {
        public C1NumericEdit()
        {
            DataType = typeof(decimal);
            ButtonsSettings.UpDownButton.Visible = true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (ButtonsSettings.UpDownButton.Visible && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && !ReadOnly)
            {
                UpdateValueWithCurrentText();
                decimal current = Value is DBNull ? 0m : Convert.ToDecimal(Value);
                Value = current + (e.KeyCode == Keys.Up ? 1m : -1m);
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }
    }
}
