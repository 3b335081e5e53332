#region Using directives
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
#endregion Using directives

namespace C1.Win.Ribbon
{
    #region StyleColor

	/// <summary>
	/// Specifies all supported colors in theme.
	/// </summary>
	public enum StyleColor
	{
        /// <summary>None</summary>
		None,
		/// <summary>Form background</summary>
		FormBackground,
		/// <summary>Form active border</summary>
		FormActiveBorder,
		/// <summary>Form inactive border</summary>
		FormInactiveBorder,
		/// <summary>Form active title text</summary>
		FormActiveTitleText,
		/// <summary>Form inactive title text</summary>
		FormInactiveTitleText,
		/// <summary>Form title line</summary>
		FormTitleLine,
		/// <summary>Form in app menu active title text</summary>
		FormActiveAppMenuTitleText,
		/// <summary>Form in app menu inactive title text</summary>
		FormInactiveAppMenuTitleText,
		/// <summary>Form active glyph</summary>
		FormActiveGlyph,
		/// <summary>Form inactive glyph</summary>
		FormInactiveGlyph,
		/// <summary>Form disabled glyph</summary>
		FormDisabledGlyph,
		/// <summary>Form hot glyph</summary>
		FormHotGlyph,
		/// <summary>Form inactive hot glyph</summary>
		FormInactiveHotGlyph,
		/// <summary>Form pressed glyph</summary>
		FormPressedGlyph,
		/// <summary>Form app menu active glyph</summary>
		FormAppMenuActiveGlyph,
		/// <summary>Form in app menu inactive glyph</summary>
		FormAppMenuInactiveGlyph,
		/// <summary>Form in app menu disabled glyph</summary>
		FormAppMenuDisabledGlyph,
		/// <summary>Form in app menu hot glyph</summary>
		FormAppMenuHotGlyph,
		/// <summary>Form in app menu pressed glyph</summary>
		FormAppMenuPressedGlyph,
		/// <summary>Form hot close button</summary>
		FormHotCloseButton,
		/// <summary>Form inactive hot close button</summary>
		FormInactiveHotCloseButton,
		/// <summary>Form pressed close button</summary>
		FormPressedCloseButton,
		/// <summary>Form item text</summary>
		FormItemText,
		/// <summary>Form item disabled text</summary>
		FormItemDisabledText,
		/// <summary>Form item image recolor</summary>
		FormItemImageRecolor,
		/// <summary>Status bar text</summary>
		StatusBarText,
		/// <summary>Status bar disabled text</summary>
		StatusBarDisabledText,
		/// <summary>Status bar hot text</summary>
		StatusBarHotText,
		/// <summary>Status bar pressed text</summary>
		StatusBarPressedText,
		/// <summary>Status bar image recolor</summary>
		StatusBarImageRecolor,
		/// <summary>Status bar border</summary>
		StatusBarBorder,
		/// <summary>App menu tab line</summary>
		AppMenuTabLine,
		/// <summary>App menu tab glyph</summary>
		AppMenuTabGlyph,
		/// <summary>App button text</summary>
		AppButtonText,
		/// <summary>App button disabled text</summary>
		AppButtonDisabledText,
		/// <summary>App button hot text</summary>
		AppButtonHotText,
		/// <summary>App button pressed text</summary>
		AppButtonPressedText,
		/// <summary>Tab background</summary>
		TabBackground,
		/// <summary>Hot tab background</summary>
		HotTabBackground,
		/// <summary>Tab border</summary>
		TabBorder,
		/// <summary>Tab caption border</summary>
		TabCaptionBorder,
		/// <summary>Tab caption hot border</summary>
		TabCaptionHotBorder,
		/// <summary>Tab text</summary>
		TabText,
		/// <summary>Disabled tab text</summary>
		DisabledTabText,
		/// <summary>Selected tab text</summary>
		SelectedTabText,
		/// <summary>Hot tab text</summary>
		HotTabText,
		/// <summary>Toolbar text</summary>
		ToolBarText,
		/// <summary>Toolbar disabled text</summary>
		ToolBarDisabledText,
		/// <summary>Toolbar hot text</summary>
		ToolBarHotText,
		/// <summary>Toolbar pressed text</summary>
		ToolBarPressedText,
		/// <summary>Toolbar arrow</summary>
		ToolBarArrow,
		/// <summary>Toolbar arrow disabled</summary>
		ToolBarArrowDisabled,
		/// <summary>Toolbar arrow hot</summary>
		ToolBarArrowHot,
		/// <summary>Toolbar arrow pressed</summary>
		ToolBarArrowPressed,
		/// <summary>Toolbar toggled border</summary>
		ToolBarToggledBorder,
		/// <summary>Toolbar hot toggled border</summary>
		ToolBarHotToggledBorder,
		/// <summary>Toolbar pressed toggled border</summary>
		ToolBarPressedToggledBorder,
		/// <summary>Toolbar toggled text</summary>
		ToolBarToggledText,
		/// <summary>Config toolbar element border</summary>
		ConfigToolBarElementBorder,
		/// <summary>Config toolbar hot toggled border</summary>
		ConfigToolBarHotToggledBorder,
		/// <summary>Text</summary>
		Text,
		/// <summary>Disabled text</summary>
		DisabledText,
		/// <summary>Hot text</summary>
		HotText,
		/// <summary>Pressed text</summary>
		PressedText,
		/// <summary>Toggled text</summary>
		ToggledText,
		/// <summary>Ribbon item image recolor</summary>
		RibbonItemImageRecolor,
		/// <summary>Gallery item text</summary>
		GalleryItemText,
		/// <summary>Gallery item hot text</summary>
		GalleryItemHotText,
		/// <summary>Gallery item pressed text</summary>
		GalleryItemPressedText,
		/// <summary>Gallery item image recolor</summary>
		GalleryItemImageRecolor,
		/// <summary>Group button box border</summary>
		GroupButtonBoxBorder,
		/// <summary>Group popup border</summary>
		GroupPopupBorder,
		/// <summary>Group separator</summary>
		GroupSeparator,
		/// <summary>Group caption text</summary>
		GroupCaptionText,
		/// <summary>Group caption disabled text</summary>
		GroupCaptionDisabledText,
		/// <summary>Toolbar item separator</summary>
		ItemSeparator,
		/// <summary>Status bar separator</summary>
		StatusBarSeparator,
		/// <summary>Button box border</summary>
		ButtonBoxBorder,
		/// <summary>Button box disabled border</summary>
		ButtonBoxDisabledBorder,
		/// <summary>Button box hot border</summary>
		ButtonBoxHotBorder,
		/// <summary>Button box pressed border</summary>
		ButtonBoxPressedBorder,
		/// <summary>Toggled border</summary>
		ToggledBorder,
		/// <summary>Hot toggled border</summary>
		HotToggledBorder,
		/// <summary>Pressed toggled border</summary>
		PressedToggledBorder,
		/// <summary>Box background</summary>
		BoxBackground,
		/// <summary>Box disabled background</summary>
		BoxDisabledBackground,
		/// <summary>Box border</summary>
		BoxBorder,
		/// <summary>Box disabled border</summary>
		BoxDisabledBorder,
		/// <summary>Box hot border</summary>
		BoxHotBorder,
		/// <summary>Box focused border</summary>
		BoxFocusedBorder,
		/// <summary>Focused border</summary>
		FocusedBorder,
		/// <summary>Box text</summary>
		BoxText,
		/// <summary>Box suggested text</summary>
		BoxSuggestedText,
		/// <summary>Box disabled text</summary>
		BoxDisabledText,
		/// <summary>Check box border</summary>
		CheckBoxBorder,
		/// <summary>Check box disabled border</summary>
		CheckBoxDisabledBorder,
		/// <summary>Check box hot border</summary>
		CheckBoxHotBorder,
		/// <summary>Check mark</summary>
		CheckMark,
		/// <summary>Check mark disabled</summary>
		CheckMarkDisabled,
		/// <summary>Check mark hot</summary>
		CheckMarkHot,
		/// <summary>Check mark pressed</summary>
		CheckMarkPressed,
		/// <summary>Drop down arrow</summary>
		DropDownArrow,
		/// <summary>Drop down arrow disabled</summary>
		DropDownArrowDisabled,
		/// <summary>Drop down arrow hot</summary>
		DropDownArrowHot,
		/// <summary>Drop down arrow pressed</summary>
		DropDownArrowPressed,
		/// <summary>Box drop down arrow</summary>
		BoxDropDownArrow,
		/// <summary>Box drop down arrow disabled</summary>
		BoxDropDownArrowDisabled,
		/// <summary>Form drop down arrow</summary>
		FormDropDownArrow,
		/// <summary>Form drop down arrow disabled</summary>
		FormDropDownArrowDisabled,
		/// <summary>Menu drop down arrow</summary>
		MenuDropDownArrow,
		/// <summary>Menu drop down arrow disabled</summary>
		MenuDropDownArrowDisabled,
		/// <summary>Status drop down arrow</summary>
        StatusDropDownArrow,
		/// <summary>Status drop down arrow disabled</summary>
		StatusDropDownArrowDisabled,
		/// <summary>Status drop down arrow hot</summary>
		StatusDropDownArrowHot,
		/// <summary>Status drop down arrow pressed</summary>
		StatusDropDownArrowPressed,
		/// <summary>Glyph hot</summary>
        GlyphHot,
		/// <summary>Glyph pressed</summary>
        GlyphPressed,
		/// <summary>Glyph disabled</summary>
        GlyphDisabled,
		/// <summary>Glyph</summary>
        Glyph,
		/// <summary>Ribbon progress border</summary>
        RibbonProgressBorder,
		/// <summary>Ribbon progress disabled border</summary>
        RibbonProgressDisabledBorder,
		/// <summary>Status progress border</summary>
        StatusProgressBorder,
		/// <summary>Status progress disabled border</summary>
        StatusProgressDisabledBorder,
		/// <summary>Ribbon track bar </summary>
        RibbonTrackBar,
		/// <summary>Ribbon track bar disabled</summary>
        RibbonTrackBarDisabled,
		/// <summary>Ribbon track bar glyph</summary>
        RibbonTrackBarGlyph,
		/// <summary>Ribbon track bar disabled glyph</summary>
        RibbonTrackBarDisabledGlyph,
		/// <summary>Ribbon track bar hot glyph</summary>
        RibbonTrackBarHotGlyph,
		/// <summary>Ribbon track bar pressed glyph</summary>
        RibbonTrackBarPressedGlyph,
		/// <summary>Status track bar </summary>
        StatusTrackBar,
		/// <summary>Status track bar disabled</summary>
        StatusTrackBarDisabled,
		/// <summary>Status track bar glyph</summary>
        StatusTrackBarGlyph,
		/// <summary>Status track bar disabled glyph</summary>
        StatusTrackBarDisabledGlyph,
		/// <summary>Status track bar hot glyph</summary>
        StatusTrackBarHotGlyph,
		/// <summary>Status track bar pressed glyph</summary>
        StatusTrackBarPressedGlyph,
		/// <summary>Key tip background</summary>
		KeyTipBackground,
		/// <summary>Key tip text</summary>
		KeyTipText,
		/// <summary>Tooltip background</summary>
		TooltipBackground,
		/// <summary>Tooltip border</summary>
		TooltipBorder,
		/// <summary>Tooltip text</summary>
		TooltipText,
		/// <summary>Arrow glyph color</summary>
		CalendarArrowGlyph,
		/// <summary>Hot arrow glyph color</summary>
		CalendarArrowGlyphHot,
		/// <summary>Pressed arrow glyph color</summary>
		CalendarArrowGlyphPressed,
		/// <summary>Calendar header text</summary>
		CalendarHeaderText,
		/// <summary>Calendar text</summary>
		CalendarText,
		/// <summary>Calendar inactive text</summary>
		CalendarTextInactive,
		/// <summary>Calendar hot toggled border</summary>
		CalendarHotToggledBorder,
		/// <summary>Today marker</summary>
		DayTodayBorder,
		/// <summary>Color border</summary>
		ColorBorder,
		/// <summary>Color hot border</summary>
		ColorHotBorder,
		/// <summary>Color pressed border</summary>
		ColorPressedBorder,
		/// <summary>Color inner hot border</summary>
		ColorInnerHotBorder,
		/// <summary>Gallery gripper</summary>
		GalleryResizeGripper,
		/// <summary>Menu popup gripper</summary>
		MenuResizeGripper,
		/// <summary>Drop-down background</summary>
		DropDownBackground,
		/// <summary>Drop-down border</summary>
		DropDownBorder,
		/// <summary>Drop-down item separator</summary>
		DropDownItemSeparator,
		/// <summary>Split button hot background</summary>
		SplitButtonHotBackground,
		/// <summary>Drop-down text</summary>
		DropDownText,
		/// <summary>Drop-down disabled text</summary>
		DropDownDisabledText,
		/// <summary>Drop-down hot text</summary>
		DropDownHotText,
		/// <summary>Drop-down pressed text</summary>
		DropDownPressedText,
		/// <summary>App menu text</summary>
		AppMenuItemText,
		/// <summary>App menu disabled text</summary>
		AppMenuItemDisabledText,
		/// <summary>App menu hot text</summary>
		AppMenuItemHotText,
		/// <summary>App menu pressed text</summary>
		AppMenuItemPressedText,
		/// <summary>Drop-down image recolor</summary>
		DropDownImageRecolor,
		/// <summary>Menu header text</summary>
		MenuHeaderText,
		/// <summary>Menu bold text</summary>
		MenuBoldText,
		/// <summary>Submenu check box border</summary>
		MenuCheckBoxBorder,
		/// <summary>Submenu check mark</summary>
		MenuCheckMark,
        /// <summary>Submenu arrow</summary>
        SubmenuArrow,
        /// <summary>Submenu arrow disabled</summary>
        DisabledSubmenuArrow,
        /// <summary>Submenu arrow hot</summary>
        HotSubmenuArrow,
        /// <summary>Submenu arrow pressed</summary>
        PressedSubmenuArrow,
        /// <summary>App menu submenu arrow</summary>
        AppMenuSubmenuArrow,
        /// <summary>App menu submenu arrow disabled</summary>
        AppMenuDisabledSubmenuArrow,
        /// <summary>App menu submenu arrow hot</summary>
        AppMenuHotSubmenuArrow,
        /// <summary>App menu submenu arrow pressed</summary>
        AppMenuPressedSubmenuArrow,
        /// <summary>Stack scroll arrow</summary>
        StackScrollArrow,
        /// <summary>Stack scroll hot arrow</summary>
        StackScrollHotArrow,
        /// <summary>Thumb hot border color</summary>
        ScrollBarThumbHotBorder,
        /// <summary>Button hot border color</summary>
        ScrollBarButtonHotBorder,
        /// <summary>Thumb pressed border color</summary>
        ScrollBarThumbPressedBorder,
        /// <summary>Button pressed border color</summary>
        ScrollBarButtonPressedBorder,
        /// <summary>Thumb border color</summary>
        ScrollBarThumbBorder,
        /// <summary>Button border color</summary>
        ScrollBarButtonBorder,
        /// <summary>Arrow color</summary>
        ScrollBarArrow,
        /// <summary>Arrow hot color</summary>
        ScrollBarArrowHot,
        /// <summary>Arrow pressed color</summary>
        ScrollBarArrowPressed,
        /// <summary>Tab Text Blue</summary>
        TabText_Blue,
        /// <summary>Tab Text Cyan</summary>
        TabText_Cyan,
        /// <summary>Tab Text Green</summary>
        TabText_Green,
        /// <summary>Tab Text Orange</summary>
        TabText_Orange,
        /// <summary>Tab Text Red</summary>
        TabText_Red,
        /// <summary>Tab Text Violet</summary>
        TabText_Violet,
        /// <summary>Tab Text Yellow</summary>
        TabText_Yellow,
        /// <summary>Hot Tab Text Blue</summary>
        HotTabText_Blue,
        /// <summary>Hot Tab Text Cyan</summary>
        HotTabText_Cyan,
        /// <summary>Hot Tab Text Green</summary>
        HotTabText_Green,
        /// <summary>Hot Tab Text Orange</summary>
        HotTabText_Orange,
        /// <summary>Hot Tab Text Red</summary>
        HotTabText_Red,
        /// <summary>Hot Tab Text Violet</summary>
        HotTabText_Violet,
        /// <summary>Hot Tab Text Yellow</summary>
        HotTabText_Yellow,
        /// <summary>Tab Group Text Blue</summary>
        TabGroupText_Blue,
        /// <summary>Tab Group Text Cyan</summary>
        TabGroupText_Cyan,
        /// <summary>Tab Group Text Green</summary>
        TabGroupText_Green,
        /// <summary>Tab Group Text Orange</summary>
        TabGroupText_Orange,
        /// <summary>Tab Group Text Red</summary>
        TabGroupText_Red,
        /// <summary>Tab Group Text Violet</summary>
        TabGroupText_Violet,
        /// <summary>Tab Group Text Yellow</summary>
        TabGroupText_Yellow,
        /// <summary>Tab Group Line Blue</summary>
        TabGroupLine_Blue,
        /// <summary>Tab Group Line Cyan</summary>
        TabGroupLine_Cyan,
        /// <summary>Tab Group Line Green</summary>
        TabGroupLine_Green,
        /// <summary>Tab Group Line Orange</summary>
        TabGroupLine_Orange,
        /// <summary>Tab Group Line Red</summary>
        TabGroupLine_Red,
        /// <summary>Tab Group Line Violet</summary>
       TabGroupLine_Violet,
        /// <summary>Tab Group Line Yellow</summary>
        TabGroupLine_Yellow,
    }

