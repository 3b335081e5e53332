/*
 * Builds the localized text, link list and details block for a license-status dialog from one
 * license snapshot. An instance is filled once by either constructor and then only read. The
 * dialog getters pick a string key from the license state, from whether the code is at run time or
 * design time, and from whether the license is a trial. GetString then looks that key up in the
 * table for Language, falling back to English and then to the key itself. FormatString fills the
 * placeholders, and ConvertMarkdownToStyledText splits the body into plain, bold and link runs.
 * EnumerateLinks yields the action links that suit the state.
 */
using System;

namespace SA3
{
    /// <summary>
    /// Holds one license snapshot and turns it into localized dialog text. Every property setter is
    /// private and only the constructors call them, so the snapshot does not change after
    /// construction.
    /// </summary>
    internal class LicenseResource
    {
        /// <summary>
        /// Must stay above the string tables. Static field initializers run in textual order, so
        /// moving this below them would concatenate null and leave the documentation target out of
        /// those entries.
        /// </summary>
        internal static string DocsUrl = "https://vendor.example/licensing";

        /// <summary>
        /// English table, also the fallback for keys missing from the selected table. Dialog keys
        /// follow the pattern DialogHeader or DialogBody, then Design or Runtime, then No, Trial,
        /// Valid or Expired. {0} is the product name, and {1} is the day count used only by the
        /// trial headers. DialogDetails takes five values, with {3:d} printed as a short date.
        /// Asterisk pairs mark spans that ConvertMarkdownToStyledText turns bold.
        /// </summary>
        internal static global::System.Collections.Generic.Dictionary<string, string> EnglishStrings = new global::System.Collections.Generic.Dictionary<string, string>
        {
            {
                "DialogTitle",
                "About Licenses"
            },
            {
                "DialogHeader_Design_No",
                "{0} License Not Found.\r\nDeveloper license required."
            },
            {
                "DialogBody_Design_No",
                "Activate a {0} developer license on this device to continue working with {0}.\r\nClick the \"Run the license tool\" button below and follow the steps to activate the license using your serial key.\r\nIf you have already activated a valid license *on this device*, please <refer to the documentation>(" + DocsUrl + ") for troubleshooting steps."
            },
            {
                "DialogHeader_Runtime_No",
                "{0} License Not Found.\r\nApplication execution terminated."
            },
            {
                "DialogBody_Runtime_No",
                "A license for {0} could not be found in the application run-time.\r\nActivate a {0} license on the build machine then rebuild the project to apply the license.\r\nIf you already own a license and have verified that it is activated *on the device that built this application*, please <refer to the documentation>(" + DocsUrl + ") for troubleshooting steps."
            },
            {
                "DialogHeader_Design_Trial",
                "{0} Trial Version.\r\nYou have {1} days left in your trial period."
            },
            {
                "DialogBody_Design_Trial",
                "This device contains a trial license for {0}.\r\nTo continue developing with {0} after the trial expires, activate a valid {0} developer license on this device.\r\nThis dialog will *not* be displayed on a device with a full license."
            },
            {
                "DialogHeader_Runtime_Trial",
                "Application Built with a {0} Trial License.\r\nThis application will stop running in {1} days."
            },
            {
                "DialogBody_Runtime_Trial",
                "This application was built using a {0} trial license.\r\nTo continue developing and using this application after expiration, activate a valid {0} developer license on the build machine and rebuild the application.\r\nThis dialog will *not* be displayed in an application built with a full license."
            },
            {
                "DialogHeader_Design_Valid",
                "{0} license is valid."
            },
            {
                "DialogBody_Design_Valid",
                "This device contains a valid license for {0}.\nYou can continue developing with {0} without any restrictions."
            },
            {
                "DialogHeader_Runtime_Valid",
                "Application Built with a Valid {0} License.\r\n"
            },
            {
                "DialogBody_Runtime_Valid",
                "This application was built with a valid {0} license.\r\nIf you are still running into licensing issues, please <refer to the documentation>(" + DocsUrl + ") for troubleshooting steps and <contact support>(https://vendor.example/my-account/my-support/) if the issue persists."
            },
            {
                "DialogHeader_Design_Expired",
                "{0} Trial Period Expired.\r\nDeveloper license Required."
            },
            {
                "DialogBody_Design_Expired",
                "Your trial period for {0} has expired.\r\nTo continue developing with {0}, activate a valid {0} developer license on this device.\r\nIf you already own a license and have verified that it is activated *on this device*, please <refer to the documentation>(" + DocsUrl + ") for troubleshooting steps."
            },
            {
                "DialogHeader_Runtime_Expired",
                "{0} Trial Period Expired.\r\nApplication execution terminated."
            },
            {
                "DialogBody_Runtime_Expired",
                "This application was built using a {0} trial license that has expired.\r\nTo continue developing and using this application, activate a valid {0} developer license on the build machine and rebuild the application.\r\nThis dialog will *not* be displayed in an application built with a full license.\r\nIf you own a valid license and have verified that it is activated *on the device that built this application*, please <refer to the documentation>(link to corresponding licensing docs) for troubleshooting steps."
            },
            {
                "Label_Details",
                "Details"
            },
            {
                "Label_OK",
                "OK"
            },
            {
                "Label_About",
                "About"
            },
            {
                "LinkDoc",
                "Documentation"
            },
            {
                "LinkDocUrl",
                "https://vendor.example/docs/win/"
            },
            {
                "LinkFAQ",
                "Licensing FAQ"
            },
            {
                "LinkFAQUrl",
                "https://vendor.example/docs/license/online-license/faqs"
            },
            {
                "LinkPurchase",
                "Purchase a License"
            },
            {
                "LinkPurchaseUrl",
                "https://vendor.example/pricing"
            },
            {
                "LinkContact",
                "Contact Sales"
            },
            {
                "LinkContactUrl",
                "https://vendor.example/contact"
            },
            {
                "LinkTool",
                "Run the license tool"
            },
            {
                "DialogDetails",
                "Assembly Name: {0}\r\nAssembly Version: {1}\r\nBuild Machine: {2}\r\nBuild Date: {3:d}\r\nSerial Key: {4}"
            }
        };

