/*
 * Represents one product in a WPF hub window. It holds the product's display state (description,
 * link text, progress, download flag) and the commands the view binds to, and it runs the
 * download, verify and install flow. Commands are created in the constructor, and
 * ExecuteActionCommand dispatches each CommonAction to a link, the bidding form, a plain download
 * or DownloadAndInstall. Download creates a fresh Cts, and its token is later reused by
 * InstallService, so one cancel command covers both phases. Each download flow saves Description
 * and LinkText first and restores them when it finishes.
 */
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Humanizer;
using evdania.Hub.Service;
using evdania.Hub.UI.Properties;
using evdania.Hub.UI.Services;
using evdania.Hub.UI.Util;
using MahApps.Metro.Controls;
using Ookii.Dialogs.Wpf;
using Serilog;
using Application = System.Windows.Application;
using Clipboard = System.Windows.Forms.Clipboard;
using File = System.IO.File;
using TaskDialogButton = System.Windows.Forms.TaskDialogButton;
using TaskDialogIcon = System.Windows.Forms.TaskDialogIcon;

#pragma warning disable S6608

namespace evdania.Hub.UI.ViewModels;

[DebuggerDisplay("Prod: {DisplayName}")]
internal partial class EvdaniaHubProductViewModel : ObservableObject
{
    /// <summary>
    /// Backing field for CommonActions; replacing the whole collection raises PropertyChanged
    /// through SetProperty.
    /// </summary>
    private ObservableCollection<CommonAction> _commonActions = [];

    /// <summary>
    /// The CommunityToolkit source generator turns these [ObservableProperty] fields into public
    /// OlderProductVersions and OlderVersionNumbers properties with change notification.
    /// </summary>
    [ObservableProperty] private ObservableCollection<EvdaniaHubProductViewModel> _olderProductVersions = [];

    [ObservableProperty] private ObservableCollection<string> _olderVersionNumbers = [];
    /// <summary>
    /// Owner window for every task dialog this view model shows, so dialogs stay modal to it.
    /// </summary>
    private readonly MetroWindow _parentWindow;
    /// <summary>
    /// Proxy settings are handed unchanged to the download client; null is passed through as is.
    /// </summary>
    private readonly ProxySettings? _proxySettings;
    /// <summary>
    /// Recreated at the start of every Download. The same token cancels the HTTP download and the
    /// later InstallService call, and CancelDownloadCommand is enabled only while it is non-null.
    /// </summary>
    private CancellationTokenSource? _cts;

    private string? _description;
    private bool _hasIndeterminateProgress;
    private bool _isDownloading;
    private string? _linkText;
    /// <summary>
    /// Download percentage; ResetDownloadText sets it to -1 after a download flow ends.
    /// </summary>
    private double _progress;

    private ObservableCollection<CommonAction> _secondaryActionList = [];
    private CommonAction? _selectedAction;

    /// <summary>
    /// Stores the dependencies and builds the commands, so the view finds them already set when it
    /// binds.
    /// </summary>
    public EvdaniaHubProductViewModel(MetroWindow parentWindow, EvdaniaProductInfoDto productInfo,
        ProxySettings? proxySettings, EvdaniaUpdateInfoDto? updateInfo = null)
    {
        _parentWindow = parentWindow;
        ProductInfoDto = productInfo;
        UpdateInfoDto = updateInfo;
        _proxySettings = proxySettings;
        InitializeCommands();
    }

    public ICommand? ActionButtonCommand { get; set; }
    public object? ActionButtonIcon { get; set; }

    public string? ActionButtonText { get; set; }

    public RelayCommand? CancelDownloadCommand { get; set; }

    public ObservableCollection<CommonAction> CommonActions
    {
        get => _commonActions;
        set => SetProperty(ref _commonActions, value);
    }


