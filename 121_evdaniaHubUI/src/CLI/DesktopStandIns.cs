// Stand-ins for the Linux build of the hub's command line only (net8.0; the Windows build
// compiles the real classes). The WPF application, the single-instance service that talks to the
// window and the toast notifications (with their registration) need Windows: these stand-ins let the commands start here.
// The desktop window does not open; the commands that start it report that and fail.
using Evdania.Util.Core;
using Serilog;

namespace evdania.Hub.UI
{
    public class App
    {
        public void InitializeComponent()
        {
        }

        public int Run() =>
            throw new PlatformNotSupportedException("Die Oberfläche des Hubs läuft nur unter Windows.");
    }

    /// <summary>Toast notifications are registered only on Windows: here there is nothing to remove.</summary>
    public static class ToastNotificationManagerCompat
    {
        public static void Uninstall()
        {
        }
    }
}

namespace evdania.Hub.UI.Services
{
    public class IpcActivationService
    {
        public static void SkipCheck()
        {
        }

        public void SendCloseRequest() => Log.Logger.Warning("Could not find other instances");
    }

    internal static class ToastNotificationService
    {
        public static readonly string CacheDir = Path.Combine(SpecialPath.ProgramDataDir, "Cache");

        public static bool ForceWindow { get; set; }
    }
}
