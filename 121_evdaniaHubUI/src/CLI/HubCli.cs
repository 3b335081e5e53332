/*
 * Command-line front end. Start launches the desktop App directly when -ToastActivated is present.
 * Otherwise Spectre.Console.Cli parses the arguments into one of seven commands, with install as
 * the default, and the command's result becomes the process exit code. Install relaunches itself
 * elevated when needed, runs an MSI or EXE silently, waits for it, and confirms the result against
 * the version recorded in the registry. Search asks a running hub over a named pipe and, on
 * timeout, starts the hub and retries. The remaining commands change autostart or cache-folder
 * rights, tear down toast integration, or run the App in-process.
 */
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;
using Humanizer;
using evdania.Hub.UI.Services;
using evdania.Hub.UI.Util;
using Microsoft.Toolkit.Uwp.Notifications;
using Serilog;
using Spectre.Console.Cli;
using Process = System.Diagnostics.Process;

namespace evdania.Hub.UI.CLI;

public class HubCli
{
    public static int Start(string[] args)
    {
        Log.Logger.Information(" Starting... Args: {Args}", args);
        // EntryPoint calls Start only with two or more arguments, so the flag arrives alongside at
        // least one other argument and may sit at any position.
        if (args.Contains("-ToastActivated"))
        {
            // This is the entry point for the application when it is started from a toast notification.
            // We create a new application and run it.
            var application = new App();
            application.InitializeComponent();
            application.Run();
            return 0;
        }
        
        var app = new CommandApp();
        app.Configure(cfg =>
        {
            cfg.AddCommand<InstallCommand>("install");
            cfg.AddCommand<SearchUpdateCommand>("search");
            cfg.AddCommand<AutoStartCommand>("autostart");
            cfg.AddCommand<StartCommand>("start");
            cfg.AddCommand<UninstallCommand>("uninstall");
            cfg.AddCommand<RestartCommand>("restart");
            cfg.AddCommand<CacheDirectoryRightsCommand>("cache-rights");
        });
        // Arguments that do not start with a command name are parsed as install's three positional
        // arguments, for example "setup.msi Product 1.2.3". The elevated relaunch in
        // InstallCommand depends on this.
        app.SetDefaultCommand<InstallCommand>();
        var exitCode = app.Run(args);
        Log.Logger.Information("Exit code: {ExitCode}", exitCode);
        return exitCode;
    }

    internal class AutoStartSettings : CommandSettings
    {
        /// <summary>
        /// Parsed by boolean type conversion, so the value is given as true or false.
        /// </summary>
        [CommandArgument(0, "<ENABLE/DISABLE>")]
        public bool Enable { get; set; }
    }
    
    internal class AutoStartCommand : Command<AutoStartSettings>
    {
        public override int Execute(CommandContext context, AutoStartSettings settings)
        {
            // Returns -1 when not elevated, without logging and without trying to elevate. Returns
            // -2 when the registry change throws.
            if (!CliHelper.IsAdministrator()) return -1;
            try
            {
                Log.Logger.Debug("Setting autostart in registry: {Settings}", settings.Enable);
                RegistryHelper.SetAutoStart(settings.Enable);
                return 0;
            }
            catch (Exception e)
            {
                Log.Logger.Warning(e, "Could not enable or disable autostart");
                return -2;
            }
        }
    }

    public class RestartSettings : CommandSettings
    {
        [CommandOption("--source")]
        public string? Source { get; set; }
    }

    public class RestartCommand : Command<RestartSettings>
    {
        public override int Execute([NotNull] CommandContext context, [NotNull] RestartSettings settings)
        {
            Log.Logger.Information("Restarted app with reason: {Source}", settings.Source);
            // Called before the App is constructed, so the activation service sees the skip when
            // the app starts.
            IpcActivationService.SkipCheck();
            var application = new App();
            application.InitializeComponent();
            application.Run();
            return 0;
        }
    }

    public class UninstallSettings : CommandSettings
    {
        [CommandOption("--source")]
        public string? Source { get; set; }
    }

    public class UninstallCommand : Command<UninstallSettings>
    {
        public override int Execute(CommandContext context, UninstallSettings settings)
        {
            Log.Logger.Warning("Uninstall from {Source}", settings.Source);
            // Asks the running instance to close, then removes the toast registration. Returns 0
            // even though no App is started here.
            new IpcActivationService().SendCloseRequest();
            Log.Logger.Information("Sending uninstall request to toast manager");
            ToastNotificationManagerCompat.Uninstall();
            Log.Logger.Information("Shutting app down");
            return 0;
        }
    }

