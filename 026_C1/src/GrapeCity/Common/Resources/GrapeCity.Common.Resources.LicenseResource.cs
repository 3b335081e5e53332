/*
 * Builds the localized texts for a license dialog from a resource table in the executing assembly:
 * headers, bodies, link captions, a detail block and error-code messages. Each text is fetched by
 * key through a ResourceManager created on first use and, when arguments are given, formatted with
 * the current culture. Callers pass an ActivationState and a run-time or design-time flag.
 * GetHeader and GetBody pick a key for that state, and the design-time GetBody also reports which
 * link goes with its text, whose caption then comes from GetLinkText. Culture may be set first to
 * change the lookup culture.
 */
using System;
using System.Text;

namespace GrapeCity.Common.Resources
{
    internal static class LicenseResource
    {
        /// <summary>
        /// Culture used for every string and image lookup; while null, ResourceManager falls back
        /// to the thread's current UI culture.
        /// </summary>
        private static System.Globalization.CultureInfo resourceCulture;

        private static System.Resources.ResourceManager resourceMan;

        private const string DialogText = "DialogText";

        private const string OKButtonText = "OKButtonText";

        private const string AboutButtonText = "AboutButtonText";

        private const string DesignNotExistHeader = "DesignNotExistHeader";

        private const string DesignNotExistBody = "DesignNotExistBody";

        private const string DesignInvalidHeader = "DesignInvalidHeader";

        private const string DesignInvalidBody = "DesignInvalidBody";

        private const string DesignTrialNotExpiredHeader = "DesignTrialNotExpiredHeader";

        private const string DesignTrialNotExpiredBodyFAQ = "DesignTrialNotExpiredBodyFAQ";

        private const string DesignTrialNotExpiredBodyActivation = "DesignTrialNotExpiredBodyActivation";

        private const string DesignTrialNotExpiredBodyShop = "DesignTrialNotExpiredBodyShop";

        private const string DesignTrialExpiredHeader = "DesignTrialExpiredHeader";

        private const string DesignTrialExpiredBody = "DesignTrialExpiredBody";

        private const string DesignProductExpiredHeader = "DesignProductExpiredHeader";

        private const string DesignProductExpiredBody = "DesignProductExpiredBody";

        private const string DesignProductActivatedHeader = "DesignProductActivatedHeader";

        private const string DesignProductActivatedBody = "DesignProductActivatedBody";

        private const string DesignLinkRunActivateTool = "DesignLinkRunActivateTool";

        private const string DesignLinkFAQ = "DesignLinkFAQ";

        private const string DesignLinkActivation = "DesignLinkActivation";

        private const string DesignLinkShop = "DesignLinkShop";

        private const string DesignLinkHowToActivate = "DesignLinkHowToActivate";

        private const string DesignLinkLicenseRenewal = "DesignLinkLicenseRenewal";

        private const string RunNotExistHeader = "RunNotExistHeader";

        private const string RunNotExistBody = "RunNotExistBody";

        private const string RunInvalidHeader = "RunInvalidHeader";

        private const string RunInvalidBody = "RunInvalidBody";

        private const string RunTrialNotExpiredHeader = "RunTrialNotExpiredHeader";

        private const string RunTrialNotExpiredBody = "RunTrialNotExpiredBody";

        private const string RunTrialExpiredHeader = "RunTrialExpiredHeader";

        private const string RunTrialExpiredBody = "RunTrialExpiredBody";

        private const string RunProductExpiredHeader = "RunProductExpiredHeader";

        private const string RunProductExpiredBody = "RunProductExpiredBody";

        private const string RunProductActivatedHeader = "RunProductActivatedHeader";

        private const string RunProductActivatedBody = "RunProductActivatedBody";

        private const string RunBodyDetailHeader = "RunBodyDetailHeader";

        private const string RunBodyDetailAssembly = "RunBodyDetailAssembly";

