using Microsoft.Win32;

namespace evdania.Hub.UI.Util;

/// <summary>Reads whether Windows shows its apps light or dark.</summary>
public static class WindowsThemeHelper
{
    public static string GetWindowsBaseColor()
    {
        using var key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Themes\Personalize");
        return key?.GetValue("AppsUseLightTheme") is int light && light == 0 ? "Dark" : "Light";
    }
}
