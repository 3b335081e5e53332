// Interfaces of C1.Win.Command that no file of the part declares, written from the classes that
// implement them (their explicit implementations name the members) and from their callers.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.Command.Docking.Drawing;

namespace C1.Win.Command
{
    /// <summary>A control drawn with a visual style descriptor (bars, menus, docking tabs).</summary>
    public interface IC1StyledControl
    {
        Color BackColor { get; }
        Color BackHiColor { get; }
        Color ForeColor { get; }
        Color ForeHiColor { get; }
        Font Font { get; }
        Control Control { get; }
        VisualStyleDescriptor StyleDescriptor { get; }
        void RecreateStyleDescriptor();
        void StyleDescriptorChanged();
    }

    /// <summary>A bar of command links (main menu, toolbar, popup menu) as its add-in sees it.</summary>
    public interface IBarInternal : IC1CommandBar, C1.Win.SuperTooltip.ISupportSuperTooltip
    {
        C1CommandLinks CommandLinks { get; }
        bool ShowToolTips { get; }
        bool FilterAccessKeys { get; }
        bool HideFirstDelimiter { get; }
        RightToLeft RightToLeft { get; }
        AccessibleObject AccessibleObject { get; }
        BarAddIn BarAddIn { get; }
        C1CommandHolder CommandHolder { get; }
        C1CommandLink ParentLink { get; }
        C1VisibleLinks MoreLinks { get; }
        C1VisibleLinks VisibleLinks { get; }
        Control MasterParent { get; }
        Form MasterForm { get; set; }
        Form MenuForm { get; }
        IBarInternal ParentBar { get; }
        IBarInternal TopBar { get; }
        IContainerControl ActivationMaster { get; }
        ISite Site { get; }
        bool AllowDragDrop { get; }
        bool CustomizeMode { get; set; }
        bool DesignMode { get; }
        bool HideNonRecentLinks { get; set; }
        bool ContainsScreenPoint(Point pt);
        bool ContainsScreenPoint(Point screenPoint, out Control control);
        void ClearExtension();
        void Invalidate();
        void Invalidate(Rectangle rect);
        void OnCurrentLinkChanged(CommandLinkEventArgs e);
        void OnDrawBar(object sender, DrawBarEventArgs e);
        void OnDrawLink(object sender, DrawLinkEventArgs e);
        void OnLayoutLink(object sender, LayoutLinkEventArgs e);
        void OnMeasureLink(object sender, MeasureLinkEventArgs e);
        void PopDown(bool disposeForm);
        void PopUp(IBarInternal barLink, C1CommandLink commandLink);
        void QueryCommandsStatus();
        void Refresh();
        void SetHolderAndMasterForm(C1CommandHolder holder, Form form);
    }

    /// <summary>What the renderer reads off a bar to lay out and paint its links.</summary>
    public interface IC1CommandBar : IC1StyledControl
    {
        CommandBarRenderer Renderer { get; }
        StringFormat ShortcutFormat { get; }
        StringFormat TextFormat { get; }
        bool BarIsParked { get; }
        bool BarLikeMenu { get; }
        bool Horizontal { get; }
        int DefaultItemSize { get; }
        int PaddingH { get; }
        int PaddingV { get; }
    }

    /// <summary>A panel that arranges docked children (C1CommandDock).</summary>
    internal interface DockingHost
    {
        Control NewChild { get; set; }
        Control.ControlCollection Controls { get; }
        DockStyle Dock { get; set; }
        DockingStyle DockingStyle { get; }
        Form FindForm();
        List<Control> ArrangedBounds { get; }
        Point NewPt { get; set; }
        Rectangle ClientRectangle { get; }
        Size ClientSize { get; set; }
        Size Size { get; set; }
        bool AutoSize { get; set; }
        bool DesignMode { get; }
        bool Initializing { get; }
        bool IsBeingSized { get; }
        bool IsLayoutSuspended { get; set; }
        bool ManagedByParent { get; }
        int DefaultSpacing { get; set; }
        void UpdateZOrder();
        Rectangle DisplayBounds { get; }
        Size PreferredLayoutSize { get; set; }
        Size ContentSize { get; set; }
        int DockedLength { get; set; }
        Control.ControlCollection LayoutControls { get; }
        List<Control> WrappedControls { get; }
        List<Control> DockedControls { get; }
        System.Collections.IList TabPages { get; }
        DockingStyle DockingMode { get; }
        bool IsResizing { get; }
        bool IsUserSized { get; }
        bool IsRestoringLayout { get; }
        Form GetHostForm();
        void ForceLayout();
    }

