/*
 * Installs a downloaded product package by relaunching the running executable elevated with its
 * "install" command, then reports the outcome to the user. Install serializes all calls through
 * one static semaphore and hands off to InstallInternal, which routes by file extension: ".zip"
 * files are extracted to a shared temp folder and their setup.exe is passed on, ".msi" files are
 * passed on directly, and anything else is only offered for saving. The child process's exit code
 * is mapped by ShowInstallationResult to a dialog, and a product-detection message is broadcast
 * first. When elevation fails, the user may move the package to a chosen path and open a prepared
 * message for an administrator.
 */
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using CommunityToolkit.Mvvm.Messaging;
using evdania.Hub.Service;
using static evdania.Hub.UI.CLI.HubCli.InstallCommand;
using evdania.Hub.UI.Properties;
using evdania.Hub.UI.Util;
using evdania.Hub.UI.Util.Messages;
using MahApps.Metro.Controls;
using Ookii.Dialogs.Wpf;
using Serilog;
using DialogResult = System.Windows.Forms.DialogResult;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using TaskDialogButton = System.Windows.Forms.TaskDialogButton;
using TaskDialogIcon = System.Windows.Forms.TaskDialogIcon;

namespace evdania.Hub.UI.Services;

/// <summary>
/// Service to install evdania products.
/// </summary>
public static class InstallService
{
    /// <summary>
    /// One slot shared by every caller of this static class, so at most one installation runs at a
    /// time and the others queue in WaitAsync.
    /// </summary>
    private static readonly SemaphoreSlim Semaphore = new(1, 1);

    /// <summary>
    /// Installed the downloaded evdania product.
    /// </summary>
    /// <param name="tempFilePath">The path to the downloaded item.</param>
    /// <param name="productInfoDto">The evdania product.</param>
    /// <param name="updateInfoDto">The update info, can be null.</param>
    /// <param name="parentWindow">The parent window.</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>A task to handle the async execution.</returns>
    internal static async Task Install(string tempFilePath, EvdaniaProductInfoDto productInfoDto, EvdaniaUpdateInfoDto? updateInfoDto, MetroWindow parentWindow, CancellationToken cancellationToken)
    {
        // Only logs that a wait is coming; the actual gate is WaitAsync below, so a stale count
        // here has no effect beyond the log line.
        if (Semaphore.CurrentCount == 0)
        {
            Log.Warning("Wait for other installation to finish");
        }
        // Cancellation only applies while waiting here, and then throws OperationCanceledException
        // without touching the semaphore; the token is not passed further, so a started
        // installation runs to the end.
        await Semaphore.WaitAsync(cancellationToken);
        try
        {
            // Each version part comes from the update info when present, otherwise from the
            // product's current released version, e.g. no update info and released 3.2.1 logs
            // "3.2.1"; the Revision field fills the Patch slot.
            Log.Information("Start installation of {Product} {Major}.{Minor}.{Patch}", productInfoDto.Name, updateInfoDto?.NewestAvailableVersion.Major ?? productInfoDto.CurrentReleasedVersion.Major, updateInfoDto?.NewestAvailableVersion.Minor ?? productInfoDto.CurrentReleasedVersion.Minor, updateInfoDto?.NewestAvailableVersion.Revision ?? productInfoDto.CurrentReleasedVersion.Revision);
            await InstallInternal(tempFilePath, productInfoDto, updateInfoDto, parentWindow);
        }
        finally
        {
            // Released in finally so a failing or throwing installation does not block every later
            // one.
            Semaphore.Release();
        }
    }

