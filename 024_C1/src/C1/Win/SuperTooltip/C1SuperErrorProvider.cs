/*
 * Attaches error text to WinForms controls and draws a small, optionally blinking icon beside each
 * control that has some, with the text shown by an attached C1SuperTooltip when the icon is
 * hovered. The provider keeps a list of per-control records sorted by the control's hash code.
 * Each record listens to its control's handle, bounds, visibility and parent events, and creates
 * or disposes a child icon control inside the control's parent. One shared timer drives blinking:
 * each tick repaints every icon and flips a shared phase flag, and per-record countdowns decide
 * when the timer can stop. Errors can also come from data binding: a binding manager from the
 * container control's BindingContext is wired, and the current item's IDataErrorInfo is queried
 * per bound field and pushed through SetError. BeginInit and EndInit postpone that binding
 * resolution until initialization ends.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using C1.Win.SuperTooltip;
using C1.Win.SuperTooltip.Localization;
using Localization = C1.Win.SuperTooltip.Localization;
using System.Runtime.CompilerServices;
using System.ComponentModel.Design;

namespace C1.Win.SuperTooltip
{
    #region Class C1SuperErrorProvider
    /// <summary>
    /// C1SuperErrorProvider is the replacement of standard .NET Framework's <see cref="System.Windows.Forms.ErrorProvider"/> component. It allows
    /// to set error descriptions for controls using <see cref="SetError"/> extender method. Unlike .NET version C1SuperErrorProvider always displays
    /// detailed error description in C1SuperTooltip popup window, not in simple .NET tooltip.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxItemFilter("System.Windows.Forms")]
    [ToolboxBitmap(typeof(C1.Win.SuperTooltip.C1SuperErrorProvider), "C1SuperErrorProvider.png")]
    [C1Description("EP.C1SuperErrorProvider", "Represents a component that provides user interface for indicating that a control on form has an error associated with it.")]
    [Designer("C1.Win.SuperTooltip.Design.C1SuperErrorProviderDesigner")]
    [ProvideProperty("Error", typeof(Control))]
    [ProvideProperty("IconAlignment", typeof(Control))]
    [ProvideProperty("IconPadding", typeof(Control))]
    [ComplexBindingProperties("DataSource", "DataMember")]
    [LicenseProvider(typeof(C1.C1Licenser))]
    public class C1SuperErrorProvider : Component, IExtenderProvider, ISupportInitialize, C1.Win.Themes.Shared.IC1ThemeControl, ISuperErrorProvider
    {
        #region Internal classes

        #region _ErrorInfo class
        /// <summary>
        /// Per-control state: the error text, icon placement and blink countdown. It also holds the
        /// icon control, which exists only while the text is non-empty and the control is created,
        /// visible and parented.
        /// </summary>
        internal class _ErrorInfo
        {
            /// <summary>
            /// Hash code of the control taken at creation. The provider's list is kept sorted by
            /// this value, and lookups and removal search by it.
            /// </summary>
            int _id;
            Control _control;
            C1SuperErrorProvider m_c1SuperErrorProvider;
            /// <summary>
            /// Null whenever no icon is shown. UpdateError is the only place that creates or
            /// disposes it.
            /// </summary>
            _IconControl m_iconControl;
            string _errorText = string.Empty;
            ErrorIconAlignment _iconAlignment = ErrorIconAlignment.MiddleRight;
            int _iconPadding;
            /// <summary>
            /// Remaining blink half-cycles for BlinkIfDifferentError. Its parity decides whether
            /// the icon is drawn on a tick, and it is counted down once per timer tick by the icon
            /// control.
            /// </summary>
            int _blinksLeft;
            /// <summary>
            /// Set when the tooltip pops up for this icon. While it is set, the icon control zeroes
            /// the countdown so the icon stops blinking. Setting a new text clears it.
            /// </summary>
            bool _mouseHovered;

            /// <summary>
            /// Subscribes to the control's events immediately. CleanupInstance or the control's own
            /// disposal removes them again.
            /// </summary>
            public _ErrorInfo(C1SuperErrorProvider container, Control item, int id)
            {
                m_c1SuperErrorProvider = container;
                _control = item;
                _id = id;
                AttachHandlers();
            }
            /// <summary>
            /// Disposes the icon first while the handlers are still attached, then unhooks the
            /// control and empties the text. Clear calls this for each record before emptying the
            /// list.
            /// </summary>
            public void CleanupInstance()
            {
                UpdateError(true);
                DetachHandlers();
            }

            public int Id
            {
                get { return _id; }
            }
            public Control Control
            {
                get { return _control; }
            }
            public _IconControl IconControl
            {
                get { return m_iconControl; }
            }
            public string ErrorText
            {
                get { return _errorText; }
                set
                {
                    if (value == null)
                        value = string.Empty;
                    // Setting the same text again does nothing, so the countdown is not restarted,
                    // except under AlwaysBlink. Example: under BlinkIfDifferentError, setting
                    // "Required" twice blinks once, while changing it to "Too long" blinks again.
                    if (_errorText != value || m_c1SuperErrorProvider.BlinkStyle == ErrorBlinkStyle.AlwaysBlink)
                    {
                        _errorText = value;
                        // Cleared so that the new text blinks even if the previous one had already
                        // been hovered.
                        _mouseHovered = false;
                        // Empty text disposes the icon. Non-empty text creates the icon if
                        // possible and restarts the blink countdown.
                        if (value.Length == 0)
                            UpdateError(true);
                        else
                            UpdateError(false);
                    }
                }
            }
            public ErrorIconAlignment IconAlignment
            {
                get { return _iconAlignment; }
                set
                {
                    if (_iconAlignment != value)
                    {
                        _iconAlignment = value;
                        // Only moves an existing icon. If none exists yet, the new value is read
                        // by GetIconBounds once the icon is created.
                        UpdatePositionAndVisibility(false);
                    }
                }
            }
            public int IconPadding
            {
                get { return _iconPadding; }
                set
                {
                    if (_iconPadding != value)
                    {
                        _iconPadding = value;
                        // Same as for the alignment: repositions an existing icon only.
                        UpdatePositionAndVisibility(false);
                    }
                }
            }
            public int BlinksLeft
            {
                get { return _blinksLeft; }
                set
                {
                    _blinksLeft = value;
                }
            }
            public bool MouseHovered
            {
                get { return _mouseHovered; }
                set { _mouseHovered = value; }
            }

            /// <summary>
            /// Location and size changes only move the icon. Visibility and parent changes rebuild
            /// it, because it is hosted in the parent's Controls. Handle creation and destruction
            /// create or drop it.
            /// </summary>
            void AttachHandlers()
            {
                Control p = _control;
                p.HandleCreated += new EventHandler(OnControlHandleCreated);
                p.HandleDestroyed += new EventHandler(OnControlHandleDestroyed);
                p.LocationChanged += new EventHandler(OnControlBoundsChanged);
                p.SizeChanged += new EventHandler(OnControlBoundsChanged);
                p.VisibleChanged += new EventHandler(OnControlDisplayChanced);
                p.ParentChanged += new EventHandler(OnControlDisplayChanced);
                p.Disposed += new EventHandler(OnControlDisposed);
            }

            /// <summary>
            /// Removing with fresh delegates works because delegates compare by target and method.
            /// The text is emptied afterwards, so GetError for this record reports no error.
            /// </summary>
            void DetachHandlers()
            {
                Control p = _control;
                p.HandleCreated -= new EventHandler(OnControlHandleCreated);
                p.HandleDestroyed -= new EventHandler(OnControlHandleDestroyed);
                p.LocationChanged -= new EventHandler(OnControlBoundsChanged);
                p.SizeChanged -= new EventHandler(OnControlBoundsChanged);
                p.VisibleChanged -= new EventHandler(OnControlDisplayChanced);
                p.ParentChanged -= new EventHandler(OnControlDisplayChanced);
                p.Disposed -= new EventHandler(OnControlDisposed);
                _errorText = string.Empty;
            }

            private void OnControlBoundsChanged(object sender, EventArgs e)
            {
                UpdatePositionAndVisibility(false);
            }
            /// <summary>
            /// A control that was given an error before its handle existed gets its icon here.
            /// </summary>
            private void OnControlHandleCreated(object sender, EventArgs e)
            {
                // Create icon control, if such was not created so far.
                UpdateError(false);
            }
            /// <summary>
            /// The icon is disposed together with the host handle, and it is recreated on the next
            /// HandleCreated.
            /// </summary>
            private void OnControlHandleDestroyed(object sender, EventArgs e)
            {
                UpdateError(true);
            }
            /// <summary>
            /// Removes the record from the provider's list using the stored Id, so the record and
            /// its event handlers do not outlive the control.
            /// </summary>
            private void OnControlDisposed(object sender, EventArgs e)
            {
                DetachHandlers();
                m_c1SuperErrorProvider.RemoveInfo(this);
            }
            /// <summary>
            /// Disposes the icon and immediately builds it again. The new icon lands in the current
            /// parent, and no icon is made when the control is now hidden, because UpdateError
            /// checks Visible.
            /// </summary>
            private void OnControlDisplayChanced(object sender, EventArgs e)
            {
                UpdateError(true);
                UpdateError(false);
            }

            /// <summary>
            /// With hideOnly false and non-empty text, this creates the icon if absent and restarts
            /// blinking. Otherwise it unregisters the tooltip and disposes the icon. Creation
            /// requires the control to be created or recreating its handle, visible, and parented
            /// by a parent that is not being disposed. If any check fails, nothing happens until a
            /// later control event retries.
            /// </summary>
            private void UpdateError(bool hideOnly)
            {
                if (!hideOnly && _errorText.Length > 0)
                {
                    Control control = _control;
                    // If no control has been created yet ...
                    if ( m_iconControl == null )
                    {
                        // ... and Control image is available now ...
                        if ((control.Created == true) || (control.RecreatingHandle == true))
                        {
                            // ... show it.
                            if (control.Visible == true)
                            {
                                Control holder = control.Parent;
                                if ((holder != null) && (holder.Disposing == false) && (holder.IsDisposed == false))
                                {
                                    // The icon is added to the parent, not to the control, so it
                                    // can sit beside the control. BringToFront keeps it above
                                    // siblings, and its bounds are then set in parent coordinates.
                                    m_iconControl = new _IconControl(m_c1SuperErrorProvider, this);
                                    holder.Controls.Add(m_iconControl);
                                    m_iconControl.BringToFront();
                                    m_iconControl.UpdatePositionAndVisibility(false);
                                }
                            }
                        }
                    }

                    // The tooltip is registered on the icon control, not on the erroneous control,
                    // so only hovering the icon shows the text.
                    if ( m_iconControl != null && m_c1SuperErrorProvider.ToolTip != null )
                    {
                        m_c1SuperErrorProvider.ToolTip.SetToolTip(m_iconControl, _errorText);
                    }

                    if ( m_iconControl != null )
                    {
                        // ToggleBlinkPhase alternates across the whole provider, so consecutively
                        // set errors get opposite phases. The flag only has an effect while the
                        // provider's Antiphased is true.
                        m_iconControl.Antiphased = m_c1SuperErrorProvider.ToggleBlinkPhase();
                        if (m_c1SuperErrorProvider.BlinkStyle == ErrorBlinkStyle.BlinkIfDifferentError)
                        {
                            // The countdown counts half-cycles, shown while even and hidden while
                            // odd, checked before each decrement. Example: BlinkCount 5 gives 10,
                            // so ticks 1 to 10 show, hide, show and so on, and it ends visible.
                            // Antiphased gives 11, so tick 1 hides and the pattern is shifted by
                            // one.
                            _blinksLeft = m_c1SuperErrorProvider.BlinkCount * 2;
                            if (m_iconControl.Antiphased)
                                _blinksLeft++;
                        }
                        else
                        {
                            // AlwaysBlink and NeverBlink do not use the countdown. AlwaysBlink
                            // follows the provider's shared BlinkToggle instead.
                            _blinksLeft = 0;
                        }
                        // StartBlinking does nothing when the timer is already running, so many
                        // errors share one timer.
                        if (m_c1SuperErrorProvider.BlinkStyle != ErrorBlinkStyle.NeverBlink)
                            m_c1SuperErrorProvider.StartBlinking();
                    }
                }
                else
                {
                    // Hide path, used when the text is empty or hideOnly is set.
                    if ( m_iconControl != null )
                    {
                        _blinksLeft = 0;
                        if (m_c1SuperErrorProvider.ToolTip != null)
                            m_c1SuperErrorProvider.ToolTip.SetToolTip(m_iconControl, null);
                        // The parent is read before Dispose, so the area the icon covered can
                        // still be repainted afterwards.
                        Control holder = m_iconControl.Parent;
                        m_iconControl.Dispose();
                        m_iconControl = null;
                        // Don't invalidate the parent control if it is being disposed.
                        if ((holder != null) && (holder.Disposing == false) && (holder.IsDisposed == false))
                            holder.Invalidate();
                    }
                }
            }

            /// <summary>
            /// Places the icon in the parent's coordinates relative to the control's Bounds, using
            /// the size of the image that will be drawn, which may be the hot image. Example:
            /// bounds (100,50,120,20), a 16x16 image, padding 3 and MiddleRight give l=220+3=223
            /// and t=50+(20-16)/2=52, so (223,52,16,16). The left alignments would give
            /// l=100-16-3=81.
            /// </summary>
            internal Rectangle GetIconBounds( bool hot )
            {
                int l = 0;
                int t = 0;
                Size iconSize = m_c1SuperErrorProvider.GetImage( hot ).Size;

                Rectangle controlBounds = _control.Bounds;

                switch (_iconAlignment)
                {
                    case ErrorIconAlignment.TopLeft:
                    case ErrorIconAlignment.MiddleLeft:
                    case ErrorIconAlignment.BottomLeft:
                        l = controlBounds.Left - iconSize.Width - _iconPadding;
                        break;

                    case ErrorIconAlignment.TopRight:
                    case ErrorIconAlignment.MiddleRight:
                    case ErrorIconAlignment.BottomRight:
                        l = controlBounds.Right + _iconPadding;
                        break;
                }

                switch (_iconAlignment)
                {
                    case ErrorIconAlignment.TopLeft:
                    case ErrorIconAlignment.TopRight:
                        t = controlBounds.Top;
                        break;

                    case ErrorIconAlignment.MiddleLeft:
                    case ErrorIconAlignment.MiddleRight:
                        t = controlBounds.Top + ((controlBounds.Height - iconSize.Height) / 2);
                        break;

                    case ErrorIconAlignment.BottomLeft:
                    case ErrorIconAlignment.BottomRight:
                        t = controlBounds.Bottom - iconSize.Height;
                        break;
                }
                return new Rectangle( l, t, iconSize.Width, iconSize.Height );
            }

            /// <summary>
            /// Forwards to the icon if one exists. The provider's UpdatePosAndVisAll reaches every
            /// icon this way.
            /// </summary>
            internal void UpdatePositionAndVisibility(bool hideOnly)
            {
                if (m_iconControl != null)
                    m_iconControl.UpdatePositionAndVisibility(hideOnly);
            }
        }
        #endregion

        #region _IconControl class
        /// <summary>
        /// Non-selectable child control with a transparent background that paints the error image
        /// only while toggle is true. It swaps to the hot image while the mouse is inside and turns
        /// mouse clicks into the provider's IconClick and IconDoubleClick events.
        /// </summary>
        internal class _IconControl : Control
        {
            _ErrorInfo m_info;
            C1SuperErrorProvider m_c1SuperErrorProvider;
            bool mouseInside;
            bool _antiphased;
            /// <summary>
            /// True means OnPaint draws the image. False leaves the transparent background, which
            /// is the "off" half of a blink.
            /// </summary>
            bool toggle = true;
            internal _IconControl( C1SuperErrorProvider c1SuperErrorProvider, _ErrorInfo info )
            {
                m_c1SuperErrorProvider = c1SuperErrorProvider;
                m_info = info;
                // Not selectable, so tabbing and clicks do not move focus onto the icon.
                SetStyle(ControlStyles.Selectable, false);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                this.BackColor = System.Drawing.Color.Transparent;
            }

            internal bool Antiphased
            {
                get
                {
                    // ANDed with the provider flag, so switching the provider's Antiphased off
                    // puts every icon in phase without touching each icon's stored value.
                    return (_antiphased && m_c1SuperErrorProvider.Antiphased);
                }
                set
                {
                    _antiphased = value;
                }
            }

            /// <summary>
            /// hideOnly marks a timer tick, and ticks are ignored while the mouse is inside so a
            /// hovered icon stays drawn. Each call otherwise resets toggle to visible and
            /// recomputes bounds. Then AlwaysBlink takes the shared toggle XOR the antiphase, and
            /// BlinkIfDifferentError takes the countdown parity, decrementing only on ticks. A
            /// hovered error zeroes its countdown, so it stays visible.
            /// </summary>
            internal void UpdatePositionAndVisibility(bool hideOnly)
            {
                if (hideOnly && mouseInside)
                    return;
                toggle = true;
                this.Bounds = m_info.GetIconBounds(mouseInside);
                if (!mouseInside)
                {
                    if (m_c1SuperErrorProvider.BlinkStyle == ErrorBlinkStyle.AlwaysBlink)
                        toggle = m_c1SuperErrorProvider.BlinkToggle ^ Antiphased;
                    else if (m_c1SuperErrorProvider.BlinkStyle == ErrorBlinkStyle.BlinkIfDifferentError)
                    {
                        // Once the tooltip has popped up for this error, its remaining blinks are
                        // dropped.
                        if (m_info.MouseHovered)
                            m_info.BlinksLeft = 0;
                        else
                        {
                            toggle = (m_info.BlinksLeft & 1) == 0;
                            if (hideOnly && m_info.BlinksLeft > 0)
                                m_info.BlinksLeft--;
                        }
                    }
                }
                // Repaints with the new toggle and bounds.
                this.Invalidate();
            }

            protected override void OnPaint(PaintEventArgs pe)
            {
                if (toggle)
                {
                    // The image is stretched to the client rectangle, which GetIconBounds sized to
                    // this same image.
                    pe.Graphics.DrawImage(m_c1SuperErrorProvider.GetImage(mouseInside), this.ClientRectangle);
                }
            }

            protected override void OnMouseClick(MouseEventArgs e)
            {
                base.OnMouseClick(e);
                // The event arguments carry the erroneous control and its text, not the icon, and
                // the click point converted from icon-local to screen coordinates.
                IconClickEventArgs ice = new IconClickEventArgs(m_info.Control, m_info.ErrorText, e.Button, e.Clicks, this.PointToScreen( e.Location ));
                m_c1SuperErrorProvider.OnIconClick(ice);
            }

            protected override void OnMouseDoubleClick(MouseEventArgs e)
            {
                base.OnMouseDoubleClick(e);
                // Same arguments as for a single click, raised through OnIconDoubleClick.
                IconClickEventArgs ice = new IconClickEventArgs(m_info.Control, m_info.ErrorText, e.Button, e.Clicks, this.PointToScreen(e.Location));
                m_c1SuperErrorProvider.OnIconDoubleClick(ice);
            }

            protected override void OnMouseEnter(EventArgs e)
            {
                base.OnMouseEnter(e);
                // Hot tracking only matters when a hot image exists or icons can blink. Entering
                // makes the icon stay drawn and use the hot image, and the bounds are recomputed
                // because that image may differ in size.
                if (m_c1SuperErrorProvider.ImageHot != null || m_c1SuperErrorProvider.BlinkStyle != ErrorBlinkStyle.NeverBlink)
                {
                    mouseInside = true;
                    UpdatePositionAndVisibility(false);
                }
            }

            protected override void OnMouseLeave(EventArgs e)
            {
                base.OnMouseLeave(e);
                // Restores the normal image and size. Blinking resumes from the next timer tick.
                if (mouseInside)
                {
                    mouseInside = false;
                    UpdatePositionAndVisibility(false);
                }
            }
        }
        #endregion  

        #region ToolTipTypeConverter
        /// <summary>
        /// ComponentConverter for C1SuperTooltip that reports support for child properties, so the
        /// ToolTip property can be expanded in a property grid.
        /// </summary>
        internal class ToolTipTypeConverter : ComponentConverter
        {
            public ToolTipTypeConverter()
                : base(typeof(C1.Win.SuperTooltip.C1SuperTooltip))
            {
            }

            public override bool GetPropertiesSupported(ITypeDescriptorContext context)
            {
                return true;
            }
        }

        #endregion

        #endregion

        #region Fields and Costructor

        /// <summary>
        /// Defaults: 5 blinks per new error and a 250 ms interval between timer ticks.
        /// </summary>
        private const int _defaultBlinksCount = 5;
        private const int _defaultBlinkRate = 250;

        /// <summary>
        /// ThreadStatic, so each thread loads its own copy the first time errorIcon is read.
        /// </summary>
        [ThreadStatic]
        private static Icon s_errorIcon;  // initalized on demand only.

        private C1SuperTooltip _c1SuperTooltip;
        private ContainerControl _parentControl;
        /// <summary>
        /// ArrayList of _ErrorInfo sorted ascending by Id, the control's hash code. Controls that
        /// share a hash code sit next to each other. FindInfo relies on this order.
        /// </summary>
        private ArrayList _errors;
        private object _dataSource;
        private string _dataMember = string.Empty;
        /// <summary>
        /// The first flag makes nested calls to SetDataSourceOrMember return at once. The second
        /// records a change that arrived during initialization and still has to be applied.
        /// </summary>
        private bool _inSetDataSourceOrMember, _delayedSetDataSourceOrMember;
        /// <summary>
        /// True between BeginInit and EndBatching. While it is set, binding resolution is
        /// postponed.
        /// </summary>
        private bool _batching;
        /// <summary>
        /// Binding manager currently wired. It is null when there is no container, no data source
        /// or no BindingContext.
        /// </summary>
        private BindingManagerBase _bindingManager;
        /// <summary>
        /// Created on the first StartBlinking and shared by all icons.
        /// </summary>
        private Timer _timer;
        private int _blinksCount;
        private int _blinkRate;
        private ErrorBlinkStyle _blinkStyle;
        private Icon _icon;
        /// <summary>
        /// Bitmap made from Icon, used by GetImage when no Image is set. The provider owns it and
        /// disposes it when the icon changes or the provider is disposed.
        /// </summary>
        private Image _iconBmp;
        private Image _image;
        private Image _imageHot;
        private object _tagObj;
        private bool _antiphased = true;
        /// <summary>
        /// Shared phase for AlwaysBlink, flipped once per timer tick.
        /// </summary>
        private bool _blinkToggle;

        /// <summary>Initializes a new instance of the C1SuperErrorProvider class.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C1SuperErrorProvider()
        {
            // The license check runs before any state is set up.
            C1.C1Licenser.ValidateLicense(this.GetType());

            _errors = new System.Collections.ArrayList();
            this._blinksCount = _defaultBlinksCount;
            this._blinkRate = _defaultBlinkRate;
            this._blinkStyle = ErrorBlinkStyle.BlinkIfDifferentError;
            // Starts with the shared default icon. ShouldSerializeIcon compares against this same
            // instance.
            this._icon = errorIcon;
            this._iconBmp = this._icon.ToBitmap();
        }


        /// <summary>Initializes a new instance of the  C1SuperErrorProvider class with the given container.</summary>
        /// <param name="container">An <see cref='System.ComponentModel.IContainer'/> to which this <see cref='C1SuperErrorProvider'/> is added.</param>
        public C1SuperErrorProvider(System.ComponentModel.IContainer container) : this()
        {
            // Adding the provider to the container makes the container's Dispose also dispose it.
            container.Add(this);
        }


        /// <summary>Initializes a new instance of the <see cref='C1SuperErrorProvider'/> class.</summary>
        /// <param name="parentControl">A <see cref='System.Windows.Forms.ContainerControl'/> indicating the control that represents the parent window for this  <see cref='C1SuperErrorProvider'/>.</param>
        public C1SuperErrorProvider( System.Windows.Forms.ContainerControl parentControl ) : this()
        {
            _parentControl = parentControl;
            // Binding context changes on the container force the binding manager to be resolved
            // again.
            _parentControl.BindingContextChanged += new EventHandler(OnContainerControlBindingContextChanged);
        }

        /// <summary>
        /// Performs necessary cleanup after Component has been disposed.
        /// </summary>
        /// <param name="disposing">
        /// true if disposing of all resources, otherwise - false (destructor).
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Only the managed path releases resources: timer first, then every icon and control
            // subscription through Clear, then the binding manager's handlers, then the fallback
            // bitmap.
            if (disposing)
            {
                if (_timer != null)
                {
                    _timer.Dispose();
                    _timer = null;
                }
                Clear();
                UnwireDataSource(_bindingManager); // handler removal
                _iconBmp.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the styles and icons of C1SuperErrorProvider according 
        /// to the specified theme.
        /// </summary>
        /// <param name="newTheme">The theme to apply.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ThemeChanged(object newTheme)
        {
            // A null theme leaves the images as they are. Images the theme lacks come back null,
            // which makes GetImage fall back to the next image in its chain.
            if (newTheme == null) return;
            C1.Win.SuperTooltip._ThemeImageProvider themeImageProvider = new C1.Win.SuperTooltip._ThemeImageProvider(newTheme);
            Image image = themeImageProvider.GetImage("C1SuperTooltip\\C1SuperErrorProvider\\Image", null);
            Image imageHot = themeImageProvider.GetImage("C1SuperTooltip\\C1SuperErrorProvider\\ImageHot", null);
            Image = image;
            ImageHot = imageHot;
        }
        #endregion

        #region ISupportInitialize methods
        /// <summary>
        /// Signals the object that initialization is starting.
        /// </summary>
        public void BeginInit()
        {
            // Defers data binding until EndInit. Property setters still store their values
            // meanwhile.
            _batching = true;
        }

        /// <summary>
        /// Signals the object that initialization is complete.
        /// </summary>
        public void EndInit()
        {
            // If the data source is itself still initializing, batching ends only when it raises
            // Initialized. This way the binding manager is requested from an initialized source.
            ISupportInitializeNotification isiNot;

            if ((isiNot = _dataSource as ISupportInitializeNotification) != null && !isiNot.IsInitialized)
            {
                isiNot.Initialized += new EventHandler(OnIsiNotInitialized);
            }
            else
            {
                EndBatching();
            }

        }
        #endregion

        #region IExtenderProvider implementation

        bool IExtenderProvider.CanExtend(object o)
        {
            // Any control except forms and tool strips gets the Error, IconAlignment and
            // IconPadding extender properties.
            return (o is System.Windows.Forms.Control) && !(o is System.Windows.Forms.Form) && !(o is System.Windows.Forms.ToolStrip);
        }

        /// <summary>
        /// Gets the error description string for the specified control.
        /// </summary>
        /// <param name="control">
        /// Control that extends C1SuperErrorProvider.
        /// </param>
        /// <returns>
        /// The error description string for the specified control.
        /// </returns>
        [DefaultValue("")]
        [Localizable(true)]
        [Editor("C1.Win.SuperTooltip.Design.SuperTooltipEditor", typeof(System.Drawing.Design.UITypeEditor))]
        public string GetError(Control control)
        {
            // Read-only lookup that creates no record. A null or unknown control yields an empty
            // string.
            _ErrorInfo info = GetInfo(control);
            return (info != null) ? info.ErrorText : string.Empty;
        }

        /// <summary>
        /// Sets the error description string for the specified control.
        /// </summary>
        /// <param name="control">
        /// Control that extends C1SuperErrorProvider.
        /// </param>
        /// <param name="value">
        /// Error description as popup tooltip text that is displayed when the icon next to the control is hovered.
        /// </param>
        public void SetError(Control control, string value)
        {
            // Creates the record on first use, even for empty text, and throws
            // ArgumentNullException for a null control. Example: SetError(box, "") on a new
            // control inserts a record but shows no icon.
            GetOrUpdateInfo(control).ErrorText = value;
        }

        /// <summary>
        /// Gets the icon alignment setting for the specified control.
        /// </summary>
        /// <param name="control">
        /// Control that extends C1SuperErrorProvider.
        /// </param>
        /// <returns>
        /// The icon alignment for the specified control relative to it.
        /// </returns>
        [DefaultValue(ErrorIconAlignment.MiddleRight)]
        [Localizable(true)]
        public ErrorIconAlignment GetIconAlignment(Control control)
        {
            _ErrorInfo info = GetInfo(control);
            // The fallback matches the record's own default, so reading an unknown control and
            // reading a fresh record agree.
            return (info != null) ? info.IconAlignment : ErrorIconAlignment.MiddleRight;
        }

        /// <summary>
        /// Sets the icon alignment for the specified control.
        /// </summary>
        /// <param name="control">
        /// Control that extends C1SuperErrorProvider.
        /// </param>
        /// <param name="value">
        /// New alignment value.
        /// </param>
        public void SetIconAlignment(Control control, ErrorIconAlignment value)
        {
            // Creates the record if needed, like SetError.
            GetOrUpdateInfo(control).IconAlignment = value;
        }

        /// <summary>
        /// Gets the icon padding for the specified control.
        /// </summary>
        /// <param name="control">
        /// Control that extends C1SuperErrorProvider.
        /// </param>
        /// <returns>
        /// The distance, in pixels, the icon is placed next to the specified control.
        /// </returns>
        [DefaultValue(0)]
        [Localizable(true)]
        public int GetIconPadding(Control control)
        {
            _ErrorInfo info = GetInfo(control);
            // Unknown controls report 0, the same as a fresh record.
            return (info != null) ? info.IconPadding : 0;
        }

        /// <summary>
        /// Sets the icon padding for the specified control.
        /// </summary>
        /// <param name="control">
        /// Control that extends C1SuperErrorProvider.
        /// </param>
        /// <param name="padding">
        /// New padding value, in pixels.
        /// </param>
        public void SetIconPadding(Control control, int padding)
        {
            // Creates the record if needed. The value is stored as given, and GetIconBounds adds
            // it away from the control on the left or right side.
            GetOrUpdateInfo(control).IconPadding = padding;
        }
        #endregion

        #region Misc Properties / Events

        /// <summary>
        /// Gets or sets the associated C1SuperTooltip component used for popup bubble displaying error message.
        /// </summary>
        [DefaultValue(null)]
        [TypeConverter(typeof(ToolTipTypeConverter))]
        [C1Category("Appearance")]
        [C1Description("EP.ToolTip", "The associated C1SuperTooltip component displaying the error description text.")]
        public C1SuperTooltip ToolTip
        {
            // The setter moves the Popup handler to the new tooltip and re-registers the text of
            // each existing icon from the old tooltip to the new one. Records without text or
            // without an icon are skipped, because UpdateError registers them when their icon is
            // made.
            get { return _c1SuperTooltip; }
            set
            {
                C1SuperTooltip current = _c1SuperTooltip;
                if (current != value)
                {
                    if (current != null)
                        current.Popup -= new PopupEventHandler(IconControl_PopupEvent);
                    _c1SuperTooltip = value;
                    if (value != null)
                        _c1SuperTooltip.Popup += new PopupEventHandler(IconControl_PopupEvent);
                    foreach (_ErrorInfo info in _errors)
                    {
                        if (info.ErrorText.Length > 0 && info.IconControl != null)
                        {
                            if (current != null)
                                current.SetToolTip(info.IconControl, null);
                            if (value != null)
                                value.SetToolTip(info.IconControl, info.ErrorText);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the bound data that this component is displaying errors for.
        /// </summary>
        [AttributeProvider(typeof(IListSource))]
        [DefaultValue(null)]
        [C1Category("Data")]
        [C1Description("EP.DataSource", "Specifies the source of data to bind errors against.")]
        public object DataSource
        {
            get
            {
                return _dataSource;
            }
            set
            {
                // When a container and a member are present, the new source is first tried with
                // the current member. If the BindingContext lookup throws ArgumentException, the
                // member is reset to empty so the source binds as a whole list. The lookup result
                // is discarded.
                if (_parentControl != null && value != null &&
                    (!String.IsNullOrEmpty(_dataMember)))
                {
                    try
                    {
                        BindingManagerBase probe = _parentControl.BindingContext[value, _dataMember];
                    }
                    catch (System.ArgumentException)
                    {
                       _dataMember = "";
                    }
                }
                SetDataSourceOrMember(value, _dataMember, false);
            }
        }
        /// <summary>
        /// Gets or sets the specific list within the <see cref='DataSource'/> that it should
        /// display error descriptions for.
        /// </summary>
        [DefaultValue("")]
        [Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
        [C1Category("Data")]
        [C1Description("EP.DataMember", "Specifies the sub-list of data from the DataSource to bind errors against.")]
        public string DataMember
        {
            get
            {
                return _dataMember;
            }
            set
            {
                // Null is stored as empty, matching the default, so the change comparison in
                // SetDataSourceOrMember sees them as equal.
                if (value == null)
                    value = string.Empty;
                SetDataSourceOrMember(_dataSource, value, false);
            }
        }

        /// <summary>
        /// Gets or sets the parent <see cref='System.Windows.Forms.ContainerControl'/> of this <see cref='C1SuperErrorProvider'/> to
        /// which this <see cref='C1SuperErrorProvider'/> may be bound.
        /// </summary>
        [DefaultValue(null)]
        [C1Category("Data")]
        [C1Description("EP.ContainerControl", "The parent control, usually the form, that contains the data-bound controls.")]
        public ContainerControl ContainerControl
        {
            get
            {
                return _parentControl;
            }
            set
            {
                // The BindingContextChanged subscription follows the container. The rebind is
                // forced even if source and member are unchanged, because the binding manager
                // comes from the container's BindingContext.
                if (_parentControl != value)
                {
                    if (_parentControl != null) _parentControl.BindingContextChanged -= new EventHandler(OnContainerControlBindingContextChanged);
                    _parentControl = value;
                    if (_parentControl != null) _parentControl.BindingContextChanged += new EventHandler(OnContainerControlBindingContextChanged);
                    SetDataSourceOrMember(DataSource, DataMember, true);
                }
            }
        }

        /// <summary>
        /// When overridden in a derived class, gets or sets the site of the <see cref='System.Windows.Forms.Control'/>.
        /// </summary>
        public override System.ComponentModel.ISite Site
        {
            // In a designer, the root component becomes ContainerControl automatically when it is
            // a ContainerControl.
            set
            {
                base.Site = value;
                if (value != null)
                {
                    IDesignerHost host = value.GetService(typeof(IDesignerHost)) as IDesignerHost;
                    if (host != null)
                    {
                        IComponent root = host.RootComponent;
                        if (root is ContainerControl)
                        {
                            ContainerControl = (ContainerControl)root;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the icon used to indicate an error.
        /// </summary>
        [Localizable(true)]
        [C1Category("Appearance")]
        [C1Description("EP.Icon", "The icon used to indicate an error (if Image is not specified).")]
        public Icon Icon
        {
            get
            {
                return this._icon;
            }
            // Null throws and the same instance returns early. Otherwise the old bitmap is
            // disposed and a new one is made from a 16x16 version of the icon, whose temporary
            // Icon is disposed after conversion. Icons are refreshed only when no Image is set,
            // since Image takes precedence in GetImage.
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                if ((this._icon == value))
                    return;
                this._iconBmp.Dispose();
                this._icon = value;
                Icon _icon = new System.Drawing.Icon(value, 16, 16);
                this._iconBmp = _icon.ToBitmap();
                _icon.Dispose();
                if (_image == null)
                    UpdatePosAndVisAll(false);
            }
        }

        /// <summary>
        /// Determines whether to persist the Icon property.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeIcon()
        {
            // Compares by reference with the shared default, so only an assigned different
            // instance is persisted. ResetIcon assigns that same default back.
            return !(this.Icon == errorIcon);
        }
        /// <summary>
        /// Resets Icon to its default value.
        /// </summary>
        protected void ResetIcon()
        {
            this.Icon = errorIcon;
        }

        /// <summary>
        /// Gets or sets the image used to indicate an error.
        /// </summary>
        [DefaultValue(null)]
        [Localizable(true)]
        [C1Category("Appearance")]
        [C1Description("EP.Image", "The small image (usually 16x16) used to indicate an error instead of the Icon.")]
        public Image Image
        {
            get
            {
                return this._image;
            }
            set
            {
                // Every icon is repositioned and repainted, since the new image may differ in
                // size.
                if (this._image != value)
                {
                    this._image = value;
                    UpdatePosAndVisAll(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the hot image used to indicate an error when mouse is over the icon.
        /// </summary>
        [DefaultValue(null)]
        [Localizable(true)]
        [C1Category("Appearance")]
        [C1Description("EP.ImageHot", "The image that appears next to a control when the mouse hovers over the error icon.")]
        public Image ImageHot
        {
            get
            {
                return this._imageHot;
            }
            // Nothing is refreshed here. OnPaint and GetIconBounds read the value on the next
            // repaint or mouse enter.
            set
            {
                this._imageHot = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether error icons should blink in different phases for
        /// different controls, or "antiphased". Even if this property is set to false, blink may look
        /// antiphased if different controls were created at different moments.
        /// </summary>
        [DefaultValue(true)]
        [C1Category("Behavior")]
        [C1Description("EP.Antiphased", "Indicates whether the error icon should blink in different phase for various controls.")]
        public bool Antiphased
        {
            // Read by each icon's Antiphased getter, so a change applies from the next update.
            get { return _antiphased; }
            set { _antiphased = value; }
        }

        /// <summary>
        /// Gets or sets the maximum number of icon blinks when a new error text is set for the control,
        /// and BlinkIfDifferentError blink style is in use.
        /// </summary>
        [DefaultValue(_defaultBlinksCount)]
        [C1Category("Behavior")]
        [C1Description("EP.BlinkCount", "The number of icon blinks when a new error text is set for the control.")]
        public int BlinkCount
        {
            get
            {
                return _blinksCount;
            }
            set
            {
                // Zero or negative counts throw. The value only affects countdowns started after
                // the change.
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("BlinkCount", value, C1.Win.SuperTooltip.Localization.DesignStrings.Errors.BadBlinkCount);
                }
                _blinksCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the rate in milliseconds at which the Error icon blinks when either
        /// AlwaysBlink or BlinkIfDifferentError blink style is in use.
        /// If it is set to zero, BlinkStyle is overriden to ErrorBlinkStyle.NeverBlink.
        /// </summary>
        [DefaultValue(_defaultBlinkRate)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [C1Category("Behavior")]
        [C1Description("EP.BlinkRate", "The rate in milliseconds at which the error icon blinks.")]
        public int BlinkRate
        {
            get
            {
                return _blinkRate;
            }
            set
            {
                // Negative values throw. Zero forces NeverBlink through BlinkStyle. A running
                // timer takes the new interval at once, otherwise StartBlinking applies it when it
                // next starts.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("BlinkRate", value, C1.Win.SuperTooltip.Localization.DesignStrings.Errors.BadBlinkRate);
                }
                if (_blinkRate != value)
                {
                    _blinkRate = value;
                    if (_blinkRate == 0)
                        this.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                    else if (_timer != null && _timer.Enabled)
                    {
                        _timer.Interval = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets value that determines whether Error Icon should blink when Error description text
        /// is set, blink always, or never blink.
        /// </summary>
        [DefaultValue(ErrorBlinkStyle.BlinkIfDifferentError)]
        [C1Category("Behavior")]
        [C1Description("EP.BlinkStyle", "Controls whether the error icon blinks when an error is set.")]
        public ErrorBlinkStyle BlinkStyle
        {
            get
            {
                // While the rate is zero, NeverBlink is reported regardless of the stored style.
                if (_blinkRate == 0)
                    return ErrorBlinkStyle.NeverBlink;
                return _blinkStyle;
            }
            set
            {
                // A zero rate stores NeverBlink, as BlinkRate does, so no timer starts with a
                // zero interval.
                if (_blinkRate == 0)
                    value = ErrorBlinkStyle.NeverBlink;
                // Entering AlwaysBlink resets the shared phase and starts the timer. Leaving
                // AlwaysBlink stops the timer, which redraws every icon. A switch to
                // BlinkIfDifferentError starts no timer here; UpdateError does that for new
                // errors.
                ErrorBlinkStyle current = _blinkStyle;
                if (current != value)
                {
                    _blinkStyle = value;
                    if (value == ErrorBlinkStyle.AlwaysBlink)
                    {
                        _blinkToggle = true;
                        StartBlinking();
                    }
                    else if ( current == ErrorBlinkStyle.AlwaysBlink )
                        StopBlinking();
                }
            }
        }

        /// <summary>
        /// Gets or sets user-defined data associated with the component.
        /// </summary>
        [Bindable(true)]
        [C1Category("Data")]
        [C1Description("EP.Tag", "Used-defined data associated with the component.")]
        [Localizable(false)]
        [DefaultValue(null)]
        [TypeConverter(typeof(StringConverter))]
        public object Tag
        {
            get
            {
                return _tagObj;
            }
            set
            {
                // Stored only and never read by the provider.
                _tagObj = value;
            }
        }

        /// <summary>
        /// Occurs, when the error icon is clicked by the mouse.
        /// </summary>
        [C1Category("Action")]
        [C1Description("EP.IconClick", "Occurs when the error icon is clicked by the mouse.")]
        public event IconClickEventHandler IconClick;

        /// <summary>
        /// Raises the <see cref='IconClick'/> event.
        /// </summary>
        /// <param name="e">An <see cref='IconClickEventArgs'/> that contains the event data.</param>
        protected virtual void OnIconClick(IconClickEventArgs e)
        {
            // Raised by the icon control's mouse click handler.
            if ( IconClick != null )
                 IconClick(this, e);
        }

        /// <summary>
        /// Occurs, when the error icon is clicked 2 or more times.
        /// </summary>
        [C1Category("Action")]
        [C1Description("EP.IconDoubleClick", "Occurs when the error icon is clicked two or more times.")]
        public event IconClickEventHandler IconDoubleClick;

        /// <summary>
        /// Raises the <see cref='IconDoubleClick'/> event.
        /// </summary>
        /// <param name="e">An <see cref='IconClickEventArgs'/> that contains the event data.</param>
        protected virtual void OnIconDoubleClick(IconClickEventArgs e)
        {
            // Raised by the icon control's double-click handler. Per its description, this covers
            // two or more clicks.
            if (IconDoubleClick != null)
                IconDoubleClick(this, e);
        }

        #endregion

        #region Misc Methods
        /// <summary>
        /// Shows about box.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ShowAboutBox()
        {
            // Delegates to the licenser for this component's type.
            C1.C1Licenser.AboutBox(this.GetType());
        }

        /// <summary>
        /// Binds the specified data source and data path to a collection of controls on the form
        /// that have corresponding extended properties.
        /// </summary>
        /// <param name="newDataSource">
        /// The new data source to bind.
        /// </param>
        /// <param name="newDataMember">
        /// The new data member to bind.
        /// </param>
        public void BindToDataAndErrors( object newDataSource, string newDataMember )
        {
            // Sets both values in one step. The change is not forced, so passing the current pair
            // does nothing.
            SetDataSourceOrMember(newDataSource, newDataMember, false);
        }
        /// <summary>
        /// Forces the C1SuperErrorProvider to check all items in the data source for errors
        /// and refresh the error symbols for each control on the form bound to the data.
        /// </summary>
        public void UpdateBinding()
        {
            // Re-queries the current item of the wired manager. It does nothing without a manager
            // or with an empty list.
            UpdateBinding(_bindingManager, EventArgs.Empty);
        }

        /// <summary>
        /// Clears all error descriptions for all controls.
        /// </summary>
        public void Clear()
        {
            // The timer is stopped first, because StopBlinking repaints icons that are still in
            // the list. Then each record disposes its icon and unhooks its control, and the list
            // is emptied.
            StopBlinking();
            foreach (object info in _errors)
                ((_ErrorInfo)info).CleanupInstance();
            _errors.Clear();
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Unsubscribes from the data source and ends batching, which applies any postponed binding
        /// change.
        /// </summary>
        private void OnIsiNotInitialized(object sender, EventArgs e)
        {
            ISupportInitializeNotification isiNot;

            if ((isiNot = DataSource as ISupportInitializeNotification) != null)
            {
                isiNot.Initialized -= new EventHandler(OnIsiNotInitialized);
            }

            EndBatching();
        }

        /// <summary>
        /// Adding or removing bindings changes which controls and fields are checked, so errors are
        /// recomputed.
        /// </summary>
        private void OnCurrencyManagerListChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
        {
            UpdateBinding(_bindingManager, e);
        }

        private void OnCurrencyManagerBindingComplete(object sender, BindingCompleteEventArgs e)
        {
            
            // Each completed binding operation pushes that binding's own error text into its
            // control. A null text becomes empty, which clears the icon.
            Binding binding = e.Binding;
                if (binding != null)
                {
                    Control ctl = binding.Control;
                    if (ctl != null)
                    {
                            SetError(ctl, (e.ErrorText == null) ? string.Empty : e.ErrorText);
                    }
                }
        }

        /// <summary>
        /// The arguments are ignored, and the wired manager's current item is used instead. Nothing
        /// happens without a manager, with an empty list, or when the current item does not
        /// implement IDataErrorInfo. All countdowns are zeroed first; SetError then restarts them
        /// only for controls whose text changes, so unchanged errors stop blinking.
        /// </summary>
        private void UpdateBinding(object source, System.EventArgs e)
        {
            if (_bindingManager == null || _bindingManager.Count == 0)
                return; //There is no data to provide an error against

            IDataErrorInfo dataErrors = _bindingManager.Current as IDataErrorInfo;

            if (dataErrors != null)
            {
                BindingsCollection boundItems;

                foreach (object info in _errors)
                        ((_ErrorInfo)info).BlinksLeft = 0;

                boundItems = _bindingManager.Bindings;
                int boundObjectsCount = boundItems.Count;
                Hashtable errorList = new Hashtable(boundObjectsCount);
        
                for (int i = 0; i < boundObjectsCount; ++i)
                {
                    Binding binding = boundItems[i];
                    Control ctl = binding.Control;
                    if (ctl != null)
                    {
                        // The per-field error comes from the IDataErrorInfo indexer, with the
                        // binding's field name as the key.
                        string text = dataErrors[binding.BindingMemberInfo.BindingField];
                        if (text == null) text = string.Empty;

                        // Concatenates errors for each bound item using a newline character.
                        string boundErrors = string.Empty;
                        // A control bound to several fields gets one combined text. Example:
                        // fields A and B on one control with errors "x" and "y" give "x\r\ny".
                        if (errorList.Contains(ctl))
                        {
                            boundErrors = (string)errorList[ctl];
                        }
                        if (boundErrors.Length == 0)
                        {
                            boundErrors = text;
                        }
                        else
                        {
                            boundErrors = boundErrors + "\r\n" + text;
                        }
                        errorList[ctl] = boundErrors;
                    }
                }
                // Only controls found in the bindings are updated. Other records keep their text.
                foreach (DictionaryEntry item in errorList)
                {
                    SetError((System.Windows.Forms.Control)item.Key, (string)item.Value);
                }
            }
        }

        private void OnCurrencyManagerCurrentItemChanged(object sender, System.Windows.Forms.ItemChangedEventArgs e)
        {
            BindingsCollection boundItems = _bindingManager.Bindings;
            int boundObjectsCount = boundItems.Count;

            // Index -1 with an empty list means there is no current item. UpdateBinding would
            // return early in that case, so each bound control's error is cleared explicitly here.
            if ((e.Index == -1) && (_bindingManager.Count == 0))
            {
                for (int i = 0; i < boundObjectsCount; ++i)
                {
                    if (boundItems[i].Control != null)
                    {
                        SetError(boundItems[i].Control, string.Empty);
                    }
                }
            }
            else
                UpdateBinding(sender, e);
        }


        void OnContainerControlBindingContextChanged(object sender, EventArgs e)
        {
            // Forced, so the manager is fetched from the new context even though source and member
            // are unchanged.
            SetDataSourceOrMember(_dataSource, _dataMember, true);
        }

        private void OnTimer(Object source, EventArgs e)
        {
            // Stop blinking timer, if error icons do not need to blink anymore.
            if (_timer != null)
            {
                // Outside AlwaysBlink, the timer stops once no record has blinks left. This tick
                // still updates the icons, and with a countdown of 0 they end drawn.
                if (BlinkStyle != ErrorBlinkStyle.AlwaysBlink)
                {
                    ArrayList items = _errors;
                    int n = items.Count;
                    bool blinkOn = false;
                    for (int i = 0; i < n; ++i)
                    {
                        if (((_ErrorInfo)items[i]).BlinksLeft > 0)
                        {
                            blinkOn = true;
                            break;
                        }
                    }
                    if (!blinkOn)
                        _timer.Stop();
                }
                // Ticks use hideOnly true, which advances the countdowns and skips hovered icons.
                // The shared phase is flipped after the icons have read it.
                UpdatePosAndVisAll(true);
                _blinkToggle = !_blinkToggle;
            }
        }

        void IconControl_PopupEvent(object sender, PopupEventArgs e)
        {
            // Linear search for the record whose icon raised the popup. Marking it hovered stops
            // that error's blinking on the next update.
            Control control = e.Control;
            foreach (_ErrorInfo info in _errors)
            {
                if (info.IconControl == control)
                {
                    info.MouseHovered = true;
                    return;
                }
            }
        }

        #endregion

        #region Implementation details

        /// <summary>
        /// Lazily loads the "Error.ico" resource stored alongside this type. It serves as the
        /// default Icon and as the reference for ShouldSerializeIcon.
        /// </summary>
        private static Icon errorIcon
        {
            get
            {
                if (C1SuperErrorProvider.s_errorIcon == null)
                {
                    lock (typeof(C1SuperErrorProvider))
                    {
                        if (C1SuperErrorProvider.s_errorIcon == null)
                        {
                            C1SuperErrorProvider.s_errorIcon = new Icon(typeof(C1SuperErrorProvider), "Error.ico");
                        }
                    }
                }
                return C1SuperErrorProvider.s_errorIcon;
            }
        }
        /// <summary>
        /// Read by icons under AlwaysBlink and flipped by OnTimer.
        /// </summary>
        internal bool BlinkToggle
        {
            get { return _blinkToggle; }
            set { _blinkToggle = value; }
        }

        /// <summary>
        /// Fallback chain: the hot image when asked for, then Image, then the bitmap made from
        /// Icon. Example: hot true, ImageHot null and Image set returns Image.
        /// </summary>
        internal Image GetImage(bool hot)
        {
            Image bmp = null;
            if ( hot )
                bmp = _imageHot;
            if ( bmp == null )
                bmp = _image;
            if ( bmp == null )
                bmp = _iconBmp;
            return bmp;
        }

        bool _toggleImage = false;
        /// <summary>
        /// Flips and returns the new value, so successive calls give true, false, true and so on,
        /// shared by all records.
        /// </summary>
        internal bool ToggleBlinkPhase()
        {
            return (_toggleImage = !_toggleImage);
        }


        /// <summary>
        /// Returns null for a null control instead of throwing, and never inserts.
        /// </summary>
        _ErrorInfo GetInfo(System.Windows.Forms.Control ctl)
        {
            if (ctl != null)
            {
                int index = 0;   // will be filled by FindInfo
                return FindInfo(ctl, ctl.GetHashCode(), out index);
            }
            return null;
        }

        /// <summary>
        /// A missing record is inserted at the index FindInfo returns, which keeps the list sorted
        /// by hash code.
        /// </summary>
        _ErrorInfo GetOrUpdateInfo(System.Windows.Forms.Control ctl)
        {
            if (ctl == null)
                throw new ArgumentNullException("control");
            int hashCode = ctl.GetHashCode();
            int index = 0;  // will be filled by FindInfo
            _ErrorInfo info = FindInfo(ctl, hashCode, out index);
            if (info == null)
            {
                info = new _ErrorInfo(this, ctl, hashCode);
                this._errors.Insert(index, info);
            }
            return info;
        }

        /// <summary>
        /// Searches with the stored Id rather than a fresh hash code, so the record is found under
        /// the key it was inserted with.
        /// </summary>
        internal void RemoveInfo( _ErrorInfo info )
        {
            int index = 0;  // will be filled by FindInfo
            if (FindInfo(info.Control, info.Id, out index) != null)
                this._errors.RemoveAt(index);
        }

        /// <summary>
        /// Binary search on Id, then a scan over the run of equal Ids comparing control references,
        /// since different controls may share a hash code. It returns the record and its index, or
        /// null and the insertion index. Example: Ids [3,9] searched with 5 end with low=1, so a
        /// new record goes between them.
        /// </summary>
        _ErrorInfo FindInfo(System.Windows.Forms.Control ctl, int hashCode, out int index)
        {
            ArrayList items = _errors;
            int itemsSize = items.Count;

            _ErrorInfo errorInfo = null;
            int low = 0, high = itemsSize - 1;
            int hi = 0;

            // Do a binary search to find the _ErrorInfo with the matching HashCode
            while (low <= high)
            {
                // Midpoint of the current range; the shift by one halves the sum.
                hi = (low + high) >> 1;
                errorInfo = items[hi] as _ErrorInfo;
                if (hashCode < errorInfo.Id)
                {
                    high = hi - 1;
                }
                else if (hashCode > errorInfo.Id)
                {
                    low = hi + 1;
                }
                else
                {
                    // On a hash match, low marks the hit and high stays at or above it, so the run
                    // scan below executes.
                    low = hi;
                    break;
                }
            }

            // If the low value is less than the high value, there may be
            // multiple items in the list with the same HashCode.
            if (low <= high)
            {
                // The leftward loop checks the hit, then walks down while Ids stay equal. The
                // rightward loop then starts just past the hit.
                high = low + 1;
                for (;;)
                {
                    if (errorInfo.Control == ctl)
                    {
                        index = low;
                        return errorInfo;
                    }
                    --low;
                    if (low < 0)
                        break;
                    errorInfo = items[low] as _ErrorInfo;
                    if (errorInfo.Id != hashCode)
                        break;
                }
                while (high < itemsSize)
                {
                    errorInfo = items[high] as _ErrorInfo;
                    if (errorInfo.Id != hashCode)
                        break;
                    if (errorInfo.Control == ctl)
                    {
                        index = high;
                        return errorInfo;
                    }
                    ++high;
                }
                // No matching control in the run, so the insertion point is just after it.
                // Example: Ids [3,7,7,9] and a new control with hash 7 hit index 1, fail at 1 and
                // 2, stop at 9, giving index 3.
                low = high;
            }

            // Did not find a match, so lower contains the insertion point.
            index = low;
            return null;
        }

        void EndBatching()
        {
            // Cleared before rebinding, so SetDataSourceOrMember does not postpone again.
            _batching = false;
            if (_delayedSetDataSourceOrMember)
            {
                _delayedSetDataSourceOrMember = false;
                // Forced, because the stored values were already updated during batching and would
                // otherwise compare as unchanged.
                SetDataSourceOrMember(_dataSource, _dataMember, true);
            }
        }

        void SetDataSourceOrMember(object newDataSource, string newDataMember, bool forceChanged)
        {
            // A nested call during resolution returns without effect. The finally block resets the
            // flag, including on the early return while batching.
            if (_inSetDataSourceOrMember)
                return;
            _inSetDataSourceOrMember = true;
            try
            {
                if (_dataSource != newDataSource || _dataMember != newDataMember || forceChanged)
                {
                    // The values are stored even while batching, so the getters and the later
                    // forced rebind see them.
                    _dataSource = newDataSource;
                    _dataMember = newDataMember;

                    // Postpone binding resolution until component stops batching its properties by calling EndInit().
                    if (_batching)
                    {
                        _delayedSetDataSourceOrMember = true;
                        return;
                    }
                    // The old manager is unhooked before the new one is looked up, so its events
                    // stop first.
                    UnwireDataSource(_bindingManager);
                    if (_parentControl != null && _dataSource != null &&
                        _parentControl.BindingContext != null )
                    {
                        _bindingManager = _parentControl.BindingContext[_dataSource, _dataMember];
                    }
                    else
                        _bindingManager = null;
                    // Wiring also computes the errors for the current item immediately.
                    WireDataSource(_bindingManager);
                }
            }
            finally
            {
                _inSetDataSourceOrMember = false;
            }
        }

        /// <summary>
        /// Mirror of WireDataSource; a null manager is ignored.
        /// </summary>
        private void UnwireDataSource( BindingManagerBase bindingManager )
        {
            if (bindingManager != null)
            {
                bindingManager.CurrentChanged -= new EventHandler(UpdateBinding);
                bindingManager.BindingComplete -= new BindingCompleteEventHandler(OnCurrencyManagerBindingComplete);
                if ( bindingManager is CurrencyManager )
                {   // attach to more events specific for CurrencyManager
                    CurrencyManager cm = (CurrencyManager)bindingManager;
                    cm.ItemChanged -= new ItemChangedEventHandler(OnCurrencyManagerCurrentItemChanged);
                    cm.Bindings.CollectionChanged -= new CollectionChangeEventHandler(OnCurrencyManagerListChanged);
                }
            }
        }

        private void WireDataSource( BindingManagerBase bindingManager )
        {
            if (bindingManager != null)
            {
                // UpdateBinding matches the EventHandler signature, so current-item changes
                // recompute errors directly.
                bindingManager.CurrentChanged += new EventHandler(UpdateBinding);
                bindingManager.BindingComplete += new BindingCompleteEventHandler(OnCurrencyManagerBindingComplete);
                if ( bindingManager is CurrencyManager )
                {   // attach to more events specific for CurrencyManager
                    // CurrencyManager also reports item changes and changes to its binding
                    // collection.
                    CurrencyManager cm = (CurrencyManager)bindingManager;
                    cm.ItemChanged += new ItemChangedEventHandler(OnCurrencyManagerCurrentItemChanged);
                    cm.Bindings.CollectionChanged += new CollectionChangeEventHandler(OnCurrencyManagerListChanged);
                }
                // Determine hot errors right now.
                 UpdateBinding(_bindingManager, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The timer is created lazily. Its interval is taken from BlinkRate only when the timer is
        /// started, and the BlinkRate setter updates a running timer.
        /// </summary>
        internal void StartBlinking()
        {
            if (_timer == null)
            {
                _timer = new Timer();
                _timer.Tick += new EventHandler(OnTimer);
            }
            if (!_timer.Enabled)
            {
                _timer.Interval = _blinkRate;
                _timer.Enabled = true;
            }
        }

        internal void StopBlinking()
        {
            // A missing or stopped timer means nothing to do. Otherwise every icon is redrawn
            // outside the tick path, which resets toggle to visible before the style rules apply.
            if (_timer != null && _timer.Enabled)
            {
                _timer.Enabled = false;
                UpdatePosAndVisAll(false);
            }
        }

        /// <summary>
        /// True comes from timer ticks and advances the blink state. False is used for layout,
        /// image and style changes.
        /// </summary>
        internal void UpdatePosAndVisAll( bool hideOnly )
        {
            foreach (_ErrorInfo info in _errors)
                info.UpdatePositionAndVisibility(hideOnly);
        }
        #endregion
    }
    #endregion
}
