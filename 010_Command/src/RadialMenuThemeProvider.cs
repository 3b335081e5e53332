/*
 * Builds the fallback radial menu theme from Windows system colors and fonts when the theme
 * provider asks for an empty theme. The RadialMenuStyle is bound to this provider, then its
 * window, navigation button, tooltip and item styles are filled one by one before being returned.
 */
using C1.Win.Command.Styles.RadialMenu;
using C1.Win.Themes;
using System.Drawing;

internal class RadialMenuThemeProvider : BaseThemeProvider
{
	protected override BaseStyle CreateEmptyTheme()
	{
		// Passing this links the new style to its provider.
		var theme = new RadialMenuStyle(this);
		theme.Padding = 2;
		theme.Margins = 1;
		// Padding, Margins and BorderGapAngle are set on the top-level style, not per element.
		theme.BorderGapAngle = 1.4;

		//RadialMenu
		theme.RadialMenuWindow.Default.BackColor = SystemColors.Control;
		theme.RadialMenuWindow.Default.BorderColor = SystemColors.ControlDark;
		theme.RadialMenuWindow.Disabled.BackColor = SystemColors.ControlDark;
		theme.RadialMenuWindow.Disabled.BorderColor = SystemColors.ControlDarkDark;

		//NavigationButton
		theme.NavigationButton.BorderWidth = 1;
		// All three navigation button situations share the same colors; only Nested also gets an
		// image below.
		theme.NavigationButton.Collapsed.Default.BackColor = SystemColors.ControlDark;
		theme.NavigationButton.Collapsed.Default.BorderColor = SystemColors.ControlDarkDark;
		theme.NavigationButton.Top.Default.BackColor = SystemColors.ControlDark;
		theme.NavigationButton.Top.Default.BorderColor = SystemColors.ControlDarkDark;
		theme.NavigationButton.Nested.Default.BackColor = SystemColors.ControlDark;
		theme.NavigationButton.Nested.Default.BorderColor = SystemColors.ControlDarkDark;
		// Loaded through ColorDefaults.LoadImage, the same loader ImageStore uses for its command
		// images.
		theme.NavigationButton.Nested.Default.Image = ColorDefaults.LoadImage("rm_back0.png");

		//ToolTip
		theme.Tooltip.PaddingVertical = 4;
		theme.Tooltip.PaddingHorizontal = 4;
		theme.Tooltip.BorderWidth = 1;
		theme.Tooltip.Font = SystemFonts.DefaultFont;
		theme.Tooltip.BackColor = SystemColors.Info;
		theme.Tooltip.ForeColor = SystemColors.InfoText;
		// The tooltip border reuses the text color, so border and text always match.
		theme.Tooltip.BorderColor = SystemColors.InfoText;

		//RadialMenuItem
		theme.Item.Default.BorderStyle.Default.BorderColor = SystemColors.ButtonShadow;
		// Only the Expandable and HotExpandable borders are set for each item state; the plain
		// border color is set for the Default state alone.
		theme.Item.Default.BorderStyle.Expandable.BorderColor = SystemColors.HotTrack;
		theme.Item.Default.BorderStyle.HotExpandable.BorderColor = SystemColors.HotTrack;
		theme.Item.Hot.BorderStyle.Expandable.BorderColor = SystemColors.HotTrack;
		theme.Item.Hot.BorderStyle.HotExpandable.BorderColor = SystemColors.HotTrack;
		theme.Item.Pressed.BorderStyle.Expandable.BorderColor = SystemColors.HotTrack;
		theme.Item.Pressed.BorderStyle.HotExpandable.BorderColor = SystemColors.HotTrack;
		theme.Item.Disabled.BorderStyle.Expandable.BorderColor = SystemColors.HotTrack;
		theme.Item.Disabled.BorderStyle.HotExpandable.BorderColor = SystemColors.HotTrack;

		theme.Item.Default.Font = SystemFonts.DefaultFont;
		theme.Item.Default.BackColor = SystemColors.ButtonFace;
		theme.Item.Default.ForeColor = SystemColors.MenuText;
		theme.Item.Default.SubmenuArrowColor = SystemColors.MenuHighlight;
		theme.Item.Default.CheckedHighlightColor = SystemColors.MenuHighlight;
		theme.Item.Default.HoveredHighlightColor = SystemColors.Highlight;
		theme.Item.Default.CheckedHighlightWidth = 2;
		theme.Item.Default.HoveredHighlightWidth = 3;

		// Disabled items get a transparent hover highlight in place of the Default state's
		// Highlight color.
		theme.Item.Disabled.HoveredHighlightColor = Color.Transparent;

		return theme;
	}
}
