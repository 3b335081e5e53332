#pragma warning disable 1591

namespace C1.Win.Command.Localization
{
	using System.ComponentModel;
	using System.Reflection;
	using System.Resources;
	using C1.Win.Localization;
	using System.Globalization;

	/// <summary>
	/// Hidden from editor member lists through EditorBrowsableState.Never, but still public and
	/// callable. Being a static class, it cannot be instantiated or inherited. Its fields are
	/// static, so every caller in the process sees the same values.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static class DesignStrings
	{
		/// <summary>
		/// Backing field for ResourceManager. It starts null and changes only through that
		/// property's setter, which stores any value, including null.
		/// </summary>
		private static ResourceManager s_manager;
		/// <summary>
		/// Cache for UICulture. It stays null until the first read of that property fills it, and
		/// nothing shown here clears it again.
		/// </summary>
		private static CultureInfo s_uiCulture;

		/// <summary>
		/// Plain read/write access to s_manager with no validation and no change notification.
		/// Because the field is static, a later assignment replaces the earlier one for every
		/// caller.
		/// </summary>
		public static ResourceManager ResourceManager
		{
			get
			{
				return s_manager;
			}
			set
			{
				s_manager = value;
			}
		}

		/// <summary>
		/// Captures CultureInfo.CurrentUICulture of the calling thread on the first read and
		/// returns that same object afterwards. Example: if the first read happens under de-DE and
		/// the thread later switches to fr-FR, this still returns de-DE. There is no setter, so the
		/// captured culture cannot be replaced from outside.
		/// </summary>
		public static CultureInfo UICulture
		{
			get
			{
				// The null test is the only guard, so the culture comes from whichever thread
				// makes the first call.
				if (s_uiCulture == null)
				{
					s_uiCulture = CultureInfo.CurrentUICulture;
				}
				return s_uiCulture;
			}
		}

		/// <summary>
		/// Inside this getter, MethodBase.GetCurrentMethod() returns the property's get accessor,
		/// named get_NewCommandFormCaption, with DeclaringType DesignStrings. That is the identity
		/// StringsManager receives alongside the English literal. The cast (CultureInfo)null gives
		/// the null a type, so overload resolution binds to a GetString whose third parameter is a
		/// CultureInfo; a bare null could match any reference-typed parameter. Every property below
		/// has this same shape.
		/// </summary>
		public static string NewCommandFormCaption
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Link to Command", (CultureInfo)null); }
		}