    public class CacheDirectoryRightsCommand : Command<CacheDirectoryRightsCommand.CacheSettings>
    {
        public class CacheSettings : CommandSettings
        {
            [CommandOption("--set")] public bool Set { get; set; } = true;
        }

        public override int Execute(CommandContext context, CacheSettings settings)
        {
            Log.Logger.Information("Try to set rights for cache directory");

            // Changing directory rights needs elevation; returns -1 without trying.
            if (!CliHelper.IsAdministrator())
            {
                Log.Logger.Warning("Not running as admin");
                return -1;
            }
            
            DirectoryHelper.SetDirectoryAccessRights(ToastNotificationService.CacheDir);
            // Success is judged by re-reading the rights after setting them, so a set that
            // silently fails still returns 1.
            if (DirectoryHelper.CheckAccessRights(ToastNotificationService.CacheDir))
            {
                Log.Logger.Information("Successfully set rights for cache directory ");
                return 0;
            }

            Log.Logger.Warning("Failed to set rights for cache directory");
            return 1;
        }
    }

    public class StartSettings : CommandSettings
    {
        [CommandOption("--msi-exit-code")] public int MsiExitCode { get; set; } = -1;
        [CommandOption("--runtime-exit-code")] public int RuntimeExitCode { get; set; } = -1;
        [CommandOption("--install-success")] public bool? InstallSucceeded { get; set; }
        [CommandOption("--from-start")] public bool FromStart { get; set; }
    }

    public class StartCommand : Command<StartSettings>
    {
        public override int Execute(CommandContext context, StartSettings settings)
        {
            // A start-menu launch skips the temp-file cleanup and the install-result logging.
            if (settings.FromStart)
            {
                Log.Logger.Debug("Starting from start menu, force window");
                ToastNotificationService.ForceWindow = true;
                StartHub();
                return 0;
            }
            
            Log.Logger.Information("Starting after self update");
            // Removes a leftover helper executable from the temp folder before the hub starts.
            var helperFilename = Path.Combine(Path.GetTempPath(), "evdania.Hub.Helper.exe");
            if (File.Exists(helperFilename)) File.Delete(helperFilename);
            // Three outcomes. A missing flag logs a warning, true logs success, and false logs the
            // runtime code if one was given, else the MSI code. For example, "--install-success
            // false --runtime-exit-code 5" logs runtime failure 5 even if an MSI code is also
            // present.
            if (settings.InstallSucceeded.HasValue)
            {
                if (settings.InstallSucceeded.Value)
                    Log.Logger.Information("Installation succeeded");
                else
                {
                    if (settings.RuntimeExitCode != -1)
                    {
                        Log.Logger.Warning("Runtime installation failed. Exit code was {ExitCode}",
                            settings.RuntimeExitCode);
                    }
                    else
                    {
                        Log.Logger.Warning("Installation failed. Exit code was {ExitCode}", settings.MsiExitCode);
                    }
                }
            }
            else
                Log.Logger.Warning("Could not determine, if installation succeeded. Flag is missing in args");

            Log.Logger.Information("Starting hub version {@Version}", Assembly.GetEntryAssembly()?.GetName().Version);
            // The hub starts and 0 is returned whatever the install result was.
            StartHub();
            return 0;
        }

        private void StartHub()
        {
            // Set before the App is constructed.
            ToastNotificationService.ForceWindow = true;
            var application = new App();
            application.InitializeComponent();
            application.Run();
        }
    }

    internal class InstallSettings : CommandSettings
    {
        /// <summary>
        /// Three nullable positional arguments. A null or missing path ends in FileNotFound, and
        /// Version must parse as System.Version during the registry check.
        /// </summary>
        [CommandArgument(0, "<EXECUTABLE>")]
        public string? Path { get; set; }
        [CommandArgument(1, "<PRODUCT>")]
        public string? Product { get; set; }
        [CommandArgument(2, "<VERSION>")]
        public string? Version { get; set; }
    }
    
    internal class InstallCommand : Command<InstallSettings>
    {
        /// <summary>
        /// Values are powers of two, but each return yields a single value. The elevated path
        /// instead returns the child process's code as is.
        /// </summary>
        [Flags]
        internal enum InstallCliExitCodes
        {
            Success = 0,
            // Bad args
            InvalidArguments = 1,
            // Not Admin
            IsNotAdmin = 2,
            FileNotFound = 4,
            ProcessStartFailed = 8,
            // Exit code of the process given
            ProcessExitCode = 16,
            UnknownError = 32,
            InstallationCheckFailed = 64,
            SuccessRebootRequired = 128,
        }

