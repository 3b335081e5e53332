/*
 * Keeps the hub's product catalogue and update offers in step with the backend and exposes them to
 * the UI as observable collections. Start first loads a cached product list from disk, then
 * subscribes GetHubContent to UpdateSearchTrigger, throttled to two seconds and merged with a
 * 55-minute timer that only passes ticks while automatic update search is enabled. GetHubContent
 * refreshes the signature key and fetches the product list. UpdateProductLists then sorts that
 * list into installed, hidden, available, patch and feature-update collections and calls
 * CheckForUpdates for each installed product. Failed network calls fall back to per-product JSON
 * cache files, whose signatures are verified again and whose offers are filtered against the
 * installed version before they are shown.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using Autofac;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using evdania.Hub.Service;
using evdania.Hub.UI.Properties;
using evdania.Hub.UI.Util;
using evdania.Hub.UI.Util.Messages;
using evdania.Hub.UI.ViewModels;
using evdania.Hub.UI.Views.UserControls;
using MahApps.Metro.Controls;
using Newtonsoft.Json;
using Serilog;
using Application = System.Windows.Application;

namespace evdania.Hub.UI.Services;

/// <summary>
/// Besides producing the lists, it acts as a recipient of ConnectionStateChangeMessage: Receive
/// below restarts a forced update check when a connection comes back after a failed check.
/// </summary>
internal class HubDataService: ObservableObject, IDisposable, IRecipient<ConnectionStateChangeMessage>
{
    /// <summary>
    /// Read at call time rather than copied, so language, proxy and the automatic-search flag are
    /// taken fresh on every request and every timer tick.
    /// </summary>
    private readonly EvdaniaHubCfg _config;
    /// <summary>
    /// Owner window for task dialogs, and passed into every product view model this class creates.
    /// </summary>
    private readonly MetroWindow _parentWindow;
    /// <summary>
    /// Created in Start and ended in Dispose; it holds the whole trigger/timer pipeline alive.
    /// </summary>
    private IDisposable? _contentUpdateSubscription;
    /// <summary>
    /// Either the list deserialized from the cache file or an immutable snapshot of the backend
    /// response; UpdateProductLists does nothing while this is null.
    /// </summary>
    private IReadOnlyCollection<EvdaniaProductInfoDto>? _productList;
    private bool _updateCheckFailed;
    private bool _isCheckingForUpdates;
    /// <summary>
    /// Captured in Start; before Start has run, RefreshInstalledProducts skips its refresh because
    /// of the null-conditional call.
    /// </summary>
    private Dispatcher? _dispatcher;
    /// <summary>
    /// MinValue stands for no known check; it is replaced by the persisted Settings value after a
    /// success or a failure.
    /// </summary>
    private DateTime _lastUpdateCheck = DateTime.MinValue;

    /// <summary>
    /// Product list cache; per-product update caches live in the same Cache folder under the name
    /// "{product.Name}updates.json".
    /// </summary>
    private readonly string _cacheFilePath = Path.Combine(Evdania.Util.Core.SpecialPath.ProgramDataDir,"Cache", "products.json");
    /// <summary>
    /// Shared by the offer filter and the ordering of older versions; it compares Major, then
    /// Minor, then Revision.
    /// </summary>
    private static readonly VersionDtoComparer VersionComparer = new VersionDtoComparer();

    /// <summary>
    /// Does no disk or network work; nothing is loaded until Start is called.
    /// </summary>
    public HubDataService(MetroWindow parentWindow, EvdaniaHubCfg config)
    {
        _parentWindow = parentWindow;
        _config = config;
    }

    /// <summary>
    /// Ending the subscription stops both triggered and timed checks; a GetHubContent call already
    /// running still finishes.
    /// </summary>
    public void Dispose()
    {
        _contentUpdateSubscription?.Dispose();
    }

    /// <summary>
    /// Mirrors Settings.Default.LastUpdateCheck after each success or failure so bindings can show
    /// when data was last fresh.
    /// </summary>
    public DateTime LastUpdateCheck
    {
        get { return _lastUpdateCheck; }
        set { SetProperty(ref _lastUpdateCheck, value); }
    }

    /// <summary>
    /// Set on any failed network or signature check and cleared on success; Receive only retries
    /// while this is true.
    /// </summary>
    public bool UpdateCheckFailed
    {
        get { return _updateCheckFailed; }
        private set { SetProperty(ref _updateCheckFailed, value); }
    }

    /// <summary>
    /// Filled by AddFeatureUpdate on the dispatcher thread and cleared at the start of each
    /// UpdateProductLists run.
    /// </summary>
    public ObservableCollection<EvdaniaHubProductViewModel> AvailableFeatureUpdates
    {
        get;
        set;
    } = new();

    /// <summary>
    /// SetProperty raises change notification only when the reference changes, which it does on
    /// every load because a new list is created each time.
    /// </summary>
    public IReadOnlyCollection<EvdaniaProductInfoDto>? ProductList
    {
        get { return _productList; }
        set { SetProperty(ref _productList, value); }
    }

    /// <summary>
    /// Service updates, one per display name; cleared and rebuilt together with the other lists.
    /// </summary>
    public ObservableCollection<EvdaniaHubProductViewModel> AvailablePatches
    {
        get;
        set;
    } = new();

    /// <summary>
    /// Catalogue entries whose base name matches no installed or hidden product, holding at most
    /// one version per base name.
    /// </summary>
    public ObservableCollection<EvdaniaHubProductViewModel> AvailableProducts
    {
        get;
        set;
    } = new();

    /// <summary>
    /// One entry per base product name; other installed versions of the same name hang under it in
    /// OlderProductVersions.
    /// </summary>
    public ObservableCollection<EvdaniaHubProductViewModel> InstalledProducts
    {
        get;
        set;
    } = new();

    /// <summary>
    /// Set after update checks for an installed product finish in a non-cache refresh; nothing in
    /// this class resets it, so once set it stays set for later waiters.
    /// </summary>
    public ManualResetEventSlim UpdateCheckCompletedEvent
    {
        get;
        set;
    } = new ManualResetEventSlim(false);

    /// <summary>
    /// Installed products that are hidden
    /// </summary>
    private readonly List<EvdaniaHubProductViewModel> _hiddenInstalledProducts = new();

    /// <summary>
    /// Values pushed here become the step passed to GetHubContent: 0 is the initial value that the
    /// BehaviorSubject replays on subscription, 1 comes from ForceDetection and -1 from Receive.
    /// Only -1 forces the server-side check.
    /// </summary>
    public BehaviorSubject<long> UpdateSearchTrigger
    {
        get;
        set;
    } = new(0);

    /// <summary>
    /// Must run on a thread with a SynchronizationContext, normally the UI thread, because update
    /// results are observed on that context; otherwise ThrowIfNull throws after the cache has
    /// already been loaded.
    /// </summary>
    public void Start()
    {
        // Runs before the subscription so cached installed products and catalogue appear before
        // the first network result; no update offers come from this step.
        LoadFromCache();

        var syncContext = SynchronizationContext.Current;
        ArgumentNullException.ThrowIfNull(syncContext, nameof(syncContext));
        // Kept for RefreshInstalledProducts, which can be reached from GetUpdatesAsync on another
        // thread and must touch the collections on the UI thread.
        _dispatcher = ((App)Application.Current).Dispatcher;
        // The first Do flags the spinner at once for every trigger, even during the throttle
        // window. Throttle then passes only the last value of a burst, so pushing 1 and then -1
        // within two seconds delivers just -1. Because the subject replays 0, the first check runs
        // about two seconds after Start. Timer ticks (0, 1, 2, …) skip the throttle and that Do,
        // are never -1, and therefore never force. ObserveOn makes GetHubContent start on the
        // captured context.
        _contentUpdateSubscription = UpdateSearchTrigger
            .Do(_ =>
            {
                IsCheckingForUpdates = true;
            })
            .Throttle(TimeSpan.FromSeconds(2))
            .Merge(Observable.Interval(TimeSpan.FromMinutes(55))
                .Where(_ => _config.OtherSettings.UseAutomaticUpdateSearch))
            .ObserveOn(syncContext)
            .Do(s => { Log.Verbose("Update check step: {I}", s); })
            .Subscribe(GetHubContent);

    }

    /// <summary>
    /// Finds the installed entry for "ProductName Major.Minor" and reports counts of pending
    /// changelog entries and feature updates. For example, ProductName "Foo" with Version
    /// "2024.1.3" gives the identifier "Foo 2024.1". Returns null for an unparseable version, an
    /// unknown product or a failed forced check.
    /// </summary>
    public async Task<UpdateSearchResult?> GetUpdatesAsync(UpdateSearchRequest request)
    {
        Log.Debug("Checking for updates for {Product}", request.ProductName);
        if (Version.TryParse(request.Version, out var version))
        {
            // Guards against empty lists, which would make every lookup below miss.
            RefreshInstalledProducts();
            Log.Debug("Version {Version} is valid", version);
            // ToString(2) keeps only Major.Minor, so any build or revision in the request is
            // ignored for the lookup.
            var productIdentifier = $"{request.ProductName} {version.ToString(2)}";
            // Hidden products are included so requests from products kept out of the installed
            // view still resolve.
            var allProducts = InstalledProducts.Concat(_hiddenInstalledProducts).ToList();
            // Tries an exact match, then a case-insensitive one, then finds the head entry with
            // the same base name and searches its nested older versions; the last step is how a
            // non-newest installed version is found.
            var product = allProducts.FirstOrDefault(x => x.DisplayName == productIdentifier)
                          ?? allProducts.FirstOrDefault(x => string.Equals(x.DisplayName, productIdentifier, StringComparison.OrdinalIgnoreCase))
                          ?? allProducts.FirstOrDefault(x => x.DisplayName != null && string.Equals(ProductNameHelper.GetName(x.DisplayName, x.ProductInfoDto.CurrentReleasedVersion), request.ProductName, StringComparison.OrdinalIgnoreCase))
                              ?.OlderProductVersions
                              .FirstOrDefault(x => string.Equals(x.DisplayName, productIdentifier, StringComparison.OrdinalIgnoreCase));
            if (product != null)
            {
                Log.Debug("Found product {Product}", product.DisplayName);
                if (!request.Force)
                {
                    Log.Debug("Checking for updates for {Product}", product.DisplayName);
                    // Answers from the collections already built, without any network call.
                    return GetCurrentUpdates(product.ProductInfoDto);
                }
                else
                {
                    Log.Debug("Forcing update check for {Product}", product.DisplayName);
                    // force selects channel 0 in CheckForUpdates; forceToast makes the feature
                    // toast fire even when no new entry was added.
                    var check = await CheckForUpdates(product.ProductInfoDto, request.Force, true);
                    ToastNotificationService.ToastNotificationTrigger.OnNext(0);
                    // Compares the result with null; the null-forgiving operator has no effect on
                    // this test.
                    if (check == null!)
                    {
                        Log.Warning("Update check for {Product} failed", product.DisplayName);
                        return null;
                    }
                    else
                    {
                        Log.Debug("Update check for {Product} succeeded", product.DisplayName);
                        // The first count is the number of changelog entries in the service
                        // update; the second is 1 unless the feature update name is the "-"
                        // placeholder, for example 3 entries and a real feature update give (3,
                        // 1).
                        return new UpdateSearchResult(check.ServiceUpdate.Changelog?.Count ?? 0,
                            check.FunctionUpdate.Name != "-" ? 1 : 0);
                    }
                }
            }
            else
                Log.Warning("Could not find product {Product} as installed product", request.ProductName);
        }
        else
            Log.Warning("Version {Version} is invalid", request.Version);

        // Reached for an invalid version and for an unknown product; both cases are only logged.
        return null;
    }

    /// <summary>
    /// Refresh the list of installed products, if it's empty, because there was no valuable update after setup
    /// </summary>
    private void RefreshInstalledProducts()
    {
        // The refresh runs only when both installed lists are empty, so a service that has already
        // built its lists never rebuilds them here.
        try
        {
            if (InstalledProducts.Any() || _hiddenInstalledProducts.Any())
            {
                Log.Verbose("Installed products already loaded");
                return;
            }

            Log.Information("Refreshing installed products, because there are none. May this was the first call after installation");
            // Invoke blocks until UpdateProductLists returns, but as an async void method it
            // returns at its first await, so update checks started by this call may still be
            // running afterwards. fromCache false means the product list is also written to the
            // cache file.
            _dispatcher?.Invoke(() => UpdateProductLists(false, false));
        }
        catch (Exception ex)
        {
            Log.Warning(ex, "Could not refresh installed products");
        }
    }

    /// <summary>
    /// Goes through the two-second throttle like any other trigger; the value 1 does not force the
    /// server-side check.
    /// </summary>
    public void ForceDetection()
    {
        UpdateSearchTrigger.OnNext(1);
    }

    /// <summary>
    /// Searches patches first, then feature updates. The key is compared against Name + "_" +
    /// newest version text; when UpdateInfoDto is null the built string is just "Name_". Entries
    /// without UpdateInfoDto are never returned.
    /// </summary>
    internal EvdaniaHubProductViewModel? GetUpdateInfo(string showKey)
    {
        //the showKey is a string that contains the product name and version number. Generated by: key: $"{author.EvdaniaProductInfoDto.Name}_{author.UpdateInfoDto?.NewestAvailableVersion.ToHumanString()}"
        var currentAuthor = AvailablePatches.FirstOrDefault(x => x.ProductInfoDto.Name + "_" + x.UpdateInfoDto?.NewestAvailableVersion.ToHumanString() == showKey);
        Log.Verbose("Patch-Update-Infos: {Count}, current: {@EvdaniaHubProductViewModel}, ", AvailablePatches.Count, currentAuthor);
        if (currentAuthor?.UpdateInfoDto != null)
            return currentAuthor;

        currentAuthor = AvailableFeatureUpdates.FirstOrDefault(x => x.ProductInfoDto.Name + "_" + x.UpdateInfoDto?.NewestAvailableVersion.ToHumanString() == showKey);
        Log.Verbose("Function-Update-Info: {@EvdaniaHubProductViewModel}", currentAuthor);
        if (currentAuthor?.UpdateInfoDto != null)
            return currentAuthor;

        return null;
    }

    /// <summary>
    /// Missing, unreadable or malformed cache files leave all lists untouched and only log a
    /// warning.
    /// </summary>
    private void LoadFromCache()
    {
        if (File.Exists(_cacheFilePath))
        {
            //load cache file
            try
            {
                // A file holding the JSON literal null yields null; UpdateProductLists then logs
                // and returns without clearing anything.
                var productList = JsonConvert.DeserializeObject<List<EvdaniaProductInfoDto>>(File.ReadAllText(_cacheFilePath));
                ProductList = productList;
                // fromCache true skips rewriting the file and all server update checks, so only
                // installed and catalogue lists are built, each product still passing signature
                // verification.
                UpdateProductLists(true);
            }
            catch (Exception jsonException)
            {
                Log.Warning(jsonException, "Could not load cache file");
            }
        }
    }

    /// <summary>
    /// async void, so every failure must be caught here. On success it refreshes the product list,
    /// lists, offers and hub settings; on failure it rebuilds offers for installed products from
    /// the per-product cache files.
    /// </summary>
    private async void GetHubContent(long step)
    {
        try
        {
            IsCheckingForUpdates = true;
            Log.Debug("Getting Updates from {Url}", Settings.Default.BackendUrl);

            // A new client is built for every run so proxy changes in the configuration take
            // effect on the next check.
            var httpClient = GetProxyHttpClient();
            var client = new HubClient(Settings.Default.BackendUrl, httpClient);

            // Runs first because UpdateProductLists verifies every product signature; its own
            // failures are swallowed, so the list is still fetched.
            await UpdateSignatures(client);

            var productList = await client.ProductListAsync(_config.OtherSettings.LanguageCode);

            // An immutable snapshot, so later reads of ProductList cannot be affected by changes
            // to the response collection.
            ProductList = productList.ToImmutableList();
            UpdateCheckFailed = false;

            // step is -1 only for retries from Receive, which therefore query channel 0 for every
            // installed product.
            UpdateProductLists(false, step == -1);

            // Runs after the lists are rebuilt; a changed BackendUrl saved here is used from the
            // next request on, since every request reads Settings.Default.BackendUrl.
            await UpdateHubSettings(client);

            IsCheckingForUpdates = false;
        }
        catch (Exception ex)
        {
            // The fallback works on InstalledProducts as they stand, which come from the cache
            // load or an earlier successful run; if those lists are empty nothing is applied.
            Log.Warning(ex, "Could not load products, try to load updates from cache");
            UpdateCheckFailed = true;
            // Shows the time of the last successful check that was persisted, not the time of this
            // failed attempt.
            LastUpdateCheck = Settings.Default.LastUpdateCheck;

            //Try to load updates from cache by filename ending with "updates.json"
            foreach (var product in InstalledProducts)
            {
                // Products whose version cannot be found are skipped, because cached offers are
                // compared against that version.
                var installedVersion = GetInstalledVersion(product.ProductInfoDto);
                if (string.IsNullOrEmpty(installedVersion))
                {
                    Log.Warning("Could not load version of product {Name}", product.DisplayName);
                    continue;
                }

                // Null when the file is missing, unreadable or its signature fails to verify.
                var loadedUpdates = LoadUpdatesFromCache(product.ProductInfoDto);
                if (loadedUpdates != null)
                    ApplyCachedUpdates(product.ProductInfoDto, loadedUpdates, installedVersion);
            }

            // Triggers the toast service even when nothing was applied, so notifications still run
            // after a failed check.
            ToastNotificationService.ToastNotificationTrigger.OnNext(0);
            IsCheckingForUpdates = false;
        }
    }

    /// <summary>
    /// Fetches a key from the server only while the signature service is not initialized; every
    /// failure is logged and swallowed so the content load continues.
    /// </summary>
    private async Task UpdateSignatures(HubClient client)
    {
        try
        {
            var signatureService = App.Current.Services.Resolve<ISignatureService>();
            //Skip this step, if already initialized
            if (signatureService.IsInitialized)
            {
                Log.Verbose("Signature service already initialized");
                return;
            }

            //get the first signature key of the list from server
            var data = await client.GetNewSignatureAsync(1);

            // A null response becomes an exception that the catch below logs, leaving the
            // signature service unchanged.
            ArgumentNullException.ThrowIfNull(data, nameof(data));
            //Save signature key local on disk
            signatureService.UpdateSignatureKey(data);
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Could not update signature key");
        }
    }

    /// <summary>
    /// Loads three signed values in order: bidding form URL, backend URL and hub build. Each is
    /// applied only when its signature verifies, and any exception ends the remaining steps.
    /// </summary>
    private async Task UpdateHubSettings(HubClient client)
    {
        try
        {
            // Resolved from the application container on each call rather than stored.
            var signatureService = App.Current.Services.Resolve<ISignatureService>();

            //delay because of consecutive loads
            await Task.Delay(1000);
            //bidding form URL has to be loaded everytime
            var result = await client.GetBiddingFormAsync(_config.OtherSettings.LanguageCode);
            // Responses that fail verification are ignored without logging, keeping the stored
            // setting.
            if (signatureService.Verify(result))
            {
                var newFormUrl = result.Message;
                // The ordinal-invariant comparison means a change in letter case alone also counts
                // as a new URL and is saved.
                if (newFormUrl != null && !newFormUrl.Equals(Settings.Default.BiddingFormUrl, StringComparison.InvariantCulture))
                {
                    Settings.Default.BiddingFormUrl = newFormUrl;
                    Settings.Default.Save();
                }
            }

            //Load hubUrl
            var hubUrlDto = await client.GetHubUrlAsync();
            if (signatureService.Verify(hubUrlDto))
            {
                var hubUrl = hubUrlDto.Message;
                // Persisting a new backend URL redirects all later requests, including the next
                // timer-driven check.
                if (hubUrl != null && !hubUrl.Equals(Settings.Default.BackendUrl, StringComparison.InvariantCulture))
                {
                    Settings.Default.BackendUrl = hubUrl;
                    Settings.Default.Save();
                }
            }


            //load current version
            var currentBuild = Assembly.GetEntryAssembly()?.GetName()?.Version?.Revision;
            // currentBuild is the Revision of the entry assembly's version, or null when that
            // version cannot be read.
            var versionDto = await client.GetHubVersionAsync(currentBuild);
            if (versionDto != null && signatureService.Verify(versionDto))
            {
                Log.Verbose("Installed build: {CurrentBuild} - Online build: {OnlineBuild}", currentBuild, versionDto.Build);
                // With a null currentBuild the lifted comparison is false, so no self-update is
                // offered. For example, installed revision 120 and online build 125 with a
                // download URL send the message.
                if (versionDto.Build > currentBuild && !string.IsNullOrEmpty(versionDto.DownloadUrl))
                {
                    Log.Debug("New version available: Build {Version}", versionDto.Build);
                    // Broadcast through the weak-reference messenger; whoever handles the
                    // self-update is registered elsewhere.
                    WeakReferenceMessenger.Default.Send(new HubSelfUpdateMessage(versionDto));
                }
                else
                    Log.Verbose("No new version available");
            }
        }
        catch (Exception ex)
        {
            Log.Warning(ex, "Could not update hub settings");
        }
    }

    private HttpClient GetProxyHttpClient()
    {
        var proxyClientHandler = _config.ProxySettings.UseProxy ? new HttpClientHandler { Proxy = new WebProxy(new Uri($"{_config.ProxySettings.Url}:{_config.ProxySettings.Port}")) } : null;

        if (!string.IsNullOrEmpty(_config.ProxySettings.UserName) && !string.IsNullOrEmpty(_config.ProxySettings.Password) && proxyClientHandler != null)
        {
            proxyClientHandler.Proxy.Credentials = new NetworkCredential(_config.ProxySettings.UserName, _config.ProxySettings.Password);
        }
        //handler or no handler
        return proxyClientHandler == null ? new HttpClient() : new HttpClient(proxyClientHandler);
    }

    /// <summary>
    /// Rebuilds all five collections from ProductList in a fixed order: save cache, clear, collect
    /// verified installed products, move hidden ones aside, check updates, toast, then fill the
    /// catalogue. As async void it returns to its caller at the first awaited update check.
    /// </summary>
    private async void UpdateProductLists(bool fromCache = false, bool force = false)
    {
        // Leaves existing lists untouched when no product list has ever been loaded.
        if (ProductList == null)
        {
            Log.Warning("ProductList not available. Could not update data in hub");
            return;
        }

        //Save in cache
        if (!fromCache)
            SaveProductListInCache();

        // All five collections are cleared before refilling so entries from an earlier run or from
        // the cache load do not linger.
        InstalledProducts.Clear();
        _hiddenInstalledProducts.Clear();
        AvailableProducts.Clear();
        AvailablePatches.Clear();
        AvailableFeatureUpdates.Clear();

        // Products whose signature fails are skipped for both installed and catalogue purposes,
        // since the catalogue loop below reuses ProductList but only for unverified… see the next
        // loop: the catalogue loop does not verify again.
        var signatureService = App.Current.Services.Resolve<ISignatureService>();
        //search all suitable products
        foreach (var product in ProductList)
        {
            //verify signature
            if (!signatureService.Verify(product))
            {
                // The skipped product is left out of the installed lists only.
                Log.Warning("Could not verify product");
                continue;
            }

            // Installation is detected through the registry upgrade code, independent of the
            // version text in the name.
            if (IsProductInstalled(product))
            {
                AddToInstalledProductList(product);
            }
        }

        //Regroup installed products, which are not shown in the installed products
        foreach (var hiddenProduct in InstalledProducts.Where(x => !IsShownInInstalledProducts(x.ProductInfoDto)).ToList())
        {
            // Grouping happens first, so a hidden head entry takes its nested older versions along
            // with it into the hidden list.
            Log.Verbose("Product {Name} is not shown in installed products", hiddenProduct.DisplayName);
            // ToList above makes a copy so removing items here does not disturb the enumeration.
            InstalledProducts.Remove(hiddenProduct);
            _hiddenInstalledProducts.Add(hiddenProduct);
        }

        //get extra data for each installed product
        foreach (var product in InstalledProducts.ToList())
        {
            // A cache load never contacts the server; offers are only added by a live run.
            if (!fromCache)
            {
                // Checks run one after another for the head version and then each nested older
                // version; each check opens its own HTTP client.
                await CheckForUpdates(product.ProductInfoDto, force);
                foreach (var olderProduct in product.OlderProductVersions)
                    await CheckForUpdates(olderProduct.ProductInfoDto, force);

                // Set after the first product's checks complete, so waiters can go on before the
                // remaining products are checked.
                UpdateCheckCompletedEvent.Set();
            }
        }

        // Sent once after all awaited checks, including when there were no installed products.
        ToastNotificationService.ToastNotificationTrigger.OnNext(0);

        //add products, which are not installed
        var orderedList = ProductList.OrderByDescending(x => x.CurrentReleasedVersion, new ProductVersionComparer());
        // Base names of every installed version, visible or hidden; any catalogue product sharing
        // one is not offered.
        var installedNames =
            (InstalledProducts.Concat(_hiddenInstalledProducts).Where(x => x.DisplayName != null)
                .Select(x => ProductNameHelper.GetName(x.DisplayName!, x.ProductInfoDto.CurrentReleasedVersion))).ToList();
        foreach (var product in orderedList)
        {
            if (!IsShownInCatalog(product))
            {
                Log.Verbose("Product {Name} is not shown in catalog", product.Name);
                continue;
            }

            // GetName strips the version from the name, so all versions of a product compare by
            // the same base name.
            var productName = ProductNameHelper.GetName(product.Name, product.CurrentReleasedVersion);
            // The first test excludes installed names; the second keeps the catalogue to one entry
            // per base name, both case-insensitively.
            if (!installedNames.Any(x => x.Equals(productName, StringComparison.OrdinalIgnoreCase)) &&
                AvailableProducts.All(x => x.DisplayName?.Equals(productName, StringComparison.OrdinalIgnoreCase) != true))
            {
                AvailableProducts.Add(MapToProductViewModel(product, false));
            }
        }
        // The descending sort only decides which version of a name is added; Shuffle then reorders
        // the finished list.
        AvailableProducts.Shuffle();

        // Toasts are turned back on only after a full rebuild has run.
        if (ToastNotificationService.ToastsDisabled)
            ToastNotificationService.ToastsDisabled = false;
    }

    /// <summary>
    /// Merges a product into InstalledProducts by base name. If it is newer than the existing head
    /// by major or by minor version, it becomes the new head and takes the old head and its older
    /// versions under it; otherwise it is nested under the head. For example, head "Foo 2023.2"
    /// plus product 2024.1 gives head 2024.1 with older "2023.2".
    /// </summary>
    private void AddToInstalledProductList(EvdaniaProductInfoDto product)
    {
        // The base name without version is the grouping key for all versions of a product.
        var productName = ProductNameHelper.GetName(product.Name, product.CurrentReleasedVersion);
        var existing = InstalledProducts.FirstOrDefault(x =>
            !string.IsNullOrEmpty(x.DisplayName) &&
            ProductNameHelper.GetName(x.DisplayName, x.ProductInfoDto.CurrentReleasedVersion).Equals(productName, StringComparison.OrdinalIgnoreCase));
        if (existing != null)
        {
            //extract version number
            var versionNumber = ProductNameHelper.GetVersion(existing.DisplayName, existing.ProductInfoDto.CurrentReleasedVersion);
            // The head's version text is expected as "major.minor", for example "2023.2" splits
            // into 2023 and 2 for the comparison below.
            var yearMonth = versionNumber.Split('.');
            if (int.TryParse(yearMonth[0], out var majorInstalled))
            {
                if (int.TryParse(yearMonth[1], out var minorInstalled))
                {
                    EvdaniaHubProductViewModel? matching;
                    // A higher major wins regardless of minor: 2023.9 is replaced by 2024.1.
                    if (majorInstalled < product.CurrentReleasedVersion.Major)
                    {
                        //newer version
                        InstalledProducts.Remove(existing);
                        // A fresh view model is created for the new head; the old head object
                        // itself moves into the nested list.
                        var replacement = MapToProductViewModel(product, true);

                        //move old versions to new version
                        foreach (var versionNumbeers in existing.OlderVersionNumbers)
                            replacement.OlderVersionNumbers.Add(versionNumbeers);

                        // Older versions of the old head are carried over so the group keeps every
                        // installed version.
                        foreach (var older in existing.OlderProductVersions)
                            replacement.OlderProductVersions.Add(older);

                        // The number text uses the parsed integers, so a head version "2023.02" is
                        // recorded as "2023.2".
                        replacement.OlderVersionNumbers.Add($"{majorInstalled}.{minorInstalled}");
                        replacement.OlderProductVersions.Add(existing);
                        InstalledProducts.Add(replacement);
                        matching = replacement;
                    }
                    else if (majorInstalled == product.CurrentReleasedVersion.Major)
                    {
                        // Same major: a higher minor makes the product the new head, e.g. head
                        // 2024.1 and product 2024.2.
                        if (minorInstalled < product.CurrentReleasedVersion.Minor)
                        {
                            InstalledProducts.Remove(existing);
                            var replacement = MapToProductViewModel(product, true);

                            //move old versions to new version
                            foreach (var versionNumbeers in existing.OlderVersionNumbers)
                                replacement.OlderVersionNumbers.Add(versionNumbeers);

                            foreach (var older in existing.OlderProductVersions)
                                replacement.OlderProductVersions.Add(older);

                            replacement.OlderProductVersions.Add(existing);
                            replacement.OlderVersionNumbers.Add($"{majorInstalled}.{minorInstalled}");
                            InstalledProducts.Add(replacement);
                            matching = replacement;
                        }
                        else
                        {
                            //Older version
                            existing.OlderVersionNumbers.Add($"{product.CurrentReleasedVersion.Major}.{product.CurrentReleasedVersion.Minor}");
                            // Equal versions also land here, so a second product with the same
                            // major and minor is nested under the head.
                            existing.OlderProductVersions.Add(MapToProductViewModel(product, true));
                            matching = existing;
                        }
                    }
                    else
                    {
                        //Older version
                        existing.OlderVersionNumbers.Add($"{product.CurrentReleasedVersion.Major}.{product.CurrentReleasedVersion.Minor}");
                        existing.OlderProductVersions.Add(MapToProductViewModel(product, true));
                        matching = existing;
                    }

                    // Sorting and the start selector only apply once a group has more than one
                    // version.
                    if (matching.OlderVersionNumbers.Any())
                    {
                        // Sorts version texts newest first, with unparseable texts treated as 0.0
                        // and placed last; "2022.4", "2023.1" become "2023.1", "2022.4".
                        matching.OlderVersionNumbers = new ObservableCollection<string>(matching.OlderVersionNumbers.OrderByDescending(x =>
                        {
                            Version? version;
                            return Version.TryParse(x, out version) ? version : new Version(0, 0);
                        }));

                        // Requires a lowercase ".exe" suffix on at least one nested version;
                        // otherwise the head keeps its own single start button.
                        if (matching.OlderProductVersions.Any(x => !string.IsNullOrEmpty(x.ProductInfoDto.ExeName) &&
                                                                   x.ProductInfoDto.ExeName.EndsWith(".exe")))
                        {
                            //No product action possible
                            matching.ActionButtonText = null;
                            //Show selection combo
                            matching.SecondaryActionList = new ObservableCollection<CommonAction>(
                                new[]
                                {
                                    new CommonAction
                                    {
                                        // The first entry always starts the head version.
                                        ActionText = string.Format(Properties.Resources.HubDataService_StartSelectedProduct_Button_Text, ProductNameHelper.GetVersion(matching.DisplayName, matching.ProductInfoDto.CurrentReleasedVersion)),
                                        ActionType = CommonActionType.RunParameter,
                                        Icon = Application.Current.FindResource("Play"),
                                        Parameter = GetExecutableAction(matching.ProductInfoDto)
                                    }
                                });
                            // Entries follow, newest first by VersionDtoComparer, for every nested
                            // version with an ExeName.
                            foreach (var olderVersion in matching.OlderProductVersions
                                         .Where(x => !string.IsNullOrEmpty(x.ProductInfoDto.ExeName))
                                         .OrderByDescending(x => x.ProductInfoDto.CurrentReleasedVersion, VersionComparer))
                            {
                                matching.SecondaryActionList.Add(new CommonAction
                                {
                                    ActionType = CommonActionType.RunParameter,
                                    Icon = Application.Current.FindResource("Play"),
                                    ActionText = string.Format(Properties.Resources.HubDataService_StartSelectedProduct_Button_Text, ProductNameHelper.GetVersion(olderVersion.DisplayName, olderVersion.ProductInfoDto.CurrentReleasedVersion)),
                                    Parameter = GetExecutableAction(olderVersion.ProductInfoDto)
                                });

                                // Assigned on each pass, but always to the first entry, so the
                                // head version's start action stays selected.
                                matching.SelectedAction = matching.SecondaryActionList.FirstOrDefault();
                            }
                        }
                    }
                }
                else
                {
                    Log.Warning("Could not parse minor version: {VersionText}", versionNumber);
                }
            }
            else
            {
                Log.Warning("Could not parse major version: {VersionText}", versionNumber);
            }
        }
        else
        {
            // First product with this base name becomes the head with no nested versions.
            InstalledProducts.Add(MapToProductViewModel(product, true));
        }
    }

    /// <summary>
    /// Replaces the product list cache; failures are only logged, so the in-memory lists are
    /// unaffected.
    /// </summary>
    private void SaveProductListInCache()
    {
        try
        {
            // create cache dir if it does not exist
            var cacheDir = Path.GetDirectoryName(_cacheFilePath);
            // A new cache folder gets access rights set through DirectoryHelper right after
            // creation.
            if (!string.IsNullOrEmpty(cacheDir) && !Directory.Exists(cacheDir))
            {
                Log.Information("Cache dir not exists. Creating...");
                Directory.CreateDirectory(cacheDir);
                DirectoryHelper.SetDirectoryAccessRights(cacheDir);
            }

            //delete old cache file
            if (File.Exists(_cacheFilePath))
            {
                Log.Debug("Deleting old cache file");
                // The old file is deleted first so WriteAllText always writes a fresh file.
                File.Delete(_cacheFilePath);
            }

            // Serializes whatever ProductList currently holds, including products whose signatures
            // did not verify in this run.
            File.WriteAllText(_cacheFilePath, JsonConvert.SerializeObject(ProductList));
            Log.Debug("Cache file created");
        }
        catch (Exception ex)
        {
            Log.Warning(ex, "Could not create cache file");
        }
    }

    /// <summary>
    /// Set true by triggers and at the start of GetHubContent, and false when that call finishes
    /// either way.
    /// </summary>
    public bool IsCheckingForUpdates
    {
        get { return _isCheckingForUpdates; }
        set
        {
            SetProperty(ref _isCheckingForUpdates, value);
            Log.Debug("IsCheckingForUpdates: {Value}", value);
        }
    }

    /// <summary>
    /// Queries the backend for one product's newer versions. Returns the signed response, or null
    /// when the installed version is unknown or the request or signature check fails; in the
    /// failure case cached offers are applied instead. force selects channel 0 instead of the
    /// configured channel.
    /// </summary>
    private async Task<EvdaniaUpdateRequestResponseDto?> CheckForUpdates(EvdaniaProductInfoDto product, bool force = false, bool forceToast = false)
    {
        var installedVersion = GetInstalledVersion(product);
        // An unknown version returns early without touching UpdateCheckFailed or any cache.
        if (installedVersion == null)
        {
            Log.Information("Installed version for {Product} could not be determined", product.Name);
            return null;
        }

        try
        {
            Log.Debug("Getting Updates from {Url} for product {Product}", Settings.Default.BackendUrl, product.Name);

            // The client is disposed when the method ends, unlike the one in GetHubContent.
            using var httpClient = GetProxyHttpClient();
            var client = new HubClient(Settings.Default.BackendUrl, httpClient);
            // The base name and the normalized four-part installed version, for example "Foo" and
            // "2024.1.3.0", identify what to compare against.
            var result = await client.GetNewVersionsAsync(
                ProductNameHelper.GetName(product.Name, product.CurrentReleasedVersion), 
                installedVersion,
                _config.OtherSettings.LanguageCode,
                force ? 0 : Settings.Default.Channel);
            
            var signatureService = App.Current.Services.Resolve<ISignatureService>();
            // An unverified response is turned into an exception so the catch below treats it like
            // a network failure and uses the cache.
            if (!signatureService.Verify(result))
            {
                Log.Warning("Signature of update info could not be verified");
                throw new InvalidOperationException("Signature check failed");
            }

            // The exact text "No updates" means success with no offers; the per-product cache is
            // not rewritten, so an older cached file remains.
            if (result.Message == "No updates")
            {
                Log.Debug("No updates for {Product} were found in channel {Channel}", product.Name, Settings.Default.Channel);
                MarkUpdateCheckSucceeded();
                return result;
            }

            Log.Debug("Found updates for product {Product} on channel {Channel}", product.Name, Settings.Default.Channel);
            // Offers are added before caching, and the cached response is later reused by the
            // offline fallback.
            AddUpdateInfos(product, result, installedVersion, forceToast);
            SaveUpdatesToCache(product, result);
            MarkUpdateCheckSucceeded();

            return result;
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Could not check for updates");
            // Cached offers pass through ApplyCachedUpdates, which rejects those not newer than
            // the installed version.
            var cachedUpdates = LoadUpdatesFromCache(product);
            if (cachedUpdates != null)
                ApplyCachedUpdates(product, cachedUpdates, installedVersion);
            // Keeps the last successful time visible after a failure.
            LastUpdateCheck = Settings.Default.LastUpdateCheck;
            UpdateCheckFailed = true;
            return null;
        }
    }

    /// <summary>
    /// Marks the last update check as successful and persists the timestamp
    /// </summary>
    private void MarkUpdateCheckSucceeded()
    {
        UpdateCheckFailed = false;
        // Stored in UTC; LastUpdateCheck then reads back the same value from Settings.
        Settings.Default.LastUpdateCheck = DateTime.UtcNow;
        LastUpdateCheck = Settings.Default.LastUpdateCheck;
        Settings.Default.Save();
    }

    /// <summary>
    /// Determines whether an update offer should be presented to the user. Offers referencing a newer version are
    /// always valid. Otherwise offers from cached update metadata may only be shown, if they provide a real download
    /// URL and should not be downgraded to an installed version newer than the offered one.
    /// </summary>
    private bool IsUpdateOffered(EvdaniaProductInfoDto product, EvdaniaUpdateInfoDto? update, EvdaniaVersionDto? notNewerThan, string installedVersion)
    {
        // A missing name or the "-" placeholder means the server offers nothing of that kind.
        if (string.IsNullOrEmpty(update?.Name) || update.Name == "-")
            return false;

        // Fresh server results carry no floor, so every named offer is accepted.
        if (notNewerThan == null)
            return true;

        var offeredVersion = update.NewestAvailableVersion;
        // A missing or 0.0.0 offered version cannot be compared and is accepted.
        if (offeredVersion == null || (offeredVersion.Major == 0 && offeredVersion.Minor == 0 && offeredVersion.Revision == 0))
            return true;

        // Accepted only when strictly newer: installed 2024.1.2 with cached 2024.1.5 is shown,
        // cached 2024.1.2 is ignored.
        if (VersionComparer.Compare(offeredVersion, notNewerThan) > 0)
            return true;

        Log.Information("Ignoring cached update {Update} for product {Product}: offered version {Offered} is not newer than the installed version {Installed}",
            update.Name, product.Name, offeredVersion.ToHumanString(), installedVersion);
        return false;
    }

    /// <summary>
    /// Adds the update infos to the list of updates
    /// </summary>
    /// <param name="product"></param>
    /// <param name="updateInfo"></param>
    /// <param name="installedVersion"></param>
    /// <param name="forceToast"></param>
    private void AddUpdateInfos(EvdaniaProductInfoDto product, EvdaniaUpdateRequestResponseDto updateInfo, string installedVersion, bool forceToast, EvdaniaVersionDto? notNewerThan = null)
    {
        // Feature and service offers are handled independently, so one can be added while the
        // other is rejected.
        try
        {
            if (IsUpdateOffered(product, updateInfo.FunctionUpdate, notNewerThan, installedVersion))
            {
                // Invoke runs on the UI thread because the collections are bound to the UI; it
                // blocks this thread until the entry is added.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // A toast is sent for a newly added feature update, or always when forced.
                    if (AddFeatureUpdate(product, updateInfo, installedVersion) || forceToast)
                        ToastNotificationService.SendFunctionToast(product, updateInfo, installedVersion, forceToast, true);

                }));
            }

            if (IsUpdateOffered(product, updateInfo.ServiceUpdate, notNewerThan, installedVersion))
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // The patch toast is sent even when AddServiceUpdate skipped a duplicate.
                    AddServiceUpdate(product, updateInfo, installedVersion);
                    SendPatchToast(product, updateInfo, installedVersion, forceToast);

                    Log.Verbose("Triggering toast notification for forced update");
                }));
            }
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Could not store update info");
        }
    }

    /// <summary>
    /// Applies cached update data as the updated state of the UI, if no current result could be obtained
    /// </summary>
    private void ApplyCachedUpdates(EvdaniaProductInfoDto product, EvdaniaUpdateRequestResponseDto results, string installedVersion)
    {
        // Updates derived from outdated cache data may only improve on the installed state, never downgrade it
        EvdaniaVersionDto? installedVersionDto = VersionFactory.TryGetVersionFromString(installedVersion, out var parsedVersion) ? parsedVersion : null;
        // When the installed version text cannot be parsed, notNewerThan is null and every named
        // cached offer is accepted.
        AddUpdateInfos(product, results, installedVersion, false, installedVersionDto);
    }

    /// <summary>
    /// Overwrites the per-product file; failures only log and leave the older file in place if the
    /// delete had not yet run.
    /// </summary>
    private void SaveUpdatesToCache(EvdaniaProductInfoDto product, EvdaniaUpdateRequestResponseDto evdaniaUpdateRequestResponseDto)
    {
        try
        {
            var cacheDir = Path.Combine(Evdania.Util.Core.SpecialPath.ProgramDataDir, "Cache");
            // The name is product.Name followed directly by "updates.json", so a product named
            // "Foo 2024.1" uses "Foo 2024.1updates.json".
            var cacheFilePath = Path.Combine(cacheDir, $"{product.Name}updates.json");

            if (!Directory.Exists(cacheDir))
                Directory.CreateDirectory(cacheDir);

            if (File.Exists(cacheFilePath))
                File.Delete(cacheFilePath);

            File.WriteAllText(cacheFilePath, JsonConvert.SerializeObject(evdaniaUpdateRequestResponseDto));
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Could not write updates to cache");
        }
    }

    /// <summary>
    /// Returns a cached response only if the file exists, deserializes to non-null and still
    /// verifies; every other case returns null.
    /// </summary>
    private EvdaniaUpdateRequestResponseDto? LoadUpdatesFromCache(EvdaniaProductInfoDto product)
    {
        try
        {
            var cacheFilePath = Path.Combine(Evdania.Util.Core.SpecialPath.ProgramDataDir, "Cache", $"{product.Name}updates.json");

            if (!File.Exists(cacheFilePath))
            {
                // A missing file is expected for products that were never checked successfully.
                Log.Warning("Cache for updates not found for product {Name}", product.Name);
                return null;
            }

            var cachedUpdates = JsonConvert.DeserializeObject<EvdaniaUpdateRequestResponseDto>(File.ReadAllText(cacheFilePath));
            // A file holding the JSON literal null deserializes to null.
            if (cachedUpdates == null)
                return null;

            var signatureService = App.Current.Services.Resolve<ISignatureService>();
            // The signature is checked again because the file on disk can be changed between runs.
            if (!signatureService.Verify(cachedUpdates))
            {
                Log.Warning("Signature of cached update info for product {Name} could not be verified", product.Name);
                return null;
            }

            return cachedUpdates;
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Could not load updates from cache");
            return null;
        }
    }

    /// <summary>
    /// Passes straight through to ToastNotificationService, which decides whether to show the patch
    /// toast.
    /// </summary>
    private void SendPatchToast(EvdaniaProductInfoDto product, EvdaniaUpdateRequestResponseDto updateInfo,
        string installedVersion, bool forceToast)
    {
        ToastNotificationService.SendPatchToast(product, updateInfo, installedVersion, forceToast);
    }

    /// <summary>
    /// A JSON round trip gives a separate object, so setting the offer's download URL and hash does
    /// not change the installed product's DTO.
    /// </summary>
    private static EvdaniaProductInfoDto CopyProductForOffer(EvdaniaProductInfoDto product, EvdaniaUpdateInfoDto offer)
    {
        var copy =
            JsonConvert.DeserializeObject<EvdaniaProductInfoDto>(JsonConvert.SerializeObject(product));
        // Throws if the serialized product deserializes to null.
        ArgumentNullException.ThrowIfNull(copy);
        copy.DownloadHash = offer.DownloadHash;
        copy.DownloadUrl = offer.DownloadUrl;
        return copy;
    }

    /// <summary>
    /// Adds the service update to the collection of the main window
    /// </summary>
    /// <param name="product"></param>
    /// <param name="updateInfo"></param>
    private void AddServiceUpdate(EvdaniaProductInfoDto product,
        EvdaniaUpdateRequestResponseDto updateInfo, string installedVersion)
    {
        // Used only for the log line; the description below reads the version fields directly.
        var newVersion = updateInfo.ServiceUpdate.NewestAvailableVersion;
        Log.Verbose("Found patch for product {Product}: {NewVersion} - installed: {OldVersion}",
            product.Name, newVersion?.ToHumanString(), installedVersion);

        // The copy carries the patch's download URL and hash, which the view model uses for
        // download and install.
        var productCopy = CopyProductForOffer(product, updateInfo.ServiceUpdate);
        var updateAction = new CommonAction
        {
            ActionText = Properties.Resources.HubDataService_CheckForUpdates_StartUpdate,
            Icon = Application.Current.FindResource("Updates2"),
            ActionType = CommonActionType.DownloadAndInstall
        };
        // Description formats the offered major, minor and revision into the localized text;
        // LinkUrl holds the literal "Changelog" rather than a web address.
        var viewModel = new EvdaniaHubProductViewModel(_parentWindow, productCopy, _config.ProxySettings, updateInfo.ServiceUpdate)
        {
            SecondaryActionList = new ObservableCollection<CommonAction>
            {
                updateAction,
                new CommonAction
                {
                    ActionText = Properties.Resources.HubDataService_CheckForUpdates_DownloadUpdate,
                    Icon = Application.Current.FindResource("Download"),
                    ActionType = CommonActionType.Download
                }
            },
            Description = string.Format(Properties.Resources.HubDataService_CheckForUpdates_NewVersion,
                updateInfo.ServiceUpdate.NewestAvailableVersion.Major,
                updateInfo.ServiceUpdate.NewestAvailableVersion.Minor,
                updateInfo.ServiceUpdate.NewestAvailableVersion.Revision),
            DisplayName = updateInfo.ServiceUpdate.Name,
            Icon = Base64ImageHelper.ConvertToImageSource(updateInfo.ServiceUpdate.IconBase64),
            LinkText = Properties.Resources.HubDataService_CheckForUpdates_WhatsNewLinkFeature,
            LinkUrl = "Changelog",
            Progress = -1,
            SelectedAction = updateAction
        };

        // The first patch per display name wins; because head versions are checked before their
        // nested older versions, a head's patch is kept over an older version's.
        if (AvailablePatches.Any(x => x.DisplayName == viewModel.DisplayName))
        {
            //Skip adding service update. Older instance already added.
            Log.Debug("Skip adding service update. Older instance already added. Product {Name}",
                viewModel.DisplayName);
            return;
        }

        AvailablePatches.Add(viewModel);
    }

    /// <summary>
    /// Returns true only when a new entry was added, which AddUpdateInfos uses to decide on a
    /// toast.
    /// </summary>
    private bool AddFeatureUpdate(EvdaniaProductInfoDto product,
        EvdaniaUpdateRequestResponseDto updateInfo, string installedVersion)
    {
        var newVersion = updateInfo.FunctionUpdate.NewestAvailableVersion;
        Log.Verbose("Found feature update for product {Product}: {NewVersion} - installed: {OldVersion}", product.Name, newVersion?.ToHumanString(), installedVersion);

        //Create new ProductInfoDto with update download url and hash
        var productCopy = CopyProductForOffer(product, updateInfo.FunctionUpdate);
        // The copy holds the feature update's download URL and hash, so installing uses the new
        // version's package.
        var viewModel = new EvdaniaHubProductViewModel(_parentWindow, productCopy, _config.ProxySettings, updateInfo.FunctionUpdate)
        {
            ActionButtonIcon = new HubIconControl { IconData = Application.Current.FindResource("Install"), Size = 16 },
            ActionButtonText = Properties.Resources.HubDataService_CheckForUpdates_Install,
            Description = string.Format(Properties.Resources.HubDataService_CheckForUpdates_NewVersion,
                updateInfo.FunctionUpdate.NewestAvailableVersion.Major,
                updateInfo.FunctionUpdate.NewestAvailableVersion.Minor,
                updateInfo.FunctionUpdate.NewestAvailableVersion.Revision),
            DisplayName = updateInfo.FunctionUpdate.Name,
            Icon = Base64ImageHelper.ConvertToImageSource(updateInfo.FunctionUpdate.IconBase64),
            LinkText = Properties.Resources.HubDataService_CheckForUpdates_WhatsNewLinkFeature,
            LinkUrl = updateInfo.FunctionUpdate.NewsUrl,
            Progress = -1,
            CommonActions = new ObservableCollection<CommonAction>()
        };

        // The copy has the same offer flag as the original product, and a null flag counts as
        // available.
        if (IsOfferRequestAvailable(productCopy))
        {
            viewModel.CommonActions.Add(new CommonAction
            {
                Icon =
                new HubIconControl { IconData = Application.Current.FindResource("Contact"), Size = 18 },
                ActionText = Properties.Resources
               .HubDataService_MapToProductViewModel_FirstBiddingRequest,
                ActionType = CommonActionType.BiddingRequest
            });
        }


        // Clicking the main button downloads and installs through the view model's own logic.
        viewModel.ActionButtonCommand = new RelayCommand(() =>
        {
            viewModel.DownloadAndInstall();
        });

        // Skipped when the offer's name equals an existing feature update or an installed head
        // product, e.g. when that version is already installed.
        if (AvailableFeatureUpdates.Any(x => x.DisplayName == viewModel.DisplayName) ||
            InstalledProducts.Any(x => x.DisplayName == viewModel.DisplayName))
        {
            Log.Debug("Skip adding second instance of feature update for {Name}", product.Name);
            return false;
        }

        AvailableFeatureUpdates.Add(viewModel);
        return true;
    }

    /// <summary>
    /// Gets the installed version of the product using the registry
    /// or using the legacy method of getting the version from the file version of the executable
    /// </summary>
    /// <param name="product"></param>
    /// <returns></returns>
    private string? GetInstalledVersion(EvdaniaProductInfoDto product)
    {
        (string productName, string productVersion) = ProductNameHelper.Split(product.Name, product.CurrentReleasedVersion);
        // Registry first, then the executable's file version when the registry has no entry or its
        // version cannot be normalized.
        if (RegistryHelper.GetInstalledProductVersion(productName, productVersion, out var registryStringInstallVersion))
        {
            Log.Debug("Installed version of {Product}: {Version}", product.Name, registryStringInstallVersion);
            return ConvertRegistryVersion(registryStringInstallVersion) ?? LegacyInstalledVersionCheck(product);
        }

        return LegacyInstalledVersionCheck(product);
    }

    /// <summary>
    /// Gets the installed version of the product using the legacy method of getting the version from the file version of the executable
    /// </summary>
    /// <param name="evdaniaProductInfoDto"></param>
    /// <returns></returns>
    private string? LegacyInstalledVersionCheck(EvdaniaProductInfoDto evdaniaProductInfoDto)
    {
        if (TryGetInstallDirectory(evdaniaProductInfoDto, out var installDir))
        {
            try
            {
                // ExeName is used as a search pattern across all subfolders and the first match
                // wins; a name with arguments after ".exe" falls back to the plain combined path.
                var matchingExes = Directory.GetFiles(installDir, evdaniaProductInfoDto.ExeName, SearchOption.AllDirectories);
                string exePath;
                if (matchingExes.Any())
                    exePath = matchingExes.First();
                else
                    exePath = Path.Combine(installDir, evdaniaProductInfoDto.ExeName);

                if (File.Exists(exePath))
                {
                    // File versions such as "2024.1.3.7" go through the same normalization as
                    // registry values.
                    var version = FileVersionInfo.GetVersionInfo(exePath).FileVersion;
                    Log.Debug("Installed version of {Product}: {Version}", evdaniaProductInfoDto.Name, version);
                    return version == null ? null : ConvertRegistryVersion(version);
                }
            }
            catch (Exception exception) { Log.Warning(exception, "Could not get installed version of {Product} in legacy mode", evdaniaProductInfoDto.Name); }
        }

        return null;
    }

    /// <summary>
    /// Try to find the install directory of the product
    /// </summary>
    /// <param name="evdaniaProductInfoDto"></param>
    /// <param name="o"></param>
    /// <returns></returns>
    private bool TryGetInstallDirectory(EvdaniaProductInfoDto evdaniaProductInfoDto,
        [NotNullWhen(true)] out string? o)
    {
        // Output stays null on every false return, including after exceptions.
        o = null;

        try
        {
            // The 32-bit Program Files folder is searched before the native one, so a match there
            // takes precedence.
            var x86Path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "evdania");
            if (Directory.Exists(x86Path))
            {
                // Release folders are matched by their name ending with "Major.Minor" of the
                // product, e.g. a folder ending in "2024.1", and must contain the executable
                // somewhere below.
                foreach (var releaseDir in Directory.GetDirectories(x86Path).Where(x =>
                             x.EndsWith($"{evdaniaProductInfoDto.CurrentReleasedVersion.Major}.{evdaniaProductInfoDto.CurrentReleasedVersion.Minor}")))
                {
                    if (Directory.GetFiles(releaseDir, evdaniaProductInfoDto.ExeName, SearchOption.AllDirectories).Any())
                    {
                        o = releaseDir;
                        return true;
                    }
                }
            }

            // Same search in the native Program Files folder.
            var normalPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "evdania");
            if (Directory.Exists(normalPath))
            {
                foreach (var releaseDir in Directory.GetDirectories(normalPath).Where(x =>
                             x.EndsWith($"{evdaniaProductInfoDto.CurrentReleasedVersion.Major}.{evdaniaProductInfoDto.CurrentReleasedVersion.Minor}")))
                {
                    if (Directory.GetFiles(releaseDir, evdaniaProductInfoDto.ExeName, SearchOption.AllDirectories).Any())
                    {
                        o = releaseDir;
                        return true;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Access errors during the search are logged and reported as not found.
            Log.Warning(ex, "Could not get install directory of {Product} in legacy mode", evdaniaProductInfoDto.Name);
        }

        return false;
    }

    private string? ConvertRegistryVersion(string version)
    {
        var cleaned = version.Split('.');
        if (cleaned.Length < 3) return null;
        if (!int.TryParse(cleaned[0], out var major)) return null;
        if (!int.TryParse(cleaned[1], out var minor)) return null;
        if (!int.TryParse(cleaned[2], out var build)) return null;
        if (cleaned.Length == 4)
        {
            if (!int.TryParse(cleaned[3], out var revue)) return null;
            return $"{major}.{minor}.{build}.{revue}";
        }

        return $"{major}.{minor}.{build}.0";
    }

    /// <summary>
    /// Installation is decided only by the product's upgrade code in the registry.
    /// </summary>
    private bool IsProductInstalled(EvdaniaProductInfoDto product)
    {
        //Check installed software versions by upgrade code (ProductId)
        if (RegistryHelper.FindUpgradeCode(product.ProductId))
        {
            Log.Verbose("Found installed product {Name}", product.Name);
            return true;
        }

        return false;
    }

    /// <summary>
    /// A missing flag means the product is shown; only an explicit false hides it.
    /// </summary>
    private static bool IsShownInInstalledProducts(EvdaniaProductInfoDto product)
    {
        return product.ShowInInstalledProducts ?? true;
    }

    /// <summary>
    /// A missing flag means the product appears in the catalogue.
    /// </summary>
    private static bool IsShownInCatalog(EvdaniaProductInfoDto product)
    {
        return product.ShowInCatalog ?? true;
    }

    /// <summary>
    /// A missing flag means offer requests are allowed.
    /// </summary>
    private static bool IsOfferRequestAvailable(EvdaniaProductInfoDto product)
    {
        return product.OfferRequestAvailable ?? true;
    }

    /// <summary>
    /// Builds either an installed card, with video, product site, offer request and start actions,
    /// or a catalogue card, with install, offer request and video tour actions.
    /// </summary>
    private EvdaniaHubProductViewModel MapToProductViewModel(EvdaniaProductInfoDto product, bool installed)
    {
        EvdaniaHubProductViewModel evdaniaHubProductViewModel;
        if (installed)
        {
            var commands = new ObservableCollection<CommonAction>();
            var videoCommand = new CommonAction
            {
                Icon = new HubIconControl { IconData = Application.Current.FindResource("Youtube"), Size = 18 },
                ActionText = Properties.Resources.HubDataService_MapToProductViewModel_OpenYouTube,
                ActionType = CommonActionType.Youtube
            };
            var productSiteCommand = new CommonAction
            {
                Icon = new HubIconControl { IconData = Application.Current.FindResource("Website"), Size = 18 },
                ActionText = Properties.Resources.HubDataService_MapToProductViewModel_ProductSite,
                ActionType = CommonActionType.ProductSite
            };
            // Video and product site actions are only added when their URLs are present.
            if (!string.IsNullOrEmpty(product.VideoUrl))
            {
                commands.Add(videoCommand);
            }

            if (!string.IsNullOrEmpty(product.ProductUrl))
            {
                commands.Add(productSiteCommand);
            }

            var offerRequestCommand = new CommonAction
            {
                Icon = new HubIconControl { IconData = Application.Current.FindResource("Contact"), Size = 18 },
                ActionText = Properties.Resources.HubDataService_MapToProductViewModel_BiddingRequestButton,
                ActionType = CommonActionType.BiddingRequest
            };
            // The offer request needs both a download URL and an allowed flag.
            if (!string.IsNullOrEmpty(product.DownloadUrl) && IsOfferRequestAvailable(product))
            {
                commands.Add(offerRequestCommand);
            }

            // Installed cards show the full product name with version, which
            // AddToInstalledProductList and GetUpdatesAsync later parse and match.
            evdaniaHubProductViewModel = new EvdaniaHubProductViewModel(_parentWindow, product, _config.ProxySettings, null)
            {
                DisplayName = product.Name,
                Description = product.Description,
                Icon = Base64ImageHelper.ConvertToImageSource(product.IconBase64),
                Progress = -1,
                CommonActions = commands,
                HasCommonTaskButton = true
            };

            // A start button is only offered when ExeName ends in lowercase ".exe"; arguments
            // after the name therefore suppress it here.
            if (!string.IsNullOrEmpty(product.ExeName) && product.ExeName.EndsWith(".exe"))
            {
                evdaniaHubProductViewModel.ActionButtonCommand = GetExecutableAction(product);
                evdaniaHubProductViewModel.ActionButtonIcon =
                    new HubIconControl { IconData = Application.Current.FindResource("Play"), Size = 14 };
                evdaniaHubProductViewModel.ActionButtonText =
                    Properties.Resources.HubDataService_MapToProductViewModel_StartInstalledProduct;
            }
        }
        else
        {
            // Catalogue cards get install and offer actions only when the product has a download
            // URL.
            var commands = new ObservableCollection<CommonAction>();

            if (!string.IsNullOrEmpty(product.DownloadUrl))
            {
                commands.Add(new CommonAction
                {
                    Icon = new HubIconControl { IconData = Application.Current.FindResource("Download"), Size = 18 },
                    ActionText = Properties.Resources.HubDataService_MapToProductViewModel_DownloadAndInstall,
                    ActionType = CommonActionType.Install
                });

                if (IsOfferRequestAvailable(product))
                {
                    commands.Add(new CommonAction
                    {
                        Icon =
                        new HubIconControl { IconData = Application.Current.FindResource("Contact"), Size = 18 },
                        ActionText = Properties.Resources
                         .HubDataService_MapToProductViewModel_FirstBiddingRequest,
                        ActionType = CommonActionType.BiddingRequest
                    });
                }
            }

            // Catalogue cards show the base name without version, which the duplicate check in
            // UpdateProductLists compares against.
            evdaniaHubProductViewModel = new EvdaniaHubProductViewModel(_parentWindow, product, _config.ProxySettings, null)
            {
                DisplayName = ProductNameHelper.GetName(product.Name, product.CurrentReleasedVersion),
                Description = product.Description,
                Icon = Base64ImageHelper.ConvertToImageSource(product.IconBase64),
                Progress = -1,
                CommonActions = commands,
                LinkUrl = product.ProductUrl,
                HasCommonTaskButton = true,
                LinkText = string.Format(Properties.Resources.HubDataService_MapToProductViewModel_ShowDetailsNewMajor, ProductNameHelper.GetName(product.Name, product.CurrentReleasedVersion)),
            };

            //Extra: If there is a youtube url, show it as action button
            if (!string.IsNullOrEmpty(product.VideoUrl))
            {
                // The main button of a catalogue card plays the video tour instead of installing.
                evdaniaHubProductViewModel.ActionButtonCommand = GetVideoTourAction(product);
                evdaniaHubProductViewModel.ActionButtonIcon =
                    new HubIconControl
                    {
                        IconData = Application.Current.FindResource("Youtube"),
                        Size = 14
                    };
                evdaniaHubProductViewModel.ActionButtonText =
                    Properties.Resources.HubDataService_MapToProductViewModel_TourButtonText;
            }
        }

        return evdaniaHubProductViewModel;
    }

    /// <summary>
    /// CanExecute is false without a VideoUrl, which keeps the null-forgiving accesses inside from
    /// running on null.
    /// </summary>
    private ICommand? GetVideoTourAction(EvdaniaProductInfoDto product)
    {
        return new RelayCommand(
            () =>
            {
                try
                {
                    // Shell execution hands the URL to the system's default handler.
                    Process.Start(new ProcessStartInfo(product.VideoUrl!) { UseShellExecute = true });
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Could not show youtube {Link}", product.VideoUrl!);

                    string caption = Properties.Resources.HubDataService_GetVideoTourAction_ExDlgCaption;
                    string heading = Properties.Resources.HubDataService_GetVideoTourAction_ExDlgHeading;
                    string text = string.Format(Properties.Resources.HubDataService_GetVideoTourAction_ExDlgText, ex.Message);

                    HubDialogHelper.ShowTaskDialog(caption, heading, text, TaskDialogIcon.Warning, [TaskDialogButton.OK], _parentWindow);
                }
            }, () => !string.IsNullOrEmpty(product.VideoUrl));
    }

    /// <summary>
    /// Starts the installed product. The folder comes from the registry, or else from the Program
    /// Files search. ExeName may carry arguments after ".exe": "app.exe -x" starts "app.exe" with
    /// the argument "-x".
    /// </summary>
    private ICommand? GetExecutableAction(EvdaniaProductInfoDto product)
    {
        return new RelayCommand(
            () =>
            {
                try
                {
                    (string productName, string productVersion) = ProductNameHelper.Split(product.Name, product.CurrentReleasedVersion);
                    // The registry path is used as the folder in which the executable name is
                    // combined.
                    var path = RegistryHelper.GetExecutablePath(productName, productVersion);
                    if (string.IsNullOrEmpty(path))
                    {
                        // The fallback requires that the whole ExeName exists in the found folder
                        // and ends with ".exe", so names carrying arguments cannot use this path.
                        if (!TryGetInstallDirectory(product, out string? o) ||
                            !File.Exists(Path.Combine(o, product.ExeName)) ||
                            !product.ExeName.EndsWith(".exe"))
                        {
                            Log.Warning("Could not determine install path, so app couldn't be started");

                            string heading = Properties.Resources.Headline_ExePath;
                            string caption = Properties.Resources.Title_ExePath_NotDetermined;
                            string text = Properties.Resources.Desc_ExePath_NotDetermined;

                            HubDialogHelper.ShowTaskDialog(heading, caption, text, TaskDialogIcon.Warning, [TaskDialogButton.OK], _parentWindow);
                            return;
                        }
                        path = o;
                    }

                    // Case-insensitive search, so "APP.EXE -x" is also split correctly.
                    var indexOfExe = product.ExeName.IndexOf(".exe", StringComparison.InvariantCultureIgnoreCase);
                    if (indexOfExe == -1)
                    {
                        Log.Warning("Could not determine install path, so app couldn't be started. Index of exeName not found not found! Name: {Name} ExeName: {ExeName}", product.Name,
                            product.ExeName);

                        string heading = Properties.Resources.Headline_ExePath;
                        string caption = Properties.Resources.Title_ExePath_NotDetermined;
                        string text = Properties.Resources.Desc_ExePath_NotDetermined;

                        HubDialogHelper.ShowTaskDialog(heading, caption, text, TaskDialogIcon.Warning, [TaskDialogButton.OK], _parentWindow);
                        return;
                    }

                    // The four characters of ".exe" are kept in the name; everything after them
                    // becomes the argument text.
                    var exeName = product.ExeName.Substring(0, indexOfExe + 4);
                    var parameter = string.Empty;
                    if (product.ExeName.Length > (indexOfExe + 4))
                    {
                        parameter = product.ExeName.Substring(indexOfExe + 4).Trim();
                    }

                    // The executable is expected directly in the resolved folder, not in a
                    // subfolder.
                    var exePath = Path.Combine(path, exeName);

                    Log.Debug("Starting {Product} with path {Path} and arguments {Arguments} on path {ExePath}", product.Name, exeName, parameter,
                        exePath);
                    if (!string.IsNullOrEmpty(exePath))
                    {
                        // A missing file is shown as an information dialog with the full path.
                        if (File.Exists(exePath))
                        {
                            Log.Debug("Starting {Product} with path {Path} and arguments {Arguments}", product.Name, exePath, parameter);
                            //process start can be replaced style wise with process.Start(FileName) - but causes problems with starting process with parameter..
                            Process.Start(new ProcessStartInfo(exePath)
                            {
                                UseShellExecute = true,
                                Arguments = parameter,
                                WorkingDirectory = Path.GetDirectoryName(exePath)
                            });

                            Log.Information("Started {Product} with path {Path}", product.Name, exePath);
                        }
                        else
                        {
                            Log.Debug("Could not find exe on path {Path}", exePath);


                            string heading = Properties.Resources.Headline_ExePath;
                            string caption = Properties.Resources.Title_ExePath_NotFound;
                            string text = string.Format(Properties.Resources.Desc_ExePath_NotFound, exePath);

                            HubDialogHelper.ShowTaskDialog(heading, caption, text, TaskDialogIcon.Information, [TaskDialogButton.OK], _parentWindow);
                        }
                    }
                    else
                    {
                        Log.Debug("Could not start {Product}, exe path is null", product.Name);

                        string heading = Properties.Resources.Headline_ExePath;
                        string caption = string.Format(Properties.Resources.Title_ExePath_PathNull, product.Name);
                        string text = string.Format(Properties.Resources.Desc_ExePath_PathNull, product.Name);

                        HubDialogHelper.ShowTaskDialog(heading, caption, text, TaskDialogIcon.Information, [TaskDialogButton.OK], _parentWindow);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception while starting is shown to the user with its message, centred
                    // on the parent window.
                    var page = new TaskDialogPage
                    {
                        Heading = string.Format(Properties.Resources.HubDataService_ExcecuteEvdaniaApp_ExceptionHeading, product.Name),
                        Caption = product.Name,
                        Text = ex.Message,
                        Buttons = [TaskDialogButton.OK]
                    };
                    TaskDialog.ShowDialog(new WindowInteropHelper(_parentWindow).Handle, page, TaskDialogStartupLocation.CenterOwner);
                }
            });
    }

    /// <summary>
    /// Matches by the exact product Name; the patch count is its changelog length and the feature
    /// count is 1 when a feature update with info exists.
    /// </summary>
    private UpdateSearchResult GetCurrentUpdates(EvdaniaProductInfoDto dto)
    {
        var currentAuthor = AvailablePatches.FirstOrDefault(x => x.ProductInfoDto.Name == dto.Name);
        var currentFeature = AvailableFeatureUpdates.FirstOrDefault(x => x.ProductInfoDto.Name == dto.Name);

        return new UpdateSearchResult(currentAuthor?.UpdateInfoDto?.Changelog?.Count ?? 0, currentFeature?.UpdateInfoDto != null ? 1 : 0);
    }

    /// <summary>
    /// A non-zero value after a failed check pushes -1, which goes through the throttle and then
    /// forces channel 0 for every installed product.
    /// </summary>
    public void Receive(ConnectionStateChangeMessage message)
    {
        if (UpdateCheckFailed && message.Value != 0)
        {
            Log.Information("Connection established, retrying update check");
            UpdateSearchTrigger.OnNext(-1);
        }
    }

    /// <summary>
    /// Looks up by the exact product Name of the given view model, returning the first match or
    /// null.
    /// </summary>
    public EvdaniaHubProductViewModel? GetAvailableFeatureUpdate(EvdaniaHubProductViewModel updateInfo)
    {
        return AvailableFeatureUpdates.FirstOrDefault(x => x.ProductInfoDto.Name == updateInfo.ProductInfoDto.Name);
    }

    /// <summary>
    /// Orders version DTOs by Major, then Minor, then Revision, with null before any value; for
    /// example 2024.1.5 sorts after 2024.1.2 and 2023.9.9.
    /// </summary>
    private class VersionDtoComparer : IComparer<EvdaniaVersionDto?>
    {
        /// <inheritdoc />
        public int Compare(EvdaniaVersionDto? x, EvdaniaVersionDto? y)
        {
            // The same reference, including two nulls, counts as equal before the null checks run.
            if (ReferenceEquals(x, y)) return 0;
            if (y == null) return 1;
            if (x == null) return -1;

            var majorCompare = x.Major.CompareTo(y.Major);
            if (majorCompare != 0)
                return majorCompare;

            var minorCompare = x.Minor.CompareTo(y.Minor);
            return minorCompare == 0 ? x.Revision.CompareTo(y.Revision) : minorCompare;
        }
    }
}
