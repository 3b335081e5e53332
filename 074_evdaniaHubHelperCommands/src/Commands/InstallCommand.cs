using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Security.Principal;
using Spectre.Console.Cli;

namespace evdania.Hub.Helper.Commands;

/// <summary>
///     Installs an update of the hub: checks the MSI against the hash the hub passed, installs the
///     .NET runtime first when an installer is given, runs the MSI and starts the hub again from its
///     folder with the outcome (<c>start --install-success … --msi-exit-code … --runtime-exit-code …</c>,
///     as the hub's start command reads them). Returns an <see cref="InstallReturnCode" />.
/// </summary>
public class InstallCommand : Command<InstallCommand.Settings>
{
    /// <summary>Windows Installer's codes for success and for success that needs a reboot.</summary>
    private static readonly int[] SuccessCodes = [0, 3010, 1641];

    public class Settings : CommandSettings
    {
        [CommandArgument(0, "<MSI>")] public string MsiPath { get; set; } = string.Empty;

        [CommandArgument(1, "<HUB_FOLDER>")] public string HubFolder { get; set; } = string.Empty;

        [CommandOption("--runtime-installer <PATH>")] public string? RuntimeInstaller { get; set; }

        [CommandOption("--msi-hash <HASH>")] public string? MsiHash { get; set; }
    }

    public override int Execute(CommandContext context, Settings settings)
    {
        try
        {
            if (!File.Exists(settings.MsiPath) || (settings.RuntimeInstaller is not null && !File.Exists(settings.RuntimeInstaller)))
                return (int)InstallReturnCode.InvalidArguments;

            if (!string.IsNullOrEmpty(settings.MsiHash) && !HashMatches(settings.MsiPath, settings.MsiHash))
                return (int)InstallReturnCode.MsiHashMismatch;

            if (!IsAdministrator())
                return (int)InstallReturnCode.NoAdmin;

            var runtimeExitCode = -1;
            if (settings.RuntimeInstaller is not null)
            {
                runtimeExitCode = Run(settings.RuntimeInstaller, "/install /quiet /norestart");
                if (Array.IndexOf(SuccessCodes, runtimeExitCode) < 0)
                {
                    StartHub(settings.HubFolder, $"--install-success false --runtime-exit-code {runtimeExitCode}");
                    return (int)InstallReturnCode.RuntimeInstallFailed;
                }
            }

            var msiExitCode = Run("msiexec", $"/i \"{settings.MsiPath}\" /qb- /norestart");
            var succeeded = Array.IndexOf(SuccessCodes, msiExitCode) >= 0;
            StartHub(settings.HubFolder,
                $"--install-success {(succeeded ? "true" : "false")} --msi-exit-code {msiExitCode} --runtime-exit-code {runtimeExitCode}");
            return (int)(succeeded ? InstallReturnCode.Success : InstallReturnCode.MsiExecFailed);
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e.Message);
            return (int)InstallReturnCode.UnhandledException;
        }
    }

    /// <summary>The hub passes the SHA-256 of the MSI as bare hex; the case does not matter.</summary>
    private static bool HashMatches(string path, string expectedHex)
    {
        using var stream = File.OpenRead(path);
        var actual = Convert.ToHexString(SHA256.HashData(stream));
        return string.Equals(actual, expectedHex.Trim(), StringComparison.OrdinalIgnoreCase);
    }

    private static bool IsAdministrator()
    {
        using var identity = WindowsIdentity.GetCurrent();
        return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
    }

    private static int Run(string fileName, string arguments)
    {
        using var process = Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false })
                            ?? throw new InvalidOperationException($"{fileName} could not be started.");
        process.WaitForExit();
        return process.ExitCode;
    }

    private static void StartHub(string hubFolder, string arguments) =>
        Process.Start(new ProcessStartInfo(Path.Combine(hubFolder, "evdania.Hub.UI.exe"), "start " + arguments)
        {
            UseShellExecute = true
        });
}
