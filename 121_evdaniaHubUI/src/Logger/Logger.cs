using System.Reflection;
using Serilog;
using Evdania.Util.Core;

namespace Evdania.Logger.Serilog;

/// <summary>
/// The suite's Serilog logger: one log file per program in the product's log folder, named after
/// the assembly that initializes it (written from the hub, which sets it up at its start).
/// </summary>
public static class Logger
{
    /// <summary>Open the log file in shared mode, so that several processes write to it.</summary>
    public static bool UseSharedFile { get; set; }

    public static global::Serilog.ILogger Log { get; private set; } = global::Serilog.Core.Logger.None;

    public static string LogFileName { get; private set; } = string.Empty;

    public static void InitializeFromCallingAssembly(global::Serilog.LoggerConfiguration configuration)
    {
        var name = Assembly.GetCallingAssembly().GetName().Name;
        LogFileName = Path.Combine(SpecialPath.ProgramLogDir, name + ".log");
        Log = configuration
            .MinimumLevel.Debug()
            .WriteTo.File(LogFileName, shared: UseSharedFile,
                outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff} [{Level:u3}] ({ThreadId}) {Message:lj}{NewLine}{Exception}")
            .CreateLogger();
    }
}
