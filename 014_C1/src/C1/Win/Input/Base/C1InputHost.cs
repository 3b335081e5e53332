/*
 * Wraps another WinForms control so it behaves as one input control. The hosted control's text,
 * key, mouse, click, focus and validation events are relayed into this control's own handlers, and
 * Text and CausesValidation read or write the hosted control. Focus, tab and validation overrides
 * keep the pair from raising events twice or stopping twice on Tab. With AutoSize on, height comes
 * from the Element layout and is cached in _layoutHeight. A request made before the handle exists
 * during initialization is deferred to OnHandleCreated. Text, CausesValidation and the focus
 * overrides dereference HostedControl without a null check, so a hosted control must be set first.
 */
using C1.Util.Win;
using C1.Win.Input.Base.Views;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using C1.Win.Themes;

namespace C1.Win.Input.Base
{
    /// <summary>
    /// Derived classes represent controls derived from other controls (i.e. ComboBox).
    /// </summary>
    [ToolboxItem(false)]
    public abstract class C1InputHost : C1InputControl
    {
        private Control _hostedControl;
        /// <summary>
        /// Set to true once the hosted control's Validated has been relayed, so the next
        /// OnValidated call on this control is swallowed once instead of raising Validated again.
        /// </summary>
        private bool _fromControlViewFlag;
        /// <summary>
        /// Same one-shot suppression as _fromControlViewFlag, but for Validating.
        /// </summary>
        private bool _fromControlView;
        /// <summary>
        /// Element height from the last layout pass, or 0 after any height change in SetBoundsCore,
        /// which forces the next GetPreferredSize to lay out again.
        /// </summary>
        private int _layoutHeight;
        /// <summary>
        /// Guards the ResizeToPreferredSize call inside GetPreferredSize. Setting Height goes back
        /// through SetBoundsCore into GetPreferredSize, so without this flag the call would
        /// recurse.
        /// </summary>
        private bool _inDockCall;
        /// <summary>
        /// True when GetPreferredSize ran during initialization before a handle existed;
        /// OnHandleCreated then resizes once.
        /// </summary>
        private bool _pendingRecreate;

        private bool _autoSize;
        protected C1InputHost(C1.Win.Themes.BaseThemeProvider provider)
            : base(provider)
        {

        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // Repeated Dispose calls return early. The hosted control is only released on an
            // explicit dispose, not from the finalizer path.
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                if (HostedControl != null && !HostedControl.IsDisposed)
                {
                    DisposeHostedControl();
                }
            }

            base.Dispose(disposing);
        } 
        #endregion

        #region HostedControl

        protected Control HostedControl
        {
            get { return _hostedControl; }
            set
            {
                if (_hostedControl != value)
                {
                    // SetHostedControl only runs when the reference actually changes.
                    SetHostedControl(value);
                }
            }
        }

        protected virtual void SetHostedControl(Control hostedControl)
        {
            if (_hostedControl != null)
            {
                // The previous control is unhooked and disposed, so this class owns whatever it
                // hosts. The new value must be non-null because handlers are attached right away.
                DisposeHostedControl();
            }

            _hostedControl = hostedControl;
            _hostedControl.TextChanged += HostedControl_TextChanged;
            _hostedControl.KeyDown += HostedControl_KeyDown;
            _hostedControl.KeyPress += HostedControl_KeyPress;
            _hostedControl.KeyUp += HostedControl_KeyUp;
            _hostedControl.Validating += HostedControl_Validating;
            _hostedControl.Validated += HostedControl_Validated;
            _hostedControl.Click += HostedControl_Click;
            _hostedControl.MouseDown += HostedControl_MouseDown;
            _hostedControl.MouseUp += HostedControl_MouseUp;
            _hostedControl.GotFocus += HostedControl_GotFocus;
            _hostedControl.LostFocus += HostedControl_LostFocus;
        }

        protected virtual void DisposeHostedControl()
        {
            if (HostedControl != null && !HostedControl.IsDisposed)
            {
                HostedControl.TextChanged -= HostedControl_TextChanged;
                HostedControl.KeyDown -= HostedControl_KeyDown;
                HostedControl.KeyPress -= HostedControl_KeyPress;
                HostedControl.KeyUp -= HostedControl_KeyUp;
                HostedControl.Validating -= HostedControl_Validating;
                HostedControl.Validated -= HostedControl_Validated;
                HostedControl.Click -= HostedControl_Click;
                HostedControl.MouseDown -= HostedControl_MouseDown;
                HostedControl.MouseUp -= HostedControl_MouseUp;
                HostedControl.GotFocus -= HostedControl_GotFocus;
                HostedControl.LostFocus -= HostedControl_LostFocus;
                // Handlers are removed before disposing, so a disposed control can never call back
                // into this one.
                HostedControl.Dispose();
            }
        }

