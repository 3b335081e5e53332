/*
 * Starts the WPF application. It registers the process with Windows for restart and hooks crash,
 * session-end and process-exit handlers before anything that can fail. It then applies the culture
 * from Config.json, builds the Autofac container, and exits at once when the IPC check finds
 * another instance. Next it migrates the user settings, assigns an update channel on first run and
 * repairs a null last-update-check value. Toast clicks arrive through HandleToastActivation, which
 * either stores a reminder or switches to the UI thread to show update info or the main window.
 * The session-ending handlers and CurrentDomain_ProcessExit share the IsShutdown flag, so toast
 * subscriptions are not disposed a second time when the process exits.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Autofac;
using CommunityToolkit.Mvvm.Messaging;
using evdania.Hub.UI.Services;
using evdania.Hub.UI.Util.Messages;
using evdania.Hub.UI.ViewModels;
using Evdania.Util.Core;
using Microsoft.Toolkit.Uwp.Notifications;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Reactive;
using Serilog;
using WinForms = System.Windows.Forms;

namespace evdania.Hub.UI;

public partial class App
{
    /// <summary>
    /// Passed as dwFlags to RegisterApplicationRestart; the name matches the Win32 flag that
    /// suppresses a restart after a reboot for updates.
    /// </summary>
    private const int RestartNoReboot = 8;
    /// <summary>
    /// Fallback culture, used when Config.json exists but cannot be read or names an unknown
    /// culture; it matches the OtherSettings default.
    /// </summary>
    private const string DefaultLanguageCode = "de";

    /// <summary>
    /// Win32 call that returns an HRESULT, where 0 means success; RegisterAppRecoveryAndRestart
    /// passes an empty command line, so a restarted process gets no extra arguments.
    /// </summary>
    [DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Unicode)]
    private static extern int RegisterApplicationRestart(string pwzCommandline, int dwFlags);

    /// <summary>
    /// Built once in the constructor and kept for the application's lifetime, so its singletons
    /// live as long as the app.
    /// </summary>
    public IContainer Services { get; }

    /// <summary>
    /// The cast holds because this class is the running Application object.
    /// </summary>
    public new static App Current => (App)Application.Current;

    /// <summary>
    /// Set by both session-ending handlers before Environment.Exit, so the ProcessExit handler that
    /// Exit raises returns without repeating the cleanup.
    /// </summary>
    public bool IsShutdown { get; set; }

    public App()
    {
        Log.Logger.Debug("Starting WPF application");
        RegisterAppRecoveryAndRestart();

        // Handlers are attached before the language, container and settings steps, so failures in
        // those steps still get logged.
        DispatcherUnhandledException += App_DispatcherUnhandledException;
        AppDomain.CurrentDomain.ProcessExit += CurrentDomain_ProcessExit;
        SystemEvents.SessionEnding += SystemEvents_SessionEnding;
        TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
        // The runtime terminates the process after this event, so the log is flushed here or the
        // fatal entry may be lost.
        AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler((_, args) =>
        {
            Log.Logger.Fatal((Exception)args.ExceptionObject, "Unhandled exception in evdania-Hub");
            Log.CloseAndFlush();
        });
        SessionEnding += App_SessionEnding;

        // Runs before any window is created, so culture-sensitive formatting in the UI picks up
        // the configured culture.
        LoadLanguage();

        WinForms.Application.EnableVisualStyles();
        Services = ConfigureServices();
        // A second instance leaves with exit code 0 before it touches any settings.
        IpcActivationService activationService = Services.Resolve<IpcActivationService>();
        if (!activationService.IsFirstInstance())
        {
            Log.Logger.Information("Stopping this instance, other instance will be started");
            Environment.Exit(0);
        }

        // Runs before the channel check, so a channel carried over by the upgrade is kept instead
        // of being randomized again.
        TrySettingsUpgrade();
        
        // -1 means no channel has been assigned yet. Random.Shared.Next(1, 100) yields 1 to 99
        // inclusive, and saving the value keeps it the same on later starts.
        if (UI.Properties.Settings.Default.Channel == -1)
        {
            UI.Properties.Settings.Default.Channel = Random.Shared.Next(1, 100);
            UI.Properties.Settings.Default.Save();
            Log.Logger.Information("Update channel: {Channel}", UI.Properties.Settings.Default.Channel);
        }

        // The value is read only to see whether reading it throws; on NullReferenceException it is
        // reset to the earliest DateTime and saved, so the next read succeeds.
        try
        {
            _ = UI.Properties.Settings.Default.LastUpdateCheck;
        }
        catch (NullReferenceException)
        {
            Log.Logger.Information("LastUpdateCheck was null, setting to min value");
            // ReSharper disable once AssignNullToNotNullAttribute
            UI.Properties.Settings.Default.LastUpdateCheck = DateTime.MinValue;
            UI.Properties.Settings.Default.Save();
        }

        // Subscribed last, so a toast click only runs once the container and settings are ready.
        ToastNotificationManagerCompat.OnActivated += HandleToastActivation;
    }

    /// <summary>
    /// Handles WPF's session end in the same way as SystemEvents_SessionEnding. It sets the flag
    /// first, disposes both toast subscriptions, and broadcasts a WindowsShutdownMessage through
    /// the weak messenger so receivers can react before the app stops.
    /// </summary>
    [SuppressMessage("ReSharper", "PossibleNullReferenceException")]
    private void App_SessionEnding(object sender, SessionEndingCancelEventArgs e)
    {
        IsShutdown = true;
        Log.Logger.Debug("SessionEnding");
        ToastNotificationService.ResetSubscription.Dispose();
        ToastNotificationService.ToastNotificationSubscription.Dispose();
        WeakReferenceMessenger.Default.Send(new WindowsShutdownMessage(Unit.Default));

        Log.Logger.Debug("Logoff or shutdown of pc with reason {Reason}. Stopping evdania-Hub", e.ReasonSessionEnding);

        // The order is shutdown, then flush, then Exit. Exit raises ProcessExit, which returns
        // early because IsShutdown is already true.
        Shutdown();
        Log.CloseAndFlush();
        Environment.Exit(0);
    }

    /// <summary>
    /// SetObserved marks the task exception as handled, then the process ends with exit code 0
    /// after the fatal entry is flushed.
    /// </summary>
    [SuppressMessage("ReSharper", "AssignmentInConditionalExpression")]
    [SuppressMessage("ReSharper", "PossibleNullReferenceException")]
    private void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
    {
        Log.Logger.Fatal(e.Exception, "Unhandled exception in evdania-Hub");
        Log.CloseAndFlush();
        e.SetObserved();

        Environment.Exit(0);
    }

    /// <summary>
    /// Load language, for example for DatePicker
    /// </summary>
    private void LoadLanguage()
    {
        // If the file is missing, the culture is left as it is rather than set to the fallback.
        // Any failure falls back to DefaultLanguageCode, including a null LanguageCode (the
        // CultureInfo constructor throws), a null OtherSettings, or a file that deserializes to
        // null.
        try
        {
            string settingsFilePath = Path.Combine(SpecialPath.ProgramSettingsDir, "Config.json");
            if (!File.Exists(settingsFilePath))
            {
                return;
            }

            EvdaniaHubCfg settings = EvdaniaHubCfg.LoadFromFile(settingsFilePath);
            CultureInfo.CurrentCulture = new CultureInfo(settings.OtherSettings.LanguageCode);
            CultureInfo.CurrentUICulture = CultureInfo.CurrentCulture;
        }
        catch (Exception exception)
        {
            Log.Logger.Warning(exception, "Could not load the configured language, falling back to {Language}", DefaultLanguageCode);
            CultureInfo.CurrentCulture = new CultureInfo(DefaultLanguageCode);
            CultureInfo.CurrentUICulture = CultureInfo.CurrentCulture;
        }
    }

    private static void RegisterAppRecoveryAndRestart()
    {
        // A failure is only logged; startup goes on without restart registration.
        try
        {
            int result = RegisterApplicationRestart(string.Empty, RestartNoReboot);
            if (result != 0)
            {
                // A nonzero result is the failing HRESULT, logged as is.
                Log.Logger.Warning("RegisterApplicationRestart failed with HRESULT {HResult}", result);
            }
        }
        catch (Exception exception)
        {
            Log.Logger.Warning(exception, "Could not register the application for restart");
        }
    }

    /// <summary>
    /// The SettingsUpgraded flag is saved together with the values that Upgrade brings over, so
    /// later starts return at the first check. Exceptions are logged and startup continues with
    /// whatever settings loaded.
    /// </summary>
    private static void TrySettingsUpgrade()
    {
        try
        {
            if (UI.Properties.Settings.Default.SettingsUpgraded)
            {
                return;
            }

            Log.Logger.Debug("Upgrade settings after upgrade");
            UI.Properties.Settings.Default.Upgrade();
            UI.Properties.Settings.Default.SettingsUpgraded = true;
            UI.Properties.Settings.Default.Save();

            Log.Logger.Information("Settings upgraded from previous version, channel {Channel}", UI.Properties.Settings.Default.Channel);
        }
        catch (Exception exception)
        {
            Log.Logger.Warning(exception, "Upgrade of settings failed");
        }
    }

    /// <summary>
    /// Registers three services as singletons, so every Resolve on this container returns the same
    /// instance of each.
    /// </summary>
    private IContainer ConfigureServices()
    {
        ContainerBuilder builder = new ContainerBuilder();
        builder.RegisterType<IpcActivationService>().SingleInstance();
        builder.RegisterType<SignatureService>().As<ISignatureService>().SingleInstance();
        builder.RegisterType<RuntimeDetectionService>().As<IRuntimeDetectionService>().SingleInstance();
        

        IContainer container = builder.Build();
        return container;
    }

    [SuppressMessage("ReSharper", "ImplicitlyCapturedClosure")]
    [SuppressMessage("ReSharper", "CollectionNeverQueried.Local")]
    private static void HandleToastActivation(ToastNotificationActivatedEventArgsCompat toastArgs)
    {
        // The toast's argument string is parsed into key/value pairs, and the keys "later" and
        // "show" pick the branch below.
        ToastArguments args = ToastArguments.Parse(toastArgs.Argument);

        Log.Logger.Debug("Toast-Args: {Args}", string.Join(", ", args));

        Windows.Foundation.Collections.ValueSet valueSet = toastArgs.UserInput;

        // A "later" click only stores a reminder and does not touch the UI, so it runs on the
        // calling thread.
        if (args.TryGetValue("later", out string toastKey))
        {
            SaveToastReminder(valueSet, toastKey);
        }
        else
        {
            // Invoke blocks until the UI thread has run the lambda; this is needed because
            // MainWindow and its DataContext belong to the dispatcher thread.
            Current.Dispatcher.Invoke(() =>
            {
                // We block near simultaneous toast notifications, if different parameters were used, this prevents a repeated toast notification in this case
                ToastNotificationService.PreventNextToast = true;
                if (args.TryGetValue("show", out string showKey))
                {
                    // With no window yet, the key is kept in ShowNow for pickup later instead of
                    // being dropped.
                    if (Current.MainWindow == null)
                    {
                        Log.Logger.Information("Set showkey to {ShowKey}", showKey);
                        ToastNotificationService.ShowNow = showKey;
                    }
                    else
                    {
                        MainViewModel? mainViewModel = ((FrameworkElement)Current.MainWindow)?.DataContext as MainViewModel;
                        if (mainViewModel != null)
                        {
                            Log.Logger.Debug("Show {ShowKey} update info", showKey);
                            mainViewModel.ShowUpdateInfo(showKey);
                        }
                        else
                        {
                            Log.Logger.Debug("ViewModel not set for toast notification");
                            ToastNotificationService.ShowNow = showKey;
                        }
                    }
                }
                else
                {
                    Log.Logger.Information("Showing main window from Toast");
                    // ForceWindow is set even when MainWindow is null; only the visibility change
                    // needs the window.
                    ToastNotificationService.ForceWindow = true;
                    if (Current.MainWindow != null)
                    {
                        Current.MainWindow.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        Log.Logger.Debug("MainWindow is null");
                    }
                }
            });
        }
    }

    /// <summary>
    /// Reads the "reminder" input and stores, under the toast's key, when the reminder is due.
    /// Example: "2" gives the value Ceil returns for a one-day step on UtcNow, plus 1 day; "3" adds
    /// 7 days; "4" gives DateTime.MaxValue; "1" and any other string use the Ceil value unchanged.
    /// Input that is missing or not a string stores nothing.
    /// </summary>
    private static void SaveToastReminder(Windows.Foundation.Collections.ValueSet userInput, string key)
    {
        if (userInput.TryGetValue("reminder", out object? reminderValue))
        {
            if (reminderValue is string reminderTime)
            {
                DateTime until = reminderTime switch
                {
                    "1" => DateTime.UtcNow.Ceil(TimeSpan.FromDays(1)),
                    "2" => DateTime.UtcNow.Ceil(TimeSpan.FromDays(1)).AddDays(1),
                    "3" => DateTime.UtcNow.Ceil(TimeSpan.FromDays(1)).AddDays(7),
                    "4" => DateTime.MaxValue,
                    _ => DateTime.UtcNow.Ceil(TimeSpan.FromDays(1))
                };

                // If the cache is null, nothing is added, but SaveCache is still called.
                ToastNotificationService.ToastNotificationCache?.TryAdd(key, until);
                ToastNotificationService.SaveCache();
            }
        }
    }

    /// <summary>
    /// Same steps as App_SessionEnding, for the Windows system event; both handlers are registered,
    /// and whichever runs first exits the process.
    /// </summary>
    private void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
    {
        Log.Logger.Debug("SessionEnding");
        IsShutdown = true;
        ToastNotificationService.ResetSubscription.Dispose();
        ToastNotificationService.ToastNotificationSubscription.Dispose();
        WeakReferenceMessenger.Default.Send(new WindowsShutdownMessage(Unit.Default));

        Log.Logger.Debug("Logoff or shutdown of pc with reason {Reason}. Stopping evdania-Hub", e.Reason);

        Shutdown();
        Log.CloseAndFlush();
        Environment.Exit(0);
    }

    /// <summary>
    /// Cleanup on an ordinary exit. The IsShutdown guard skips it when a session-ending handler
    /// already disposed the subscriptions and called Exit.
    /// </summary>
    private void CurrentDomain_ProcessExit(object? sender, EventArgs e)
    {
        if (IsShutdown)
        {
            return;
        }

        IsShutdown = true;
        Log.Logger.Debug("ProcessExit");

        // A disposal exception is logged at Verbose and ignored, so the log flush below always
        // runs.
        try
        {
            ToastNotificationService.ResetSubscription.Dispose();
            ToastNotificationService.ToastNotificationSubscription.Dispose();
        }
        catch (Exception exception)
        {
            Log.Logger.Verbose(exception, "Could not dispose toast subscriptions on process exit");
        }

        Log.Logger.Debug("ProcessExit completed");
        Log.CloseAndFlush();
    }

    /// <summary>
    /// e.Handled stays false, so the exception continues into WPF's default unhandled-exception
    /// path after it is logged.
    /// </summary>
    private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
    {
        Log.Logger.Fatal(e.Exception, "Unhandled exception in evdania-Hub");
        Log.CloseAndFlush();
    }
}
