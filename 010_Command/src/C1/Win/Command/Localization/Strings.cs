/*
 * Supplies localized display, tooltip and error text for the command, docking-tab and navigation
 * controls, and keeps docked C1CommandDock panels at a fixed share of a form's client area while
 * the form is resized. Each Strings getter passes its own accessor's MethodInfo and a default
 * English text to StringsManager.GetString, so every property is looked up on each read rather
 * than cached. ProportionalResizer attaches to a form through its Form property: attaching records
 * each dock's width or height as a fraction of the client size, ResizeBegin records the fractions
 * again, and every Resize writes them back while Mode is Proportional. ApplyProportionalResize is
 * a separate entry point that scales docked children by a window size change that the caller
 * supplies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using C1.Win.Command;
using C1.Win.Localization;

namespace C1.Win.Command.Localization
{
    // String display constants
    // This class should not be used explicitly.
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Strings
    {
        /// <summary>
        /// Settable by any caller; no member of this class reads it, since lookups go through
        /// StringsManager.
        /// </summary>
        public static System.Resources.ResourceManager ResourceManager { get; set; }

        /// <summary>
        /// Re-reads CultureInfo.CurrentUICulture on every access, so the result follows the calling
        /// thread's UI culture at the moment of the call rather than any culture captured earlier.
        /// </summary>
        public static CultureInfo UICulture { get { return CultureInfo.CurrentUICulture; } }

        /// <summary>
        /// MethodInfo.GetCurrentMethod() here yields this property's get accessor, so each property
        /// hands StringsManager a distinct method; renaming a property therefore changes what is
        /// passed for it, while the verbatim literal is the English default returned with it.
        /// </summary>
        public static string UisMore { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"More..."); } }

        /// <summary>
        /// Each Hlp property pairs with the property above it, and its default text describes where
        /// that string appears rather than being shown as a label.
        /// </summary>
        public static string UisMoreHlp { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Text of the ""More..."" command."); } }

        public static string UisCustomizeToolbarOptions { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Toolbar Options"); } }

        public static string UisCustomizeToolbarOptionsHlp { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Text of the ""Toolbar Options"" command."); } }

        /// <summary>
        /// In WinForms menu text the ampersand marks the next letter as the access key, so a
        /// translation should keep one ampersand before the intended key letter.
        /// </summary>
        public static string UisCustomizeAddRemoveItems { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"&Add or Remove Buttons"); } }

        public static string UisCustomizeAddRemoveItemsHlp { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Text of the ""Add or Remove Buttons"" command."); } }

        public static string UisCustomizeReset { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Reset"); } }

        public static string UisCustomizeResetHlp { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Text of the ""Reset"" command."); } }

        public static string UisCustomizeCustomize { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Customize..."); } }

        public static string UisCustomizeCustomizeHlp { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Text of the ""Customize..."" command."); } }

        /// <summary>
        /// The ampersand makes W the access key in the default text; the companion Hlp string
        /// repeats it inside quotes as plain text.
        /// </summary>
        public static string UisMoreMdiChildren { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"More &Windows..."); } }

        public static string UisMoreMdiChildrenHlp { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Text of the ""More &Windows..."" menu item created by C1CommandMdiList."); } }

        /// <summary>
        /// Tooltip texts for the buttons in a C1DockingTab's caption area, each followed directly
        /// by its Hlp description.
        /// </summary>
        public static string DockingTabCloseTooltip { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Close"); } }
        public static string DockingTabCloseTooltipHlp { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Tooltip for the close C1DockingTab button."); } }

        public static string DockingTabListTooltip { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Tab List"); } }
        public static string DockingTabListTooltipHlp { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Tooltip for the tabpage list C1DockingTab button."); } }

        public static string DockingTabPinTooltip { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Auto Hide"); } }
        public static string DockingTabPinTooltipHlp { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Tooltip for the auto hide C1DockingTab button."); } }

        public static string DockingTabScrollNextTooltip { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Scroll Right"); } }
        public static string DockingTabScrollNextTooltipHlp { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Tooltip for the scroll right C1DockingTab button."); } }

        public static string DockingTabScrollPrevTooltip { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Scroll Left"); } }
        public static string DockingTabScrollPrevTooltipHlp { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Tooltip for the scroll left C1DockingTab button."); } }

        /// <summary>
        /// Navigation panel menu and options form texts, which have no Hlp companions.
        /// </summary>
        public static string ShowButtonsMenuText { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Show additional buttons"); } }
        public static string HideButtonsMenuText { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Hide additional buttons"); } }
        public static string OptionsMenuText { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Navigation panel options..."); } }
        public static string OptionsFormLabelText { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Rearrange Buttons"); } }
        public static string OptionsFormMoveUpButtonText { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Move Up"); } }
        public static string OptionsFormMoveDownButtonText { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Move Down"); } }
        public static string OptionsFormResetButtonText { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Reset"); } }
        public static string OptionsFormOkButonText { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"OK"); } }
        public static string OptionsFormCancelText { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Cancel"); } }
        public static string OptionsFormText { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Navigation Panel Options"); } }
        public static string AddRemoveMenuText { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Add/Remove buttons"); } }
        public static string CustomizeButtonsToolTipText { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Customize Buttons"); } }
        public static string CollapsedBarText { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Folders"); } }

        /// <summary>
        /// A composite format string: the caller supplies the toolbar name as argument {0}, so a
        /// translation must keep {0} or formatting will drop or misplace the name.
        /// </summary>
        public static string CustConfirmToolbarDeleteFmt { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Do you really want to delete toolbar ""{0}""?"); } }

        public static string CustRenameToolbarDlg { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Rename toolbar"); } }

        /// <summary>
        /// One format argument, the toolbar name; for example, formatting with "Standard" gives
        /// "Standard toolbar name already exists".
        /// </summary>
        public static string CustDuplicateToolbarName { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"{0} toolbar name already exists"); } }

        /// <summary>
        /// Status texts for saving, restoring and resetting customizations, ending with the
        /// completion text.
        /// </summary>
        public static string CustStatusSaving { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Saving..."); } }

        public static string CustStatusRestoring { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Restoring..."); } }

        public static string CustStatusResetting { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Resetting..."); } }

        public static string CustStatusDone { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Done."); } }

        /// <summary>
        /// Format with one argument placed inside the quotes; for example, "Rename" gives: The
        /// "Rename" customizer prompt string.
        /// </summary>
        public static string DsgnCustomizerPromptHelp { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"The ""{0}"" customizer prompt string."); } }

        public static string DsgnCustomizerStatusHelp { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"The ""{0}"" customizer status string."); } }

        /// <summary>
        /// Exception message texts grouped in a nested class; GetCurrentMethod in these getters
        /// returns accessors of Errors, not of Strings, so they stay distinct from outer properties
        /// even if names matched.
        /// </summary>
        public static class Errors
        {
            public static string SectorSpanIsOutOfRange { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"SectorSpan is out of range."); } }
            public static string SectorCountIsOutOfRange { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"SectorCount is out of range."); } }
            public static string CannotSetExpandedWhenMenuNotShown { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Cannot set menu expanded value when it is not shown."); } }
            public static string CannotSetPosWhenMenuNotShown { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Cannot set menu position when it is not shown."); } }
            public static string NotRadialMenuItemBase { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Not a RadialMenuItemBase."); } }
            public static string CannotSetCentralTabMinimumWidth { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Cannot set central tab minimum width."); } }
        }

        // Localizable
        public static string BothToolbarAndDockingTab { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"A C1CommandDock cannot contain both toolbars and C1DockingTab controls."); } }

        /// <summary>
        /// Message for adding a control of the wrong type to a C1DockingTab's Controls collection.
        /// </summary>
        public static string DockingTabInvalidTabPageType { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Only objects of the type C1DockingTabPage can be added to the Controls collection of C1DockingTab."); } }

        public static string OnlyModifierKeysAllowed { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Only modifier keys (Control, Shift or Alt) are allowed."); } }

        /// <summary>
        /// The default text names DockStyle.None literally; a translation should keep that
        /// identifier unchanged.
        /// </summary>
        public static string DockingTabDock { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"C1DockingTab placed on C1CommandDock must have Dock property equal to DockStyle.None"); } }

        public static string DockingTabTabPageOnTabPage { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"A C1DockingTabPage cannot be added to a C1DockingTabPage."); } }
        public static string TabPageNotOnDockingTab { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"A C1DockingTabPage can be parented only to a C1DockingTab control."); } }

        /// <summary>
        /// These two defaults are short sample texts rather than sentences, and a translation
        /// changes whatever text callers receive from them.
        /// </summary>
        public static string TextForHorzMenuPadding { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"M"); } }
        public static string TextForVertMenuPadding { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Mjkl"); } }

        /// <summary>
        /// Differs from DsgnPageTextFmt only by the missing space: argument 3 gives "Page3" here
        /// and "Page 3" there.
        /// </summary>
        public static string DsgnPageNameFmt { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Page{0}"); } }

        /// <summary>
        /// Two arguments; for example, "Save" and "Ctrl+S" format to "Save (Ctrl+S)", and a
        /// translation may reorder {0} and {1} but must keep both.
        /// </summary>
        public static string CommandAndShortcutTooltipFmt { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"{0} ({1})"); } }

        public static string EmptyCommandText { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Empty command"); } }

        public static string NewCommandText { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"New Command"); } }

        /// <summary>
        /// Message for attempts to change properties of C1Command.Empty.
        /// </summary>
        public static string EmptyIsReadOnly { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"C1Command.Empty is readonly. You cannot change properties for the empty command."); } }

        /// <summary>
        /// Parentheses are part of the returned text; callers do not add them.
        /// </summary>
        public static string NoneInParen { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"(none)"); } }

        public static string OnlyCommandsInHolder { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Only objects of type C1Command can be contained in C1CommandHolder."); } }

        public static string CannotSetC1CommandExtender { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"C1Command extender property can be set only on controls with a Click or a default event."); } }

        public static string StyleCannotBeCustom { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"C1CommandHolder's VisualStyle property cannot be Custom."); } }

        public static string LinkRecursion { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Recursion in menu tree."); } }

        public static string OnlyLinksInLinks { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Only objects of type C1CommandLink can be contained in C1VisibleLinks."); } }

        public static string MdiListInSubmenusOnly { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"C1CommandMdiList can only be put in a C1CommandMenu."); } }

        /// <summary>
        /// Angle brackets are part of the returned default text.
        /// </summary>
        public static string MdiListText { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"<MDI Windows List>"); } }

        public static string SelectMdiForm { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Select MDI child window form"); } }

        public static string NewMenuText { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"New Menu"); } }

        public static string MdiWindowListTitle { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Select Window"); } }

        public static string DialogOK { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"OK"); } }

        public static string DialogCancel { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Cancel"); } }

        public static string C1SideCaptionDisplayName { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"(C1SideCaption)"); } }

        public static string OnlyPanelsAllowedMessage { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"C1NavBarPanel is the only control that can be placed on a C1NavBar."); } }

        public static string ButtonNotFoundMessage { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Specified button not found in the Buttons collection."); } }

        public static string ThemeApplied { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"theme applied"); } }

        /// <summary>
        /// The trailing space is part of the default, so text appended to the result is already
        /// separated from the word.
        /// </summary>
        public static string PanelDefaultName { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Panel "); } }

        public static string OnlyOutPagesInOutPages { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Only objects of type C1OutPage can be contained in C1OutPages."); } }

        public static string ObjectNotInCollection { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"The specified object was not found in the collection."); } }

        public static string OutBarOutPageOnOutPage { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"A C1OutPage cannot be added to a C1OutPage."); } }
        public static string OutPageNotOnOutBar { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"A C1OutPage can be parented only to a C1OutBar control."); } }

        public static string C1BorderDisplayName { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"(C1BorderStyle)"); } }

        public static string OnlyDockedBarsCustomizable { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Only toolbars placed in a C1CommandDock can be customizable at runtime."); } }

        /// <summary>
        /// Descriptions of the customization option flags, from no customization through each
        /// single permission to all of them.
        /// </summary>
        public static string CustOptionsFlagsNone { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"No customizations are allowed."); } }

        public static string CustOptionsFlagsDelete { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"The toolbar can be deleted."); } }

        public static string CustOptionsFlagsAddItem { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Items can be added to the toolbar."); } }

        public static string CustOptionsFlagsRemoveItem { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Items can be removed from the toolbar."); } }

        public static string CustOptionsFlagsCustomize { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Customize button on a toolbar can be enabled or disabled."); } }

        public static string CustOptionsFlagsAll { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"All customizations are allowed."); } }

        public static string CustOptionsHideCustomizeOption { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Hides Customize menu item from Add and Remove Buttons menu."); } }

        /// <summary>
        /// One format argument, the minimum width; for example, 16 gives "Toolbar button width
        /// cannot be less than 16."
        /// </summary>
        public static string ToolbarButtonWidthLessThen16 { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Toolbar button width cannot be less than {0}."); } }

        public static string DsgnDragLinkTrans { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Move C1CommandLink"); } }

        /// <summary>
        /// The default uses a typographic apostrophe rather than an ASCII one.
        /// </summary>
        public static string TopicBarNotParent { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"C1TopicBar can’t be a parent of any child control."); } }

        /// <summary>
        /// One argument; for example, 2 gives "Link 2".
        /// </summary>
        public static string TopicLinkTextFmt { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Link {0}"); } }

        /// <summary>
        /// Same pattern as DsgnPageNameFmt but with a space before the number.
        /// </summary>
        public static string DsgnPageTextFmt { get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), @"Page {0}"); } }
    }
}

// Keeps docked C1CommandDock controls sized in proportion to the form's client area while it is resized.
internal class ProportionalResizer
{
    #region fields

    /// <summary>
    /// Maps each recorded dock control to its width share (Left/Right) or height share (Top/Bottom)
    /// of the client area; written by SaveControlResizing, read by ApplyControlResizingProportion
    /// and emptied when the form is detached.
    /// </summary>
    private readonly Dictionary<Control, float> _controlResizingProportion;

    /// <summary>
    /// Null until Form is set; every method except the hook helpers dereferences it without a null
    /// check, so they rely on a form being attached.
    /// </summary>
    private Form _hostForm;

    #endregion

    #region construction

    /// <summary>
    /// Starts with an empty proportion map and no form; no events are handled until Form is
    /// assigned.
    /// </summary>
    public ProportionalResizer()
    {
        _controlResizingProportion = new Dictionary<Control, float>();
    }

    #endregion

    #region methods

    /// <summary>
    /// Setting a different form detaches the old one (clearing the map) before attaching the new
    /// one; assigning the same form does nothing, and assigning null only detaches.
    /// </summary>
    public Form Form
    {
        get { return _hostForm; }
        set
        {
            if (_hostForm != value)
            {
                if (_hostForm != null)
                {
                    UnhookHandlers(_hostForm);
                }

                // Must be assigned before HookHandlers runs, because the snapshot taken there
                // reads _hostForm rather than its argument.
                _hostForm = value;

                if (_hostForm != null)
                {
                    HookHandlers(_hostForm);
                }
            }
        }
    }

    /// <summary>
    /// Read on every event, so switching it takes effect at the next ResizeBegin or Resize without
    /// re-attaching.
    /// </summary>
    public ResizingMode Mode { get; set; }

    /// <summary>
    /// Subscribes and then takes a snapshot at once, regardless of Mode, so a Resize with no
    /// preceding ResizeBegin, such as maximizing, still finds recorded proportions.
    /// </summary>
    private void HookHandlers(Form form)
    {
        form.ResizeBegin += ResizeBeginHandler;
        form.Resize += ResizeHandler;
        SaveControlResizing();
    }

    /// <summary>
    /// Clearing first ensures controls of the previous form are never resized through stale entries
    /// after a switch.
    /// </summary>
    private void UnhookHandlers(Form form)
    {
        _controlResizingProportion.Clear();

        form.ResizeBegin -= ResizeBeginHandler;
        form.Resize -= ResizeHandler;
    }

    /// <summary>
    /// ResizeBegin is raised when the user starts dragging the border, before the size changes, so
    /// the ratios taken here describe the layout just before resizing.
    /// </summary>
    private void ResizeBeginHandler(object sender, EventArgs e)
    {
        // At this point current width/height are actual and we can calc final width/height depending on resizer rect
        if (Mode == ResizingMode.Proportional)
        {
            SaveControlResizing();
        }
    }

    /// <summary>
    /// Raised for every size change, including programmatic and maximize ones, so the stored ratios
    /// are reapplied continuously during a drag.
    /// </summary>
    private void ResizeHandler(object sender, EventArgs e)
    {
        if (Mode == ResizingMode.Proportional)
        {
            ApplyControlResizingProportion();
        }
    }

    /// <summary>
    /// Rebuilds the map from scratch, so docks added, removed or redocked since the last snapshot
    /// are picked up.
    /// </summary>
    private void SaveControlResizing()
    {
        _controlResizingProportion.Clear();

        // NOTE: Dock is ignored if there is a parent control that uses Top to
        // position the control, hence we have to query the bounds width/height

        foreach (Control ctl in _hostForm.Controls)
        {
            // Only direct children of the form are examined, and Fill docks are skipped because
            // they take whatever space remains after the others.
            if (ctl is C1CommandDock && ctl.Dock != DockStyle.Fill)
            {
                // Every other dock side, including None, falls into the else branch and records a
                // height ratio.
                if (ctl.Dock == DockStyle.Left || ctl.Dock == DockStyle.Right)
                {
                    // For example, a 200-pixel-wide dock in an 800-pixel client width records
                    // 0.25; with a zero client width the float division yields infinity or NaN
                    // instead of throwing.
                    _controlResizingProportion[ctl] = ctl.Width / (float)(_hostForm.ClientSize.Width);
                }
                else // DockStyle.Top || DockStyle.Bottom
                {
                    _controlResizingProportion[ctl] = ctl.Height / (float)(_hostForm.ClientSize.Height);
                }
            }
        }
    }

    /// <summary>
    /// Unlike the event path, this scales from a size change given by the caller, applies to every
    /// Left/Right or Top/Bottom docked child rather than only C1CommandDock, and does not touch the
    /// proportion map.
    /// </summary>
    internal void ApplyProportionalResize(Size deltaWindowSize, ResizingMode mode, DockStyle edge)
    {
        if (mode != ResizingMode.Proportional)
            return;
        // Size.IsEmpty is true only when both width and height are zero, so a change in one
        // dimension alone still proceeds.
        if (deltaWindowSize.IsEmpty)
            return;

        // Only the four side values reach a branch; Fill or None as edge leaves every control
        // unchanged.
        switch (edge)
        {
            case DockStyle.Left:
            case DockStyle.Right:
                // For example, a width change of 100 with a 400-pixel client width gives 1.25, and
                // a 200-pixel dock becomes 200 / 1.25 = 160.
                float proportionH = 1f + deltaWindowSize.Width / (float)_hostForm.ClientSize.Width;
                // Exactly 1 means the width did not change, as when only the height changed, so no
                // control is touched.
                if (proportionH != 1f)
                {
                    foreach (Control ctl in _hostForm.Controls)
                    {
                        if (ctl.Dock == DockStyle.Left || ctl.Dock == DockStyle.Right)
                        {
                            ctl.Width = (int)(ctl.Width / proportionH);
                        }
                    }
                }
                break;
            case DockStyle.Top:
            case DockStyle.Bottom:
                // Same computation on heights; for example, a change of -50 with a 500-pixel
                // client height gives 0.9, and a 90-pixel dock becomes 100.
                float proportionV = 1f + deltaWindowSize.Height / (float)_hostForm.ClientSize.Height;
                if (proportionV != 1f)
                {
                    foreach (Control ctl in _hostForm.Controls)
                    {
                        if (ctl.Dock == DockStyle.Top || ctl.Dock == DockStyle.Bottom)
                        {
                            // The int cast truncates toward zero, so repeated small changes can
                            // shrink a control by a pixel each time.
                            ctl.Height = (int)(ctl.Height / proportionV);
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Layout is suspended so that setting each control's size does not trigger a separate layout
    /// pass; one pass runs after all sizes are set.
    /// </summary>
    private void ApplyControlResizingProportion()
    {
        _hostForm.SuspendLayout();
        // Only controls captured by the last snapshot are resized, and the branch below uses each
        // control's current Dock.
        foreach (Control ctl in _controlResizingProportion.Keys)
        {
            // NOTE: Dock is ignored if there is a parent control that uses Top to
            // position the control, hence we have to query the bounds width/height
            if (ctl.Dock == DockStyle.Left || ctl.Dock == DockStyle.Right)
            {
                // For example, a recorded 0.25 with a new client width of 1000 sets the width to
                // 250; fractional pixels are truncated.
                ctl.Width = (int)(_controlResizingProportion[ctl] * _hostForm.ClientSize.Width);
            }
            else // DockStyle.Top || DockStyle.Bottom
            {
                ctl.Height = (int)(_controlResizingProportion[ctl] * _hostForm.ClientSize.Height);
            }
        }

        // Passing true makes the pending layout run immediately instead of waiting for the next
        // layout request.
        _hostForm.ResumeLayout(true);
    }

    #endregion
}
