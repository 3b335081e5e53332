/*
 * Wraps an XRibbonContextualTabGroup element and a RibbonTabCollection into a component that a
 * ribbon control owns, and keeps most of its caption state (text, color, font, fore color,
 * tooltip, clickability, header visibility) on that element. Ownership arrives through the
 * IRibbonItem members, which route to the private SetOwner: it registers the group with the
 * owner's client designer and passes the owner down to the tabs. Changing Visible or the owner
 * runs UpdateVisibility, which syncs the element and its body, may reselect a tab and refreshes
 * ribbon and UI Automation state. Load and Save round-trip a "tabGroup" XML element together with
 * its child tabs. Dispose detaches and disposes the tabs, then removes the group from the owning
 * C1Ribbon's ContextualTabGroups.
 */
namespace C1.Win.Ribbon
{
    using C1.Framework;
    using C1.Win.Ribbon.Localization;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Globalization;
    using System.Xml;

    /// <summary>
    /// Represents a named group of ribbon tabs with a caption that is shown or hidden as a whole.
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false), Designer("C1.Win.Ribbon.Design.RibbonTabGroupDesigner")]
    public class RibbonContextualTabGroup : Component, IRibbonItem, ISupportDpi, C1.Win.Accessibility.ISupportUiaContainer, C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider
    {
        /// <summary>
        /// The visual element that actually stores Text, Color, Font, ForeColor, ToolTip, Clickable
        /// and Visible; those properties read and write it rather than fields of this class.
        /// </summary>
        private XRibbonContextualTabGroup xTabGroup;
        private RibbonTabCollection tabs;
        /// <summary>
        /// Null until an owner is assigned; while null, IsInitializing is true, which suppresses
        /// ribbon refreshes and ribbon-level events.
        /// </summary>
        private IRibbonControl ribbonControl;
        /// <summary>
        /// Assigned only through IRibbonItem.SetOwner, which replaces it on every call, including
        /// with null.
        /// </summary>
        private RibbonTabGroupCollection ownerCollection;
        /// <summary>
        /// Backing value for ID, and for Name when the component is not sited; the Name setter
        /// turns null into an empty string, so this is never null.
        /// </summary>
        private string id = string.Empty;
        private object tag;
        /// <summary>
        /// Set once at the end of the first Dispose call; it also makes IsInitializing true, so
        /// later visibility changes and RaiseClick do nothing.
        /// </summary>
        private bool isDisposed;
        /// <summary>
        /// Guards DetachFromRibbon so the tabs are cleared and disposed at most once, even if
        /// Dispose runs repeatedly.
        /// </summary>
        private bool detached;

        public RibbonContextualTabGroup() : this(string.Empty)
        {
        }

        public RibbonContextualTabGroup(string text)
        {
            // The tabs collection is created first, with this group as its owner, and the element
            // must exist before the Text assignment below, because Text is stored on it.
            this.tabs = new RibbonTabCollection(this);
            this.xTabGroup = new XRibbonContextualTabGroup(this);
            this.Text = text;
        }

        /// <summary>
        /// Unregisters the element from the owner's client designer, when there is one, and
        /// disposes all tabs. The ribbonControl reference is left in place, so Ribbon still returns
        /// the old owner afterwards.
        /// </summary>
        internal void DetachFromRibbon()
        {
            if (!this.detached)
            {
                if (this.ribbonControl != null)
                {
                    IRibbonClientDesigner clientDesigner = this.ribbonControl.ClientDesigner;
                    if (clientDesigner != null)
                    {
                        clientDesigner.RemoveFloatieOwner(this.xTabGroup);
                    }
                }
                // After this call Tabs is empty, so a detached group can no longer expose or save
                // any tabs.
                this.tabs.ClearAndDisposeTabs();
                this.detached = true;
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.ComponentModel.Component" /> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true" /> to release both managed and unmanaged resources; <see langword="false" /> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The tabs are detached and disposed only on an explicit dispose, not on a
            // finalizer-style call with disposing false.
            if (disposing)
            {
                this.DetachFromRibbon();
            }
            base.Dispose(disposing);
            // The isDisposed guard makes removal from the ribbon's collection happen only on the
            // first call.
            if (!this.isDisposed)
            {
                // The owner is looked up only when it is a C1Ribbon; for any other IRibbonControl
                // the group is not removed from a collection here.
                if (disposing && (this.ribbonControl is C1Ribbon))
                {
                    RibbonTabGroupCollection contextualTabGroups = ((C1Ribbon) this.ribbonControl).ContextualTabGroups;
                    // Remove is skipped when the collection is null or empty.
                    if ((contextualTabGroups != null) && (contextualTabGroups.Count > 0))
                    {
                        contextualTabGroups.Remove(this);
                    }
                }
                this.isDisposed = true;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void InitializeNew()
        {
            // Gives a newly created group the localized default caption.
            this.Text = Strings.MiscStrings.TabGroup;
        }

        bool IRibbonItem.Initializing =>
            this.IsInitializing;

        string IRibbonItem.Name =>
            this.Name;

        IRibbonControl IRibbonItem.RibbonControl
        {
            get => 
                this.ribbonControl;
            set
            {
                // Routed through the private SetOwner, which ignores null, so assigning null here
                // keeps the current owner.
                this.SetOwner(value);
            }
        }

        /// <summary>
        /// Children see the group's own header visibility as their parent visibility.
        /// </summary>
        bool IRibbonItem.ParentVisible =>
            this.Visible;

        void IRibbonItem.OnParentVisibleUpdated()
        {
            this.UpdateVisibility();
        }

        IRibbonItem IRibbonItem.Owner =>
            (IRibbonItem) this.ribbonControl;

        /// <summary>
        /// The owner collection is always replaced. A non-null owner hands over its RibbonControl;
        /// a null owner unregisters the element from the designer and clears the owner.
        /// UpdateVisibility runs in every case. The cast throws InvalidCastException if the
        /// collection is not a RibbonTabGroupCollection.
        /// </summary>
        void IRibbonItem.SetOwner(IRibbonItem newOwner, System.Collections.CollectionBase newOwnerCollection)
        {
            this.ownerCollection = (RibbonTabGroupCollection) newOwnerCollection;
            if (newOwner != null)
            {
                // If newOwner.RibbonControl is null, SetOwner(IRibbonControl) returns without
                // change and the previous owner stays.
                this.SetOwner(newOwner.RibbonControl);
            }
            else if (this.ribbonControl != null)
            {
                IRibbonClientDesigner clientDesigner = this.ribbonControl.ClientDesigner;
                if (clientDesigner != null)
                {
                    clientDesigner.RemoveFloatieOwner(this.xTabGroup);
                }
                // With the owner cleared, IsInitializing becomes true, so the UpdateVisibility
                // call below only syncs the element flags and skips ribbon selection and refresh.
                this.ribbonControl = null;
            }
            this.UpdateVisibility();
        }

        RibbonItemTypeCode IRibbonItem.TypeCode =>
            RibbonItemTypeCode.ContextualTabGroup;

        Element IRibbonItem.ThisElement =>
            this.xTabGroup;

        string IRibbonItem.TextLabel =>
            this.Text;

        RibbonItemCollectionBase IRibbonItem.GetItems(ItemListType category) => 
            null;

        ElementList IRibbonItem.GetElements(ItemListType category) => 
            null;

        Type[] IRibbonItem.GetEditorNewItemTypes(ItemListType category) => 
            null;

        bool IRibbonItem.IsValidItem(IRibbonItem newItem, ItemListType category) => 
            false;

        string IRibbonItem.GetEditorCaption(ItemListType collType) => 
            null;

        /// <summary>
        /// Does nothing for null. If the group already has this owner it returns early; otherwise
        /// it unregisters from the old owner's designer, stores the new owner, registers with the
        /// new designer and passes the owner to every tab.
        /// </summary>
        private void SetOwner(IRibbonControl newOwner)
        {
            if (newOwner != null)
            {
                if (this.ribbonControl != null)
                {
                    if (this.ribbonControl == newOwner)
                    {
                        // The early return keeps the group from registering with the same designer
                        // twice and avoids a needless tab update.
                        return;
                    }
                    IRibbonClientDesigner clientDesigner = this.ribbonControl.ClientDesigner;
                    if (clientDesigner != null)
                    {
                        clientDesigner.RemoveFloatieOwner(this.xTabGroup);
                    }
                }
                this.ribbonControl = newOwner;
                IRibbonClientDesigner clientDesigner1 = newOwner.ClientDesigner;
                if (clientDesigner1 != null)
                {
                    clientDesigner1.AddTabGroupFloatieOwner(this);
                }
                // The tabs are updated only after ribbonControl holds the new owner, so they see
                // the same owner as the group.
                this.tabs.UpdateOwner(this.ribbonControl);
            }
        }

        /// <summary>
        /// The group takes no part in tab order: TabIndex always reads 0 and the setter discards
        /// its value.
        /// </summary>
        bool IRibbonItem.SupportTabIndex =>
            false;

        int IRibbonItem.TabIndex
        {
            get => 
                0;
            set
            {
            }
        }

        /// <summary>
        /// Each ISupportDpi member delegates to the owning ribbon, so an owner must be assigned
        /// first; with none the call throws NullReferenceException.
        /// </summary>
        int ISupportDpi.LogicalToDeviceUnits(int i) => 
            ((ISupportDpi) this.ribbonControl).LogicalToDeviceUnits(i);

        System.Drawing.Size ISupportDpi.LogicalToDeviceUnits(System.Drawing.Size size) => 
            ((ISupportDpi) this.ribbonControl).LogicalToDeviceUnits(size);

        void ISupportDpi.ScaleBitmapLogicalToDevice(ref System.Drawing.Bitmap sourceBitmap)
        {
            this.ribbonControl.ScaleBitmapLogicalToDevice(ref sourceBitmap);
        }

        Thickness ISupportDpi.LogicalToDeviceUnits(int left, int top, int right, int bottom) => 
            ((ISupportDpi) this.ribbonControl).LogicalToDeviceUnits(left, top, right, bottom);

        Thickness ISupportDpi.LogicalToDeviceThickness(Thickness thick) => 
            this.ribbonControl.LogicalToDeviceThickness(thick);

        /// <summary>
        /// Loads the contextual tab group from an XmlNode.
        /// </summary>
        /// <param name="node">The XmlNode from which to load. </param>
        /// <param name="rc">The <see cref="T:IRibbonControl" /> that has the contextual tab group. </param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Load(XmlNode node, IRibbonControl rc)
        {
            string str;
            // Every attribute has a default that matches what Save leaves out, so a minimal
            // element yields a default group.
            this.Text = Framework.XmlUtil.Read(node, "text", string.Empty);
            string str2 = Framework.XmlUtil.Read(node, "tag", string.Empty);
            // Tag is assigned only when the attribute is non-empty; otherwise the existing Tag is
            // kept rather than cleared.
            if (str2.Length > 0)
            {
                this.Tag = str2;
            }
            str2 = Framework.XmlUtil.Read(node, "color", string.Empty);
            if (str2.Length > 0)
            {
                // Enum.Parse is case-sensitive and throws ArgumentException for unknown names; for
                // example, "Blue" gives ContextualTabColor.Blue. A missing attribute gives Orange,
                // the value Save leaves out.
                this.Color = (ContextualTabColor) Enum.Parse(typeof(ContextualTabColor), str2);
            }
            else
            {
                this.Color = ContextualTabColor.Orange;
            }
            str = Framework.XmlUtil.Read(node, "font", string.Empty);
            if (str.Length == 0)
            {
                this.Font = null;
            }
            else
            {
                // The same Font converter and the invariant culture are used as in Save, so the
                // font string round-trips independently of the current culture.
                TypeConverter converter = TypeDescriptor.GetConverter(typeof(System.Drawing.Font));
                this.Font = (System.Drawing.Font) converter.ConvertFromString(null, CultureInfo.InvariantCulture, str);
            }
            str2 = Framework.XmlUtil.Read(node, "foreColor0x", string.Empty);
            if (str2.Length > 0)
            {
                // The hex form comes from Save's "X8" output; for example, "FFFF0000" parses with
                // AllowHexSpecifier to the int -65536, which is opaque red as ARGB.
                this.ForeColor = RibbonColorPalette.ColorFromArgb(int.Parse(str2, NumberStyles.AllowHexSpecifier));
            }
            else
            {
                // The decimal "foreColor" attribute is read only when the hex form is absent; when
                // both are missing, ForeColor is reset to Transparent, meaning not set.
                str2 = Framework.XmlUtil.Read(node, "foreColor", string.Empty);
                if (str2.Length > 0)
                {
                    this.ForeColor = RibbonColorPalette.ColorFromArgb(int.Parse(str2));
                }
                else
                {
                    this.ResetForeColor();
                }
            }
            this.Clickable = Framework.XmlUtil.Read(node, "clickable", true);
            this.Visible = Framework.XmlUtil.Read(node, "visible", true);
            this.ToolTip = Framework.XmlUtil.Read(node, "toolTip", string.Empty);
            // Existing tabs are disposed first, so Load replaces the group's tabs instead of
            // adding to them.
            this.tabs.ClearAndDisposeTabs();
            foreach (XmlNode node2 in node.SelectNodes("tab"))
            {
                RibbonTab item = new RibbonTab();
                str = Framework.XmlUtil.Read(node2, "id", string.Empty);
                item.Name = str;
                // Each tab is named and added to this collection before its own Load runs, so it
                // already belongs to the group while it reads its content.
                this.tabs.Add(item);
                item.Load(node2, rc);
            }
            // Raised only after all tabs have been loaded, so handlers see the complete group.
            rc.RaiseTabGroupDeserialized(new TabGroupDeserializedEventArgs(this));
        }

        /// <summary>
        /// Saves the contextual tab group to an XmlWriter.
        /// </summary>
        /// <param name="writer">The XmlWriter to save to. </param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Save(XmlWriter writer)
        {
            writer.WriteStartElement("tabGroup");
            Framework.XmlUtil.Write(writer, "id", this.Name, string.Empty);
            Framework.XmlUtil.Write(writer, "text", this.Text, string.Empty);
            // Only string tags are written; a Tag of any other type is lost on a Save and Load
            // round trip.
            if (this.Tag is string)
            {
                Framework.XmlUtil.Write(writer, "tag", (string) this.Tag, string.Empty);
            }
            // Orange is left out because Load treats a missing color as Orange.
            if (this.Color != ContextualTabColor.Orange)
            {
                writer.WriteAttributeString("color", this.Color.ToString());
            }
            if (this.Font != null)
            {
                string str = TypeDescriptor.GetConverter(typeof(System.Drawing.Font)).ConvertToString(null, CultureInfo.InvariantCulture, this.Font);
                writer.WriteAttributeString("font", str);
            }
            if (this.ShouldSerializeForeColor())
            {
                // Colors are always written in the hex form; for example, opaque red gives
                // ToArgb() -65536, which is written as "FFFF0000". The decimal attribute is never
                // written.
                writer.WriteAttributeString("foreColor0x", this.ForeColor.ToArgb().ToString("X8"));
            }
            Framework.XmlUtil.Write(writer, "clickable", this.Clickable, true);
            Framework.XmlUtil.Write(writer, "visible", this.Visible, true);
            Framework.XmlUtil.Write(writer, "toolTip", this.ToolTip, string.Empty);
            // The tabs are written after all attributes, because XmlWriter does not accept
            // attributes once child content has started.
            foreach (RibbonTab tab in this.tabs)
            {
                tab.Save(writer);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Gets a value indicating whether the contextual tab group has been disposed.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDisposed =>
            this.isDisposed;

        /// <summary>
        /// Gets or sets the name of the contextual tab group.
        /// </summary>
        /// <remarks>
        /// Returns the component name if the component is sited, otherwise the value of the
        /// <see cref="P:C1.Win.Ribbon.RibbonContextualTabGroup.ID">ID</see> property.
        /// </remarks>
        [Browsable(false)]
        public string Name
        {
            get
            {
                // A site name takes precedence, so in the designer Name reflects the component
                // name and not the stored id.
                if (base.Site != null)
                {
                    return base.Site.Name;
                }
                return this.id;
            }
            set
            {
                this.id = (value != null) ? value : string.Empty;
            }
        }

        /// <summary>
        /// ShouldSerializeName and ShouldSerializeID are complementary, so only one of Name and ID
        /// is serialized: Name when there is no owner or the owner's PermanentIDs is false, and ID
        /// otherwise.
        /// </summary>
        protected bool ShouldSerializeName() => 
            (this.ribbonControl == null) || !this.ribbonControl.PermanentIDs;

        /// <summary>
        /// Gets or sets the ID of the RibbonContextualTabGroup.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public string ID
        {
            // This reads the stored id directly, so unlike Name it never returns the site name;
            // the setter goes through Name and so also normalises null.
            get => 
                this.id;
            set
            {
                this.Name = value;
            }
        }

        protected bool ShouldSerializeID() => 
            (this.ribbonControl != null) && this.ribbonControl.PermanentIDs;

        /// <summary>
        /// Gets or sets the text label for the RibbonContextualTabGroup.
        /// </summary>
        [C1Category("Appearance"), Localizable(true), DefaultValue(""), C1Description("RibbonContextualTabGroup.Text", "The caption text for the contextual tab group.")]
        public string Text
        {
            get => 
                this.xTabGroup.Text;
            set
            {
                this.xTabGroup.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the color used for the contextual tab group.
        /// </summary>
        [C1Category("Appearance"), DefaultValue(C1.Win.Ribbon.ContextualTabColor.Orange), C1Description("RibbonContextualTabGroup.Color", "The color of the contextual tab group.")]
        public C1.Win.Ribbon.ContextualTabColor Color
        {
            get
            {
                C1.Win.Ribbon.ContextualTabColor orange;
                // Each RibbonTabColor listed maps to the ContextualTabColor of the same name; any
                // other value falls through to Yellow. The setter maps the other way with the same
                // Yellow fallback.
                switch (this.xTabGroup.TabColor)
                {
                    case RibbonTabColor.Blue:
                        orange = C1.Win.Ribbon.ContextualTabColor.Blue;
                        break;

                    case RibbonTabColor.Cyan:
                        orange = C1.Win.Ribbon.ContextualTabColor.Cyan;
                        break;

                    case RibbonTabColor.Green:
                        orange = C1.Win.Ribbon.ContextualTabColor.Green;
                        break;

                    case RibbonTabColor.Orange:
                        orange = C1.Win.Ribbon.ContextualTabColor.Orange;
                        break;

                    case RibbonTabColor.Red:
                        orange = C1.Win.Ribbon.ContextualTabColor.Red;
                        break;

                    case RibbonTabColor.Violet:
                        orange = C1.Win.Ribbon.ContextualTabColor.Violet;
                        break;

                    default:
                        orange = C1.Win.Ribbon.ContextualTabColor.Yellow;
                        break;
                }
                return orange;
            }
            set
            {
                RibbonTabColor orange;
                switch (value)
                {
                    case C1.Win.Ribbon.ContextualTabColor.Blue:
                        orange = RibbonTabColor.Blue;
                        break;

                    case C1.Win.Ribbon.ContextualTabColor.Cyan:
                        orange = RibbonTabColor.Cyan;
                        break;

                    case C1.Win.Ribbon.ContextualTabColor.Green:
                        orange = RibbonTabColor.Green;
                        break;

                    case C1.Win.Ribbon.ContextualTabColor.Orange:
                        orange = RibbonTabColor.Orange;
                        break;

                    case C1.Win.Ribbon.ContextualTabColor.Red:
                        orange = RibbonTabColor.Red;
                        break;

                    case C1.Win.Ribbon.ContextualTabColor.Violet:
                        orange = RibbonTabColor.Violet;
                        break;

                    default:
                        orange = RibbonTabColor.Yellow;
                        break;
                }
                this.xTabGroup.TabColor = orange;
            }
        }

        /// <summary>
        /// Gets or sets the font used for the caption of the contextual tab group.
        /// </summary>
        [DefaultValue((string) null), C1Category("Appearance"), C1Description("RibbonContextualTabGroup.Font", "The Font used by the RibbonContextualTabGroup."), Localizable(true)]
        public System.Drawing.Font Font
        {
            get => 
                this.xTabGroup.TabGroupFont;
            set
            {
                this.xTabGroup.TabGroupFont = value;
            }
        }

        /// <summary>
        /// Gets or sets the foreground color used for the caption of the contextual tab group.
        /// </summary>
        [C1Category("Appearance"), C1Description("RibbonContextualTabGroup.ForeColor", "The Color used to display text in the RibbonContextualTabGroup.")]
        public System.Drawing.Color ForeColor
        {
            get => 
                this.xTabGroup.TextColor;
            set
            {
                this.xTabGroup.TextColor = value;
            }
        }

        /// <summary>
        /// Transparent is the not-set marker: ShouldSerializeForeColor and ResetForeColor use it
        /// for the designer, and Save and Load use it to leave out or restore the attribute.
        /// </summary>
        protected bool ShouldSerializeForeColor() => 
            (this.ForeColor != System.Drawing.Color.Transparent);

        protected void ResetForeColor()
        {
            this.ForeColor = System.Drawing.Color.Transparent;
        }

        /// <summary>
        /// Gets or sets the object that contains data about the contextual tab group.
        /// </summary>
        [DefaultValue((string) null), TypeConverter(typeof(StringConverter)), C1Category("Data"), C1Description("RibbonContextualTabGroup.Tag", "User-defined data associated with the RibbonContextualTabGroup.")]
        public object Tag
        {
            get => 
                this.tag;
            set
            {
                this.tag = value;
            }
        }

        /// <summary>
        /// Gets or sets the ToolTip information for the contextual tab group.
        /// </summary>
        [Localizable(true), Editor("C1.Win.Ribbon.Design.ToolTipEditor", typeof(System.Drawing.Design.UITypeEditor)), DefaultValue(""), C1Category("Behavior"), C1Description("RibbonContextualTabGroup.ToolTip", "Gets or sets the ToolTip string.")]
        public string ToolTip
        {
            get => 
                this.xTabGroup.ToolTipText;
            set
            {
                this.xTabGroup.ToolTipText = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the caption of the contextual tab group can be clicked.
        /// </summary>
        [C1Category("Behavior"), C1Description("RibbonContextualTabGroup.Clickable", "Specifies whether it is allowed to click the caption of this tab group."), DefaultValue(true)]
        public bool Clickable
        {
            // Clickable is stored as the element's Enabled flag.
            get => 
                ((Element) this.xTabGroup).Enabled;
            set
            {
                ((Element) this.xTabGroup).Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the contextual tab group is visible.
        /// </summary>
        [C1Category("Behavior"), C1Description("RibbonContextualTabGroup.Visible", "Gets or sets whether the contextual tab group is visible."), DefaultValue(true)]
        public bool Visible
        {
            get => 
                this.xTabGroup.HeaderVisible;
            set
            {
                // The setter does nothing when the value is unchanged, so UpdateVisibility runs
                // only on a real change.
                if (this.Visible != value)
                {
                    this.xTabGroup.HeaderVisible = value;
                    this.UpdateVisibility();
                }
            }
        }

        /// <summary>
        /// Brings the element and its body in line with the header visibility. Unless initializing,
        /// and only when the ribbon root is not hidden, showing the group selects the first visible
        /// tab if none is selected, and hiding it reselects if one of its tabs was checked. The
        /// ribbon state is then refreshed, and the UI Automation items are refreshed whenever there
        /// is a ribbon.
        /// </summary>
        private void UpdateVisibility()
        {
            bool flag = this.Visible;
            // Syncing runs only when the element or its body disagrees with Visible, so repeated
            // calls with nothing changed do no ribbon work.
            if ((((Element) this.xTabGroup).Visible != flag) || (((Element) this.xTabGroup.BodyElement).Visible != flag))
            {
                // The tabs update their visibility before the element flags change.
                this.tabs.UpdateTabVisibility();
                ((Element) this.xTabGroup).Visible = flag;
                ((Element) this.xTabGroup.BodyElement).Visible = flag;
                if (this.IsInitializing)
                {
                    return;
                }
                // Assumes the owner is a C1Ribbon; any other owner type makes this cast throw
                // InvalidCastException.
                C1Ribbon ribbon = (C1Ribbon) this.ribbonControl;
                RibbonHost host = ribbon.RibbonRoot;
                if (!host.IsHidden)
                {
                    if (flag)
                    {
                        if (host.SelectedTab == null)
                        {
                            ribbon.SelectFirstVisibleTab(null);
                        }
                    }
                    else
                    {
                        // When the group is hidden, the selection moves only if a tab in this
                        // group's body was checked; other selections are left alone.
                        ElementList children = ((Element) this.xTabGroup.BodyElement).Children;
                        for (int num = 0; num < children.Count; num++)
                        {
                            if (((XRibbonTab) children[num]).Checked)
                            {
                                ribbon.SelectFirstVisibleTab(null);
                                break;
                            }
                        }
                    }
                }
                // The ribbon state is refreshed with two calls that use different argument pairs,
                // after any selection change above.
                ribbon.UpdateState(false, true);
                ribbon.UpdateState(true, false);
            }
            // This refresh also runs when nothing changed, whenever an owning ribbon exists.
            if (this.Ribbon != null)
            {
                this.Ribbon.UiaProvider?.RefreshInnerItems();
            }
        }

        /// <summary>
        /// Gets the collection of tabs in this contextual tab group.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), C1Category("Behavior"), C1Description("RibbonContextualTabGroup.Tabs", "Gets the collection of tabs in this RibbonContextualTabGroup.")]
        public RibbonTabCollection Tabs =>
            this.tabs;

        /// <summary>
        /// Tabs are serialized by the designer only when there is at least one tab.
        /// </summary>
        protected bool ShouldSerializeTabs() => 
            (this.tabs.Count > 0);

        /// <summary>
        /// Gets the <see cref="T:C1Ribbon" /> control the contextual tab group belongs to.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public C1Ribbon Ribbon =>
            (C1Ribbon) this.ribbonControl;

        /// <summary>
        /// Gets the collection that contains this contextual tab group.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public RibbonTabGroupCollection OwnerCollection =>
            this.ownerCollection;

        /// <summary>
        /// Occurs when the caption of a contextual tab group is clicked.
        /// </summary>
        [C1Description("RibbonContextualTabGroup.Click", "Occurs when the caption of a contextual tab group is clicked."), C1Category("Behavior")]
        public event EventHandler Click;

        /// <summary>
        /// Invokes Click handlers; derived classes can override this to act before or instead of
        /// them.
        /// </summary>
        protected virtual void OnClick(EventArgs e)
        {
            if (this.Click != null)
            {
                this.Click(this, e);
            }
        }

        /// <summary>
        /// Does nothing after disposal; otherwise raises the group's own Click and then the
        /// ribbon-level event, which is skipped while initializing.
        /// </summary>
        internal void RaiseClick()
        {
            if (!this.IsDisposed)
            {
                this.OnClick(EventArgs.Empty);
                this.RaiseRibbonEvent(RibbonEventType.Click);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public XRibbonContextualTabGroup XTabGroup =>
            this.xTabGroup;

        /// <summary>
        /// True with no owner, while the owner is initializing, or after disposal; the checks that
        /// use it skip ribbon refreshes and events.
        /// </summary>
        internal bool IsInitializing =>
            (this.ribbonControl == null) || (this.ribbonControl.Initializing || this.isDisposed);

        private void RaiseRibbonEvent(RibbonEventType eventType)
        {
            if (!this.IsInitializing)
            {
                this.ribbonControl.RaiseRibbonEvent(this, eventType);
            }
        }

        /// <summary>
        /// Builds a new list on every call, with one UiaTabItem for each tab in collection order,
        /// passing the tab and its XRibbonTab element to the item.
        /// </summary>
        System.Collections.Generic.IEnumerable<C1.Win.Accessibility.UiaItem> C1.Win.Accessibility.ISupportUiaContainer.GetInnerItems(C1.Win.Accessibility.UiaItem parent)
        {
            System.Collections.Generic.List<C1.Win.Accessibility.UiaItem> items = new System.Collections.Generic.List<C1.Win.Accessibility.UiaItem>();
            foreach (RibbonTab tab in this.Tabs)
            {
                items.Add(new C1.Win.Accessibility.Items.UiaTabItem(tab.XRibbonTab, tab, tab, parent, null, null, null, tab));
            }
            return items;
        }

        System.Windows.Automation.Provider.IRawElementProviderSimple C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.SelectionContainer =>
            this.Ribbon.UiaProvider;

        /// <summary>
        /// The group reports as selected when the ribbon's selected tab is one of its visible,
        /// clickable tabs.
        /// </summary>
        bool C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.IsSelected =>
            this.IsAnyTabSelected();

        /// <summary>
        /// Needs an owning ribbon, since it compares each tab with Ribbon.SelectedTab; it returns
        /// false for a group with no tabs.
        /// </summary>
        private bool IsAnyTabSelected()
        {
            foreach (RibbonTab tab in ((RibbonContextualTabGroup) this.XTabGroup.RibbonItem).Tabs)
            {
                if (((tab.Visible && tab.Clickable) && (this.Ribbon.SelectedTab == tab)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adding and removing selection are not supported and always throw
        /// InvalidOperationException; selection goes only through Select.
        /// </summary>
        void C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.AddToSelection()
        {
            throw new System.InvalidOperationException();
        }

        void C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.RemoveFromSelection()
        {
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// Selecting the group delegates to its element, which selects the group's first visible
        /// tab.
        /// </summary>
        void C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.Select()
        {
            this.XTabGroup.SelectFirstVisibleTab();
        }

        System.ComponentModel.IContainer IRibbonItem.Container =>
            this.Container;
    }
}