		/// <summary>
		/// Renaming this property changes the accessor name handed to StringsManager (get_ plus the
		/// new name), even if the English literal stays the same. This holds for every text
		/// property in the class and its nested classes.
		/// </summary>
		public static string CommandPropertiesLabel
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Command properties", (CultureInfo)null); }
		}

		/// <summary>
		/// NewCommandLabel, ExistingCommandLabel and StandardCommandLabel contain no ampersand, so,
		/// unlike the verb texts further down, they define no access key.
		/// </summary>
		public static string NewCommandLabel
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Create a new command", (CultureInfo)null); }
		}

		public static string ExistingCommandLabel
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Link to existing command", (CultureInfo)null); }
		}

		public static string StandardCommandLabel
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Standard command", (CultureInfo)null); }
		}

		/// <summary>
		/// The trailing colon is part of the literal, so code that places this text should not add
		/// another one. NameLabel below follows the same convention.
		/// </summary>
		public static string TextLabel
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Text:", (CultureInfo)null); }
		}

		public static string NameLabel
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Name:", (CultureInfo)null); }
		}

		/// <summary>
		/// The type name C1CommandHolder is written into the literal rather than passed in as a
		/// format argument, so renaming that type leaves this message as it is.
		/// </summary>
		public static string OnlyOneHolderOnForm
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Only one C1CommandHolder can be created on a form.", (CultureInfo)null); }
		}

		/// <summary>
		/// Same pattern as OnlyOneHolderOnForm, with C1MainMenu written into the literal.
		/// </summary>
		public static string OnlyOneMainMenuOnForm
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Only one C1MainMenu can be created on a form.", (CultureInfo)null); }
		}

		/// <summary>
		/// Contains no {0} format item. If a brace were added and the text were then passed through
		/// string.Format, that call would throw a FormatException.
		/// </summary>
		public static string InvalidChildDockAnchor
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Please note: Dock and Anchor properties of controls contained in a C1CommandDock are ignored at runtime.", (CultureInfo)null); }
		}

		/// <summary>
		/// Returned as one string with no line breaks, so any wrapping is left to whatever control
		/// displays it.
		/// </summary>
		public static string DsgnWinXpLookWarning
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "You have selected WindowsXP look and feel. Please note that it is supported only when running under Windows XP operating system. On other operating systems the default OfficeXP look and feel will be used.", (CultureInfo)null); }
		}

		/// <summary>
		/// Like the two messages before it, this names component types (C1DockingTab,
		/// C1CommandDock) inside the literal itself.
		/// </summary>
		public static string DsgnDockingTabWarning
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Please note: If you want to enable the docking and floating features of C1DockingTab, you should put a C1CommandDock control on your form, and place the C1DockingTab inside it.", (CultureInfo)null); }
		}

		/// <summary>
		/// None of the names ending in Trans (this one and the Dsgn...Trans group further down,
		/// plus ChangeCmdLinkTextTrans) contain ampersands or trailing ellipses, unlike the
		/// DsgnVerb texts.
		/// </summary>
		public static string DsgnMakeCmdHandlerTrans
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Make command handler", (CultureInfo)null); }
		}

		/// <summary>
		/// DsgnNoBarDesigner, DsgnNoIDesignerHost and DsgnNoIComponentChangeService use the same
		/// sentence form. The service names IDesignerHost and IComponentChangeService appear as
		/// plain words in the literals.
		/// </summary>
		public static string DsgnNoBarDesigner
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Could not get command bar designer.", (CultureInfo)null); }
		}

		public static string DsgnNoIDesignerHost
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Could not get IDesignerHost service.", (CultureInfo)null); }
		}

		public static string DsgnNoIComponentChangeService
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Could not get IComponentChangeService service.", (CultureInfo)null); }
		}

		/// <summary>
		/// Holds one format item. Example: if GetString returns the literal unchanged,
		/// string.Format(DsgnInsertCmdFmt, "C1CommandLink") gives "Insert C1CommandLink". A
		/// returned text with no {0} would drop the argument, and one containing {1} would make
		/// that single-argument string.Format throw.
		/// </summary>
		public static string DsgnInsertCmdFmt
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Insert {0}", (CultureInfo)null); }
		}

		public static string DsgnErrorBoxCaption
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Error", (CultureInfo)null); }
		}

		public static string DsgnCantChangeName
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Could not change component name.", (CultureInfo)null); }
		}

		/// <summary>
		/// In Windows Forms menu text an ampersand marks the next character as the access key, so
		/// this shows as Edit... with the E underlined. A literal ampersand has to be doubled as
		/// &amp;&amp;. The trailing dots are part of the literal, not added by callers.
		/// </summary>
		public static string DsgnVerbEdit
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&Edit...", (CultureInfo)null); }
		}

		/// <summary>
		/// Access key I. As with DsgnVerbEdit, the trailing ellipsis belongs to the text.
		/// </summary>
		public static string DsgnVerbInsert
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&Insert Item...", (CultureInfo)null); }
		}

		/// <summary>
		/// Access key A. DsgnVerbAdd further down also starts with &amp;A, and which verbs appear
		/// together is decided where the verb list is built.
		/// </summary>
		public static string DsgnVerbAppend
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&Append Item...", (CultureInfo)null); }
		}

		/// <summary>
		/// The ampersand sits inside the text, so the access key is the C of Child, not the A of
		/// Add.
		/// </summary>
		public static string DsgnVerbAddChild
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Add &Child Item...", (CultureInfo)null); }
		}

		/// <summary>
		/// Access key L, the same letter used by DsgnVerbAddLink.
		/// </summary>
		public static string DsgnVerbLinkProps
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&Link Properties", (CultureInfo)null); }
		}

		/// <summary>
		/// The ampersand comes before the o, so the access key is O. The text renders as Command
		/// Properties with the o underlined, not the C.
		/// </summary>
		public static string DsgnVerbCmdProps
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "C&ommand Properties", (CultureInfo)null); }
		}

		/// <summary>
		/// Access key M on Menu.
		/// </summary>
		public static string DsgnVerbMenuProps
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&Menu Properties", (CultureInfo)null); }
		}

		/// <summary>
		/// Access key T, which DsgnVerbAddTbar also uses through Add Page with &amp;ToolBar.
		/// </summary>
		public static string DsgnVerbTbarProps
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&ToolBar Properties", (CultureInfo)null); }
		}

		/// <summary>
		/// One format item and no access key. Example: formatting with C1MainMenu as the argument
		/// yields About C1MainMenu.
		/// </summary>
		public static string DsgnVerbAbout
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "About {0}", (CultureInfo)null); }
		}

		/// <summary>
		/// Same phrasing as DsgnVerbInsert and DsgnVerbAppend, with Add in front; access key A.
		/// </summary>
		public static string DsgnVerbAdd
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&Add Item...", (CultureInfo)null); }
		}

		/// <summary>
		/// No ampersand, so this verb has no access key.
		/// </summary>
		public static string DsgnVerbEditMenu
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit Menu", (CultureInfo)null); }
		}

		/// <summary>
		/// The access key T sits on ToolBar near the end of the text, not on the first word.
		/// </summary>
		public static string DsgnVerbAddTbar
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Add Page with &ToolBar", (CultureInfo)null); }
		}

		/// <summary>
		/// Access key P on Page.
		/// </summary>
		public static string DsgnVerbAddPage
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Add &Page", (CultureInfo)null); }
		}

		/// <summary>
		/// Access key L, as in DsgnVerbLinkProps.
		/// </summary>
		public static string DsgnVerbAddLink
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Add &Link", (CultureInfo)null); }
		}

		/// <summary>
		/// DsgnVerbRemovePage and DsgnVerbRemoveLink both begin with &amp;Remove, so both use
		/// access key R.
		/// </summary>
		public static string DsgnVerbRemovePage
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&Remove Page", (CultureInfo)null); }
		}

		public static string DsgnVerbRemoveLink
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&Remove Link", (CultureInfo)null); }
		}

		/// <summary>
		/// Access key E on Empty, not on the leading Add.
		/// </summary>
		public static string DsgnVerbAddEmptyPage
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Add &Empty Page", (CultureInfo)null); }
		}

		/// <summary>
		/// Same words as DsgnVerbAddEmptyPage without the ampersand. The two are read through
		/// different getters, so changing one text leaves the other unchanged.
		/// </summary>
		public static string DsgnAddEmptyPageTrans
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Add Empty Page", (CultureInfo)null); }
		}

		/// <summary>
		/// Matches DsgnVerbRemovePage without the ampersand, the same verb/transaction pairing as
		/// the one above.
		/// </summary>
		public static string DsgnRemovePageTrans
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Remove Page", (CultureInfo)null); }
		}

		public static string DsgnAddTbarTrans
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Add Toolbar", (CultureInfo)null); }
		}

		/// <summary>
		/// Names the C1ToolBar type inside the literal, so the text does not follow a rename of
		/// that type.
		/// </summary>
		public static string DsgnDropTbarTrans
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Drop C1ToolBar", (CultureInfo)null); }
		}

		public static string DsgnAddCtrlTrans
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Add control", (CultureInfo)null); }
		}

		public static string DsgnRemoveCtrlTrans
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Remove control", (CultureInfo)null); }
		}

		public static string DsgnMoveCtrlTrans
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Move control", (CultureInfo)null); }
		}

		public static string DsgnTopicTrans
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Change topicbar", (CultureInfo)null); }
		}

		/// <summary>
		/// Texts whose names end in Desc are fragments with no closing period.
		/// DsgnShowInvisibleItems, which lacks that suffix, does end with one.
		/// </summary>
		public static string DsgnAllVisualStyleDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The visual style of the component", (CultureInfo)null); }
		}

		/// <summary>
		/// The shorter member of a Disp/Desc pair with the next property. DsgnRbarEditLinksDisp and
		/// DsgnRbarEditLinksDesc form another such pair.
		/// </summary>
		public static string DsgnHolderEditCommandsDisp
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit Commands", (CultureInfo)null); }
		}

		public static string DsgnHolderEditCommandsDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit the collection of commands", (CultureInfo)null); }
		}

		public static string DsgnHolderImageListDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The image list for command images", (CultureInfo)null); }
		}

		public static string DsgnHolderTransparentColorDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The transparent color for images not in image list", (CultureInfo)null); }
		}

		public static string DsgnHolderVisualStyleDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The visual style applied to all C1Command components", (CultureInfo)null); }
		}

		/// <summary>
		/// DsgnHolderImageListName, DsgnHolderTransparentColorName and DsgnHolderVisualStyleName
		/// hold single words without spaces. The top-level VisualStyle property further down has
		/// the same literal as DsgnHolderVisualStyleName, but it is read through its own getter.
		/// </summary>
		public static string DsgnHolderImageListName
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "ImageList", (CultureInfo)null); }
		}

		public static string DsgnHolderTransparentColorName
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "ImageTransparentColor", (CultureInfo)null); }
		}

		public static string DsgnHolderVisualStyleName
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "VisualStyle", (CultureInfo)null); }
		}

		/// <summary>
		/// Same literal as Floaties.DockingTabAppearance.ImageListToolTip. They are separate
		/// properties with different declaring types, so GetString receives them as different
		/// methods.
		/// </summary>
		public static string DsgnTabHolderImageListDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The image list used to provide images shown on the tabs", (CultureInfo)null); }
		}

		public static string DsgnTabAlignmentDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The area of the control (top, bottom, left or right) where the tabs are aligned", (CultureInfo)null); }
		}

		public static string DsgnTabTabLayoutDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The layout of text and images on the tabs", (CultureInfo)null); }
		}

		public static string DsgnTabTabLookDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The look of the tabs (whether to show text, image or both)", (CultureInfo)null); }
		}

		public static string DsgnTabTabSizeModeDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Tabs sizing mode", (CultureInfo)null); }
		}

		public static string DsgnTabTabStyleDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The tabs style", (CultureInfo)null); }
		}

		public static string DsgnTabMultiLineDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The value indicating whether more than one row of tabs can be displayed", (CultureInfo)null); }
		}

		/// <summary>
		/// Word for word the same as Floaties.DockingTabTabArea.IndentToolTip, each read through
		/// its own getter.
		/// </summary>
		public static string DsgnTabIndentDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The indentation of the first tab from the side of the control", (CultureInfo)null); }
		}

		public static string DsgnTabPaddingDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The amount of space around images and text shown on the tabs", (CultureInfo)null); }
		}

		public static string DsgnTabTabAreaBackColorDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The background color for the tabs area", (CultureInfo)null); }
		}

		public static string DsgnTabShowCaptionDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The value indicating whether captions are shown on the tabs", (CultureInfo)null); }
		}

		/// <summary>
		/// The literal names the CanAutoHide and ShowCaption properties and states the pin-icon
		/// condition. A rename of those properties is not reflected in this text.
		/// </summary>
		public static string DsgnTabCanAutoHideDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The value indicating whether tab pages can auto-hide (if both CanAutoHide and ShowCaption are true, a pin icon appears in the caption area)", (CultureInfo)null); }
		}

		public static string DsgnTabCanCloseTabsDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The value indicating whether individual tab pages can be closed by the end user", (CultureInfo)null); }
		}

		public static string DsgnTabCanMoveTabsDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The value indicating whether the end user can rearrange tabs by dragging them around at runtime", (CultureInfo)null); }
		}

		/// <summary>
		/// The text states that the list button is unavailable in multiline mode, which ties it to
		/// the setting described by DsgnTabMultiLineDesc.
		/// </summary>
		public static string DsgnTabShowTabListDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The value indicating whether to show a button with dropdown list of all tabs (not available in multiline mode)", (CultureInfo)null); }
		}

		/// <summary>
		/// Identical literal to DsgnOutAnimateDesc further down. Each has its own getter, so each
		/// is resolved separately.
		/// </summary>
		public static string DsgnTabAnimateDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The value indicating whether to use animation when showing or hiding the pages", (CultureInfo)null); }
		}

		public static string DsgnTabPgTextDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The text shown on the tab", (CultureInfo)null); }
		}

		/// <summary>
		/// The text states that an empty caption falls back to the Text value.
		/// TabPageProperties.CaptionTextToolTip gives the same rule in other words.
		/// </summary>
		public static string DsgnTabPgCaptionTextDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The page caption text (if not specified, defaults to the value of the Text property)", (CultureInfo)null); }
		}

		public static string DsgnTabPgTabBackColorDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The tab background color", (CultureInfo)null); }
		}

		public static string DsgnTabPgTabBackColorSelectedDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The tab background color when the tab is selected", (CultureInfo)null); }
		}

		public static string DsgnTabPgTabForeColorSelectedDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The tab text color when the tab is selected", (CultureInfo)null); }
		}

		/// <summary>
		/// The apostrophe in pages' needs no escaping inside a C# string literal. The following
		/// Out...Desc texts use the same possessive form.
		/// </summary>
		public static string DsgnOutImageListDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The image list used to provide images shown on the pages' title bars", (CultureInfo)null); }
		}

		public static string DsgnOutLookAndFeelDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The look and feel style of this outbar", (CultureInfo)null); }
		}

		public static string DsgnOutPageLayoutDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The layout of text and image on the pages' title bars", (CultureInfo)null); }
		}

		public static string DsgnOutAlignDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The alignment of text and image on the pages' title bars", (CultureInfo)null); }
		}

		public static string DsgnOutPageTitleHeightDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The height of the pages' title bars", (CultureInfo)null); }
		}

		public static string DsgnOutShowScrollButtonsDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The value indicating whether buttons for scrolling toolbar links are visible", (CultureInfo)null); }
		}

		/// <summary>
		/// Same sentence as DsgnTabAnimateDesc.
		/// </summary>
		public static string DsgnOutAnimateDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The value indicating whether to use animation when showing or hiding the pages", (CultureInfo)null); }
		}

		/// <summary>
		/// The Disp text Edit command links is also the exact literal of AddCmdLinksTip further
		/// down.
		/// </summary>
		public static string DsgnRbarEditLinksDisp
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit command links", (CultureInfo)null); }
		}

		public static string DsgnRbarEditLinksDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit the collection of command links", (CultureInfo)null); }
		}

		/// <summary>
		/// DsgnRbarBackColorDesc, DsgnRbarBackHiColorDesc, DsgnRbarForeColorDesc and
		/// DsgnRbarForeHiColorDesc cover background and text colors, each in a plain and a
		/// highlighted form.
		/// </summary>
		public static string DsgnRbarBackColorDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The items' background color", (CultureInfo)null); }
		}

		public static string DsgnRbarBackHiColorDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The highlighted items' background color", (CultureInfo)null); }
		}

		public static string DsgnRbarForeColorDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The items' text color", (CultureInfo)null); }
		}

		public static string DsgnRbarForeHiColorDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The highlighted items' text color", (CultureInfo)null); }
		}

		public static string DsgnTbarMinButtonSizeDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The minimum toolbar button width or height", (CultureInfo)null); }
		}

		public static string DsgnTbarButtonLookHorzDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The default button look when the toolbar is horizontal", (CultureInfo)null); }
		}

		public static string DsgnTbarButtonLookVertDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The default button look when the toolbar is vertical", (CultureInfo)null); }
		}

		public static string DsgnTbarCustomizeButtonDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The value indicating whether to show the customize button", (CultureInfo)null); }
		}

		/// <summary>
		/// The escaped quotes become real double-quote characters in the returned text, so More...
		/// appears in quotes.
		/// </summary>
		public static string DsgnTbarWrapDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The value indicating whether to wrap the toolbar or show a \"More...\" button if all items do not fit on a single line", (CultureInfo)null); }
		}

		/// <summary>
		/// The same sentence as DsgnTbarWrapDesc, with menu and menu item in place of toolbar and
		/// button; it escapes the quotes the same way.
		/// </summary>
		public static string DsgnMmenuWrapDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The value indicating whether to wrap the menu or show a \"More...\" menu item if all items do not fit on a single line", (CultureInfo)null); }
		}

		public static string DsgnOutPgTextDesc
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The text shown on the page title bar", (CultureInfo)null); }
		}

		/// <summary>
		/// Ends with a period, unlike the Desc texts above.
		/// </summary>
		public static string DsgnShowInvisibleItems
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether to show invisible items at design time.", (CultureInfo)null); }
		}

		public static string DsgnWarnWarning
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Warning", (CultureInfo)null); }
		}

		/// <summary>
		/// The apostrophe in Don't needs no escape in a regular C# string literal.
		/// </summary>
		public static string DsgnWarnDontShowAgain
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Don't show this message again.", (CultureInfo)null); }
		}

		public static string ButtonsActionText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit Buttons...", (CultureInfo)null); }
		}

		/// <summary>
		/// MailButtonText through JournalButtonText are eight single-word captions with no access
		/// keys.
		/// </summary>
		public static string MailButtonText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Mail", (CultureInfo)null); }
		}

		public static string CalendarButtonText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Calendar", (CultureInfo)null); }
		}

		public static string ContactsButtonText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Contacts", (CultureInfo)null); }
		}

		public static string TasksButtonText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Tasks", (CultureInfo)null); }
		}

		public static string NotesButtonText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Notes", (CultureInfo)null); }
		}

		public static string FolderButtonText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Folder", (CultureInfo)null); }
		}

		public static string ShortcutButtonText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Shortcut", (CultureInfo)null); }
		}

		public static string JournalButtonText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Journal", (CultureInfo)null); }
		}

		/// <summary>
		/// Escaped quotes around one format item. Example: formatting with c1NavBar1 as the
		/// argument yields "c1NavBar1" Tasks, with the quote characters included in the result.
		/// </summary>
		public static string PanelActionsHeaderText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "\"{0}\" Tasks", (CultureInfo)null); }
		}

		/// <summary>
		/// Written without spaces, like ButtonActionsCategoryName and OutlookButtonsCategoryName
		/// below.
		/// </summary>
		public static string PanelActionsCategoryName
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "PanelActions", (CultureInfo)null); }
		}

		public static string CreateSectionHeaderActionText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Add section header", (CultureInfo)null); }
		}

		public static string CreateHorizontalRuleActionText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Add horizontal rule", (CultureInfo)null); }
		}

		public static string CreateDockedPanelActionText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Add docked panel", (CultureInfo)null); }
		}

		/// <summary>
		/// Same shape as PanelActionsHeaderText. Example: with myButton as the argument the result
		/// is "myButton" Button Properties.
		/// </summary>
		public static string ButtonActionsHeaderText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "\"{0}\" Button Properties", (CultureInfo)null); }
		}

		public static string ButtonActionsCategoryName
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "ButtonActions", (CultureInfo)null); }
		}

		public static string ButtonImageActionText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Image", (CultureInfo)null); }
		}

		public static string ButtonSmallImageActionText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Small Image", (CultureInfo)null); }
		}

		public static string ButtonTextActionText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Text", (CultureInfo)null); }
		}

		public static string ButtonVisibleActionText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Visible Button", (CultureInfo)null); }
		}

		/// <summary>
		/// Example: formatting with Images/open.png gives Resource not found: "Images/open.png".
		/// including the final period that follows the closing quote.
		/// </summary>
		public static string ResourceNotFoundMessage
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Resource not found: \"{0}\".", (CultureInfo)null); }
		}

		/// <summary>
		/// The four property-grid menu texts use access keys C, A, R and D: Categorized,
		/// Alphabetic, Reset Value and Description.
		/// </summary>
		public static string CategorizedMenuItemText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&Categorized", (CultureInfo)null); }
		}

		public static string AlphabeticMenuItemText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&Alphabetic", (CultureInfo)null); }
		}

		public static string ResetValueMenuItemText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&Reset Value", (CultureInfo)null); }
		}

		public static string DescriptionMenuItemText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&Description", (CultureInfo)null); }
		}

		/// <summary>
		/// Same literal as DsgnHolderVisualStyleName, but read through its own accessor,
		/// get_VisualStyle.
		/// </summary>
		public static string VisualStyle
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "VisualStyle", (CultureInfo)null); }
		}

		public static string NewLinkText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Command Link", (CultureInfo)null); }
		}

		/// <summary>
		/// A fixed message with no format item, so the offending index is not part of the text.
		/// </summary>
		public static string InsertIndexOutOfRange
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Index to insert at is out of range.", (CultureInfo)null); }
		}

		/// <summary>
		/// One format item for the failure detail. Example: with MyPainter as the argument the
		/// result is Cannot create custom painter: MyPainter.
		/// </summary>
		public static string CannotCreatePainter
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cannot create custom painter: {0}", (CultureInfo)null); }
		}

		/// <summary>
		/// Same shape as CannotCreatePainter, with colors in place of painter.
		/// </summary>
		public static string CannotCreateColors
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cannot create custom colors: {0}", (CultureInfo)null); }
		}

		public static string DsgnC1CommandCaption
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "C1Command", (CultureInfo)null); }
		}

		public static string OutlookButtonsCategoryName
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "OutlookButtons", (CultureInfo)null); }
		}

		public static string CustomButtonText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "New button", (CultureInfo)null); }
		}

		public static string EnableSmartDesigner
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Enable Smart Designer", (CultureInfo)null); }
		}

		/// <summary>
		/// Same words as DsgnVerbAddPage, but with a lower-case page and no ampersand.
		/// </summary>
		public static string AddPage
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Add page", (CultureInfo)null); }
		}

		/// <summary>
		/// Names ending in Tip hold plain phrases with no access keys and no closing periods.
		/// </summary>
		public static string AddTopicPageTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Add topic page", (CultureInfo)null); }
		}

		public static string EditPages
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit pages", (CultureInfo)null); }
		}

		public static string EditTopicPagesTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit the collection of topic pages", (CultureInfo)null); }
		}

		public static string AddTopicLink
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Add topic link", (CultureInfo)null); }
		}

		public static string EditTopicBarAppearanceLayoutTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit topic bar appearance and layout", (CultureInfo)null); }
		}

		public static string EditTopicBarMiscTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit miscellaneous topic bar properties", (CultureInfo)null); }
		}

		public static string AddTabPageTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Add tab page", (CultureInfo)null); }
		}

		public static string EditTabPagesTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit the collection of tab pages", (CultureInfo)null); }
		}

		public static string EditTabAreaTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit tabs area properties", (CultureInfo)null); }
		}

		public static string EditTabAppearanceTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit docking tab appearance", (CultureInfo)null); }
		}

		public static string EditTabBehaviorTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit docking tab behavior", (CultureInfo)null); }
		}

		public static string EditTabPageTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit tab page properties", (CultureInfo)null); }
		}

		public static string AddCmdLinkTip
		{
			// The slash is part of the literal and is returned as written.
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Add new command link/command", (CultureInfo)null); }
		}

		/// <summary>
		/// The literal is Edit command links, identical to DsgnRbarEditLinksDisp. Each is read
		/// through its own getter.
		/// </summary>
		public static string AddCmdLinksTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit command links", (CultureInfo)null); }
		}

		public static string EditMainMenuAppearanceTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit main menu appearance", (CultureInfo)null); }
		}

		public static string EditMainMenuMiscTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit miscellaneous main menu properties", (CultureInfo)null); }
		}

		public static string AddNavButtonTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Add button and corresponding panel", (CultureInfo)null); }
		}

		/// <summary>
		/// The trailing colon is included, as with TextLabel and NameLabel.
		/// </summary>
		public static string AddNavButtonActionText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Add button:", (CultureInfo)null); }
		}

		public static string AddOutPageToolbarTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Add page with toolbar", (CultureInfo)null); }
		}

		public static string AddOutPageBlankTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Add blank page", (CultureInfo)null); }
		}

		public static string EditOutBarAppearanceLayoutTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit outbar appearance and layout", (CultureInfo)null); }
		}

		public static string EditOutBarMiscTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit miscellaneous outbar properties", (CultureInfo)null); }
		}

		public static string EditOutPagesTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit the collection of outbar pages", (CultureInfo)null); }
		}

		public static string EditToolBarAppearanceTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit toolbar appearance", (CultureInfo)null); }
		}

		public static string EditToolBarLayoutTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit toolbar layout", (CultureInfo)null); }
		}

		public static string EditToolBarMiscTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit miscellaneous toolbar properties", (CultureInfo)null); }
		}

		/// <summary>
		/// A Trans text that names the C1CommandLink type inside the literal.
		/// </summary>
		public static string ChangeCmdLinkTextTrans
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Change C1CommandLink text", (CultureInfo)null); }
		}

		public static string EditCmdPropsTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit command properties", (CultureInfo)null); }
		}

		public static string EditMenuAppearanceTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit menu appearance", (CultureInfo)null); }
		}

		public static string EditMenuSideCaptionTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit side caption properties", (CultureInfo)null); }
		}

		public static string InsertCmdLinkTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Insert command link", (CultureInfo)null); }
		}

		public static string DeleteCmdLinkTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Delete command link", (CultureInfo)null); }
		}

		public static string EditCmdLinkPropsTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit command link", (CultureInfo)null); }
		}

		public static string ChangeLinkedCmdTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Change linked command", (CultureInfo)null); }
		}

		public static string EditNavBtnPropsTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit button properties", (CultureInfo)null); }
		}

		public static string EditOutPagePropsTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit outbar page properties", (CultureInfo)null); }
		}

		public static string ClickToEditText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Click to edit text", (CultureInfo)null); }
		}

		public static string ClickToSwitchPage
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Click to switch to this page", (CultureInfo)null); }
		}

		public static string EditTopicLinkAppearanceTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit topic link appearance", (CultureInfo)null); }
		}

		public static string DeleteTopicLinkTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Delete topic link", (CultureInfo)null); }
		}

		public static string EditTopicPageAppearanceTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit topic page appearance", (CultureInfo)null); }
		}

		public static string DeleteTopicPageTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Delete topic page", (CultureInfo)null); }
		}

		public static string EditNavBarAppearanceLayoutTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit navigation bar appearance and layout", (CultureInfo)null); }
		}

		public static string EditNavBarMiscTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit miscellaneous navigation bar properties", (CultureInfo)null); }
		}

		public static string AddNavBarOutlookBtnTip
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Add a predefined outlook style button", (CultureInfo)null); }
		}

		/// <summary>
		/// The format item sits in the middle. Example: with button1 as the argument the result is
		/// C1NavBarButton button1 - Properties.
		/// </summary>
		public static string NavBarButtonPropsCaptionFmt
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "C1NavBarButton {0} - Properties", (CultureInfo)null); }
		}

		/// <summary>
		/// Same shape as NavBarButtonPropsCaptionFmt. Example: with link2 as the argument the
		/// result is C1TopicLink link2 - Properties.
		/// </summary>
		public static string TopicLinkPropsCaptionFmt
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "C1TopicLink {0} - Properties", (CultureInfo)null); }
		}

		/// <summary>
		/// Same shape again. Example: with page1 as the argument the result is C1TopicPage page1 -
		/// Properties.
		/// </summary>
		public static string TopicPagePropsCaptionFmt
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "C1TopicPage {0} - Properties", (CultureInfo)null); }
		}

		/// <summary>
		/// StandardCommandItem texts that contain an ampersand define an access key; for example,
		/// &amp;File gives F. Many later ones, such as Search or Format, have none.
		/// </summary>
		public static string StandardCommandItemFile
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&File", (CultureInfo)null); }
		}

		public static string StandardCommandItemNew
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&New", (CultureInfo)null); }
		}

		public static string StandardCommandItemOpen
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&Open", (CultureInfo)null); }
		}

		public static string StandardCommandItemClose
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&Close", (CultureInfo)null); }
		}

		public static string StandardCommandItemSave
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&Save", (CultureInfo)null); }
		}

		/// <summary>
		/// Save &amp;as... puts the access key on a, and the ellipsis is part of the text.
		/// </summary>
		public static string StandardCommandItemSaveAs
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Save &as...", (CultureInfo)null); }
		}

		public static string StandardCommandItemSaveAll
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Save all", (CultureInfo)null); }
		}

		public static string StandardCommandItemPrint
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&Print...", (CultureInfo)null); }
		}

		/// <summary>
		/// E&amp;xit uses x as its access key, not E.
		/// </summary>
		public static string StandardCommandItemExit
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "E&xit", (CultureInfo)null); }
		}

		public static string StandardCommandItemEdit
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&Edit", (CultureInfo)null); }
		}

		/// <summary>
		/// Cu&amp;t uses t as its access key.
		/// </summary>
		public static string StandardCommandItemCut
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cu&t", (CultureInfo)null); }
		}

		public static string StandardCommandItemCopy
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&Copy", (CultureInfo)null); }
		}

		public static string StandardCommandItemPaste
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&Paste", (CultureInfo)null); }
		}

		public static string StandardCommandItemSelectAll
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Select all", (CultureInfo)null); }
		}

		public static string StandardCommandItemUndo
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&Undo", (CultureInfo)null); }
		}

		public static string StandardCommandItemDelete
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&Delete", (CultureInfo)null); }
		}

		public static string StandardCommandItemSearch
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Search", (CultureInfo)null); }
		}

		public static string StandardCommandItemFind
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Find", (CultureInfo)null); }
		}

		/// <summary>
		/// FindNext is written without a space, unlike Save all or Select all, and is returned
		/// exactly so.
		/// </summary>
		public static string StandardCommandItemFindNext
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "FindNext", (CultureInfo)null); }
		}

		public static string StandardCommandItemReplace
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Replace", (CultureInfo)null); }
		}

		public static string StandardCommandItemGoTo
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Go to...", (CultureInfo)null); }
		}

		public static string StandardCommandItemFormat
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Format", (CultureInfo)null); }
		}

		public static string StandardCommandItemBold
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Bold", (CultureInfo)null); }
		}

		public static string StandardCommandItemItalic
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Italic", (CultureInfo)null); }
		}

		public static string StandardCommandItemUnderline
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Underline", (CultureInfo)null); }
		}

		public static string StandardCommandItemStrikeOut
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "StrikeOut", (CultureInfo)null); }
		}

		/// <summary>
		/// Capitalization varies across the alignment texts: Align left, then Align Center, Align
		/// Right and Align Full. Each is returned as written.
		/// </summary>
		public static string StandardCommandItemAlignLeft
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Align left", (CultureInfo)null); }
		}

		public static string StandardCommandItemAlignCenter
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Align Center", (CultureInfo)null); }
		}

		public static string StandardCommandItemAlignRight
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Align Right", (CultureInfo)null); }
		}

		public static string StandardCommandItemAlignFull
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Align Full", (CultureInfo)null); }
		}

		public static string StandardCommandItemWindow
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Window", (CultureInfo)null); }
		}

		public static string StandardCommandItemCloseWindow
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Close window", (CultureInfo)null); }
		}

		public static string StandardCommandItemCascade
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cascade", (CultureInfo)null); }
		}

		public static string StandardCommandItemTileHorz
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Tile Horizontal", (CultureInfo)null); }
		}

		public static string StandardCommandItemTileVert
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Tile Vertical", (CultureInfo)null); }
		}

		public static string StandardCommandItemMinimizeAll
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Minimize All", (CultureInfo)null); }
		}

		public static string StandardCommandItemArrange
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Arrange", (CultureInfo)null); }
		}

		public static string StandardCommandItemHelp
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&Help", (CultureInfo)null); }
		}

		public static string StandardCommandItemContents
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Contents", (CultureInfo)null); }
		}

		public static string StandardCommandItemTopicSearch
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Topic Search", (CultureInfo)null); }
		}

		public static string StandardCommandItemRegister
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Register", (CultureInfo)null); }
		}

		public static string StandardCommandItemHomePage
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Home page", (CultureInfo)null); }
		}

		public static string StandardCommandItemAbout
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "&About", (CultureInfo)null); }
		}

		/// <summary>
		/// StandardCommandItemDataSet through StandardCommandItemRefresh are single words with no
		/// access keys.
		/// </summary>
		public static string StandardCommandItemDataSet
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Dataset", (CultureInfo)null); }
		}

		public static string StandardCommandItemFirst
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "First", (CultureInfo)null); }
		}

		public static string StandardCommandItemPrior
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Prior", (CultureInfo)null); }
		}

		public static string StandardCommandItemNext
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Next", (CultureInfo)null); }
		}

		public static string StandardCommandItemLast
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Last", (CultureInfo)null); }
		}

		public static string StandardCommandItemInsert
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Insert", (CultureInfo)null); }
		}

		/// <summary>
		/// StandardCommandItemDelete (&amp;Delete) and StandardCommandItemDelete2 (Delete) differ
		/// only by the ampersand, as do StandardCommandItemEdit and StandardCommandItemEdit2. Each
		/// pair resolves through two separate getters.
		/// </summary>
		public static string StandardCommandItemDelete2
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Delete", (CultureInfo)null); }
		}

		public static string StandardCommandItemEdit2
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit", (CultureInfo)null); }
		}

		public static string StandardCommandItemPost
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Post", (CultureInfo)null); }
		}

		public static string StandardCommandItemCancel
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cancel", (CultureInfo)null); }
		}

		public static string StandardCommandItemRefresh
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Refresh", (CultureInfo)null); }
		}

		/// <summary>
		/// Getters inside this class report DeclaringType DesignStrings.Floaties, whose reflection
		/// full name is C1.Win.Command.Localization.DesignStrings+Floaties. The six color and image
		/// tooltips declared directly here sit beside nested classes, and each of those adds one
		/// more +Name segment to that full name.
		/// </summary>
		public static class Floaties
		{
			public static string ForeColorToolTip
			{
				get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Foreground color", (CultureInfo)null); }
			}

			public static string ForeHiColorToolTip
			{
				get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Foreground highlight color", (CultureInfo)null); }
			}

			public static string BackColorToolTip
			{
				get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Background color", (CultureInfo)null); }
			}

			public static string BackHiColorToolTip
			{
				get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Background highlight color", (CultureInfo)null); }
			}

			public static string BackgroundImageLayoutToolTip
			{
				get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Background image layout", (CultureInfo)null); }
			}

			public static string BackgroundImageToolTip
			{
				get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Background image", (CultureInfo)null); }
			}

			/// <summary>
			/// Members here report DeclaringType DesignStrings+Floaties+CommandLinkProperties. So
			/// TextToolTip here and the TextToolTip properties in CommandProperties,
			/// TabPageProperties and ToolBarAppearance reach GetString as four different methods,
			/// even though they share a name.
			/// </summary>
			public static class CommandLinkProperties
			{
				public static string OwnerDrawToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether this item is owner drawn", (CultureInfo)null); }
				}

				public static string DelimiterToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether a delimiter should be drawn before this item", (CultureInfo)null); }
				}

				public static string NewColumnToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether this link should start a new column in the menu", (CultureInfo)null); }
				}

				public static string AlwaysRecentToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether the item is always considered to be recently used (not hidden when hiding non-recent links is on)", (CultureInfo)null); }
				}

				/// <summary>
				/// The text states the precedence rule: a link text that is set wins over the
				/// linked command's text. ToolTipTextToolTip below states the same rule for
				/// tooltips.
				/// </summary>
				public static string TextToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The command link text (if set, overrides the text of the linked command)", (CultureInfo)null); }
				}

				public static string ToolTipTextToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The tooltip text (if set, overrides the tooltip of the linked command)", (CultureInfo)null); }
				}

				public static string ButtonLookToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Determines whether to show text, image, or both, in the command link", (CultureInfo)null); }
				}

				public static string MergeTypeToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Determines the behavior of this command link when the menu containing it is merged with another menu", (CultureInfo)null); }
				}

				public static string MergeOrderToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Determines the relative position of this command link when the menu containing it is merged with another menu", (CultureInfo)null); }
				}

				public static string CommandToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The command linked to this command link", (CultureInfo)null); }
				}

				public static string DefaultItemToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether this item shows up as default (bold) in a dropdown or context menu", (CultureInfo)null); }
				}

			}
			public static class CommandMenuAppearance
			{
				/// <summary>
				/// The only member in the Floaties classes without the ToolTip suffix; its accessor
				/// is get_ImageBarWidth. Its text documents zero as the automatic-width value.
				/// </summary>
				public static string ImageBarWidth
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The width of the image/checkbox bar in the menu. If set to 0, the width is calculated automatically", (CultureInfo)null); }
				}

				public static string LargeMenuDisplayToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Determines the way large menus (when all items cannot fit in one column) are displayed", (CultureInfo)null); }
				}

				/// <summary>
				/// FontToolTip also exists in MainMenuAppearance, TabPageProperties and
				/// ToolBarAppearance; only the declaring type tells them apart.
				/// </summary>
				public static string FontToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Menu font", (CultureInfo)null); }
				}

			}
			/// <summary>
			/// Command property tooltips. ImageIndexToolTip here and
			/// TabPageProperties.ImageIndexToolTip are different strings despite sharing a name,
			/// and their texts name different image sources.
			/// </summary>
			public static class CommandProperties
			{
				public static string CheckAutoToggleToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether the value of the Checked property is toggled automatically when this command is invoked", (CultureInfo)null); }
				}

				public static string ImageIndexToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The index of the command image in the command holder's image list", (CultureInfo)null); }
				}

				public static string IconToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The command icon", (CultureInfo)null); }
				}

				public static string ImageToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The command image", (CultureInfo)null); }
				}

				public static string CategoryToolTip
				{
					// Escaped quotes around Commands produce literal quote marks. The text states
					// that a category is required for a command to appear in the customization
					// dialog.
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The command category (must be specified for the command to appear in the customization dialog's \"Commands\" tab)", (CultureInfo)null); }
				}

				public static string ContextMenuToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The C1ContextMenu component associated with this command", (CultureInfo)null); }
				}

				public static string ShortcutToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The keyboard shortcut associated with this command", (CultureInfo)null); }
				}

				public static string TextToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The command text", (CultureInfo)null); }
				}

			}
			/// <summary>
			/// ImageListToolTip here repeats DsgnTabHolderImageListDesc word for word, and
			/// TabAreaBackColorToolTip is close to DsgnTabTabAreaBackColorDesc.
			/// </summary>
			public static class DockingTabAppearance
			{
				public static string SplitterWidthToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The width of the automatic splitter appearing between the pages when page docking is enabled", (CultureInfo)null); }
				}

				public static string BorderStyleToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Determines the style of the border around the control", (CultureInfo)null); }
				}

				public static string TabAreaBackColorToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The background color of the tab area", (CultureInfo)null); }
				}

				public static string ImageListToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The image list used to provide images shown on the tabs", (CultureInfo)null); }
				}

			}
			/// <summary>
			/// Tab-area tooltips. Several reword the DsgnTab...Desc texts above (tab look, layout,
			/// multiline), and IndentToolTip matches DsgnTabIndentDesc exactly.
			/// </summary>
			public static class DockingTabTabArea
			{
				public static string IndentToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The indentation of the first tab from the side of the control", (CultureInfo)null); }
				}

				public static string TabsSpacingToolTip
				{
					// The text allows negative values and describes them as overlapping the tabs.
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The distance between tabs (may be negative to overlap tabs)", (CultureInfo)null); }
				}

				public static string TabAreaSpacingToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The distance between the edge of the tab area and the tabs", (CultureInfo)null); }
				}

				public static string TabLookToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The look of the tabs (whether they show text, image or both)", (CultureInfo)null); }
				}

				public static string TabLayoutToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The layout of text and image on the tabs", (CultureInfo)null); }
				}

				public static string TabSizeModeToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Determines the mode of sizing the tabs", (CultureInfo)null); }
				}

				public static string AlignTabsToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Determines how tabs are aligned along the side of the page content area", (CultureInfo)null); }
				}

				public static string TextDirectionToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Determines the direction of the text drawn on the tabs", (CultureInfo)null); }
				}

				public static string TabSizeToolTip
				{
					// The text documents zero as auto-size, the same convention stated by
					// ImageBarWidth and ButtonWidthToolTip.
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The size of the tabs (zero value auto-sizes the tabs)", (CultureInfo)null); }
				}

				public static string AlignmentToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The side of the control (top, bottom, left or right) along which the tabs are aligned", (CultureInfo)null); }
				}

				public static string TabPaddingToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "The padding around text/images on the tabs", (CultureInfo)null); }
				}

				public static string MultiLineToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether more than one row of tabs can be displayed", (CultureInfo)null); }
				}

				public static string TabStyleToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Determines the look and feel of the tab control", (CultureInfo)null); }
				}

			}
			/// <summary>
			/// FontToolTip and BackImageInImageBarToolTip share their names with ToolBarAppearance.
			/// The toolbar version of the image-bar text adds a DropDownMenu style condition.
			/// </summary>
			public static class MainMenuAppearance
			{
				public static string FontToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Main menu font", (CultureInfo)null); }
				}

				public static string BackImageInImageBarToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Show background image in image bar", (CultureInfo)null); }
				}

			}
			/// <summary>
			/// Every member name here also appears in ToolBarMisc (wait cursor, cursor, visibility,
			/// enabled state, size limits, invisible items, locking, member generation, bottom
			/// margin), and ToolBarMisc adds more. The texts differ only in naming the mainmenu or
			/// the toolbar.
			/// </summary>
			public static class MainMenuMisc
			{
				public static string UseWaitCursorToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether to use wait cursor", (CultureInfo)null); }
				}

				public static string CursorToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "MainMenu cursor", (CultureInfo)null); }
				}

				public static string VisibleToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether the mainmenu is visible", (CultureInfo)null); }
				}

				public static string EnabledToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether the mainmenu is enabled", (CultureInfo)null); }
				}

				/// <summary>
				/// The Width and Height variants and the Label variants give separate texts for
				/// each size component and for the group caption.
				/// </summary>
				public static string MinimumSizeHeightToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Minimum height of the mainmenu", (CultureInfo)null); }
				}

				public static string MaximumSizeWidthToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Maximum width of the mainmenu", (CultureInfo)null); }
				}

				public static string MinimumSizeWidthToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Minimum width of the mainmenu", (CultureInfo)null); }
				}

				public static string MaximumSizeHeightToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Maximum height of the mainmenu", (CultureInfo)null); }
				}

				public static string MinimumSizeLabelToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Minimum size of the mainmenu", (CultureInfo)null); }
				}

				public static string MaximumSizeLabelToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Maximum size of the mainmenu", (CultureInfo)null); }
				}

				public static string ShowInvisibleItemsToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether to show invisible items in the designer", (CultureInfo)null); }
				}

				public static string LockedToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether the mainmenu is locked", (CultureInfo)null); }
				}

				public static string GenerateMemberToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether to generate member for the mainmenu", (CultureInfo)null); }
				}

				/// <summary>
				/// Bottom margin is the same literal as ToolBarMisc.MarginBottomToolTip, each
				/// resolved through its own declaring type.
				/// </summary>
				public static string MarginBottomToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Bottom margin", (CultureInfo)null); }
				}

			}
			/// <summary>
			/// Tooltips for tab page properties, declared as
			/// DesignStrings+Floaties+TabPageProperties.
			/// </summary>
			public static class TabPageProperties
			{
				public static string TextToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Text shown on the tab", (CultureInfo)null); }
				}

				public static string CaptionTextToolTip
				{
					// The text states the fallback rule: leaving the caption blank shows the tab
					// text.
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Text in the page caption area (leave blank to show tab text)", (CultureInfo)null); }
				}

				public static string ToolTipTextToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Tab tooltip", (CultureInfo)null); }
				}

				public static string ImageToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Tab image", (CultureInfo)null); }
				}

				public static string TabBackColorToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Tab background color", (CultureInfo)null); }
				}

				public static string TabBackColorSelectedToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Tab background color when this page is selected", (CultureInfo)null); }
				}

				public static string TabForeColorSelectedToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Tab text color when this page is selected", (CultureInfo)null); }
				}

				/// <summary>
				/// Per the text, the index points into the tab control's ImageList, not the command
				/// holder's image list named in CommandProperties.ImageIndexToolTip.
				/// </summary>
				public static string ImageIndexToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Index of the tab image in the tab control's ImageList", (CultureInfo)null); }
				}

				public static string FontToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Tab page font", (CultureInfo)null); }
				}

				/// <summary>
				/// TabForeColorToolTip and TabForeColorSelectedToolTip split the tab text color by
				/// selection state; the background colors are split the same way above.
				/// </summary>
				public static string TabForeColorToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Tab text color when this page is not selected", (CultureInfo)null); }
				}

				public static string BackColorToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Tab page background color", (CultureInfo)null); }
				}

				public static string ForeColorToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Tab page text color", (CultureInfo)null); }
				}

			}
			/// <summary>
			/// Toolbar border and text tooltips, declared as
			/// DesignStrings+Floaties+ToolBarAppearance.
			/// </summary>
			public static class ToolBarAppearance
			{
				public static string DarkColorToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Border dark color", (CultureInfo)null); }
				}

				public static string LightColorToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Border light color", (CultureInfo)null); }
				}

				public static string BorderWidthToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Border width", (CultureInfo)null); }
				}

				public static string BorderStyleToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Border style", (CultureInfo)null); }
				}

				/// <summary>
				/// Four edge-visibility texts, one per side, with EdgesLabelToolTip covering the
				/// group.
				/// </summary>
				public static string BorderBottomEdgeToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Bottom border edge visibility", (CultureInfo)null); }
				}

				public static string BorderRightEdgeToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Right border edge visibility", (CultureInfo)null); }
				}

				public static string BorderTopEdgeToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Top border edge visibility", (CultureInfo)null); }
				}

				public static string BorderLeftEdgeToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Left border edge visibility", (CultureInfo)null); }
				}

				public static string EdgesLabelToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Border edges visibility", (CultureInfo)null); }
				}

				/// <summary>
				/// The text states that the toolbar text becomes the form caption while the toolbar
				/// is floating.
				/// </summary>
				public static string TextToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Toolbar text (shows as form caption when toolbar is floating)", (CultureInfo)null); }
				}

				public static string FontToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Toolbar font", (CultureInfo)null); }
				}

				public static string BackImageInImageBarToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Show background image in image bar when toolbar's style is DropDownMenu", (CultureInfo)null); }
				}

			}
			/// <summary>
			/// Toolbar layout tooltips, declared as DesignStrings+Floaties+ToolBarLayout.
			/// </summary>
			public static class ToolBarLayout
			{
				public static string MinButtonSizeToolTip
				{
					// The text defines the orientation rule: the value is a width for horizontal
					// toolbars and a height for vertical ones.
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Minimum button size (width for horizontal orientation, height for vertical)", (CultureInfo)null); }
				}

				public static string ButtonWidthToolTip
				{
					// Zero is documented as auto-sizing, and the orientation rule is the same as
					// in MinButtonSizeToolTip.
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Button width (height for vertical orientation); enter 0 for auto-sizing", (CultureInfo)null); }
				}

				public static string ToolBarStyleToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Toolbar style (regular or menu-like)", (CultureInfo)null); }
				}

				public static string WrapTextToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether to wrap button text if it does not fit", (CultureInfo)null); }
				}

				/// <summary>
				/// The enforce, look and layout texts come in Vert and Horz pairs, one per toolbar
				/// orientation.
				/// </summary>
				public static string ButtonLookEnforceVertToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Enforce specified look on all buttons in vertical orientation", (CultureInfo)null); }
				}

				public static string ButtonLookEnforceHorzToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Enforce specified look on all buttons in horizontal orientation", (CultureInfo)null); }
				}

				public static string ButtonLookVertToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Button look for vertical toolbar orientation", (CultureInfo)null); }
				}

				public static string ButtonLayoutVertToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Layout of image and text in buttons for vertical toolbar orientation", (CultureInfo)null); }
				}

				public static string ButtonLookHorzToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Button look for horizontal toolbar orientation", (CultureInfo)null); }
				}

				public static string ButtonLayoutHorzToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Layout of image and text in buttons for horizontal toolbar orientation", (CultureInfo)null); }
				}

				public static string WrapToolTip
				{
					// Escaped quotes around More..., with the same meaning as DsgnTbarWrapDesc in
					// different words.
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether to wrap the toolbar when some items do not fit in a single line, or show a \"More...\" button", (CultureInfo)null); }
				}

				public static string MovableToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether the end user can move the toolbar (used only if the toolbar isplaced in a C1CommandDock)", (CultureInfo)null); }
				}

				public static string HorizontalToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Toolbar orientation (regular style toolbar only)", (CultureInfo)null); }
				}

				public static string ButtonAlignToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Button alignment", (CultureInfo)null); }
				}

			}
			/// <summary>
			/// Miscellaneous toolbar tooltips. Beyond the members it shares with MainMenuMisc, it
			/// adds tooltip, auto-size, dock, margin and customization texts.
			/// </summary>
			public static class ToolBarMisc
			{
				public static string CloseMoreOnItemClickToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether the menu closes when some items do not fit on the toolbar.", (CultureInfo)null); }
				}

				public static string ShowToolTipsToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether to show button tooltips", (CultureInfo)null); }
				}

				public static string UseWaitCursorToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether to use wait cursor", (CultureInfo)null); }
				}

				public static string AutoSizeToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether the toolbar adjusts its size to accommodate all buttons", (CultureInfo)null); }
				}

				public static string DockToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Toolbar docking", (CultureInfo)null); }
				}

				public static string CursorToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Toolbar cursor", (CultureInfo)null); }
				}

				public static string VisibleToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether the toolbar is visible", (CultureInfo)null); }
				}

				public static string EnabledToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether the toolbar is enabled", (CultureInfo)null); }
				}

				public static string MinimumSizeHeightToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Minimum height of the toolbar", (CultureInfo)null); }
				}

				public static string MaximumSizeWidthToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Maximum width of the toolbar", (CultureInfo)null); }
				}

				public static string MinimumSizeWidthToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Minimum width of the toolbar", (CultureInfo)null); }
				}

				public static string MaximumSizeHeightToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Maximum height of the toolbar", (CultureInfo)null); }
				}

				public static string MinimumSizeLabelToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Minimum size of the toolbar", (CultureInfo)null); }
				}

				public static string MaximumSizeLabelToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Maximum size of the toolbar", (CultureInfo)null); }
				}

				public static string ShowInvisibleItemsToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether to show invisible items in the designer", (CultureInfo)null); }
				}

				public static string LockedToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether the toolbar is locked", (CultureInfo)null); }
				}

				public static string GenerateMemberToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Indicates whether to generate member for the toolbar", (CultureInfo)null); }
				}

				public static string MarginBottomToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Bottom margin", (CultureInfo)null); }
				}

				public static string MarginRightToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Right margin", (CultureInfo)null); }
				}

				public static string MarginTopToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Top margin", (CultureInfo)null); }
				}

				/// <summary>
				/// MarginAllToolTip and MarginsLabelToolTip sit beside the four single-edge margin
				/// texts.
				/// </summary>
				public static string MarginAllToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "All margins", (CultureInfo)null); }
				}

				public static string MarginLeftToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Left margin", (CultureInfo)null); }
				}

				public static string CustomizeButtonToolTip
				{
					// The text ties the customize button to the toolbar being placed inside a
					// C1CommandDock.
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Show customize button (available only if the toolbar is inside a C1CommandDock)", (CultureInfo)null); }
				}

				public static string CustomizeOptionsToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Available customization options", (CultureInfo)null); }
				}

				public static string MarginsLabelToolTip
				{
					get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Margins", (CultureInfo)null); }
				}

			}
		}

		/// <summary>
		/// Declared after the Floaties block but directly in DesignStrings, so its DeclaringType is
		/// DesignStrings and not Floaties, even though Floatie appears in its name.
		/// </summary>
		public static string MainFloatieOpenButtonToolTipText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Open the main menu", (CultureInfo)null); }
		}

		/// <summary>
		/// Companion to MainFloatieOpenButtonToolTipText, with the same declaring type
		/// DesignStrings.
		/// </summary>
		public static string MainFloatieCloseButtonToolTipText
		{
			get { return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Close the main menu", (CultureInfo)null); }
		}
	}
}
