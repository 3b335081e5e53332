/*
 * Keeps per-control IME settings for Windows Forms controls as an IExtenderProvider: sentence
 * mode, reading-string output, kana mode, input scope and whether a result event is raised, each
 * held in a ControlImeState stored per control. Setting a value subscribes the control, or the
 * non-container descendants of a composite control, to focus events, and a state that returns to
 * the default values is removed and unsubscribed again. When a tracked control gets focus,
 * LinkToControl points the shared window wrapper at it, creates a fresh Ime object, applies the
 * inherited sentence mode and input scope, and attaches any FuriganaTracker. Losing focus writes
 * the IME's live mode back, restores the earlier mode and disposes the Ime. Composition results
 * are converted, copied to a reading target and reported through ResultString2, either directly or
 * through a private window message that the wrapper intercepts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Input.GrapeCity.Editors;
using C1.Win.Input.GrapeCity.Framework.Input;
using C1.Win.Input.GrapeCity.Framework.Win32;
using CharHelper = C1.Win.Input.CharHelper;
using ImeMode = System.Windows.Forms.ImeMode;

internal sealed class ImeExtender : Component, IExtenderProvider
{
	/// <summary>
	/// Shared wrapper whose FactWindow is the control currently linked to the IME; it is set in
	/// LinkToControl and cleared in Child_LostFocus.
	/// </summary>
	private WindowWrapper window;
	/// <summary>
	/// The IME's own sentence mode, saved just before a control's mode is applied so it can be put
	/// back when that control no longer governs the IME.
	/// </summary>
	private C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeSentenceMode? previousSentenceMode;
	/// <summary>
	/// Ime bound to the current FactWindow; it is disposed and recreated on every LinkToControl, so
	/// handlers must be attached through PrepareActiveIME.
	/// </summary>
	private C1.Win.Input.GrapeCity.Framework.Input.Ime activeIme;
	/// <summary>
	/// Carries the event arguments from CompositionWindow_CompositionChange to
	/// ImeWindowWrapper.PreProcessMessage, which raises them when the private message arrives.
	/// </summary>
	private ResultStringEventArgs resultTmp;
	/// <summary>
	/// Private message sent with this instance's hash code in lParam so the wrapper can tell its
	/// own message from one sent by another extender.
	/// </summary>
	private const int ResultStringMessage = (int)WindowsMessages.WM_USER + 3;
	/// <summary>
	/// ThreadStatic gives each thread its own lazily built copy of the default map, so no locking
	/// is needed around the fill.
	/// </summary>
	[ThreadStatic]
	private static Dictionary<char, string> defaultAlphabetMap;
	public const char HalfWidthSpace = ' ';
	public const char FullWidthSpace = '\u3000';
	/// <summary>
	/// Presence of a key means the control has been subscribed to focus events; every setter adds
	/// through SubscribeEvents and removes through UnsubscribeEvents once the state equals
	/// ControlImeState.Default.
	/// </summary>
	private Dictionary<Control, ControlImeState> controlToExtenderProperties = new Dictionary<Control, ControlImeState>();
	/// <summary>
	/// FuriganaTracker per control whose reading output uses the Intelligence mode.
	/// </summary>
	private Dictionary<Control, FuriganaTracker> intelHelpers = new Dictionary<Control, FuriganaTracker>();
	/// <summary>
	/// Instance-level alphabet mappings, consulted before DefaultAlphabetMap in
	/// ConvertAlphabetMapInputString.
	/// </summary>
	private Dictionary<char, string> alphabetMap = new Dictionary<char, string>();

	public ImeExtender()
	{
		this.InitializeComponent();
	}
	internal ImeExtender(object container, object p)
	{
		this.InitializeComponent();
	}
	/// <summary>
	/// Registering the message processor on the wrapper routes WM_KILLFOCUS and WM_IME_REQUEST for
	/// the linked window to ImeMessageProcessor.
	/// </summary>
	private void InitializeComponent()
	{
		this.window = new ImeWindowWrapper(this);
		ImeMessageProcessor processor = new ImeMessageProcessor(this);
		((IMessageWindow)this.window).AddMessageProcessor(processor);
	}
	/// <summary>
	/// Asks the IMM layer whether an input context obtained for handle 0 supports an IME.
	/// </summary>
	public static bool IsImeEnabled
	{
		get
		{
			return ImmNative.IsImeSupported(ImmNative.ImmGetContext(0));
		}
	}
	/// <summary>
	/// True when the system reports a default IME window for hWnd, i.e. a non-zero handle.
	/// </summary>
	public static bool HasImeWindow(IntPtr hWnd)
	{
		IntPtr defaultWndHandle = ImmNative.ImmGetDefaultIMEWnd(hWnd);
		return !(defaultWndHandle == IntPtr.Zero);
	}
	/// <summary>
	/// With no open forms there is nothing to query, so this reports false without touching the IMM
	/// layer.
	/// </summary>
	public static bool IsImeEditing
	{
		get
		{
			if (Application.OpenForms.Count == 0)
			{
				return false;
			}
			return CheckIMEConverting();
		}
	}
	static bool CheckIMEConverting()
	{
		// The input-context check runs first because CheckSubProcessIsConverting throws for a
		// window without one.
		IntPtr hWnd = ImmNative.GetFocus();
		return ImmNative.HasInputContext(hWnd) && CheckSubProcessIsConverting(new HandleWrapper(hWnd));
	}
	/// <summary>
	/// Opens a temporary Ime on the window only to read IsEditing; the using block disposes it
	/// before returning.
	/// </summary>
	static bool CheckSubProcessIsConverting(IWin32Window window)
	{
		if (window == null)
		{
			throw new ArgumentNullException("window");
		}
		IntPtr windowHandle = window.Handle;
		if (!ImmNative.HasInputContext(windowHandle))
		{
			throw new ArgumentException(SR<C1.Win.Input.GrapeCity.Resources.Strings>.GetString("GcIme.GetImeIsConverting"));
		}
		bool result = false;
		using (C1.Win.Input.GrapeCity.Framework.Input.Ime ime = new C1.Win.Input.GrapeCity.Framework.Input.Ime(window))
		{
			result = ime.IsEditing;
		}
		return result;
	}
	/// <summary>
	/// Built on first use from a resource string of ';'-separated entries; a null or empty resource
	/// leaves the map empty but non-null, so the build is not retried.
	/// </summary>
	private static Dictionary<char, string> DefaultAlphabetMap
	{
		get
		{
			if (defaultAlphabetMap == null)
			{
				defaultAlphabetMap = new Dictionary<char, string>();
				try
				{
					string str = SR<C1.Win.Input.GrapeCity.Resources.Strings>.GetString("Ime.DefaultAlphabetMapping");
					if (!string.IsNullOrEmpty(str))
					{
						string[] maps = str.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
						foreach (string map in maps)
						{
							string realMap = map.Trim();
							// Each trimmed entry gives its first character as key and everything
							// from index 3 as value, so characters 1 and 2 are skipped; an entry
							// shorter than three characters or a repeated key throws, and the
							// empty catch stops the parse there, keeping the entries added so far.
							defaultAlphabetMap.Add(realMap[0], realMap.Substring(3));
						}
					}
				}
				catch
				{
				}
			}
			return defaultAlphabetMap;
		}
	}
	/// <summary>
	/// Only the listed control types get the extender properties in the designer; any other
	/// Control, such as a plain TextBox or Panel, and any non-control object get false.
	/// </summary>
	bool IExtenderProvider.CanExtend(object extendee)
	{
		bool canExtend = false;
		if (extendee is Control)
		{
			if (extendee is MaskedTextBox || extendee is RichTextBox || extendee is ComboBox || extendee is DataGridView || extendee is ListView || extendee is TreeView || extendee is PropertyGrid || extendee is ContextMenuStrip || extendee is MenuStrip || extendee is ToolStrip || extendee is DateTimePicker || extendee is NumericUpDown)
			{
				canExtend = true;
			}
		}
		return canExtend;
	}

	/// <summary>
	/// Returns the inherited sentence mode, except for the linked control under a ja-JP IME, where
	/// the live IME setting is read so changes made by the user while typing are reported.
	/// </summary>
	[C1Category("Category.Behavior")]
	[C1Description("Ime.ImeSentenceMode")]
	public ImeSentenceMode GetImeSentenceMode(Control control)
	{
		if (control == null)
		{
			throw new ArgumentNullException("control");
		}
		ImeSentenceMode effectiveMode = EffectiveImeSentenceMode(control);
		// Returning here for NoControl also avoids touching activeIme, which is null whenever no
		// control is linked.
		if (effectiveMode == ImeSentenceMode.NoControl)
		{
			return effectiveMode;
		}
		if (this.window.FactWindow == control && this.activeIme.Language.Culture.Name == "ja-JP")
		{
			return ReadSentenceMode(this.activeIme);
		}
		else
		{
			return effectiveMode;
		}
	}
	/// <summary>
	/// Stores the mode, then re-links the IME if the control or one of its descendants has focus so
	/// the new mode takes effect at once; the state entry is dropped again when everything is back
	/// to default.
	/// </summary>
	[C1Category("Category.Behavior")]
	[C1Description("Ime.ImeSentenceMode")]
	public void SetImeSentenceMode(Control control, ImeSentenceMode value)
	{
		if (control == null)
		{
			throw new ArgumentNullException("control");
		}
		if (!Enum.IsDefined(typeof(ImeSentenceMode), value))
		{
			throw new InvalidEnumArgumentException("sentenceMode", (int)value, typeof(ImeSentenceMode));
		}
		// Setting Inherit on an untracked control changes nothing, so no entry or handlers are
		// created.
		if (!this.controlToExtenderProperties.ContainsKey(control) && value == ImeSentenceMode.Inherit)
		{
			return;
		}
		// The effective mode before the change decides whether the IME's own mode must be saved:
		// moving from NoControl to a controlled mode passes true so LinkToControl records
		// previousSentenceMode.
		ImeSentenceMode oldOne = EffectiveImeSentenceMode(control);
		if (!this.controlToExtenderProperties.ContainsKey(control) || this.controlToExtenderProperties[control].sentenceMode != value)
		{
			if (!this.controlToExtenderProperties.ContainsKey(control))
			{
				this.SubscribeEvents(control);
			}
			this.controlToExtenderProperties[control].sentenceMode = value;
			if (control.Focused)
			{
				if (oldOne == ImeSentenceMode.NoControl && (oldOne != value))
				{
					this.LinkToControl(control, true);
				}
				else
				{
					this.LinkToControl(control, false);
				}
			}
			else if (control.ContainsFocus)
			{
				// A descendant holds focus, so the focused window is found from the native focus
				// handle; FromChildHandle covers inner windows such as the edit part of a
				// ComboBox.
				IntPtr focusHwnd = ImmNative.GetFocus();
				Control newOne = Control.FromHandle(focusHwnd);
				if (newOne == null)
				{
					newOne = Control.FromChildHandle(focusHwnd);
				}
				if (newOne != null)
				{
					bool isReset = false;
					// Walks up from the focused control toward this control; if every step is
					// Inherit, this control's new setting is the one that now governs, so the
					// IME's previous mode is saved. Example: focus on a TextBox inside a Panel,
					// both Inherit, Panel gets Normal: the loop ends at the Panel with Inherit, so
					// isReset becomes true.
					if (oldOne == ImeSentenceMode.NoControl && (oldOne != value))
					{
						ImeSentenceMode parentMode;
						Control parent = newOne;
						do
						{
							parentMode = this.controlToExtenderProperties.ContainsKey(parent) ? this.controlToExtenderProperties[parent].sentenceMode : ImeSentenceMode.Inherit;
							parent = parent.Parent;
						}
						while (parentMode == ImeSentenceMode.Inherit && parent != null && parent != control);
						if (parentMode == ImeSentenceMode.Inherit)
						{
							isReset = true;
						}
					}
					this.LinkToControl(newOne, isReset);
				}
			}
		}
		// Once every field equals the defaults the entry is removed and handlers unhooked, keeping
		// the dictionary limited to controls with real settings.
		if (this.controlToExtenderProperties[control] == ControlImeState.Default)
		{
			this.UnsubscribeEvents(control);
		}
	}
	/// <summary>
	/// The designer serializes the property only when the control has an explicit non-Inherit mode.
	/// </summary>
	bool ShouldSerializeImeSentenceMode(Control control)
	{
		return control != null && this.controlToExtenderProperties.ContainsKey(control) && this.controlToExtenderProperties[control].sentenceMode != ImeSentenceMode.Inherit;
	}
	public void ResetImeSentenceMode(Control control)
	{
		this.SetImeSentenceMode(control, ImeSentenceMode.Inherit);
	}
	[C1Description("Ime.AutoShowSoftKeyboard")]
	[C1Category("Category.Behavior")]
	[DefaultValue(false)]
	[Obsolete]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public bool GetAutoShowSoftKeyboard(Control control)
	{
		if (control == null)
		{
			throw new ArgumentNullException("control");
		}
		return this.controlToExtenderProperties.ContainsKey(control) && this.controlToExtenderProperties[control].autoShowKeyboard;
	}
	[C1Description("Ime.AutoShowSoftKeyboard")]
	[C1Category("Category.Behavior")]
	[DefaultValue(false)]
	[Obsolete]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void SetAutoShowSoftKeyboard(Control control, bool value)
	{
		// Hidden legacy property; false on an untracked control returns at once, so no entry is
		// created for a default value.
		if (control == null)
		{
			throw new ArgumentNullException("control");
		}
		if (!this.controlToExtenderProperties.ContainsKey(control))
		{
			if (value == false)
			{
				return;
			}
			this.SubscribeEvents(control);
			// A newly tracked control that already has focus is linked immediately and the method
			// returns before the default check, since the flag is now true.
			if (control.Focused)
			{
				this.controlToExtenderProperties[control].autoShowKeyboard = value;
				this.LinkToControl(control);
				this.SetOtherImeExtenderPropertiesToInactive();
				return;
			}
		}
		if (this.controlToExtenderProperties[control].autoShowKeyboard != value)
		{
			this.controlToExtenderProperties[control].autoShowKeyboard = value;
			if (this.window.FactWindow == control)
			{
				if (value)
				{
					this.SetOtherImeExtenderPropertiesToInactive();
				}
				else
				{
					this.controlToExtenderProperties[control].autoShowKeyboard = true;
					this.SetOtherImeExtenderPropertiesToActive();
					this.controlToExtenderProperties[control].autoShowKeyboard = value;
				}
			}
		}
		if (this.controlToExtenderProperties[control] == ControlImeState.Default)
		{
			this.UnsubscribeEvents(control);
		}
	}
	/// <summary>
	/// Untracked controls report ReadingStringOutput.None.
	/// </summary>
	[C1Category("Category.Behavior")]
	[C1Description("Ime.ReadingStringOutput")]
	public ReadingStringOutput GetReadingStringOutput(Control control)
	{
		if (control == null)
		{
			throw new ArgumentNullException("control");
		}
		if (this.controlToExtenderProperties.ContainsKey(control))
		{
			return this.controlToExtenderProperties[control].readingOutput;
		}
		else
		{
			return ReadingStringOutput.None;
		}
	}
	/// <summary>
	/// Stores where the reading string of composed text goes, hooks the target's Disposed event,
	/// and replaces any FuriganaTracker so that only the Intelligence mode keeps one.
	/// </summary>
	public void SetReadingStringOutput(Control control, ReadingStringOutput value)
	{
		if (control == null)
		{
			throw new ArgumentNullException("control");
		}
		// A control cannot be its own reading target; the resource text supplies the exception
		// message.
		if (control == value.TargetControl)
		{
			throw new ArgumentException(SR<C1.Win.Input.GrapeCity.Resources.Strings>.GetString("GcIme.SetReadingStringOutput"));
		}
		if (Equals(this.GetReadingStringOutput(control), value))
		{
			return;
		}
		if (!this.controlToExtenderProperties.ContainsKey(control))
		{
			this.SubscribeEvents(control);
		}
		this.controlToExtenderProperties[control].readingOutput = value;
		// Links only when no control is linked yet, so an IME already bound to another window is
		// left alone.
		if (control.Focused && this.window.FactWindow == null)
		{
			this.LinkToControl(control);
		}
		if (this.controlToExtenderProperties[control] == ControlImeState.Default)
		{
			this.UnsubscribeEvents(control);
		}
		if (value.TargetControl != null && !value.TargetControl.IsDisposed)
		{
			value.TargetControl.Disposed += new EventHandler(Control_Disposed);
		}
		// Any existing tracker is unhooked and disposed first, so changing the mode never leaves
		// two trackers for one control.
		if (this.intelHelpers.ContainsKey(control))
		{
			FuriganaTracker helper = this.intelHelpers[control];
			this.intelHelpers.Remove(control);
			helper.FuriganaUpdated -= new EventHandler(Helper_ResultString);
			helper.Dispose();
		}
		if (value.OutputMode == ReadingStringOutputMode.Intelligence)
		{
			// Create returns null for unsupported control types, in which case the Intelligence
			// mode has no tracker and the composition handler writes the reading itself.
			FuriganaTracker helper = FuriganaTracker.Create(control);
			if (helper != null)
			{
				helper.KanaMode = this.controlToExtenderProperties[control].kanaMode;
				this.intelHelpers.Add(control, helper);
				helper.FuriganaUpdated += new EventHandler(Helper_ResultString);
				if (control.Focused)
				{
					helper.Update(this.activeIme);
				}
				// Pushes a reading at once when the control already holds text, so the target is
				// filled without waiting for the next update.
				if (!string.IsNullOrEmpty(control.Text))
				{
					Helper_ResultString(helper, EventArgs.Empty);
				}
			}
		}
	}
	/// <summary>
	/// Serialized only when the reading output differs from ReadingStringOutput.None.
	/// </summary>
	bool ShouldSerializeReadingStringOutput(Control control)
	{
		return control != null && this.controlToExtenderProperties.ContainsKey(control) && this.controlToExtenderProperties[control].readingOutput != ReadingStringOutput.None;
	}
	public void ResetReadingStringOutput(Control control)
	{
		this.SetReadingStringOutput(control, ReadingStringOutput.None);
	}
	[DefaultValue(false)]
	[C1Category("Category.Behavior")]
	[C1Description("Ime.CausesImeEvent")]
	public bool GetCausesImeEvent(Control control)
	{
		if (control == null)
		{
			throw new ArgumentNullException("control");
		}
		return this.controlToExtenderProperties.ContainsKey(control) && this.controlToExtenderProperties[control].causesImeEvent;
	}
	/// <summary>
	/// Follows the same pattern as the other setters: unchanged value returns, new entries
	/// subscribe, a focused unlinked control is linked, and a default state is dropped.
	/// </summary>
	public void SetCausesImeEvent(Control control, bool value)
	{
		if (control == null)
		{
			throw new ArgumentNullException("control");
		}
		if (Equals(this.GetCausesImeEvent(control), value))
		{
			return;
		}
		if (!this.controlToExtenderProperties.ContainsKey(control))
		{
			this.SubscribeEvents(control);
		}
		this.controlToExtenderProperties[control].causesImeEvent = value;
		if (control.Focused && this.window.FactWindow == null)
		{
			this.LinkToControl(control);
		}
		if (this.controlToExtenderProperties[control] == ControlImeState.Default)
		{
			this.UnsubscribeEvents(control);
		}
	}

	/// <summary>
	/// Queries the MSIME.Japan dictionary with a reading and returns candidate conversions for it;
	/// null input throws, while the result array comes straight from MsimeDictionary.
	/// </summary>
	public static string[] GetCandidatesForReading(string readingString)
	{
		if (readingString == null)
		{
			throw new ArgumentNullException("readingString");
		}
		MsimeDictionary helper = new MsimeDictionary();
		return helper.Convert("MSIME.Japan", ImeConstants.DictionaryQuery.Reading, ImeConstants.DictionaryFlags.Katakana, readingString);
	}

	/// <summary>
	/// The reverse query: given a converted string, asks the same dictionary with the Candidate
	/// query type.
	/// </summary>
	public static string[] GetCandidatesForResult(string resultString)
	{
		if (resultString == null)
		{
			throw new ArgumentNullException("resultString");
		}
		MsimeDictionary helper = new MsimeDictionary();
		return helper.Convert("MSIME.Japan", ImeConstants.DictionaryQuery.Candidate, ImeConstants.DictionaryFlags.Katakana, resultString);
	}

	/// <summary>
	/// Puts text into the focused window's composition, only when the IME status is On; null or
	/// empty text does nothing and the temporary Ime is disposed afterwards.
	/// </summary>
	public static void ConvertComposition(string str, ConvertMode convertMode)
	{
		if (string.IsNullOrEmpty(str))
		{
			return;
		}
		using (C1.Win.Input.GrapeCity.Framework.Input.Ime ime = new C1.Win.Input.GrapeCity.Framework.Input.Ime(new ImeHost(ImmNative.GetFocus())))
		{
			if (ime.StatusWindow.Status == C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeStatus.On)
			{
				switch (convertMode)
				{
					// Every case cancels the current composition first so the new string replaces
					// it instead of joining pending input; NoCandidate leaves it unconverted.
					case ConvertMode.NoCandidate:
						ime.CompositionWindow.Cancel();
						ime.CompositionWindow.String = str;
						break;
					// Converts and opens the first candidate window with its first entry selected.
					case ConvertMode.ShowCandidate:
						ime.CompositionWindow.Cancel();
						ime.CompositionWindow.String = str;
						ime.CompositionWindow.Convert();
						ime.CandidateWindows[0].Show();
						ime.CandidateWindows[0].SelectedCandidateIndex = 0;
						break;
					// Converts without showing a candidate list, leaving the first candidate in
					// the composition.
					case ConvertMode.FirstInCandidate:
						ime.CompositionWindow.Cancel();
						ime.CompositionWindow.String = str;
						ime.CompositionWindow.Convert();
						break;
				}
			}
		}
	}

	/// <summary>
	/// Focuses the control first because ConvertComposition always targets the window that has
	/// focus; a control that cannot take focus, or whose Focus call fails, is skipped silently.
	/// </summary>
	public static void ConvertCompositionIn(Control control, string str, ConvertMode convertMode)
	{
		if (control == null || !control.CanFocus)
		{
			return;
		}
		if (control.Focused == false)
		{
			if (control.Focus() == false)
			{
				return;
			}
		}
		ConvertComposition(str, convertMode);
	}

	/// <summary>
	/// KatakanaHalf is both the DefaultValue and the value reported for untracked controls.
	/// </summary>
	[DefaultValue(KanaMode.KatakanaHalf)]
	[C1Category("Category.Behavior")]
	[C1Description("Ime.KanaMode")]
	public KanaMode GetKanaMode(Control control)
	{
		if (control == null)
		{
			throw new ArgumentNullException("control");
		}
		if (this.controlToExtenderProperties.ContainsKey(control))
		{
			return this.controlToExtenderProperties[control].kanaMode;
		}
		else
		{
			return KanaMode.KatakanaHalf;
		}
	}

	public void SetKanaMode(Control control, KanaMode kanaMode)
	{
		if (control == null)
		{
			throw new ArgumentNullException("control");
		}
		if (!Enum.IsDefined(typeof(KanaMode), kanaMode))
		{
			throw new InvalidEnumArgumentException("value", (int)kanaMode, typeof(KanaMode));
		}
		if (GetKanaMode(control) == kanaMode)
		{
			return;
		}
		if (!this.controlToExtenderProperties.ContainsKey(control))
		{
			this.SubscribeEvents(control);
		}
		this.controlToExtenderProperties[control].kanaMode = kanaMode;
		// A live tracker picks up the new kana mode immediately so later readings use it.
		FuriganaTracker helper = this.ActiveIntelHelper(control);
		if (helper != null)
		{
			helper.KanaMode = kanaMode;
		}
		if (this.controlToExtenderProperties[control] == ControlImeState.Default)
		{
			this.UnsubscribeEvents(control);
		}
	}
	protected override void Dispose(bool disposing)
	{
		if (this.window != null)
		{
			this.window.Dispose();
		}
		if (this.activeIme != null)
		{
			this.activeIme.Dispose();
		}
		// The keys are copied to an array first because UnsubscribeEvents removes entries, which
		// would break enumeration of the dictionary itself.
		Control[] controls = new Control[this.controlToExtenderProperties.Keys.Count];
		this.controlToExtenderProperties.Keys.CopyTo(controls, 0);
		for (int i = 0; i < controls.Length; i++)
		{
			this.UnsubscribeEvents(controls[i]);
		}
		base.Dispose(disposing);
	}
	/// <summary>
	/// When a subscribed container is entered, focus handlers are moved onto its active child if
	/// that child has no settings of its own, so focus changes inside still reach Child_GotFocus.
	/// </summary>
	private void Parent_Enter(object sender, EventArgs e)
	{
		Control asCtrl = sender as Control;
		// In design mode the designer host owns focus, so nothing is rewired.
		if (asCtrl.Site != null && asCtrl.Site.DesignMode)
		{
			return;
		}
		IContainerControl containerControl = asCtrl.GetContainerControl();
		Control activeChild = null;
		if (containerControl == null || containerControl.ActiveControl == null)
		{
			return;
		}
		activeChild = containerControl.ActiveControl;
		// Removing before adding keeps exactly one copy of each handler even if Enter fires
		// repeatedly.
		if (!this.controlToExtenderProperties.ContainsKey(activeChild))
		{
			asCtrl.GotFocus -= new EventHandler(Child_GotFocus);
			asCtrl.LostFocus -= new EventHandler(Child_LostFocus);
			asCtrl.Leave -= new EventHandler(Parent_Leave);
			activeChild.GotFocus -= new EventHandler(Child_GotFocus);
			activeChild.LostFocus -= new EventHandler(Child_LostFocus);
			activeChild.Leave -= new EventHandler(Parent_Leave);
			activeChild.GotFocus += new EventHandler(Child_GotFocus);
			activeChild.LostFocus += new EventHandler(Child_LostFocus);
			activeChild.Leave += new EventHandler(Parent_Leave);
		}
	}
	private void Parent_Leave(object sender, EventArgs e)
	{
	}
	/// <summary>
	/// After the basic link, applies the control's sentence mode to a ja-JP IME; when the effective
	/// mode is NoControl the saved IME mode is restored instead.
	/// </summary>
	private void LinkToControl(Control control, bool resetConversionModeAndSentenceMode)
	{
		this.LinkToControl(control);
		if (this.activeIme.Language.Culture.Name != "ja-JP")
		{
			return;
		}
		ImeSentenceMode newMode = EffectiveImeSentenceMode(this.window.FactWindow as Control);
		if (newMode == ImeSentenceMode.NoControl)
		{
			if (this.previousSentenceMode != null)
			{
				this.activeIme.StatusWindow.SentenceMode = this.previousSentenceMode.Value;
			}
			return;
		}
		// Only a switch into a controlled mode saves the IME's current mode, so a mode already
		// saved is not overwritten by one this extender applied.
		if (resetConversionModeAndSentenceMode)
		{
			this.previousSentenceMode = this.activeIme.StatusWindow.SentenceMode;
		}
		ApplySentenceMode(this.activeIme, newMode);
	}
	/// <summary>
	/// Walks up the parent chain until a non-Inherit setting is found. Example: Form set to
	/// BiasForNames, TextBox Inherit gives BiasForNames; with no setting anywhere, or a null
	/// control, the result is NoControl.
	/// </summary>
	private ImeSentenceMode EffectiveImeSentenceMode(Control control)
	{
		if (control == null)
		{
			return ImeSentenceMode.NoControl;
		}
		ImeSentenceMode imeSentenceMode;
		do
		{
			imeSentenceMode = this.controlToExtenderProperties.ContainsKey(control) ? this.controlToExtenderProperties[control].sentenceMode : ImeSentenceMode.Inherit;
			control = control.Parent;
		}
		while (imeSentenceMode == ImeSentenceMode.Inherit && control != null);
		if (imeSentenceMode != ImeSentenceMode.Inherit)
		{
			return imeSentenceMode;
		}
		return ImeSentenceMode.NoControl;
	}
	/// <summary>
	/// Adds a fresh state, which throws if the control is already a key, so every caller checks
	/// ContainsKey first. A control without children is hooked itself; otherwise the whole subtree
	/// is hooked.
	/// </summary>
	private void SubscribeEvents(Control control)
	{
		this.controlToExtenderProperties.Add(control, new ControlImeState());
		if (control.Controls.Count == 0)
		{
			// Remove-then-add keeps a single subscription when an ancestor already hooked this
			// control.
			control.GotFocus -= new EventHandler(Child_GotFocus);
			control.LostFocus -= new EventHandler(Child_LostFocus);
			control.Enter -= new EventHandler(Parent_Enter);
			control.GotFocus += new EventHandler(Child_GotFocus);
			control.LostFocus += new EventHandler(Child_LostFocus);
			control.Enter += new EventHandler(Parent_Enter);
		}
		else
		{
			this.RecursiveSubscribe(control);
		}
	}
	/// <summary>
	/// ContainerControl instances are not hooked themselves, but their children are still visited,
	/// so nested UserControls and forms pass events only from their leaf controls.
	/// </summary>
	private void RecursiveSubscribe(Control child)
	{
		if (!(child is ContainerControl))
		{
			child.GotFocus -= new EventHandler(Child_GotFocus);
			child.LostFocus -= new EventHandler(Child_LostFocus);
			child.Enter -= new EventHandler(Parent_Enter);
			child.GotFocus += new EventHandler(Child_GotFocus);
			child.LostFocus += new EventHandler(Child_LostFocus);
			child.Enter += new EventHandler(Parent_Enter);
		}
		foreach (Control subChild in child.Controls)
		{
			RecursiveSubscribe(subChild);
		}
	}
	/// <summary>
	/// Drops the state and unhooks handlers, but keeps them when any ancestor is still tracked,
	/// since that ancestor's subscription covers the same controls; in that case the method returns
	/// before the tracker check.
	/// </summary>
	private void UnsubscribeEvents(Control control)
	{
		if (this.controlToExtenderProperties.ContainsKey(control))
		{
			this.controlToExtenderProperties.Remove(control);
			for (Control parent = control.Parent; parent != null; parent = parent.Parent)
			{
				if (this.controlToExtenderProperties.ContainsKey(parent))
				{
					return;
				}
			}
			if (control.Controls.Count == 0)
			{
				control.GotFocus -= new EventHandler(Child_GotFocus);
				control.LostFocus -= new EventHandler(Child_LostFocus);
				control.Enter -= new EventHandler(Parent_Enter);
			}
			else
			{
				this.RecursiveUnsubscribe(control);
			}
		}
		if (this.intelHelpers.ContainsKey(control))
		{
			FuriganaTracker helper = this.intelHelpers[control];
			this.intelHelpers.Remove(control);
			helper.Dispose();
		}
	}
	/// <summary>
	/// Mirrors RecursiveSubscribe exactly so that the same set of controls loses the handlers.
	/// </summary>
	private void RecursiveUnsubscribe(Control child)
	{
		if (!(child is ContainerControl))
		{
			child.GotFocus -= new EventHandler(Child_GotFocus);
			child.LostFocus -= new EventHandler(Child_LostFocus);
			child.Enter -= new EventHandler(Parent_Enter);
		}
		foreach (Control subChild in child.Controls)
		{
			RecursiveUnsubscribe(subChild);
		}
	}
	/// <summary>
	/// Links the IME to the newly focused control and applies its tracker, sentence mode and
	/// inherited input scope.
	/// </summary>
	private void Child_GotFocus(object sender, EventArgs e)
	{
		// Already linked to this control, so repeated focus messages do not recreate the Ime.
		if (this.window.FactWindow == sender)
		{
			return;
		}
		Control asCtrl = sender as Control;
		if (asCtrl == null || !asCtrl.Focused)
		{
			return;
		}
		this.LinkToControl(asCtrl);
		this.ResetActiveIntelHelper(asCtrl);
		this.ResetExtenderProperties();
		this.SetOtherImeExtenderPropertiesToInactive();
		TextInputScope(asCtrl, InheritanceEffectiveInputScope(asCtrl));
	}
	/// <summary>
	/// Returns the control's own scope or the first non-Default scope found on an ancestor; Default
	/// when none is set.
	/// </summary>
	private InputScopeNameValue InheritanceEffectiveInputScope(Control control)
	{
		InputScopeNameValue inputScope = GetInputScope(control);
		if (inputScope == InputScopeNameValue.Default)
		{
			while (control.Parent != null)
			{
				control = control.Parent;
				InputScopeNameValue parentScope = GetInputScope(control);
				if (parentScope != InputScopeNameValue.Default)
				{
					inputScope = parentScope;
					break;
				}
			}
		}
		return inputScope;
	}
	/// <summary>
	/// Acts only when the linked control truly lost focus and is still the FactWindow.
	/// </summary>
	private void Child_LostFocus(object sender, EventArgs e)
	{
		if (this.window.FactWindow != sender)
		{
			return;
		}
		Control asCtrl = sender as Control;
		if (asCtrl == null || asCtrl.Focused)
		{
			return;
		}
		if (this.window.FactWindow == null)
		{
			return;
		}
		// ResetSentenceMode reads activeIme and FactWindow, so it must run before the Ime is
		// disposed and the window cleared.
		this.UnlinkToControl(asCtrl);
		this.SetOtherImeExtenderPropertiesToActive();
		this.ResetSentenceMode();
		this.FinalizeActiveIme();
		this.activeIme = null;
		this.window.FactWindow = null;
	}
	/// <summary>
	/// Detaches exactly the handlers PrepareActiveIME attached before disposing, so the old Ime
	/// raises nothing afterwards.
	/// </summary>
	private void FinalizeActiveIme()
	{
		if (this.activeIme != null)
		{
			this.activeIme.StatusWindow.Opening -= new EventHandler(Status_Opening);
			this.activeIme.StatusWindow.Closing -= new EventHandler(Status_Closing);
			this.activeIme.CompositionWindow.CompositionChanged -= new C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeCompositionChangedEventHandler(CompositionWindow_CompositionChange);
			this.activeIme.Dispose();
		}
	}
	/// <summary>
	/// Creates a bidirectional Ime over the wrapper and hooks status open/close and composition
	/// changes.
	/// </summary>
	private void PrepareActiveIME(WindowWrapper window)
	{
		activeIme = new C1.Win.Input.GrapeCity.Framework.Input.Ime(window, ImeType.Bidirection);
		this.activeIme.StatusWindow.Opening += new EventHandler(Status_Opening);
		this.activeIme.StatusWindow.Closing += new EventHandler(Status_Closing);
		this.activeIme.CompositionWindow.CompositionChanged += new C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeCompositionChangedEventHandler(CompositionWindow_CompositionChange);
	}
	/// <summary>
	/// Re-creates the Ime each time the target changes so it binds to the current FactWindow, then
	/// refreshes an Intelligence tracker with the new Ime when the control has focus.
	/// </summary>
	private void LinkToControl(Control control)
	{
		this.FinalizeActiveIme();
		this.window.FactWindow = control;
		this.PrepareActiveIME(this.window);
		if (control != null && control.Focused)
		{
			control = GetLinkTargetControl(control);
			if (this.controlToExtenderProperties.ContainsKey(control))
			{
				ReadingStringOutput readingStrOutput = this.controlToExtenderProperties[control].readingOutput;
				if (readingStrOutput.OutputMode == ReadingStringOutputMode.Intelligence)
				{
					FuriganaTracker helper = this.ActiveIntelHelper(control);
					if (helper != null)
					{
						helper.Update(this.activeIme);
					}
				}
			}
		}
	}
	/// <summary>
	/// Attaches the control's tracker, if any, to the current Ime so it sees the new composition.
	/// </summary>
	private void ResetActiveIntelHelper(Control control)
	{
		FuriganaTracker helper = this.ActiveIntelHelper(control);
		if (helper != null)
		{
			helper.Attach(this.activeIme);
		}
	}
	private void UnlinkToControl(Control control)
	{
		FuriganaTracker helper = this.ActiveIntelHelper(control);
		if (helper != null)
		{
			helper.Detach();
		}
	}
	private Control GetLinkTargetControl(Control control)
	{
		return control;
	}
	/// <summary>
	/// Returns the control's tracker or null when it has none.
	/// </summary>
	private FuriganaTracker ActiveIntelHelper(Control control)
	{
		control = GetLinkTargetControl(control);
		if (this.intelHelpers.ContainsKey(control))
		{
			return this.intelHelpers[control];
		}
		return null;
	}

	/// <summary>
	/// Handles tracker updates: writes the tracker's combined reading to the output target and may
	/// raise ResultString2 directly.
	/// </summary>
	private void Helper_ResultString(object sender, EventArgs e)
	{
		// Acts only when the current input language's LCID is 1041.
		if (InputLanguage.CurrentInputLanguage.Culture.LCID != 1041)
		{
			return;
		}
		FuriganaTracker helper = sender as FuriganaTracker;
		if (helper != null)
		{
			string readingStr = helper.CombinedText;
			ReadingStringOutput readingStrOutput = GetReadingStringOutput(helper.TargetControl2);
			// Alphabet mapping and kana conversion happen together here; without mapping the
			// tracker text is written as is.
			if (readingStrOutput.EnableAlphabetReadingMapping)
			{
				readingStr = ConvertAlphabetMapInputString(readingStr);
				readingStr = ImeTextConverter.ConvertKana(readingStr, helper.KanaMode);
			}
			SetControlText(readingStr, readingStrOutput.Target);
			if (GetCausesImeEvent(helper.TargetControl2))
			{
				// Raised synchronously here, unlike the composition path, which goes through a
				// window message.
				RaiseResultStringEvent(new ResultStringEventArgs(helper.TargetControl2, readingStr));
			}
		}
	}
	/// <summary>
	/// Reads text from a target: Control.Text for controls, otherwise a public writable string Text
	/// property, otherwise a writable Value of type string or object; anything else reads as empty.
	/// </summary>
	private static string GetControlText(object target)
	{
		if (target == null)
		{
			return string.Empty;
		}
		Control control = target as Control;
		if (control != null)
		{
			return control.Text;
		}
		PropertyInfo textProp = target.GetType().GetProperty("Text", BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty);
		// CanWrite is required when reading too, so GetControlText and SetControlText always pick
		// the same property.
		if ((textProp != null) && (textProp.PropertyType == typeof(string)) && (textProp.CanWrite))
		{
			object o = textProp.GetValue(target, null);
			if (o == null)
			{
				return string.Empty;
			}
			return o as string;
		}
		PropertyInfo valueProp = target.GetType().GetProperty("Value", BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty);
		if (valueProp != null)
		{
			if (valueProp.PropertyType == typeof(string) || valueProp.PropertyType == typeof(object))
			{
				if (valueProp.CanWrite)
				{
					object o = valueProp.GetValue(target, null);
					if (o == null)
					{
						return string.Empty;
					}
					return o.ToString();
				}
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Writes text using the same property order as GetControlText; a null target or one without a
	/// suitable property is ignored.
	/// </summary>
	private static void SetControlText(string value, object target)
	{
		if (target == null)
		{
			return;
		}
		Control control = target as Control;
		if (control != null)
		{
			control.Text = value;
			return;
		}
		PropertyInfo textProp = target.GetType().GetProperty("Text", BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetProperty);
		if ((textProp != null) && (textProp.PropertyType == typeof(string)) && (textProp.CanWrite))
		{
			textProp.SetValue(target, value, null);
			return;
		}
		PropertyInfo valueProp = target.GetType().GetProperty("Value", BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetProperty);
		if (valueProp != null)
		{
			if (valueProp.PropertyType == typeof(string) || valueProp.PropertyType == typeof(object))
			{
				if (valueProp.CanWrite)
				{
					valueProp.SetValue(target, value, null);
				}
			}
		}
	}

	/// <summary>
	/// Runs on each composition change but acts only when a result reading string is present; it
	/// converts the reading and writes it to the target.
	/// </summary>
	private void CompositionWindow_CompositionChange(object sender, C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeCompositionChangedEventArgs e)
	{
		if ((e.Details & C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeCompositionDetails.ResultReadingString) == 0)
		{
			return;
		}
		Control control = this.window.FactWindow as Control;
		ReadingStringOutput readingStrOutput = GetReadingStringOutput(control);
		KanaMode kanaMode = GetKanaMode(control);
		string str = activeIme.CompositionWindow.ResultReadingString;
		if (readingStrOutput.EnableAlphabetReadingMapping)
		{
			str = ConvertAlphabetMapInputString(str);
		}
		// Kana conversion applies to every result reading, after the optional alphabet mapping.
		str = ImeTextConverter.ConvertKana(str, kanaMode);
		// In the Intelligence mode, supported controls are covered by FuriganaTracker, so direct
		// appending is skipped to avoid writing the reading twice.
		bool isIntelHelper = FuriganaTracker.IsSupportedType(control.GetType());
		// A target control takes precedence over a general target object. Append adds to the end,
		// e.g. "ab" plus "cd" gives "abcd", while Replace leaves "cd".
		if (readingStrOutput.TargetControl != null)
		{
			switch (readingStrOutput.OutputMode)
			{
				case ReadingStringOutputMode.Append:
					GetReadingStringOutput(control).TargetControl.Text += str;
					break;
				case ReadingStringOutputMode.Replace:
					GetReadingStringOutput(control).TargetControl.Text = str;
					break;
				case ReadingStringOutputMode.Intelligence:
					if (!isIntelHelper)
					{
						GetReadingStringOutput(control).TargetControl.Text += str;
					}
					break;
			}
		}
		else
		{
			if (readingStrOutput.Target != null)
			{
				switch (readingStrOutput.OutputMode)
				{
					case ReadingStringOutputMode.Append:
						SetControlText(GetControlText(readingStrOutput.Target) + str, readingStrOutput.Target);
						break;
					case ReadingStringOutputMode.Replace:
						SetControlText(str, readingStrOutput.Target);
						break;
					case ReadingStringOutputMode.Intelligence:
						if (!isIntelHelper)
						{
							SetControlText(GetControlText(readingStrOutput.Target) + str, readingStrOutput.Target);
						}
						break;
				}
			}
		}
		// The event is raised here only when the tracker is not doing so, matching the write
		// decision above.
		if (this.GetCausesImeEvent(control))
		{
			if (readingStrOutput.OutputMode != ReadingStringOutputMode.Intelligence || !isIntelHelper)
			{
				this.resultTmp = new ResultStringEventArgs(control, str);
				// The message goes to the wrapper's window when one is associated, otherwise to
				// the control; the lParam hash lets ImeWindowWrapper match it to this instance.
				IntPtr windowHandle = this.window.GetAssociatedWindowHandle();
				if (windowHandle != IntPtr.Zero)
				{
					ImmNative.SendMessage(windowHandle, ResultStringMessage, new IntPtr(0), new IntPtr(this.GetHashCode()));
				}
				else
				{
					ImmNative.SendMessage(control.Handle, ResultStringMessage, new IntPtr(0), new IntPtr(this.GetHashCode()));
				}
			}
		}
	}
	/// <summary>
	/// Opening the IME status applies the linked control's sentence mode; closing writes it back
	/// and restores the previous one.
	/// </summary>
	private void Status_Opening(object sender, EventArgs e)
	{
		this.ResetExtenderProperties();
	}
	private void Status_Closing(object sender, EventArgs e)
	{
		this.ResetSentenceMode();
	}
	/// <summary>
	/// Saves the IME's current sentence mode and applies the control's effective mode, only for
	/// ja-JP and only when a mode is set.
	/// </summary>
	private void ResetExtenderProperties()
	{
		if (this.activeIme.Language.Culture.Name != "ja-JP")
		{
			return;
		}
		ImeSentenceMode newMode = EffectiveImeSentenceMode(this.window.FactWindow as Control);
		if (newMode == ImeSentenceMode.NoControl)
		{
			return;
		}
		this.previousSentenceMode = this.activeIme.StatusWindow.SentenceMode;
		ApplySentenceMode(this.activeIme, newMode);
	}
	/// <summary>
	/// Copies the IME's live sentence mode into the control's setting so user changes persist, then
	/// restores the IME mode saved before linking.
	/// </summary>
	private void ResetSentenceMode()
	{
		if (this.activeIme.Language.Culture.Name != "ja-JP")
		{
			return;
		}
		if (EffectiveImeSentenceMode(this.window.FactWindow as Control) == ImeSentenceMode.NoControl)
		{
			return;
		}
		this.SetImeSentenceMode(this.window.FactWindow as Control, ReadSentenceMode(activeIme));
		if (this.previousSentenceMode != null)
		{
			this.activeIme.StatusWindow.SentenceMode = this.previousSentenceMode.Value;
		}
	}
	private void SetOtherImeExtenderPropertiesToInactive()
	{
	}
	private void SetOtherImeExtenderPropertiesToActive()
	{
	}
	/// <summary>
	/// Unhooks itself, then clears the reading target recorded for the disposed control while
	/// keeping its output mode.
	/// </summary>
	private void Control_Disposed(object sender, EventArgs e)
	{
		Control control = sender as Control;
		control.Disposed -= new EventHandler(Control_Disposed);
		SetReadingStringOutput(control, new ReadingStringOutput((object)null, GetReadingStringOutput(control).OutputMode));
	}

	/// <summary>
	/// Maps each character through the instance map, then the default map, keeping unmatched
	/// characters; null or empty input gives an empty string.
	/// </summary>
	private string ConvertAlphabetMapInputString(string value)
	{
		if (string.IsNullOrEmpty(value))
		{
			return string.Empty;
		}
		StringBuilder allString = new StringBuilder();
		foreach (char c in value)
		{
			// Lookups use a normalized key, so a letter CharHelper reports as lower case is
			// upper-cased: 'a' uses key 'A'.
			char key = ConvertAlphabetToKey(c);
			if (this.alphabetMap.ContainsKey(key))
			{
				allString.Append(alphabetMap[key]);
			}
			else if (DefaultAlphabetMap.ContainsKey(key))
			{
				allString.Append(DefaultAlphabetMap[key]);
			}
			else
			{
				allString.Append(c);
			}
		}
		return allString.ToString();
	}

	/// <summary>
	/// Translates the extender's sentence mode into the IME's; NoControl and Inherit leave the IME
	/// unchanged, as do non-Japanese IMEs.
	/// </summary>
	internal static void ApplySentenceMode(C1.Win.Input.GrapeCity.Framework.Input.Ime ime, ImeSentenceMode value)
	{
		if (ime.Language.Culture.Name != "ja-JP")
		{
			return;
		}
		switch (value)
		{
			case ImeSentenceMode.Normal:
				ime.StatusWindow.SentenceMode = C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeSentenceMode.PhrasePredict;
				break;
			case ImeSentenceMode.BiasForNames:
				ime.StatusWindow.SentenceMode = C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeSentenceMode.PluralClause;
				break;
			case ImeSentenceMode.BiasForSpeech:
				ime.StatusWindow.SentenceMode = C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeSentenceMode.Conversation;
				break;
			case ImeSentenceMode.Direct:
				ime.StatusWindow.SentenceMode = C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeSentenceMode.None;
				break;
		}
	}
	/// <summary>
	/// Inverse of ApplySentenceMode: for example PluralClause reads back as BiasForNames, and any
	/// other IME value, or a non-Japanese IME, as NoControl.
	/// </summary>
	internal static ImeSentenceMode ReadSentenceMode(C1.Win.Input.GrapeCity.Framework.Input.Ime ime)
	{
		if (ime.Language.Culture.Name != "ja-JP")
		{
			return ImeSentenceMode.NoControl;
		}
		switch (ime.StatusWindow.SentenceMode)
		{
			case C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeSentenceMode.PhrasePredict:
				return ImeSentenceMode.Normal;
			case C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeSentenceMode.PluralClause:
				return ImeSentenceMode.BiasForNames;
			case C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeSentenceMode.Conversation:
				return ImeSentenceMode.BiasForSpeech;
			case C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeSentenceMode.None:
				return ImeSentenceMode.Direct;
			default:
				return ImeSentenceMode.NoControl;
		}
	}

	/// <summary>
	/// Derives an ImeMode from the IME state by indexing the language's ten-entry table: 1 when
	/// disabled, 3 when off, 4–7 for native input, 8 and 9 for non-native input.
	/// </summary>
	internal static ImeMode GetImeModeFor(C1.Win.Input.GrapeCity.Framework.Input.Ime ime)
	{
		ImeMode[] modes = ImeModeMap.CurrentModeTable;
		if (modes == ImeModeMap.EmptyModes)
		{
			return ImeMode.NoControl;
		}
		if (!ime.Enable)
		{
			return modes[1];
		}
		// Example: a Korean IME with status Off gives KoreanModes[3], which is Alpha.
		if (ime.StatusWindow.Status == C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeStatus.Off)
		{
			return modes[3];
		}
		C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode mode = ime.StatusWindow.ConversionMode;
		if ((mode & C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.Native) != 0)
		{
			if ((mode & C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.Katakana) != 0)
			{
				// Katakana input picks index 6 for full shape and 7 for half shape; for Japanese
				// these are Katakana and KatakanaHalf.
				return modes[(mode & C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.FullShape) != 0 ? 6 : 7];
			}
			else
			{
				// Full shape native input maps to index 4 and half shape native input to index 5.
				return modes[(mode & C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.FullShape) != 0 ? 4 : 5];
			}
		}
		// Non-native input: index 8 for full shape, 9 otherwise; for Japanese, AlphaFull and
		// Alpha.
		return modes[(mode & C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.FullShape) != 0 ? 8 : 9];
	}

	/// <summary>
	/// Applies an ImeMode to the IME by enabling it, handling On/Off/Close per language, then
	/// setting and clearing conversion flags.
	/// </summary>
	internal static void ApplyImeMode(C1.Win.Input.GrapeCity.Framework.Input.Ime ime, ImeMode imeMode)
	{
		if (imeMode == ImeMode.Inherit || imeMode == ImeMode.NoControl)
		{
			return;
		}
		ImeMode[] modes = ImeModeMap.CurrentModeTable;
		if (modes == ImeModeMap.EmptyModes)
		{
			return;
		}
		// Enable is set before the switch so Disable takes effect even though it returns right
		// after.
		ime.Enable = (imeMode != ImeMode.Disable);
		switch (imeMode)
		{
			case ImeMode.Disable:
				return;
			case ImeMode.On:
				imeMode = ImeMode.Hiragana;
				break;
			// A Japanese IME is switched off outright; other languages switch to Alpha input
			// instead.
			case ImeMode.Off:
				if (modes == ImeModeMap.JapaneseModes)
				{
					ime.StatusWindow.Status = C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeStatus.Off;
					return;
				}
				else
				{
					imeMode = ImeMode.Alpha;
				}
				break;
			// Close turns the IME off except for Korean, where it becomes Alpha input.
			case ImeMode.Close:
				if (modes != ImeModeMap.KoreanModes)
				{
					ime.StatusWindow.Status = C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeStatus.Off;
					return;
				}
				else
				{
					imeMode = ImeMode.Alpha;
				}
				break;
		}
		if (ImeModeMap.ModeMappings.ContainsKey(imeMode))
		{
			ImeModeMap map = ImeModeMap.ModeMappings[imeMode];
			// New flags are (current | setMask) & ~clearMask. Example: Hiragana sets Native and
			// FullShape and clears Katakana, keeping other bits; a mode absent from ModeMappings
			// only changes Enable.
			ime.StatusWindow.ConversionMode = (C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode)((int)(ime.StatusWindow.ConversionMode | map.setMask) & ~(int)map.clearMask);
		}
	}

	/// <summary>
	/// True for the ASCII space and U+3000, the full-width ideographic space.
	/// </summary>
	public static bool IsSpaceChar(char c)
	{
		return (c == HalfWidthSpace || c == FullWidthSpace);
	}

	/// <summary>
	/// Letters are normalized first; only when that leaves the character unchanged is symbol
	/// normalization tried.
	/// </summary>
	private static char ConvertAlphabetToKey(char c)
	{
		char key = ConvertInside(c);
		if (key == c)
		{
			key = ToCanonicalSymbol(c);
		}
		return key;
	}

	private static char ConvertInside(char c)
	{
		if (!CharHelper.IsAlphabet(c))
		{
			return c;
		}
		if (CharHelper.IsFullWidth(c))
		{
			c = CharHelper.ToHalfWidth(c);
		}
		if (CharHelper.IsLower(c))
		{
			c = char.ToUpperInvariant(c);
		}
		return c;
	}

	/// <summary>
	/// Symbols are brought to half width; other characters pass through unchanged.
	/// </summary>
	private static char ToCanonicalSymbol(char c)
	{
		if (!CharHelper.IsSymbol(c))
		{
			return c;
		}
		if (CharHelper.IsFullWidth(c))
		{
			c = CharHelper.ToHalfWidth(c);
		}
		return c;
	}

	#region ** event
	/// <summary>
	/// Raised with the reading string from the composition path or the tracker path, when
	/// CausesImeEvent is set for the control.
	/// </summary>
	[C1Description("Ime.ResultString")]
	public event EventHandler<ResultStringEventArgs> ResultString2;

	private void RaiseResultStringEvent(ResultStringEventArgs e)
	{
		if (ResultString2 != null)
		{
			ResultString2(this, e);
		}
	}
	#endregion

	#region ** properties
	/// <summary>
	/// Untracked controls report Default, which InheritanceEffectiveInputScope treats as "use the
	/// parent's".
	/// </summary>
	[C1Category("Category.Behavior")]
	[C1Description("Ime.InputScope")]
	[DefaultValue(typeof(InputScopeNameValue), "Default")]
	public InputScopeNameValue GetInputScope(Control control)
	{
		if (control == null)
		{
			throw new System.ArgumentNullException("control");
		}
		if (this.controlToExtenderProperties.ContainsKey(control))
		{
			return this.controlToExtenderProperties[control].inputScope;
		}
		else
		{
			return InputScopeNameValue.Default;
		}
	}

	[C1Description("Ime.InputScope")]
	[C1Category("Category.Behavior")]
	public void SetInputScope(Control control, InputScopeNameValue value)
	{
		if (control == null)
		{
			throw new System.ArgumentNullException("control");
		}
		if (!System.Enum.IsDefined(typeof(InputScopeNameValue), value))
		{
			throw new InvalidEnumArgumentException("value", (int)value, typeof(InputScopeNameValue));
		}
		if (GetInputScope(control) != value)
		{
			if (!controlToExtenderProperties.ContainsKey(control))
			{
				SubscribeEvents(control);
			}
			this.controlToExtenderProperties[control].inputScope = value;
		}
		if (control.Focused)
		{
			TextInputScope(control, InheritanceEffectiveInputScope(control));
		}
		else if (control.ContainsFocus)
		{
			IntPtr focusHwnd = ImmNative.GetFocus();
			Control newOne = Control.FromHandle(focusHwnd);
			if (newOne == null)
			{
				newOne = Control.FromChildHandle(focusHwnd);
			}
			if (newOne != null)
			{
				TextInputScope(newOne, InheritanceEffectiveInputScope(newOne));
			}
		}
		// ContainsKey is checked because an unchanged value on an untracked control never creates
		// an entry.
		if (controlToExtenderProperties.ContainsKey(control) && this.controlToExtenderProperties[control] == ControlImeState.Default)
		{
			UnsubscribeEvents(control);
		}
	}

	/// <summary>
	/// Serialized only when a non-Default scope is stored.
	/// </summary>
	bool ShouldSerializeInputScope(Control control)
	{
		return control != null && this.controlToExtenderProperties.ContainsKey(control) && this.controlToExtenderProperties[control].inputScope != InputScopeNameValue.Default;
	}

	public void ResetInputScope(Control control)
	{
		this.SetInputScope(control, InputScopeNameValue.Default);
	}

	/// <summary>
	/// Sets the input scope on the control's window; returns false for a null control or zero
	/// handle, otherwise true when the native call returns IntPtr.Zero.
	/// </summary>
	private static bool TextInputScope(Control focusControl, InputScopeNameValue inputScope)
	{
		if (focusControl == null || focusControl.Handle == IntPtr.Zero)
		{
			return false;
		}

		IntPtr handle = focusControl.Handle;
		//ComboBox Style=>"Dropdown"
		ComboBox comboBox = focusControl as ComboBox;
		// An editable ComboBox takes focus in its inner edit window, so the focused handle is used
		// there.
		if (comboBox != null && comboBox.DropDownStyle != ComboBoxStyle.DropDownList)
		{
			handle = ImmNative.GetFocus();
		}

		return ImmNative.SetInputScope(handle, (ImeConstants.InputScopeType)inputScope) == IntPtr.Zero;
	}
	#endregion

	/// <summary>
	/// Wraps a raw window handle as an IWin32Window so the Ime constructor can accept it.
	/// </summary>
	private class HandleWrapper : IWin32Window
	{
		private IntPtr handle;

		public HandleWrapper(IntPtr handle)
		{
			this.handle = handle;
		}

		public IntPtr Handle
		{
			get
			{
				return this.handle;
			}
		}
	}

	private class ImeWindowWrapper : WindowWrapper
	{
		private ImeExtender owner;

		public ImeWindowWrapper(ImeExtender owner)
		{
			if (owner == null)
			{
				throw new System.ArgumentNullException("owner");
			}
			this.owner = owner;
		}

		/// <summary>
		/// Hooks the focused child instead of the target when focus sits inside it, so composite
		/// controls get their IME messages on the window actually typing.
		/// </summary>
		protected override IntPtr GetHookHandle()
		{
			IntPtr targetHwnd = base.GetHookHandle();
			if (targetHwnd == IntPtr.Zero)
			{
				return targetHwnd;
			}
			IntPtr hwnd = ImmNative.GetFocus();
			if (hwnd == IntPtr.Zero || targetHwnd == hwnd)
			{
				return targetHwnd;
			}
			if (ImmNative.IsChild(targetHwnd, hwnd))
			{
				return hwnd;
			}
			return targetHwnd;
		}

		protected override bool PreProcessMessage(ref System.Windows.Forms.Message msg)
		{
			// Consumes the private result message only when lParam holds this owner's hash code,
			// then raises ResultString2 with the args stashed in resultTmp.
			if (msg.Msg == ImeExtender.ResultStringMessage)
			{
				if (msg.LParam.ToInt32() == owner.GetHashCode())
				{
					owner.RaiseResultStringEvent(owner.resultTmp);
					return true;
				}
			}
			return base.PreProcessMessage(ref msg);
		}
	}

	/// <summary>
	/// Per-language tables indexed by GetImeModeFor and the conversion-flag masks used by
	/// ApplyImeMode.
	/// </summary>
	private class ImeModeMap
	{
		private static Dictionary<ImeMode, ImeModeMap> modeMappings;

		public readonly C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode setMask;
		public readonly C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode clearMask;

		public static ImeMode[] CurrentModeTable
		{
			get
			{
				// The low 16 bits of the input-language handle select the table; 0x0411 gives
				// JapaneseModes and any unlisted value gives EmptyModes, which callers treat as no
				// IME control.
				switch ((int)InputLanguage.CurrentInputLanguage.Handle & 0xffff)
				{
					case 0x0404:
					case 0x0804:
					case 0x0C04:
					case 0x1004:
					case 0x1404:
						return ChineseModes;
					case 0x0412:
					case 0x0812:
						return KoreanModes;
					case 0x0411:
						return JapaneseModes;
					default:
						return EmptyModes;
				}
			}
		}

		/// <summary>
		/// Built lazily, once per process; each entry lists flags to set and flags to clear.
		/// </summary>
		public static Dictionary<ImeMode, ImeModeMap> ModeMappings
		{
			get
			{
				if (modeMappings == null)
				{
					modeMappings = new Dictionary<ImeMode, ImeModeMap>();
					modeMappings.Add(ImeMode.Hiragana, new ImeModeMap(C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.Native | C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.FullShape, C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.Katakana));
					modeMappings.Add(ImeMode.Katakana, new ImeModeMap(C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.Native | C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.Katakana | C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.FullShape, C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.Alphanumeric));
					modeMappings.Add(ImeMode.KatakanaHalf, new ImeModeMap(C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.Language, C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.FullShape));
					modeMappings.Add(ImeMode.AlphaFull, new ImeModeMap(C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.FullShape, C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.Language));
					modeMappings.Add(ImeMode.Alpha, new ImeModeMap(C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.Alphanumeric, C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.Native | C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.Katakana | C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.FullShape));
					modeMappings.Add(ImeMode.HangulFull, new ImeModeMap(C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.Native | C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.FullShape, C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.Alphanumeric));
					modeMappings.Add(ImeMode.Hangul, new ImeModeMap(C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.Native, C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode.FullShape));
				}
				return modeMappings;
			}
		}

		private ImeModeMap(C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode setMask,
			C1.Win.Input.GrapeCity.Framework.Input.Ime.ImeConversionMode clearMask)
		{
			this.setMask = setMask;
			this.clearMask = clearMask;
		}

		/// <summary>
		/// Each table has ten entries in the index order GetImeModeFor uses.
		/// </summary>
		public static readonly ImeMode[] JapaneseModes = new ImeMode[] {
			ImeMode.Inherit, ImeMode.Disable, ImeMode.Off, ImeMode.Off, ImeMode.Hiragana,
			ImeMode.Hiragana, ImeMode.Katakana, ImeMode.KatakanaHalf, ImeMode.AlphaFull, ImeMode.Alpha
		};

		public static readonly ImeMode[] KoreanModes = new ImeMode[] {
			ImeMode.Inherit, ImeMode.Disable, ImeMode.Alpha, ImeMode.Alpha, ImeMode.HangulFull,
			ImeMode.Hangul, ImeMode.HangulFull, ImeMode.Hangul, ImeMode.AlphaFull, ImeMode.Alpha
		};

		public static readonly ImeMode[] ChineseModes = new ImeMode[] {
			ImeMode.Inherit, ImeMode.Disable, ImeMode.Off, ImeMode.Close, ImeMode.On,
			ImeMode.On, ImeMode.On, ImeMode.On, ImeMode.Off, ImeMode.Off
		};

		public static readonly ImeMode[] EmptyModes = new ImeMode[0];
	}

	/// <summary>
	/// Message hook registered on the wrapper; it resets the input scope when focus is lost and may
	/// mark certain IME requests as handled.
	/// </summary>
	private class ImeMessageProcessor : IMessageProcessor
	{
		ImeExtender owner;
		public ImeMessageProcessor(ImeExtender owner)
		{
			this.owner = owner;
		}
		public bool PreProcess(ref System.Windows.Forms.Message msg)
		{
			if (msg.Msg == 0x0008 /* WM_KILLFOCUS */)
			{
				// The scope goes back to Default so the next focused window does not keep this
				// control's scope.
				Control ctrl = this.owner.window.FactWindow as Control;
				if (ctrl != null)
				{
					ImeExtender.TextInputScope(ctrl, InputScopeNameValue.Default);
				}
			}
			else if (msg.Msg == 0x0282 /* WM_IME_REQUEST */)
			{
				// For request codes 6 and 8, a control with a non-Default scope reports the
				// message as handled.
				switch ((int)msg.WParam)
				{
					case 6:
					case 8:
						Control control = this.owner.window.FactWindow as Control;
						if (control != null && this.owner.GetInputScope(control) != InputScopeNameValue.Default)
						{
							return true;
						}
						break;
				}
			}
			return false;
		}
		public void PostProcess(ref System.Windows.Forms.Message msg)
		{
		}
	}

	/// <summary>
	/// Settings for one control; equality compares every field, which lets setters detect a return
	/// to all-default values.
	/// </summary>
	private class ControlImeState
	{
		public ImeSentenceMode sentenceMode;
		public bool autoShowKeyboard;
		public ReadingStringOutput readingOutput;
		public bool causesImeEvent;
		public KanaMode kanaMode;
		public InputScopeNameValue inputScope;

		/// <summary>
		/// A fresh instance with default field values, used only as the comparison reference.
		/// </summary>
		public static readonly ControlImeState Default = new ControlImeState();

		public override bool Equals(object obj)
		{
			return obj is ControlImeState && this == obj as ControlImeState;
		}

		/// <summary>
		/// Reference equality short-circuits; a single null side is unequal; otherwise all six
		/// fields must match.
		/// </summary>
		public static bool operator ==(ControlImeState left, ControlImeState right)
		{
			if ((object)left == (object)right)
			{
				return true;
			}
			if ((object)left == null || (object)right == null)
			{
				return false;
			}
			return left.sentenceMode == right.sentenceMode && left.autoShowKeyboard == right.autoShowKeyboard && left.readingOutput == right.readingOutput && left.causesImeEvent == right.causesImeEvent && left.kanaMode == right.kanaMode && left.inputScope == right.inputScope;
		}

		public static bool operator !=(ControlImeState left, ControlImeState right)
		{
			return !(left == right);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