        /// <summary>
        /// Japanese table, selected when Language is Japanese. It carries the same keys and
        /// placeholders as the English table, so the English fallback in GetString is not reached
        /// for any of its keys.
        /// </summary>
        internal static global::System.Collections.Generic.Dictionary<string, string> JapaneseStrings = new global::System.Collections.Generic.Dictionary<string, string>
        {
            {
                "DialogTitle",
                "ライセンスについて"
            },
            {
                "DialogHeader_Design_No",
                "{0}のライセンスが見つかりません。\r\n開発者ライセンスが必要です。"
            },
            {
                "DialogBody_Design_No",
                "このデバイスで{0}の開発者ライセンスを有効化して、{0}での作業を続行してください。\r\nシリアルキーをお手元にご用意の上、下記の「ライセンスツールを実行」ボタンをクリックし、有効化の手順に従ってください。\r\n*このデバイス*にライセンスが有効化されていることを確認されている場合は、トラブルシューティングの手順について<ドキュメントを参照してください>(リンク先は対応するライセンス関連ドキュメント)。"
            },
            {
                "DialogHeader_Runtime_No",
                "{0}のライセンスが見つかりません。\r\nアプリケーションの実行を終了します。"
            },
            {
                "DialogBody_Runtime_No",
                "アプリケーション内で{0}のライセンスが見つかりませんでした。\r\nビルドマシンで{0}のライセンスを有効化し、プロジェクトをリビルドして{0}での作業を続行してください。\r\n*このアプリケーションをビルドしたデバイス*にライセンスが有効化されていることを確認されている場合は、トラブルシューティングの手順について<ドキュメントを参照してください>(リンク先は対応するライセンス関連ドキュメント)。"
            },
            {
                "DialogHeader_Design_Trial",
                "{0} トライアル版です。\r\nトライアル期間は残り{1}日間です。"
            },
            {
                "DialogBody_Design_Trial",
                "このデバイスには{0}のトライアルライセンスが適用されています。\r\n有効期限後も{0}での開発を続行するには、このデバイスで{0}の正式な開発者ライセンスを有効化してください。\r\n正式なライセンスが適用されているデバイスでは、このダイアログは表示*されません*。"
            },
            {
                "DialogHeader_Runtime_Trial",
                "このアプリケーションは{0}のトライアルライセンスでビルドされています。\r\nあと{1}日で実行できなくなります。"
            },
            {
                "DialogBody_Runtime_Trial",
                "このアプリケーションは{0}のトライアルライセンスでビルドされています。\r\n有効期限後も{0}での開発およびこのアプリケーションの利用を続行するには、ビルドマシンで{0}の正式な開発者ライセンスを有効化し、アプリケーションをリビルドしてください。\r\n正式なライセンスでビルドされたアプリケーションでは、このダイアログは表示*されません*。"
            },
            {
                "DialogHeader_Design_Valid",
                "{0}のライセンスは有効です。"
            },
            {
                "DialogBody_Design_Valid",
                "このデバイスには{0}の有効なライセンスが適用されています。\r\n制限なく{0}での開発を続行できます。"
            },
            {
                "DialogHeader_Runtime_Valid",
                "このアプリケーションは有効な{0}ライセンスでビルドされています。\r\n"
            },
            {
                "DialogBody_Runtime_Valid",
                "このアプリケーションは有効な{0}ライセンスでビルドされています。\r\nライセンスに関する問題が解決しない場合は、トラブルシューティングの手順について<ドキュメントを参照し>(リンク先は対応するライセンス関連ドキュメント)、それでも解決しない場合は<サポートにお問い合わせください>(https://vendor.example/my-account/my-support/)。"
            },
            {
                "DialogHeader_Design_Expired",
                "{0}のトライアル期間が終了しました。\r\n開発者ライセンスが必要です。"
            },
            {
                "DialogBody_Design_Expired",
                "{0}のトライアル期間が終了しました。\r\n{0}での開発を続行するには、このデバイスで{0}の正式な開発者ライセンスを有効化してください。\r\n*このデバイス*にライセンスが有効化されていることを確認されている場合は、トラブルシューティングの手順について<ドキュメントを参照してください>(リンク先は対応するライセンス関連ドキュメント)。"
            },
            {
                "DialogHeader_Runtime_Expired",
                "{0}のトライアル期間が終了しました。\r\nアプリケーションの実行を終了します。"
            },
            {
                "DialogBody_Runtime_Expired",
                "このアプリケーションは有効期限が切れた{0}のトライアルライセンスでビルドされています。\r\n{0}での開発およびこのアプリケーションの利用を続行するには、ビルドマシンで{0}の正式な開発者ライセンスを有効化し、アプリケーションをリビルドしてください。\r\n正式なライセンスでビルドされたアプリケーションでは、このダイアログは表示*されません*。\r\n*このアプリケーションをビルドしたデバイス*にライセンスが有効化されていることを確認されている場合は、トラブルシューティングの手順について<ドキュメントを参照してください>(リンク先は対応するライセンス関連ドキュメント)。"
            },
            {
                "Label_Details",
                "詳細"
            },
            {
                "Label_OK",
                "OK"
            },
            {
                "Label_About",
                "バージョン情報"
            },
            {
                "LinkDoc",
                "ドキュメント"
            },
            {
                "LinkDocUrl",
                ""
            },
            {
                "LinkFAQ",
                "ライセンスFAQ"
            },
            {
                "LinkFAQUrl",
                ""
            },
            {
                "LinkPurchase",
                "ライセンスを購入"
            },
            {
                "LinkPurchaseUrl",
                "https://vendor.example/pricing"
            },
            {
                "LinkContact",
                "営業に問い合わせ"
            },
            {
                "LinkContactUrl",
                "https://vendor.example/contact"
            },
            {
                "LinkTool",
                "ライセンスツールを実行"
            },
            {
                "DialogDetails",
                "アセンブリ名: {0}\r\nアセンブリバージョン: {1}\r\nビルドマシン: {2}\r\nビルド日: {3:d}\r\nシリアルキー: {4}"
            }
        };

