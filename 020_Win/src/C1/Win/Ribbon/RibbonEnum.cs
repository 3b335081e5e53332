#region Using directives
using System;
using System.ComponentModel;
using System.Windows.Forms;
#endregion Using directives

namespace C1.Win.Ribbon
{
    #region Internal Styles
	/// <summary>
	/// Specifies styles used for rendering.
	/// </summary>
	internal enum XCommonStyles
	{
		/// <summary>FarHContents</summary>
		FarHContents,
		/// <summary>SpreadContents</summary>
		SpreadContents,
		/// <summary>SpreadContentsIndent</summary>
		SpreadContentsIndent,
		/// <summary>CenteredText</summary>
		CenteredText,
		/// <summary>NormalText</summary>
		NormalText,
		/// <summary>ConfigText</summary>
		ConfigText,
		/// <summary>OuterText</summary>
		OuterText,
		/// <summary>OuterTextWithHotKey</summary>
		OuterTextWithHotKey,
		/// <summary>InnerButtonImage</summary>
		InnerButtonImage,
		/// <summary>InnerButtonImageFlip</summary>
		InnerButtonImageFlip,
		/// <summary>ButtonImage</summary>
		ButtonImage,
		/// <summary>ButtonImageFlip</summary>
		ButtonImageFlip,
		/// <summary>ConfigButtonImage</summary>
		ConfigButtonImage,
		/// <summary>ConfigButtonImageFlip</summary>
		ConfigButtonImageFlip,
		/// <summary>OuterButtonImage</summary>
		OuterButtonImage,
		/// <summary>OuterButtonImageFlip</summary>
		OuterButtonImageFlip,
		/// <summary>DropDownToggleGroup</summary>
		DropDownToggleGroup,
		/// <summary>DropDownArrow</summary>
		DropDownArrow,
		/// <summary>OuterDropDownArrow</summary>
		OuterDropDownArrow,
		/// <summary>ToolBar</summary>
		ToolBar,
		/// <summary>ToolBarSeparator</summary>
		ToolBarSeparator,
		/// <summary>ToolBarArrow</summary>
		ToolBarArrow,
	}

	/// <summary>
	/// Specifies styles used for rendering.
	/// </summary>
	internal enum XFormAreaStyles
	{
		/// <summary>FormIcon</summary>
		FormIcon,
		/// <summary>FormIconArea</summary>
		FormIconArea,
		/// <summary>WindowCaptionArea</summary>
		WindowCaptionArea,
		/// <summary>WindowButtonArea</summary>
		WindowButtonArea,
		/// <summary>WindowButton</summary>
		WindowButton,
	}

	/// <summary>
	/// Specifies styles used for rendering.
	/// </summary>
	internal enum XRibbonStyles
	{
		/// <summary>Ribbon</summary>
		Ribbon,
		/// <summary>RibbonHeaderArea</summary>
		RibbonHeaderArea,
		/// <summary>RibbonBottomArea</summary>
		RibbonBottomArea,
		/// <summary>ContextTabGroup</summary>
		ContextTabGroup,
		/// <summary>ContextTabPlace</summary>
		ContextTabPlace,
		/// <summary>TabGroupText</summary>
		TabGroupText,
		/// <summary>TabArea</summary>
		TabArea,
		/// <summary>Tab</summary>
		Tab,
		/// <summary>TabHotText</summary>
		TabHotText,
		/// <summary>TabSelectedText</summary>
		TabSelectedText,
		/// <summary>TabText</summary>
		TabText,
		/// <summary>TabImage</summary>
		TabImage,
		/// <summary>TabPagesArea</summary>
		TabPagesArea,
		/// <summary>TabContentArea</summary>
		TabContentArea,
        /// <summary>TabContentBackgroundArea</summary>
        TabContentBackgroundArea,
		/// <summary>TabArrowPanel</summary>
		TabArrowPanel,
		/// <summary>TabArrowButton</summary>
		TabArrowButton,
		/// <summary>TabArrow</summary>
		TabArrow,
		/// <summary>TabPopup</summary>
		TabPopup,
        /// <summary>TabScrollableArea</summary>
        TabScrollableArea,
		/// <summary>GroupPopup</summary>
		GroupPopup,
		/// <summary>ConfigToolBar</summary>
		ConfigToolBar,
		/// <summary>ChildButtonArea</summary>
		ChildButtonArea,
		/// <summary>TopToolBar</summary>
		TopToolBar,
		/// <summary>BottomToolBar</summary>
		BottomToolBar,
	}

