/// <summary>
/// Copies theme settings into a ribbon RibbonStyle. Apply reads two palette entries and passes them
/// to Refresh, then goes through a fixed list of backslash-separated keys and writes each value it
/// finds into the matching color, brush, font, constant, flag or glyph slot. Each private helper
/// pairs one kind of slot with one RibbonThemeData reader and writes only when theme.HasValue(key)
/// is true. Slots whose keys are missing keep whatever Refresh left. All writes happen between
/// BeginUpdate and EndUpdate. The string constants describe the same key tree that the literal keys
/// in Apply spell out in full.
/// </summary>
internal static class RibbonStyleLoader
{
	/// <summary>
	/// State folder segments used inside the key tree. In source, "\\" stands for one backslash, so
	/// this value is Default followed by a single backslash. Appending a leaf gives a relative path
	/// such as Default\Background, which is the shape of the state-specific keys read in Apply.
	/// </summary>
	private const string DefaultState = "Default\\";

	/// <summary>
	/// The Inactive folder holds values for the non-focused window. In Apply it supplies the Qat
	/// inactive background, which falls back to Qat\Default\Background, and the inactive
	/// caption-button glyph color.
	/// </summary>
	private const string InactiveState = "Inactive\\";

	private const string DisabledState = "Disabled\\";

	private const string HotState = "Hot\\";

	private const string HotInactiveState = "HotInactive\\";

	/// <summary>
	/// In the keys read by Apply, HotPressed folders feed the style's Pressed slots. For example,
	/// ToolBar\HotPressed\Background fills StyleBrush.ToolBarPressed. When adding a key, follow
	/// this mapping rather than the folder name alone.
	/// </summary>
	private const string HotPressedState = "HotPressed\\";

	/// <summary>
	/// Pressed folders feed the style's Toggled slots in most places. ToolBar\Pressed\Background
	/// fills ToolBarToggled, and Content\Pressed\Background fills Toggled. Under Tabs, Pressed
	/// means the selected tab, and under AppMenuItems and StatusBar it fills the Pressed slots.
	/// </summary>
	private const string PressedState = "Pressed\\";

	/// <summary>
	/// In Apply, the Toggled, HotToggled and PressedToggled folders carry only a BorderColor leaf.
	/// The toggled background and text colors come from the Pressed folder of the same branch
	/// instead.
	/// </summary>
	private const string ToggledState = "Toggled\\";

	private const string HotToggledState = "HotToggled\\";

	private const string PressedToggledState = "PressedToggled\\";

	/// <summary>
	/// Focused folders appear in Apply under Elements and Elements\EditBox. They carry a
	/// BorderColor leaf and a BoldBorder flag.
	/// </summary>
	private const string FocusedState = "Focused\\";

	/// <summary>
	/// Root segment that starts every key read in Apply. It is internal, unlike most of its
	/// neighbours, so other code in the assembly can build keys under the same root.
	/// </summary>
	internal const string RibbonRootKey = "C1Ribbon365\\";

	/// <summary>
	/// The Palette branch holds ThemeColor and ThemeLightness. Apply reads these two first, before
	/// any style slot is touched.
	/// </summary>
	private const string PalettePathKey = "C1Ribbon365\\Palette\\";

	/// <summary>
	/// Window-level branch. Its direct leaves give the form background and the active and inactive
	/// border colors, and its subfolders group title, caption-button, quick-access toolbar and
	/// miscellaneous keys.
	/// </summary>
	private const string FormPathKey = "C1Ribbon365\\Form\\";

	private const string FormTitlePathKey = "C1Ribbon365\\Form\\Title\\";

	/// <summary>
	/// Caption-button keys. The application-menu button uses its own leaf folders (AppMenuDefault,
	/// AppMenuInactive, AppMenuDisabled, AppMenuHot, AppMenuHotPressed) instead of the shared state
	/// segments. Close-button keys nest one level deeper under a state folder, as in
	/// Hot\CloseButton\Background.
	/// </summary>
	private const string FormButtonsPathKey = "C1Ribbon365\\Form\\Buttons\\";

	private const string FormQatPathKey = "C1Ribbon365\\Form\\Qat\\";

	/// <summary>
	/// Internal, like the root key. Under it Apply reads the key-tip background and text color and
	/// the integer watermark opacity.
	/// </summary>
	internal const string FormMiscellaneousPathKey = "C1Ribbon365\\Form\\Miscellaneous\\";

	private const string AppButtonPathKey = "C1Ribbon365\\AppButton\\";

	private const string AppMenuItemsPathKey = "C1Ribbon365\\AppMenuItems\\";

	private const string AppMenuSubmenuArrowPathKey = "C1Ribbon365\\AppMenuItems\\SubmenuArrow\\";

	private const string TabsPathKey = "C1Ribbon365\\Tabs\\";

	private const string TabGroupsPathKey = "C1Ribbon365\\TabGroups\\";

	/// <summary>
	/// The seven color folders under TabGroups share one shape. Apply reads the same five leaves
	/// from each: Background, TextColor, TabTextColor, HotTabTextColor and LineColor.
	/// </summary>
	private const string TabGroupsBluePathKey = "C1Ribbon365\\TabGroups\\Blue\\";

	private const string TabGroupsCyanPathKey = "C1Ribbon365\\TabGroups\\Cyan\\";

	private const string TabGroupsGreenPathKey = "C1Ribbon365\\TabGroups\\Green\\";

	private const string TabGroupsOrangePathKey = "C1Ribbon365\\TabGroups\\Orange\\";

	private const string TabGroupsRedPathKey = "C1Ribbon365\\TabGroups\\Red\\";

	private const string TabGroupsVioletPathKey = "C1Ribbon365\\TabGroups\\Violet\\";

	private const string TabGroupsYellowPathKey = "C1Ribbon365\\TabGroups\\Yellow\\";

	private const string GroupsPathKey = "C1Ribbon365\\Groups\\";

	private const string DialogLauncherPathKey = "C1Ribbon365\\Groups\\DialogLauncher\\";

	private const string GroupButtonPathKey = "C1Ribbon365\\Groups\\GroupButton\\";

	private const string GroupPopupPathKey = "C1Ribbon365\\Groups\\GroupPopup\\";

	private const string ToolBarPathKey = "C1Ribbon365\\ToolBar\\";

	private const string BottomToolBarPathKey = "C1Ribbon365\\ToolBar\\BottomToolBar\\";

	private const string ConfigToolBarPathKey = "C1Ribbon365\\ToolBar\\ConfigToolBar\\";

	private const string ContentPathKey = "C1Ribbon365\\Content\\";

	private const string ContentAreaPathKey = "C1Ribbon365\\Content\\ContentArea\\";

	private const string ElementsPathKey = "C1Ribbon365\\Elements\\";

	private const string CheckBoxPathKey = "C1Ribbon365\\Elements\\CheckBox\\";

	private const string CheckBoxBoxPathKey = "C1Ribbon365\\Elements\\CheckBox\\Box\\";

	private const string CheckBoxMarkPathKey = "C1Ribbon365\\Elements\\CheckBox\\Mark\\";

	private const string EditBoxPathKey = "C1Ribbon365\\Elements\\EditBox\\";

	private const string ProgressBarPathKey = "C1Ribbon365\\Elements\\ProgressBar\\";

	/// <summary>
	/// The progress bar keys split into a Ribbon and a StatusBar folder. Each has Default and
	/// Disabled states with a Background brush and a BorderColor, while Padding sits directly under
	/// ProgressBar and is shared by both.
	/// </summary>
	private const string RibbonProgressBarPathKey = "C1Ribbon365\\Elements\\ProgressBar\\Ribbon\\";

	private const string StatusProgressBarPathKey = "C1Ribbon365\\Elements\\ProgressBar\\StatusBar\\";

	private const string TrackBarPathKey = "C1Ribbon365\\Elements\\TrackBar\\";

	/// <summary>
	/// The track bar keys follow the same Ribbon/StatusBar split. The minus and plus glyphs and the
	/// thumb and tick sizes sit directly under TrackBar and apply to both.
	/// </summary>
	private const string RibbonTrackBarPathKey = "C1Ribbon365\\Elements\\TrackBar\\Ribbon\\";

	private const string StatusTrackBarPathKey = "C1Ribbon365\\Elements\\TrackBar\\StatusBar\\";

	private const string ElementsMiscellaneousPathKey = "C1Ribbon365\\Elements\\Miscellaneous\\";

	private const string DropDownsPathKey = "C1Ribbon365\\DropDowns\\";

	private const string MenuHeaderPathKey = "C1Ribbon365\\DropDowns\\MenuHeader\\";

	private const string MenuItemsPathKey = "C1Ribbon365\\DropDowns\\MenuItems\\";

	private const string MenuCheckPathKey = "C1Ribbon365\\DropDowns\\MenuCheck\\";

	private const string SubmenuArrowPathKey = "C1Ribbon365\\DropDowns\\SubmenuArrow\\";

	private const string ButtonBoxPathKey = "C1Ribbon365\\DropDowns\\ButtonBox\\";

	private const string GalleryPathKey = "C1Ribbon365\\DropDowns\\Gallery\\";

	/// <summary>
	/// Gallery item states live one level below Gallery. The gripper glyphs, resize-gripper color
	/// and expanded-gallery sizes sit directly under Gallery.
	/// </summary>
	private const string GalleryItemPathKey = "C1Ribbon365\\DropDowns\\Gallery\\Item\\";