    /// <summary>
    /// Resolves the entry assembly path once and passes it down, because both installers relaunch
    /// that same program with the "install" command.
    /// </summary>
    private static async Task InstallInternal(string tempFilePath, EvdaniaProductInfoDto productInfoDto, EvdaniaUpdateInfoDto? updateInfoDto, MetroWindow parentWindow)
    {
        var appLocation = Assembly.GetEntryAssembly()?.Location;
        var extension = Path.GetExtension(tempFilePath);

        // Case-insensitive, so "Package.ZIP" takes the zip route too.
        if (extension.Equals(".zip", StringComparison.InvariantCultureIgnoreCase))
        {
            Log.Debug("Install from zip file");
            await InstallFromZip(tempFilePath, productInfoDto, updateInfoDto, parentWindow, appLocation);
        }
        else if (extension.Equals(".msi", StringComparison.InvariantCultureIgnoreCase))
        {
            Log.Debug("Install from msi file");
            await InstallFromMsi(tempFilePath, productInfoDto, updateInfoDto, parentWindow, appLocation);
        }
        else
        {
            Log.Warning("The downloaded file type of file {FileName} is not supported", tempFilePath);
            // Unsupported types are never run; the user is told the extension and then offered to
            // keep the file.
            HubDialogHelper.ShowTaskDialog(Resources.Headline_Install,
                Resources.Title_InstallFail,
                string.Format(Resources.Desc_InstallService_DownloadFileFormatNotSupported, Path.GetExtension(tempFilePath)),
                TaskDialogIcon.Information,
                [TaskDialogButton.OK],
                parentWindow);

            // If the save dialog is cancelled, the download stays at its temp path.
            SaveDownloadedFile(tempFilePath, parentWindow);
        }
    }

