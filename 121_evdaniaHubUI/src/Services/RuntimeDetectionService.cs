/*
 * Checks whether a .NET Desktop Runtime compatible with a required version is installed. It first
 * reads version-named folders under Program Files\dotnet\shared. If that finds no match or throws,
 * it asks dotnet.exe --list-runtimes instead. A failure in either source is logged and not
 * propagated. A version matches when it has the same major number and is not lower than the
 * required one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace evdania.Hub.UI.Services;

internal class RuntimeDetectionService : IRuntimeDetectionService
{
    private const string DesktopRuntimeName = "Microsoft.WindowsDesktop.App";

    public bool IsDesktopRuntimeInstalled(Version requiredVersion)
    {
        try
        {
            // ToList forces the lazy iterator here, so file-system exceptions it raises are caught
            // by this try.
            var sharedVersions = GetVersionsFromSharedFolder().ToList();
            Serilog.Log.Debug("Desktop runtimes found in shared folder: {Versions}", sharedVersions);
            if (sharedVersions.Any(installed => Satisfies(installed, requiredVersion)))
            {
                return true;
            }
        }
        catch (Exception e)
        {
            Serilog.Log.Warning(e, "Runtime detection via shared folder failed");
        }

        try
        {
            var cliVersions = GetVersionsFromDotnetCli().ToList();
            Serilog.Log.Debug("Desktop runtimes reported by dotnet --list-runtimes: {Versions}", cliVersions);
            return cliVersions.Any(installed => Satisfies(installed, requiredVersion));
        }
        catch (Exception e)
        {
            Serilog.Log.Warning(e, "Runtime detection via dotnet --list-runtimes failed");
            return false;
        }
    }

    private static bool Satisfies(Version installed, Version required)
    {
        // Example: a required 8.0.5 is met by 8.0.11, but not by 8.0.2 (lower) or 9.0.0 (different
        // major).
        return installed.Major == required.Major && installed >= required;
    }

    private static IEnumerable<Version> GetVersionsFromSharedFolder()
    {
        var sharedFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
            "dotnet", "shared", DesktopRuntimeName
        );

        if (!Directory.Exists(sharedFolder))
        {
            yield break;
        }

        foreach (var directory in Directory.EnumerateDirectories(sharedFolder))
        {
            // Folder names that are not plain version strings, such as ones with a prerelease
            // suffix, fail TryParse and are skipped.
            if (Version.TryParse(Path.GetFileName(directory), out var version))
            {
                yield return version;
            }
        }
    }

    private static IEnumerable<Version> GetVersionsFromDotnetCli()
    {
        var dotnetPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
            "dotnet", "dotnet.exe"
        );

        if (!File.Exists(dotnetPath))
        {
            return [];
        }

        var psi = new ProcessStartInfo(dotnetPath, "--list-runtimes")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            CreateNoWindow = true
        };
        using var process = Process.Start(psi);
        if (process == null)
        {
            return [];
        }

        // Output is read to the end before waiting, so a full output pipe cannot stall the child.
        // If the child has still not exited 10 seconds later, it is killed and no versions are
        // returned.
        var output = process.StandardOutput.ReadToEnd();
        if (!process.WaitForExit(10_000))
        {
            // CA1416 false positive: we're in a Windows-only WPF app (net10.0-windows)
#pragma warning disable CA1416
            process.Kill();
#pragma warning restore CA1416
            return [];
        }

        var versions = new List<Version>();
        foreach (var line in output.Split('\n'))
        {
            // Trim removes the carriage return left when CRLF output is split on '\n'.
            var trimmed = line.Trim();
            if (!trimmed.StartsWith(
                    DesktopRuntimeName + " ",
                    StringComparison.Ordinal
                ))
            {
                continue;
            }

            // A line such as "Microsoft.WindowsDesktop.App 8.0.11 [path]" splits so that parts[1]
            // holds the version.
            var parts = trimmed.Split(' ');
            if (parts.Length >= 2 && Version.TryParse(parts[1], out var version))
            {
                versions.Add(version);
            }
        }

        return versions;
    }
}
