/*
 * Implements ribbon key tips. Pressing Alt either arms a fade timer or starts key tips at once.
 * KeyTipController then collects key-tip items from the current target, places one reusable
 * KeyTipLabel popup per item, and moves keyboard focus to a KeyTipFocusControl overlay. The
 * overlay passes key presses back to the controller, which filters labels by the typed prefix,
 * descends into the next target on an exact match, and pops back up the target stack on character
 * code 27. Leaving key tip mode hides the labels, walks the saved focus path back into the form,
 * and reactivates the active popup or owner form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using C1.Framework;
using IWin32Window = System.Windows.Forms.IWin32Window;
using C1.Util.Win;
using C1.Win.Ribbon;

/// <summary>
/// Holds the key tip state machine for one ribbon host. _focusedKeyTipTargetStack holds the nested
/// targets whose tips have been shown, innermost last. _keyTips is a pool of label windows whose
/// first _recognizedKeyTipCount entries belong to the current level.
/// </summary>
internal class KeyTipController : KeyTipBase, IDisposable
{
    /// <summary>
    /// Created lazily on the first Alt press that needs a delay, and reused after that; Dispose and
    /// StopHideTimer only disable it.
    /// </summary>
    private System.Windows.Forms.Timer _keyTipsFadeTimer;
    /// <summary>
    /// Set while an Alt press is pending or key tips are being entered; HandleSysKeyUp always
    /// clears it, and a fade tick only starts key tips while it is still set.
    /// </summary>
    private bool _keyTipsActive;
    /// <summary>
    /// True while a mouse button was held at the Alt press or at the fade tick; it blocks
    /// StartKeyTips and the fade tick until HandleSysKeyUp or ShowKeyTipsOnAlt clears it.
    /// </summary>
    private bool _suspended;
    /// <summary>
    /// Chain of active controls from the target form down to the innermost focused control,
    /// captured before the overlay takes focus so DismissCurrentKeyTipTarget can walk it back.
    /// </summary>
    private List<Control> _focusedControlPath;
    private KeyTipFocusControl _keyTipsWindow;
    /// <summary>
    /// Count of leading _keyTips entries in use for the current level; ProcessFocusedKeyTipTarget
    /// only collects a new level when this is zero.
    /// </summary>
    private int _recognizedKeyTipCount;
    /// <summary>
    /// MDI parent whose Move and Resize events are hooked while tips are shown, so it must be
    /// unhooked before it is dropped.
    /// </summary>
    private Form _parentForm;
    private readonly IRibbonFormHost _owner;
    private KeyTipState _currentState;
    /// <summary>
    /// Raised while focus is being moved back during dismissal, so KeyTipFocusControl.OnLostFocus
    /// does not start a second exit.
    /// </summary>
    private bool _isStateChanging;

    private string _inputText = string.Empty;
    private readonly List<KeyTipLabel> _keyTips = new List<KeyTipLabel>();
    /// <summary>
    /// Targets whose key tips are or were shown, used as a stack: the last entry is the current
    /// level, and earlier entries are the levels the code-27 character returns to.
    /// </summary>
    private readonly List<DropDownResult> _focusedKeyTipTargetStack = new List<DropDownResult>();
    /// <summary>
    /// Scratch list refilled on each collection; items are turned into labels by
    /// GetAvailableKeyTipTargets.
    /// </summary>
    private readonly List<RibbonItemInfo> _availableKeyTipTargets = new List<RibbonItemInfo>();
    /// <summary>
    /// Delay in milliseconds between pressing Alt and showing key tips, used as the fade timer
    /// interval.
    /// </summary>
    private readonly int _keyTipFadeInterval = 800;

    #region Ctor, Dispose
    public KeyTipController(IRibbonFormHost owner)
    {
        this._owner = owner;
    }
    /// <summary>
    /// Stops the timer before disposing it so no tick arrives afterwards, then disposes every
    /// pooled label, not just the ones in use.
    /// </summary>
    public void Dispose()
    {
        if (this._keyTipsFadeTimer != null)
        {
            this._keyTipsFadeTimer.Enabled = false;
            this._keyTipsFadeTimer.Dispose();
            this._keyTipsFadeTimer = null;
        }
        if (this._keyTipsWindow != null)
        {
            this._keyTipsWindow.Dispose();
            this._keyTipsWindow = null;
        }
        for (var i = 0; i < this._keyTips.Count; i++)
        {
            this._keyTips[i].Dispose();
        }
        this._keyTips.Clear();
        this._recognizedKeyTipCount = 0;
    }
    #endregion

    /// <summary>
    /// True while any key tip level is on the stack; most exit paths do nothing when this is false.
    /// </summary>
    public bool HasTargets { get { return (this._focusedKeyTipTargetStack.Count > 0); } }

    public KeyTipState CurrentState
    {
        get
        {
            return this._currentState;
        }
        set
        {
            this._currentState = value;
        }
    }

    /// <summary>
    /// The setter is private, so only DismissCurrentKeyTipTarget raises and lowers this flag around
    /// its focus changes.
    /// </summary>
    public bool IsStateChanging
    {
        get
        {
            return this._isStateChanging;
        }
        private set
        {
            this._isStateChanging = value;
        }
    }

    #region KeyTips Activation Helpers

    /// <summary>
    /// A positive span replaces the timer interval; zero or a negative span stops a running timer
    /// instead. With no timer created yet, the call has no effect.
    /// </summary>
    public void SetTimerInterval(int KeyTipTimeSpan)
    {
        if ((this._keyTipsFadeTimer != null))
        {
            if (KeyTipTimeSpan > 0)
            {
                this._keyTipsFadeTimer.Interval = KeyTipTimeSpan;
                return;
            }
            this._keyTipsFadeTimer.Enabled = false;
        }
    }
    /// <summary>
    /// Dismisses the current level with focus restore, empties the stack and disposes the whole
    /// label pool, so the next collection creates fresh labels.
    /// </summary>
    public void ClearAll()
    {
        if (this.HasTargets)
        {
            DismissCurrentKeyTipTarget(true);
            this._focusedKeyTipTargetStack.Clear();
        }
        for (var i = 0; i < this._keyTips.Count; i++)
        {
            this._keyTips[i].Dispose();
        }
        this._keyTips.Clear();
    }
    /// <summary>
    /// Records that a mouse button is down so neither the fade tick nor StartKeyTips shows key tips
    /// until the next Alt release.
    /// </summary>
    public void MarkMouseHeld()
    {
        this._suspended = true;
    }

    /// <summary>
    /// Handles the release of Alt. If no Alt press is pending, it leaves key tip mode. If the fade
    /// timer is still running, it cancels the timer and shows tips at once, so a quick tap shows
    /// them without waiting. Both flags are cleared in every case.
    /// </summary>
    public void HandleSysKeyUp()
    {
        if (!_owner.NoSysKeyUp)
        {
            this.CurrentState = KeyTipState.None;

            if (!this._keyTipsActive)
                ExitKeyTipMode(true, true);

            else if (this._keyTipFadeInterval == 0)
                StartKeyTips();

            else if (this._keyTipsFadeTimer != null && this._keyTipsFadeTimer.Enabled)
            {
                this._keyTipsFadeTimer.Enabled = false;
                StartKeyTips();
            }
        }
        this._suspended = false;
        this._keyTipsActive = false;
    }
    /// <summary>
    /// Called when Alt goes down. It returns true only for hosts with NoSysKeyUp set, where tips
    /// are shown immediately. Otherwise, if nothing is shown and the owner's form is topmost, it
    /// closes popups and arms the fade timer, and it returns false.
    /// </summary>
    public bool TryEnterKeyTipMode()
    {
        if (this._keyTipsActive)
            return false;

        // Casting MouseButtons to int gives zero only when no mouse button is pressed.
        this._suspended = ((int)Control.MouseButtons != 0);

        if (_owner.NoSysKeyUp)
        {
            if (!this.HasTargets)
            {
                this._keyTipsActive = true;
                this.CurrentState = KeyTipState.None;
                StartKeyTips();
            }
            else if (!this._keyTipsActive)
                ExitKeyTipMode(true, true);

            return true;
        }

        if (!this.HasTargets && RibbonUtil.IsFormTopmostForControl(_owner))
        {
            _owner.CloseAllPopups();

            // will show keytips after fadeout
            this._keyTipsActive = true;
            // With a held mouse button the timer is not armed, so tips appear only through
            // HandleSysKeyUp.
            if (this._keyTipFadeInterval > 0 && !this._suspended)
            {
                if (this._keyTipsFadeTimer == null)
                {
                    this._keyTipsFadeTimer = new System.Windows.Forms.Timer();
                    this._keyTipsFadeTimer.Interval = this._keyTipFadeInterval;
                    this._keyTipsFadeTimer.Tick += new EventHandler(_keyTipsFadeTimer_Tick);
                }
                this._keyTipsFadeTimer.Enabled = true;
            }
        }
        return false;
    }
    /// <summary>
    /// Drops a pending Alt press and stops the fade timer so a later tick cannot start key tips.
    /// </summary>
    public void ResetPendingState()
    {
        this._keyTipsActive = false;
        StopHideTimer();
    }
    public void ResetState()
    {
        this.CurrentState = KeyTipState.None;
    }
    /// <summary>
    /// Shows key tips when nothing is shown yet. If tips are already up and the state is not
    /// Showing, the same call exits key tip mode, so a repeated Alt press works as a toggle.
    /// </summary>
    public void ShowKeyTipsOnAlt()
    {
        this._suspended = false;
        if (_owner.NoSysKeyUp)
        {
            if (!this.HasTargets)
            {
                this.CurrentState = KeyTipState.Showing;
                StartKeyTips();
                return;
            }
            if (this.CurrentState != KeyTipState.Showing)
            {
                ExitKeyTipMode(true, true);
                return;
            }
        }
        else if (this.CurrentState != KeyTipState.Showing)
        {
            this.CurrentState = KeyTipState.Showing;
            if (!this.HasTargets)
            {
                StartKeyTips();
                return;
            }
            ExitKeyTipMode(true, true);
        }
    }
    /// <summary>
    /// Dismisses the current level without restoring focus or activating a window, then empties the
    /// stack.
    /// </summary>
    public void HideKeyTips()
    {
        if (this.HasTargets)
        {
            DismissCurrentKeyTipTarget(false);
            this._focusedKeyTipTargetStack.Clear();
        }
    }
    public void StopHideTimer()
    {
        if (this._keyTipsFadeTimer != null)
        {
            this._keyTipsFadeTimer.Enabled = false;
        }
    }

    /// <summary>
    /// One-shot: the timer is disabled first. Tips start only if the Alt press is still pending and
    /// no mouse button is held; a button pressed during the delay marks the controller suspended
    /// instead.
    /// </summary>
    private void _keyTipsFadeTimer_Tick(object sender, System.EventArgs e)
    {
        this._keyTipsFadeTimer.Enabled = false;
        if (this._keyTipsActive && !this._suspended)
        {
            this.CurrentState = KeyTipState.KeyTipsStarted;

            if ((int)Control.MouseButtons != 0)
            {
                MarkMouseHeld();
                return;
            }
            StartKeyTips();
        }
    }
    /// <summary>
    /// Starts only when no level is shown, nothing is suspended, the owner's form is topmost and no
    /// mouse button is down. Resetting the count before processing the owner is needed because
    /// ProcessFocusedKeyTipTarget refuses to collect while labels are counted.
    /// </summary>
    private void StartKeyTips()
    {
        if (this._focusedKeyTipTargetStack.Count == 0 && !this._suspended && RibbonUtil.IsFormTopmostForControl(_owner) && (int)Control.MouseButtons == 0)
        {
            _owner.CloseAllPopups();
            this._recognizedKeyTipCount = 0;
            ProcessFocusedKeyTipTarget((DropDownResult)_owner);
        }
    }
    #endregion

    /// <summary>
    /// When endMenuLoop is true, the active popup is closed as well, but only if a level was
    /// actually shown.
    /// </summary>
    public void ExitKeyTipMode(bool restoreFocus, bool endMenuLoop)
    {
        if (this.HasTargets)
        {
            DismissCurrentKeyTipTarget(restoreFocus);
            this._focusedKeyTipTargetStack.Clear();

            if (endMenuLoop && DropDownPopupBase.ActivePopup != null)
            {
                DropDownPopupBase.ActivePopup.ClosePopup();
            }
        }
    }

    /// <summary>
    /// Called by the overlay while it is being disposed, so the controller creates a new overlay
    /// next time instead of reusing the disposed one.
    /// </summary>
    public void ReleaseOverlay()
    {
        this._keyTipsWindow = null;
    }

    #region Key Processing

    /// <summary>
    /// Handles one character typed into the overlay. Code 27 goes back one level, letters and
    /// digits extend the typed prefix, and code 8 removes the last prefix character.
    /// </summary>
    public void ProcessKeyChar(char c)
    {
        var intValue = (int)c;

        if (intValue == 27)
        {
            // DismissCurrentKeyTipTarget resets the label count to zero, which
            // ProcessFocusedKeyTipTarget needs before it can show the parent level.
            DismissCurrentKeyTipTarget(true);

            // The first pop removes the level that was just dismissed. The loop then pops parents
            // and re-shows the first one that yields key tips; ProcessFocusedKeyTipTarget pushes
            // that parent back. If none qualifies, the stack ends empty.
            var tipTarget = PopKeyTipTargetStack();
            if (tipTarget != null)
            {
                do
                {
                    tipTarget.DismissKeyTipTarget();

                    tipTarget = PopKeyTipTargetStack();
                    if (tipTarget == null)
                        break;

                } while (!ProcessFocusedKeyTipTarget(tipTarget));
            }
        }
        else if (char.IsLetterOrDigit(c))
        {
            // The candidate prefix is adopted only if some enabled label matches it, so a key with
            // no match changes nothing.
            var tryingText = this._inputText + new string(c, 1);

            var exactMatches = GetKeyTipMatches(tryingText, out var exactKeyTip);

            switch (exactMatches)
            {
                // An exact match leaves this level and descends into the matched item's next
                // target. Example: with labels "H" and "N", typing "h" matches "H" exactly and
                // opens the level that item returns.
                case KeyTipMatch.HasExactMatch:
                    DismissCurrentKeyTipTarget(true);
                    var nextTarget = exactKeyTip.Target.GetNextKeyTipTarget();
                    // With no next target, or one that yields no key tips, key tip mode ends and
                    // the stack is emptied.
                    if (nextTarget == null || !ProcessFocusedKeyTipTarget(nextTarget))
                    {
                        this._focusedKeyTipTargetStack.Clear();
                        this._keyTipsActive = false;
                    }
                    break;
                // A partial match keeps the longer prefix and hides every label that no longer
                // starts with it.
                case KeyTipMatch.HasMatch:
                    this._inputText = tryingText;
                    ProcessInputText();
                    break;
            }
        }
        else if (intValue == 8 && this._inputText.Length > 0)
        {
            // Removing the last character brings back every label of the level, including ones
            // hidden by earlier filtering.
            this._inputText = this._inputText.Substring(0, this._inputText.Length - 1);
            if (this._inputText.Length == 0)
            {
                ShowAllKeyTips();
            }
            else
            {
                ProcessInputText();
            }
        }
    }

    /// <summary>
    /// Handles Alt plus a letter or digit typed while no overlay has focus. When tips are already
    /// shown, it only marks the state and consumes the key. Otherwise, after a pending Alt press,
    /// it collects the owner's items and treats the character as the first key of a key tip.
    /// </summary>
    public bool TryProcessKeyTipKey(char c)
    {
        if (_owner.SupportsKeyTips && (Control.ModifierKeys & Keys.Alt) != 0 && RibbonUtil.IsFormTopmostForControl(_owner) && char.IsLetterOrDigit(c))
        {
            if (this._focusedKeyTipTargetStack.Count > 0)
            {
                this.CurrentState = KeyTipState.KeyTipsStarted;
                this._keyTipsActive = true;
                return true;
            }
            if (!this._keyTipsActive)
            {
                return false;
            }

            this._recognizedKeyTipCount = 0;
            this.CurrentState = KeyTipState.KeyTipsStarted;
            this._availableKeyTipTargets.Clear();
            _owner.CollectKeyTipItems(this._availableKeyTipTargets);
            GetAvailableKeyTipTargets(this._availableKeyTipTargets);

            if (this._recognizedKeyTipCount > 0)
            {
                var text = new string(c, 1);
                var matches = GetKeyTipMatches(text, out var exactKeyTip);

                // No label starts with the character, so the collected labels are dropped
                // logically by resetting the count, and the key is not consumed.
                if (matches == KeyTipMatch.NoMatch)
                {
                    this._recognizedKeyTipCount = 0;
                    return false;
                }

                // The owner is pushed before the match is handled, because
                // DismissCurrentKeyTipTarget only acts while the stack is non-empty.
                this._focusedKeyTipTargetStack.Add((DropDownResult)_owner);

                if (matches == KeyTipMatch.HasExactMatch)
                {
                    DismissCurrentKeyTipTarget(true);
                    var nextTarget = exactKeyTip.Target.GetNextKeyTipTarget();
                    if (nextTarget == null || !ProcessFocusedKeyTipTarget(nextTarget))
                    {
                        this._focusedKeyTipTargetStack.Clear();
                        this._keyTipsActive = false;
                    }
                }
                else if (matches == KeyTipMatch.HasMatch)
                {
                    // The overlay is shown only in the partial-match case, since the remaining
                    // keystrokes must reach ProcessKeyChar through it.
                    ShowKeyTipsWindow();
                    this._inputText = text;
                    ProcessInputText();
                }
                return true;
            }
        }
        return false;
    }
    #endregion
    #region ShowKeyTips Release handling

    /// <summary>
    /// Builds the focus path by starting at the target form's ActiveControl and repeatedly
    /// following ActiveControl into nested containers. The walk stops when a control is not a
    /// container; when a container has no active control, the next step sees null and stops too. It
    /// returns null when there is no form or no focused control.
    /// </summary>
    private List<Control> FindFocusPath()
    {
        Control control = null;
        var form = _owner.GetTargetForm();

        if (form != null)
            control = form.ActiveControl;

        if (control == null)
            return null;

        var path = new List<Control>();
        path.Add(control);

        while (true)
        {
            var container = control as IContainerControl;
            if (container == null)
                break;

            control = container.ActiveControl;
            if (control != null)
                path.Add(control);
        }
        return path;
    }

    /// <summary>
    /// Collects and shows the key tips of one target. The target is pushed and the overlay is
    /// focused only when at least one label was placed, and true is returned in that case. It does
    /// nothing while labels of another level are still counted.
    /// </summary>
    private bool ProcessFocusedKeyTipTarget(DropDownResult keyTipTarget)
    {
        if (this._recognizedKeyTipCount == 0)
        {
            this._inputText = string.Empty;

            this._availableKeyTipTargets.Clear();
            keyTipTarget.CollectKeyTipItems(this._availableKeyTipTargets);
            GetAvailableKeyTipTargets(this._availableKeyTipTargets);

            if (this._recognizedKeyTipCount > 0)
            {
                this._focusedKeyTipTargetStack.Add(keyTipTarget);

                ShowKeyTipsWindow();
                ShowAllKeyTips();
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// Must be called only after at least one label was placed, because the overlay is parented to
    /// the host control of the first label's target. The focus path is captured before Focus moves
    /// it to the overlay.
    /// </summary>
    private void ShowKeyTipsWindow()
    {
        this._focusedControlPath = FindFocusPath();

        var keytipSurrogateControl = ((Element)this._keyTips[0].Target).HostControl;

        if (this._keyTipsWindow == null)
            this._keyTipsWindow = new KeyTipFocusControl(_owner);
        else
            this._keyTipsWindow.Parent = null;

        keytipSurrogateControl.Controls.Add(this._keyTipsWindow);

        this._keyTipsWindow.Show();
        this._keyTipsWindow.IsActive = true;
        this._keyTipsWindow.Focus();

        // Labels are placed in screen coordinates, so an MDI parent that moves or resizes would
        // leave them misplaced; its Move and Resize events hide the key tips instead.
        if (keytipSurrogateControl is C1Ribbon && keytipSurrogateControl.FindForm() is C1RibbonForm form && form.IsMdiChild)
        {
            this._parentForm = form.MdiParent;
            if (this._parentForm != null)
            {
                this._parentForm.Move += new EventHandler(this.ParentForm_ChangedPosition);
                this._parentForm.Resize += new EventHandler(this.ParentForm_ChangedPosition);
            }
        }
    }
    #endregion

    private void ParentForm_ChangedPosition(object sender, System.EventArgs e)
    {
        HideKeyTips();
    }
    /// <summary>
    /// Hides the current level. It unhooks the MDI parent, tries to put focus back along the saved
    /// path, hides the overlay, optionally reactivates the popup or owner form, and hides the
    /// labels in use. The stack itself is left untouched for callers to pop or clear.
    /// </summary>
    private void DismissCurrentKeyTipTarget(bool restoreFocus)
    {
        if (this.HasTargets)
        {
            if (this._parentForm != null)
            {
                this._parentForm.Move -= new EventHandler(this.ParentForm_ChangedPosition);
                this._parentForm.Resize -= new EventHandler(this.ParentForm_ChangedPosition);
                this._parentForm = null;
            }

            Control closingFocus = null;

            if (this._keyTipsWindow != null && this._keyTipsWindow.Visible)
            {
                var restoredFocus = false;
                this.IsStateChanging = true;

                if (this._focusedControlPath != null)
                {
                    var tracingForm = _owner.GetTargetForm();

                    // Focus is walked back only into a live, visible form whose handle is still a
                    // window.
                    if (tracingForm != null && tracingForm.Visible &&
                        !tracingForm.IsDisposed && RibbonTextHelper.IsWindow(tracingForm.Handle))
                    {
                        restoredFocus = true;
                        IContainerControl queue = tracingForm;

                        for (var i = 0; i < this._focusedControlPath.Count; i++)
                        {
                            var control = this._focusedControlPath[i];

                            // focus broken path
                            if (!(queue is Control) || !((Control)queue).Contains(control))
                            {
                                restoredFocus = false;
                                break;
                            }
                            queue.ActiveControl = control;
                            queue = control as IContainerControl;
                        }
                    }

                    this._focusedControlPath = null;
                }

                if (!restoredFocus)
                    closingFocus = this._keyTipsWindow.Parent;

                this._keyTipsWindow.IsActive = false;
                this._keyTipsWindow.Hide();
                this.IsStateChanging = false;
            }

            if (restoreFocus)
            {
                if (closingFocus != null)
                    closingFocus.Focus();

                if (DropDownPopupBase.ActivePopup != null)
                    DropDownPopupBase.ActivePopup.Activate();
                else if (_owner.OwnerForm != null)
                {
                    var form = (Form)_owner.OwnerForm;

                    if (form.MdiParent != null)
                        form.MdiParent.Activate();

                    form.Activate();
                }
            }

            // The loop runs only over the labels in use; pooled labels beyond the count stay as
            // they are for reuse.
            for (var i = this._recognizedKeyTipCount - 1; i >= 0; i--)
            {
                this._keyTips[i].Hide();
            }
            this._recognizedKeyTipCount = 0;
        }
    }

    /// <summary>
    /// Returns null on an empty stack instead of throwing, which ends the code-27 loop in
    /// ProcessKeyChar.
    /// </summary>
    private DropDownResult PopKeyTipTargetStack()
    {
        DropDownResult result = null;
        var index = this._focusedKeyTipTargetStack.Count - 1;
        if (index >= 0)
        {
            result = this._focusedKeyTipTargetStack[index];
            this._focusedKeyTipTargetStack.RemoveAt(index);
        }
        return result;
    }

    private void ShowAllKeyTips()
    {
        for (var i = 0; i < this._recognizedKeyTipCount; i++)
        {
            this._keyTips[i].BringToTop();
        }
    }

    /// <summary>
    /// Fills labels from the pool in order and creates new ones only when the pool is exhausted. An
    /// item with empty key tip text is skipped, and a label whose ShowFor returns false is not
    /// counted, so the next item reuses that same label.
    /// </summary>
    private void GetAvailableKeyTipTargets(List<RibbonItemInfo> keyTipTargets)
    {
        for (var i = 0; i < keyTipTargets.Count; i++)
        {
            var keyTipHandler = keyTipTargets[i];
            var text = keyTipHandler.GetKeyTipText();

            if (text.Length != 0)
            {
                KeyTipLabel keyTip;

                if (this._recognizedKeyTipCount < this._keyTips.Count)
                {
                    keyTip = this._keyTips[this._recognizedKeyTipCount];
                }
                else
                {
                    keyTip = new KeyTipLabel(_owner);
                    this._keyTips.Add(keyTip);
                }


                if (keyTip.ShowFor(keyTipHandler, text, ((Element)keyTipHandler).IsEnabled))
                {
                    this._recognizedKeyTipCount++;
                }
            }
        }
    }

    /// <summary>
    /// Compares only the enabled labels in use, case-insensitively, in the current culture. A
    /// single caption equal to the text gives HasExactMatch even if longer captions share the
    /// prefix. Example: with "A" and "AB", the text "a" is exact, but with two captions equal to
    /// "A" the result is HasMatch, and no label is returned.
    /// </summary>
    private KeyTipMatch GetKeyTipMatches(string text, out KeyTipLabel exactMatchKeyTip)
    {
        var matches = KeyTipMatch.NoMatch;
        var compareInfo = CultureInfo.CurrentCulture.CompareInfo;
        exactMatchKeyTip = null;

        for (var i = 0; i < this._recognizedKeyTipCount; i++)
        {
            var keyTip = this._keyTips[i];
            if (keyTip.IsEnabled && compareInfo.IsPrefix(keyTip.Caption, text, CompareOptions.IgnoreCase))
            {
                if (compareInfo.Compare(keyTip.Caption, text, CompareOptions.IgnoreCase) == 0)
                {
                    if (matches != KeyTipMatch.HasExactMatch)
                    {
                        matches = KeyTipMatch.HasExactMatch;
                        exactMatchKeyTip = keyTip;
                        continue;
                    }
                    matches = KeyTipMatch.HasMatch;
                    break;
                }
                if (KeyTipMatch.NoMatch == matches)
                {
                    matches = KeyTipMatch.HasMatch;
                }
            }
        }

        return matches;
    }

    /// <summary>
    /// Filters by the current prefix without regard to IsEnabled, so disabled labels stay visible
    /// when their captions match.
    /// </summary>
    private void ProcessInputText()
    {
        var compareInfo = CultureInfo.CurrentCulture.CompareInfo;

        for (var i = 0; i < this._recognizedKeyTipCount; i++)
        {
            var keyTip = this._keyTips[i];

            if (!compareInfo.IsPrefix(keyTip.Caption, this._inputText, CompareOptions.IgnoreCase))
            {
                keyTip.Hide();
            }
            else
            {
                keyTip.BringToTop();
            }
        }
    }

}
/// <summary>
/// Receives keyboard focus while key tips are shown. It turns key events into controller calls,
/// marks them handled, and leaves key tip mode when focus moves away.
/// </summary>
internal class KeyTipFocusControl : Control
{
    private const int WM_SYSCOMMAND = 0x0112;
    private const int SC_CLOSE = 0xF060;
    private const int MAPVK_VK_TO_CHAR = 2;

    private readonly IRibbonFormHost _owner;
    private bool _isActive;

    public KeyTipFocusControl(IRibbonFormHost owner)
    {
        this._owner = owner;
    }

    /// <summary>
    /// Disposing while active leaves key tip mode without restoring focus, and closes the active
    /// popup only if the application no longer has focus; the controller reference is always
    /// released.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (this.IsActive)
            {
                this._owner.KeyTipController.ExitKeyTipMode(false, !Element.ApplicationHasFocus(false));
            }
            this._owner.KeyTipController.ReleaseOverlay();
        }
        base.Dispose(disposing);
    }

    internal bool IsActive
    {
        get
        {
            return this._isActive;
        }
        set
        {
            this._isActive = value;
        }
    }
    /// <summary>
    /// Returning true makes these navigation keys arrive in OnKeyDown instead of being consumed for
    /// dialog navigation, after key tip mode has already been left.
    /// </summary>
    protected override bool IsInputKey(Keys keyData)
    {
        switch (keyData)
        {
            case Keys.Prior:
            case Keys.Next:
            case Keys.Left:
            case Keys.Up:
            case Keys.Right:
            case Keys.Down:
                this._owner.KeyTipController.ExitKeyTipMode(true, false);
                return true;
            default:
                return base.IsInputKey(keyData);
        }
    }
    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        this._owner.KeyTipController.ProcessKeyChar(e.KeyChar);
        e.Handled = true;
    }
    protected override void OnKeyDown(KeyEventArgs e)
    {
        // When true, focus is sent to the ribbon control itself once key tip mode ends.
        var forceCoveredControlActivation = false;
        Keys keyCode = e.KeyCode;

        if (keyCode != Keys.Menu)
        {
            // The unsigned cast wraps codes below 37 to large values, so the test is true only for
            // key codes 37 through 40; for example, 36 gives 4294967295 and fails.
            if ((uint)((int)keyCode - 37) <= 3u)
            {
                forceCoveredControlActivation = true;
            }
        }
        else
            // Pressing alt key once clears KeyTip mode
            this._owner.KeyTipController.CurrentState = KeyTipState.None;

        var isAlt = e.Alt && e.KeyCode == Keys.F4;

        if (isAlt || forceCoveredControlActivation)
        {
            // For the forced case the active popup is kept open; for Alt+F4 it is closed.
            this._owner.KeyTipController.ExitKeyTipMode(false, !forceCoveredControlActivation);

            var form = this._owner.OwnerForm as Form;
            var ctl = this._owner as Control;
            var desinger = this._owner as IRibbonControl;

            if ((form != null && form.IsHandleCreated) && isAlt)
            {
                // The close command is posted to the owner form because the overlay holds focus,
                // so the form would not see Alt+F4 itself.
                Win32.PostMessage(form.Handle, WM_SYSCOMMAND, new IntPtr(SC_CLOSE), IntPtr.Zero);
            }

            else if (forceCoveredControlActivation && desinger != null && desinger.Selectable && ctl != null && ctl.IsHandleCreated && !ctl.IsDisposed)
            {
                ctl.Focus();
            }
        }
        else if (e.Alt)
        {
            // Translates the virtual key to a character, so Alt plus a letter filters key tips
            // just like the plain letter. A result of zero means there is no character, and the
            // key is ignored.
            var num = Win32.MapVirtualKey(e.KeyValue, MAPVK_VK_TO_CHAR);

            if (num > 0)
            {
                this._owner.KeyTipController.CurrentState = KeyTipState.KeyTipsStarted;
                this._owner.KeyTipController.ProcessKeyChar((char)num);
            }
        }
        e.Handled = true;
    }
    /// <summary>
    /// Releasing Alt exits key tip mode unless a key tip key was pressed since Alt went down,
    /// because OnKeyDown resets the state to None on Alt and only a recognized character sets it to
    /// KeyTipsStarted.
    /// </summary>
    protected override void OnKeyUp(KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Menu)
        {
            KeyTipState value = this._owner.KeyTipController.CurrentState;
            this._owner.KeyTipController.CurrentState = KeyTipState.None;
            if (value != KeyTipState.KeyTipsStarted)
            {
                this._owner.KeyTipController.ExitKeyTipMode(true, true);
            }
        }
        e.Handled = true;
    }
    /// <summary>
    /// Losing focus ends key tip mode, except while the controller moves focus itself or after the
    /// overlay has been hidden.
    /// </summary>
    protected override void OnLostFocus(EventArgs e)
    {
        base.OnLostFocus(e);

        if (this._owner.KeyTipController.IsStateChanging || !base.Visible)
            return;

        this._owner.KeyTipController.ExitKeyTipMode(false, !Element.ApplicationHasFocus(false));
    }
}
/// <summary>
/// Top-level label window that shows one key tip caption over its target item. It is positioned in
/// screen coordinates, never takes activation, and lets mouse input fall through.
/// </summary>
internal class KeyTipLabel : Control
{
    private const int TransparentColorKey = -65281;
    private const int LWA_COLORKEY = 0x1;
    private const int LWA_ALPHA = 0x2;
    private const int SW_SHOWNOACTIVATE = 4;
    private const int HWND_TOPMOST = -1;
    private const uint SWP_NOSIZE = 0x0001;
    private const uint SWP_NOMOVE = 0x0002;
    private const uint SWP_NOACTIVATE = 0x0010;
    private const uint SWP_NOOWNERZORDER = 0x0200;
    private const int WS_EX_LAYERED = 0x00080000;
    private const int WM_NCHITTEST = 0x0084;
    private const int HTTRANSPARENT = -1;

    /// <summary>
    /// Set as a side effect of reading CreateParams, so it is only meaningful once the handle
    /// exists.
    /// </summary>
    private bool _isAeroEnabled;
    private RibbonItemInfo _target;
    private string _caption;
    private bool _isEnabled;
    private readonly IRibbonFormHost _owner;

    public KeyTipLabel(IRibbonFormHost owner)
    {
        this._owner = owner;
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        SetStyle(ControlStyles.Opaque, true);
        SetStyle(ControlStyles.UserPaint, true);
        Font = System.Drawing.SystemFonts.MessageBoxFont;
    }

    internal RibbonItemInfo Target
    {
        get
        {
            return _target;
        }
        private set
        {
            _target = value;
        }
    }

    internal string Caption
    {
        get
        {
            return _caption;
        }
        private set
        {
            _caption = value;
        }
    }

    internal bool IsEnabled
    {
        get
        {
            return _isEnabled;
        }
        private set
        {
            _isEnabled = value;
        }
    }

    /// <summary>
    /// Assigns the target, caption and enabled flag, then sizes the label to the caption, at least
    /// one "O" wide and tall, plus one pixel of width and two of height. It asks the target for a
    /// location relative to the item's screen bounds, and returns false when the item has no host
    /// control.
    /// </summary>
    internal bool ShowFor(RibbonItemInfo keyTipHandler, string inputText, bool isEnabled)
    {
        this.Target = keyTipHandler;
        this.Caption = inputText;
        this.IsEnabled = isEnabled;

        var keyTipInputTextSize = Size.Empty;
        // CreateGraphics creates the window handle if needed, which reads CreateParams and sets
        // _isAeroEnabled before it is tested below.
        using (var graphics = CreateGraphics())
        {
            keyTipInputTextSize = TextRenderer.MeasureText(graphics, this.Caption, Font, new Size(int.MaxValue, 0), TextFormatFlags.Default);
            var HSize = TextRenderer.MeasureText(graphics, "O", Font, new Size(int.MaxValue, 0), TextFormatFlags.Default);
            if (keyTipInputTextSize.Width < HSize.Width)
            {
                keyTipInputTextSize.Width = HSize.Width;
            }
            if (keyTipInputTextSize.Height < HSize.Height)
            {
                keyTipInputTextSize.Height = HSize.Height;
            }
        }
        if (this._isAeroEnabled)
        {
            // On a layered window, enabled labels are drawn fully opaque, while disabled ones use
            // a lower alpha and so look faded instead of getting the bordered disabled style in
            // OnPaint.
            Win32.SetLayeredWindowAttributes(Handle, TransparentColorKey, isEnabled ? (byte)255 : (byte)117, LWA_COLORKEY | LWA_ALPHA);

            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        // adjust size
        keyTipInputTextSize = new Size(keyTipInputTextSize.Width + 1, keyTipInputTextSize.Height + 2);

        var element = (Element)this.Target;
        var hostControl = element.HostControl;
        var owner = (XView)hostControl;

        if (owner == null)
            return false;

        var keyTipBounds = owner.GetBounds(element);
        keyTipBounds = hostControl.RectangleToScreen(keyTipBounds);

        Location = this.Target.GetKeyTipLocation(keyTipInputTextSize, keyTipBounds);
        ClientSize = keyTipInputTextSize;
        return true;
    }
    /// <summary>
    /// Shows the label and puts it topmost without activating it, moving it or resizing it, so
    /// keyboard focus stays on the overlay.
    /// </summary>
    internal void BringToTop()
    {
        Win32.ShowWindow(this.Handle, SW_SHOWNOACTIVATE);
        Win32.SetWindowPos(this.Handle, new IntPtr(HWND_TOPMOST), Left, Top, Width, Height, SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE | SWP_NOOWNERZORDER);
    }

    /// <summary>
    /// Under a glass theme the window is made layered, which ShowFor needs for
    /// SetLayeredWindowAttributes.
    /// </summary>
    protected override CreateParams CreateParams
    {
        get
        {
            var createParams = base.CreateParams;
            createParams.Style = -2147483648;
            createParams.ExStyle = 134217864;

            if (CornerMasks.IsGlassTheme)
            {
                createParams.ExStyle |= WS_EX_LAYERED;
                this._isAeroEnabled = true;
            }

            return createParams;
        }
    }

    protected override void WndProc(ref Message m)
    {
        var msg = m.Msg;

        // let mouse input pass through to the window below
        if (msg == WM_NCHITTEST)
        {
            m.Result = (IntPtr)HTTRANSPARENT;
            return;
        }
        base.WndProc(ref m);
    }

    /// <summary>
    /// Enabled and layered labels use the key tip colors. Only non-layered disabled labels get the
    /// disabled background and a one-pixel border, whose rectangle is shrunk by one so its right
    /// and bottom edges stay inside.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
        var clientRect = this.ClientRectangle;
        Color color;

        var graphics = e.Graphics;
        var style = this._owner.RibbonStyle;

        if (this.IsEnabled || this._isAeroEnabled)
        {
            color = style.ColorSet[StyleColor.KeyTipText];
            graphics.Clear(RibbonTextHelper.WinControlColorToGdiPlus(style.ColorSet[StyleColor.KeyTipBackground]));
        }
        else
        {
            // draw disabled KeyTip with background and border
            color = style.ColorSet[StyleColor.BoxDisabledText];
            graphics.Clear(style.ColorSet[StyleColor.BoxDisabledBackground]);

            using (var pen1 = new Pen(style.ColorSet[StyleColor.BoxDisabledBorder]))
            {
                graphics.DrawRectangle(pen1, new Rectangle(clientRect.X, clientRect.Y, clientRect.Width - 1, clientRect.Height - 1));
            }
        }
        // Shifts the text one pixel right and down, clipping one pixel off the right and bottom,
        // to offset the extra size added in ShowFor.
        clientRect = new Rectangle(clientRect.X + 1, clientRect.Y + 1, clientRect.Width - 1, clientRect.Height - 1);

        TextRenderer.DrawText(e.Graphics, this.Caption, Font, clientRect, color, TextFormatFlags.HorizontalCenter);
    }
}
