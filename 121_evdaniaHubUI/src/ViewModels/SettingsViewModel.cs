/*
 * Backs the settings window. It loads the backend URL, channel and theme flags from application
 * settings, edits the shared hub configuration, writes that configuration to Config.json whenever
 * its other or proxy settings change, and swaps theme dictionaries at runtime. A connection test
 * tries a direct request, then the system proxy, then the custom proxy, and broadcasts the result
 * through the weak-reference messenger. When a HubSelfUpdateMessage arrives, its data is kept
 * until the install command runs; the command downloads and verifies the MSI, plus a desktop
 * runtime installer when needed, hands them to an elevated helper process and exits. Other
 * commands open the newest log file, clear the cache folder and toggle autostart through an
 * elevated copy of the program.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Web;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using Autofac;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using ControlzEx.Theming;
using Evdania.Logger.Serilog;
using Evdania.Util.Core;
using evdania.Hub.Service;
using evdania.Hub.UI.CLI;
using evdania.Hub.UI.Properties;
using evdania.Hub.UI.Services;
using evdania.Hub.UI.Util;
using evdania.Hub.UI.Util.Messages;
using evdania.Hub.UI.Util.ValidationRules;
using evdania.Hub.UI.Views;
using MahApps.Metro.Controls;
using Ookii.Dialogs.Wpf;
using Serilog;
using Resources = evdania.Hub.UI.Properties.Resources;

namespace evdania.Hub.UI.ViewModels;

/// <summary>
/// Validates ApiUrl and Channel through the data-annotation attributes on them, and receives
/// HubSelfUpdateMessage broadcasts once the constructor registers it with the messenger.
/// </summary>
internal class SettingsViewModel : ObservableValidator, IRecipient<HubSelfUpdateMessage>
{
    /// <summary>
    /// Owner window for every task dialog, the update confirmation dialog and the save-file dialog
    /// shown from here.
    /// </summary>
    private readonly MetroWindow _parentWindow;

    /// <summary>
    ///     Path to the Config.json FileSystem.File
    /// </summary>
    private readonly string _settingsFilePath = Path.Combine(SpecialPath.ProgramSettingsDir, "Config.json");

    /// <summary>
    /// Starts at -1 and is reset to -1 after each update attempt that does not exit the process;
    /// DownloadFileAsync overwrites it with the reported percentage.
    /// </summary>
    private double _selfUpdateProgress = -1f;

    /// <summary>
    ///     Url of evdania Backend
    /// </summary>
    private string _apiUrl;

    /// <summary>
    ///     Channel of the HUB UI
    /// </summary>
    private int _channel;

    /// <summary>
    ///     Clear the local cache of the HUB UI
    /// </summary>
    private RelayCommand _clearCacheCommand;

    /// <summary>
    /// TestConnection sets this flag and the next three so that, after each completed test, exactly
    /// one of the four is true.
    /// </summary>
    private bool _isAutoProxyConnected;

    /// <summary>
    ///     Set evdania Hub to autostart
    /// </summary>
    private bool _isAutoStartEnabled;

    private bool _isCustomProxyConnected;

    private bool _isDirectlyConnected;

    private bool _isNotConnection;

    /// <summary>
    /// Set by Receive once an update message arrives; nothing in this class clears it again.
    /// </summary>
    private bool _isSelfUpdateAvailable;

    /// <summary>
    ///     Is the connection test executing
    /// </summary>
    private bool _isTesting;

    /// <summary>
    ///     The <see cref="EvdaniaHubCfg" /> of the application.
    /// </summary>
    private EvdaniaHubCfg _evdaniaHubConfig;

    /// <summary>
    /// Last update info stored by Receive. InstallSelfUpdateAsync copies it to a local before use
    /// and does nothing while it is null.
    /// </summary>
    private EvdaniaHubVersionDto _selfUpdateInfo;

    /// <summary>
    /// Download URL kept only for the mail text offered when the elevated helper cannot be started.
    /// </summary>
    private string _selfUpdateUrl;

    /// <summary>
    ///     Show all settings
    /// </summary>
    private bool _showExpertSettings;

    /// <summary>
    ///     Use the dark theme of the HUB UI
    /// </summary>
    private bool _useDarkTheme;

    /// <summary>
    ///     Use the light theme of the HUB UI
    /// </summary>
    private bool _useLightTheme;


    /// <summary>
    ///     Use the system theme of the HUB UI
    /// </summary>
    private bool _useSystemTheme;

    /// <summary>
    /// Reads the stored UI settings straight into the backing fields, bypassing the property
    /// setters, so nothing is saved or validated during construction. It then applies the stored
    /// theme.
    /// </summary>
    public SettingsViewModel(MetroWindow parentWindow, EvdaniaHubCfg config)
    {
        // With no entry assembly the null version concatenates as empty, giving just "Version ".
        Version = "Version " + Assembly.GetEntryAssembly()?.GetName().Version;
        _parentWindow = parentWindow;

        ViewLogCommand = new RelayCommand(() => ViewCurrentLog());
        _isAutoStartEnabled = RegistryHelper.GetAutoStart();
        _evdaniaHubConfig = config;
        // Clears the custom proxy address and credentials whenever the proxy mode switches to none
        // or to the system default; see HubSettingsChanged.
        _evdaniaHubConfig.ProxySettings.PropertyChanged += HubSettingsChanged;
        _apiUrl = Settings.Default.BackendUrl;
        _channel = Settings.Default.Channel;
        _useLightTheme = Settings.Default.UseLightTheme;
        _useDarkTheme = Settings.Default.UseDarkTheme;
        _useSystemTheme = Settings.Default.UseSystemTheme;
        SetTheme();

        // Registers for HubSelfUpdateMessage. The messenger holds only a weak reference, so this
        // registration alone does not keep the view model alive.
        WeakReferenceMessenger.Default.Register(this);

        InstallSelfUpdateCommand = new RelayCommand(InstallSelfUpdate);

        // The command is enabled with no proxy, with the system proxy, or with a custom proxy that
        // has a non-empty Url and a port above zero. The test runs with auto set to false, so only
        // the currently chosen mode is probed.
        TestConnectionCommand = new RelayCommand(() => TestConnection(false),
            () => UseNoProxy ||
                  (EvdaniaHubConfig.ProxySettings.UseProxy &&
                   EvdaniaHubConfig.ProxySettings.Url.IsNotNullOrEmpty() &&
                   EvdaniaHubConfig.ProxySettings.Port.IsGreaterThanZero()) ||
                  EvdaniaHubConfig.ProxySettings.UseDefaultProxy);
        // Expert settings start visible only when the environment variable HE7intern equals "1"; a
        // missing variable yields false.
        _showExpertSettings = Environment.GetEnvironmentVariable("HE7intern")?.Equals("1") ?? false;

        // Subscribe to config change events
        SubscribeToConfigChanges();
    }

    /// <summary>
    /// Exposes the settings directory, the same directory that holds Config.json.
    /// </summary>
    public static string ConfigDir { get; } = SpecialPath.ProgramSettingsDir;

    [Required]
    [StartsWith("https://")]
    [MustBeUri]
    public string ApiUrl
    {
        get => _apiUrl;
        set
        {
            SetProperty(ref _apiUrl, value, true);
            if (HasErrors) return;

            Settings.Default.BackendUrl = value;
            Settings.Default.Save();
        }
    }

    /// <summary>
    /// Persisted the same way as ApiUrl, only when validation leaves no errors on the whole object.
    /// </summary>
    [Required]
    [GreaterThan(-1)]
    public int Channel
    {
        get => _channel;
        set
        {
            SetProperty(ref _channel, value, true);
            if (HasErrors) return;

            Settings.Default.Channel = value;
            Settings.Default.Save();
        }
    }

    /// <summary>
    /// Each entry pairs a display name with a two-letter code.
    /// </summary>
    public IReadOnlyList<HubLanguage> Languages { get; set; } = new List<HubLanguage>
    {
        new("Deutsch", "de"),
        new("English", "en")
    };

    /// <summary>
    /// Created on first access and reused afterwards.
    /// </summary>
    public ICommand ClearCacheCommand => _clearCacheCommand ??= new RelayCommand(ClearCache);

    public ICommand InstallSelfUpdateCommand { get; set; }

    public bool IsAutoProxyConnected
    {
        get => _isAutoProxyConnected;
        set => SetProperty(ref _isAutoProxyConnected, value);
    }

    public bool IsAutoStartEnabled
    {
        get => _isAutoStartEnabled;
        // The field changes before SetAutoStart runs, and it stays changed even when the elevated
        // call reports failure.
        set
        {
            SetProperty(ref _isAutoStartEnabled, value);
            SetAutoStart(value);
        }
    }

    public bool IsCustomProxyConnected
    {
        get => _isCustomProxyConnected;
        set => SetProperty(ref _isCustomProxyConnected, value);
    }

    public bool IsDirectlyConnected
    {
        get => _isDirectlyConnected;
        set => SetProperty(ref _isDirectlyConnected, value);
    }

    public bool IsNotConnection
    {
        get => _isNotConnection;
        set => SetProperty(ref _isNotConnection, value);
    }

    public bool IsSelfUpdateAvailable
    {
        get => _isSelfUpdateAvailable;
        set => SetProperty(ref _isSelfUpdateAvailable, value);
    }

    public bool IsTesting
    {
        get => _isTesting;
        set => SetProperty(ref _isTesting, value);
    }

    public EvdaniaHubCfg EvdaniaHubConfig
    {
        get => _evdaniaHubConfig;
        set
        {
            // SetProperty returns true only when the value differs. The handler is then detached
            // and reattached on the new object, so a handler already attached there is not added a
            // second time.
            if (SetProperty(ref _evdaniaHubConfig, value))
            {
                _evdaniaHubConfig.ProxySettings.PropertyChanged -= HubSettingsChanged;
                _evdaniaHubConfig.ProxySettings.PropertyChanged += HubSettingsChanged;
            }
        }
    }

    /// <summary>
    /// Runs on every proxy property change but acts only when UseDefaultProxy or UseProxy changes.
    /// Switching to no proxy or to the system proxy wipes the custom Url, Port, UserName and
    /// Password, so a custom proxy must be entered again after switching back.
    /// </summary>
    private void HubSettingsChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "UseDefaultProxy" || e.PropertyName == "UseProxy")
        {
            if (UseNoProxy || EvdaniaHubConfig.ProxySettings.UseDefaultProxy)
            {
                EvdaniaHubConfig.ProxySettings.Url = string.Empty;
                EvdaniaHubConfig.ProxySettings.Port = 0;
                EvdaniaHubConfig.ProxySettings.UserName = string.Empty;
                EvdaniaHubConfig.ProxySettings.Password = string.Empty;
            }
        }
    }

    public double SelfUpdateProgress
    {
        get => _selfUpdateProgress;
        set => SetProperty(ref _selfUpdateProgress, value);
    }

    public bool ShowExpertSettings
    {
        get => _showExpertSettings;
        set => SetProperty(ref _showExpertSettings, value);
    }

    public ICommand TestConnectionCommand { get; set; }

    public bool UseDarkTheme
    {
        get => _useDarkTheme;
        // Each theme flag is saved immediately. SetTheme runs only when a flag is cleared, and it
        // then applies whichever flag is still set, checked in the order light, dark, system.
        set
        {
            SetProperty(ref _useDarkTheme, value);
            Settings.Default.UseDarkTheme = value;
            Settings.Default.Save();
            if (!value) SetTheme();
        }
    }

    public bool UseLightTheme
    {
        get => _useLightTheme;
        set
        {
            SetProperty(ref _useLightTheme, value);
            Settings.Default.UseLightTheme = value;
            Settings.Default.Save();
            if (!value) SetTheme();
        }
    }

    /// <summary>
    /// True only when neither the system proxy nor a custom proxy is selected.
    /// </summary>
    public bool UseNoProxy => !EvdaniaHubConfig.ProxySettings.UseDefaultProxy && !EvdaniaHubConfig.ProxySettings.UseProxy;

    public bool UseSystemTheme
    {
        get => _useSystemTheme;
        set
        {
            SetProperty(ref _useSystemTheme, value);
            Settings.Default.UseSystemTheme = value;
            Settings.Default.Save();
            if (!value) SetTheme();
        }
    }

    public string Version { get; set; }

    public ICommand ViewLogCommand { get; set; }

    /// <summary>
    /// Called by the messenger. It stores the update data for InstallSelfUpdateAsync and shows the
    /// update option; a later message replaces the stored data.
    /// </summary>
    public void Receive(HubSelfUpdateMessage message)
    {
        IsSelfUpdateAvailable = true;
        _selfUpdateInfo = message.Value;
        _selfUpdateUrl = message.Value.DownloadUrl;
    }

    /// <summary>
    /// Probes a fixed https URL in up to three ways and stops at the first success status code.
    /// With auto true every way is tried in the order direct, system proxy, custom proxy. With auto
    /// false only the branch for the current mode runs, so a custom-proxy setup skips straight to
    /// the third block. A non-success status falls through silently, while exceptions are logged as
    /// warnings.
    /// </summary>
    private async void TestConnection(bool auto = true)
    {
        IsTesting = true;

        // Keeps IsTesting visible for at least one second before any request starts.
        await Task.Delay(1000);

        if (auto || (!auto && UseNoProxy))
        {
            try
            {
                using var directClient = new HttpClient();
                // Direct and system-proxy requests wait up to 10 seconds; the custom-proxy client
                // built by GetProxyHttpClient waits 2.
                directClient.Timeout = TimeSpan.FromSeconds(10);
                var response = await directClient.GetAsync("https://evdania.de/");
                if (response.IsSuccessStatusCode)
                {
                    IsAutoProxyConnected = false;
                    IsCustomProxyConnected = false;
                    IsDirectlyConnected = true;
                    IsNotConnection = false;
                    IsTesting = false;
                    WeakReferenceMessenger.Default.Send(new ConnectionStateChangeMessage(ConnectionState.DirectlyConnected));
                    return;
                }
            }
            catch (Exception ex)
            {
                Log.Logger.Warning(ex, "Not directly connected");
            }
        }

        if (auto || (!auto && EvdaniaHubConfig.ProxySettings.UseDefaultProxy))
        {
            try
            {
                // UseProxy without an explicit Proxy uses the system proxy, authenticated with the
                // credentials of the current security context.
                var handler = new HttpClientHandler { DefaultProxyCredentials = CredentialCache.DefaultCredentials, UseProxy = true };
                using var directClient = new HttpClient(handler);
                directClient.Timeout = TimeSpan.FromSeconds(10);
                var response = await directClient.GetAsync("https://evdania.de/");
                if (response.IsSuccessStatusCode)
                {
                    IsDirectlyConnected = false;
                    IsAutoProxyConnected = true;
                    IsCustomProxyConnected = false;
                    IsNotConnection = false;
                    // A successful system-proxy probe also switches the configuration to that
                    // mode. This can fire the proxy change handlers, which save Config.json.
                    EvdaniaHubConfig.ProxySettings.UseDefaultProxy = true;
                    WeakReferenceMessenger.Default.Send(new ConnectionStateChangeMessage(ConnectionState.AutoProxyConnected));
                    IsTesting = false;
                    return;
                }
            }
            catch (Exception ex)
            {
                Log.Logger.Warning(ex, "Not connected via default proxy");
            }
        }

        if (auto || (!auto && EvdaniaHubConfig.ProxySettings.UseProxy))
        {
            try
            {
                // The client comes from GetProxyHttpClient and is disposed when this block ends.
                using var proxyClient = GetProxyHttpClient();
                var response = await proxyClient.GetAsync("https://evdania.de/");
                if (response.IsSuccessStatusCode)
                {
                    IsDirectlyConnected = false;
                    IsAutoProxyConnected = false;
                    IsCustomProxyConnected = true;
                    WeakReferenceMessenger.Default.Send(new ConnectionStateChangeMessage(ConnectionState.CustomProxyConnected));
                    IsNotConnection = false;
                    IsTesting = false;
                    return;
                }
            }
            catch (Exception ex)
            {
                Log.Logger.Warning(ex, "Not connected via custom proxy");
            }
        }

        // Reached when every attempted way failed; exactly one status flag ends up true here too.
        IsAutoProxyConnected = false;
        IsCustomProxyConnected = false;
        IsDirectlyConnected = false;
        IsNotConnection = true;
        WeakReferenceMessenger.Default.Send(new ConnectionStateChangeMessage(ConnectionState.NotConnected));
        
        Log.Logger.Warning("Not connected to the internet");
        IsTesting = false;
    }

    /// <summary>
    /// Builds the client for the custom-proxy probe. Without UseProxy the handler gets no proxy at
    /// all. With it, Url and Port are joined with a colon, so Port 8080 appends ":8080". Url must
    /// therefore already be an absolute URI prefix, or the Uri constructor throws, which
    /// TestConnection catches and logs.
    /// </summary>
    private HttpClient GetProxyHttpClient()
    {
        ArgumentNullException.ThrowIfNull(EvdaniaHubConfig.ProxySettings);

        var httpHandler = !EvdaniaHubConfig.ProxySettings.UseProxy
            ? new Http2Handler { AutomaticDecompression = DecompressionMethods.All }
            : new Http2Handler
            {
                Proxy =
                    new WebProxy(new Uri($"{EvdaniaHubConfig.ProxySettings.Url}:{EvdaniaHubConfig.ProxySettings.Port}")),
                AutomaticDecompression = DecompressionMethods.All
            };

        // Credentials are attached only when both UserName and Password are non-empty; one without
        // the other sends none.
        if (httpHandler.Proxy != null && !string.IsNullOrEmpty(EvdaniaHubConfig.ProxySettings.UserName) &&
            !string.IsNullOrEmpty(EvdaniaHubConfig.ProxySettings.Password))
            httpHandler.Proxy.Credentials = new NetworkCredential(
                EvdaniaHubConfig.ProxySettings.UserName,
                EvdaniaHubConfig.ProxySettings.Password);

        return new HttpClient(httpHandler) { Timeout = TimeSpan.FromSeconds(2) };
    }

    /// <summary>
    /// Command entry point. Because it is async void, this catch is where exceptions from the
    /// install flow are handled instead of escaping to the synchronization context. It reports them
    /// and resets the progress.
    /// </summary>
    private async void InstallSelfUpdate()
    {
        try
        {
            await InstallSelfUpdateAsync();
        }
        catch (Exception e)
        {
            Log.Logger.Error(e, "Could not install self update");
            HubDialogHelper.ShowTaskDialog(
                Resources.SettingsViewModel_InstallUpdate_Caption_UpdateProcess,
                Resources.SettingsViewModel_InstallUpdate_Heading_UpdateProcessFailed,
                Resources.SettingsViewModel_InstallUpdate_Text_UpdateProcessFailed_UnexpectedError,
                TaskDialogIcon.Warning,
                [TaskDialogButton.OK],
                _parentWindow);
            SelfUpdateProgress = -1;
        }
    }

    /// <summary>
    /// Runs the update in a fixed order: check whether a runtime is needed, require an MSI hash,
    /// ask the user, download and verify the MSI, download and verify the runtime installer if
    /// needed, and finally hand off to InstallUpdate. Any failed step deletes the temp files
    /// downloaded so far and stops.
    /// </summary>
    private async Task InstallSelfUpdateAsync()
    {
        // Local copy, so a message arriving during the awaits cannot swap the data midway.
        var updateInfo = _selfUpdateInfo;
        if (updateInfo?.DownloadUrl is null) return;

        Version? runtimeVersion = null;
        var runtimeInstallRequired = false;
        // An empty or unparsable RequiredRuntimeVersion skips the runtime check. For example,
        // "8.0.1" parses, while "8.x" leaves runtimeInstallRequired false.
        if (!string.IsNullOrEmpty(updateInfo.RequiredRuntimeVersion) &&
            System.Version.TryParse(updateInfo.RequiredRuntimeVersion, out var parsed))
        {
            runtimeVersion = parsed;
            var runtimeDetection = App.Current.Services.Resolve<IRuntimeDetectionService>();
            runtimeInstallRequired = !runtimeDetection.IsDesktopRuntimeInstalled(parsed);
            Log.Logger.Information(
                "Self update requires runtime {Runtime}; install required: {InstallRequired}",
                runtimeVersion, runtimeInstallRequired);
        }

        // Without an expected hash the MSI cannot be checked, so the flow stops before anything is
        // downloaded.
        if (string.IsNullOrEmpty(updateInfo.DownloadHash))
        {
            Log.Logger.Error("Self update cannot be verified because the backend provided no DownloadHash");
            HubDialogHelper.ShowTaskDialog(
                Resources.SettingsViewModel_InstallUpdate_Caption_UpdateProcess,
                Resources.SettingsViewModel_InstallUpdate_Heading_UpdateProcessFailed,
                Resources.SettingsViewModel_InstallUpdate_Text_UpdateProcessFailed_UnexpectedError,
                TaskDialogIcon.Warning,
                [TaskDialogButton.OK],
                _parentWindow);
            return;
        }

        // A required runtime with no download URL stops the flow before the user is asked.
        if (runtimeInstallRequired && string.IsNullOrEmpty(updateInfo.RuntimeDownloadUrl))
        {
            Log.Logger.Error("Runtime installation required but the backend provided no RuntimeDownloadUrl");
            HubDialogHelper.ShowTaskDialog(
                Resources.SettingsViewModel_InstallUpdate_Caption_UpdateProcess,
                Resources.SettingsViewModel_InstallUpdate_Heading_UpdateProcessFailed,
                Resources.SettingsViewModel_InstallUpdate_Text_UpdateProcessFailed_UnexpectedError,
                TaskDialogIcon.Warning,
                [TaskDialogButton.OK],
                _parentWindow);
            return;
        }

        // The dialog shows the new build and whether a runtime install comes with it; a false or
        // null dialog result cancels.
        var confirmationDialog = new SelfUpdateView(
            new SelfUpdateViewModel(updateInfo.Build, runtimeInstallRequired, runtimeVersion))
        {
            Owner = _parentWindow
        };
        if (!confirmationDialog.ShowDialog().GetValueOrDefault()) return;

        // Takes the last segment of the download URL as the temp file name; for example, a URL
        // ending in "/Hub.msi" gives "Hub.msi". An earlier file of that name is removed in
        // DownloadFileAsync.
        var msiFileName = Path.GetFileName(updateInfo.DownloadUrl);
        if (msiFileName is null) return;

        var fileName = Path.Combine(Path.GetTempPath(), msiFileName);
        // The MSI is downloaded and verified before the runtime installer is fetched, so a bad MSI
        // never triggers the second download.
        if (!await DownloadFileAsync(updateInfo.DownloadUrl, fileName))
        {
            DeleteTempFile(fileName);
            return;
        }

        if (!VerifyDownloadHashOrWarn(fileName, updateInfo.DownloadHash))
        {
            DeleteTempFile(fileName);
            return;
        }

        string? runtimeInstallerPath = null;
        if (runtimeInstallRequired)
        {
            var runtimeFileName = Path.GetFileName(updateInfo.RuntimeDownloadUrl);
            // A URL ending in a slash yields an empty name, so a fixed installer name is used
            // instead.
            var runtimeInstallerName = (runtimeFileName is { Length: > 0 } ? runtimeFileName : "windowsdesktop-runtime-win-x64.exe")!;
            runtimeInstallerPath = Path.Combine(Path.GetTempPath(), runtimeInstallerName);

            if (!await DownloadFileAsync(updateInfo.RuntimeDownloadUrl, runtimeInstallerPath))
            {
                DeleteTempFile(fileName);
                DeleteTempFile(runtimeInstallerPath);
                return;
            }

            // A runtime hash, when given, is checked; otherwise the installer must pass an
            // Authenticode check instead.
            if (!string.IsNullOrEmpty(updateInfo.RuntimeDownloadHash))
            {
                if (!VerifyDownloadHashOrWarn(runtimeInstallerPath, updateInfo.RuntimeDownloadHash))
                {
                    DeleteTempFile(fileName);
                    DeleteTempFile(runtimeInstallerPath);
                    return;
                }
            }
            else if (!evdania.Hub.Helper.Security.AuthenticodeVerifier.IsTrustedMicrosoftBinary(runtimeInstallerPath, out var authenticodeFailureReason))
            {
                Log.Logger.Error("Runtime installer failed Authenticode verification: {Reason}", authenticodeFailureReason);
                HubDialogHelper.ShowTaskDialog(
                    Resources.SettingsViewModel_InstallUpdate_Caption_UpdateProcess,
                    Resources.SettingsViewModel_SelfUpdate_HashMismatch_Heading,
                    Resources.SettingsViewModel_SelfUpdate_RuntimeUntrusted_Text,
                    TaskDialogIcon.Warning,
                    [TaskDialogButton.OK],
                    _parentWindow);
                DeleteTempFile(fileName);
                DeleteTempFile(runtimeInstallerPath);
                return;
            }
        }

        // Reached only with a verified MSI and, when required, a verified runtime installer.
        InstallUpdate(fileName, runtimeInstallerPath, updateInfo.DownloadHash);
    }

    /// <summary>
    /// A missing file is skipped, and delete errors are only logged.
    /// </summary>
    private static void DeleteTempFile(string fileName)
    {
        try
        {
            if (File.Exists(fileName))
                File.Delete(fileName);
        }
        catch (Exception ex)
        {
            Log.Logger.Warning(ex, "Could not delete temp file {FileName}", fileName);
        }
    }

    /// <summary>
    /// Hashes the file with SHA-256 and compares the 64-character uppercase hex text with the
    /// expected value through HashHelper.Matches. An empty expected value passes, though callers
    /// here pass only non-empty ones. A mismatch logs both values, shows a dialog and returns
    /// false; a file that cannot be opened throws to the caller.
    /// </summary>
    private bool VerifyDownloadHashOrWarn(string fileName, string expectedSha256)
    {
        if (string.IsNullOrEmpty(expectedSha256)) return true;

        using var sha256 = System.Security.Cryptography.SHA256.Create();
        using var stream = File.OpenRead(fileName);
        var actualSha256 = Convert.ToHexString(sha256.ComputeHash(stream));
        if (HashHelper.Matches(actualSha256, expectedSha256))
            return true;

        Log.Logger.Error("Hash mismatch for {FileName}: expected {Expected}, got {Actual}", fileName, expectedSha256, actualSha256);
        HubDialogHelper.ShowTaskDialog(
            Resources.SettingsViewModel_InstallUpdate_Caption_UpdateProcess,
            Resources.SettingsViewModel_SelfUpdate_HashMismatch_Heading,
            Resources.SettingsViewModel_SelfUpdate_HashMismatch_Text,
            TaskDialogIcon.Warning,
            [TaskDialogButton.OK],
            _parentWindow);
        return false;
    }

    /// <summary>
    /// Hands the downloaded MSI to a helper executable that runs elevated, then exits this process.
    /// The helper is copied from the Helper folder beside the running executable to the temp folder
    /// before launch. Each failure path shows a dialog naming the step that failed, and only a
    /// failed helper start offers to save the MSI and compose a mail.
    /// </summary>
    private void InstallUpdate(string msiFileName, string? runtimeInstallerPath = null, string? msiHash = null)
    {
        if (File.Exists(msiFileName))
            try
            {
                // Define the helper path within the temp directory
                var helperPath = Path.Combine(Path.GetTempPath(), "evdania.Hub.Helper.exe");
                // File.Copy below does not overwrite, so a helper left from an earlier attempt
                // must be removed first.
                if (File.Exists(helperPath))
                {
                    Log.Logger.Debug("Removing old helper");
                    File.Delete(helperPath);
                }

                if (Environment.ProcessPath is not null)
                {
                    var uiDir = Path.GetDirectoryName(Environment.ProcessPath);
                    if (!string.IsNullOrEmpty(uiDir))
                    {
                        // Check if the file exists
                        var helperSourcePath = Path.Combine(uiDir, "Helper", "evdania.Hub.Helper.exe");
                        if (File.Exists(helperSourcePath))
                        {
                            // Copy the file to the target path
                            File.Copy(helperSourcePath, helperPath);
                            Log.Logger.Debug("Helper copied to {Path}", helperPath);
                            try
                            {
                                // Produces install "<msi>" "<ui dir>" followed by the optional
                                // runtime-installer and msi-hash switches; the paths are quoted so
                                // spaces survive.
                                var arguments = $"install \"{msiFileName}\" \"{uiDir}\"";
                                if (runtimeInstallerPath is not null)
                                {
                                    arguments += $" --runtime-installer \"{runtimeInstallerPath}\"";
                                }
                                if (!string.IsNullOrEmpty(msiHash))
                                {
                                    // Separators are stripped from the hash; for example,
                                    // "AB-CD:EF 01" becomes "ABCDEF01".
                                    arguments += $" --msi-hash {msiHash.Replace("-", "").Replace(":", "").Replace(" ", "")}";
                                }

                                // UseShellExecute is required for the runas verb, which requests
                                // elevation; a declined elevation prompt surfaces as a
                                // Win32Exception.
                                var processStartInfo = new ProcessStartInfo
                                {
                                    FileName = helperPath,
                                    Arguments = arguments,
                                    UseShellExecute = true,
                                    CreateNoWindow = true,
                                    Verb = "runas",
                                    WindowStyle = ProcessWindowStyle.Hidden
                                };
                                Log.Logger.Debug("Starting self update helper {Path} with args {Args}", processStartInfo.FileName, processStartInfo.Arguments);
                                if (Process.Start(processStartInfo) is null)
                                    throw new Win32Exception("Self-Update-Process is null");

                                Log.Logger.Information("Starting self update. Shutting down");
                                // Exits with code 0 as soon as the helper has started.
                                Environment.Exit(0);
                            }
                            catch (Win32Exception ex)
                            {
                                Log.Logger.Error(ex, "Could not start update-process");
                                // Removes only the runtime installer; the MSI stays so the user
                                // can keep it.
                                if (runtimeInstallerPath is not null) DeleteTempFile(runtimeInstallerPath);
                                // The dialog returns the clicked button. Only the mail button's
                                // text, compared ignoring case, continues to the save dialog.
                                if (HubDialogHelper
                                        .ShowTaskDialog(
                                            Resources.SettingsViewModel_InstallUpdate_Caption_UpdateProcess,
                                            Resources.SettingsViewModel_InstallUpdate_Heading_UpdateProcessFailed,
                                            Resources.SettingsViewModel_InstallUpdate_SendMailText,
                                            TaskDialogIcon.Information,
                                            [
                                                TaskDialogButton.Cancel,
                                                new TaskDialogCommandLinkButton(
                                                    Resources.SettingsViewModel_InstallUpdate_SendEMailButtonText,
                                                    Resources.SettingsViewModel_InstallUpdate_SendEMailButtonDesc,
                                                    true,
                                                    true)
                                            ],
                                            _parentWindow)
                                        .Text?.Equals(
                                            Resources.SettingsViewModel_InstallUpdate_SendEMailButtonText,
                                            StringComparison.InvariantCultureIgnoreCase) ?? false)
                                {
                                    var dialog = new VistaSaveFileDialog
                                    {
                                        Filter = "msi|*.msi", FileName = Path.GetFileName(msiFileName)
                                    };
                                    if (dialog.ShowDialog(_parentWindow).GetValueOrDefault())
                                    {
                                        // File.Move without overwrite fails on an existing target,
                                        // so a chosen existing file is deleted first.
                                        if (File.Exists(dialog.FileName)) File.Delete(dialog.FileName);
                                        File.Move(msiFileName, dialog.FileName);
                                        // Opens the formatted mail resource through the shell,
                                        // passing the saved path and the original download URL,
                                        // both URL-encoded.
                                        Process.Start(new ProcessStartInfo(string.Format(
                                            Resources.SettingsViewModel_InstallSelfUpdate_MailText,
                                            HttpUtility.UrlEncode(dialog.FileName),
                                            HttpUtility.UrlEncode(_selfUpdateUrl)))
                                        {
                                            UseShellExecute = true
                                        });
                                    }
                                }
                            }
                        }
                        else
                        {
                            Log.Logger.Warning(
                                $"The file at {helperSourcePath} could not be found or does not exist");
                            HubDialogHelper.ShowTaskDialog(
                                Resources.SettingsViewModel_InstallUpdate_Caption_UpdateProcess,
                                Resources.SettingsViewModel_InstallUpdate_Heading_UpdateProcessFailed,
                                string.Format(
                                    Resources
                                        .SettingsViewModel_InstallUpdate_Text_UpdateProcessFailed_NoUpdateFile,
                                    helperSourcePath),
                                TaskDialogIcon.Warning,
                                [TaskDialogButton.OK],
                                _parentWindow);
                        }
                    }
                    else
                    {
                        Log.Logger.Warning("The process path of the evdania-Hub could not be determined");
                        HubDialogHelper.ShowTaskDialog(
                            Resources.SettingsViewModel_InstallUpdate_Caption_UpdateProcess,
                            Resources.SettingsViewModel_InstallUpdate_Heading_UpdateProcessFailed,
                            Resources
                                .SettingsViewModel_InstallUpdate_Text_UpdateProcessFailed_ProcessPathEmpty,
                            TaskDialogIcon.Warning,
                            [TaskDialogButton.OK],
                            _parentWindow);
                    }
                }
                else
                {
                    Log.Logger.Warning("The process file of the evdania-Hub could not be found in the expected directory");
                    HubDialogHelper.ShowTaskDialog(
                        Resources.SettingsViewModel_InstallUpdate_Caption_UpdateProcess,
                        Resources.SettingsViewModel_InstallUpdate_Heading_UpdateProcessFailed,
                        Resources.SettingsViewModel_InstallUpdate_Text_UpdateProcessFailed_ProcessFileNotFound,
                        TaskDialogIcon.Warning,
                        [TaskDialogButton.OK],
                        _parentWindow);
                }
            }
            catch (Exception ex)
            {
                Log.Logger.Error(ex, "Could not install self update");
                HubDialogHelper.ShowTaskDialog(
                    Resources.SettingsViewModel_InstallUpdate_Caption_UpdateProcess,
                    Resources.SettingsViewModel_InstallUpdate_Heading_UpdateProcessFailed,
                    Resources.SettingsViewModel_InstallUpdate_Text_UpdateProcessFailed_UnexpectedError,
                    TaskDialogIcon.Warning,
                    [TaskDialogButton.OK],
                    _parentWindow);
            }
        else
        {
            Log.Logger.Warning(
                $"The downloaded file for the evdania-Hub self update does not exist anymore under the expected path : {msiFileName}");
            HubDialogHelper.ShowTaskDialog(
                Resources.SettingsViewModel_InstallUpdate_Caption_UpdateProcess,
                Resources.SettingsViewModel_InstallUpdate_Heading_UpdateProcessFailed,
                string.Format(Resources.SettingsViewModel_InstallUpdate_Text_UpdateProcessFailed_MsiFileNotFound,
                    msiFileName),
                TaskDialogIcon.Warning,
                [TaskDialogButton.OK],
                _parentWindow);
        }

        // Reached on every path that does not exit the process.
        SelfUpdateProgress = -1;
    }

    /// <summary>
    /// Deletes any earlier file at the target, downloads through the configured proxy settings
    /// while forwarding progress, and returns true when done. Any exception is logged, shown in a
    /// dialog and turned into false, so callers only need the result.
    /// </summary>
    private async Task<bool> DownloadFileAsync(string url, string fileName)
    {
        try
        {
            if (File.Exists(fileName)) File.Delete(fileName);

            using var client = new HttpClientDownloadWithProgress(url, fileName, default, _evdaniaHubConfig.ProxySettings!);
            // A null percentage is shown as 0.
            client.ProgressChanged += (totalFileSize, totalBytesDownloaded, percentage) =>
                SelfUpdateProgress = percentage ?? 0;
            await client.StartDownload();
            return true;
        }
        catch (Exception ex)
        {
            Log.Logger.Error(ex, "Could not download {Url} for self update", url);
            HubDialogHelper.ShowTaskDialog(Resources.Headline_Download, Resources.Title_Download_Fail,
                Resources.Desc_Download_Fail, TaskDialogIcon.Warning, [TaskDialogButton.OK],
                _parentWindow);
            return false;
        }
    }

    /// <summary>
    /// Picks the theme in the priority light, dark, system; with all three flags false nothing
    /// changes. Exactly one merged dictionary whose Source contains "Styles/Themes" and exactly one
    /// containing "HubColors" must exist, or Single throws. For the theme "Dark", the dictionaries
    /// added are ".../Styles/Themes/Dark.Blue.xaml" and "Styles/DarkHubColors.xaml".
    /// </summary>
    private void SetTheme()
    {
        var theme = string.Empty;
        if (_useLightTheme)
            theme = "Light";
        else if (_useDarkTheme)
            theme = "Dark";
        else if (_useSystemTheme) theme = WindowsThemeHelper.GetWindowsBaseColor();

        if (theme.IsNotNullOrEmpty())
        {
            var mergedDictionaries = System.Windows.Application.Current.Resources.MergedDictionaries;
            // Remove the current theme ResourceDictionaries
            mergedDictionaries.Remove(mergedDictionaries.Single(s =>
                s.Source.ToString().Contains("Styles/Themes")));
            mergedDictionaries.Remove(mergedDictionaries.Single(s =>
                s.Source.ToString().Contains("HubColors")));
            // Add the themed ResourceDictionaries
            mergedDictionaries.Add(
                new ResourceDictionary
                {
                    Source = new Uri("pack://application:,,,/MahApps.Metro;component/Styles/Themes/" + theme +
                                     ".Blue.xaml",
                        UriKind.RelativeOrAbsolute)
                }
            );
            mergedDictionaries.Add(new ResourceDictionary
            {
                Source = new Uri("Styles/" + theme + "HubColors.xaml",
                    UriKind.RelativeOrAbsolute)
            });
        }
    }

    /// <summary>
    /// Acts only in a non-administrator process. It relaunches its own executable elevated with
    /// "autostart true" or "autostart false" and blocks until that process exits, and a non-zero
    /// exit code shows a warning. When already running as administrator, this method does nothing.
    /// </summary>
    private void SetAutoStart(bool value)
    {
        if (!CliHelper.IsAdministrator())
        {
            var executingAssembly = Assembly.GetEntryAssembly();
            if (executingAssembly != null)
            {
                // Location can name the .dll of the entry assembly, so the extension is switched;
                // for example, "Hub.dll" becomes "Hub.exe".
                var assemblyPath = Path.ChangeExtension(executingAssembly.Location, ".exe");
                if (File.Exists(assemblyPath))
                {
                    var process = Process.Start(new ProcessStartInfo(assemblyPath,
                        $"autostart {(value ? "true" : "false")}") { UseShellExecute = true, Verb = "runas" });
                    if (process != null)
                    {
                        process.WaitForExit();
                        if (process.ExitCode != 0)
                        {
                            Log.Logger.Warning("Could not set autostart");
                            HubDialogHelper.ShowTaskDialog(Resources.Headline_Autostart,
                                Resources.Title_AutoStart_NotSet,
                                Resources.Desc_AutoStart_NotSet, TaskDialogIcon.Warning,
                                [TaskDialogButton.OK], _parentWindow);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Both handlers write the whole configuration to Config.json on each change.
    /// </summary>
    private void SubscribeToConfigChanges()
    {
        EvdaniaHubConfig.OtherSettings.PropertyChanged += OtherSettings_PropertyChanged;
        EvdaniaHubConfig.ProxySettings.PropertyChanged += ProxySettings_PropertyChanged;
    }

    /// <summary>
    /// Saves first, so the new language is on disk before any restart. A LanguageCode change then
    /// asks whether to restart. Choosing restart hides the tray icon, starts a new instance with
    /// "restart --source language" and exits this one.
    /// </summary>
    private void OtherSettings_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        EvdaniaHubConfig.SaveToFile(_settingsFilePath);
        if (e.PropertyName == "LanguageCode")
        {
            var prompt = HubDialogHelper.ShowTaskDialog(
                Resources.Headline_Language,
                Resources.Title_Language,
                Resources.Desc_Language, TaskDialogIcon.Information,
                new TaskDialogButtonCollection
                    {
                        { Resources.SettingsViewModel_OtherSettings_RebootDialog_RebootButtonText, true, true},
                        { Resources.SettingsViewModel_OtherSettings_RebootDialog_NotNowButtonText, true, true}
                    }, _parentWindow)
                .Text;
            // The dialog result text is compared exactly with the restart button's text.
            if (prompt == Resources.SettingsViewModel_OtherSettings_RebootDialog_RebootButtonText)
            {
                // Restart this program
                var executingAssembly = Assembly.GetEntryAssembly();
                if (executingAssembly != null)
                {
                    var assemblyPath = Path.ChangeExtension(executingAssembly.Location, ".exe");
                    if (File.Exists(assemblyPath))
                    {
                        WeakReferenceMessenger.Default.Send(new TaskbarIconVisibilityMessage(Visibility.Hidden));
                        var start = new ProcessStartInfo(assemblyPath, "restart --source language")
                        {
                            UseShellExecute = true
                        };
                        Log.Logger.Information("Starting new instance of hub with new language: {FileName}", start.FileName);
                        Process.Start(start);
                        Environment.Exit(0);
                    }
                    else
                        Log.Logger.Warning("Could not find own assembly to start at {Path}", assemblyPath);
                }
                else
                    Log.Logger.Warning("Could not restart, because assembly was not found");
            }
        }
    }

    private void ProxySettings_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        EvdaniaHubConfig.SaveToFile(_settingsFilePath);
    }

    /// <summary>
    /// Opens the most recently written file in the log directory with its associated program; any
    /// file there counts, not only logs. Problems are gathered into one text shown in a single
    /// warning dialog, and nothing is shown on success.
    /// </summary>
    private void ViewCurrentLog()
    {
        var logPath = Path.GetDirectoryName(Logger.LogFileName);
        var dialogText = new StringBuilder();
        if(logPath == null) logPath = "";
        var di = new DirectoryInfo(logPath);
        if (di is { Exists: true })
        {
            // MaxBy returns null for an empty folder, which the else branch reports.
            var newestFile = di.GetFiles().MaxBy(x => x.LastWriteTimeUtc);
            if (newestFile is not null)
            {
                try
                {
                    Process.Start(new ProcessStartInfo(newestFile.FullName)
                    {
                        UseShellExecute = true
                    });
                }
                catch (Exception ex)
                {
                    Log.Logger.Error(ex, "Could not open log file ({LogFileName}) in default program", newestFile.FullName);
                    // The exception message is added to the combined dialog text instead of
                    // opening a separate dialog.
                    dialogText.AppendLine(ex.Message);
                }
            }
            else
            {
                Log.Logger.Warning("No file was found in the {Directory} directory", di.FullName);
                dialogText.AppendLine(string.Format(Resources.NoFileInFolder, di.FullName));
            }
        }
        else
        {
            Log.Logger.Warning("The directory for log files could not be found. Expected: {FileName}", Logger.LogFileName);
            dialogText.AppendLine(string.Format(Resources.LogFileFolderNotFound, Logger.LogFileName));
        }

        var text = dialogText.ToString();
        if (!string.IsNullOrEmpty(text))
            HubDialogHelper.ShowTaskDialog(Resources.Dialog_Heading_LogFile,
                Resources.Dialog_Caption_LogFile, text, TaskDialogIcon.Warning, [TaskDialogButton.OK],
                _parentWindow);
    }

    /// <summary>
    /// Recursively deletes the Cache folder under the program data directory. A missing folder is
    /// skipped, and errors are only logged, with no dialog.
    /// </summary>
    private void ClearCache()
    {
        try
        {
            var cache = Path.Combine(SpecialPath.ProgramDataDir, "Cache");
            if (Directory.Exists(cache))
            {
                Log.Logger.Information("Clear cache at {Dir}", cache);
                Directory.Delete(cache, true);
            }
        }
        catch (Exception ex)
        {
            Log.Logger.Error(ex, "Could not clear cache");
        }
    }

    /// <summary>
    /// Item type for Languages.
    /// </summary>
    internal record HubLanguage(string LanguageName, string LanguageCode);
}