    /// <summary>
    /// Hands the .msi to the elevated "install" command, waits for it and shows the mapped result;
    /// failures to start lead to dialogs offering to save or forward the file.
    /// </summary>
    private static async Task InstallFromMsi(string tempFilePath, EvdaniaProductInfoDto productInfoDto, EvdaniaUpdateInfoDto? updateInfoDto, MetroWindow parentWindow, string? appLocation)
    {
        // The .msi route takes the product name and version only from the update info, so without
        // it nothing is started and the user sees a warning.
        if (updateInfoDto == null)
        {
            HubDialogHelper.ShowTaskDialog(Resources.Headline_Install, 
                Resources.Title_InstallFail, 
                Resources.Desc_InstallFail_UpdateDtoNull,  
                TaskDialogIcon.Warning,
                [TaskDialogButton.OK],
                parentWindow);
            Log.Error("No UpdateInfoDto. Could not start install of msi");
            return;
        }

        // With no known entry assembly location the method returns without starting anything and
        // without a dialog.
        if (appLocation != null)
        {
            // ChangeExtension points at the executable next to the entry assembly, e.g. "Hub.dll"
            // becomes "Hub.exe"; the arguments are "install", the quoted package path, the quoted
            // product name and the dotted version such as 2.4.1.
            var startInfo = new ProcessStartInfo(Path.ChangeExtension(appLocation, ".exe"))
            {
                Arguments = $"install \"{tempFilePath}\" \"{ProductNameHelper.GetName(updateInfoDto.Name, updateInfoDto.NewestAvailableVersion)}\" {updateInfoDto.NewestAvailableVersion.Major}.{updateInfoDto.NewestAvailableVersion.Minor}.{updateInfoDto.NewestAvailableVersion.Revision}",
                Verb = "runas",
                UseShellExecute = true
            };

            try
            {
                Log.Information("Starting installer with arguments: {Arguments}", startInfo.Arguments);
                // With shell execute, Process.Start may return null when no new process is
                // created, so there is no exit code to report.
                var proc = Process.Start(startInfo);
                if (proc == null)
                {
                    Log.Warning("Could not start installer");
                    return;
                }
                // Waits without a timeout; the exit code is read only after the child has ended.
                await proc.WaitForExitAsync();
                // The child's exit code is cast straight to the enum; values without a case fall
                // into the default branch of ShowInstallationResult.
                ShowInstallationResult((InstallCliExitCodes)proc.ExitCode, updateInfoDto.Name ?? productInfoDto.Name, parentWindow);
            }
            catch (System.ComponentModel.Win32Exception w32Ex)
            {
                // Reached when the elevated start fails, for example when the elevation prompt is
                // declined.
                Log.Warning(w32Ex, "Could not run installation process");
                var win32Result = HubDialogHelper.ShowTaskDialog(Resources.Headline_Install,
                    Resources.Title_InstallFail,
                    Resources.InstallService_Install_Fail_NoAdminRights,
                    TaskDialogIcon.Information,
                    [TaskDialogButton.Cancel, new TaskDialogCommandLinkButton(Resources.SettingsViewModel_InstallUpdate_SendEMailButtonText, Resources.SettingsViewModel_InstallUpdate_SendEMailButtonDesc)],
                    parentWindow);

                // The chosen button is identified by comparing its text with the resource string;
                // a null Text counts as Cancel.
                if (win32Result.Text?.Equals(Resources.SettingsViewModel_InstallUpdate_SendEMailButtonText,
                        StringComparison.InvariantCultureIgnoreCase) ?? false)
                {
                    var saveFileDialog = new VistaSaveFileDialog
                    {
                        Filter = "msi|*.msi",
                        FileName = Path.GetFileName(tempFilePath)
                    };
                    // ShowDialog returns a nullable bool; a null result is treated like cancel.
                    if (saveFileDialog.ShowDialog(parentWindow).GetValueOrDefault())
                    {
                        if (File.Exists(saveFileDialog.FileName))
                        {
                            // File.Move throws when the target exists, so an existing file the
                            // user chose to overwrite is removed first.
                            File.Delete(saveFileDialog.FileName);
                        }
                        var productName = updateInfoDto is not null
                            ? $"{ProductNameHelper.GetName(updateInfoDto.Name, updateInfoDto.NewestAvailableVersion)} {updateInfoDto.NewestAvailableVersion.Major}.{updateInfoDto.NewestAvailableVersion.Minor}.{updateInfoDto.NewestAvailableVersion.Revision}"
                            : $"{ProductNameHelper.GetName(productInfoDto.Name, productInfoDto.CurrentReleasedVersion)} {productInfoDto.CurrentReleasedVersion.Major}.{productInfoDto.CurrentReleasedVersion.Minor}.{productInfoDto.CurrentReleasedVersion.Revision}";
                        // Moving rather than copying means the temp file no longer exists after
                        // this point.
                        File.Move(tempFilePath, saveFileDialog.FileName);
                        // The resource is a format string taking the encoded product name and
                        // saved path; the result is opened through the shell by whichever handler
                        // is registered for it.
                        var mailProcessInfo =
                            new ProcessStartInfo(string.Format(Resources.InstallService_Install_MailTextAdmin,
                                System.Web.HttpUtility.UrlEncode(productName).Replace("+", "%20"),
                                System.Web.HttpUtility.UrlEncode(saveFileDialog.FileName)))
                            {
                                UseShellExecute = true
                            };
                        Process.Start(mailProcessInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Could not run installation process with unknown error");
                // Any other start failure offers an OK button plus a Save link; only Save keeps
                // the download.
                var unknownResult = HubDialogHelper.ShowTaskDialog(
                    Resources.Headline_Install, 
                    Resources.Title_InstallFailed, 
                    Resources.Desc_InstallFailed, 
                    TaskDialogIcon.Warning,
                    [TaskDialogButton.OK, new TaskDialogCommandLinkButton(Resources.ButtonText_Save)],
                    parentWindow);

                if (unknownResult.Text?.Equals(Resources.ButtonText_Save,
                        StringComparison.InvariantCultureIgnoreCase) ?? false)
                {
                    SaveDownloadedFile(tempFilePath, parentWindow);
                }
            }
        }

        return;
    }

    /// <summary>
    /// Extracts the archive to a fixed temp folder, finds setup.exe anywhere inside and runs it
    /// through the elevated "install" command; the outer catch turns any error not handled inside,
    /// including extraction failures, into a canceled-installation dialog.
    /// </summary>
    private static async Task InstallFromZip(string tempFilePath, EvdaniaProductInfoDto productInfoDto, EvdaniaUpdateInfoDto? updateInfoDto, MetroWindow parentWindow, string? appLocation)
    {
        try
        {
            // The folder name is fixed, so every zip installation reuses and overwrites the same
            // location.
            var tempFolder = Path.Combine(Path.GetTempPath(), "EvdaniaHub");
            Log.Verbose("Temp folder is {TempFolder}", tempFolder);
            if (Directory.Exists(tempFolder))
            {
                Log.Debug("Deleting temp folder {TempFolder}", tempFolder);
                // ExtractToDirectory throws when a file to extract already exists, so leftovers
                // from an earlier run are removed first.
                Directory.Delete(tempFolder, recursive: true);
            }
            Log.Debug("Extracting zip file {TempFilePath} to {TempFolder}", tempFilePath, tempFolder);
            ZipFile.ExtractToDirectory(tempFilePath, tempFolder);
            Log.Verbose("Zip file extracted");

            // Searches subfolders too; if several setup.exe files exist, the first one returned is
            // used.
            var setupFiles = Directory.GetFiles(tempFolder, "setup.exe", SearchOption.AllDirectories);
            
            if (setupFiles.Any())
            {
                Log.Debug("Found setup.exe in {TempFolder}", tempFolder);
                string? setupFile = setupFiles.First();
                // Path.ChangeExtension returns null for a null path, so an unknown entry assembly
                // location ends up as an ArgumentNullException handled by the outer catch.
                var exePath = Path.ChangeExtension(appLocation, ".exe");
                ArgumentNullException.ThrowIfNull(exePath);
                // The product name is taken with the released version and already wrapped in
                // quotes, while the version parts prefer the update info, e.g. name Foo with
                // update 2.1.0 gives "Foo" 2.1.0; it is therefore inserted unquoted in the
                // arguments below.
                var fullProductName = $"\"{ProductNameHelper.GetName(productInfoDto.Name, productInfoDto.CurrentReleasedVersion)}\" {updateInfoDto?.NewestAvailableVersion.Major ?? productInfoDto.CurrentReleasedVersion.Major}.{updateInfoDto?.NewestAvailableVersion.Minor ?? productInfoDto.CurrentReleasedVersion.Minor}.{updateInfoDto?.NewestAvailableVersion.Revision ?? productInfoDto.CurrentReleasedVersion.Revision}";
                Log.Information("Installing {FullProductName} from {SetupFile}", fullProductName, setupFile);
                var startInfo = new ProcessStartInfo(exePath)
                {
                    Arguments = $"install \"{setupFile}\" {fullProductName} ",
                    Verb = "runas",
                    UseShellExecute = true
                };
                try
                {
                    Log.Information("Starting installation process with elevated rights");
                    var proc = Process.Start(startInfo);
                    // Unlike the .msi route, a process that cannot be created here is reported to
                    // the user with a dialog.
                    if (proc == null)
                    {
                        Log.Error("Could not start the installation process with elevated rights");
                        HubDialogHelper.ShowTaskDialog(Resources.Headline_Install,
                            Resources.Title_InstallFail,
                            Resources.Desc_Install_Failed,
                            TaskDialogIcon.Warning,
                            [TaskDialogButton.OK],
                            parentWindow);
                        return;
                    }
                    Log.Debug("Waiting for installation process to exit");
                    await proc.WaitForExitAsync();
                    // The update info's name is preferred for the message and the product's name
                    // is the fallback.
                    ShowInstallationResult((InstallCliExitCodes) proc.ExitCode, updateInfoDto?.Name ?? productInfoDto.Name, parentWindow);
                    // The extracted folder is left in place on this and the following returns; the
                    // next zip installation clears it before extracting.
                    return;
                }
                catch (System.ComponentModel.Win32Exception w32Ex)
                {
                    // Same elevation-failure handling as for .msi, but the save dialog filters for
                    // zip and the archive itself is moved.
                    Log.Error(w32Ex, "Could not start process elevated");
                    var win32Result = HubDialogHelper.ShowTaskDialog(Resources.Headline_Install,
                        Resources.Title_InstallFail,
                        Resources.InstallService_Install_Fail_NoAdminRights,
                        TaskDialogIcon.Information,
                        [TaskDialogButton.Cancel, new TaskDialogCommandLinkButton(Resources.SettingsViewModel_InstallUpdate_SendEMailButtonText, Resources.SettingsViewModel_InstallUpdate_SendEMailButtonDesc)],
                        parentWindow);

                    if (win32Result.Text?.Equals(Resources.SettingsViewModel_InstallUpdate_SendEMailButtonText,
                            StringComparison.InvariantCultureIgnoreCase) ?? false)
                    {
                        var saveFileDialog = new VistaSaveFileDialog
                        {
                            Filter = "zip|*.zip",
                            FileName = Path.GetFileName(tempFilePath)
                        };
                        if (saveFileDialog.ShowDialog(parentWindow).GetValueOrDefault())
                        {
                            if (File.Exists(saveFileDialog.FileName))
                            {
                                File.Delete(saveFileDialog.FileName);
                            }
                            Log.Information("Moving zip file to {FileName}", saveFileDialog.FileName);
                            File.Move(tempFilePath, saveFileDialog.FileName);
                            var mailProcessInfo =
                                new ProcessStartInfo(string.Format(Resources.InstallService_Install_MailTextAdmin, System.Web.HttpUtility.UrlEncode(fullProductName).Replace("+", "%20"), System.Web.HttpUtility.UrlEncode(saveFileDialog.FileName)))
                                {
                                    UseShellExecute = true
                                };
                            Process.Start(mailProcessInfo);
                        }
                    }

                    return;
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Could not start process elevated with unknown error");
                    // Unlike the .msi route, an unknown start error offers no way to save the
                    // download.
                    HubDialogHelper.ShowTaskDialog(Resources.Headline_Install,
                        Resources.Title_InstallFail,
                        Resources.Desc_Install_FailedUnknownError, 
                        TaskDialogIcon.Warning, 
                        [TaskDialogButton.OK], 
                        parentWindow);

                    return;
                }
            }
            else
            {
                Log.Error("No setup.exe found in downloaded zip");
                // The Copy link is the only choice that keeps the download; with OK the archive
                // stays in the temp path.
                var noSetupFoundInZipResult =
                    HubDialogHelper.ShowTaskDialog(Resources.Headline_Install, Resources.Title_InstallFailed,
                        Resources.Desc_Install_FailedNoSetupExeFound, TaskDialogIcon.Error,
                        [TaskDialogButton.OK, new TaskDialogCommandLinkButton(Resources.ButtonText_Copy)],
                        parentWindow);
                
                if (noSetupFoundInZipResult.Text?.Equals(Resources.ButtonText_Copy,
                        StringComparison.InvariantCultureIgnoreCase) ?? false)
                {
                    Log.Information("Save downloaded file from {TempFilePath}", tempFilePath);
                    // Moves the archive out first, then removes the extracted folder.
                    SaveDownloadedFile(tempFilePath, parentWindow);
                    // A failed delete is only logged, since the install has already failed and the
                    // next run clears the folder anyway.
                    try
                    {
                        if (Directory.Exists(tempFolder))
                        {
                            Directory.Delete(tempFolder, recursive: true);
                        }
                    }
                    catch (Exception e)
                    {
                        Log.Warning(e, "Could not delete temp folder {Path}", tempFolder);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Catches extraction errors and the null exe path; process start errors are handled by
            // the inner catches.
            Log.Error(ex, "Unexpected error while extracting or installing exe");
            HubDialogHelper.ShowTaskDialog(Resources.Headline_Install, 
                Resources.Title_InstallFail_Canceled, 
                Resources.Desc_InstallFail_UnexpectedError, 
                TaskDialogIcon.Warning, 
                [TaskDialogButton.OK], 
                parentWindow);
        }
    }
    
    /// <summary>
    /// Maps each exit code of the install command to dialog text, header and icon, every text
    /// formatted with the product name.
    /// </summary>
    private static void ShowInstallationResult(InstallCliExitCodes exitCode, string name, MetroWindow parentWindow)
    {
        string text;
        string header;
        TaskDialogIcon icon;
        switch (exitCode)
        {
            case InstallCliExitCodes.Success:
                text = string.Format(Resources.InstallationResult_Text_Success, name);
                header = Resources.InstallationResult_Header_Success;
                icon = TaskDialogIcon.Information;
                break;
            case InstallCliExitCodes.SuccessRebootRequired:
                // Success text followed by a blank line and the reboot notice.
                text = string.Format(Resources.InstallationResult_Text_Success, name) + Environment.NewLine + Environment.NewLine + Resources.InstallationResult_Text_RebootRequired;
                header = Resources.InstallationResult_Header_Success;
                icon = TaskDialogIcon.Information;
                break;
            // Bad arguments to the install command are shown as an unexpected error.
            case InstallCliExitCodes.InvalidArguments:
                text = string.Format(Resources.InstallationResult_Text_UnexpectedError, name);
                header = Resources.InstallationResult_Header_Failed;
                icon = TaskDialogIcon.Error;
                break;
            case InstallCliExitCodes.IsNotAdmin:
                text = string.Format(Resources.InstallationResult_Text_IsNotAdmin, name);
                header = Resources.InstallationResult_Header_Failed;
                icon = TaskDialogIcon.ShieldErrorRedBar;
                break;
            case InstallCliExitCodes.FileNotFound:
                text = string.Format(Resources.InstallationResult_Text_FileNotFound, name);
                header = Resources.InstallationResult_Header_Failed;
                icon = TaskDialogIcon.Warning;
                break;
            case InstallCliExitCodes.ProcessStartFailed:
                text = string.Format(Resources.InstallationResult_Text_ProcessStartFailed, name);
                header = Resources.InstallationResult_Header_Failed;
                icon = TaskDialogIcon.Warning;
                break;
            case InstallCliExitCodes.ProcessExitCode:
                text = string.Format(Resources.InstallationResult_Text_ProcessUnexpectedError, name);
                header = Resources.InstallationResult_Header_Failed;
                icon = TaskDialogIcon.Warning;
                break;
            case InstallCliExitCodes.UnknownError:
                text = string.Format(Resources.InstallationResult_Text_UnknownError, name);
                header = Resources.InstallationResult_Header_Failed;
                icon = TaskDialogIcon.Error;
                break;
            case InstallCliExitCodes.InstallationCheckFailed:
                // Case-sensitive check on the name; names containing "KOSTRA" are reported as a
                // plain success.
                if (name.Contains("KOSTRA"))
                {
                    text = string.Format(Resources.InstallationResult_Text_Success, name);
                    header = Resources.InstallationResult_Header_Success;
                    icon = TaskDialogIcon.Information;
                }
                else
                {
                    // Other names get the check-failed text, but still with the success header and
                    // the information icon.
                    text = string.Format(Resources.InstallationResult_Text_InstallationCheckFailed, name);
                    header = Resources.InstallationResult_Header_Success;
                    icon = TaskDialogIcon.Information;
                }
                break;
            default:
                // Covers any exit code the enum does not name, including raw casts of unknown
                // values.
                text = string.Format(Resources.InstallationResult_Text_Default, name);
                header = Resources.InstallationResult_Header_Failed;
                icon = TaskDialogIcon.Warning;
                break;
        }

        // Sent for every exit code and before the dialog, asking product detection to run again.
        WeakReferenceMessenger.Default.Send(new RunProductDetectionMessage(true));
        
        // The header is used both as the window caption and as the main instruction.
        HubDialogHelper.ShowTaskDialog(header, header, text, icon, [TaskDialogButton.OK], parentWindow);
    }

    /// <summary>
    /// Lets the user move the downloaded file out of its temp location; the filter resource is
    /// formatted with the file's own extension, such as ".exe".
    /// </summary>
    private static void SaveDownloadedFile(string tempFilePath, Window parentWindow)
    {
        var vistaSaveFileDialog = new VistaSaveFileDialog
        {
            FileName = Path.GetFileName(tempFilePath),
            Filter = string.Format(Resources.EvdaniaHubProductViewModel_Install_SaveFileDialogFilter, Path.GetExtension(tempFilePath))
        };
        // Cancelling leaves the file where it was.
        if (vistaSaveFileDialog.ShowDialog(parentWindow).GetValueOrDefault())
        {
            if (File.Exists(vistaSaveFileDialog.FileName))
            {
                // Cleared first because File.Move will not overwrite an existing target.
                File.Delete(vistaSaveFileDialog.FileName);
            }
            File.Move(tempFilePath, vistaSaveFileDialog.FileName);
        }
    }
}
