/*
 * Tracks a plain TextBox, reading the selection live from the control for every snapshot.
 */
using System;
using System.Windows.Forms;

internal class TextBoxTracker : ImeTrackerBase
{
	private TextBox textBox;

	public TextBoxTracker(TextBox TextBox)
		: base(TextBox)
	{
		textBox = TextBox;
	}

	TextBox TextBox
	{
		get
		{
			if (textBox == null)
			{
				textBox = TargetControl as TextBox;
			}
			return textBox;
		}
	}

	protected override Int32 SelectionStart
	{
		get { return TextBox.SelectionStart; }
	}

	protected override Int32 SelectionLength
	{
		get { return TextBox.SelectionLength; }
	}
}