    /// <summary>
    /// Setting a new source also re-queries CancelDownloadCommand.CanExecute, because that
    /// command's enabled state depends on this value.
    /// </summary>
    public CancellationTokenSource? Cts
    {
        get => _cts;
        set
        {
            SetProperty(ref _cts, value);
            CancelDownloadCommand?.NotifyCanExecuteChanged();
        }
    }

    public string? Description
    {
        get => _description;
        set => SetProperty(ref _description, value);
    }

    public string? DisplayName { get; set; }

    public ICommand? ExecuteActionCommand { get; set; }

    public bool HasCommonTaskButton { get; set; }

    public bool HasIndeterminateProgress
    {
        get => _hasIndeterminateProgress;
        set => SetProperty(ref _hasIndeterminateProgress, value);
    }

    public ImageSource? Icon { get; set; }

    /// <summary>
    /// The setter is private: only the download flows in this class switch it on at their start and
    /// off at their end.
    /// </summary>
    public bool IsDownloading
    {
        get => _isDownloading;
        private set => SetProperty(ref _isDownloading, value);
    }

    public string? LinkText
    {
        get => _linkText;
        set => SetProperty(ref _linkText, value);
    }

    public string? LinkUrl { get; set; }

    public ICommand? OpenLinkCommand { get; set; }

    public EvdaniaProductInfoDto ProductInfoDto { get; }

    public double Progress
    {
        get => _progress;
        set => SetProperty(ref _progress, value);
    }

    public ObservableCollection<CommonAction> SecondaryActionList
    {
        get => _secondaryActionList;
        set => SetProperty(ref _secondaryActionList, value);
    }

    public CommonAction? SelectedAction
    {
        get => _selectedAction;
        set => SetProperty(ref _selectedAction, value);
    }


    public EvdaniaUpdateInfoDto? UpdateInfoDto { get; set; }

    /// <summary>
    /// Builds the three commands as closures over this instance. They read LinkUrl, Cts and
    /// ProductInfoDto each time they run, not when they are created.
    /// </summary>
    private void InitializeCommands()
    {
        OpenLinkCommand = new RelayCommand(() =>
        {
            if (string.IsNullOrEmpty(LinkUrl))
            {
                Log.ForContext<EvdaniaHubProductViewModel>().Warning("Link-URL is empty");
                return;
            }

            // The literal "Changelog" in LinkUrl is a marker rather than an address: it opens the
            // changelog inside the main window instead of starting a shell process.
            if (LinkUrl == "Changelog")
            {
                var mainViewModel = Application.Current.MainWindow?.DataContext as MainViewModel;

                if (mainViewModel == null)
                {
                    Log.ForContext<EvdaniaHubProductViewModel>().Warning("Could not find main view model");
                    return;
                }

                // The lookup key is the product name, an underscore and the humanized newest
                // version. If UpdateInfoDto is null the version part is empty, which gives
                // "Name_".
                mainViewModel.ShowUpdateInfo(
                    $"{ProductInfoDto.Name}_{UpdateInfoDto?.NewestAvailableVersion.ToHumanString()}");

                return;
            }

            try
            {
                // UseShellExecute must be true so a URL is handed to the default handler; without
                // it Process.Start would try to run the string as an executable file.
                Process.Start(new ProcessStartInfo(LinkUrl) { UseShellExecute = true });
                Log.Debug("Started default program to open link: {Link}",
                    LinkUrl);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Could not open link");
                var title = Resources.EvdaniaHubProductViewModel_InitializeCommands_LinkExDlgCaption;
                var heading = Resources.EvdaniaHubProductViewModel_InitializeCommands_LinkExDlgHeading;
                var message =
                    string.Format(Resources.EvdaniaHubProductViewModel_InitializeCommands_LinkExDlgMessage,
                        ex.Message);
                // Failures to open the link are reported to the user as a warning dialog that
                // includes the exception message, rather than being rethrown.
                HubDialogHelper.ShowTaskDialog(title, heading, message, TaskDialogIcon.Warning,
                    [TaskDialogButton.OK], _parentWindow);
            }
        });

        // The bound CommandParameter arrives as object; ExecuteAction checks its type itself.
        ExecuteActionCommand = new RelayCommand<object>(param => { ExecuteAction(param); });

        // The can-execute predicate tracks Cts, so the cancel button becomes available once
        // Download has created a token source.
        CancelDownloadCommand = new RelayCommand(() => { Cts?.Cancel(); }, () => Cts != null);
    }

