/*
 * Finds licenses for a product from two sources and wraps them in a LicenseResult. CreateLicense
 * loads a product from ProductStore once per upper-cased title and filters its entries.
 * CreateSavedLicense gathers keys saved in the LicenseContext and license lines embedded as
 * .sa3licx resources, caches the sorted list per BuildTypeName string, and applies the same
 * filter. Embedded lines are kept when their bound name matches the holding assembly, when the
 * holder is signed like the entry assembly, or when the license is perpetual. SaveLicense writes
 * the four-field key that ParseSavedKey reads back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

internal static partial class LicenseValidator
{
    private static Dictionary<string, Product> _productCache;
    private static Dictionary<string, List<LicenseEntry>> _savedLicenseCache;
    private static HashSet<string> _redirectNamespaceSet;

    /// <summary>
    /// AddDesignHost lower-cases each name, so IsDesignMode matches these host names regardless of
    /// case.
    /// </summary>
    static LicenseValidator()
    {
        _productCache = new Dictionary<string, Product>();
        _savedLicenseCache = new Dictionary<string, List<LicenseEntry>>();
        _redirectNamespaceSet = new HashSet<string>();
        AddDesignHost("UserControlTestContainer");
        AddDesignHost("WpfSurface");
        AddDesignHost("DesignToolsServer");
        AddDesignHost("FxDesignToolsServer");
    }

    private static string BuildTypeName(string feature, string productName, Version version)
    {
        if (string.IsNullOrEmpty(feature))
        {
            return $"SA3.{productName.ToUpperInvariant()}, {version}";
        }

        return $"SA3.{productName.ToUpperInvariant()}.{feature.ToUpperInvariant()}, {version}";
    }

    /// <summary>
    /// Returns a lazy query, so the filter runs again each time AddLicenses enumerates it (for Any,
    /// AddRange and First). An entry passes when its GUID matches the descriptor, it is not
    /// Invalid, the feature is empty or listed in its Features, and the descriptor accepts it.
    /// </summary>
    private static IEnumerable<LicenseEntry> GetLicenses(string feature, LicenseDescriptor productDescriptor)
    {
        string productKey = productDescriptor.Title.ToUpperInvariant();
        Product product;
        if (!_productCache.TryGetValue(productKey, out product))
        {
            lock (_productCache)
            {
                // The check is repeated under the lock so two threads that miss at the same moment
                // load the product only once.
                if (!_productCache.TryGetValue(productKey, out product))
                {
                    product = LoadProduct(productKey);
                    // A null product is cached as well, so a missing product is not looked up
                    // again.
                    _productCache.Add(productKey, product);
                }
            }
        }

        try
        {
            // Logging failures are swallowed so they cannot change the lookup result.
            if (LicenseLog.IsLoggingEnabled())
            {
                LicenseLog.WriteFeatureLog(feature, productDescriptor, product);
            }
        }
        catch
        {
        }

        if (product != null)
        {
            return product.Licenses.Where(license =>
                license.LicenseGuid == productDescriptor.ProductGuid
                && license.Status != LicenseState.Invalid
                && (string.IsNullOrEmpty(feature) || license.Features.Contains(feature))
                && productDescriptor.Accepts(license));
        }

        return Enumerable.Empty<LicenseEntry>();
    }

    /// <summary>
    /// Entries with the LocalName build-only, in any case, are removed unless IsLicenseCompiler is
    /// true. Because the product is then cached, the removal affects every later lookup.
    /// </summary>
    private static Product LoadProduct(string productKey)
    {
        Product product = ProductStore.GetProduct(productKey);
        if (product != null && !IsLicenseCompiler())
        {
            product.Licenses.RemoveAll(lic => string.Compare(lic.LocalName, "build-only", StringComparison.OrdinalIgnoreCase) == 0);
        }

        return product;
    }

    /// <summary>
    /// True when the entry assembly's full name starts with lc and ends with a fixed public key
    /// token, both compared ignoring case. A null entry assembly gives false.
    /// </summary>
    private static bool IsLicenseCompiler()
    {
        Assembly entryAssembly = Assembly.GetEntryAssembly();
        if (entryAssembly != null)
        {
            string fullName = entryAssembly.FullName;
            if (fullName != null
                && fullName.StartsWith("lc", StringComparison.OrdinalIgnoreCase)
                && fullName.EndsWith("PublicKeyToken=b03f5f7f11d50a3a", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }

        return false;
    }

    internal static LicenseResult CreateLicense(string feature, LicenseDescriptor productDescriptor)
    {
        LicenseResult result = new LicenseResult(false, feature, productDescriptor);
        result.AddLicenses(GetLicenses(feature, productDescriptor), productDescriptor);
        return result;
    }

    /// <summary>
    /// The first descriptor seeds the result, so an empty array makes First throw. Each
    /// descriptor's matches are then offered in array order.
    /// </summary>
    internal static LicenseResult CreateLicense(string feature, params LicenseDescriptor[] productDescriptors)
    {
        LicenseResult result = new LicenseResult(false, feature, productDescriptors.First());
        foreach (LicenseDescriptor productDescriptor in productDescriptors)
        {
            result.AddLicenses(GetLicenses(feature, productDescriptor), productDescriptor);
        }
        return result;
    }

    /// <summary>
    /// Each feature gets its own cached list, because the cache key includes the feature.
    /// LoadSavedLicenses returns a list, possibly empty, that is stored and then filtered as in
    /// GetLicenses.
    /// </summary>
    private static IEnumerable<LicenseEntry> GetSavedLicenses(string feature, LicenseDescriptor productDescriptor)
    {
        ProductType productType = new ProductType(feature, productDescriptor.Title, productDescriptor.ProductVersion);
        string typeName = productType.AssemblyQualifiedName;
        List<LicenseEntry> licenses;
        if (!_savedLicenseCache.TryGetValue(typeName, out licenses))
        {
            lock (_savedLicenseCache)
            {
                if (!_savedLicenseCache.TryGetValue(typeName, out licenses))
                {
                    licenses = LoadSavedLicenses(productType);
                    _savedLicenseCache.Add(typeName, licenses);
                }
            }
        }

        if (licenses != null)
        {
            return licenses.Where(lic =>
                lic.LicenseGuid == productDescriptor.ProductGuid
                && lic.Status != LicenseState.Invalid
                && (string.IsNullOrEmpty(feature) || lic.Features.Contains(feature))
                && productDescriptor.Accepts(lic));
        }

        return Enumerable.Empty<LicenseEntry>();
    }

    internal static LicenseResult CreateSavedLicense(string feature, LicenseDescriptor productDescriptor)
    {
        LicenseResult result = new LicenseResult(true, feature, productDescriptor);
        result.AddLicenses(GetSavedLicenses(feature, productDescriptor), productDescriptor);
        return result;
    }

    internal static LicenseResult CreateSavedLicense(string feature, params LicenseDescriptor[] productDescriptors)
    {
        LicenseResult result = new LicenseResult(true, feature, productDescriptors.First());
        foreach (LicenseDescriptor productDescriptor in productDescriptors)
        {
            result.AddLicenses(GetSavedLicenses(feature, productDescriptor), productDescriptor);
        }
        return result;
    }

    /// <summary>
    /// Context keys are read first and embedded resources second. The combined list is sorted by
    /// CompareLicenses so its first entry is the one AddLicenses compares. A failure in the context
    /// read is swallowed, so embedded licenses are still gathered.
    /// </summary>
    private static List<LicenseEntry> LoadSavedLicenses(ProductType productType)
    {
        List<LicenseEntry> licenses = new List<LicenseEntry>();
        try
        {
            // The current context is set aside and replaced with null, so the read goes through
            // the context LicenseManager supplies when none is set; the original is then put back.
            LicenseContext currentContext = LicenseManager.CurrentContext;
            LicenseManager.CurrentContext = null;
            ReadContextLicenses(licenses, LicenseManager.CurrentContext, productType);
            LicenseManager.CurrentContext = currentContext;
        }
        catch
        {
        }

        ReadEmbeddedLicenses(licenses, productType);
        licenses.Sort(LicenseEntry.CompareLicenses);

        try
        {
            if (LicenseLog.IsLoggingEnabled())
            {
                LicenseLog.WriteLoadLog(productType.ProductName, productType.Feature, licenses);
            }
        }
        catch
        {
        }

        return licenses;
    }

    /// <summary>
    /// Builds a key of four semicolon-separated fields: UTC Unix milliseconds, KeyInfo.p_b in N
    /// format, and KeyInfo.p_a and the response content, each passed through Base64Codec.m_i. It is
    /// stored under the same feature, title and version ProductType that GetSavedLicenses builds. A
    /// null response or null content leaves the context untouched.
    /// </summary>
    internal static void SaveLicense(LicenseContext licenseContext, string type, LicenseDescriptor productDescriptor, ProductLicense response)
    {
        if (response == null || response.Content == null)
        {
            return;
        }

        KeyInfo keyInfo = ProductStore.GetMachineInfo();
        List<string> data = new List<string> { DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString(CultureInfo.InvariantCulture), keyInfo.p_b.ToString("N"), Base64Codec.m_i(keyInfo.p_a), Base64Codec.m_i(response.Content) };

        // Save licenseKey for assembly using this library
        string licenseKey = string.Join(";", data);
        licenseContext.SetSavedLicenseKey(new ProductType(type, productDescriptor.Title, productDescriptor.ProductVersion), licenseKey);
    }

    /// <summary>
    /// Tries the key saved with no assembly first and stops if it parses. Otherwise it uses the
    /// first loaded assembly that has a non-empty key, and returns after it whether or not that key
    /// parses. A holder whose public key token differs from the entry assembly's is treated as a
    /// library. With no entry assembly, only the assembly-less key is tried.
    /// </summary>
    private static void ReadContextLicenses(List<LicenseEntry> resultContainer, LicenseContext context, ProductType productKey)
    {
        string licenseKey = context.GetSavedLicenseKey(productKey, null);
        TrialLicense license = ParseSavedKey(licenseKey, productKey);
        if (license != null)
        {
            resultContainer.Add(license);
            return;
        }

        Assembly entryAssembly = Assembly.GetEntryAssembly();
        if (entryAssembly == null)
        {
            return;
        }

        Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
        foreach (Assembly assembly in assemblies)
        {
            licenseKey = context.GetSavedLicenseKey(productKey, assembly);
            if (!string.IsNullOrEmpty(licenseKey))
            {
                bool isLib = false;

                if (!_IsPublicKeyEqual(assembly, entryAssembly))
                {
                    isLib = true;
                }

                license = ParseSavedKey(licenseKey, productKey, isLib);
                if (license != null)
                {
                    resultContainer.Add(license);
                }
                return;
            }
        }
    }

    /// <summary>
    /// Requires exactly four fields in SaveLicense's order; any other count gives null. A bad
    /// number or GUID throws, and LoadSavedLicenses catches that. Validate must accept the decoded
    /// fields for this product name, and with pIsLib only perpetual licenses are returned.
    /// </summary>
    private static TrialLicense ParseSavedKey(string a, ProductType productKey, bool pIsLib = false)
    {
        if (string.IsNullOrEmpty(a))
        {
            return null;
        }

        string[] temps = a.Split(';');
        if (temps.Length != 4)
        {
            return null;
        }

        DateTimeOffset pDateTimeOffset = DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(temps[0], CultureInfo.InvariantCulture));
        Guid pGuid = Guid.Parse(temps[1]);
        string pFeature = Base64Codec.m_j(temps[2]);
        string pLicense = Base64Codec.m_j(temps[3]);

        ActivationRecord pLicense2 = LicenseValidator2.Validate(pLicense, pGuid, pFeature, productKey.ProductName);
        if (pLicense2 == null)
        {
            return null;
        }

        TrialLicense pLicense3 = new TrialLicense(pLicense2, pLicense, pDateTimeOffset, pFeature);
        if (pIsLib)
        {
            if (pLicense3.IsPerpetual)
            {
                return pLicense3;
            }
            else
            {
                return null;
            }
        }

        return pLicense3;
    }

    /// <summary>
    /// Two unsigned assemblies compare unequal, because an empty first token returns false.
    /// </summary>
    private static bool _IsPublicKeyEqual(Assembly assembly1, Assembly assembly2)
    {
        string PKT1 = _GetPublicKeyToken(assembly1);
        if (!string.IsNullOrEmpty(PKT1))
        {
            string PKT2 = _GetPublicKeyToken(assembly2);
            if (string.Compare(PKT1, PKT2, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Example: token bytes 0A FF give 0AFF, in uppercase hex without dashes. No token, or an
    /// exception, gives an empty string.
    /// </summary>
    private static string _GetPublicKeyToken(Assembly assembly)
    {
        try
        {
            byte[] bytes = assembly.GetName().GetPublicKeyToken();
            if (bytes?.Length > 0)
            {
                return BitConverter.ToString(bytes).Replace("-", string.Empty);
            }
        }
        catch
        {
        }
        return string.Empty;
    }

    /// <summary>
    /// The entry assembly is read before every other loaded assembly, and the later sort can
    /// reorder the results.
    /// </summary>
    private static void ReadEmbeddedLicenses(List<LicenseEntry> resultContainer, ProductType productKey)
    {
        Assembly entryAssembly = Assembly.GetEntryAssembly();
        if (entryAssembly != null)
        {
            ReadAssemblyLicenses(resultContainer, productKey, entryAssembly, entryAssembly);
        }

        Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
        foreach (Assembly assembly in assemblies)
        {
            if (assembly != entryAssembly)
            {
                ReadAssemblyLicenses(resultContainer, productKey, assembly, entryAssembly);
            }
        }
    }

    /// <summary>
    /// Resources that fail to read are ignored, so the rest still load.
    /// </summary>
    private static void ReadAssemblyLicenses(List<LicenseEntry> resultContainer, ProductType productKey, Assembly assembly, Assembly entryAssembly)
    {
        if (assembly.IsDynamic)
        {
            return;
        }

        string[] resourceNames = assembly.GetManifestResourceNames();
        foreach (string resourceName in resourceNames)
        {
            if (resourceName.EndsWith(".sa3licx", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    Stream stream = assembly.GetManifestResourceStream(resourceName);
                    if (stream != null)
                    {
                        ReadLicenseStream(resultContainer, productKey, assembly, entryAssembly, stream);
                    }
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// Only lines that start with the product name, ignoring case, are parsed. Disposing the reader
    /// also closes the resource stream.
    /// </summary>
    private static void ReadLicenseStream(List<LicenseEntry> resultContainer, ProductType productKey, Assembly assembly, Assembly entryAssembly, Stream file)
    {
        using (StreamReader reader = new StreamReader(file))
        {
            while (!reader.EndOfStream)
            {
                string line = reader.ReadLine();
                if (string.IsNullOrEmpty(line) || !line.StartsWith(productKey.ProductName, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                TrialLicense pLicense = _TryParseLicense(productKey, line, assembly, entryAssembly);
                if (pLicense != null)
                {
                    resultContainer.Add(pLicense);
                }
            }
        }
    }

    /// <summary>
    /// Field layout: 1 is the encoded bound name, 2 a GUID, 3 the feature, 4 Unix seconds (the
    /// saved-key format uses milliseconds) and 5 the content; fields after the sixth are ignored.
    /// Once Validate accepts the license, it is kept in three cases: the bound name matches the
    /// holder as seen from the entry assembly; the name is the holder's own and the holder shares
    /// the entry assembly's token; or the license is perpetual. Any exception gives null.
    /// </summary>
    private static TrialLicense _TryParseLicense(ProductType productKey, string format, Assembly assembly, Assembly entryAssembly)
    {
        string[] temps = format.Split(';');
        if (temps.Length < 6)
        {
            return null;
        }

        try
        {
            string pName = Base64Codec.m_j(temps[1]);
            Guid pGuid = Guid.Parse(temps[2]);
            string pFeature = Base64Codec.m_j(temps[3]);
            DateTimeOffset pDateTimeOffset = DateTimeOffset.FromUnixTimeSeconds(long.Parse(temps[4], CultureInfo.InvariantCulture));
            string pLicense = Base64Codec.m_j(temps[5]);

            ActivationRecord pLicense2 = LicenseValidator2.Validate(pLicense, pGuid, pFeature, null);
            if (pLicense2 == null)
            {
                return null;
            }

            TrialLicense pLicense3 = new TrialLicense(pLicense2, pLicense, pDateTimeOffset, pFeature);

            if (_IsNamespaceOrSimpleNameEqual(assembly, entryAssembly, pName))
            {
                return pLicense3;
            }
            else if (entryAssembly != null &&
                _IsNamespaceOrSimpleNameEqual(assembly, null, pName) &&
                _IsPublicKeyEqual(assembly, entryAssembly))
            {
                return pLicense3;
            }
            else if (pLicense3.IsPerpetual)
            {
                return pLicense3;
            }
            else
            {
                return null;
            }

        }
        catch
        {
            return null;
        }
    }


    /// <summary>
    /// When a is b, the bound name is compared with a's module names and, for a single-file entry
    /// assembly, its executable name. Otherwise the name must start with b's token or simple name
    /// plus a dot, which is stripped; the remainder must then equal a's token or a module name.
    /// Example: entry App, library Lib.dll, bound name App.Lib strips to Lib and matches.
    /// </summary>
    private static bool _IsNamespaceOrSimpleNameEqual(Assembly a, Assembly b, string @namespace)
    {
        if (a == b)
        {
            return _MatchesNamespaceOrSimpleName(a, true, @namespace);
        }

        if (b != null)
        {
            bool nsMatch = false;
            string pPublicKeyToken = _GetPublicKeyToken(b);
            if (!string.IsNullOrEmpty(pPublicKeyToken))
            {
                nsMatch = _TrimEndOnMatch(ref @namespace, pPublicKeyToken);
            }

            if (!nsMatch)
            {
                string pName = b.GetName().Name;
                if (!string.IsNullOrEmpty(pName))
                {
                    nsMatch = _TrimEndOnMatch(ref @namespace, pName);
                }
            }
            if (!nsMatch)
            {
                return false;
            }

            // Match simple name below
        }

        string pPublicKeyToken2 = _GetPublicKeyToken(a);
        if (!string.IsNullOrEmpty(pPublicKeyToken2))
        {
            // PublicKeyToken match
            if (@namespace.Equals(pPublicKeyToken2, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }

        return _MatchesNamespaceOrSimpleName(a, false, @namespace);
    }

    /// <summary>
    /// Strips .exe or .dll before comparing names, ignoring case. A single-file entry assembly has
    /// an empty Location, so its name comes from the first command-line argument. Modules whose
    /// names are wrapped in angle brackets are compared by their ScopeName instead.
    /// </summary>
    private static bool _MatchesNamespaceOrSimpleName(Assembly assemblyToCheck, bool appendExecutable, string @namespace)
    {
        @namespace = _TrimEndCore(@namespace);

        if (string.IsNullOrEmpty(assemblyToCheck.Location) && appendExecutable && assemblyToCheck == Assembly.GetEntryAssembly())
        {
            // Check FileName for single file
            string pCommand = new FileInfo(Environment.GetCommandLineArgs()[0]).Name;
            string pName = _TrimEndCore(pCommand);
            if (string.Compare(pName, @namespace, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return true;
            }
        }

        Module[] modules = assemblyToCheck.GetLoadedModules();
        foreach (Module module in modules)
        {
            string mName = _TrimEndCore(module.Name);
            if (mName.StartsWith("<") && mName.EndsWith(">"))
            {
                mName = _TrimEndCore(module.ScopeName);
            }

            if (string.Compare(mName, @namespace, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// On a match the prefix and its dot are removed: with start App, App.Lib becomes Lib. An empty
    /// start counts as a match and changes nothing.
    /// </summary>
    private static bool _TrimEndOnMatch(ref string @namespace, string start)
    {
        if (string.IsNullOrEmpty(start))
        {
            return true;
        }

        string s = start + ".";
        if (@namespace.StartsWith(s, StringComparison.OrdinalIgnoreCase))
        {
            @namespace = @namespace.Substring(s.Length);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Removes one trailing .exe or .dll in any case, so Lib.DLL becomes Lib and Lib.txt stays as
    /// it is.
    /// </summary>
    private static string _TrimEndCore(string t)
    {
        if (t.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) || t.EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
        {
            t = t.Substring(0, t.Length - 4);
        }

        return t;
    }

    internal static void AddDesignHost(string @namespace)
    {
        @namespace = @namespace.ToLower();
        _redirectNamespaceSet.Add(@namespace);
    }

    /// <summary>
    /// Design mode holds when SA3LicenseMode equals Design, ignoring case, or when the entry
    /// assembly's lower-cased simple name is a registered host; for example WpfSurface becomes
    /// wpfsurface and matches.
    /// </summary>
    internal static bool IsDesignMode()
    {
        if (string.Compare(Environment.GetEnvironmentVariable("SA3LicenseMode"), "Design", StringComparison.OrdinalIgnoreCase) == 0)
        {
            return true;
        }

        // Check entry program name as design mode
        string pName = Assembly.GetEntryAssembly()?.GetName().Name;
        if (!string.IsNullOrEmpty(pName) && _redirectNamespaceSet.Contains(pName.ToLower()))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Tries four locations in order and starts the first file that exists through the shell: the
    /// local root's desktop folder, the local root, the shared root's desktop folder, then the
    /// shared root. If no file is found, or the start fails, nothing happens.
    /// </summary>
    internal static void OpenLicenseDocument()
    {
        string pVsRoot = Path.Combine(LicenseFiles.LocalRoot, LicenseFiles.DesktopFolder, LicenseFiles.UiExecutableName);
        if (!File.Exists(pVsRoot))
        {
            pVsRoot = Path.Combine(LicenseFiles.LocalRoot, LicenseFiles.UiExecutableName);
        }

        if (!File.Exists(pVsRoot))
        {
            pVsRoot = Path.Combine(LicenseFiles.SharedRoot, LicenseFiles.DesktopFolder, LicenseFiles.UiExecutableName);
        }

        if (!File.Exists(pVsRoot))
        {
            pVsRoot = Path.Combine(LicenseFiles.SharedRoot, LicenseFiles.UiExecutableName);
        }

        if (File.Exists(pVsRoot))
        {
            ProcessStartInfo startInfo = new ProcessStartInfo { FileName = pVsRoot, UseShellExecute = true };

            try
            {
                Process.Start(startInfo);
            }
            catch
            {
            }
        }
    }
}
