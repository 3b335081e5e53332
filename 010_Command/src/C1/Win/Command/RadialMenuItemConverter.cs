/*
 * Two adapters present radial menu data through IRadialMenuItem. RadialMenuRootItem wraps a
 * C1RadialMenu as the top of the item tree: it has no text, tooltip, checked state or parent, and
 * it takes its children and sector lookups from the menu's Items collection. It forwards every
 * notification to the matching On method of the menu, so the events are raised there.
 * CommandLinkItem wraps a C1CommandLink and, when the link's command is a C1CommandMenu, builds
 * wrappers for its links in the constructor, recursively, so its children are a snapshot taken at
 * creation.
 */
using System;
using System.Drawing;

namespace C1.Win.Command
{
    internal class RadialMenuRootItem : IRadialMenuItem
    {
        // Значения по умолчанию
        const int DEFAULT_SECTOR = -1;

        readonly C1RadialMenu _data;

        public RadialMenuRootItem(C1RadialMenu data)
        {
            _data = data;
        }
        public string Name
        {
            get
            {
                // Gives an empty name when there is no menu or the menu has no Site.
                if (_data == null) return string.Empty;
                return _data.Site != null ? _data.Site.Name : string.Empty;
            }
        }

        public string Text 
        { 
            get { return string.Empty; } 
        }

        public string ToolTip 
        { 
            get { return string.Empty; }
        }

        public Image Image 
        {
            // Unlike Name, GetChild and GetItemInSector, these members use _data without a null
            // check, so they need a non-null menu.
            get { return _data.Image; }
        }

        public bool Checked
        {
            get { return false; }
        }
        public bool Enabled
        {
            get { return _data.Enabled; }
        }
        public bool Pressed
        {
            get { return false; }
            // The root cannot be pressed, so the assigned value is dropped.
            set {  }
        }
        public IRadialMenuItem Parent
        {
            get { return null; }
            // The assigned value is discarded, so the root always reports a null Parent.
            set {  }
        }
        public int ItemCount
        {
            get { return _data.Items.Count; }
        }

        public int SectorCount 
        {
            get { return _data.SectorCount; }
        }
        public int SectorSpan
        {
            get { return 1; }
        }
        public int Sector 
        {
            // The root fills no sector of its own: -1 here, with a span of 1.
            get { return (int)DEFAULT_SECTOR; }
        }
        public IRadialMenuItem GetChild(int index)
        {
            // Returns null when the menu or its Items collection is null; otherwise the collection
            // resolves the index.
            return _data?.Items?.GetItemAt(index);
        }
        public IRadialMenuItem GetItemInSector(int sector, int sectorSpan = 0)
        {
            return _data?.Items?.GetItemInSector(sector, sectorSpan);
        }
        public bool IsLeaf
        {
            get { return false; }
        }

        public void Activate()
        {
        }
        public void NotifyItemChecked(RadialMenuItemBase item)
        {
            // Wraps the item in event arguments and raises the event on the menu.
            _data.OnItemCheck(new RadialMenuItemCheckEventArgs(item));
        }
        public void NotifyItemUnchecked(RadialMenuItemBase item)
        {
            _data.OnItemUncheck(new RadialMenuItemUncheckEventArgs(item));
        }
        public void NotifyItemOpened()
        {
            _data.OnItemOpened(EventArgs.Empty);
        }
        public void NotifyItemClosed()
        {
            _data.OnItemClosed(EventArgs.Empty);
        }
        public void NotifyItemOpening(System.ComponentModel.CancelEventArgs e)
        {
            // The same arguments object is passed on, so a handler that sets Cancel on the menu is
            // seen by the caller.
            _data.OnItemOpening(e);
        }
        public void NotifyItemClosing(System.ComponentModel.CancelEventArgs e)
        {
            _data.OnItemClosing(e);
        }
        public void NotifyCustomTooltipDisplaying(CustomTooltipDisplayingEventArgs e)
        {
            _data.OnCustomTooltipDisplaying(e);
        }
        public object Source
        {
            get { return _data; }
        }
    }

    internal class CommandLinkItem : IRadialMenuItem
    {
        // Значения по умолчанию
        const int DEFAULT_SECTORCOUNT = -1;
        const int DEFAULT_SECTORSPAN = 1;
        const int DEFAULT_SECTOR = -1;
        
        readonly C1CommandLink _data;
        readonly System.Collections.Generic.List<CommandLinkItem> _items;

        public CommandLinkItem(C1CommandLink data)
        {
            _data = data;

            // The as cast gives null for any command that is not a C1CommandMenu; _items then
            // stays null and the link has no children.
            var menu = _data.Command as C1CommandMenu;

            if (menu != null)
            {
                _items = new System.Collections.Generic.List<CommandLinkItem>(menu.CommandLinks.Count);
                foreach (C1CommandLink item in menu.CommandLinks)
                {
                    // A nested menu's constructor builds its own children, so the whole submenu
                    // tree is wrapped at once.
                    _items.Add(new CommandLinkItem(item));
                }
            }
        }

        /// <summary>
        /// Links carry no sector placement: count and sector are fixed at -1 and span at 1.
        /// </summary>
        public int SectorCount { get; } = DEFAULT_SECTORCOUNT;
        public int SectorSpan { get; } = DEFAULT_SECTORSPAN;

        public int Sector { get; } = DEFAULT_SECTOR;
        /// <summary>
        /// Holds whatever was last assigned through Parent; nothing in this class assigns it.
        /// </summary>
        IRadialMenuItem parent;

        public IRadialMenuItem Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        public string Name
        {
            get { return _data.Command.Name; }
        }
        public string Text
        {
            get { return _data.Text; }
        }
        public string ToolTip
        {
            get { return _data.ToolTipText; }
        }
        public Image Image 
        {
            get { return _data.Command.Image; }
        }
        public bool Checked
        {
            get { return _data.Command.Checked; }
        }
        public bool Enabled
        {
            get { return _data.Command.Enabled; }
        }
        public bool Pressed
        {
            get { return _data.Command.Pressed; }
            set { _data.Command.Pressed = value; }
        }

        public int ItemCount
        {
            get
            {
                // Links without a submenu report zero children.
                return _items == null ? 0 : _items.Count;
            }
        }
        public IRadialMenuItem GetChild(int index)
        {
            // Out-of-range indexes give null; with 3 children, index 3 or -1 returns null.
            return _items == null || index < 0 || index >= _items.Count ? null : _items[index];
        }
        public IRadialMenuItem GetItemInSector(int sector, int sectorSpan = 0)
        {
            // Sector lookup is not supported for links and always yields null.
            return null;
        }
        public bool IsLeaf
        {
            // Taken from the command's IsParent, not from whether _items was built.
            get { return !_data.Command.IsParent; }
        }

        public void Activate()
        {
            // Activating a link clicks its command.
            _data.Command.PerformClick();
        }
        public void NotifyItemChecked(RadialMenuItemBase item)
        {
        }
        public void NotifyItemUnchecked(RadialMenuItemBase item)
        {
        }
        public void NotifyItemOpened()
        {
        }
        public void NotifyItemClosed()
        {
        }
        public void NotifyItemOpening(System.ComponentModel.CancelEventArgs e)
        {
        }
        public void NotifyItemClosing(System.ComponentModel.CancelEventArgs e)
        {
        }
        public void NotifyCustomTooltipDisplaying(CustomTooltipDisplayingEventArgs e)
        {
        }
        public object Source
        {
            get { return _data; }
        }
    }
}
