using Spectre.Console.Cli;

namespace evdania.Hub.Helper;

/// <summary>
///     The hub's helper (evdania.Hub.Helper.exe): the hub copies it to the temp folder and starts it
///     elevated with <c>install "&lt;msi&gt;" "&lt;hub folder&gt;" [--runtime-installer "&lt;exe&gt;"] [--msi-hash HEX]</c>
///     to update itself, then ends (written from the hub's self update, the only caller).
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        var app = new CommandApp();
        app.Configure(cfg => cfg.AddCommand<Commands.InstallCommand>("install"));
        return app.Run(args);
    }
}
