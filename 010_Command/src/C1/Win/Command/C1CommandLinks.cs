/*
 * Keeps the ordered list of command links for one owner bar and makes sure every element is a
 * C1CommandLink. Each mutating override passes incoming links through SetOwner, which takes a link
 * out of its previous collection before this one claims it. It then calls EnableLayoutUpdates,
 * which marks links unmeasured and refreshes the bar unless a BeginUpdate/EndUpdate batch is open.
 * The _suspended counter is shared by all of these, so nested BeginUpdate calls must be balanced
 * by EndUpdate for the single refresh to fire at depth zero. Merging support snapshots the
 * original links, tracks other collections by window handle, and can restore or re-merge them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing;
using C1.Win.Command;


namespace C1.Win.Command
{
    /// <summary>
    /// Collection of C1CommandLink.
    /// </summary>
    [Editor("C1.Win.Command.Design.CommandLinksCollectionEditor", typeof(UITypeEditor))]
    [ListBindable(false)]
    public partial class C1CommandLinks : ArrayList
    {	
        #region Members

        /// <summary>
        /// Owner bar, set once by the constructor; GetHandle and EnableLayoutUpdates check it for
        /// null.
        /// </summary>
        private IBarInternal _bar = null;
        /// <summary>
        /// Nesting depth of BeginUpdate calls; layout refresh is only triggered when it is back to
        /// zero.
        /// </summary>
        internal int _suspended = 0;
        /// <summary>
        /// Used by SortIfNeeded to order links by ascending SortOrder.
        /// </summary>
        private SortOrderComparer _comparer = new SortOrderComparer();
        /// <summary>
        /// Maps the window handle of another collection to that collection; created lazily by
        /// TryAddMergedHandle, one entry per handle so a source is not registered twice.
        /// </summary>
        private Hashtable _mergedHandles;
        /// <summary>
        /// True between SaveOriginalLinks and a successful RestoreOriginalLinks or an empty
        /// RemergeHandles.
        /// </summary>
        private bool _merged = false;
        /// <summary>
        /// Snapshot of the links taken before merging, reloaded by RestoreOriginalLinks.
        /// </summary>
        private ArrayList _originalLinks;

        #endregion

        #region Constructor

        internal C1CommandLinks(IBarInternal bi)
        {
            _bar = bi;
        }

        internal IBarInternal OwnerBar
        {
            get { return _bar; }
        }
        #endregion

        #region Services methods

        /// <summary>
        /// Any non-link argument, including null, raises C1CommandException rather than an
        /// invalid-cast error.
        /// </summary>
        private C1CommandLink GetLink(object a)
        {
            C1CommandLink link = a as C1CommandLink;
            if (!(a is C1CommandLink))
            {
                throw new C1CommandException(Localization.Strings.OnlyLinksInLinks);
            }
            return link;
        }

        /// <summary>
        /// Copies into an array first and sets owners in a second pass, because SetOwner removes
        /// links from their previous collection; if c is such a collection, removing during the
        /// first enumeration would modify it mid-loop. A non-link element fails the cast before any
        /// ownership changes.
        /// </summary>
        private C1CommandLink[] ConvertToLinks(ICollection c)
        {
            C1CommandLink[] links = new C1CommandLink[c.Count];
            int index = 0;
            foreach (C1CommandLink link in c)
                links[index++] = link;

            foreach (C1CommandLink link in links)
                SetOwner(link);

            return links;
        }

        /// <summary>
        /// Removal from the old owner runs that collection's RemoveAt, which clears the link's
        /// states and owner; only then is this assigned. A link already in this list is removed
        /// first, so Add of an existing member moves it to the end. A link owned here but not
        /// listed is harmless, since Remove finds index -1 and RemoveAt ignores it.
        /// </summary>
        private C1CommandLink SetOwner(object a)
        {
            C1CommandLink link = GetLink(a);
            if (link.Links != null)
                link.Links.Remove(link);

            link.Links = this;
            return link;
        }

        /// <summary>
        /// The owner is cleared only if it is still this collection, so a link already moved
        /// elsewhere keeps its new owner; bounds and the nested control are reset in either case.
        /// </summary>
        void ClearLinkStates(C1CommandLink link)
        {
            link.Measured = false;
            if (link.Links != null && link.Links.Equals(this))
                link.Links = null;

            link.SetBounds(Rectangle.Empty);
            link.PositionNestedControl(Rectangle.Empty);
            link.DetachNestedControl(true);
        }

        private void EnableLayoutUpdates()
        {
            // At depth zero every link's Measured flag is set to false, so the bar's Refresh
            // remeasures them all.
            if (OwnerBar != null && _suspended == 0)
            {
                SetAllSuppressed(false);
                OwnerBar.Refresh();
            }
        }
        #endregion

        #region ArrayList overrides

        public override void Clear()
        {
            // Wrapped in an update batch so the whole clear causes one refresh.
            BeginUpdate();
            OwnerBar.ClearExtension();
            OwnerBar.VisibleLinks.Clear();
            for(int i = 0 ; i < Count ; i++)
            {
                this[i].Links = null;
                // Links cloned for merging lose their command; non-cloned links keep theirs.
                if (this[i].ClonedForMerge)
                {
                    if (this[i].Command is C1CommandMenu)
                    {
                        C1CommandLinks subLinks = ((C1CommandMenu)this[i].Command).CommandLinks;
                        if (subLinks.Count > 0)
                        {
                            // Only the first sub-link is checked as the marker of a cloned
                            // submenu; subLinks.Clear is this same override, so cloned submenus
                            // are cleared recursively.
                            C1CommandLink subLink = subLinks[0];
                            if (subLink.ClonedForMerge)
                                subLinks.Clear();
                        }
                    }
                    this[i].Command = null;
                }
            }
            base.Clear();
            EndUpdate();
        }

        /// <summary>
        /// Clears the whole collection and detaches the commands from all links.
        /// </summary>
        public void ClearAll()
        {
            // Unlike Clear, this drops the command from every link, cloned or not.
            BeginUpdate();
            OwnerBar.ClearExtension();
            OwnerBar.VisibleLinks.Clear();
            for (int i = 0; i < Count; i++)
            {
                this[i].Links = null;
                this[i].Command = null;
            }
            base.Clear();
            EndUpdate();
        }

        public override int Add(object o)
        {
            C1CommandLink link = SetOwner(o);
            int res = base.Add(link);

            EnableLayoutUpdates();
            return res;
        }

        public override void AddRange(ICollection c)
        {
            // The ICollection overloads all go through ConvertToLinks, so a bad element throws
            // before anything is added.
            C1CommandLink[] links = ConvertToLinks(c);
            base.AddRange(links);
            EnableLayoutUpdates();
        }
        
        /// <summary>
        /// Adds an array of links to the end of the collection.
        /// </summary>
        /// <param name="links"></param>
        public void AddRange(C1CommandLink[] links)
        {
            C1CommandLink[] newLinks = ConvertToLinks(links);
            base.AddRange(newLinks);
            EnableLayoutUpdates();
        }

        public override void Insert(int index, object o)
        {
            C1CommandLink link = SetOwner(o);
            base.Insert(index, link);
            EnableLayoutUpdates();
        }

        public override void InsertRange(int index, ICollection c)
        {
            C1CommandLink[] links = ConvertToLinks(c);
            base.InsertRange(index, links);
            EnableLayoutUpdates();
        }

        public override void SetRange(int index, ICollection c)
        {
            // Unlike ArrayList.SetRange, positions past the end are appended instead of throwing.
            // Example: Count 3, index 2 and three links replace position 2 and append two more.
            // Each replaced link has its states cleared first.
            C1CommandLink[] links = ConvertToLinks(c);
            for (int i = 0; i < links.Length; i++)
            {
                if (index < Count)
                {
                    ClearLinkStates(this[index]);
                    this[index] = links[i]; //-V3086
                }
                else
                {
                    this.Add(links[i]);
                }
                index++;
            }
            EnableLayoutUpdates();
        }

        public override void Remove(object o)
        {
            // An absent object gives IndexOf -1, which RemoveAt silently ignores.
            RemoveAt(IndexOf(o));
        }

        public override void RemoveAt(int index)
        {
            // Out-of-range indexes are ignored instead of throwing.
            if (index >= 0 && index < Count)
            {
                C1CommandLink link = this[index];
                ClearLinkStates(link);

                base.RemoveAt(index);
                EnableLayoutUpdates();
            }
        }

        public override void RemoveRange(int index, int count)
        {
            // Clears each link's states, then removes the block, all in one update batch.
            BeginUpdate();
            for (int i = index; i < index + count; i++)
            {
                C1CommandLink link = this[i];
                ClearLinkStates(link);
            }
            base.RemoveRange(index, count);
            EndUpdate();
        }
        #endregion

        /// <summary>
        /// Moves the link item to the new position.
        /// </summary>
        /// <param name="cl">the command link</param>
        /// <param name="newindex">the new position</param>
        public void MoveTo(C1CommandLink cl, int newindex)
        {
            int index = this.IndexOf(cl);
            // A newindex of -1 means the last position.
            if (newindex == -1)
                newindex = this.Count - 1;
            if (index == -1 || newindex < 0 || newindex >= Count)
                throw new ArgumentOutOfRangeException();
            if (index == newindex)
                return;
            this.BeginUpdate();
            // Moves by adjacent swaps (Reverse of two items), so the items in between shift one
            // place. Example: index 1, newindex 3 swaps positions 1-2 then 2-3, leaving the link
            // at 3. Reverse is not overridden, so no per-swap ownership change or refresh happens;
            // EndUpdate refreshes once.
            if (newindex > index)
            {
                for (int i = index; i < newindex; i++)
                    this.Reverse(i, 2);
            }
            else
            {
                for (int i = index - 1; i >= newindex; i--)
                    this.Reverse(i, 2);
            }
            this.EndUpdate();
        }

        /// <summary>
        /// Moves the link item in front of the item at the specified position.
        /// </summary>
        /// <param name="cl">Specifies the command link.</param>
        /// <param name="newindex">Specifies the index of the command link to put behind</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void BeforeTo(C1CommandLink cl, int newindex)
        {
            // Moving forward, the target drops by one because taking cl out shifts later items
            // left. Example: A B C D with cl = A and newindex 3 calls MoveTo(A, 2), giving B C A
            // D, so A ends just before D.
            if (this.IndexOf(cl) < newindex)
                newindex--;
            this.MoveTo(cl, newindex);
        }

        /// <summary>
        /// gets/sets the command link.
        /// </summary>
        new public C1CommandLink this[int idx]
        {
            // The cast gives null for a non-link element.
            get
            { return base[idx] as C1CommandLink; }
            set
            {
                // The replaced link is not passed through ClearLinkStates here; SetRange does that
                // before using this setter.
                SetOwner(value);
                base[idx] = value;
                EnableLayoutUpdates();
            }
        }

        /// <summary>
        /// Begins an update of the links.
        /// </summary>
        public void BeginUpdate()
        {
            // Also suspends WinForms layout on the bar's control; the bar must implement
            // IC1StyledControl or the cast throws.
            _suspended++;
            if (((IC1StyledControl)_bar).Control != null)
                ((IC1StyledControl)_bar).Control.SuspendLayout();
        }

        /// <summary>
        /// Ends the update
        /// </summary>
        public void EndUpdate()
        {
            // Each call resumes layout once to pair with its BeginUpdate; the link refresh waits
            // until the outermost call.
            _suspended--;
            if (((IC1StyledControl)_bar).Control != null)
                ((IC1StyledControl)_bar).Control.ResumeLayout();
            if (_suspended == 0)
                EnableLayoutUpdates();
        }

        /// <summary>
        /// Sorts only when at least one link has a positive SortOrder, then notifies the bar's
        /// layout. ArrayList.Sort is not stable, so links with equal SortOrder may change their
        /// relative order.
        /// </summary>
        internal void SortIfNeeded()
        {
            bool needSort = false;
            for (int i = 0; i < Count; i++)
            {
                needSort = this[i].SortOrder > 0;
                if (needSort)
                    break;
            }
            if (needSort)
            {
                Sort(_comparer);
                _bar.BarAddIn.OnLayout();
            }
        }
     
        /// <summary>
        /// Sets each link's Measured flag to the argument; false forces remeasuring.
        /// </summary>
        internal void SetAllSuppressed(bool update)
        {
            for (int i = 0; i < Count; i++)
                this[i].Measured = update;
        }

        /// <summary>
        /// Returns true if any link still needs measuring; an empty list gives false.
        /// </summary>
        internal bool AnyNotSuppressed()
        {
            foreach (C1CommandLink item in this)
            {
                if (!item.Measured)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Resets the usage statistics of the links.
        /// </summary>
        public void ResetLinksUsage()
        {
            for (int i = 0; i < Count; i++)
                this[i].ResetClickStats();
            EnableLayoutUpdates();
        }

        /// <summary>
        /// Scales sort keys linearly to 0 to 100 and stores the current position as the index.
        /// Example: min 10, max 30, key 20 gives 10 * 100 / 20 = 50; integer division truncates.
        /// AlwaysRecent links, or all-equal keys, get 100.
        /// </summary>
        internal void NormalizeRecency()
        {
            if (Count == 0)
                return;
            int min, max, range; 
            min = max = this[0].GetSortKey();
            for (int i = 1; i < Count; i++)
            {
                C1CommandLink cl = this[i];
                if (min > cl.GetSortKey())
                    min = cl.GetSortKey();
                if (max < cl.GetSortKey())
                    max = cl.GetSortKey();
            }
            range = max - min;
            for (int i = 0; i < Count; i++)
            {
                C1CommandLink cl = this[i];
                if (cl.AlwaysRecent || range == 0)
                    cl.SetPercentAndIndex(100, i);
                else
                {
                    int u = cl.GetSortKey() - min;
                    cl.SetPercentAndIndex(u * 100 / range, i);
                }
            }
        }

        internal void RestoreCommands()
        {
            for (int i = 0; i < Count; i++)
            {
                C1CommandLink cl = this[i];
                // Reverts only when a fallback exists, then recurses into submenu link
                // collections.
                if (cl.Command != cl.FallbackCommand && cl.FallbackCommand != null)
                    cl.Command = cl.FallbackCommand;

                if (cl.Command is C1CommandMenu)
                    ((C1CommandMenu)cl.Command).CommandLinks.RestoreCommands();
            }
        }

    #region merging

        internal int GetHandle()
        {
            if (_bar == null)
                return 0;

            int h = 0;
            try
            {
                // Reading Handle creates the window handle if it does not exist yet. Any
                // exception, such as overflow in ToInt32, leaves the result 0, as does a null bar.
                if (((IC1StyledControl)_bar).Control != null)
                    h = ((IC1StyledControl)_bar).Control.Handle.ToInt32();
                else if (_bar.MenuForm != null)
                    h = ((Control)_bar.MenuForm).Handle.ToInt32();
            }
            catch {; }
            return h;
        }

        internal void SaveOriginalLinks()
        {
            // Repeated calls while merged keep the first snapshot.
            if (_merged)
                return;

            _merged = true;
            if (_originalLinks == null)
                _originalLinks = new ArrayList();
            else
                _originalLinks.Clear();
            _originalLinks.AddRange(this);
        }

        internal void RestoreOriginalLinks(bool clearAll)
        {
            // With clearAll the registered sources are forgotten even if nothing is currently
            // merged.
            if (clearAll && _mergedHandles != null)
                _mergedHandles.Clear();

            if (!_merged || _originalLinks == null)
                return;

            // Clear handles cloned links; AddRange then makes this collection the owner of the
            // snapshot links again.
            Clear();
            OwnerBar.VisibleLinks.ClearBase();
            AddRange(_originalLinks);
            _merged = false;
        }

        internal bool TryAddMergedHandle(C1CommandLinks links)
        {
            if (_mergedHandles == null)
                _mergedHandles = new Hashtable();
            // Passing this collection never registers it. The method returns true if a new handle
            // was added, or if merged sources exist while not merged, signalling that a remerge is
            // needed.
            if (!links.Equals(this))
            {
                int handle = links.GetHandle();
                if (!_mergedHandles.ContainsKey(handle))
                {
                    _mergedHandles.Add(handle, links);
                    return true;
                }
            }
            if (!_merged && _mergedHandles.Count > 0)
                return true;
            return false;
        }

        internal void RemoveMergedHandle(C1CommandLinks links)
        {
            if (!links.Equals(this) && _mergedHandles != null)
            {
                int handle = links.GetHandle();
                if (_mergedHandles.ContainsKey(handle))
                    _mergedHandles.Remove(handle);
            }
        }
       
        internal void RemergeHandles()
        {
            // Dereferences _mergedHandles directly, so TryAddMergedHandle must have run first.
            // Each registered source is merged into this collection inside one update batch.
            if (_mergedHandles.Count > 0)
            {
                BeginUpdate();
                foreach (DictionaryEntry elem in _mergedHandles)
                    C1CommandHolder.MergeCommandLinks(this, this, (C1CommandLinks)elem.Value, false);
                EndUpdate();
                _merged = true;
            }
            else _merged = false;
        }
    #endregion
    }
}

/// <summary>
/// Orders by ascending Percent, then Index, then SortOrder.
/// </summary>
internal class LinkPriorityComparer : IComparer
{
    #region IComparer Members

    int IComparer.Compare(object lhs, object rhs)
    {
        C1CommandLink lhslink = (C1CommandLink)lhs;
        C1CommandLink rhslink = (C1CommandLink)rhs;

        if (lhslink.Percent == rhslink.Percent)
        {
            if (lhslink.Index == rhslink.Index)
                return lhslink.SortOrder - rhslink.SortOrder;
            else return lhslink.Index - rhslink.Index;
        }
        else
            return lhslink.Percent - rhslink.Percent;
    }
    #endregion
}

/// <summary>
/// Orders by ascending Index, then SortOrder.
/// </summary>
internal class IndexOrderComparer : IComparer
{
    #region IComparer Members

    int IComparer.Compare(object lhs, object rhs)
    {
        C1CommandLink lhslink = (C1CommandLink)lhs;
        C1CommandLink rhslink = (C1CommandLink)rhs;
        if (lhslink.Index == rhslink.Index)
            return lhslink.SortOrder - rhslink.SortOrder;
        else
            return lhslink.Index - rhslink.Index;
    }
    #endregion
}

/// <summary>
/// Orders by ascending SortOrder only.
/// </summary>
internal class SortOrderComparer : IComparer
{
    int IComparer.Compare(object lhs, object rhs)
    {
        C1CommandLink lhslink = (C1CommandLink)lhs;
        C1CommandLink rhslink = (C1CommandLink)rhs;
        return lhslink.SortOrder - rhslink.SortOrder;
    }
}
