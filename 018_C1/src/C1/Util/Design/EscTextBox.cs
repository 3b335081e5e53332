/*
 * Text box that reverts edits on Escape and commits them on Enter. The text is remembered on focus
 * and after each validation. Escape restores that text, while Enter runs validation at once and
 * then swallows the key press that follows.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Util.Design
{
  internal class EscTextBox : TextBox
  {
    string _value = string.Empty;
    bool _handled;

    #region Event handlers
    protected override void OnGotFocus(EventArgs e)
    {
      base.OnGotFocus(e);

      // Save for ESC behavior
      _value = this.Text;
    }

    protected override void OnValidated(EventArgs e)
    {
      base.OnValidated(e);

      // Save for ESC behavior
      _value = this.Text;
    }

    #endregion

    #region Key press handling

    protected override void OnKeyDown(KeyEventArgs e)
    {
      base.OnKeyDown(e);

      if (e.KeyCode == Keys.Return && e.Modifiers == Keys.None)
      {
        // Marks the Enter so OnKeyPress drops the character that follows it instead of passing it
        // to the text box.
        _handled = true;
        var args = new CancelEventArgs();
        OnValidating(args);
        if (!args.Cancel)
        {
          OnValidated(EventArgs.Empty);
        }
      }
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
      base.OnKeyPress(e);

      if (_handled)
      {
        e.Handled = true;
      }

      _handled = false;
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      // When the text is unchanged, Escape goes on to the base handling, so a containing form can
      // still react to it.
      if (keyData == Keys.Escape && Text != _value)
      {
        Text = _value;
        return true;
      }

      return base.ProcessCmdKey(ref msg, keyData);
    }

    #endregion
  }
}
