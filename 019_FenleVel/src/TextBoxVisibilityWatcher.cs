/*
 * Counts how many times each ToolStripTextBox's inner TextBox is shown minus hidden. On disposal
 * it binds a delegate to the text box's method named OnUserPreferenceChanged and removes that
 * delegate from SystemEvents.UserPreferenceChanged once for each net show beyond the first.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

internal sealed class TextBoxVisibilityWatcher
{
	private TextBox textBox;

	/// <summary>
	/// Each watcher stays reachable through its handlers on the text box, so the new instance need
	/// not be kept.
	/// </summary>
	public static void AttachToToolStrip(ToolStrip toolStrip)
	{
		foreach (ToolStripItem toolStripItem in toolStrip.Items)
		{
			ToolStripTextBox toolStripTextBox = toolStripItem as ToolStripTextBox;
			if (toolStripTextBox != null)
			{
				new TextBoxVisibilityWatcher(toolStripTextBox);
			}
		}
	}

	public TextBoxVisibilityWatcher(ToolStripTextBox item)
	{
		this.textBox = item.TextBox;
		this.textBox.VisibleChanged += new EventHandler(this.OnTextBoxVisibleChanged);
		this.textBox.Disposed += new EventHandler(this.OnTextBoxDisposed);
	}

	private void OnTextBoxDisposed(object sender, EventArgs e)
	{
		try
		{
			UserPreferenceChangedEventHandler userPreferenceChangedEventHandler = (UserPreferenceChangedEventHandler)Delegate.CreateDelegate(typeof(UserPreferenceChangedEventHandler), this.textBox, "OnUserPreferenceChanged");
			// With visibleCount 3, two removals run; at 1 or less none do, and binding failures
			// are ignored.
			for (int i = 0; i < this.visibleCount - 1; i++)
			{
				SystemEvents.UserPreferenceChanged -= userPreferenceChangedEventHandler;
			}
		}
		catch (MissingMethodException)
		{
		}
		catch (MemberAccessException)
		{
		}
	}

	private void OnTextBoxVisibleChanged(object sender, EventArgs e)
	{
		if (this.textBox.Visible)
		{
			this.visibleCount++;
			return;
		}
		this.visibleCount--;
	}

	/// <summary>
	/// Rises by one on each show and falls by one on each hide.
	/// </summary>
	private int visibleCount = 0;
}
