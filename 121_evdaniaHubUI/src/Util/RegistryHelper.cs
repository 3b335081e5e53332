using Evdania.Util.Core;
using Microsoft.Win32;

namespace evdania.Hub.UI.Util;

/// <summary>
/// Reads and writes what the hub keeps in the Windows registry: the autostart entry, the
/// installed products of the company (HKLM\SOFTWARE\{company}\{product}\{major.minor} with the
/// values Version and ExePath) and the upgrade codes Windows Installer registered.
/// </summary>
public static class RegistryHelper
{
    private const string RunKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
    private const string UpgradeCodesKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UpgradeCodes";
    private const string AutoStartValue = "evdania Hub";

    public static bool GetAutoStart()
    {
        using var key = Registry.LocalMachine.OpenSubKey(RunKey);
        return key?.GetValue(AutoStartValue) is string;
    }

    public static void SetAutoStart(bool enable)
    {
        using var key = Registry.LocalMachine.CreateSubKey(RunKey, true);
        if (enable)
            key.SetValue(AutoStartValue, $"\"{Environment.ProcessPath}\"");
        else
            key.DeleteValue(AutoStartValue, false);
    }

    public static bool GetInstalledProductVersion(string product, string versionKey, out string? version)
    {
        using var key = Registry.LocalMachine.OpenSubKey($@"SOFTWARE\{Company.Name}\{product}\{versionKey}");
        version = key?.GetValue("Version") as string;
        return version is not null;
    }

    public static string? GetExecutablePath(string product, string versionKey)
    {
        using var key = Registry.LocalMachine.OpenSubKey($@"SOFTWARE\{Company.Name}\{product}\{versionKey}");
        return key?.GetValue("ExePath") as string;
    }

    /// <summary>Whether Windows Installer has the upgrade code registered, i.e. the product is installed.</summary>
    public static bool FindUpgradeCode(Guid upgradeCode)
    {
        using var key = Registry.LocalMachine.OpenSubKey($@"{UpgradeCodesKey}\{PackGuid(upgradeCode)}");
        return key is not null;
    }

    /// <summary>Windows Installer's packed form of a GUID: the first three groups reversed, the rest pairwise swapped.</summary>
    private static string PackGuid(Guid guid)
    {
        var n = guid.ToString("N").ToUpperInvariant();
        static string Reverse(string s) => new(s.Reverse().ToArray());
        var packed = Reverse(n[..8]) + Reverse(n[8..12]) + Reverse(n[12..16]);
        for (var i = 16; i < 32; i += 2)
            packed += $"{n[i + 1]}{n[i]}";
        return packed;
    }
}
