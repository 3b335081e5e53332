/*
 * Abstract component base for radial menu items that supplies inert defaults (no name, text,
 * tooltip or image, enabled, unchecked, no children, not a leaf) and exposes every item to the
 * rest of the menu through an explicit IRadialMenuItem implementation. Each interface member maps
 * onto a public or internal virtual member, so subclasses change behavior by overriding those
 * hooks while callers see one uniform interface. Parent links live in OwnerItem, which the
 * interface's Parent setter writes, and each interface NotifyItem* call runs the matching internal
 * Notify* method, which subclasses route to their On* methods.
 */
using System.ComponentModel;
using C1.Win.Command.Localization;
using System.Drawing;

namespace C1.Win.Command
{
    [C1Description("RadialMenuItemBase", "Represents an abstract base class for all the items in a radial menu.")]
    [DefaultEvent("Click")]
    [DesignerCategory("Component")]
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public abstract class RadialMenuItemBase : Component, IRadialMenuItem
    {
        private string _groupName;

        [C1Category("Behavior")]
        [C1Description("RadialMenuItemBase.Name", "The name used to identify the item.")]
        public virtual string Name
        {
            // Like Text, ToolTip, Image, Checked and Enabled below, the setter discards the value,
            // so assignments only take effect in subclasses that override the property.
            get { return null; }
            set { return; }
        }

        /// <summary>
        /// ShouldSerializeXxx and ResetXxx pairs follow the component-model naming convention that
        /// designers and the property grid find by reflection to decide persistence and to offer
        /// Reset; the base versions persist nothing.
        /// </summary>
        protected virtual bool ShouldSerializeName()
        {
            return false;
        }

        protected virtual void ResetName()
        {
            return;
        }

        [C1Category("Appearance")]
        [C1Description("RadialMenuItemBase.Text", "The text associated with the menu item.")]
        public virtual string Text
        {
            get { return null; }
            set { return; }
        }

        protected virtual bool ShouldSerializeText()
        {
            return false;
        }

        protected virtual void ResetText()
        {
            return;
        }

        [C1Category("Appearance")]
        [C1Description("RadialMenuItemBase.ToolTip", "The tooltip associated with the menu item.")]
        public virtual string ToolTip
        {
            get { return null; }
            set { return; }
        }

        protected virtual bool ShouldSerializeToolTip()
        {
            return false;
        }

        protected virtual void ResetToolTip()
        {
            return;
        }

        [C1Category("Appearance")]
        [C1Description("RadialMenuItemBase.Image", "The image associated with the menu item.")]
        public virtual Image Image
        {
            get { return null; }
            set { return; }
        }

        protected virtual bool ShouldSerializeImage()
        {
            return false;
        }

        protected virtual void ResetImage()
        {
            return;
        }

        /// <summary>
        /// Defaults to true; RadialMenuItem's Checked setter consults it and refuses changes while
        /// it is false.
        /// </summary>
        [C1Category("Behavior")]
        [DefaultValue(true)]
        [C1Description("RadialMenuItemBase.Checkable", "Indicates whether the menu item is checkable.")]
        public virtual bool IsCheckable { get; set; } = true;

        [C1Category("Behavior")]
        [DefaultValue(null)]
        [C1Description("RadialMenuItemBase.GroupName", "Specifies a group name which is used for mutually exclusive checkable items.")]
        public virtual string GroupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }

        [C1Category("Behavior")]
        [C1Description("RadialMenuItemBase.Checked", "Indicates whether the menu item is checked.")]
        [DefaultValue(false)]
        public virtual bool Checked
        {
            get { return false; }
            set { return; }
        }

        /// <summary>
        /// Reads the virtual Checked, so with the base getter it is always false and nothing is
        /// persisted; ResetChecked likewise assigns through the virtual setter, which the base
        /// discards.
        /// </summary>
        protected virtual bool ShouldSerializeChecked()
        {
            return Checked;
        }

        protected virtual void ResetChecked()
        {
            Checked = false;
        }

        [C1Category("Behavior")]
        [C1Description("RadialMenuItemBase.Enabled", "Indicates whether the menu item is enabled.")]
        public virtual bool Enabled
        {
            get { return true; }
            set { return; }
        }

