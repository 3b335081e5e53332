/*
 * Decides, per process, whether a licensed component may run, and gives the resulting license to
 * about-box and license-info callers. GetLicense is the hub: it returns a fixed response for SDK
 * builds, and in a designer or test host it validates through Global and throws LicenseException
 * when no license exists or it has expired. Otherwise it validates once at run time and caches the
 * outcome in static fields. GetAboutBoxLicenseData and GetLicenseData read that cached license,
 * calling GetLicense when nothing is cached yet, and all dialogs go through ShowLicenseDialog.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using GrapeCity.Common;

namespace C1.Util.Licensing
{
    internal class ProviderInfo
    {
        /// <summary>
        /// Becomes true after the first run-time validation and is never reset here; from then on
        /// GetLicense returns the cached _license and shows no further dialog or nag outside design
        /// mode.
        /// </summary>
        private static bool _activation;
        public IInternalLicense<IProductInfo> ProvideLicense(System.Type type, object instance, bool showExpiredDialog)
        {
            return ProviderInfo.GetLicense(type, instance);
        }

        internal static IInternalLicense<IProductInfo> GetLicense(Type type, object instance)
        {
            // Passes true for the dialog flag, so run-time validation may show the license dialog
            // when the process is user-interactive.
            return GetLicense(type, instance, true);
        }

        /// <summary>
        /// Last license obtained by GetLicense, in design mode or at run time; the about-box and
        /// license-data helpers read it instead of validating again.
        /// </summary>
        private static IInternalLicense<IProductInfo> _license = null;
        /// <summary>
        /// Its Server value is copied to Global.Server before each validation, and it is the
        /// product shown by the about-box dialogs.
        /// </summary>
        private static IProductInfo _current = new ProductInfo();

        /// <summary>
        /// Do the licensing process and returns the license object (or null for Community Edition)
        /// </summary>
        /// <param name="type"></param>
        /// <param name="instance"></param>
        /// <param name="showExpiredDialog">Indicates whether to show License Information dialog in the event of an expired trial period.</param>
        /// <returns></returns>
        internal static IInternalLicense<IProductInfo> GetLicense(Type type, object instance, bool showExpiredDialog)
        {
            // SDK builds skip validation and get a response with no product and a minimum
            // expiration date.
            if (BuildInfo.IsSdk())
            {
                return new Response<IProductInfo>(null, true, DateTime.MinValue);
            }
            // GetEntryAssembly may return null; the null-conditional then leaves assemblyName
            // null, which IsTrustedAssembly treats as not matching.
            string assemblyName = Assembly.GetEntryAssembly()?.FullName;
            // Designer process or testhost from command 'dotnet test'
            bool isDesignMode =
                        IsTrustedAssembly(assemblyName, "DesignToolsServer", "31bf3856ad364e35")
                     || IsTrustedAssembly(assemblyName, "testhost", "b03f5f7f11d50a3a");
            var state = GrapeCity.Common.ActivationState.NoLicense;
            if (isDesignMode)
            {
                // This path returns before the _activation check, so every designer or test-host
                // call validates again.
                Global.Server = _current.Server;
                var license = Global.Validate();
                var message = "";
                if (license is not null)
                {
                    license.GetDetail(out state, out message);
                }

                // A missing license, or a detail message containing "Expired", shows the dialog
                // (with a newly created trial license when none exists) and then throws once the
                // modal dialog closes.
                if (license is null || message.Contains("Expired"))
                {
                    if (license is null)
                    {
                        var l = Global.CreateTrialLicense(new ProductInfo(), false);
                        ShowLicenseDialog(l.Product, l.Type, l);
                    }
                    else
                    {
                        ShowLicenseDialog(license.Product, license.Type, license);
                    }
                    throw new LicenseException(type);
                }
                // Any license whose message lacks "Expired" is cached and returned as is, whatever
                // its state.
                _license = license;
                return license;
            }

            // After the first run-time validation, later calls reuse the cached license without
            // calling Validate.
            if (_license != null && _activation)
            {
                return _license;
            }

            IInternalLicense<IProductInfo> res = Validate();
            state = res.Type;

            // On the first run-time pass without full activation, an interactive process with the
            // dialog flag on sees the license dialog; otherwise the response gets ShowNag. Either
            // way _activation becomes true, so this happens at most once.
            if (state != GrapeCity.Common.ActivationState.ProductActivated && !_activation)
            {
                if (showExpiredDialog && Environment.UserInteractive)
                {
                    _activation = true;
                    ShowLicenseDialog(res.Product, state, res);
                }
                if (!_activation)
                {
                    res.ShowNag = true;
                    _activation = true;
                }
            }

            _license = res;

            switch (state)
            {
                case GrapeCity.Common.ActivationState.ProductActivated:
                case GrapeCity.Common.ActivationState.TrialActivated:
                    // Records a full product activation, so the cache check above applies on the
                    // next call even though the activation block was skipped.
                    _activation |= state == GrapeCity.Common.ActivationState.ProductActivated;
                    return res;
                default:
                    // Every state other than product or trial activation ends here, carrying the
                    // validation message.
                    throw new LicenseException(type, instance, res.Message);
            }
        }

        /// <summary>
        /// Gets the license data for the about box as product name, license type and expiration,
        /// separated by ';'.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        internal static string GetAboutBoxLicenseData(Type type, object instance)
        {
            string licenseData = null;

            // When nothing is cached yet, this runs validation and can throw its LicenseException.
            IInternalLicense<IProductInfo> license = _license ?? GetLicense(type, instance);

            if (license != null)
            {
                // Example: a product named P with a trial license yields "P;TrialActivated;"
                // followed by the expiration's ToString text.
                licenseData = license.Product.Name
                        + ";" + license.Type.ToString()
                        + ";" + license.GetExpiration().ToString();
            }
            else
            {
                // Accommodate license not found, such as a non-sdk application
                licenseData = "VelteNor WinForms" + ";" + "NoLicense" + ";" + "-1";
            }
            return licenseData;
        }

        /// <summary>
        /// Gets the native data, base date, product name, version and key of the current license.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        internal static string[] GetLicenseData(Type type, object instance)
        {
            IInternalLicense<IProductInfo> license = _license ?? GetLicense(type, instance);

            if (license != null)
            {
                // NativeData and BaseDate are read by reflection as public instance properties of
                // the concrete license object; if a property is absent or its value is null, that
                // entry is null.
                var nativeData = license.GetType().GetProperty("NativeData", BindingFlags.Public | BindingFlags.Instance)?.GetValue(license)?.ToString();
                var baseDate = license.GetType().GetProperty("BaseDate", BindingFlags.Public | BindingFlags.Instance)?.GetValue(license)?.ToString();
                var name = license.Product.Name;
                var version = license.Product.Version.ToString();
                var key = license.Product.Key;

                // The order is fixed: native data, base date, name, version, key.
                return new string[]
                {
                    nativeData,
                    baseDate,
                    name,
                    version,
                    key
                };
            }
            return null;
        }

        internal static void ShowAboutBox(object instance)
        {
            // Nothing is shown when no type in the instance's hierarchy comes from a marked
            // assembly.
            Type productType = GetC1ProductType(instance);
            if (productType != null)
                ShowAboutBox(productType, _license);
        }

        private static void ShowAboutBox(Type type, IInternalLicense<IProductInfo> license)
        {
            ShowLicenseDialog(_current, license.Type, license);
        }

        internal static void ShowLicenseDialog(Type type, IInternalLicense<IProductInfo> license, bool showExpiredDialog)
        {
            ShowLicenseDialog(_current, license.Type, license);
        }

        internal static Type GetC1ProductType(object instance)
        {
            var type = instance.GetType();
            // Walks from the runtime type toward object and returns the most derived type whose
            // assembly is marked; object itself is never tested.
            while (type != null && type != typeof(object))
            {
                var asm = type.Assembly;
                if (IsC1Assembly(asm))
                    return type;
                type = type.BaseType;
            }
            return null;
        }

        private static bool IsC1Assembly(Assembly asm)
        {
            foreach(object att in asm.GetCustomAttributes(false))
            {
                // Matches by simple class name, so an attribute with that name from any namespace
                // or assembly counts.
                if (att.GetType().Name == "C1ProductInfoAttribute")
                    return true;
            }
            return false;
        }

        private static IInternalLicense<IProductInfo> Validate()
        {
            // Same server setup as the design-mode path, but here validation is for the _current
            // product.
            Global.Server = _current.Server;
            return Global.Validate(_current);
        }

        protected static void ShowLicenseDialog(IProductInfo product, GrapeCity.Common.ActivationState state, IInternalLicense<IProductInfo> response)
        {
            bool isJapan = CultureInfo.CurrentUICulture.Name == "ja-JP";
            // The response's product, when present, overrides the product argument.
            if (response != null) product = response.Product;
            LicenseDialog<IProductInfo> dialog = new LicenseDialog<IProductInfo>(product, response, null);
            // ShowDialog blocks until the user closes the modal dialog.
            var result = dialog.ShowDialog();
        }

        /// <summary>
        /// Determines whether a given assembly name is one of the trusted assemblies
        /// used in the design environment that we don't need to license
        /// </summary>
        /// <param name="assemblyName"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        internal static bool IsTrustedAssembly(string assemblyName, string start, string end)
        {
            // Example: "testhost, Version=..., Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"
            // with start "testhost" and the matching token returns true; a null name returns
            // false.
            return assemblyName != null && assemblyName.StartsWith(start) && assemblyName.EndsWith("PublicKeyToken=" + end);
        }
    }
}