        /// <summary>
        /// Forwarders that call the virtual OnX go through this class's overrides (OnLostFocus
        /// checks hosted focus). Those calling base.OnX skip them, so hosted GotFocus raises
        /// GotFocus without the OnGotFocus override re-steering focus.
        /// </summary>
        private void HostedControl_LostFocus(object sender, EventArgs e)
        {
            OnLostFocus(e);
        }

        private void HostedControl_GotFocus(object sender, EventArgs e)
        {
            base.OnGotFocus(e);
        }

        private void HostedControl_Click(object sender, EventArgs e)
        {
            base.OnClick(e);
        }

        private void HostedControl_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        private void HostedControl_MouseUp(object sender, MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

        private void HostedControl_KeyDown(object sender, KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        private void HostedControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnKeyPress(e);
        }

        private void HostedControl_KeyUp(object sender, KeyEventArgs e)
        {
            base.OnKeyUp(e);
        }

        private void HostedControl_TextChanged(object sender, EventArgs e)
        {
            OnTextChanged(e);
        }

        private void HostedControl_Validated(object sender, EventArgs e)
        {
            // The flag is cleared while the event is raised so the relay passes through
            // OnValidated, then set so the outer control's own Validated that follows is dropped.
            _fromControlViewFlag = false;
            base.OnValidated(e);
            _fromControlViewFlag = true;
        }

        protected override void OnValidated(EventArgs e)
        {
            // Example: hosted control validates, the event is raised once and the flag becomes
            // true; the outer Validated arriving next finds it true, is dropped, and resets it to
            // false.
            if (!_fromControlViewFlag)
            {
                base.OnValidated(e);
                return;
            }
            _fromControlViewFlag = false;
        }

        private void HostedControl_Validating(object sender, CancelEventArgs e)
        {
            _fromControlView = false;
            base.OnValidating(e);
            _fromControlView = true;
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            if (!_fromControlView)
            {
                base.OnValidating(e);
                return;
            }
            _fromControlView = false;
        }

        #region Focus and hosted control focus
        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design.Core", typeof(System.Drawing.Design.UITypeEditor)), SettingsBindable(true)]
        public override string Text
        {
            get
            {
                return HostedControl.Text;
            }
            set
            {
                HostedControl.Text = value;
            }
        }

        [DefaultValue(true)]
        public bool CausesValidation
        {
            get
            {
                return HostedControl.CausesValidation;
            }
            set
            {
                HostedControl.CausesValidation = value;
                base.CausesValidation = value;
            }
        }

        public override bool Focused
        {
            get
            {
                // Reports focus when either this control or the hosted control has it, so callers
                // see the pair as one.
                return base.Focused || (HostedControl != null && HostedControl.Focused);
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // The hosted control gets Win32 focus only when it is not visible. GotFocus is raised
            // here only if the hosted control already has focus; otherwise the control is just
            // repainted.
            bool focusHostedControl = false;
            if (!HostedControl.Visible)
            {
                focusHostedControl = true;
            }
            if (HostedControl.Focused)
                base.OnGotFocus(e);
            if (!HostedControl.Focused)
            {
                if (focusHostedControl)
                {
                    Win32.SetFocus(
                        HostedControl.Handle);
                }
                Invalidate();
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Focus moving from this control into the hosted control is not reported as a loss.
            if (!HostedControl.Focused)
            {
                base.OnLostFocus(e);
            }
        }
        #endregion

        #region Tab Stop
        protected override void OnTabStopChanged(EventArgs e)
        {
            base.OnTabStopChanged(e);

            // Keeps the hosted control's tab stop in step so Tab does not land on it separately.
            if (HostedControl != null)
                HostedControl.TabStop = TabStop;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Matches Tab and Shift+Tab. The ushort cast strips modifier bits, and Ctrl or Alt
            // combinations fall through. Clearing Selectable during the base call keeps tab
            // navigation from picking this control itself, and the old style is restored after.
            if ((keyData & (Keys.Control | Keys.Alt)) == Keys.None && (Keys)((ushort)keyData) == Keys.Tab)
            {
                bool value = GetStyle(ControlStyles.Selectable);
                SetStyle(ControlStyles.Selectable, false);
                bool result = base.ProcessDialogKey(keyData);
                SetStyle(ControlStyles.Selectable, value);
                return result;
            }
            return base.ProcessDialogKey(keyData);
        }

        #endregion
        #endregion

        #region AutoSize

        public override Size GetPreferredSize(Size proposedSize)
        {
            var layoutSize = base.GetPreferredSize(proposedSize);
            // Without AutoSize, during disposal, or without an Element, the base size is returned
            // unchanged.
            if (!AutoSize || IsDisposed || Disposing || Element == null)
            {
                return layoutSize;
            }

            
            _pendingRecreate = false;
            // Layout during initialization before a handle exists is deferred and performed by
            // OnHandleCreated.
            if (!IsHandleCreated && IsInitializing)
            {
                _pendingRecreate = true;
                return layoutSize;
            }

            // Layout is redone only when the Element is dirty or the control's Height no longer
            // matches the cached height.
            if (Element.IsDirty || _layoutHeight != Height)
            {
                Element.Size = MinimumSize;
                // workaround to make sure we get correct pref size calcs when the style is different than the default
                if (!_inDockCall)
                {
                    _inDockCall = true;
                    ResizeToPreferredSize();
                    _inDockCall = false;
                }
                // An InputPanel supplies its own preferred size; other elements are laid out
                // twice, before and after switching on auto width and height.
                if (Element is InputPanel inputPanel)
                {
                    Element.Size = inputPanel.GetPreferredSize();
                }
                else
                {
                    // fast hack to make sure the preferred height is valid
                    Element.SetDirty(true);
                    Element.Layout();
                    Element.AutoHeight = true;
                    Element.AutoWidth = true;
                    Element.SetDirty(true);
                    Element.Layout();
                }

                _layoutHeight = Element.Size.Height;
            }
            // Only the height is taken from the Element; the width stays as the base computed it,
            // e.g. base 120x30 with Element height 23 gives 120x23.
            return new Size(layoutSize.Width, Element.Size.Height);
        }


        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (_pendingRecreate)
            {
                _pendingRecreate = false;
                ResizeToPreferredSize();
            }
        }

        public override bool AutoSize
        {
            get
            {
                return _autoSize;
            }
            set
            {
                if (_autoSize != value)
                {
                    _autoSize = value;
                    // FixedHeight marks the height as not user-sizable while AutoSize is on, and
                    // the height is recomputed at once.
                    SetStyle(ControlStyles.FixedHeight, value);
                    UpdateHeight();
                    OnAutoSizeChanged(EventArgs.Empty);
                }
            }
        }

        private void UpdateHeight()
        {
            // When anchored to both top and bottom, the anchor decides the height, so it is left
            // alone.
            if ((Anchor & (AnchorStyles.Top | AnchorStyles.Bottom)) == (AnchorStyles.Top | AnchorStyles.Bottom))
                return;
            if(AutoSize)
               Height = GetPreferredSize(Size).Height;

        }

        protected override Size DefaultSize
        {
            get
            {
                // The width always comes from LayoutDefaults.DropDownSize; the height is that
                // size's height or, with AutoSize, the preferred height for that size.
                return new Size(LayoutDefaults.DropDownSize.Width, AutoSize ? GetPreferredSize(LayoutDefaults.DropDownSize).Height : LayoutDefaults.DropDownSize.Height);   
            }
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (height != Height)
            {
                // Any change of height invalidates the cached layout height, and with AutoSize the
                // requested height is replaced by the preferred one.
                _layoutHeight = 0; // force layout calc
            }
            if (AutoSize)
                height = GetPreferredSize(new Size(width, height)).Height;
            base.SetBoundsCore(x, y, width, height, specified);
        }

        internal override void ResizeToPreferredSize()
        {
            // Skipped during initialization or before a handle exists; GetPreferredSize then
            // records a pending resize instead.
            if (AutoSize && !IsInitializing && IsHandleCreated)
            {
                Height = GetPreferredSize(DefaultSize).Height;
            }
        }
        #endregion

        #region BackgroundImage
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Image BackgroundImage
        {
            // Setter ignores assigned images, and the property is hidden from the designer grid
            // and from serialization.
            get => base.BackgroundImage;
            set
            {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ImageLayout BackgroundImageLayout
        {
            // Setter ignores assigned layouts, and the property is hidden from the designer grid
            // and from serialization.
            get => base.BackgroundImageLayout;
            set
            {
            }
        }
        #endregion
    }
}