    #endregion StyleColor

    #region StyleConst
    /// <summary>
    /// Specifies all supported dimensions in theme.
    /// </summary>
    public enum StyleConst
	{
		/// <summary>None</summary>
		None,
		/// <summary>Form icon x offset</summary>
		FormIconOffsetX,
		/// <summary>Form icon y offset</summary>
		FormIconOffsetY,
		/// <summary>Form text x offset</summary>
		FormTextOffsetX,
		/// <summary>Form text y offset</summary>
		FormTextOffsetY,
		/// <summary>Form button y offset</summary>
		FormButtonOffsetY,
		/// <summary>Form button width</summary>
		FormButtonWidth,
		/// <summary>Form button height</summary>
		FormButtonHeight,
        /// <summary>MDI child button width</summary>
        MdiChildButtonWidth,
		/// <summary>Form title height in non MD mode</summary>
		FormTitleHeight,
		/// <summary>Form titile height in MD mode</summary>
		MdiFormTitleHeight,
		/// <summary>Watermark opacity</summary>
		WatermarkOpacity,
		/// <summary>Status bar height</summary>
		StatusBarHeight,
		/// <summary>Status bar area separator width</summary>
		StatusBarAreaSeparatorWidth,
		/// <summary>Status bar separator width last</summary>
		StatusBarSeparatorWidth,
		/// <summary>Status bar separator vertical padding</summary>
		StatusBarSeparatorVerticalPadding,
		/// <summary>Status bar separator horizontal padding</summary>
		StatusBarSeparatorHorizontalPadding,
		/// <summary>Window sizing grip area width</summary>
		SizingGripAreaWidth,
		/// <summary>Tab group top line height</summary>
		TabGroupTopLineHeight,
		/// <summary>Tab group bottom padding</summary>
		TabGroupBottomPadding,
		/// <summary>Tab area height</summary>
		TabAreaHeight,
		/// <summary>Content area round corners</summary>
		ContentAreaCorners,
		/// <summary>Content area left right margins</summary>
		ContentAreaMarginsLeftRight,
		/// <summary>Content area top bottom margins</summary>
		ContentAreaMarginsTopBottom,
		/// <summary>Tab line height</summary>
		TabLineHeight,
		/// <summary>Tab line hot height</summary>
		TabLineHotHeight,
		/// <summary>Small element round corners</summary>
		SmallElementCorners,
		/// <summary>Scroll bar round corners</summary>
		ScrollBarCorners,
		/// <summary>Scroll bar margins</summary>
		ScrollBarMargins,
		/// <summary>Large element round corners</summary>
        LargeElementCorners,
		/// <summary>Tab arrow margins</summary>
		TabArrowMargins,
		/// <summary>Content area height</summary>
		ContentAreaHeight,
		/// <summary>Simplified content area height</summary>
		SimplifiedContentAreaHeight,
		/// <summary>Simplified mode edit padding</summary>
		SimplifiedEditPadding,
		/// <summary>Group button box size</summary>
		GroupButtonBoxSize,
		/// <summary>More menu item height</summary>
		MoreMenuItemHeight,
		/// <summary>Small item height</summary>
		SmallItemHeight,
		/// <summary>Large item height</summary>
		LargeItemHeight,
		/// <summary>Medium item height</summary>
		MediumItemHeight,
		/// <summary>Check box size</summary>
		CheckBoxSize,
		/// <summary>Radio mark size</summary>
		RadioMarkSize,
		/// <summary>Item separator width</summary>
		ItemSeparatorWidth,
		/// <summary>Qat item height</summary>
		QatItemHeight,
		/// <summary>Progress bar padding</summary>
		ProgressBarPadding,
		/// <summary>Track bar thumb width</summary>
		TrackBarThumbWidth,
		/// <summary>Track bar thumb height</summary>
		TrackBarThumbHeight,
		/// <summary>Track bar tick width</summary>
		TrackBarTickWidth,
		/// <summary>Track bar tick height</summary>
		TrackBarTickHeight,
		/// <summary>Grip panel height</summary>
		GripPanelHeight,
		/// <summary>Stack scroll button height</summary>
		StackScrollButtonHeight,
		/// <summary>Expanded gallery height</summary>
		ExpandedGalleryHeight,
		/// <summary>Expanded medium gallery height</summary>
		ExpandedMediumGalleryHeight,
		/// <summary>Expanded gallery padding</summary>
		ExpandedGalleryPadding,
		/// <summary>Gallery button width</summary>
		GalleryButtonWidth,
		/// <summary>Menu separator left padding</summary>
		MenuSeparatorLeftPadding,
		/// <summary>Large menu separator left padding</summary>
        LargeMenuSeparatorLeftPadding,
		/// <summary>Qat indent</summary>
		QatIndent,
		/// <summary>Tooltip gradient value of 0-100</summary>
		TooltipGradient,
		/// <summary>Element border</summary>
		ElementBorder,
		/// <summary>ToolBarChildSpacing</summary>
		ToolBarChildSpacing,
		/// <summary>Qat Drop Down Padding</summary>
		QatDropDownPadding,
	}

