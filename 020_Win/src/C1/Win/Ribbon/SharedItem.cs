/*
 * Keeps one set of item settings and mirrors them onto every XRibbonElement that shows the same
 * item, tracked in SyncElements. Each element gets the current state copied onto it when it joins
 * through ApplyToElement, and RemoveElement takes it out again. After that, most property setters
 * compare the new value with the stored one and push a change to every element in the list. While
 * the list is non-empty, the class listens to its IconSet, and any icon change triggers
 * UpdateControls. The first ribbon control found among the elements is used to refresh layout.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace C1.Win.Ribbon
{
    /// <exclude/>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class SharedItem
    {
        /// <exclude/>
        public List<XRibbonElement> SyncElements { get; } = new List<XRibbonElement>();

        /// <summary>
        /// Registers the first element. ApplyToElement is virtual, so a subclass override runs here
        /// too and the first element receives the subclass's state as well.
        /// </summary>
        internal SharedItem(XRibbonElement part)
        {
            ApplyToElement(part);
        }

        /// <summary>
        /// Backs Header only. Unlike most fields here, it is never written to the elements.
        /// </summary>
        string _text = string.Empty;
        string _toolTipTitle = string.Empty;
        /// <summary>
        /// _toolTip backs KeyTip and is copied to each element's AccessKey; _toolTipTitle backs
        /// ToolTip.
        /// </summary>
        string _toolTip = string.Empty;
        SupportedGroupSizing _supportGroupSizingLevel;
        TextImageRelation _textImageRelation;
        bool _showText;
        bool _isDetaching;
        bool _enabled = true;
        bool _showLabel = true;
        /// <summary>
        /// _parentRibbonQatVisible backs AllowOverflow and _parentTabVisible backs IsGroupVisible.
        /// _visible backs Visible.
        /// </summary>
        bool _visible = true, _parentRibbonQatVisible = true, _parentTabVisible = true;
        /// <summary>
        /// One icon set is shared by all synced elements. Its CollectionChanged subscription
        /// follows the list going from empty to non-empty and back.
        /// </summary>
        readonly C1.Framework.IconSet _iconSet = new C1.Framework.IconSet();

        /// <summary>
        /// Fires for any add, remove or replace in Icons while at least one element is registered.
        /// </summary>
        private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateControls();
        }

        #region Events

        internal event EventHandler MouseEntered;
        internal event EventHandler MouseLeft;

        #region Getters

        /// <summary>
        /// Returns the current delegate so callers can raise the event themselves. It is null when
        /// nothing has subscribed.
        /// </summary>
        internal EventHandler GetMouseEnterHandler()
        {
            return this.MouseEntered;
        }

        internal EventHandler GetMouseLeaveHandler()
        {
            return this.MouseLeft;
        }
        #endregion Getters

        #endregion Events

        /// <summary>
        /// Null is stored as an empty string. The value is not pushed to the elements.
        /// </summary>
        internal string Header
        {
            get { return this._text; }
            set { this._text = ((value != null) ? value : string.Empty); }
        }

        /// <summary>
        /// Null is normalised to empty before the comparison. Setting null when the stored value is
        /// already empty therefore does nothing.
        /// </summary>
        internal string KeyTip
        {
            get { return this._toolTip; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                if (this._toolTip != value)
                {
                    this._toolTip = value;
                    foreach (XRibbonElement part in SyncElements)
                    {
                        part.AccessKey = value;
                    }
                }
            }
        }

        /// <summary>
        /// Each element has ShortcutKeys cleared before its ToolTip is set, in that order, for
        /// every element.
        /// </summary>
        internal string ToolTip
        {
            get { return this._toolTipTitle; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                if (this._toolTipTitle != value)
                {
                    this._toolTipTitle = value;
                    foreach (XRibbonElement part in SyncElements)
                    {
                        part.ShortcutKeys = false;
                        part.ToolTip = value;
                    }
                }
            }
        }

        /// <summary>
        /// Backed by _showText and pushed to each element's p_o.
        /// </summary>
        internal bool IsFloating
        {
            get
            {
                return this._showText;
            }
            set
            {
                if (this._showText != value)
                {
                    this._showText = value;
                    foreach (XRibbonElement part in SyncElements)
                    {
                        part.p_o = value;
                    }
                }
            }
        }

        /// <summary>
        /// Pushed to each element's p_p.
        /// </summary>
        internal bool ShowLabel
        {
            get
            {
                return this._showLabel;
            }
            set
            {
                if (this._showLabel != value)
                {
                    this._showLabel = value;
                    foreach (XRibbonElement part in SyncElements)
                    {
                        part.p_p = value;
                    }
                }
            }
        }

        internal TextImageRelation ImageRelation
        {
            get
            {
                return this._textImageRelation;
            }
            set
            {
                if (this._textImageRelation != value)
                {
                    this._textImageRelation = value;
                    foreach (XRibbonElement part in SyncElements)
                    {
                        part.TextImageRelation = value;
                    }
                }
            }
        }

        internal SupportedGroupSizing GroupSizing
        {
            get
            {
                return this._supportGroupSizingLevel;
            }
            set
            {
                if (this._supportGroupSizingLevel != value)
                {
                    this._supportGroupSizingLevel = value;
                    foreach (XRibbonElement part in SyncElements)
                    {
                        part.SizingSupport = value;
                    }
                }
            }
        }

        /// <summary>
        /// Tag and Priority are only stored on this object; they never reach the elements.
        /// </summary>
        object _tag;

        internal object Tag
        {
            get { return this._tag; }
            set { this._tag = value; }
        }

        int _miscFlags;
        internal int Priority
        {
            get { return this._miscFlags; }
            set { this._miscFlags = value; }
        }

        bool _showCaption = true;
        /// <summary>
        /// Stored only; not copied in ApplyToElement nor pushed to elements.
        /// </summary>
        internal bool ShowCaption
        {
            get
            {
                return _showCaption;
            }
            set
            {
                _showCaption = value;
            }
        }

        internal bool Enabled
        {
            get
            {
                return this._enabled;
            }
            set
            {
                if (this._enabled != value)
                {
                    this._enabled = value;
                    foreach (XRibbonElement part in SyncElements)
                    {
                        part.Enabled = value;
                    }
                }
            }
        }

        /// <summary>
        /// Each element receives the value through SetCollapsed(value, true) rather than a Visible
        /// property.
        /// </summary>
        internal bool Visible
        {
            get
            {
                return this._visible;
            }
            set
            {
                if (this._visible != value)
                {
                    this._visible = value;
                    foreach (XRibbonElement part in SyncElements)
                    {
                        part.SetCollapsed(value, true);
                    }
                }
            }
        }


        /// <summary>
        /// The setter is private and unused here; SetGroupVisible writes the field directly.
        /// </summary>
        internal bool IsGroupVisible
        {
            get
            {
                return this._parentTabVisible;
            }
            private set
            {
                _parentTabVisible = value;
            }
        }

        /// <summary>
        /// True when any element that is not under a RibbonQat has an owner whose ParentVisible is
        /// true. Example: with two elements, one inside the QAT and one in a group whose
        /// ParentVisible is false, the result is false. With no elements, or only QAT or unowned
        /// ones, it stays true.
        /// </summary>
        internal bool IsVisibleInRibbon
        {
            get
            {
                bool parentVisible = true;

                foreach (XRibbonElement part in SyncElements)
                {
                    var item = part.RibbonItem.Owner;
                    if(item != null)
                    {
                        // Captured before the walk below moves item up the owner chain, so it
                        // reflects the element's direct owner.
                        var parentTabVisible = item.ParentVisible;
                        while (item != null && !(item is RibbonQat))
                        {
                            item = item.Owner;
                        }
                        // A null here means the chain never reached a RibbonQat. The first such
                        // element that reports visible ends the search.
                        if (item == null)
                        {
                            parentVisible = parentTabVisible;
                            if (parentTabVisible)
                            {
                                break;
                            }
                        }
                    }
                }
                return parentVisible;
            }
        }

        /// <summary>
        /// Stored only; not propagated to the elements.
        /// </summary>
        internal bool AllowOverflow
        {
            get
            {
                return _parentRibbonQatVisible;
            }
            set
            {
                _parentRibbonQatVisible = value;
            }
        }

        internal C1.Framework.IconSet Icons
        {
            get
            {
                return this._iconSet;
            }
        }

        /// <summary>
        /// Raised by RemoveElement around detaching an element's Site.
        /// </summary>
        internal bool IsDetaching
        {
            get { return _isDetaching; }
            set { _isDetaching = value; }
        }

        /// <summary>
        /// Copies the current state onto part before adding it to the list, so the new element
        /// matches the others from the start.
        /// </summary>
        internal virtual void ApplyToElement(XRibbonElement part)
        {
            part.SizingSupport = this._supportGroupSizingLevel;
            part.AccessKey = _toolTip;
            part.ToolTip = _toolTipTitle;
            part.TextImageRelation = this.ImageRelation;
            part.Enabled = this._enabled;
            // Uses the stored group visibility set by SetGroupVisible, not Visible.
            part.IsShown = this.IsGroupVisible;
            part.p_o = this._showText;
            part.p_p = this._showLabel;

            this.SyncElements.Add(part);
            // Subscribes only on the empty-to-one transition, so the handler is attached once
            // however many elements join.
            if (this.SyncElements.Count == 1)
            {
                this._iconSet.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnItemsCollectionChanged);
            }
        }

        /// <summary>
        /// The part must already be in SyncElements. If it is not, num stays -1 and RemoveAt throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal virtual void RemoveElement(XRibbonElement part)
        {
            int num = -1;
            for (int i = 0; i < this.SyncElements.Count; i++)
            {
                if (SyncElements[i] == part)
                {
                    num = i;
                    break;
                }
            }
            bool isLinkedToRibbonQat = false;

            // Walks the owner chain upward to find out whether the element is hosted by the quick
            // access toolbar.
            var lastOwner = part.RibbonItem.Owner;
            while (lastOwner != null)
            {
                // A custom QAT button placed directly in the chain under RibbonQat ends the walk
                // without being detached.
                if (lastOwner is RibbonQat && part.IsCustomQatButton)
                {
                    break;
                }
                if (lastOwner is RibbonQat || lastOwner is RibbonQatGroupButton)
                {
                    isLinkedToRibbonQat = true;
                    break;
                }
                lastOwner = lastOwner.Owner;
            }

            // The detaching flag stays raised only while Site is cleared, so code reacting to that
            // change can read IsDetaching.
            if (isLinkedToRibbonQat)
            {
                IsDetaching = true;
                ((RibbonItem)part.RibbonItem).Site = null;
                IsDetaching = false;
            }
            this.SyncElements.RemoveAt(num);
            // Unsubscribing with a new delegate works because delegates for the same method and
            // target compare equal.
            if (this.SyncElements.Count == 0)
            {
                this._iconSet.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnItemsCollectionChanged);
            }
        }

        /// <summary>
        /// Stores the group visibility, marks every element shown or hidden, and asks each directly
        /// owning RibbonQat to recompute its item visibility.
        /// </summary>
        internal void SetGroupVisible(bool a_visible)
        {
            _parentTabVisible = a_visible;
            bool update = false;
            foreach (XRibbonElement part in this.SyncElements)
            {
                part.IsShown = a_visible;
                // Only a RibbonQat that is the direct owner is asked to update; deeper QAT nesting
                // is not checked here.
                if (part.RibbonItem.Owner is RibbonQat)
                {
                    update |= ((RibbonQat)part.RibbonItem.Owner).UpdateQatItemsVisibility(false);
                }
            }

            // The control is refreshed only if at least one QAT reported a change, because the |=
            // above keeps a single true.
            if (update)
            {
                IRibbonControl ctrl = this.GetIRibbonControl();
                if (ctrl != null)
                {
                    ctrl.Update(true);
                }
            }
        }

        /// <summary>
        /// Returns the first non-null RibbonControl in list order. It returns null when the list is
        /// empty or no element is attached to a control.
        /// </summary>
        IRibbonControl GetIRibbonControl()
        {
            IRibbonControl ctrl = null;
            for (int i = 0; i < this.SyncElements.Count; i++)
            {
                ctrl = this.SyncElements[i].RibbonItem.RibbonControl;
                if (ctrl != null)
                {
                    break;
                }
            }
            return ctrl;
        }

        /// <summary>
        /// Refreshes the layout after an icon change. It does nothing if no element is attached to
        /// a control.
        /// </summary>
        protected void UpdateControls()
        {
            var ctrl = GetIRibbonControl();
            if (ctrl == null)
                return;

            // While updates are suppressed, a single Update(true, true) request replaces the
            // per-element work below.
            if (ctrl.UpdatingSuppressed)
            {
                ctrl.Update(true, true);
                return;
            }

            foreach (XRibbonElement item in this.SyncElements)
            {
                // Elements that are hidden or owned by the ribbon itself are skipped.
                if (item.IsVisible && !item.IsOwnedByRibbon)
                {
                    // Cached group sizes are cleared so the group measures again with the new
                    // icons.
                    if(item.RibbonItem.Owner is RibbonGroup ownerGroup)
                    {
                        ownerGroup.XRibbonGroup?.ClearSizeCache();
                    }

                    // Elements with a PopupScopeNode are handled through that node and the loop
                    // continues.
                    var linkedItem = item.PopupScopeNode;
                    if(linkedItem != null)
                    {
                        linkedItem.p_d.p_f.m_a();
                    }
                    else
                    {
                        // The first element without a PopupScopeNode triggers one control update
                        // and ends the method, so the remaining elements are not visited.
                        ctrl.Update(true, item.IsOnSelectedTab);
                        return;
                    }
                }
            }
        }
    }
}