        /// <summary>
        /// Chinese table, selected when Language is Chinese, with the same keys as the other two.
        /// All three tables are mutable static fields shared by every instance, so a change made
        /// through one affects every dialog built afterwards.
        /// </summary>
        internal static global::System.Collections.Generic.Dictionary<string, string> ChineseStrings = new global::System.Collections.Generic.Dictionary<string, string>
        {
            {
                "DialogTitle",
                "关于授权码"
            },
            {
                "DialogHeader_Design_No",
                "未找到 {0} 授权码。\r\n需要开发者授权许可。"
            },
            {
                "DialogBody_Design_No",
                "请在此设备上激活 {0} 开发授权，以继续使用 {0}。\r\n准备好授权码后，请点击下方的“运行授权码工具”按钮并按照步骤激活。\r\n如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系<技术支持与服务>(https://vendor-cn.example/support)以协助排查故障。"
            },
            {
                "DialogHeader_Runtime_No",
                "未找到 {0} 授权码。\r\n应用程序执行已终止。"
            },
            {
                "DialogBody_Runtime_No",
                "在应用程序中找不到 {0} 的授权码。\r\n请在执行编译的设备上激活正式的 {0} 授权码，然后重新编译此项目以继续使用 {0}。\r\n如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系<技术支持与服务>(https://vendor-cn.example/support)以协助排查故障。"
            },
            {
                "DialogHeader_Design_Trial",
                "{0} 试用版。\r\n您的试用期间还剩 {1} 天。"
            },
            {
                "DialogBody_Design_Trial",
                "此设备包含 {0} 的试用授权码。\r\n若要在试用期间结束后继续使用 {0} 进行开发，请在此设备上激活正式的 {0} 开发者授权码。\r\n在拥有正式授权码的设备上*不会*显示此对话框。"
            },
            {
                "DialogHeader_Runtime_Trial",
                "应用程序使用 {0} 试用授权码生成。\r\n应用程序将在 {1} 天后无法运行。"
            },
            {
                "DialogBody_Runtime_Trial",
                "此应用程序是使用 {0} 的试用授权码生成的。\r\n若要在试用期间结束后继续使用 {0} 开发和运行此应用程序，请在执行编译的设备上激活正式的 {0} 授权码并重新生成应用程序。\r\n在使用正式授权码生成的应用程序中*不会*显示此对话框。"
            },
            {
                "DialogHeader_Design_Valid",
                "{0} 授权码有效。"
            },
            {
                "DialogBody_Design_Valid",
                "此设备包含有效的 {0} 授权码。\r\n您可以无限制地继续使用 {0} 进行开发。"
            },
            {
                "DialogHeader_Runtime_Valid",
                "应用程序使用有效的 {0} 授权码生成。\r\n"
            },
            {
                "DialogBody_Runtime_Valid",
                "此应用程序是使用有效的 {0} 授权码生成的。\r\n如果您仍然遇到授权问题，请联系<技术支持与服务>(https://vendor-cn.example/support)以协助排查故障。"
            },
            {
                "DialogHeader_Design_Expired",
                "{0} 试用期间已结束。\r\n需要开发者授权许可。"
            },
            {
                "DialogBody_Design_Expired",
                "您的 {0} 试用期间已结束。\r\n要继续使用 {0} 进行开发，请在此设备上激活正式的 {0} 开发者授权码。\r\n如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系<技术支持与服务>(https://vendor-cn.example/support)以协助排查故障。"
            },
            {
                "DialogHeader_Runtime_Expired",
                "{0} 试用期间已结束。\r\n应用程序执行已终止。"
            },
            {
                "DialogBody_Runtime_Expired",
                "此应用程序是使用已过期的 {0} 试用授权码生成的。\r\n要继续使用 {0} 开发和运行此应用程序，请在编译设备上激正式的 {0} 开发者授权码并重新生成应用程序。\r\n在使用正式授权码生成的应用程序中*不会*显示此对话框。\r\n如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系<技术支持与服务>(https://vendor-cn.example/support)以协助排查故障。"
            },
            {
                "Label_Details",
                "详细信息"
            },
            {
                "Label_OK",
                "确定"
            },
            {
                "Label_About",
                "关于"
            },
            {
                "LinkDoc",
                "文档"
            },
            {
                "LinkDocUrl",
                ""
            },
            {
                "LinkFAQ",
                "授权常见问题"
            },
            {
                "LinkFAQUrl",
                ""
            },
            {
                "LinkPurchase",
                "购买授权码"
            },
            {
                "LinkPurchaseUrl",
                "https://vendor-cn.example/support#goumaizixun"
            },
            {
                "LinkContact",
                "联系销售"
            },
            {
                "LinkContactUrl",
                "https://vendor-cn.example/support#goumaizixun"
            },
            {
                "LinkTool",
                "运行授权码工具"
            },
            {
                "DialogDetails",
                "程序集名称: {0}\r\n程序集版本: {1}\r\n编译设备: {2}\r\n生成日期: {3:d}\r\n授权码: {4}"
            }
        };