    /// <summary>
    /// Being async void, this method reports errors itself: everything inside the try, including an
    /// unknown action type, ends in the error dialog below.
    /// </summary>
    [SuppressMessage("ReSharper", "FormatStringProblem")]
    private async void ExecuteAction(object? param)
    {
        try
        {
            if (param is CommonAction commonAction)
                switch (commonAction.ActionType)
                {
                    case CommonActionType.Faq:
                        break;
                    case CommonActionType.Changelog:
                        break;
                    case CommonActionType.Information:
                        break;
                    case CommonActionType.Youtube:
                        Process.Start(new ProcessStartInfo(ProductInfoDto.VideoUrl!) { UseShellExecute = true });
                        break;
                    case CommonActionType.Install:
                        // Install and DownloadAndInstall run the same flow. DownloadAndInstall is
                        // not awaited, so this switch case ends as soon as that method reaches its
                        // first await.
                        DownloadAndInstall();
                        break;
                    case CommonActionType.ProductSite:
                        OpenProductSite();
                        break;
                    case CommonActionType.DownloadAndInstall:
                        DownloadAndInstall();
                        break;
                    case CommonActionType.Download:
                        // The plain download keeps the current description and link text so they
                        // can be restored, and clears the link while progress text occupies the
                        // description.
                        IsDownloading = true;
                        var defaultDescription = Description;
                        var linkText = LinkText;
                        LinkText = string.Empty;

                        // No path is given, so Download asks the user for a target file with a
                        // save dialog.
                        var result = await Download();

                        // Only success and failure get a dialog here; a cancelled result was
                        // already reported inside Download.
                        if (result == DownloadResult.Success)
                            HubDialogHelper.ShowTaskDialog(Resources.Headline_Download, Resources.Title_Download_Success,
                                Resources.Desc_Download_Success, TaskDialogIcon.Information, [TaskDialogButton.OK],
                                _parentWindow);
                        else if (result == DownloadResult.Failed)
                            HubDialogHelper.ShowTaskDialog(Resources.Headline_Download, Resources.Title_Download_Fail,
                                Resources.Desc_Download_Fail, TaskDialogIcon.Warning, [TaskDialogButton.OK],
                                _parentWindow);

                        // Restores the saved texts and resets the progress indicators, whatever
                        // the result was.
                        ResetDownloadText(defaultDescription, linkText);
                        IsDownloading = false;
                        break;
                    case CommonActionType.BiddingRequest:
                        OpenBiddingForm();
                        break;
                    case CommonActionType.RunParameter:
                        commonAction.Parameter?.Execute(null);
                        break;
                    default:
                        // An enum value without a case ends up in the catch below and is shown as
                        // the generic action error.
                        throw new ArgumentOutOfRangeException();
                }
            else
                Log.Warning("Common action is not of type CommonAction but of type {Type}", param?.GetType());
        }
        catch (Exception e)
        {
            // The @ operator makes Serilog log the product DTO as a structured object, not as its
            // ToString output.
            Log.Error(e, "Could not execute action {Action} for product {@EvdaniaProductInfoDto}", param, ProductInfoDto);
            var title = Resources.Headline_Action;
            var heading = Resources.Title_Action;
            // The resource format receives the action and the product as its two arguments.
            var message = string.Format(Resources.Desc_Action, param, ProductInfoDto);
            HubDialogHelper.ShowTaskDialog(title, heading, message, TaskDialogIcon.Information, [TaskDialogButton.OK],
                _parentWindow);
        }
    }

