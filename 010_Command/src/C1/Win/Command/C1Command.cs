using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Windows.Input;

using C1.Win.Command.Localization;

namespace C1.Win.Command
{
    [DefaultEvent("Click")]
    [TypeConverter(typeof(C1Command.TypeConverter))]
    [DesignerCategory("Component")]
    [Designer("C1.Win.Command.Design.C1CommandDesigner")]
    [ToolboxItem(false)]
	[DesignTimeVisible(false)]
	[C1Description("C1Command", "Executable command without a submenu. Base class for all commands.")]
    public class C1Command:Component
    {
		bool _virgin;
        C1CommandHolder _owner; // belongs to this holder or nothing
        C1Stack _linkedCommandLinks = new C1Stack(); // linked command links
        string _text = string.Empty; // "" if I am the empty command
        string _name = string.Empty;
        bool _checked; // false by default
        bool _pressed; // false by default
        string _toolTipText = string.Empty;
        string _category = string.Empty;
        bool _visible = true; // is the command visible (or merged to a parent)
        bool _enabled = true; // is the command enabled (or merged)
        bool _dropDown; // has drop arrow
        bool _checkAutoToggle; // checked autotoggle
        bool _showShortcut = true; // should I draw the shortcut
        bool _showTextAsToolTip = true; // show the text as a tooltip when not in menu
        Shortcut _shortcut = Shortcut.None; // what's the shortcut key for this command
        string _shortcutText = string.Empty; // what's the shortcut key for this command
        Icon _icon; // my icon (or merged, or null)
        Image _image;  // my icon (or merged, or null)
        int _imageIndex = -1; // my image index (or merged)
        object _userData; // keeps any user data
        Color _imageTransparentColor = Color.Empty;
        TransferMode _serviceFlag;
        public static readonly C1Command Empty; // Static readonly empty command, used as a default for links
        C1ContextMenu _contextMenu; // Specifies the C1ContextMenu component associated with the command
        readonly C1Command _mergeCommand;
        ICommand _command;

        // eventhandlers
        ClickEventHandler _clickEvent; // event fired when command is clicked
        EventHandler _selectEvent; // event fired when command is selected
        CheckedChangedEventHandler _checkedChangedEvent;
        EventHandler _pressedChangedEvent;
        CommandStateQueryEventHandler _commandStateQueryEvent;
        CommandLinkEventHandler _commandLinkAddedEvent;
        CommandLinkEventHandler _commandLinkRemovedEvent;
        EventHandler _textChangedEvent;
        EventHandler _imageChangedEvent;
        EventHandler _enabledChangedEvent;
        EventHandler _visibleChangedEvent;
        EventHandler _categoryChangedEvent;
        EventHandler _toolTipChangedEvent;
        EventHandler _showShortcutChangedEvent;
        EventHandler _showTextAsToolTipChangedEvent;
        DropDownEventHandler _dropDownClickedEvent;

        static C1Command()
        {
            // Empty is built once per type and is read-only from then on. Every setter that calls
            // CheckNonEmpty throws for it.
            Empty = new C1Command();
            // The fields are written directly because the property setters would throw on Empty.
            Empty._enabled = false;
            Empty._text = Strings.EmptyCommandText;

            Assembly ce = Assembly.GetAssembly(typeof(C1Command));
            // The icon is read from the embedded resource in this assembly. A missing resource
            // makes the static constructor fail, and after that the type cannot be used at all.
            Empty._icon = new Icon(ce.GetManifestResourceStream("C1.Win.Command.Resources.Empty.ico"));

            new ShortcutHelper();
        }

        public C1Command()
        {
            // Nothing to do
        }

        ////////////////////////////////////////////////////////////////////////////////
        // constructor for merging
        internal C1Command(C1Command holder)
		{
            // A command built this way forwards every On* event to the holder command before
            // raising its own handlers.
            _mergeCommand = holder;
        }
        ////////////////////////////////////////////////////////////////////////////////

        protected override void Dispose(bool disposing)
		{
            if (disposing)
            {
                // Setting the link's Command to null removes the link from _linkedCommandLinks
                // through RemoveCommandLink. The loop pops first, so the link is already gone and
                // no CommandLinkRemoved event is raised for it. The loop ends once the stack is
                // empty.
                while (_linkedCommandLinks.Count > 0)
                {
                    // this also pops us from our linkedCommandLinks collection
                    (_linkedCommandLinks.Pop() as C1CommandLink).Command = null;
                }

                _linkedCommandLinks.Clear(); // just in case
                _owner = null; // just in case
            }
            base.Dispose(disposing);
        }

        internal void AttachOwner(C1CommandHolder a)
        {
            _owner = a;

            // Sets a temporary name, which will be changed if this command is part of a Container
            // and if the name is not unique or null.
            if (!DesignMode && _name == string.Empty && _owner != null)
            {
                // Only at run time and only while the name is still empty. The suffix is the
                // holder's current command count, for example "runcmd_3" when it holds three
                // commands.
                _name = "runcmd_" + _owner.Commands.Count.ToString();
            }
        }

        protected internal virtual void AddCommandLink(C1CommandLink cl)
        {
            // A duplicate link is ignored, so CommandLinkAdded fires at most once per link.
            if (!_linkedCommandLinks.Contains(cl))
            {
                _linkedCommandLinks.Push(cl);
                OnCommandLinkAdded(new CommandLinkEventArgs(cl));
            }
        }

        protected internal virtual void RemoveCommandLink(C1CommandLink cl)
        {
            // Removing a link that is not present does nothing and raises no event.
            if (_linkedCommandLinks.Contains(cl))
            {
                _linkedCommandLinks.Remove(cl);
                OnCommandLinkRemoved(new CommandLinkEventArgs(cl));
            }
        }