	/// <summary>
	/// Specifies styles used for rendering.
	/// </summary>
	internal enum XAppMenuStyles
	{
		/// <summary>AppMenu</summary>
		AppMenu,
		/// <summary>AppMenuArea</summary>
		AppMenuArea,
		/// <summary>AppButton</summary>
		AppButton,
		/// <summary>AppPaneButton</summary>
		AppPaneButton,
		/// <summary>AppButtonText</summary>
        AppButtonText,
		/// <summary>AppButtonHotText</summary>
        AppButtonHotText,
		/// <summary>AppButtonImage</summary>
        AppButtonImage,
		/// <summary>AppMenuTopArea</summary>
		AppMenuTopArea,
		/// <summary>AppMenuMiddleArea</summary>
		AppMenuMiddleArea,
		/// <summary>AppMenuLeftRightPane</summary>
		AppMenuLeftRightPane,
		/// <summary>AppMenuVerticalBorder</summary>
		AppMenuVerticalBorder,
		/// <summary>AppMenuItemSeparator</summary>
		AppMenuItemSeparator,
		/// <summary>AppMenuBottomArea</summary>
		AppMenuBottomArea,
		/// <summary>AppMenuBottomPane</summary>
		AppMenuBottomPane,
		/// <summary>BottomButton</summary>
		BottomButton,
		/// <summary>ListItem</summary>
		ListItem,
		/// <summary>ListItemSeparator</summary>
		ListItemSeparator,
		/// <summary>ListItemHeaderLabel</summary>
		ListItemHeaderLabel,
		/// <summary>ListItemLabel</summary>
		ListItemLabel,
		/// <summary>ListItemButton</summary>
		ListItemButton,
	}

	/// <summary>
	/// Specifies styles used for rendering.
	/// </summary>
	internal enum XBackStageViewStyles
	{
		/// <summary>AppArrowBack</summary>
		AppArrowBack,
		/// <summary>BackstageView</summary>
		BackstageView,
        /// <summary>TopArea</summary>
        TopArea,
		/// <summary>LeftPane</summary>
		LeftPane,
		/// <summary>LeftTopPane</summary>
		LeftTopPane,
		/// <summary>RightPane</summary>
		RightPane,
		/// <summary>ItemSeparator</summary>
		ItemSeparator,
		/// <summary>AppButton</summary>
		AppButton,
		/// <summary>AppPaneButton</summary>
		AppPaneButton,
		/// <summary>TabBorderPanel</summary>
		TabBorderPanel,
		/// <summary>TabBorder</summary>
		TabBorder,
	}

	/// <summary>
	/// Specifies styles used for rendering.
	/// </summary>
	internal enum XStatusBarStyles
	{
		/// <summary>StatusBar</summary>
		StatusBar,
		/// <summary>NotificationsArea</summary>
		NotificationsArea,
		/// <summary>ViewControlsArea</summary>
		ViewControlsArea,
		/// <summary>AreaSeparator</summary>
		AreaSeparator,
		/// <summary>SizingGrip</summary>
		SizingGrip,
		/// <summary>SizingGripArea</summary>
		SizingGripArea,
		/// <summary>StatusButton</summary>
		StatusButton,
		/// <summary>StatusSplit</summary>
		StatusSplit,
		/// <summary>StatusSplitButton</summary>
		StatusSplitButton,
		/// <summary>StatusSplitDropDown</summary>
		StatusSplitDropDown,
		/// <summary>ItemSeparator</summary>
        ItemSeparator,
		/// <summary>TextArea</summary>
		TextArea,
	}

