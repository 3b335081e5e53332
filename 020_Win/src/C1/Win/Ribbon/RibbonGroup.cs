/*
 * Wraps one ribbon group as a designer-visible component: its settings live in a SharedGroup
 * object, while the visual core and item list belong to this instance alone. Copies made by
 * CreateCopy share the same SharedGroup, so a setting changed through one copy is read back
 * through every copy; Equals, GetHashCode, Site and Tab rely on this. A group becomes live when
 * its owner calls SetOwner, which passes the ribbon control down to the items and recomputes
 * visibility. Load and Save map the settings and child items to and from XML. Disposal runs
 * Release first, which detaches the core from the shared data, and then cuts the group out of its
 * tab.
 */
namespace C1.Win.Ribbon {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing.Design;
    using System.Linq;
    using System.Xml;
    using C1.Framework;
    using C1.Util.Win;
    using C1.Win.Accessibility;
    using C1.Win.Accessibility.Items;
    using C1.Win.Ribbon.Localization;

    /// <summary>
    /// Represents a collection of related Ribbon items combined within a container. 
    /// </summary>
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    [Designer("C1.Win.Ribbon.Design.RibbonGroupDesigner")]
    [DefaultEvent("DialogLauncherClick")]
    public class RibbonGroup : Component, IRibbonItem, ISupportDpi, ISupportUiaContainer
    {
        /// <summary>
        /// Visual core built by CreateElements; each copy gets its own, and all of them are
        /// registered in the shared data's groups list.
        /// </summary>
        private XRibbonGroup _ribbonGroup;  //core
        /// <summary>
        /// Settings shared by every copy of this group; set to null in Dispose, after which several
        /// members fall back to base behaviour or guard against null.
        /// </summary>
        internal SharedGroup _props;  //properties
        /// <summary>
        /// Ribbon control this group is attached to; null until an owner passes one in through
        /// SetOwner or the RibbonControl setter.
        /// </summary>
        private IRibbonControl _ribbon;
        private RibbonItemCollection _items;
        /// <summary>
        /// Direct owner, set by SetOwner; when it is a RibbonTab it becomes TabDirect, and it is
        /// also what Dispose removes this group from.
        /// </summary>
        private IRibbonItem _parent;
        private RibbonGroupCollection _parentCollection;
        /// <summary>
        /// _disposed is set at the end of Dispose; _disposing is set by Release and makes later
        /// Release calls return at once.
        /// </summary>
        private bool _disposed;
        private bool _disposing;

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonGroup"/> class.
        /// </summary>
        public RibbonGroup()
            : this(string.Empty)
        { 
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonGroup"/> class.
        /// </summary>
        /// <param name="text">A <see cref="string"/> which represents the text associated with RibbonGroup.</param>
        public RibbonGroup(string text)
        {
            // The core must exist before SharedGroup is built around it, and _props must exist
            // before Text is set, because the Text setter writes into _props.
            CreateElements();
            _props = new SharedGroup(_ribbonGroup);   //properties
            Text = text;
        }

        /// <summary>
        /// Notifies associated floatie (if any) that it should be closed.
        /// </summary>
        internal void Release()
        {
            // Makes Release run only once, whether it is reached directly or through Dispose.
            if (_disposing)
                return;

            // Unregisters the core from the designer's floatie owners, undoing the
            // AddGroupFloatieOwner call in SetRibbonControl.
            if (_ribbon != null)
            {
                var designer = _ribbon.ClientDesigner;
                if (designer!=null)
                    designer.RemoveFloatieOwner(_ribbonGroup);
            }
            // Items are disposed before the core leaves the shared data, so later calls through
            // this group no longer reach its children.
            _items.ClearAndDisposeItemsDirect();
            _props.RemoveGroup(_ribbonGroup);
            _disposing=true;
        }
        
        /// <summary>
        /// Order matters: Release runs before base.Dispose, and the _disposed guard comes after it,
        /// so base.Dispose is still reached on a repeated call while the tab removal and data
        /// cleanup below happen only once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Release();

            base.Dispose(disposing);

            if (_disposed)
                return;

            if (disposing)
            {
                // Only a RibbonTab owner is updated here; the Count check skips Remove on an empty
                // collection.
                if (_parent is RibbonTab)
                {
                    var groups = ((RibbonTab)_parent).Groups;
                    if (groups!=null && groups.Count>0)
                        groups.Remove(this);
                }
                // From here on the event remove accessors, Site, Equals, GetHashCode and
                // ParentVisible take their null branches.
                _props = null;
                _ribbonGroup.ClearGroupButton();
            }
            _disposed=true;
        }

        /// <summary>
        /// Replaces the core and item collection; CreateCopy calls this on a MemberwiseClone so the
        /// copy stops sharing the source's core and items.
        /// </summary>
        internal void CreateElements()
        {
            _ribbonGroup = new XRibbonGroup(this);
            _items = new RibbonItemCollection(this, ItemListType.Items);
        }

        /// <summary>
        /// Fills this group's collection with clones of the source group's items, in order; items
        /// whose Clone returns null are skipped.
        /// </summary>
        internal void CopyItemsFrom(RibbonGroup ribbonGroup)
        {
            // clone nested core controls
            foreach (var item in ribbonGroup.Items)
            {
                var clone = ((RibbonItem)item).Clone();
                if (clone!=null)
                    _items.AddDirect(clone);
            }
        }

        /// <summary>
        /// Serves the same method as the constructor, but is used for the host item newly created at design time. This method is internal.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void InitializeNew()
        {
            // Sets the localized default caption for a group created in the designer.
            Text = Strings.MiscStrings.Group;
        }

