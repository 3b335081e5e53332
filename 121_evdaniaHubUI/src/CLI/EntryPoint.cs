/*
 * Main sets up logging first and then picks a mode. With two or more arguments it hands off to
 * HubCli and returns that result unchanged. Otherwise it runs the desktop App on this thread and
 * returns 0 when the App exits normally, or -1 if it throws.
 */
using System.Reflection;
using Serilog;

namespace evdania.Hub.UI.CLI;

public class EntryPoint
{
    /// <summary>
    /// The desktop App runs on this thread, and Windows UI frameworks require a single-threaded
    /// apartment.
    /// </summary>
    [STAThread]
    public static int Main(string[] args)
    {
        InitializeLogger();
        // A single argument still starts the desktop app. Only two or more arguments reach the
        // command line.
        if (args is { Length: > 1 })
        {
            Log.Logger.Debug("Starting as cli app");
            return HubCli.Start(args);
        }

        Log.Logger.Debug("Starting as windows desktop app");
        try
        {
            var application = new App();
            application.InitializeComponent();
            application.Run();
            Log.Logger.Debug("App exited");
            // Flushes buffered log events before the process exit code is returned.
            Log.CloseAndFlush();
            return 0;
        }
        catch (Exception e)
        {
            // Log and return errorcode
            Log.Logger.Error(e, "Unhandled exception in app");
            Log.CloseAndFlush();
            return -1;
        }
    }
    
    private static void InitializeLogger()
    {
        Evdania.Logger.Serilog.Logger.UseSharedFile = true;
        Evdania.Logger.Serilog.Logger
            .InitializeFromCallingAssembly(new LoggerConfiguration()
                .Enrich.WithThreadId());
        // Makes the library's logger the global Serilog logger, so every Log.Logger call in the
        // CLI and the app writes to it.
        Log.Logger = Evdania.Logger.Serilog.Logger.Log;
        // Null when there is no entry assembly; the null is logged as is.
        var version = Assembly.GetEntryAssembly()?.GetName().Version;
        Log.Logger.Information("Starting version {Version}", version);
    }
}
