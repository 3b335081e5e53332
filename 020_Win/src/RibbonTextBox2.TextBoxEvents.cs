/*
 * Handles the hosted TextBox's events. Typing pushes text to the shared data and marks the item
 * modified, Enter commits, and Escape discards. Gaining focus records the baseline text and sets
 * the focused flag. Losing focus commits and clears the flag. The mouse handlers complete a
 * select-all that was deferred during focus.
 */
using System;
using System.Windows.Forms;

using C1.Framework;
using C1.Win.Ribbon;

internal partial class RibbonTextBox2 : RibbonElementBase2, IMnemonicElement, RibbonItemInfo, IRibbonComboHost
{
	private void OnTextChanged(object sender, EventArgs e)
	{
		// Skipped while base.CloseButton is set, which SetTextSilently does, so text set from code
		// does not mark the item modified.
		if (!base.CloseButton)
		{
			((RibbonTextBox)RibbonItem).SharedData.SetTextExcept(CloseButton.Text, this);
			IsModified = true;
			LiveItem.RaiseTextChanged();
		}
	}

	private void TextBox_KeyDown(object sender, KeyEventArgs e)
	{
		LiveItem.RaiseKeyDown(e);
		if (!e.Handled)
		{
			// Delete with no selection selects the next character and returns. At the end of the
			// text it falls through.
			if (e.KeyData == Keys.Delete)
			{
				TextBox tb = CloseButton;
				if (tb.SelectionLength == 0 && tb.SelectionStart < tb.Text.Length)
				{
					tb.Select(tb.SelectionStart, 1);
					return;
				}
			}
			
			if (e.KeyData == Keys.Enter)
			{
				// Clicked is raised before the commit, so IsModified is still true at that point.
				e.Handled = true;
				RaiseClicked();
				CommitChanges();
				FocusHostTextBox(CloseButton);
				return;
			}
			
			if (e.KeyData == Keys.Escape)
			{
				// Discarding first means Clicked is raised with the restored text.
				e.Handled = true;
				DiscardChanges();
				RaiseClicked();
				return;
			}
		}
	}

	private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
	{
		LiveItem.RaiseKeyPress(e);
		if (!e.Handled)
		{
			int key = e.KeyChar;
			if (key == '\r' || key == '\x1b') //Enter and Escape - don't send to the TextBox
				e.Handled = true;
		}
	}

	private void TextBox_KeyUp(object sender, KeyEventArgs e)
	{
		LiveItem.RaiseKeyUp(e);
	}

	private void TextBox_GotFocus(object sender, EventArgs e)
	{
		// base.ItemKey blocks re-entry while this handler runs.
		if (base.ItemKey || CloseButton.Parent == null) return;
		base.ItemKey = true;
		((XRibbonElement)this).TextImageRelation2 = true;
		_valueBeforeModify = CloseButton.Text;
		SetHotState(true);
		LiveItem.RaiseGotFocus();
		// For mouse-scoped focus, select-all is deferred: base.ShortcutText is set, and the mouse
		// handlers select the text.
		if (!RibbonTextHelper.IsFocusScopedForMouse(CloseButton))
			CloseButton.SelectAll();
		else
			base.ShortcutText = true;
		base.ItemKey = false;
	}

	private void TextBox_LostFocus(object sender, EventArgs e)
	{
		// Bound to both Leave and LostFocus. The focused-flag check makes the lost-focus event
		// fire once, and CommitChanges does nothing once IsModified is cleared.
		CommitChanges();
		CloseButton.Select(0, 0);
		if (((XRibbonElement)this).TextImageRelation2)
		{
			((XRibbonElement)this).TextImageRelation2 = false;
			SetHotState(true);
			LiveItem.RaiseLostFocus();
		}
	}

	private void TextBox_MouseDown(object sender, MouseEventArgs e)
	{
		if (e.Button == MouseButtons.Left && base.ShortcutText)
		{
			CloseButton.SelectAll();
		}
	}

	private void TextBox_MouseUp(object sender, MouseEventArgs e)
	{
		if (e.Button == MouseButtons.Left && base.ShortcutText)
		{
			base.ShortcutText = false;
			CloseButton.SelectAll();
		}
	}

	private void TextBox_ParentChanged(object sender, EventArgs e)
	{
		// Moves the tooltip registration from the previous host to the new host when that host
		// shows tooltips.
		if (ToolTip.Length > 0)
		{
			if (_toolTippedHost != null)
			{
				if (_toolTippedHost.ShowToolTips)
					_toolTippedHost.EffectiveTooltip.SetToolTipInt(CloseButton, null);
				_toolTippedHost = null;
			}

			var host = HostControl as XView;
			if (host != null && host.ShowToolTips)
			{
				host.EffectiveTooltip.SetToolTipInt(CloseButton, ToolTip);
				_toolTippedHost = host;
			}
		}
	}
}