	#endregion StyleConst

    #region StyleFlag
    /// <summary>
    /// Specifies all supported flags in theme.
    /// </summary>
    public enum StyleFlag
	{
		/// <summary>None</summary>
		None,
		/// <summary>Tooltip border</summary>
		TooltipBorder,
		/// <summary>Tooltip shadow</summary>
		TooltipShadow,
		/// <summary>Tooltip rounded corners</summary>
		TooltipRoundedCorners,
		/// <summary>Tooltip fade</summary>
		TooltipUseFading,
		/// <summary>Text font padding</summary>
		TextFontPadding,
		/// <summary>App button font padding</summary>
		AppButtonTextFontPadding,
		/// <summary>Tab group font padding</summary>
		TabGroupFontPadding,
		/// <summary>Tab font padding</summary>
		TabTextFontPadding,
		/// <summary>Content area shadow</summary>
		ContentAreaShadow,
		/// <summary>Content area border</summary>
		ContentAreaBorder,
		/// <summary>Drop-down corners</summary>
		DropDownCorners,
		/// <summary>Group text font padding</summary>
		GroupTextFontPadding,
		/// <summary>Menu bold font padding</summary>
        MenuBoldFontPadding,
		/// <summary>Menu header font padding</summary>
        MenuHeaderFontPadding,
		/// <summary>Box bold border</summary>
		BoxBoldBorder,
		/// <summary>Focused bold border</summary>
		FocusedBoldBorder,
		/// <summary>Backstage element border</summary>
		BackstageElementBorder,
	}