        #region IRibbonItem Members

        /// <summary>
        /// A group with no owner counts as initializing; otherwise it reports its owner's state.
        /// </summary>
        bool IRibbonItem.Initializing
        {
            get { return _parent==null || _parent.Initializing; }
        }

        string IRibbonItem.Name
        {
            get { return Name; }
        }

        IRibbonControl IRibbonItem.RibbonControl
        {
            get { return _ribbon; }
            set { SetRibbonControl(value); }
        }

        bool IRibbonItem.ParentVisible
        {
            // With no shared data, as after Dispose, the group counts as visible; otherwise it
            // needs both its own Visible flag and the shared IsVisibleInTab flag.
            get { return _props==null || Visible && _props.IsVisibleInTab; }
        }

        void IRibbonItem.OnParentVisibleUpdated()
        {
            UpdateVisibleProperty();
        }

        IRibbonItem IRibbonItem.Owner
        {
            get
            {
                return _parent;
            }
        }

        /// <summary>
        /// Called when the group is added to or removed from a collection; a null owner clears the
        /// parent but leaves the ribbon control as it was.
        /// </summary>
        void IRibbonItem.SetOwner(IRibbonItem owner, System.Collections.CollectionBase collection)
        {
            _parent = owner;
            // The cast means the collection passed in must be a RibbonGroupCollection or null.
            _parentCollection = (RibbonGroupCollection)collection;

            if (owner != null)
                SetRibbonControl(owner.RibbonControl);
            // Visibility is recomputed after every owner change, because ParentVisible may now
            // give a different result.
            UpdateVisibleProperty();
        }

        RibbonItemTypeCode IRibbonItem.TypeCode
        {
            get { return RibbonItemTypeCode.Group; }
        }

        Element IRibbonItem.ThisElement
        {
            get { return _ribbonGroup; }
        }

        string IRibbonItem.TextLabel
        {
            get { return Text; }
        }

        RibbonItemCollectionBase IRibbonItem.GetItems(ItemListType listType)
        {
            if (listType == ItemListType.Items)
                return _items;
            return null;
        }

        /// <summary>
        /// The list type is ignored; the content panel's children are returned in every case.
        /// </summary>
        ElementList IRibbonItem.GetElements(ItemListType listType)
        {
            return _ribbonGroup.ContentPanel.Children;
        }

        /// <summary>
        /// Offers the designer 20 item types for Items; any other list type gets null.
        /// </summary>
        Type[] IRibbonItem.GetEditorNewItemTypes(ItemListType listType)
        {
            if (listType == ItemListType.Items)
            {
                return new Type[] {
                    typeof(RibbonButton)
                    , typeof(RibbonCheckBox)
                    , typeof(RibbonRadioButton)
                    , typeof(RibbonColorPicker)
                    , typeof(RibbonComboBox)
                    , typeof(RibbonDatePicker)
                    , typeof(RibbonGallery)
                    , typeof(RibbonFontComboBox)
                    , typeof(RibbonLabel)
                    , typeof(RibbonMenu)
                    , typeof(RibbonNumericBox)
                    , typeof(RibbonProgressBar)
                    , typeof(RibbonSeparator)
                    , typeof(RibbonSplitButton)
                    , typeof(RibbonTextBox)
                    , typeof(RibbonTimePicker)
                    , typeof(RibbonToggleButton)
                    , typeof(RibbonToolBar)
                    , typeof(RibbonTrackBar)
                    , typeof(RibbonControlHost)
                };
            }
            return null;
        }

        /// <summary>
        /// Accepts 21 type codes, one more than the editor offers: ToggleGroup is valid here but is
        /// missing from GetEditorNewItemTypes.
        /// </summary>
        bool IRibbonItem.IsValidItem(IRibbonItem item, ItemListType listType)
        {
            if (listType == ItemListType.Items)
            {
                RibbonItemTypeCode itemType = item.TypeCode;
                if (itemType == RibbonItemTypeCode.Button
                    || itemType == RibbonItemTypeCode.CheckBox
                    || itemType == RibbonItemTypeCode.ColorPicker
                    || itemType == RibbonItemTypeCode.ComboBox
                    || itemType == RibbonItemTypeCode.ControlHost
                    || itemType == RibbonItemTypeCode.DatePicker
                    || itemType == RibbonItemTypeCode.Gallery
                    || itemType == RibbonItemTypeCode.FontComboBox
                    || itemType == RibbonItemTypeCode.Label
                    || itemType == RibbonItemTypeCode.Menu
                    || itemType == RibbonItemTypeCode.NumericBox
                    || itemType == RibbonItemTypeCode.ProgressBar
                    || itemType == RibbonItemTypeCode.RadioButton
                    || itemType == RibbonItemTypeCode.Separator
                    || itemType == RibbonItemTypeCode.SplitButton
                    || itemType == RibbonItemTypeCode.TextBox
                    || itemType == RibbonItemTypeCode.TimePicker
                    || itemType == RibbonItemTypeCode.ToggleButton
                    || itemType == RibbonItemTypeCode.ToggleGroup
                    || itemType == RibbonItemTypeCode.ToolBar
                    || itemType == RibbonItemTypeCode.TrackBar
                    )
                {
                    return true;
                }
            }
            return false;
        }

        string IRibbonItem.GetEditorCaption(ItemListType listType)
        {
            return Strings.MiscStrings.GroupItemsCE;
        }

