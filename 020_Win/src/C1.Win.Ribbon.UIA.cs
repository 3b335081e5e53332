using System;
using System.Collections.Specialized;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Ribbon;

#region Splitbutton

/// <summary>
/// Keeps one set of settings for a split button shown in several places. Each setter stores the
/// value and then copies it to every element in SyncElements.
/// </summary>
internal class SplitButtonItem : DropDownItemBase
{
    Keys _shortcut;
    int _width;
    int _itemHeight;
    bool _autofitMenu;
    bool _allowPress;
    bool _allowKeyTip;
    ItemSize _size;
    string _text = string.Empty;
    bool _enabled = true;
    IconSet _icon = new IconSet();
    bool _searchable = true;

    #region Events
    
    internal event EventHandler Clicked;

    internal event EventHandler PressedChanged2;

    #endregion Events

    #region Constructor

    internal SplitButtonItem(XRibbonSplitButton element) : base(element)
    {
    }

    #endregion Constructor

    #region Semantics

    #region Protected
    /// <summary>
    /// Pushes every cached setting onto a newly attached copy, so it matches the copies that
    /// already exist. The element must be an XRibbonSplitButton, or the cast throws.
    /// </summary>
    internal override void ApplyProperties(XRibbonElement syncElement)
    {
        XRibbonSplitButton button = (XRibbonSplitButton)syncElement;
        button.Text = _text;
        button.WidthHint = _width;
        button.HeightHint = _itemHeight;
        button.AutoSizeMenu = _autofitMenu;
        button.SplitButtonElement.Enabled = _enabled;
        button.PressToggles = _allowPress;
        // IsSticky is stored in _allowKeyTip and sent to IsToggled. Keep this line in step with
        // the IsSticky setter.
        button.IsToggled = _allowKeyTip;
        button.Searchable = _searchable;
        button.ItemSizeCache = _size;

        // The base call runs after the split-button settings are copied, and the icon subscription
        // check after that. The check depends on SyncElements already holding the element being
        // applied.
        base.ApplyProperties(syncElement);

        // add icon collection changed event handler
        if (SyncElements.Count == 1)
        {
            // Subscribe only when the first on-screen copy is attached, so the icon set holds one
            // handler however many copies exist. Attaching a second copy leaves the count above
            // one and adds nothing.
            _icon.CollectionChanged += new NotifyCollectionChangedEventHandler(IconsetChanged);
        }
    }
    #endregion Protected

    #region Static Protected

    internal override void DetachElement(XRibbonElement element)
    {
        base.DetachElement(element);
        // remove icon collection changed event handler
        if (SyncElements.Count == 0)
        {
            // Unsubscribe only once the last copy is gone, after the base call has removed it from
            // SyncElements. This pairs with the single subscription made in ApplyProperties.
            _icon.CollectionChanged -= new NotifyCollectionChangedEventHandler(IconsetChanged);
        }
    }
    #endregion Static Protected

    #endregion Semantics

    #region Public Properties

    /// <summary>
    /// Gets or sets whether the ribbon item can be searched in quick access search results.
    /// </summary>
    internal bool IsVisible
    {
        get { return _searchable;}
        set
        {
            // if the value changes
            if (_searchable != value)
            {
                _searchable = value;
                // Changes are pushed only when the value actually differs, so setting the same
                // value again never touches the on-screen copies.
                foreach (XRibbonElement current in SyncElements)
                {
                    current.Searchable = value;
                }
            }
        }
    }

    /// <summary>
    /// Gets or sets the text of the ribbon item.
    /// </summary>
    internal string Text
    {
        get { return _text; }
        set
        {
            // if the value changes
            if (_text != value)
            {
                _text = value;
                foreach (XRibbonElement current in SyncElements)
                {
                    ((XRibbonSplitButton)current).Text = value;
                }
            }
        }
    }
    /// <summary>
    /// Gets or sets the shortcut key for this item.
    /// </summary>
    internal Keys ShortcutKeys
    {
        get { return _shortcut; }
        // The shortcut is only stored here and is never copied to the on-screen copies.
        set { _shortcut = value; }
    }

