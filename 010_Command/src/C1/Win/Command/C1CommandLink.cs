using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.Command.Localization;

namespace C1.Win.Command
{
	/// <summary>
    /// Represents a command which stores all the information about a command used in a menu, a toolbar etc.
    /// </summary>
    [Designer("C1.Win.Command.Design.C1CommandLinkDesigner")]
    [DesignerCategory("Component")]
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    [Serializable]
    public partial class C1CommandLink : Component
    {
        #region Fields

        Rectangle _bounds = Rectangle.Empty;
        Rectangle _imgRect = Rectangle.Empty;       // bound rect for image
        Rectangle _textRect = Rectangle.Empty;      // bound rect for text
        Rectangle _outRect = Rectangle.Empty;       // outer bounds (button frame)
        Rectangle _arrowRect = Rectangle.Empty;     // bound rect for arrow
        Rectangle _checkRect = Rectangle.Empty;     // rect of checkmark area (for separate check area only)
        Rectangle _ctrlRect = Rectangle.Empty;      // control bounds in link rect
        Rectangle _ctrlBounds = Rectangle.Empty;    // control bounds

        IBarInternal _bar;                          // custom bar for this link which does not belong to any link list
        [NonSerialized]
        C1CommandLinks _links;                      // links collection this item belongs to
        [NonSerialized]
        C1Command _command;                         // linked command
        [NonSerialized]
        C1Command _originalCommand;                 // original control command for merge
        bool _clonedForMerge;                       // cloned for merge?
        string _text;                               // control text (for TextBox-es)
        string _tooltiptext;                        // control tool tip
        bool _delimiter;                            // show delimiter?
        bool _verticalSeparator = true;             // show vertical separation in popup menus
        ButtonLookFlags _buttonLook;               // show image / text / both?
        Padding _padding = Padding.Empty;           // additional paddings for the element
        MenuMerge _mergeType;                       // for merge menus
        int _mergeOrder;                            // for merge menus
        Size _measuredSize = Size.Empty;            // size calculated in MeasureLink
        bool _disposing;
        bool _defaultItem;
        bool _ownerDraw;
        bool _newColumn;
        bool _alwaysRecent;
        int _clickCount;
        int _clickOrder;
        int _runCount;
        int _index;
        int _sortOrder;
        ItemStateEnum _state;
        int _percent = 100;
        bool _settingParent;

        int _textWidth;     // width of text (for calculating text positions)
        internal const string c_separatorText = "-";

        bool _measured;
        bool _overArrow;
        bool _canShowImage;
        bool _canShowText;

        [NonSerialized]
        private AccessibleObject AccessibilityObj;

        EventHandler _commandChangedEvent;
        EventHandler _toolTipChangedEvent;
        EventHandler _textChangedEvent;
        EventHandler _delimiterChangedEvent;
        EventHandler _buttonLookChangedEvent;
        EventHandler _alwaysRecentChangedEvent;
        EventHandler _mergeTypeChangedEvent;
        EventHandler _mergeOrderChangedEvent;
        EventHandler _newColumnChangedEvent;

        #endregion

        #region Constructors/destructor

        /// <summary>
        /// Constructs a C1CommandLink.
        /// </summary>
        public C1CommandLink()
            : base()
        {
        }

        /// <summary>
        /// Constructs a C1CommandLink linked to the specified command.
        /// </summary>
        /// <param name="command">The command to be linked with the link.</param>
        public C1CommandLink(C1Command command)
            : base()
        {
            Command = command;
        }

        internal C1CommandLink(C1Command command, C1VisibleLinks visibleLinks)
        {
            // A link built for a visible-links list binds directly to that list's owner bar, so it
            // has a bar without being in a collection.
            if (visibleLinks.OwnerBar != null)
            {
                _bar = visibleLinks.OwnerBar;
            }
            Command = command;
        }

        internal C1CommandLink(C1Command command, C1CommandLink l)
        {
            Command = command;
            // A clone subscribes to the source link's delimiter changes.
            l.DelimiterChanged += OnLinkedDelimiterChanged;
        }

        void OnLinkedDelimiterChanged(object o, EventArgs e)
        {
            this.Delimiter = ((C1CommandLink)o).Delimiter;
        }

        /// <summary>
        /// Releases resources used by the component.
        /// </summary>
        /// <param name="disposing">A value indicating whether the object
        /// being disposed also need to release all aggregated objects.</param>
        protected override void Dispose(bool disposing)
        {
            // The flag is set first so the Command reset below does not trigger a layout refresh.
            _disposing = true;
            this.Command = null;
            this._originalCommand = null;
            this._links = null;

            base.Dispose(disposing);
        }

        #endregion

        #region accessibility

        /// <summary>
		///  Called from <see cref="AccessibilityObject"/>, for lazy creation of an accessibility object,
		/// which describes this command.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected virtual AccessibleObject CreateAccessibilityInstance()
		{
			return new LinkAccessibleObject(this);
		}

		/// <summary>
		/// Gets Accessibility object, which describes this command(commandlink).
		/// </summary>
		public AccessibleObject AccessibilityObject
		{
			get
			{
				if (AccessibilityObj == null)
				{
					AccessibilityObj = CreateAccessibilityInstance();
				}

				return AccessibilityObj;
			}
		}


        #endregion accessibility

        #region public
        #region Strongs

        /// <summary>
        /// Gets the bounds of the link.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle Bounds
        {
            get
            {
                return _bounds;
            }
        }

        /// <summary>
        /// Gets the bounds of the link image.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle ImageRect
        {
            get
            {
                return _imgRect;
            }
        }

        /// <summary>
        /// Gets the bounds of the link text.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle TextRect
        {
            get
            {
                return _textRect;
            }
        }

        /// <summary>
        /// Gets the bounds of the check mark area.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle CheckRect
        {
            get
            {
                return _checkRect;
            }
        }

        /// <summary>
        /// Gets the bar where this link is shown.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal IC1CommandBar BarReference
        {
            get
            {
                return Bar;
            }
        }