        /// <summary>
        /// A null value is ignored, and reassigning the current ribbon returns early, so the
        /// floatie registration is not repeated. On a real change the core leaves the old
        /// designer's floatie owners, this group joins the new one's, and every item gets the new
        /// ribbon.
        /// </summary>
        private void SetRibbonControl(IRibbonControl value)
        {
            if (value != null)
            {
                if (_ribbon != null)
                {
                    if (_ribbon == value)
                        return;

                    IRibbonClientDesigner designer = _ribbon.ClientDesigner;
                    if (designer != null)
                        designer.RemoveFloatieOwner(_ribbonGroup);
                }

                _ribbon = value;
                var d1 = value.ClientDesigner;
                if (d1 != null)
                    d1.AddGroupFloatieOwner(this);

                _items.SetItemsRibbonControl(_ribbon);
            }
        }

        #endregion IRibbonItem Members
        #region ISupportTabIndex IRibbonItem Members

        // xml load support only

        bool IRibbonItem.SupportTabIndex
        {
            get { return true; }
        }

        /// <summary>
        /// Tab order used for XML loading is the launcher button's tab index, so the two stay in
        /// sync.
        /// </summary>
        int IRibbonItem.TabIndex
        {
            get { return LauncherTabIndex; }
            set { LauncherTabIndex = value; }
        }

        #endregion ISupportTabIndex IRibbonItem Members

        #region ISupportDpi Members

        /// <summary>
        /// Every ISupportDpi member forwards to the attached ribbon, so DPI scaling needs
        /// SetRibbonControl to have run first.
        /// </summary>
        int ISupportDpi.LogicalToDeviceUnits(int value)
        {
            return ((ISupportDpi)_ribbon).LogicalToDeviceUnits(value);
        }

        System.Drawing.Size ISupportDpi.LogicalToDeviceUnits(System.Drawing.Size value)
        {
            return ((ISupportDpi)_ribbon).LogicalToDeviceUnits(value);
        }

        void ISupportDpi.ScaleBitmapLogicalToDevice(ref System.Drawing.Bitmap bitmap)
        {
            _ribbon.ScaleBitmapLogicalToDevice(ref bitmap);
        }

        Thickness ISupportDpi.LogicalToDeviceUnits(int all, int all1, int all2, int all3)
        {
            return ((ISupportDpi)_ribbon).LogicalToDeviceUnits(all, all1, all2, all3);
        }

        Thickness ISupportDpi.LogicalToDeviceThickness(Thickness value)
        {
            return _ribbon.LogicalToDeviceThickness(value);
        }

        #endregion ISupportDpi Members
        #region Serialization

