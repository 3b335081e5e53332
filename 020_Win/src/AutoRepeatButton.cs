/*
 * Turns a ribbon button's inner element into a press-and-hold button and passes its pointer and
 * state changes on to the owning XRibbonButton. With RepeatDelay at 0 it acts as a plain button: a
 * left press only arms clickPending, and the click fires on release. With a positive delay, the
 * press activates the button at once and starts a WinForms timer. Each tick after the delay
 * activates it again until release, loss of capture, or the element becoming disabled or hidden.
 * OnStateChanged copies the pressed and hot flags onto the parent, which most handlers cast to
 * XRibbonButton.
 */
using System;
using System.Windows.Forms;
using C1.Win.Ribbon;
using C1.Framework;

internal class AutoRepeatButton : ButtonElement
{
	#region Properties
	/// <summary>
	/// Milliseconds between timer ticks; it also bounds how late the first repeat can come after
	/// RepeatDelay has passed.
	/// </summary>
	int repeatInterval = 150;
	internal int RepeatDelay { get { return this.repeatDelay; } set { this.repeatDelay = value; } }
	/// <summary>
	/// Changing the interval during a repeating press updates the live timer; otherwise the value
	/// is used when the next timer is created.
	/// </summary>
	internal int RepeatInterval { get { return this.repeatInterval; } set { this.repeatInterval = value; if (this.repeatTimer != null) { this.repeatTimer.Interval = this.repeatInterval; } } }
	#endregion
	#region Methods
	protected override void OnClick() { ((C1.Win.Ribbon.XRibbonButton)this.Parent).OnActivate(); }
	public override void OnDoubleClick(System.EventArgs e) { if (this.clickPending && this.repeatDelay == 0) { ((C1.Win.Ribbon.XRibbonButton)this.Parent).OnLayoutChanged(); } }
	/// <summary>
	/// Returns without calling base.OnMouseEnter when less than 1,500,000 ticks (150 ms at 100 ns
	/// per tick) separate now from the value stored on the enclosing combo scroll pane, resizable
	/// drop-down pane or gallery drop-down, depending on where the button sits.
	/// </summary>
	public override void OnMouseEnter(System.EventArgs e)
	{ C1.Win.Ribbon.XRibbonButton button = (C1.Win.Ribbon.XRibbonButton)this.Parent; if (button.IsInComboBox) { ScrollableDropDownPane scrollPane = (ScrollableDropDownPane)button.GetParentOfType(typeof(ScrollableDropDownPane)); if (scrollPane != null) { if (System.Math.Abs(System.DateTime.UtcNow.Ticks - scrollPane.Timestamp) < 1500000L) { return; } } } else { if (button.PopupScopeNode is RibbonDropDownView) { ResizableDropDownPane resizePane = (ResizableDropDownPane)button.GetParentOfType(typeof(ResizableDropDownPane)); if (resizePane != null) { if (System.Math.Abs(System.DateTime.UtcNow.Ticks - resizePane.StateBits) < 1500000L) { return; } } } else { if (button.PopupScopeNode is GalleryDropDownPopup) { GalleryDropDown galleryDropDown = (GalleryDropDown)button.GetParentOfType(typeof(GalleryDropDown)); if (galleryDropDown != null) { if (System.Math.Abs(System.DateTime.UtcNow.Ticks - galleryDropDown.SavedFlags) < 1500000L) { return; } } } } }
	base.OnMouseEnter(e); }
	public override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
	{ if (e.Button == System.Windows.Forms.MouseButtons.Right) { ((C1.Win.Ribbon.XRibbonElement)this.Parent).BeginMousePress(e); }
	// Reset on every press, so a double click sees it only when this same press armed it.
	this.clickPending = false;
	// A press is taken only when the element is already hot, or when it sits under
	// WindowButtonsElement2, where it is forced hot; otherwise base.OnMouseDown is not called
	// either.
	if (IsEnabled) { if (IsHot || this.Parent.Parent is WindowButtonsElement2) { IsHot = true;
	// Example with RepeatDelay 400 and interval 150: the button activates on press, the ticks at
	// 150 and 300 are skipped as not past the delay, then it activates at about 450, 600, 750 and
	// so on until release.
	if (e.Button == System.Windows.Forms.MouseButtons.Left) { C1.Win.Ribbon.XRibbonButton button = (C1.Win.Ribbon.XRibbonButton)this.Parent; button.RestoreFocusAfterTextBox(); if (repeatDelay == 0) { clickPending = true; } else { button.OnActivate(); this.pressTime = System.DateTime.UtcNow; StartRepeatTimer(); } this.mouseCaptured = true; }
	base.OnMouseDown(e); } } }
	public override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
	{ base.OnMouseMove(e);
	// While captured, pressed and hot both track RibbonUtil.m_l(this), and the release logic
	// relies on IsPressed and the same test to decide whether to click.
	if (this.mouseCaptured) { IsHot = (IsPressed = C1.Win.Ribbon.RibbonUtil.m_l(this)); } }
	/// <summary>
	/// A left release always stops repeating, before any other check.
	/// </summary>
	public override void OnMouseUp(System.Windows.Forms.MouseEventArgs e) { if (e.Button == System.Windows.Forms.MouseButtons.Left) { this.StopRepeatTimer(); }
	// A disabled element hands the hot state to whatever RibbonUtil.m_n returns. An enabled one
	// clicks on left release only in non-repeating mode, because repeating mode already activated
	// on press.
	if (!this.IsEnabled) { C1.Framework.Element hotElement = C1.Win.Ribbon.RibbonUtil.m_n(this); if (hotElement != null) { hotElement.IsHot = true; } }
	else { if (IsPressed && e.Button == System.Windows.Forms.MouseButtons.Left) { if (this.mouseCaptured && this.repeatDelay == 0 && C1.Win.Ribbon.RibbonUtil.m_l(this)) { OnClick(); } IsPressed = false; } }
	// A left release ends capture and returns, so only a right release reaches CompleteMouseClick,
	// pairing with BeginMousePress in OnMouseDown.
	if (e.Button == System.Windows.Forms.MouseButtons.Left) { this.mouseCaptured = false; return; }
	if (e.Button == System.Windows.Forms.MouseButtons.Right) { ((C1.Win.Ribbon.XRibbonElement)this.Parent).CompleteMouseClick(e); } }
	/// <summary>
	/// Losing capture cancels the press without any click.
	/// </summary>
	public override void OnMouseLostCapture(System.Windows.Forms.MouseEventArgs e) { this.StopRepeatTimer();
	IsPressed = false;
	this.mouseCaptured = false; }
	protected override void OnStateChanged(C1.Framework.Element.ElementFlags oldFlags)
	{ base.OnStateChanged(oldFlags);
	C1.Win.Ribbon.XRibbonButton button = (C1.Win.Ribbon.XRibbonButton)this.Parent;
	// XOR with the old flag detects a real change, so the parent is updated only on transitions.
	if (button != null) { if ((IsPressed ^ ((oldFlags & C1.Framework.Element.ElementFlags.Pressed) == C1.Framework.Element.ElementFlags.Pressed))) { button.IsPressed = IsPressed;
	button.OnPressedChanged(); }
	if (IsHot ^ ((oldFlags & C1.Framework.Element.ElementFlags.Hot) == C1.Framework.Element.ElementFlags.Hot)) { button.IsHot = IsHot;
	// When this button turns hot, the hot flag is cleared on the other buttons' main buttons, on
	// drop-downs' main buttons and split parts, and on each toggle button inside a button group,
	// leaving one hot item in the container.
	button.UpdateHotState(); if (IsHot) { foreach (C1.Framework.Element child in button.Parent.Children) { if (child is C1.Win.Ribbon.XRibbonButton) { if (!object.ReferenceEquals(child, button)) { ((C1.Win.Ribbon.XRibbonButton)child).MainButton.IsHot = false; } } else { if (child is C1.Win.Ribbon.XRibbonDropDownBase) { ((C1.Win.Ribbon.XRibbonDropDownBase)child).MainButton.IsHot = false;
		if (child is C1.Win.Ribbon.XRibbonSplitButton) { ((C1.Win.Ribbon.XRibbonSplitButton)child).SplitButtonElement.IsHot = false; } } else { if (child is ButtonGroupElement) { foreach (object item in ((ButtonGroupElement)child).Children) { ((C1.Win.Ribbon.XRibbonToggleButton)item).MainButton.IsHot = false; } } } } } } } } }
	#endregion
	#region Privates/Internals
	/// <summary>
	/// Created lazily on the first repeating press and disposed on stop, so it is null whenever no
	/// press is repeating.
	/// </summary>
	System.Windows.Forms.Timer repeatTimer;
	/// <summary>
	/// RepeatDelay defaults to 0, which selects click-on-release instead of auto-repeat.
	/// </summary>
	System.DateTime pressTime; int repeatDelay;
	bool clickPending; bool mouseCaptured;
	void OnRepeatTimerTick(object sender, System.EventArgs e) { if (!IsEnabled || !IsVisible) { this.StopRepeatTimer();
	// Ticks while IsPressed is false do nothing but leave the timer running, so repeating resumes
	// if it becomes true again.
	return; } if (IsPressed) { if (System.DateTime.UtcNow.Subtract(this.pressTime).TotalMilliseconds > this.repeatDelay) { ((C1.Win.Ribbon.XRibbonButton)Parent).OnActivate(); } } }
	void StartRepeatTimer() { if (this.repeatTimer == null) { this.repeatTimer = new System.Windows.Forms.Timer();
	this.repeatTimer.Tick += new System.EventHandler(OnRepeatTimerTick);
	this.repeatTimer.Interval = this.repeatInterval; }
	// Disabling then enabling restarts the countdown when a timer was already running.
	this.repeatTimer.Enabled = false;
	this.repeatTimer.Enabled = true; }
	void StopRepeatTimer() { if (this.repeatTimer != null) { this.repeatTimer.Enabled = false;
	this.repeatTimer.Dispose();
	this.repeatTimer = null; } }
	#endregion
}
