// Enums of C1.Win.Command that no file of the part declares, written from their callers
// (the members named in the part's code, in the order its comparisons and switches imply).
using System;

namespace C1.Win.Command
{
    /// <summary>Which look a command link or tab shows: text, image or both.</summary>
    public enum ButtonLookFlags { Default = 0, Text = 1, Image = 2, TextAndImage = 3, Control = 4 }

    /// <summary>Where a link's text stands next to its image.</summary>
    public enum ButtonLayoutEnum { TextOnRight, TextOnLeft, TextAbove, TextBelow, TextOnUnderImage }

    public enum HotFrameEnum { None, Control, Full }

    public enum C1AnimationEnum { None, On, System }

    public enum BorderStyleEnum { None, Flat, Groove, Inset, Outset, Ridge }

    /// <summary>Default (the docking tab's default value) and Auto (what its layout reads) are one direction.</summary>
    public enum TabTextDirectionEnum { Default, Auto = Default, Horizontal, VerticalLeft, VerticalRight }

    public enum TabSizeModeEnum { Normal, Fit, FillToEnd, HotTrack, User }

    public enum TabShape { Rectangle, Rounded, Sloping, Office365 }

    /// <summary>Docking look of a C1CommandDock and its tabs.</summary>
    public enum DockingStyle { Default, VS2005, VS2008, VS2010, VS2012 }

    public enum FloatHide { Default, Never, Always, WhenInactive }

    public enum CloseTabBehavior { Close, Hide }

    public enum AllowedAnchors { All, DiamondOnly, CenterCenterOnly }

    public enum OutlineModeEnum { Transparent, Reversible }

    public enum ClickSourceEnum { Menu, Shortcut, External }

    public enum ItemStateEnum { Normal, Hot, Pressed, Open, Current, Dragged }

    public enum UIStringsEnum
    {
        More, CustomizeToolbarOptions, CustomizeAddRemoveItems, CustomizeReset, CustomizeCustomize, MoreMdiChildren,
        DockingTabCloseTooltip, DockingTabListTooltip, DockingTabPinTooltip, DockingTabScrollNextTooltip, DockingTabScrollPrevTooltip,
        CustomizeDeleteToolbarFmt, CustomizeDuplicateToolbarName, CustomizeRenameToolbarDlg,
        CustomizeStatusDone, CustomizeStatusResetting, CustomizeStatusRestoring, CustomizeStatusSaving,
        NavBarAddRemoveMenuText, NavBarCollapsedBarText, NavBarCustomizeButtonsToolTipText, NavBarHideButtonsMenuText,
        NavBarOptionsMenuCancelButtonText, NavBarOptionsMenuLabelText, NavBarOptionsMenuMoveDownButtonText,
        NavBarOptionsMenuMoveUpButtonText, NavBarOptionsMenuOkButtonText, NavBarOptionsMenuResetButtonText,
        NavBarOptionsMenuText, NavBarShowButtonsMenuText
    }

    internal enum CaptionState { Active, Inactive, Disabled }

    internal enum DockRelation { None, Primary, Secondary }

    internal enum DockMode { None, ToolBar, DockingTab, AutoHide }

    internal enum DockGroupKind { None, Near, Stretch, Docked, AutoHide }

    internal enum ArrowMode { None, Arrow, Byte, Dependent, Separate }

    internal enum ResizingMode { None, Proportional }

    [Flags]
    internal enum Anchors
    {
        None = 0, Left = 1, Top = 2, Right = 4, Bottom = 8,
        DiamondLeft = 16, DiamondTop = 32, DiamondRight = 64, DiamondBottom = 128, DiamondCenter = 256,
        DiamondAll = DiamondLeft | DiamondTop | DiamondRight | DiamondBottom | DiamondCenter,
        All = Left | Top | Right | Bottom | DiamondAll
    }

    internal enum DockPosition
    {
        None, Left, Top, Right, Bottom, Fill, Center, Tabbed,
        SplitLeft, SplitTop, SplitRight, SplitBottom,
        DiamondLeft, DiamondTop, DiamondRight, DiamondBottom, DiamondCenter
    }
}

namespace C1.Win.Command
{
    /// <summary>Where a docking tab shows the close box: on the caption (Default), the tab area, the active page's tab, or every tab.</summary>
    public enum CloseBoxPositionEnum { Default, Tab, ActivePage, AllPages }
}

namespace C1.Win.Command
{
    /// <summary>What the user may change on a toolbar in customize mode (the toolbar add-in named it CustomizeOptionsEnum).</summary>
    [Flags]
    public enum CustomizeOptionsFlags
    {
        AllowNone = 0,
        AllowDelete = 1,
        AllowAddItem = 2,
        AllowRemoveItem = 4,
        AllowAddRemove = AllowAddItem | AllowRemoveItem,
        AllowToggleCustomizeButton = 8,
        AllowMove = 16,
        HideCustomizeOption = 32,
        AllowCustomizing = 64,
        AllowAll = AllowDelete | AllowAddRemove | AllowToggleCustomizeButton | AllowMove | AllowCustomizing
    }

    /// <summary>A toolbar of buttons, or a bar whose links open as a drop-down menu.</summary>
    public enum ToolBarStyleEnum { StandardButton, DropDownMenu }

    /// <summary>How a menu too long for the screen shows its items.</summary>
    public enum LargeMenuDisplayEnum { Scroll, Wrap }
}