        // True if we have an image or an icon
        internal bool HasImage
        {
            get
            {
                // Uses the Image getter, so an image from the holder's ImageList also counts.
                return Image != null || Icon != null;
            }
        }

		[EditorBrowsable(EditorBrowsableState.Never)]
		#region Public properties
		#region IntelliProperties
        public bool Virgin
		{
            get
            {
                return _virgin;
            }
            set
			{
                _virgin = value;
            }
        }
		#endregion IntelliProperties


		#region Documented Properties

        [EditorBrowsable(EditorBrowsableState.Never)]
        public C1Stack LinkedCommandLinks
		{
            get
            {
                return _linkedCommandLinks;
            }
        }
		#endregion Documented Properties

		internal TransferMode ServiceState {
			get {
				return _serviceFlag;
			}
			set {
				_serviceFlag = value;
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsCommandEmpty
		{
            // true if this command is the same static empty command or it's the VS empty command
            // used only for eye candy in design time
            get
            {
                // Besides the static instance, any command that is disabled and carries the
                // empty-command text also counts as empty.
                return this == Empty || !_enabled && _text == Strings.EmptyCommandText;
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_ImageTransparentColor" --- The color of the command's image that will be treated as transparentent.
        [C1Description("C1Command.ImageTransparentColor", "Gets or sets the color to treat as transparent in a image.")]
		[C1Category("Appearance")]
		public Color ImageTransparentColor
        {
            get
            {
                return _imageTransparentColor;
            }
            set
            {
                if (value != _imageTransparentColor)
                {
                    _imageTransparentColor = value;
                    // Re-measures only on a real change. Color.Empty means the colour is taken
                    // from the image or the holder.
                    RefreshBars(true);
                }
            }
        }

        internal Color GetEffectiveTransparentColor()
        {
            // An explicitly set colour always overrides the pixel sampling and the holder colour
            // below.
            if (_imageTransparentColor != Color.Empty)
                return _imageTransparentColor;

            // Check for transparent color if use the image
            if (_image is Bitmap)
                return ((Bitmap)_image).GetPixel(0, _image.Height - 1);

            // Check for transparent color if use the image list
            if (_imageIndex >= 0 && _owner != null)
                return _owner.ImageTransparentColor;

            // Return Transparent value if there is no any transparent info about the image.
            return Color.Transparent;
        }

        protected bool ShouldSerializeImageTransparentColor()
        {
            // Only a colour other than Color.Empty is written by the designer.
            return _imageTransparentColor != Color.Empty;
        }

        protected void ResetImageTransparentColor()
        {
            ImageTransparentColor = Color.Empty;
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_Owner" ---  The parent C1CommandHolder containing the object.
        [C1Description("C1Command.Owner", "C1CommandHolder containing this command.")]
        [Browsable(false), DefaultValue(null), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public C1CommandHolder Owner
        {
            get
            {
                return _owner;
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_C1Command_DefaultText" --- Display text (default) for the command.
        [C1Description("C1Command.DefaultText", "Default text for new items of this type.")]
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string DefaultText
        {
            get
            {
                return Strings.NewCommandText;
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_Text" --- Display text for the command.
        [C1Description("C1Command.Text", "Gets or sets the text of the command.")]
        [C1Category("Appearance")]
        [Localizable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue("")]
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                // Throws for the Empty command before any state changes.
                CheckNonEmpty();
		        // Virgin is cleared even when the new value equals the old one.
		        Virgin = false;

				if (_text != value)
				{
	                // Null is stored as an empty string. Assigning null when the text is already
	                // empty still counts as a change, because null differs from "".
	                _text = ((value == null) ? string.Empty : value);

					// Refresh only if the text change is different.
					RefreshBars(true);
					OnTextChanged(EventArgs.Empty);
				}
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_Name" --- -- same as Site.Name, provided for backward compatibility
        [C1Description("C1Command.Name", "Gets or sets the name of the command.")]
		[Browsable(false), DefaultValue("")]
		public string Name
        {
            get
            {
                // When the command is sited, the site's name always wins and is cached back into
                // the field.
                if (Site != null)
                {
                    _name = Site.Name;
                }
                if (_name == null)
                    _name = string.Empty;

                return _name;
            }
            set
            {
                CheckNonEmpty();
                if (_name != value)
                {
                    // Null or string.Empty means the command is not in the designer
                    _name = value != null ? value : string.Empty;
                    // Every space becomes an underscore, so "Open File" is stored as "Open_File".
                    _name = _name.Replace(" ", "_"); // name should not have spaces

                    // The site is renamed as well, which keeps the two names in sync.
                    if (Site != null)
                    {
                        Site.Name = _name;
                    }
                }
            }
        }

		//ATTRIBUTE="C1" NAME="Attr_Common_TooltipText" --- Popup help for the command.
		[C1Description("C1Command.ToolTipText", "Gets or sets the tool tip text.")]
		[C1Category("Appearance")]
		[Localizable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue("")]
		public string ToolTipText
        {
            get
            {
                return _toolTipText;
            }
            set
            {
                CheckNonEmpty();
                Virgin = false;

				if (_toolTipText != value)
				{
					_toolTipText = ((value == null) ? string.Empty : value);
					OnToolTipChanged(EventArgs.Empty);
				}
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Menu_Category" --- A category to which the command belongs.
        [C1Description("C1Command.Category", "Gets or sets the command category.")]
        [C1Category("Behavior")]
        [Localizable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue("")]
        [Editor("C1.Win.Command.Design.CategoryEditor", typeof(UITypeEditor))]
        public string Category
        {
            get
            {
                // A null category reads as an empty string. The setter stores null as given.
                if (_category == null)
                    return string.Empty;

                return _category;
            }
            set
            {
                CheckNonEmpty();
                Virgin = false;

				if (_category != value)
				{
					_category = value;
					OnCategoryChanged(EventArgs.Empty);
				}
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_Visible" --- Sets whether the command is visible.
        [C1Description("C1Command.Visible", "Gets or sets the command visibility.")]
        [C1Category("Behavior")]
        [EditorBrowsable(EditorBrowsableState.Always), DefaultValue(true)]
        public bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
				if (_visible != value)
				{
					// SetBoolean also clears Virgin and throws for Empty. Its return value is
					// ignored, so VisibleChanged fires even during initialization.
					SetBoolean(ref _visible, value);
					OnVisibleChanged(EventArgs.Empty);
				}
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_Enabled" --- Governs whether the user can invoke the command.
        [C1Description("C1Command.Enabled", "Gets or sets whether the command is enabled.")]
        [C1Category("Behavior")]
        [EditorBrowsable(EditorBrowsableState.Always), DefaultValue(true)]
        public virtual bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                CheckNonEmpty();
                Virgin = false;

				// The bars are invalidated only on a real change, after EnabledChanged has fired.
				if (_enabled != value)
				{
	                _enabled = value;
					OnEnabledChanged(EventArgs.Empty);
					InvalidateBars(); // always call Invalidate regardless of serviceFlag
				}
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_Checked" --- Indicates whether or not the command is checked.
        [C1Description("C1Command.Checked", "Gets or sets whether the command is checked.")]
        [C1Category("Behavior")]
        [EditorBrowsable(EditorBrowsableState.Always), DefaultValue(false)]
        public bool Checked
        {
            get
            {
                return _checked;
            }
            set
            {
                CheckNonEmpty();
                Virgin = false;

				// CheckedChanged carries the new value, and the bars are repainted after the
				// handlers have run.
				if (_checked != value)
				{
				    _checked = value;
				    OnCheckedChanged(new CheckedChangedEventArgs(_checked));
				    InvalidateBars(); // always call Invalidate regardless of serviceFlag
				}
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_Pressed" --- Indicates whether or not the command is pressed. Used in Toolbars
        [C1Description("C1Command.Pressed", "Gets or sets whether the command is pressed.")]
        [C1Category("Behavior")]
        [EditorBrowsable(EditorBrowsableState.Always), DefaultValue(false)]
        public bool Pressed
        {
            get
            {
                return _pressed;
            }
            set
            {
                CheckNonEmpty();
                Virgin = false;

				if (_pressed != value)
				{
					_pressed = value;
					OnPressedChanged(EventArgs.Empty);
					InvalidateBars(); // always call Invalidate regardless of serviceFlag
				}
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_DropDown" --- Indicates whether or not the command has drop down arrow.
        [C1Description("C1Command.DropDown", "Gets or sets whether the command has a drop down arrow when it is in a toolbar.")]
        [C1Category("Behavior")]
        [EditorBrowsable(EditorBrowsableState.Always), DefaultValue(false)]
        public bool DropDown
        {
            get
            {
                return _dropDown;
            }
            set
            {
                CheckNonEmpty();
                Virgin = false;

                // The bars are re-measured on every assignment, even when the value is unchanged,
                // because there is no equality check here.
                SetBoolean(ref _dropDown, value);

                RefreshBars(true);
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_CheckAutoToggle" --- True means check is tracked automatically.
        [C1Description("C1Command.CheckAutoToggle", "If true, the Checked property value is toggled automatically when this command is invoked.")]
        [C1Category("Behavior")]
        [EditorBrowsable(EditorBrowsableState.Always), DefaultValue(false)]
        public bool CheckAutoToggle
        {
            get
            {
                return _checkAutoToggle;
            }
            set
            {
                // Only stored. The value is read in Invoke when the command is clicked.
                CheckNonEmpty();
                Virgin = false;
                _checkAutoToggle = value;
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_Shortcut" --- The shortcut associated with the command.
        [C1Description("C1Command.Shortcut", "Gets or sets the keyboard shortcut associated with the command.")]
        [C1Category("Behavior")]
        [EditorBrowsable(EditorBrowsableState.Always), DefaultValue(Shortcut.None)]
        [Localizable(true)]
        [TypeConverter(typeof(EnumConverter))]
        public Shortcut Shortcut
        {
            get
            {
                return _shortcut;
            }
            set
            {
                CheckNonEmpty();
                Virgin = false;

                if (_shortcut != value)
                {
                    // The previous shortcut is kept so the holder can drop its old key mapping
                    // after the new value is stored.
                    Shortcut ecx = _shortcut;

                    _shortcut = value;

                    RefreshBars(true);

                    // The holder is told after the bars refresh. A command without an owner only
                    // stores the value.
                    if (_owner != null)
                        _owner.ChangeShortcut(this, ecx);
                }
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_ShortcutText" --- The (text) shortcut associated with the command.
        [C1Description("C1Command.ShortcutText", "Gets or sets the shortcut text associated with the command.")]
        [C1Category("Behavior")]
        [EditorBrowsable(EditorBrowsableState.Always), Localizable(true)]
        public string ShortcutText
        {
            get
            {
                return _shortcutText;
            }
            set
            {
                // No Empty check here, unlike the other setters.
                Virgin = false;

                if (_shortcutText != value)
                {
                    _shortcutText = value;

                    RefreshBars(true);
                }
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_ShowShortcut" --- Indicates whether the shortcut for a menu command will be shown.
        [C1Description("C1Command.ShowShortcut", "Indicates whether the shortcut for this command will be shown.")]
        [C1Category("Behavior")]
        [EditorBrowsable(EditorBrowsableState.Always), DefaultValue(true)]
        public bool ShowShortcut
        {
            get
            {
                return _showShortcut;
            }
            set
            {
                CheckNonEmpty();
                Virgin = false;

				if (_showShortcut != value)
				{
					SetBoolean(ref _showShortcut, value);
					OnShowShortcutChanged(EventArgs.Empty);
				}
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_ShowTextAsToolTip" --- Indicates whether a command's text is shown as tooltip when not in menu.
        [C1Description("C1Command.ShowTextAsToolTip", "Indicates whether this command's text will be shown as tooltip.")]
        [C1Category("Behavior")]
        [EditorBrowsable(EditorBrowsableState.Always), DefaultValue(true)]
        public bool ShowTextAsToolTip
        {
            get
            {
                return _showTextAsToolTip;
            }
            set
            {
                CheckNonEmpty();
                Virgin = false;

				if (_showTextAsToolTip != value)
				{
					SetBoolean(ref _showTextAsToolTip , value);
					OnShowTextAsToolTipChanged(EventArgs.Empty);
				}
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_Icon" --- System.Drawing.Icon to display on the command.
        [C1Description("C1Command.Icon", "Gets or sets the command icon.")]
        [C1Category("Appearance")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [RefreshProperties(RefreshProperties.All)]
        public Icon Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                CheckNonEmpty();
                Virgin = false;

                if (_icon != value)
                {
                    // -- Image and Icon are mutually exclusive 
                    _icon = value;
                    // Setting a non-null icon clears Image and ImageIndex. Setting null leaves
                    // them as they are.
                    if (_icon != null)
                    {
                        // cleat the other image properties
                        _image = null;
                        _imageIndex = -1;
                    }
                    RefreshBars(true);
					OnImageChanged(EventArgs.Empty);
                }
            }
        }

        protected bool ShouldSerializeIcon()
        {
            return _icon != null; // the default is null, so we show only serialize it if is not null
        }

        protected void ResetIcon()
        {
            Icon = null;
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_ImageIndex" --- Determines which image from a list will be displayed on the command. 
        [C1Description("C1Command.ImageIndex", "Gets or sets the index of the command image (in C1CommandHolder.ImageList).")]
        [C1Category("Appearance")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(-1)]
        [Editor("C1.Win.Command.Design.ImageIndexEditor", typeof(UITypeEditor))]
        public int ImageIndex
        {
            get
            {
                return _imageIndex;
            }
            set
            {
                CheckNonEmpty();
                Virgin = false;

                if (_imageIndex != value)
                {
                    _imageIndex = value;
                    // Any value other than -1, including other negative values, clears Icon and
                    // Image. The range against the ImageList is not checked here.
                    if (_imageIndex != -1)
                    {
						// cleat the other image properties
						_icon = null;
						_image = null;
					}
					RefreshBars(true);
					OnImageChanged(EventArgs.Empty);
                }
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_Image" --- The image displayed in the command.
        [C1Description("C1Command.Image", "Gets or sets the command image.")]
        [C1Category("Appearance")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [RefreshProperties(RefreshProperties.All)]
        public Image Image
        {
            get
            {
                // An explicitly set image always takes priority over the ImageIndex lookup.
                if (_image != null)
                    return _image;

                // The ImageList entry is looked up on every read, so changing the holder's list
                // changes the result. An index outside 0..Count-1 gives null, not an exception.
                if (Owner != null && Owner.ImageList != null && _imageIndex >= 0 && _imageIndex < Owner.ImageList.Images.Count)
                    return Owner.ImageList.Images[_imageIndex];

                return null;
            }
            set
            {
                CheckNonEmpty();
                Virgin = false;

				if (_image != value)
				{
					// Image, Icon and ImageIndex are mutually exclusive
	                _image = value;
		            // A non-null image clears Icon and ImageIndex. Null only clears this field, so
		            // a remaining ImageIndex can again supply Image through the getter.
		            if (_image != null)
			        {
                        // cleat the other image properties
                        _icon = null;
						_imageIndex = -1;
					}
					RefreshBars(true);
					OnImageChanged(EventArgs.Empty);
				}
            }
        }

        protected bool ShouldSerializeImage()
        {
            return _image != null; // the default is null, so we show only serialize it if is not null
        }

        protected void ResetImage()
        {
            Image = null;
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_UserData" --- An object used to pass user data with this command.
        [C1Description("C1Command.UserData", "Arbitrary data that can be associated with the command.")]
        [C1Category("Behavior")]
        [EditorBrowsable(EditorBrowsableState.Always), DefaultValue(null), TypeConverter(typeof(StringConverter))]
        public object UserData
        {
            get
            {
                return _userData;
            }
            set
            {
                CheckNonEmpty();
                Virgin = false;

                _userData = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsParent
        {
            get
            {
                return false;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public char Mnemonic
        {
            get
            {
                // Only the first '&' is checked. For "&&Save &As" the first '&' is followed by
                // '&', so the result is '\0' and the later "&A" is not considered. "Save &As"
                // gives 'A'. A trailing '&' gives '\0'.
                int indx = Text.IndexOf('&');
                if (indx >= 0 && indx + 1 < Text.Length && Text[indx + 1] != '&')
                {
                    return Text[indx + 1];
                }
                return '\0';
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_C1ContextMenu" --- The C1ContextMenu component associated with this command. 
        [C1Category("Behavior")]
        [C1Description("C1Command.C1ContextMenu", "Gets or sets the C1ContextMenu component associated with this command.")]
        public C1ContextMenu C1ContextMenu
        {
            get
            {
                return _contextMenu;
            }
            set
            {
                if (_contextMenu == value)
                    return;

                if (value != null)
                {
                    // Check whether the ContextMenu does not contain command.
                    foreach (C1CommandLink cl in _linkedCommandLinks)
                    {
                        if (!C1CommandLink.CheckRecursion(cl, value, cl.Bar))
                            return; // Failed
                    }
                }
                _contextMenu = value;
            }
        }

        protected bool ShouldSerializeC1ContextMenu()
        {
            return _contextMenu != null; // the default is null, so we show only serialize it if is not null
        }

        protected void ResetC1ContextMenu()
        {
            // Assigns the field directly and so skips the recursion check in the setter.
            _contextMenu = null;
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_Command" --- The ICommand whose Execute method will be called when the Click event gets invoked.
        [C1Category("Behavior")]
        [C1Description("C1Command.Command", "The ICommand whose Execute method will be called when the Click event gets invoked.")]
        [DefaultValue(null)]
        public ICommand Command
        {
            get
            {
                return _command;
            }
            set
            {
                if (value == _command)
                    return;

                // The handler is detached from the previous command before the reference is
                // replaced. Otherwise the old command would keep calling back into this instance.
                if (_command != null)
                    _command.CanExecuteChanged -= OnCommandCanExecuteChanged;

                _command = value;

                if (_command != null)
                    _command.CanExecuteChanged += OnCommandCanExecuteChanged;

                // Runs on every real change, including setting null, which re-enables the command.
                UpdateEnabledFromCommand();
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_CommandParameter" --- Parameter to pass to the Command property.
        [C1Category("Behavior")]
        [C1Description("C1Command.CommandParameter", "Parameter to pass to the Command property.")]
        [DefaultValue(null)]
        public object CommandParameter { get; set; }
        #endregion Public properties

        #region Public methods

        //ATTRIBUTE="C1" NAME="Attr_Common_Invoke" --- Causes an Click event.
        public virtual void Invoke(ClickEventArgs e)
		{
            // A disabled command ignores Invoke completely: no toggle, no events and no ICommand
            // execution.
            if (!Enabled)
                return;

            // The toggle happens before OnClick, so Click handlers already see the new Checked
            // value. Because the Checked setter is used, CheckedChanged fires first.
            if (_checkAutoToggle)
                Checked = !Checked;

            OnClick(e);
            if (_owner != null)
                _owner.RaiseCommandClick(new CommandClickEventArgs(this, e));

            // Command runs last, after the Click handlers and the holder's CommandClick. It runs
            // only when CanExecute returns true, and a null Command counts as false.
            if (Command?.CanExecute(CommandParameter) ?? false)
                Command.Execute(CommandParameter);
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_PerformClick" --- Causes an Click event.
        public void PerformClick()
        {
            Invoke(ClickEventArgs.Empty);
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_PerfomSelect" --- Causes an Select event.
        public void PerformSelect()
        {
            OnSelect(EventArgs.Empty);
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_StateQuery" --- Causes an StateQuery event - for getting command state (visible,checked,enabled)
        public void StateQuery()
        {
            if (_commandStateQueryEvent != null)
            {
                CommandStateQueryEventArgs e = new CommandStateQueryEventArgs();

                // Each local keeps the pre-query value, so after the handlers run the code can
                // tell whether the property was changed directly or only through the event args.
                bool visible = e.Visible = Visible;
                bool enabled = e.Enabled = Enabled;
                bool check = e.Checked = Checked;
                bool pressed = e.Pressed = Pressed;

                OnCommandStateQuery(e);

                // A handler's answer is applied only if the property still holds the value
                // captured before the query. If a handler set the property directly during the
                // query, that direct change wins and the event args value is ignored.
                if (Visible == visible)
                    Visible = e.Visible;
                if (Enabled == enabled)
                    Enabled = e.Enabled;
                if (Checked == check)
                    Checked = e.Checked;
                if (Pressed == pressed)
                    Pressed = e.Pressed;
            }
        }
        #endregion Public methods

        #region Events

        //ATTRIBUTE="C1" NAME="Attr_Common_Click" --- Occurs when the command is clicked.
        [C1Description("C1Command.Click", "Event fired when the command is invoked by the user.")]
        public event ClickEventHandler Click //ATTRIBUTE="C1" NAME="Attr_Common_Click"
        {
            add
            {
                _clickEvent += value;
            }
            remove
            {
                _clickEvent -= value;
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_Select" --- Occurs when the command is selected.
        [C1Description("C1Command.Select", "Event fired when the command is selected by the user.")]
        public event EventHandler Select //ATTRIBUTE="C1" NAME="Attr_Common_Select"
        {
            add
            {
				_selectEvent += value;
            }
            remove
            {
				_selectEvent -= value;
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_CheckChanged" --- Occurs when the command got checked / unchecked.
        [C1Description("C1Command.CheckedChanged", "Event fired when the Checked property has changed.")]
        public event CheckedChangedEventHandler CheckedChanged //ATTRIBUTE="C1" NAME="Attr_Common_CheckChanged" ATTRIBUTE_TYPE="CheckedChanged_Event"
        {
            add
            {
				_checkedChangedEvent += value;
            }
            remove
            {
				_checkedChangedEvent -= value;
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_Pressed" --- Occurs when the command got pressed / unpressed.
        [C1Description("C1Command.PressedChanged", "Event fired when the Pressed property has changed.")]
        public event System.EventHandler PressedChanged //ATTRIBUTE="C1" NAME="Attr_Common_Pressed" ATTRIBUTE_TYPE="PressedChanged_Event"
        {
            add
            {
				_pressedChangedEvent += value;
            }
            remove
            {
				_pressedChangedEvent -= value;
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_StateQuery" --- Occurs when the command state (visible, checked, enabled) has to be verified.
        [C1Description("C1Command.CommandStateQuery", "Event fired when the command state has to be verified.")]
        public event CommandStateQueryEventHandler CommandStateQuery //ATTRIBUTE="C1" NAME="Attr_Common_StateQuery" ATTRIBUTE_TYPE="CommandStateQuery_Event"
        {
            add
            {
				_commandStateQueryEvent += value;
            }
            remove
            {
				_commandStateQueryEvent -= value;
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_CommandLinkAdded" --- Occurs after a command link was linked to this command.
        [C1Description("C1Command.CommandLinkAdded", "Event fired after a command link was linked to this command.")]
        public event CommandLinkEventHandler CommandLinkAdded //ATTRIBUTE="C1" NAME="Attr_Common_CommandLinkAdded" ATTRIBUTE_TYPE="CommandLinkEvent"
        {
            add
            {
				_commandLinkAddedEvent += value;
            }
            remove
            {
				_commandLinkAddedEvent -= value;
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_CommandLinkRemoved" --- Occurs after a command link was unlinked from this command.
        [C1Description("C1Command.CommandLinkRemoved", "Event fired after a command link was unlinked from this command.")]
        public event CommandLinkEventHandler CommandLinkRemoved //ATTRIBUTE="C1" NAME="Attr_Common_CommandLinkRemoved" ATTRIBUTE_TYPE="CommandLinkEvent"
        {
            add
            {
				_commandLinkRemovedEvent += value;
            }
            remove
            {
				_commandLinkRemovedEvent -= value;
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_TextChanged" --- Occurs when the Text property of command is changed.
        [C1Description("C1Command.TextChanged", "Event fired when the Text property of command is changed.")]
        public event EventHandler TextChanged //ATTRIBUTE="C1" NAME="Attr_Common_TextChanged" ATTRIBUTE_TYPE="MenuGenEvents"
        {
            add
            {
                _textChangedEvent += value;
            }
            remove
            {
                _textChangedEvent -= value;
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_ImageChanged" --- Occurs when the Image or ImageIndex or Icon property of command is changed.
        [C1Description("C1Command.ImageChanged", "Event fired when the Image or ImageIndex or Icon property of command is changed.")]
        public event EventHandler ImageChanged //ATTRIBUTE="C1" NAME="Attr_Common_ImageChanged" ATTRIBUTE_TYPE="MenuGenEvents"
        {
            add
            {
                _imageChangedEvent += value;
            }
            remove
            {
                _imageChangedEvent -= value;
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_EnabledChanged" --- Occurs when the Enabled property of command is changed.
        [C1Description("C1Command.EnabledChanged", "Event fired when the Enabled property of command is changed.")]
        public event EventHandler EnabledChanged //ATTRIBUTE="C1" NAME="Attr_Common_EnabledChanged" ATTRIBUTE_TYPE="MenuGenEvents"
        {
            add
            {
                _enabledChangedEvent += value;
            }
            remove
            {
                _enabledChangedEvent -= value;
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_VisibleChanged" --- Occurs when the Visible property of command is changed.
        [C1Description("C1Command.VisibleChanged", "Event fired when the Visible property of command is changed.")]
        public event EventHandler VisibleChanged //ATTRIBUTE="C1" NAME="Attr_Common_VisibleChanged" ATTRIBUTE_TYPE="MenuGenEvents"
        {
            add
            {
                _visibleChangedEvent += value;
            }
            remove
            {
                _visibleChangedEvent -= value;
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_CategoryChanged" --- Occurs when the Category property of command is changed.
        [C1Description("C1Command.CategoryChanged", "Event fired when the Category property of command is changed.")]
        public event EventHandler CategoryChanged //ATTRIBUTE="C1" NAME="Attr_Common_CategoryChanged" ATTRIBUTE_TYPE="MenuGenEvents"
        {
            add
            {
                _categoryChangedEvent += value;
            }
            remove
            {
                _categoryChangedEvent -= value;
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_ToolTipChanged" --- Occurs when the ToolTip property of command is changed.
        [C1Description("C1Command.ToolTipChanged", "Event fired when the ToolTip property of command is changed.")]
        public event EventHandler ToolTipChanged //ATTRIBUTE="C1" NAME="Attr_Common_ToolTipChanged" ATTRIBUTE_TYPE="MenuGenEvents"
        {
            add
            {
                _toolTipChangedEvent += value;
            }
            remove
            {
                _toolTipChangedEvent -= value;
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_ShowShortcutChanged" --- Occurs when the ShowShortcut property of command is changed.
        [C1Description("C1Command.ShowShortcutChanged", "Event fired when the ShowShortcut property of command is changed.")]
        public event EventHandler ShowShortcutChanged //ATTRIBUTE="C1" NAME="Attr_Common_ShowShortcutChanged" ATTRIBUTE_TYPE="MenuGenEvents"
        {
            add
            {
                _showShortcutChangedEvent += value;
            }
            remove
            {
                _showShortcutChangedEvent -= value;
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_ShowTextAsToolTipChanged" --- Occurs when the ShowTextAsToolTip property of command is changed.
        [C1Description("C1Command.ShowTextAsToolTipChanged", "Event fired when the ShowTextAsToolTip property of command is changed.")]
        public event EventHandler ShowTextAsToolTipChanged //ATTRIBUTE="C1" NAME="Attr_Common_ShowTextAsToolTipChanged" ATTRIBUTE_TYPE="MenuGenEvents"
        {
            add
            {
                _showTextAsToolTipChangedEvent += value;
            }
            remove
            {
                _showTextAsToolTipChangedEvent -= value;
            }
        }

        //ATTRIBUTE="C1" NAME="Attr_Common_DropDownClicked" --- Occurs when the drop down triangle is clicked on the toolbar button.
        [C1Description("C1Command.DropDownClicked", "Event fired when the drop down arrow is clicked on the toolbar button.")]
        public event DropDownEventHandler DropDownClicked //ATTRIBUTE="C1" NAME="Attr_Common_DropDownClicked" ATTRIBUTE_TYPE="DropDownEvent"
        {
            add
            {
				_dropDownClickedEvent += value;
            }
            remove
            {
				_dropDownClickedEvent -= value;
            }
        }
        #endregion Events

        #region Protected methods
        protected virtual void OnClick(ClickEventArgs e)
        {
            // The merged command gets the event before this command's own handlers run. The merged
            // call is not subject to IsEventSuppressed, so it still fires when this command's
            // handlers are skipped.
            if (_mergeCommand != null)
                _mergeCommand.OnClick(e);
            if (!IsEventSuppressed)
            {
				if (_clickEvent != null)
					_clickEvent(this, e);
			}
        }

		protected virtual void OnSelect(EventArgs e)
		{
			if (_mergeCommand != null)
				_mergeCommand.OnSelect(e);
			if (!IsEventSuppressed)
			{
				if (_selectEvent != null)
					_selectEvent(this, e);
			}
		}

		protected virtual void OnTextChanged(EventArgs e)
        {
            if (_mergeCommand != null)
                _mergeCommand.OnTextChanged(e);
            if (!IsEventSuppressed)
            {
				if (_textChangedEvent != null)
	                _textChangedEvent(this, e);
			}
        }

        protected virtual void OnImageChanged(EventArgs e)
        {
            if (_mergeCommand != null)
                _mergeCommand.OnImageChanged(e);
            if (!IsEventSuppressed)
            {
				if (_imageChangedEvent != null)
					_imageChangedEvent(this, e);
			}
        }

        protected virtual void OnEnabledChanged(EventArgs e)
        {
            if (_mergeCommand != null)
                _mergeCommand.OnEnabledChanged(e);
            if (!IsEventSuppressed)
            {
				if (_enabledChangedEvent != null)
					_enabledChangedEvent(this, e);
			}
        }

        protected virtual void OnVisibleChanged(EventArgs e)
        {
            if (_mergeCommand != null)
                _mergeCommand.OnVisibleChanged(e);
            if (!IsEventSuppressed)
            {
				if (_visibleChangedEvent != null)
					_visibleChangedEvent(this, e);
			}
        }

        protected virtual void OnCategoryChanged(EventArgs e)
        {
            if (_mergeCommand != null)
                _mergeCommand.OnCategoryChanged(e);
            if (!IsEventSuppressed)
            {
				if (_categoryChangedEvent != null)
					_categoryChangedEvent(this, e);
			}
        }

        protected virtual void OnToolTipChanged(EventArgs e)
        {
            if (_mergeCommand != null)
                _mergeCommand.OnToolTipChanged(e);
            if (!IsEventSuppressed)
            {
				if (_toolTipChangedEvent != null)
					_toolTipChangedEvent(this, e);
			}
        }

        protected virtual void OnShowShortcutChanged(EventArgs e)
        {
            if (_mergeCommand != null)
                _mergeCommand.OnShowShortcutChanged(e);
            if (!IsEventSuppressed)
            {
				if (_showShortcutChangedEvent != null)
					_showShortcutChangedEvent(this, e);
			}
        }

        protected virtual void OnShowTextAsToolTipChanged(EventArgs e)
        {
            if (_mergeCommand != null)
                _mergeCommand.OnShowTextAsToolTipChanged(e);
            if (!IsEventSuppressed)
            {
				if (_showTextAsToolTipChangedEvent != null)
					_showTextAsToolTipChangedEvent(this, e);
			}
        }

        protected virtual void OnCheckedChanged(CheckedChangedEventArgs e)
        {
            if (_mergeCommand != null)
                _mergeCommand.OnCheckedChanged(e);
            if (!IsEventSuppressed)
            {
				if (_checkedChangedEvent != null)
					_checkedChangedEvent(this, e);
			}
        }

        protected virtual void OnPressedChanged(EventArgs e)
        {
            if (_mergeCommand != null)
                _mergeCommand.OnPressedChanged(e);
            if (!IsEventSuppressed)
            {
				if (_pressedChangedEvent != null)
					_pressedChangedEvent(this, e);
			}
        }

        protected virtual void OnCommandStateQuery(CommandStateQueryEventArgs e)
        {
            if (_mergeCommand != null)
                _mergeCommand.OnCommandStateQuery(e);
            if (!IsEventSuppressed)
            {
				if (_commandStateQueryEvent != null)
					_commandStateQueryEvent(this, e);
			}
        }

        protected virtual void OnCommandLinkAdded(CommandLinkEventArgs e)
        {
            if (_mergeCommand != null)
                _mergeCommand.OnCommandLinkAdded(e);
            if (!IsEventSuppressed)
            {
				if (_commandLinkAddedEvent != null)
					_commandLinkAddedEvent(this, e);
			}
        }

        protected virtual void OnCommandLinkRemoved(CommandLinkEventArgs e)
        {
            if (_mergeCommand != null)
                _mergeCommand.OnCommandLinkRemoved(e);
            if (!IsEventSuppressed)
            {
				if (_commandLinkRemovedEvent != null)
					_commandLinkRemovedEvent(this, e);
			}
        }

        protected internal virtual void OnDropDown(DropDownEventArgs e)
        {
            if (_mergeCommand != null)
                _mergeCommand.OnDropDown(e);
            if (!IsEventSuppressed)
            {
				if (_dropDownClickedEvent != null)
					_dropDownClickedEvent(this, e);
			}
        }

		/// <summary>
		/// Always false here. Subclasses may override it.
		/// </summary>
		protected internal virtual bool HasInputFocus
		{
			get
			{
				return false;
			}
		}

        protected internal virtual void OnBarPopDown()
        {
        }

        protected internal virtual void LinkReceiveFocus(C1CommandLink cl)
        {
        }

        // So the link and command can invalidate their bars.
        // true - means the command and properties width changed (enabled,text,image)
        protected internal void RefreshBars(bool measure)
        {
			// not all commands are connected to designer. We should be able to alter command while disabled command container
			if (measure || !DesignMode)
			{
				// Do not do this if we are doing batch operations
				if (_owner == null || !_owner.IsInitializing)
				{
					// An indexed loop is used instead of foreach over the stack. The index runs
					// from 0 to Count - 1.
					for (int indx = 0; indx < _linkedCommandLinks.Count; indx++)
					{
						C1CommandLink cl = _linkedCommandLinks[indx] as C1CommandLink;
						// Indicate the bounds should be re-calculated - but do this only in styles that size according to content
						if (measure && !(cl.Bar is C1CommandMenu))
						{
							cl.Measured = false;
						}
						cl.InvalidateLayout();
					}
				}
			}
        }

		protected internal void InvalidateBars()
        {
            // Do not do this if we are doing batch operations
            if (_owner == null || !_owner.IsInitializing)
            {
                foreach (C1CommandLink cl in _linkedCommandLinks)
                {
                    // Sometimes this command might not be linked at all
                    if (cl.Bar != null)
                        cl.Bar.Invalidate(cl.Bounds);
                }
            }
        }

        protected void CheckNonEmpty()
        {
            if (this == Empty)
            {
                throw new C1CommandException(Strings.EmptyIsReadOnly);
            }
        }

		//ATTRIBUTE="C1" NAME="Attr_AssignFrom" --- copies all public properties from the given menu item
		protected internal virtual void AssignFrom(C1Command cmd)
        {
            // The order matters because the image setters clear each other. Each source value that
            // is null or -1 leaves the earlier one in place, so the one that survives is whichever
            // image source the source command actually has.
            Text = cmd.Text;
            ImageIndex = cmd.ImageIndex;
            Image = cmd.Image;
            Icon = cmd.Icon;
            Category = cmd.Category;
            // Goes through the setters, so every change raises its event, and Empty as the target
            // throws.
            Checked = cmd.Checked;
            CheckAutoToggle = cmd.CheckAutoToggle;
            C1ContextMenu = cmd.C1ContextMenu;
            DropDown = cmd.DropDown;
            // Copied after Checked and before Pressed, which do not depend on Enabled. A later
            // Command binding on this instance would overwrite it.
            Enabled = cmd.Enabled;
            Pressed = cmd.Pressed;
            Shortcut = cmd.Shortcut;
            ShowShortcut = cmd.ShowShortcut;
            // Assigned after Shortcut so the holder is updated with the key before the text is
            // copied.
            ShortcutText = cmd.ShortcutText;
            ShowTextAsToolTip = cmd.ShowTextAsToolTip;
            ToolTipText = cmd.ToolTipText;
            UserData = cmd.UserData;
            Visible = cmd.Visible;
        }
        #endregion Protected methods

        #region Bool Setter
        /// <summary>
        /// Stores newValue into the referenced field and refreshes the bars without re-measuring.
        /// </summary>
        protected bool SetBoolean(ref bool oldValue, bool newValue)
        {
            // The read-only check lives here as well, so Visible, which has no check of its own,
            // still throws on Empty.
            CheckNonEmpty();
            Virgin = false;

            // Returns true only when the value changed and the owner is not initializing. If the
            // value is the same, nothing is refreshed.
            if (oldValue != newValue)
            {
                oldValue = newValue;

                RefreshBars(false);

                if (_owner != null)
                {
                    // The value is stored and the bars refreshed even during initialization. Only
                    // the return value reports false then.
                    if (_owner.IsInitializing)
                        return false;
                }
                return true;
            }
            return false;
        }
        #endregion
        bool IsEventSuppressed
        {
            // true if we should not propagate the events through the merged command
            // because we're between the holder and its owner
            // or the owner is already disposed
            get
            {
                // Events are suppressed only while the owner is not initializing and either the
                // owner or the owner's own Owner is already disposed. With no owner, events always
                // fire.
                return _owner != null && !_owner.IsInitializing &&
                       (_owner.IsDisposed ||
                       _owner.Owner != null && _owner.Owner.IsDisposed);
            }
        }

        void UpdateEnabledFromCommand()
        {
            // With no ICommand bound, Enabled becomes true. Binding or unbinding a command
            // therefore always overwrites any Enabled value set by hand.
            Enabled = Command?.CanExecute(CommandParameter) ?? true;
        }

        void OnCommandCanExecuteChanged(object a, EventArgs b)
        {
            UpdateEnabledFromCommand();
        }

        /// <summary>
        /// Provides a type converter to convert <see cref='C1.Win.Command.C1Command'/> objects to and from various
        /// other representations.
        /// </summary>
        public class TypeConverter : ComponentConverter
        {
            /// <summary>
            /// Initializes a new instance of the <see cref='C1.Win.Command.C1Command.TypeConverter'/> class.
            /// </summary>
            public TypeConverter(Type type) : base(type)
            {
            }

            public override bool GetPropertiesSupported(ITypeDescriptorContext context)
            {
                // No Default value and no None item.
                C1CommandLink cl = context.Instance as C1CommandLink;
                // A link pointing at Empty shows no expandable properties in the property grid.
                if (cl != null && cl.Command == C1Command.Empty)
                    return false;

                return base.GetPropertiesSupported(context);
            }

            // overridden to display &lt;none&gt; for the empty command
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo cinfo,
                object o, Type type)
            {
                // Empty is shown as the localized "none" text instead of its component name.
                if (type == typeof(string) && o == C1Command.Empty)
                {
                    return Strings.NoneInParen;
                }
                return base.ConvertTo(context, cinfo, o, type);
            }
        } // TypeConverter
    } // C1Command
} // C1.Win.Command