	/// <summary>
	/// Specifies styles used for rendering.
	/// </summary>
	internal enum XElementStyles
	{
		/// <summary>TrackBarOuter</summary>
		TrackBarOuter,
		/// <summary>TrackBarInner</summary>
		TrackBarInner,
		/// <summary>TrackBarButton</summary>
		TrackBarButton,
		/// <summary>TrackBarSlider</summary>
		TrackBarSlider,
		/// <summary>TrackBarThumb</summary>
        TrackBarThumb,
		/// <summary>ProgressBarOuter</summary>
		ProgressBarOuter,
		/// <summary>ProgressBarInner</summary>
		ProgressBarInner,
		/// <summary>ProgressBarProgress</summary>
		ProgressBarProgress,
		/// <summary>LargeButton</summary>
		LargeButton,
		/// <summary>MediumButton</summary>
		MediumButton,
		/// <summary>SmallButton</summary>
		SmallButton,
		/// <summary>VerticalButton</summary>
		VerticalButton,
		/// <summary>MoreButton</summary>
		MoreButton,
		/// <summary>Text2ArrowCell</summary>
		Text2ArrowCell,
		/// <summary>CheckBoxImage</summary>
		CheckBoxImage,
		/// <summary>RadioButtonImage</summary>
		RadioButtonImage,
		/// <summary>RadioInnerImage</summary>
		RadioInnerImage,
		/// <summary>LargeSplit</summary>
		LargeSplit,
        /// <summary>LargeSplitButton</summary>
        LargeSplitButton,
        /// <summary>LargeSplitDropDown</summary>
        LargeSplitDropDown,
        /// <summary>VerticalSplitButton</summary>
        VerticalSplitButton,
        /// <summary>VerticalSplitDropDown</summary>
        VerticalSplitDropDown,
        /// <summary>MediumSplit</summary>
        MediumSplit,
        /// <summary>MediumSplitButton</summary>
        MediumSplitButton,
        /// <summary>MediumSplitDropDown</summary>
        MediumSplitDropDown,
        /// <summary>SmallSplit</summary>
        SmallSplit,
		/// <summary>SmallSplitButton</summary>
		SmallSplitButton,
		/// <summary>SmallSplitDropDown</summary>
        SmallSplitDropDown,
		/// <summary>ToolBarSplit</summary>
        ToolBarSplit,
		/// <summary>ToolBarButton</summary>
		ToolBarButton,
		/// <summary>ToolBarSplitButton</summary>
		ToolBarSplitButton,
		/// <summary>ToolBarSplitDropDown</summary>
        ToolBarSplitDropDown,
		/// <summary>ConfigToolBarButton</summary>
		ConfigToolBarButton,
		/// <summary>ConfigToolBarSplitButton</summary>
		ConfigToolBarSplitButton,
		/// <summary>ConfigToolBarSplitDropDown</summary>
		ConfigToolBarSplitDropDown,
	}

	/// <summary>
	/// Specifies styles used for rendering.
	/// </summary>
	internal enum XGroupStyles
	{
		/// <summary>GroupButtonOuter</summary>
		GroupButtonOuter,
		/// <summary>GroupButtonInner</summary>
		GroupButtonInner,
		/// <summary>GroupImageBox</summary>
		GroupImageBox,
		/// <summary>GroupImage</summary>
		GroupImage,
		/// <summary>GroupButtonText</summary>
		GroupButtonText,
		/// <summary>GroupSeparator</summary>
		GroupSeparator,
		/// <summary>CenterGroupPane</summary>
		CenterGroupPane,
        /// <summary>GroupContentArea</summary>
        GroupContentArea,
		/// <summary>GroupItemSeparator</summary>
		GroupItemSeparator,
		/// <summary>HiddenItemSeparator</summary>
		HiddenItemSeparator,
		/// <summary>GroupCaptionArea</summary>
		GroupCaptionArea,
		/// <summary>GroupLabelArea</summary>
		GroupLabelArea,
        /// <summary>TrimmedLabelArea</summary>
        TrimmedLabelArea,
		/// <summary>GroupLabelText</summary>
        GroupLabelText,
		/// <summary>LauncherOuter</summary>
		LauncherOuter,
		/// <summary>LauncherInner</summary>
		LauncherInner,
	}

