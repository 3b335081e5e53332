/*
 * Backs the product update view with bindable commands and update data, and shows a Windows Forms
 * task dialog for a service update. The `[RelayCommand]` attribute makes the toolkit generate a
 * command from `OpenFeatureUpdate`. That method checks that it has a version, a news URL and
 * update info before it builds the dialog. Of the dialog's buttons, only the download choice runs
 * the callback supplied from outside.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using evdania.Hub.Service;
using evdania.Hub.UI.Properties;
using TaskDialog = System.Windows.Forms.TaskDialog;

namespace evdania.Hub.UI.ViewModels;

internal partial class ProductUpdateViewModel : ObservableObject
{
    public ICommand DownloadAndInstallCommand { get; init; }
    public ImageSource? Icon { get; internal init; }
    public ICommand LaterCommand { get; init; }
    public ICommand OpenHomepageCommand { get; init; }
    public EvdaniaUpdateInfoDto UpdateInfo { get; internal init; }

    public bool IsServiceUpdateAvailable { get; internal set; }

    public string? ServiceUpdateVersion { get; internal set; }

    public string? ServiceUpdateNewsUrl { get; set; }

    /// <summary>
    /// Set by the caller; if it is null, choosing download and install in the dialog does nothing.
    /// </summary>
    public Action? ServiceUpdateDownloadAndInstallMethod { get; set; }

    [RelayCommand]
    private void OpenFeatureUpdate()
    {
        // Each guard logs a warning and returns before any dialog is shown, so a partly filled
        // view model never opens it.
        if (ServiceUpdateVersion is null)
        {
            Serilog.Log.Logger.Warning("No version available for service update");
            return;
        }

        if (ServiceUpdateNewsUrl is null)
        {
            Serilog.Log.Logger.Warning("No news url available for service update");
            return;
        }

        if (UpdateInfo == null)
        {
            Serilog.Log.Logger.Warning("No update info available for service update");
            return;
        }

        // With AllowCloseDialog false, the dialog stays open after the news is opened, so the user
        // can still choose to download or wait.
        TaskDialogButton openNewsButton = new TaskDialogButton("Neuigkeiten anzeigen") { AllowCloseDialog = false };
        openNewsButton.Click += (_, _) =>
        {
            try
            {
                // UseShellExecute lets the operating system open the URL with its default handler;
                // a failure is logged instead of escaping the click handler.
                Process.Start(new ProcessStartInfo(ServiceUpdateNewsUrl) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                Serilog.Log.Logger.Error(ex, "Failed to open news url");
            }
        };

        // Heading and caption use the same title resource, filled with the product name and
        // version.
        TaskDialogPage page = new TaskDialogPage
        {
            Heading = string.Format(Resources.ProductUpdateViewModel_ServiceUpdateDialog_Title, UpdateInfo.Name, ServiceUpdateVersion),
            Caption = string.Format(Resources.ProductUpdateViewModel_ServiceUpdateDialog_Title, UpdateInfo.Name, ServiceUpdateVersion),
            Text = string.Format(Resources.ProductUpdateViewModel_ServiceUpdateDialog_Message, UpdateInfo.Name),
            Icon = TaskDialogIcon.Information,
            Buttons =
            [
                new TaskDialogButton(Resources.ProductUpdateView_DownloadAndInstallButtonContent),
                openNewsButton,
                new TaskDialogButton(Resources.ProductUpdateView_LaterButtonContent)
            ]
        };

        TaskDialogButton answer = TaskDialog.ShowDialog(page);
        // The chosen button is matched by its text, so this must stay the same resource as the
        // first button; choosing Later or closing the dialog skips the install.
        if (answer.Text == Resources.ProductUpdateView_DownloadAndInstallButtonContent)
        {
            ServiceUpdateDownloadAndInstallMethod?.Invoke();
        }
    }
}
