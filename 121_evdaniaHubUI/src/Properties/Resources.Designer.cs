namespace evdania.Hub.UI.Properties
{
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
    // mit der Option /str erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
#pragma warning disable CS1591
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("evdania.Hub.UI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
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
        
        public static string ApplicationView_Header_AvailableProducts {
            get {
                return ResourceManager.GetString("ApplicationView_Header_AvailableProducts", resourceCulture);
            }
        }
        
        public static string ApplicationView_Header_InstalledProducts {
            get {
                return ResourceManager.GetString("ApplicationView_Header_InstalledProducts", resourceCulture);
            }
        }
        public static string ButtonText_Copy {
            get {
                return ResourceManager.GetString("ButtonText_Copy", resourceCulture);
            }
        }
        
        public static string ButtonText_Save {
            get {
                return ResourceManager.GetString("ButtonText_Save", resourceCulture);
            }
        }
        
        public static string CheckBox_Content {
            get {
                return ResourceManager.GetString("CheckBox.Content", resourceCulture);
            }
        }
        
        public static string Desc_Action {
            get {
                return ResourceManager.GetString("Desc_Action", resourceCulture);
            }
        }
        
        public static string Desc_AutoStart_NotSet {
            get {
                return ResourceManager.GetString("Desc_AutoStart_NotSet", resourceCulture);
            }
        }
        
        public static string Desc_CheckDownload {
            get {
                return ResourceManager.GetString("Desc_CheckDownload", resourceCulture);
            }
        }
        
        public static string Desc_Download_Cancel {
            get {
                return ResourceManager.GetString("Desc_Download_Cancel", resourceCulture);
            }
        }
        
        public static string Desc_Download_Error {
            get {
                return ResourceManager.GetString("Desc_Download_Error", resourceCulture);
            }
        }
        
        public static string Desc_Download_Fail {
            get {
                return ResourceManager.GetString("Desc_Download_Fail", resourceCulture);
            }
        }
        
        public static string Desc_Download_Success {
            get {
                return ResourceManager.GetString("Desc_Download_Success", resourceCulture);
            }
        }
        
        public static string Desc_ExePath_NotDetermined {
            get {
                return ResourceManager.GetString("Desc_ExePath_NotDetermined", resourceCulture);
            }
        }
        
        public static string Desc_ExePath_NotFound {
            get {
                return ResourceManager.GetString("Desc_ExePath_NotFound", resourceCulture);
            }
        }
        
        public static string Desc_ExePath_PathNull {
            get {
                return ResourceManager.GetString("Desc_ExePath_PathNull", resourceCulture);
            }
        }
        
        public static string Desc_Install {
            get {
                return ResourceManager.GetString("Desc_Install", resourceCulture);
            }
        }
        
        public static string Desc_Install_Failed {
            get {
                return ResourceManager.GetString("Desc_Install_Failed", resourceCulture);
            }
        }
        
        public static string Desc_Install_FailedAdminRights {
            get {
                return ResourceManager.GetString("Desc_Install_FailedAdminRights", resourceCulture);
            }
        }
        
        public static string Desc_Install_FailedNoSetupExeFound {
            get {
                return ResourceManager.GetString("Desc_Install_FailedNoSetupExeFound", resourceCulture);
            }
        }
        
        public static string Desc_Install_FailedUnknownError {
            get {
                return ResourceManager.GetString("Desc_Install_FailedUnknownError", resourceCulture);
            }
        }
        
        public static string Desc_InstallFail_UnexpectedError {
            get {
                return ResourceManager.GetString("Desc_InstallFail_UnexpectedError", resourceCulture);
            }
        }
        
        public static string Desc_InstallFail_UpdateDtoNull {
            get {
                return ResourceManager.GetString("Desc_InstallFail_UpdateDtoNull", resourceCulture);
            }
        }
        
        public static string Desc_InstallFailed {
            get {
                return ResourceManager.GetString("Desc_InstallFailed", resourceCulture);
            }
        }
        
        public static string Desc_InstallService_DownloadFileFormatNotSupported {
            get {
                return ResourceManager.GetString("Desc_InstallService_DownloadFileFormatNotSupported", resourceCulture);
            }
        }
        
        public static string Desc_Language {
            get {
                return ResourceManager.GetString("Desc_Language", resourceCulture);
            }
        }
        
        public static string Dialog_Caption_LogFile {
            get {
                return ResourceManager.GetString("Dialog_Caption_LogFile", resourceCulture);
            }
        }
        
        public static string Dialog_Heading_LogFile {
            get {
                return ResourceManager.GetString("Dialog_Heading_LogFile", resourceCulture);
            }
        }
        
        public static string FileDoesntExist {
            get {
                return ResourceManager.GetString("FileDoesntExist", resourceCulture);
            }
        }
        
        public static string FirstStart_Close_Button_ToolTip {
            get {
                return ResourceManager.GetString("FirstStart_Close_Button_ToolTip", resourceCulture);
            }
        }
        
        public static string FirstStartView_Button_CloseSettings {
            get {
                return ResourceManager.GetString("FirstStartView_Button_CloseSettings", resourceCulture);
            }
        }
        
        public static string FirstStartView_Button_TestSettings {
            get {
                return ResourceManager.GetString("FirstStartView_Button_TestSettings", resourceCulture);
            }
        }
        
        public static string FirstStartView_Header_ConnectionState {
            get {
                return ResourceManager.GetString("FirstStartView_Header_ConnectionState", resourceCulture);
            }
        }
        
        public static string FirstStartView_Hyperlink_MoreInformation {
            get {
                return ResourceManager.GetString("FirstStartView_Hyperlink_MoreInformation", resourceCulture);
            }
        }
        
        public static string FirstStartView_Text_CloseSettings {
            get {
                return ResourceManager.GetString("FirstStartView_Text_CloseSettings", resourceCulture);
            }
        }
        
        public static string FirstStartView_Text_InternetConnection {
            get {
                return ResourceManager.GetString("FirstStartView_Text_InternetConnection", resourceCulture);
            }
        }
        
        public static string FirstStartView_Text_InternetConnection_SystemProxy {
            get {
                return ResourceManager.GetString("FirstStartView_Text_InternetConnection_SystemProxy", resourceCulture);
            }
        }
        
        public static string FirstStartView_Text_Introduction {
            get {
                return ResourceManager.GetString("FirstStartView_Text_Introduction", resourceCulture);
            }
        }
        
        public static string FirstStartView_Text_NoInternetConnection {
            get {
                return ResourceManager.GetString("FirstStartView_Text_NoInternetConnection", resourceCulture);
            }
        }
        
        public static string FirstStartView_Text_Settings {
            get {
                return ResourceManager.GetString("FirstStartView_Text_Settings", resourceCulture);
            }
        }
        
        public static string FirstStartView_Text_TestingConnection {
            get {
                return ResourceManager.GetString("FirstStartView_Text_TestingConnection", resourceCulture);
            }
        }
        
        public static string GreaterThanAttribute_IsValid_GreaterThanValRuleFailure {
            get {
                return ResourceManager.GetString("GreaterThanAttribute_IsValid_GreaterThanValRuleFailure", resourceCulture);
            }
        }
        
        public static string Headline_Action {
            get {
                return ResourceManager.GetString("Headline_Action", resourceCulture);
            }
        }
        
        public static string Headline_Autostart {
            get {
                return ResourceManager.GetString("Headline_Autostart", resourceCulture);
            }
        }
        
        public static string Headline_Download {
            get {
                return ResourceManager.GetString("Headline_Download", resourceCulture);
            }
        }
        
        public static string Headline_ExePath {
            get {
                return ResourceManager.GetString("Headline_ExePath", resourceCulture);
            }
        }
        
        public static string Headline_Install {
            get {
                return ResourceManager.GetString("Headline_Install", resourceCulture);
            }
        }
        
        public static string Headline_Language {
            get {
                return ResourceManager.GetString("Headline_Language", resourceCulture);
            }
        }
        
        public static string HubDataService_CheckForUpdates_DownloadUpdate {
            get {
                return ResourceManager.GetString("HubDataService_CheckForUpdates_DownloadUpdate", resourceCulture);
            }
        }
        
        public static string HubDataService_CheckForUpdates_Install {
            get {
                return ResourceManager.GetString("HubDataService_CheckForUpdates_Install", resourceCulture);
            }
        }
        
        public static string HubDataService_CheckForUpdates_NewVersion {
            get {
                return ResourceManager.GetString("HubDataService_CheckForUpdates_NewVersion", resourceCulture);
            }
        }

    public static string HubDataService_CheckForUpdates_StartUpdate
    {
      get { return ResourceManager.GetString("HubDataService_CheckForUpdates_StartUpdate", resourceCulture); }
    }

    public static string HubDataService_CheckForUpdates_WhatsNewLinkFeature
    {
      get { return ResourceManager.GetString("HubDataService_CheckForUpdates_WhatsNewLinkFeature", resourceCulture); }
    }

    public static string HubDataService_ExcecuteEvdaniaApp_ExceptionHeading
    {
      get { return ResourceManager.GetString("HubDataService_ExcecuteEvdaniaApp_ExceptionHeading", resourceCulture); }
    }

    public static string HubDataService_GetVideoTourAction_ExDlgCaption
    {
      get { return ResourceManager.GetString("HubDataService_GetVideoTourAction_ExDlgCaption", resourceCulture); }
    }

    public static string HubDataService_GetVideoTourAction_ExDlgHeading
    {
      get { return ResourceManager.GetString("HubDataService_GetVideoTourAction_ExDlgHeading", resourceCulture); }
    }

    public static string HubDataService_GetVideoTourAction_ExDlgText
    {
      get { return ResourceManager.GetString("HubDataService_GetVideoTourAction_ExDlgText", resourceCulture); }
    }

    public static string HubDataService_MapToProductViewModel_BiddingRequestButton
    {
      get { return ResourceManager.GetString("HubDataService_MapToProductViewModel_BiddingRequestButton", resourceCulture); }
    }

    public static string HubDataService_MapToProductViewModel_DownloadAndInstall
    {
      get { return ResourceManager.GetString("HubDataService_MapToProductViewModel_DownloadAndInstall", resourceCulture); }
    }

    public static string HubDataService_MapToProductViewModel_FirstBiddingRequest
    {
      get { return ResourceManager.GetString("HubDataService_MapToProductViewModel_FirstBiddingRequest", resourceCulture); }
    }

    public static string HubDataService_MapToProductViewModel_OpenYouTube
    {
      get { return ResourceManager.GetString("HubDataService_MapToProductViewModel_OpenYouTube", resourceCulture); }
    }

    public static string HubDataService_MapToProductViewModel_ProductSite
    {
      get { return ResourceManager.GetString("HubDataService_MapToProductViewModel_ProductSite", resourceCulture); }
    }

    public static string HubDataService_MapToProductViewModel_ShowChangelog
    {
      get { return ResourceManager.GetString("HubDataService_MapToProductViewModel_ShowChangelog", resourceCulture); }
    }

    public static string HubDataService_MapToProductViewModel_ShowDetailsNewMajor
    {
      get { return ResourceManager.GetString("HubDataService_MapToProductViewModel_ShowDetailsNewMajor", resourceCulture); }
    }

    public static string HubDataService_MapToProductViewModel_StartInstalledProduct
    {
      get { return ResourceManager.GetString("HubDataService_MapToProductViewModel_StartInstalledProduct", resourceCulture); }
    }

    public static string HubDataService_MapToProductViewModel_TourButtonText
    {
      get { return ResourceManager.GetString("HubDataService_MapToProductViewModel_TourButtonText", resourceCulture); }
    }

    public static string HubDataService_StartSelectedProduct_Button_Text
    {
      get { return ResourceManager.GetString("HubDataService_StartSelectedProduct_Button_Text", resourceCulture); }
    }

    public static string HubProductView_CancelDownloadButtonText
    {
      get { return ResourceManager.GetString("HubProductView_CancelDownloadButtonText", resourceCulture); }
    }

    public static string InstallationResult_Header_Failed
    {
      get { return ResourceManager.GetString("InstallationResult_Header_Failed", resourceCulture); }
    }

    public static string InstallationResult_Header_Success
    {
      get { return ResourceManager.GetString("InstallationResult_Header_Success", resourceCulture); }
    }

    public static string InstallationResult_Text_Default
    {
      get { return ResourceManager.GetString("InstallationResult_Text_Default", resourceCulture); }
    }

    public static string InstallationResult_Text_FileNotFound
    {
      get { return ResourceManager.GetString("InstallationResult_Text_FileNotFound", resourceCulture); }
    }

    public static string InstallationResult_Text_InstallationCheckFailed
    {
      get { return ResourceManager.GetString("InstallationResult_Text_InstallationCheckFailed", resourceCulture); }
    }

    public static string InstallationResult_Text_IsNotAdmin
    {
      get { return ResourceManager.GetString("InstallationResult_Text_IsNotAdmin", resourceCulture); }
    }

    public static string InstallationResult_Text_ProcessStartFailed
    {
      get { return ResourceManager.GetString("InstallationResult_Text_ProcessStartFailed", resourceCulture); }
    }

    public static string InstallationResult_Text_ProcessUnexpectedError
    {
      get { return ResourceManager.GetString("InstallationResult_Text_ProcessUnexpectedError", resourceCulture); }
    }

    public static string InstallationResult_Text_Success
    {
      get { return ResourceManager.GetString("InstallationResult_Text_Success", resourceCulture); }
    }

    public static string InstallationResult_Text_RebootRequired
    {
      get { return ResourceManager.GetString("InstallationResult_Text_RebootRequired", resourceCulture); }
    }

    public static string InstallationResult_Text_UnexpectedError
    {
      get { return ResourceManager.GetString("InstallationResult_Text_UnexpectedError", resourceCulture); }
    }

    public static string InstallationResult_Text_UnknownError
    {
      get { return ResourceManager.GetString("InstallationResult_Text_UnknownError", resourceCulture); }
    }

    public static string InstallService_Install_Fail_NoAdminRights
    {
      get { return ResourceManager.GetString("InstallService_Install_Fail_NoAdminRights", resourceCulture); }
    }

    public static string InstallService_Install_MailTextAdmin
    {
      get { return ResourceManager.GetString("InstallService_Install_MailTextAdmin", resourceCulture); }
    }

    public static string EvdaniaHubProductViewModel_DeleteTempFileAndResetText
    {
      get { return ResourceManager.GetString("EvdaniaHubProductViewModel_DeleteTempFileAndResetText", resourceCulture); }
    }

    public static string EvdaniaHubProductViewModel_DownloadAndInstall_Desc_CancelByUser
    {
      get { return ResourceManager.GetString("EvdaniaHubProductViewModel_DownloadAndInstall_Desc_CancelByUser", resourceCulture); }
    }

    public static string EvdaniaHubProductViewModel_DownloadAndInstall_Desc_DownloadAndInstall
    {
      get { return ResourceManager.GetString("EvdaniaHubProductViewModel_DownloadAndInstall_Desc_DownloadAndInstall", resourceCulture); }
    }

    public static string EvdaniaHubProductViewModel_DownloadAndInstall_Heading_CancelByUser
    {
      get { return ResourceManager.GetString("EvdaniaHubProductViewModel_DownloadAndInstall_Heading_CancelByUser", resourceCulture); }
    }

    public static string EvdaniaHubProductViewModel_DownloadAndInstall_Heading_DownloadAndInstall
    {
      get { return ResourceManager.GetString("EvdaniaHubProductViewModel_DownloadAndInstall_Heading_DownloadAndInstall", resourceCulture); }
    }

    public static string EvdaniaHubProductViewModel_DownloadAndInstall_Headline_DownloadAndInstall
    {
      get { return ResourceManager.GetString("EvdaniaHubProductViewModel_DownloadAndInstall_Headline_DownloadAndInstall", resourceCulture); }
    }

    public static string EvdaniaHubProductViewModel_DownloadAndInstall_ProgressDescription
    {
      get { return ResourceManager.GetString("EvdaniaHubProductViewModel_DownloadAndInstall_ProgressDescription", resourceCulture); }
    }

    public static string EvdaniaHubProductViewModel_InitializeCommands_LinkExDlgCaption
    {
      get { return ResourceManager.GetString("EvdaniaHubProductViewModel_InitializeCommands_LinkExDlgCaption", resourceCulture); }
    }

    public static string EvdaniaHubProductViewModel_InitializeCommands_LinkExDlgHeading
    {
      get { return ResourceManager.GetString("EvdaniaHubProductViewModel_InitializeCommands_LinkExDlgHeading", resourceCulture); }
    }

    public static string EvdaniaHubProductViewModel_InitializeCommands_LinkExDlgMessage
    {
      get { return ResourceManager.GetString("EvdaniaHubProductViewModel_InitializeCommands_LinkExDlgMessage", resourceCulture); }
    }

    public static string EvdaniaHubProductViewModel_Install_SaveFileDialogFilter
    {
      get { return ResourceManager.GetString("EvdaniaHubProductViewModel_Install_SaveFileDialogFilter", resourceCulture); }
    }

    public static string EvdaniaHubProductViewModel_OpenBiddingForm_Caption
    {
      get { return ResourceManager.GetString("EvdaniaHubProductViewModel_OpenBiddingForm_Caption", resourceCulture); }
    }

    public static string EvdaniaHubProductViewModel_OpenBiddingForm_Heading
    {
      get { return ResourceManager.GetString("EvdaniaHubProductViewModel_OpenBiddingForm_Heading", resourceCulture); }
    }

    public static string EvdaniaHubProductViewModel_OpenBiddingForm_Text
    {
      get { return ResourceManager.GetString("EvdaniaHubProductViewModel_OpenBiddingForm_Text", resourceCulture); }
    }

    public static string EvdaniaHubProductViewModel_OpenBiddingForm_UriCopyButton
    {
      get { return ResourceManager.GetString("EvdaniaHubProductViewModel_OpenBiddingForm_UriCopyButton", resourceCulture); }
    }

    public static string EvdaniaHubProductViewModel_OpenProductSite_Headline
    {
      get { return ResourceManager.GetString("EvdaniaHubProductViewModel_OpenProductSite_Headline", resourceCulture); }
    }

    public static string EvdaniaHubProductViewModel_OpenProductSite_Message
    {
      get { return ResourceManager.GetString("EvdaniaHubProductViewModel_OpenProductSite_Message", resourceCulture); }
    }

    public static string EvdaniaHubProductViewModel_OpenProductSite_Title
    {
      get { return ResourceManager.GetString("EvdaniaHubProductViewModel_OpenProductSite_Title", resourceCulture); }
    }

    public static string LogFileFolderNotFound
    {
      get { return ResourceManager.GetString("LogFileFolderNotFound", resourceCulture); }
    }

    public static string MainView_Footer_PrivacyLink
    {
      get { return ResourceManager.GetString("MainView_Footer_PrivacyLink", resourceCulture); }
    }

    public static string MainView_Tabs_AppHeader
    {
      get { return ResourceManager.GetString("MainView_Tabs_AppHeader", resourceCulture); }
    }

    public static string MainView_Tabs_ContactHeader
    {
      get { return ResourceManager.GetString("MainView_Tabs_ContactHeader", resourceCulture); }
    }

    public static string MainView_Tabs_SettingsHeader
    {
      get { return ResourceManager.GetString("MainView_Tabs_SettingsHeader", resourceCulture); }
    }

    public static string MainView_Tabs_UpdateHeader
    {
      get { return ResourceManager.GetString("MainView_Tabs_UpdateHeader", resourceCulture); }
    }

    public static string MainView_TextBlock_EvdaniaContactInfo
    {
      get { return ResourceManager.GetString("MainView_TextBlock_EvdaniaContactInfo", resourceCulture); }
    }

    public static string MainView_Title
    {
      get { return ResourceManager.GetString("MainView_Title", resourceCulture); }
    }

    public static string MainView_Title_HelpButtonText
    {
      get { return ResourceManager.GetString("MainView_Title_HelpButtonText", resourceCulture); }
    }

    public static string MainViewModel_HandleMissingToastCacheRights_Caption
    {
      get { return ResourceManager.GetString("MainViewModel_HandleMissingToastCacheRights_Caption", resourceCulture); }
    }

    public static string MainViewModel_HandleMissingToastCacheRights_Failure_Caption
    {
      get { return ResourceManager.GetString("MainViewModel_HandleMissingToastCacheRights_Failure_Caption", resourceCulture); }
    }

    public static string MainViewModel_HandleMissingToastCacheRights_Failure_Heading
    {
      get { return ResourceManager.GetString("MainViewModel_HandleMissingToastCacheRights_Failure_Heading", resourceCulture); }
    }

    public static string MainViewModel_HandleMissingToastCacheRights_Failure_Message
    {
      get { return ResourceManager.GetString("MainViewModel_HandleMissingToastCacheRights_Failure_Message", resourceCulture); }
    }

    public static string MainViewModel_HandleMissingToastCacheRights_Header
    {
      get { return ResourceManager.GetString("MainViewModel_HandleMissingToastCacheRights_Header", resourceCulture); }
    }

    public static string MainViewModel_HandleMissingToastCacheRights_Message
    {
      get { return ResourceManager.GetString("MainViewModel_HandleMissingToastCacheRights_Message", resourceCulture); }
    }

    public static string MainViewModel_ShowUpdateInfo_Button_OpenSettings
    {
      get { return ResourceManager.GetString("MainViewModel_ShowUpdateInfo_Button_OpenSettings", resourceCulture); }
    }

    public static string MainViewModel_ShowUpdateInfo_Caption_UpdateInformation
    {
      get { return ResourceManager.GetString("MainViewModel_ShowUpdateInfo_Caption_UpdateInformation", resourceCulture); }
    }

    public static string MainViewModel_ShowUpdateInfo_Desc_UpdateInformationNotFound
    {
      get { return ResourceManager.GetString("MainViewModel_ShowUpdateInfo_Desc_UpdateInformationNotFound", resourceCulture); }
    }

    public static string MainViewModel_ShowUpdateInfo_Heading_UpdateInformationNotFound
    {
      get { return ResourceManager.GetString("MainViewModel_ShowUpdateInfo_Heading_UpdateInformationNotFound", resourceCulture); }
    }

    public static string MessageText_UpdateHere
    {
      get { return ResourceManager.GetString("MessageText_UpdateHere", resourceCulture); }
    }

    public static string MustBeUriAttribute_ValidationFailed
    {
      get { return ResourceManager.GetString("MustBeUriAttribute_ValidationFailed", resourceCulture); }
    }

    public static string NoFileInFolder
    {
      get { return ResourceManager.GetString("NoFileInFolder", resourceCulture); }
    }

    public static string ProductUpdateView_DownloadAndInstallButtonContent
    {
      get { return ResourceManager.GetString("ProductUpdateView_DownloadAndInstallButtonContent", resourceCulture); }
    }

    public static string ProductUpdateView_HeaderText1
    {
      get { return ResourceManager.GetString("ProductUpdateView_HeaderText1", resourceCulture); }
    }

    public static string ProductUpdateView_LaterButtonContent
    {
      get { return ResourceManager.GetString("ProductUpdateView_LaterButtonContent", resourceCulture); }
    }

    public static string ProductUpdateView_ShowMoreLinkText
    {
      get { return ResourceManager.GetString("ProductUpdateView_ShowMoreLinkText", resourceCulture); }
    }

    public static string ProductUpdateViewModel_ServiceUpdateDialog_Message
    {
      get { return ResourceManager.GetString("ProductUpdateViewModel_ServiceUpdateDialog_Message", resourceCulture); }
    }

    public static string ProductUpdateViewModel_ServiceUpdateDialog_Title
    {
      get { return ResourceManager.GetString("ProductUpdateViewModel_ServiceUpdateDialog_Title", resourceCulture); }
    }

    public static string SettingsView_Button_Logs
    {
      get { return ResourceManager.GetString("SettingsView_Button_Logs", resourceCulture); }
    }

    public static string SettingsView_Button_Save
    {
      get { return ResourceManager.GetString("SettingsView_Button_Save", resourceCulture); }
    }

    public static string SettingsView_CheckBox_AutomaticUpdates
    {
      get { return ResourceManager.GetString("SettingsView_CheckBox_AutomaticUpdates", resourceCulture); }
    }

    public static string SettingsView_CheckBox_NoProxy
    {
      get { return ResourceManager.GetString("SettingsView_CheckBox_NoProxy", resourceCulture); }
    }

    public static string SettingsView_CheckBox_Proxy
    {
      get { return ResourceManager.GetString("SettingsView_CheckBox_Proxy", resourceCulture); }
    }

    public static string SettingsView_CheckBox_SystemProxy
    {
      get { return ResourceManager.GetString("SettingsView_CheckBox_SystemProxy", resourceCulture); }
    }

    public static string SettingsView_ExpertSettings_ChannelTextWatermark
    {
      get { return ResourceManager.GetString("SettingsView_ExpertSettings_ChannelTextWatermark", resourceCulture); }
    }

    public static string SettingsView_ExpertSettings_ClearCacheButtonText
    {
      get { return ResourceManager.GetString("SettingsView_ExpertSettings_ClearCacheButtonText", resourceCulture); }
    }

    public static string SettingsView_ExpertSettings_Header
    {
      get { return ResourceManager.GetString("SettingsView_ExpertSettings_Header", resourceCulture); }
    }

    public static string SettingsView_ExpertSettings_HubApiTextWatermark
    {
      get { return ResourceManager.GetString("SettingsView_ExpertSettings_HubApiTextWatermark", resourceCulture); }
    }

    public static string SettingsView_Header_General
    {
      get { return ResourceManager.GetString("SettingsView_Header_General", resourceCulture); }
    }

    public static string SettingsView_Header_Proxy
    {
      get { return ResourceManager.GetString("SettingsView_Header_Proxy", resourceCulture); }
    }

    public static string SettingsView_LanguageCode
    {
      get { return ResourceManager.GetString("SettingsView_LanguageCode", resourceCulture); }
    }

    public static string SettingsView_ProxyPassword
    {
      get { return ResourceManager.GetString("SettingsView_ProxyPassword", resourceCulture); }
    }

    public static string SettingsView_ProxyPort
    {
      get { return ResourceManager.GetString("SettingsView_ProxyPort", resourceCulture); }
    }

    public static string SettingsView_ProxyURL
    {
      get { return ResourceManager.GetString("SettingsView_ProxyURL", resourceCulture); }
    }

    public static string SettingsView_ProxyUserName
    {
      get { return ResourceManager.GetString("SettingsView_ProxyUserName", resourceCulture); }
    }

    public static string SettingsView_SelfUpdate_Button_UpdateNow
    {
      get { return ResourceManager.GetString("SettingsView_SelfUpdate_Button_UpdateNow", resourceCulture); }
    }

    public static string SettingsView_SelfUpdate_Desc
    {
      get { return ResourceManager.GetString("SettingsView_SelfUpdate_Desc", resourceCulture); }
    }

    public static string SettingsView_SelfUpdate_Header
    {
      get { return ResourceManager.GetString("SettingsView_SelfUpdate_Header", resourceCulture); }
    }

    public static string SettingsView_ShowWindowOnAppStart
    {
      get { return ResourceManager.GetString("SettingsView_ShowWindowOnAppStart", resourceCulture); }
    }

    public static string SettingsView_Theme
    {
      get { return ResourceManager.GetString("SettingsView_Theme", resourceCulture); }
    }

    public static string SettingsView_Theme_Dark
    {
      get { return ResourceManager.GetString("SettingsView_Theme_Dark", resourceCulture); }
    }

    public static string SettingsView_Theme_Light
    {
      get { return ResourceManager.GetString("SettingsView_Theme_Light", resourceCulture); }
    }

    public static string SettingsView_Theme_System
    {
      get { return ResourceManager.GetString("SettingsView_Theme_System", resourceCulture); }
    }

    public static string SettingsViewModel_InstallSelfUpdate_MailText
    {
      get { return ResourceManager.GetString("SettingsViewModel_InstallSelfUpdate_MailText", resourceCulture); }
    }

    public static string SettingsViewModel_InstallUpdate_Caption_UpdateProcess
    {
      get { return ResourceManager.GetString("SettingsViewModel_InstallUpdate_Caption_UpdateProcess", resourceCulture); }
    }

    public static string SettingsViewModel_InstallUpdate_Heading_UpdateProcessFailed
    {
      get { return ResourceManager.GetString("SettingsViewModel_InstallUpdate_Heading_UpdateProcessFailed", resourceCulture); }
    }

    public static string SettingsViewModel_InstallUpdate_SendEMailButtonDesc
    {
      get { return ResourceManager.GetString("SettingsViewModel_InstallUpdate_SendEMailButtonDesc", resourceCulture); }
    }

    public static string SettingsViewModel_InstallUpdate_SendEMailButtonText
    {
      get { return ResourceManager.GetString("SettingsViewModel_InstallUpdate_SendEMailButtonText", resourceCulture); }
    }

    public static string SettingsViewModel_InstallUpdate_SendMailText
    {
      get { return ResourceManager.GetString("SettingsViewModel_InstallUpdate_SendMailText", resourceCulture); }
    }

    public static string SettingsViewModel_InstallUpdate_Text_UpdateProcessFailed_MsiFileNotFound
    {
      get { return ResourceManager.GetString("SettingsViewModel_InstallUpdate_Text_UpdateProcessFailed_MsiFileNotFound", resourceCulture); }
    }

    public static string SettingsViewModel_InstallUpdate_Text_UpdateProcessFailed_NoUpdateFile
    {
      get { return ResourceManager.GetString("SettingsViewModel_InstallUpdate_Text_UpdateProcessFailed_NoUpdateFile", resourceCulture); }
    }

    public static string SettingsViewModel_InstallUpdate_Text_UpdateProcessFailed_ProcessFileNotFound
    {
      get { return ResourceManager.GetString("SettingsViewModel_InstallUpdate_Text_UpdateProcessFailed_ProcessFileNotFound", resourceCulture); }
    }

    public static string SettingsViewModel_InstallUpdate_Text_UpdateProcessFailed_ProcessPathEmpty
    {
      get { return ResourceManager.GetString("SettingsViewModel_InstallUpdate_Text_UpdateProcessFailed_ProcessPathEmpty", resourceCulture); }
    }

    public static string SettingsViewModel_InstallUpdate_Text_UpdateProcessFailed_UnexpectedError
    {
      get { return ResourceManager.GetString("SettingsViewModel_InstallUpdate_Text_UpdateProcessFailed_UnexpectedError", resourceCulture); }
    }

    public static string SettingsViewModel_OtherSettings_RebootDialog_NotNowButtonText
    {
      get { return ResourceManager.GetString("SettingsViewModel_OtherSettings_RebootDialog_NotNowButtonText", resourceCulture); }
    }

    public static string SettingsViewModel_OtherSettings_RebootDialog_RebootButtonText
    {
      get { return ResourceManager.GetString("SettingsViewModel_OtherSettings_RebootDialog_RebootButtonText", resourceCulture); }
    }

    public static string StartsWithAttribute_IsValid_TextHasToStartWith
    {
      get { return ResourceManager.GetString("StartsWithAttribute_IsValid_TextHasToStartWith", resourceCulture); }
    }

    public static string StreamExtensions_CopyToAsync_Has_to_be_readable
    {
      get { return ResourceManager.GetString("StreamExtensions_CopyToAsync_Has_to_be_readable", resourceCulture); }
    }

    public static string StreamExtensions_CopyToAsync_Has_to_be_writable
    {
      get { return ResourceManager.GetString("StreamExtensions_CopyToAsync_Has_to_be_writable", resourceCulture); }
    }

    public static string Systray_Icon_CloseMenuItem
    {
      get { return ResourceManager.GetString("Systray_Icon_CloseMenuItem", resourceCulture); }
    }

    public static string Systray_Icon_SearchUpdatesMenuItem
    {
      get { return ResourceManager.GetString("Systray_Icon_SearchUpdatesMenuItem", resourceCulture); }
    }

    public static string TaskBarIcon_ToolTip_NoUpdates
    {
      get { return ResourceManager.GetString("TaskBarIcon_ToolTip_NoUpdates", resourceCulture); }
    }

    public static string TaskBarIcon_ToolTip_UpdatesAvailable
    {
      get { return ResourceManager.GetString("TaskBarIcon_ToolTip_UpdatesAvailable", resourceCulture); }
    }

    public static string Title_Action {
      get {
        return ResourceManager.GetString("Title_Action", resourceCulture);
      }
    }
    
    public static string Title_AutoStart_NotSet {
      get {
        return ResourceManager.GetString("Title_AutoStart_NotSet", resourceCulture);
      }
    }
    
    public static string Title_Download_Cancel {
      get {
        return ResourceManager.GetString("Title_Download_Cancel", resourceCulture);
      }
    }
    
    public static string Title_Download_Error {
      get {
        return ResourceManager.GetString("Title_Download_Error", resourceCulture);
      }
    }
    
    public static string Title_Download_Fail {
      get {
        return ResourceManager.GetString("Title_Download_Fail", resourceCulture);
      }
    }
    
    public static string Title_Download_Success {
      get {
        return ResourceManager.GetString("Title_Download_Success", resourceCulture);
      }
    }
    
    public static string Title_Download_UnexpectedError {
      get {
        return ResourceManager.GetString("Title_Download_UnexpectedError", resourceCulture);
      }
    }
    
    public static string Title_ExePath_NotDetermined {
      get {
        return ResourceManager.GetString("Title_ExePath_NotDetermined", resourceCulture);
      }
    }
    
    public static string Title_ExePath_NotFound {
      get {
        return ResourceManager.GetString("Title_ExePath_NotFound", resourceCulture);
      }
    }
    
    public static string Title_ExePath_PathNull {
      get {
        return ResourceManager.GetString("Title_ExePath_PathNull", resourceCulture);
      }
    }
    
    public static string Title_InstallFail {
      get {
        return ResourceManager.GetString("Title_InstallFail", resourceCulture);
      }
    }
    
    public static string Title_InstallFail_Canceled {
      get {
        return ResourceManager.GetString("Title_InstallFail_Canceled", resourceCulture);
      }
    }
    
    public static string Title_InstallFailed {
      get {
        return ResourceManager.GetString("Title_InstallFailed", resourceCulture);
      }
    }
    
    public static string Title_Language {
      get {
        return ResourceManager.GetString("Title_Language", resourceCulture);
      }
    }
    
    public static string ToastNotificationService_SendFunctionUpdateToast_FunctionUpdateMessage
    {
      get
      {
        return ResourceManager.GetString(
            "ToastNotificationService_SendFunctionUpdateToast_FunctionUpdateMessage", resourceCulture);
      }
    }
    
    public static string ToastNotificationService_SendFunctionUpdateToast_OpenHubButton
    {
      get
      {
        return ResourceManager.GetString(
            "ToastNotificationService_SendFunctionUpdateToast_OpenHubButton", resourceCulture);
      }
    }
    
    public static string ToastNotificationService_SendPatchToast_InformLaterButton
    {
      get
      {
        return ResourceManager.GetString("ToastNotificationService_SendPatchToast_InformLaterButton", resourceCulture);
      }
    }
    
    public static string ToastNotificationService_SendPatchToast_Message
    {
      get
      {
        return ResourceManager.GetString("ToastNotificationService_SendPatchToast_Message", resourceCulture);
      }
    }
    
    public static string ToastNotificationService_SendPatchToast_ReminderDayAfterTomorrow
    {
      get
      {
        return ResourceManager.GetString(
            "ToastNotificationService_SendPatchToast_ReminderDayAfterTomorrow", resourceCulture);
      }
    }
    
    public static string ToastNotificationService_SendPatchToast_ReminderHeader
    {
      get
      {
        return ResourceManager.GetString("ToastNotificationService_SendPatchToast_ReminderHeader", resourceCulture);
      }
    }
    
    public static string ToastNotificationService_SendPatchToast_ReminderInOneWeek
    {
      get
      {
        return ResourceManager.GetString("ToastNotificationService_SendPatchToast_ReminderInOneWeek", resourceCulture);
      }
    }
    
    public static string ToastNotificationService_SendPatchToast_ReminderSkip
    {
      get
      {
        return ResourceManager.GetString("ToastNotificationService_SendPatchToast_ReminderSkip", resourceCulture);
      }
    }
    
    public static string ToastNotificationService_SendPatchToast_ReminderTomorrow
    {
      get
      {
        return ResourceManager.GetString("ToastNotificationService_SendPatchToast_ReminderTomorrow", resourceCulture);
      }
    }
    
    public static string ToastNotificationService_SendPatchToast_ShowChanglogButton
    {
      get
      {
        return ResourceManager.GetString("ToastNotificationService_SendPatchToast_ShowChanglogButton", resourceCulture);
      }
    }
    
    public static string ToastNotificationService_SendPatchToast_Title
    {
      get
      {
        return ResourceManager.GetString("ToastNotificationService_SendPatchToast_Title", resourceCulture);
      }
    }
    
    public static string ToastNotificationService_ShowDefaultToast_MessageText
    {
      get
      {
        return ResourceManager.GetString("ToastNotificationService_ShowDefaultToast_MessageText", resourceCulture);
      }
    }
    
    public static string UpdatesView_Header_FeatureUpdates {
      get {
        return ResourceManager.GetString("UpdatesView_Header_FeatureUpdates", resourceCulture);
      }
    }
    
    public static string UpdatesView_Header_Patches {
      get {
        return ResourceManager.GetString("UpdatesView_Header_Patches", resourceCulture);
      }
    }
    
    public static string UpdateView_NoUpdate_DataDateLabel {
      get {
        return ResourceManager.GetString("UpdateView_NoUpdate_DataDateLabel", resourceCulture);
      }
    }
    
    public static string UpdateView_NoUpdate_NeverChecked {
      get {
        return ResourceManager.GetString("UpdateView_NoUpdate_NeverChecked", resourceCulture);
      }
    }
    
    public static string UpdateView_NoUpdate_GetHelpLinkText {
      get {
        return ResourceManager.GetString("UpdateView_NoUpdate_GetHelpLinkText", resourceCulture);
      }
    }
    
    public static string UpdateView_NoUpdate_HeaderText {
      get {
        return ResourceManager.GetString("UpdateView_NoUpdate_HeaderText", resourceCulture);
      }
    }
    
    public static string UpdateView_NoUpdate_Message {
      get {
        return ResourceManager.GetString("UpdateView_NoUpdate_Message", resourceCulture);
      }
    }
    
    public static string UpdateView_NoUpdate_OpenSettingsButtonText {
      get {
        return ResourceManager.GetString("UpdateView_NoUpdate_OpenSettingsButtonText", resourceCulture);
      }
    }
    
    public static string UpdateView_SearchUpdateButtonText {
      get {
        return ResourceManager.GetString("UpdateView_SearchUpdateButtonText", resourceCulture);
      }
    }
    
    public static string ValidationRules_IntNotEmpty {
      get {
        return ResourceManager.GetString("ValidationRules_IntNotEmpty", resourceCulture);
      }
    }
    
    public static string ValidationRules_StringNotEmpty {
      get {
        return ResourceManager.GetString("ValidationRules_StringNotEmpty", resourceCulture);
      }
    }

    public static string SelfUpdateView_Title
    {
      get
      {
        return ResourceManager.GetString("SelfUpdateView_Title", resourceCulture);
      }
    }

    public static string SelfUpdateView_Header
    {
      get
      {
        return ResourceManager.GetString("SelfUpdateView_Header", resourceCulture);
      }
    }

    public static string SelfUpdateView_BodyText
    {
      get
      {
        return ResourceManager.GetString("SelfUpdateView_BodyText", resourceCulture);
      }
    }

    public static string SelfUpdateView_RuntimeInfo
    {
      get
      {
        return ResourceManager.GetString("SelfUpdateView_RuntimeInfo", resourceCulture);
      }
    }

    public static string SelfUpdateView_AdminHint
    {
      get
      {
        return ResourceManager.GetString("SelfUpdateView_AdminHint", resourceCulture);
      }
    }

    public static string SelfUpdateView_InstallButton
    {
      get
      {
        return ResourceManager.GetString("SelfUpdateView_InstallButton", resourceCulture);
      }
    }

    public static string SelfUpdateView_LaterButton
    {
      get
      {
        return ResourceManager.GetString("SelfUpdateView_LaterButton", resourceCulture);
      }
    }

    public static string SettingsViewModel_SelfUpdate_HashMismatch_Heading
    {
      get
      {
        return ResourceManager.GetString("SettingsViewModel_SelfUpdate_HashMismatch_Heading", resourceCulture);
      }
    }

    public static string SettingsViewModel_SelfUpdate_HashMismatch_Text
    {
      get
      {
        return ResourceManager.GetString("SettingsViewModel_SelfUpdate_HashMismatch_Text", resourceCulture);
      }
    }

    public static string SettingsViewModel_SelfUpdate_RuntimeUntrusted_Text
    {
      get
      {
        return ResourceManager.GetString("SettingsViewModel_SelfUpdate_RuntimeUntrusted_Text", resourceCulture);
      }
    }
  }
}
#pragma warning restore CS1591