    /// <summary>
    /// Gets or sets the size mode of the item.
    /// </summary>
    internal ItemSize SizeMode
    {
        get { return _size; }
        set
        {
            // if the value changes
            if (_size != value)
            {
                _size = value;
                foreach (XRibbonElement current in SyncElements)
                {
                    ((XRibbonSplitButton)current).ItemSizeCache = value;
                }
            }
        }
    }

    /// <summary>
    /// Gets or sets the width of the item when user resized the ribbon item.
    /// </summary>
    internal int Width
    {
        get { return _width; }
        set
        {
            // limit the value to the maximum item size
            if (value > 2000)
                value = 2000;

            if (_width != value)
            {
                _width = value;
                foreach (XRibbonElement current in SyncElements)
                {
                    ((XRibbonSplitButton)current).WidthHint = value;
                }
            }
        }
    }

    /// <summary>
    /// Gets or sets the height of the item when in drop down panel.
    /// </summary>
    internal int Height
    {
        get { return _itemHeight; }
        set
        {
            // limit the Height value to minimun zero
            if (value < 0) value = 0;
            if (_itemHeight != value)
            {
                _itemHeight = value;
                foreach (XRibbonElement current in SyncElements)
                {
                    ((XRibbonSplitButton)current).HeightHint = value;
                }
            }
        }
    }

    /// <summary>
    /// Gets or sets whether to have the size of the dropdown menu match the size of the split button.
    /// </summary>
    internal bool ShowDropDown
    {
        get { return _autofitMenu; }
        set
        {
            if (_autofitMenu != value)
            {
                _autofitMenu = value;
                foreach (XRibbonElement current in SyncElements)
                {
                    ((XRibbonDropDownBase)(XRibbonSplitButton)current).AutoSizeMenu = value;
                }
            }
        }
    }
    
    /// <summary>
    /// Gets or sets whether this part can be clicked.
    /// </summary>
    internal bool Enabled
    {
        get { return _enabled; }
        set
        {
            // if the value changes
            if (_enabled != value)
            {
                _enabled = value;

                foreach (XRibbonElement current in SyncElements)
                {
                    ((XRibbonSplitButton)current).SplitButtonElement.Enabled = value;
                }
            }
        }
    }

    /// <summary>
    /// Gets or sets whether to show the impact of a button
    /// click as soon as the mouse is pressed down on the button.
    /// </summary>
    internal bool IsChecked
    {
        get { return _allowPress; }
        set
        {
            if (_allowPress != value)
            {
                _allowPress = value;
                foreach (XRibbonElement current in SyncElements)
                {
                    ((XRibbonSplitButton)current).PressToggles = value;
                }
            }
        }
    }

    /// <summary>
    /// Gets or sets whether the button stays toggled.
    /// </summary>
    internal bool IsSticky
    {
        get { return _allowKeyTip; }
        set
        {
            if (_allowKeyTip != value)
            {
                _allowKeyTip = value;
                foreach (XRibbonElement current in SyncElements)
                {
                    ((XRibbonSplitButton)current).IsToggled = value;
                }
            }
        }
    }

    /// <summary>
    /// Gets the icon set of the item.
    /// </summary>
    internal IconSet Icons
    {
        get { return _icon; }
    }

    #endregion Public Properties

    #region Helpers

    /// <summary>
    /// Any add, remove or replace in the icon set refreshes the controls, which keeps every copy's
    /// image current.
    /// </summary>
    private void IconsetChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        UpdateControls();
    }

    /// <summary>
    /// Returns the current delegate, which is null when there are no subscribers. Callers must
    /// check for null before invoking it.
    /// </summary>
    internal EventHandler GetClickHandler()
    {
        return this.Clicked;
    }

    internal EventHandler GetPressedChangedHandler()
    {
        return this.PressedChanged2;
    }
    #endregion Helpers
}
#endregion Splitbutton