        protected virtual bool ShouldSerializeEnabled()
        {
            return false;
        }

        protected virtual void ResetEnabled()
        {
            return;
        }

        /// <summary>
        /// Settable through the interface, so the code driving the menu can mark an item pressed;
        /// RadialMenuItem.State ranks it above Checked.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("RadialMenuItemBase.Pressed", "Indicates whether the menu item is pressed.")]
        [DefaultValue(false)]
        public virtual bool Pressed { get; set; }

        [C1Category("Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [C1Description("RadialMenuItemBase.State", "Specifies the state of a radial menu item.")]
        [Browsable(false)]
        public virtual ItemState State => ItemState.Normal;

        /// <summary>
        /// These defaults (-1 for SectorCount and Sector, 1 for SectorSpan) match the values
        /// RadialMenuItem declares as its defaults.
        /// </summary>
        public virtual int SectorCount { get; set; } = -1;

        public virtual int SectorSpan { get; set; } = 1;

        public virtual int Sector { get; set; } = -1;

        private IRadialMenuItem _parent;

        /// <summary>
        /// Typed as IRadialMenuItem, so the owner may be any interface implementation; subclass On*
        /// methods forward notifications to it when it is set.
        /// </summary>
        internal IRadialMenuItem OwnerItem
        {
            get => this._parent;
            set => _parent = value;
        }

        internal virtual int SubItemCount => 0;

        internal virtual IRadialMenuItem GetSubItem(int index) => null;

        internal virtual IRadialMenuItem GetSubItemRange(int sectorIndex, int itemIndex = 0) => null;

        internal virtual bool HasClickHandler => false;

        internal virtual void InvokeClick() { }

        internal virtual void NotifyChecked(RadialMenuItemBase item) { }

        internal virtual void NotifyUnchecked(RadialMenuItemBase item) { }

        internal virtual void NotifyOpened() { }

        internal virtual void NotifyClosed() { }

        internal virtual void NotifyOpening(CancelEventArgs e) { }

        internal virtual void NotifyClosing(CancelEventArgs e) { }

        #region IRadialMenuItem explicit implementation
        string IRadialMenuItem.Name => Name;

        string IRadialMenuItem.Text => Text;

        string IRadialMenuItem.ToolTip => ToolTip;

        Image IRadialMenuItem.Image => Image;

        bool IRadialMenuItem.Checked => Checked;

        bool IRadialMenuItem.Enabled => Enabled;

        bool IRadialMenuItem.Pressed { get => Pressed; set => Pressed = value; }

        IRadialMenuItem IRadialMenuItem.Parent { get => OwnerItem; set => OwnerItem = value; }

        int IRadialMenuItem.ItemCount => SubItemCount;

        int IRadialMenuItem.SectorCount => SectorCount;

        int IRadialMenuItem.SectorSpan => SectorSpan;

        /// <summary>
        /// GetChild and GetItemInSector return null from the base hooks, so an item that does not
        /// override them has no children.
        /// </summary>
        IRadialMenuItem IRadialMenuItem.GetChild(int index) => GetSubItem(index);

        IRadialMenuItem IRadialMenuItem.GetItemInSector(int sectorIndex, int itemIndex) => GetSubItemRange(sectorIndex, itemIndex);

        /// <summary>
        /// An item is a leaf exactly when it has something to do on click: a Click handler for
        /// RadialMenuItem, or a non-menu command for RadialMenuCommandItem.
        /// </summary>
        bool IRadialMenuItem.IsLeaf => HasClickHandler;

        void IRadialMenuItem.Activate() => InvokeClick();

        void IRadialMenuItem.NotifyItemChecked(RadialMenuItemBase item) => NotifyChecked(item);

        void IRadialMenuItem.NotifyItemUnchecked(RadialMenuItemBase item) => NotifyUnchecked(item);

        void IRadialMenuItem.NotifyItemOpened() => NotifyOpened();

        void IRadialMenuItem.NotifyItemClosed() => NotifyClosed();

        void IRadialMenuItem.NotifyItemOpening(CancelEventArgs e) => NotifyOpening(e);

        void IRadialMenuItem.NotifyItemClosing(CancelEventArgs e) => NotifyClosing(e);

        object IRadialMenuItem.Source => this;

        #endregion
    }

}
