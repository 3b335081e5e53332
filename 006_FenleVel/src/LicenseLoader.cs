/*
 * Gathers license records for a product and an optional feature from two sources and caches them.
 * Design-time lookups go through the product registry and drop build-only records unless the
 * process is the license compiler. Runtime lookups combine a saved key from the LicenseManager
 * context with license lines embedded as .sa3licx resources in loaded assemblies. Both paths cache
 * their loaded records behind a double-checked lock, then filter them lazily by product id,
 * revocation, feature and the product's own acceptance rule. SaveLicenseKey writes keys in the
 * same four-field form that ParseSavedKey reads, and design-host detection and launching the
 * maintenance tool sit alongside.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Diagnostics;
using System.Globalization;

internal static class LicenseLoader
{
    /// <summary>
    /// Keyed by the upper-cased product name; a null entry is cached too, so a product the registry
    /// does not know is not looked up again.
    /// </summary>
    private static Dictionary<string, ProductEntry> productCache = new Dictionary<string, ProductEntry>();
    /// <summary>
    /// Keyed by the name BuildTypeName produces, so each feature, product and version combination
    /// loads once; e.g. feature "Grid", product "abc", version 1.2 are cached under "SA3.ABC.GRID,
    /// 1.2".
    /// </summary>
    private static Dictionary<string, List<License>> runtimeCache = new Dictionary<string, List<License>>();

    /// <summary>
    /// Entry assembly names that are treated as design hosts.
    /// </summary>
    private static HashSet<string> designHosts = new HashSet<string>();

    /// <summary>
    /// Seeds the design host set; names are stored lower-cased so IsDesignMode can match the entry
    /// assembly name without regard to case.
    /// </summary>
    static LicenseLoader()
    {
        RegisterDesignHost("UserControlTestContainer");
        RegisterDesignHost("WpfSurface");
        RegisterDesignHost("DesignToolsServer");
        RegisterDesignHost("FxDesignToolsServer");
    }

    /// <summary>
    /// With no feature, product "abc" and version 1.2 give "SA3.ABC, 1.2"; with feature "grid" they
    /// give "SA3.ABC.GRID, 1.2". Both the runtime cache and the LicenseContext key on this string.
    /// </summary>
    private static string BuildTypeName(string feature, string product, Version version)
    {
        if (string.IsNullOrEmpty(feature))
        {
            return "SA3." + product.ToUpperInvariant() + ", " + version;
        }
        else
        {
            return "SA3." + product.ToUpperInvariant() + "." + feature.ToUpperInvariant() + ", " + version;
        }
    }

    private static IEnumerable<License> GetFeatureLicenses(string a, ProductDefinition b)
    {
        ProductDefinition productDescriptor = b;
        string feature = a;
        string productName = productDescriptor.Name.ToUpperInvariant();
        // The unlocked read is the fast path; the second check inside the lock stops two threads
        // from both loading a product and adding it, which would make Add throw on the duplicate
        // key.
        if (!productCache.TryGetValue(productName, out var entry))
        {
            lock (productCache)
            {
                if (!productCache.TryGetValue(productName, out entry))
                {
                    entry = LoadProduct(productName);
                    productCache.Add(productName, entry);
                }
            }
        }
        // Logging must not change the result, so any failure while writing the log is swallowed.
        try
        {
            if (LicenseLogger.IsLoggingEnabled())
            {
                LicenseLogger.WriteFeatureLog(feature, productDescriptor, entry);
            }
        }
        catch
        {
        }

        if (entry != null)
        {
            // The filter is deferred and runs when AddLicenses enumerates it, keeping records with
            // this product id that are not revoked, carry the requested feature (any feature when
            // it is null or empty) and pass the product's Accepts test.
            return entry.Records.Where(license => license.ProductId == productDescriptor.Id &&
                license.State != LayoutModeEnum.Revoked &&
                (string.IsNullOrEmpty(feature) || license.Features.Contains(feature)) &&
                productDescriptor.Accepts(license));
        }
        else
        {
            return Enumerable.Empty<License>();
        }
    }

    private static ProductEntry LoadProduct(string name)
    {
        ProductEntry product = ProductRegistry.FindProduct(name);
        // Build-only licenses are kept only for the license compiler.
        if (null != product && !IsLicenseCompiler())
        {
            // Records are removed from the returned entry's list in place; the scope test ignores
            // case, so "Build-Only" is dropped as well.
            product.Records.RemoveAll(lic => StringComparer.OrdinalIgnoreCase.Compare("build-only", lic.Scope) == 0);
        }
        return product;
    }

    /// <summary>
    /// The entry assembly's full name must start with "lc" and end with the given public key token,
    /// both compared without case; with no entry assembly the answer is false.
    /// </summary>
    private static bool IsLicenseCompiler()
    {
        var assembly = Assembly.GetEntryAssembly();

        if (null != assembly)
        {
            string assemblyFullName = assembly.FullName;
            if (assemblyFullName != null && assemblyFullName.StartsWith("lc", StringComparison.OrdinalIgnoreCase)
                && assemblyFullName.EndsWith("PublicKeyToken=b03f5f7f11d50a3a", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Design-time reference for one product; its licenses come from the cached registry entry as a
    /// deferred query.
    /// </summary>
    internal static DocumentReference CreateLicense(string a, ProductDefinition b)
    {
        var reference = new DocumentReference(standard: false, a, b);
        reference.AddLicenses(GetFeatureLicenses(a, b), b);
        return reference;
    }

    /// <summary>
    /// The first product seeds the reference and every product adds its own filtered licenses; an
    /// empty array makes First throw InvalidOperationException.
    /// </summary>
    internal static DocumentReference CreateLicenseFromProducts(string a, params ProductDefinition[] b)
    {
        var reference = new DocumentReference(standard: false, a, b.First());
        foreach (var product in b)
        {
            reference.AddLicenses(GetFeatureLicenses(a, product), product);
        }
        return reference;
    }

    /// <summary>
    /// Same cache-then-filter steps as GetFeatureLicenses, but the cache key includes feature and
    /// version, and the records come from saved keys and embedded resources rather than the
    /// registry.
    /// </summary>
    private static IEnumerable<License> GetRuntimeLicenses(string a, ProductDefinition b)
    {
        ProductDefinition productDescriptor = b;
        string feature = a;
        // The overridden AssemblyQualifiedName of this object is what both the cache and the
        // LicenseContext key on.
        ProductType type = new ProductType(feature, productDescriptor.Name, productDescriptor.Version);
        string assemblyQualifiedName = type.AssemblyQualifiedName;
        List<License> value;
        if (!runtimeCache.TryGetValue(assemblyQualifiedName, out value))
        {
            lock (runtimeCache)
            {
                if (!runtimeCache.TryGetValue(assemblyQualifiedName, out value))
                {
                    value = LoadRuntimeLicenses(type);
                    runtimeCache.Add(assemblyQualifiedName, value);
                }
            }
        }

        if (value != null)
        {
            return value.Where(lic => lic.ProductId == productDescriptor.Id &&
                lic.State != LayoutModeEnum.Revoked &&
                (string.IsNullOrEmpty(feature) || lic.Features.Contains(feature)) &&
                productDescriptor.Accepts(lic));
        }
        else
        {
            return Enumerable.Empty<License>();
        }
    }

    /// <summary>
    /// Runtime counterpart of CreateLicense; the reference is built with standard set to true.
    /// </summary>
    internal static DocumentReference CreateRuntimeLicense(string a, ProductDefinition b)
    {
        var reference = new DocumentReference(standard: true, a, b);
        reference.AddLicenses(GetRuntimeLicenses(a, b), b);
        return reference;
    }

    /// <summary>
    /// Runtime counterpart of CreateLicenseFromProducts; it also needs at least one product for
    /// First.
    /// </summary>
    internal static DocumentReference CreateRuntimeLicenseFromProducts(string a, params ProductDefinition[] b)
    {
        var reference = new DocumentReference(standard: true, a, b.First());
        foreach (var product in b)
        {
            reference.AddLicenses(GetRuntimeLicenses(a, product), product);
        }
        return reference;
    }

    /// <summary>
    /// Saved-key licenses are loaded first, embedded resource licenses are appended, and the
    /// combined list is sorted with License.Compare before it is cached.
    /// </summary>
    private static List<License> LoadRuntimeLicenses(ProductType type)
    {
        var licenses = new List<License>();

        // A failure here, such as a malformed saved key making long.Parse or Guid.Parse throw in
        // ParseSavedKey, is swallowed so embedded licenses are still loaded.
        try
        {
            // The current context is set aside and cleared, the saved key is read through the
            // context LicenseManager reports after clearing, and the previous context is put back.
            LicenseContext currentContext = LicenseManager.CurrentContext;
            LicenseManager.CurrentContext = null;
            LoadSavedLicenses(licenses, LicenseManager.CurrentContext, type);
            LicenseManager.CurrentContext = currentContext;
        }
        catch
        {
        }

        LoadEmbeddedLicenses(licenses, type);

        licenses.Sort(License.Compare);
        try
        {
            if (LicenseLogger.IsLoggingEnabled())
            {
                LicenseLogger.WriteLicenseLog(type.Product, type.Feature, licenses);
            }
        }
        catch
        {
        }
        return licenses;
    }

    /// <summary>
    /// Stores the license as a saved key in context a, under the name built from feature b and
    /// product c; nothing is saved when d or its native key is null.
    /// </summary>
    internal static void SaveLicenseKey(LicenseContext a, string b, ProductDefinition c, LicenseRecord2 d)
    {
        if (null == d || ((License)d).NativeKey == null)
        {
            return;
        }
        ActivationPayload payload = ProductRegistry.GetEnvironment();
        // Four fields joined by ';' in the order ParseSavedKey reads them: save time in Unix
        // milliseconds, the device id as 32 hex digits with no dashes, then the encoded host name
        // and native key.
        var list = new List<string>
        {
            DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString(CultureInfo.InvariantCulture),
            payload.DeviceId.ToString("N"),
            CryptoHelper.EncodeText(payload.HostName),
            CryptoHelper.EncodeText(((License)d).NativeKey),
        };
        var value = string.Join(";", list);
        a.SetSavedLicenseKey(new ProductType(b, c.Name, c.Version), value);
    }

    /// <summary>
    /// The key saved without an assembly wins; otherwise the first loaded assembly with a non-empty
    /// key decides, and the search stops there even if that key fails to parse.
    /// </summary>
    private static void LoadSavedLicenses(List<License> licenses, LicenseContext context, ProductType type)
    {
        string savedLicenseKey = context.GetSavedLicenseKey(type, null);
        ParsedLicense parsed = ParseSavedKey(savedLicenseKey, type, designMode: false);
        if (null != parsed)
        {
            licenses.Add(parsed);
            return;
        }

        var entryAssembly = Assembly.GetEntryAssembly();
        if (entryAssembly == null)
        {
            return;
        }

        foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            savedLicenseKey = context.GetSavedLicenseKey(type, assembly);
            if (!string.IsNullOrEmpty(savedLicenseKey))
            {
                var designMode = false;
                // A key from an assembly whose public key token differs from the entry assembly's,
                // or that has none, is parsed in design mode, which keeps only unrestricted
                // licenses.
                if (!HaveSamePublicKey(assembly, entryAssembly))
                {
                    designMode = true;
                }

                parsed = ParseSavedKey(savedLicenseKey, type, designMode);
                if (null != parsed)
                {
                    licenses.Add(parsed);
                }
                return;
            }
        }
    }

    /// <summary>
    /// Returns null for an empty key or any field count other than four; the decoded fields, device
    /// id and product name go to LicenseValidator.LoadLicense, and a null result also gives null.
    /// </summary>
    private static ParsedLicense ParseSavedKey(string key, ProductType type, bool designMode)
    {
        if (string.IsNullOrEmpty(key))
        {
            return null;
        }
        var strArray = key.Split(new[] { ';' });
        if (strArray.Length != 4)
        {
            return null;
        }

        // Saved keys hold the time in milliseconds, unlike embedded lines; a non-numeric time or a
        // malformed Guid throws here instead of returning null.
        var time = DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(strArray[0], CultureInfo.InvariantCulture));
        var id = Guid.Parse(strArray[1]);
        var aid = CryptoHelper.DecodeText(strArray[2]);
        var ai = CryptoHelper.DecodeText(strArray[3]);
        var signedHash = LicenseValidator.LoadLicense(ai, id, aid, type.Product);
        if (null == signedHash)
        {
            return null;
        }

        var parsed = new ParsedLicense(signedHash, ai, time, aid);
        if (designMode)
        {
            if (parsed.IsUnrestricted)
            {
                return parsed;
            }
            return null;
        }
        return parsed;
    }

    /// <summary>
    /// True only when a has a non-empty token and b's token equals it ignoring case, so two
    /// assemblies without tokens do not match.
    /// </summary>
    private static bool HaveSamePublicKey(Assembly a, Assembly b)
    {
        var identifier = GetPublicKeyToken(a);
        if (!string.IsNullOrEmpty(identifier))
        {
            var program = GetPublicKeyToken(b);
            if (StringComparer.OrdinalIgnoreCase.Compare(identifier, program) == 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the token as hex with the dashes removed, e.g. bytes 0A FF give "0AFF"; an empty
    /// string is returned for no token or a failure reading the name.
    /// </summary>
    private static string GetPublicKeyToken(Assembly a)
    {
        try
        {
            var publicKeyToken = a.GetName().GetPublicKeyToken();
            if (null != publicKeyToken && publicKeyToken.Length > 0)
            {
                // Convert to upper case.
                return BitConverter.ToString(publicKeyToken).Replace("-", string.Empty);
            }
        }
        catch
        {
        }
        return string.Empty;
    }

    /// <summary>
    /// The entry assembly is searched first, then every other loaded assembly once; the entry
    /// assembly, possibly null, is passed as the design-time assembly in both cases.
    /// </summary>
    private static void LoadEmbeddedLicenses(List<License> licenses, ProductType type)
    {
        var entryAssembly = Assembly.GetEntryAssembly();
        if (entryAssembly != null)
        {
            LoadAssemblyLicenses(licenses, type, entryAssembly, entryAssembly);
        }
        foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            if (assembly != entryAssembly)
            {
                LoadAssemblyLicenses(licenses, type, assembly, entryAssembly);
            }
        }
    }

    private static void LoadAssemblyLicenses(List<License> licenses, ProductType context, Assembly assembly, Assembly designTimeAssembly)
    {
        // Dynamic assemblies are skipped because they do not support GetManifestResourceNames.
        if (assembly.IsDynamic)
        {
            return;
        }

        var manifestResourceNames = assembly.GetManifestResourceNames();
        for (int i = 0; i < manifestResourceNames.Length; i++)
        {
            var text = manifestResourceNames[i];
            if (!text.EndsWith(".sa3licx", StringComparison.OrdinalIgnoreCase))
            {
                continue;
            }
            // Each resource is read inside its own try, so one unreadable resource does not stop
            // the rest.
            try
            {
                var manifestResourceStream = assembly.GetManifestResourceStream(text);
                if (manifestResourceStream != null)
                {
                    ReadLicenseStream(licenses, context, assembly, designTimeAssembly, manifestResourceStream);
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Only a case-insensitive prefix test against the product name selects a line; each selected
    /// line is parsed on its own.
    /// </summary>
    private static void ReadLicenseStream(List<License> licenses, ProductType context, Assembly assembly, Assembly designTimeAssembly, Stream stream)
    {
        using (var streamReader = new StreamReader(stream))
        {
            while (!streamReader.EndOfStream)
            {
                var text = streamReader.ReadLine();
                if (!string.IsNullOrEmpty(text)
                 && text.StartsWith(context.Product, StringComparison.OrdinalIgnoreCase))
                {
                    var parsed = ParseLicenseLine(context, text, assembly, designTimeAssembly);
                    if (parsed != null)
                    {
                        licenses.Add(parsed);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Expects at least six ';'-separated fields: product, encoded owner, application Guid, encoded
    /// aid, issue time in Unix seconds and encoded license data; extra fields are ignored.
    /// </summary>
    private static ParsedLicense ParseLicenseLine(ProductType context, string line, Assembly assembly, Assembly designTimeAssembly)
    {
        var strArray = line.Split(new[] { ';' });
        if (strArray.Length < 6)
        {
            return null;
        }

        try
        {
            var ownerId = CryptoHelper.DecodeText(strArray[1]);
            var applicationId = Guid.Parse(strArray[2]);
            var aid = CryptoHelper.DecodeText(strArray[3]);
            var issueTime = DateTimeOffset.FromUnixTimeSeconds(long.Parse(strArray[4], CultureInfo.InvariantCulture));
            var ai = CryptoHelper.DecodeText(strArray[5]);
            // No product name is passed to the validator here, unlike in ParseSavedKey.
            var signedHash = LicenseValidator.LoadLicense(ai, applicationId, aid, null);
            if (null == signedHash)
            {
                return null;
            }

            var parsed = new ParsedLicense(signedHash, ai, issueTime, aid);
            // A valid line is kept when its owner names this assembly relative to the entry
            // assembly, or names this assembly alone and both share a public key token, or when
            // the license is unrestricted.
            if (MatchesAssembly(assembly, designTimeAssembly, ownerId))
            {
                return parsed;
            }
            else if (designTimeAssembly != null && MatchesAssembly(assembly, null, ownerId) && HaveSamePublicKey(assembly, designTimeAssembly))
            {
                return parsed;
            }
            else if (parsed.IsUnrestricted)
            {
                return parsed;
            }
            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Checks whether owner string c names assembly a. When a is b, c is matched against a's
    /// modules directly; otherwise c must start with b's token or simple name plus a dot, which is
    /// cut off, and the rest must equal a's token or a module name. Example: b named "App" turns c
    /// "App.Widgets.dll" into "Widgets.dll", which matches a module "Widgets.dll".
    /// </summary>
    private static bool MatchesAssembly(Assembly a, Assembly b, string c)
    {
        if (a == b)
        {
            return MatchesModule(a, true, c);
        }

        if (b != null)
        {
            bool flag = false;
            var value = GetPublicKeyToken(b);
            if (!string.IsNullOrEmpty(value))
            {
                // The token prefix is tried before the name prefix; c is only shortened when
                // TrimPrefix returns true.
                flag = TrimPrefix(ref c, value);
            }

            if (!flag)
            {
                var name = b.GetName().Name;
                if (!string.IsNullOrEmpty(name))
                {
                    flag = TrimPrefix(ref c, name);
                }
            }

            if (!flag)
            {
                return false;
            }
        }

        var value2 = GetPublicKeyToken(a);
        if (!string.IsNullOrEmpty(value2) && c.Equals(value2, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }
        return MatchesModule(a, false, c);
    }

    /// <summary>
    /// Compares c, with any .exe or .dll removed, to each loaded module name ignoring case. The
    /// flag, passed as true only from the a == b branch of MatchesAssembly, also lets an entry
    /// assembly with no Location match the file name of the first command-line argument.
    /// </summary>
    private static bool MatchesModule(Assembly assembly, bool designMode, string c)
    {
        c = TrimExtension(c);
        if (string.IsNullOrEmpty(assembly.Location)
            && designMode
            && assembly == Assembly.GetEntryAssembly() && string.Compare(TrimExtension(new FileInfo(Environment.GetCommandLineArgs()[0]).Name), c, StringComparison.OrdinalIgnoreCase) == 0)
        {
            return true;
        }
        foreach (var item in assembly.GetLoadedModules())
        {
            string moduleName = TrimExtension(item.Name);
            // For a module whose name is wrapped in angle brackets, its ScopeName is compared
            // instead.
            if (moduleName.StartsWith("<") && moduleName.EndsWith(">"))
            {
                moduleName = TrimExtension(item.ScopeName);
            }
            if (string.Compare(moduleName, c, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Removes b plus a dot from the start of a, ignoring case, and reports whether it did; e.g. a
    /// "ABC.Tool" and b "abc" leave "Tool". An empty b counts as a match and leaves a unchanged.
    /// </summary>
    private static bool TrimPrefix(ref string a, string b)
    {
        if (string.IsNullOrEmpty(b))
        {
            return true;
        }

        var value = b + ".";
        if (a.StartsWith(value, StringComparison.OrdinalIgnoreCase))
        {
            a = a.Substring(value.Length);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Drops a trailing .exe or .dll in any case, e.g. "Tool.EXE" becomes "Tool"; other names come
    /// back unchanged.
    /// </summary>
    private static string TrimExtension(string a)
    {
        if (a.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) || a.EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
        {
            a = a.Substring(0, a.Length - 4);
        }
        return a;
    }

    /// <summary>
    /// Lower-cases with the current culture, the same way IsDesignMode lower-cases the entry
    /// assembly name before its lookup.
    /// </summary>
    internal static void RegisterDesignHost(string a)
    {
        a = a.ToLower();
        designHosts.Add(a);
    }

    /// <summary>
    /// Design mode holds when SA3LicenseMode equals "Design" in any case, or when the entry
    /// assembly's simple name is a registered host; an unset variable or a missing entry assembly
    /// simply fails that test.
    /// </summary>
    internal static bool IsDesignMode()
    {
        string environmentVariable = Environment.GetEnvironmentVariable("SA3LicenseMode");
        if (string.Compare(environmentVariable, "Design", StringComparison.OrdinalIgnoreCase) == 0)
        {
            return true;
        }

        string text = Assembly.GetEntryAssembly()?.GetName().Name;
        if (!string.IsNullOrEmpty(text) && designHosts.Contains(text.ToLower()))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Starts the license maintenance tool, searching the known install locations.
    /// </summary>
    internal static void OpenLicenseFile()
    {
        // Open license maintenance tool, assume it's located in the same dir as binary.
        string path = Path.Combine(LicensePaths.AppDirectory, LicensePaths.ToolFolder, LicensePaths.ToolFileName);
        // Candidates are tried in order: tool folder under the app directory, the app directory
        // itself, then the same two under the install directory; the first existing file is used.
        if (!File.Exists(path))
        {
            path = Path.Combine(LicensePaths.AppDirectory, LicensePaths.ToolFileName);
        }

        if (!File.Exists(path))
        {
            path = Path.Combine(LicensePaths.InstallDirectory, LicensePaths.ToolFolder, LicensePaths.ToolFileName);
        }

        if (!File.Exists(path))
        {
            path = Path.Combine(LicensePaths.InstallDirectory, LicensePaths.ToolFileName);
        }

        // With no existing candidate nothing happens, and a failure to start the process is
        // swallowed.
        if (File.Exists(path))
        {
            var startInfo = new ProcessStartInfo
            {
                FileName = path,
                UseShellExecute = true,
            };
            try
            {
                Process.Start(startInfo);
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Type used only as a key for saved-key calls on LicenseContext and for the runtime cache; it
    /// carries feature, product and version, and its AssemblyQualifiedName comes from
    /// BuildTypeName.
    /// </summary>
    private class ProductType : TypeDelegator
    {
        private string feature;

        private string product;

        private Version version;

        public string Feature => feature;

        public string Product => this.product;

        public Version Version => this.version;

        public override string AssemblyQualifiedName => LicenseLoader.BuildTypeName(feature, this.product, this.version);

        public ProductType(string feature, string product, Version version)
        {
            this.feature = feature;
            this.product = product;
            this.version = version;
        }
    }
}