	/// <summary>
	/// Specifies styles used for rendering.
	/// </summary>
	internal enum XComboEditStyles
	{
		/// <summary>ComboEdit</summary>
		ComboEdit,
		/// <summary>TextBoxPanel</summary>
		TextBoxPanel,
		/// <summary>ComboPanel</summary>
		ComboPanel,
		/// <summary>ComboTextPanel</summary>
		ComboTextPanel,
		/// <summary>ComboDropDown</summary>
		ComboDropDown,
		/// <summary>CalendarDropDown</summary>
		CalendarDropDown,
		/// <summary>UpDownOuterPanel</summary>
		UpDownOuterPanel,
		/// <summary>UpDownTextPanel</summary>
		UpDownTextPanel,
		/// <summary>SpinPanel</summary>
        SpinPanel,
		/// <summary>SpinUpButton</summary>
		SpinUpButton,
		/// <summary>SpinDownButton</summary>
		SpinDownButton,
        /// <summary>BoxText</summary>
        BoxText,
        /// <summary>SpinUpArrow</summary>
        SpinUpArrow,
        /// <summary>SpinDownArrow</summary>
        SpinDownArrow,
		/// <summary>MenuComboBox</summary>
		MenuComboBox,
		/// <summary>MorePaneComboBox</summary>
		MorePaneComboBox,
	}

	/// <summary>
	/// Specifies styles used for rendering.
	/// </summary>
	internal enum XCalendarStyles
	{
		/// <summary>PaneGrid</summary>
		PaneGrid,
		/// <summary>Header</summary>
		Header,
		/// <summary>HeaderText</summary>
		HeaderText,
		/// <summary>PrevButton</summary>
		PrevButton,
		/// <summary>NextButton</summary>
		NextButton,
		/// <summary>PrevNextArrow</summary>
        PrevNextArrow,
		/// <summary>DayHeader</summary>
		DayHeader,
		/// <summary>Day</summary>
		Day,
		/// <summary>DayToday</summary>
		DayToday,
		/// <summary>DayTrail</summary>
		DayTrail,
		/// <summary>DayCell</summary>
        DayCell,
		/// <summary>DayCellFocused</summary>
		DayCellFocused,
		/// <summary>BottomCell</summary>
		BottomCell,
		/// <summary>TodayDemo</summary>
		TodayDemo,
		/// <summary>TodayDemoText</summary>
		TodayDemoText,
	}

	/// <summary>
	/// Specifies styles used for rendering.
	/// </summary>
	internal enum XDropDownStyles
	{
		/// <summary>ScrollArrow</summary>
		ScrollArrow,
		/// <summary>ScrollBar</summary>
		ScrollBar,
		/// <summary>ScrollBarButtonUp</summary>
		ScrollBarButtonUp,
		/// <summary>ScrollBarButtonDown</summary>
		ScrollBarButtonDown,
        /// <summary>ScrollBarThumb</summary>
        ScrollBarThumb,
        /// <summary>ScrollBarPage</summary>
        ScrollBarPage,
		/// <summary>ComboGripPanel</summary>
		ComboGripPanel,
		/// <summary>ComboGripTopPanel</summary>
		ComboGripTopPanel,
		/// <summary>ComboGripHandle</summary>
		ComboGripHandle,
		/// <summary>ComboItem</summary>
		ComboItem,
		/// <summary>ComboItemText</summary>
		ComboItemText,
		/// <summary>OptionalImageCell</summary>
        OptionalImageCell,
		/// <summary>ComboLabelCell</summary>
		ComboLabelCell,
		/// <summary>ComboLabel2Cell</summary>
		ComboLabel2Cell,
		/// <summary>Panel</summary>
		Panel,
		/// <summary>PanelSeparator</summary>
		PanelSeparator,
	}

