/*
 * Converts key messages to Shortcut values and formats shortcuts for display. ToShortcut spells
 * the key and its modifiers the way Shortcut names are written and parses the result through the
 * enum's type converter, while the display methods insert '+' after each modifier name.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using C1.Win.Command;

internal class ShortcutHelper
{
	/// <summary>
	/// A modifier name matches only when another character follows it, so replacing with '$&amp;+'
	/// turns 'CtrlShiftA' into 'Ctrl+Shift+A'.
	/// </summary>
	private static Regex _piecePat = new Regex(@"(Alt|Ctrl|Shift)(?=.)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
	private static System.ComponentModel.TypeConverter _shortcutConverter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Shortcut));

	private static string InsertSeparators(Shortcut s)
	{
		return _piecePat.Replace(s.ToString(), "$&+");
	}

	public static string FormatShortcut(Shortcut sc)
	{
		return InsertSeparators(sc);
	}

	public static string GetShortcutDisplayText(C1Command c)
	{
		// Custom ShortcutText is shown only when a real shortcut is set; with no text, the
		// formatted Shortcut is shown, or an empty string for None.
		if(string.IsNullOrEmpty(c.ShortcutText))
			return c.Shortcut == Shortcut.None ? string.Empty : InsertSeparators(c.Shortcut);
		if(c.Shortcut != Shortcut.None)
			return c.ShortcutText;
		return string.Empty;
	}

	public static Shortcut ToShortcut(int wParam, bool alt, bool control, bool shift)
	{
		Keys key = (Keys)wParam;
		string text = key.ToString();
		// Shortcut names write digit keys without the D (Ctrl0) and use shorter names for several
		// keys, so the key name is rewritten before modifiers are added.
		if(text.CompareTo("D0") >= 0 && text.CompareTo("D9") <= 0)
		{
			text = text.Substring(1);
		}
		else if(text == "Delete")
			text = "Del";
		else if(text == "Insert")
			text = "Ins";
		else if(text == "Back")
			text = "Bksp";
		else if(text == "Left")
			text = "LeftArrow";
		else if(text == "Right")
			text = "RightArrow";
		else if(text == "Down")
			text = "DownArrow";
		else if(text == "Up")
			text = "UpArrow";

		// Prefixes are added in reverse so the name reads Alt, Ctrl, Shift in order, as in
		// CtrlShiftF5; combinations the enum lacks, such as a plain letter, give Shortcut.None.
		if(shift)
			text = "Shift" + text;
		if(control)
			text = "Ctrl" + text;
		if(alt)
			text = "Alt" + text;

		if(_shortcutConverter.IsValid(text))
			return (Shortcut)_shortcutConverter.ConvertFromInvariantString(text);
		return Shortcut.None;
	}
}
