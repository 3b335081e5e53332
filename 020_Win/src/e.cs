/*
 * Declares the shared constants, enums and interfaces that tie ribbon form hosting, key tip
 * handling, drop-down items, hosted elements and tooltips together, with no behavior of its own. A
 * form host exposes a key tip handler through its KeyboardHook property and a controller through
 * its RibbonController property. Because it also inherits DropDownResult, the same host can
 * receive item lists. Each registered RibbonItemInfo links back to the object it belongs to
 * through GetHost.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Ribbon;

#region Constants

/// <summary>
/// Because the version string is const, each use in this assembly gets the literal copied in at
/// compile time rather than read at run time.
/// </summary>
internal static class VersionInfo
{
    internal const string VersionNumber = "8.0.20252.761";
}

/// <summary>
/// The members are public, but the class is internal, so these strings are reachable only from
/// inside the assembly.
/// </summary>
internal static class VendorInfo
{
    public const string CompanyName = "Fabrikam Ltd.";
    public const string ProductName = "Fabrikam Controls Suite";
    public const string Copyright = "©\uFE0F Fabrikam Ltd. All rights reserved.";
}

#endregion

#region enums

/// <summary>
/// The values take default numbering 0, 1 and 2, so an uninitialized field of this type reads as
/// Idle.
/// </summary>
internal enum KeyTipMatch
{
    Idle, Pending, Active
}

/// <summary>
/// None is 0, so it is the value a default-initialized field or array element starts with.
/// </summary>
internal enum VisualTheme
{
    None, Partial, Full, Maximized
}

/// <summary>
/// This is the type of KeyTipBase.State; a new instance defaults to Normal, which is 0.
/// </summary>
internal enum KeyTipState
{
    Normal, Highlighted, Pressed
}

/// <summary>
/// The eight values are numbered 0 to 7. This is a separate type from
/// System.Windows.Forms.FormWindowState, which IRibbonHost uses, so the two are not interchangeable
/// without a conversion.
/// </summary>
internal enum WindowState
{
    Hidden, Collapsed, Expanded, Floating, Docked, Minimized, Restored, Closed
}

#endregion

#region Interfaces

/// <summary>
/// Inherits IDisposable, so implementers must provide Dispose alongside Release, Stop and Cancel.
/// </summary>
internal interface KeyTipBase : IDisposable
{
    bool IsActive { get; }
    KeyTipState State { get; set; }
    bool IsEnabled { get; }

    void ProcessKey(int key);
    void Reset();
    void Start();
    void Stop();
    bool TryHandle();
    void Begin();
    void End();
    void Cancel();
    void Reserve();
    void Update();
    void SetFlags(bool first, bool second);
    void OnChar(char keyChar);
    void Release();
    bool IsAccessKey(char keyChar);
}

/// <summary>
/// Any implementer must also implement RegisterItems and RefreshItems, because this interface
/// derives from DropDownResult.
/// </summary>
internal interface IRibbonFormHost : DropDownResult
{
    int AltKeyPressDelay { get; set; }
    bool CaptureF10Key { get; set; }
    bool CaptureAltKeyInTerminalSession { get; set; }
    bool SupportsKeyTips { get; }
    bool NoSysKeyUp { get; set; }
    KeyTipBase KeyboardHook { get; }
    IRibbonHostForm RibbonController { get; }
    RibbonStyle RibbonStyle { get; }

    void CloseAllPopups();
    Form GetOwnerForm();
}

/// <summary>
/// GetLocation receives both the tip's size and the item's bounds, so the implementer decides where
/// the tip sits relative to the item.
/// </summary>
internal interface RibbonItemInfo
{
    string GetText();
    Point GetLocation(Size szTip, Rectangle itemRect);
    DropDownResult GetHost();
}

internal interface DropDownResult
{
    void RegisterItems(List<RibbonItemInfo> items);
    void RefreshItems();
}

internal interface IDarkBackgroundAware
{
    bool IsReady();
}

/// <summary>
/// ItemSelected uses plain EventHandler, so subscribers get no selection details beyond the sender.
/// </summary>
internal interface DropDownItem
{
    bool IsSelected { get; set; }
    bool IsHighlighted { get; }
    bool CanSelect { get; }
    void Select();
    event EventHandler ItemSelected;
}

internal interface IHostedElement
{
    void Show();
    void SetElement(Element element);
    void Hide();
    void Layout();
    Control GetControl();
}

internal interface IRibbonComboHost
{
    bool Focused { get; }
    RibbonItem RibbonItem { get; }
}

internal interface IRibbonHostForm
{
    void Activate();
    void Deactivate();
    void Expand();
    void Collapse();
    void Minimize();
    void Maximize();
    void RestoreState();
    void ResetLayout();
    void SetCompact(bool compact);
    void DrawBackground(Graphics graphics, int offsetX, int offsetY);
    bool IsVisibleInRibbon { get; }
    bool IsPinned { get; }
    bool IsDirty { get; }
    bool IsLocked { get; }
    int TabIndex { get; }
    bool Rtl { get; }
    void ShowTabs();
    void HideTabs();
    void RefreshTabs();
}

/// <summary>
/// ApplyFormSettings takes the controller plus twelve values describing the form's starting window
/// state, border, icon, text and caption-box visibility.
/// </summary>
internal interface IRibbonHost
{
    void ApplyFormSettings(IRibbonHostForm ribbonBehavior, bool hasStatusBarItems, FormWindowState initWS, FormBorderStyle initFormBS, Image initIcon, string initText, bool initRibbonCaptionVisible, bool initFormBorderVisible, bool initMinimizeBoxVisible, bool initMaximizeBoxVisible, bool initCloseBoxVisible, bool initMainMenuShowAtFormSides, bool canResizeForm);
    void ClearFormSettings();

    bool Visible { get; }
    bool IsMinimized { get; }
    bool Enabled { get; }
    bool IsMaximized { get; }
    bool SupportsKeyTips { get; }
    bool CaptureF10Key { get; }
    int BorderWidth { get; }
    Rectangle CaptionBounds { get; }
    Rectangle IconBounds { get; }
    Rectangle ClientBounds { get; }
    Rectangle QuickAccessBounds { get; }
    bool IsQuickAccessVisible { get; set; }

    void SetVisibilityFlags(bool captionVisible, bool borderVisible, bool minimizeBoxVisible, bool maximizeBoxVisible, bool closeBoxVisible, bool showAtFormSides, bool canResize);
    void SetIcon(Image icon);
    void SetTitle(string title);
    void SetText(string text);
    void SetEnabledState(bool enabled);
    bool HitTest(int x, int y);
    void SetRibbonStyle(RibbonStyle style);
    void RefreshFrame();
    void UpdateWindowState(FormWindowState initFormWS, FormBorderStyle initFormBS, bool setRegion);
    void SetOwnerForm(Form containerForm);
    void ResetFrame();
    void SetSize(int width, int height);
    void Redraw();
}

internal interface IRibbonHost2
{
    bool Visible { get; }
    Rectangle ParentBounds { get; }
    void AttachController(IRibbonHostForm controller);
    void DetachController();
    void ApplyStyle(RibbonStyle style);
}

/// <summary>
/// Adds only the ToolTipRequested event, whose ElementToolTipEventArgs carry the request to
/// subscribers.
/// </summary>
internal interface IToolTipEventSource : IToolTipElement
{
    event EventHandler<ElementToolTipEventArgs> ToolTipRequested;
}

#endregion