	/// <summary>
	/// Specifies styles used for rendering.
	/// </summary>
	internal enum XMenuStyles
	{
		/// <summary>MenuItem</summary>
		MenuItem,
		/// <summary>MenuImageCell</summary>
		MenuImageCell,
		/// <summary>MenuToggleImageCell</summary>
		MenuToggleImageCell,
		/// <summary>MenuLabelCell</summary>
		MenuLabelCell,
		/// <summary>MenuShortcutCell</summary>
		MenuShortcutCell,
		/// <summary>SubmenuArrowCell</summary>
		SubmenuArrowCell,
		/// <summary>SubmenuArrowElement</summary>
		SubmenuArrowElement,
		/// <summary>MenuSplit</summary>
		MenuSplit,
		/// <summary>MenuSplitButton</summary>
		MenuSplitButton,
		/// <summary>MenuSplitDropDown</summary>
        MenuSplitDropDown,
        /// <summary>LabelText</summary>
        LabelText,
        /// <summary>LabelBoldText</summary>
        LabelBoldText,
        /// <summary>MenuText</summary>
        MenuText,
        /// <summary>BoldText</summary>
		BoldText,
        /// <summary>HeaderText</summary>
		HeaderText,
        /// <summary>HeaderPanel</summary>
		HeaderPanel,
        /// <summary>ScrollableStack</summary>
        ScrollableStack,
        /// <summary>StackScrollButton</summary>
        StackScrollButton,
        /// <summary>StackScrollArrowHPrev</summary>
        StackScrollArrowHPrev,
        /// <summary>StackScrollArrowHNext</summary>
        StackScrollArrowHNext,
        /// <summary>StackScrollArrowVPrev</summary>
        StackScrollArrowVPrev,
        /// <summary>StackScrollArrowVNext</summary>
        StackScrollArrowVNext,
        /// <summary>LargeImagePanel</summary>
		LargeImagePanel,
		/// <summary>LargeLabelCell</summary>
		LargeLabelCell,
		/// <summary>DescriptionCell</summary>
		DescriptionCell,
		/// <summary>DescriptionElement</summary>
		DescriptionElement,
		/// <summary>ItemSeparator</summary>
		ItemSeparator,
		/// <summary>LargeItemSeparator</summary>
        LargeItemSeparator,
		/// <summary>AppSubButtonImage</summary>
		AppSubButtonImage,
		/// <summary>AppSubButtonImageFlip</summary>
		AppSubButtonImageFlip,
		/// <summary>AppSubSplitButton</summary>
        AppSubSplitButton,
		/// <summary>MenuButtonImage</summary>
		MenuButtonImage,
		/// <summary>MenuButtonImageFlip</summary>
        MenuButtonImageFlip,
    }

	/// <summary>
	/// Specifies styles used for rendering.
	/// </summary>
	internal enum XQatStyles
	{
		/// <summary>TopQatArea</summary>
		TopQatArea,
		/// <summary>QatRowPanel</summary>
		QatRowPanel,
		/// <summary>QatDropDownRowPanel</summary>
		QatDropDownRowPanel,
		/// <summary>QatDropDownOuter</summary>
		QatDropDownOuter,
		/// <summary>QatDropDown</summary>
		QatDropDown,
		/// <summary>QatShevron</summary>
		QatShevron,
		/// <summary>QatDropDownArrow</summary>
		QatDropDownArrow,
		/// <summary>BottomQat</summary>
		BottomQat,
		/// <summary>QatOuter</summary>
		QatOuter,
		/// <summary>QatLeftRightCell</summary>
		QatLeftRightCell,
		/// <summary>ShevronPane</summary>
		ShevronPane,
        /// <summary>ShevronScrollableStack</summary>
        ShevronScrollableStack,
		/// <summary>Separator</summary>
		Separator,
		/// <summary>QatText</summary>
        QatText,
		/// <summary>QatButtonImage</summary>
		QatButtonImage,
		/// <summary>QatButtonImageFlip</summary>
        QatButtonImageFlip,
    }

	/// <summary>
	/// Specifies styles used for rendering.
	/// </summary>
	internal enum XGalleryStyles
	{
		/// <summary>Gallery</summary>
		Gallery,
		/// <summary>OuterPanel</summary>
		OuterPanel,
		/// <summary>UpScrollButton</summary>
		UpScrollButton,
		/// <summary>DownScrollButton</summary>
		DownScrollButton,
        /// <summary>DropDownButton</summary>
        DropDownButton,
		/// <summary>GripHandle</summary>
		GripHandle,
		/// <summary>GripPanel</summary>
		GripPanel,
		/// <summary>TopGripPanel</summary>
		TopGripPanel,
		/// <summary>ItemOuter</summary>
		ItemOuter,
		/// <summary>ItemInner</summary>
		ItemInner,
	}
    #endregion Internal Styles

    #region Public Enumerations
    /// <summary>
	/// Specifies the position of ribbon element on the screen.
	/// </summary>
	public enum SupportedGroupSizing
	{
		/// <summary>Any</summary>
		Any,
		/// <summary>TextAlwaysVisible</summary>
		TextAlwaysVisible,
		/// <summary>LargeImageOnly</summary>
		LargeImageOnly,
	}

