/*
 * Builds the fallback button style for input controls: fixed padding, margins and border, no focus
 * border, and per-state colors taken from system colors. On Windows 11 the corners become round
 * and most state colors come from LayoutDefaults instead.
 */
using System.Windows.Forms;
using System.Drawing;

using C1.Win.Input.Base;
using C1.Win.Input.Styles;
using C1.Win.Themes;
using C1.Util;
using C1.Framework;
using C1.Util.Win;

internal class InputThemeProvider : BaseThemeProvider
{
	protected override BaseStyle CreateEmptyTheme()
	{
		ButtonStyles theme = new ButtonStyles(this);
		
		theme.Padding = new Thickness(3);
		theme.Margins = new Thickness(0);
		theme.Border = new Thickness(1);

		theme.ShowFocusBorder = false;
		theme.FocusBorderColor = SystemColors.ControlText;

		StateElementStyle normal = theme.Default;
		normal.ForeColor = SystemColors.ControlText;
		normal.BackColor = SystemColors.Control;
		normal.BorderColor = SystemColors.ActiveBorder;

		// Hot, pressed and hot-pressed set only back and border colors, so their fore color is not
		// set here.
		StateElementStyle hot = theme.Hot;
		hot.BackColor = SystemColors.GradientInactiveCaption;
		hot.BorderColor = SystemColors.Highlight;

		StateElementStyle pressed = theme.Pressed;
		pressed.BackColor = SystemColors.GradientActiveCaption;
		pressed.BorderColor = SystemColors.HotTrack;
		StateElementStyle hotPressed = theme.HotPressed;
		hotPressed.BackColor = SystemColors.GradientActiveCaption;
		hotPressed.BorderColor = SystemColors.HotTrack;

		StateElementStyle disabled = theme.Disabled;
		disabled.ForeColor = SystemColors.ControlDark;
		disabled.BackColor = SystemColors.ScrollBar;

		if (Win32.IsWin11())
		{
			theme.Corners = Corners.Round;
			normal.BackColor = LayoutDefaults.BackgroundColor;
			normal.BorderColor = LayoutDefaults.LightBorderColor;
			hot.BackColor = LayoutDefaults.InactiveCaptionColor;
			// Pressed and hot-pressed keep identical colors in both branches, and their HotTrack
			// borders are left unchanged.
			pressed.BackColor = hotPressed.BackColor = LayoutDefaults.ActiveCaptionColor;
			disabled.BackColor = LayoutDefaults.HoverColor;
			// Disabled is the only state that gets a new border color here; hot keeps Highlight.
			disabled.BorderColor = LayoutDefaults.SelectionBorderColor;
		}

		return theme;
	}
}
