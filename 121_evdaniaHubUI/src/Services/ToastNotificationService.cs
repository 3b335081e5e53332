/*
 * Collects product update notices from callers into two buffers, one for service (patch) updates
 * and one for function updates, and turns them into Windows toast notifications on a 15-second
 * timer or on an explicit trigger. ShowNotifications copies both buffers under BufferLock and
 * either sends one summary toast plus selected forced messages, or one toast per message, then
 * removes the handled messages. A session set of shown keys, cleared every 24 hours, suppresses
 * repeats, and a JSON-backed map of key to expiry time suppresses unforced toasts until their
 * entry expires. Without a notifier, a message asking for a window is sent over the messenger
 * instead. The static constructor loads the cache and starts both timers; changes to the cache
 * persist only when SaveCache is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using CommunityToolkit.Mvvm.Messaging;
using Humanizer;
using Evdania.Util.Core;
using evdania.Hub.Service;
using evdania.Hub.UI.Util;
using evdania.Hub.UI.Util.Messages;
using Microsoft.Toolkit.Uwp.Notifications;
using Newtonsoft.Json;
using Serilog;
using Windows.UI.Notifications;

namespace evdania.Hub.UI.Services;

/// <summary>
/// Service to handle toast notifications and forcing the main window to show in case the user doesn't allow notifications.
/// </summary>
internal static class ToastNotificationService
{
    /// <summary>
    /// Public so other code can use the same cache folder; the toast cache file lives inside it.
    /// </summary>
    public static readonly string CacheDir = Path.Combine(SpecialPath.ProgramDataDir, "Cache");
    /// <summary>
    /// Single JSON file holding ToastNotificationCache, written whole by SaveCache.
    /// </summary>
    private static readonly string CachePath = Path.Combine(CacheDir, "toast-cache.json");

    /// <summary>
    /// Stays null if the constructor could not create it; the internal send methods test for null
    /// and take the window path.
    /// </summary>
    private static readonly ToastNotifierCompat Notifier;
    /// <summary>
    /// Keys are the product name joined to the newest version by an underscore, or
    /// "DefaultNotification"; the timer pipelines touch it under ShownLock, and ResetSubscription
    /// clears it.
    /// </summary>
    private static readonly HashSet<string> ShownNotifications = [];
    /// <summary>
    /// Guards both buffer lists; taken briefly for copying and for removing handled messages.
    /// </summary>
    private static readonly object BufferLock = new();
    /// <summary>
    /// Held for a whole ShowNotifications run, so a timer tick and a trigger never flush the
    /// buffers at the same time.
    /// </summary>
    private static readonly object ShownLock = new();

    public static bool ForceWindow { get; set; } = false;

    /// <summary>
    /// Function update messages waiting for the next ShowNotifications run.
    /// </summary>
    private static List<BufferedToastMessage> FunctionToastBuffer { get; } = [];

    /// <summary>
    /// Set by the constructor when the access check on the cache directory fails; loading the cache
    /// still goes ahead.
    /// </summary>
    public static bool NoAccessToCache { get; set; }

    /// <summary>
    /// One-shot flag: the first check path that sees it set clears it and suppresses that single
    /// toast.
    /// </summary>
    public static bool PreventNextToast { get; set; } = false;

    /// <summary>
    /// Subscription that resets which toasts were already shown.
    /// </summary>
    public static IDisposable ResetSubscription { get; set; }

    /// <summary>
    /// Service update messages waiting for the next ShowNotifications run.
    /// </summary>
    private static List<BufferedToastMessage> ServiceToastBuffer { get; } = [];

    /// <summary>
    /// Key of the product that should be displayed next, if it can't be shown as toast.
    /// </summary>
    public static string ShowNow { get; internal set; }

    /// <summary>
    /// Maps a toast key to an expiry compared against DateTime.UtcNow; entries are dropped lazily
    /// once a lookup finds them expired.
    /// </summary>
    public static Dictionary<string, DateTime> ToastNotificationCache { get; }

    /// <summary>
    /// Subscription to the internal toast show trigger. Waits some time before showing all toasts at once.
    /// </summary>
    public static IDisposable ToastNotificationSubscription { get; set; }

    /// <summary>
    /// Pushing any value runs ShowNotifications at once on the pushing thread; the value itself is
    /// ignored.
    /// </summary>
    public static Subject<long> ToastNotificationTrigger { get; } = new();

    public static bool ToastsDisabled { get; set; } = false;

    /// <summary>
    /// Order matters: the cache directory is prepared and the cache loaded before the timers start,
    /// because a timer tick reads ToastNotificationCache.
    /// </summary>
    static ToastNotificationService()
    {
        var cacheFileInfo = new FileInfo(CachePath);
        var cacheDirectory = cacheFileInfo.DirectoryName;
        if (!string.IsNullOrEmpty(cacheDirectory))
        {
            if (!Directory.Exists(cacheDirectory))
            {
                // A new directory gets its access rights set right after creation.
                CreateCacheDirectory(cacheDirectory);
            }
            else
            {
                // An existing directory may contain a directory at the cache file path, which
                // would block reading and writing the file.
                RemoveObsoleteToastCacheDirectory();
            }

            try
            {
                // A failed access check is recorded but does not stop the cache from loading.
                if (!DirectoryHelper.CheckAccessRights(cacheDirectory))
                {
                    NoAccessToCache = true;
                }

                // A missing file gives an empty map.
                ToastNotificationCache = File.Exists(CachePath)
                    ? JsonConvert.DeserializeObject<Dictionary<string, DateTime>>(File.ReadAllText(CachePath))
                    : new Dictionary<string, DateTime>();
            }
            catch (Exception e)
            {
                // Any read or parse failure is logged and replaced by an empty map, so startup
                // continues.
                Log.Logger.Warning(e, "Could not load toast notification cache");
                ToastNotificationCache = new Dictionary<string, DateTime>();
            }
        }

        // Every 24 hours the shown set is emptied, so a toast seen earlier may appear once more
        // the next day.
        ResetSubscription = Observable.Interval(24.Hours())
            .Do(_ => { lock (ShownLock) { ShownNotifications.Clear(); } })
            .Subscribe();

        try
        {
            // Failure is only logged; Notifier then stays null and every per-product notice goes
            // to the window path.
            Notifier = ToastNotificationManagerCompat.CreateToastNotifier();
        }
        catch (Exception e)
        {
            Log.Logger.Fatal(e, "Could not create notifier");
        }

        // Interval emits every 15 seconds on its scheduler and Merge adds the manual trigger, so
        // buffered messages are retried on each tick until handled.
        ToastNotificationSubscription = Observable
            .Interval(15.Seconds())
            .Merge(ToastNotificationTrigger)
            .Do(_ => { lock (ShownLock) { ShowNotifications(); } })
            .Subscribe();
    }

    /// <summary>
    /// Only queues the message; a forced message also flushes the buffers immediately instead of
    /// waiting for the next tick.
    /// </summary>
    internal static void SendPatchToast(EvdaniaProductInfoDto product, EvdaniaUpdateRequestResponseDto updateInfo, string installedVersion,
        bool forceToast)
    {
        lock (BufferLock)
        {
            ServiceToastBuffer.Add(new BufferedToastMessage(product, updateInfo, installedVersion, forceToast));
        }

        if (forceToast)
        {
            ToastNotificationTrigger.OnNext(default);
        }
    }

    /// <summary>
    /// Returns true when a toast was shown or a window message was sent, false when the notice was
    /// suppressed.
    /// </summary>
    internal static bool SendPatchToastInternal(EvdaniaProductInfoDto product, EvdaniaUpdateRequestResponseDto updateInfo, string installedVersion,
        bool forceToast = false)
    {
        // The key ties suppression to product plus version, so a newer version of the same product
        // is not blocked by an older entry.
        var key = $"{product.Name}_{updateInfo.ServiceUpdate.NewestAvailableVersion.ToHumanString()}";
        Log.Logger.Debug("Sending patch toast for {Key}", key);

        // && binds before ||, so the window path runs when there is no notifier, or when
        // notifications are not enabled and the toast is forced; an unforced toast with
        // notifications off continues below.
        if (Notifier is null || Notifier.Setting != NotificationSetting.Enabled && forceToast)
        {
            Log.Logger.Information("Toasts deactivated: {Setting}, sending message to show window", Notifier?.Setting);
            // ShowNow is set even when the repeat check below then returns false.
            ShowNow = key;

            if (ShownNotifications.Contains(key) && !forceToast)
            {
                Log.Logger.Debug("Not showing notification for {Key}, because was shown before in this session", key);
                return false;
            }

            ShownNotifications.Add(key);

            WeakReferenceMessenger.Default.Send(new ShowChangelogWindowMessage(key));
            return true;
        }

        // Checked before the disabled flag, so the one-shot flag is consumed even while toasts are
        // disabled.
        if (PreventNextToast)
        {
            Log.Logger.Debug("Prevent showing this toast");
            PreventNextToast = false;
            return false;
        }

        if (ToastsDisabled)
        {
            Log.Logger.Debug("Toasts disabled");
            return false;
        }

        if (ShownNotifications.Contains(key) && !forceToast)
        {
            Log.Logger.Debug("Not showing notification for {Key}, because was shown before in this session", key);
            return false;
        }

        // Forced toasts are not recorded, so a later unforced toast for the same key can still
        // appear once.
        if (!forceToast)
        {
            ShownNotifications.Add(key);
        }

        if (IsForbiddenFromToastCache(product, updateInfo, forceToast, key))
        {
            return false;
        }

        // Selection box with id "reminder" and items "1" to "4", preselecting "1".
        var reminderInput = new ToastSelectionBox("reminder")
        {
            Title = Properties.Resources.ToastNotificationService_SendPatchToast_ReminderHeader, DefaultSelectionBoxItemId = "1"
        };
        reminderInput.Items.Add(new ToastSelectionBoxItem("1", Properties.Resources.ToastNotificationService_SendPatchToast_ReminderTomorrow));
        reminderInput.Items.Add(new ToastSelectionBoxItem("2",
            Properties.Resources.ToastNotificationService_SendPatchToast_ReminderDayAfterTomorrow));
        reminderInput.Items.Add(new ToastSelectionBoxItem("3", Properties.Resources.ToastNotificationService_SendPatchToast_ReminderInOneWeek));
        reminderInput.Items.Add(new ToastSelectionBoxItem("4", Properties.Resources.ToastNotificationService_SendPatchToast_ReminderSkip));

        if (Version.TryParse(installedVersion, out var installedVersionData))
        {
            installedVersion = installedVersionData.ToString(3);
        }

        // The arguments and button strings "show=key" and "later=key" carry the product id and key
        // back to the app when the toast is activated.
        var toast = new ToastContentBuilder()
            .AddArgument("action", "ShowUpdate")
            .AddArgument("product", product.ProductId.ToString())
            .AddAttributionText($"{installedVersion} → {updateInfo.ServiceUpdate.NewestAvailableVersion.ToHumanString()}")
            .AddText(string.Format(Properties.Resources.ToastNotificationService_SendPatchToast_Title, product.Name))
            .AddText(string.Format(Properties.Resources.ToastNotificationService_SendPatchToast_Message, product.Name))
            .AddButton(Properties.Resources.ToastNotificationService_SendPatchToast_ShowChanglogButton, ToastActivationType.Foreground, $"show={key}")
            .AddButton(Properties.Resources.ToastNotificationService_SendPatchToast_InformLaterButton, ToastActivationType.Foreground, $"later={key}")
            .AddAppLogoOverride(SaveImage(product.IconBase64), ToastGenericAppLogoCrop.Default, product.Name)
            .AddToastInput(reminderInput);

        // Shown through the shared notifier, unlike the function toast which uses the builder's
        // own Show.
        Notifier.Show(new ToastNotification(toast.GetXml()));
        return true;
    }

    /// <summary>
    /// forceFunctionToast is stored as FunctionToastForced, which matters only in the summary
    /// branch of ShowNotifications.
    /// </summary>
    internal static void SendFunctionToast(EvdaniaProductInfoDto product, EvdaniaUpdateRequestResponseDto updateInfo, string installedVersion,
        bool forceToast = false, bool forceFunctionToast = false)
    {
        lock (BufferLock)
        {
            FunctionToastBuffer.Add(new BufferedToastMessage(product, updateInfo, installedVersion, forceToast)
            {
                FunctionToastForced = forceFunctionToast
            });
        }

        if (forceToast)
        {
            ToastNotificationTrigger.OnNext(default);
        }
    }

    internal static bool SendFunctionUpdateToastInternal(EvdaniaProductInfoDto product, EvdaniaUpdateRequestResponseDto updateInfo,
        string installedVersion, bool forceToast = false)
    {
        var key = $"{product.Name}_{updateInfo.FunctionUpdate.NewestAvailableVersion.ToHumanString()}";
        Log.Logger.Debug("Sending function toast for {Key}", key);

        // Same window-path condition as the patch toast, but it yields when ShowNow already holds
        // a key, so only one window request is kept.
        if (Notifier is null || Notifier.Setting != NotificationSetting.Enabled && forceToast)
        {
            if (!string.IsNullOrEmpty(ShowNow))
            {
                return false;
            }

            Log.Logger.Information("Toasts deactivated: {Setting}, sending message to show window", Notifier?.Setting);
            ShowNow = key;

            if (ShownNotifications.Contains(key) && !forceToast)
            {
                Log.Logger.Debug("Not showing notification for {Key}, because was shown before in this session", key);
                return false;
            }

            ShownNotifications.Add(key);

            // Asks for the hub window, where the patch path asks for the changelog window.
            WeakReferenceMessenger.Default.Send(new ShowHubWindowMessage(key));
            return true;
        }

        // A true result means the toast is suppressed.
        if (CheckIsFunctionToastAllowed(product, updateInfo, forceToast, key))
        {
            return false;
        }

        var reminderInput = new ToastSelectionBox("reminder")
        {
            Title = Properties.Resources.ToastNotificationService_SendPatchToast_ReminderHeader, DefaultSelectionBoxItemId = "1"
        };
        reminderInput.Items.Add(new ToastSelectionBoxItem("1", Properties.Resources.ToastNotificationService_SendPatchToast_ReminderTomorrow));
        reminderInput.Items.Add(new ToastSelectionBoxItem("2",
            Properties.Resources.ToastNotificationService_SendPatchToast_ReminderDayAfterTomorrow));
        reminderInput.Items.Add(new ToastSelectionBoxItem("3", Properties.Resources.ToastNotificationService_SendPatchToast_ReminderInOneWeek));
        reminderInput.Items.Add(new ToastSelectionBoxItem("4", Properties.Resources.ToastNotificationService_SendPatchToast_ReminderSkip));

        if (Version.TryParse(installedVersion, out var installedVersionData))
        {
            installedVersion = installedVersionData.ToString(3);
        }

        var toast = new ToastContentBuilder()
            .AddArgument("action", "ShowUpdate")
            .AddArgument("product", product.ProductId.ToString())
            .AddAttributionText($"{installedVersion} → {updateInfo.FunctionUpdate.NewestAvailableVersion.ToHumanString()}")
            .AddText(string.Format(Properties.Resources.ToastNotificationService_SendPatchToast_Title, product.Name))
            .AddText(string.Format(Properties.Resources.ToastNotificationService_SendFunctionUpdateToast_FunctionUpdateMessage, product.Name))
            .AddButton(Properties.Resources.ToastNotificationService_SendFunctionUpdateToast_OpenHubButton, ToastActivationType.Foreground,
                $"functionUpdate={key}")
            .AddButton(Properties.Resources.ToastNotificationService_SendPatchToast_InformLaterButton, ToastActivationType.Foreground, $"later={key}")
            .AddAppLogoOverride(SaveImage(product.IconBase64), ToastGenericAppLogoCrop.Default, product.Name)
            .AddToastInput(reminderInput);

        // Tag is the version and Group the product name, so a later toast with the same pair
        // replaces this one in the notification list.
        toast.Show(t =>
        {
            t.Tag = updateInfo.FunctionUpdate.NewestAvailableVersion.ToHumanString();
            t.Group = product.Name;
        });
        return true;
    }

    /// <summary>
    /// Deletes then rewrites the file with the whole map; failures are logged and the in-memory map
    /// is kept.
    /// </summary>
    internal static void SaveCache()
    {
        try
        {
            if (File.Exists(CachePath))
            {
                File.Delete(CachePath);
            }

            File.WriteAllText(CachePath, JsonConvert.SerializeObject(ToastNotificationCache));
        }
        catch (Exception e)
        {
            Log.Logger.Error(e, "Could not save Cache");
        }
    }

    /// <summary>
    /// Removes a directory sitting at the cache file path; a plain file there is left alone.
    /// </summary>
    private static void RemoveObsoleteToastCacheDirectory()
    {
        if (!Directory.Exists(CachePath))
        {
            return;
        }

        Log.Logger.Warning("Found old directory for toast cache, deleting it");
        Directory.Delete(CachePath);
    }

    /// <summary>
    /// Access rights are applied right after creation, before anything is written.
    /// </summary>
    private static void CreateCacheDirectory(string directory)
    {
        Log.Logger.Information("Creating directory {Directory} in ToastNotificationService", directory);
        Directory.CreateDirectory(directory);
        DirectoryHelper.SetDirectoryAccessRights(directory);
    }

    /// <summary>
    /// True means skip; an expired entry is removed as a side effect, and an unexpired entry blocks
    /// only unforced toasts.
    /// </summary>
    private static bool IsForbiddenFromToastCache(EvdaniaProductInfoDto product, EvdaniaUpdateRequestResponseDto updateInfo, bool forceToast,
        string key)
    {
        if (ToastNotificationCache.TryGetValue(key, out var expiryDate))
        {
            // expired
            if (DateTime.UtcNow >= expiryDate)
            {
                Log.Logger.Verbose("Removed {Product} from skip cache for patches", product.Name);
                ToastNotificationCache.Remove(key);
            }
            else
            {
                Log.Logger.Debug("Skipping notification for {Product} {Version} until {Until}", product.Name,
                    updateInfo.ServiceUpdate.NewestAvailableVersion.ToString(), expiryDate);

                if (!forceToast)
                {
                    Log.Logger.Debug("This is not a forced toast, so we skip it");
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Runs the same checks as the patch path in the same order: one-shot flag, disabled flag,
    /// session repeat, then cache; true means suppress.
    /// </summary>
    private static bool CheckIsFunctionToastAllowed(EvdaniaProductInfoDto product, EvdaniaUpdateRequestResponseDto updateInfo, bool forceToast,
        string key)
    {
        if (PreventNextToast)
        {
            Log.Logger.Debug("Prevent showing this toast");
            PreventNextToast = false;
            return true;
        }

        if (ToastsDisabled)
        {
            Log.Logger.Debug("Toasts disabled");
            return true;
        }

        if (ShownNotifications.Contains(key) && !forceToast)
        {
            Log.Logger.Debug("Not showing notification for {Key}, because was shown before in this session", key);
            return true;
        }

        if (!forceToast)
        {
            ShownNotifications.Add(key);
        }

        if (CheckToastCacheForFunctionUpdates(product, updateInfo, forceToast, key) && !forceToast)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Same expiry rule as IsForbiddenFromToastCache, but reads the function update version for its
    /// log line.
    /// </summary>
    private static bool CheckToastCacheForFunctionUpdates(EvdaniaProductInfoDto product, EvdaniaUpdateRequestResponseDto updateInfo, bool forceToast,
        string key)
    {
        if (ToastNotificationCache.TryGetValue(key, out var expiryDate))
        {
            // expired
            if (DateTime.UtcNow >= expiryDate)
            {
                Log.Logger.Verbose("Removed {Product} from skip cache for patches", product.Name);
                ToastNotificationCache.Remove(key);
            }
            else
            {
                Log.Logger.Debug("Skipping notification for {Product} {Version} until {Until}", product.Name,
                    updateInfo.FunctionUpdate.NewestAvailableVersion.ToString(), expiryDate);

                if (!forceToast)
                {
                    return true;
                }
            }
        }

        return false;
    }

    private static void ShowNotifications()
    {
        // The buffers are filled from other threads; the toasts are sent from a copy taken under
        // the lock, so the lock is not held while a toast opens the window on the UI thread.
        List<BufferedToastMessage> functionToastBuffer, serviceToastBuffer;
        lock (BufferLock)
        {
            functionToastBuffer = FunctionToastBuffer.ToList();
            serviceToastBuffer = ServiceToastBuffer.ToList();
        }

        // Forced and unforced counts are kept apart because only unforced messages decide between
        // summary and individual toasts.
        var functionToastCount = functionToastBuffer.Count(x => x.ForceToast is false);
        var serviceToastCount = serviceToastBuffer.Count(x => x.ForceToast is false);
        var forcedFunctionToastCount = functionToastBuffer.Count(x => x.ForceToast);
        var forcedServiceToastCount = serviceToastBuffer.Count(x => x.ForceToast);

        Log.Logger.Verbose("Looking for notifications to show: {FunctionToastCount} function updates, {ServiceToastCount} service updates",
            functionToastCount, serviceToastCount);
        Log.Logger.Verbose("Forced notifications: {ForcedFunctionToastCount} function updates, {ForcedServiceToastCount} service updates",
            forcedFunctionToastCount, forcedServiceToastCount);


        // Forced function messages are counted as handled from the start, so they leave the buffer
        // after this run in either branch.
        var handledFunctionToasts = functionToastBuffer.Where(x => x.ForceToast).ToList();
        var handledServiceToasts = new List<BufferedToastMessage>();

        // E.g. two unforced function messages give one summary toast, while one unforced message
        // with three forced ones sends each individually; in the summary branch unforced messages
        // stay buffered for later runs.
        if (functionToastCount + serviceToastCount > 1)
        {
            ShowDefaultToast();

            // Only forced messages that also carry FunctionToastForced get their own toast next to
            // the summary.
            foreach (var functionMessage in functionToastBuffer.Where(x => x is {ForceToast: true, FunctionToastForced: true}))
            {
                if (SendFunctionUpdateToastInternal(functionMessage.Product, functionMessage.UpdateInfo, functionMessage.InstalledVersion,
                        functionMessage.ForceToast))
                {
                    handledServiceToasts.Add(functionMessage);
                }
            }

            // Forced service messages leave the buffer only when the send returned true.
            foreach (var serviceMessage in serviceToastBuffer.Where(x => x.ForceToast))
            {
                if (SendPatchToastInternal(serviceMessage.Product, serviceMessage.UpdateInfo, serviceMessage.InstalledVersion,
                        serviceMessage.ForceToast))
                {
                    handledServiceToasts.Add(serviceMessage);
                }
            }
        }
        else
        {
            // Here every message counts as handled whatever the send returned.
            foreach (var functionMessage in functionToastBuffer)
            {
                SendFunctionUpdateToastInternal(functionMessage.Product, functionMessage.UpdateInfo, functionMessage.InstalledVersion,
                    functionMessage.ForceToast);
                handledFunctionToasts.Add(functionMessage);
            }

            foreach (var serviceMessage in serviceToastBuffer)
            {
                SendPatchToastInternal(serviceMessage.Product, serviceMessage.UpdateInfo, serviceMessage.InstalledVersion,
                    serviceMessage.ForceToast);
                handledServiceToasts.Add(serviceMessage);
            }
        }

        // Remove works by record value equality and drops the first equal entry; messages added
        // during this run are not in the handled lists and stay buffered.
        lock (BufferLock)
        {
            foreach (var message in handledFunctionToasts)
            {
                Log.Logger.Verbose("Removing {Product} from function toast buffer", message.Product.Name);
                FunctionToastBuffer.Remove(message);
            }

            foreach (var message in handledServiceToasts)
            {
                Log.Logger.Verbose("Removing {Product} from service toast buffer", message.Product.Name);
                ServiceToastBuffer.Remove(message);
            }
        }

        Log.Logger.Verbose("All notifications buffered");
    }

    /// <summary>
    /// Summary toast under a fixed key; there is no forced variant, so every check can stop it.
    /// </summary>
    private static void ShowDefaultToast()
    {
        var key = "DefaultNotification";

        if (PreventNextToast)
        {
            Log.Logger.Debug("Prevent showing this toast");
            PreventNextToast = false;
            return;
        }

        if (ToastsDisabled)
        {
            Log.Logger.Debug("Toasts disabled");
            return;
        }

        if (ShownNotifications.Contains(key))
        {
            Log.Logger.Debug("Not showing notification for {Key}, because was shown before in this session", key);
            return;
        }

        ShownNotifications.Add(key);

        // The summary toast follows the same expiry rule as product toasts, keyed on
        // "DefaultNotification".
        if (ToastNotificationCache.TryGetValue(key, out var expiryDate))
        {
            // expired
            if (DateTime.UtcNow >= expiryDate)
            {
                Log.Logger.Verbose("Removed default notification from skip cache");
                ToastNotificationCache.Remove(key);
            }
            else
            {
                Log.Logger.Debug("Skipping toast for default notification");
                return;
            }
        }

        var reminderInput = new ToastSelectionBox("reminder")
        {
            Title = Properties.Resources.ToastNotificationService_SendPatchToast_ReminderHeader, DefaultSelectionBoxItemId = "1"
        };
        reminderInput.Items.Add(new ToastSelectionBoxItem("1", Properties.Resources.ToastNotificationService_SendPatchToast_ReminderTomorrow));
        reminderInput.Items.Add(new ToastSelectionBoxItem("2",
            Properties.Resources.ToastNotificationService_SendPatchToast_ReminderDayAfterTomorrow));
        reminderInput.Items.Add(new ToastSelectionBoxItem("3", Properties.Resources.ToastNotificationService_SendPatchToast_ReminderInOneWeek));
        reminderInput.Items.Add(new ToastSelectionBoxItem("4", Properties.Resources.ToastNotificationService_SendPatchToast_ReminderSkip));

        // The "ShowHub" argument and the button strings "functionUpdate=key" and "later=key"
        // identify this summary on activation.
        var toast = new ToastContentBuilder()
            .AddArgument("action", "ShowHub")
            .AddText(Properties.Resources.ToastNotificationService_ShowDefaultToast_MessageText)
            .AddButton(Properties.Resources.ToastNotificationService_SendFunctionUpdateToast_OpenHubButton, ToastActivationType.Foreground,
                $"functionUpdate={key}")
            .AddButton(Properties.Resources.ToastNotificationService_SendPatchToast_InformLaterButton, ToastActivationType.Foreground, $"later={key}")
            .AddToastInput(reminderInput);

        toast.Show();
    }

    /// <summary>
    /// Decodes the base64 icon and re-encodes it as PNG in a new temp file, returning its file URI
    /// for the toast logo; the file is not deleted here.
    /// </summary>
    private static Uri SaveImage(string iconBase64)
    {
        var bmp = Base64ImageHelper.ConvertToBitmapImage(iconBase64);

        var encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
        encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bmp));

        // GetTempFileName creates an empty file, which OpenWrite then writes from the start.
        var iconPath = Path.GetTempFileName();
        using (var fileStream = File.OpenWrite(iconPath))
        {
            encoder.Save(fileStream);
        }

        return new Uri(iconPath);
    }

    /// <summary>
    /// Being a record, two messages with equal property values are equal, which the buffer removal
    /// relies on.
    /// </summary>
    private record BufferedToastMessage
    {
        public EvdaniaProductInfoDto Product { get; init; }
        public EvdaniaUpdateRequestResponseDto UpdateInfo { get; init; }
        public string InstalledVersion { get; init; }
        public bool ForceToast { get; init; }
        /// <summary>
        /// The only settable member, assigned through the initializer after the constructor runs.
        /// </summary>
        public bool FunctionToastForced { get; set; }

        public BufferedToastMessage(EvdaniaProductInfoDto Product, EvdaniaUpdateRequestResponseDto UpdateInfo, string InstalledVersion,
            bool ForceToast = false)
        {
            this.Product = Product;
            this.UpdateInfo = UpdateInfo;
            this.InstalledVersion = InstalledVersion;
            this.ForceToast = ForceToast;
        }

        /// <summary>
        /// Leaves out FunctionToastForced, so deconstruction yields only the constructor values.
        /// </summary>
        public void Deconstruct(out EvdaniaProductInfoDto Product, out EvdaniaUpdateRequestResponseDto UpdateInfo, out string InstalledVersion,
            out bool ForceToast)
        {
            Product = this.Product;
            UpdateInfo = this.UpdateInfo;
            InstalledVersion = this.InstalledVersion;
            ForceToast = this.ForceToast;
        }
    };
}