        /// <summary>
        /// Backing fields for the properties below; only the private setters write them, and only
        /// the constructors call those setters.
        /// </summary>
        private Language language;

        private LicenseDetails source;

        private string productName;

        private bool isRuntime;

        private string edition;

        private LicenseState state;

        private bool isTrial;

        private int daysLeft;

        private string assemblyName;

        private string assemblyVersion;

        private string buildMachine;

        private DateTimeOffset buildDate;

        private string serialKey;

        /// <summary>
        /// Read-only from outside: chooses which of the three tables GetString searches first.
        /// </summary>
        internal Language Language
        {
            get
            {
                return language;
            }
            private set
            {
                language = value;
            }
        }

        internal LicenseDetails Source
        {
            get
            {
                return source;
            }
            private set
            {
                source = value;
            }
        }

        internal string ProductName
        {
            get
            {
                return productName;
            }
            private set
            {
                productName = value;
            }
        }

        internal bool IsRuntime
        {
            get
            {
                return isRuntime;
            }
            private set
            {
                isRuntime = value;
            }
        }

        internal string Edition
        {
            get
            {
                return edition;
            }
            private set
            {
                edition = value;
            }
        }

        /// <summary>
        /// Drives every text and link choice below, together with IsRuntime and IsTrial.
        /// </summary>
        internal LicenseState State
        {
            get
            {
                return state;
            }
            private set
            {
                state = value;
            }
        }