        private const string RunBodyDetailAssemblyVersion = "RunBodyDetailAssemblyVersion";

        private const string RunBodyDetailBuildDate = "RunBodyDetailBuildDate";

        private const string RunBodyDetailBuildMachine = "RunBodyDetailBuildMachine";

        private const string RunBodyDetailProductKey = "RunBodyDetailProductKey";

        private const string ErrorCodeMessage = "ErrorCodeMessage";

        private const string Exception_NoLicense = "Exception_NoLicense";

        private const string Exception_LicenseNotExist = "Exception_LicenseNotExist";

        private const string Exception_LicenseInvalid = "Exception_LicenseInvalid";

        private const string Exception_LicenseExpired = "Exception_LicenseExpired";

        /// <summary>
        /// Created on first read for the resource base name in the executing assembly, then reused
        /// by every lookup below.
        /// </summary>
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("GrapeCity.Common.Resources.LicenseResource", System.Reflection.Assembly.GetExecutingAssembly());
                    resourceMan = temp;
                }
                return resourceMan;
            }

            set
            {
                // A new manager is taken only when none exists yet or when the base names differ,
                // compared without regard to case; a manager with the same base name as the
                // current one is ignored. A null value is stored only while no manager exists,
                // because otherwise value.BaseName is read first.
                if (resourceMan == null || string.Compare(resourceMan.BaseName, value.BaseName, ignoreCase: true) != 0)
                {
                    resourceMan = value;
                }
            }
        }

        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }

            set
            {
                resourceCulture = value;
            }
        }

        internal static System.IO.MemoryStream error
        {
            get
            {
                // The four image properties read a named resource object for the lookup culture; a
                // missing entry gives null, and an entry that is not a MemoryStream makes the cast
                // throw.
                object obj = ResourceManager.GetObject("error", resourceCulture);
                return (System.IO.MemoryStream)obj;
            }
        }

        internal static System.IO.MemoryStream info
        {
            get
            {
                object obj = ResourceManager.GetObject("info", resourceCulture);
                return (System.IO.MemoryStream)obj;
            }
        }

        internal static System.IO.MemoryStream warning
        {
            get
            {
                object obj = ResourceManager.GetObject("warning", resourceCulture);
                return (System.IO.MemoryStream)obj;
            }
        }

        internal static System.IO.MemoryStream C1_Logomark
        {
            get
            {
                object obj = ResourceManager.GetObject("C1_Logomark", resourceCulture);
                return (System.IO.MemoryStream)obj;
            }
        }

        /// <summary>
        /// ResourceManager.GetString returns null for a key that is not in the resource set.
        /// </summary>
        private static string GetString(string name)
        {
            return ResourceManager.GetString(name, resourceCulture);
        }

        /// <summary>
        /// The pattern is formatted with CurrentCulture, not resourceCulture, so numbers in the
        /// arguments follow the thread culture. A call with a key and no arguments binds to the
        /// overload above, so braces in that text are never treated as placeholders. A missing key
        /// leaves text null, and string.Format then throws.
        /// </summary>
        private static string GetString(string name, params object[] args)
        {
            string text = ResourceManager.GetString(name, resourceCulture);
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, text, args);
        }

        /// <summary>
        /// Activated states map to the activation tool and expired states to the shop list.
        /// NoLicense, InvalidLicense and any value outside the enum map to how-to-activate.
        /// </summary>
        public static ActivationLinkType GetActivationLinkType(ActivationState licenseType)
        {
            switch (licenseType)
            {
                case ActivationState.ProductActivated:
                case ActivationState.TrialActivated:
                    return ActivationLinkType.ToolActivate;
                case ActivationState.ProductExpired:
                case ActivationState.TrialExpired:
                    return ActivationLinkType.ShopProductList;
                case ActivationState.NoLicense:
                case ActivationState.InvalidLicense:
                default:
                    return ActivationLinkType.HowToActivate;
            }
        }

        public static string GetDialogText()
        {
            return GetString("DialogText");
        }

        public static string GetOKButtonText()
        {
            return GetString("OKButtonText");
        }

        public static string GetAboutButtonText()
        {
            // Fills the caption's single placeholder with '&'.
            return GetAboutButtonText('&');
        }

        public static string GetAboutButtonText(char mnemonic)
        {
            return GetString("AboutButtonText", mnemonic);
        }

        public static string GetBodyDetailHeader()
        {
            return GetString("RunBodyDetailHeader");
        }

        public static string GetHeader(LicensedTypeInfo licensedType, bool isRunTime, ActivationState licenseType, int trialDays)
        {
            // Passes Environment.NewLine as the line break that the formatted texts receive.
            return GetHeader(licensedType, isRunTime, licenseType, trialDays, Environment.NewLine);
        }

        /// <summary>
        /// Run-time and design-time texts use separate keys. The run-time switch returns in every
        /// case, so the design-time switch runs only when isRunTime is false. The default label
        /// covers InvalidLicense and any undefined value. The argument order differs by key: the
        /// run-time trial header gets newline as {0} and trialDays as {1}, while the design-time
        /// trial header gets the type name, then newline, then trialDays.
        /// </summary>
        public static string GetHeader(LicensedTypeInfo licensedType, bool isRunTime, ActivationState licenseType, int trialDays, string newline)
        {
            if (isRunTime)
            {
                switch (licenseType)
                {
                    case ActivationState.NoLicense:
                        return GetString("RunNotExistHeader", licensedType.Name, newline);
                    default:
                        return GetString("RunInvalidHeader", licensedType.Name, newline);
                    case ActivationState.TrialExpired:
                        return GetString("RunTrialExpiredHeader", newline);
                    case ActivationState.TrialActivated:
                        return GetString("RunTrialNotExpiredHeader", newline, trialDays);
                    case ActivationState.ProductExpired:
                        return GetString("RunProductExpiredHeader", licensedType.Name);
                    case ActivationState.ProductActivated:
                        return GetString("RunProductActivatedHeader", licensedType.Name);
                }
            }

            switch (licenseType)
            {
                case ActivationState.NoLicense:
                    return GetString("DesignNotExistHeader", licensedType.Name, newline);
                default:
                    return GetString("DesignInvalidHeader", licensedType.Name, newline);
                case ActivationState.TrialExpired:
                    return GetString("DesignTrialExpiredHeader", licensedType.Name, newline);
                case ActivationState.TrialActivated:
                    return GetString("DesignTrialNotExpiredHeader", licensedType.Name, newline, trialDays);
                case ActivationState.ProductExpired:
                    return GetString("DesignProductExpiredHeader", licensedType.Name);
                case ActivationState.ProductActivated:
                    return GetString("DesignProductActivatedHeader", licensedType.Name);
            }
        }

        public static string GetBody(LicensedTypeInfo licensedType, bool isRunTime, ActivationState licenseType, int trialDays, out SystemLinkType links)
        {
            return GetBody(licensedType, isRunTime, licenseType, trialDays, Environment.NewLine, out links);
        }

        /// <summary>
        /// links starts as NoLink and only the design-time switch changes it, so run-time calls and
        /// the design-time ProductActivated case return NoLink.
        /// </summary>
        public static string GetBody(LicensedTypeInfo licensedType, bool isRunTime, ActivationState licenseType, int trialDays, string newline, out SystemLinkType links)
        {
            links = SystemLinkType.NoLink;
            if (isRunTime)
            {
                switch (licenseType)
                {
                    case ActivationState.NoLicense:
                        return GetString("RunNotExistBody", licensedType.Name);
                    default:
                        return GetString("RunInvalidBody", licensedType.Name);
                    case ActivationState.TrialExpired:
                        return GetString("RunTrialExpiredBody", licensedType.Name);
                    case ActivationState.TrialActivated:
                        return GetString("RunTrialNotExpiredBody", licensedType.Name);
                    case ActivationState.ProductExpired:
                        // This key gets no arguments, so it goes through the unformatted overload
                        // and is returned exactly as stored.
                        return GetString("RunProductExpiredBody");
                    case ActivationState.ProductActivated:
                        return GetString("RunProductActivatedBody", licensedType.Name);
                }
            }

            switch (licenseType)
            {
                case ActivationState.NoLicense:
                    links = SystemLinkType.HowToActivate;
                    return GetString("DesignNotExistBody");
                default:
                    links = SystemLinkType.HowToActivate;
                    return GetString("DesignInvalidBody");
                case ActivationState.TrialExpired:
                    links = SystemLinkType.ShopProductList;
                    // The same newline string is passed three times, as {0}, {1} and {2}.
                    return GetString("DesignTrialExpiredBody", newline, newline, newline);
                case ActivationState.TrialActivated:
                    // With more than three trial days left, one of two texts is chosen at random.
                    // At three days or fewer, for example trialDays = 3 or 0, the shop text and
                    // link are used.
                    if (trialDays > 3)
                    {
                        DateTime now = DateTime.Now;
                        // The seed is the current second, 0 to 59, so calls made within the same
                        // second get the same choice. Next(0, 2) returns only 0 or 1, so one of
                        // the two labeled cases is always taken.
                        Random random = new Random(now.Second);
                        int num = random.Next(0, 2);
                        switch (num)
                        {
                            case 0:
                                links = SystemLinkType.Faq;
                                return GetString("DesignTrialNotExpiredBodyFAQ");
                            case 1:
                            default:
                                links = SystemLinkType.ToolActivate;
                                return GetString("DesignTrialNotExpiredBodyActivation");
                        }
                    }

                    links = SystemLinkType.ShopProductList;
                    return GetString("DesignTrialNotExpiredBodyShop");
                case ActivationState.ProductExpired:
                    links = SystemLinkType.Renewal;
                    return GetString("DesignProductExpiredBody");
                case ActivationState.ProductActivated:
                    return GetString("DesignProductActivatedBody", licensedType.Name);
            }
        }

        public static string GetRunActivateToolLinkText()
        {
            return GetString("DesignLinkRunActivateTool");
        }

        /// <summary>
        /// Kinds without a case of their own, NoLink included, throw InvalidOperationException.
        /// Callers should therefore ask for a caption only after GetBody has reported a link.
        /// </summary>
        public static string GetLinkText(SystemLinkType systemLinkType)
        {
            switch (systemLinkType)
            {
                default:
                    throw new InvalidOperationException();
                case SystemLinkType.Faq:
                    return GetString("DesignLinkFAQ");
                case SystemLinkType.ToolActivate:
                    return GetString("DesignLinkActivation");
                case SystemLinkType.ShopProductList:
                    return GetString("DesignLinkShop");
                case SystemLinkType.HowToActivate:
                    return GetString("DesignLinkHowToActivate");
                case SystemLinkType.Renewal:
                    return GetString("DesignLinkLicenseRenewal");
            }
        }

        public static string GetBodyDetail(LicensedTypeInfo licensedType, bool isRunTime, ActivationState licenseType, DateTime? activeDate, string signMachine, string productKey)
        {
            return GetBodyDetail(licensedType, isRunTime, licenseType, activeDate, signMachine, productKey, Environment.NewLine);
        }

        /// <summary>
        /// The assembly name line and the version line are always written. The machine, date and
        /// product-key lines are added only for states other than NoLicense and InvalidLicense, and
        /// each one is skipped when its value is empty. The product key is shown only for the two
        /// trial states and ProductActivated, not for ProductExpired. No line break follows it, so
        /// it is always the last line.
        /// </summary>
        public static string GetBodyDetail(LicensedTypeInfo licensedType, bool isRunTime, ActivationState licenseType, DateTime? activeDate, string signMachine, string productKey, string newline)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // The name is taken from the assembly that defines the runtime class of the
            // licensedType object itself.
            stringBuilder.Append(GetString("RunBodyDetailAssembly", GetProductName(licensedType.GetType().Assembly)));
            stringBuilder.Append(newline);
            stringBuilder.Append(GetString("RunBodyDetailAssemblyVersion", licensedType.AssemblyVersion));
            stringBuilder.Append(newline);
            if (licenseType != ActivationState.NoLicense && licenseType != ActivationState.InvalidLicense)
            {
                if (!string.IsNullOrEmpty(signMachine))
                {
                    stringBuilder.Append(GetString("RunBodyDetailBuildMachine", signMachine));
                    stringBuilder.Append(newline);
                }

                // Both null and DateTime.MinValue count as no date. A real date is written as
                // year-month-day with the invariant culture, so its form does not depend on the
                // user's locale.
                if (activeDate.HasValue && activeDate != DateTime.MinValue)
                {
                    stringBuilder.Append(GetString("RunBodyDetailBuildDate", activeDate.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture)));
                    stringBuilder.Append(newline);
                }

                if (licenseType == ActivationState.TrialActivated || licenseType == ActivationState.TrialExpired || licenseType == ActivationState.ProductActivated)
                {
                    if (!string.IsNullOrEmpty(productKey))
                    {
                        // The key is shown in hyphen-separated groups of four, built by
                        // GetKeyDisplayString.
                        stringBuilder.Append(GetString("RunBodyDetailProductKey", GetKeyDisplayString(productKey)));
                    }
                }
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// The file version attribute text is preferred. Without it, the version from the assembly
        /// name is used. An empty string is returned for a null assembly or when reading the name
        /// raises SecurityException.
        /// </summary>
        internal static string GetLicenseVersion(System.Reflection.Assembly assembly)
        {
            if (assembly != null)
            {
                object[] customAttributes = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute), inherit: true);
                if (customAttributes.Length != 0 && customAttributes[0] is System.Reflection.AssemblyFileVersionAttribute assemblyFileVersionAttribute)
                {
                    return assemblyFileVersionAttribute.Version;
                }

                try
                {
                    return assembly.GetName().Version.ToString();
                }
                catch (System.Security.SecurityException)
                {
                }
            }

            return string.Empty;
        }

        internal static string GetProductName(System.Reflection.Assembly assembly)
        {
            // FullName is the display name, and its first comma-separated part is the simple name:
            // "Lib, Version=..., Culture=neutral" gives "Lib".
            return assembly.FullName.Split(',')[0];
        }

        /// <summary>
        /// Cuts the key into four-character pieces joined by hyphens, and the last piece may be
        /// shorter. For the 10-character key "ABCDEFGHIJ", i takes 0, 4 and 8; the last Substring
        /// length is Math.Min(4, 2) = 2, which gives "ABCD-EFGH-IJ".
        /// </summary>
        internal static string GetKeyDisplayString(string productKey)
        {
            if (string.IsNullOrEmpty(productKey))
            {
                return string.Empty;
            }

            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            for (int i = 0; i < productKey.Length; i += 4)
            {
                list.Add(productKey.Substring(i, Math.Min(4, productKey.Length - i)));
            }

            return string.Join("-", list);
        }

        public static string GetErrorCodeMessage(int errorCode)
        {
            // The code is a fixed 1 padded to two digits, then errorCode padded to three digits,
            // and the result goes into the message's placeholder. For example, errorCode 7 gives
            // "01-007" and 42 gives "01-042". Values of 1000 or more keep all their digits, so
            // 1234 gives "01-1234".
            return GetString("ErrorCodeMessage", string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:D2}-{1:D3}", 1, errorCode));
        }
    }
}