	#endregion StyleFlag

    #region StyleFont
    /// <summary>
    /// Specifies all supported fonts in theme.
    /// </summary>
    public enum StyleFont
	{
		/// <summary>None</summary>
		None,
		/// <summary>Form title font</summary>
		FormTitle,
		/// <summary>Text font</summary>
		Text,
		/// <summary>App button text font</summary>
		AppButtonText,
		/// <summary>App button hot text font</summary>
		AppButtonHotText,
		/// <summary>Tab group font</summary>
		TabGroup,
		/// <summary>Tab text font</summary>
		TabText,
		/// <summary>Tab hot text font</summary>
		TabHotText,
		/// <summary>Tab selected font</summary>
		TabSelectedText,
		/// <summary>Group text font</summary>
		GroupText,
		/// <summary>Menu bold font</summary>
        MenuBold,
		/// <summary>Menu header font</summary>
        MenuHeader,
		/// <summary>Tooltip font</summary>
		Tooltip,
		/// <summary>Font sample</summary>
		FontSample,
	}

	#endregion StyleFont

    #region StyleBrush
    /// <summary>
    /// Specifies all supported brushes in theme.
    /// </summary>
    public enum StyleBrush
	{
		/// <summary>None</summary>
		None,
		/// <summary>Background behind items</summary>
		FormBackground2,
		/// <summary>Window background behind items</summary>
		FormInactiveBackground2,
		/// <summary>Window background behind watermark without transparency</summary>
		FormBackground3,
		/// <summary>Title bar background</summary>
		FormTitle,
		/// <summary>Inactive title bar background</summary>
		FormInactiveTitle,
		/// <summary>Backstage view title bar background</summary>
		FormBackstageTitle,
		/// <summary>Form hot button</summary>
		FormHotButton,
		/// <summary>Form inactive hot button</summary>
		FormInactiveHotButton,
		/// <summary>Form in app menu hot button</summary>
		FormAppMenuHotButton,
		/// <summary>Form pressed button</summary>
		FormPressedButton,
		/// <summary>Form in app menu pressed button</summary>
		FormAppMenuPressedButton,
		/// <summary>Form hot close button</summary>
		FormHotCloseButton,
		/// <summary>Form inactive hot close button</summary>
		FormInactiveHotCloseButton,
		/// <summary>Form pressed close button</summary>
		FormPressedCloseButton,
		/// <summary>Status bar background</summary>
		StatusBar,
		/// <summary>Status bar hot item background</summary>
		StatusBarHotItem,
		/// <summary>Status bar pressed item background</summary>
		StatusBarPressedItem,
		/// <summary>App button background</summary>
		AppButton,
		/// <summary>App button disabled background</summary>
		AppButtonDisabled,
		/// <summary>App button pressed background</summary>
		AppButtonPressed,
		/// <summary>App button hot background</summary>
		AppButtonHot,
		/// <summary>Background behind tab caption and panels</summary>
		TabBackground2,
		/// <summary>Button background behind popup</summary>
		GroupPopupBackground,
		/// <summary>Button background in group header</summary>
		GroupButton,
		/// <summary>Button background in group header hot</summary>
		GroupButtonHot,
		/// <summary>Button background in group header pressed</summary>
		GroupButtonPressed,
		/// <summary>Button background in group header behind box arrow</summary>
		GroupButtonBox,
		/// <summary>Toolbar item hot background</summary>
		ToolBarHot,
		/// <summary>Toolbar item pressed background</summary>
		ToolBarPressed,
		/// <summary>Toolbar item toggled background</summary>
		ToolBarToggled,
		/// <summary>Bottom toolbar background</summary>
		BottomToolBarBackground,
		/// <summary>Config toolbar background</summary>
		ConfigToolBarBackground,
		/// <summary>Item hot background</summary>
		Hot,
		/// <summary>Item pressed background</summary>
		Pressed,
		/// <summary>Item toggled background</summary>
		Toggled,
		/// <summary>Check box image</summary>
		CheckBox,
		/// <summary>Check box image hot</summary>
		CheckBoxHot,
		/// <summary>Check box image pressed</summary>
		CheckBoxPressed,
		/// <summary>Check box image disabled</summary>
		CheckBoxDisabled,
		/// <summary>Option button mark</summary>
		RadioMark,
		/// <summary>Option button mark hot</summary>
		RadioMarkHot,
		/// <summary>Option button mark pressed</summary>
		RadioMarkPressed,
		/// <summary>Option button mark disabled</summary>
		RadioMarkDisabled,
		/// <summary>Progress bar</summary>
		RibbonProgress,
		/// <summary>Progress bar disabled</summary>
		RibbonDisabledProgress,
		/// <summary>Progress bar</summary>
		StatusProgress,
		/// <summary>Progress bar disabled</summary>
		StatusDisabledProgress,
		/// <summary>Calendar header</summary>
		CalendarHeader,
		/// <summary>Calendar hot day</summary>
		CalendarHotDay,
		/// <summary>Calendar pressed day</summary>
		CalendarPressedDay,
		/// <summary>Calendar toggled day</summary>
		CalendarToggledDay,
		/// <summary>Gallery item</summary>
		GalleryItem,
		/// <summary>Gallery item hot</summary>
		GalleryItemHot,
		/// <summary>Gallery item pressed</summary>
		GalleryItemPressed,
		/// <summary>Gallery item toggled</summary>
		GalleryItemToggled,
        /// <summary>Drop-down item hot</summary>
        DropDownHotItem,
        /// <summary>Drop-down item pressed</summary>
        DropDownPressedItem,
        /// <summary>Backstage view background</summary>
        AppMenuBackground,
        /// <summary>Backstage view TopArea background</summary>
		BackstageTopPanelBackground,
        /// <summary>App menu item hot</summary>
        AppMenuHotItem,
        /// <summary>App menu item pressed</summary>
        AppMenuPressedItem,
		/// <summary>Menu header</summary>
		MenuHeader,
		/// <summary>Menu check box</summary>
		MenuCheckBox,
        /// <summary>Scroll bar thumb</summary>
        ScrollBarThumb,
        /// <summary>Scroll bar thumb hot</summary>
        ScrollBarThumbHot,
        /// <summary>Scroll bar thumb pressed</summary>
        ScrollBarThumbPressed,
        /// <summary>Scroll bar buttons</summary>
        ScrollBarButton,
        /// <summary>Scroll bar button hot</summary>
        ScrollBarButtonHot,
        /// <summary>Scroll bar buttons pressed</summary>
        ScrollBarButtonPressed,
        /// <summary>Scroll bar track</summary>
        ScrollBarTrack,
        /// <summary>Tab Group Blue</summary>
        TabGroup_Blue,
        /// <summary>Tab Group Cyan</summary>
        TabGroup_Cyan,
        /// <summary>Tab Group Green</summary>
        TabGroup_Green,
        /// <summary>Tab Group Orange</summary>
        TabGroup_Orange,
        /// <summary>Tab Group Red</summary>
        TabGroup_Red,
        /// <summary>Tab Group Violet</summary>
        TabGroup_Violet,
        /// <summary>Tab Group Yellow</summary>
        TabGroup_Yellow,
	}