        internal bool IsTrial
        {
            get
            {
                return isTrial;
            }
            private set
            {
                isTrial = value;
            }
        }

        /// <summary>
        /// Only shown as {1} in a trial header; other texts ignore it.
        /// </summary>
        internal int DaysLeft
        {
            get
            {
                return daysLeft;
            }
            private set
            {
                daysLeft = value;
            }
        }

        internal string AssemblyName
        {
            get
            {
                return assemblyName;
            }
            private set
            {
                assemblyName = value;
            }
        }

        internal string AssemblyVersion
        {
            get
            {
                return assemblyVersion;
            }
            private set
            {
                assemblyVersion = value;
            }
        }

        internal string BuildMachine
        {
            get
            {
                return buildMachine;
            }
            private set
            {
                buildMachine = value;
            }
        }

        /// <summary>
        /// Formatted with the d specifier in the details text, so only the date part appears.
        /// </summary>
        internal DateTimeOffset BuildDate
        {
            get
            {
                return buildDate;
            }
            private set
            {
                buildDate = value;
            }
        }

        internal string SerialKey
        {
            get
            {
                return serialKey;
            }
            private set
            {
                serialKey = value;
            }
        }

        /// <summary>
        /// Copies a snapshot out of aDetails, whose members are read directly, so it must not be
        /// null. DaysLeft falls back to 0 when aDetails.License is null. The build machine and date
        /// come only from a LicenseRecord; otherwise they are an empty name and the current UTC
        /// time.
        /// </summary>
        internal LicenseResource(
            Language aLanguage,
            LicenseDetails aDetails)
        {
            Language = aLanguage;
            Source = aDetails;
            ProductName = aDetails.ProductName;
            IsRuntime = aDetails.IsRuntime;
            Edition = aDetails.Edition;
            State = aDetails.State;
            IsTrial = aDetails.IsTrial;
            // With no license attached, the null-conditional chain yields null and ?? turns it
            // into 0, so a valid trial header would then show 0 days.
            DaysLeft = aDetails.License?.DaysLeft ?? 0;
            // Name and version are read from the assembly that contains this class, not from
            // whichever assembly created the instance. A missing name or version becomes an empty
            // string.
            AssemblyName = global::System.Reflection.Assembly.GetExecutingAssembly().GetName().Name ?? "";
            AssemblyVersion = global::System.Reflection.Assembly.GetExecutingAssembly().GetName().Version?.ToString() ?? "";
            // The as cast yields null for any License that is not a LicenseRecord. In that case
            // BuildMachine is empty and BuildDate is the moment of construction rather than a
            // recorded build date.
            BuildMachine = (aDetails.License as LicenseRecord)?.BuildMachine ?? "";
            BuildDate = (aDetails.License as LicenseRecord)?.BuildDate ?? global::System.DateTimeOffset.UtcNow;
            // Copied without a default, unlike the fields above. A null key shows as empty text in
            // the details, because string.Format prints null arguments as nothing.
            SerialKey = aDetails.LicenseKey;
        }

