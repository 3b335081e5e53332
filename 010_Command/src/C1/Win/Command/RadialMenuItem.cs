/*
 * A self-contained radial menu item that keeps its own text, tooltip, image, checked and enabled
 * state, holds child items in an Items collection, and carries per-item colors and sector layout
 * values. Each On* method raises this item's event and then notifies the owner item; a
 * RadialMenuItem owner raises its matching event and forwards again, so in a tree of
 * RadialMenuItem objects checking, opening or closing an item raises the same event on each
 * ancestor. The item counts as a leaf only while a Click handler is attached, and activation
 * raises Click.
 */
using System;
using System.ComponentModel;
using C1.Win.Command.Localization;
using System.Drawing;

namespace C1.Win.Command
{

    [DefaultEvent("Click")]
    [C1Description("RadialMenuItem", "Creates a radial menu item, possibly with a submenu.")]
    public class RadialMenuItem : RadialMenuItemBase
    {
        private string _name = string.Empty;
        private bool _checked;
        private RadialMenuItemCollection _items = new RadialMenuItemCollection();
        private object _userData;
        private Color _backColor = Color.Empty;
        private Color _highlightColor = Color.Empty;
        private Color _checkColor = Color.Empty;
        private Color _borderColor = Color.Empty;
        private Color _expandableBorderColor = Color.Empty;
        private int _sectorSpan = 1;
        private int _sectorCount = -1;

        [C1Category("Behavior")]
        [DefaultValue(-1)]
        [C1Description("RadialMenuItem.Sector", "Specifies a value indicating the sector index for the item.")]
        public override int Sector { get; set; } = -1;
        /// <summary>
        /// Enabled is an auto-property whose default would be false, so the constructor sets it to
        /// true; ShouldSerializeEnabled then persists only a disabled item.
        /// </summary>
        public RadialMenuItem()
        {
            Enabled = true;
        }

