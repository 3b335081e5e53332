// The hub's user settings (written for the build: the settings class was missing; names, types
// and uses are the ones the hub reads and writes). Channel -1 means not drawn yet: the start
// draws one of 1..99. BackendUrl points at this machine; the backend's answer may move it.
namespace evdania.Hub.UI.Properties;

[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
{
    private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

    public static Settings Default => defaultInstance;

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/")]
    public string BackendUrl
    {
        get => (string)this["BackendUrl"];
        set => this["BackendUrl"] = value;
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("")]
    public string BiddingFormUrl
    {
        get => (string)this["BiddingFormUrl"];
        set => this["BiddingFormUrl"] = value;
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("-1")]
    public int Channel
    {
        get => (int)this["Channel"];
        set => this["Channel"] = value;
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("de")]
    public string LanguageCode
    {
        get => (string)this["LanguageCode"];
        set => this["LanguageCode"] = value;
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("0001-01-01T00:00:00")]
    public global::System.DateTime LastUpdateCheck
    {
        get => (global::System.DateTime)this["LastUpdateCheck"];
        set => this["LastUpdateCheck"] = value;
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("False")]
    public bool SettingsUpgraded
    {
        get => (bool)this["SettingsUpgraded"];
        set => this["SettingsUpgraded"] = value;
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("False")]
    public bool UseLightTheme
    {
        get => (bool)this["UseLightTheme"];
        set => this["UseLightTheme"] = value;
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("False")]
    public bool UseDarkTheme
    {
        get => (bool)this["UseDarkTheme"];
        set => this["UseDarkTheme"] = value;
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("True")]
    public bool UseSystemTheme
    {
        get => (bool)this["UseSystemTheme"];
        set => this["UseSystemTheme"] = value;
    }
}
