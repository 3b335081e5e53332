using Spectre.Console.Cli;
using System;


namespace evdania.Hub.Helper.Commands;

/// <summary>
///     Enum containing the return codes for the Install command
/// </summary>
public enum InstallReturnCode
{
    /// <inheritdoc cref="MyStatus.Success" />
    Success = 0,
    /// <inheritdoc cref="MyStatus.Error" />
    Error = 1,
    /// <inheritdoc cref="MyStatus.InvalidArguments" />
    InvalidArguments = 2,
    /// <inheritdoc cref="MyStatus.UnhandledException" />
    UnhandledException = 3,
    /// <summary>
    ///     The program was not run with elevated privileges.
    /// </summary>
    NoAdmin = 4,
    /// <summary>
    ///     The program was not able to run the MSI installer properly.
    /// </summary>
    MsiExecFailed = 5,
    /// <summary>
    ///     The program was not able to install the .Net Runtime successfully.
    /// </summary>
    RuntimeInstallFailed = 6,
    /// <summary>
    ///     The program was not able to install the Hub MSI due to a hash mismatch.
    /// </summary>
    MsiHashMismatch = 7
}