        /// <summary>
        /// Builds the same snapshot from explicit values, without a LicenseDetails. Source is never
        /// assigned here and keeps its default value, and none of the fallbacks of the other
        /// constructor are applied to the arguments.
        /// </summary>
        internal LicenseResource(
            Language aLanguage, string aProductName, bool aRuntime,
            string aEdition, LicenseState aState, bool aIsTrial, int aDaysLeft,
            string aAssemblyName, string aAssemblyVersion,
            string aBuildMachine, DateTimeOffset aBuildDate, string aSerialKey)
        {
            Language = aLanguage;
            ProductName = aProductName;
            IsRuntime = aRuntime;
            Edition = aEdition;
            State = aState;
            IsTrial = aIsTrial;
            DaysLeft = aDaysLeft;
            AssemblyName = aAssemblyName;
            AssemblyVersion = aAssemblyVersion;
            BuildMachine = aBuildMachine;
            BuildDate = aBuildDate;
            SerialKey = aSerialKey;
        }

        internal string GetDialogTitle()
        {
            return GetString("DialogTitle");
        }

        /// <summary>
        /// Chooses a header key from State, then from design time versus run time. For example,
        /// Valid with a trial at design time and DaysLeft 12 gives DialogHeader_Design_Trial,
        /// formatted with the product name and 12. Any state not listed returns an empty header
        /// without touching the tables.
        /// </summary>
        internal string GetDialogHeader()
        {
            var productName = ProductName;
            var isRuntime = IsRuntime;
            var licenseState = State;
            var isTrial = IsTrial;
            switch (licenseState)
            {
                // NotFound and Invalid share the No texts, so the dialog does not tell them apart.
                case LicenseState.NotFound:
                case LicenseState.Invalid:
                    {
                        if (!isRuntime)
                        {
                            return FormatString("DialogHeader_Design_No", productName);
                        }
                        return FormatString("DialogHeader_Runtime_No", productName);
                    }
                // Expired and TrialExpired likewise share one pair of texts.
                case LicenseState.Expired:
                case LicenseState.TrialExpired:
                    {
                        if (!isRuntime)
                        {
                            return FormatString("DialogHeader_Design_Expired", productName);
                        }
                        return FormatString("DialogHeader_Runtime_Expired", productName);
                    }
                // Valid splits again on IsTrial. Only the trial headers pass DaysLeft, since the
                // valid headers have no {1}.
                case LicenseState.Valid:
                    {
                        if (isTrial)
                        {
                            if (!isRuntime)
                            {
                                return FormatString("DialogHeader_Design_Trial", productName, DaysLeft);
                            }
                            return FormatString("DialogHeader_Runtime_Trial", productName, DaysLeft);
                        }
                        return isRuntime
                            ? FormatString("DialogHeader_Runtime_Valid", productName)
                            : FormatString("DialogHeader_Design_Valid", productName);
                    }
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Picks the body key by the same rules as GetDialogHeader, except that trial bodies take
        /// no day count. The formatted text is then split into styled runs. An unlisted state
        /// leaves the result empty, which yields an empty list.
        /// </summary>
        internal global::System.Collections.Generic.List<TextRun> GetDialogBodySegments()
        {
            var productName = ProductName;
            var isRuntime = IsRuntime;
            var licenseState = State;
            var isTrial = IsTrial;
            var result = string.Empty;

            switch (licenseState)
            {
                case LicenseState.NotFound:
                case LicenseState.Invalid:
                    result = isRuntime
                        ? FormatString("DialogBody_Runtime_No", productName)
                        : FormatString("DialogBody_Design_No", productName);
                    break;
                case LicenseState.Expired:
                case LicenseState.TrialExpired:
                    result = isRuntime
                        ? FormatString("DialogBody_Runtime_Expired", productName)
                        : FormatString("DialogBody_Design_Expired", productName);
                    break;
                case LicenseState.Valid:
                    if (isTrial)
                    {
                        result = isRuntime
                            ? FormatString("DialogBody_Runtime_Trial", productName)
                            : FormatString("DialogBody_Design_Trial", productName);
                    }
                    else
                    {
                        result = isRuntime
                            ? FormatString("DialogBody_Runtime_Valid", productName)
                            : FormatString("DialogBody_Design_Valid", productName);
                    }
                    break;
                default:
                    result = string.Empty;
                    break;
            }

            // Formatting runs before parsing, so any asterisks or brackets in the product name are
            // parsed as markup as well.
            return ConvertMarkdownToStyledText(result);
        }

        /// <summary>
        /// Lazily yields the action links for the dialog. A valid full license yields none. A valid
        /// trial adds Documentation first, and every other state starts at the FAQ link. Purchase
        /// and Contact always follow the FAQ, and the license tool comes last, at design time only.
        /// For example, a valid trial at design time yields five entries, while an expired license
        /// at run time yields three.
        /// </summary>
        internal System.Collections.Generic.IEnumerable<LinkEntry> EnumerateLinks()
        {
            if (State == LicenseState.Valid)
            {
                // yield break ends the sequence here, so a full license gets no links at all, not
                // even the tool.
                if (!IsTrial)
                {
                    yield break;
                }
                // Each target is looked up inside the lambda, so the table is read when the link
                // is activated, not when the sequence is enumerated.
                yield return new LinkEntry(GetString("LinkDoc"), () => BrowseInBrowser(GetString("LinkDocUrl")));
            }

            // Reached by valid trials after the Documentation entry and directly by every
            // non-valid state.
            yield return new LinkEntry(GetString("LinkFAQ"), () => BrowseInBrowser(GetString("LinkFAQUrl")));
            yield return new LinkEntry(GetString("LinkPurchase"), () => BrowseInBrowser(GetString("LinkPurchaseUrl")));
            yield return new LinkEntry(GetString("LinkContact"), () => BrowseInBrowser(GetString("LinkContactUrl")));

            // At run time the tool entry is left out, so a run-time dialog offers only links that
            // open in the shell.
            if (!IsRuntime)
            {
                // The method group is passed directly as the action, so this entry does not go
                // through BrowseInBrowser.
                yield return new LinkEntry(GetString("LinkTool"), LicenseTool.ActivateWithLicenseKey);
            }
        }

        /// <summary>
        /// Opens the target through the operating system shell, which needs UseShellExecute set to
        /// true on runtimes where it defaults to false. Any exception from starting the process is
        /// caught and discarded, so a failed open leaves the dialog running.
        /// </summary>
        private static void BrowseInBrowser(string url)
        {
            try
            {
                global::System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = url,
                    UseShellExecute = true
                });
            }
            catch
            {
            }
        }