        /// <summary>
        /// Windows Installer success codes: 0 is plain success, 3010 means a reboot is required,
        /// 1641 means a reboot was initiated. All three count as success.
        /// </summary>
        private const int MsiSuccess = 0;
        private const int MsiSuccessRebootRequired = 3010;
        private const int MsiSuccessRebootInitiated = 1641;
        public override int Execute(CommandContext context, InstallSettings settings)
        {
            // Thrown outside the try, so these are not converted to UnknownError.
            if (context is null) throw new ArgumentNullException(nameof(context));
            if (settings is null) throw new ArgumentNullException(nameof(settings));
            try
            { 
                // Without admin rights, the same executable is relaunched through the elevation
                // prompt and waited on. Its exit code becomes this command's result. Any
                // exception, such as a declined prompt, yields IsNotAdmin (2).
                if (!CliHelper.IsAdministrator())
                {
                    Log.Logger.Information("No admin rights, trying to elevate");
                    try
                    {
                        var assembly = Assembly.GetEntryAssembly();
                        ArgumentNullException.ThrowIfNull(assembly, nameof(assembly));
                       // For an apphost-launched .NET app the entry assembly's location is the
                       // .dll, so the extension is swapped to reach the executable. Only the three
                       // quoted values are passed, with no command name, so the child runs install
                       // as the default command.
                       var procStartInfo = new ProcessStartInfo(Path.ChangeExtension(assembly.Location, ".exe"), 
                           string.Join(" ", [QuoteArgument(settings.Path), QuoteArgument(settings.Product), QuoteArgument(settings.Version)]))
                       {
                           // The runas verb works only with shell execution.
                           Verb = "runas", UseShellExecute = true
                       };
                       Log.Logger.Information("Starting elevated process: {ProcessStartInfo} {Args}", procStartInfo.FileName, procStartInfo.Arguments);
                       var elevatedProcess = Process.Start(procStartInfo);
                       if (elevatedProcess is not null)
                       {
                           elevatedProcess.WaitForExit();
                           Log.Logger.Information("Elevated process exit code: {ExitCode}", elevatedProcess.ExitCode);
                           return elevatedProcess.ExitCode;
                       }
                       // Lands in the catch below and so returns IsNotAdmin.
                       throw new ArgumentNullException(nameof(elevatedProcess));
                    }
                    catch (Exception e)
                    {
                        Log.Logger.Error(e, "Failed to elevate");
                        return (int)InstallCliExitCodes.IsNotAdmin;
                    }
                }

                if (File.Exists(settings.Path))
                {
                    Log.Logger.Information("File found: {Path}", settings.Path);
                    var extension = Path.GetExtension(settings.Path);
                    // Compared in lower case, so ".MSI" also matches. Any other extension returns
                    // InvalidArguments (1).
                    switch (extension.ToLower())
                    {
                        case ".msi":
                            return InstallMsi(settings);
                        case ".exe":
                            return InstallExe(settings);
                        default:
                            Log.Logger.Error("Invalid file extension: {Extension}", extension);
                            return (int)InstallCliExitCodes.InvalidArguments;
                    }
                }
                Log.Logger.Error("File not found: {Path}", settings.Path);
                return (int)InstallCliExitCodes.FileNotFound;
            }
            catch (Exception exception)
            {
                Log.Logger.Fatal(exception, "Error installing from background");
                return (int)InstallCliExitCodes.UnknownError;
            }
        }