    /// <summary>
    /// A host of docking tab pages (a docking tab, or the auto-hide panel that slides one out): p_ap
    /// tells it is an auto-hide panel, p_aq is its command dock, DockingTab the tab it shows.
    /// The docking tab's files named it IDockingTabHost; they are pointed at this one name.
    /// </summary>
    internal interface DockingTabHost
    {
        bool p_ap { get; }
        C1CommandDock p_aq { get; }
        C1DockingTab DockingTab { get; }
    }

    internal interface DockingHostPanel
    {
        float ScaleRatio { get; set; }
    }

    /// <summary>A host of auto-hidden panels; Scale is its DPI scale (C1CommandDock named it DockDim).</summary>
    internal interface IAutoHideHost
    {
        float Scale { get; set; }
    }

    internal interface ISelectedTabListener
    {
        void NotifySelectedTabChanged();
    }

    internal interface ITabPageHost
    {
    }

    internal interface IDockingTabSettings
    {
        bool UseThemes { get; }
        MappedSettings ThemeProxy { get; }

        /// <summary>The theme host of the main form (its theme controller), null when the form has none.</summary>
        IThemeFormHost p_MainForm { get; }
    }

    /// <summary>A form's theme controller, as the context menu uses it to theme itself like its owner.</summary>
    internal interface IThemeFormHost
    {
        IThemeApplier p_ApplyTheme { get; }
    }

    internal interface IThemeApplier
    {
        void ApplyThemeToObject(object target);
    }
}

namespace C1.Win.Command.Docking.Drawing
{
    /// <summary>What the tab renderer reads off a docking tab.</summary>
    internal interface IDockingTab
    {
        IDockingTabPage HotPage { get; }
        C1.Win.Command.Docking.Style.IDockingTabStyle Style { get; }
        ITabScrollButtons ScrollButtons { get; }
        bool ElementPressed { get; }
        bool HasBackgroundImage { get; }
        bool RightToLeft { get; }
        TabAlignment Alignment { get; }
        BorderStyle BorderStyle { get; }
        bool Enabled { get; }
        TabTextDirectionEnum TextDirection { get; }
    }

    internal interface IDockingTabPage
    {
        Rectangle CaptionRect { get; }
        Rectangle CaptionTextRect { get; }
        Rectangle PinRect { get; }
        Rectangle TabRect { get; }
        bool Enabled { get; }
        bool HotTab { get; }
        bool PressedTab { get; }
        bool Selected { get; }
        string CaptionText { get; }
    }

    internal interface ITabScrollButtons
    {
        bool NextEnabled { get; }
        bool PrevEnabled { get; }
    }

    internal interface IFontOwner
    {
    }

    /// <summary>The parts of a page the renderer draws: caption, its buttons, background.</summary>
    internal interface IDockingTabPageRenderer
    {
        void DrawTabCaption(C1DockingTab dockingTab, Graphics g, C1DockingTabPage page, bool check);
        void DrawPinButton(C1DockingTab dockingTab, Graphics g, C1DockingTabPage page, bool selected, bool hot, bool pinnedState, bool pressed);
        void DrawCloseButtonOnCaption(C1DockingTab dockingTab, Graphics g, C1DockingTabPage page, bool selected, bool hot, bool pressed);
        void DrawListButtonOnCaption(C1DockingTab dockingTab, Graphics g, C1DockingTabPage page, bool selected, bool hot, bool pressed);
        bool DrawPageBackground(C1DockingTabPage page, Graphics g, Rectangle bounds);
    }
}