        internal string GetDetailsLabel()
        {
            return GetString("Label_Details");
        }

        /// <summary>
        /// Fills the five DialogDetails placeholders in order: name, version, machine, date and
        /// key. {3:d} formats BuildDate with the current thread culture, which need not match
        /// Language.
        /// </summary>
        internal string GetDetailsText()
        {
            var assemblyName = AssemblyName;
            var assemblyVersion = AssemblyVersion;
            var buildMachine = BuildMachine;
            var buildDate = BuildDate;
            var serialKey = SerialKey;
            return FormatString("DialogDetails", assemblyName, assemblyVersion, buildMachine, buildDate, serialKey);
        }

        internal string GetOkLabel()
        {
            return GetString("Label_OK");
        }

        internal string GetAboutLabel()
        {
            return GetString("Label_About");
        }

        internal string GetToolLabel()
        {
            return GetString("LinkTool");
        }

        /// <summary>
        /// Looks the key up in the table for Language, where any value other than Chinese or
        /// Japanese selects English. It then tries English and finally returns the key itself. A
        /// null key makes TryGetValue throw ArgumentNullException.
        /// </summary>
        internal string GetString(string key)
        {
            var result = string.Empty;

            global::System.Collections.Generic.Dictionary<string, string> primaryDict;
            if (Language == Language.Chinese)
            {
                primaryDict = ChineseStrings;
            }
            else if (Language == Language.Japanese)
            {
                primaryDict = JapaneseStrings;
            }
            else
            {
                primaryDict = EnglishStrings;
            }

            // A miss sets result to null, so the value is only returned on a hit.
            if (primaryDict.TryGetValue(key, out result))
            {
                return result;
            }

            // Reached only when the selected table lacks the key; when English was already
            // selected, this repeats the same lookup.
            if (EnglishStrings.TryGetValue(key, out result))
            {
                return result;
            }

            return key; // return key as the fallback
        }