	private const string CalendarPathKey = "C1Ribbon365\\DropDowns\\Calendar\\";

	private const string CalendarHeaderPathKey = "C1Ribbon365\\DropDowns\\Calendar\\Header\\";

	private const string PaletteColorPathKey = "C1Ribbon365\\DropDowns\\PaletteColor\\";

	private const string SplitButtonPathKey = "C1Ribbon365\\DropDowns\\SplitButton\\";

	private const string DropDownsMiscellaneousPathKey = "C1Ribbon365\\DropDowns\\Miscellaneous\\";

	private const string ScrollBarsPathKey = "C1Ribbon365\\ScrollBars\\";

	private const string ScrollBarButtonsPathKey = "C1Ribbon365\\ScrollBars\\Buttons\\";

	private const string ScrollBarThumbPathKey = "C1Ribbon365\\ScrollBars\\Thumb\\";

	private const string StatusBarPathKey = "C1Ribbon365\\StatusBar\\";

	private const string TooltipsPathKey = "C1Ribbon365\\Tooltips\\";

	/// <summary>
	/// TooltipStyle holds the tooltip font and its background, fore and border colors. The
	/// gradient, shadow, border, rounded-corner and fading settings are read from the Tooltips
	/// folder itself.
	/// </summary>
	private const string TooltipStylePathKey = "C1Ribbon365\\Tooltips\\TooltipStyle\\";

