/*
 * Undoes or keeps edits made in the hosted text box, comparing against _valueBeforeModify and
 * raising the live item's text, cancel or commit events.
 */
using System.Windows.Forms;

using C1.Framework;
using C1.Win.Ribbon;

internal partial class RibbonTextBox2 : RibbonElementBase2, IMnemonicElement, RibbonItemInfo, IRibbonComboHost
{
	private C1.Win.Ribbon.RibbonTextBox LiveItem
	{
		get { return (C1.Win.Ribbon.RibbonTextBox)RibbonItem; }
	}

	private void DiscardChanges()
	{
		if (IsModified)
		{
			// The shared text is restored and TextChanged raised only when the current text
			// differs from the baseline.
			if (CloseButton.Text != _valueBeforeModify)
			{
				((RibbonTextBox)RibbonItem).SharedData.Text = _valueBeforeModify;
				LiveItem.RaiseTextChanged();
			}
			IsModified = false;
			LiveItem.RaiseChangeCanceled();
		}
		FocusHostTextBox(CloseButton);
	}

	private void CommitChanges()
	{
		if (IsModified)
		{
			IsModified = false;
			_valueBeforeModify = CloseButton.Text;
			LiveItem.RaiseChangeCommitted();
		}
	}
}