#region TextBox

/// <summary>
/// Shared settings for a ribbon text box shown in several places. Every setter copies its value to
/// each RibbonTextBox2 in SyncElements.
/// </summary>
internal class TextBoxItem : SharedItem
{
    #region Events

    internal event EventHandler MouseEntered;

    internal event EventHandler MouseLeft;

    internal event KeyEventHandler KeyDownOccurred;

    internal event KeyPressEventHandler KeyPressOccurred;

    internal event KeyEventHandler KeyUpOccurred;

    internal event EventHandler TextEdited;

    internal event EventHandler EditCommitted;

    internal event EventHandler EditCanceled;
    #endregion

    #region Constructor
    internal TextBoxItem(RibbonTextBox2 element) : base(element)
    {
    }
    #endregion

    #region Other
    #region Semantic
    #region Protected
    
    /// <summary>
    /// Copies all cached settings onto a newly attached RibbonTextBox2, then lets the base apply
    /// its shared settings. The cast throws for any other element type.
    /// </summary>
    internal override void ApplyToElement(XRibbonElement syncElement)
    {
        RibbonTextBox2 item = (RibbonTextBox2)syncElement;

        item.Label = _label;
        item.AccessKey = _accessibleDescription;
        // Text is set without notification, so attaching a copy does not raise text-change
        // handling for the restored text.
        item.SetTextWithoutNotify(_text);
        item.TextAreaAlignment = _alignment;
        item.LabelFixedWidth = _layoutLabelWidth;
        item.GapBeforeTextArea = _gapBeforeText;
        item.TextAreaWidth = _width;
        item.Watermark = _watermark;
        item.Element.MaxLength = _maxLength;
        item.Element.PasswordChar = _passwordChar;
        item.Element.UseSystemPasswordChar = _passwordAuto;
        item.Element.ContextMenuStrip = _contextMenuStrip;
        item.TextSelectionEnabled = _allowTextSelection;

        base.ApplyToElement(syncElement);
    }
    #endregion
    #endregion
    #endregion
    
    #region Members

    #region Fields

    // .Text
    private string _text = "";

    // .IsDetaching
    private string _accessibleDescription = "";

    // .Label
    private string _label = "";

    // .IsFloating
    private int _width = 80;

    // .ShowLabel
    private string _watermark = "";

    // .ImageRelation
    private int _maxLength = 250;

    private HorizontalAlignment _alignment = HorizontalAlignment.Left;
    private char _passwordChar;
    private bool _passwordAuto;
    /// <summary>
    /// -1 means no fixed label width, and the KeyTip setter maps every negative value to this
    /// sentinel.
    /// </summary>
    private int _layoutLabelWidth = -1;
    private int _gapBeforeText = 0;
    private ContextMenuStrip _contextMenuStrip;
    private bool _allowTextSelection;
    #endregion

    #region Public Properties
    /// <summary>
    /// Gets or sets the label of the element.
    /// </summary>
    internal string Label
    {
        get { return _label; }
        set
        {
            if (value == null)
                value = string.Empty;
            if (_label != value)
            {
                _label = value;
                foreach (XRibbonElement current in SyncElements)
                {
                    ((RibbonTextBox2)current).Label = value;
                }
            }
        }
    }

    /// <summary>
    /// Gets or sets the access key (a.k.a. key tip) of the element.
    /// </summary>
    /// <remarks>
    /// When not <legacyNumber>null</legacyNumber>, the value is always uppercase.
    /// </remarks>
    internal string IsDetaching
    {
        get { return _accessibleDescription; }
        set
        {
            if (value != null)
                value = value.ToUpper(System.Globalization.CultureInfo.CurrentCulture); // uppercase
            else
                value = string.Empty;
            
            if (_accessibleDescription != value)
            {
                _accessibleDescription = value;
                foreach (XRibbonElement current in SyncElements)
                {
                    ((RibbonTextBox2)current).AccessKey = value;
                }
            }
        }
    }

