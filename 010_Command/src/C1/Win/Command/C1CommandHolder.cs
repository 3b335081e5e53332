/*
 * Holds the commands, shortcut table, extender bindings and toolbar layout for one owner control.
 * Assigning Owner hooks the owner's events and registers the holder in a process-wide registry
 * keyed by the owner. A holder whose owner is not a form also looks for a master holder for its
 * form, creating one if needed, and joins that holder's associated stack. Shortcut, command,
 * context menu and state update searches recurse into those associates. A static idle handler and
 * each holder's timer drive a state refresh throttled to once per second. In an MDI container,
 * each child activation undoes the previous menu merge and then merges the active child's main
 * menu into the parent's.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;

using C1.Util.Win;
using C1.Win.Command.Localization;
using C1.Win.SuperTooltip;

#endregion

namespace C1.Win.Command
{
	/// <summary>
	/// C1CommandHolder is the heart of the product because it acts as a command container.
	/// Important functions of command container:
	/// - Maintain collection of commands.
	/// - Accept dynamic connection of command links (C1CommandLink) to arbitrary forms, tooltips, and menus.
	/// - Keeps one or more shortcut tables.
	/// - Handles message pre-filtering (intercepts WM_KEYDOWN).
	/// - Updates status of commands (checked) and command links (disabled, invisible).
	/// - Implements toolbar customization.
	/// - Fires events for important notifications.
	/// </summary>
	[Designer("C1.Win.Command.Design.C1CommandHolderDesigner")]
	[DesignerCategory("Component")]
	[ProvideProperty("C1ContextMenu", typeof(System.Object))]
	[ProvideProperty("C1Command", typeof(System.Object))]
	[System.ComponentModel.DesignTimeVisible(true)]
	[C1Description("C1CommandHolder", "Represents a container for all commands on a form.")]
	[LicenseProvider(typeof(DockingTabLicenseProvider))]
	[DefaultEvent("OnCommandClick")]
	public class C1CommandHolder : Component, ISupportInitialize, IExtenderProvider
	{
		/// <summary>
		/// The holder whose owner was activated most recently, shared by all holders. It is set in
		/// OwnerActivated and cleared on deactivation, form close, handle destruction and disposal
		/// of the holder it points to. Readers of ActiveHolder must therefore accept null.
		/// </summary>
		static C1CommandHolder s_activeHolder;
		internal static int s_clickOrder;
		internal static int s_runCount;
		/// <summary>
		/// One comparer instance is shared by every BuildMerge call. BuildMerge sets its ItemOrder
		/// to a snapshot of the list just before sorting and resets it to null right after, so
		/// Compare only has an order to consult inside that window.
		/// </summary>
		static readonly MergeOrderComparer s_mergeComparer = new MergeOrderComparer();

		/// <summary>
		/// c_findFormTimerInterval is the poll period in milliseconds while a non-form owner waits
		/// for a parent form. c_maxCommandsPerIdle is the number of commands queried per idle pass.
		/// It also serves as the interval of the state and modal timers and as the upper bound of
		/// the recent-links properties.
		/// </summary>
		const int c_findFormTimerInterval = 77, c_maxCommandsPerIdle = 100;
		#region Constructors

		/// <summary>
		/// Create a new instance of the C1CommandHolder class
		/// </summary>
		public C1CommandHolder()
		{
			// Only the public constructor makes this call; the internal constructor used by
			// CreateCommandHolder goes straight to InitClass.
			TypeGuard.Initialize(typeof(C1CommandHolder));
			InitClass();
		}

		/// <summary>
		/// Create a new instance of the C1CommandHolder class
		/// </summary>
		internal C1CommandHolder(bool notUsed)
		{
			InitClass();
		}

		/// <summary>
		/// Public static wrappers around MessageHandler. EndInit also installs it, so a holder that
		/// completes initialization turns message pre-filtering on without calling this.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public static void InstallMessageFilter()
		{
			MessageHandler.Install();
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public static void UninstallMessageFilter()
		{
			MessageHandler.Uninstall();
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public static bool HandleMessage(ref Message m)
		{
			return MessageHandler.HandleMessage(ref m);
		}

		/// <summary>
		/// Called by both constructors. The UI strings are filled before the command collection and
		/// layout store are created. Both of those receive this holder, so they see a holder whose
		/// strings are already set.
		/// </summary>
		void InitClass()
		{
			// Set up a list of UI strings
			InitUIStrings();

			// Set up the XML manager to handle toolbars
			_commands = new C1Commands(this);
			_commandXML = new LayoutStore(this);

			//save initial screen rect to use it in CommandDock layout
			_screenRect = Screen.GetWorkingArea(Point.Empty);

			// Set up statetimer
			StateTimer.Interval = c_maxCommandsPerIdle;
			StateTimer.Enabled = true;
			StateTimer.Tick += new EventHandler(OnStateUpdateTick);
		}

		/// <summary>
		/// In a designer, setting the site makes the designer host's root component the owner when
		/// it is a ContainerControl; this binds a holder dropped on a designed form to that form. A
		/// null site or a missing IDesignerHost leaves Owner unchanged.
		/// </summary>
		public override ISite Site
		{
			set
			{
				base.Site = value;
				if (value == null)
					return;
				IDesignerHost dh = value.GetService(typeof(IDesignerHost)) as IDesignerHost;
				if (dh == null)
					return;
				IComponent c = dh.RootComponent;
				if (c is ContainerControl)
					Owner = c as ContainerControl;
			}
			get
			{
				return base.Site;
			}
		}

		#endregion // Constructors

		#region Internal declarations
		/// <summary>
		/// Per-instance lock around the check-then-create of a master holder in FindHolderIfNeeded.
		/// </summary>
		Object _masterLock = new object();
		Assembly _callingAssembly = Assembly.GetCallingAssembly();

		// UI strings
		void InitUIStrings()
		{
			// Each entry pairs a UIStringsEnum key with its default text and help text. The
			// navigation bar entries reuse the text as their help. The customizer entries build
			// their help by formatting the text into a shared help template.
			_uistrings.AddInOrder(UIStringsEnum.More, Strings.UisMore, Strings.UisMoreHlp);
			_uistrings.AddInOrder(UIStringsEnum.CustomizeToolbarOptions, Strings.UisCustomizeToolbarOptions, Strings.UisCustomizeToolbarOptionsHlp);
			_uistrings.AddInOrder(UIStringsEnum.CustomizeAddRemoveItems, Strings.UisCustomizeAddRemoveItems, Strings.UisCustomizeAddRemoveItemsHlp);
			_uistrings.AddInOrder(UIStringsEnum.CustomizeReset, Strings.UisCustomizeReset, Strings.UisCustomizeResetHlp);
			_uistrings.AddInOrder(UIStringsEnum.CustomizeCustomize, Strings.UisCustomizeCustomize, Strings.UisCustomizeCustomizeHlp);
			_uistrings.AddInOrder(UIStringsEnum.MoreMdiChildren, Strings.UisMoreMdiChildren, Strings.UisMoreMdiChildrenHlp);

			_uistrings.AddInOrder(UIStringsEnum.DockingTabCloseTooltip, Strings.DockingTabCloseTooltip, Strings.DockingTabCloseTooltipHlp);
			_uistrings.AddInOrder(UIStringsEnum.DockingTabPinTooltip, Strings.DockingTabPinTooltip, Strings.DockingTabPinTooltipHlp);
			_uistrings.AddInOrder(UIStringsEnum.DockingTabScrollNextTooltip, Strings.DockingTabScrollNextTooltip, Strings.DockingTabScrollNextTooltipHlp);
			_uistrings.AddInOrder(UIStringsEnum.DockingTabScrollPrevTooltip, Strings.DockingTabScrollPrevTooltip, Strings.DockingTabScrollPrevTooltipHlp);
			_uistrings.AddInOrder(UIStringsEnum.DockingTabListTooltip, Strings.DockingTabListTooltip, Strings.DockingTabListTooltipHlp);

			_uistrings.AddInOrder(UIStringsEnum.NavBarShowButtonsMenuText, Strings.ShowButtonsMenuText, Strings.ShowButtonsMenuText);
			_uistrings.AddInOrder(UIStringsEnum.NavBarHideButtonsMenuText, Strings.HideButtonsMenuText, Strings.HideButtonsMenuText);
			_uistrings.AddInOrder(UIStringsEnum.NavBarOptionsMenuText, Strings.OptionsMenuText, Strings.OptionsMenuText);
			_uistrings.AddInOrder(UIStringsEnum.NavBarOptionsMenuLabelText, Strings.OptionsFormLabelText, Strings.OptionsFormLabelText);
			_uistrings.AddInOrder(UIStringsEnum.NavBarOptionsMenuMoveUpButtonText, Strings.OptionsFormMoveUpButtonText, Strings.OptionsFormMoveUpButtonText);
			_uistrings.AddInOrder(UIStringsEnum.NavBarOptionsMenuMoveDownButtonText, Strings.OptionsFormMoveDownButtonText, Strings.OptionsFormMoveDownButtonText);
			_uistrings.AddInOrder(UIStringsEnum.NavBarOptionsMenuResetButtonText, Strings.OptionsFormResetButtonText, Strings.OptionsFormResetButtonText);
			_uistrings.AddInOrder(UIStringsEnum.NavBarOptionsMenuOkButtonText, Strings.OptionsFormOkButonText, Strings.OptionsFormOkButonText);
			_uistrings.AddInOrder(UIStringsEnum.NavBarOptionsMenuCancelButtonText, Strings.OptionsFormCancelText, Strings.OptionsFormCancelText);
			_uistrings.AddInOrder(UIStringsEnum.NavBarAddRemoveMenuText, Strings.AddRemoveMenuText, Strings.AddRemoveMenuText);
			_uistrings.AddInOrder(UIStringsEnum.NavBarCustomizeButtonsToolTipText, Strings.CustomizeButtonsToolTipText, Strings.CustomizeButtonsToolTipText);
			_uistrings.AddInOrder(UIStringsEnum.NavBarCollapsedBarText, Strings.CollapsedBarText, Strings.CollapsedBarText);
			_uistrings.AddInOrder(UIStringsEnum.CustomizeDeleteToolbarFmt, Strings.CustConfirmToolbarDeleteFmt, String.Format(Strings.DsgnCustomizerPromptHelp, Strings.CustConfirmToolbarDeleteFmt));
			_uistrings.AddInOrder(UIStringsEnum.CustomizeStatusSaving, Strings.CustStatusSaving, String.Format(Strings.DsgnCustomizerStatusHelp, Strings.CustStatusSaving));
			_uistrings.AddInOrder(UIStringsEnum.CustomizeStatusRestoring, Strings.CustStatusRestoring, String.Format(Strings.DsgnCustomizerStatusHelp, Strings.CustStatusRestoring));
			_uistrings.AddInOrder(UIStringsEnum.CustomizeStatusResetting, Strings.CustStatusResetting, String.Format(Strings.DsgnCustomizerStatusHelp, Strings.CustStatusResetting));
			_uistrings.AddInOrder(UIStringsEnum.CustomizeRenameToolbarDlg, Strings.CustRenameToolbarDlg, String.Format(Strings.DsgnCustomizerStatusHelp, Strings.CustRenameToolbarDlg));
			_uistrings.AddInOrder(UIStringsEnum.CustomizeDuplicateToolbarName, Strings.CustDuplicateToolbarName, String.Format(Strings.DsgnCustomizerStatusHelp, Strings.CustDuplicateToolbarName));
			_uistrings.AddInOrder(UIStringsEnum.CustomizeStatusDone, Strings.CustStatusDone, String.Format(Strings.DsgnCustomizerStatusHelp, Strings.CustStatusDone));
		}

		/// <summary>
		/// While _initializing is true, the Layout setter only stores the string and
		/// ShowInvisibleItems does not refresh bars; EndInit then performs the deferred setup.
		/// </summary>
		public void BeginInit()
		{
			_initializing = true;
		}

		/// <summary>
		/// The flag is cleared first, so the steps below run as for an initialized holder. Sorting
		/// runs before look-and-feel and toolbar layout, so toolbars are laid out with their sorted
		/// links. The Initialized event and message filter installation come last, after all setup
		/// is done.
		/// </summary>
		public void EndInit()
		{
			_initializing = false;
			ApplySorting();
			ApplyLookAndFeel();
			PerformToolBarsLayout();
			if (Initialized != null)
				Initialized(this, EventArgs.Empty);
			MessageHandler.Install();
		}

		internal event EventHandler Initialized;

		internal bool IsInitializing
		{
			get
			{
				return _initializing;
			}
		}

		internal bool IsDisposed
		{
			get
			{
				return _isDisposed;
			}
		}

		/// <summary>
		/// Disposal unhooks the image list and detaches from the owner, which also removes the
		/// registry entry for an accepted owner. It then drops the shared active-holder reference
		/// and the link to a master holder. All three timers are stopped, unhooked, disposed and
		/// set to null before the holder is marked disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_imageList != null)
					_imageList.Disposed -= new EventHandler(OnImageListDisposed);

				//unsub owner
				DetachFromOwner();

				if (s_activeHolder == this)
					s_activeHolder = null;
				ClearHolder();
				if (_timer != null)
				{
					_timer.Stop();
					_timer.Tick -= new EventHandler(OnStateUpdateTick);
					_timer.Dispose();
					_timer = null;
				}
				if (_findFormTimer != null)
				{
					_findFormTimer.Stop();
					_findFormTimer.Tick -= new EventHandler(OnFindFormTimerTick);
					_findFormTimer.Dispose();
					_findFormTimer = null;
				}
				if (_modalTimer != null)
				{
					_modalTimer.Stop();
					_modalTimer.Tick -= new EventHandler(OnModalTimerTick);
					_modalTimer.Dispose();
					_modalTimer = null;
				}
				_isDisposed = true;
			}
			base.Dispose(disposing);
		}

		#endregion // Internal declarations

		#region Private members

		/// <summary>
		/// Decides whether the owner gets its own entry in HolderRegistry. Forms and the designer's
		/// DocumentWindow are accepted, and WinFormsAdapter is rejected. A control with no parent
		/// is accepted only when no WinForms form is open, the active window is neither a form nor
		/// inside one, and the entry assembly looks like a WPF application. Everything else, such
		/// as a user control on a form, returns false; such owners find a master holder through
		/// StartFindHolder instead.
		/// </summary>
		private bool IsAcceptedType(Control control)
		{
			// test if control is form
			if (control is Form)
				return true;
			// test if control is DocumentWindow from DockingWindow designer
			if (control.GetType().FullName == "Microsoft.VisualStudio.Designer.Host.DocumentWindow")
				return true;
			if (control.GetType().FullName == "System.Windows.Forms.Integration.WinFormsAdapter")
				return false;
			if (control.Parent == null)
			{
				if (Application.OpenForms.Count == 0)
				{
					IntPtr handle = Win32.GetActiveWindow();
					if (handle != IntPtr.Zero)
					{
						Control local = Control.FromHandle(handle);
						if (local != null)
						{
							if (local is Form || local.TopLevelControl is Form)
								return false;
						}
					}
					if (IsWPFApplication())
						return true;
				}
			}
			// if could not determine, then return false (bad)
			return false;
		}

		/// <summary>
		/// Null means not yet determined. A true result is cached after the assembly scan; false is
		/// cached only by the stack walk.
		/// </summary>
		static bool? s_isWPF = null;
		private static bool IsWPFApplication()
		{
			if (s_isWPF != null)
				return s_isWPF.Value;

			// Only types whose direct base type is System.Windows.Application count, so a class
			// deriving from an intermediate application class does not match. GetEntryAssembly can
			// return null, and the null-conditional then leaves types null.
			System.Reflection.Assembly entryAssembly = System.Reflection.Assembly.GetEntryAssembly();

			Type[] types = null;
			try
			{
				types = entryAssembly?.GetTypes();
			}
			catch (ReflectionTypeLoadException exc)
			{
				// When some types fail to load, the exception still carries the loadable ones,
				// with null entries for the failures, which the loop below skips. Any other
				// exception leaves types null.
				types = exc.Types;
			}
			catch
			{
			}
			if (types != null)
			{ 
				foreach (var entryType in types)
				{
					if (entryType != null && entryType.BaseType != null && entryType.BaseType.FullName == "System.Windows.Application")
					{
						s_isWPF = true;
						return true;
					}
				}
			}

			// The stack walk can only cache false. When no frame matches, false is returned
			// without caching, so the next call repeats both the assembly scan and the stack walk.
			StackTrace stackTrace = new StackTrace();
			StackFrame[] frames = stackTrace.GetFrames();
			if (frames != null)
			{
				foreach (var frame in frames)
				{
					if (frame.GetMethod().DeclaringType.BaseType.IsInstanceOfType(typeof(Form)))
					{
						s_isWPF = false;
						return false;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Stores the owner; outside design mode it also hooks the owner's handle, parent and
		/// system-color events. The holder is registered under the owner when IsAcceptedType allows
		/// it. Forms also get activation, focus, load, close, MDI activation, layout and disposal
		/// hooks; non-form owners get only Disposed. A form that already has an MDI parent has its
		/// parent-changed handling run at once, because that parent was set before the hook
		/// existed.
		/// </summary>
		private void AddOwner(Control ownerIn) // called upon the application startup
		{
			if (ownerIn == null)
				return;

			_owner = ownerIn;
			if (!DesignMode)
			{
				_owner.HandleCreated += new EventHandler(OnOwnerHandleCreated);
				_owner.HandleDestroyed += new EventHandler(OnOwnerHandleDestroyed);
				_owner.ParentChanged += new EventHandler(OnOwnerParentChanged);
				_owner.SystemColorsChanged += new EventHandler(OnOwnerSystemColorsChanged);
				if (IsAcceptedType(_owner))
				{
					// map current owner form => current holder
					HolderRegistry.Instance[_owner] = this;
				}
				//sub to form events
				if (_owner is Form)
				{
					Form formIn = (Form)_owner;
					formIn.Activated += new EventHandler(OnOwnerActivated);
					formIn.Deactivate += new EventHandler(OnOwnerDeactivate);
					formIn.GotFocus += new EventHandler(OnOwnerGotFocus);
					formIn.Load += new EventHandler(OnOwnerLoad);
					formIn.FormClosed += new FormClosedEventHandler(OnOwnerFormClosed);
					formIn.MdiChildActivate += new EventHandler(OnOwnerMdiChildActivate);
					formIn.Layout += new LayoutEventHandler(OnOwnerLayout);
					formIn.Disposed += new EventHandler(OnOwnerDisposed);
					if (formIn.MdiParent != null)
						OnOwnerParentChanged(formIn, EventArgs.Empty);
				}
				else
				{
					_owner.Disposed += new EventHandler(OnOwnerDisposed);
				}
			}
		}

		/// <summary>
		/// Mirrors AddOwner: the same handlers are removed, and the registry entry is dropped when
		/// IsAcceptedType accepts the owner. The screen rectangle goes back to the origin screen
		/// and Owner becomes null. It returns at once when there is no owner, so a second call does
		/// nothing.
		/// </summary>
		internal void DetachFromOwner()
		{
			if (_owner == null)
				return;
			if (!DesignMode)
			{
				_owner.HandleCreated -= new EventHandler(OnOwnerHandleCreated);
				_owner.HandleDestroyed -= new EventHandler(OnOwnerHandleDestroyed);
				_owner.ParentChanged -= new EventHandler(OnOwnerParentChanged);
				_owner.SystemColorsChanged -= new EventHandler(OnOwnerSystemColorsChanged);

				if (IsAcceptedType(_owner))
				{
					// remove from map current owner => current holder
					HolderRegistry.Instance.RemoveHolder(_owner);
				}

				//unsub form events
				if (_owner is Form)
				{
					Form frmOwner = (Form)_owner;
					frmOwner.Activated -= new EventHandler(OnOwnerActivated);
					frmOwner.Deactivate -= new EventHandler(OnOwnerDeactivate);
					frmOwner.GotFocus -= new EventHandler(OnOwnerGotFocus);
					frmOwner.FormClosed -= new FormClosedEventHandler(OnOwnerFormClosed);
					frmOwner.MdiChildActivate -= new EventHandler(OnOwnerMdiChildActivate);
					frmOwner.Layout -= new LayoutEventHandler(OnOwnerLayout);
					frmOwner.Load -= new EventHandler(OnOwnerLoad);
					frmOwner.Disposed -= new EventHandler(OnOwnerDisposed);
				}
				else
				{
					_owner.Disposed -= new EventHandler(OnOwnerDisposed);
				}
			}
			_screenRect = Screen.GetWorkingArea(Point.Empty);
			_owner = null;
		}

		/// <summary>
		/// For a form owner, the holder becomes active unless the current active holder belongs to
		/// this form's active MDI child, so a child's holder keeps priority over its MDI parent's.
		/// Example: parent P has active child C; C activates first and sets C's holder, then P's
		/// Activated sees the holder of its ActiveMdiChild and leaves it. A non-form owner becomes
		/// active only when no holder is active.
		/// </summary>
		private void OwnerActivated()
		{
			if (Owner is Form)
			{
				if (s_activeHolder == null || s_activeHolder.Owner != ((Form)Owner).ActiveMdiChild)
				{
					s_activeHolder = this;
				}
				return;
			}
			if (s_activeHolder == null)
			{
				s_activeHolder = this;
			}
		}

		//main menu: search for mainmenu control
		private void StoreMainMenuLink(Form parent, Control control)
		{
			// The walk skips MdiClient, so bars on MDI child forms are not bound to the parent's
			// holder. Every IBarInternal found below the form gets this holder and the form. If
			// several C1MainMenu controls exist, the last one visited becomes the main menu.
			if (control is MdiClient)
				return;
			foreach (Control c in control.Controls)
			{
				if (c is C1MainMenu)
					_mainMenu = c as C1MainMenu;
				if (c is IBarInternal)
					((IBarInternal)c).SetHolderAndMasterForm(this, parent);
				StoreMainMenuLink(parent, c);
			}
		}

		internal void SetMainMenu(C1MainMenu newMainMenu)
		{
			_mainMenu = newMainMenu;
		}

		// create the main menu holder if it does not already exist
		public static C1CommandHolder CreateCommandHolder(Control form)
		{
			// Only one holder may be registered per control; a second call for the same control
			// throws. BeginInit and EndInit wrap the Owner assignment so that EndInit's sorting,
			// layout and filter installation run. When the form's handle already exists,
			// HandleCreated and Load have already fired, so those handlers are called by hand to
			// bind the bars and load the layout.
			C1CommandHolder grid = CommandHolderByForm(form);
			if (grid != null)
				throw new C1CommandException(string.Format("Command holder already exists for {0}.", form.Text));
			grid = new C1CommandHolder(true);
			((ISupportInitialize)grid).BeginInit();
			grid.Owner = form;
			((ISupportInitialize)grid).EndInit();

			if (form is Form && form.IsHandleCreated)
			{
				grid.OnOwnerHandleCreated(form, EventArgs.Empty);
				grid.OnOwnerLoad(form, EventArgs.Empty);
			}
			return grid;
		}

		// static checker returns the holder by key(form)
		public static C1CommandHolder CommandHolderByForm(Control form)
		{
			// Throws for a null control. Otherwise it returns the holder registered under exactly
			// that control, or null when there is none; no parent walk happens here.
			if (form == null)
				throw new C1CommandException("Form parameter is null");
			return HolderRegistry.Instance[form] as C1CommandHolder;
		}

		/// <summary>
		/// Looks up the holder of the control's master parent and returns its string. With no
		/// master parent or no holder, the result is an empty string, not null.
		/// </summary>
		internal static string GetUiString(UIStringsEnum s, Control c)
		{
			Control pr = MiscHelper.MasterParent(c);
			if (pr != null)
			{
				C1CommandHolder hd = C1CommandHolder.CommandHolderByForm(pr);
				if (hd != null)
					return hd.UIStrings[s];
			}
			return string.Empty;
		}
		#endregion  // Private members

		#region Form event handlers
		/// <summary>
		/// A form binds its bars to this holder; any other owner starts searching for a master
		/// holder instead. The current layout is saved as the default here, before Load can bring
		/// in a saved layout. LayoutReset and ResetToolbar later return to this layout.
		/// </summary>
		private void OnOwnerHandleCreated(object sender, EventArgs e)
		{
			Form f = sender as Form;

			if (f != null)
			{
				StoreMainMenuLink(f, f);
			}
			else
			{
				StartFindHolder();
			}
			_screenRect = Screen.GetWorkingArea(sender as Control);
			_defaultLayout = _commandXML.ToString();
		}

		/// <summary>
		/// Once the handle is gone, the holder stops being the active one and leaves its master
		/// holder's associated stack. A new handle triggers OnOwnerHandleCreated and, for non-form
		/// owners, a new search.
		/// </summary>
		void OnOwnerHandleDestroyed(object sender, EventArgs e)
		{
			if (s_activeHolder == this)
				s_activeHolder = null;
			ClearHolder();
		}

		/// <summary>
		/// Does nothing once a master holder is known. If the immediate attempt fails, one poll
		/// timer is started; the null check on the timer keeps repeated calls from starting a
		/// second one.
		/// </summary>
		private void StartFindHolder()
		{
			if (_masterHolder!=null)
				return;
			if (!FindHolderIfNeeded() && _findFormTimer == null)
			{
				_findFormTimer = new GuardedTimer();
				_findFormTimer.Interval = c_findFormTimerInterval;
				_findFormTimer.Tick += new EventHandler(OnFindFormTimerTick);
				_findFormTimer.Start();
			}			
		}
		
		/// <summary>
		/// The timer is stopped during the attempt. ClearHolder runs before each retry, so this
		/// holder is never pushed twice onto a master's stack. On success the timer is unhooked and
		/// disposed; otherwise it restarts and tries again 77 ms later.
		/// </summary>
		private void OnFindFormTimerTick(Object sender, EventArgs e)
		{
			_findFormTimer.Stop();
			ClearHolder();
			if (FindHolderIfNeeded())
			{
				_findFormTimer.Tick -= new EventHandler(OnFindFormTimerTick);
				_findFormTimer.Dispose();
				_findFormTimer = null;
			}
			else
			{
				_findFormTimer.Start();
			}
		}

		private bool FindHolderIfNeeded()
		{
			if (_owner == null)
				return false;
			Control pr = MiscHelper.MasterFormOrParent(_owner);
			if (pr != null)
			{
				if (pr == _owner)
					return true;		//no need to search holder

				_masterHolder = HolderRegistry.Instance[pr] as C1CommandHolder;
				lock (_masterLock)
				{
					if (_masterHolder == null && pr is Form)
					{
						_masterHolder = CreateCommandHolder(pr);
						_masterHolder._autoGenerated = true;
					}
					if (_masterHolder != null)
					{
						_masterHolder._associatedHolders.Push(this);
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Leaves the master holder's associated stack and forgets the master. It does nothing when
		/// there is none, and it runs before every new search.
		/// </summary>
		private void ClearHolder()
		{
			if (_masterHolder != null)
			{
				_masterHolder._associatedHolders.Remove(this);
				_masterHolder = null;
			}
		}

		/// <summary>
		/// For a form owner, this makes sure its MDI parent has a holder, so the parent can merge
		/// this form's main menu on child activation; the form itself keeps no master link. For
		/// other owners, the old master link is dropped and a new search starts from the new
		/// parent.
		/// </summary>
		private void OnOwnerParentChanged(object sender, EventArgs e)
		{
			if (_owner is Form)
			{
				Form parent = ((Form)_owner).MdiParent;
				if (parent != null && !(HolderRegistry.Instance[parent] is C1CommandHolder))
				{
					CreateCommandHolder(parent);
				}
			}
			else
			{
				ClearHolder();
				if (_owner != null)
					StartFindHolder();
			}
		}

		/// <summary>
		/// Acts only when the sender is the owner and this holder is the one registered for it.
		/// With auto-save on, a modal form whose saved layout contains floating= after its first
		/// character has its load postponed to a one-shot timer; otherwise the layout loads now.
		/// The LayoutLoad event is raised from here only when auto-save is on. Look and feel is
		/// applied after the load in both paths.
		/// </summary>
		private void OnOwnerLoad(object sender, EventArgs e)
		{
			if (_owner != sender)
				return;
			if (HolderRegistry.Instance[sender] != this)
				return;
			
			if (_autoSaveLayout)
			{
				if (_owner is Form && ((Form)_owner).Modal && _layoutKeyName.Length > 0 && _commandXML.GetAppSetting(_layoutKeyName).IndexOf("floating=") > 0)
				{
					_modalTimer = new GuardedTimer();
					_modalTimer.Interval = c_maxCommandsPerIdle;
					_modalTimer.Tick += new EventHandler(OnModalTimerTick);
					_modalTimer.Start();
					return;
				}
				RaiseLayoutLoad(EventArgs.Empty);
			}
			ApplyLookAndFeel();
		}

		/// <summary>
		/// One-shot: the timer is torn down before the postponed layout load and look-and-feel
		/// pass, so that work runs once.
		/// </summary>
		private void OnModalTimerTick(Object sender, EventArgs e)
		{
			_modalTimer.Stop();
			_modalTimer.Tick -= new EventHandler(OnModalTimerTick);
			_modalTimer.Dispose();
			_modalTimer = null;
			RaiseLayoutLoad(EventArgs.Empty);
			ApplyLookAndFeel();
		}

		/// <summary>
		/// LayoutSave fires on every close, and the layout is written to app config when auto-save
		/// is on. The shared active holder is cleared only if it is this one.
		/// </summary>
		private void OnOwnerFormClosed(object sender, FormClosedEventArgs e)
		{
			RaiseLayoutSave(EventArgs.Empty);
			if (s_activeHolder == this)
				s_activeHolder = null;
		}

		/// <summary>
		/// The holder registered under the disposed owner, normally this one, is disposed, and
		/// disposal detaches it. The DetachFromOwner and ClearHolder calls that follow cover an
		/// owner that was never registered.
		/// </summary>
		private void OnOwnerDisposed(object sender, EventArgs e)
		{
			C1CommandHolder holder = HolderRegistry.Instance[sender] as C1CommandHolder;
			if (holder != null)
			{
				holder.Dispose();
				HolderRegistry.Instance.RemoveHolder(this);
			}
			DetachFromOwner();
			ClearHolder();
		}

		private void OnOwnerActivated(object sender, EventArgs e)
		{
			OwnerActivated();
		}

		/// <summary>
		/// Ignored while the command stack is switching its active state. If popups are open and
		/// the mouse is over any of them, the method returns and keeps both the popups and the
		/// active holder. Otherwise all popups close and no holder stays active.
		/// </summary>
		private void OnOwnerDeactivate(object sender, EventArgs e)
		{
			if (!C1CommandStack.CurrentStack.ChangingActiveState)
			{
				if (!C1CommandStack.CurrentStack.IsEmpty)
				{
					Point point = Control.MousePosition;
					foreach (IBarInternal bar in C1CommandStack.CurrentStack)
					{
						if (bar.ContainsScreenPoint(point))
							return;
					}
					BarAddIn.PopDownAll(true);
				}
				s_activeHolder = null;
			}
		}

		/// <summary>
		/// Focus counts as activation only when the form can take focus.
		/// </summary>
		private void OnOwnerGotFocus(object sender, EventArgs e)
		{
			if (sender is Form && ((Form)sender).CanFocus)
				OwnerActivated();
		}

		/// <summary>
		/// On MDI child activation the native menu is removed first, then this holder claims active
		/// status, then the new child's main menu is merged into this form's menu.
		/// </summary>
		private void OnOwnerMdiChildActivate(object sender, EventArgs e)
		{
			RestoreMainMenu();
			OwnerActivated();
			MergeMainMenu();
		}

		/// <summary>
		/// Only commands that also implement IBarInternal are told their style descriptor changed;
		/// other commands are skipped.
		/// </summary>
		void OnOwnerSystemColorsChanged(object sender, EventArgs e)
		{
			foreach (C1Command command in _commands)
			{
				if (command is IBarInternal)
					((IC1StyledControl)(IBarInternal)command).StyleDescriptorChanged();
			}
		}

		void OnOwnerLayout(object sender, LayoutEventArgs e)
		{
		}

		#endregion // Form event handlers

		#region Control extender
		/// <summary>
		/// Any DefaultEvent attribute counts, whatever event it names; otherwise the type needs a
		/// public Click event.
		/// </summary>
		private bool IsDefaultClickEvent(Type type)
		{
			if (type.GetCustomAttributes(typeof(System.ComponentModel.DefaultEventAttribute), true).Length > 0)
				return true;
			return type.GetEvent("Click") != null;
		}

		private bool IsCheckedPropertyAvailable(Type type, string propertyName)
		{
			return type.GetProperty(propertyName, typeof(bool)) != null;
		}

		/// <summary>
		/// Applies to objects that are not Controls. They qualify only with public bool Visible and
		/// Enabled properties plus a default or Click event, which are the members SetC1Command and
		/// xc_VisibleChanged use.
		/// </summary>
		private bool IsExtendProperty(Type type)
		{
			return IsCheckedPropertyAvailable(type, "Visible")
				&& IsCheckedPropertyAvailable(type, "Enabled")
				&& IsDefaultClickEvent(type);
		}
		/// <summary>
		/// Commands, command links and holders are never extended. Every Control and NotifyIcon is
		/// accepted without further checks; other objects go through the reflection test.
		/// </summary>
		bool IExtenderProvider.CanExtend(object extendee)
		{
			if (extendee is C1Command || extendee is C1CommandLink || extendee is C1CommandHolder)
				return false;

			if (extendee is Control || extendee is NotifyIcon)
				return true;

			return IsExtendProperty(extendee.GetType());
		}

		// ContextMenu extender
		[C1Description("C1CommandHolder.C1ContextMenu", "Determines the context menu (of the type C1ContextMenu) associated with the control.")]
		public C1ContextMenu GetC1ContextMenu(object control)
		{
			C1ContextMenu res = null;
			if (_contextMenus.Contains(control))
				res = _contextMenus[control] as C1ContextMenu;
			return res;
		}

		/// <summary>
		/// A null control throws ArgumentNullException, and an object rejected by CanExtend throws
		/// ArgumentException. A null menu removes the binding. NotifyIcon is not a Control, so it
		/// gets its own MouseUp hook to show the menu and loses it when the binding is removed.
		/// </summary>
		public void SetC1ContextMenu(object control, C1ContextMenu value)
		{
			if (control == null)
				throw new ArgumentNullException();
			if (!((IExtenderProvider)this).CanExtend(control))
				throw new ArgumentException("Can not set C1ContextMenu for the object.");
			if (value == null)
			{
				_contextMenus.Remove(control);
				if (control is NotifyIcon)
					UnBindNotifyIcon((NotifyIcon)control);
			}
			else
			{
				_contextMenus[control] = value;
				if (control is NotifyIcon)
					BindNotifyIcon((NotifyIcon)control);
			}
		}

		void UnBindNotifyIcon(NotifyIcon notifyIcon)
		{
			notifyIcon.MouseUp -= new MouseEventHandler(NotifyIconMouseUp);
		}

		void BindNotifyIcon(NotifyIcon notifyIcon)
		{
			notifyIcon.MouseUp += new MouseEventHandler(NotifyIconMouseUp);
		}

		/// <summary>
		/// Only the right button opens the menu. It appears at the cursor position with no control
		/// passed as context.
		/// </summary>
		void NotifyIconMouseUp(object sender, MouseEventArgs e)
		{
			// test if right button has been pushed
			if (e.Button == MouseButtons.Right)
			{
				C1ContextMenu cc = (C1ContextMenu)_contextMenus[sender];
				if (cc != null)
				{
					Point p = System.Windows.Forms.Cursor.Position;
					cc.ShowContextMenu(null, p);
				}
			}
		}

		protected bool ShouldSerializeC1ContextMenu(object control)
		{
			return _contextMenus.Contains(control);
		}

		protected void ResetC1ContextMenu(object control)
		{
			SetC1ContextMenu(control, null);
		}

		/// <summary>
		/// Checks this holder's own bindings, then each associated holder recursively, so a master
		/// holder finds menus bound through its associates.
		/// </summary>
		C1ContextMenu _FindContextMenu(Control ctl)
		{
			C1ContextMenu menu = _contextMenus[ctl] as C1ContextMenu;
			if (menu != null)
				return menu;
			foreach (C1CommandHolder holder in _associatedHolders)
			{
				menu = holder._FindContextMenu(ctl);
				if (menu != null)
					return menu;
			}
			return null;
		}

		/// <summary>
		/// Walks from the control up through its parents and uses the first bound menu found, so a
		/// menu bound to a container also serves its children. Mouse capture is released and the
		/// control is focused before the menu is shown at the given client point. Returns false
		/// when no menu is bound anywhere in the chain.
		/// </summary>
		internal bool ShowContextMenuFor(Control ctl, Point clientPos)
		{
			C1ContextMenu menu = null;
			// search up the control chain for an attached C1ContextMenu
			for (Control c = ctl; c != null; c = c.Parent)
			{
				menu = _FindContextMenu(c);
				if (menu != null)
					break;
			}
			if (menu == null)
				return false;
			ctl.Capture = false;

			if(!ctl.Focused)
				ctl.Focus();
			
			menu.ShowContextMenu(ctl, clientPos);

			return true;
		}

		/// <summary>
		/// Unlike ShowContextMenuFor, this considers only a menu bound directly to the sender, with
		/// no parent walk.
		/// </summary>
		private void CtlMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				C1ContextMenu cc = _contextMenus[sender] as C1ContextMenu;
				if (cc != null)
				{
					Control ctl = sender as Control;
					if (ctl != null)
						cc.ShowContextMenu(ctl, new Point(e.X, e.Y));
				}
			}
		}
		/////////////////////////////////////////////////////////////////////////
		// C1Command extender
		[C1Description("C1CommandHolder.C1Command", "Determines the command (of the type C1Command or inherited) invoked when the control's default (or, if there is none, Click) event fires.")]
		public C1Command GetC1Command(object control)
		{
			return _extenderCommands[control] as C1Command;
		}
		
		/// <summary>
		/// Uses the control's DefaultEvent when declared, otherwise Click; a type lacking that
		/// event throws. A null value unbinds and unhooks the old command. For a non-null value,
		/// any previous command's handlers are removed first so they are not doubled. Then the
		/// command's Visible, Enabled and Checked are copied into the control, with Checked also
		/// going to Pressed, and the change events are hooked. In design mode only the mapping is
		/// stored.
		/// </summary>
		public void SetC1Command(object control, C1Command value)
		{
			if (control == null)
				return;
			string eventName = "Click";
			Type t = control.GetType();
			object[] attrs = t.GetCustomAttributes(typeof(System.ComponentModel.DefaultEventAttribute), true);
			if (attrs.Length > 0)
			{
				DefaultEventAttribute attr = attrs[0] as DefaultEventAttribute;
				if (attr != null)
					eventName = attr.Name;
			}
			EventInfo ei = t.GetEvent(eventName);
			if (ei == null)
				throw new C1CommandException(Strings.CannotSetC1CommandExtender);
			if (value == null)
			{
				C1Command old = GetC1Command(control);
				if (old != null)
				{
					_extenderCommands.Remove(control);
					if (!DesignMode)
					{
						ei.RemoveEventHandler(control, new EventHandler(ec_EventHandler));
						old.VisibleChanged -= new EventHandler(OnC1CommandVisibleChanged);
						old.EnabledChanged -= new EventHandler(OnC1CommandEnabledChanged);
						old.CheckedChanged -= new CheckedChangedEventHandler(OnC1CommandCheckedChanged);
					}
				}
			}
			else
			{
				C1Command prev = GetC1Command(control);
				if (prev != null && !DesignMode)
				{
					ei.RemoveEventHandler(control, new EventHandler(ec_EventHandler));
					prev.VisibleChanged -= new EventHandler(OnC1CommandVisibleChanged);
					prev.EnabledChanged -= new EventHandler(OnC1CommandEnabledChanged);
					prev.CheckedChanged -= new CheckedChangedEventHandler(OnC1CommandCheckedChanged);
				}
				_extenderCommands[control] = value;
				if (!DesignMode)
				{
					// These copies run before the control's event handler is attached, so a
					// default event raised by a copy reaches no command handler yet.
					xc_VisibleChanged(value, "Visible");
					xc_VisibleChanged(value, "Enabled");
					xc_VisibleChanged(value, "Checked", "Pressed");
					ei.AddEventHandler(control, new EventHandler(ec_EventHandler));
					value.VisibleChanged += new EventHandler(OnC1CommandVisibleChanged);
					value.EnabledChanged += new EventHandler(OnC1CommandEnabledChanged);
					value.CheckedChanged += new CheckedChangedEventHandler(OnC1CommandCheckedChanged);
				}
			}
		}

		protected bool ShouldSerializeC1Command(object control)
		{
			return _extenderCommands.Contains(control);
		}

		protected void ResetC1Command(object control)
		{
			if (_extenderCommands.Contains(control))
				_extenderCommands.Remove(control);
		}

		/// <summary>
		/// Searches this holder, then each associated holder recursively, so an object bound
		/// through an associate also resolves from the master.
		/// </summary>
		C1Command _FindCommand(object sender)
		{
			if (sender == null)
				return null;
			C1Command c = GetC1Command(sender);
			if (c != null)
				return c;
			foreach (C1CommandHolder holder in _associatedHolders)
			{
				c = holder._FindCommand(sender);
				if (c != null)
					return c;
			}
			return null;
		}

		/// <summary>
		/// While a change handler copies command state into controls, the flag is set and events
		/// raised by those controls are ignored. Without it, a control whose default event is a
		/// change event, such as a CheckBox with CheckedChanged, would invoke the command again
		/// when its Checked value is copied. The invocation is reported as
		/// ClickSourceEnum.External, with the sender as the context control.
		/// </summary>
		private void ec_EventHandler(object sender, EventArgs e)
		{
			if (_extenderCmdRecursing)
				return;
			C1Command c = _FindCommand(sender);
			if (c != null)
				c.Invoke(new ClickEventArgs(ClickSourceEnum.External, null, new ContextInfo(sender as System.Windows.Forms.Control, Point.Empty)));
		}

		/// <summary>
		/// Each change handler sets the recursion flag around the copy and clears it afterwards, so
		/// a change event raised back while copying is dropped.
		/// </summary>
		private void OnC1CommandVisibleChanged(object sender, EventArgs e)
		{
			if (_extenderCmdRecursing)
				return;
			_extenderCmdRecursing = true;
			xc_VisibleChanged(sender, "Visible");
			_extenderCmdRecursing = false;
		}
		private void OnC1CommandEnabledChanged(object sender, EventArgs e)
		{
			if (_extenderCmdRecursing)
				return;
			_extenderCmdRecursing = true;
			xc_VisibleChanged(sender, "Enabled");
			_extenderCmdRecursing = false;
		}
		private void OnC1CommandCheckedChanged(object sender, CheckedChangedEventArgs e)
		{
			if (_extenderCmdRecursing)
				return;
			_extenderCmdRecursing = true;
			xc_VisibleChanged(sender, "Checked", "Pressed");
			_extenderCmdRecursing = false;
		}

		/// <summary>
		/// this member is used to track updating state to extended controls
		/// </summary>
		bool _extenderCmdRecursing;

		/// <summary>
		/// Reads the bool property named prop from the command and writes it to every bound object
		/// whose command is the sender and which has a public bool property of that name. When
		/// prop1 is given, the same value also goes to that property. Example: a command's Checked
		/// becomes true while it is bound to a CheckBox. The CheckBox's bool Checked becomes true,
		/// and since it has no bool Pressed nothing more is set.
		/// </summary>
		private void xc_VisibleChanged(object sender, string prop, string prop1 = "")
		{
			// copy the command's property value to the extended controls
			PropertyInfo pi = sender.GetType().GetProperty(prop, typeof(bool));
			if (pi != null)
			{
				foreach (object obj in _extenderCommands.Keys)
				{
					PropertyInfo pic = obj.GetType().GetProperty(prop, typeof(bool));
					if (pic != null && sender == GetC1Command(obj))
					{
						object v = pi.GetValue(sender, null);
						pic.SetValue(obj, v, null);
					}
					if (prop1 != "")
					{
						pic = obj.GetType().GetProperty(prop1, typeof(bool));
						if (pic != null && sender == GetC1Command(obj))
						{
							object v = pi.GetValue(sender, null);
							pic.SetValue(obj, v, null);
						}
					}
				}
			}
		}
		#endregion // Control extender

		#region Public properties
		/// <summary>
		/// Assigning detaches from the current owner first, so assigning null just detaches.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Control Owner
		{
			get
			{
				return _owner;
			}
			set
			{
				DetachFromOwner();
				AddOwner(value);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[C1Description("C1CommandHolder.Commands", "Gets the collection of commands.")]
		[C1Category("Appearance")]
		public C1Commands Commands
		{
			get
			{
				return _commands;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public C1MainMenu MainMenu
		{
			get
			{
				return _mainMenu;
			}
		}

		/// <summary>
		/// The Disposed hook moves with the list, so when the list is disposed this property is
		/// cleared rather than holding a disposed object.
		/// </summary>
		[C1Description("C1CommandHolder.ImageList", "Gets or sets the image list for command images.")]
		[C1Category("Appearance")]
		[DefaultValue((string)null)]
		public ImageList ImageList
		{
			get
			{
				return _imageList;
			}
			set
			{
				if (_imageList == value)
					return;
				EventHandler disposeHandler = new EventHandler(OnImageListDisposed);
				if (_imageList != null)
					_imageList.Disposed -= disposeHandler;
				_imageList = value;
				if (_imageList != null)
					_imageList.Disposed += disposeHandler;
			}
		}

		void OnImageListDisposed(object sender, EventArgs e)
		{
			_imageList = null;
		}

		/// <summary>
		/// The getter reads the image list's color when a list is set, and the local field
		/// otherwise. The setter turns Color.Empty into Color.Transparent, stores the value locally
		/// and pushes it into the list. In design mode it goes through TypeDescriptor, so the
		/// designer registers the change.
		/// </summary>
		[C1Description("C1CommandHolder.ImageTransparentColor", "Gets or sets the transparent color for images not in image list.")]
		[C1Category("Appearance")]
		[DefaultValue(typeof(Color), "Transparent")]
		public Color ImageTransparentColor
		{
			get
			{
				return _imageList == null ? _imageTransparentColor : (Color)(_imageList.TransparentColor);
			}
			set
			{
				if (value != ImageTransparentColor)
				{
					if (value == Color.Empty)
						value = Color.Transparent;
					_imageTransparentColor = value;
					if (_imageList != null)
					{
						if (DesignMode)
						{
							TypeDescriptor.GetProperties(_imageList)["TransparentColor"].SetValue(_imageList, value);
						}
						else
						{
							_imageList.TransparentColor = value;
						}
					}
				}
			}
		}

		/// <summary>
		/// Based on the local field only, so a color that lives only in the image list is not
		/// serialized here.
		/// </summary>
		protected bool ShouldSerializeImageTransparentColor()
		{
			return _imageTransparentColor != Color.Transparent;
		}

		/// <summary>
		/// The setter treats null as empty and skips unchanged values. At run time after
		/// initialization the string loads at once; during initialization or in design mode it is
		/// only stored. The getter returns the layout store's current layout instead of the stored
		/// string, and an empty string in design mode.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1CommandHolder.Layout", "Gets or sets the toolbars layout; To enable automatic layout persistence, add this property to dynamic properties.")]
		[DefaultValue("")]
		public string Layout
		{
			set
			{
				string v = value == null ? String.Empty : value;
				if (v != _layout)
				{
					_layout = v;
					// Don't set it up now if it is (1) initializing or (2) in design mode
					if (!_initializing && !DesignMode)
					{
						_commandXML.ResetPending = false;
						_commandXML.LoadLayout(_layout);
					}
				}
			}
			get
			{
				if (DesignMode)
					return String.Empty;
				return _commandXML.ToString();
			}
		}

		/// <summary>
		/// The snapshot that LayoutReset and ResetToolbar load. It is taken when the owner's handle
		/// is created and by SaveDefaultLayout.
		/// </summary>
		internal string DefaultLayout
		{
			set
			{
				_defaultLayout = value;
			}
			get
			{
				return _defaultLayout;
			}
		}

		internal string ActualLayout
		{
			set
			{
				_actualLayout = value;
			}
			get
			{
				return _actualLayout;
			}
		}

		/// <summary>
		/// An empty key turns off both LayoutSaveInAppConfig and LayoutLoadFromAppConfig; null is
		/// stored as empty.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1CommandHolder.LayoutKeyName", "Gets or sets a name of layout dynamic key in application config file")]
		[Browsable(false)]
		[DefaultValue("")]
		public string LayoutKeyName
		{
			get
			{
				if (_layoutKeyName == null) _layoutKeyName = String.Empty;
				return _layoutKeyName;
			}
			set
			{
				if (_layoutKeyName != value)
				{
					_layoutKeyName = value == null ? String.Empty : value;
				}
			}
		}

		/// <summary>
		/// Gates the app config step inside RaiseLayoutLoad and RaiseLayoutSave, and also whether
		/// owner Load raises a layout load at all. Form close raises LayoutSave whatever the value.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1CommandHolder.AutoSaveLayout", "Gets or sets the value indicating whether to automatically save the toolbars layout (for this to work, Layout must be added to dynamic properties).")]
		[DefaultValue(true)]
		public bool AutoSaveLayout
		{
			set
			{
				_autoSaveLayout = value;
			}
			get
			{
				return _autoSaveLayout;
			}
		}

		/// <summary>
		/// When false, UpdateStatesOnIdle returns at once for this holder; associated holders are
		/// still updated according to their own setting.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1CommandHolder.StateUpdateOnIdle", "Gets or sets the value indicating whether to update commands' status when idle.")]
		[DefaultValue(true)]
		public bool StateUpdateOnIdle
		{
			set
			{
				_stateUpdateOnIdle = value;
			}
			get
			{
				return _stateUpdateOnIdle;
			}
		}

		[C1Category("Behavior")]
		[C1Description("C1CommandHolder.SkipDisabledMenuItems", "Gets or sets a value indicating whether the user can give the focus to the CommandLink using keys when the Command is disabled.")]
		[DefaultValue(false)]
		public bool SkipDisabledMenuItems
		{
			set
			{
				_skipDisabledMenuItems = value;
			}
			get
			{
				return _skipDisabledMenuItems;
			}
		}

		/// <summary>
		/// A change invalidates the bounds of every link of every command on that link's bar; any
		/// exception during those invalidations is swallowed.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("C1CommandHolder.SmoothImages", "Draw smooth images for currently unselected items.")]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(true)]
		public bool SmoothImages
		{
			set
			{
				if (value != _smoothImages)
				{
					_smoothImages = value;
					try
					{
						foreach (C1Command cmd in Commands)
							foreach (C1CommandLink link in cmd.LinkedCommandLinks)
								if (link.Bar != null)
									link.Bar.Invalidate(link.Bounds);
					}
					catch { }
				}
			}
			get
			{
				return _smoothImages;
			}
		}

		[C1Category("Appearance")]
		[C1Description("C1CommandHolder.UIStrings", "Gets the array of user interface strings.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Localizable(true)]
		public C1.Win.Command.UIStrings UIStrings
		{
			get
			{
				return _uistrings;
			}
		}

		protected bool ShouldSerializeUIStrings()
		{
			return _uistrings.ShouldSerialize();
		}

		protected void ResetUIStrings()
		{
			_uistrings.Reset();
		}

		/// <summary>
		/// An empty value, or the default type's own name, counts as unset: the getter returns the
		/// C1CustomizerForm type name and nothing is serialized. Reset returns to empty. The two
		/// class name properties below follow the same rule with their own default forms.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("C1CommandHolder.CustomizerFormClassName", "Gets or sets the class name of the Customizer form.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor("C1.Win.Command.Design.CustomizerFormDropDownEditor", typeof(UITypeEditor))]
		public string CustomizerFormClassName
		{
			get
			{
				if (!ShouldSerializeCustomizerFormClassName())
					return typeof(C1CustomizerForm).FullName;
				return _customizerFormClassName;
			}
			set
			{
				_customizerFormClassName = value;
			}
		}
		protected bool ShouldSerializeCustomizerFormClassName()
		{
			return _customizerFormClassName != null && _customizerFormClassName.Length > 0
				&& _customizerFormClassName != typeof(C1CustomizerForm).FullName;
		}
		protected void ResetCustomizerFormClassName()
		{
			_customizerFormClassName = string.Empty;
		}
		[C1Category("Appearance")]
		[C1Description("C1CommandHolder.NewToolbarFormClassName", "Gets or sets the class name of the Customizer's new toolbar dialog form.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor("C1.Win.Command.Design.NewToolbarFormDropDownEditor", typeof(UITypeEditor))]
		public string NewToolbarFormClassName
		{
			get
			{
				if (!ShouldSerializeNewToolbarFormClassName())
					return typeof(C1NewToolbarForm).FullName;
				return _newToolbarFormClassName;
			}
			set
			{
				_newToolbarFormClassName = value;
			}
		}
		protected bool ShouldSerializeNewToolbarFormClassName()
		{
			return _newToolbarFormClassName != null && _newToolbarFormClassName.Length > 0
				&& _newToolbarFormClassName != typeof(C1NewToolbarForm).FullName;
		}
		protected void ResetNewToolbarFormClassName()
		{
			_newToolbarFormClassName = string.Empty;
		}
		[C1Category("Appearance")]
		[C1Description("C1CommandHolder.SelectMdiChildFormClassName", "Gets or sets the class name of the MDI child selection dialog form.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor("C1.Win.Command.Design.SelectMdiChildFormDropDownEditor", typeof(UITypeEditor))]
		public string SelectMdiChildFormClassName
		{
			get
			{
				if (!ShouldSerializeSelectMdiChildFormClassName())
					return typeof(C1SelectMdiChildForm).FullName;
				return _selectMdiChildFormClassName;
			}
			set
			{
				_selectMdiChildFormClassName = value;
			}
		}
		protected bool ShouldSerializeSelectMdiChildFormClassName()
		{
			return _selectMdiChildFormClassName != null && _selectMdiChildFormClassName.Length > 0
				&& _selectMdiChildFormClassName != typeof(C1SelectMdiChildForm).FullName;
		}
		protected void ResetSelectMdiChildFormClassName()
		{
			_selectMdiChildFormClassName = string.Empty;
		}
		/// <summary>
		/// Accepts 0 through c_maxCommandsPerIdle (100) inclusive and throws otherwise, both in
		/// design mode and at run time; the change event fires only for a real change.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1CommandHolder.RecentLinksRunCount", "Gets or sets the value indicating how many times the app must be run before rarely used menu items start hiding.")]
		[DefaultValue(5)]
		public int RecentLinksRunCount
		{
			set
			{
				if (value >= 0 && value <= c_maxCommandsPerIdle)
				{
					if (_recentLinksRunCount != value)
					{
						_recentLinksRunCount = value;
						OnRecentLinksRunCountChanged(EventArgs.Empty);
					}
				}
				else
					throw new ArgumentOutOfRangeException("RecentLinksRunCount");
			}
			get
			{
				return _recentLinksRunCount;
			}
		}

		/// <summary>
		/// Same range and behaviour as RecentLinksRunCount: 0 through 100, throwing outside it,
		/// with an event only on change.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1CommandHolder.RecentLinksThreshold", "Gets or sets the threshold (in percent) for an item to be considered rarely used. The higher the value, the more items are hidden.")]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(0)]
		public int RecentLinksThreshold
		{
			set
			{
				if (value >= 0 && value <= c_maxCommandsPerIdle)
				{
					if (_recentLinksThreshold != value)
					{
						_recentLinksThreshold = value;
						OnRecentLinksThresholdChanged(EventArgs.Empty);
					}
				}
				else
					throw new ArgumentOutOfRangeException("RecentLinksThreshold");
			}
			get
			{
				return _recentLinksThreshold;
			}
		}

		/// <summary>
		/// Accepts 1 through 10. An out-of-range value throws only in design mode; at run time it
		/// is ignored, so setting 0 keeps the old value, for example 3, and raises no event.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1CommandHolder.ShowNonRecentLinksHoverDelay", "Gets or sets the delay (in seconds) for the mouse to hover over the parent menu item in order to show all rarely used item.")]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(3)]
		public int ShowNonRecentLinksHoverDelay
		{
			set
			{
				if (value > 0 && value <= 10)
				{
					if (_showNonRecentLinksHoverDelay != value)
					{
						_showNonRecentLinksHoverDelay = value;
						OnShowNonRecentLinksHoverDelayChanged(EventArgs.Empty);
					}
				}
				else if (DesignMode)
					throw new ArgumentOutOfRangeException("ShowNonRecentLinksHoverDelay");
			}
			get
			{
				return _showNonRecentLinksHoverDelay;
			}
		}

		/// <summary>
		/// Bars are refreshed only in the designer and only after initialization; at run time the
		/// value is just stored.
		/// </summary>
		[C1Category("Layout")]
		[C1Description("C1CommandHolder.ShowInvisibleItems", "Gets or sets the value indicating whether invisible menu and toolbar items are shown at design time.")]
		[DefaultValue(true)]
		public bool ShowInvisibleItems
		{
			set
			{
				_showInvisibleItems = value;
				if (DesignMode && !_initializing)
					RefreshAllBars();
			}
			get
			{
				return _showInvisibleItems;
			}
		}

		[C1Category("Behavior")]
		[C1Description("C1CommandHolder.Animation", "Gets or sets a value indicating whether to use animation in menus.")]
		[DefaultValue(C1AnimationEnum.System)]
		public C1AnimationEnum Animation
		{
			get
			{
				return _animation;
			}
			set
			{
				_animation = value;
			}
		}
		#endregion // Public properties

		#region Public Methods
		/// <summary>
		/// Depth-first: checks the command itself, then follows every link of a command menu into
		/// its submenus. Unlike the table lookup, it does not check Enabled, so a disabled match is
		/// returned.
		/// </summary>
		C1Command CheckShortcut(C1Command command, Shortcut sc)
		{
			if (command.Shortcut == sc)
				return command;
			if (command is C1CommandMenu)
			{
				foreach (C1CommandLink link in ((C1CommandMenu)command).CommandLinks)
				{
					C1Command c = CheckShortcut(link.Command, sc);
					if (c != null)
						return c;
				}
			}
			return null;
		}

		/// <summary>
		/// Search order: this holder's shortcut table, taking enabled commands only; each
		/// associated holder the same way; then every link of every merged bar through
		/// CheckShortcut. Example: Ctrl+S is on a disabled command here and on an enabled command
		/// in an associate, so the associate's command is returned. If neither table has Ctrl+S, a
		/// Ctrl+S item inside a merged menu is returned even when disabled.
		/// </summary>
		C1Command _FindCommand(Shortcut sc)
		{
			C1Command command = _shortcuts[sc] as C1Command;
			if (command != null && command.Enabled)
				return command;
			// None here, ask associates
			foreach (C1CommandHolder holder in _associatedHolders)
			{
				command = holder._FindCommand(sc);
				if (command != null && command.Enabled)
					return command;
			}
			// none at all, search in menus		
			foreach (IBarInternal bar in _mergedBars)
			{
				foreach (C1CommandLink link in bar.CommandLinks)
				{
					C1Command c = CheckShortcut(link.Command, sc);
					if (c != null)
						return c;
				}
			}
			return null;
		}

		/// <summary>
		/// Find command that has shortcut associated
		/// </summary>
		/// <param name="shortcut">Shortcut to check</param>
		/// <returns>Command with shortcut or null</returns>
		public C1Command FindCommand(Shortcut shortcut)
		{
			return _FindCommand(shortcut);
		}

		/// <summary>
		/// Create command and add it to the collection
		/// </summary>
		/// <returns>Created command</returns>
		public C1Command CreateCommand()
		{
			C1Command cmd = new C1Command();
			Commands.Add(cmd);
			return cmd;
		}

		/// <summary>
		/// Create command and add it to the collection
		/// </summary>
		/// <param name="commandType">Type of created command</param>
		/// <returns>Created command</returns>
		public C1Command CreateCommand(Type commandType)
		{
			// Activator.CreateInstance needs a public parameterless constructor, and the as cast
			// yields null for a type that is not a C1Command.
			C1Command cmd = Activator.CreateInstance(commandType) as C1Command;
			Commands.Add(cmd);
			return cmd;
		}

		/// <summary>
		/// Show customization dialog
		/// </summary>
		public void Customize()
		{
			CustomizeManager manager = new CustomizeManager();
			manager.ShowCustomizer(this);
		}

		/// <summary>
		/// Perform menu links merge, storing the result in the first parameter.
		/// Restore links from triple merge, if the first parameter contains them
		/// </summary>
		/// <param name="result">Result collection of links after merge</param>
		/// <param name="links1">First collection to merge</param>
		/// <param name="links2">Second collection to merge</param>
		public void MergeCommandLinks(C1CommandLinks result, C1CommandLinks links1, C1CommandLinks links2)
		{
			MergeCommandLinks(result, links1, links2, true);
		}

		/// <summary>
		/// Perform menu links merge, storing the result in the first parameter.
		/// </summary>
		/// <param name="result">Result collection of links after merge</param>
		/// <param name="links1">First collection to merge</param>
		/// <param name="links2">Second collection to merge</param>
		/// <param name="restore">Only if this parameter is true - Restore links from triple merge, if the first parameter contains them</param>
		public static void MergeCommandLinks(C1CommandLinks result, C1CommandLinks links1, C1CommandLinks links2, bool restore)
		{
			// The holder is found from the result's bar, and the bar is recorded in _mergedBars
			// before the owner check so shortcut searches see it. With restore set, earlier merged
			// links are put back first. The merge is rebuilt only when TryAddMergedHandle reports
			// a change; because of the short-circuit, links2 is offered only when links1 reports
			// none. BuildMerge runs with clone false, and the result is refilled through its
			// ArrayList base while all three collections are in update mode.
			C1CommandHolder holder = C1CommandHolder.GetHolder(result.OwnerBar);
			if (holder == null)
				return;
			holder._mergedBars.Add(result.OwnerBar);
			if (holder.Owner == null)
				return;
			Form owner = holder.Owner as Form;
			// restore result links if needed
			if (restore)
				result.RestoreOriginalLinks(true);
			// if there are changes in the links, rebuild the links in the result
			if (result.TryAddMergedHandle(links1) || result.TryAddMergedHandle(links2))
			{
				owner.SuspendLayout();
				
				result.BeginUpdate();
				links1.BeginUpdate();
				links2.BeginUpdate();

				result.SaveOriginalLinks();
				C1VisibleLinks xl = new C1VisibleLinks(null);
				holder.BuildMerge(xl, links1, links2, false);

				// update links contents, but preserve the owner
				result.Clear();
				((ArrayList)result).AddRange(xl);
				links2.EndUpdate();
				links1.EndUpdate();
				result.EndUpdate();
				owner.ResumeLayout();
			}
		}

		/// <summary>
		/// Removes temp collection when merge is unnecessary
		/// </summary>
		/// <param name="result">Result collection where removing is done</param>
		public void UnmergeCommandLinks(C1CommandLinks result)
		{
			// Removes the bar from shortcut searches and returns the result to its original links
			// and commands within one update.
			_mergedBars.Remove(result.OwnerBar);
			result.BeginUpdate();
			result.RestoreOriginalLinks(true);
			result.RestoreCommands();
			result.EndUpdate();
		}

		/// <summary>
		/// Removes temp collections when merge is unnecessary
		/// </summary>
		/// <param name="result">Result collection where removing is done</param>
		/// <param name="links1">First collection to remove</param>
		/// <param name="links2">Second collection to remove</param>
		public void UnmergeCommandLinks(C1CommandLinks result, C1CommandLinks links1, C1CommandLinks links2)
		{
			// Detaches both sources from the result and restores its original links. Each source's
			// commands are then restored, with the visible links of links2's bar cleared before
			// and reset after that restore. Finally the result is rebuilt from any merge handles
			// still attached.
			_mergedBars.Remove(result.OwnerBar);
			result.BeginUpdate();
			result.RemoveMergedHandle(links1);
			result.RemoveMergedHandle(links2);
			result.RestoreOriginalLinks(false);

			links1.RestoreCommands();
			links2.BeginUpdate();
			links2.OwnerBar.VisibleLinks.ClearBase();
			links2.RestoreCommands();
			links2.EndUpdate();
			links2.OwnerBar.VisibleLinks.ResetAll();

			result.RemergeHandles();
			result.EndUpdate();
		}

		#endregion // Public Methods

		#region Events

		/// <summary>
		/// Occurs when layout string must be loaded from app config file 
		/// </summary>
		[C1Description("C1CommandHolder.LayoutLoad", "Occurs when layout string must be loaded from app config file.")]
		public event EventHandler LayoutLoad
		{
			add
			{
				_layoutLoadEvent += value;
			}
			remove
			{
				_layoutLoadEvent -= value;
			}
		}

		/// <summary>
		/// Occurs when layout string must be saved in app config file 
		/// </summary>
		[C1Description("C1CommandHolder.LayoutSave", "Occurs when layout string must be saved in app config file.")]
		public event EventHandler LayoutSave
		{
			add
			{
				_layoutSaveEvent += value;
			}
			remove
			{
				_layoutSaveEvent -= value;
			}
		}

		/// <summary>
		/// Occurs when customization start 
		/// </summary>
		[C1Description("C1CommandHolder.CustomizationStarted", "Occurs when customization mode starts.")]
		public event EventHandler CustomizationStarted
		{
			add
			{
				_customizationStartedEvent += value;
			}
			remove
			{
				_customizationStartedEvent -= value;
			}
		}
		/// <summary>
		/// Occurs when customization finish 
		/// </summary>
		[C1Description("C1CommandHolder.CustomizationFinished", "Occurs when customization mode finishes.")]
		public event EventHandler CustomizationFinished
		{
			add
			{
				_customizationFinishedEvent += value;
			}
			remove
			{
				_customizationFinishedEvent -= value;
			}
		}

		/// <summary>
		/// Occurs when a new toolbar is added or a hidden toolbar becomes visible during customization
		/// </summary>
		[C1Description("C1CommandHolder.CustomizeToolBarAdded", "Occurs when a new toolbar is added or a hidden toolbar becomes visible during customization.")]
		public event CustomizeToolBarEventHandler CustomizeToolBarAdded
		{
			add
			{
				_customizeToolBarAddedEvent += value;
			}
			remove
			{
				_customizeToolBarAddedEvent -= value;
			}
		}
		/// <summary>
		/// Occurs when a visible toolbar is hidden during customization
		/// </summary>
		[C1Description("C1CommandHolder.CustomizeToolBarRemoved", "Occurs when a visible toolbar is hidden during customization.")]
		public event CustomizeToolBarEventHandler CustomizeToolBarRemoved
		{
			add
			{
				_customizeToolBarRemovedEvent += value;
			}
			remove
			{
				_customizeToolBarRemovedEvent -= value;
			}
		}

		/// <summary>
		/// Occurs when a new command link is added to an existing toolbar during customization
		/// </summary>
		[C1Description("C1CommandHolder.CustomizeLinkAdded", "Occurs when a new command link is added to an existing toolbar during customization.")]
		public event CustomizeLinkEventHandler CustomizeLinkAdded
		{
			add
			{
				_customizeLinkAddedEvent += value;
			}
			remove
			{
				_customizeLinkAddedEvent -= value;
			}
		}
		/// <summary>
		/// Occurs when a command link is removed from a toolbar during customization
		/// </summary>
		[C1Description("C1CommandHolder.CustomizeLinkRemoved", "Occurs when a command link is removed from a toolbar during customization.")]
		public event CustomizeLinkEventHandler CustomizeLinkRemoved
		{
			add
			{
				_customizeLinkRemovedEvent += value;
			}
			remove
			{
				_customizeLinkRemovedEvent -= value;
			}
		}
		/// <summary>
		/// Occurs when command is invoked
		/// </summary>
		[C1Description("C1CommandHolder.CommandClick", "Occurs when the command is invoked by the user.")]
		public event CommandClickEventHandler CommandClick
		{
			add
			{
				_commandClickEvent += value;
			}
			remove
			{
				_commandClickEvent -= value;
			}
		}
		[C1Description("C1CommandHolder.RecentLinksRunCountChanged", "Occurs when the value of the RecentLinksRunCount property changes.")]
		public event EventHandler RecentLinksRunCountChanged
		{
			add
			{
				_recentLinksRunCountChangedEvent += value;
			}
			remove
			{
				_recentLinksRunCountChangedEvent -= value;
			}
		}
		[C1Description("C1CommandHolder.RecentLinksThresholdChanged", "Occurs when the value of the RecentLinksRunCount property changes.")]
		public event EventHandler RecentLinksThresholdChanged
		{
			add
			{
				_recentLinksThresholdChangedEvent += value;
			}
			remove
			{
				_recentLinksThresholdChangedEvent -= value;
			}
		}
		[C1Description("C1CommandHolder.ShowNonRecentLinksHoverDelayChanged", "Occurs when the value of the ShowNonRecentLinksHoverDelay property changes.")]
		public event EventHandler ShowNonRecentLinksHoverDelayChanged
		{
			add
			{
				_showNonRecentLinksHoverDelayChangedEvent += value;
			}
			remove
			{
				_showNonRecentLinksHoverDelayChangedEvent -= value;
			}
		}

		#endregion // Events

		#region Private declarations
		/// <summary>
		/// This is true if auto-generated is completing the holder's construction.  
		/// False if the holder was manufactured by the developer.
		/// </summary>
		internal bool IsAutoGenerated
		{
			get
			{
				return _autoGenerated;
			}
		}

		internal LayoutStore CommandXml
		{
			get
			{
				return _commandXML;
			}
		}

		internal bool ShowNonRecentLinks
		{
			get
			{
				return _showNonRecentLinks;
			}
			set
			{
				_showNonRecentLinks = value;
			}
		}

		internal Rectangle ScreenRect
		{
			get
			{
				return _screenRect;
			}
		}

		/// <summary>
		/// On always animates, System follows the Windows menu animation setting, and any other
		/// value turns animation off.
		/// </summary>
		internal bool UseMenuAnimation
		{
			get
			{
				return _animation == C1AnimationEnum.On
					|| (_animation == C1AnimationEnum.System && SystemInformation.IsMenuAnimationEnabled);
			}
		}

		internal int AnimationFlags
		{
			get
			{
				// These are the AnimateWindow slide and blend flags. Blend is chosen only when
				// Animation is System and the menu fade setting is on; every other case slides.
				const int AW_SLIDE = 0x00040000, AW_BLEND = 0x00080000;
				if (_animation != C1AnimationEnum.System || !SystemInformation.IsMenuFadeEnabled)
					return AW_SLIDE;
				return AW_BLEND;
			}
		}

		Control _owner = null;
		C1Commands _commands = null;
		C1MainMenu _mainMenu;
		/// <summary>
		/// True when MergeMainMenu created the main menu itself. Such a menu is removed again once
		/// it ends up empty, and RestoreMainMenu leaves the native menu alone while the flag is
		/// set.
		/// </summary>
		bool _mainMenuAutoCreated = false;
		ImageList _imageList = null;
		bool _smoothImages = true;
		bool _autoGenerated = false;
		bool _stateUpdateOnIdle = true;
		bool _skipDisabledMenuItems;
		/// <summary>
		/// Index of the next command UpdateStatesOnIdle queries; it wraps to zero at the end of the
		/// collection.
		/// </summary>
		int _nextIdleIdx = 0;
		string _layout = string.Empty;
		string _defaultLayout = string.Empty;
		string _actualLayout = string.Empty;
		bool _autoSaveLayout = true;
		string _layoutKeyName = string.Empty;

		bool _showInvisibleItems = true;
		int _recentLinksThreshold = 0;
		int _recentLinksRunCount = 5;
		int _showNonRecentLinksHoverDelay = 3;
		bool _showNonRecentLinks = true;
		C1AnimationEnum _animation = C1AnimationEnum.System;

		/// <summary>
		/// _contextMenus and _extenderCommands are keyed by the extended object. _shortcuts is
		/// keyed by Shortcut value and holds one command per shortcut, the one registered last.
		/// </summary>
		Hashtable _contextMenus = new Hashtable();
		Hashtable _extenderCommands = new Hashtable();
		Hashtable _shortcuts = new Hashtable();
		bool _initializing = false;
		bool _isDisposed = false;
		Rectangle _screenRect = Rectangle.Empty;				//save inititial Screen Rect
		C1.Win.Command.UIStrings _uistrings = new C1.Win.Command.UIStrings();
		string _customizerFormClassName = string.Empty;
		string _newToolbarFormClassName = string.Empty;
		string _selectMdiChildFormClassName = string.Empty;
		string _commandPaintClassName = string.Empty;
		Color _imageTransparentColor = Color.Transparent;	// used when no image list is assigned
		/// <summary>
		/// Links of the MDI parent's main menu as they were before the current child was merged in;
		/// null when no merge is in effect.
		/// </summary>
		C1VisibleLinks _unmergedLinks;
		/// <summary>
		/// The MDI child whose menu is currently merged; MergeMainMenu does nothing while the
		/// active child equals it.
		/// </summary>
		Form _mergedChild;
		C1CommandHolder _masterHolder; //the front holder to associate with
		/// <summary>
		/// Holders that use this one as their master. Shortcut, command, context menu, layout reset
		/// and state update searches all recurse into them.
		/// </summary>
		C1Stack _associatedHolders = new C1Stack();
		GuardedTimer _findFormTimer;
		GuardedTimer _modalTimer;
		LayoutStore _commandXML;
		/// <summary>
		/// Bars filled by MergeCommandLinks; _FindCommand(Shortcut) searches their menus as a last
		/// resort.
		/// </summary>
		List<IBarInternal> _mergedBars = new List<IBarInternal>();

		EventHandler _layoutLoadEvent;
		EventHandler _layoutSaveEvent;
		EventHandler _customizationStartedEvent;
		EventHandler _customizationFinishedEvent;
		CustomizeToolBarEventHandler _customizeToolBarAddedEvent;
		CustomizeToolBarEventHandler _customizeToolBarRemovedEvent;
		CustomizeLinkEventHandler _customizeLinkAddedEvent;
		CustomizeLinkEventHandler _customizeLinkRemovedEvent;
		CommandClickEventHandler _commandClickEvent;
		EventHandler _recentLinksRunCountChangedEvent;
		EventHandler _recentLinksThresholdChangedEvent;
		EventHandler _showNonRecentLinksHoverDelayChangedEvent;

		GuardedTimer _timer;
		private GuardedTimer StateTimer
		{
			get
			{
				if (_timer == null)
				{
					_timer = new GuardedTimer();
				}
				return _timer;
			}
		}

		#endregion

		#region Event raisers

		protected virtual void OnRecentLinksRunCountChanged(EventArgs e)
		{
			if (_recentLinksRunCountChangedEvent != null)
				_recentLinksRunCountChangedEvent(this, e);
		}

		protected virtual void OnRecentLinksThresholdChanged(EventArgs e)
		{
			if (_recentLinksThresholdChangedEvent != null)
				_recentLinksThresholdChangedEvent(this, e);
		}

		protected virtual void OnShowNonRecentLinksHoverDelayChanged(EventArgs e)
		{
			if (_showNonRecentLinksHoverDelayChangedEvent != null)
				_showNonRecentLinksHoverDelayChangedEvent(this, e);
		}

		protected internal void OnCustomizationStarted(EventArgs e)
		{
			if (_customizationStartedEvent != null)
				_customizationStartedEvent(this, e);
		}

		protected internal void OnCustomizationFinished(EventArgs e)
		{
			if (_customizationFinishedEvent != null)
				_customizationFinishedEvent(this, e);
		}

		protected internal void OnCustomizeToolBarAdded(CustomizeToolBarEventArgs e)
		{
			if (_customizeToolBarAddedEvent != null)
				_customizeToolBarAddedEvent(this, e);
		}

		protected internal void OnCustomizeToolBarRemoved(CustomizeToolBarEventArgs e)
		{
			if (_customizeToolBarRemovedEvent != null)
				_customizeToolBarRemovedEvent(this, e);
		}

		protected internal void OnCustomizeLinkAdded(CustomizeLinkEventArgs e)
		{
			if (_customizeLinkAddedEvent != null)
				_customizeLinkAddedEvent(this, e);
		}

		protected internal void OnCustomizeLinkRemoved(CustomizeLinkEventArgs e)
		{
			if (_customizeLinkRemovedEvent != null)
				_customizeLinkRemovedEvent(this, e);
		}

		internal void RaiseCommandClick(CommandClickEventArgs e)
		{
			if (_commandClickEvent != null)
				_commandClickEvent(this, e);
		}

		#endregion // Event raisers

		#region Shortcuts

		/// <summary>
		/// Shortcut.None is never stored, and a second command with the same shortcut replaces the
		/// first in the table.
		/// </summary>
		internal void RegisterShortcut(C1Command command)
		{
			if (command.Shortcut != Shortcut.None)
				_shortcuts[command.Shortcut] = command;
		}

		/// <summary>
		/// Removes whatever command is stored under this command's current shortcut.
		/// </summary>
		internal void UnregisterShortcut(C1Command command)
		{
			_shortcuts.Remove(command.Shortcut);
		}

		/// <summary>
		/// The old key is removed before the new one is registered, so a command whose shortcut
		/// changes is not found under both keys.
		/// </summary>
		internal void ChangeShortcut(C1Command command, Shortcut oldShortcut)
		{
			if (oldShortcut != Shortcut.None)
				_shortcuts.Remove(oldShortcut);
			RegisterShortcut(command);
		}

		#endregion // Shortcuts

		#region Static fields

		/// <summary>
		/// The static constructor runs once per application domain, so a single Application.Idle
		/// hook serves all holders instead of one per instance.
		/// </summary>
		static C1CommandHolder()
		{
			s_activeHolder = null;
			s_clickOrder = 0;
			s_runCount = 0;
			Application.Idle += new EventHandler(OnStateUpdateTick);     
		}

		#region Static methods

		static Stopwatch s_updatesStopwatch;
		/// <summary>
		/// Throttles refreshes to one per second for the whole process, and the first call only
		/// starts the stopwatch. Example: calls at 0 ms, 400 ms and 999 ms only check the clock. A
		/// call at 1000 ms or later replaces the stopwatch and refreshes every registered holder.
		/// The lock is taken on the old stopwatch, which is replaced inside the lock.
		/// </summary>
		static void OnStateUpdateTick(Object sender, EventArgs e)
		{
			if (s_updatesStopwatch == null)
				s_updatesStopwatch = Stopwatch.StartNew();

			lock (s_updatesStopwatch)
			{
				if (s_updatesStopwatch.ElapsedMilliseconds >= 1000)
				{
					s_updatesStopwatch = Stopwatch.StartNew();
					HolderRegistry.Instance.RefreshAll();
				}
			}
		}

		#endregion // Static methods
		#endregion // Static fields

		#region Internal methods called by C1CommandHolder descendants

		/// <summary>
		/// Updates this holder, then every associated holder recursively.
		/// </summary>
		void _DoStateUpdate()
		{
			UpdateStatesOnIdle();
			foreach (C1CommandHolder holder in _associatedHolders)
				holder._DoStateUpdate();
		}

		/// <summary>
		/// Round-robin over the command collection: each call queries at most 100 commands,
		/// continuing where the last call stopped. Example: with 250 commands, successive calls
		/// query 0–99, then 100–199, then 200–249 followed by 0–49 after the index wraps. The wrap
		/// check sits inside the loop, so a collection that shrank between calls restarts at zero.
		/// </summary>
		internal void UpdateStatesOnIdle()
		{
			if (!_stateUpdateOnIdle || _commands.Count == 0)
				return;

			int count = Math.Min(c_maxCommandsPerIdle, _commands.Count);
			for (int i = 0; i < count; i++)
			{
				if (_nextIdleIdx >= _commands.Count)
				{
					_nextIdleIdx = 0;
				}
				_commands[_nextIdleIdx++].StateQuery();
			}
		}        

		/// <summary>
		/// Concatenates list1 then list2 and applies each link's MergeType in that order, so a
		/// Replace or MergeItems link can only target links taken before it. Links with the empty
		/// command and Remove links are dropped. Example: list1 has File (order 0, MergeItems) and
		/// Edit (1, Add); list2 has File (0, MergeItems) and Window (5, Add). List1's File finds no
		/// target and is added, Edit is added, list2's File merges into a copy of list1's File
		/// menu, and Window is added. The sort gives File, Edit, Window.
		/// </summary>
		private void BuildMerge(IList result, IList list1, IList list2, bool clone = true)
		{
			int i;
			C1CommandLink link;

			ArrayList resultList = new ArrayList(list1.Count + list2.Count);
			ArrayList mergedList = new ArrayList();
			resultList.AddRange(list1);
			resultList.AddRange(list2);

			for (i = 0; i < resultList.Count; i++)
			{
				C1CommandLink resLink = resultList[i] as C1CommandLink;
				// don't append the link if its command is empty
				if (resLink.Command == C1Command.Empty)
					continue;
				switch (resLink.MergeType)
				{
					case MenuMerge.Add: // just add the menu item
						link = resLink.Clone(clone);
						mergedList.Add(link);
						break;

					// Replace takes the place of the first earlier link with the same MergeOrder
					// that is itself marked Replace or MergeItems. An Add link with the same order
					// is never replaced; the new link is appended instead.
					case MenuMerge.Replace:
						link = resLink.Clone(clone);
						bool found = false;
						// replace the first earlier item with the matching order
						for (int j = 0; j < mergedList.Count; j++)
						{
							C1CommandLink l2 = (C1CommandLink)mergedList[j];
							// if the link matches, and the original link in the first bar was set for delete or replace, use the
							// replacement link, but substitute the order
							if (l2.MergeOrder == resLink.MergeOrder// orders match
								&& (l2.MergeType == MenuMerge.Replace || l2.MergeType == MenuMerge.MergeItems)) // and original menu marked for delete or replace
							{
								link.MergeOrder = l2.MergeOrder;
								mergedList[j] = link;
								found = true;
								break;
							}
						}
						// if didn't find, just add it
						if (!found)
							mergedList.Add(link);
						break;

					case MenuMerge.MergeItems: // merge with an existing menu item of the same command
						// A MergeItems link whose command is not a menu behaves exactly like
						// Replace.
						if (!(resLink.Command is C1CommandMenu)) // only menu items can be merged
							goto case MenuMerge.Replace;
						bool applyMerge = false;
						for (int j = 0; j < mergedList.Count; j++)
						{
							C1CommandLink l2 = (C1CommandLink)mergedList[j];
							if (l2.Command is C1CommandMenu && l2.MergeOrder == resLink.MergeOrder)
							{
								// Against a MergeItems target, the child links are merged
								// recursively into a new menu copied from the target, which then
								// takes the second menu's properties. Against a Replace target,
								// the link is swapped in as with Replace. Targets of other types
								// are passed over, and with no target the link is added.
								if (l2.MergeType == MenuMerge.MergeItems)
								{
									// merge into a copy of the command, so that the original menu stays intact
									C1CommandMenu menu = new C1CommandMenu((C1CommandMenu)l2.Command);

									IDockingTabSettings themeable = l2.Command as IDockingTabSettings;
									if (themeable != null && themeable.UseThemes)
										menu.ThemeChanged(themeable.ThemeProxy.RawValue);

									BuildMerge(
										menu.CommandLinks,
										((C1CommandMenu)l2.Command).CommandLinks,
										((C1CommandMenu)resLink.Command).CommandLinks,
										true);
									// Now set properties from the second menu
									menu.AssignFrom(resLink.Command);
									// This should merge the command
									l2.Command = menu;
									applyMerge = true;
									break;
								}
								if (l2.MergeType == MenuMerge.Replace)
								{
									link = resLink.Clone(clone);
									link.MergeOrder = l2.MergeOrder;
									mergedList[j] = link;
									applyMerge = true;
									break;
								}
							}
						}
						// if didn't find item to merge to or replace, just add it
						if (!applyMerge)
							goto case MenuMerge.Add;
						break;

					case MenuMerge.Remove: // refrain adding this menu item
						break;
				}
			}

			// ArrayList.Sort is not stable, so the comparer gets a snapshot of the pre-sort order
			// and breaks MergeOrder ties by position in it. Links with equal orders therefore keep
			// their merge sequence.
			s_mergeComparer.ItemOrder = new ArrayList(mergedList);
			mergedList.Sort(s_mergeComparer);
			s_mergeComparer.ItemOrder = null;

			foreach (object o in mergedList)
				result.Add(o);
		}

		/// <summary>
		/// Runs only for an MDI container, and only when the active child differs from the one
		/// already merged. The child's menu is merged only if the child has a holder with a main
		/// menu that CanMerge; if the parent has no main menu, one is created for that. The
		/// previous merge is undone first. The parent's current links are then saved in
		/// _unmergedLinks and replaced with the merged list, preceded by the MDI system menu link
		/// when that is shown and the child has a control box.
		/// </summary>
		private void MergeMainMenu()
		{
			Form frm = _owner as Form;
			if (frm == null || !frm.IsMdiContainer)
				return;

			if (_mergedChild == frm.ActiveMdiChild)
				return;

			C1CommandHolder active = null;
			bool bGoForIt = frm.ActiveMdiChild != null;
			if (bGoForIt)
			{
				active = HolderRegistry.Instance[frm.ActiveMdiChild] as C1CommandHolder;
				bGoForIt = active != null && active.MainMenu != null && active.MainMenu.CanMerge;
			}

			if (_mainMenu == null)
			{
				if (bGoForIt)
				{
					// no, create one!
					_mainMenu = new C1MainMenu(true);
					_owner.Controls.Add(_mainMenu);
					((IBarInternal)_mainMenu).SetHolderAndMasterForm(this, frm);
					_mainMenuAutoCreated = true;
				}
			}

			if (_mainMenu == null)
				return;        // extra check

			_mainMenu.EnsureMdiHandler();
			_mainMenu.CommandLinks.BeginUpdate();
			Owner.SuspendLayout();
			// clear the earlier modifications to the main menu
			if (_mergedChild != null)
			{
				// Undoing the previous merge: the old child's resize hook is removed, its menu's
				// commands are restored and the system tear-offs are reset.
				_mergedChild.Resize -= new EventHandler(OnMergedChildResize);
				C1CommandHolder lav = HolderRegistry.Instance[_mergedChild] as C1CommandHolder;
				if (lav != null && lav.MainMenu != null)
				{
					lav.MainMenu.CommandLinks.RestoreCommands();
				}
				_mainMenu.MdiHandler.ResetSystemTears();
			}

			// restore the original main menu
			if (_unmergedLinks != null)
			{
				// The parent's saved original links go back before any new merge, so each merge
				// starts from the unmerged menu.
				_mainMenu.CommandLinks.Clear();
				((ArrayList)_mainMenu.CommandLinks).AddRange(_unmergedLinks);
				_mainMenu.CommandLinks.RestoreCommands();
				_unmergedLinks = null;
			}

			_mergedChild = frm.ActiveMdiChild;
			if (_mergedChild != null)
			{
				// _mergedChild == the active child: need to merge its main menu, as well as its 
				// form-based color scheme into that of the main menu
				_unmergedLinks = new C1VisibleLinks(null);
				C1VisibleLinks lv = new C1VisibleLinks(null);

				// Without a mergeable child menu, the new link list is just a copy of the parent's
				// current links.
				if (!bGoForIt)
				{                                               // "child doesn't have main menu" branch
					lv.AddRange(_mainMenu.CommandLinks);
				}
				else
				{
					if (_mainMenuAutoCreated)
					{
						// Only an auto-created parent menu copies the child menu's style
						// descriptor, colors, background, font and tooltip setting; a menu placed
						// on the parent keeps its own.
						IC1StyledControl ibi = active.MainMenu;
						((IC1StyledControl)_mainMenu).StyleDescriptor.m_e(ibi.StyleDescriptor, ibi.BackColor, ibi.ForeColor, ibi.BackHiColor, ibi.ForeHiColor, active.MainMenu.BackgroundImageLayout, active.MainMenu.BackgroundImage);
						_mainMenu.Font = active.MainMenu.Font;
						_mainMenu.ShowToolTips = active.MainMenu.ShowToolTips;
					}
					// merge two menus 
					active.MainMenu.Hide();
					// The child's own menu is hidden above, since its links now appear in the
					// parent's menu; the merged list is built from cloned links.
					BuildMerge(lv, _mainMenu.CommandLinks, active.MainMenu.CommandLinks, true);
				}

				// add main menu links to the _unmergedLinks
				_unmergedLinks.AddRange(_mainMenu.CommandLinks);

				// fill main menu using just merged links
				_mainMenu.CommandLinks.Clear();

				// check if we need to add the mdi system menu button
				if (_mainMenu.MdiHandler.ShowsSystemMenu
					&& _mergedChild.ControlBox)
				{
					// add the system node button link
					_mainMenu.CommandLinks.Add(_mainMenu.MdiHandler.SystemMenuLink);
				}

				// add merged commands to the main menu
				((ArrayList)_mainMenu.CommandLinks).AddRange(lv);

				// resize MDI Menu Button if state is maximized
				if (_mergedChild.WindowState == FormWindowState.Maximized)
				{
					_mainMenu.MdiHandler.RecreateSystemTearOffs();
				}

				// setup handler to resize MDI Menu Button when mergedChild change size
				_mergedChild.Resize += new EventHandler(OnMergedChildResize);
			}

			// An auto-created menu left with no links, for example when no child is active any
			// more, is unbound, removed from the owner and forgotten. The next merge then creates
			// a fresh one.
			_mainMenu.CommandLinks.EndUpdate();

			// remove the auto-created main menu if nothing was merged into it
			if (_mainMenuAutoCreated && _mainMenu.CommandLinks.Count == 0)
			{
				((IBarInternal)_mainMenu).SetHolderAndMasterForm(null, null);
				_owner.Controls.Remove(_mainMenu);
				_mainMenu = null;
				_mainMenuAutoCreated = false;
			}
			Owner.ResumeLayout();
		}

		/// <summary>
		/// Acts only when the MDI container has a native Win32 menu and a C1MainMenu that was not
		/// auto-created. The native menu is then detached from the window, after being destroyed on
		/// NT-based platforms. With no holder, no main menu or an auto-created menu, the native
		/// menu is left as is.
		/// </summary>
		private void RestoreMainMenu()
		{
			if (_owner == null) return;
			if (_owner is Form && ((Form)_owner).IsMdiContainer)
			{
				IntPtr ptrLav = Win32.GetMenu(_owner.Handle);
				if (ptrLav != IntPtr.Zero)
				{
					C1CommandHolder gr = CommandHolderByForm((Form)_owner);
					if (gr == null || gr.MainMenu == null || gr._mainMenuAutoCreated)
						return;
					if (Environment.OSVersion.Platform >= PlatformID.Win32NT)
					{
						Win32.DestroyMenu(ptrLav);
					}
					Win32.SetMenu(_owner.Handle, IntPtr.Zero);
				}
			}
		}

		/// <summary>
		/// While the merged child is visible, a maximized window state recreates the system
		/// tear-offs in the parent menu and any other state resets them.
		/// </summary>
		private void OnMergedChildResize(object sender, EventArgs e)
		{
			if (((Form)sender).Visible && _mainMenu != null)
			{
				if (((Form)sender).WindowState == FormWindowState.Maximized)
					_mainMenu.MdiHandler.RecreateSystemTearOffs();
				else
					_mainMenu.MdiHandler.ResetSystemTears();
			}
		} 

		/// <summary>
		/// Returns at once when the OS has no theme support; otherwise it hands off to the
		/// registry.
		/// </summary>
		internal static void ReleaseHoldersOnThemeChange()
		{
			if (!OSFeature.Feature.IsPresent(OSFeature.Themes))
				return;
			HolderRegistry.Instance.ReleaseAll();
		}

		/// <summary>
		/// Direct association only: true when this holder is on the given holder's own stack, not
		/// on a stack further down.
		/// </summary>
		internal bool IsAssociatedWith(C1CommandHolder holder)
		{
			return holder._associatedHolders.Contains(this);
		}

		internal static C1CommandHolder ActiveHolder
		{
			get
			{
				return s_activeHolder;
			}
		}

		internal static C1CommandHolder GetFocusedHolder()
		{
			return HolderRegistry.Instance.FindFocusedHolder();
		}

		/// <summary>
		/// Recursive search under control. A C1MainMenu is recorded, with the last one found
		/// winning, and is not searched inside. Toolbars titled MDISysMenu are skipped, and
		/// toolbars are not searched inside. For a C1CommandDock, toolbars in its dock stack are
		/// added, floating windows whose first control is a C1DockingTab are searched, and then the
		/// dock's own controls are searched.
		/// </summary>
		private static void CollectBars(Control control, ArrayList toolbars, ref C1MainMenu mainMenu)
		{
			if (control == null) return;
			foreach (Control c in control.Controls)
			{
				if (c is C1MainMenu)
					mainMenu = c as C1MainMenu;
				else
				{
					if (c is C1ToolBar)
					{
						C1ToolBar tb = (C1ToolBar)c;
						if (tb.Text != "MDISysMenu")
							toolbars.Add(tb);
					}
					else
					{
						if (c is C1CommandDock)
						{
							C1CommandDock dock = (C1CommandDock)c;
							foreach (Control ctl in dock.GetDockStack())
							{
								if (ctl is C1ToolBar)
									toolbars.Add(ctl as C1ToolBar);
							}
							foreach (FloatingDockForm dw in dock.FloatingWindowList)
							{
								if (dw.Controls.Count > 0 && dw.Controls[0] is C1DockingTab)
								{
									CollectBars(dw.Controls[0], toolbars, ref mainMenu);
								}
							}
							CollectBars(c, toolbars, ref mainMenu);
						}
						else
						{
							CollectBars(c, toolbars, ref mainMenu);
						}
					}
				}
			}
		}

		/// <summary>
		/// In design mode the toolbars come from the designer container's components, including
		/// toolbars not placed under the owner. At run time the owner's control tree is walked.
		/// </summary>
		internal void CollectToolBars(ArrayList collections)
		{
			C1MainMenu dummy = null;
			if (DesignMode && Container != null)
			{
				foreach (object o in Container.Components)
				{
					if (o is C1ToolBar)
						collections.Add(o);
				}
			}
			else
				CollectBars(Owner, collections, ref dummy);
		}

		/// <summary>
		/// Makes the same choice as CollectToolBars but also returns the main menu: the last
		/// C1MainMenu among the components in design mode, the last one CollectBars found at run
		/// time, or null.
		/// </summary>
		internal static C1MainMenu CollectToolBarsAndMainMenu(C1CommandHolder holder, ArrayList collections)
		{
			if (holder == null)
				return null;
			Control parent = holder.Owner;
			C1MainMenu mainMenu = null;
			if (holder.DesignMode && holder.Container != null)
			{
				foreach (object o in holder.Container.Components)
				{
					if (o is C1ToolBar)
						collections.Add(o);
					else
						if (o is C1MainMenu)
						mainMenu = o as C1MainMenu;
				}
				return mainMenu;
			}
			else
				CollectBars(parent, collections, ref mainMenu);
			return mainMenu;
		}


		/// <summary>
		/// Styled controls are added and still searched inside, because the recursive call at the
		/// bottom runs for every child. Docks also contribute their dock stack and their floating
		/// docking tabs.
		/// </summary>
		private static void CollectStyles(Control el, ArrayList contentBlocks)
		{
			foreach (Control c in el.Controls)
			{
				if (c is IC1StyledControl)
				{
					contentBlocks.Add(c);
				}
				else
				{
					if (c is C1CommandDock)
					{
						C1CommandDock cd = (C1CommandDock)c;
						foreach (Control ctl in cd.GetDockStack())
						{
							if (ctl is IC1StyledControl)
							{
								contentBlocks.Add(ctl);
							}
						}
						foreach (FloatingDockForm dw in cd.FloatingWindowList)
						{
							if (dw.Controls.Count > 0 && dw.Controls[0] is C1DockingTab)
							{
								CollectStyles(dw.Controls[0], contentBlocks);
							}
						}
					}
				}
				CollectStyles(c, contentBlocks);
			}
		}

		/// <summary>
		/// In design mode the container's styled components are added and then the owner's tree is
		/// walked as well; at run time only the tree is walked.
		/// </summary>
		internal static void CollectStyledControls(C1CommandHolder cc, ArrayList contentBlocks)
		{
			if (cc == null) return;
			Control bh = cc.Owner;
			if (cc.DesignMode && cc.Container != null)
			{
				foreach (object o in cc.Container.Components)
				{
					if (o is IC1StyledControl)
					{
						contentBlocks.Add(o);
					}
				}
			}
			CollectStyles(bh, contentBlocks);
		}

		#endregion // Internal methods
		#region Public methods
		/// <summary>
		/// Get command holder that belongs bar with properties independent of bar type
		/// </summary>
		/// <param name="bar">Bar object that indicates which holder need to return</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static C1CommandHolder GetHolder(IBarInternal bar)
		{
			// Priority: the bar's own holder, then the holder registered for its MasterParent,
			// then the holder of the master parent of the bar's control. The branches are
			// exclusive: when MasterParent is set but has no holder, the control branch is not
			// tried and the result is null.
			if (bar != null)
			{
				if (bar.CommandHolder != null)
				{
					return bar.CommandHolder;
				}
				else if (bar.MasterParent != null)
				{
					C1CommandHolder grid = CommandHolderByForm(bar.MasterParent);
					if (grid != null)
					{
						return grid;
					}
				}
				else if (((IC1StyledControl)bar).Control != null)
				{
					Control masterParent = MiscHelper.MasterParent(((IC1StyledControl)bar).Control);
					if (masterParent != null)
					{
						C1CommandHolder grid = CommandHolderByForm(masterParent);
						if (grid != null)
						{
							return grid;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Apply LookAndFeel to all controls under Owner
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ApplyLookAndFeel()
		{
			// Needs an owner; it invalidates every dock under it.
			if (_owner == null) return;
			C1CommandDock.InvalidateAllDocks(_owner);
		}

		/// <summary>
		/// Apply associated sorting to command links through Owner form
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ApplySorting()
		{
			// Sorts, where needed, the links of every toolbar, of the main menu and of every
			// command menu in this holder.
			if (_owner == null) return;
			ArrayList toolbars = new ArrayList();
			C1MainMenu mainMenu = C1CommandHolder.CollectToolBarsAndMainMenu(this, toolbars);
			foreach (C1ToolBar tb in toolbars)
				tb.CommandLinks.SortIfNeeded();
			if (mainMenu != null)
				mainMenu.CommandLinks.SortIfNeeded();
			foreach (C1Command c in Commands)
			{
				if (c is C1CommandMenu)
					((IBarInternal)c).CommandLinks.SortIfNeeded();
			}
		}

		/// <summary>
		/// Refresh all links (menus, toolbars)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void RefreshAllBars()
		{
			if (_owner == null) return;
			ArrayList toolbars = new ArrayList();
			C1MainMenu mainMenu = C1CommandHolder.CollectToolBarsAndMainMenu(this, toolbars);
			foreach (C1ToolBar tb in toolbars)
			{
				// Each toolbar's links are unsuppressed before its refresh; the main menu and
				// command menus are refreshed without that step.
				tb.CommandLinks.SetAllSuppressed(false);
				((IBarInternal)tb).Refresh();
			}
			if (mainMenu != null)
				((IBarInternal)mainMenu).Refresh();
			foreach (C1Command c in Commands)
			{
				if (c is C1CommandMenu)
					((IBarInternal)c).Refresh();
			}
		}
		#endregion // Public methods

		#region Public static methods
		/// <summary>
		/// The type must equal t or derive from it. If FindTypeByName.Find returns null,
		/// IsAssignableFrom returns false and the inherit message is thrown.
		/// Activator.CreateInstance needs a public parameterless constructor.
		/// </summary>
		internal static object CreateInstanceByName(string typeName, Type t, string objTitle)
		{
			Type type = FindTypeByName.Find(typeName);
			if (!(t.IsAssignableFrom(type)))
				throw new C1CommandException(string.Format("{0} must inherit from {1}.", objTitle, t.FullName));
			object result = Activator.CreateInstance(type);
			if (result == null)
				throw new C1CommandException(string.Format("Could not create {0} of type {1}.", objTitle, type.FullName));
			return result;
		}
		/// <summary>
		/// Save current state (layout) as Default layout
		/// </summary>
		public void SaveDefaultLayout()
		{
			// Later LayoutReset calls return to this snapshot.
			_defaultLayout = _commandXML.ToString();
			ApplyLookAndFeel();
		}

		/// <summary>
		/// Save xml layout string to app.config file using LayoutKeyName property
		/// </summary>
		public void LayoutSaveInAppConfig()
		{
			// The current layout is always copied into _layout, but it is written to app config
			// only when both it and LayoutKeyName are non-empty. Any failure is swallowed, so this
			// method does not throw.
			try
			{
				_layout = _commandXML.ToString();
				if (_layout.Length > 0 && _layoutKeyName.Length > 0)
				{
					_commandXML.SetAppSetting(_layoutKeyName, _layout);
				}
			}
			catch { }
		}

		/// <summary>
		/// Load layout string from app.config file using LayoutKeyName property
		/// </summary>
		public void LayoutLoadFromAppConfig()
		{
			// ResetPending false marks this as a normal load, whereas LayoutReset sets it to true.
			// An empty key does nothing, and failures are swallowed.
			if (_layoutKeyName.Length > 0)
			{
				try
				{
					_layout = _commandXML.GetAppSetting(_layoutKeyName);
					_commandXML.ResetPending = false;
					_commandXML.LoadLayout(_layout);
				}
				catch { }
			}
		}

		/// <summary>
		/// Reset to the Default layout
		/// </summary>
		public void LayoutReset()
		{
			// Reloads the default snapshot with ResetPending set, then resets every associated
			// holder the same way. ResetToolbar below does not reach associated holders.
			_commandXML.ResetPending = true;
			_commandXML.LoadLayout(_defaultLayout);
			foreach (C1CommandHolder holder in _associatedHolders)
				holder.LayoutReset();
		}

		/// <summary>
		/// Reset toolbar to the Default layout by toolbar name
		/// </summary>
		/// <param name="name">The name of the toolbar</param>
		public void ResetToolbar(string name)
		{
			_commandXML.ResetPending = true;
			_commandXML.LoadLayoutXml(_defaultLayout, name);
		}

		/// <summary>
		/// The app config load runs before the LayoutLoad handlers, so the handlers see the loaded
		/// layout and can replace it.
		/// </summary>
		internal void RaiseLayoutLoad(EventArgs e)
		{
			if (_autoSaveLayout)
				LayoutLoadFromAppConfig();
			if (_layoutLoadEvent != null) _layoutLoadEvent(this, e);
		}
		/// <summary>
		/// Saving to app config happens before the LayoutSave handlers run.
		/// </summary>
		internal void RaiseLayoutSave(EventArgs e)
		{
			if (_autoSaveLayout)
				LayoutSaveInAppConfig();
			if (_layoutSaveEvent != null) _layoutSaveEvent(this, e);
		}
		#endregion // Public static methods
		#region show ToolTips
		/// <summary>
		/// Turning toolbar tooltips off hides the super tooltip at once if it is showing.
		/// </summary>
		bool _showToolbarTooltips = true;
		/// <summary>
		/// Gets or sets a value indicating whether to show ToolTips
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1ToolBar.ShowToolTips", "Gets or sets the value indicating whether to show tooltip texts when mouse cursor is over toolbutton.")]
		[Editor("C1.Win.Command.Design.BoolRefEditor", typeof(UITypeEditor))]
		[TypeConverter(typeof(CustomBoolConverter))]
		[DefaultValue(true)]
		public bool ShowToolbarTooltips
		{
			get
			{
				return _showToolbarTooltips;
			}
			set
			{
				if (_showToolbarTooltips != value)
				{
					_showToolbarTooltips = value;
					if (!_showToolbarTooltips && _superTooltip != null && _superTooltip.Active)
						_superTooltip.Hide();
				}
			}
		}
		bool _showMenuTooltips = false;
		/// <summary>
		/// Gets or sets a value indicating whether to show ToolTips
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1MainMenu.ShowToolTips", 
			"Gets or sets the value indicating whether to show tooltip texts when mouse cursor is over menu item.")]
		[Editor("C1.Win.Command.Design.BoolRefEditor", typeof(UITypeEditor))]
		[TypeConverter(typeof(CustomBoolConverter))]
		[DefaultValue(false)]
		public bool ShowMenuTooltips
		{
			// Turning menu tooltips off hides the super tooltip if it is active.
			set
			{
				if (_showMenuTooltips != value)
				{
					_showMenuTooltips = value;
					if (!_showMenuTooltips)
						HideSuperTooltip();
				}
			}
			get
			{
				return _showMenuTooltips;
			}
		}
		C1SuperTooltipBase _superTooltip;
		[C1Category("Behavior")]
		[C1Description("SuperTooltip",
			"The external instance of C1SuperTooltip class used to display tooltips.")]
		[DefaultValue((string)null)]
		public C1SuperTooltipBase SuperTooltip 
		{
			get { return _superTooltip; }
			// Any tooltip shown by the old instance is hidden before the new instance is stored,
			// so it is not left on screen.
			set
			{
				if (_superTooltip != value)
				{
					HideSuperTooltip();
					_superTooltip = value;
				}
			}
		}
		private void HideSuperTooltip() 
		{
			C1SuperTooltipBase st = SuperTooltip;
			if (st != null && st.Active)
				st.Hide();
		}
		/// <summary>
		/// CollectToolBars adds only C1ToolBar instances, so the cast holds.
		/// </summary>
		private void PerformToolBarsLayout()
		{
			ArrayList collections = new ArrayList();
			CollectToolBars(collections);
			foreach (object o in collections)
			{
				((C1ToolBar)o).PerformLayout();
			}
		}

		#endregion

		#region Nested types

		/// <summary>
		/// Orders links by MergeOrder and breaks ties by position in ItemOrder. Non-links sort
		/// after links, and two non-links compare equal. Example: A(2), B(1), C(2), in that order,
		/// sort to B, A, C.
		/// </summary>
		private class MergeOrderComparer : IComparer
		{
			public IList ItemOrder;

			public int Compare(object x, object y)
			{
				C1CommandLink link1 = x as C1CommandLink;
				C1CommandLink link2 = y as C1CommandLink;
				if (link1 == null)
					return link2 != null ? 1 : 0;
				if (link2 == null)
					return -1;
				if (link1.MergeOrder < link2.MergeOrder)
					return -1;
				if (link1.MergeOrder > link2.MergeOrder)
					return 1;
				// equal orders keep their original sequence
				int index1 = ItemOrder.IndexOf(link1);
				int index2 = ItemOrder.IndexOf(link2);
				if (index1 < index2)
					return -1;
				if (index1 > index2)
					return 1;
				return 0;
			}
		}

		/// <summary>
		/// Process-wide map from owner control to holder, created once through double-checked
		/// locking on a volatile field. Writes, removal and the enumerating methods lock the
		/// table's SyncRoot.
		/// </summary>
		private sealed class HolderRegistry : IHolderRegistry
		{
			Hashtable _holders;
			static volatile HolderRegistry s_instance;
			static object s_syncRoot = new object();

			/// <summary>
			/// Reads take no lock. A missing key returns null, which callers turn into no holder
			/// through an as cast.
			/// </summary>
			object IHolderRegistry.this[object key]
			{
				get
				{
					return _holders[key];
				}
				set
				{
					lock (_holders.SyncRoot)
					{
						_holders[key] = value;
					}
				}
			}

			bool IHolderRegistry.ContainsHolder(object key)
			{
				return _holders.Contains(key);
			}

			void IHolderRegistry.RemoveHolder(object key)
			{
				lock (_holders.SyncRoot)
				{
					_holders.Remove(key);
				}
			}

			/// <summary>
			/// Returns the first holder, in hash table order, whose owner belongs to the calling
			/// thread and contains focus. Owners on other threads are skipped, because their
			/// ContainsFocus must not be read from this thread.
			/// </summary>
			C1CommandHolder IHolderRegistry.FindFocusedHolder()
			{
				lock (_holders.SyncRoot)
				{
					foreach (DictionaryEntry entry in _holders)
					{
						C1CommandHolder holder = (C1CommandHolder)entry.Value;
						Control owner = holder.Owner;
						if (owner != null && !owner.InvokeRequired && owner.ContainsFocus)
							return holder;
					}
				}
				return null;
			}

			/// <summary>
			/// Runs the round-robin state update on every registered holder, and through
			/// _DoStateUpdate on its associates, while holding the table lock.
			/// </summary>
			void IHolderRegistry.RefreshAll()
			{
				lock (_holders.SyncRoot)
				{
					foreach (DictionaryEntry entry in _holders)
						((C1CommandHolder)entry.Value)._DoStateUpdate();
				}
			}

			void IHolderRegistry.ReleaseAll()
			{
			}

			private HolderRegistry()
			{
				_holders = new Hashtable();
			}

			public static IHolderRegistry Instance
			{
				get
				{
					if (s_instance == null)
					{
						lock (s_syncRoot)
						{
							if (s_instance == null)
								s_instance = new HolderRegistry();
						}
					}
					return s_instance;
				}
			}
		}

		private interface IHolderRegistry
		{
			C1CommandHolder FindFocusedHolder();
			void ReleaseAll();
			void RefreshAll();
			object this[object key] { get; set; }
			bool ContainsHolder(object key);
			void RemoveHolder(object key);
		}

		#endregion // Nested types
	}
}