	/// <summary>
	/// Specifies how the image and text are positioned relative to one another.
	/// </summary>
	public enum TextImageRelation
	{
		/// <summary>Automatic</summary>
		Automatic,
		/// <summary>ImageAboveText</summary>
		ImageAboveText,
		/// <summary>ImageBeforeText</summary>
		ImageBeforeText,
	}

	/// <summary>
	/// Specifies the alignment of the toolbar.
	/// </summary>
	public enum ToolBarHorizontalAlignment
	{
		/// <summary>Left</summary>
		Left,
		/// <summary>Right</summary>
		Right,
	}

	/// <summary>
	/// Specifies the supported formats for displaying times.
	/// </summary>
	public enum RibbonTimeFormat
	{
		/// <summary>ShortTime</summary>
		ShortTime,
		/// <summary>LongTime</summary>
		LongTime,
		/// <summary>Custom</summary>
		Custom,
	}

	/// <summary>
	/// Specifies the supported color of tabs in the Tab Group.
	/// </summary>
	public enum RibbonTabColor
	{
		/// <summary>Default</summary>
		Default,
		/// <summary>Blue</summary>
		Blue,
		/// <summary>Cyan</summary>
		Cyan,
		/// <summary>Green</summary>
		Green,
		/// <summary>Orange</summary>
		Orange,
		/// <summary>Red</summary>
		Red,
		/// <summary>Violet</summary>
		Violet,
		/// <summary>Yellow</summary>
		Yellow,
	}

	/// <summary>
	/// Specifies the supported formats for displaying numbers.
	/// </summary>
	public enum RibbonNumberFormat
	{
		/// <summary>Currency</summary>
		Currency,
		/// <summary>Decimal</summary>
		Decimal,
		/// <summary>Scientific</summary>
		Scientific,
		/// <summary>FixedPoint</summary>
		FixedPoint,
		/// <summary>General</summary>
		General,
		/// <summary>Number</summary>
		Number,
		/// <summary>Percent</summary>
		Percent,
		/// <summary>Hexadecimal</summary>
		Hexadecimal,
		/// <summary>Custom</summary>
		Custom,
	}

	/// <summary>
	/// Specifies the type of the event.
	/// </summary>
	public enum RibbonEventType
	{
		/// <summary>CheckedChanged</summary>
		CheckedChanged,
		/// <summary>Click</summary>
		Click,
		/// <summary>DoubleClick</summary>
		DoubleClick,
		/// <summary>DialogLauncherClick</summary>
		DialogLauncherClick,
		/// <summary>DropDown</summary>
		DropDown,
		/// <summary>DropDownClosed</summary>
		DropDownClosed,
		/// <summary>GotFocus</summary>
		GotFocus,
		/// <summary>LostFocus</summary>
		LostFocus,
		/// <summary>MouseEnter</summary>
		MouseEnter,
		/// <summary>MouseLeave</summary>
		MouseLeave,
		/// <summary>PressedChanged</summary>
		PressedChanged,
		/// <summary>PressedButtonChanged</summary>
		PressedButtonChanged,
		/// <summary>QatItemsChanged</summary>
		QatItemsChanged,
		/// <summary>QatPositionChanged</summary>
		QatPositionChanged,
		/// <summary>SelectedIndexChanged</summary>
		SelectedIndexChanged,
		/// <summary>SelectedColorChanged</summary>
		SelectedColorChanged,
		/// <summary>HighlightedIndexChanged</summary>
		HighlightedIndexChanged,
		/// <summary>SelectTab</summary>
		SelectTab,
		/// <summary>DeselectTab</summary>
		DeselectTab,
		/// <summary>SelectBackstageViewTab</summary>
		SelectBackstageViewTab,
		/// <summary>DeselectBackstageViewTab</summary>
		DeselectBackstageViewTab,
		/// <summary>TextChanged</summary>
		TextChanged,
		/// <summary>ChangeCommitted</summary>
		ChangeCommitted,
		/// <summary>ChangeCanceled</summary>
		ChangeCanceled,
		/// <summary>ValueChanged</summary>
		ValueChanged,
	}

