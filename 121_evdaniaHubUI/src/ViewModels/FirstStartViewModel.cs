/*
 * Works out how the hub can reach the evdania site and reports the result to the view as four
 * mutually exclusive flags plus a testing flag. A connection test runs once on construction and
 * again through TestConnectionCommand; it tries a direct request, then the system default proxy,
 * then the manually configured proxy, stopping at the first success. Proxy settings are read from
 * the shared SettingsViewModel's EvdaniaHubConfig, which must be non-null before construction.
 * Connection states sent by other components through the messenger overwrite the same flags.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using evdania.Hub.UI.Util;
using evdania.Hub.UI.Util.Messages;
using evdania.Hub.UI.Util.ValidationRules;
using Serilog;

namespace evdania.Hub.UI.ViewModels;

internal class FirstStartViewModel : ObservableObject, IRecipient<ConnectionStateChangeMessage>
{
    private bool _isAutoProxyConnected;
    private bool _isCustomProxyConnected;
    private bool _isDirectlyConnected;
    private bool _isNotConnection;
    private bool _isTesting;
    private ProxySettings? _proxySettings;
    /// <summary>
    /// Shared settings object whose ProxySettings decide which test stages run in a manual test and
    /// which proxy GetProxyHttpClient builds.
    /// </summary>
    private SettingsViewModel _settingsViewModel;

    public FirstStartViewModel(SettingsViewModel settingsViewModel)
    {
        _settingsViewModel = settingsViewModel;
        // Runs in automatic mode, so all three stages may run; the call is not awaited and the
        // constructor continues at once.
        TestConnection();
        // The command can run when no proxy is chosen, when a manual proxy is enabled with a URL
        // and a port above zero, or when the default proxy is chosen.
        TestConnectionCommand = new RelayCommand(() => { TestConnection(false); },
            () => SettingsViewModel.UseNoProxy ||
                  (SettingsViewModel!.EvdaniaHubConfig!.ProxySettings!.UseProxy &&
                   SettingsViewModel.EvdaniaHubConfig.ProxySettings.Url.IsNotNullOrEmpty() &&
                   SettingsViewModel.EvdaniaHubConfig.ProxySettings.Port.IsGreaterThanZero()) ||
                  SettingsViewModel!.EvdaniaHubConfig!.ProxySettings!.UseDefaultProxy);
        OpenMoreInformationCommand = new RelayCommand(OpenHelpStartPage);
        // WeakReferenceMessenger keeps only weak references, so the registration does not keep
        // this instance alive.
        WeakReferenceMessenger.Default.RegisterAll(this);
    }

    /// <summary>
    /// Not assigned in this class, so it stays null until set from outside.
    /// </summary>
    public ICommand? CloseStartViewCommand { get; set; }

    public bool IsAutoProxyConnected
    {
        get => _isAutoProxyConnected;
        set => SetProperty(ref _isAutoProxyConnected, value);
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

    public bool IsTesting
    {
        get => _isTesting;
        set => SetProperty(ref _isTesting, value);
    }

    public ICommand? OpenMoreInformationCommand { get; set; }

    public SettingsViewModel SettingsViewModel
    {
        get => _settingsViewModel;
        set => SetProperty(ref _settingsViewModel, value);
    }

    public ICommand TestConnectionCommand { get; set; }

    /// <summary>
    /// UseShellExecute hands the URL to the shell so the default browser opens it; the language
    /// code is appended directly after the app parameter, and any failure is logged rather than
    /// rethrown.
    /// </summary>
    private void OpenHelpStartPage()
    {
        try
        {
            Process.Start(new ProcessStartInfo("https://evdania.de/itwhhelp.php?app=hub" +
                                               Properties.Settings.Default.LanguageCode + "&hid=start")
            {
                UseShellExecute = true
            });
        }
        catch (Exception e)
        {
            Log.Logger.Error(e, "Could not open help");
        }
    }

    /// <summary>
    /// The three stages run in order: direct, default proxy, manual proxy. With auto true each
    /// stage runs until one returns a success status; with auto false only the stage matching the
    /// chosen setting runs. A stage that throws or returns a non-success status falls through to
    /// the next, and if none succeeds the not-connected flag is set. IsTesting is cleared on every
    /// exit path. For example, in automatic mode a direct request that times out after 10 seconds,
    /// followed by a successful default-proxy request, sets IsAutoProxyConnected and turns on
    /// UseDefaultProxy.
    /// </summary>
    private async void TestConnection(bool auto = true)
    {
        IsTesting = true;
        // The one-second pause keeps the testing state visible before any result arrives.
        await Task.Delay(1000);
        // Captured here because GetProxyHttpClient reads this field and throws if it is still
        // null.
        _proxySettings = SettingsViewModel!.EvdaniaHubConfig!.ProxySettings;
        try
        {
            if (auto || (!auto && SettingsViewModel.UseNoProxy))
            {
                //jetzt direkt testen
                using HttpClient directClient = new();
                directClient.Timeout = TimeSpan.FromSeconds(10);
                HttpResponseMessage response = await directClient.GetAsync("https://evdania.de/");
                if (response.IsSuccessStatusCode)
                {
                    IsAutoProxyConnected = false;
                    IsCustomProxyConnected = false;
                    IsDirectlyConnected = true;
                    IsNotConnection = false;
                    IsTesting = false;
                    return;
                }
            }
        }
        catch (Exception e)
        {
            Log.Logger.Warning(e, "Not connected");
        }

        try
        {
            if (auto || (!auto && SettingsViewModel.EvdaniaHubConfig.ProxySettings.UseDefaultProxy))
            {
                //jetzt default Proxy testen
                using HttpClient directClient = new(new HttpClientHandler
                {
                    DefaultProxyCredentials = CredentialCache.DefaultCredentials, UseProxy = true
                });
                directClient.Timeout = TimeSpan.FromSeconds(10);
                HttpResponseMessage response = await directClient.GetAsync("https://evdania.de/");
                if (response.IsSuccessStatusCode)
                {
                    IsDirectlyConnected = false;
                    IsAutoProxyConnected = true;
                    IsCustomProxyConnected = false;
                    IsNotConnection = false;
                    // A successful automatic test also stores the default-proxy choice in the
                    // shared config.
                    SettingsViewModel.EvdaniaHubConfig.ProxySettings.UseDefaultProxy = true;
                    IsTesting = false;
                    return;
                }
            }
        }
        catch (Exception e)
        {
            Log.Logger.Warning(e, "Not connected");
        }

        try
        {
            if (auto || (!auto && SettingsViewModel.EvdaniaHubConfig.ProxySettings.UseProxy))
            {
                //jetzt den manuellen Proxy testen
                using HttpClient directClient = GetProxyHttpClient();
                HttpResponseMessage response = await directClient.GetAsync("https://evdania.de/");
                if (response.IsSuccessStatusCode)
                {
                    IsDirectlyConnected = false;
                    IsAutoProxyConnected = false;
                    IsCustomProxyConnected = true;
                    IsNotConnection = false;
                    IsTesting = false;
                    return;
                }
            }
        }
        catch (Exception e)
        {
            Log.Logger.Warning(e, "Not connected");
        }

        // Reached only when no stage returned early with a success.
        IsAutoProxyConnected = false;
        IsCustomProxyConnected = false;
        IsDirectlyConnected = false;
        IsNotConnection = true;
        IsTesting = false;
    }

    private HttpClient GetProxyHttpClient()
    {
        ArgumentNullException.ThrowIfNull(_proxySettings, nameof(_proxySettings));
        Http2Handler handler = new();
        if (_proxySettings.UseProxy)
        {
            handler.Proxy = new WebProxy(new Uri($"{_proxySettings.Url}:{_proxySettings.Port}"));
            handler.AutomaticDecompression = DecompressionMethods.All;
        }
        else
        {
            handler.AutomaticDecompression = DecompressionMethods.All;
        }

        if (!string.IsNullOrEmpty(_proxySettings.UserName) && !string.IsNullOrEmpty(_proxySettings.Password))
        {
            if (handler.Proxy != null)
            {
                handler.Proxy.Credentials = new NetworkCredential(_proxySettings.UserName, _proxySettings.Password);
            }
        }

        return new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(2) };
    }

    /// <summary>
    /// Maps an incoming connection state onto the flags so that exactly one is true; any unlisted
    /// value counts as not connected, and IsTesting is left unchanged.
    /// </summary>
    public void Receive(ConnectionStateChangeMessage message)
    {
        switch (message.Value)
        {
            case ConnectionState.DirectlyConnected:
                IsDirectlyConnected = true;
                IsAutoProxyConnected = false;
                IsCustomProxyConnected = false;
                IsNotConnection = false;
                break;
            case ConnectionState.AutoProxyConnected:
                IsDirectlyConnected = false;
                IsAutoProxyConnected = true;
                IsCustomProxyConnected = false;
                IsNotConnection = false;
                break;
            case ConnectionState.CustomProxyConnected:
                IsDirectlyConnected = false;
                IsAutoProxyConnected = false;
                IsCustomProxyConnected = true;
                IsNotConnection = false;
                break;
            case ConnectionState.NotConnected:
            default:
                IsDirectlyConnected = false;
                IsAutoProxyConnected = false;
                IsCustomProxyConnected = false;
                IsNotConnection = true;
                break;
        }
    }
}