        /// <summary>
        /// Quotes one argument by Windows command-line rules. Backslashes in front of a quote are
        /// doubled and the quote is escaped. For example, a\"b becomes "a\\\"b", and null becomes
        /// "".
        /// </summary>
        private static string QuoteArgument(string? value)
        {
            var escaped = Regex.Replace(value ?? string.Empty, @"(\\*)""", @"$1$1\""");
            // Doubles trailing backslashes so they do not escape the closing quote: C:\dir\
            // becomes "C:\dir\\".
            escaped = Regex.Replace(escaped, @"(\\+)$", "$1$1");
            return $"\"{escaped}\"";
        }

        private int InstallExe(InstallSettings settings)
        {
            Log.Logger.Information("Installing EXE");
            // Runs the EXE directly with Windows Installer-style quiet and no-restart switches.
            var processInformation = new ProcessStartInfo(settings.Path!, "/qb- /norestart");
            Log.Logger.Information("Starting process: {ProcessStartInfo} {Args}", processInformation.FileName, processInformation.Arguments);
            var process = Process.Start(processInformation);

            if (process is null)
            {
                Log.Logger.Warning("Could not start process");
                return (int)InstallCliExitCodes.ProcessStartFailed;
            }
            process.WaitForExit();
            // Example: exit code 3010 logs a warning, passes the success filter and, if the
            // registry check passes, returns SuccessRebootRequired (128).
            var rebootRequired =  process.ExitCode is MsiSuccessRebootInitiated or MsiSuccessRebootRequired;
            if (rebootRequired)
                Log.Logger.Warning("Process exit code: {ExitCode} — reboot required to complete the installation", process.ExitCode);
            else
                Log.Logger.Information("Process exit code: {ExitCode}", process.ExitCode);

            // Any other code, such as 5, returns ProcessExitCode (16). The actual code appears
            // only in the log.
            if (process.ExitCode is not MsiSuccess and not MsiSuccessRebootInitiated and not MsiSuccessRebootRequired)
                return (int)InstallCliExitCodes.ProcessExitCode;
            Log.Logger.Information("Checking installation");
            if (CheckInstallation(settings))
            {
                Log.Logger.Information("Installation successful");
                return rebootRequired ? (int)InstallCliExitCodes.SuccessRebootRequired : (int)InstallCliExitCodes.Success;
            }
            Log.Logger.Warning("Installation failed");
            return (int)InstallCliExitCodes.InstallationCheckFailed;
        }

        /// <summary>
        /// Same exit-code handling and registry check as InstallExe; only the launch differs.
        /// msiexec /i installs the package, /qb- shows basic progress UI without modal dialogs, and
        /// /norestart suppresses an automatic restart.
        /// </summary>
        private int InstallMsi(InstallSettings settings)
        {
            Log.Logger.Information("Installing MSI");
            var processInformation = new ProcessStartInfo("msiexec", $"/i \"{settings.Path}\" /qb- /norestart")
            {
                UseShellExecute = true,
            };
            Log.Logger.Information("Starting msi with: {Arguments}", processInformation.Arguments);
            var process = Process.Start(processInformation);
            if (process is null)
            {
                Log.Logger.Error("Failed to start process");
                return (int)InstallCliExitCodes.ProcessStartFailed;
            }
            process.WaitForExit();
            var rebootRequired =  process.ExitCode is MsiSuccessRebootInitiated or MsiSuccessRebootRequired;
            if (rebootRequired)
                Log.Logger.Warning("MSI exit code: {ExitCode} — reboot required to complete the installation", process.ExitCode);
            else
                Log.Logger.Information("MSI exit code: {ExitCode}", process.ExitCode);

            if (process.ExitCode is not MsiSuccess and not MsiSuccessRebootInitiated and not MsiSuccessRebootRequired)
                return (int)InstallCliExitCodes.ProcessExitCode;
            if (CheckInstallation(settings))
            {
                Log.Logger.Information("Installation successful");
                return rebootRequired ? (int)InstallCliExitCodes.SuccessRebootRequired : (int)InstallCliExitCodes.Success;
            }
            Log.Logger.Warning("Installation failed");
            return (int)InstallCliExitCodes.InstallationCheckFailed;
        }
        
        private bool CheckInstallation(InstallSettings settings)
        {
            Log.Logger.Information("Checking installation for Version {Version} of {Product}",  settings.Version, settings.Product);
            // Throws on a null or unparsable version, or one with fewer than two parts. The throw
            // reaches Execute's catch and returns UnknownError (32).
            var version = System.Version.Parse(settings.Version!);
            // The registry lookup uses major.minor as its key, for example "2.5.1" gives "2.5".
            var key = version.ToString(2);
            if (!RegistryHelper.GetInstalledProductVersion(settings.Product!, key, out var installedVersion))
            {
                Log.Logger.Error("Could not determine installed version");
                return false;
            }
            if (installedVersion == settings.Version)
            {
                Log.Logger.Debug("Installed version matches");
                return true;
            }
            Log.Logger.Error("Version should be {Version} but is {InstalledVersion}", settings.Version, installedVersion);
            return false;
        }
    }