	/// <summary>
	/// Specifies built-in themes.
	/// </summary>
	public enum ThemeColor
	{
		/// <summary>Azure</summary>
		Azure,
		/// <summary>Blue</summary>
		Blue,
		/// <summary>Green</summary>
		Green,
		/// <summary>Orange</summary>
		Orange,
		/// <summary>Orchid</summary>
		Orchid,
		/// <summary>Red</summary>
		Red,
		/// <summary>Teal</summary>
		Teal,
		/// <summary>Violet</summary>
		Violet,
	}

	/// <summary>
	/// Specifies brightness of built-in themes.
	/// </summary>
	public enum ThemeLightness
	{
		/// <summary>Colorful</summary>
		Colorful,
		/// <summary>Black</summary>
		Black,
		/// <summary>DarkGray</summary>
		DarkGray,
		/// <summary>White</summary>
		White,
	}

	/// <summary>
	/// Specifies mode of ribbon viewing.
	/// </summary>
	public enum ViewMode
	{
		/// <summary>Full</summary>
		Full,
		/// <summary>Simplified</summary>
		Simplified,
	}

	/// <summary>
	/// Specifies the style gradient used by tab page tooltip.
	/// </summary>
	public enum ToolTipGradient
	{
		/// <summary>None</summary>
		None,
		/// <summary>Automatic</summary>
		Automatic,
		/// <summary>Silver</summary>
		Silver,
		/// <summary>Blue</summary>
		Blue,
		/// <summary>Gold</summary>
		Gold,
		/// <summary>Olive</summary>
		Olive,
		/// <summary>Vista</summary>
		Vista,
	}

	/// <summary>
	/// <see cref="C1Ribbon"/> element types.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum RibbonItemTypeCode
	{
		/// <summary>Abstract</summary>
		Abstract,
		/// <summary>AppMenu</summary>
		AppMenu,
		/// <summary>BackstageViewTab</summary>
		BackstageViewTab,
		/// <summary>BackstageView</summary>
		BackstageView,
		/// <summary>BottomToolbar</summary>
		BottomToolBar,
		/// <summary>Button</summary>
		Button,
		/// <summary>CheckBox</summary>
		CheckBox,
		/// <summary>ColorPicker</summary>
		ColorPicker,
		/// <summary>ColorPickerItem</summary>
		ColorPickerItem,
		/// <summary>ComboBox</summary>
		ComboBox,
		/// <summary>ConfigToolBar</summary>
		ConfigToolBar,
		/// <summary>ContextualTabGroup</summary>
		ContextualTabGroup,
		/// <summary>ControlHost</summary>
		ControlHost,
		/// <summary>DatePicker</summary>
		DatePicker,
		/// <summary>FontComboBox</summary>
		FontComboBox,
		/// <summary>Gallery</summary>
		Gallery,
		/// <summary>GalleryItem</summary>
		GalleryItem,
		/// <summary>Group</summary>
		Group,
		/// <summary>Label</summary>
		Label,
		/// <summary>ListItem</summary>
		ListItem,
		/// <summary>Menu</summary>
		Menu,
		/// <summary>NumericBox</summary>
		NumericBox,
		/// <summary>ProgressBar</summary>
		ProgressBar,
		/// <summary>Qat</summary>
		Qat,
		/// <summary>QatGroupButton</summary>
		QatGroupButton,
		/// <summary>RadioButton</summary>
		RadioButton,
		/// <summary>Ribbon</summary>
		Ribbon,
		/// <summary>Separator</summary>
		Separator,
		/// <summary>SplitButton</summary>
		SplitButton,
		/// <summary>StatusBar</summary>
		StatusBar,
		/// <summary>Tab</summary>
		Tab,
		/// <summary>TextBox</summary>
		TextBox,
		/// <summary>TimePicker</summary>
		TimePicker,
		/// <summary>ToggleButton</summary>
		ToggleButton,
		/// <summary>ToggleGroup</summary>
        ToggleGroup,
		/// <summary>ToolBar</summary>
		ToolBar,
		/// <summary>TopToolBar</summary>
		TopToolBar,
		/// <summary>TrackBar</summary>
		TrackBar,
	}

	#endregion Public Enumerations
}
