/*
 * Builds the localized text and actions for a license-status dialog from one license result. Each
 * instance captures product name, license state, runtime and trial flags, trial days and build
 * details once, in a constructor. The header, body and link methods then choose a string key from
 * the state and the runtime/trial flags. GetString resolves each key from a Chinese, Japanese or
 * English table, falling back to English and then to the key itself. GetFormattedString fills in
 * the product name and day count, and the body text is split into plain and bold segments. Link
 * actions look up their URLs when invoked and open them through the shell.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace SA3
{
    /// <summary>Represents a resource containing license-related information and methods for displaying license details.</summary>
    internal class LicenseResource
    {
        /// <summary>The URL for the documentation related to licensing.</summary>
        internal static string DocumentationUrl = "https://docs.vendor.example/licensing";

        /// <summary>Localization strings for the default culture.</summary>
        internal static Dictionary<string, string> EnglishStrings = new Dictionary<string, string>
        {
            { "DialogTitle", "About Licenses" },
            { "DialogHeader_Design_No", "{0} License Not Found.\r\nDeveloper license required." },
            { "DialogBody_Design_No", $"Activate a {{0}} developer license on this device to continue working with {{0}}.\r\nClick the \"Run the license tool\" button below and follow the steps to activate the license using your serial key.\r\nIf you have already activated a valid license *on this device*, please <refer to the documentation>({DocumentationUrl}) for troubleshooting steps." },
            { "DialogHeader_Runtime_No", "{0} License Not Found.\r\nApplication execution terminated." },
            { "DialogBody_Runtime_No", $"A license for {{0}} could not be found in the application run-time.\r\nActivate a {{0}} license on the build machine then rebuild the project to apply the license.\r\nIf you already own a license and have verified that it is activated *on the device that built this application*, please <refer to the documentation>({DocumentationUrl}) for troubleshooting steps." },
            { "DialogHeader_Design_Trial", "{0} Trial Version.\r\nYou have {1} days left in your trial period." },
            { "DialogBody_Design_Trial", "This device contains a trial license for {0}.\r\nTo continue developing with {0} after the trial expires, activate a valid {0} developer license on this device.\r\nThis dialog will *not* be displayed on a device with a full license." },
            { "DialogHeader_Runtime_Trial", "Application Built with a {0} Trial License.\r\nThis application will stop running in {1} days." },
            { "DialogBody_Runtime_Trial", "This application was built using a {0} trial license.\r\nTo continue developing and using this application after expiration, activate a valid {0} developer license on the build machine and rebuild the application.\r\nThis dialog will *not* be displayed in an application built with a full license." },
            { "DialogHeader_Design_Valid", "{0} license is valid." },
            { "DialogBody_Design_Valid", "This device contains a valid license for {0}.\nYou can continue developing with {0} without any restrictions." },
            { "DialogHeader_Runtime_Valid", "Application Built with a Valid {0} License.\r\n" },
            { "DialogBody_Runtime_Valid", $"This application was built with a valid {{0}} license.\r\nIf you are still running into licensing issues, please <refer to the documentation>({DocumentationUrl}) for troubleshooting steps and <contact support>(https://docs.vendor.example/support/) if the issue persists." },
            { "DialogHeader_Design_Expired", "{0} Trial Period Expired.\r\nDeveloper license Required." },
            { "DialogBody_Design_Expired", $"Your trial period for {{0}} has expired.\r\nTo continue developing with {{0}}, activate a valid {{0}} developer license on this device.\r\nIf you already own a license and have verified that it is activated *on this device*, please <refer to the documentation>({DocumentationUrl}) for troubleshooting steps." },
            { "DialogHeader_Runtime_Expired", "{0} Trial Period Expired.\r\nApplication execution terminated." },
            { "DialogBody_Runtime_Expired", "This application was built using a {0} trial license that has expired.\r\nTo continue developing and using this application, activate a valid {0} developer license on the build machine and rebuild the application.\r\nThis dialog will *not* be displayed in an application built with a full license.\r\nIf you own a valid license and have verified that it is activated *on the device that built this application*, please <refer to the documentation>(link to corresponding licensing docs) for troubleshooting steps." },
            { "Label_Details", "Details" },
            { "Label_OK", "OK" },
            { "Label_About", "About" },
            { "LinkDoc", "Documentation" },
            { "LinkDocUrl", "https://docs.vendor.example/docs/win/" },
            { "LinkFAQ", "Licensing FAQ" },
            { "LinkFAQUrl", "https://docs.vendor.example/docs/license/faqs" },
            { "LinkPurchase", "Purchase a License" },
            { "LinkPurchaseUrl", "https://docs.vendor.example/pricing" },
            { "LinkContact", "Contact Sales" },
            { "LinkContactUrl", "https://docs.vendor.example/contact" },
            { "LinkTool", "Run the license tool" },
            { "DialogDetails", "Assembly Name: {0}\r\nAssembly Version: {1}\r\nBuild Machine: {2}\r\nBuild Date: {3:d}\r\nSerial Key: {4}" }
        };

        /// <summary>Localization strings for the Japanese (ja) culture.</summary>
        internal static Dictionary<string, string> JapaneseStrings = new Dictionary<string, string>
        {
            { "DialogTitle", "ライセンスについて" },
            { "DialogHeader_Design_No", "{0}のライセンスが見つかりません。\r\n開発者ライセンスが必要です。" },
            { "DialogBody_Design_No", "このデバイスで{0}の開発者ライセンスを有効化して、{0}での作業を続行してください。\r\nシリアルキーをお手元にご用意の上、下記の「ライセンスツールを実行」ボタンをクリックし、有効化の手順に従ってください。\r\n*このデバイス*にライセンスが有効化されていることを確認されている場合は、トラブルシューティングの手順について<ドキュメントを参照してください>(リンク先は対応するライセンス関連ドキュメント)。" },
            { "DialogHeader_Runtime_No", "{0}のライセンスが見つかりません。\r\nアプリケーションの実行を終了します。" },
            { "DialogBody_Runtime_No", "アプリケーション内で{0}のライセンスが見つかりませんでした。\r\nビルドマシンで{0}のライセンスを有効化し、プロジェクトをリビルドして{0}での作業を続行してください。\r\n*このアプリケーションをビルドしたデバイス*にライセンスが有効化されていることを確認されている場合は、トラブルシューティングの手順について<ドキュメントを参照してください>(リンク先は対応するライセンス関連ドキュメント)。" },
            { "DialogHeader_Design_Trial", "{0} トライアル版です。\r\nトライアル期間は残り{1}日間です。" },
            { "DialogBody_Design_Trial", "このデバイスには{0}のトライアルライセンスが適用されています。\r\n有効期限後も{0}での開発を続行するには、このデバイスで{0}の正式な開発者ライセンスを有効化してください。\r\n正式なライセンスが適用されているデバイスでは、このダイアログは表示*されません*。" },
            { "DialogHeader_Runtime_Trial", "このアプリケーションは{0}のトライアルライセンスでビルドされています。\r\nあと{1}日で実行できなくなります。" },
            { "DialogBody_Runtime_Trial", "このアプリケーションは{0}のトライアルライセンスでビルドされています。\r\n有効期限後も{0}での開発およびこのアプリケーションの利用を続行するには、ビルドマシンで{0}の正式な開発者ライセンスを有効化し、アプリケーションをリビルドしてください。\r\n正式なライセンスでビルドされたアプリケーションでは、このダイアログは表示*されません*。" },
            { "DialogHeader_Design_Valid", "{0}のライセンスは有効です。" },
            { "DialogBody_Design_Valid", "このデバイスには{0}の有効なライセンスが適用されています。\r\n制限なく{0}での開発を続行できます。" },
            { "DialogHeader_Runtime_Valid", "このアプリケーションは有効な{0}ライセンスでビルドされています。\r\n" },
            { "DialogBody_Runtime_Valid", "このアプリケーションは有効な{0}ライセンスでビルドされています。\r\nライセンスに関する問題が解決しない場合は、トラブルシューティングの手順について<ドキュメントを参照し>(リンク先は対応するライセンス関連ドキュメント)、それでも解決しない場合は<サポートにお問い合わせください>(https://docs.vendor.example/support/)。" },
            { "DialogHeader_Design_Expired", "{0}のトライアル期間が終了しました。\r\n開発者ライセンスが必要です。" },
            { "DialogBody_Design_Expired", "{0}のトライアル期間が終了しました。\r\n{0}での開発を続行するには、このデバイスで{0}の正式な開発者ライセンスを有効化してください。\r\n*このデバイス*にライセンスが有効化されていることを確認されている場合は、トラブルシューティングの手順について<ドキュメントを参照してください>(リンク先は対応するライセンス関連ドキュメント)。" },
            { "DialogHeader_Runtime_Expired", "{0}のトライアル期間が終了しました。\r\nアプリケーションの実行を終了します。" },
            { "DialogBody_Runtime_Expired", "このアプリケーションは有効期限が切れた{0}のトライアルライセンスでビルドされています。\r\n{0}での開発およびこのアプリケーションの利用を続行するには、ビルドマシンで{0}の正式な開発者ライセンスを有効化し、アプリケーションをリビルドしてください。\r\n正式なライセンスでビルドされたアプリケーションでは、このダイアログは表示*されません*。\r\n*このアプリケーションをビルドしたデバイス*にライセンスが有効化されていることを確認されている場合は、トラブルシューティングの手順について<ドキュメントを参照してください>(リンク先は対応するライセンス関連ドキュメント)。" },
            { "Label_Details", "詳細" },
            { "Label_OK", "OK" },
            { "Label_About", "バージョン情報" },
            { "LinkDoc", "ドキュメント" },
            { "LinkDocUrl", "" },
            { "LinkFAQ", "ライセンスFAQ" },
            { "LinkFAQUrl", "" },
            { "LinkPurchase", "ライセンスを購入" },
            { "LinkPurchaseUrl", "https://docs.vendor.example/pricing" },
            { "LinkContact", "営業に問い合わせ" },
            { "LinkContactUrl", "https://docs.vendor.example/contact" },
            { "LinkTool", "ライセンスツールを実行" },
            { "DialogDetails", "アセンブリ名: {0}\r\nアセンブリバージョン: {1}\r\nビルドマシン: {2}\r\nビルド日: {3:d}\r\nシリアルキー: {4}" }
        };

        /// <summary>Localization strings for the Chinese (zh-Hans) culture.</summary>
        internal static Dictionary<string, string> ChineseStrings = new Dictionary<string, string>
        {
            { "DialogTitle", "关于授权码" },
            { "DialogHeader_Design_No", "未找到 {0} 授权码。\r\n需要开发者授权许可。" },
            { "DialogBody_Design_No", "请在此设备上激活 {0} 开发授权，以继续使用 {0}。\r\n准备好授权码后，请点击下方的“运行授权码工具”按钮并按照步骤激活。\r\n如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系<技术支持与服务>(https://support.vendor.example/support)以协助排查故障。" },
            { "DialogHeader_Runtime_No", "未找到 {0} 授权码。\r\n应用程序执行已终止。" },
            { "DialogBody_Runtime_No", "在应用程序中找不到 {0} 的授权码。\r\n请在执行编译的设备上激活正式的 {0} 授权码，然后重新编译此项目以继续使用 {0}。\r\n如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系<技术支持与服务>(https://support.vendor.example/support)以协助排查故障。" },
            { "DialogHeader_Design_Trial", "{0} 试用版。\r\n您的试用期间还剩 {1} 天。" },
            { "DialogBody_Design_Trial", "此设备包含 {0} 的试用授权码。\r\n若要在试用期间结束后继续使用 {0} 进行开发，请在此设备上激活正式的 {0} 开发者授权码。\r\n在拥有正式授权码的设备上*不会*显示此对话框。" },
            { "DialogHeader_Runtime_Trial", "应用程序使用 {0} 试用授权码生成。\r\n应用程序将在 {1} 天后无法运行。" },
            { "DialogBody_Runtime_Trial", "此应用程序是使用 {0} 的试用授权码生成的。\r\n若要在试用期间结束后继续使用 {0} 开发和运行此应用程序，请在执行编译的设备上激活正式的 {0} 授权码并重新生成应用程序。\r\n在使用正式授权码生成的应用程序中*不会*显示此对话框。" },
            { "DialogHeader_Design_Valid", "{0} 授权码有效。" },
            { "DialogBody_Design_Valid", "此设备包含有效的 {0} 授权码。\r\n您可以无限制地继续使用 {0} 进行开发。" },
            { "DialogHeader_Runtime_Valid", "应用程序使用有效的 {0} 授权码生成。\r\n" },
            { "DialogBody_Runtime_Valid", "此应用程序是使用有效的 {0} 授权码生成的。\r\n如果您仍然遇到授权问题，请联系<技术支持与服务>(https://support.vendor.example/support)以协助排查故障。" },
            { "DialogHeader_Design_Expired", "{0} 试用期间已结束。\r\n需要开发者授权许可。" },
            { "DialogBody_Design_Expired", "您的 {0} 试用期间已结束。\r\n要继续使用 {0} 进行开发，请在此设备上激活正式的 {0} 开发者授权码。\r\n如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系<技术支持与服务>(https://support.vendor.example/support)以协助排查故障。" },
            { "DialogHeader_Runtime_Expired", "{0} 试用期间已结束。\r\n应用程序执行已终止。" },
            { "DialogBody_Runtime_Expired", "此应用程序是使用已过期的 {0} 试用授权码生成的。\r\n要继续使用 {0} 开发和运行此应用程序，请在编译设备上激正式的 {0} 开发者授权码并重新生成应用程序。\r\n在使用正式授权码生成的应用程序中*不会*显示此对话框。\r\n如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系<技术支持与服务>(https://support.vendor.example/support)以协助排查故障。" },
            { "Label_Details", "详细信息" },
            { "Label_OK", "确定" },
            { "Label_About", "关于" },
            { "LinkDoc", "文档" },
            { "LinkDocUrl", "" },
            { "LinkFAQ", "授权常见问题" },
            { "LinkFAQUrl", "" },
            { "LinkPurchase", "购买授权码" },
            { "LinkPurchaseUrl", "https://support.vendor.example/support#sales" },
            { "LinkContact", "联系销售" },
            { "LinkContactUrl", "https://support.vendor.example/support#sales" },
            { "LinkTool", "运行授权码工具" },
            { "DialogDetails", "程序集名称: {0}\r\n程序集版本: {1}\r\n编译设备: {2}\r\n生成日期: {3:d}\r\n授权码: {4}" }
        };

        /// <summary>
        /// Backing fields are written only through the private setters, and the shown code calls
        /// those only from the constructors, so an instance does not change after construction.
        /// </summary>
        private Culture _culture;
        private LicenseResult _licenseSource;
        private string _productName;
        private bool _isRuntime;
        private string _productId;
        private LicenseState _licenseState;
        private bool _isTrial;
        private int _trialDaysLeft;
        private string _assemblyName;
        private string _assemblyVersion;
        private string _buildMachine;
        private DateTimeOffset _buildDate;
        private string _serialKey;

        /// <summary>
        /// Derives every display value from a license result. The assembly name and version come
        /// from reflection, and the build machine and build date come from the best license only
        /// when it is a TrialLicense. This is the only constructor that sets LicenseSource.
        /// </summary>
        internal LicenseResource(Culture culture, LicenseResult result)
        {
            Culture = culture;
            LicenseSource = result;
            ProductName = result.ProductLabel;
            // IsCached becomes the runtime flag, which decides between the Runtime_ and Design_
            // string families in the header, body and link methods.
            IsRuntime = result.IsCached;
            ProductId = result.Feature;
            LicenseState = result.BestLicenseState;
            IsTrial = result.IsBestTrial;
            // With no best license, the day count defaults to 0, so a trial header would read "0
            // days".
            TrialDaysLeft = result.BestLicense?.DaysRemaining ?? 0;
            // GetExecutingAssembly is the assembly containing this class, not the calling
            // application. A missing name or version becomes an empty string rather than null.
            AssemblyName = Assembly.GetExecutingAssembly().GetName().Name ?? "";
            AssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version?.ToString() ?? "";
            // The "as" cast yields null for any best license that is not a TrialLicense, and also
            // when there is none. The build machine then falls back to an empty string.
            BuildMachine = ((object)result.BestLicense as TrialLicense)?.Content ?? "";
            // Under the same null result, the build date falls back to the current UTC time, so
            // the details text shows today's date.
            BuildDate = ((object)result.BestLicense as TrialLicense)?.Record ?? DateTimeOffset.UtcNow;
            SerialKey = result.LicenseKey;
        }

        /// <summary>
        /// Takes every display value explicitly instead of reading a license result, so
        /// LicenseSource keeps its default of null. The text methods read only the properties set
        /// here, so they work the same for either constructor.
        /// </summary>
        internal LicenseResource(Culture culture, string productName, bool isRuntime, string productId, LicenseState licenseState, bool isTrial, int trialDaysLeft, string assemblyName, string assemblyVersion, string buildMachine, DateTimeOffset buildDate, string serialKey)
        {
            Culture = culture;
            ProductName = productName;
            IsRuntime = isRuntime;
            ProductId = productId;
            LicenseState = licenseState;
            IsTrial = isTrial;
            TrialDaysLeft = trialDaysLeft;
            AssemblyName = assemblyName;
            AssemblyVersion = assemblyVersion;
            BuildMachine = buildMachine;
            BuildDate = buildDate;
            SerialKey = serialKey;
        }

        /// <summary>
        /// Read-only from outside the class. The private setters are used only by the constructors
        /// above.
        /// </summary>
        internal Culture Culture
        {
            get => _culture;
            private set => _culture = value;
        }
        internal LicenseResult LicenseSource
        {
            get => _licenseSource;
            private set => _licenseSource = value;
        }
        internal string ProductName
        {
            get => _productName;
            private set => _productName = value;
        }
        internal bool IsRuntime
        {
            get => _isRuntime;
            private set => _isRuntime = value;
        }
        internal string ProductId
        {
            get => _productId;
            private set => _productId = value;
        }
        internal LicenseState LicenseState
        {
            get => _licenseState;
            private set => _licenseState = value;
        }
        internal bool IsTrial
        {
            get => _isTrial;
            private set => _isTrial = value;
        }
        internal int TrialDaysLeft
        {
            get => _trialDaysLeft;
            private set => _trialDaysLeft = value;
        }
        internal string AssemblyName
        {
            get => _assemblyName;
            private set => _assemblyName = value;
        }
        internal string AssemblyVersion
        {
            get => _assemblyVersion;
            private set => _assemblyVersion = value;
        }
        internal string BuildMachine
        {
            get => _buildMachine;
            private set => _buildMachine = value;
        }
        internal DateTimeOffset BuildDate
        {
            get => _buildDate;
            private set => _buildDate = value;
        }
        internal string SerialKey
        {
            get => _serialKey;
            private set => _serialKey = value;
        }

        /// <summary>Gets the localized title of the license dialog.</summary>
        internal string GetDialogTitle()
        {
            // A key missing from every table comes back as the literal key text, never as null.
            return GetString("DialogTitle");
        }

        /// <summary>Gets the localized header for the license dialog body.</summary>
        internal string GetDialogHeader()
        {
            string productName = ProductName;
            bool isRuntime = IsRuntime;
            LicenseState licenseState = LicenseState;
            bool isTrial = IsTrial;

            // Maps the state to a string family. LicenseKeyNotFound and ClientCacheNotFound use
            // "No", and both expired states use "Expired". TrialLicenseCached uses "Trial" or
            // "Valid" depending on IsTrial. The runtime flag then chooses the Runtime_ or Design_
            // variant.
            switch (licenseState)
            {
                case LicenseState.LicenseKeyNotFound:
                case LicenseState.ClientCacheNotFound:
                    return isRuntime
                        ? GetFormattedString("DialogHeader_Runtime_No",
                            productName)
                        : GetFormattedString("DialogHeader_Design_No",
                            productName);

                case LicenseState.FullLicenseExpired:
                case LicenseState.TrialLicenseExpired:

                    return isRuntime
                        ? GetFormattedString("DialogHeader_Runtime_Expired",
                            productName)
                        : GetFormattedString("DialogHeader_Design_Expired",
                            productName);

                case LicenseState.TrialLicenseCached:

                    // Only the trial headers take a second argument, because they contain {1}.
                    // Example: product "X", design time, trial, 5 days left gives "X Trial
                    // Version.\r\nYou have 5 days left in your trial period." The Valid headers
                    // pass only the product name, since they use {0} alone.
                    return isTrial
                        ? isRuntime
                            ? GetFormattedString("DialogHeader_Runtime_Trial",
                                productName, TrialDaysLeft)
                            : GetFormattedString("DialogHeader_Design_Trial",
                                productName, TrialDaysLeft)
                        : isRuntime
                            ? GetFormattedString("DialogHeader_Runtime_Valid",
                                productName)
                            : GetFormattedString("DialogHeader_Design_Valid",
                                productName);

                default:
                    // Any other state produces an empty header rather than a fallback message.
                    return string.Empty;
            }
        }

        /// <summary>Gets the localized body content for the license dialog.</summary>
        internal List<LicenseOptions> GetDialogBodySegments()
        {
            string productName = ProductName;
            bool isRuntime = IsRuntime;
            LicenseState licenseState = LicenseState;
            bool isTrial = IsTrial;
            // Stays empty for unlisted states, so the parser below then returns an empty list.
            string content = string.Empty;

            switch (licenseState)
            {
                case LicenseState.LicenseKeyNotFound:
                case LicenseState.ClientCacheNotFound:
                    content = isRuntime
                        ? GetFormattedString(
                            "DialogBody_Runtime_No", productName)
                        : GetFormattedString(
                            "DialogBody_Design_No", productName);

                    break;

                case LicenseState.FullLicenseExpired:
                case LicenseState.TrialLicenseExpired:
                    content = isRuntime
                        ? GetFormattedString(
                            "DialogBody_Runtime_Expired", productName)
                        : GetFormattedString(
                            "DialogBody_Design_Expired", productName);

                    break;

                case LicenseState.TrialLicenseCached:

                    // The same state as the Valid branch, TrialLicenseCached, yields trial text or
                    // valid-license text solely from IsTrial. None of the body strings use {1}, so
                    // the day count is not passed.
                    if (isTrial)
                    {
                        content = isRuntime
                            ? GetFormattedString(
                                "DialogBody_Runtime_Trial", productName)
                            : GetFormattedString(
                                "DialogBody_Design_Trial", productName);
                    }
                    else
                    {
                        content = isRuntime
                            ? GetFormattedString(
                                "DialogBody_Runtime_Valid", productName)
                            : GetFormattedString(
                                "DialogBody_Design_Valid", productName);
                    }

                    break;

                default:
                    content = string.Empty;

                    break;
            }

            // Splits the formatted body into plain and bold segments. Unlike the header, the body
            // is returned as a list of inline pieces rather than a single string.
            return ParseAndConvertToParagraphs(content);
        }

        #region Dialog Actions

        /// <summary>Gets an enumerable collection of actions including navigation links and tooling options.</summary>
        internal IEnumerable<NamedAction> GetLinks()
        {
            // Runs as an iterator, so none of these checks happen until the caller enumerates the
            // result. Each enumeration builds new action objects. The Documentation link appears
            // only for a TrialLicenseCached state with IsTrial set.
            if (LicenseState == LicenseState.TrialLicenseCached)
            {
                if (IsTrial)
                {
                    // The URL is looked up when the action runs, not when the link is built. In
                    // the Japanese and Chinese tables the Documentation URL entry is empty, and
                    // GetString returns that empty value without falling back to English.
                    yield return new NamedAction(
                        GetString("LinkDoc"),
                        () => OpenUrlInBrowser(GetString("LinkDocUrl")));
                }
            }

            // The FAQ, purchase and contact links are returned in every state, in this fixed
            // order.
            yield return new NamedAction(
                GetString("LinkFAQ"),
                () => OpenUrlInBrowser(GetString("LinkFAQUrl")));

            yield return new NamedAction(
                GetString("LinkPurchase"),
                () => OpenUrlInBrowser(GetString("LinkPurchaseUrl")));

            yield return new NamedAction(
                GetString("LinkContact"),
                () => OpenUrlInBrowser(GetString("LinkContactUrl")));

            // The license-tool action is offered only at design time. Runtime dialogs end with the
            // contact link.
            if (!IsRuntime)
            {
                // The action is passed as a method group, so it is invoked as is when the user
                // picks it, with no URL lookup.
                yield return new NamedAction(
                    GetString("LinkTool"),
                    LicenseValidator.OpenLicenseDocument);
            }
        }
        #endregion

        #region Dialog Details

        /// <summary>Gets the localized content for the 'Details' label.</summary>
        internal string GetDetailsLabel()
        {
            return GetString("Label_Details");
        }

        /// <summary>Gets the localized dialog details.</summary>
        internal string GetDetailsText()
        {
            string assemblyName = AssemblyName;
            string assemblyVersion = AssemblyVersion;
            string buildMachine = BuildMachine;
            DateTimeOffset buildDate = BuildDate;
            string serialKey = SerialKey;
            // Fills the five placeholders {0} to {4} in order. {3:d} renders the build date with
            // the short date pattern of the current thread culture, not the dialog's Culture.
            return GetFormattedString(
                "DialogDetails",
                assemblyName,
                assemblyVersion,
                buildMachine,
                buildDate,
                serialKey);
        }

        /// <summary>Opens a URL in the default web browser.</summary>
        private static void OpenUrlInBrowser(string url)
        {
            // UseShellExecute hands the URL to the operating system's default handler instead of
            // starting it as an executable. Any exception, including one from an empty URL, is
            // swallowed, so a failed launch does nothing visible.
            try
            {
                var processInfo = new ProcessStartInfo
                {
                    FileName = url,
                    UseShellExecute = true
                };

                _ = Process.Start(processInfo);
            }
            catch
            {
            }
        }
        #endregion

        #region Dialog Buttons

        /// <summary>Gets the localized content for the 'OK' button.</summary>
        internal string GetOkLabel()
        {
            return GetString("Label_OK");
        }

        /// <summary>Gets the localized content for the 'About' button.</summary>
        internal string GetAboutLabel()
        {
            return GetString("Label_About");
        }

        /// <summary>Gets the localized content for the license tool button.</summary>
        internal string GetToolLabel()
        {
            return GetString("Label_Tool");
        }
        #endregion

        #region Localization Methods

        /// <summary>Gets the localized content for the specified key based on the current culture.</summary>
        /// <param name="key">The content key to retrieve.</param>
        internal string GetString(string key)
        {
            string result = string.Empty;
            Dictionary<string, string> localization;

            // Only ZH_Hans and JA have their own tables. Every other Culture value reads the
            // English table.
            if (Culture == Culture.ZH_Hans)
            {
                localization = ChineseStrings;
            }
            else if (Culture == Culture.JA)
            {
                localization = JapaneseStrings;
            }
            else
            {
                localization = EnglishStrings;
            }

            // A key found with an empty value counts as found, so the empty string is returned and
            // the English fallback below is not reached.
            if (localization.TryGetValue(key, out result))
            {
                return result;
            }

            // fallback to localization for English
            if (EnglishStrings.TryGetValue(key, out result))
            {
                return result;
            }

            // return key if no localization is found
            return key;
        }

        /// <summary>Gets the localized content for the specified key with parameterized localized strings.</summary>
        internal string GetFormattedString(string key,
            params object[] parameters)
        {
            // Missing keys come back as the key text itself, which then passes through
            // string.Format.
            string localization = GetString(key);

            try
            {
                // Placeholders index into the parameters. Example: "{0} license is valid." with
                // "X" gives "X license is valid." A placeholder index with no matching argument
                // makes string.Format throw, which the catch below handles.
                return string.Format(localization, parameters);
            }
            catch
            {
                // On a formatting error the caller gets the key name rather than a partly filled
                // string, so a malformed entry is visible but does not break the dialog.
                return key;
            }
        }

        /// <summary>Parses text content into a list of paragraphs, extracting bold and hyperlink information.</summary>
        /// <returns>A list of paragraphs with inline content, where each inline content object contains the text, boldness status, and optional hyperlink information.</returns>
        private static List<LicenseOptions> ParseAndConvertToParagraphs(string content)
        {
            // Produces segments in source order. Plain runs carry no URL, and bold runs are
            // flagged true. Empty content yields an empty list, because there are no matches and
            // the trailing-text check fails when the length is 0.
            List<LicenseOptions> result = new();
            // The link alternative is tried before the bold one at each position, and both use
            // lazy quantifiers, so each match ends at the nearest closing marker. "." does not
            // match newlines, so a bold or link span cannot cross a "\r\n" line break.
            string pattern =
                @"(\[.*?\]\(.*?\)|\*.*?\*)"; // Match links in format [text](url) or bold in format *text*
            MatchCollection matches = Regex.Matches(content, pattern);

            // lastIndex marks the first character not yet emitted. Text between consecutive
            // matches becomes a plain segment before each match is handled.
            int lastIndex = 0;
            foreach (Match match in matches)
            {
                if (match.Index > lastIndex)
                {
                    // Add plain text that comes before the match
                    result.Add(new LicenseOptions(
                        content[lastIndex..match.Index],
                        false,
                        string.Empty));
                }

                // Check if the match is a link or bold text
                string matchedText = match.Value;
                // Only matches from the bracket alternative start with "[". Everything else
                // matched the asterisk alternative.
                if (matchedText.StartsWith("[") && matchedText.Contains("]("))
                {
                    // This is a link
                    int endTextIndex = matchedText.IndexOf(']');
                    int urlStartIndex = matchedText.IndexOf('(');

                    // Example "[Docs](u)": "]" is at index 5, so the link text is Substring(1, 4),
                    // giving "Docs". "(" is at index 6, so the URL is Substring(7, 9 - 6 - 2),
                    // giving "u", which drops the closing parenthesis.
                    var linkText = matchedText.Substring(1,
                        endTextIndex - 1);
                    var url = matchedText.Substring(urlStartIndex + 1,
                        matchedText.Length - urlStartIndex - 2);

                    result.Add(new LicenseOptions(linkText,
                        false, url));
                }
                else if (matchedText.StartsWith("*") && matchedText.EndsWith("*"))
                {
                    // This is bold text
                    var boldText = matchedText.Substring(1, matchedText.Length - 2);
                    // Example "This dialog will *not* be displayed" yields "This dialog will "
                    // (plain), "not" (bold) and " be displayed" (plain). A bare "**" yields an
                    // empty bold segment.
                    result.Add(new LicenseOptions(boldText, true, string.Empty));
                }

                // This advances past the whole match, including its markers, so the asterisks and
                // brackets never appear in any segment.
                lastIndex = match.Index + match.Length;
            }

            // Add any remaining text after the last match
            if (lastIndex < content.Length)
            {
                // This appends the text after the final match, or the whole content when nothing
                // matched at all.
                result.Add(new LicenseOptions(content[lastIndex..],
                    false, string.Empty));
            }

            return result;
        }
        #endregion
    }
}