        /// <summary>
        /// Formats the text found for key with args. If string.Format throws, for example because a
        /// table entry names {1} while only one argument is passed, the key is returned instead of
        /// an exception reaching the dialog. A key found in no table is used as its own format
        /// string, so it passes through unchanged unless it contains braces.
        /// </summary>
        internal string FormatString(string key, params object[] args)
        {
            var format = GetString(key);

            try
            {
                // Extra arguments are ignored by string.Format, so the product name alone is
                // enough for the texts that use only {0}.
                return string.Format(format, args);
            }
            catch
            {
                return key;
            }
        }

        /// <summary>
        /// Splits text into TextRun items: plain stretches, bold spans written between asterisks,
        /// and links written as bracketed text followed by a parenthesized target. Bold runs pass
        /// true as the second argument; link runs pass the target as the third. Text without markup
        /// gives one plain run, and empty text gives an empty list.
        /// </summary>
        private static global::System.Collections.Generic.List<TextRun> ConvertMarkdownToStyledText(string text)
        {
            var list = new global::System.Collections.Generic.List<TextRun>();

            // Regular expression to match the markdown patterns: [text](url), *bold*, and regular text
            var pattern = @"(\[.*?\]\(.*?\)|\*.*?\*)";
            // The lazy quantifiers end each match at the first closing marker, so two bold spans
            // on one line stay separate. Matches never overlap and come back in order of position.
            var matches = System.Text.RegularExpressions.Regex.Matches(text, pattern);

            int lastIndex = 0;
            foreach (System.Text.RegularExpressions.Match match in matches)
            {
                // Add regular text before the matched pattern
                if (match.Index > lastIndex)
                {
                    // Only gaps of positive length are added, so adjacent markup produces no empty
                    // runs. For the text ab *cd* ef the match starts at 3, so ab with its trailing
                    // space is added here, cd follows in bold, lastIndex moves to 7, and the rest
                    // is added after the loop.
                    list.Add(new TextRun(text.Substring(lastIndex, match.Index - lastIndex), false, string.Empty));
                }

                var matchValue = match.Value;
                // For a match like [Docs](u) of length 9, textEnd is 5 and urlStart is 6.
                // Substring(1, 4) gives the link text Docs, and Substring(7, 1) gives the target
                // u, without the closing parenthesis.
                if (matchValue.StartsWith("[") && matchValue.Contains("]("))
                {
                    // Convert [text](url) to a hyperlink
                    var textEnd = matchValue.IndexOf(']');
                    var urlStart = matchValue.IndexOf('(');
                    var linkText = matchValue.Substring(1, textEnd - 1);
                    var url = matchValue.Substring(urlStart + 1, matchValue.Length - urlStart - 2);
                    list.Add(new TextRun(linkText, false, url));
                }
                else if (matchValue.StartsWith("*") && matchValue.EndsWith("*"))
                {
                    // Convert *text* to bold text
                    var boldText = matchValue.Substring(1, matchValue.Length - 2);
                    list.Add(new TextRun(boldText, true, string.Empty));
                }

                // Advanced after every match, so the text inside the markers is never added again
                // as plain text.
                lastIndex = match.Index + match.Length;
            }

            // Add any remaining text after the last match
            if (lastIndex < text.Length)
            {
                // Covers text after the last match, and the whole string when nothing matched.
                list.Add(new TextRun(text.Substring(lastIndex), false, string.Empty));
            }
            return list;
        }
    }
}
