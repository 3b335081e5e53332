/// <summary>
/// Holds a title, an enabled flag and a description; the constructor assigns through the
/// properties, so a new item is disabled with an empty description unless told otherwise.
/// </summary>
internal class ItemInfo {
    private string title;
    private bool isEnabled;
    private string description;
    public ItemInfo(string title, bool isEnabled = false, string description = "") {
        Title = title;
        IsEnabled = isEnabled;
        Description = description;
    }
    public string Title {
        get {
            return title;
        }
        set {
            title = value;
        }
    }
    public bool IsEnabled {
        get {
            return isEnabled;
        }
        set {
            isEnabled = value;
        }
    }
    public string Description {
        get {
            return description;
        }
        set {
            description = value;
        }
    }
}
/// <summary>
/// Pairs a display label with the action to run for it, with neither value checked.
/// </summary>
internal class CommandBinding {
    private string label;
    private System.Action handler;
    public CommandBinding(string label, System.Action handler) {
        Label = label;
        Handler = handler;
    }
    public string Label {
        get {
            return label;
        }
        set {
            label = value;
        }
    }
    public System.Action Handler {
        get {
            return handler;
        }
        set {
            handler = value;
        }
    }
}
internal class LicenseResources {
    private static System.Globalization.CultureInfo culture;
    private static System.Resources.ResourceManager resourceManager;
    /// <summary>
    /// The manager is created on the first read, from the executing assembly with base name
    /// "SA3.LicenseResource".
    /// </summary>
    internal static System.Resources.ResourceManager ResourceManager {
        get {
            if (resourceManager == null) {
                resourceManager = new System.Resources.ResourceManager("SA3.LicenseResource", System.Reflection.Assembly.GetExecutingAssembly());
            }
            return resourceManager;
        }
        set {
            // A new manager is taken only when none exists yet or its base name differs, ignoring
            // case, so one for "sa3.licenseresource" leaves the current one in place.
            if (resourceManager == null || string.Compare(resourceManager.BaseName, value.BaseName, true) != 0) {
                resourceManager = value;
            }
        }
    }
    /// <summary>
    /// Passed to every lookup below; while it is null, ResourceManager looks up by the current UI
    /// culture.
    /// </summary>
    internal static System.Globalization.CultureInfo Culture {
        get {
            return culture;
        }
        set {
            culture = value;
        }
    }
    internal static System.IO.MemoryStream ErrorStream {
        get {
            // Returns null when the resource is absent, and the cast throws if it holds anything
            // other than a MemoryStream.
            return (System.IO.MemoryStream)ResourceManager.GetObject("error", culture);
        }
    }
    internal static System.IO.MemoryStream LogomarkStream {
        get {
            return (System.IO.MemoryStream)ResourceManager.GetObject("C1_Logomark", culture);
        }
    }
    public LicenseResources() {
    }
}
