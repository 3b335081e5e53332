namespace C1.Win.Ribbon
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Windows.Forms;
	using System.Windows.Automation.Provider;
	using System.Xml;
	using System.Drawing;
    using C1.Util.Localization;
    using C1.Framework;
    using C1.Win.Ribbon.Localization;
    using Microsoft.Win32;
    using C1.Util.Win;
    using System.Drawing.Drawing2D;
    using C1.Win.Accessibility.Items.BaseInterfaces;


    /// <summary>
    /// The RibbonGalleryItem class allows the programmer to
    /// create a drop down menu for a ribbon control.
    /// </summary>
    [DefaultEvent("Click")]
    public class RibbonGalleryItem : RibbonIconItem, IUiaSelectionItemProvider, IUiaScrollItemProvider, IUiaInvokeProvider
    {
        #region Ctors
        /// <summary>
        /// Initializes a new instance of the RibbonGalleryItem class.
        /// </summary>
        public RibbonGalleryItem()
            : this(string.Empty, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the RibbonGalleryItem class.
        /// </summary>
        /// <param name="text">Gallery Item text.</param>
        public RibbonGalleryItem(string text)
            : this(text, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the RibbonGalleryItem class.
        /// </summary>
        /// <param name="text">Gallery Item text.</param>
        /// <param name="largeImage">Gallery Item image.</param>
        public RibbonGalleryItem(string text, Image largeImage)
            : base(null, largeImage)
        {
            this.Text = text;
        }
        #endregion

        internal override void InitializeItem()
        {
            this.XRibbonElement = new XRibbonGalleryItem(this);
        }

        internal override void InitializeDefaults()
        {
            this.SharedItem = new GalleryItemSync(NativeItem);
        }
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void InitializeNew(RibbonItemCollection collection)
        {
            this.Text = Localization.Strings.MiscStrings.GalleryItem;
        }

        internal override RibbonItemTypeCode GetTypeCode()
        {
            return RibbonItemTypeCode.GalleryItem;
        }

        internal override string GetTextLabel()
        {
            return Text;
        }

        #region Serialization
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Load(XmlNode node, ISupportDeserialization rc)
        {
            #region Read
            ((RibbonItem)this).LoadXmlAttributes(node);
            this.Text = XmlUtil.Read(node, "text", string.Empty);
            this.GroupName = XmlUtil.Read(node, "groupName", string.Empty);

            // An absent or empty attribute means ImageAboveText, matching the default that Save
            // omits; any other text must name a GalleryItemTextImageRelation member or Enum.Parse
            // throws.
            string galleryItemTextImageRelation = XmlUtil.Read(node, "galleryItemTextImageRelation", String.Empty);
            if (galleryItemTextImageRelation.Length > 0)
                this.GalleryItemTextImageRelation = (GalleryItemTextImageRelation)Enum.Parse(typeof(GalleryItemTextImageRelation), galleryItemTextImageRelation);
            else
                this.GalleryItemTextImageRelation = Win.Ribbon.GalleryItemTextImageRelation.ImageAboveText;

            // A verticalLayout attribute set to false overrides whatever
            // galleryItemTextImageRelation said and forces ImageBeforeText; when the attribute is
            // missing it reads as true and changes nothing.
            if (!XmlUtil.Read(node, "verticalLayout", true))
            {
                this.GalleryItemTextImageRelation = Win.Ribbon.GalleryItemTextImageRelation.ImageBeforeText;
            }
            #endregion
            // The base attributes are read again after the item's own values are set, so anything
            // the base reads from the node is applied last.
            this.LoadXmlAttributes(node);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Save(XmlWriter writer)
        {
            writer.WriteStartElement("galleryItem");
            #region Write

            ((RibbonItem)this).SaveXmlAttributes(writer);
            XmlUtil.Write(writer, "text", this.Text, string.Empty);
            XmlUtil.Write(writer, "groupName", this.GroupName, string.Empty);

            // ImageAboveText is the default, so it is never written; Load restores it when the
            // attribute is absent.
            if (GalleryItemTextImageRelation != Win.Ribbon.GalleryItemTextImageRelation.ImageAboveText)
            {
                writer.WriteAttributeString("galleryItemTextImageRelation", this.GalleryItemTextImageRelation.ToString());
            }
            #endregion
            // The element is closed only after the base attributes are written, because attributes
            // cannot follow child content in XmlWriter.
            base.SaveXmlAttributes(writer);
            writer.WriteEndElement();
        }

        #endregion Serialization
        #region Public Properties
        internal RibbonGallery IsSuspended
        {
            get
            {
                return (RibbonGallery)this.ItemOwner;
            }
        }



        /// <summary>
        /// Specifies the position of text and image relative to each other.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("RibbonGalleryItem.ImageTextRelation", "Specifies the position of text and image relative to each other.")]
        [DefaultValue(GalleryItemTextImageRelation.ImageAboveText)]
        public GalleryItemTextImageRelation GalleryItemTextImageRelation
        {
            get
            {
                return this._GalleryItem.Header;
            }
            set
            {
                _GalleryItem.Header = value;
            }
        }

        /// <summary>
        /// Indicates if item is selected.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool Selected
        {
            get
            {
                // An item with no owning gallery is never selected, and setting Selected on it
                // does nothing.
                RibbonGallery gallery = (RibbonGallery)ItemOwner;
                if (gallery != null)
                {
                    int index = gallery.Items.IndexOfRef(this);
                    // IndexOfRef returns a negative index when this item is not in the gallery's
                    // collection, and that counts as not selected.
                    if (index >= 0 && gallery.SelectedIndex == index)
                        return true;
                }
                return false;
            }
            set
            {
                RibbonGallery gallery = (RibbonGallery)ItemOwner;
                if (gallery != null)
                {
                    // Clearing clears the gallery selection only when this item is the selected
                    // one, so another item's selection is left alone.
                    if (value)
                        gallery.SelectedIndex = gallery.Items.IndexOfRef(this);
                    else if (Selected)
                        gallery.SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// Gets or sets the text associated with the gallery Item.
        /// </summary>
        /// <value>The text associated with the gallery Item.</value>
        /// <remarks>This property contains the text that displays on the gallery Item.</remarks>
        [Localizable(true)]
        [C1Description("RibbonGalleryItem.Text", "Gets or sets the text associated with the gallery Item.")]
        [DefaultValue("")]
        [C1Category("Appearance")]
        public string Text
        {
            get { return this._GalleryItem.Text; }
            set { _GalleryItem.Text = value; }
        }

        /// <summary>
        /// The group name associated with the gallery Item.
        /// </summary>
        /// <value>The group name associated with the gallery Item. Defaults to an empty string.</value>
        [Localizable(true)]
        [C1Description("RibbonGalleryItem.GroupName", "The group name associated with the gallery Item.")]
        [DefaultValue("")]
        [C1Category("Behavior")]
        public string GroupName
        {
            get { return this._GalleryItem.IsDetaching; }
            set { _GalleryItem.IsDetaching = value; }
        }

        #endregion Public Properties


        #region Events
        /// <summary>
        /// Occurs when the item is clicked.
        /// </summary>
        [C1Description("RibbonGalleryItem.Click", "Occurs when the item is clicked.")]
        [C1Category("Action")]
        public event EventHandler Click
        {
            // Click handlers are stored on the shared item's MouseEntered event; OnClick reads
            // them back through GetMouseEnterHandler, so both must keep using the same store.
            add { _GalleryItem.MouseEntered += value; }
            // The null check lets handlers be removed after the shared item is gone without
            // throwing.
            remove { if (this._GalleryItem != null) _GalleryItem.MouseEntered -= value; }
        }

        /// <summary>
        /// Causes a "Click" event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the Data for the event. This object is immutable.</param>
        protected virtual void OnClick(EventArgs e)
        {
            // A null handler means no subscribers, so raising is skipped.
            EventHandler handler = _GalleryItem.GetMouseEnterHandler();
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Runs for mouse clicks and for UI Automation Invoke alike, so both paths select the item
        /// and raise the same events.
        /// </summary>
        internal void HandleClick()
        {
            if (!IsDisposed)
            {
                // Mouse capture is released before selection changes so the click does not leave
                // capture held by the ribbon.
                Win32.ReleaseCapture();

                RibbonGallery gallery = (RibbonGallery)ItemOwner;

                if (gallery != null)
                    gallery.SelectedIndex = gallery.Items.IndexOfRef(this);

            }
            // Disposal is checked again because changing SelectedIndex can run handlers that
            // dispose this item; events are not raised on a disposed item.
            if (!IsDisposed)
            {
                // The Click event runs before the ribbon-level notification, and the gallery
                // selection is already updated when either runs.
                OnClick(EventArgs.Empty);
                this.NotifyRibbonEvent(RibbonEventType.Click);
            }

        }

        /// <summary>
        /// Occurs when the context menu should be displayed.
        /// </summary>
        [C1Description("RibbonGalleryItem.ShowContextMenu", "Occurs when the context menu should be displayed.")]
        [C1Category("Behavior")]
        public event MouseEventHandler ShowContextMenu
        {
            // ShowContextMenu handlers are stored on the shared item's MouseLeft event and read
            // back by GetMouseLeaveHandler.
            add { _GalleryItem.MouseLeft += value; }
            remove { if (this._GalleryItem != null) _GalleryItem.MouseLeft -= value; }
        }

        /// <summary>
        /// Raised when the context menu of the item should be displayed.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected virtual void OnShowContextMenu(MouseEventArgs e)
        {
            MouseEventHandler handler = _GalleryItem.GetMouseLeaveHandler();
            if (handler != null)
                handler(this, e);
        }
        
        internal void HandleShowContextMenu(MouseEventArgs a)
        {
            if (!IsDisposed)
            {
                OnShowContextMenu(a);
            }
        }
        #endregion Events

        #region Unsupported


        /// <remarks>This property hides the base class property.</remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override int TabIndex
        {
            // Gallery items do not take part in tab navigation; the getter always returns -1 and
            // assignments are ignored.
            get { return -1; }
            set { }
        }

        /// <remarks>This property hides the base class property.</remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool TabStop
        {
            get { return false; }
            set { }
        }

        /// <remarks>This property hides the base class property.</remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override global::C1.Win.Ribbon.TextImageRelation TextImageRelation
        {
            // This value is fixed; caption placement for gallery items comes from
            // GalleryItemTextImageRelation instead.
            get { return global::C1.Win.Ribbon.TextImageRelation.Automatic; }
            set { }
        }

        /// <remarks>This property hides the base class property.</remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override global::C1.Win.Ribbon.SupportedGroupSizing SupportedGroupSizing
        {
            get { return global::C1.Win.Ribbon.SupportedGroupSizing.Any; }
            set { }
        }
        /// <summary>Gets or sets a value indicating whether the item should be shown in simplified layout.</summary>
        /// <remarks>This property hides the base class property.</remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool ShowInSimplified
        {
            get { return false; }
            set { }
        }
        #endregion

        internal XRibbonGalleryItem NativeItem
        {
            get { return (XRibbonGalleryItem)XRibbonElement; }
        }

        /// <summary>
        /// Valid only after InitializeDefaults has set SharedItem; before that the property returns
        /// null.
        /// </summary>
        private GalleryItemSync _GalleryItem
        {
            get { return (GalleryItemSync)SharedItem; }
        }

        bool IUiaSelectionItemProvider.IsSelected => this.Selected;

        IRawElementProviderSimple IUiaSelectionItemProvider.SelectionContainer => RibbonRootItem.FindCachedItem(IsSuspended, IsSuspended);

        void IUiaSelectionItemProvider.Select()
        {
            // Throws if the item has no owning gallery. IndexOf is used here rather than
            // IndexOfRef, unlike the other selection paths.
            IsSuspended.SelectedIndex = IsSuspended.Items.IndexOf(this);
        }

        /// <summary>
        /// A gallery holds one selected index, so adding to or removing from a multiple selection
        /// is not supported.
        /// </summary>
        void IUiaSelectionItemProvider.AddToSelection()
        {
           throw new InvalidOperationException();
        }

        void IUiaSelectionItemProvider.RemoveFromSelection()
        {
            throw new InvalidOperationException();
        }

        void IUiaScrollItemProvider.ScrollIntoView()
        {
           // Requires the native item to sit inside a ScrollablePanel; the panel scrolls until
           // this item is visible.
           NativeItem.GetParent<ScrollablePanel>().ScrollIntoView(NativeItem);
        }

        void IUiaInvokeProvider.Invoke()
        {
            this.HandleClick();
        }
    }
}