	/// <summary>
	/// Writes every theme value it finds into style. A null theme fails at the first palette read,
	/// before BeginUpdate. A null style fails at BeginUpdate. The order of the calls below matters
	/// only where one slot is copied from another, as with the radio marks.
	/// </summary>
	internal static void Apply(C1.Win.Ribbon.RibbonStyle style, RibbonThemeData theme)
	{
		// The two palette values come through m_f with their Palette keys and with Blue and
		// Colorful as second arguments. Both reads happen before BeginUpdate, so an exception here
		// leaves the style untouched and needs no EndUpdate.
		C1.Win.Ribbon.ThemeColor themeColor = theme.m_f<C1.Win.Ribbon.ThemeColor>("C1Ribbon365\\Palette\\ThemeColor", C1.Win.Ribbon.ThemeColor.Blue);
		C1.Win.Ribbon.ThemeLightness themeLightness = theme.m_f<C1.Win.Ribbon.ThemeLightness>("C1Ribbon365\\Palette\\ThemeLightness", C1.Win.Ribbon.ThemeLightness.Colorful);
		// BeginUpdate is paired with EndUpdate in the finally block. If any reader throws partway
		// through, the update block still closes, but the slots written before the throw keep
		// their new values.
		style.BeginUpdate();
		try
		{
			// Refresh runs before any override. Each helper call below writes its slot only when
			// its key, or its fallback key, is present. A theme that defines just a few keys
			// therefore keeps the values Refresh set for this color and lightness everywhere else.
			style.Refresh(themeColor, themeLightness, false);
			// FormBackground is a color slot, but the theme stores a brush under this key.
			// ApplyBrushColor takes a color from it only when the brush is a ColorBrushSource; any
			// other brush kind leaves the slot as Refresh set it.
			ApplyBrushColor(theme, style, C1.Win.Ribbon.StyleColor.FormBackground, "C1Ribbon365\\Form\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormActiveBorder, "C1Ribbon365\\Form\\ActiveBorderColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormInactiveBorder, "C1Ribbon365\\Form\\InactiveBorderColor");
			// The active title brush. The inactive title below falls back to this same key.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.FormTitle, "C1Ribbon365\\Form\\Title\\Background");
			// If the theme has no InactiveBackground key, the inactive title reuses
			// Title\Background. If neither key is present, FormInactiveTitle keeps its refreshed
			// value.
			ApplyBrushWithFallback(theme, style, C1.Win.Ribbon.StyleBrush.FormInactiveTitle, "C1Ribbon365\\Form\\Title\\InactiveBackground", "C1Ribbon365\\Form\\Title\\Background");
			// The backstage title falls back to a key outside the Form branch: the content area's
			// default background. That key also fills TabBackground2 and FormBackground3 further
			// down, so by default the backstage title matches the content area.
			ApplyBrushWithFallback(theme, style, C1.Win.Ribbon.StyleBrush.FormBackstageTitle, "C1Ribbon365\\Form\\Title\\BackstageBackground", "C1Ribbon365\\Content\\Default\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormActiveTitleText, "C1Ribbon365\\Form\\Title\\ActiveTextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormActiveAppMenuTitleText, "C1Ribbon365\\Form\\Title\\ActiveAppMenuTextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormInactiveTitleText, "C1Ribbon365\\Form\\Title\\InactiveTextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormInactiveAppMenuTitleText, "C1Ribbon365\\Form\\Title\\InactiveAppMenuTextColor");
			// Sets SpecificFont on the existing FormTitle entry rather than replacing the entry.
			// This pattern is shared by every ApplyFont call.
			ApplyFont(theme, style, C1.Win.Ribbon.StyleFont.FormTitle, "C1Ribbon365\\Form\\Title\\Font");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormTitleLine, "C1Ribbon365\\Form\\Title\\HorizontalLineColor");
			// Title geometry: icon and text offsets and title height, each read as an integer with
			// GetInt and stored in ConstSet.
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.FormIconOffsetX, "C1Ribbon365\\Form\\Title\\IconOffsetX", true);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.FormIconOffsetY, "C1Ribbon365\\Form\\Title\\IconOffsetY", true);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.FormTextOffsetX, "C1Ribbon365\\Form\\Title\\TextOffsetX", true);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.FormTextOffsetY, "C1Ribbon365\\Form\\Title\\TextOffsetY", true);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.FormTitleHeight, "C1Ribbon365\\Form\\Title\\TitleHeight", true);
			// Application-menu caption button glyph colors come from their own AppMenu leaf
			// folders. A theme can therefore color this button apart from the regular caption
			// buttons read from Default, Inactive and Disabled a few lines later.
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormAppMenuActiveGlyph, "C1Ribbon365\\Form\\Buttons\\AppMenuDefault\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormAppMenuInactiveGlyph, "C1Ribbon365\\Form\\Buttons\\AppMenuInactive\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormAppMenuDisabledGlyph, "C1Ribbon365\\Form\\Buttons\\AppMenuDisabled\\GlyphColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.FormAppMenuHotButton, "C1Ribbon365\\Form\\Buttons\\AppMenuHot\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormAppMenuHotGlyph, "C1Ribbon365\\Form\\Buttons\\AppMenuHot\\GlyphColor");
			// The pressed application-menu button reads AppMenuHotPressed, in keeping with the
			// mapping where hot-pressed keys fill Pressed slots.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.FormAppMenuPressedButton, "C1Ribbon365\\Form\\Buttons\\AppMenuHotPressed\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormAppMenuPressedGlyph, "C1Ribbon365\\Form\\Buttons\\AppMenuHotPressed\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormActiveGlyph, "C1Ribbon365\\Form\\Buttons\\Default\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormInactiveGlyph, "C1Ribbon365\\Form\\Buttons\\Inactive\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormDisabledGlyph, "C1Ribbon365\\Form\\Buttons\\Disabled\\GlyphColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.FormHotButton, "C1Ribbon365\\Form\\Buttons\\Hot\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormHotGlyph, "C1Ribbon365\\Form\\Buttons\\Hot\\GlyphColor");
			// The inactive hot caption button falls back to the active hot background. Its glyph
			// color on the next line has no fallback and stays at the refreshed value when
			// HotInactive\GlyphColor is missing.
			ApplyBrushWithFallback(theme, style, C1.Win.Ribbon.StyleBrush.FormInactiveHotButton, "C1Ribbon365\\Form\\Buttons\\HotInactive\\Background", "C1Ribbon365\\Form\\Buttons\\Hot\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormInactiveHotGlyph, "C1Ribbon365\\Form\\Buttons\\HotInactive\\GlyphColor");
			// Close-button keys sit under the state folder, so Hot\CloseButton\Background and
			// Hot\Background are independent keys filling different brushes.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.FormHotCloseButton, "C1Ribbon365\\Form\\Buttons\\Hot\\CloseButton\\Background");
			// The inactive hot close button falls back to the active hot close-button brush, not
			// to the inactive hot background of the other buttons.
			ApplyBrushWithFallback(theme, style, C1.Win.Ribbon.StyleBrush.FormInactiveHotCloseButton, "C1Ribbon365\\Form\\Buttons\\HotInactive\\CloseButton\\Background", "C1Ribbon365\\Form\\Buttons\\Hot\\CloseButton\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormHotCloseButton, "C1Ribbon365\\Form\\Buttons\\Hot\\CloseButton\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormInactiveHotCloseButton, "C1Ribbon365\\Form\\Buttons\\HotInactive\\CloseButton\\GlyphColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.FormPressedButton, "C1Ribbon365\\Form\\Buttons\\HotPressed\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormPressedGlyph, "C1Ribbon365\\Form\\Buttons\\HotPressed\\GlyphColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.FormPressedCloseButton, "C1Ribbon365\\Form\\Buttons\\HotPressed\\CloseButton\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormPressedCloseButton, "C1Ribbon365\\Form\\Buttons\\HotPressed\\CloseButton\\GlyphColor");
			// Caption-button geometry. ButtonOffsetY, ButtonWidth, MdiChildButtonWidth and
			// ButtonHeight are stored in ConstSet as integers.
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.FormButtonOffsetY, "C1Ribbon365\\Form\\Buttons\\ButtonOffsetY", true);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.FormButtonWidth, "C1Ribbon365\\Form\\Buttons\\ButtonWidth", true);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.MdiChildButtonWidth, "C1Ribbon365\\Form\\Buttons\\MdiChildButtonWidth", true);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.FormButtonHeight, "C1Ribbon365\\Form\\Buttons\\ButtonHeight", true);
			// Glyph images for the help, minimize, maximize, restore and close buttons. Each image
			// is read with GetImage and passed to GlyphSet.Update.
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.HelpButton, "C1Ribbon365\\Form\\Buttons\\HelpGlyph");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.MinimizeButton, "C1Ribbon365\\Form\\Buttons\\MinimizeGlyph");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.MaximizeButton, "C1Ribbon365\\Form\\Buttons\\MaximizeGlyph");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.RestoreButton, "C1Ribbon365\\Form\\Buttons\\RestoreGlyph");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.CloseButton, "C1Ribbon365\\Form\\Buttons\\CloseGlyph");
			// The quick-access toolbar background fills FormBackground2. Its inactive form on the
			// next line falls back to this Default key.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.FormBackground2, "C1Ribbon365\\Form\\Qat\\Default\\Background");
			ApplyBrushWithFallback(theme, style, C1.Win.Ribbon.StyleBrush.FormInactiveBackground2, "C1Ribbon365\\Form\\Qat\\Inactive\\Background", "C1Ribbon365\\Form\\Qat\\Default\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormItemText, "C1Ribbon365\\Form\\Qat\\Default\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormDropDownArrow, "C1Ribbon365\\Form\\Qat\\Default\\ArrowColor");
			// The MenuDropDownArrow slot is read from the Qat folder, so the Form\Qat
			// PopupArrowColor keys decide this arrow color and its disabled form.
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.MenuDropDownArrow, "C1Ribbon365\\Form\\Qat\\Default\\PopupArrowColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormItemImageRecolor, "C1Ribbon365\\Form\\Qat\\Default\\ImageRecolor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormItemDisabledText, "C1Ribbon365\\Form\\Qat\\Disabled\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FormDropDownArrowDisabled, "C1Ribbon365\\Form\\Qat\\Disabled\\ArrowColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.MenuDropDownArrowDisabled, "C1Ribbon365\\Form\\Qat\\Disabled\\PopupArrowColor");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.CustomizeQatArrow, "C1Ribbon365\\Form\\Qat\\CustomizeQatGlyph");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.QatChevron, "C1Ribbon365\\Form\\Qat\\QatChevronGlyph");
			// Quick-access toolbar metrics: indent, item height and drop-down padding, as
			// integers.
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.QatIndent, "C1Ribbon365\\Form\\Qat\\QatIndent", true);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.QatItemHeight, "C1Ribbon365\\Form\\Qat\\QatItemHeight", true);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.QatDropDownPadding, "C1Ribbon365\\Form\\Qat\\QatDropDownPadding", true);
			// Key-tip background, taken like the form background: only a ColorBrushSource under
			// the key changes the color slot.
			ApplyBrushColor(theme, style, C1.Win.Ribbon.StyleColor.KeyTipBackground, "C1Ribbon365\\Form\\Miscellaneous\\KeyTipBackground");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.KeyTipText, "C1Ribbon365\\Form\\Miscellaneous\\KeyTipTextColor");
			// Watermark opacity is stored exactly as GetInt returns it; no range check is applied
			// here.
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.WatermarkOpacity, "C1Ribbon365\\Form\\Miscellaneous\\WatermarkOpacity", false);
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.AppButton, "C1Ribbon365\\AppButton\\Default\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.AppButtonText, "C1Ribbon365\\AppButton\\Default\\TextColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.AppButtonDisabled, "C1Ribbon365\\AppButton\\Disabled\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.AppButtonDisabledText, "C1Ribbon365\\AppButton\\Disabled\\TextColor");
			// The hot application-button font is a separate slot from the general AppButton font
			// set a few lines below. A theme can give either one without the other.
			ApplyFont(theme, style, C1.Win.Ribbon.StyleFont.AppButtonHotText, "C1Ribbon365\\AppButton\\Hot\\Font");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.AppButtonHot, "C1Ribbon365\\AppButton\\Hot\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.AppButtonHotText, "C1Ribbon365\\AppButton\\Hot\\TextColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.AppButtonPressed, "C1Ribbon365\\AppButton\\Pressed\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.AppButtonPressedText, "C1Ribbon365\\AppButton\\Pressed\\TextColor");
			ApplyFont(theme, style, C1.Win.Ribbon.StyleFont.AppButtonText, "C1Ribbon365\\AppButton\\Font");
			// FontPadding is a boolean flag read with GetBool. The Tabs, TabGroups, Groups,
			// Elements, MenuHeader and MenuItems branches use the same flag pattern.
			ApplyFlag(theme, style, C1.Win.Ribbon.StyleFlag.AppButtonTextFontPadding, "C1Ribbon365\\AppButton\\FontPadding");
			// The backstage element-border flag sits directly under AppMenuItems rather than under
			// a state folder.
			ApplyFlag(theme, style, C1.Win.Ribbon.StyleFlag.BackstageElementBorder, "C1Ribbon365\\AppMenuItems\\ElementBorder");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.AppMenuBackground, "C1Ribbon365\\AppMenuItems\\Default\\Background");
			// The backstage top-panel brush shares the AppMenuItems Default folder with the menu
			// background.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.BackstageTopPanelBackground, "C1Ribbon365\\AppMenuItems\\Default\\BackstageTopPanelBackground");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.AppMenuItemText, "C1Ribbon365\\AppMenuItems\\Default\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.AppMenuTabLine, "C1Ribbon365\\AppMenuItems\\Default\\LineColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.AppMenuTabGlyph, "C1Ribbon365\\AppMenuItems\\Default\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.AppMenuItemDisabledText, "C1Ribbon365\\AppMenuItems\\Disabled\\TextColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.AppMenuHotItem, "C1Ribbon365\\AppMenuItems\\Hot\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.AppMenuItemHotText, "C1Ribbon365\\AppMenuItems\\Hot\\TextColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.AppMenuPressedItem, "C1Ribbon365\\AppMenuItems\\Pressed\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.AppMenuItemPressedText, "C1Ribbon365\\AppMenuItems\\Pressed\\TextColor");
			// Submenu arrow colors for the application menu. These are separate slots from the
			// drop-down submenu arrows read under DropDowns.
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.AppMenuSubmenuArrow, "C1Ribbon365\\AppMenuItems\\SubmenuArrow\\Default\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.AppMenuDisabledSubmenuArrow, "C1Ribbon365\\AppMenuItems\\SubmenuArrow\\Disabled\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.AppMenuHotSubmenuArrow, "C1Ribbon365\\AppMenuItems\\SubmenuArrow\\Hot\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.AppMenuPressedSubmenuArrow, "C1Ribbon365\\AppMenuItems\\SubmenuArrow\\Pressed\\GlyphColor");
			// Tab text colors for the default and disabled states.
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabText, "C1Ribbon365\\Tabs\\Default\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.DisabledTabText, "C1Ribbon365\\Tabs\\Disabled\\TextColor");
			// In the Tabs branch, Hot covers the hovered tab and Pressed covers the selected one.
			// Each state has its own font, background color, underline color, text color and line
			// height.
			ApplyFont(theme, style, C1.Win.Ribbon.StyleFont.TabHotText, "C1Ribbon365\\Tabs\\Hot\\Font");
			// The hovered-tab background is a color slot filled from a brush key, using the same
			// ColorBrushSource rule as the form background.
			ApplyBrushColor(theme, style, C1.Win.Ribbon.StyleColor.HotTabBackground, "C1Ribbon365\\Tabs\\Hot\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabCaptionHotBorder, "C1Ribbon365\\Tabs\\Hot\\UnderlineColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.HotTabText, "C1Ribbon365\\Tabs\\Hot\\TextColor");
			// Line height of a hovered tab. The selected tab's line height is read from
			// Pressed\TabLineHeight a few lines below.
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.TabLineHotHeight, "C1Ribbon365\\Tabs\\Hot\\TabLineHeight", true);
			ApplyFont(theme, style, C1.Win.Ribbon.StyleFont.TabSelectedText, "C1Ribbon365\\Tabs\\Pressed\\Font");
			ApplyBrushColor(theme, style, C1.Win.Ribbon.StyleColor.TabBackground, "C1Ribbon365\\Tabs\\Pressed\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabCaptionBorder, "C1Ribbon365\\Tabs\\Pressed\\UnderlineColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.SelectedTabText, "C1Ribbon365\\Tabs\\Pressed\\TextColor");
			// The tab border color sits directly under Tabs and is not tied to a state.
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabBorder, "C1Ribbon365\\Tabs\\BorderColor");
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.TabLineHeight, "C1Ribbon365\\Tabs\\Pressed\\TabLineHeight", true);
			// The base tab text font. The hot and selected fonts set earlier stay separate slots.
			ApplyFont(theme, style, C1.Win.Ribbon.StyleFont.TabText, "C1Ribbon365\\Tabs\\Font");
			ApplyFlag(theme, style, C1.Win.Ribbon.StyleFlag.TabTextFontPadding, "C1Ribbon365\\Tabs\\FontPadding");
			// Tab-area height and arrow margins are integers; the following glyphs are images for
			// the tab scroll arrows, overflow and pin buttons.
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.TabAreaHeight, "C1Ribbon365\\Tabs\\TabAreaHeight", true);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.TabArrowMargins, "C1Ribbon365\\Tabs\\TabArrowMargins", true);
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.TabArrowDown, "C1Ribbon365\\Tabs\\TabArrowDownGlyph");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.TabArrowUp, "C1Ribbon365\\Tabs\\TabArrowUpGlyph");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.TabMore, "C1Ribbon365\\Tabs\\TabMoreGlyph");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.TabPin, "C1Ribbon365\\Tabs\\TabPinGlyph");
			// The seven color blocks that follow write the same five kinds of slot from the same
			// five leaf names. Only the folder and the enum suffix change, for example
			// TabGroup_Blue and TabGroup_Cyan.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.TabGroup_Blue, "C1Ribbon365\\TabGroups\\Blue\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabGroupText_Blue, "C1Ribbon365\\TabGroups\\Blue\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabText_Blue, "C1Ribbon365\\TabGroups\\Blue\\TabTextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.HotTabText_Blue, "C1Ribbon365\\TabGroups\\Blue\\HotTabTextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabGroupLine_Blue, "C1Ribbon365\\TabGroups\\Blue\\LineColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.TabGroup_Cyan, "C1Ribbon365\\TabGroups\\Cyan\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabGroupText_Cyan, "C1Ribbon365\\TabGroups\\Cyan\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabText_Cyan, "C1Ribbon365\\TabGroups\\Cyan\\TabTextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.HotTabText_Cyan, "C1Ribbon365\\TabGroups\\Cyan\\HotTabTextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabGroupLine_Cyan, "C1Ribbon365\\TabGroups\\Cyan\\LineColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.TabGroup_Green, "C1Ribbon365\\TabGroups\\Green\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabGroupText_Green, "C1Ribbon365\\TabGroups\\Green\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabText_Green, "C1Ribbon365\\TabGroups\\Green\\TabTextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.HotTabText_Green, "C1Ribbon365\\TabGroups\\Green\\HotTabTextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabGroupLine_Green, "C1Ribbon365\\TabGroups\\Green\\LineColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.TabGroup_Orange, "C1Ribbon365\\TabGroups\\Orange\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabGroupText_Orange, "C1Ribbon365\\TabGroups\\Orange\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabText_Orange, "C1Ribbon365\\TabGroups\\Orange\\TabTextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.HotTabText_Orange, "C1Ribbon365\\TabGroups\\Orange\\HotTabTextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabGroupLine_Orange, "C1Ribbon365\\TabGroups\\Orange\\LineColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.TabGroup_Red, "C1Ribbon365\\TabGroups\\Red\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabGroupText_Red, "C1Ribbon365\\TabGroups\\Red\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabText_Red, "C1Ribbon365\\TabGroups\\Red\\TabTextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.HotTabText_Red, "C1Ribbon365\\TabGroups\\Red\\HotTabTextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabGroupLine_Red, "C1Ribbon365\\TabGroups\\Red\\LineColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.TabGroup_Violet, "C1Ribbon365\\TabGroups\\Violet\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabGroupText_Violet, "C1Ribbon365\\TabGroups\\Violet\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabText_Violet, "C1Ribbon365\\TabGroups\\Violet\\TabTextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.HotTabText_Violet, "C1Ribbon365\\TabGroups\\Violet\\HotTabTextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabGroupLine_Violet, "C1Ribbon365\\TabGroups\\Violet\\LineColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.TabGroup_Yellow, "C1Ribbon365\\TabGroups\\Yellow\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabGroupText_Yellow, "C1Ribbon365\\TabGroups\\Yellow\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabText_Yellow, "C1Ribbon365\\TabGroups\\Yellow\\TabTextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.HotTabText_Yellow, "C1Ribbon365\\TabGroups\\Yellow\\HotTabTextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TabGroupLine_Yellow, "C1Ribbon365\\TabGroups\\Yellow\\LineColor");
			// Font, padding flag and two integer sizes shared by all tab-group colors, read from
			// the TabGroups root.
			ApplyFont(theme, style, C1.Win.Ribbon.StyleFont.TabGroup, "C1Ribbon365\\TabGroups\\TabGroupFont");
			ApplyFlag(theme, style, C1.Win.Ribbon.StyleFlag.TabGroupFontPadding, "C1Ribbon365\\TabGroups\\TabGroupFontPadding");
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.TabGroupTopLineHeight, "C1Ribbon365\\TabGroups\\TopLineHeight", true);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.TabGroupBottomPadding, "C1Ribbon365\\TabGroups\\BottomPadding", true);
			// Group caption text, disabled text and separator colors come from the Groups root.
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.GroupCaptionText, "C1Ribbon365\\Groups\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.GroupCaptionDisabledText, "C1Ribbon365\\Groups\\DisabledTextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.GroupSeparator, "C1Ribbon365\\Groups\\SeparatorColor");
			// The generic Glyph, GlyphDisabled, GlyphHot and GlyphPressed color slots are filled
			// from the DialogLauncher folders. The pressed one is read from HotPressed.
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.Glyph, "C1Ribbon365\\Groups\\DialogLauncher\\Default\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.GlyphDisabled, "C1Ribbon365\\Groups\\DialogLauncher\\Disabled\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.GlyphHot, "C1Ribbon365\\Groups\\DialogLauncher\\Hot\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.GlyphPressed, "C1Ribbon365\\Groups\\DialogLauncher\\HotPressed\\GlyphColor");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.DialogLauncher, "C1Ribbon365\\Groups\\DialogLauncher\\Glyph");
			// Group button brushes for three states plus the box background, then the box border
			// color and box size.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.GroupButton, "C1Ribbon365\\Groups\\GroupButton\\Default\\Background");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.GroupButtonHot, "C1Ribbon365\\Groups\\GroupButton\\Hot\\Background");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.GroupButtonPressed, "C1Ribbon365\\Groups\\GroupButton\\Pressed\\Background");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.GroupButtonBox, "C1Ribbon365\\Groups\\GroupButton\\BoxBackground");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.GroupButtonBoxBorder, "C1Ribbon365\\Groups\\GroupButton\\BoxBorderColor");
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.GroupButtonBoxSize, "C1Ribbon365\\Groups\\GroupButton\\BoxSize", true);
			// The group popup background brush and border color.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.GroupPopupBackground, "C1Ribbon365\\Groups\\GroupPopup\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.GroupPopupBorder, "C1Ribbon365\\Groups\\GroupPopup\\BorderColor");
			ApplyFont(theme, style, C1.Win.Ribbon.StyleFont.GroupText, "C1Ribbon365\\Groups\\Font");
			ApplyFlag(theme, style, C1.Win.Ribbon.StyleFlag.GroupTextFontPadding, "C1Ribbon365\\Groups\\FontPadding");
			// Toolbar text and arrow colors for the default and disabled states.
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ToolBarText, "C1Ribbon365\\ToolBar\\Default\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ToolBarArrow, "C1Ribbon365\\ToolBar\\Default\\ArrowColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ToolBarDisabledText, "C1Ribbon365\\ToolBar\\Disabled\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ToolBarArrowDisabled, "C1Ribbon365\\ToolBar\\Disabled\\ArrowColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.ToolBarHot, "C1Ribbon365\\ToolBar\\Hot\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ToolBarHotText, "C1Ribbon365\\ToolBar\\Hot\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ToolBarArrowHot, "C1Ribbon365\\ToolBar\\Hot\\ArrowColor");
			// The pressed toolbar slots read from HotPressed.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.ToolBarPressed, "C1Ribbon365\\ToolBar\\HotPressed\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ToolBarPressedText, "C1Ribbon365\\ToolBar\\HotPressed\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ToolBarArrowPressed, "C1Ribbon365\\ToolBar\\HotPressed\\ArrowColor");
			// The toggled toolbar background and text read from Pressed. The toggled border colors
			// on the following lines come from the Toggled, HotToggled and PressedToggled folders.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.ToolBarToggled, "C1Ribbon365\\ToolBar\\Pressed\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ToolBarToggledText, "C1Ribbon365\\ToolBar\\Pressed\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ToolBarToggledBorder, "C1Ribbon365\\ToolBar\\Toggled\\BorderColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ToolBarHotToggledBorder, "C1Ribbon365\\ToolBar\\HotToggled\\BorderColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ToolBarPressedToggledBorder, "C1Ribbon365\\ToolBar\\PressedToggled\\BorderColor");
			// Spacing between toolbar children, as an integer.
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.ToolBarChildSpacing, "C1Ribbon365\\ToolBar\\ChildSpacing", true);
			// The bottom and configuration toolbars carry only their own background keys. The
			// configuration toolbar also has an element border and a hot-toggled border color.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.BottomToolBarBackground, "C1Ribbon365\\ToolBar\\BottomToolBar\\Default\\Background");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.ConfigToolBarBackground, "C1Ribbon365\\ToolBar\\ConfigToolBar\\Default\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ConfigToolBarElementBorder, "C1Ribbon365\\ToolBar\\ConfigToolBar\\Default\\BorderColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ConfigToolBarHotToggledBorder, "C1Ribbon365\\ToolBar\\ConfigToolBar\\HotToggled\\BorderColor");
			// One key fills two brush slots, TabBackground2 and FormBackground3. It is also the
			// fallback for the backstage title, so changing this one key can change all three.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.TabBackground2, "C1Ribbon365\\Content\\Default\\Background");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.FormBackground3, "C1Ribbon365\\Content\\Default\\Background");
			// Default content colors: text, drop-down arrow and image recolor. Disabled, hot and
			// pressed variants follow.
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.Text, "C1Ribbon365\\Content\\Default\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.DropDownArrow, "C1Ribbon365\\Content\\Default\\ArrowColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.RibbonItemImageRecolor, "C1Ribbon365\\Content\\Default\\ImageRecolor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.DisabledText, "C1Ribbon365\\Content\\Disabled\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.DropDownArrowDisabled, "C1Ribbon365\\Content\\Disabled\\ArrowColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.Hot, "C1Ribbon365\\Content\\Hot\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.HotText, "C1Ribbon365\\Content\\Hot\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.DropDownArrowHot, "C1Ribbon365\\Content\\Hot\\ArrowColor");
			// Pressed slots read HotPressed, and the Toggled slots just below read Pressed. This
			// is the same mapping as in the toolbar block.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.Pressed, "C1Ribbon365\\Content\\HotPressed\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.PressedText, "C1Ribbon365\\Content\\HotPressed\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.DropDownArrowPressed, "C1Ribbon365\\Content\\HotPressed\\ArrowColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.Toggled, "C1Ribbon365\\Content\\Pressed\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ToggledText, "C1Ribbon365\\Content\\Pressed\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ToggledBorder, "C1Ribbon365\\Content\\Toggled\\BorderColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.HotToggledBorder, "C1Ribbon365\\Content\\HotToggled\\BorderColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.PressedToggledBorder, "C1Ribbon365\\Content\\PressedToggled\\BorderColor");
			// The content-area height accepts two key spellings. The flat
			// Content\ContentAreaHeight wins when present, otherwise Content\ContentArea\Height is
			// read. If neither exists, ContentAreaHeight keeps its refreshed value.
			if (theme.HasValue("C1Ribbon365\\Content\\ContentAreaHeight"))
			{
				ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.ContentAreaHeight, "C1Ribbon365\\Content\\ContentAreaHeight", true);
			}
			else
			{
				ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.ContentAreaHeight, "C1Ribbon365\\Content\\ContentArea\\Height", true);
			}
			// Content-area geometry: corners, left/right and top/bottom margins as integers, then
			// shadow and border as flags.
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.ContentAreaCorners, "C1Ribbon365\\Content\\ContentArea\\Corners", false);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.ContentAreaMarginsLeftRight, "C1Ribbon365\\Content\\ContentArea\\Margins\\LeftRight", true);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.ContentAreaMarginsTopBottom, "C1Ribbon365\\Content\\ContentArea\\Margins\\TopBottom", true);
			ApplyFlag(theme, style, C1.Win.Ribbon.StyleFlag.ContentAreaShadow, "C1Ribbon365\\Content\\ContentArea\\Shadow");
			ApplyFlag(theme, style, C1.Win.Ribbon.StyleFlag.ContentAreaBorder, "C1Ribbon365\\Content\\ContentArea\\Border");
			// Small and large item heights and the general element border width, read from the
			// Content root.
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.SmallItemHeight, "C1Ribbon365\\Content\\SmallItemHeight", true);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.LargeItemHeight, "C1Ribbon365\\Content\\LargeItemHeight", true);
			// The ElementBorder constant is read from Content\Border, not from the Elements
			// branch.
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.ElementBorder, "C1Ribbon365\\Content\\Border", true);
			// Focus border color and bold-border flag for elements in general. The edit box has
			// its own focused pair further down.
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.FocusedBorder, "C1Ribbon365\\Elements\\Focused\\BorderColor");
			ApplyFlag(theme, style, C1.Win.Ribbon.StyleFlag.FocusedBoldBorder, "C1Ribbon365\\Elements\\Focused\\BoldBorder");
			// Check box square brushes and border colors, from the Box subfolder.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.CheckBox, "C1Ribbon365\\Elements\\CheckBox\\Box\\Default\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.CheckBoxBorder, "C1Ribbon365\\Elements\\CheckBox\\Box\\Default\\BorderColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.CheckBoxDisabled, "C1Ribbon365\\Elements\\CheckBox\\Box\\Disabled\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.CheckBoxDisabledBorder, "C1Ribbon365\\Elements\\CheckBox\\Box\\Disabled\\BorderColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.CheckBoxHotBorder, "C1Ribbon365\\Elements\\CheckBox\\Box\\Hot\\BorderColor");
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.CheckBoxSize, "C1Ribbon365\\Elements\\CheckBox\\Box\\Size", true);
			// Each check mark color read here is copied into the matching radio mark brush on the
			// next line.
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.CheckMark, "C1Ribbon365\\Elements\\CheckBox\\Mark\\Default\\GlyphColor");
			// The copy reads ColorSet after ApplyColor has run. The radio mark therefore gets the
			// theme's check mark color when the key exists, or the refreshed check mark color when
			// it does not. Moving the copy above ApplyColor would copy the value from before this
			// theme.
			style.BrushSet.SetColor(C1.Win.Ribbon.StyleBrush.RadioMark, style.ColorSet[C1.Win.Ribbon.StyleColor.CheckMark]);
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.CheckMarkDisabled, "C1Ribbon365\\Elements\\CheckBox\\Mark\\Disabled\\GlyphColor");
			style.BrushSet.SetColor(C1.Win.Ribbon.StyleBrush.RadioMarkDisabled, style.ColorSet[C1.Win.Ribbon.StyleColor.CheckMarkDisabled]);
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.CheckMarkHot, "C1Ribbon365\\Elements\\CheckBox\\Mark\\Hot\\GlyphColor");
			style.BrushSet.SetColor(C1.Win.Ribbon.StyleBrush.RadioMarkHot, style.ColorSet[C1.Win.Ribbon.StyleColor.CheckMarkHot]);
			// The hot check box brush is read from Mark\Hot\Background, in the Mark subfolder,
			// while the other check box brushes come from Box.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.CheckBoxHot, "C1Ribbon365\\Elements\\CheckBox\\Mark\\Hot\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.CheckMarkPressed, "C1Ribbon365\\Elements\\CheckBox\\Mark\\HotPressed\\GlyphColor");
			// Same copy rule for the pressed state, whose check mark color is read from
			// HotPressed.
			style.BrushSet.SetColor(C1.Win.Ribbon.StyleBrush.RadioMarkPressed, style.ColorSet[C1.Win.Ribbon.StyleColor.CheckMarkPressed]);
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.CheckBoxPressed, "C1Ribbon365\\Elements\\CheckBox\\Mark\\HotPressed\\Background");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.CheckMark, "C1Ribbon365\\Elements\\CheckBox\\Mark\\Glyph");
			// Edit box background colors for the default and disabled states, filled from brush
			// keys by the ColorBrushSource rule.
			ApplyBrushColor(theme, style, C1.Win.Ribbon.StyleColor.BoxBackground, "C1Ribbon365\\Elements\\EditBox\\Default\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.BoxText, "C1Ribbon365\\Elements\\EditBox\\Default\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.BoxBorder, "C1Ribbon365\\Elements\\EditBox\\Default\\BorderColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.BoxDropDownArrow, "C1Ribbon365\\Elements\\EditBox\\Default\\ArrowColor");
			ApplyBrushColor(theme, style, C1.Win.Ribbon.StyleColor.BoxDisabledBackground, "C1Ribbon365\\Elements\\EditBox\\Disabled\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.BoxDisabledText, "C1Ribbon365\\Elements\\EditBox\\Disabled\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.BoxDisabledBorder, "C1Ribbon365\\Elements\\EditBox\\Disabled\\BorderColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.BoxDropDownArrowDisabled, "C1Ribbon365\\Elements\\EditBox\\Disabled\\ArrowColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.BoxHotBorder, "C1Ribbon365\\Elements\\EditBox\\Hot\\BorderColor");
			// The focused edit box has its own border color and bold-border flag, apart from the
			// Elements\Focused pair.
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.BoxFocusedBorder, "C1Ribbon365\\Elements\\EditBox\\Focused\\BorderColor");
			ApplyFlag(theme, style, C1.Win.Ribbon.StyleFlag.BoxBoldBorder, "C1Ribbon365\\Elements\\EditBox\\Focused\\BoldBorder");
			// Ribbon progress bar brushes and borders for the default and disabled states.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.RibbonProgress, "C1Ribbon365\\Elements\\ProgressBar\\Ribbon\\Default\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.RibbonProgressBorder, "C1Ribbon365\\Elements\\ProgressBar\\Ribbon\\Default\\BorderColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.RibbonDisabledProgress, "C1Ribbon365\\Elements\\ProgressBar\\Ribbon\\Disabled\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.RibbonProgressDisabledBorder, "C1Ribbon365\\Elements\\ProgressBar\\Ribbon\\Disabled\\BorderColor");
			// Status bar progress bar: the same four slots as the ribbon one, read from the
			// StatusBar folder.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.StatusProgress, "C1Ribbon365\\Elements\\ProgressBar\\StatusBar\\Default\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.StatusProgressBorder, "C1Ribbon365\\Elements\\ProgressBar\\StatusBar\\Default\\BorderColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.StatusDisabledProgress, "C1Ribbon365\\Elements\\ProgressBar\\StatusBar\\Disabled\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.StatusProgressDisabledBorder, "C1Ribbon365\\Elements\\ProgressBar\\StatusBar\\Disabled\\BorderColor");
			// One padding value, stored as an integer, shared by both progress bar kinds.
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.ProgressBarPadding, "C1Ribbon365\\Elements\\ProgressBar\\Padding", true);
			// Ribbon track bar: slider color and glyph color by state. Only Default and Disabled
			// carry a SliderColor; Hot and HotPressed carry only glyph colors.
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.RibbonTrackBar, "C1Ribbon365\\Elements\\TrackBar\\Ribbon\\Default\\SliderColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.RibbonTrackBarGlyph, "C1Ribbon365\\Elements\\TrackBar\\Ribbon\\Default\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.RibbonTrackBarDisabled, "C1Ribbon365\\Elements\\TrackBar\\Ribbon\\Disabled\\SliderColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.RibbonTrackBarDisabledGlyph, "C1Ribbon365\\Elements\\TrackBar\\Ribbon\\Disabled\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.RibbonTrackBarHotGlyph, "C1Ribbon365\\Elements\\TrackBar\\Ribbon\\Hot\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.RibbonTrackBarPressedGlyph, "C1Ribbon365\\Elements\\TrackBar\\Ribbon\\HotPressed\\GlyphColor");
			// Status bar track bar, with the same six color slots as the ribbon one.
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.StatusTrackBar, "C1Ribbon365\\Elements\\TrackBar\\StatusBar\\Default\\SliderColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.StatusTrackBarGlyph, "C1Ribbon365\\Elements\\TrackBar\\StatusBar\\Default\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.StatusTrackBarDisabled, "C1Ribbon365\\Elements\\TrackBar\\StatusBar\\Disabled\\SliderColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.StatusTrackBarDisabledGlyph, "C1Ribbon365\\Elements\\TrackBar\\StatusBar\\Disabled\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.StatusTrackBarHotGlyph, "C1Ribbon365\\Elements\\TrackBar\\StatusBar\\Hot\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.StatusTrackBarPressedGlyph, "C1Ribbon365\\Elements\\TrackBar\\StatusBar\\HotPressed\\GlyphColor");
			// Minus and plus glyph images, then thumb and tick sizes, all shared by both track bar
			// kinds.
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.MinusButton, "C1Ribbon365\\Elements\\TrackBar\\MinusGlyph");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.PlusButton, "C1Ribbon365\\Elements\\TrackBar\\PlusGlyph");
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.TrackBarThumbWidth, "C1Ribbon365\\Elements\\TrackBar\\ThumbWidth", true);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.TrackBarThumbHeight, "C1Ribbon365\\Elements\\TrackBar\\ThumbHeight", true);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.TrackBarTickWidth, "C1Ribbon365\\Elements\\TrackBar\\TickWidth", true);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.TrackBarTickHeight, "C1Ribbon365\\Elements\\TrackBar\\TickHeight", true);
			// Item separator color and width, and small up/down arrow glyphs, from
			// Elements\Miscellaneous.
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ItemSeparator, "C1Ribbon365\\Elements\\Miscellaneous\\SeparatorColor");
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.ItemSeparatorWidth, "C1Ribbon365\\Elements\\Miscellaneous\\SeparatorWidth", true);
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.SmallArrowUp, "C1Ribbon365\\Elements\\Miscellaneous\\ArrowUpGlyph");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.SmallArrowDown, "C1Ribbon365\\Elements\\Miscellaneous\\ArrowDownGlyph");
			// The main element text font and its padding flag, then corner values for small and
			// large elements as integers.
			ApplyFont(theme, style, C1.Win.Ribbon.StyleFont.Text, "C1Ribbon365\\Elements\\Font");
			ApplyFlag(theme, style, C1.Win.Ribbon.StyleFlag.TextFontPadding, "C1Ribbon365\\Elements\\FontPadding");
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.SmallElementCorners, "C1Ribbon365\\Elements\\SmallElementCorners", true);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.LargeElementCorners, "C1Ribbon365\\Elements\\LargeElementCorners", true);
			// Drop-down background is a color slot filled from a brush key. The border is a plain
			// color.
			ApplyBrushColor(theme, style, C1.Win.Ribbon.StyleColor.DropDownBackground, "C1Ribbon365\\DropDowns\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.DropDownBorder, "C1Ribbon365\\DropDowns\\BorderColor");
			// DropDownCorners is a boolean flag here, unlike the ContentAreaCorners and
			// ScrollBarCorners constants, which are integers.
			ApplyFlag(theme, style, C1.Win.Ribbon.StyleFlag.DropDownCorners, "C1Ribbon365\\DropDowns\\Corners");
			// Menu header brush, text color, font and font padding flag.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.MenuHeader, "C1Ribbon365\\DropDowns\\MenuHeader\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.MenuHeaderText, "C1Ribbon365\\DropDowns\\MenuHeader\\TextColor");
			ApplyFont(theme, style, C1.Win.Ribbon.StyleFont.MenuHeader, "C1Ribbon365\\DropDowns\\MenuHeader\\Font");
			ApplyFlag(theme, style, C1.Win.Ribbon.StyleFlag.MenuHeaderFontPadding, "C1Ribbon365\\DropDowns\\MenuHeader\\FontPadding");
			// Menu item colors for the default state, including a separate bold text color and
			// image recolor.
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.DropDownText, "C1Ribbon365\\DropDowns\\MenuItems\\Default\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.MenuBoldText, "C1Ribbon365\\DropDowns\\MenuItems\\Default\\BoldTextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.DropDownImageRecolor, "C1Ribbon365\\DropDowns\\MenuItems\\Default\\ImageRecolor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.DropDownDisabledText, "C1Ribbon365\\DropDowns\\MenuItems\\Disabled\\TextColor");
			// Hot and pressed menu items each get a background brush and a text color. Here the
			// Pressed folder fills the Pressed slots.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.DropDownHotItem, "C1Ribbon365\\DropDowns\\MenuItems\\Hot\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.DropDownHotText, "C1Ribbon365\\DropDowns\\MenuItems\\Hot\\TextColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.DropDownPressedItem, "C1Ribbon365\\DropDowns\\MenuItems\\Pressed\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.DropDownPressedText, "C1Ribbon365\\DropDowns\\MenuItems\\Pressed\\TextColor");
			// Bold menu font and its padding flag, read from MenuItems.
			ApplyFont(theme, style, C1.Win.Ribbon.StyleFont.MenuBold, "C1Ribbon365\\DropDowns\\MenuItems\\BoldFont");
			ApplyFlag(theme, style, C1.Win.Ribbon.StyleFlag.MenuBoldFontPadding, "C1Ribbon365\\DropDowns\\MenuItems\\BoldFontPadding");
			// Menu check box background, border, mark color and mark glyph image.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.MenuCheckBox, "C1Ribbon365\\DropDowns\\MenuCheck\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.MenuCheckBoxBorder, "C1Ribbon365\\DropDowns\\MenuCheck\\BorderColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.MenuCheckMark, "C1Ribbon365\\DropDowns\\MenuCheck\\GlyphColor");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.MenuCheckMark, "C1Ribbon365\\DropDowns\\MenuCheck\\CheckMarkGlyph");
			// Drop-down submenu arrow colors by state, then the arrow glyph image.
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.SubmenuArrow, "C1Ribbon365\\DropDowns\\SubmenuArrow\\Default\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.DisabledSubmenuArrow, "C1Ribbon365\\DropDowns\\SubmenuArrow\\Disabled\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.HotSubmenuArrow, "C1Ribbon365\\DropDowns\\SubmenuArrow\\Hot\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.PressedSubmenuArrow, "C1Ribbon365\\DropDowns\\SubmenuArrow\\Pressed\\GlyphColor");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.SubmenuArrow, "C1Ribbon365\\DropDowns\\SubmenuArrow\\Glyph");
			// ButtonBox keys fill both the button box border colors and the StackScrollArrow glyph
			// colors.
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ButtonBoxBorder, "C1Ribbon365\\DropDowns\\ButtonBox\\Default\\BorderColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.StackScrollArrow, "C1Ribbon365\\DropDowns\\ButtonBox\\Default\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ButtonBoxDisabledBorder, "C1Ribbon365\\DropDowns\\ButtonBox\\Disabled\\BorderColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ButtonBoxHotBorder, "C1Ribbon365\\DropDowns\\ButtonBox\\Hot\\BorderColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.StackScrollHotArrow, "C1Ribbon365\\DropDowns\\ButtonBox\\Hot\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ButtonBoxPressedBorder, "C1Ribbon365\\DropDowns\\ButtonBox\\HotPressed\\BorderColor");
			// Height of the stack scroll buttons, as an integer.
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.StackScrollButtonHeight, "C1Ribbon365\\DropDowns\\ButtonBox\\StackScrollHeight", true);
			// Gallery item default brush, text color and image recolor.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.GalleryItem, "C1Ribbon365\\DropDowns\\Gallery\\Item\\Default\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.GalleryItemText, "C1Ribbon365\\DropDowns\\Gallery\\Item\\Default\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.GalleryItemImageRecolor, "C1Ribbon365\\DropDowns\\Gallery\\Item\\Default\\ImageRecolor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.GalleryItemHot, "C1Ribbon365\\DropDowns\\Gallery\\Item\\Hot\\Background");
			// The toggled gallery item uses the same Hot background key as the hot item. A theme
			// cannot give the two different brushes through these keys.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.GalleryItemToggled, "C1Ribbon365\\DropDowns\\Gallery\\Item\\Hot\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.GalleryItemHotText, "C1Ribbon365\\DropDowns\\Gallery\\Item\\Hot\\TextColor");
			// Pressed gallery slots read HotPressed.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.GalleryItemPressed, "C1Ribbon365\\DropDowns\\Gallery\\Item\\HotPressed\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.GalleryItemPressedText, "C1Ribbon365\\DropDowns\\Gallery\\Item\\HotPressed\\TextColor");
			// Gallery gripper color, then drop-down and gripper glyph images.
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.GalleryResizeGripper, "C1Ribbon365\\DropDowns\\Gallery\\ResizeGripperColor");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.GalleryDropDownArrow, "C1Ribbon365\\DropDowns\\Gallery\\DropDownArrowGlyph");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.GalleryBottomGripper, "C1Ribbon365\\DropDowns\\Gallery\\BottomGripperGlyph");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.GalleryTopGripper, "C1Ribbon365\\DropDowns\\Gallery\\TopGripperGlyph");
			// Expanded gallery height and padding and gallery button width, as integers.
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.ExpandedGalleryHeight, "C1Ribbon365\\DropDowns\\Gallery\\ExpandedGalleryHeight", true);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.ExpandedGalleryPadding, "C1Ribbon365\\DropDowns\\Gallery\\ExpandedGalleryPadding", true);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.GalleryButtonWidth, "C1Ribbon365\\DropDowns\\Gallery\\GalleryButtonWidth", true);
			// Calendar header brush, text color and arrow glyph colors by state, then the four
			// month and year navigation glyph images.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.CalendarHeader, "C1Ribbon365\\DropDowns\\Calendar\\Header\\Default\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.CalendarHeaderText, "C1Ribbon365\\DropDowns\\Calendar\\Header\\Default\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.CalendarArrowGlyph, "C1Ribbon365\\DropDowns\\Calendar\\Header\\Default\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.CalendarArrowGlyphHot, "C1Ribbon365\\DropDowns\\Calendar\\Header\\Hot\\GlyphColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.CalendarArrowGlyphPressed, "C1Ribbon365\\DropDowns\\Calendar\\Header\\HotPressed\\GlyphColor");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.PrevMonthArrow, "C1Ribbon365\\DropDowns\\Calendar\\Header\\PrevMonthGlyph");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.NextMonthArrow, "C1Ribbon365\\DropDowns\\Calendar\\Header\\NextMonthGlyph");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.PrevYearArrow, "C1Ribbon365\\DropDowns\\Calendar\\Header\\PrevYearGlyph");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.NextYearArrow, "C1Ribbon365\\DropDowns\\Calendar\\Header\\NextYearGlyph");
			// Calendar day text for normal days and for days read from the Inactive folder.
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.CalendarText, "C1Ribbon365\\DropDowns\\Calendar\\Default\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.CalendarTextInactive, "C1Ribbon365\\DropDowns\\Calendar\\Inactive\\TextColor");
			// Calendar day brushes: Hot fills the hot day, HotPressed the pressed day, and Pressed
			// the toggled day.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.CalendarHotDay, "C1Ribbon365\\DropDowns\\Calendar\\Hot\\Background");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.CalendarPressedDay, "C1Ribbon365\\DropDowns\\Calendar\\HotPressed\\Background");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.CalendarToggledDay, "C1Ribbon365\\DropDowns\\Calendar\\Pressed\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.CalendarHotToggledBorder, "C1Ribbon365\\DropDowns\\Calendar\\HotToggled\\BorderColor");
			// Today's border color and the calendar drop-down glyph, read from the Calendar root.
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.DayTodayBorder, "C1Ribbon365\\DropDowns\\Calendar\\TodayBorderColor");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.CalendarDropDown, "C1Ribbon365\\DropDowns\\Calendar\\DropDownGlyph");
			// Color-palette swatch borders: default, hot outer and inner, and pressed.
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ColorBorder, "C1Ribbon365\\DropDowns\\PaletteColor\\Default\\BorderColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ColorHotBorder, "C1Ribbon365\\DropDowns\\PaletteColor\\Hot\\BorderColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ColorInnerHotBorder, "C1Ribbon365\\DropDowns\\PaletteColor\\Hot\\InnerBorderColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ColorPressedBorder, "C1Ribbon365\\DropDowns\\PaletteColor\\Pressed\\BorderColor");
			// The split button hot background is a color slot, taken only from a ColorBrushSource.
			ApplyBrushColor(theme, style, C1.Win.Ribbon.StyleColor.SplitButtonHotBackground, "C1Ribbon365\\DropDowns\\SplitButton\\Hot\\Background");
			// Drop-down separator color comes from MenuItems. The two separator paddings that
			// follow come from Miscellaneous.
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.DropDownItemSeparator, "C1Ribbon365\\DropDowns\\MenuItems\\SeparatorColor");
			// Left paddings of normal and large menu separators, stored as integers.
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.MenuSeparatorLeftPadding, "C1Ribbon365\\DropDowns\\Miscellaneous\\ItemSeparatorLeftPadding", false);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.LargeMenuSeparatorLeftPadding, "C1Ribbon365\\DropDowns\\Miscellaneous\\LargeItemSeparatorLeftPadding", false);
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.MenuResizeGripper, "C1Ribbon365\\DropDowns\\Miscellaneous\\ResizeGripperColor");
			// Resize gripper glyph image and grip panel height for popups.
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.PopupResizeGripper, "C1Ribbon365\\DropDowns\\Miscellaneous\\ResizeGripperGlyph");
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.GripPanelHeight, "C1Ribbon365\\DropDowns\\Miscellaneous\\GripPanelHeight", true);
			// The font used for font samples in drop-downs.
			ApplyFont(theme, style, C1.Win.Ribbon.StyleFont.FontSample, "C1Ribbon365\\DropDowns\\Miscellaneous\\FontSampleFont");
			// Scroll bar track brush, with corners and margins as integers.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.ScrollBarTrack, "C1Ribbon365\\ScrollBars\\TrackBackground");
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.ScrollBarCorners, "C1Ribbon365\\ScrollBars\\Corners", false);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.ScrollBarMargins, "C1Ribbon365\\ScrollBars\\Margins", true);
			// Scroll bar buttons: background brush, border color and arrow color for each of
			// Default, Hot and HotPressed.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.ScrollBarButton, "C1Ribbon365\\ScrollBars\\Buttons\\Default\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ScrollBarButtonBorder, "C1Ribbon365\\ScrollBars\\Buttons\\Default\\BorderColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ScrollBarArrow, "C1Ribbon365\\ScrollBars\\Buttons\\Default\\ArrowColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.ScrollBarButtonHot, "C1Ribbon365\\ScrollBars\\Buttons\\Hot\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ScrollBarButtonHotBorder, "C1Ribbon365\\ScrollBars\\Buttons\\Hot\\BorderColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ScrollBarArrowHot, "C1Ribbon365\\ScrollBars\\Buttons\\Hot\\ArrowColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.ScrollBarButtonPressed, "C1Ribbon365\\ScrollBars\\Buttons\\HotPressed\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ScrollBarButtonPressedBorder, "C1Ribbon365\\ScrollBars\\Buttons\\HotPressed\\BorderColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ScrollBarArrowPressed, "C1Ribbon365\\ScrollBars\\Buttons\\HotPressed\\ArrowColor");
			// Four scroll arrow glyph images.
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.ArrowUp, "C1Ribbon365\\ScrollBars\\Buttons\\ArrowUpGlyph");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.ArrowDown, "C1Ribbon365\\ScrollBars\\Buttons\\ArrowDownGlyph");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.ArrowLeft, "C1Ribbon365\\ScrollBars\\Buttons\\ArrowLeftGlyph");
			ApplyGlyph(theme, style, C1.Win.Ribbon.StyleGlyph.ArrowRight, "C1Ribbon365\\ScrollBars\\Buttons\\ArrowRightGlyph");
			// Scroll bar thumb brush and border for the default, hot and pressed states; pressed
			// is read from HotPressed.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.ScrollBarThumb, "C1Ribbon365\\ScrollBars\\Thumb\\Default\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ScrollBarThumbBorder, "C1Ribbon365\\ScrollBars\\Thumb\\Default\\BorderColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.ScrollBarThumbHot, "C1Ribbon365\\ScrollBars\\Thumb\\Hot\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ScrollBarThumbHotBorder, "C1Ribbon365\\ScrollBars\\Thumb\\Hot\\BorderColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.ScrollBarThumbPressed, "C1Ribbon365\\ScrollBars\\Thumb\\HotPressed\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.ScrollBarThumbPressedBorder, "C1Ribbon365\\ScrollBars\\Thumb\\HotPressed\\BorderColor");
			// Status bar colors and brushes for each state. In this branch the Pressed folder
			// fills the Pressed slots.
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.StatusBar, "C1Ribbon365\\StatusBar\\Default\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.StatusBarBorder, "C1Ribbon365\\StatusBar\\Default\\BorderColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.StatusBarText, "C1Ribbon365\\StatusBar\\Default\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.StatusDropDownArrow, "C1Ribbon365\\StatusBar\\Default\\ArrowColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.StatusBarImageRecolor, "C1Ribbon365\\StatusBar\\Default\\ImageRecolor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.StatusBarDisabledText, "C1Ribbon365\\StatusBar\\Disabled\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.StatusDropDownArrowDisabled, "C1Ribbon365\\StatusBar\\Disabled\\ArrowColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.StatusBarHotItem, "C1Ribbon365\\StatusBar\\Hot\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.StatusBarHotText, "C1Ribbon365\\StatusBar\\Hot\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.StatusDropDownArrowHot, "C1Ribbon365\\StatusBar\\Hot\\ArrowColor");
			ApplyBrush(theme, style, C1.Win.Ribbon.StyleBrush.StatusBarPressedItem, "C1Ribbon365\\StatusBar\\Pressed\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.StatusBarPressedText, "C1Ribbon365\\StatusBar\\Pressed\\TextColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.StatusDropDownArrowPressed, "C1Ribbon365\\StatusBar\\Pressed\\ArrowColor");
			// The separator color, then status bar geometry: two separator widths, two separator
			// paddings, sizing grip width and bar height, all as integers.
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.StatusBarSeparator, "C1Ribbon365\\StatusBar\\SeparatorColor");
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.StatusBarAreaSeparatorWidth, "C1Ribbon365\\StatusBar\\AreaSeparatorWidth", true);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.StatusBarSeparatorWidth, "C1Ribbon365\\StatusBar\\SeparatorWidth", true);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.StatusBarSeparatorHorizontalPadding, "C1Ribbon365\\StatusBar\\SeparatorHorizontalPadding", true);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.StatusBarSeparatorVerticalPadding, "C1Ribbon365\\StatusBar\\SeparatorVerticalPadding", true);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.SizingGripAreaWidth, "C1Ribbon365\\StatusBar\\SizingGripAreaWidth", true);
			ApplyConst(theme, style, C1.Win.Ribbon.StyleConst.StatusBarHeight, "C1Ribbon365\\StatusBar\\StatusBarHeight", true);
			// Tooltip font and colors. The background is a color slot filled under the
			// ColorBrushSource rule.
			ApplyFont(theme, style, C1.Win.Ribbon.StyleFont.Tooltip, "C1Ribbon365\\Tooltips\\TooltipStyle\\Font");
			ApplyBrushColor(theme, style, C1.Win.Ribbon.StyleColor.TooltipBackground, "C1Ribbon365\\Tooltips\\TooltipStyle\\Background");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TooltipText, "C1Ribbon365\\Tooltips\\TooltipStyle\\ForeColor");
			ApplyColor(theme, style, C1.Win.Ribbon.StyleColor.TooltipBorder, "C1Ribbon365\\Tooltips\\TooltipStyle\\BorderColor");
			// The gradient value comes from m_f with ToolTipGradient.None as its second argument.
			// It is stored in ConstSet as its integer value. Unlike the helper calls, this
			// assignment runs whether or not the key exists.
			style.ConstSet[C1.Win.Ribbon.StyleConst.TooltipGradient] = (int)theme.m_f<C1.Win.Ribbon.ToolTipGradient>("C1Ribbon365\\Tooltips\\BackgroundGradient", C1.Win.Ribbon.ToolTipGradient.None);
			// Four tooltip flags read from the Tooltips root, each applied only when its key is
			// present.
			ApplyFlag(theme, style, C1.Win.Ribbon.StyleFlag.TooltipShadow, "C1Ribbon365\\Tooltips\\Shadow");
			ApplyFlag(theme, style, C1.Win.Ribbon.StyleFlag.TooltipBorder, "C1Ribbon365\\Tooltips\\Border");
			ApplyFlag(theme, style, C1.Win.Ribbon.StyleFlag.TooltipRoundedCorners, "C1Ribbon365\\Tooltips\\RoundedCorners");
			ApplyFlag(theme, style, C1.Win.Ribbon.StyleFlag.TooltipUseFading, "C1Ribbon365\\Tooltips\\UseFading");
		}
		finally
		{
			// Closes the block opened by BeginUpdate, whether Apply completed or threw.
			style.EndUpdate();
		}
	}

	/// <summary>
	/// Writes only SpecificFont on the existing FontSet entry, so any other state that entry holds
	/// stays as it was. A missing key leaves the entry alone.
	/// </summary>
	private static void ApplyFont(RibbonThemeData theme, C1.Win.Ribbon.RibbonStyle style, C1.Win.Ribbon.StyleFont font, string key)
	{
		if (theme.HasValue(key))
		{
			style.FontSet[font].SpecificFont = theme.GetFont(key);
		}
	}

	/// <summary>
	/// Copies the color read by GetColor into ColorSet. When the key is missing, the slot is not
	/// written.
	/// </summary>
	private static void ApplyColor(RibbonThemeData theme, C1.Win.Ribbon.RibbonStyle style, C1.Win.Ribbon.StyleColor color, string key)
	{
		if (theme.HasValue(key))
		{
			style.ColorSet[color] = theme.GetColor(key);
		}
	}

	/// <summary>
	/// Fills a color slot from a brush-valued key. SettingsReader.m_g gives a BrushSource. The
	/// as-cast yields null for any source that is not a ColorBrushSource, and for a null result, so
	/// only a ColorBrushSource changes the slot.
	/// </summary>
	private static void ApplyBrushColor(RibbonThemeData theme, C1.Win.Ribbon.RibbonStyle style, C1.Win.Ribbon.StyleColor color, string key)
	{
		if (theme.HasValue(key))
		{
			ColorBrushSource colorBrush = SettingsReader.m_g(theme, key) as ColorBrushSource;
			if (colorBrush != null)
			{
				// The ColorBrushSource's p_a is passed through RibbonTextHelper.m_h, and the
				// result is stored in ColorSet.
				style.ColorSet[color] = RibbonTextHelper.m_h(colorBrush.p_a);
			}
		}
	}

	/// <summary>
	/// Chooses the key before calling ApplyBrush. When key is missing, fallbackKey is tried, and
	/// ApplyBrush checks that key again. If both are missing, the brush slot is not written.
	/// </summary>
	private static void ApplyBrushWithFallback(RibbonThemeData theme, C1.Win.Ribbon.RibbonStyle style, C1.Win.Ribbon.StyleBrush brush, string key, string fallbackKey)
	{
		if (theme.HasValue(key))
		{
			ApplyBrush(theme, style, brush, key);
		}
		else
		{
			ApplyBrush(theme, style, brush, fallbackKey);
		}
	}

	/// <summary>
	/// Writes a brush slot from the BrushSource that SettingsReader.m_g gives for the key. Any kind
	/// of BrushSource is accepted, unlike ApplyBrushColor, which keeps only a ColorBrushSource.
	/// </summary>
	private static void ApplyBrush(RibbonThemeData theme, C1.Win.Ribbon.RibbonStyle style, C1.Win.Ribbon.StyleBrush brush, string key)
	{
		if (theme.HasValue(key))
		{
			BrushSource source = SettingsReader.m_g(theme, key);
			// A null source leaves the brush slot unchanged instead of passing null to
			// BrushSet.m_d.
			if (source != null)
			{
				style.BrushSet.m_d(brush, source);
			}
		}
	}

	/// <summary>
	/// Reads the key with GetInt and stores the number in ConstSet when the key is present. No
	/// range check is applied.
	/// </summary>
	private static void ApplyConst(RibbonThemeData theme, C1.Win.Ribbon.RibbonStyle style, C1.Win.Ribbon.StyleConst constant, string key, bool scalable)
	{
		if (theme.HasValue(key))
		{
			if (scalable)
			{
				style.ConstSet[constant] = theme.GetInt(key);
			}
			else
			{
				style.ConstSet[constant] = theme.GetInt(key);
			}
		}
	}

	/// <summary>
	/// Stores the boolean from GetBool in FlagSet. A missing key leaves the flag at its refreshed
	/// value.
	/// </summary>
	private static void ApplyFlag(RibbonThemeData theme, C1.Win.Ribbon.RibbonStyle style, C1.Win.Ribbon.StyleFlag flag, string key)
	{
		if (theme.HasValue(key))
		{
			style.FlagSet[flag] = theme.GetBool(key);
		}
	}

	/// <summary>
	/// Reads an image with GetImage and hands it to GlyphSet.Update with false as the third
	/// argument. Nothing is written when the key is missing.
	/// </summary>
	private static void ApplyGlyph(RibbonThemeData theme, C1.Win.Ribbon.RibbonStyle style, C1.Win.Ribbon.StyleGlyph glyph, string key)
	{
		if (theme.HasValue(key))
		{
			style.GlyphSet.Update(glyph, theme.GetImage(key), false);
		}
	}
}
