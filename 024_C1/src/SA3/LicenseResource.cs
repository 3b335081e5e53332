/*
 * Supplies the localized texts, link entries and details for a license notification dialog, chosen
 * by region and license condition. An instance is built either from a LicenseState or from
 * explicit values, and keeps them in fields whose properties can only be set inside the class. The
 * content getters pick a resource key from the license type, the trial flag and the mode flag.
 * They then resolve it through GetString, which tries the regional table, then English, then the
 * key itself. Body text is split by ParseString into plain, bold and link segments, and GetLinks
 * yields the clickable entries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;

namespace SA3
{
	// Localized texts, details and links for the license notification dialog.
	internal class LicenseResource
	{
		/// <summary>
		/// Static field initializers run in textual order, so this must stay above the English
		/// table that splices it in. Those English entries are interpolated strings, so their
		/// placeholders are written {{0}} to leave a literal {0} for the later string.Format call.
		/// </summary>
		internal static readonly string _DOC_BASED = "https://developer.vendor.example/docs/licensing";

		// Translatable resources.

		internal static readonly Dictionary<string, string> _StringTable_EN = new Dictionary<string, string>
		{
			{"DialogTitle", "About Licenses"},
			{"DialogHeader_Design_No", "{0} License Not Found.\r\nDeveloper license required."},
			{"DialogBody_Design_No", $"Activate a {{0}} developer license on this device to continue working with {{0}}.\r\nClick the \"Run the license tool\" button below and follow the steps to activate the license using your serial key.\r\nIf you have already activated a valid license *on this device*, please <refer to the documentation>({_DOC_BASED}) for troubleshooting steps."},
			{"DialogHeader_Runtime_No", "{0} License Not Found.\r\nApplication execution terminated."},
			{"DialogBody_Runtime_No", $"A license for {{0}} could not be found in the application run-time.\r\nActivate a {{0}} license on the build machine then rebuild the project to apply the license.\r\nIf you already own a license and have verified that it is activated *on the device that built this application*, please <refer to the documentation>({_DOC_BASED}) for troubleshooting steps."},
			{"DialogHeader_Design_Trial", "{0} Trial Version.\r\nYou have {1} days left in your trial period."},
			{"DialogBody_Design_Trial", $"This device contains a trial license for {{0}}.\r\nTo continue developing with {{0}} after the trial expires, activate a valid {{0}} developer license on this device.\r\nThis dialog will *not* be displayed on a device with a full license."},
			{"DialogHeader_Runtime_Trial", "Application Built with a {0} Trial License.\r\nThis application will stop running in {1} days."},
			{"DialogBody_Runtime_Trial", "This application was built using a {0} trial license.\r\nTo continue developing and using this application after expiration, activate a valid {0} developer license on the build machine and rebuild the application.\r\nThis dialog will *not* be displayed in an application built with a full license."},
			{"DialogHeader_Design_Valid", "{0} license is valid."},
			{"DialogBody_Design_Valid", "This device contains a valid license for {0}.\nYou can continue developing with {0} without any restrictions."},
			{"DialogHeader_Runtime_Valid", $"Application Built with a Valid {{0}} License.\r\n"},
			{"DialogBody_Runtime_Valid", $"This application was built with a valid {{0}} license.\r\nIf you are still running into licensing issues, please <refer to the documentation>({_DOC_BASED}) for troubleshooting steps and <contact support>(https://developer.vendor.example/my-account/my-support/) if the issue persists."},
			{"DialogHeader_Design_Expired", "{0} Trial Period Expired.\r\nDeveloper license Required."},
			{"DialogBody_Design_Expired", $"Your trial period for {{0}} has expired.\r\nTo continue developing with {{0}}, activate a valid {{0}} developer license on this device.\r\nIf you already own a license and have verified that it is activated *on this device*, please <refer to the documentation>({_DOC_BASED}) for troubleshooting steps."},
			{"DialogHeader_Runtime_Expired", "{0} Trial Period Expired.\r\nApplication execution terminated."},
			{"DialogBody_Runtime_Expired", $"This application was built using a {{0}} trial license that has expired.\r\nTo continue developing and using this application, activate a valid {{0}} developer license on the build machine and rebuild the application.\r\nThis dialog will *not* be displayed in an application built with a full license.\r\nIf you own a valid license and have verified that it is activated *on the device that built this application*, please <refer to the documentation>(link to corresponding licensing docs) for troubleshooting steps."},
			{"Label_Details", "Details"},
			{"Label_OK", "OK"},
			{"Label_About", "About"},
			{"LinkDoc", "Documentation"},
			{"LinkDocUrl", "https://developer.vendor.example/docs/win/"},
			{"LinkFAQ", "Licensing FAQ"},
			{"LinkFAQUrl", "https://developer.vendor.example/docs/license/online-license/faqs"},
			{"LinkPurchase", "Purchase a License"},
			{"LinkPurchaseUrl", "https://developer.vendor.example/pricing"},
			{"LinkContact", "Contact Sales"},
			{"LinkContactUrl", "https://developer.vendor.example/contact"},
			{"LinkTool", "Run the license tool"},
			{"DialogDetails", "Assembly Name: {0}\r\nAssembly Version: {1}\r\nBuild Machine: {2}\r\nBuild Date: {3:d}\r\nSerial Key: {4}"},
		};

		/// <summary>
		/// Japanese table, selected for LicenseRegion.Japan. A key present here is returned as is,
		/// whatever its value; only keys missing from this table fall back to English. Placeholders
		/// match the English table: {0} is the product code, {1} the days remaining, and
		/// DialogDetails uses {0} to {4}.
		/// </summary>
		internal static readonly Dictionary<string, string> _StringTable_JA = new Dictionary<string, string>
		{
			{"DialogTitle", "ライセンスについて"},
			{"DialogHeader_Design_No", "{0}のライセンスが見つかりません。\r\n開発者ライセンスが必要です。"},
			{"DialogBody_Design_No", "このデバイスで{0}の開発者ライセンスを有効化して、{0}での作業を続行してください。\r\nシリアルキーをお手元にご用意の上、下記の「ライセンスツールを実行」ボタンをクリックし、有効化の手順に従ってください。\r\n*このデバイス*にライセンスが有効化されていることを確認されている場合は、トラブルシューティングの手順について<ドキュメントを参照してください>(リンク先は対応するライセンス関連ドキュメント)。"},
			{"DialogHeader_Runtime_No", "{0}のライセンスが見つかりません。\r\nアプリケーションの実行を終了します。"},
			{"DialogBody_Runtime_No", "アプリケーション内で{0}のライセンスが見つかりませんでした。\r\nビルドマシンで{0}のライセンスを有効化し、プロジェクトをリビルドして{0}での作業を続行してください。\r\n*このアプリケーションをビルドしたデバイス*にライセンスが有効化されていることを確認されている場合は、トラブルシューティングの手順について<ドキュメントを参照してください>(リンク先は対応するライセンス関連ドキュメント)。"},
			{"DialogHeader_Design_Trial", "{0} トライアル版です。\r\nトライアル期間は残り{1}日間です。"},
			{"DialogBody_Design_Trial", $"このデバイスには{{0}}のトライアルライセンスが適用されています。\r\n有効期限後も{{0}}での開発を続行するには、このデバイスで{{0}}の正式な開発者ライセンスを有効化してください。\r\n正式なライセンスが適用されているデバイスでは、このダイアログは表示*されません*。"},
			{"DialogHeader_Runtime_Trial", "このアプリケーションは{0}のトライアルライセンスでビルドされています。\r\nあと{1}日で実行できなくなります。"},
			{"DialogBody_Runtime_Trial", "このアプリケーションは{0}のトライアルライセンスでビルドされています。\r\n有効期限後も{0}での開発およびこのアプリケーションの利用を続行するには、ビルドマシンで{0}の正式な開発者ライセンスを有効化し、アプリケーションをリビルドしてください。\r\n正式なライセンスでビルドされたアプリケーションでは、このダイアログは表示*されません*。"},
			{"DialogHeader_Design_Valid", "{0}のライセンスは有効です。"},
			{"DialogBody_Design_Valid", "このデバイスには{0}の有効なライセンスが適用されています。\r\n制限なく{0}での開発を続行できます。"},
			{"DialogHeader_Runtime_Valid", $"このアプリケーションは有効な{{0}}ライセンスでビルドされています。\r\n"},
			{"DialogBody_Runtime_Valid", "このアプリケーションは有効な{0}ライセンスでビルドされています。\r\nライセンスに関する問題が解決しない場合は、トラブルシューティングの手順について<ドキュメントを参照し>(リンク先は対応するライセンス関連ドキュメント)、それでも解決しない場合は<サポートにお問い合わせください>(https://developer.vendor.example/my-account/my-support/)。"},
			{"DialogHeader_Design_Expired", "{0}のトライアル期間が終了しました。\r\n開発者ライセンスが必要です。"},
			{"DialogBody_Design_Expired", "{0}のトライアル期間が終了しました。\r\n{0}での開発を続行するには、このデバイスで{0}の正式な開発者ライセンスを有効化してください。\r\n*このデバイス*にライセンスが有効化されていることを確認されている場合は、トラブルシューティングの手順について<ドキュメントを参照してください>(リンク先は対応するライセンス関連ドキュメント)。"},
			{"DialogHeader_Runtime_Expired", "{0}のトライアル期間が終了しました。\r\nアプリケーションの実行を終了します。"},
			{"DialogBody_Runtime_Expired", "このアプリケーションは有効期限が切れた{0}のトライアルライセンスでビルドされています。\r\n{0}での開発およびこのアプリケーションの利用を続行するには、ビルドマシンで{0}の正式な開発者ライセンスを有効化し、アプリケーションをリビルドしてください。\r\n正式なライセンスでビルドされたアプリケーションでは、このダイアログは表示*されません*。\r\n*このアプリケーションをビルドしたデバイス*にライセンスが有効化されていることを確認されている場合は、トラブルシューティングの手順について<ドキュメントを参照してください>(リンク先は対応するライセンス関連ドキュメント)。"},
			{"Label_Details", "詳細"},
			{"Label_OK", "OK"},
			{"Label_About", "バージョン情報"},
			{"LinkDoc", "ドキュメント"},
			{"LinkDocUrl", ""},
			{"LinkFAQ", "ライセンスFAQ"},
			{"LinkFAQUrl", ""},
			{"LinkPurchase", "ライセンスを購入"},
			{"LinkPurchaseUrl", "https://developer.vendor.example/pricing"},
			{"LinkContact", "営業に問い合わせ"},
			{"LinkContactUrl", "https://developer.vendor.example/contact"},
			{"LinkTool", "ライセンスツールを実行"},
			{"DialogDetails", "アセンブリ名: {0}\r\nアセンブリバージョン: {1}\r\nビルドマシン: {2}\r\nビルド日: {3:d}\r\nシリアルキー: {4}"},
		};

		/// <summary>
		/// Chinese table, selected for LicenseRegion.China, with the same keys and placeholder
		/// numbering as the English table.
		/// </summary>
		internal static readonly Dictionary<string, string> _StringTable_ZH = new Dictionary<string, string>
		{
			{"DialogTitle", "关于授权码"},
			{"DialogHeader_Design_No", "未找到 {0} 授权码。\r\n需要开发者授权许可。"},
			{"DialogBody_Design_No", $"请在此设备上激活 {{0}} 开发授权，以继续使用 {{0}}。\r\n准备好授权码后，请点击下方的“运行授权码工具”按钮并按照步骤激活。\r\n如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系<技术支持与服务>(https://support.vendor-cn.example/support)以协助排查故障。"},
			{"DialogHeader_Runtime_No", "未找到 {0} 授权码。\r\n应用程序执行已终止。"},
			{"DialogBody_Runtime_No", $"在应用程序中找不到 {{0}} 的授权码。\r\n请在执行编译的设备上激活正式的 {{0}} 授权码，然后重新编译此项目以继续使用 {{0}}。\r\n如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系<技术支持与服务>(https://support.vendor-cn.example/support)以协助排查故障。"},
			{"DialogHeader_Design_Trial", "{0} 试用版。\r\n您的试用期间还剩 {1} 天。"},
			{"DialogBody_Design_Trial", $"此设备包含 {{0}} 的试用授权码。\r\n若要在试用期间结束后继续使用 {{0}} 进行开发，请在此设备上激活正式的 {{0}} 开发者授权码。\r\n在拥有正式授权码的设备上*不会*显示此对话框。"},
			{"DialogHeader_Runtime_Trial", "应用程序使用 {0} 试用授权码生成。\r\n应用程序将在 {1} 天后无法运行。"},
			{"DialogBody_Runtime_Trial", "此应用程序是使用 {0} 的试用授权码生成的。\r\n若要在试用期间结束后继续使用 {0} 开发和运行此应用程序，请在执行编译的设备上激活正式的 {0} 授权码并重新生成应用程序。\r\n在使用正式授权码生成的应用程序中*不会*显示此对话框。"},
			{"DialogHeader_Design_Valid", "{0} 授权码有效。"},
			{"DialogBody_Design_Valid", "此设备包含有效的 {0} 授权码。\r\n您可以无限制地继续使用 {0} 进行开发。"},
			{"DialogHeader_Runtime_Valid", $"应用程序使用有效的 {{0}} 授权码生成。\r\n"},
			{"DialogBody_Runtime_Valid", $"此应用程序是使用有效的 {{0}} 授权码生成的。\r\n如果您仍然遇到授权问题，请联系<技术支持与服务>(https://support.vendor-cn.example/support)以协助排查故障。"},
			{"DialogHeader_Design_Expired", "{0} 试用期间已结束。\r\n需要开发者授权许可。"},
			{"DialogBody_Design_Expired", $"您的 {{0}} 试用期间已结束。\r\n要继续使用 {{0}} 进行开发，请在此设备上激活正式的 {{0}} 开发者授权码。\r\n如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系<技术支持与服务>(https://support.vendor-cn.example/support)以协助排查故障。"},
			{"DialogHeader_Runtime_Expired", "{0} 试用期间已结束。\r\n应用程序执行已终止。"},
			{"DialogBody_Runtime_Expired", $"此应用程序是使用已过期的 {{0}} 试用授权码生成的。\r\n要继续使用 {{0}} 开发和运行此应用程序，请在编译设备上激正式的 {{0}} 开发者授权码并重新生成应用程序。\r\n在使用正式授权码生成的应用程序中*不会*显示此对话框。\r\n如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系<技术支持与服务>(https://support.vendor-cn.example/support)以协助排查故障。"},
			{"Label_Details", "详细信息"},
			{"Label_OK", "确定"},
			{"Label_About", "关于"},
			{"LinkDoc", "文档"},
			{"LinkDocUrl", ""},
			{"LinkFAQ", "授权常见问题"},
			{"LinkFAQUrl", ""},
			{"LinkPurchase", "购买授权码"},
			{"LinkPurchaseUrl", "https://support.vendor-cn.example/support#goumaizixun"},
			{"LinkContact", "联系销售"},
			{"LinkContactUrl", "https://support.vendor-cn.example/support#goumaizixun"},
			{"LinkTool", "运行授权码工具"},
			{"DialogDetails", "程序集名称: {0}\r\n程序集版本: {1}\r\n编译设备: {2}\r\n生成日期: {3:d}\r\n授权码: {4}"},
		};

		/// <summary>
		/// Read on every GetString call, so the table is chosen at lookup time, not at
		/// construction.
		/// </summary>
		private LicenseRegion _location;
		/// <summary>
		/// Only the LicenseState constructor sets this; the explicit-values constructor leaves it
		/// null.
		/// </summary>
		private LicenseState _state;
		private string _nameCode;
		/// <summary>
		/// True selects the Runtime_ header and body keys and suppresses the license tool link;
		/// false selects the Design_ keys and adds the tool link.
		/// </summary>
		private bool _design;
		private string _header;
		private LicenseType _type;
		private bool _isTrial;
		/// <summary>
		/// Supplies {1} in the trial headers; it is 0 when the state has no key.
		/// </summary>
		private int _daysRemaining;
		private string _assemblyName;
		private string _assemblyVersion;
		private string _buildMachine;
		/// <summary>
		/// Falls back to the current UTC time when the state's key is not a Key.
		/// </summary>
		private DateTimeOffset _buildDate;
		private string _serialKey;

		// Builds the resource from a license state.
		internal LicenseResource(LicenseRegion location, LicenseState state)
		{
			_location = location;
			_state = state;
			_design = state._designed;
			_nameCode = state._internalProductCode;
			// GetExecutingAssembly returns the assembly containing this class, not the
			// application's entry assembly; a null name or version becomes an empty string.
			_assemblyName = Assembly.GetExecutingAssembly().GetName().Name ?? string.Empty;
			_assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version?.ToString() ?? string.Empty;
			// The as-cast yields null for a key of any other type, so the build machine becomes
			// empty and the next line uses the current time.
			_buildMachine = (state._key as Key)?.BuildLocation ?? string.Empty;
			_buildDate = (state._key as Key)?.BuildDate ?? DateTimeOffset.UtcNow;
			_serialKey = state.LicenseKey;
			_header = state._source;
			_type = state._liceType;
			_isTrial = state._isTrial;
			// With no key at all, the days remaining is 0, so a trial header would read 0 days.
			_daysRemaining = state._key?.DaysRemaining ?? 0;
		}

		// Builds the resource from explicit values.
		internal LicenseResource(LicenseRegion location, string code, bool design, string header, LicenseType type, bool isTrial, int daysRemaining, string assemblyName, string assemblyVersion, string buildMachine, DateTimeOffset buildDate, string serialKey)
		{
			// This constructor never assigns _state, so _State returns null for resources built
			// this way.
			_location = location;
			_nameCode = code;
			_design = design;
			_header = header;
			_type = type;
			_isTrial = isTrial;
			_daysRemaining = daysRemaining;
			_assemblyName = assemblyName;
			_assemblyVersion = assemblyVersion;
			_buildMachine = buildMachine;
			_buildDate = buildDate;
			_serialKey = serialKey;
		}

		#region Custom properties
		// Region that selects the string table.
		internal LicenseRegion _Location
		{
			get { return _location; }
			private set { _location = value; }
		}

		// License state this resource was built from.
		internal LicenseState _State
		{
			get { return _state; }
			private set { _state = value; }
		}

		// Internal name for the controlled product.
		internal string _NameCode
		{
			get { return _nameCode; }
			private set { _nameCode = value; }
		}

		// Mode flag; when false the design-time texts and the license tool are shown.
		internal bool _Design
		{
			get { return _design; }
			private set { _design = value; }
		}

		// Header taken from the license state.
		internal string _Header
		{
			get { return _header; }
			private set { _header = value; }
		}

		// Type of condition detected - Trial, Expired, Valid, NoValid
		internal LicenseType _Type
		{
			get { return _type; }
			private set { _type = value; }
		}

		// Indicates that trial is in effect
		internal bool _IsTrial
		{
			get { return _isTrial; }
			private set { _isTrial = value; }
		}

		// Indicates the number of days left in a trial period
		internal int _DaysRemaining
		{
			get { return _daysRemaining; }
			private set { _daysRemaining = value; }
		}

		// Name of the executing assembly.
		internal string _AssemblyName
		{
			get { return _assemblyName; }
			private set { _assemblyName = value; }
		}

		// Version of the executing assembly.
		internal string _AssemblyVersion
		{
			get { return _assemblyVersion; }
			private set { _assemblyVersion = value; }
		}

		// Machine where the assembly with this licensed package was built.
		internal string _BuildMachine
		{
			get { return _buildMachine; }
			private set { _buildMachine = value; }
		}

		// Reported date on which assembly with this licensed package was built.
		internal DateTimeOffset _BuildDate
		{
			get { return _buildDate; }
			private set { _buildDate = value; }
		}

		// Serial number applicable to the controlled product.
		internal string _SerialKey
		{
			get { return _serialKey; }
			private set { _serialKey = value; }
		}
		#endregion

		#region Content getters

		/// <summary>
		/// The title has no placeholders, so the single-argument overload is used and no formatting
		/// is attempted.
		/// </summary>
		internal string GetDialogTitle()
		{
			return GetString("DialogTitle");
		}

		internal string GetDialogHeader()
		{
			// NoLicense and NoValidLicense share the "No" texts, TrialEnded and Expired share the
			// "Expired" texts, and Valid splits on the trial flag. For example, Valid, trial,
			// _Design false and 5 days select DialogHeader_Design_Trial and produce "{code} Trial
			// Version." followed by "You have 5 days left…". Any other type yields an empty
			// string.
			string nameCode = _NameCode;
			bool design = _Design;
			LicenseType type = _Type;
			bool isTrial = _IsTrial;
			string resource = string.Empty;

			switch (type)
			{
				case LicenseType.NoLicense:
				case LicenseType.NoValidLicense:
					resource = design ? GetString("DialogHeader_Runtime_No", nameCode) : GetString("DialogHeader_Design_No", nameCode);
					break;
				case LicenseType.TrialEnded:
				case LicenseType.Expired:
					resource = design ? GetString("DialogHeader_Runtime_Expired", nameCode) : GetString("DialogHeader_Design_Expired", nameCode);
					break;
				case LicenseType.Valid:
					if (isTrial)
					{
						// Only the trial headers receive _DaysRemaining, because only they contain
						// a {1} placeholder.
						resource = design ? GetString("DialogHeader_Runtime_Trial", nameCode, _DaysRemaining) : GetString("DialogHeader_Design_Trial", nameCode, _DaysRemaining);
					}
					else
					{
						resource = design ? GetString("DialogHeader_Runtime_Valid", nameCode) : GetString("DialogHeader_Design_Valid", nameCode);
					}
					break;
				default:
					resource = string.Empty;
					break;
			}
			return resource;
		}

		/// <summary>
		/// Uses the same selection as GetDialogHeader but with body keys. The chosen text is passed
		/// through ParseString, so an unlisted type's empty string becomes an empty list.
		/// </summary>
		internal List<Content> GetContents()
		{
			string nameCode = _NameCode;
			bool design = _Design;
			LicenseType type = _Type;
			bool isTrial = _IsTrial;
			string resource = string.Empty;

			switch (type)
			{
				case LicenseType.NoLicense: // No license
				case LicenseType.NoValidLicense: // No valid license
					resource = design ? GetString("DialogBody_Runtime_No", nameCode) : GetString("DialogBody_Design_No", nameCode);
					break;
				case LicenseType.TrialEnded: // Trial period ended
				case LicenseType.Expired: // License expired
					resource = design ? GetString("DialogBody_Runtime_Expired", nameCode) : GetString("DialogBody_Design_Expired", nameCode);
					break;
				case LicenseType.Valid:
					if (isTrial)
					{
						// Trial bodies get only the product code, because their texts use {0}
						// alone.
						resource = design ? GetString("DialogBody_Runtime_Trial", nameCode) : GetString("DialogBody_Design_Trial", nameCode);
					}
					else
					{
						resource = design ? GetString("DialogBody_Runtime_Valid", nameCode) : GetString("DialogBody_Design_Valid", nameCode);
					}
					break;
				default:
					resource = string.Empty;
					break;
			}
			return ParseString(resource);
		}

		// Links shown in the dialog.
		internal IEnumerable<Link> GetLinks()
		{
			// Documentation during a trial
			if (_Type == LicenseType.Valid && _IsTrial)
			{
				// GetLinks is an iterator, so nothing is built until it is enumerated, and each
				// enumeration rereads _Type, _IsTrial and _Design. Each URL lookup sits inside its
				// lambda and runs only when the link's action is invoked. The sequence holds three
				// links, plus one for a valid trial and one when _Design is false.
				yield return new Link(GetString("LinkDoc"), () => OpenBrowser(GetString("LinkDocUrl")));
			}

			// FAQ
			yield return new Link(GetString("LinkFAQ"), () => OpenBrowser(GetString("LinkFAQUrl")));

			// Contact links
			yield return new Link(GetString("LinkPurchase"), () => OpenBrowser(GetString("LinkPurchaseUrl")));
			// Purchase and contact links are yielded for every license type and mode.
			yield return new Link(GetString("LinkContact"), () => OpenBrowser(GetString("LinkContactUrl")));

			// Tool
			if (!_Design)
			{
				// The tool entry is passed a method group as its action, not a browser call, and
				// appears only when _Design is false.
				yield return new Link(GetString("LinkTool"), SA._LaunchKeyRing);
			}
		}

		/// <summary>
		/// Opens the URL with the system handler and swallows any exception, so a failed launch
		/// never reaches the dialog code that invoked the link.
		/// </summary>
		private static void OpenBrowser(string url)
		{
			try
			{
				// UseShellExecute set to true lets the operating system resolve the URL to its
				// default handler. Without it, .NET Core would try to run the URL as an
				// executable.
				Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
			}
			catch
			{
				// Do nothing
			}
		}

		// Label for the details section
		internal string GetDetailsLabel()
		{
			return GetString("Label_Details");
		}

		// Details content
		internal string GetDetails()
		{
			// The argument order must match the DialogDetails placeholders: {0} name, {1} version,
			// {2} build machine, {3} build date, {4} serial key.
			string assemblyName = _AssemblyName;
			string assemblyVersion = _AssemblyVersion;
			string buildMachine = _BuildMachine;
			DateTimeOffset buildDate = _BuildDate;
			string serialKey = _SerialKey;
			// "{3:d}" formats the DateTimeOffset with the current culture's short date pattern.
			return GetString("DialogDetails", assemblyName, assemblyVersion, buildMachine, buildDate, serialKey);
		}

		// Caption of the dialog action button
		internal string GetOKCaption()
		{
			return GetString("Label_OK");
		}

		// Message boxes and dialogs on different platforms use as a window caption
		internal string GetAboutCaption()
		{
			return GetString("Label_About");
		}

		// Caption of the license tool action
		internal string GetToolCaption()
		{
			return GetString("LinkTool");
		}

		#endregion

		#region Rendering helpers

		/// <summary>
		/// Resolution order is the regional table, then the English table, then the key itself. A
		/// missing key therefore surfaces as its own name instead of throwing.
		/// </summary>
		internal string GetString(string key)
		{
			string value = string.Empty;
			Dictionary<string, string> resource;
			// Any region other than China or Japan uses the English table.
			if (_Location == LicenseRegion.China)
			{
				resource = _StringTable_ZH; // China
			}
			else if (_Location == LicenseRegion.Japan)
			{
				resource = _StringTable_JA;
			}
			else
			{
				resource = _StringTable_EN; // Fallback
			}

			if (resource.TryGetValue(key, out value))
			{
				return value;
			}
			else if (_StringTable_EN.TryGetValue(key, out value))
			{
				return value; // Degrade gracefully
			}
			else
			{
				return key; // Last resort
			}
		}

		/// <summary>
		/// Placeholder text is resolved first, then formatted with the supplied values.
		/// </summary>
		internal string GetString(string key, params object[] values)
		{
			string value = GetString(key);
			try
			{
				// string.Format throws FormatException when a placeholder index exceeds the number
				// of values, for example "{1}" with one argument. It also throws on an unmatched
				// brace.
				return string.Format(value, values);
			}
			catch
			{
				// On any formatting failure, the bare key is returned rather than unformatted
				// text.
				return key; // Last resort
			}
		}

		/// <summary>
		/// Splits text into ordered Content segments, each holding its text, a bold flag and a link
		/// URL, which is empty for plain and bold segments. Text with no markup returns one plain
		/// segment, and empty text returns an empty list.
		/// </summary>
		private static List<Content> ParseString(string text)
		{
			List<Content> contents = new List<Content>();
			// Matches "[label](url)" or "*text*". The lazy quantifiers stop at the first closing
			// bracket, parenthesis or asterisk. Because "." excludes newline, a span cannot cross
			// a "\n".
			string regexPattern = @"(\[.*?\]\(.*?\)|\*.*?\*)";
			MatchCollection matches = Regex.Matches(text, regexPattern);
			int currentIndex = 0;

			foreach (Match match in matches)
			{
				if (match.Index > currentIndex)
				{
					// Emits the plain text lying between the previous match and this one.
					contents.Add(new Content(text.Substring(currentIndex, match.Index - currentIndex), false, ""));
				}

				string matchedText = match.Value;
				if (matchedText.StartsWith("[") && matchedText.Contains("]("))
				{
					int endOfText = matchedText.IndexOf(']');
					int startOfLink = matchedText.IndexOf('(');
					string referenceText = matchedText.Substring(1, endOfText - 1);
					string linkUrl = matchedText.Substring(startOfLink + 1, matchedText.Length - startOfLink - 2);
					contents.Add(new Content(referenceText, false, linkUrl));
				}
				else if (matchedText.StartsWith("*") && matchedText.EndsWith("*"))
				{
					// For "*on this device*", the outer asterisks are stripped, giving a bold
					// segment "on this device".
					string boldText = matchedText.Substring(1, matchedText.Length - 2);
					contents.Add(new Content(boldText, true, ""));
				}

				// Advances past the match so the next gap, or the trailing text, starts right
				// after it.
				currentIndex = match.Index + match.Length;
			}

			// Emits any text after the last match. For "Activate *now* here", the segments are
			// "Activate ", bold "now", and " here".
			if (currentIndex < text.Length)
			{
				contents.Add(new Content(text.Substring(currentIndex), false, ""));
			}

			return contents;
		}
		#endregion
	}
}