    /// <summary>
    /// Gets or sets the text of the element.
    /// </summary>
    internal string Text
    {
        get { return _text; }
        set
        {
            // Null is not normalized here, unlike Label and ShowLabel, so null is passed through
            // to every copy.
            if (_text != value)
            {
                _text = value;
                foreach (XRibbonElement current in SyncElements)
                {
                    ((RibbonTextBox2)current).SetTextWithoutNotify(value);
                }
            }
        }
    }

    /// <summary>
    /// Used when one copy changed its own text. The cache and every other copy are updated, while
    /// the source copy is left alone so its edit is not overwritten. The value is not compared
    /// first, so this always writes.
    /// </summary>
    internal void SetTextExcept(string value, RibbonTextBox2 exclude)
    {
        _text = value;
        // The loop variable is typed RibbonTextBox2, so the foreach cast throws if SyncElements
        // holds any other element type.
        foreach (RibbonTextBox2 current in SyncElements)
        {
            if (!object.ReferenceEquals(current, exclude))
                current.SetTextWithoutNotify(value);
        }
    }

    /// <summary>
    /// Gets or sets the horizontal alignment of text within the text area.
    /// </summary>
    internal HorizontalAlignment Header
    {
        get { return _alignment; }
        set
        {
            if (_alignment != value)
            {
                _alignment = value;
                foreach (XRibbonElement current in SyncElements)
                {
                    ((RibbonTextBox2)current).TextAreaAlignment = value;
                }
            }
        }
    }

    /// <summary>
    /// Gets or sets the width of the textarea area.
    /// </summary>
    internal int IsFloating
    {
        get { return _width; }
        set
        {
            // Range checks run only when the value differs. Valid widths are 1 to 2000, and 0 or
            // 2001 throw before anything is stored, so a failed set leaves every copy unchanged.
            if (_width != value)
            {
                if (value < 1)
                    RibbonTextHelper.ThrowBelowMinimum("RibbonTextBox.TextAreaWidth", value, 1);
                if (value > 2000)
                    RibbonTextHelper.ThrowAboveMaximum("RibbonTextBox.TextAreaWidth", value, 2000);
                
                _width = value;
                foreach (XRibbonElement current in SyncElements)
                {
                    ((RibbonTextBox2)current).TextAreaWidth = value;
                }
            }
        }
    }

    /// <summary>
    /// Gets or sets the hint text of textbox.
    /// </summary>
    internal string ShowLabel
    {
        get { return _watermark; }
        set
        {
            if (value == null)
                value = string.Empty;
            if (_watermark != value)
            {
                _watermark = value;
                foreach (XRibbonElement current in SyncElements)
                {
                    ((RibbonTextBox2)current).Watermark = value;
                }
            }
        }
    }

    /// <summary>
    /// Gets or sets the maximum number of characters the user can type or paste into the text box.
    /// </summary>
    internal int ImageRelation
    {
        get { return _maxLength; }
        set
        {
            // No range check is done here, so any value is forwarded to each copy's MaxLength
            // setter, which may reject it.
            if (_maxLength != value)
            {
                _maxLength = value;
                foreach (XRibbonElement current in SyncElements)
                {
                    ((RibbonTextBox2)current).Element.MaxLength = value;
                }
            }
        }
    }

