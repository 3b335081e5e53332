/*
 * Acts as the view model for the main window and its taskbar icon. The constructor loads the
 * config file, or writes a default one and turns on the first-start view. It then builds the data
 * service and the child view models, registers for the messenger messages, and starts the data
 * service and the named-pipe server. Finally it decides whether the window starts hidden. After
 * startup the class handles those messages, keeps AvailableUpdates equal to the size of two
 * data-service collections, and runs a two-second timer that updates the icon and tooltip from
 * that count. It must be constructed on a thread with a SynchronizationContext, because the timer
 * setup throws without one.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Humanizer;
using evdania.Hub.UI.CLI;
using evdania.Hub.UI.Properties;
using evdania.Hub.UI.Services;
using evdania.Hub.UI.Util;
using evdania.Hub.UI.Util.Messages;
using evdania.Hub.UI.Util.ValidationRules;
using evdania.Hub.UI.Views;
using Evdania.Util.Core;
using Serilog;
using System.Reactive.Linq;
using System.Globalization;
using System.Windows.Forms;

namespace evdania.Hub.UI.ViewModels
{
    using IoPath = System.IO.Path;

    internal partial class MainViewModel : ObservableObject, IRecipient<HubSelfUpdateMessage>,
        IRecipient<RunProductDetectionMessage>, IRecipient<OpenProxySettingsMessage>, IRecipient<TaskbarIconVisibilityMessage>,
        IRecipient<ShowChangelogWindowMessage>, IRecipient<ShowHubWindowMessage>, IDisposable, IRecipient<WindowsShutdownMessage>
    {
        #region Fields

        /// <summary>
        /// Config.json in the program settings directory: LoadSettings reads it when it exists and
        /// creates it with defaults when it does not.
        /// </summary>
        private readonly string _settingsFilePath =
            IoPath.Combine(SpecialPath.ProgramSettingsDir, "Config.json");

        private readonly HubDataService _hubDataService;
        private ApplicationViewModel _applicationViewModel;
        private int _availableUpdates;
        private ContactViewModel _contactViewModel;
        private FirstStartViewModel _firstStartViewModel;
        private ImageSource _iconImageSource;
        private Visibility _iconVisibility;
        private bool _isSelfUpdateAvailable;
        private RelayCommand _openHelpCommand;
        private RelayCommand _searchForUpdatesCommand;
        private int _selectedIndex;
        private string _selfUpdateBadge;
        private SettingsViewModel _settingsViewModel;
        private bool _showFirstStart;
        private RelayCommand _taskBarActivateIfOpenCommand;
        private RelayCommand _toggleExpertSettingsCommand;
        private UpdatesViewModel _updatesViewModel;
        private string _iconToolTipText;
        /// <summary>
        /// Started in the constructor after the data service and disposed only by ExitApplication.
        /// </summary>
        private readonly NamedPipeIpcServer _namedPipeServer;

        #endregion

        #region Ctor

        public MainViewModel(MainView window)
        {
            _iconToolTipText = "evdania-Hub";
            _iconImageSource = new BitmapImage(new Uri("pack://application:,,,/evdania.Hub.UI;component/Resources/Hub-Icon-Weiss.ico"));

            // Settings must load before the data service and child view models are built, because
            // both receive EvdaniaHubConfig.
            ParentWindow = window;
            MainDispatcher = ParentWindow.Dispatcher;

            // Settings must load before the data service and the view models are built, because
            // both take EvdaniaHubConfig; on first start this also sets ShowFirstStart, which the
            // hide check further down reads.
            LoadSettings();

            _hubDataService = new HubDataService(ParentWindow, EvdaniaHubConfig);
            WeakReferenceMessenger.Default.Register<HubSelfUpdateMessage>(this);
            WeakReferenceMessenger.Default.Register<OpenProxySettingsMessage>(this);
            WeakReferenceMessenger.Default.Register<ShowChangelogWindowMessage>(this);
            WeakReferenceMessenger.Default.Register<ShowHubWindowMessage>(this);
            WeakReferenceMessenger.Default.Register<TaskbarIconVisibilityMessage>(this);
            WeakReferenceMessenger.Default.Register<RunProductDetectionMessage>(this);
            WeakReferenceMessenger.Default.Register<WindowsShutdownMessage>(this);

            InitializeCommands();
            InitializeViewModels();
            InitializeUpdateBadge();
            InitializeUpdateIconAnimation();

            // The data service is started only after InitializeUpdateBadge has attached its
            // collection handlers, so collection changes caused by the first run also update
            // AvailableUpdates.
            _hubDataService.Start();

            // The pipe server is handed the data service that has just been started.
            _namedPipeServer = new NamedPipeIpcServer(_hubDataService);
            _namedPipeServer.Start();

            // If the toast cache is not accessible, the user is asked whether to repair its access
            // rights before startup continues.
            if (ToastNotificationService.NoAccessToCache)
            {
                HandleMissingToastCacheRights();
            }


            // A pending ShowNow key is shown once and then cleared, so the same update info does
            // not open again later.
            if (ToastNotificationService.ShowNow?.IsNotNullOrEmpty() == true)
            {
                ShowUpdateInfo(ToastNotificationService.ShowNow);
                ToastNotificationService.ShowNow = null;
            }

            // The window is hidden only when three things hold: no forced window, a config that
            // explicitly says ShowWindowOnAppStart is false, and no first start. With a null
            // config the comparison with false fails, so the window stays visible.
            if (!ToastNotificationService.ForceWindow &&
                     EvdaniaHubConfig?.OtherSettings.ShowWindowOnAppStart == false && !ShowFirstStart)
            {
                ParentWindow.Hide();
            }

            // Pushes a 0 into the toast trigger subject as the last startup step.
            ToastNotificationService.ToastNotificationTrigger.OnNext(0);
            Log.Logger.Debug("Startup complete");
        }

        #endregion

        #region ctsViewModel Properties

        public ApplicationViewModel ApplicationViewModel
        {
            get => _applicationViewModel;
            set => SetProperty(ref _applicationViewModel, value);
        }

        /// <summary>
        /// Gets or sets the amount of available updates.
        /// </summary>
        /// <value>The amount of update files.</value>
        public int AvailableUpdates
        {
            get => _availableUpdates;
            set => SetProperty(ref _availableUpdates, value);
        }

        public ContactViewModel ContactViewModel
        {
            get => _contactViewModel;
            set => SetProperty(ref _contactViewModel, value);
        }

        public ICommand ExitApplicationCommand { get; set; }

        public Dispatcher MainDispatcher { get; set; }

        public FirstStartViewModel FirstStartViewModel
        {
            get => _firstStartViewModel;
            set => SetProperty(ref _firstStartViewModel, value);
        }

        public ImageSource IconImageSource
        {
            get => _iconImageSource;
            set => SetProperty(ref _iconImageSource, value);
        }

        public IDisposable IconSubscription { get; set; }

        public Visibility IconVisibility
        {
            get => _iconVisibility;
            set => SetProperty(ref _iconVisibility, value);
        }

        /// <summary>
        /// Setting this also sets SelfUpdateBadge: "!" while true, null while false.
        /// </summary>
        public bool IsSelfUpdateAvailable
        {
            get => _isSelfUpdateAvailable;
            set
            {
                SetProperty(ref _isSelfUpdateAvailable, value);

                if (_isSelfUpdateAvailable)
                {
                    SelfUpdateBadge = "!";
                }
                else
                {
                    SelfUpdateBadge = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the model data of the evdania-Hub user settings.
        /// </summary>
        /// <value>The evdania hub config view model.</value>
        public EvdaniaHubCfg EvdaniaHubConfig { get; private set; }

        /// <summary>
        /// This command and the others defined with ??= are created on first access and reused
        /// after that.
        /// </summary>
        public ICommand OpenHelpCommand => _openHelpCommand ??= new RelayCommand(OpenHelp);

        /// <summary>
        /// Represents the parent window containing the <see cref="MainViewModel" />.
        /// </summary>
        /// <remarks>
        /// This property is used to store a reference to the parent <see cref="MainView" />
        /// instance that contains the current <see cref="MainViewModel" />.
        /// It can be used to access and manipulate the parent window from within the <see cref="MainViewModel" />
        /// class.
        /// </remarks>
        /// <value>
        /// The parent window.
        /// </value>
        public MainView ParentWindow { get; }

        public ICommand SearchForUpdatesCommand =>
            _searchForUpdatesCommand ??= new RelayCommand(SearchForUpdates);

        public int SelectedIndex
        {
            get => _selectedIndex;
            set => SetProperty(ref _selectedIndex, value);
        }

        public string SelfUpdateBadge
        {
            get => _selfUpdateBadge;
            set => SetProperty(ref _selfUpdateBadge, value);
        }

        public SettingsViewModel SettingsViewModel
        {
            get => _settingsViewModel;
            set => SetProperty(ref _settingsViewModel, value);
        }

        public ICommand ShowCommand { get; set; }

        public bool ShowFirstStart
        {
            get => _showFirstStart;
            set => SetProperty(ref _showFirstStart, value);
        }

        public ICommand TaskBarActivateIfOpenCommand =>
            _taskBarActivateIfOpenCommand ??= new RelayCommand(TaskBarActivateIfOpen);

        public ICommand ToggleExpertSettingsCommand =>
            _toggleExpertSettingsCommand ??= new RelayCommand(ToggleExpertSettings);

        public UpdatesViewModel UpdatesViewModel
        {
            get => _updatesViewModel;
            set => SetProperty(ref _updatesViewModel, value);
        }

        public string IconToolTipText
        {
            get => _iconToolTipText;
            set => SetProperty(ref _iconToolTipText, value);
        }

        #endregion

        #region ctsViewModel Methods

        /// <summary>
        /// Releases the data service and stops the icon timer subscription created in
        /// InitializeUpdateIconAnimation.
        /// </summary>
        public void Dispose()
        {
            _hubDataService.Dispose();
            IconSubscription?.Dispose();
        }

        public void Receive(HubSelfUpdateMessage message)
        {
            IsSelfUpdateAvailable = true;
        }

        public void Receive(OpenProxySettingsMessage message)
        {
            // Tab index 3 is the same index that the "open settings" button in ShowUpdateInfo
            // selects.
            SelectedIndex = 3;
        }

        public void Receive(ShowChangelogWindowMessage message)
        {
            // ShowUpdateInfo is async void, so Invoke returns once it reaches its first await on
            // the dispatcher thread. ShowNow is then cleared so the constructor path does not show
            // it a second time.
            MainDispatcher.Invoke(() => ShowUpdateInfo(message.Value));
            ToastNotificationService.ShowNow = null;
        }

        /// <summary>
        /// Makes the window visible, then repeatedly calls Show and sleeps 200 ms until the window
        /// reports IsLoaded or about two seconds have passed, which is roughly ten tries. It
        /// activates the window whether or not loading finished.
        /// </summary>
        public void Receive(ShowHubWindowMessage message)
        {
            if (ParentWindow.Visibility != Visibility.Visible)
            {
                ParentWindow.Visibility = Visibility.Visible;
            }

            var stopwatch = Stopwatch.StartNew();
            while (!ParentWindow.IsLoaded && stopwatch.Elapsed < 2.Seconds())
            {
                ParentWindow.Show();
                Thread.Sleep(200);
            }

            stopwatch.Stop();

            Log.Logger.Debug("Waited {Milliseconds}ms for window to be loaded", stopwatch.ElapsedMilliseconds);
            ParentWindow.Activate();
        }

        public void Receive(TaskbarIconVisibilityMessage message)
        {
            IconVisibility = message.Value;
        }

        /// <summary>
        /// Brings up the window and waits for it to load, then waits on a worker thread for up to
        /// two seconds for the update check to finish. It then looks up the update entry for
        /// showKey and shows it in a modal ProductUpdateView over an overlay. If no entry is found,
        /// it shows an information dialog instead and may switch to the settings tab.
        /// </summary>
        internal async void ShowUpdateInfo(string showKey)
        {
            Log.Logger.Debug("Show update info for {Key}", showKey);
            Log.Logger.Verbose("StackTrace: {StackTrace}", Environment.StackTrace);
            if (ParentWindow.Visibility != Visibility.Visible)
            {
                ParentWindow.Visibility = Visibility.Visible;
            }

            Log.Logger.Verbose("Starting parent window stopwatch");
            var stopwatch = Stopwatch.StartNew();
            // Same load wait as in Receive(ShowHubWindowMessage): calls Show every 200 ms, for at
            // most about two seconds.
            while (!ParentWindow.IsLoaded && stopwatch.Elapsed < 2.Seconds())
            {
                Log.Logger.Verbose("Speeding up window load by calling show again");
                ParentWindow.Show();
                Thread.Sleep(200);
            }

            stopwatch.Stop();

            Log.Logger.Debug("Waited {Milliseconds}ms for window to be loaded", stopwatch.ElapsedMilliseconds);

            //This is ugly, but we need to wait for the update check to complete before we can show the update info
            _ = await Task.Run(() => _hubDataService.UpdateCheckCompletedEvent.Wait(2.Seconds()));
            var updateInfo = _hubDataService.GetUpdateInfo(showKey);
            if (updateInfo == null)
            {
                Log.Logger.Warning("Could not find update-info to show {Key}", showKey);
                var header = Resources.MainViewModel_ShowUpdateInfo_Caption_UpdateInformation;
                var caption = Resources.MainViewModel_ShowUpdateInfo_Heading_UpdateInformationNotFound;
                // Only the part of the key before the first underscore is put into the message, so
                // a key such as "abc_def" is shown as "abc".
                var text =
                    string.Format(
                        Resources.MainViewModel_ShowUpdateInfo_Desc_UpdateInformationNotFound, showKey.Split("_").First());
                var icon = TaskDialogIcon.Information;
                var buttons = new TaskDialogButtonCollection
                {
                    TaskDialogButton.OK,
                    { Resources.MainViewModel_ShowUpdateInfo_Button_OpenSettings, true }
                };

                var showSettingsButton = HubDialogHelper.ShowTaskDialog(header, caption, text, icon, buttons, ParentWindow);
                // The custom button is recognised by comparing its text, ignoring case, with the
                // same resource string used to create it.
                if (showSettingsButton.Text?.Equals(Resources.MainViewModel_ShowUpdateInfo_Button_OpenSettings,
                        StringComparison.InvariantCultureIgnoreCase) == true)
                {
                    SelectedIndex = 3;
                }
                return;
            }

            // A failure to show the overlay is only logged, so the update window still opens.
            try
            {
                await ParentWindow.ShowOverlayAsync();
            }
            catch (Exception e)
            {
                Log.Logger.Warning(e, "Overlay for main window could not be shown");
            }

            var win = new ProductUpdateView
            {
                Owner = ParentWindow
            };

            // Each command closes the window before acting, so ShowDialog below returns before the
            // download starts or the homepage opens.
            var dc = new ProductUpdateViewModel
            {
                UpdateInfo = updateInfo.UpdateInfoDto,
                Icon = updateInfo.Icon,
                DownloadAndInstallCommand = new RelayCommand(() =>
                {
                    win.Close();
                    updateInfo.DownloadAndInstall();
                }),
                LaterCommand = new RelayCommand(() =>
                {
                    win.Close();
                }),
                OpenHomepageCommand = new RelayCommand(() =>
                {
                    if (updateInfo.UpdateInfoDto is not null)
                    {
                        Process.Start(new ProcessStartInfo(updateInfo.UpdateInfoDto.NewsUrl) { UseShellExecute = true });
                    }
                })
            };

            // When the data service reports a matching feature update with details, the same
            // dialog also offers that update.
            var serviceUpdate = _hubDataService.GetAvailableFeatureUpdate(updateInfo);
            if (serviceUpdate is not null && serviceUpdate.UpdateInfoDto is not null)
            {
                dc.IsServiceUpdateAvailable = true;
                // The version is built from Major, Minor and Revision only, so components 2, 5 and
                // 7 give "2.5.7".
                dc.ServiceUpdateVersion =
                    $"{serviceUpdate.UpdateInfoDto.NewestAvailableVersion.Major}.{serviceUpdate.UpdateInfoDto.NewestAvailableVersion.Minor}.{serviceUpdate.UpdateInfoDto.NewestAvailableVersion.Revision}";
                dc.ServiceUpdateNewsUrl = serviceUpdate.UpdateInfoDto.NewsUrl;
                dc.ServiceUpdateDownloadAndInstallMethod = () =>
                {
                    win.Close();
                    serviceUpdate.DownloadAndInstall();
                };
            }

            win.DataContext = dc;

            win.Topmost = true;
            // ShowDialog blocks until one of the commands or the user closes the window. Only then
            // is the overlay removed.
            win.ShowDialog();

            try
            {
                await ParentWindow.HideOverlayAsync();
            }
            catch (Exception e)
            {
                Log.Logger.Warning(e, "Overlay for main window could not be hidden");
            }
        }

        /// <summary>
        /// Disposes the pipe server, hides the icon and closes the window before Environment.Exit
        /// ends the process with code 0. Code after Exit never runs.
        /// </summary>
        internal void ExitApplication()
        {
            Log.Logger.Information("Exiting evdania-Hub via the '{ExitApplicationCommandName}'", nameof(ExitApplicationCommand));
            _namedPipeServer.Dispose();

            IconVisibility = Visibility.Hidden;
            var psw = ParentWindow;
            psw.Close();
            Environment.Exit(0);
        }

        /// <summary>
        /// Runs only when the user chooses Continue. An administrator process sets the cache
        /// directory rights directly. Otherwise the app starts a copy of itself with the runas verb
        /// and the cache-rights CLI command, and waits for it to exit. A missing process or a
        /// non-zero exit code shows an error dialog that names the cache directory.
        /// </summary>
        private void HandleMissingToastCacheRights()
        {
            var headx = Resources.MainViewModel_HandleMissingToastCacheRights_Caption;
            var captx = Resources.MainViewModel_HandleMissingToastCacheRights_Header;
            var textx = Resources.MainViewModel_HandleMissingToastCacheRights_Message;
            var iconx = TaskDialogIcon.Information;
            var buttonsx = new TaskDialogButtonCollection
            {
                TaskDialogButton.Continue,
                TaskDialogButton.Cancel
            };

            if (HubDialogHelper.ShowTaskDialog(headx, captx, textx, iconx, buttonsx, ParentWindow) == TaskDialogButton.Continue)
            {
                if (CliHelper.IsAdministrator())
                {
                    DirectoryHelper.SetDirectoryAccessRights(ToastNotificationService.CacheDir);
                    return;
                }

                // Takes the executing assembly path and swaps its extension for .exe, so a path
                // ending in .dll points at the matching executable.
                var exePath = IoPath.ChangeExtension(Assembly.GetExecutingAssembly().Location, ".exe");
                var sp = Process.Start(new ProcessStartInfo
                {
                    FileName = exePath,
                    Arguments = "cache-rights --set true",
                    Verb = "runas",
                    UseShellExecute = true
                });
                sp?.WaitForExit();

                if (sp is null || sp.ExitCode != 0)
                {
                    var header = Resources.MainViewModel_HandleMissingToastCacheRights_Failure_Caption;
                    var caption = Resources.MainViewModel_HandleMissingToastCacheRights_Failure_Heading;
                    var text =
                        string.Format(Resources.MainViewModel_HandleMissingToastCacheRights_Failure_Message, ToastNotificationService.CacheDir);
                    var icon = TaskDialogIcon.Error;
                    var buttons = new TaskDialogButtonCollection
                    {
                        TaskDialogButton.OK
                    };

                    HubDialogHelper.ShowTaskDialog(header, caption, text, icon, buttons, ParentWindow);
                }
            }
        }

        /// <summary>
        /// The RelayCommand attribute makes the MVVM toolkit generate a command property for this
        /// method. Any failure to open the link is logged rather than thrown.
        /// </summary>
        [RelayCommand]
        private void PrivacyLink()
        {
            try
            {
                Process.Start(new ProcessStartInfo("https://vendor.example/de/datenschutzerklaerung/") { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                Log.Logger.Error(ex, "Could not open privacy link");
            }
        }

        /// <summary>
        /// Every two seconds, on the captured context, sets the icon and tooltip from
        /// AvailableUpdates. For example, 3 formats the tooltip with 3 and "s", 1 formats it with 1
        /// and "", and 0 restores the plain icon and the no-updates text.
        /// </summary>
        private void InitializeUpdateIconAnimation()
        {
            var syncContext = SynchronizationContext.Current;
            // Throws when called off a thread with a SynchronizationContext, because ObserveOn
            // needs one to marshal the ticks.
            ArgumentNullException.ThrowIfNull(syncContext);

            var noUpdateImage = new BitmapImage(new Uri("pack://application:,,,/evdania.Hub.UI;component/Resources/Hub-Icon-Weiss.ico"));
            var updateImage = new BitmapImage(new Uri("pack://application:,,,/evdania.Hub.UI;component/Resources/Hub-Icon-Weiss-Update.ico"));

            // The subscription is kept so that Dispose can stop the timer.
            IconSubscription =
                Observable.Interval(TimeSpan.FromSeconds(2))
                    .ObserveOn(syncContext)
                    .Do(_ =>
                    {
                        if (AvailableUpdates > 0)
                        {
                            IconImageSource = updateImage;
                            IconToolTipText =
                                string.Format(Resources.TaskBarIcon_ToolTip_UpdatesAvailable, AvailableUpdates, AvailableUpdates > 1 ? "s" : "");
                        }
                        else
                        {
                            IconImageSource = noUpdateImage;
                            IconToolTipText = Resources.TaskBarIcon_ToolTip_NoUpdates;
                        }
                    }).Subscribe();
        }

        /// <summary>
        /// If the config file exists, it is loaded and both current cultures are set from its
        /// LanguageCode. Otherwise a default config is saved, the first-start view is turned on
        /// with tab index 1, and a FirstStartViewModel is built around its own SettingsViewModel,
        /// separate from the one made in InitializeViewModels.
        /// </summary>
        private void LoadSettings()
        {
            try
            {
                if (File.Exists(_settingsFilePath))
                {
                    EvdaniaHubConfig = EvdaniaHubCfg.LoadFromFile(_settingsFilePath);
                    CultureInfo.CurrentCulture = new CultureInfo(EvdaniaHubConfig.OtherSettings.LanguageCode);
                    CultureInfo.CurrentUICulture = CultureInfo.CurrentCulture;
                }
                else
                {
                    EvdaniaHubConfig = new EvdaniaHubCfg();
                    EvdaniaHubConfig.SaveToFile(_settingsFilePath);

                    ShowFirstStart = true;
                    SelectedIndex = 1;
                    FirstStartViewModel = new FirstStartViewModel(new SettingsViewModel(ParentWindow, EvdaniaHubConfig))
                    {
                        CloseStartViewCommand = new RelayCommand(() =>
                        {
                            ShowFirstStart = false;
                            // After the first-start view closes, tab 1 is selected only when there
                            // are no updates, so an update count that arrived meanwhile keeps the
                            // current tab.
                            if (AvailableUpdates == 0)
                            {
                                SelectedIndex = 1;
                            }
                        })
                    };
                }
            }
            catch (Exception e)
            {
                Log.Logger.Error(e, "Could not load settings");
                // On any failure the config that was already loaded or created is kept. Only if
                // none exists is a new default used, so later code never gets a null config from
                // this method.
                EvdaniaHubConfig ??= new EvdaniaHubCfg();
            }
        }

        #region ctsViewModel Initializations

        /// <summary>
        /// Both collections share one handler, so a change in either one recomputes the total.
        /// </summary>
        private void InitializeUpdateBadge()
        {
            _hubDataService.AvailablePatches.CollectionChanged += UpdateCollectionChanged;
            _hubDataService.AvailableFeatureUpdates.CollectionChanged += UpdateCollectionChanged;
        }

        private void UpdateCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Recomputes the total rather than adjusting it, so 2 patches and 1 feature update
            // give 3 no matter which event fired.
            AvailableUpdates = _hubDataService.AvailablePatches.Count + _hubDataService.AvailableFeatureUpdates.Count;
        }

        private void InitializeCommands()
        {
            ShowCommand = new RelayCommand(() =>
            {
                ShowMainWindow();
            });

            ExitApplicationCommand = new RelayCommand(() =>
            {
                ExitApplication();
            });
        }

        private void InitializeViewModels()
        {
            SettingsViewModel = new SettingsViewModel(ParentWindow, EvdaniaHubConfig);
            UpdatesViewModel = new UpdatesViewModel(_hubDataService);
            ContactViewModel = new ContactViewModel();
            ApplicationViewModel = new ApplicationViewModel(_hubDataService);
        }

        #endregion

        #region helpers

        /// <summary>
        /// Opens the "MainView".
        /// </summary>
        private void ShowMainWindow()
        {
            Log.Logger.Debug("Showing MainView via the '{ShowCommandName}'", nameof(ShowCommand));
            if (ParentWindow.Visibility == Visibility.Visible)
            {
                ParentWindow.Activate();
                ParentWindow.BringIntoView();
            }
            else
            {
                ParentWindow.Visibility = Visibility.Visible;
                ParentWindow.Activate();
            }
        }
        /// <summary>
        /// Searches for updates.
        /// </summary>
        private void SearchForUpdates()
        {
            _hubDataService.UpdateSearchTrigger.OnNext(-1);
        }
        /// <summary>
        /// Activates the main window if it is visible.
        /// </summary>
        private void TaskBarActivateIfOpen()
        {
            if (ParentWindow.Visibility == Visibility.Visible)
            {
                ParentWindow.Activate();
            }
        }
        /// <summary>
        /// Opens the helpfile depending on the chosen language.
        /// </summary>
        private void OpenHelp()
        {
            try
            {
                Process.Start(new ProcessStartInfo($"https://vendor.example/help.php?app=hub{EvdaniaHubConfig?.OtherSettings.LanguageCode}&hid=start")
                    { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                Log.Logger.Error(ex, "Could not open help");
            }
        }
        /// <summary>
        /// Toggles the expert settings in the settings view.
        /// </summary>
        private void ToggleExpertSettings()
        {
            if (SettingsViewModel != null)
            {
                SettingsViewModel.ShowExpertSettings = !SettingsViewModel.ShowExpertSettings;
            }
        }

        #endregion

        public void Receive(RunProductDetectionMessage message)
        {
            // Detection runs through the data service, with nothing else changed here.
            _hubDataService.ForceDetection();
        }

        /// <summary>
        /// Unlike ExitApplication, this closes and flushes the logger first, because
        /// Environment.Exit ends the process without returning. It does not dispose the pipe
        /// server.
        /// </summary>
        public void Receive(WindowsShutdownMessage message)
        {
            Log.Logger.Information("Hub is shutting down");
            Log.CloseAndFlush();

            IconVisibility = Visibility.Hidden;
            ParentWindow.Close();
            Environment.Exit(0);
        }

        #endregion
    }
}