        /// <summary>
        /// Gets or sets the linked command.
        /// </summary>
        /// <value>The command to be linked with the link.</value>
        [C1Category("Behavior")]
        [C1Description("C1CommandLink.Command", "Gets or sets the linked command.")]
        public C1Command Command
        {
            get
            {
                if (_command != null)
                {
                    return _command;
                }
                return C1Command.Empty;
            }
            set
            {
                // Setting the same command does nothing, so there is no unlink or relink and no
                // event.
                if (_command == value)
                {
                    return;
                }

                // The old command drops this link first. If the recursion check then fails, the
                // link stays detached from both the old and the new command.
                if (_command != null
                    && _command != C1Command.Empty)
                {
                    _command.RemoveCommandLink(this);
                }

                // The check runs against the current bar; a menu that would contain itself is
                // refused.
                if (!CheckRecursion(this, value, Bar))
                {
                    return;
                }

                _command = value;

                C1CommandMenu menu = _command as C1CommandMenu;
                if (menu != null)
                {
                    // A linked submenu takes this link's vertical-separator setting.
                    menu.ShowVerticalSeparator = VerticalSeparator;
                }

                if (_command != null 
                    && _command != C1Command.Empty)
                {
                    // A real command replaces any saved original control command, so the merge
                    // fallback is dropped.
                    _originalCommand = null;
                    _command.AddCommandLink(this);
                }
                // reset text if the command was added and command's text is not default
                if (DesignMode
                    && _text == DefaultText
                    && _command != null
                    && !MiscHelper.IsEmptyString(_command.Text)
                    && _command.Owner != null
                    && !_command.Owner.IsInitializing)
                {
                    _text = null;
                }

                InvalidateLayout();
                OnCommandChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Resets command to null.
        /// </summary>
        protected internal void ResetCommand()
        {
            _command = null;
        }

        /// <summary>
        /// Determines whether command should be serialized or not.
        /// </summary>
        /// <returns>True if command should be serialized, false otherwise.</returns>
        protected internal bool ShouldSerializeCommand()
        {
            return _command != null && _command != C1Command.Empty;
        }

        /// <summary>
        /// If set, overrides the Command text.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("C1CommandLink.Text", "If set, overrides the Command text.")]
        [Localizable(true)]
        public string Text
        {
            get
            {
                // Empty text counts as unset: the command's text is used, then the original
                // command's text, then empty.
                if ((_text != null) && (_text.Length > 0))
                {
                    return _text;
                }
                else
                {
                    if (_command != null)
                    {
                        return _command.Text;
                    }
                    if (_originalCommand != null)
                    {
                        return _originalCommand.Text;
                    }
                }
                return string.Empty;
            }
            set
            {
                if (_text != value)
                {
                    // Empty strings are stored as null, so ShouldSerializeText stays false.
                    if ((value == null) || (value.Length == 0))
                    {
                        _text = null;
                    }
                    else
                    {
                        _text = value;
                    }
                    InvalidateLayout();
                    OnTextChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Determines whether text should be serialized or not.
        /// </summary>
        /// <returns>True if text should be serialized.</returns>
        public bool ShouldSerializeText()
        {
            return (_text != null);
        }

        /// <summary>
        /// Resets text to null.
        /// </summary>
        public void ResetText()
        {
            Text = null;
        }

        /// <summary>
        /// If set, overrides the Command tooltip text.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("C1CommandLink.ToolTipText", "If set, overrides the Command tooltip text.")]
        [Localizable(true)]
        public string ToolTipText
        {
            get
            {
				if ((_tooltiptext != null) && (_tooltiptext.Length > 0))
                {
                    return _tooltiptext;
                }
                else
                {
                    if (_command != null)
                    {
                        return _command.ToolTipText;
                    }
                }
                return string.Empty;
            }
            set
            {
                if (_tooltiptext != value)
                {
					// Empty tooltips are stored as null; the command's tooltip is used when none
					// is set.
					if ((value == null) || (value.Length == 0))
					{
						_tooltiptext = null;
					}
					else
					{
						_tooltiptext = value;
					}
                    OnToolTipChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Determines whether tooltip text should be serialized or not.
        /// </summary>
        /// <returns>True if it should.</returns>
        public bool ShouldSerializeToolTipText()
        {
            return (_tooltiptext != null);
        }

        /// <summary>
        /// Resets tooltip text to null.
        /// </summary>
        public void ResetToolTipText()
        {
            ToolTipText = null;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this item is default in a dropdown or
        /// context menu.
        /// </summary>
       [C1Category("Behavior")]
        [DefaultValue(false)]
        [C1Description("C1CommandLink.DefaultItem", "Gets or sets a value indicating whether this item is default in a dropdown or context menu.")]
        public bool DefaultItem
        {
            get
            {
                return _defaultItem;
            }
            set
            {
                if (_defaultItem != value)
                {
                    _defaultItem = value;
                    if (this.Bar != null)
                    {
                        this.Bar.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this item is owner-drawn.
        /// </summary>
       [C1Category("Appearance")]
        [DefaultValue(false)]
        [C1Description("C1CommandLink.OwnerDraw", "Gets or sets a value indicating whether this item is owner-drawn.")]
        public bool OwnerDraw
        {
            get
            {
                return _ownerDraw;
            }
            set
            {
                if (_ownerDraw != value)
                {
                    _ownerDraw = value;
                    if (this.Bar != null)
                    {
                        this.Bar.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a delimiter should be drawn before this item.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("C1CommandLink.Delimiter", "Gets or sets a value indicating whether a delimiter should be drawn before this item.")]
        [DefaultValue(false)]
        public bool Delimiter
        {
            get
            {
                return _delimiter;
            }
            set
            {
                if (_delimiter != value)
                {
                    _delimiter = value;
                    InvalidateLayout();
                    OnDelimiterChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Padding between element edges and content (Left, Right, Top, Bottom are used, All - not).
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("C1CommandLink.Padding", "Gets or sets the thickness of the padding between the element edges and its content.")]
        public Padding Padding
        {
            get { return _padding; }
            set
            {
                if (_padding != value)
                {
                    _padding = value;
                    InvalidateLayout();
                }
            }
        }

        /// <summary>
        /// Resets padding.
        /// </summary>
        protected internal void ResetPadding()
        {
            Padding = Padding.Empty;
        }

        /// <summary>
        /// Determines whether padding should be serialized or not.
        /// </summary>
        /// <returns>True if it should.</returns>
        protected internal bool ShouldSerializePadding()
        {
            return Padding != Padding.Empty;
        }

        /// <summary>
        /// Gets or sets the value indicating whether this link starts a new column in the menu
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("C1CommandLink.NewColumn", "Gets or sets the value indicating whether this link starts a new column in the menu")]
        [DefaultValue(false)]
        public bool NewColumn
        {
            get
            {
                return _newColumn;
            }
            set
            {
                if (_newColumn != value)
                {
                    _newColumn = value;
                    OnNewColumnChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value controlling how to show the item.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("C1CommandLink.ButtonLook", "Gets or sets a value controlling how to show the item.")]
        [DefaultValue(ButtonLookFlags.Default)]
        public ButtonLookFlags ButtonLook
        {
            get
            {
                return _buttonLook;
            }
            set
            {
                if (_buttonLook != value)
                {
                    _buttonLook = value;
                    InvalidateLayout();
                    OnButtonLookChanged(EventArgs.Empty);
                }
            }
        }

		/// <summary>
		/// Gets or sets a value indicating the behavior of this menu item when its menu is merged with another.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1CommandLink.MergeType", "Gets or sets a value indicating the behavior of this menu item when its menu is merged with another.")]
		[DefaultValue(MenuMerge.Add)]
		public MenuMerge MergeType
		{
			get { return _mergeType; }
			set
			{
				if (_mergeType != value)
				{
					_mergeType = value;
					OnMergeTypeChanged(EventArgs.Empty);
				}
			}
		}

        /// <summary>
        /// Gets or sets a value indicating the relative position of the menu item when it is merged with another.
        /// </summary>
       [C1Category("Appearance")]
       [C1Description("C1CommandLink.MergeOrder", "Gets or sets a value indicating the relative position of the menu item when it is merged with another.")]
	   [DefaultValue(0)]
        public int MergeOrder
        {
            get { return _mergeOrder; }
            set
            {
                if (_mergeOrder != value)
                {
                    _mergeOrder = value;
                    OnMergeOrderChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value determining the relative position of the item.
        /// </summary>
        [C1Category("Appearance")]
        [Browsable(false)]
        [DefaultValue(0)]
        [C1Description("C1CommandLink.SortOrder", "Gets or sets a value determining the relative position of the item.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int SortOrder
        {
            get
            {
                return _sortOrder;
            }
            set
            {
                _sortOrder = value;
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether the item is always recent (is never hidden when hiding non-recent links is on)
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("C1CommandLink.AlwaysRecent", "Gets or sets the value indicating whether the item is always recent (is never hidden when hiding non-recent links is on)")]
        [DefaultValue(false)]
        public bool AlwaysRecent
        {
            get
            {
                return _alwaysRecent;
            }
            set
            {
                if (_alwaysRecent != value)
                {
                    _alwaysRecent = value;
                    InvalidateLayout();
                    OnAlwaysRecentChanged(EventArgs.Empty);
                }
            }
        }
        #endregion

        #region Shortcuts
        /// <summary>
        /// Shortcut to linked command's Enabled property.
        /// </summary>
        [Browsable(false)]
        [C1Description("C1CommandLink.Enabled", "Shortcut to linked command's Enabled property.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Enabled
        {
            get
            {
                // In customize mode, links act enabled even when their command is disabled.
                return Command.Enabled || (_bar != null && _bar.CustomizeMode);
            }
        }

        /// <summary>
        /// Shortcut to linked command's Visible property.
        /// </summary>
        [Browsable(false)]
        [C1Description("C1CommandLink.Visible", "Shortcut to linked command's Visible property.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Visible
        {
            get
            {
                return Command.Visible;
            }
        }
        /// <summary>
        /// Returns true if the linked command is enabled and contains a submenu.
        /// </summary>
        [Browsable(false)]
        [C1Description("C1CommandLink.IsEnabledParent", "Returns true if the linked command is enabled and contains a submenu.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsEnabledParent
        {
            get
            {
                return Command.IsParent && Command.Enabled;
            }
        }

        /// <summary>
        /// Gets the object (menu, toolbar etc.) containing this command link.
        /// </summary>
        [Browsable(false)]
        [C1Description("C1CommandLink.Owner", "Gets the object (menu, toolbar etc.) containing this command link.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Owner
        {
            get
            {
                return Bar;
            }
        }

        #endregion

        #region Normal

        /// <summary>
        /// Gets the current state of the command link (normal, hot, pressed, open).
        /// </summary>
        [Browsable(false)]
        [C1Description("C1CommandLink.State", "Gets the current state of the command link (normal, hot, pressed, open).")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ItemStateEnum State
        {
            get
            {
                return _state;
            }
        }

        /// <summary>
        /// Gets the current index in CommandLinks collection for recent links.
        /// </summary>
        [Browsable(false)]
        [C1Description("C1CommandLink.Index", "Gets the current index in CommandLinks collection for recent links.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Index
        {
            get
            {
                return _index;
            }
        }

        /// <summary>
        /// Indicates whether this link is a service link (more, customize, scroll button).
        /// </summary>
        [Browsable(false)]
        [C1Description("C1CommandLink.IsServiceLink", "Indicates whether this link is a service link (more, customize, scroll button).")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsServiceLink
        {
            get
            {
                return Command != null && Command.ServiceState == TransferMode.Primary;
            }
        }

        /// <summary>
        /// Indicates whether this link is a More link.
        /// </summary>
        [Browsable(false)]
        [C1Description("C1CommandLink.IsMoreLink", "Indicates whether this link is a More link.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsMoreLink
        {
            get
            {
                // A More link is a service link with a menu command, but not the dedicated
                // more-link type.
                return IsServiceLink
                    && !(this is MoreCommandLink)
                    && Command is C1CommandMenu;
            }
        }

        #endregion
        #endregion

        #region hidden

        /// <summary>
        /// Gets the command link container (links collection).
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal C1CommandLinks Links   // don't set here
        {
            get
            {
                return _links;
            }
            set
            {
        	    if (_links != value)
	            {
                    IBarInternal oldOwner = null;
                    if (_links != null)
                    {
                        oldOwner = _links.OwnerBar;
                    }
                    IBarInternal newOwner = null;
                    if (value != null)
                    {
                        newOwner = value.OwnerBar;
                    }
    	            // A move into a collection whose bar would cause menu recursion is refused and
    	            // the old collection is kept.
    	            if (!CheckRecursion(this, Command, newOwner))
	                {
                        return;
                    }
                    _links = value;
                    // The owner-changed event fires only when the owning bar actually changes, not
                    // when a collection changes under the same bar.
                    if (BarOwnerChanged != null && oldOwner != newOwner)
                    {
                        BarOwnerChanged(this, new OwnerChangedEventArgs(oldOwner, newOwner));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets internal bar object (internal interface).
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IBarInternal Bar
        {
            get
            {
                // An explicitly set bar takes precedence over the bar of the links collection.
                if (_bar != null)
                {
                    return _bar;
                }
                if (_links != null)
                {
                    return _links.OwnerBar;
                }
                return null;
            }
            set
            {
                if (!ReferenceEquals(this._bar, value))
                {
                    if (!CheckRecursion(this, Command, value))
                    {
                        return;
                    }
                    this._bar = value;
                }
                // The hosted control is reparented even when the bar did not change, so assigning
                // again re-attaches it.
                if (this._bar != null)
                {
                    AttachNestedControl();
                }
                else
                {
                    DetachNestedControl(true);
                }
            }
        }

        /// <summary>
        /// Gets default text.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static string DefaultText
        {
            get
            {
                return Strings.NewCommandText;
            }
        }

        /// <summary>
        /// Checks whether text is delimiter or not.
        /// </summary>
        internal bool IsSeparator
        {
            get
            {
                return Text == c_separatorText;
            }
        }

        /// <summary>
        /// Checks wheter item is bar like menu caption link or not.
        /// </summary>
        internal bool IsDashedCaption
        {
            get
            {
                if (_command == null 
                    && Bar != null
                    && Bar.BarLikeMenu)
                {
                    string txt = Text.Trim();
                    // A dashed caption needs a dash at each end with at least one character
                    // between, after trimming, for example "-File-".
                    if (txt.Length > 2)
                    {
                        return txt[0] == '-' && txt[txt.Length - 1] == '-';
                    }
                }
                return false;
            }
        }
        
        /// <summary>
        /// Sets the current state of the link.
        /// </summary>
        internal void SetState(ItemStateEnum value)
        {
            if (_state != value)
            {
                _state = value;
                C1CommandControl cc = this.Command as C1CommandControl;
                // Control commands without a hot frame never show as hot at run time. Listeners
                // are still told the requested state, not the stored one.
                if (cc != null
                    && cc.HotFrame == HotFrameEnum.None
                    && !DesignMode
                    && _state == ItemStateEnum.Hot)
                {
                    _state = ItemStateEnum.Normal;
                }
                ((LinkAccessibleObject)this.AccessibilityObject).NotifyStateChanged(value);
            }
        }

        /// <summary>
        /// Gets outer bounds of the button.
        /// </summary>
        internal Rectangle OutRect
        {
            get
            {
                return _outRect;
            }
        }

        /// <summary>
        /// Gets device independent rect for arrow.
        /// </summary>
        internal Rectangle ArrowRect
        {
            get
            {
                return _arrowRect;
            }
        }

        /// <summary>
        /// Is this link an open item right now?
        /// </summary>
        internal bool IsInCurrentStack
        {
            get
            {
                // Open only when the command is a parent in the current popup stack, and never in
                // design mode.
                bool ret = Command.IsParent
                    && C1CommandStack.CurrentStack.Contains(Command);
                if (Bar != null)
                {
                    return ret && !Bar.DesignMode;
                }
                return ret;
            }
        }

        /// <summary>
        /// Gets original control command.
        /// </summary>
        internal C1Command FallbackCommand
        {
            get
            {
                return _originalCommand;
            }
        }

        /// <summary>
        /// Gets the recency percent of this link.
        /// </summary>
        internal int Percent
        {
            get
            {
                return _percent;
            }
        }

        /// <summary>
        /// Checks whether this item is recent or not.
        /// </summary>
        internal bool IsRecentEnough
        {
            get
            {
                // Recent when there is no holder, the threshold is 100 or more, the percent is
                // above the threshold, or the threshold run count exceeds the global run count.
                return Bar == null
                    || Bar.CommandHolder == null
                    || Bar.CommandHolder.RecentLinksThreshold >= 100
                    || _percent > Bar.CommandHolder.RecentLinksThreshold
                    || Bar.CommandHolder.RecentLinksRunCount > C1CommandHolder.s_runCount;
            }
        }

        /// <summary>
        /// Gets current parent control.
        /// </summary>
        internal Control HostControl
        {
            get
            {
                Control parentControl = null;
                if (Bar != null)
                {
                    if (Bar.Control != null)
                    {
                        parentControl = Bar.Control;
                    }
                    else if (Bar.MenuForm != null)
                    {
                        parentControl = Bar.MenuForm;
                    }
                }
                return parentControl;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether link is already in the measuredcache.
        /// </summary>
        internal bool Measured
        {
            get { return _measured; }
            set { _measured = value; }
        }
        /// <summary>
        /// Gets measured size for link.
        /// </summary>
        internal Size MeasuredSize
        {
            get { return _measuredSize; }
        }

        /// <summary>
        /// Gets or sets clicks count for link.
        /// </summary>
        internal int ClickCount
        {
            get
            {
                return _clickCount;
            }
            set
            {
                _clickCount = value;
            }
        }

        /// <summary>
        /// Gets or sets how many times this link was clicked after all others.
        /// </summary>
        internal int ClickOrder
        {
            get
            {
                return _clickOrder;
            }
            set
            {
                _clickOrder = value;
            }
        }

        /// <summary>
        /// Gets or sets how many times this link was clicked after last one.
        /// </summary>
        internal int RunCount
        {
            get
            {
                return _runCount;
            }
            set
            {
                _runCount = value;
            }
        }

        /// <summary>
        /// Is this link created for merge?
        /// </summary>
        internal bool ClonedForMerge
        {
            get
            {
                return _clonedForMerge;
            }
        }

        /// <summary>
        /// Checks whether insert line can be drawn on this link or not.
        /// </summary>
        internal bool IsInsertTarget
        {
            get
            {
                return DragDropHelper.IsActive && DragDropHelper.IsInsertLink(this);
            }
        }

        /// <summary>
        /// Checks whether mouse currently over arrow of command split button or not.
        /// </summary>
        internal bool OverArrow
        {
            get
            {
                return _overArrow;
            }
            set
            {
                _overArrow = value;
            }
        }

        /// <summary>
        /// Checks whether drag drop is possible in this link or not.
        /// </summary>
        internal bool CanDragDrop
        {
            get
            {
                return DragDropHelper.CanDragLink(this) && Bar.AllowDragDrop;
            }
        }

        /// <summary>
        /// Gets split button mode of the link.
        /// </summary>
        internal ArrowMode ArrowState
        {
            get
            {
                // Empty arrow: no arrow. Arrow equal to the frame: separate arrow (service links).
                // Otherwise a drop-down part inside the frame.
                if (_arrowRect.IsEmpty)
                {
                    return ArrowMode.None;
                }
                if (_arrowRect == _outRect)
                {
                    return ArrowMode.Separate;
                }
                return ArrowMode.Dependent;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to draw the linked item in a submenu with a vertical separator bar on the side.
        /// </summary>
        internal bool VerticalSeparator
        {
            get
            {
                return _verticalSeparator;
            }
            set
            {
                if (_verticalSeparator == value)
                {
                    return;
                }
                _verticalSeparator = value;
                if (this._links == null)
                {
                    return;
                }
                // The setting spreads to all sibling links and their submenus; equal values stop
                // the recursion.
                foreach (C1CommandLink link in this._links)
                {
                    link.VerticalSeparator = _verticalSeparator;
                    C1CommandMenu menu = link.Command as C1CommandMenu;
                    if (menu != null)
                    {
                        menu.ShowVerticalSeparator = _verticalSeparator;
                    }
                }
            }
        }
        #endregion

        #region internal methods

        /// <summary>
        /// Sets a value indicating the location.
        /// </summary>
        internal void SetBounds(Rectangle value)
        {
            _bounds = value;
        }
        /// <summary>
        /// Sets a value indicating the width, height.
        /// </summary>
        internal void SetSize(int width, int height)
        {
            _bounds.Width = width;
            _bounds.Height = height;
        }
        /// <summary>
        /// Sets a value indicating the location coordinates.
        /// </summary>
        internal void SetLocation(int x, int y)
        {
            _bounds.X = x;
            _bounds.Y = y;
        }

        /// <summary>
        /// Make explicit copy of this link
        /// </summary>
        /// <param name="merge">cloned for merge</param>
        internal C1CommandLink Clone(bool merge = true)
        {
            // Keep track of the control command so we can revert it later
            if (this.Command is C1CommandControl)
            {
                _originalCommand = this.Command;
            }
            // This constructor makes the clone follow this link's Delimiter changes.
            return new C1CommandLink(this.Command, this)
            {
                _clonedForMerge = merge,
                _text = _text,
                _buttonLook = _buttonLook,
                _delimiter = _delimiter,
                _padding = _padding,
                _mergeOrder = _mergeOrder,
                _mergeType = _mergeType,
                _tooltiptext = _tooltiptext
            };
        }

        /// <summary>
        /// Measure image presence in this link.
        /// </summary>
        internal void UpdateImageCapability(IBarInternal bar)
        {
            _canShowImage = CanShowImage(bar);
        }

        /// <summary>
        /// Take nested control as link extension.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Control NestedControl
        {
            get
            {
                Control c = null;
                if (this.Command is C1CommandControl)
                {
                    c = ((C1CommandControl)this.Command).Control;
                }
                // only for toolbar
                if (c == null
                    && this._originalCommand is C1CommandControl)
                {
                    c = ((C1CommandControl)this._originalCommand).Control;
                }
                return c;
            }
        }
        /// <summary>
        /// Returns true if it is original (not merged) control link.
        /// </summary>
        internal bool HasNestedCommandControl()
        {
            return this._originalCommand is C1CommandControl
                && ((C1CommandControl)this._originalCommand).Control != null;
        }
        /// <summary>
        /// Returns true if this link has a control.
        /// </summary>
        internal bool HasNestedControl()
        {
            return this.NestedControl != null;
        }
        /// <summary>
        /// Returns true if this item's control has a cyclic reference.
        /// </summary>
        internal bool IsParentingCycle()
        {
            var pCtrl = this.HostControl;
            var cCtrl = this.NestedControl;

            return MiscHelper.CheckParentingCycle(pCtrl, cCtrl);
        }
        /// <summary>
        /// Move nested control to an appropriate place.
        /// </summary>
        internal void AttachNestedControl()
        {
            if (!HasNestedControl())
            {
                return;
            }
            // The re-entrancy guard stops Parent changes that call back into this link from
            // reparenting again.
            if (_settingParent)
            {
                return;
            }
            _settingParent = true;
            try
            {
                var pCtrl = this.HostControl;
                var cCtrl = this.NestedControl;
                if (cCtrl.Parent != pCtrl)
                {
                        cCtrl.Parent = pCtrl;
                }
            }
            finally
            {
                _settingParent = false;
           }
        }

        /// <summary>
        /// Resets the flag of parent setting.
        /// </summary>
        internal void ResetSettingParent()
        {
            _settingParent = false;
        }

        /// <summary>
        /// Remove link's control from its current parent.
        /// </summary>
        internal void DetachNestedControl(bool fullReset = true)
        {
            if (!HasNestedControl())
            {
                return;
            }
            if (_settingParent)
            {
                return;
            }
            _settingParent = true;
            try
            {
                Control childCtrl = this.NestedControl;
                Control parentCtrl = this.HostControl;

                // The control is removed only from the current host, and only if that host is not
                // disposed.
                if (childCtrl.Parent != null
                    && childCtrl.Parent == parentCtrl
                    && !childCtrl.Parent.IsDisposed)
                {
                    parentCtrl.Controls.Remove(childCtrl);
                }
            }
            finally
            {
                // With fullReset false, the guard stays set, blocking later attach or detach until
                // ResetSettingParent runs.
                if (fullReset)
                {
                    _settingParent = false;
                }
            }
        }

        /// <summary>
        /// Gets value indicating whether link can show drop down menu or not.
        /// </summary>
        internal bool HasDropArrow(IBarInternal bar)
        {
            // Popup menus never show a drop arrow. On the main menu only the service more-menu
            // link without a collection shows one.
            if (bar is C1CommandMenu)
            {
                return false;
            }
            if (bar is C1MainMenu)
            {
                return IsServiceLink && Command is C1CommandMenu && Links == null;
            }
            return Command.DropDown || Command.IsParent || Command is C1CommandMenu;
        }

        /// <summary>
        /// Position control in the link.
        /// </summary>
        internal void PositionNestedControl(Rectangle bounds)
        {
            Control ctrl = this.NestedControl;
            if (ctrl == null || this._command == null)
            {
                return;
            }

            if (bounds == Rectangle.Empty)
            {
                // hide control out of sight
                ctrl.Location = new Point(2048, 2048);
                return;
            }
            // The control moves only when its location differs from the planned one, so repeated
            // calls cause no extra moves.
            if (Bar != null
                && ctrl.Location != _ctrlBounds.Location)
            {
                ctrl.Location = _ctrlBounds.Location;
                if (Bar is C1ToolBar
                    && ((C1CommandControl)Command).HotFrame == HotFrameEnum.Control)
                {
                    _outRect = ctrl.Bounds;
                    _outRect.Inflate(1, 1);
                }
            }
        }

        /// <summary>
        /// Measures size of command button for specific bounds.
        /// </summary>
        /// <param name="g">Graphics object.</param>
        /// <param name="bar">A bar where this link is shown.</param>
        internal Size MeasureLink(Graphics g, IBarInternal bar)
        {
            Size size = Size.Empty;

            if (!Visible)
            {
                return size;
            }
            // if control size has changed
            // Control may have been removed in ParentChanged but accessed here if this link is deleted
            // and doesn't get relaid out before being disposed.

            Control ctrl = NestedControl;
            // A hosted control resized since the last measure makes the cached size stale;
            // comparing against the bounds captured on the previous measure forces a re-measure
            // even when the cache flag is still set.
            bool sizeDirty = ctrl != null
                && !ctrl.Size.Equals(_ctrlBounds.Size);

            // Cache hit: the measured size is reused until InvalidateLayout clears the flag or the
            // hosted control changes size. An empty cached size is never trusted, so a link that
            // measured to zero is measured again each time.
            if (_measured && !_measuredSize.IsEmpty
                && !sizeDirty)
            {
                return _measuredSize;
            }

            CommandBarRenderer r = bar.Renderer;

            _textWidth = 0;

            // assign c_separatorText to text to make separator
            if (IsSeparator == false)
            {
                var itemSize = bar.BarAddIn.ItemSize;
                // Item size scales with the host's DPI, except on the main menu. Example: ItemSize
                // 22 at DeviceDpi 144 gives (int)(144 / 96.0 * 22) = 33.
                if (!(bar is C1MainMenu) && HostControl != null)
                    itemSize = (int)(DpiHelper.Dpi(HostControl) / 96.0 * itemSize);

                // Note: if this is a bar-like menu, there should always be space for the image. 
                bool barLikeMenu = bar.BarLikeMenu;

                bool canShowImage = _canShowImage = CanShowImage(bar);
                // A bar-like menu reserves the image column even for links without an image, so
                // text lines up across all items.
                if (canShowImage | barLikeMenu)
                {
                    size = new Size(itemSize, itemSize);
                }

                var menu = bar as C1CommandMenu;
                if (menu != null)
                {
                    // wider images for menus
                    int wideImageSize = menu.ImageBarWidth;
                    if (wideImageSize > 0)
                    {
                        size = new Size(wideImageSize, wideImageSize);
                    }

                    // check mark gets its own space if set
                    if (menu.SeparateCheckBar)
                    {
                        if (wideImageSize > 0)
                        {
                            // A separate check bar doubles the reserved column. Example:
                            // ImageBarWidth 32 gives 64 x 32 before the text is added.
                            size = new Size(size.Width + wideImageSize, wideImageSize);
                        }
                        else
                        {
                            size = new Size(size.Width + itemSize, itemSize);
                        }
                    }
                }

                _canShowText = CanShowText(bar);
                if (_canShowText)
                {
                    Size textSize = MeasureText(Text, g, bar);

                    _textWidth = textSize.Width;
                    ButtonLayoutEnum layout = ButtonLayoutEnum.TextOnRight;
                    if (bar is C1ToolBar && barLikeMenu == false)
                    {
                        layout = ((C1ToolBar)bar).ButtonLayoutCurrent;
                    }
                    switch (layout)
                    {
                        case ButtonLayoutEnum.TextBelow:
                        case ButtonLayoutEnum.TextAbove:
                            // Stacked layouts: the width is the larger of image and padded text,
                            // and the heights add. Example: image 22, text 40 x 13, PaddingH 3,
                            // PaddingV 2 gives 46 x 39.
                            size.Width = Math.Max(size.Width, textSize.Width + bar.BarAddIn.PaddingH * 2);
                            size.Height += textSize.Height + bar.BarAddIn.PaddingV * 2;
                            break;
                        case ButtonLayoutEnum.TextOnRight:
                        case ButtonLayoutEnum.TextOnLeft:
                            // Side-by-side layouts: the widths add and the height is the larger of
                            // the two. A dashed caption takes only the text height, so it can be
                            // shorter than an item.
                            size.Width += textSize.Width + bar.BarAddIn.PaddingH * 2;
                            if (IsDashedCaption)
                            {
                                size.Height = textSize.Height + bar.BarAddIn.PaddingV * 2;
                            }
                            else
                            {
                                size.Height = Math.Max(size.Height, textSize.Height + bar.BarAddIn.PaddingV * 2);
                            }
                            break;
                    }
                }

                _ctrlRect = Rectangle.Empty;
                _ctrlBounds = Rectangle.Empty;
                if (ctrl != null)
                {
                    Size ctrlSize = ctrl.Size;
                    _ctrlBounds = ctrl.Bounds;
                    Rectangle boundRect = new Rectangle(0, 0, ctrlSize.Width, ctrlSize.Height);
                    Rectangle outRect = r.GetOutOffset(this, boundRect);

                    // The gap between the control and the text or image is added only when one of
                    // them is shown.
                    int separator = (_canShowImage || _canShowText) ? bar.BarAddIn.PaddingH : 0;
                    // The renderer's frame offset is added back around the control, plus 2 pixels,
                    // so the frame is not drawn over it.
                    ctrlSize.Width += boundRect.Width - outRect.Width + 2 + separator;
                    ctrlSize.Height += boundRect.Height - outRect.Height + 2;

                    _ctrlRect = new Rectangle(0, 0, ctrlSize.Width, ctrlSize.Height);

                    size.Width += ctrlSize.Width;
                    size.Height = Math.Max(size.Height, ctrlSize.Height);
                }

                // apply min button size
                size.Width = Math.Max(size.Width, itemSize);
                if (IsDashedCaption == false)
                {
                    size.Height = Math.Max(size.Height, itemSize);
                }
                // add arrow offset
                if (IsServiceLink)
                {
                    size.Width += r.GetExtArrowWidth();
                }
                else if (HasDropArrow(bar))
                {
                    size.Width += r.GetArrowWidth();
                }
            }

            // add delimiter width
            int delSize = r.GetDelimiterWidth(bar);
            // A delimiter takes space along the bar's flow direction: width on horizontal bars,
            // height on vertical ones. LayoutLink subtracts it from the same side.
            if (Delimiter || IsSeparator)
            {
                if (bar.BarAddIn.Horizontal)
                {
                    size.Width += delSize;
                }
                else
                {
                    size.Height += delSize;
                }
            }
            // add additional offset
            size.Width += Padding.Horizontal;
            size.Height += Padding.Vertical;
            
            // ownerdraw procession
            if (OwnerDraw)
            {
                int width = size.Width;
                int height = size.Height;
                // fire MeasureLink
                MeasureLinkEventArgs e = new MeasureLinkEventArgs(g, this, width, height);
                bar.OnMeasureLink(bar, e);
                size = new Size(e.Width, e.Height);
            }
            // The cache flag and size are set together at the end, so a measure that throws
            // partway leaves the link unmeasured.
            _measured = true;
            _measuredSize = size;
            return size;
        }

        /// <summary>
        /// Realize new values recieved in MeasureLink before painting.
        /// </summary>
        /// <param name="bar">A bar where this link is shown.</param>
        internal void LayoutLink(IBarInternal bar)
        {
            // Refreshed here too, because layout may run on a bar other than the one last
            // measured.
            _canShowImage = CanShowImage(bar);
            // reset all rects if Bounds are empty
            if (Bounds.IsEmpty)
            {
                _textRect = Rectangle.Empty;
                _imgRect = Rectangle.Empty;
                _arrowRect = Rectangle.Empty;
                _outRect = Rectangle.Empty;
                _checkRect = Rectangle.Empty;
                return;
            }
            // get common data
            CommandBarRenderer renderer = bar.Renderer;
            Rectangle rect = Bounds;
            // there we just prepare bounds for button and image
            int delHeight = renderer.GetDelimiterWidth(bar);
            // The delimiter space reserved in MeasureLink is removed from the leading edge before
            // the button frame is computed.
            if (Delimiter || IsSeparator)
            {
                if (bar.BarAddIn.Horizontal)
                {
                    rect.X += delHeight;
                    rect.Width -= delHeight;
                }
                else
                {
                    rect.Y += delHeight;
                    rect.Height -= delHeight;
                }
            }
            // add padding
            rect.X += Padding.Left;
            rect.Width -= Padding.Horizontal;
            rect.Y += Padding.Top;
            rect.Height -= Padding.Vertical;
            // count actual occupied space
            _outRect = renderer.GetOutOffset(this, rect);
            // checking for a service link
            if (IsServiceLink)
            {
                // exofficio position
                _arrowRect = _outRect;
                // empty all other rects
                _textRect = Rectangle.Empty;
                _imgRect = Rectangle.Empty;
                _checkRect = Rectangle.Empty;
                return;
            }
            // reset arrow rect
            _arrowRect = Rectangle.Empty;
            
            // ready to count bounds of text and image
            int padding = bar.BarAddIn.PaddingH;

            // Note: if this is a bar-like menu, there should always be space for the image. 
            bool canShowImage = CanShowImage(bar);
            bool barLikeMenu = bar.BarLikeMenu;
            int itemSize = bar.BarAddIn.ItemSize;

            if (barLikeMenu)
            {
                // bar-like menu
                _textRect = _outRect;
                _imgRect = _outRect;
                if (IsSeparator == false)
                {
                    var m1 = bar as C1CommandMenu;
                    if (m1 != null)
                    {
                        int wideImageSize = m1.ImageBarWidth;
                        int currItemSize = wideImageSize > 0 ? wideImageSize : itemSize;

                        // image or check mark rect
                        if (_imgRect.Height > currItemSize)
                        {
                            // The image square is centred vertically when the row is taller than
                            // one item. Example: row 30, item 22 gives Y + 4.
                            _imgRect.Y += (_imgRect.Height - currItemSize)/2;
                            _imgRect.Size = new Size(currItemSize, currItemSize);
                        }
                        else _imgRect.Width = _imgRect.Height;
                        if (bar.RightToLeft == RightToLeft.No)
                        {
                            // check area is separate
                            if (m1.SeparateCheckBar)
                            {
                                _checkRect = _imgRect;
                                _checkRect.Inflate(-1, -1);
                                _imgRect.X += currItemSize;
                                _imgRect.Inflate(-1, -1);
                                // Text starts after the check and image columns plus padding. Its
                                // width also leaves one item for the submenu arrow and the control
                                // width.
                                _textRect.X = rect.X + currItemSize*2 + padding;
                                _textRect.Width -= currItemSize*2 + itemSize + padding + _ctrlRect.Width;
                            }
                            else
                            {
                                _imgRect.Inflate(-1, -1);
                                _checkRect = _imgRect;
                                _textRect.X = rect.X + currItemSize + padding;
                                _textRect.Width -= currItemSize + itemSize + padding + _ctrlRect.Width;
                            }
                        }
                        else
                        {
                            // check area is separate
                            if (m1.SeparateCheckBar)
                            {
                                // Right-to-left mirrors the columns: the image sits next to the
                                // check column at the right edge, and text begins after the
                                // control width.
                                _imgRect.X = _outRect.Right - currItemSize*2;
                                _imgRect.Inflate(-1, -1);
                                _checkRect = _imgRect;
                                _checkRect.X += currItemSize;
                                _textRect.X = rect.X + _ctrlRect.Width + currItemSize;
                                _textRect.Width -= currItemSize*2 + itemSize + padding + _ctrlRect.Width;
                            }
                            else
                            {
                                _imgRect.X = _outRect.Right - currItemSize;
                                _imgRect.Inflate(-1, -1);
                                _checkRect = _imgRect;
                                _textRect.X = rect.X + _ctrlRect.Width + currItemSize;
                                _textRect.Width -= currItemSize + itemSize + padding + _ctrlRect.Width;
                            }
                        }
                    }
                    else if (bar.RightToLeft == RightToLeft.No)
                    {
                        // image or check mark rect
                        _imgRect.Width = _imgRect.Height;
                        // image and check mark rect
                        _imgRect.Inflate(-1, -1);
                        _checkRect = _imgRect;
                        // text
                        _textRect.X = rect.X + itemSize + padding;
                        _textRect.Width -= itemSize * 2 + padding + _ctrlRect.Width;
                    }
                    else
                    {
                        // image or check mark rect
                        _imgRect.Width = _imgRect.Height;
                        // image and check mark rect
                        _imgRect.Inflate(-1, -1);
                        _imgRect.X = _outRect.Right - _imgRect.Width;
                        _checkRect = _imgRect;
                        // text
                        _textRect.X = rect.X + itemSize + padding;
                        _textRect.Width -= itemSize * 2 + padding + _ctrlRect.Width;
                    }
                    if (IsDashedCaption)
                    {
                        // A dashed caption's text rect is only as wide as the measured text, so
                        // the caption renderer can draw the dashes around it.
                        _textRect.Width = _textWidth;
                    }
                }
                // Popup menus finish here; the toolbar-style arrow and image placement below do
                // not apply to them.
                var m = bar as C1CommandMenu;
                if (m != null)
                {
                    LayoutNestedControl();
                    ApplyOwnerDrawLayout(bar);
                    return;
                }
                else if (IsDashedCaption)
                {
                    return;
                }
            }

            // Toolbar path: work in the frame minus the hosted control's reserved width.
            rect = _outRect;
            // control text and image rect
            rect.Width -= _ctrlRect.Width;
            // take in account arrow offset
            if (HasDropArrow(bar))
            {
                int arrowWidth = renderer.GetArrowWidth();
                if (bar.RightToLeft == RightToLeft.No)
                {
                    // The arrow takes the trailing edge of the frame, which is the left edge in
                    // right-to-left, and the content area shrinks by its width.
                    _arrowRect = new Rectangle(_outRect.Right - arrowWidth, _outRect.Y, arrowWidth, _outRect.Height);
                    rect.Width -= arrowWidth;
                }
                else
                {
                    _arrowRect = new Rectangle(_outRect.Left, _outRect.Y, arrowWidth, _outRect.Height);
                    rect.Width -= arrowWidth;
                    rect.X += arrowWidth;
                }

                // Bar-like non-menu bars with an arrow keep the rects set above and skip the
                // button layout.
                if (barLikeMenu)
                {
                    ApplyOwnerDrawLayout(bar);
                    return;
                }
            }
            // layout
            ButtonLayoutEnum layout = ButtonLayoutEnum.TextOnRight;
            StringAlignment align = StringAlignment.Center;
            if (bar is C1ToolBar)
            {
                layout = ((C1ToolBar)bar).ButtonLayoutCurrent;
                if (!((C1ToolBar)bar).Horizontal)
                {
                    align = ((C1ToolBar)bar).ButtonAlign;
                }
            }

            int width = _textWidth;
            // The image is one item less 2 pixels and never larger than the frame.
            int imgSide = itemSize - 2;
            imgSide = Math.Min(imgSide, _outRect.Width);
            imgSide = Math.Min(imgSide, _outRect.Height);
            Size imgSize = new Size(imgSide, imgSide);
            if (canShowImage)
            {
                if (layout == ButtonLayoutEnum.TextOnLeft ||
                    layout == ButtonLayoutEnum.TextOnRight)
                {
                    width += imgSize.Width + padding;
                }
                else
                {
                    width = Math.Max(_textWidth, imgSize.Width);
                }
            }
            switch (align)
            {
                case StringAlignment.Center:
                    // Content is centred within the area by default; vertical toolbars can align
                    // it with ButtonAlign instead.
                    rect.X += (rect.Width - width) / 2;
                    break;
                case StringAlignment.Far:
                    rect.X += rect.Width - width;
                    break;
            }
            rect.Width = width;

            _imgRect = Rectangle.Empty;
            _textRect = Rectangle.Empty;
            if (canShowImage)
            {
                if (bar is C1ToolBar)
                {
                    // On toolbars the image side is rescaled by DPI after centring, so the image
                    // can outgrow the width used for centring.
                    imgSide = (int)(DpiHelper.Dpi(bar.Control) / 96.0 * imgSide);
                    imgSize = new Size(imgSide, imgSide);
                }

                _imgRect = rect;
                _imgRect.Size = imgSize;
                int width1 = rect.Width;    // total width
                int X = 0;                  // X offset
                int Y = 0;                  // Y offset
                if (!_canShowText)
                {
                    X = (width1 - imgSize.Width) / 2;
                    Y = (rect.Height - imgSize.Height) / 2;
                }
                else
                {
                    switch (layout)
                    {
                        case ButtonLayoutEnum.TextAbove:
                            X = (width1 - imgSize.Width) / 2;
                            Y = rect.Height - imgSize.Height;
                            break;
                        case ButtonLayoutEnum.TextBelow:
                            X = (width1 - imgSize.Width) / 2;
                            break;
                        case ButtonLayoutEnum.TextOnLeft:
                        {
                            if (bar.RightToLeft == RightToLeft.No)
                            {
                                // TextOnLeft, left-to-right: the image follows the text and
                                // padding, and the pair is centred. Example: width 60, image 20,
                                // text 30, padding 3 gives X = 3 + 33 = 36.
                                X = (width1 - imgSize.Width - _textWidth - padding)/2 + _textWidth + padding;
                                Y = (rect.Height - imgSize.Height)/2;
                            }
                            else
                            {
                                X = (width1 - imgSize.Width - _textWidth - padding)/2;
                                Y = (rect.Height - imgSize.Height)/2;
                            }
                        }
                            break;
                        case ButtonLayoutEnum.TextOnRight:
                        {
                            if (bar.RightToLeft == RightToLeft.No)
                            {
                                X = (width1 - imgSize.Width - _textWidth - padding)/2;
                                Y = (rect.Height - imgSize.Height)/2;
                            }
                            else
                            {
                                var ctoolbar = bar.TopBar as C1ToolBar;
                                if (bar is C1ToolBar && ctoolbar.ToolBarStyle == ToolBarStyleEnum.DropDownMenu)
                                {
                                    // Right-to-left drop-down menu toolbars pin the image to the
                                    // right edge of the frame instead of centring.
                                    X = _outRect.Right - _imgRect.Width - _imgRect.X;
                                }
                                else
                                {
                                    X = (width1 - imgSize.Width - _textWidth - padding)/2 + _textWidth + padding;
                                }
                                Y = (rect.Height - imgSize.Height)/2;
                            }
                        }
                            break;
                    }
                }
                _imgRect.Offset(X, Y);

                if (_canShowText)
                {
                    // text
                    _textRect = rect;

                    switch (layout)
                    {
                        case ButtonLayoutEnum.TextAbove:
                            _textRect.Height -= imgSize.Height;
                            break;
                        case ButtonLayoutEnum.TextBelow:
                            _textRect.Y += imgSize.Height;
                            _textRect.Height -= imgSize.Height;
                            break;
                        case ButtonLayoutEnum.TextOnLeft:
                        {
                            if (bar.RightToLeft == RightToLeft.No)
                            {
                                _textRect.Width -= imgSize.Width + padding;
                                _textRect.X += padding;
                            }
                            else
                            {
                                _textRect.X += imgSize.Width + padding;
                                _textRect.Width -= imgSize.Width + padding;
                            }
                        }
                            break;
                        case ButtonLayoutEnum.TextOnRight:
                        {
                            if (bar.RightToLeft == RightToLeft.No)
                            {
                                _textRect.X += imgSize.Width + padding;
                                _textRect.Width -= imgSize.Width + padding;
                            }
                            else
                            {
                                _textRect.Width -= imgSize.Width + padding;
                                var ctoolbar = bar.TopBar as C1ToolBar;
                                if (bar is C1ToolBar && ctoolbar.ToolBarStyle == ToolBarStyleEnum.DropDownMenu)
                                {
                                    // Matches the pinned image above by moving the text right by
                                    // the slack between the frame and the content width.
                                    _textRect.X += _outRect.Width - width1;
                                }
                                else
                                {
                                    _textRect.X += padding;
                                }
                            }
                        }
                            break;
                    }
                }
            }
            // no image - only text
            else if (_canShowText)
            {
                // text
                _textRect = rect;
            }
            // checking for a control
            
            if (Bar is C1ToolBar && Command is C1CommandControl)
            {
                C1CommandControl cc = Command as C1CommandControl;
                LayoutNestedControl();

                // With a control hot frame, the highlight follows the control's own bounds, 1
                // pixel larger each side.
                if (cc.HotFrame == HotFrameEnum.Control)
                {
                    _outRect = cc.Control.Bounds;
                    _outRect.Inflate(1, 1);
                }
            }
            // check mark rect
            _checkRect = _imgRect;
            ApplyOwnerDrawLayout(bar);
        }

        /// <summary>
        /// The owner-draw layout handler may move the text, image and control. Each change is taken
        /// only if it stays within the link bounds; other changes are ignored.
        /// </summary>
        void ApplyOwnerDrawLayout(IBarInternal bar)
        {
            // ownerdraw procession
            if (OwnerDraw)
            {
                // fire LayoutLink
                Rectangle textRect = _textRect;
                Rectangle imgRect = _imgRect;

	            Point ctrlLoc = _ctrlBounds.Location;
	            if (HasNestedControl())
	            {
	                ctrlLoc = NestedControl.Location;
	            }

                LayoutLinkEventArgs e = new LayoutLinkEventArgs(this, Bounds, textRect, imgRect, ctrlLoc);
                bar.OnLayoutLink(bar, e);
                if (Bounds.Contains(e.TextRect))
                {
                    _textRect = e.TextRect;
                }
                if (Bounds.Contains(e.ImageRect))
                {
                    _imgRect = e.ImageRect;
                }
                if (Bounds.Contains(e.ControlLocation))
                {
                    _ctrlBounds.Location = e.ControlLocation;
                }
            }
        }

        void LayoutNestedControl()
        {
            if (!HasNestedControl())
            {
                return;
            }

            Control cc = this.NestedControl;
            Point ctrlLocation = _outRect.Location;
            // In popup menus the control leaves room for one default item on the right, where the
            // submenu arrow goes.
            int toolbarItemSize = Bar is C1CommandMenu ? ((IC1CommandBar)Bar).DefaultItemSize : 0;

            if (_canShowImage || _canShowText)
            {
                // right aligned
                ctrlLocation.X = _outRect.Right - cc.Width - 1 - toolbarItemSize;
            }
            else
            {
                StringAlignment align = StringAlignment.Center;
                if (Bar is C1ToolBar && !((C1ToolBar)Bar).Horizontal)
                {
                    align = ((C1ToolBar)Bar).ButtonAlign;
                }
                switch (align)
                {
                    case StringAlignment.Center:
                        ctrlLocation.X += (_outRect.Width - cc.Width) / 2;
                        break;
                    case StringAlignment.Far:
                         // right aligned
                        ctrlLocation.X = _outRect.Right - cc.Width - 1;
                        break;
                }
            }
            // The control is always centred vertically in the frame.
            ctrlLocation.Y += (_outRect.Height - cc.Height) / 2;
            _ctrlBounds.Location = ctrlLocation;
        }
        
        /// <summary>
        /// Checks whether delimiter should be drawn or not.
        /// </summary>
        /// <param name="bar">Bar where this link is painting.</param>
        /// <returns>True if delimiter should be drawn.</returns>
        internal bool ShouldDrawDelimiter(IBarInternal bar)
        {
            // Separators and delimited links draw a delimiter; dashed captions never do.
            if ((Delimiter == false && IsSeparator == false) || IsDashedCaption)
            {
                return false;
            }
            // A leading delimiter is skipped when the bar hides its first delimiter.
            if (bar.HideFirstDelimiter && bar.VisibleLinks.IndexOf(this) == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Draws command button.
        /// </summary>
        /// <param name="g">The Graphics object.</param>
        /// <param name="bar">A bar where this link is shown.</param>
        internal void DrawLink(Graphics g, IBarInternal bar)
        {
            // Exceptions thrown while painting, including from owner-draw handlers, are swallowed
            // so one link cannot stop the bar from painting.
            try
            {
                _canShowImage = CanShowImage(bar);
                CommandBarRenderer r = bar.Renderer;
                bool done = false;
                // precess owner draw manually ...
                if (OwnerDraw)
                {
                    // prepare arguments ...
                    DrawLinkEventArgs e = new DrawLinkEventArgs(g, this, _outRect, done);
                    // ... and fire DrawLink
                    bar.OnDrawLink(bar, e);
                    done = e.Done;
                }

                // service link exludes itself from image and text painting
                if (!done && !IsServiceLink)
                {
                    if (ShouldDrawDelimiter(bar))
                    {
                        r.DrawCommandDelimiter(this, g);
                    }
                    // paint borders
                    if (bar.BarLikeMenu)
                    {
                        int itemSize = bar.BarAddIn.ItemSize;
                        if (bar is C1CommandMenu
                            && ((C1CommandMenu)bar).ImageBarWidth > 0)
                        {
                            itemSize = ((C1CommandMenu)bar).ImageBarWidth;
                        }
                        r.DrawMenuItemRegion(this, g, _outRect, itemSize);
                        // In bar-like menus a checked link shows the check mark in place of its
                        // image.
                        if (Command.Checked)
                        {
                            r.DrawCheckMark(this, g, _imgRect);
                        }
                        else if (_canShowImage
                            && IsSeparator == false
                            && IsDashedCaption == false)
                        {
                            r.DrawCommandPicture(this, g, _imgRect);
                        }
                    }
                    else
                    {
                        // Links with the Control look get no button region, so only the hosted
                        // control shows.
                        if ((ButtonLook & ButtonLookFlags.Control) == 0)
                        {
                            r.DrawCommandRegion(this, g, _outRect, _arrowRect);
                        }
                        if (_canShowImage && _imgRect.IsEmpty == false)
                        {
                            r.DrawCommandPicture(this, g, _imgRect);
                        }
                    }
                    // draw text
                    if (IsDashedCaption)
                    {
                        r.DrawCaptionText(this, g, _textRect);
                    }
                    else if (_canShowText && _textRect.IsEmpty == false)
                    {
                        r.DrawCommandText(this, g, _textRect);
                    }
                }

                // draw drop down arrow
                if (this is MoreCommandLink)
                {
                    r.DrawToolBarExtension(this, g, _arrowRect);
                }
                else if (IsServiceLink)
                {
                    r.DrawToolBarExtension(this, g, _arrowRect);
                }
                else if (HasDropArrow(bar))
                {
                    // The arrow is drawn highlighted when the link is hot or checked.
                    r.DrawCommandDropDownArrow(this, g, _arrowRect, State == ItemStateEnum.Hot || Command.Checked);
                }
                if (IsInsertTarget)
                {
                    r.DrawInsertLine(g, Bounds, BarReference.Horizontal);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Draws command button for popup windows.
        /// </summary>
        /// <param name="g">The Graphics object.</param>
        /// <param name="bar">A bar where this link is shown.</param>
        /// <param name="up">Is it scroll up button or down?</param>
        internal void DrawLinkMenu(Graphics g, IBarInternal bar, bool up)
        {
            CommandBarRenderer r = bar.Renderer;
            bool done = false;
            // precess owner draw manually ...
            if (OwnerDraw)
            {
                // prepare arguments ...
                DrawLinkEventArgs e = new DrawLinkEventArgs(g, this, _outRect, done);
                // ... and fire DrawLink
                bar.OnDrawLink(bar, e);
                done = e.Done;
            }
            // common part 
            if (!done)
            {
                if (ShouldDrawDelimiter(bar))
                {
                    r.DrawCommandDelimiter(this, g);
                }
                bool f = bar is C1CommandMenu && ((C1CommandMenu)bar).SeparateCheckBar;
                int i = bar.BarAddIn.ItemSize;
                if (bar is C1CommandMenu
                    && ((C1CommandMenu)bar).ImageBarWidth > 0)
                {
                    i = ((C1CommandMenu)bar).ImageBarWidth;
                }
                if (f)
                {
                    // With a separate check bar, the menu item region gets a gutter of two
                    // columns.
                    r.DrawMenuItemRegion(this, g, _outRect, i*2);
                }
                else
                {
                    r.DrawMenuItemRegion(this, g, _outRect, i);
                }
                if (Command.Checked)
                {
                    r.DrawCheckMark(this, g, _checkRect);
                }
                if (Command.HasImage
                    && IsSeparator == false
                    && IsDashedCaption == false
                    && ButtonLook != ButtonLookFlags.Text)
                {
                    // image for command - image bar
                    if (f || !Command.Checked)
                    {
                        r.DrawCommandPicture(this, g, _imgRect);
                    }
                }
                // draw text
                if (IsDashedCaption)
                {
                    r.DrawCaptionText(this, g, _textRect);
                }
                else if (_canShowText && _textRect.IsEmpty == false)
                {
                    r.DrawCommandText(this, g, _textRect);
                }
            }
            // draw submenu arrow
            if (this.Command.IsParent)
            {
                // The submenu arrow takes the last item-sized column, or the first in
                // right-to-left.
                Rectangle spa = new Rectangle(_outRect.Right - bar.BarAddIn.ItemSize, _outRect.Top, bar.BarAddIn.ItemSize, _outRect.Height);
                if (bar.RightToLeft != RightToLeft.No)
                {
                    spa = new Rectangle(_outRect.Left, _outRect.Top, bar.BarAddIn.ItemSize, _outRect.Height);
                }
                r.DrawSubMenuArrow(this, g, spa);
            }
            else if (IsServiceLink)
            {
                // draw scroll up down button
                r.DrawMenuUpDown(this, _outRect, g, up);
            }
            if (IsInsertTarget)
            {
                r.DrawInsertLine(g, Bounds, BarReference.Horizontal);
            }
        }

        /// <summary>
        /// Update extra info about clicking this link.
        /// </summary>
        internal void RegisterClick()
        {
            IBarInternal ibar = this.Bar;
            // Click statistics are kept only while the bar hides non-recent links.
            if (ibar == null || ibar.HideNonRecentLinks == false) return;
            _clickCount += 1;
            _runCount = C1CommandHolder.s_runCount;
            // Global click order is stamped and then advanced, so later clicks get larger values.
            _clickOrder = C1CommandHolder.s_clickOrder;
            C1CommandHolder.s_clickOrder += 1;
            if (this.Command.Owner != null)
            {
                // A click collapses the expanded (non-recent) view of the owner.
                this.Command.Owner.ShowNonRecentLinks = false;
            }
            // update parent first
            if (ibar.ParentLink != null)
            {
                // The parent link is registered too, so the chain of menus leading here stays
                // recent.
                ibar.ParentLink.RegisterClick();
            }
            // update links collection
            if (Links != null)
            {
                Links.NormalizeRecency();
            }
        }

        /// <summary>
        /// Calculates weighted number of times this link is clicked.
        /// </summary>
        /// <returns>0 if this link wasn't clicked, or not 0.</returns>
        internal int GetSortKey()
        {
            // Weighted key: run count dominates, then click order, then click count. Example: run
            // 2, order 5, count 3 gives 253. The bands can overlap once a lower term passes its
            // factor.
            return (RunCount * 100) + (ClickOrder * 10) + ClickCount;
        }
                
        /// <summary>
        /// Check whether a particular point is over the arrow rect.
        /// </summary>
        /// <param name="x">X coordinate of the point.</param>
        /// <param name="y">Y coordinate of the point.</param>
        internal bool IsOverArrow(int x, int y)
        {
            return _arrowRect.Contains(x, y);
        }

        /// <summary>
        /// Reset usage statistics.
        /// </summary>
        internal void ResetClickStats()
        {
            _clickCount = 0;
            _runCount = 0;
            _clickOrder = 0;
        }

        /// <summary>
        /// Set some statistical info.
        /// </summary>
        /// <param name="percent">Max ClickCount in links collection.</param>
        /// <param name="index">Index in links collection.</param>
        internal void SetPercentAndIndex(int percent, int index)
        {
            _percent = percent;
            _index = index;
        }

        /// <summary>
        /// Check posibility of linking a command link to toolbar.
        /// </summary>
        /// <param name="link">Checked link.</param>
        /// <returns>True if the link could be linked to a toolbar.</returns>
        internal static bool IsLinkVisible(C1CommandLink link)
        {
            if (link == null)
            {
                return false;
            }
            if (link.Visible == false)
            {
                return false;
            }
            // check whether control already has parent
            if (link.HasNestedControl())
            {
                Control c = link.NestedControl;
                Control p = link.HostControl;
                if (c.Parent != null && c.Parent != p)
                {
                   return false;
                }
            }
            return true;
        }

        internal ButtonLookFlags GetEffectiveButtonLook(IBarInternal bar)
        {
            ButtonLookFlags look = ButtonLook;
            // Default look resolves by bar type: the toolbar's current look, text only on the main
            // menu, and text plus image elsewhere.
            if (look == ButtonLookFlags.Default)
            {
                if (bar is C1ToolBar)
                {
                    look = ((C1ToolBar)bar).ButtonLookCurrent;
                }
                else if (bar is C1MainMenu)
                {
                    look = ButtonLookFlags.Text;
                }
                else
                {
                    look = ButtonLookFlags.TextAndImage;
                }
            }
            else
            {
                var tbar = bar as C1ToolBar;
                // Toolbars can force their current look over an explicit per-link look.
                if (tbar != null && tbar.ButtonLookEnforceCurrent)
                {
                    look = tbar.ButtonLookCurrent;
                }
            }
            return look;
        }
        
        internal void InvalidateLayout()
        {
            // Skipped once disposal starts, because clearing Command during disposal would
            // otherwise trigger a refresh.
            if (_disposing)
            {
                return; // don't do anymore
            }
            _measured = false;
            if (Bar != null
                && Bar.CommandHolder != null
                && Bar.CommandHolder.IsInitializing == false)
            {
                // While the links collection is suspended, only the measured flag is cleared; the
                // refresh is left for later.
                if (_links != null && _links._suspended > 0)
                {
                    return;
                }
                Bar.Refresh();
            }
        }

        Size MeasureText(string text, Graphics graphics, IBarInternal bar)
        {
            if (bar == null)
            {
                return Size.Empty;
            }
            return bar.BarAddIn.MeasureText(text, graphics);
        }

        bool CanShowText(IBarInternal bar)
        {
            // empty text should not be shown
            if (Text.Length == 0 && HasNestedControl())
            {
                return false;
            }
            // delimiters should not show text
            if (this.IsSeparator)
            {
                return false;
            }
            return (GetEffectiveButtonLook(bar) & ButtonLookFlags.Text) != 0;
        }

        bool CanShowImage(IBarInternal bar)
        {
            // command may have no image, but we may have it assigned from control link
            bool hasImge = this.Command.HasImage;
            // A merged link whose original was a control command takes its image from that
            // original command.
            if (HasNestedCommandControl())
            {
                hasImge = this._originalCommand.HasImage;
            }
            else if (!hasImge && this._originalCommand != null)
            {
                hasImge = this._originalCommand.HasImage;
            }
            // control exists? does not have an image...
            if (!hasImge && HasNestedControl())
            {
                return false;
            }
            // delimiters hav not got any images
            if (this.IsSeparator || this.IsDashedCaption)
            {
                return false;
            }
            return (GetEffectiveButtonLook(bar) & ButtonLookFlags.Image) != 0;
        }

        #endregion

        #region Event uai

        /// <summary>
		/// Raises the <see cref="CommandChanged"/> event.
		/// </summary>
		/// <param name="e"><see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnCommandChanged(EventArgs e)
        {
            if (_commandChangedEvent != null)
            {
                _commandChangedEvent(this, e);
            }
        }

		/// <summary>
		/// Raises the <see cref="TextChanged"/> event.
		/// </summary>
		/// <param name="e"><see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnTextChanged(EventArgs e)
        {
            if (_textChangedEvent != null)
            {
                _textChangedEvent(this, e);
            }
        }

		/// <summary>
		/// Raises the <see cref="DelimiterChanged"/> event.
		/// </summary>
		/// <param name="e"><see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnDelimiterChanged(EventArgs e)
        {
            if (_delimiterChangedEvent != null)
            {
                _delimiterChangedEvent(this, e);
            }
        }

		/// <summary>
		/// Raises the <see cref="ButtonLookChanged"/> event.
		/// </summary>
		/// <param name="e"><see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnButtonLookChanged(EventArgs e)
        {
            if (_buttonLookChangedEvent != null)
            {
                _buttonLookChangedEvent(this, e);
            }
        }


		/// <summary>
		/// Raises the <see cref="AlwaysRecentChanged"/> event.
		/// </summary>
		/// <param name="e"><see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnAlwaysRecentChanged(EventArgs e)
        {
            if (_alwaysRecentChangedEvent != null)
            {
                _alwaysRecentChangedEvent(this, e);
            }
        }

		/// <summary>
		/// Raises the <see cref="ToolTipChanged"/> event.
		/// </summary>
		/// <param name="e"><see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnToolTipChanged(EventArgs e)
        {
            if (_toolTipChangedEvent != null)
            {
                _toolTipChangedEvent(this, e);
            }
        }

		/// <summary>
		/// Raises the <see cref="MergeTypeChanged"/> event.
		/// </summary>
		/// <param name="e"><see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnMergeTypeChanged(EventArgs e)
        {
            if (_mergeTypeChangedEvent != null)
            {
                _mergeTypeChangedEvent(this, e);
            }
        }

		/// <summary>
		/// Raises the <see cref="MergeOrderChanged"/> event.
		/// </summary>
		/// <param name="e"><see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnMergeOrderChanged(EventArgs e)
        {
            if (_mergeOrderChangedEvent != null)
            {
                _mergeOrderChangedEvent(this, e);
            }
        }

		/// <summary>
		/// Raises the <see cref="NewColumnChanged"/> event.
		/// </summary>
		/// <param name="e"><see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnNewColumnChanged(EventArgs e)
        {
            if (_newColumnChangedEvent != null)
            {
                _newColumnChangedEvent(this, e);
            }
        }

        /// <summary>
        /// Search cycle reference.
        /// </summary>
        /// <param name="commandLink">Distructive link.</param>
        /// <param name="command">Expected command.</param>
        /// <param name="bar">Expected bar.</param>
        /// <returns>False if there is a recursion in menu structure.</returns>
        internal static bool CheckRecursion(C1CommandLink commandLink, C1Command command, IC1CommandBar bar)
        {
            // Recursion is possible only when a menu is linked into a menu.
            C1CommandMenu menu = command as C1CommandMenu;
            C1CommandMenu barAsMenu = bar as C1CommandMenu;
            if (menu == null || barAsMenu == null)
            {
                return true;
            }
            // Linking a menu into itself is refused with a message box, which also shows at design
            // time.
            if (ReferenceEquals(barAsMenu, menu))
            {
                MessageBox.Show(Strings.LinkRecursion);
                return false;
            }
            // Walks every place the target bar is itself linked and checks the command against
            // each of those bars, so longer cycles are also refused.
            foreach (C1CommandLink l in barAsMenu.LinkedCommandLinks)
            {
                if (!CheckRecursion(l, command, l.Bar))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Occurs when the value of the BarOwner property of the command link
        /// changes.
        /// </summary>
        internal event OwnerChangedHandler BarOwnerChanged;

        #endregion

        /// <summary>
        /// Occurs when the value of the Command property of the command link
        /// changes.
        /// </summary>
        [C1Description("C1CommandLink.CommandChanged", "Occurs when the value of the Command property of the command link changes.")]
        public event EventHandler CommandChanged
        {
            add { _commandChangedEvent += value; }
            remove { _commandChangedEvent -= value; }
        }

		/// <summary>
		/// Event fired when the ToolTip property of commandlink is changed.
		/// </summary>
		[C1Description("C1CommandLink.ToolTipChanged", "Event fired when the ToolTip property of commandlink is changed.")]
		public event EventHandler ToolTipChanged
        {
            add { _toolTipChangedEvent += value; }
            remove { _toolTipChangedEvent -= value; }
        }

		/// <summary>
		/// Event fired when the Text property of commandlink is changed.
		/// </summary>
		[C1Description("C1CommandLink.TextChanged", "Event fired when the Text property of commandlink is changed.")]
		public event EventHandler TextChanged
        {
            add { _textChangedEvent += value; }
            remove { _textChangedEvent -= value; }
        }

		/// <summary>
		/// Event fired when the Delimiter property of commandlink is changed.
		/// </summary>
		[C1Description("C1CommandLink.DelimiterChanged", "Event fired when the Delimiter property of commandlink is changed.")]
		public event EventHandler DelimiterChanged
        {
            add { _delimiterChangedEvent += value; }
            remove { _delimiterChangedEvent -= value; }
        }

		/// <summary>
		/// Event fired when the ButtonLook property of commandlink is changed.
		/// </summary>
		[C1Description("C1CommandLink.ButtonLookChanged", "Event fired when the ButtonLook property of commandlink is changed.")]
		public event EventHandler ButtonLookChanged
        {
            add { _buttonLookChangedEvent += value; }
            remove { _buttonLookChangedEvent -= value; }
        }

		/// <summary>
		/// Event fired when the AlwaysRecent property of commandlink is changed.
		/// </summary>
		[C1Description("C1CommandLink.AlwaysRecentChanged", "Event fired when the AlwaysRecent property of commandlink is changed.")]
		public event EventHandler AlwaysRecentChanged
        {
            add { _alwaysRecentChangedEvent += value; }
            remove { _alwaysRecentChangedEvent -= value; }
        }

		/// <summary>
		/// Event fired when the MergeType property of commandlink is changed.
		/// </summary>
		[C1Description("C1CommandLink.MergeTypeChanged", "Event fired when the MergeType property of commandlink is changed.")]
		public event EventHandler MergeTypeChanged
        {
            add { _mergeTypeChangedEvent += value; }
            remove { _mergeTypeChangedEvent -= value; }
        }

		/// <summary>
		/// Event fired when the MergeOrder property of commandlink is changed.
		/// </summary>
		[C1Description("C1CommandLink.MergeOrderChanged", "Event fired when the MergeOrder property of commandlink is changed.")]
		public event EventHandler MergeOrderChanged
        {
            add { _mergeOrderChangedEvent += value; }
            remove { _mergeOrderChangedEvent -= value; }
        }

		/// <summary>
		/// Event fired when the NewColumn property of commandlink is changed.
		/// </summary>
		[C1Description("C1CommandLink.NewColumnChanged", "Event fired when the NewColumn property of commandlink is changed.")]
		public event EventHandler NewColumnChanged
        {
            add { _newColumnChangedEvent += value; }
            remove { _newColumnChangedEvent -= value; }
        }

		/// <summary>
		/// Fired before the link is invoked.
		/// </summary>
		[C1Description("C1CommandLink.Invoke", "Fired before the link is invoked.")]
		internal event EventHandler Invoked;
        
		/// <summary>
		/// Raises the <see cref="Invoked"/> event.
		/// </summary>
		/// <param name="e"><see cref="EventArgs"/> that contains the event data.</param>
		protected internal virtual void OnInvoke(EventArgs e)
		{
			if (Invoked != null)
				Invoked(this, e);
		}
        /// <summary>
        /// Opens submenu of the current linkItem if command is C1CommandMenu.
        /// </summary>
        public void OpenSubmenu(bool allTree = false)
        {
            // Opens only menu commands that sit on a bar.
            if (this.Command is C1CommandMenu && this.Owner is IBarInternal)
            {
                if (this.Owner is C1CommandMenu)
                {
                    C1CommandMenu commandMenu = this.Owner as C1CommandMenu;
                    // When the owner is a menu, the whole tree is opened starting from that menu's
                    // first linking link, then this link opens. Without allTree, or with no
                    // linking links, nothing opens.
                    if (allTree && commandMenu.LinkedCommandLinks.Count > 0)
                    {
                        (commandMenu.LinkedCommandLinks[0] as C1CommandLink).OpenSubmenu(allTree);
                    }
                    else return;
                }
             
                this.Bar.BarAddIn.CurrentCL = this;
                this.Bar.BarAddIn.InvokeCommandLink(this, BarAddIn.InvokedBy.Programmatically);    
            }
        }
        /// <summary>
        /// Closes submenu if it is opened.
        /// </summary>
        public void CloseSubmenu()
        {
            // Closes one popup level, and only when this link's menu is open in the current stack.
            if(this.Command is C1CommandMenu && this.Owner is IBarInternal && IsInCurrentStack)
            {
                this.Bar.BarAddIn.PopDownOne(false);
            }
        }
    }
}