    private void OpenBiddingForm()
    {
        // The bidding form gets the product name as a query parameter, built by ProductNameHelper
        // from the name and the current released version.
        var url = $"{Settings.Default.BiddingFormUrl}?product-name={
            ProductNameHelper.GetName(ProductInfoDto.Name, ProductInfoDto.CurrentReleasedVersion)}";
        try
        {
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }
        catch (Exception e)
        {
            Log.Error(e, "Could not open bidding form for product {Product}", ProductInfoDto.Name);
            var caption = Resources.EvdaniaHubProductViewModel_OpenBiddingForm_Caption;
            var heading = Resources.EvdaniaHubProductViewModel_OpenBiddingForm_Heading;
            var text = string.Format(Resources.EvdaniaHubProductViewModel_OpenBiddingForm_Text, url);
            // The collection initializer calls Add(text, enabled, allowCloseDialog), adding a
            // second, enabled button that closes the dialog, next to OK.
            var buttons = new TaskDialogButtonCollection
            {
                TaskDialogButton.OK,
                { Resources.EvdaniaHubProductViewModel_OpenBiddingForm_UriCopyButton, true, true }
            };
            var btn = HubDialogHelper.ShowTaskDialog(caption, heading, text, TaskDialogIcon.Warning, buttons,
                _parentWindow);
            // The clicked button is recognised by its text. If it is the copy button, the URL goes
            // to the clipboard so the user can open it by hand.
            if (btn.Text?.Equals(Resources.EvdaniaHubProductViewModel_OpenBiddingForm_UriCopyButton,
                    StringComparison.InvariantCultureIgnoreCase) ?? false) Clipboard.SetText(url);
        }
    }

    private void OpenProductSite()
    {
        // A product without a ProductUrl does nothing and shows no message.
        if (!string.IsNullOrEmpty(ProductInfoDto.ProductUrl))
            try
            {
                Process.Start(new ProcessStartInfo(ProductInfoDto.ProductUrl) { UseShellExecute = true });
            }
            catch (Exception e)
            {
                Log.Error(e, "Could not open changelog");
                HubDialogHelper.ShowTaskDialog(
                    string.Format(Resources.EvdaniaHubProductViewModel_OpenProductSite_Headline, ProductInfoDto.Name),
                    string.Format(Resources.EvdaniaHubProductViewModel_OpenProductSite_Title, ProductInfoDto.Name),
                    string.Format(Resources.EvdaniaHubProductViewModel_OpenProductSite_Message, e.Message),
                    TaskDialogIcon.Warning, [TaskDialogButton.OK], _parentWindow);
            }
    }

    /// <summary>
    /// Returns Success, Failed or Cancelled and shows its own dialog for the last two. With a null
    /// path it first asks for a target file.
    /// </summary>
    private async Task<DownloadResult> Download(string? path = null)
    {
        Log.Information(
            "Starting download of {Product} in Version {Major}.{Minor}.{Patch} with path {Path}",
            ProductInfoDto.Name,
            ProductInfoDto.CurrentReleasedVersion.Major, ProductInfoDto.CurrentReleasedVersion.Minor,
            ProductInfoDto.CurrentReleasedVersion.Revision, path);
        // A new source is created before the dialog, so Cts is non-null even when the user backs
        // out of the save dialog.
        Cts = new CancellationTokenSource();
        try
        {
            if (path == null)
            {
                // The suggested name is the last path segment of the download URL, for example
                // "setup.exe" from a URL ending in "/files/setup.exe".
                var dialog = new VistaSaveFileDialog
                {
                    FileName = Path.GetFileName(ProductInfoDto.DownloadUrl)
                };
                if (dialog.ShowDialog() == true)
                {
                    path = dialog.FileName;
                }
                else
                {
                    Log.Information("Download cancelled by user");
                    HubDialogHelper.ShowTaskDialog(Resources.Headline_Download, Resources.Title_Download_Cancel,
                        Resources.Desc_Download_Cancel, TaskDialogIcon.Information, [TaskDialogButton.OK],
                        _parentWindow);

                    // Closing the save dialog counts as a cancellation and returns before any
                    // network access.
                    return DownloadResult.Cancelled;
                }
            }

            Log.Debug(
                "Downloading {Product} from {DownloadUrl}",
                ProductInfoDto.Name, ProductInfoDto.DownloadUrl);

            // The using declaration disposes the client on every return path, including the catch
            // blocks.
            using var client = new HttpClientDownloadWithProgress(ProductInfoDto.DownloadUrl, path,
                Cts.Token, _proxySettings);
            // The callback gets the total size (may be null), the bytes received so far and a
            // nullable percentage. A null percentage shows as 0, and "##.#" formats 1536 bytes as
            // about "1.5 KB".
            client.ProgressChanged += (size, downloaded, percentage) =>
            {
                Progress = percentage ?? 0;
                Description = string.Format(
                    Resources.EvdaniaHubProductViewModel_DownloadAndInstall_ProgressDescription,
                    downloaded.Bytes().Humanize("##.#", CultureInfo.CurrentCulture),
                    size?.Bytes().Humanize("##.#", CultureInfo.CurrentCulture));
            };
            await client.StartDownload();

            Log.Debug("Download of {Product} finished", ProductInfoDto.Name);

            return DownloadResult.Success;
        }
        catch (OperationCanceledException)
        {
            // Switching to indeterminate progress hides the partial bar while the cancel dialog is
            // open; the caller's reset clears it again.
            HasIndeterminateProgress = true;
            Log.Information("Download cancelled by user");
            HubDialogHelper.ShowTaskDialog(Resources.Headline_Download, Resources.Title_Download_Cancel,
                Resources.Desc_Download_Cancel, TaskDialogIcon.Information, [TaskDialogButton.OK], _parentWindow);

            return DownloadResult.Cancelled;
        }
        catch (Exception e)
        {
            // Every other error, network or file access, becomes Failed, and its message is shown
            // directly as the dialog text.
            Log.Error(e, "Unexpected error while downloading");
            HubDialogHelper.ShowTaskDialog(Resources.Headline_Download, Resources.Title_Download_UnexpectedError,
                $"{e.Message}", TaskDialogIcon.Warning, [TaskDialogButton.OK], _parentWindow);

            return DownloadResult.Failed;
        }
    }
    
    /// <summary>
    /// Löscht die temporäre Installer-Datei und setzt die Anzeige des Produktfensters zurück.
    /// </summary>
    /// <param name="tempFilePath">Pfad zur Installer-Datei</param>
    /// <param name="defaultDescription">Standardbeschreibung des Produkts</param>
    /// <param name="linkText">Standardlink-Text des Produkts</param>
    private void DeleteTempFileAndResetText(string tempFilePath, string? defaultDescription, string? linkText)
    {
        // The flag is cleared first and a "deleting" description is shown. Then the file is
        // removed, and the saved texts replace that message.
        IsDownloading = false;
        Description = Resources.EvdaniaHubProductViewModel_DeleteTempFileAndResetText;
        // File.Delete does not throw for a missing file, so this also works when the download
        // stopped before the file was created.
        File.Delete(tempFilePath);
        ResetDownloadText(defaultDescription, linkText);
    }

    /// <summary>
    /// Setzt Beschreibung, Link-Text, Fortschritt und Fortschrittsbalken des Produkts zurück.
    /// </summary>
    /// <param name="defaultDescription">Standardbeschreibung des Produkts</param>
    /// <param name="linkText">Standardlink-Text des Produkts</param>
    private void ResetDownloadText(string? defaultDescription, string? linkText)
    {
        // Both values may be null when the product had no description or link text before the
        // download.
        Description = defaultDescription;
        LinkText = linkText;
        // -1 is the reset value this class uses for Progress once a download flow is over.
        Progress = -1;
        HasIndeterminateProgress = false;
    }

    /// <summary>
    /// Prüft ob Hash der Installer-Datei mit dem in den Produktinformationen angegebenen Hash übereinstimmt.
    /// </summary>
    /// <param name="tempFilePath">Pfad zur Installer-Datei</param>
    private async Task<bool> VerifyHash(string tempFilePath)
    {
        // The stream is disposed when the method returns, before the caller deletes or installs
        // the file.
        await using var stream = File.OpenRead(tempFilePath);
        // The 16 MD5 bytes are written as lowercase hex with "x2", which gives a 32-character
        // string for the comparison.
        var hashBytes = await MD5.Create().ComputeHashAsync(stream);
        var sb = new StringBuilder();
        foreach (var b in hashBytes) sb.Append(b.ToString("x2"));

        // A hash from the update info takes precedence, so an update is checked against the
        // update's file and not the product's base download.
        var expectedHash = UpdateInfoDto?.DownloadHash ?? ProductInfoDto.DownloadHash;
        if (HashHelper.Matches(sb.ToString(), expectedHash)) return true;

        // When the comparison fails, the log tells a missing expected hash apart from a real
        // mismatch; the file is rejected either way.
        if (string.IsNullOrWhiteSpace(expectedHash))
            Log.Warning("No expected hash for {FilePath}, rejecting the download", tempFilePath);
        else
            Log.Warning("Hash mismatch for {FilePath}: expected {Expected}, got {Actual}",
                tempFilePath, expectedHash, sb.ToString());
        return false;
    }

    /// <summary>
    /// Download and install
    /// </summary>
    internal async void DownloadAndInstall()
    {
        Log.Information("Download and install {DisplayName}", DisplayName);
        IsDownloading = true;
        var defaultDescription = Description;
        var linkText = LinkText;
        LinkText = string.Empty;

        // Create a temporary file path for the installer
        var tempFilePath = Path.Combine(Path.GetTempPath(), Path.GetFileName(ProductInfoDto.DownloadUrl));
        Log.Debug("TempFilePath: {TempFilePath}", tempFilePath);
        if (File.Exists(tempFilePath))
        {
            Log.Debug("File already exists at {TempFilePath}", tempFilePath);
            File.Delete(tempFilePath);
        }

        var result = await Download(tempFilePath);

        // Cancelled and failed downloads were already reported by Download, so only cleanup is
        // left here.
        if (result != DownloadResult.Success)
        {
            DeleteTempFileAndResetText(tempFilePath, defaultDescription, linkText);
            return;
        }

        // The checks have no measurable progress, so the bar switches to indeterminate and the
        // description says the download is being checked.
        HasIndeterminateProgress = true;
        Description = Resources.Desc_CheckDownload;
        Log.Debug("Verifying hash of {TempFilePath}", tempFilePath);
        if (await VerifyHash(tempFilePath))
        {
            Log.Verbose("Hash-Check successful");
#pragma warning disable S1066
            Log.Debug("Verifying signature of {TempFilePath}", tempFilePath);
            if (!await VerifySignature(tempFilePath))
            {
                Log.Warning("Signature-Check failed. Perhaps the file is corrupted or the certificate is not valid");
                //Zertifikatsprüfung fehlgeschlagen. Wahrscheinlich ist die Datei korrumpiert
                var buttons = new TaskDialogButtonCollection
                {
                    TaskDialogButton.OK
                };
                // A signature failure shows the same download-error texts as a hash failure, but
                // with the install headline. It cleans up and returns at once.
                HubDialogHelper.ShowTaskDialog(Resources.EvdaniaHubProductViewModel_DownloadAndInstall_Headline_DownloadAndInstall,
                    Resources.Title_Download_Error,
                    Resources.Desc_Download_Error, TaskDialogIcon.Warning, buttons, _parentWindow);
                DeleteTempFileAndResetText(tempFilePath, defaultDescription, linkText);
                return;
            }
            Log.Information("Signature-Check successful");
#pragma warning restore S1066
            Description = Resources.Desc_Install;
            // Download assigned Cts before it succeeded, so this branch is the normal path.
            // Passing its token lets the cancel command also stop the installation.
            if (Cts != null)
            {
                try
                {
                    Log.Information(
                        "Start installation of {TempFilePath} for product {ProductName} and update info {UpdateInfo}",
                        tempFilePath,
                        ProductInfoDto.Name, UpdateInfoDto?.Name);
                    await InstallService.Install(tempFilePath, ProductInfoDto, UpdateInfoDto, _parentWindow,
                        Cts.Token);
                }
                catch (OperationCanceledException ex)
                {
                    Log.Warning(ex, "Install cancelled by user");
                    // A cancelled installation gets an information dialog, not a warning; cleanup
                    // still runs below.
                    HubDialogHelper.ShowTaskDialog(
                        Resources.EvdaniaHubProductViewModel_DownloadAndInstall_Headline_DownloadAndInstall,
                        Resources
                            .EvdaniaHubProductViewModel_DownloadAndInstall_Heading_CancelByUser,
                        Resources.EvdaniaHubProductViewModel_DownloadAndInstall_Desc_CancelByUser,
                        TaskDialogIcon.Information, [TaskDialogButton.OK], _parentWindow);
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Unexpected error while installing {TempFilePath}", tempFilePath);
                    HubDialogHelper.ShowTaskDialog(
                        Resources.EvdaniaHubProductViewModel_DownloadAndInstall_Headline_DownloadAndInstall,
                        Resources.Title_InstallFail,
                        $"{ex.Message}", TaskDialogIcon.Warning, [TaskDialogButton.OK], _parentWindow);
                }
            }
            else
            {
                Log.Warning("Cancellation token is null");
            }
        }
        else
        {
            // A failed hash check shows the download error dialog and skips both the signature
            // check and the installation.
            var heading = Resources.Headline_Download;
            var title = Resources.Title_Download_Error;
            var message = Resources.Desc_Download_Error;
            var icon = TaskDialogIcon.Warning;
            HubDialogHelper.ShowTaskDialog(heading, title, message, icon, [TaskDialogButton.OK],
                _parentWindow);
        }

        // Reached after a finished, cancelled or failed installation and after a hash failure, so
        // the installer file is deleted in each of these cases.
        DeleteTempFileAndResetText(tempFilePath, defaultDescription, linkText);
    }

    /// <summary>
    /// Runs synchronously and wraps the result in a ValueTask so the caller can await it like
    /// VerifyHash.
    /// </summary>
    private ValueTask<bool> VerifySignature(string tempFilePath)
    {
        try
        {
            if (tempFilePath.EndsWith(".zip")) return ValueTask.FromResult(true);
            // CreateFromSignedFile reads the Authenticode signer certificate. An unsigned or
            // unreadable file throws here and ends up as false in the catch.
            X509Certificate certificate = X509Certificate.CreateFromSignedFile(tempFilePath);
            var expirationDateString = certificate.GetExpirationDateString();
            Log.Information(
                "Certificate subject for file {FileName}: {Fingerprint}, expires on {ExpirationDate}",
                tempFilePath, certificate.Subject, expirationDateString);
            // The signer's certificate must chain to a root the system trusts for code signing.
            using var chain = new X509Chain();
            // This OID is the code-signing extended key usage, so a certificate without that usage
            // fails the chain.
            chain.ChainPolicy.ApplicationPolicy.Add(new Oid("1.3.6.1.5.5.7.3.3"));
            // Build also applies the policy's default online revocation check, so revocation data
            // that cannot be reached can also make the result false.
            return ValueTask.FromResult(chain.Build(new X509Certificate2(certificate)));
        }
        catch (Exception ex)
        {
            Log.Warning(ex, "Could not check certificate of file {FileName}", tempFilePath);
            return ValueTask.FromResult(false);
        }
    }

    /// <summary>
    /// Result of Download. Cancelled covers both a dismissed save dialog and a cancelled token.
    /// </summary>
    private enum DownloadResult
    {
        Success,
        Failed,
        Cancelled
    }
}
