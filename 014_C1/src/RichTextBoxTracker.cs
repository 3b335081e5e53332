/*
 * Tracks a RichTextBox through cached copies of its text and selection rather than reading the
 * control on each snapshot.
 */
using System;
using System.Windows.Forms;

internal class RichTextBoxTracker : ImeTrackerBase
{
	private RichTextBox textBox;
	private string text;
	private int selectionStart;
	private int selectionLength;

	public RichTextBoxTracker(RichTextBox TextBox)
		: base(TextBox)
	{
		textBox = TextBox;
		TextBox.SelectionChanged += textBox_SelectionChanged;
		this.text = this.TargetControl.Text;
		this.selectionStart = TextBox.SelectionStart;
		this.selectionLength = TextBox.SelectionLength;
	}

	RichTextBox TextBox
	{
		get
		{
			if (textBox == null)
			{
				textBox = TargetControl as RichTextBox;
			}
			return textBox;
		}
	}

	protected override string Text
	{
		get
		{
			return text;
		}
	}

	protected override int SelectionStart
	{
		get
		{
			return selectionStart;
		}
	}

	protected override int SelectionLength
	{
		get
		{
			return selectionLength;
		}
	}

	protected override void OnTextChanged(object sender, EventArgs e)
	{
		// The cache is refreshed before the base handler so UpdateSnapshot sees the new text.
		text = TargetControl.Text;
		base.OnTextChanged(sender, e);
	}

	void textBox_SelectionChanged(object sender, EventArgs e)
	{
		// Selection is cached only here, so snapshots see it as of the last SelectionChanged.
		selectionStart = TextBox.SelectionStart;
		selectionLength = TextBox.SelectionLength;
	}
}
