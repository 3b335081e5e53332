using C1.Win.SuperTooltip;
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using C1.Win.Command.Localization;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace C1.Win.Command
{
    /// <summary>
    /// Cretes main menu of a form. 
    /// </summary>
    [DesignerCategory("Form")]
    [ToolboxItem(true)]
    [Designer("C1.Win.Command.Design.C1MainMenuDesigner")]
    [ToolboxBitmap(typeof(C1MainMenu), "C1MainMenu.png")]
    [LicenseProvider(typeof(DockingTabLicenseProvider))]
    [C1Description("C1MainMenu", "Creates main menu of a form.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style","IDE1006")]
    public class C1MainMenu : Control, IBarInternal, IC1CommandBar, IC1StyledControl, ISupportSuperTooltip, C1.Win.Themes.Shared.IC1ThemeControl, IDockingTabSettings
    {
        //members for IBarInternal implementation
        private C1CommandHolder _commandHolder;
        private C1VisibleLinks _visibleLinks;
        private C1CommandLinks _commandLinks;
        private VisualStyleDescriptor _styleDescriptor;
        private MainMenuAddIn _barAddIn;
        private Control _form;

        /// <summary>
        /// True only after a non-null Font has been assigned.
        /// </summary>
        private bool _ownFont;
        /// <summary>
        /// Color.Empty means unset, so the getters fall back to the descriptor or system defaults.
        /// </summary>
        private Color _foreHiColor = Color.Empty;
        private Color _backHiColor = Color.Empty;

        // Members for MDI functionality: begin
        private bool _canMerge = true;
        private MdiMenuHelper _mdi;
        private bool _closeMoreOnItemClick = true;
        private bool _backImageInImageBar;

        // Members for MDI functionality: end

        private bool _hideFirstDelimiter;
        /// <summary>
        /// Null means the value is inherited from the command holder.
        /// </summary>
        private bool? _showToolTips;
        private C1SuperTooltipBase _superTooltip;
        private IntPtr _handle = IntPtr.Zero;
        private Color _backColor = Color.Empty;
        private bool _filterAccessKeys = true;
        private EventHandler _wrapChangedEvent;
        private EventHandler _showToolTipsChangedEvent;
        private EventHandler _canMergeChangedEvent;
        private EventHandler _backHiColorChangedEvent;
        private EventHandler _foreHiColorChangedEvent;
        private CommandLinkEventHandler _currentLinkChangedEvent;
        private MeasureLinkEventHandler _measureLinkEvent;
        private DrawLinkEventHandler _drawLinkEvent;
        private DrawBarEventHandler _drawBarEvent;
        private LayoutLinkEventHandler _layoutLinkEvent;

        /// <summary>
        /// Theme state: the last font taken from the theme and the last item padding the theme
        /// applied to links.
        /// </summary>
        bool _useThemes;
        MappedSettings _themeProxy;
        Font _themedFont;
        Padding _itemsPadding;

        public C1MainMenu()
        {
            // Only the public constructor runs TypeGuard.Initialize; the internal overload skips
            // it.
            TypeGuard.Initialize(typeof(C1MainMenu));
            Init();
        }

        /// <summary>
        /// The parameter is not read; it only gives this constructor a signature distinct from the
        /// public one.
        /// </summary>
        internal C1MainMenu(bool dummy)
        {
            Init();
        }

        private void Init()
        {
            DoubleBuffered = true;

            
            // The add-in and both link collections must exist before the style descriptor is
            // recreated, because that step clears the suppressed state through CommandLinks.
            _barAddIn = new MainMenuAddIn(this);
            _visibleLinks = new C1VisibleLinks(this);
            _commandLinks = new C1CommandLinks(this);
            ((IC1StyledControl)this).RecreateStyleDescriptor();

            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // The base property is set directly because the public Dock hides it with a setter
            // that does nothing; the menu is always docked to the top.
            base.Dock = DockStyle.Top;
            base.TabStop = false;
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(_styleDescriptor != null)
                {
                    _styleDescriptor.Dispose();
                }
                _styleDescriptor = null;
            }
            // Handlers are detached on both dispose paths so the form's events no longer hold a
            // reference to this menu.
            RegisterMasterHandlers(false);
            // When this menu is on the open command stack, all pop-ups are closed before the
            // control goes away, so no dropdown outlives it.
            if(C1CommandStack.CurrentStack.Contains(this))
            {
                BarAddIn.PopDownAll(false);
            }
            
            base.Dispose( disposing );
        }

        /// <summary>
        /// Attaches to the form's Resize and Layout events. Callers detach first with
        /// RegisterMasterHandlers(false); a second attach would run the layout twice per event.
        /// </summary>
        private void RegisterMasterHandlers()
        {
            _form.Resize += new EventHandler(OnTopFormSizeChanged);
            _form.Layout += new LayoutEventHandler(OnTopFormLayout);
        }

        /// <summary>
        /// Detaches both handlers from the current form, if there is one, and then forgets the
        /// form, whatever the argument is. Removing with a new delegate instance works because
        /// delegates compare by target and method.
        /// </summary>
        private void RegisterMasterHandlers(bool register)
        {
            if(_form != null)
            {
                _form.Resize -= new EventHandler(OnTopFormSizeChanged);
                _form.Layout -= new LayoutEventHandler(OnTopFormLayout);
            }
            _form = null;
        }

        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new MainMenuAccessibleObject(this);
        }

        /// <summary>
        /// This property is obsoleted and will not work as you expect.
        /// Use <see cref="C1AccessKeyFilter"/> extender instead.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool FilterAccessKeys
        {
            get
            {
                return _filterAccessKeys;
            }
            set
            {
                _filterAccessKeys = value;
            }
        }

        #region IBarInternal implementation

        C1VisibleLinks IBarInternal.VisibleLinks => _visibleLinks;
        C1VisibleLinks IBarInternal.MoreLinks => _barAddIn.MoreMenuVisibleLinks;

        void IBarInternal.ClearExtension() => _barAddIn.ResetMoreMenu();

        Control IC1StyledControl.Control => this;

        bool IC1CommandBar.BarLikeMenu => false;

        C1CommandHolder IBarInternal.CommandHolder => _commandHolder;

        Font IC1StyledControl.Font => Font;

        Color IC1StyledControl.ForeColor => ForeColor;

        Color IC1StyledControl.BackColor => BackColor;

        Color IC1StyledControl.BackHiColor => BackHiColor;

        Color IC1StyledControl.ForeHiColor => ForeHiColor;

        ISite IBarInternal.Site => this.Site;

        /// <summary>
        /// At run time nothing is done until a holder is assigned. Layout exceptions are swallowed,
        /// so a refresh never throws into the caller.
        /// </summary>
        void IBarInternal.Refresh()
        {
            if (CommandHolder == null && !DesignMode)
                return;
            try
            {
                _barAddIn.OnLayout();
                Invalidate();
            }
            catch
            {
            }
        }

        void IBarInternal.Invalidate() => Invalidate();

        void IBarInternal.Invalidate(Rectangle rect) => Invalidate(rect);

        void IBarInternal.PopUp(IBarInternal barLink, C1CommandLink commandLink)
        {
            if (_barAddIn != null)
                _barAddIn.OnPopUp(barLink, commandLink);
        }

        void IBarInternal.PopDown(bool disposeForm)
        {
            if (_barAddIn != null)
                _barAddIn.OnPopDown(disposeForm);
        }

        /// <summary>
        /// The form is resolved again lazily when it is unset or disposed, and the handlers are
        /// re-hooked on the new one. If _form holds a control that is not a Form, this returns null
        /// while MasterParent still returns that control.
        /// </summary>
        Form IBarInternal.MasterForm
        {
            get
            {
                if (_form == null || _form.IsDisposed)
                {
                    RegisterMasterHandlers(false);
                    _form = FindForm();
                    if (_form != null)
                        RegisterMasterHandlers();
                }
                return _form as Form;
            }
            set
            {
                // Handlers are rewired only when the form actually changes, so assigning the same
                // form twice does not attach them twice.
                if (_form != value)
                {
                    RegisterMasterHandlers(false);
                    _form = value;
                    if (_form != null)
                        RegisterMasterHandlers();
                }
            }
        }

        Control IBarInternal.MasterParent => _form;

        void IBarInternal.SetHolderAndMasterForm(C1CommandHolder holder, Form form)
        {
            this.CommandHolder = holder;
            ((IBarInternal)this).MasterForm = form;
        }

        Form IBarInternal.MenuForm => null;

        /// <summary>
        /// Returns the nearest ancestor implementing IContainerControl, or null when the menu has
        /// no such ancestor.
        /// </summary>
        IContainerControl IBarInternal.ActivationMaster
        {
            get
            {
                Control parent = this.Parent;
                while (parent != null)
                {
                    if (parent is IContainerControl)
                        return (parent as IContainerControl);
                    parent = parent.Parent;
                }
                return null;
            }
        }

        bool IBarInternal.ContainsScreenPoint(Point pt) => ClientRectangle.Contains(PointToClient(pt));

        /// <summary>
        /// On return, control is the first child in Controls order that contains the point. It is
        /// null when the point is outside the bar or over no child.
        /// </summary>
        bool IBarInternal.ContainsScreenPoint(Point screenPoint, out Control control)
        {
            var contains = ClientRectangle.Contains(PointToClient(screenPoint));
            control = null;
            if (contains)
            {
                foreach (Control innerControl in Controls)
                {
                    if (innerControl.ClientRectangle.Contains(innerControl.PointToClient(screenPoint)))
                    {
                        control = innerControl;
                        break;
                    }
                }
            }
            return contains;
        }

        VisualStyleDescriptor IC1StyledControl.StyleDescriptor => _styleDescriptor;

        void IC1StyledControl.StyleDescriptorChanged() => Invalidate();

        BarAddIn IBarInternal.BarAddIn => _barAddIn;

        IBarInternal IBarInternal.ParentBar => null;

        IBarInternal IBarInternal.TopBar => this;

        C1CommandLink IBarInternal.ParentLink => null;

        /// <summary>
        /// Null entries in the collection are skipped.
        /// </summary>
        void IBarInternal.QueryCommandsStatus()
        {
            foreach (C1CommandLink l in CommandLinks)
            {
                if (l != null)
                    l.Command.StateQuery();
            }
        }

        bool IBarInternal.DesignMode => DesignMode;
        AccessibleObject IBarInternal.AccessibleObject => AccessibilityObject;

        bool IBarInternal.CustomizeMode
        {
            get
            {
                return _barAddIn.CustMode;
            }
            set
            {
                _barAddIn.CustMode = value;
                Refresh();
            }
        }

        bool IBarInternal.AllowDragDrop
        {
            get { return _barAddIn.CustMode; }
        }

        void IBarInternal.OnMeasureLink(object sender, MeasureLinkEventArgs e)
        {
            if (_measureLinkEvent != null)
                _measureLinkEvent(sender, e);
        }

        void IBarInternal.OnDrawLink(object sender, DrawLinkEventArgs e)
        {
            if (_drawLinkEvent != null)
                _drawLinkEvent(sender, e);
        }

        void IBarInternal.OnDrawBar(object sender, DrawBarEventArgs e)
        {
            if (_drawBarEvent != null)
                _drawBarEvent(sender, e);
        }

        void IBarInternal.OnLayoutLink(object sender, LayoutLinkEventArgs e)
        {
            if (_layoutLinkEvent != null)
                _layoutLinkEvent(sender, e);
        }

        /// <summary>
        /// Always false; the setter ignores the value.
        /// </summary>
        bool IBarInternal.HideNonRecentLinks
        {
            get { return false; }
            set { }
        }

        
        /// <summary>
        /// The suppressed state of every link is cleared before the descriptor is replaced, and the
        /// old descriptor is disposed before the new one is created and reset.
        /// </summary>
        void IC1StyledControl.RecreateStyleDescriptor()
        {
            ((IBarInternal)this).CommandLinks.SetAllSuppressed(false);
            if(_styleDescriptor != null)
            {
                _styleDescriptor.Dispose();
            }
            _styleDescriptor = VisualStyleDescriptor.CreateStyleDescriptor(this);
            _styleDescriptor.Reset();
        }

        bool IC1CommandBar.Horizontal
		{
			get { return _barAddIn.Horizontal; }
		}

		bool IC1CommandBar.BarIsParked
		{
			get { return _barAddIn.BarIsParked; }
		}

		int IC1CommandBar.DefaultItemSize
		{
			get { return _barAddIn.ItemSize; }
		}

        /// <summary>
        /// A new renderer is returned on every access.
        /// </summary>
        CommandBarRenderer IC1CommandBar.Renderer => new CommandBarRenderer();

        StringFormat IC1CommandBar.TextFormat
		{
			get { return _barAddIn.TextFormat; }
		}

		StringFormat IC1CommandBar.ShortcutFormat
		{
			get 
			{
                // The shortcut format follows RightToLeft by choosing one of two shared static
                // formats.
                return (RightToLeft == RightToLeft.No ? BarAddIn.s_menuShortcutFormat : BarAddIn.s_menuShortcutFormatR); 
			}
		}

		int IC1CommandBar.PaddingH
		{
			get { return _barAddIn.PaddingH; }
		}
	
		int IC1CommandBar.PaddingV
		{
			get { return _barAddIn.PaddingV; }
		}
		#endregion

		#region Properties

        void IBarInternal.OnCurrentLinkChanged(CommandLinkEventArgs e)
        {
            if (_currentLinkChangedEvent != null)
                _currentLinkChangedEvent(this, e);
        }

        /// <summary>
        /// Gets or sets/ the value indicating whether to show tooltip texts when mouse cursor is over menu item.
        /// </summary>
        /// <value><b>True</b> if the ToolTips are shown for links on the menu.</value>
        /// <seealso cref="SuperTooltip"/>
        [C1Description("C1MainMenu.ShowToolTips", "Gets or sets the value indicating whether to show tooltip texts when mouse cursor is over menu item.")]
        [C1Category("Behavior")]
        public bool ShowToolTips
        {
            get
            {
                // This is a tri-state value. Null means the setting is inherited from the holder's
                // ShowMenuTooltips, and it is false when there is no holder.
                return _showToolTips.HasValue ? _showToolTips.Value : (_commandHolder != null && _commandHolder.ShowMenuTooltips);
            }
            set
            {
                // Comparing the nullable field with the value means the first explicit assignment
                // always stores the value and raises the event, even when it equals the inherited
                // one.
                if (_showToolTips != value)
                {
                    _showToolTips = value;
                    OnShowToolTipsChanged(EventArgs.Empty);
                    // The effective value is read back, and any visible tooltip is hidden as soon
                    // as tooltips are turned off.
                    if (!ShowToolTips)
                        CloseToolTip();
                }
            }
        }
		
		/// <summary>
		/// Clears the explicit value so ShowToolTips again follows the holder.
		/// </summary>
		internal void ResetShowToolTips()
		{
			_showToolTips = null;
		}

        /// <summary>
        /// Determines whether the ShowToolTips property should be persisted. 
        /// </summary>
        /// <returns>true if the ShowToolTips property should be persisted; otherwise, false. </returns>
        protected bool ShouldSerializeShowToolTips()
        {
            return _showToolTips.HasValue;
        }

        [C1Description("SuperTooltip", "The external instance of C1SuperTooltip class used to display tooltips.")]
        [C1Category("Behavior")]
        public C1SuperTooltipBase SuperTooltip
        {
            get
            {
                // The menu's own tooltip is used first, then the holder's; the result is null when
                // neither exists.
                return _superTooltip ?? _commandHolder?.SuperTooltip;
            }
            set
            {
                if (_superTooltip != value)
                {
                    // The tooltip is closed before the field changes, so the old instance, which
                    // is still what SuperTooltip returns, is the one hidden.
                    CloseToolTip();
                    _superTooltip = value;
                }
            }
        }

        /// <summary>
        /// Drops the menu's own tooltip without hiding it; SuperTooltip then falls back to the
        /// holder's.
        /// </summary>
        internal void ClearSuperTooltipField()
        {
            _superTooltip = null;
        }

        /// <summary>
        /// Determines whether the SuperTooltip property should be persisted. 
        /// </summary>
        /// <returns>true if the SuperTooltip property should be persisted; otherwise, false. </returns>
        protected bool ShouldSerializeSuperTooltip()
        {
            return _superTooltip != null;
        }

        private void CloseToolTip()
        {
            // The effective tooltip is checked, so a tooltip shown through the holder is hidden
            // too.
            if (SuperTooltip is C1SuperTooltipBase st && st.Active)
            {
                st.Hide();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the value of the Wrap property changes.
        /// </summary>
        [C1Description("C1MainMenu.WrapChanged", "Occurs when the value of the Wrap property changes.")]
        public event EventHandler WrapChanged
        {
            add { _wrapChangedEvent += value; }
            remove { _wrapChangedEvent -= value;}
        }

        /// <summary>
        /// Occurs when the value of the ShowToolTips property changes.
        /// </summary>
        [C1Description("C1MainMenu.ShowToolTipsChanged", "Occurs when the value of the ShowToolTips property changes.")]
        public event EventHandler ShowToolTipsChanged
        {
            add { _showToolTipsChangedEvent += value; }
            remove { _showToolTipsChangedEvent -= value;}
        }

        /// <summary>
        /// Occurs when the value of the CanMerge property changes.
        /// </summary>
        [C1Description("C1MainMenu.CanMergeChanged", "Occurs when the value of the CanMerge property changes.")]
        public event EventHandler CanMergeChanged
        {
            add { _canMergeChangedEvent += value; }
            remove { _canMergeChangedEvent -= value;}
        }

        /// <summary>
        /// Occurs when the value of the BackHiColor property changes.
        /// </summary>
        [C1Description("C1MainMenu.BackHiColorChanged", "Occurs when the value of the BackHiColor property changes.")]
        public event EventHandler BackHiColorChanged
        {
            add { _backHiColorChangedEvent += value; }
            remove { _backHiColorChangedEvent -= value;}
        }

        /// <summary>
        /// Occurs when the value of the ForeHiColor property changes.
        /// </summary>
        [C1Description("C1MainMenu.ForeHiColorChanged", "Occurs when the value of the ForeHiColor property changes.")]
        public event EventHandler ForeHiColorChanged
        {
            add { _foreHiColorChangedEvent += value; }
            remove { _foreHiColorChangedEvent -= value;}
        }

        /// <summary>
        /// Occurs when the current command link changes.
        /// </summary>
        [C1Description("C1MainMenu.CurrentLinkChanged", "Occurs when the current command link changes.")]
        public event CommandLinkEventHandler CurrentLinkChanged
        {
            add { _currentLinkChangedEvent += value; }
            remove { _currentLinkChangedEvent -= value;}
        }

        /// <summary>
        /// Occurs when it is necessary to measure the owner-drawn link.
        /// </summary>
        [C1Description("C1MainMenu.MeasureLink", "Occurs when it is necessary to measure the owner-drawn link.")]
        [C1Category("Behavior")]
        public event MeasureLinkEventHandler MeasureLink
        {
            add { _measureLinkEvent += value; }
            remove { _measureLinkEvent -= value; }
        }

        /// <summary>
        /// Occurs when the owner-drawn C1CommandLink should be redrawn.
        /// </summary>
        [C1Description("C1MainMenu.DrawLink", "Occurs when the owner-drawn C1CommandLink should be redrawn.")]
        [C1Category("Behavior")]
        public event DrawLinkEventHandler DrawLink
        {
            add { _drawLinkEvent += value; }
            remove { _drawLinkEvent -= value; }
        }

        /// <summary>
        /// Occurs when the owner-drawn menu should be redrawn.
        /// </summary>
        [C1Description("C1MainMenu.DrawBar", "Occurs when the owner-drawn menu should be redrawn.")]
        [C1Category("Behavior")]
        public event DrawBarEventHandler DrawBar
        {
            add { _drawBarEvent += value; }
            remove { _drawBarEvent -= value; }
        }

        /// <summary>
        /// Occurs when an OwnerDraw command link needs to layout its text, image and control within the link bounds.
        /// </summary>
        [C1Description("C1MainMenu.LayoutLink", "Occurs when an OwnerDraw command link needs to layout its text, image and control within the link bounds.")]
        [C1Category("Behavior")]
        public event LayoutLinkEventHandler LayoutLink
        {
            add { _layoutLinkEvent += value; }
            remove { _layoutLinkEvent -= value; }
        }

        #endregion Events

        #region Handlers

        /// <summary>
        /// Moving the menu to the last child index makes Windows Forms dock it before every other
        /// child, so it always takes the top edge above any other top-docked control. The sender is
        /// taken to be the form the handlers were attached to.
        /// </summary>
        private void OnTopFormLayout(object sender, LayoutEventArgs e)
        {
            var parent = sender as Control;
            if (parent.Controls.Contains(this))
                parent.Controls.SetChildIndex(this, parent.Controls.Count - 1);
            // ForceLayout is set before each OnLayout call that follows a size or layout change.
            // OnLocationChanged, OnRightToLeftChanged and the Wrap setter call OnLayout without
            // setting it.
            _barAddIn.ForceLayout = true;
            _barAddIn.OnLayout();
        }

        private void OnTopFormSizeChanged(object sender, EventArgs e)
        {
            // The MDI tear state is reset before the layout runs on a form resize.
            if (_mdi != null)
            {
                _mdi.ResetSystemTears();
            }
            _barAddIn.ForceLayout = true;
            _barAddIn.OnLayout();
        }

        #endregion Handlers

        #region Events on Render

        protected virtual void OnWrapChanged(EventArgs e)
        {
            if (_wrapChangedEvent != null)
            { _wrapChangedEvent(this, e); }
        }

        protected virtual void OnCanMergeChanged(EventArgs e)
        {
            if (_canMergeChangedEvent != null)
            { _canMergeChangedEvent(this, e); }
        }


        protected virtual void OnBackHiColorChanged(EventArgs e)
        {
            if (_backHiColorChangedEvent != null)
            {
                _backHiColorChangedEvent(this, e);
            }
        }

        protected virtual void OnForeHiColorChanged(EventArgs e)
        {
            if (_foreHiColorChangedEvent != null)
            {
                _foreHiColorChangedEvent(this, e);
            }
        }

        /// <summary>
        /// Called when the value of Parent propety was changed.
        /// </summary>
        /// <param name="e">Parameters for OnParentChanged method.</param>
        protected override void OnParentChanged(EventArgs e)
        {
            // A holder is obtained from the parent only when none is set; assigning it recreates
            // the style descriptor.
            if (Parent != null && CommandHolder == null)
                CommandHolder = BarAddIn.ProvideHolder(Parent);
            RegisterMasterHandlers(false);
            _form = FindForm();
            // FindForm returns null when the top-level host is not a Form, so the master parent is
            // used instead.
            if (_form == null) //in case if we are on plug-in host form
                _form = MiscHelper.MasterParent(this);

            // The descriptor reset and the SetMainMenu registration happen only once a form or
            // host has been found.
            if (_form != null)
            {
                RegisterMasterHandlers();
                if (_styleDescriptor != null)
                {
                    _styleDescriptor.Reset();
                }
                if (_commandHolder != null)
                    _commandHolder.SetMainMenu(this);
            }
            base.OnParentChanged(e);
        }

        /// <summary>
        /// Is called when the C1MainMenu painted.
        /// </summary>
        /// <param name="e">Is an instance of the PaintEventArgs class.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The add-in paints first and the base then raises Paint, so user Paint handlers draw
            // over the menu.
            this._barAddIn.OnPaint(e);
            base.OnPaint(e);
        }

        /// <summary>
        /// Is called when the size of C1MainMenu changed.
        /// </summary>
        /// <param name="e">Is an instance of the EventArgs class.</param>
        protected override void OnResize(EventArgs e)
        {
            this._barAddIn.ForceLayout = true;
            _barAddIn.OnLayout();
            this.Invalidate();
            base.OnResize(e);
        }

        /// <summary>
        /// Is called when the Location property of C1MainMenu changed.
        /// </summary>
        /// <param name="e">Is an instance of the EventArgs class.</param>
        protected override void OnLocationChanged(EventArgs e)
        {
            this._barAddIn.OnLayout();
            base.OnLocationChanged(e);
        }

        protected override void OnSystemColorsChanged(EventArgs e)
        {
            // Resetting the descriptor lets its default colours follow the new system colours
            // before the add-in is told about the style change.
            _styleDescriptor.Reset();
            this._barAddIn.NotifyStyleChanged();
            base.OnSystemColorsChanged(e);
        }

        /// <summary>
        /// Is called when the C1MainMenu needs to be layouted.
        /// </summary>
        protected override void InitLayout()
        {
            // Resolves the form the same way as OnParentChanged, but it neither picks a holder nor
            // registers the main menu.
            RegisterMasterHandlers(false);
            _form = FindForm();
            if (_form == null) //in case if we are on plug-in host form
                _form = MiscHelper.MasterParent(this);

            if(_form != null)
            {
                RegisterMasterHandlers();
            }
            this._barAddIn.OnInitLayout();
            base.InitLayout();
        }

        /// <summary>
        /// Is called when the C1MainMenu needs to be layouted.
        /// </summary>
        /// <param name="levent">Is an instance of the LayoutEventArgs class.</param>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            this._barAddIn.ForceLayout = true;
            _barAddIn.OnLayout();
            base.OnLayout(levent);
        }

        /// <summary>
        /// In design mode neither the add-in nor the base mouse events run; every mouse override
        /// below follows the same rule.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            if (!DesignMode)
            {
                this._barAddIn.OnMouseEnter(e);
                base.OnMouseEnter(e);
            }
        }

        /// <summary>
        /// Is called when the mouse cursor is moved over C1MainMenu.
        /// </summary>
        /// <param name="e">Is an instance of the MouseEventArgs class.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!DesignMode)
            {
                this._barAddIn.OnMouseMove(e);
                base.OnMouseMove(e);
            }
        }

        /// <summary>
        /// Is called when the mouse cursor is hovering over C1MainMenu.
        /// </summary>
        /// <param name="e">Is an instance of the EventArgs class.</param>
        protected override void OnMouseHover(EventArgs e)
        {
            if (!this.DesignMode)
            {
                this._barAddIn.OnMouseHover(e);
                base.OnMouseHover(e);
            }
        }

        /// <summary>
        /// Is called when the mouse down button is pressed over C1MainMenu.
        /// </summary>
        /// <param name="e">Is an instance of the MouseEventArgs class.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!DesignMode)
            {
                this._barAddIn.OnMouseDown(e);
                base.OnMouseDown(e);
            }
        }

        /// <summary>
        /// Is called when the mouse up button is released over C1MainMenu.
        /// </summary>
        /// <param name="e">Is an instance of the MouseEventArgs class.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (!DesignMode)
            {
                this._barAddIn.OnMouseUp(e);
                base.OnMouseUp(e);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (!DesignMode)
            {
                this._barAddIn.OnMouseWheel(e);
                base.OnMouseWheel(e);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (!DesignMode)
            {
                _barAddIn.OnMouseLeave(e);
                base.OnMouseLeave(e);
            }
        }

        protected override void OnBackgroundImageChanged(EventArgs e)
        {
            base.OnBackgroundImageChanged(e);
        }

        protected override void OnBackgroundImageLayoutChanged(EventArgs e)
        {
            _styleDescriptor.Reset();
            base.OnBackgroundImageLayoutChanged(e);
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            // The base colour is stored first, so the reset descriptor sees the new BackColor.
            base.OnBackColorChanged(e);
            if (_styleDescriptor != null)
            {
                _styleDescriptor.Reset();
            }
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
        }

        protected virtual void OnShowToolTipsChanged(EventArgs e)
        {
            if (_showToolTipsChangedEvent != null)
            {
                _showToolTipsChangedEvent(this, e);
            }
        }
    
        protected override void OnRightToLeftChanged(EventArgs e)
        {
            _barAddIn.OnLayout();
            Invalidate();
            base.OnRightToLeftChanged(e);
        }

        protected override void OnPaddingChanged(EventArgs e)
        {
            base.OnPaddingChanged(e);
            this.Invalidate();
        }

        /// <summary>
        /// Lets code outside this class raise the base key events; the same holds for the three
        /// methods below.
        /// </summary>
        internal void BaseOnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        internal void BaseOnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
        }

        internal void BaseOnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }

        internal void BaseOnPreviewKeyDown( PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(e);
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Specifies which edges of the containner control the C1MainMenu should be docked to.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new DockStyle Dock
        {
            // Always Top; assignments are ignored.
            get { return DockStyle.Top; }
            set { }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user can give the focus to this control by using the TAB key.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(false)]
        public new bool TabStop
        {
            // Always false; assignments are ignored, so the menu never takes focus through TAB.
            get { return false; }
            set { }
        }

        /// <summary>
        /// Gets or sets a value indicating the TabIndex of control.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(0)]
        public new int TabIndex
        {
            // Always 0; assignments are ignored.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Gets or sets a value indicating whether 
        /// the control should hide the first delimiter.
        /// </summary>
        [C1Description("C1MainMenu.HideFirstDelimiter", "Gets or sets a value indicating whether the control should hide the first delimiter.")]
        [C1Category("Appearance")]
        [DefaultValue(false)]
        public bool HideFirstDelimiter
        {
            get { return _hideFirstDelimiter; }
            set { _hideFirstDelimiter = value; }
        }
        #endregion Public Properties

        #region Behavior Properties
        private void ResetDefaultColors()
        {
            // ResetBackColor also resets the style descriptor.
            ResetBackColor();
            ResetForeColor();
            ResetBackHiColor();
            ResetForeHiColor();
            BackgroundImage = null;
        }

        /// <summary>
        /// Gets or sets the background color of the highlighted item.
        /// </summary>
        [C1Description("C1MainMenu.BackHiColor", "Gets or sets the background color of the highlighted item.")]
        [C1Category("Appearance")]
        [Browsable(true)]
        public Color BackHiColor
        {
            get
            {
                // Color.Empty means the colour is unset. The descriptor default is used next, and
                // SystemColors.Highlight when there is no descriptor.
                if (_backHiColor != Color.Empty) { return _backHiColor; }
                if (_styleDescriptor != null)
                {
                    return _styleDescriptor.DefaultBackHiColor;
                }
                else
                {
                    return SystemColors.Highlight;
                }
            }
            set
            {
                if (_backHiColor != value)
                {
                    _backHiColor = value;
                    OnBackHiColorChanged(EventArgs.Empty);
                    // MDI tear-offs are rebuilt so they pick up the new highlight colour;
                    // ForeHiColor does not rebuild them.
                    if (_mdi != null)
                        _mdi.RecreateSystemTearOffs();
                }
            }
        }

        /// <summary>
        /// Resets the BackHiColor property to its default value.
        /// </summary>
        protected void ResetBackHiColor()
        {
            // Resetting neither raises BackHiColorChanged nor rebuilds the tear-offs.
            _backHiColor = Color.Empty;
        }

        /// <summary>
        /// Determines whether the BackHiColor property should be persisted. 
        /// </summary>
        /// <returns>true if the BackHiColor property should be persisted; otherwise, false. </returns>
        protected bool ShouldSerializeBackHiColor()
        {
            return _backHiColor != Color.Empty;
        }

        /// <summary>
        /// Gets or sets the text color of the highlighted item.
        /// </summary>
        [C1Description("C1MainMenu.ForeHiColor", "Gets or sets the text color of the highlighted item.")]
        [C1Category("Appearance")]
        [Browsable(true)]
        public Color ForeHiColor
        {
            get
            {
                // Color.Empty means the colour is unset. The descriptor default is used next, and
                // SystemColors.HighlightText when there is no descriptor.
                if (_foreHiColor != Color.Empty) { return _foreHiColor; }
                if (_styleDescriptor != null)
                {
                    return _styleDescriptor.DefaultForeHiColor;
                }
                else
                {
                    return SystemColors.HighlightText;
                }
            }
            set
            {
                if (_foreHiColor != value)
                {
                    _foreHiColor = value;
                    OnForeHiColorChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Resets the ForeHiColor property to its default value.
        /// </summary>
        protected void ResetForeHiColor()
        {
            _foreHiColor = Color.Empty;
        }

        /// <summary>
        /// Determines whether the ForeHiColor property should be persisted. 
        /// </summary>
        /// <returns>true if the ForeHiColor property should be persisted; otherwise, false. </returns>
        protected bool ShouldSerializeForeHiColor()
        {
            return _foreHiColor != Color.Empty;
        }

        /// <summary>
        /// Holds commands linked to the C1MainMenu and allows to share the commands across multiple command bar controls.
        /// If not set directly by user, the command holder is being created internally and can be reached from related controls.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public C1CommandHolder CommandHolder
        {
            get
            {
                return this._commandHolder;
            }
            set
            {
                if (value != this._commandHolder)
                {
                    // A new holder that is associated with the current one is ignored, so the
                    // current holder and style descriptor stay. Null is always accepted.
                    if ((this._commandHolder != null) && (value != null))
                    {
                        if (_commandHolder.IsAssociatedWith(value))
                        {
                            return;
                        }
                    }
                    // Replacing the holder recreates the style descriptor for the new holder.
                    this._commandHolder = value;
                    ((IC1StyledControl)this).RecreateStyleDescriptor();
                }
            }
        }

        internal C1VisibleLinks VisibleLinksStore
        {
            get { return _visibleLinks; }
        }

        /// <summary>
        /// Gets the collection of commandlinks.
        /// </summary>
        [C1Description("C1MainMenu.CommandLinks", "Gets the collection of commandlinks.")]
        [C1Category("Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public C1CommandLinks CommandLinks
        {
            get
            {
                return this._commandLinks;
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether to show background 
        /// image in the image bar of dropdown menus.
        /// </summary>
        [C1Description("C1MainMenu.BackImageInImageBar", "Gets or sets the value indicating whether to show background image in the image bar of dropdown menus.")]
        [C1Category("Appearance")]
        [DefaultValue(false)]
        public bool BackImageInImageBar
        {
            get { return _backImageInImageBar; }
            // The descriptor is reset so dropdowns redraw the image bar with the new setting.
            set { _backImageInImageBar = value; _styleDescriptor.Reset(); }
        }

        /// <summary>
        /// Gets or sets the value indicating whether to wrap the menu or
        /// show a "More..." button if not all items fit on a single line.
        /// </summary>
        [C1Description("C1MainMenu.Wrap", "Gets or sets the value indicating whether to wrap the menu or show a \"More...\" button if not all items fit on a single line.")]
        [C1Category("Behavior")]
        [DefaultValue(true)]
        public bool Wrap
        {
            get { return _barAddIn.WrapEnabled; }
            set
            {
                if (_barAddIn.WrapEnabled != value)
                {
                    // The layout and invalidation happen before WrapChanged is raised, so handlers
                    // see the new arrangement.
                    _barAddIn.WrapEnabled = value;
                    _barAddIn.OnLayout();
                    Invalidate();
                    OnWrapChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether to merge MDI child menu with MDI 
        /// parent menu.
        /// </summary>
        [C1Description("C1MainMenu.CanMerge", "Gets or sets the value indicating whether to merge MDI child menu with MDI parent menu.")]
        [C1Category("Behavior")]
        [DefaultValue(true)]
        public bool CanMerge
        {
            get
            {
                return _canMerge;
            }
            set
            {
                if (_canMerge != value)
                {
                    _canMerge = value;
                    OnCanMergeChanged(EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Gets or sets the font of the text displayed by the control.
        /// </summary>
        public override Font Font
        {
            get
            {
                // Unless a font was assigned, this returns SystemInformation.MenuFont and ignores
                // the base or ambient font.
                return _ownFont ? base.Font : SystemInformation.MenuFont;
            }
            set
            {
                base.Font = value;
                // Assigning null reverts to the menu font. Links are remeasured and laid out again
                // for the new font.
                _ownFont = value != null;
                CommandLinks.SetAllSuppressed(false);
                _barAddIn.OnLayout();
            }
        }

        /// <summary>
        /// Should not be used. C1MainMenu always uses SystemFonts.MenuFont.
        /// </summary>
        public override void ResetFont()
        {
            base.ResetFont();
            // After a reset the menu font is used again and the font is no longer serialized.
            _ownFont = false;
        }

        /// <summary>
        /// Determines whether the Font property should be persisted. 
        /// </summary>
        /// <returns>true if the Font property should be persisted; otherwise, false. </returns>
        protected bool ShouldSerializeFont()
        {
            return _ownFont;
        }

        /// <summary>
        /// Gets or sets the background color of the C1MainMenu.
        /// </summary>
        public new Color BackColor
        {
            get
            {
                // An empty colour means it is unset. The descriptor default is used next, and
                // SystemColors.Menu when there is no descriptor; assigning Color.Empty reverts to
                // these.
                if (!_backColor.IsEmpty) { return _backColor; }
                if (_styleDescriptor != null)
                {
                    return _styleDescriptor.DefaultBackColor;
                }
                else
                {
                    return SystemColors.Menu;
                }
            }
            set
            {
                _backColor = value;
                base.BackColor = value;
                // The MDI panel is rebuilt so it matches the new background.
                if (_mdi != null)
                    _mdi.RecreatePanel();
            }
        }

        /// <summary>
        /// Should not be used. C1MainMenu always uses SystemColors.Menu.
        /// </summary>
        public override void ResetBackColor()
        {
            // The field is cleared before the base reset and the descriptor reset, so the
            // descriptor reads the default colour.
            _backColor = Color.Empty;
            base.ResetBackColor();
            _styleDescriptor.Reset();
        }

        /// <summary>
        /// Determines whether the BackColor property should be persisted. 
        /// </summary>
        /// <returns>true if the BackColor property should be persisted; otherwise, false. </returns>
        protected bool ShouldSerializeBackColor()
        {
            return _backColor != Color.Empty;
        }

        /// <summary>
        /// Gets or sets the value indicating whether the menu that is 
        /// automatically created when some items do not fit on the mainmenu closes when an item on
        /// that menu is clicked.
        /// </summary>
        [C1Description("C1MainMenu.CloseMoreOnItemClick", "Gets or sets the value indicating whether the menu that is automatically created when some items do not fit on the mainmenu closes when an item on that menu is clicked.")]
        [C1Category("Behavior")]
        [DefaultValue(true)]
        public bool CloseMoreOnItemClick
        {
            get
            {
                return _closeMoreOnItemClick;
            }
            set
            {
                _closeMoreOnItemClick = value;
            }
        }

        /// <summary>
        /// C1MainMenu does not support advanced text functionality.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        /// <summary>
        /// C1MainMenu does not support advanced text functionality.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new event EventHandler TextChanged
        {
            add
            {
                base.TextChanged += value;
            }
            remove
            {
                base.TextChanged -= value;
            }
        }

        internal void EnsureMdiHandler()
        {
            // The MDI helper is created lazily and at most once.
            if (_mdi == null)
                _mdi = new MdiMenuHelper(this);
        }

        internal MdiMenuHelper MdiHandler
        {
            get { return _mdi; }
        }

        internal void RefreshMdiState()
        {
            // Tear state is reset only while the menus are merged and merging is allowed.
            if (_mdi != null && _mdi.IsMerged && _mdi.CanMerge)
            {
                _mdi.ResetSystemTears();
            }
        }

        // The message filter hands the form's keys to the main menu as its own key events.
        internal void RaiseKeyDown(KeyEventArgs e) => OnKeyDown(e);
        internal void RaiseKeyUp(KeyEventArgs e) => OnKeyUp(e);
        internal void RaisePreviewKeyDown(PreviewKeyDownEventArgs e) => OnPreviewKeyDown(e);

        /// <summary>Width kept free at the menu's end (for MDI buttons): none, the system menu is a link.</summary>
        internal int ReservedWidth => 0;

        internal int MdiLinkIndex
        {
            get
            {
                // Returns 0 when no MDI helper exists; otherwise the helper's record count.
                if (_mdi == null) return 0;
                return _mdi.RecordsCount;
            }
        }

        #endregion Behavior Properties

        #region IC1ThemeControl Members

        bool IDockingTabSettings.UseThemes => _useThemes;
        MappedSettings IDockingTabSettings.ThemeProxy => _themeProxy;
        IThemeFormHost IDockingTabSettings.p_MainForm => null;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ThemeChanged(object theme)
        {
            // A null theme switches theming off.
            if (theme is null)
                Theme_None();
            else
            {
                _themeProxy = new MappedSettings(theme);
                _useThemes = true;
                // The themed font is remembered in _themedFont so a later theme without a font, or
                // no theme at all, can tell it apart from a user font. The font is reset only
                // while the current font still equals the remembered one.
                if (_themeProxy.HasValue("C1Command\\C1MainMenu\\Font"))
                    Font = _themedFont = _themeProxy.GetFont("C1Command\\C1MainMenu\\Font");
                else if (Font.Equals(_themedFont))
                {
                    ResetFont();
                    _themedFont = null;
                }
                // Without a themed padding the padding becomes empty, which overwrites any padding
                // set by the user.
                if (_themeProxy.HasValue("C1Command\\C1MainMenu\\Internal\\Menu\\MainArea\\Padding"))
                    Padding = _themeProxy.GetThickness("C1Command\\C1MainMenu\\Internal\\Menu\\MainArea\\Padding", Padding.Empty);
                else
                    Padding = Padding.Empty;
                // The previous item padding is kept so SyncItemPadding only updates links that
                // still carry the last themed value. For example, going from (4,2,4,2) to
                // (6,3,6,3), a link at (4,2,4,2) becomes (6,3,6,3), while a link the user set to
                // (8,8,8,8) keeps its padding.
                var prevItemsPadding = _itemsPadding;
                if (_themeProxy.HasValue("C1Command\\C1MainMenu\\Internal\\Buttons\\Normal\\Padding"))
                    _itemsPadding = _themeProxy.GetThickness("C1Command\\C1MainMenu\\Internal\\Buttons\\Normal\\Padding", Padding.Empty);
                else
                    _itemsPadding = Padding.Empty;
                SyncItemPadding(prevItemsPadding, _itemsPadding);
            }
            ((IC1StyledControl)this).RecreateStyleDescriptor();
            // Each submenu command, the MDI parent command and the merged bar get the same theme
            // as the menu.
            for (var i = CommandLinks.Count - 1; i >= 0; --i)
            {
                var link = CommandLinks[i];
                if (link.Command != null && link.Command is C1CommandMenu)
                    ((C1CommandMenu)link.Command).ThemeChanged(theme);
            }
            (_mdi?.BarParent?.Command as C1CommandMenu)?.ThemeChanged(theme);
            _mdi?.BarMerged?.ThemeChanged(theme);
            Invalidate();
        }

        void Theme_None()
        {
            if (Font.Equals(_themedFont))
            {
                ResetFont();
                _themedFont = null;
            }
            _themeProxy = null;
            (_mdi?.BarParent?.Command as C1CommandMenu)?.ThemeChanged(null);
            _mdi?.BarMerged?.ThemeChanged(null);
            Padding = Padding.Empty;
            // The old padding must be synced before _itemsPadding is cleared. Otherwise no link
            // could be matched against the themed value and themed padding would stay on the
            // links.
            SyncItemPadding(_itemsPadding, Padding.Empty);
            _itemsPadding = Padding.Empty;
            _useThemes = false;
        }

        void SyncItemPadding(Padding prevItemsPadding, Padding itemsPadding)
        {
            foreach (C1CommandLink l in _commandLinks)
            {
                // Only links whose padding equals the previous value on all four sides are
                // changed.
                if (l.Padding == prevItemsPadding)
                    l.Padding = itemsPadding;
            }
        }
        #endregion
    }
}