	#endregion StyleBrush

    #region StyleImagePalette
    /// <summary>
    /// Specifies whole image colors difference with theme.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum StyleImagePalette
	{
		/// <summary>Form item</summary>
		FormItem,
		/// <summary>Ribbon item</summary>
		RibbonItem,
		/// <summary>Gallery item</summary>
		GalleryItem,
		/// <summary>Drop-down item</summary>
		DropDown,
		/// <summary>Status bar</summary>
		StatusBar,
	}

	#endregion StyleImagePalette

    #region StyleGlyph
    /// <summary>
    /// Specifies system glyphs.
    /// </summary>
    public enum StyleGlyph
	{
		/// <summary>
		/// No glyph. As the first member with no explicit value it is 0, which is also the default
		/// of an uninitialized StyleGlyph field, so an unset glyph reads as None.
		/// </summary>
		None,
		/// <summary>
		/// Right-pointing arrow, value 1. Members carry no explicit numbers, so each value comes
		/// from position: inserting a member above shifts every later value by one, which matters
		/// anywhere a glyph is stored or cast as an integer.
		/// </summary>
		ArrowRight,
		/// <summary>
		/// Left-pointing arrow, value 2.
		/// </summary>
		ArrowLeft,
		/// <summary>
		/// Down-pointing arrow, value 3.
		/// </summary>
		ArrowDown,
		/// <summary>
		/// Up-pointing arrow, value 4. The four full-size arrows run right, left, down, up, while
		/// the small arrows at 26 to 29 run down, left, right, up, so code mapping one set onto the
		/// other cannot rely on a fixed offset.
		/// </summary>
		ArrowUp,
		/// <summary>
		/// Calendar drop-down glyph, value 5.
		/// </summary>
		CalendarDropDown,
		/// <summary>
		/// Check mark, value 6. MenuCheckMark at 15 is a separate member, so menus can be given a
		/// different check glyph from other items.
		/// </summary>
		CheckMark,
		/// <summary>
		/// Close button glyph, value 7.
		/// </summary>
		CloseButton,
		/// <summary>
		/// Arrow that opens the Qat customization menu, value 8. QatChevron at 24 is a separate
		/// member.
		/// </summary>
		CustomizeQatArrow,
		/// <summary>
		/// Dialog launcher glyph, value 9.
		/// </summary>
		DialogLauncher,
		/// <summary>
		/// Bottom gripper of a gallery, value 10. The gallery glyphs are not contiguous:
		/// GalleryTopGripper is 12, with GalleryDropDownArrow between them.
		/// </summary>
		GalleryBottomGripper,
		/// <summary>
		/// Gallery drop-down arrow, value 11.
		/// </summary>
		GalleryDropDownArrow,
		/// <summary>
		/// Top gripper of a gallery, value 12.
		/// </summary>
		GalleryTopGripper,
		/// <summary>
		/// Help button glyph, value 13.
		/// </summary>
		HelpButton,
		/// <summary>
		/// Maximize button glyph, value 14. The window buttons are spread through the list (Close
		/// 7, Maximize 14, Minimize 16, Restore 25), so no range check can select them as a group.
		/// </summary>
		MaximizeButton,
		/// <summary>
		/// Check mark used in menus, value 15.
		/// </summary>
		MenuCheckMark,
		/// <summary>
		/// Minimize button glyph, value 16.
		/// </summary>
		MinimizeButton,
		/// <summary>
		/// Minus button glyph, value 17. PlusButton is 20, not 18, so the pair is not adjacent.
		/// </summary>
		MinusButton,
		/// <summary>
		/// Next-month arrow, value 18. The calendar navigation arrows sit in pairs: next month 18
		/// and next year 19, previous month 22 and previous year 23.
		/// </summary>
		NextMonthArrow,
		/// <summary>
		/// Next-year arrow, value 19.
		/// </summary>
		NextYearArrow,
		/// <summary>
		/// Plus button glyph, value 20.
		/// </summary>
		PlusButton,
		/// <summary>
		/// Resize gripper of a popup, value 21.
		/// </summary>
		PopupResizeGripper,
		/// <summary>
		/// Previous-month arrow, value 22. It is four greater than NextMonthArrow, and
		/// PrevYearArrow is likewise four greater than NextYearArrow.
		/// </summary>
		PrevMonthArrow,
		/// <summary>
		/// Previous-year arrow, value 23.
		/// </summary>
		PrevYearArrow,
		/// <summary>
		/// Qat chevron, value 24.
		/// </summary>
		QatChevron,
		/// <summary>
		/// Restore button glyph, value 25.
		/// </summary>
		RestoreButton,
		/// <summary>
		/// Small down arrow, value 26. The small arrows take 26 to 29 in the order down, left,
		/// right, up.
		/// </summary>
		SmallArrowDown,
		/// <summary>
		/// Small left arrow, value 27.
		/// </summary>
		SmallArrowLeft,
		/// <summary>
		/// Small right arrow, value 28.
		/// </summary>
		SmallArrowRight,
		/// <summary>
		/// Small up arrow, value 29.
		/// </summary>
		SmallArrowUp,
		/// <summary>
		/// Submenu arrow, value 30.
		/// </summary>
		SubmenuArrow,
		/// <summary>
		/// Tab up arrow, value 31. The tab arrows are ordered up then down, the reverse of the
		/// small arrows.
		/// </summary>
		TabArrowUp,
		/// <summary>
		/// Tab down arrow, value 32.
		/// </summary>
		TabArrowDown,
		/// <summary>
		/// Tab pin glyph, value 33.
		/// </summary>
		TabPin,
		/// <summary>
		/// Tab "more" glyph, value 34, the highest member. Anything sized from the member count
		/// would hold 35 entries, from 0 to 34.
		/// </summary>
		TabMore,
	}

	#endregion StyleGlyph
}