    /// <summary>
    /// Gets or sets the character to be substituted for each character a user types into 
    /// the text box.
    /// </summary>
    internal char GroupSizing
    {
        get { return _passwordChar; }
        set
        {
            if (_passwordChar != value)
            {
                _passwordChar = value;
                foreach (XRibbonElement current in SyncElements)
                {
                    ((RibbonTextBox2)current).Element.PasswordChar = value;
                }
            }
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the text box should display its 
    /// contents using the system password character.
    /// </summary>
    internal bool Tag
    {
        get { return _passwordAuto; }
        set
        {
            if (_passwordAuto != value)
            {
                _passwordAuto = value;
                foreach (XRibbonElement current in SyncElements)
                {
                    ((RibbonTextBox2)current).Element.UseSystemPasswordChar = value;
                }
            }
        }
    }

    /// <summary>
    /// Gets or sets the fixed width of the label.
    /// </summary>
    /// <remarks>
    /// If set to -1, the width will be set to that of the longest label in any tab or group.
    /// Any negative value is treated as -1.
    /// </remarks>
    internal int KeyTip
    {
        get { return _layoutLabelWidth; }
        set
        {
            // Any negative value is collapsed to -1 before comparing, so setting -7 while already
            // -1 causes no update.
            if (value < 0)
                value = -1;
            if (_layoutLabelWidth != value)
            {
                _layoutLabelWidth = value;
                foreach (XRibbonElement current in SyncElements)
                {
                    ((RibbonTextBox2)current).LabelFixedWidth = value;
                }
            }
        }
    }

    /// <summary>
    /// Gets or sets the gap between the label and text area, in pixels. 
    /// </summary>
    internal int ToolTip
    {
        get { return _gapBeforeText; }
        set
        {
            if (_gapBeforeText != value)
            {
                // The valid gap is 0 to 80 pixels. Out-of-range values throw before the cache or
                // any copy changes.
                if (value < 0)
                    RibbonTextHelper.ThrowBelowMinimum("RibbonTextBox.GapBeforeTextArea", value, 0);
                if (value > 80)
                    RibbonTextHelper.ThrowAboveMaximum("RibbonTextBox.GapBeforeTextArea", value, 80);
         
                _gapBeforeText = value;
                foreach (XRibbonElement current in SyncElements)
                {
                    ((RibbonTextBox2)current).GapBeforeTextArea = value;
                }
            }
        }
    }

    /// <summary>
    /// Gets or sets the context menu strip for the text box.
    /// </summary>
    internal ContextMenuStrip Priority
    {
        get { return _contextMenuStrip; }
        set
        {
            if (_contextMenuStrip != value)
            {
                _contextMenuStrip = value;
                foreach (XRibbonElement current in SyncElements)
                {
                    ((RibbonTextBox2)current).Element.ContextMenuStrip = value;
                }
            }
        }
    }

    /// <summary>
    /// Indicates whether to allow text selection.
    /// </summary>
    internal bool ShowCaption
    {
        get { return _allowTextSelection; }
        set
        {
            if (_allowTextSelection != value)
            {
                _allowTextSelection = value;
                foreach (XRibbonElement current in SyncElements)
                {
                    ((RibbonTextBox2)current).TextSelectionEnabled = value;
                }
            }
        }
    }
    #endregion Public Properties

    #region Helpers
    /// <summary>
    /// Returns the MouseEntered delegate, despite its method name. The returned delegate may be
    /// null.
    /// </summary>
    internal EventHandler GetMouseLeaveHandler()
    {
        return this.MouseEntered;
    }

    /// <summary>
    /// Returns the MouseLeft delegate. The returned delegate may be null.
    /// </summary>
    internal EventHandler GetFocusLostHandler()
    {
        return this.MouseLeft;
    }

    internal KeyEventHandler GetKeyDownHandler()
    {
        return this.KeyDownOccurred;
    }

    internal KeyPressEventHandler GetKeyPressHandler()
    {
        return this.KeyPressOccurred;
    }

    internal KeyEventHandler GetKeyUpHandler()
    {
        return this.KeyUpOccurred;
    }

    internal EventHandler GetTextEditedHandler()
    {
        return this.TextEdited;
    }

    internal EventHandler GetEditCommittedHandler()
    {
        return this.EditCommitted;
    }

    internal EventHandler GetEditCanceledHandler()
    {
        return this.EditCanceled;
    }
    #endregion
    #endregion
}
#endregion