    internal class SearchUpdateCommand : AsyncCommand<SearchUpdateSettings>
    {
        [Flags]
        internal enum SearchUpdateCliExitCodes
        {
            /// <summary>
            /// Flags combine: both update kinds found gives 4 | 8 = 12.
            /// </summary>
            Success = 0,
            UpdateSearchFailed = 1,
            UnknownError = 2,
            ServiceUpdateAvailable = 4,
            FunctionalUpdateAvailable = 8,
        }

        public override async Task<int> ExecuteAsync(CommandContext context, SearchUpdateSettings settings)
        {
            return await ExcecureAsyncInternal(settings, 0);
        }

        /// <summary>
        /// tries counts restarts of the hub. Starting at 0, timeouts recurse with 1, 2 and 3. The
        /// fourth timeout starts the hub once more, waits, and returns UpdateSearchFailed. That is
        /// up to four requests and about a minute of waiting.
        /// </summary>
        private async Task<int> ExcecureAsyncInternal(SearchUpdateSettings settings, int tries)
        {
            Log.Logger.Information("Starting update search");
            try
            {
                // A fresh client is created for each attempt.
                var client = new NamedPipeIpcClient();

                Log.Logger.Debug("Sending request via named pipe");
                var result = await client.SearchForUpdatesAsync(new UpdateSearchRequest(settings.Application,
                    settings.Version, settings.Force));
                
                if (result.Successful)
                {
                    var response = result.Result;
                    // A successful result without a payload counts as UnknownError rather than
                    // success.
                    if (response == null)
                    {
                        Log.Logger.Error("Response is null");
                        return (int)SearchUpdateCliExitCodes.UnknownError;
                    }

                    var exitCode = SearchUpdateCliExitCodes.Success;
                    // Only counts above zero set a flag. For example, 2 functional and 0 service
                    // updates give 8.
                    if (response.FunctionUpdatesAvailable > 0)
                        exitCode |= SearchUpdateCliExitCodes.FunctionalUpdateAvailable;
                    if (response.ServiceUpdatesAvailable > 0)
                        exitCode |= SearchUpdateCliExitCodes.ServiceUpdateAvailable;
                    Log.Logger.Information(
                        "Update search complete. Found {FunctionUpdatesAvailable} functional updates and {ServiceUpdatesAvailable} service updates",
                        response.FunctionUpdatesAvailable, response.ServiceUpdatesAvailable);
                    return (int)exitCode;
                }

                // Only a timeout triggers starting the hub. Any other failed result, or a missing
                // assembly or executable, returns UpdateSearchFailed (1).
                if (result.Exception is TimeoutException)
                {
                    Log.Logger.Warning("Hub not running. Timeout occured");
                    var assembly = Assembly.GetEntryAssembly();
                    if (assembly is not null)
                    {
                        var executable = Path.ChangeExtension(assembly.Location, ".exe");
                        if (File.Exists(executable))
                        {
                            // Started with no arguments, so EntryPoint runs the desktop app. The
                            // process is not waited on; the fixed delay gives it time to start
                            // listening.
                            Process.Start(new ProcessStartInfo(executable)
                            {
                                UseShellExecute = true,
                            });
                            Log.Logger.Information("Starting process and waiting for Hub to start");
                            await Task.Delay(15.Seconds());

                            // ++tries increments before the call, so the next attempt sees the new
                            // count.
                            if (tries <= 2)
                                return await ExcecureAsyncInternal(settings, ++tries);

                            Log.Logger.Error("Could not find own executable");
                            return (int)SearchUpdateCliExitCodes.UpdateSearchFailed;
                        }

                        Log.Logger.Warning("Could not find own executable");
                    }
                    else
                    {
                        Log.Logger.Warning("Could not find own assembly");
                    }
                }

                return (int)SearchUpdateCliExitCodes.UpdateSearchFailed;
            }
            catch (Exception e)
            {
                // Exceptions, for example from starting the process, return UnknownError (2).
                Log.Logger.Error(e, "Could not finish update search");
                return (int)SearchUpdateCliExitCodes.UnknownError;
            }
        }
    }

    internal class SearchUpdateSettings : CommandSettings
    {
        /// <summary>
        /// The application is required; version and force are optional and passed unchanged into
        /// the update request.
        /// </summary>
        [CommandArgument(0, "<APPLICATION>")] public string Application { get; set; } = string.Empty;

        [CommandOption("-v|--version <VERSION>")]
        public string Version { get; set; } = string.Empty;

        [CommandOption("-f|--force")] public bool Force { get; set; }
    }
}
