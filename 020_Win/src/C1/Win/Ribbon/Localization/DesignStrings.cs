namespace C1.Win.Ribbon.Localization
{
	using System.Windows.Forms;
	using System.Resources;
	using System.Globalization;
	using System.ComponentModel;
	using C1.Win.Ribbon.Localization;
	using C1.Win.Localization;

  	/// <summary>
  	/// Localizable strings
  	/// </summary>
  	[EditorBrowsable(EditorBrowsableState.Never)]
  	public static class DesignStrings
  	{
    	/// <summary>
    	/// Holds no default, so it stays null until a caller assigns it. Nothing in this class
    	/// reads it; the getters below pass no resource manager of their own.
    	/// </summary>
    	private static ResourceManager _resMgr;
    	private static CultureInfo _currentCulture;

    	/// <summary>
    	/// Read and write without any check, so a null assignment is accepted as is.
    	/// </summary>
    	public static ResourceManager ResourceManager
    	{
      		get { return _resMgr; }
      		set { _resMgr = value; }
    	}
    	/// <summary>
    	/// Read only. There is no setter, so the culture cannot be replaced through this class.
    	/// </summary>
    	public static CultureInfo UICulture
    	{
      		// Captures CultureInfo.CurrentUICulture on the first read and caches it. Later changes
      		// to the thread's UI culture are not seen here. The getters below never use this
      		// value; each one passes a null culture instead.
      		get { if (_currentCulture == null) _currentCulture = CultureInfo.CurrentUICulture; return _currentCulture; }
    	}

    	/// <summary>
    	/// Each property passes two things to StringsManager.GetString: the MethodBase of its own
    	/// getter, and the English text. For AddButton the MethodBase is get_AddButton, declared on
    	/// MiscStrings. Renaming a property, or moving it to another nested class, changes what is
    	/// passed, even if the English text stays the same.
    	/// </summary>
    	public static class MiscStrings
    	{
		/// <summary>
		/// Looks up a localized string similar to Add Button.
		/// </summary>
		public static string AddButton { get {
			// GetCurrentMethod has to be called directly inside the getter. If this call is moved
			// into a shared helper, it returns the helper's MethodBase, and every property would
			// then identify itself as that helper. The null culture is passed as an explicit cast,
			// so the call binds to the CultureInfo overload.
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add Button", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Add CheckBox.
		/// </summary>
		public static string AddCheckBox { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add CheckBox", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Add RadioButton.
		/// </summary>
		public static string AddRadioButton { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add RadioButton", (CultureInfo)null);
			} }
		/// <summary>
		/// Looks up a localized string similar to Add ColorPicker.
		/// </summary>
		public static string AddColorPicker { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add ColorPicker", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Add ComboBox.
		/// </summary>
		public static string AddComboBox { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add ComboBox", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Add Contextual Tab Group.
		/// </summary>
		public static string AddContextualTabGroup { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add Contextual Tab Group", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Add ControlHost.
		/// </summary>
		public static string AddControlHost { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add ControlHost", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Add DatePicker.
		/// </summary>
		public static string AddDatePicker { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add DatePicker", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Add Font ComboBox.
		/// </summary>
		public static string AddFontComboBox { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add Font ComboBox", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Add Gallery.
		/// </summary>
		public static string AddGallery { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add Gallery", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Add Group.
		/// </summary>
		public static string AddGroup { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add Group", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Add Label.
		/// </summary>
		public static string AddLabel { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add Label", (CultureInfo)null);
			} }
		/// <summary>
		/// Looks up a localized string similar to Add Launcher Button.
		/// </summary>
		public static string AddLauncherButton { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add Launcher Button", (CultureInfo)null);
			} }
		/// <summary>
		/// Looks up a localized string similar to Add Menu.
		/// </summary>
		public static string AddMenu { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add Menu", (CultureInfo)null);
			} }
		/// <summary>
		/// Looks up a localized string similar to Add NumericBox.
		/// </summary>
		public static string AddNumericBox { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add NumericBox", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Add ProgressBar.
		/// </summary>
		public static string AddProgressBar { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add ProgressBar", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Add Separator.
		/// </summary>
		public static string AddSeparator { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add Separator", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Add SplitButton.
		/// </summary>
		public static string AddSplitButton { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add SplitButton", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Add Tab.
		/// </summary>
		public static string AddTab { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add Tab", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Add TextBox.
		/// </summary>
		public static string AddTextBox { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add TextBox", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Add TimePicker.
		/// </summary>
		public static string AddTimePicker { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add TimePicker", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Add to Hot Item List.
		/// </summary>
		public static string AddToHotItemList { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add to Hot Item List", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Add to Quick Access Toolbar.
		/// </summary>
		public static string AddToQuickAccessToolbar { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add to Quick Access Toolbar", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Add ToggleButton.
		/// </summary>
		public static string AddToggleButton { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add ToggleButton", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Add ToolBar.
		/// </summary>
		public static string AddToolBar { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add ToolBar", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Add TrackBar.
		/// </summary>
		public static string AddTrackBar { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add TrackBar", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to &amp;Alphabetic.
		/// </summary>
		public static string AmpAlphabetic { get {
			// The ampersand marks the access-key letter in Windows Forms text, so Alt+A triggers
			// the control. A translation needs its own ampersand, placed before a letter that does
			// not clash with the other labels in the same dialog.
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "&Alphabetic", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to &amp;Body Text.
		/// </summary>
		public static string AmpBodyText { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "&Body Text", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to &amp;Categorized.
		/// </summary>
		public static string AmpCategorized { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "&Categorized", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to &amp;Description.
		/// </summary>
		public static string AmpDescription { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "&Description", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to &amp;Reset.
		/// </summary>
		public static string AmpReset { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "&Reset", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to About C1Ribbon.
		/// </summary>
		public static string AboutC1Ribbon { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "About C1Ribbon", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to About C1StatusBar.
		/// </summary>
		public static string AboutC1StatusBar { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "About C1StatusBar", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to About {0}.
		/// </summary>
		public static string About { get {
			// {0} is a composite-format placeholder that the caller fills with string.Format. A
			// translation must keep exactly one {0}, or formatting fails or drops the name.
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "About {0}", (CultureInfo)null);
			} }

				/// <summary>
		/// Looks up a localized string similar to Actions.
		/// </summary>
		public static string Actions { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Actions", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Adding RibbonControlHost.
		/// </summary>
		public static string AddingControlHost { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Adding RibbonControlHost", (CultureInfo)null);
			} }


		/// <summary>
		/// Looks up a localized string similar to Bad Ribbon XML..
		/// </summary>
		public static string BadRibbonXml { get {
			// The English text ends in a period that is part of the message. The doubled period in
			// the summary above comes from appending the summary's own period.
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Bad Ribbon XML.", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Bad StatusBar XML..
		/// </summary>
		public static string BadSbXml { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Bad StatusBar XML.", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to C1Ribbon Designer.
		/// </summary>
		public static string C1RibbonDesigner { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "C1Ribbon Designer", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to C1StatusBar Designer.
		/// </summary>
		public static string C1StatusBarDesigner { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "C1StatusBar Designer", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to C1StatusBar LeftPaneItems.
		/// </summary>
		public static string SbLeftPaneItems { get {
			// The English text differs from the property name, which uses "Sb". The property name
			// is what identifies the getter, not the text.
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "C1StatusBar LeftPaneItems", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to C1StatusBar RightPaneItems.
		/// </summary>
		public static string SbRightPaneItems { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "C1StatusBar RightPaneItems", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Cancel.
		/// </summary>
		public static string Cancel { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Cancel", (CultureInfo)null);
			} }

				/// <summary>
		/// Looks up a localized string similar to Change Image.
		/// </summary>
		public static string ChangeImage { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Change Image", (CultureInfo)null);
			} }


		/// <summary>
		/// Looks up a localized string similar to Cue:.
		/// </summary>
		public static string CueBannerColon { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Cue:", (CultureInfo)null);
			} }


		/// <summary>
		/// Looks up a localized string similar to Click to edit group caption.
		/// </summary>
		public static string EditGroupCaption { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Click to edit group caption", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Click to edit item label.
		/// </summary>
		public static string EditItemLabel { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Click to edit item label", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Click to edit item text.
		/// </summary>
		public static string EditItemText { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Click to edit item text", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Click to edit tab caption.
		/// </summary>
		public static string EditTabCaption { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Click to edit tab caption", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Click to edit the caption of contextual tab group.
		/// </summary>
		public static string EditContextTabCaption { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Click to edit the caption of contextual tab group", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Click to modify state of the check box.
		/// </summary>
		public static string ModifyStateOfCheckBox { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Click to modify state of the check box", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Click to switch tab page.
		/// </summary>
		public static string SwitchTabPage { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Click to switch tab page", (CultureInfo)null);
			} }


		/// <summary>
		/// Looks up a localized string similar to Close the main menu.
		/// </summary>
		public static string CloseMainMenu { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Close the main menu", (CultureInfo)null);
			} }
		
		/// <summary>
		/// Looks up a localized string similar to Color Scheme:.
		/// </summary>
		public static string ColorScheme { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Color Scheme:", (CultureInfo)null);
			} }

		/// <summary>
		/// Unlike most of its neighbours, this property has no summary, but it follows the same
		/// lookup pattern.
		/// </summary>
		public static string ContextualColor { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Contextual Color", (CultureInfo)null);
			} }

		public static string Copy { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Copy", (CultureInfo)null);
			} }


		public static string CopyFailed { get {
			// The trailing newline pushes whatever the caller appends onto the next line. For
			// example, "Copy failed:\n" followed by a message gives two lines. A translation
			// should keep the newline at the end.
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Copy failed:\n", (CultureInfo)null);
			} }


		public static string UnableToChange { get {
			// The trailing newline keeps appended detail on its own line, the same way as the
			// other "failed" texts. The property name does not match the English wording.
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Could not change property value:\n", (CultureInfo)null);
			} }


		public static string Cut { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Cut", (CultureInfo)null);
			} }


		public static string CutFailed { get {
			// Keep the trailing newline in translations, so that appended text starts on a new
			// line.
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Cut failed:\n", (CultureInfo)null);
			} }


		public static string Delete { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Delete", (CultureInfo)null);
			} }


		public static string DeleteFailed { get {
			// Keep the trailing newline in translations, so that appended text starts on a new
			// line.
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Delete failed:\n", (CultureInfo)null);
			} }



		/// <summary>
		/// Looks up a localized string similar to Description:.
		/// </summary>
		public static string DescriptionColon { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Description:", (CultureInfo)null);
			} }

		public static string EditImageCollection { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Edit Image Collection", (CultureInfo)null);
			} }

		public static string Editable { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Editable", (CultureInfo)null);
			} }


		/// <summary>
		/// Looks up a localized string similar to Enable Smart Designer.
		/// </summary>
		public static string EnableSmartDesigner { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Enable Smart Designer", (CultureInfo)null);
			} }

		public static string ExistingItems { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Existing Items", (CultureInfo)null);
			} }

		/// <summary>
		/// The slash is literal display text and has no special meaning here.
		/// </summary>
		public static string HideShowItems { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Hide/Show Ribbon Items", (CultureInfo)null);
			} }

		public static string HideTabHeaderRow { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Hide Tab Header Row", (CultureInfo)null);
			} }

		public static string HorizontalAlignment { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Horizontal Alignment", (CultureInfo)null);
			} }

		public static string ImageFileMask { get {
			// This is FileDialog filter syntax: description|pattern pairs separated by "|", with
			// several patterns separated by ";". Here there are two pairs, so four segments. A
			// translation may change only the description segments. The number of "|" must stay
			// odd (three here), and the patterns must stay unchanged, or the dialog rejects the
			// filter.
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Image Files(*.gif, *.jpg, *.jpeg, *.bmp, *.wmf, *.png)|*.gif;*.jpg;*.jpeg;*.bmp;*.wmf;*.png|All Files(*.*)|*.*", (CultureInfo)null);
			} }

		public static string Import { get {
			// The ellipsis follows the Windows convention for a command that opens a further
			// dialog before acting.
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Import...", (CultureInfo)null);
			} }


		/// <summary>
		/// Looks up a localized string similar to New {0} Icon.
		/// </summary>
		public static string NewIcon { get {
			// {0} is filled by the caller with string.Format. For example, "New {0} Icon" with
			// "Ribbon" gives "New Ribbon Icon". A translation must keep the placeholder.
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "New {0} Icon", (CultureInfo)null);
			} }

		public static string InvalidImageFile { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Invalid image file.", (CultureInfo)null);
			} }



		/// <summary>
		/// Looks up a localized string similar to Label:.
		/// </summary>
		public static string LabelColon { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Label:", (CultureInfo)null);
			} }

		public static string LoadRibbonTemplate { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Load Ribbon Template", (CultureInfo)null);
			} }

		public static string LoadSbTemplate { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Load StatusBar Template", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Max Text Length.
		/// </summary>
		public static string MaxTextLength { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Max Text Length", (CultureInfo)null);
			} }

		public static string Miscellaneous { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Miscellaneous", (CultureInfo)null);
			} }

		public static string MiscSettings { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Miscellaneous Settings", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Modify {0}.ToolTip.
		/// </summary>
		public static string ModifyToolTip { get {
			// {0} is filled by the caller. ".ToolTip" belongs to the format text, so with
			// "button1" the result is "Modify button1.ToolTip".
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Modify {0}.ToolTip", (CultureInfo)null);
			} }

		public static string MoveDown { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Move Down", (CultureInfo)null);
			} }

		public static string MoveUp { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Move Up", (CultureInfo)null);
			} }

		public static string None { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "None", (CultureInfo)null);
			} }


		public static string Ok { get {
			// The English text is upper case "OK" while the property is named Ok.
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "OK", (CultureInfo)null);
			} }

		public static string Paste { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Paste", (CultureInfo)null);
			} }

		public static string PasteFailed { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Paste failed:\n", (CultureInfo)null);
			} }


		public static string Properties { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Properties", (CultureInfo)null);
			} }

		public static string QatItems { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "QAT Items", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to QAT Items Collection Editor.
		/// </summary>
		public static string QatItemsCE { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "QAT Items Collection Editor", (CultureInfo)null);
			} }

		public static string QatLocation { get {
			// The trailing colon marks this as a field label. Translations should keep label
			// punctuation in line with the other "...:" captions.
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "QAT Location:", (CultureInfo)null);
			} }

		public static string QatMenuItems { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "QAT MenuItems", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to QAT MenuItems Collection Editor.
		/// </summary>
		public static string QatMenuCE { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "QAT MenuItems Collection Editor", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to QAT CustomMenuButtons Collection Editor.
		/// </summary>
		public static string QatMenuCustomButtonsCE { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "QAT CustomMenuButtons Collection Editor", (CultureInfo)null);
			} }


		/// <summary>
		/// Looks up a localized string similar to Edit LeftPaneItems.
		/// </summary>
		public static string BackstageViewEditLeftPaneItems { get {
			// The property name says BackstageView, but the English text names only the pane
			// collection.
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Edit LeftPaneItems", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Attached to.
		/// </summary>
		public static string BackstageViewAttached { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Attached to", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Edit LeftBottomPaneItems.
		/// </summary>
		public static string BackstageViewEditLeftBottomPaneItems { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Edit LeftBottomPaneItems", (CultureInfo)null);
			} }


		/// <summary>
		/// Looks up a localized string similar to Remove from Hot Item List.
		/// </summary>
		public static string RemoveFromHot { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Remove from Hot Item List", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Remove from Quick Access Toolbar.
		/// </summary>
		public static string RemoveFromQat { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Remove from Quick Access Toolbar", (CultureInfo)null);
			} }


		/// <summary>
		/// Looks up a localized string similar to Remove Launcher Button.
		/// </summary>
		public static string RemoveLauncherButton { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Remove Launcher Button", (CultureInfo)null);
			} }

		public static string ResetProperties { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Reset properties to default", (CultureInfo)null);
			} }

		public static string SaveRibbonTemplate { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Save Ribbon Template", (CultureInfo)null);
			} }

		public static string SaveSbTemplate { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Save StatusBar Template", (CultureInfo)null);
			} }


		/// <summary>
		/// Looks up a localized string similar to Select Image:.
		/// </summary>
		public static string SelectImage { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Select Image:", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Show Below The Ribbon.
		/// </summary>
		public static string ShowBelowRibbon { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Show Below The Ribbon", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to Text Area Width.
		/// </summary>
		public static string TextAreaWidth { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Text Area Width", (CultureInfo)null);
			} } 

		/// <summary>
		/// Looks up a localized string similar to Text Settings.
		/// </summary>
		public static string TextSettings { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Text Settings", (CultureInfo)null);
			} } 

		/// <summary>
		/// Looks up a localized string similar to Text:.
		/// </summary>
		public static string TextColon { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Text:", (CultureInfo)null);
			} }


		/// <summary>
		/// Looks up a localized string similar to The class name can&apos;t be empty..
		/// </summary>
		public static string ClassNameCantBeEmpty { get {
			// The apostrophe appears as &apos; in the summary because XML doc comments need it
			// escaped. The literal itself uses a plain apostrophe.
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "The class name can't be empty.", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to The class name must include the namespace..
		/// </summary>
		public static string ClassNameMustIncludeNamespace { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "The class name must include the namespace.", (CultureInfo)null);
			} } 

		/// <summary>
		/// Looks up a localized string similar to The class name of a RibbonControlHost to be added:.
		/// </summary>
		public static string ClassNameOfControlHost { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "The class name of a RibbonControlHost to be added:", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to The ITypeResolutionService is not available..
		/// </summary>
		public static string TypeResolutionNotAvailable { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "The ITypeResolutionService is not available.", (CultureInfo)null);
			} } 

		/// <summary>
		/// Looks up a localized string similar to The specified type does not derive from RibbonControlHost..
		/// </summary>
		public static string TypeDoesntDeriveFromControlHost { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "The specified type does not derive from RibbonControlHost.", (CultureInfo)null);
			} }


		/// <summary>
		/// Looks up a localized string similar to The specified type hasn&apos;t got a public constructor without parameters..
		/// </summary>
		public static string NoCtorWithoutParameters { get {
			// The summary escapes the apostrophe for XML, while the literal passed as the English
			// text does not.
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "The specified type hasn't got a public constructor without parameters.", (CultureInfo)null);
			} }


		/// <summary>
		/// Looks up a localized string similar to The specified type not found:
		///{0}.
		/// </summary>
		public static string TypeNotFound { get {
			// The newline puts the type name, supplied as {0}, on its own line. For example, with
			// "My.Host" the result is "The specified type not found:" followed by "My.Host" on the
			// next line. Both the newline and the placeholder must survive translation.
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "The specified type not found:\n{0}", (CultureInfo)null);
			} }


		/// <summary>
		/// Looks up a localized string similar to An icon of this size already exists in the collection..
		/// </summary>
		public static string IconSetContainsThisSize { get {
			// The English text names icon size duplication. The property name is phrased
			// differently, and it is the name that identifies the getter.
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "An icon of this size already exists in the collection.", (CultureInfo)null);
			} }

		public static string ToolTipEditor { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "ToolTip Editor", (CultureInfo)null);
			} }


		/// <summary>
		/// Looks up a localized string similar to ToolTip:.
		/// </summary>
		public static string ToolTipColon { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "ToolTip:", (CultureInfo)null);
			} }


		/// <summary>
		/// Looks up a localized string similar to Unable to modify the ToolTip property while the debugger is running..
		/// </summary>
		public static string UnableToModifyToolTip { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Unable to modify the ToolTip property while the debugger is running.", (CultureInfo)null);
			} }


		public static string CurrentIcon { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Current Icon", (CultureInfo)null);
			} }

		public static string Recommended { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Recommended", (CultureInfo)null);
			} }

		public static string Custom { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Custom", (CultureInfo)null);
			} }

		public static string Optional { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Optional", (CultureInfo)null);
			} }

		public static string IconsPreset { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Icons preset", (CultureInfo)null);
			} }

		public static string PresetSize { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Preset size:", (CultureInfo)null);
			} }

		public static string Bitmap { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Bitmap", (CultureInfo)null);
			} }

		public static string Font { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Font", (CultureInfo)null);
			} }

		public static string Path { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Path", (CultureInfo)null);
			} }

		/// <summary>
		/// The pixel sizes are in the display text only. The property names carry just the first
		/// dimension, for example Size16 for "16x16 px".
		/// </summary>
		public static string Size16 { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "16x16 px", (CultureInfo)null);
			} }

		public static string Size20 { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "20x20 px", (CultureInfo)null);
			} }

		public static string Size32 { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "32x32 px", (CultureInfo)null);
			} }

		/// <summary>
		/// Looks up a localized string similar to {0} x {1} px.
		/// </summary>
		public static string IconSize { get {
			// {0} and {1} are the two dimensions, supplied in that order. For example, 24 and 24
			// give "24 x 24 px". Note the spaces around the x, which the fixed-size texts above do
			// not have.
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "{0} x {1} px", (CultureInfo)null);
			} }


		public static string XmlFileMask { get {
			// This is FileDialog filter syntax with two description|pattern pairs. Only the two
			// descriptions may be translated, and the three "|" separators must remain.
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "XML files|*.xml|All files|*.*", (CultureInfo)null);
			} }
    	}

		/// <summary>
		/// A second nested class with the same lookup pattern as MiscStrings. Here each getter's
		/// MethodBase has Floaties as its declaring type, so the same property name in both classes
		/// still passes a different MethodBase.
		/// </summary>
		public static class Floaties
	{
		/// <summary>
		/// The Floaties captions mostly end in a colon, because they label an input next to them.
		/// The state captions below (Enabled, CanDepress, Pressed) have no colon.
		/// </summary>
		public static string HeightText { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Height:", (CultureInfo)null);
			} }

		public static string WidthText { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Width:", (CultureInfo)null);
			} }

		public static string ValueText { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Value:", (CultureInfo)null);
			} }

		public static string MaximumText { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Maximum:", (CultureInfo)null);
			} }

		public static string MinimumText { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Minimum:", (CultureInfo)null);
			} }

		public static string EnabledText { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Enabled", (CultureInfo)null);
			} }

		public static string ToggleGroupNameText { get {
			// The English text repeats a property name in its code spelling, without spaces.
			// Whether a translation keeps that spelling affects how well it matches the property
			// grid.
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "ToggleGroupName:", (CultureInfo)null);
			} }

		public static string CanDepressText { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "CanDepress", (CultureInfo)null);
			} }

		public static string PressedText { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Pressed", (CultureInfo)null);
			} }

		public static string ButtonPressIntervalText { get {
			// The English text is written as the property name followed by a colon, in the same
			// way as the captions below it.
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "ButtonPressInterval:", (CultureInfo)null);
			} }

		public static string ButtonPressDelayText { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "ButtonPressDelay:", (CultureInfo)null);
			} }

		public static string TickFrequencyText { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "TickFrequency:", (CultureInfo)null);
			} }

		public static string StepFrequencyText { get {
			return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "StepFrequency:", (CultureInfo)null);
			} }

    	}
	}
}