        /// <summary>
        /// Serves the same purpose as the ReadXml method, but provides more granularity for how the items are serialized. This method is internal.
        /// Read a representation for the component from XmlNode.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="rc"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Load(XmlNode node, IRibbonControl rc)
        {
            // Each attribute falls back to the same default value Save uses for that attribute.
            Visible = XmlUtil.Read(node, "visible", true);
            Enabled = XmlUtil.Read(node, "enabled", true);
            Text = XmlUtil.Read(node, "text", string.Empty);

            string strTag = XmlUtil.Read(node, "tag", string.Empty);
            // A Tag is only replaced when the stored string is non-empty, so an existing Tag
            // survives a missing attribute.
            if (strTag.Length > 0)
                Tag = strTag;

            GroupKeyTip = XmlUtil.Read(node, "groupKeyTip", string.Empty);
            GroupToolTip = XmlUtil.Read(node, "groupToolTip", string.Empty);

            CanBeAddedToQat = XmlUtil.Read(node, "canBeAddedToQat", true);
            TrimLongCaption = XmlUtil.Read(node, "trimCaption", false);

            HasLauncherButton = XmlUtil.Read(node, "launcher", false);
            LauncherEnabled = XmlUtil.Read(node, "launcherEnabled", true);
            LauncherKeyTip = XmlUtil.Read(node, "launcherKeyTip", string.Empty);
            LauncherTabIndex = XmlUtil.Read(node, "launcherTabIndex", 0);
            CollapseIndex = XmlUtil.Read(node, "collapseIndex", 0);
            AllowCollapsed = XmlUtil.Read(node, "allowCollapsed", true);

            // Read LauncherToolTip and ToolTip
            strTag = XmlUtil.Read(node, "launcherToolTip", string.Empty);
            // The older toolTip attribute is used only when launcherToolTip is missing or empty.
            if (strTag.Length == 0)
                strTag = XmlUtil.Read(node, "toolTip", string.Empty);
            LauncherToolTip = strTag;

            C1Ribbon ribbon = Ribbon;
            // QAT links are rebuilt only during a ribbon-wide XML load. Priority packs the QAT
            // index into the low 16 bits and the hot-menu index above them; for example qatIndex 3
            // and hotIndex 2 give 3 + (2 << 16) = 131075, and hotIndex 2 alone gives 131072.
            if (ribbon != null && ribbon.IsLoadingXml)
            {
                int qatIndex = XmlUtil.Read(node, "qatIndex", -1);
                int hotIndex = XmlUtil.Read(node, "hotIndex", -1);

                if (qatIndex >= 0)
                {
                    ribbon.Qat.ItemLinks.Add(this);
                    if (hotIndex < 0)
                    {
                        _props.Priority = qatIndex;
                    }
                    else
                    {
                        ribbon.Qat.HotItemLinks.Add(this);
                        _props.Priority = qatIndex + (hotIndex << 16);
                    }
                }
                else if (hotIndex >= 0)
                {
                    ribbon.Qat.HotItemLinks.Add(this);
                    _props.Priority = hotIndex << 16;
                }
            }

            // The icon set is rebuilt from scratch: a 16x16 icon is added when there is an image
            // index, an image key or an embedded image, and only index or key lookups are tied to
            // the ribbon's small image list.
            IconSet.Clear();
            C1BitmapIcon icon = new C1BitmapIcon
            {
                ImageIndex = XmlUtil.Read(node, "smallImageIndex", -1),
                ImageKey = XmlUtil.Read(node, "smallImageKey", string.Empty),
                Source = XmlUtil.ReadImage(node, "image"),
                Size = new System.Drawing.Size(16, 16),
            };
            bool hasImage = icon.ImageIndex != -1 || !string.IsNullOrEmpty(icon.ImageKey);
            if (hasImage)
                icon.ImageList = Ribbon.SmallImageList;
            if (hasImage || icon.Source != null)
                IconSet.Add(icon);

            // Existing items are disposed before the child elements are read, so loading replaces
            // the group's contents rather than adding to them.
            _items.ClearAndDisposeItems();

            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.NodeType == XmlNodeType.Element)
                {
                    if (childNode.Name == "iconSet")
                    {
                        this.IconSet.ReadXml(childNode);
                    }
                    else if (childNode.Name == "advanced")
                    {
                        // An advanced element containing a button turns the launcher on even when
                        // the launcher attribute was false.
                        if (childNode.SelectSingleNode("button") != null)
                            HasLauncherButton = true;
                    }
                    else
                    {
                        // Any other element name is taken as an item. It joins the collection
                        // before its Load runs, so it loads while already inside this group, and
                        // an ItemDeserialized event is raised after it finishes.
                        RibbonItem childItem = RibbonItem.Create(childNode, rc);

                        _items.Add(childItem);
                        childItem.Load(childNode, rc);
                        rc.RaiseItemDeserialized(new ItemDeserializedEventArgs(childItem));
                    }
                }
            }
            // Raised once, after every child has been read.
            rc.RaiseGroupDeserialized(new GroupDeserializedEventArgs(this));
        }

        /// <summary>
        /// Serves the same purpose as the WriteXml method, but provides more granularity for how the items are serialized. This method is internal.
        /// Write a representation for the component to XmlWriter.
        /// </summary>
        /// <param name="writer"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Save(XmlWriter writer)
        {
            // Writes the group as a group element, with Name under the id attribute; each value is
            // passed together with its default, which matches the one Load falls back to.
            writer.WriteStartElement("group");
            XmlUtil.Write(writer, "id", Name, string.Empty);
            XmlUtil.Write(writer, "text", Text, string.Empty);
            // Only a string Tag is written, because Load can restore only a string.
            if (this.Tag is string)
                XmlUtil.Write(writer, "tag", (string)Tag, string.Empty);

            XmlUtil.Write(writer, "groupKeyTip", GroupKeyTip, string.Empty);
            XmlUtil.Write(writer, "groupToolTip", GroupToolTip, string.Empty);

            XmlUtil.Write(writer, "visible", Visible, true);
            XmlUtil.Write(writer, "enabled", Enabled, true);
            XmlUtil.Write(writer, "canBeAddedToQat", CanBeAddedToQat, true);
            XmlUtil.Write(writer, "trimCaption", TrimLongCaption, false);

            XmlUtil.Write(writer, "launcher", HasLauncherButton, false);
            XmlUtil.Write(writer, "launcherEnabled", LauncherEnabled, true);
            XmlUtil.Write(writer, "launcherKeyTip", LauncherKeyTip, string.Empty);
            XmlUtil.Write(writer, "launcherToolTip", LauncherToolTip, string.Empty);
            XmlUtil.Write(writer, "launcherTabIndex", LauncherTabIndex, 0);

            XmlUtil.Write(writer, "collapseIndex", CollapseIndex, 0);
            XmlUtil.Write(writer, "allowCollapsed", AllowCollapsed, true);

            C1Ribbon r = Ribbon;
            if (r != null)
            {
                // The QAT position comes from Qat.Items and the hot position from Qat.MenuItems;
                // -1 means the group is not in that list.
                XmlUtil.Write(writer, "qatIndex", r.Qat.Items.IndexOf(this), -1);
                XmlUtil.Write(writer, "hotIndex", r.Qat.MenuItems.IndexOf(this), -1);
            }

            // Icons and then child items follow the attributes; each item writes its own element
            // in collection order.
            this.IconSet.WriteXml(writer, "");

            foreach (RibbonItem item in _items)
            {
                item.Save(writer);
            }

            writer.WriteEndElement();
        }

        #endregion   //Serialization

        #region Events

        /// <summary>
        /// Occurs when the user clicks the dialog launcher button.
        /// </summary>
        [C1Description("RibbonGroup.DialogLauncherClick", "Occurs when the user clicks the dialog launcher button.")]
        [C1Category("Action")]
        public event EventHandler DialogLauncherClick
        {
            // Handlers are stored in the shared data, so a handler added through one copy of the
            // group also fires for the other copies.
            add { _props.DialogLauncherClicked += value; }
            // The null check lets a handler be removed after Dispose has cleared _props.
            remove { if (_props != null) _props.DialogLauncherClicked -= value; }
        }

        /// <summary>
        /// Raises the <see cref="DialogLauncherClick"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data</param>
        protected virtual void OnDialogLauncherClick(EventArgs e)
        {
            // The handler is read from the shared data and called with this copy as the sender.
            var eh = _props.GetDialogLauncherHandler();
            if (eh != null)
                eh(this, e);
        }

        /// <summary>
        /// Runs the group's own handlers first, then forwards the event to the ribbon; a disposed
        /// group does nothing.
        /// </summary>
        internal void FireDialogLauncherClick()
        {
            if (IsDisposed)
                return;

            // If we're invoking the dialog anywhere but over the mouse - for example with enter,
            // space or alt - we need to cancel the ribbon capture

            Win32.ReleaseCapture();

            // The ribbon-level event is skipped inside OnRibbonEvent while the group is inactive.
            OnDialogLauncherClick(EventArgs.Empty);
            OnRibbonEvent(RibbonEventType.DialogLauncherClick);
        }

        /// <summary>
        /// Occurs when the mouse enters the ribbon group.
        /// </summary>
        [C1Description("RibbonGroup.MouseEnter", "Occurs when the mouse enters the Ribbon group.")]
        [C1Category("Mouse")]
        public event EventHandler MouseEnter
        {
            add { _props.MouseEntered += value; }
            remove { if (_props != null) _props.MouseEntered -= value; }
        }

        protected virtual void OnMouseEnter(EventArgs e)
        {
            var eh = _props.GetMouseEnterHandler();
            if (eh != null)
                eh(this, e);
        }

        /// <summary>
        /// Same path as the launcher click without the capture release: group handlers first, then
        /// the ribbon event, and nothing once disposed.
        /// </summary>
        internal void FireMouseEnter()
        {
            if (IsDisposed)
                return;

            OnMouseEnter(EventArgs.Empty);
            OnRibbonEvent(RibbonEventType.MouseEnter);
        }

        /// <summary>
        /// Occurs when the mouse leaves the ribbon group.
        /// </summary>
        [C1Description("RibbonGroup.MouseLeave", "Occurs when the mouse leaves the Ribbon group.")]
        [C1Category("Mouse")]
        public event EventHandler MouseLeave
        {
            add { _props.MouseLeft += value; }
            remove { if (_props != null) _props.MouseLeft -= value; }
        }

        protected virtual void OnMouseLeave(EventArgs e)
        {
            var eh = _props.GetMouseLeaveHandler();
            if (eh != null)
                eh(this, e);
        }

        /// <summary>
        /// Same path as FireMouseEnter, but for the MouseLeave handlers and event type.
        /// </summary>
        internal void FireMouseLeave()
        {
            if (IsDisposed)
                return;

            OnMouseLeave(EventArgs.Empty);
            OnRibbonEvent(RibbonEventType.MouseLeave);
        }

        #endregion   //Events

        #region ** Icons

        /// <summary>
        /// Replaces any icon of this size; a null image only removes it, so setting null clears
        /// that size.
        /// </summary>
        private void SetIcon(System.Drawing.Image icon, System.Drawing.Size size)
        {
            if (IconSet.Contains(size))
                IconSet.Remove(size);
            if (icon != null)
            {
                var newIcon = new C1BitmapIcon { Source = icon, Size = size };
                IconSet.Add(newIcon);
            }
        }

        /// <summary>
        /// Returns null when no icon has this size or when the stored icon is not a C1BitmapIcon.
        /// </summary>
        private System.Drawing.Image GetIcon(System.Drawing.Size size)
        {
            if (IconSet.Contains(size))
            {
                var icon = IconSet[size] as C1BitmapIcon;
                if (icon != null)
                    return icon.Source;
            }
            return null;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XRibbonGroup XRibbonGroup
        {
            get { return _ribbonGroup; }
        }
        #endregion

        #region Component Model

        #region Basic properties

        /// <summary>
        /// Gets or sets whether the group can be collapsed.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("RibbonGroup.AllowCollapsed", "Indicates whether the group can be collapsed.")]
        [DefaultValue(true)]
        public bool AllowCollapsed
        {
            // AllowCollapsed is stored in the shared Collapsible value.
            get { return _props.Collapsible; }
            set
            {
                _props.Collapsible = value;
            }
        }

        /// <summary>
        /// Gets or sets the priority index of the group for resizing and collapsing.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("RibbonGroup.CollapseIndex", "The priority index of the groups for resizing and collapsing.")]
        [DefaultValue(0)]
        public int CollapseIndex
        {
            // CollapseIndex is stored in the shared Rank value.
            get { return _props.Rank; }
            set
            {
                _props.Rank = value;
            }
        }

        /// <summary>
        /// Gets whether this RibbonGroup has been disposed.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDisposed
        {
            get { return _disposed; }
        }

        /// <summary>
        /// Gets or sets the site of the component; the site is shared by all copies of this group.
        /// </summary>
        public override ISite Site
        {
            // Site is shared by all copies: setting it on one sets it on every core in the shared
            // groups list. IsDetaching stops the recursive calls on the copies from fanning out
            // again, and with no shared data only this instance is changed.
            get { return base.Site; }
            set
            {
                if (_props == null || _props.IsDetaching)
                {
                    base.Site = value;
                    return;
                }
                _props.IsDetaching = true;
                foreach (XRibbonGroup group in _props.groups)
                    group.OwnerGroup.Site = value;
                _props.IsDetaching = false;
            }
        }

        /// <summary>
        /// Gets the Name of this object.
        /// </summary>
        [Browsable(false)]
        public string Name
        {
            // When sited, the name comes from the site; otherwise it is the shared Header, which
            // ID also reads and writes.
            get
            {
                if (Site == null)
                    return _props.Header;

                return Site.Name;
            }
            set
            {
                _props.Header = value;
            }
        }

        /// <summary>
        /// Exactly one of Name and ID is serialized: ID when the ribbon uses permanent IDs, Name
        /// otherwise or when no ribbon is attached.
        /// </summary>
        protected bool ShouldSerializeName()
        {
            return (_ribbon == null || !_ribbon.PermanentIDs);
        }

        /// <summary>
        /// Gets or sets the ID associated with the RibbonGroup.
        /// If the id is not defined then 'Name' is returned. Used when Ribbon is in permanent IDs mode.
        /// </summary>
        /// <C1property>C1.Win.C1Ribbon.C1RibbonButton.ID</C1property>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string ID
        {
            // The getter returns the shared Header as stored, without falling back to the site
            // name as Name does.
            get { return _props.Header; }
            set
            {
                _props.Header = value;
            }
        }

        protected bool ShouldSerializeID()
        {
            return (_ribbon != null && _ribbon.PermanentIDs);
        }

        /// <summary>
        /// Gets or sets whether the user can add this RibbonGroup to the Quick Access Toolbar at runtime.
        /// </summary>
        /// <C1property>C1.Win.C1Ribbon.C1RibbonGroup.CanBeAddedToQat</C1property>
        [C1Category("Behavior")]
        [C1Description("RibbonGroup.CanBeAddedToQat", "Indicates whether the user can add this RibbonGroup to the Quick Access Toolbar at runtime.")]
        [DefaultValue(true)]
        public bool CanBeAddedToQat
        {
            // CanBeAddedToQat is stored in the shared ShowCaption value.
            get { return _props.ShowCaption; }
            set
            {
                _props.ShowCaption = value;
            }
        }

        /// <summary>
        /// Gets or sets whether this RibbonGroup has a dialog launcher button.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("RibbonGroup.HasLauncherButton", "Gets or sets whether this RibbonGroup has a dialog launcher button.")]
        [DefaultValue(false)]
        public bool HasLauncherButton
        {
            // HasLauncherButton is stored in the shared IsPinned value.
            get { return _props.IsPinned; }
            set
            {
                _props.IsPinned = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the dialog launcher button is enabled for this RibbonGroup.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("RibbonGroup.LauncherEnabled", "Gets or sets whether the dialog launcher button is enabled for this RibbonGroup.")]
        [DefaultValue(true)]
        public bool LauncherEnabled
        {
            // LauncherEnabled is stored in the shared AllowWrap value.
            get { return _props.AllowWrap; }
            set
            {
                _props.AllowWrap = value;
            }
        }

        /// <summary>
        /// Specifies whether the group caption should be trimmed if it is longer than the contents of the group.
        /// </summary>
        /// <C1property>C1.Win.C1Ribbon.C1RibbonGroup.TrimLongCaption</C1property>
        [C1Category("Appearance")]
        [C1Description("RibbonGroup.TrimLongCaption", "Specifies whether the group caption should be trimmed if it is longer than the contents of the group.")]
        [DefaultValue(false)]
        public bool TrimLongCaption
        {
            // TrimLongCaption is stored in the shared IsFloating value.
            get { return _props.IsFloating; }
            set
            {
                _props.IsFloating = value;
            }
        }

        /// <summary>
        /// Gets or sets the text that appears at the bottom of this group.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("RibbonGroup.Text", "Gets or sets the text that appears at the bottom of this group.")]
        [Localizable(true)]
        public String Text
        {
            // Text is held in the shared data, so every copy shows the same caption.
            get { return _props.Text; }
            set
            {
                _props.Text = value;
            }
        }

        /// <summary>
        /// Empty or null text is not serialized, matching ResetText, which clears it to an empty
        /// string.
        /// </summary>
        protected virtual bool ShouldSerializeText()
        {
            return !string.IsNullOrEmpty(Text);
        }

        protected virtual void ResetText()
        {
            Text = string.Empty;
        }

        /// <summary>
        /// Gets or sets the KeyTip providing keyboard access to a RibbonGroup.
        /// </summary>
        /// <C1property>C1.Win.C1Ribbon.C1RibbonGroup.GroupKeyTip</C1property>
        [C1Category("Behavior")]
        [C1Description("RibbonGroup.GroupKeyTip", "Gets or sets the KeyTip providing keyboard access to a RibbonGroup.")]
        [DefaultValue("")]
        [Localizable(true)]
        public String GroupKeyTip
        {
            // GroupKeyTip is stored in the shared Shortcut value, and LauncherKeyTip below in the
            // shared KeyTip value.
            get { return _props.Shortcut; }
            set
            {
                _props.Shortcut = value;
            }
        }

        /// <summary>
        /// Gets or sets the KeyTip providing keyboard access to a dialog launcher button.
        /// </summary>
        /// <C1property>C1.Win.C1Ribbon.C1RibbonGroup.LauncherKeyTip</C1property>
        [C1Category("Behavior")]
        [C1Description("RibbonGroup.LauncherKeyTip", "Gets or sets the KeyTip providing keyboard access to a dialog launcher button.")]
        [DefaultValue("")]
        [Localizable(true)]
        public String LauncherKeyTip
        {
            get { return _props.KeyTip; }
            set
            {
                _props.KeyTip = value;
            }
        }

        /// <summary>
        /// Gets or sets the tab order of the item within its container.
        /// </summary>
        /// <C1property>C1.Win.C1Ribbon.C1RibbonGroup.LauncherTabIndex</C1property>
        [C1Category("Behavior")]
        [C1Description("RibbonGroup.LauncherTabIndex", "Gets or sets the tab order of the item within its container.")]
        [Localizable(true)]
        public int LauncherTabIndex
        {
            // Tab index and tab stop belong to this copy's own launcher element, not to the shared
            // data, so copies can differ here.
            get { return XRibbonGroup.Launcher.TabIndex; }
            set
            {
                XRibbonGroup.Launcher.TabIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user can give the focus to this item using the TAB key.
        /// </summary>
        /// <C1property>C1.Win.C1Ribbon.C1RibbonGroup.LauncherTabStop</C1property>
        [C1Category("Behavior")]
        [C1Description("RibbonGroup.LauncherTabStop", "Gets or sets a value indicating whether the user can give the focus to this item using the TAB key.")]
        [DefaultValue(true)]
        [Localizable(true)]
        public bool LauncherTabStop
        {
            get { return XRibbonGroup.Launcher.TabStop; }
            set
            {
                XRibbonGroup.Launcher.TabStop = value;
            }
        }

        /// <summary>
        /// Gets or sets whether this item group is enabled.
        /// </summary>
        /// <C1property>C1.Win.C1Ribbon.C1RibbonGroup.Enabled</C1property>
        [C1Category("Behavior")]
        [C1Description("RibbonGroup.Enabled", "Gets or sets whether this item group is enabled.")]
        [DefaultValue(true)]
        public bool Enabled
        {
            get { return _props.Enabled; }
            set
            {
                // The ribbon is repainted only when the group is active; while detached,
                // initializing or disposing, only the stored value changes.
                _props.Enabled = value;
                if (!IsInactive)
                    ((System.Windows.Forms.Control)_ribbon).Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets whether this item group is visible.
        /// </summary>
        /// <C1property>C1.Win.C1Ribbon.C1RibbonGroup.Visible</C1property>
        [C1Category("Behavior")]
        [C1Description("RibbonGroup.Visible", "Gets or sets whether this item group is visible.")]
        [DefaultValue(true)]
        public bool Visible
        {
            // Visible is stored in the shared ShowDialogLauncher value; setting the current value
            // again does nothing.
            get { return _props.ShowDialogLauncher; }
            set
            {
                if (Visible != value)
                {
                    _props.ShowDialogLauncher = value;
                    UpdateVisibleProperty(true);
                }
            }
        }

        /// <summary>
        /// Compares the effective visibility from ParentVisible with the shared Visible state and,
        /// only when they differ, notifies the items and then stores the new state. The core's
        /// cache stays locked during this unless the caller asked to invoke (the Visible setter
        /// does), and it is unlocked again at the end.
        /// </summary>
        private void UpdateVisibleProperty(bool invoke = false)
        {
            _ribbonGroup.IsCacheLocked = !invoke;
            var visibleParent = ((IRibbonItem)this).ParentVisible;
            if (_props.Visible != visibleParent)
            {
                _items.InvokeVisibleProperty();
                _props.SetVisible(visibleParent);
            }
            _ribbonGroup.IsCacheLocked = false;
        }

        /// <summary>
        /// Gets or sets the tooltip string for the dialog launcher button.
        /// </summary>
        /// <C1property>C1.Win.C1Ribbon.ToolTip.Text</C1property>
        [C1Category("Behavior")]
        [C1Description("RibbonGroup.LauncherToolTip", "Specifies the tooltip string for the dialog launcher button.")]
        [Editor("C1.Win.Ribbon.Design.ToolTipEditor", typeof(UITypeEditor))]
        [DefaultValue("")]
        [Localizable(true)]
        public string LauncherToolTip
        {
            // LauncherToolTip and the older ToolTip property both read and write the shared
            // Category value, and GroupToolTip uses the shared Hint value.
            get { return _props.Category; }
            set
            {
                _props.Category = value;
            }
        }

        /// <summary>
        /// Gets or sets the tooltip string for the collapsed group button.
        /// </summary>
        /// <C1property>C1.Win.C1Ribbon.ToolTip.Text</C1property>
        [C1Category("Behavior")]
        [C1Description("RibbonGroup.GroupToolTip", "Specifies the tooltip string for the collapsed group button.")]
        [Editor("C1.Win.Ribbon.Design.ToolTipEditor", typeof(UITypeEditor))]
        [DefaultValue("")]
        [Localizable(true)]
        public string GroupToolTip
        {
            get { return _props.Hint; }
            set
            {
                _props.Hint = value;
            }
        }

        /// <summary>
        /// DEPRECATED, DO NOT USE. Use LauncherToolTip or GroupToolTip instead.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string ToolTip
        {
            get { return _props.Category; }
            set
            {
                _props.Category = value;
            }
        }

        #endregion

        #region Aggregated properties

        /// <summary>
        /// User-defined data associated with the RibbonGroup.
        /// </summary>
        [C1Category("Data")]
        [C1Description("RibbonGroup.Tag", "User-defined data associated with the RibbonGroup.")]
        [DefaultValue(null)]
        [TypeConverter(typeof(StringConverter))]
        public object Tag
        {
            // Tag is shared, so every copy of the group returns the same object.
            get { return _props.Tag; }
            set { _props.Tag = value; }
        }

        /// <summary>
        /// Gets the owner of this RibbonGroup.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public C1Ribbon Ribbon
        {
            // The cast means the attached control must be a C1Ribbon or null.
            get { return (C1Ribbon)_ribbon; }
        }

        /// <summary>
        /// Gets the RibbonTab containing this RibbonGroup.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonTab Tab
        {
            // Searches every copy sharing this data and returns the first one whose owner is a
            // RibbonTab, so a copy placed elsewhere still reports the tab of its original; with no
            // shared data or no such owner it falls back to TabDirect.
            get
            {
                if (_props != null)
                    foreach (XRibbonGroup child in _props.groups)
                    {
                        var owner = ((IRibbonItem)child.OwnerGroup).Owner;
                        if (owner is RibbonTab)
                            return (RibbonTab)owner;
                    }
                return TabDirect;
            }
        }

        /// <summary>
        /// Gets the RibbonTab containing this RibbonGroup directly, without looking into the nested containers.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonTab TabDirect
        {
            get { return _parent as RibbonTab; }
        }

        /// <summary>
        /// Gets the RibbonGroupCollection containing this RibbonGroup directly, without looking into the nested containers.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonGroupCollection OwnerCollection
        {
            get { return _parentCollection; }
        }

        #endregion

        #region Collections

        /// <summary>
        /// Gets the collection of Ribbon items in this group.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("RibbonGroup.Items", "Gets the collection of Ribbon items in this group.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RibbonItemCollection Items
        {
            // The collection belongs to this instance, not to the shared data; CreateCopy fills a
            // fresh one with clones.
            get { return _items; }
        }

        protected bool ShouldSerializeItems()
        {
            return _items.Count > 0;
        }
        #endregion

        #region Icon support

        /// <summary>
        /// Gets the icon set.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("RibbonGroup.IconSet", "Gets the icon set.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Editor("C1.Win.Ribbon.Design.IconSetEditor", typeof(UITypeEditor))]
        public IconSet IconSet
        {
            // The icon set lives in the shared data, so every copy shows the same icons.
            get { return _props.Icons; }
        }

        /// <summary>
        /// DEPRECATED, DO NOT USE.
        /// Gets or sets the image that's displayed for this group.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Drawing.Image Image
        {
            // Reads and writes the small-size entry of the shared icon set through GetIcon and
            // SetIcon.
            get { return GetIcon(RibbonConst.Ribbon_SmallImageSize); }
            set { SetIcon(value, RibbonConst.Ribbon_SmallImageSize); }
        }

        #endregion

        #endregion  //Component Model

        #region Standard .NET compliance

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        /// <param name="obj">The System.Object to compare with the current System.Object.</param>
        /// <returns>true if the specified System.Object is equal to the current System.Object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Two groups are equal when they share the same settings object, so every copy of a
            // group equals the others; after Dispose this falls back to reference equality.
            if (_props == null)
                return base.Equals(obj);

            var ribbonGroup = obj as RibbonGroup;
            return (ribbonGroup != null && _props == ribbonGroup._props);
        }

        /// <summary>
        /// Checks the equality of two RibbonGroups.
        /// </summary>
        /// <param name="group1">RibbonGroup to check.</param>
        /// <param name="group2">RibbonGroup to check.</param>
        /// <returns>True if RibbonGroup are equal. False otherwise.</returns>
        public static bool operator == (RibbonGroup group1, RibbonGroup group2)
        {
            // Object.Equals deals with null on either side before calling the Equals override, so
            // comparing with null does not throw.
            return Object.Equals(group1, group2);
        }

        /// <summary>
        /// Checks the inequality of two RibbonGroups.
        /// </summary>
        /// <param name="group1">RibbonGroup to check.</param>
        /// <param name="group2">RibbonGroup to check.</param>
        /// <returns>True if RibbonGroup are not equal. False otherwise.</returns>
        public static bool operator != (RibbonGroup group1, RibbonGroup group2)
        {
            return !(Object.Equals(group1, group2));
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current System.Object.</returns>
        public override int GetHashCode()
        {
            // Hashes the shared settings object, in step with Equals, so all copies land in the
            // same hash bucket.
            if (_props != null)
                return _props.GetHashCode();
            return base.GetHashCode();
        }

        #endregion  //  Standard .NET compliance

        #region Propagation

        internal SharedGroup Data
        {
            get { return _props; }
        }

        /// <summary>
        /// True while the group has no ribbon, the ribbon is initializing, or disposal has begun or
        /// ended; ribbon events and repaints are skipped in these states.
        /// </summary>
        internal bool IsInactive
        {
            get { return _ribbon == null || _ribbon.Initializing || _disposing || _disposed; }
        }

        /// <summary>
        /// MemberwiseClone copies references, so the copy first shares _props, _ribbonGroup and
        /// _items. CreateElements gives it its own core and items, and ApplyTo links that new core
        /// to the shared data. The items are then cloned, and the site is set on the copy alone
        /// while IsDetaching is true, so the other copies are not touched.
        /// </summary>
        internal RibbonGroup CreateCopy()
        {
            var copy = (RibbonGroup)MemberwiseClone();
            copy._parent = null;
            copy._ribbon = null;
            copy._disposed = false;
            copy.CreateElements();
            _props.ApplyTo(copy._ribbonGroup);
            copy.CopyItemsFrom(this);
            if (Site != null)
            {
                _props.IsDetaching = true;
                copy.Site = Site;
                _props.IsDetaching = false;
            }
            return copy;
        }

        /// <summary>
        /// Forwards a group event to the ribbon only while the group is active.
        /// </summary>
        private void OnRibbonEvent(RibbonEventType type)
        {
            if (!IsInactive)
                _ribbon.RaiseRibbonEvent(this, type);
        }

        #endregion  //Propagation

        #region Accessibility

        /// <summary>
        /// Accessible children are the group's items plus the dialog launcher, which is added only
        /// when the group has a launcher and it is currently visible.
        /// </summary>
        IEnumerable<UiaItem> ISupportUiaContainer.GetInnerItems(UiaItem owner)
        {
            var accessibleChildren = RibbonRootItem.CreateUiaItemsFromCollection(owner, this.Items, null);
            if (HasLauncherButton && XRibbonGroup.Launcher.IsVisible)
            {
                accessibleChildren.Add(new UiaButton(XRibbonGroup.Launcher, XRibbonGroup.Launcher, owner, null, null, null, XRibbonGroup.Launcher, null));
            }
            return accessibleChildren;
        }

        System.ComponentModel.IContainer IRibbonItem.Container
        {
            get
            {
                return Container;
            }
        }

        #endregion
    }
}