        [C1Category("Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [C1Description("RadialMenuItem.Items", "The collection of items contained in this menu item.")]
        public RadialMenuItemCollection Items
        {
            get { return _items; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Items cannot be null.");
                }
                _items = value;
            }
        }

        /// <summary>
        /// Kept in an explicit field with custom add/remove so HasClickHandler can test whether any
        /// handler is attached; that test decides whether the item is treated as a leaf.
        /// </summary>
        private EventHandler _click;

        [C1Description("RadialMenuItem.Click", "Occurs when this menu item is clicked.")]
        public event EventHandler Click
        {
            add { _click = (EventHandler)Delegate.Combine(_click, value); }
            remove { _click = (EventHandler)Delegate.Remove(_click, value); }
        }

        protected void OnClick(EventArgs e)
        {
            if (_click != null)
            {
                _click(this, e);
            }
        }

        [C1Description("RadialMenuItem.Check", "Occurs when this menu item is checked.")]
        public event EventHandler Check;

        /// <summary>
        /// Raises Check, then passes this item to the owner; the owner raises its own Check with
        /// itself as sender and EventArgs.Empty, so an ancestor's handler cannot tell from the
        /// arguments which descendant changed, and the ancestor's own Checked value is left as it
        /// was.
        /// </summary>
        protected virtual void OnCheck(EventArgs e)
        {
            Check?.Invoke(this, e);
            OwnerItem?.NotifyItemChecked(this);
        }

        [C1Description("RadialMenuItem.Uncheck", "Occurs when this menu item is unchecked.")]
        public event EventHandler Uncheck;

        protected virtual void OnUncheck(EventArgs e)
        {
            Uncheck?.Invoke(this, e);
            OwnerItem?.NotifyItemUnchecked(this);
        }

        [C1Description("RadialMenuItem.Opened", "Occurs when this menu item is opened.")]
        public event EventHandler Opened;

        protected virtual void OnOpened(EventArgs e)
        {
            Opened?.Invoke(this, e);
            OwnerItem?.NotifyItemOpened();
        }

        [C1Description("RadialMenuItem.Opening", "Occurs when this menu item is opening.")]
        public event CancelEventHandler Opening;

        /// <summary>
        /// The owner receives the same CancelEventArgs after this item's handlers run, so a Cancel
        /// set anywhere along the chain is seen by later handlers and ancestors.
        /// </summary>
        protected virtual void OnOpening(CancelEventArgs e)
        {
            Opening?.Invoke(this, e);
            OwnerItem?.NotifyItemOpening(e);
        }

        [C1Description("RadialMenuItem.Closed", "Occurs when this menu item is closed.")]
        public event EventHandler Closed;

        protected virtual void OnClosed(EventArgs e)
        {
            Closed?.Invoke(this, e);
            OwnerItem?.NotifyItemClosed();
        }

        [C1Description("RadialMenuItem.Closing", "Occurs when this menu item is closing.")]
        public event CancelEventHandler Closing;

        protected virtual void OnClosing(CancelEventArgs e)
        {
            Closing?.Invoke(this, e);
            OwnerItem?.NotifyItemClosing(e);
        }

        [C1Category("Behavior")]
        [C1Description("RadialMenuItem.Parent", "The parent of this menu item.")]
        public object Parent => OwnerItem;

        public override string Name
        {
            // While the item is sited in a designer, the site's name wins and is copied into _name
            // on every read; a null name reads as the empty string.
            get
            {
                if (Site != null)
                {
                    _name = Site.Name;
                }
                if (null == _name)
                {
                    _name = string.Empty;
                }
                return _name;
            }
            set
            {
                // Normalises before storing: null becomes "" and spaces become underscores, so
                // "Open File" is stored as "Open_File", and a sited item's site is renamed to
                // match.
                if (_name != value)
                {
                    _name = value ?? string.Empty;
                    _name = _name.Replace(" ", "_");
                    if (Site != null)
                        Site.Name = _name;
                }
            }
        }

        protected override bool ShouldSerializeName()
        {
            return !string.IsNullOrEmpty(Name);
        }

        protected override void ResetName()
        {
            Name = string.Empty;
        }

        public override string Text { get; set; }

        /// <summary>
        /// Null and empty text are both left out of serialization, so an empty string reloads as
        /// null; ToolTip uses the same rule.
        /// </summary>
        protected override bool ShouldSerializeText()
        {
            return !string.IsNullOrEmpty(Text);
        }

        protected override void ResetText()
        {
            Text = null;
        }

        public override string ToolTip { get; set; }

        protected override bool ShouldSerializeToolTip()
        {
            return !string.IsNullOrEmpty(ToolTip);
        }

        protected override void ResetToolTip()
        {
            ToolTip = null;
        }

        public override System.Drawing.Image Image { get; set; }

        protected override bool ShouldSerializeImage()
        {
            return Image != null;
        }

        protected override void ResetImage()
        {
            Image = null;
        }

        public override bool Checked
        {
            get { return _checked; }
            set
            {
                // Ignores the assignment when the value is unchanged or IsCheckable is false, so a
                // non-checkable item keeps its current state and raises no event.
                if (_checked != value && IsCheckable)
                {
                    _checked = value;
                    if (_checked)
                        OnCheck(EventArgs.Empty);
                    else
                        OnUncheck(EventArgs.Empty);
                }
            }
        }

        protected override bool ShouldSerializeChecked()
        {
            return Checked;
        }

        protected override void ResetChecked()
        {
            Checked = false;
        }

        public override bool Enabled { get; set; }

        protected override bool ShouldSerializeEnabled()
        {
            return !Enabled;
        }

        protected override void ResetEnabled()
        {
            Enabled = true;
        }

        public override ItemState State
        {
            // Precedence is Disabled, then Pressed, then Checked reported as Hot, then Normal: a
            // checked item that is also pressed reports Pressed, and a disabled item reports
            // Disabled whatever else is set.
            get
            {
                if (!Enabled)
                {
                    return ItemState.Disabled;
                }
                else if (Pressed)
                {
                    return ItemState.Pressed;
                }
                else if (Checked)
                {
                    return ItemState.Hot;
                }
                return ItemState.Normal;
            }
        }

        /// <summary>
        /// Color.Empty is the declared default, so colors left unset are not written out by the
        /// designer.
        /// </summary>
        [C1Category("Appearance")]
        [DefaultValue(typeof(Color), "")]
        [C1Description("RadialMenuItem.BackColor", "The background color of this menu item.")]
        public Color BackColor { get => _backColor; set => _backColor = value; }

        [C1Category("Appearance")]
        [DefaultValue(typeof(Color), "")]
        [C1Description("RadialMenuItem.HighlightColor", "The highlight color of this menu item.")]
        public Color HighlightColor { get => _highlightColor; set => _highlightColor = value; }

        [C1Category("Appearance")]
        [DefaultValue(typeof(Color), "")]
        [C1Description("RadialMenuItem.CheckColor", "The check mark color of this menu item.")]
        public Color CheckColor { get => _checkColor; set => _checkColor = value; }

        [C1Category("Appearance")]
        [DefaultValue(typeof(Color), "")]
        [C1Description("RadialMenuItem.BorderColor", "The non-expandable border color of this menu item.")]
        public Color BorderColor { get => _borderColor; set => _borderColor = value; }

        [C1Category("Appearance")]
        [DefaultValue(typeof(Color), "")]
        [C1Description("RadialMenuItem.HotExpandableBorderColor", "The hot expandable border color of this menu item.")]
        public Color HotExpandableBorderColor { get => _expandableBorderColor; set => _expandableBorderColor = value; }

        /// <summary>
        /// The string converter lets the property grid show and enter the value as text.
        /// </summary>
        [C1Category("Behavior")]
        [DefaultValue(null)]
        [TypeConverter(typeof(System.ComponentModel.StringConverter))]
        [C1Description("RadialMenuItem.UserData", "Arbitrary object that can be associated with this menu item.")]
        public object UserData { get => _userData; set => _userData = value; }

        [C1Category("Behavior")]
        [DefaultValue(-1)]
        [C1Description("RadialMenuItem.SectorCount", "Specifies a value indicating the number of sectors in the item.")]
        public override int SectorCount
        {
            get { return _sectorCount; }
            // Accepts -1 or any positive count; 0 and values below -1 throw
            // ArgumentOutOfRangeException.
            set
            {
                if (value < 1 && value != -1)
                {
                    throw new ArgumentOutOfRangeException(Strings.Errors.SectorCountIsOutOfRange);
                }
                _sectorCount = value;
            }
        }

        [C1Category("Behavior")]
        [DefaultValue(1)]
        [C1Description("RadialMenuItem.SectorSpan", "Specifies a value indicating the number of sectors the item occupies.")]
        public override int SectorSpan
        {
            get { return _sectorSpan; }
            // A span must cover at least one sector; 0 or a negative value throws.
            set
            {
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException(Strings.Errors.SectorSpanIsOutOfRange);
                }
                _sectorSpan = value;
            }
        }

        internal override int SubItemCount => Items.Count;

        /// <summary>
        /// Lookup by position and by sector are both answered by the Items collection, whose Count
        /// is SubItemCount.
        /// </summary>
        internal override IRadialMenuItem GetSubItem(int index) => Items?.TryGetItem(index);

        internal override IRadialMenuItem GetSubItemRange(int sectorIndex, int itemIndex = 0) => Items?.GetSectorItem(sectorIndex, itemIndex);

        /// <summary>
        /// With no Click handler the item is not a leaf, even when Items is empty.
        /// </summary>
        internal override bool HasClickHandler => this._click != null;

        internal override void InvokeClick() => OnClick(EventArgs.Empty);

        internal override void NotifyChecked(RadialMenuItemBase item) => OnCheck(EventArgs.Empty);

        internal override void NotifyUnchecked(RadialMenuItemBase item) => OnUncheck(EventArgs.Empty);

        internal override void NotifyOpened() => OnOpened(EventArgs.Empty);

        internal override void NotifyClosed() => OnClosed(EventArgs.Empty);

        internal override void NotifyOpening(CancelEventArgs e) => OnOpening(e);

        internal override void NotifyClosing(CancelEventArgs e) => OnClosing(e);

    }

}
