/*
 * Builds the localized text and links for a license dialog, either from a license record or from
 * explicit values. A constructor copies the product name, state, trial flags and build details
 * into properties whose setters are private and are called only from the constructors. The Get
 * methods pick an entry from one of three string tables according to Language and fill its
 * placeholders with string.Format. For body text they then split the result into plain, bold and
 * linked segments. GetLinks lazily yields clickable items whose actions either open a target
 * through the shell or run the license tool.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Reflection;

internal class LicenseDialogModel
{
    /// <summary>
    /// Static field initializers run in textual order, so this field is set before the English
    /// table below interpolates it into four body strings. In those interpolated strings the
    /// doubled braces become literal {0} placeholders, which string.Format fills later. Every table
    /// marks bold text as *text* and links as &lt;label&gt;(target), and GetFragments turns both
    /// into segments.
    /// </summary>
    internal static string LicensingDocsUrl = "https://docs.vendor.example/licensing";

    /// <summary>
    /// 英語セットのリソース文字列
    /// </summary>
    internal static Dictionary<string, string> EnglishStrings = new Dictionary<string, string>
    {
        { "DialogTitle", "About Licenses" },
        { "DialogHeader_Design_No", "{0} License Not Found.\r\nDeveloper license required." },
        { "DialogBody_Design_No", $"Activate a {{0}} developer license on this device to continue working with {{0}}.\r\nClick the \"Run the license tool\" button below and follow the steps to activate the license using your serial key.\r\nIf you have already activated a valid license *on this device*, please <refer to the documentation>({LicensingDocsUrl}) for troubleshooting steps." },
        { "DialogHeader_Runtime_No", "{0} License Not Found.\r\nApplication execution terminated." },
        { "DialogBody_Runtime_No", $"A license for {{0}} could not be found in the application run-time.\r\nActivate a {{0}} license on the build machine then rebuild the project to apply the license.\r\nIf you already own a license and have verified that it is activated *on the device that built this application*, please <refer to the documentation>({LicensingDocsUrl}) for troubleshooting steps." },
        { "DialogHeader_Design_Trial", "{0} Trial Version.\r\nYou have {1} days left in your trial period." },
        { "DialogBody_Design_Trial", "This device contains a trial license for {0}.\r\nTo continue developing with {0} after the trial expires, activate a valid {0} developer license on this device.\r\nThis dialog will *not* be displayed on a device with a full license." },
        { "DialogHeader_Runtime_Trial", "Application Built with a {0} Trial License.\r\nThis application will stop running in {1} days." },
        { "DialogBody_Runtime_Trial", "This application was built using a {0} trial license.\r\nTo continue developing and using this application after expiration, activate a valid {0} developer license on the build machine and rebuild the application.\r\nThis dialog will *not* be displayed in an application built with a full license." },
        { "DialogHeader_Design_Valid", "{0} license is valid." },
        { "DialogBody_Design_Valid", "This device contains a valid license for {0}.\nYou can continue developing with {0} without any restrictions." },
        { "DialogHeader_Runtime_Valid", "Application Built with a Valid {0} License.\r\n" },
        { "DialogBody_Runtime_Valid", $"This application was built with a valid {{0}} license.\r\nIf you are still running into licensing issues, please <refer to the documentation>({LicensingDocsUrl}) for troubleshooting steps and <contact support>(https://docs.vendor.example/support/) if the issue persists." },
        { "DialogHeader_Design_Expired", "{0} Trial Period Expired.\r\nDeveloper license Required." },
        { "DialogBody_Design_Expired", $"Your trial period for {{0}} has expired.\r\nTo continue developing with {{0}}, activate a valid {{0}} developer license on this device.\r\nIf you already own a license and have verified that it is activated *on this device*, please <refer to the documentation>({LicensingDocsUrl}) for troubleshooting steps." },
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

    /// <summary>
    /// 日本語セットのリソース文字列
    /// </summary>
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

    /// <summary>
    /// 簡体字中国語セットのリソース文字列
    /// </summary>
    internal static Dictionary<string, string> ChineseStrings = new Dictionary<string, string>
    {
        { "DialogTitle", "关于授权码" },
        { "DialogHeader_Design_No", "未找到 {0} 授权码。\r\n需要开发者授权许可。" },
        { "DialogBody_Design_No", "请在此设备上激活 {0} 开发授权，以继续使用 {0}。\r\n准备好授权码后，请点击下方的“运行授权码工具”按钮并按照步骤激活。\r\n如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系<技术支持与服务>(https://www.vendor-cn.example/support)以协助排查故障。" },
        { "DialogHeader_Runtime_No", "未找到 {0} 授权码。\r\n应用程序执行已终止。" },
        { "DialogBody_Runtime_No", "在应用程序中找不到 {0} 的授权码。\r\n请在执行编译的设备上激活正式的 {0} 授权码，然后重新编译此项目以继续使用 {0}。\r\n如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系<技术支持与服务>(https://www.vendor-cn.example/support)以协助排查故障。" },
        { "DialogHeader_Design_Trial", "{0} 试用版。\r\n您的试用期间还剩 {1} 天。" },
        { "DialogBody_Design_Trial", "此设备包含 {0} 的试用授权码。\r\n若要在试用期间结束后继续使用 {0} 进行开发，请在此设备上激活正式的 {0} 开发者授权码。\r\n在拥有正式授权码的设备上*不会*显示此对话框。" },
        { "DialogHeader_Runtime_Trial", "应用程序使用 {0} 试用授权码生成。\r\n应用程序将在 {1} 天后无法运行。" },
        { "DialogBody_Runtime_Trial", "此应用程序是使用 {0} 的试用授权码生成的。\r\n若要在试用期间结束后继续使用 {0} 开发和运行此应用程序，请在执行编译的设备上激活正式的 {0} 授权码并重新生成应用程序。\r\n在使用正式授权码生成的应用程序中*不会*显示此对话框。" },
        { "DialogHeader_Design_Valid", "{0} 授权码有效。" },
        { "DialogBody_Design_Valid", "此设备包含有效的 {0} 授权码。\r\n您可以无限制地继续使用 {0} 进行开发。" },
        { "DialogHeader_Runtime_Valid", "应用程序使用有效的 {0} 授权码生成。\r\n" },
        { "DialogBody_Runtime_Valid", "此应用程序是使用有效的 {0} 授权码生成的。\r\n如果您仍然遇到授权问题，请联系<技术支持与服务>(https://www.vendor-cn.example/support)以协助排查故障。" },
        { "DialogHeader_Design_Expired", "{0} 试用期间已结束。\r\n需要开发者授权许可。" },
        { "DialogBody_Design_Expired", "您的 {0} 试用期间已结束。\r\n要继续使用 {0} 进行开发，请在此设备上激活正式的 {0} 开发者授权码。\r\n如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系<技术支持与服务>(https://www.vendor-cn.example/support)以协助排查故障。" },
        { "DialogHeader_Runtime_Expired", "{0} 试用期间已结束。\r\n应用程序执行已终止。" },
        { "DialogBody_Runtime_Expired", "此应用程序是使用已过期的 {0} 试用授权码生成的。\r\n要继续使用 {0} 开发和运行此应用程序，请在编译设备上激正式的 {0} 开发者授权码并重新生成应用程序。\r\n在使用正式授权码生成的应用程序中*不会*显示此对话框。\r\n如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系<技术支持与服务>(https://www.vendor-cn.example/support)以协助排查故障。" },
        { "Label_Details", "详细信息" },
        { "Label_OK", "确定" },
        { "Label_About", "关于" },
        { "LinkDoc", "文档" },
        { "LinkDocUrl", "" },
        { "LinkFAQ", "授权常见问题" },
        { "LinkFAQUrl", "" },
        { "LinkPurchase", "购买授权码" },
        { "LinkPurchaseUrl", "https://www.vendor-cn.example/support#goumaizixun" },
        { "LinkContact", "联系销售" },
        { "LinkContactUrl", "https://www.vendor-cn.example/support#goumaizixun" },
        { "LinkTool", "运行授权码工具" },
        { "DialogDetails", "程序集名称: {0}\r\n程序集版本: {1}\r\n编译设备: {2}\r\n生成日期: {3:d}\r\n授权码: {4}" }
    };

    #region private fields
    /// <summary>
    /// Backing fields for the properties below, written only through the private setters during
    /// construction.
    /// </summary>
    private Phase _Language;
    /// <summary>
    /// Set only by the LicenseInfo constructor, so the explicit-value constructor leaves it null.
    /// </summary>
    private LicenseInfo _Info;
    private string _ProductName;
    private bool _IsDesignTime;
    private string _ProductId;
    private Rank _State;
    private bool _IsTrial;
    private int _TrialDaysLeft;
    private string _AssemblyName;
    private string _AssemblyVersion;
    private string _BuildMachine;
    private DateTimeOffset _BuildDate;
    private string _SerialKey;
    #endregion

    #region ctor
    /// <summary>
    /// Copies display values from the license record, with fallbacks wherever the record or
    /// reflection may give null.
    /// </summary>
    internal LicenseDialogModel(Phase language, LicenseInfo info)
    {
        Language = language;
        Info = info;
        ProductName = info.p_d;
        IsDesignTime = info.p_a;
        ProductId = info.p_b;
        State = info.p_g;
        IsTrial = info.p_h;
        // The null-conditional on p_e together with ?? 0 gives zero trial days when p_e is null.
        TrialDaysLeft = info.p_e?.p_r ?? 0;
        // GetExecutingAssembly returns the assembly containing this class, so the name and version
        // describe that library and not the host application. Both values are nullable in the
        // reflection API, which is why they have fallbacks.
        AssemblyName = Assembly.GetExecutingAssembly().GetName().Name ?? "";
        AssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version?.ToString() ?? "";
        // Build machine and date are read only when p_e is a BuildRecord. Otherwise the machine
        // falls back to an empty string and the date to the current UTC time, so the details text
        // still formats.
        BuildMachine = (info.p_e as BuildRecord)?.p_b ?? "";
        BuildDate = (info.p_e as BuildRecord)?.p_a ?? DateTimeOffset.UtcNow;
        // Stored as given and shown as {4} in GetDetailsText.
        SerialKey = info.LicenseKey;
    }

    /// <summary>
    /// Takes every displayed value directly and applies no fallbacks: null strings are stored as
    /// passed, and Info stays null.
    /// </summary>
    internal LicenseDialogModel(Phase language, string productName, bool isDesignTime, string productId, Rank state, bool isTrial, int trialDaysLeft, string assemblyName, string assemblyVersion, string buildMachine, DateTimeOffset buildDate, string serialKey)
    {
        Language = language;
        ProductName = productName;
        IsDesignTime = isDesignTime;
        ProductId = productId;
        State = state;
        IsTrial = isTrial;
        TrialDaysLeft = trialDaysLeft;
        AssemblyName = assemblyName;
        AssemblyVersion = assemblyVersion;
        BuildMachine = buildMachine;
        BuildDate = buildDate;
        SerialKey = serialKey;
    }
    #endregion

    #region prpoperties
    /// <summary>
    /// Each property wraps its field with a private setter, so only code inside this class can
    /// change it, and the constructors are the only writers shown.
    /// </summary>
    internal Phase Language
    {
        get { return _Language; }
        private set { _Language = value; }
    }

    internal LicenseInfo Info
    {
        get { return _Info; }
        private set { _Info = value; }
    }

    internal string ProductName
    {
        get { return _ProductName; }
        private set { _ProductName = value; }
    }

    internal bool IsDesignTime
    {
        get { return _IsDesignTime; }
        private set { _IsDesignTime = value; }
    }

    internal string ProductId
    {
        get { return _ProductId; }
        private set { _ProductId = value; }
    }

    internal Rank State
    {
        get { return _State; }
        private set { _State = value; }
    }

    internal bool IsTrial
    {
        get { return _IsTrial; }
        private set { _IsTrial = value; }
    }

    internal int TrialDaysLeft
    {
        get { return _TrialDaysLeft; }
        private set { _TrialDaysLeft = value; }
    }

    internal string AssemblyName
    {
        get { return _AssemblyName; }
        private set { _AssemblyName = value; }
    }

    internal string AssemblyVersion
    {
        get { return _AssemblyVersion; }
        private set { _AssemblyVersion = value; }
    }

    internal string BuildMachine
    {
        get { return _BuildMachine; }
        private set { _BuildMachine = value; }
    }

    internal DateTimeOffset BuildDate
    {
        get { return _BuildDate; }
        private set { _BuildDate = value; }
    }

    internal string SerialKey
    {
        get { return _SerialKey; }
        private set { _SerialKey = value; }
    }
    #endregion

    /// <summary>
    /// Looked up through GetString, so it follows the Language table and the English fallback.
    /// </summary>
    internal string GetDialogTitle()
    {
        return GetString("DialogTitle");
    }

    #region dialog body text
    /// <summary>
    /// Chooses a header key from State. Lowest and Low map to the _No pair, Medium and High to the
    /// _Expired pair, and Highest to the _Trial or _Valid pair depending on IsTrial. IsDesignTime
    /// then selects the Runtime or the Design variant within that pair.
    /// </summary>
    internal string GetDialogHeader()
    {
        var productName = _ProductName;
        var isDesign = _IsDesignTime;
        var state = _State;
        var isTrial = _IsTrial;
        string ret = string.Empty;

        switch (state)
        {
            case Rank.Lowest:
            case Rank.Low:
                ret = isDesign ? GetFormattedString("DialogHeader_Runtime_No", productName) : GetFormattedString("DialogHeader_Design_No", productName);
                break;
            case Rank.Medium:
            case Rank.High:
                ret = isDesign ? GetFormattedString("DialogHeader_Runtime_Expired", productName) : GetFormattedString("DialogHeader_Design_Expired", productName);
                break;
            case Rank.Highest:
                if (isTrial)
                {
                    // Only the trial headers receive TrialDaysLeft as {1}. For example, with
                    // English text, product Foo and 12 days left, "{0} Trial Version.\r\nYou have
                    // {1} days left in your trial period." becomes "Foo Trial Version.\r\nYou have
                    // 12 days left in your trial period.".
                    ret = isDesign ? GetFormattedString("DialogHeader_Runtime_Trial", productName, _TrialDaysLeft) : GetFormattedString("DialogHeader_Design_Trial", productName, _TrialDaysLeft);
                }
                else
                {
                    ret = isDesign ? GetFormattedString("DialogHeader_Runtime_Valid", productName) : GetFormattedString("DialogHeader_Design_Valid", productName);
                }
                break;
            // Any Rank value not listed above produces an empty header.
            default:
                ret = string.Empty;
                break;
        }
        return ret;
    }


    /// <summary>
    /// Uses the same State, IsTrial and IsDesignTime mapping as GetDialogHeader to pick a body key.
    /// It formats the text with the product name only and returns it split into display segments. A
    /// state without a case yields an empty list.
    /// </summary>
    internal List<TextSegment> GetDialogBodyParts()
    {
        var productName = _ProductName;
        var isDesign = _IsDesignTime;
        var state = _State;
        var isTrial = _IsTrial;
        string ret = string.Empty;

        switch (state)
        {
            case Rank.Lowest:
            case Rank.Low:
                ret = isDesign ?
                    GetFormattedString("DialogBody_Runtime_No", productName) :
                    GetFormattedString("DialogBody_Design_No", productName);
                break;
            case Rank.Medium:
            case Rank.High:
                ret = isDesign ?
                    GetFormattedString("DialogBody_Runtime_Expired", productName) :
                    GetFormattedString("DialogBody_Design_Expired", productName);
                break;
            case Rank.Highest:
                if (isTrial)
                {
                    // Trial bodies get no day count because their text in all three tables uses
                    // only {0}.
                    ret = isDesign ?
                        GetFormattedString("DialogBody_Runtime_Trial", productName) :
                        GetFormattedString("DialogBody_Design_Trial", productName);
                }
                else
                {
                    ret = isDesign ?
                        GetFormattedString("DialogBody_Runtime_Valid", productName) :
                        GetFormattedString("DialogBody_Design_Valid", productName);
                }
                break;
            default:
                ret = string.Empty;
                break;
        }
        // Placeholders are filled before splitting, so the markup scan also sees the substituted
        // product name.
        return GetFragments(ret);
    }
    #endregion


    /// <summary>
    /// Lazy iterator: nothing is looked up until the sequence is enumerated. A Highest state that
    /// is not a trial yields no items at all. A Highest trial yields Documentation, FAQ, Purchase
    /// and Contact, while every other state skips Documentation. The license tool item is appended
    /// whenever IsDesignTime is false. For example, State Low with IsDesignTime false yields FAQ,
    /// Purchase, Contact and the tool, four items in all.
    /// </summary>
    internal IEnumerable<LinkItem> GetLinks()
    {
        if (State == Rank.Highest)
        {
            if (!IsTrial)
            {
                yield break;
            }
            yield return new LinkItem(GetString("LinkDoc"), () =>
            {
                // The lambda captures this, so the target string is looked up in the table each
                // time the item is activated, not when the item is created.
                LinkAction(GetString("LinkDocUrl"));
            });
        }
        yield return new LinkItem(GetString("LinkFAQ"), () =>
        {
            LinkAction(GetString("LinkFAQUrl"));
        });
        yield return new LinkItem(GetString("LinkPurchase"), () =>
        {
            LinkAction(GetString("LinkPurchaseUrl"));
        });
        yield return new LinkItem(GetString("LinkContact"), () =>
        {
            LinkAction(GetString("LinkContactUrl"));
        });

        if (!IsDesignTime)
        {
            // The launcher method group is passed directly as the action, so this item runs the
            // tool and opens no target string.
            yield return new LinkItem(GetString("LinkTool"), LicenseToolLauncher.LaunchLicenseTool);
        }
    }

    /// <summary>
    /// Setting UseShellExecute to true makes the operating system open the string with its
    /// registered handler; on .NET Core the default is false, which would treat the string as an
    /// executable path. Any exception is swallowed, so a failed launch leaves no visible trace.
    /// </summary>
    private static void LinkAction(string link)
    {
        try
        {
            Process.Start(new ProcessStartInfo
            {
                FileName = link,
                UseShellExecute = true
            });
        }
        catch { }
    }

    internal string GetDetailsLabel()
    {
        return GetString("Label_Details");
    }

    /// <summary>
    /// Fills DialogDetails with the assembly name, version, build machine, build date and serial
    /// key as {0} through {4}. The {3:d} specifier renders the DateTimeOffset with the current
    /// culture's short date pattern.
    /// </summary>
    internal string GetDetailsText()
    {
        string name = _AssemblyName;
        string version = _AssemblyVersion;
        string machineName = _BuildMachine;
        DateTimeOffset buildDate = _BuildDate;
        string sn = _SerialKey;

        return GetFormattedString("DialogDetails", name, version, machineName, buildDate, sn);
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
    /// Selects the table by Language: Phase.Third selects Chinese, Phase.Second selects Japanese,
    /// and any other value selects English. A key missing from the chosen table falls back to the
    /// English entry. A key missing there too is returned as is, so an unknown key shows its own
    /// name instead of throwing.
    /// </summary>
    internal string GetString(string resource)
    {
        string resString = string.Empty;
        Dictionary<string, string> dict;
        if (_Language == Phase.Third)
        {
            dict = ChineseStrings;
        }
        else if (_Language == Phase.Second)
        {
            dict = JapaneseStrings;
        }
        else
        {
            dict = EnglishStrings;
        }

        if (dict.TryGetValue(resource, out resString))
        {
            return resString;
        }
        else if (EnglishStrings.TryGetValue(resource, out resString))
        {
            return resString;
        }
        else
        {
            return resource;
        }
    }

    /// <summary>
    /// Looks up the text through GetString and then applies string.Format. Any exception makes the
    /// method return the key name rather than the unformatted text. For example, a FormatException
    /// occurs when the text contains {1} but only one argument is passed.
    /// </summary>
    internal string GetFormattedString(string resource, params object[] args)
    {
        string resString = GetString(resource);

        try
        {
            return string.Format(resString, args);
        }
        catch
        {
            return resource;
        }
    }

    /// <summary>
    /// Splits marked-up text into ordered segments. The regex alternation matches either a link
    /// &lt;label&gt;(target) or a bold run *text*. Lazy .*? makes each match stop at the first
    /// closing mark, and because . excludes newlines, no marker can span a line break. For example,
    /// "Hi *this* or &lt;docs&gt;(u)." yields "Hi " plain, "this" bold, " or " plain, "docs" linked
    /// to u, and "." plain.
    /// </summary>
    private static List<TextSegment> GetFragments(string body)
    {
        List<TextSegment> fragments = new List<TextSegment>();

        string pattern = @"(<.*?>\(.*?\)|\*.*?\*)";
        var matches = System.Text.RegularExpressions.Regex.Matches(body, pattern);

        int lastIndex = 0;
        foreach (System.Text.RegularExpressions.Match match in matches)
        {
            // Adds the plain text before the match only when there is some, so adjacent matches or
            // a match at the start add no empty segment.
            if (match.Index > lastIndex)
            {
                fragments.Add(new TextSegment(body.Substring(lastIndex, match.Index - lastIndex), false, ""));
            }
            var matchedText = match.Value;
            if (matchedText.StartsWith("<") && matchedText.Contains(">("))
            {
                // Trace for <docs>(u): '>' is at index 5 and '(' at index 6. The label is
                // Substring(1, 4), which is docs. The target is Substring(7, 9 - 6 - 2), which is
                // u, dropping the closing parenthesis.
                int closeBracketIndex = matchedText.IndexOf('>');
                int openParenIndex = matchedText.IndexOf('(', closeBracketIndex);
                string linkedText = matchedText.Substring(1, closeBracketIndex - 1);
                string hyperlink = matchedText.Substring(openParenIndex + 1, matchedText.Length - openParenIndex - 2);
                fragments.Add(new TextSegment(linkedText, false, hyperlink));
            }
            else if (matchedText.StartsWith("*") && matchedText.EndsWith("*"))
            {
                // Strips the leading and trailing asterisk and keeps only the inner text, flagged
                // as bold.
                string boldText = matchedText.Substring(1, matchedText.Length - 2);
                fragments.Add(new TextSegment(boldText, true, ""));
            }

            // Moves past the whole match, markers included, so the next plain slice starts after
            // the closing mark.
            lastIndex = match.Index + match.Length;
        }

        // Appends any plain text after the last match. A body with no characters leaves the list
        // empty.
        if (lastIndex < body.Length)
        {
            fragments.Add(new TextSegment(body.Substring(lastIndex), false, ""));
        }
        return fragments;
    }
}
