using System;
using System.Collections;
using System.ComponentModel;

namespace C1.Win.Command
{
    [ListBindable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class C1VisibleLinks : ArrayList
    {
        private IBarInternal _bar = null;

        internal C1VisibleLinks(IBarInternal par)
        {
            _bar = par;
        }

        internal IBarInternal OwnerBar
        {
            get { return _bar; }
        }

        private C1CommandLink GetLink(object o)
        {
            C1CommandLink res = o as C1CommandLink;
            if (!(o is C1CommandLink))
            {
                throw new C1CommandException(Localization.Strings.OnlyLinksInLinks);
            }
            return res;
        }

        private C1CommandLink[] ConvertToLinks(ICollection c)
        {
            C1CommandLink[] res = new C1CommandLink[c.Count];
            int index = 0;
            foreach (C1CommandLink link in c)
                res[index++] = link;
            return res;
        }

        public override void Clear()
        {
            for (int i = 0; i < this.Count; i++)
                this[i].Bar = null;
            base.Clear();
        }

        public void ClearBase()
        {
            base.Clear();
        }

        public override int Add(object o)
        {
            C1CommandLink res = GetLink(o);
            int index = base.Add(res);
            res.Bar = _bar;
            return index;
        }

        public override void AddRange(ICollection c)
        {
            C1CommandLink[] links = ConvertToLinks(c);
            base.AddRange(links);
            for (int i = 0; i < links.Length; i++)
                links[i].Bar = _bar;
        }

        public override void Insert(int index, object o)
        {
            C1CommandLink res = GetLink(o);
            base.Insert(index, res);
            res.Bar = _bar;
        }

        new public C1CommandLink this[int idx]
        {
            get
            { return base[idx] as C1CommandLink; }
            set
            {
                value.Bar = _bar;
                base[idx] = value;
            }
        }

        /// <summary>
        /// Gets the next item.
        /// </summary>
        private C1CommandLink GetNext(C1CommandLink a)
        {
            // When the link is not in this list (or is null), navigation starts at the first
            // entry; past the end it wraps around to index 0.
            int i = this.IndexOf(a);
            if (i < 0)
            {
                if (this.Count <= 0)
                    return null;
                else
                    return this[0];
            }
            else
            {
                if (i + 1 < this.Count)
                    return this[i + 1];
                else
                    return this[0];
            }
        }

        /// <summary>
        /// Gets next item.
        /// </summary>
        public C1CommandLink Next(C1CommandLink cl)
        {
            C1CommandLink t = cl;
            // The start index marks where a full lap ends, so the loop stops even when every entry
            // is disabled. An unknown link starts from the last index, so a lap from the top ends
            // there.
            int startIndex = IndexOf(cl) > -1 ? IndexOf(cl) : Count - 1;
            do
            {
                t = GetNext(t);
                int tIdx = IndexOf(t);
                // Separators are never selectable, so they are stepped over. The check against the
                // starting link stops the loop once it has gone all the way round.
                if (t != null && t != cl && t.IsSeparator)
                    continue;

                // Stop at the first enabled entry, or at any entry when disabled items are not
                // skipped, or once the lap is back at the start.
                if (_bar.CommandHolder == null || !_bar.CommandHolder.SkipDisabledMenuItems || t.Enabled || tIdx == startIndex)
                    break;
            }
            while (true);
            // When a whole lap finds no enabled entry, null means there is nothing to select. A
            // null result from an empty list would throw here, so callers need a non-empty list.
            if (!t.Enabled && _bar.CommandHolder != null && _bar.CommandHolder.SkipDisabledMenuItems)
                return null;

            return t;
        }

        /// <summary>
        /// Gets the next item.
        /// </summary>
        private C1CommandLink GetDesignNext(C1CommandLink a)
        {
            int i = this.IndexOf(a);
            if (i < 0)
            {
                if (this.Count <= 0)
                    return null;
                else
                    return this[0];
            }
            else
            {
                if (i + 1 < this.Count)
                    return this[i + 1];
                else
                {
                    // Unlike GetNext, the design-time walk does not wrap past the end. It returns
                    // the last entry of the owner's full link collection, which may not be in this
                    // visible list.
                    return OwnerBar.CommandLinks[OwnerBar.CommandLinks.Count - 1];
                }
            }
        }

        /// <summary>
        /// Gets next item.
        /// </summary>
        public C1CommandLink DesignNext(C1CommandLink cl)
        {
            C1CommandLink t = cl;
            do
            {
                t = GetDesignNext(t);
            }
            while (t != null && t != cl && t.IsServiceLink);
            return t;
        }

        /// <summary>
        /// Gets the previous link.
        /// </summary>
        private C1CommandLink GetPrev(C1CommandLink a)
        {
            // Mirror of GetNext: an unknown link starts at the last entry, and stepping back from
            // index 0 wraps to the end.
            int i = this.IndexOf(a);
            if (i < 0)
            {
                if (this.Count <= 0)
                    return null;
                else
                    return this[this.Count - 1];
            }
            else
            {
                if (i > 0)
                    return this[i - 1];
                else
                    return this[this.Count - 1];
            }
        }

        /// <summary>
        /// Gets the prev item.
        /// </summary>
        public C1CommandLink Prev(C1CommandLink cl)
        {
            C1CommandLink t = cl;
            // An unknown link starts from index 0, so a backward lap ends there.
            int startIndex = IndexOf(cl) > -1 ? IndexOf(cl) : 0;
            do
            {
                t = GetPrev(t);
                int tIdx = IndexOf(t);
                if (t != null && t != cl && t.IsSeparator)
                    continue;
                if (_bar.CommandHolder == null || !_bar.CommandHolder.SkipDisabledMenuItems || t.Enabled || tIdx == startIndex)
                    break;
            }
            while (true);

            // Same guard as in Next: when every entry is disabled, the result is null.
            if (!t.Enabled && _bar.CommandHolder != null && _bar.CommandHolder.SkipDisabledMenuItems)
                return null;
            return t;
        }

        /// <summary>
        /// Gets the prev item.
        /// </summary>
        public C1CommandLink DesignPrev(C1CommandLink cl)
        {
            C1CommandLink t = cl;
            do
            {
                t = GetPrev(t);
            }
            while (t != null && t != cl && t.IsServiceLink);
            return t;
        }

        /// <summary>
        /// Gets the first item.
        /// </summary>
        public C1CommandLink First()
        {
            // Separators are never returned. Disabled entries are skipped only when the command
            // holder asks for it. Returns null when nothing qualifies.
            foreach (C1CommandLink cl in this)
            {
                if (_bar.CommandHolder != null)
                {
                    if ((_bar.CommandHolder.SkipDisabledMenuItems && !cl.IsSeparator && cl.Enabled) ||
                        (!_bar.CommandHolder.SkipDisabledMenuItems && !cl.IsSeparator))
                        return cl;
                }
                else
                {
                    if (!cl.IsSeparator)
                        return cl;
                }                    
            }
            return null;
        }

        /// <summary>
        /// Gets the last item.
        /// </summary>
        public C1CommandLink Last()
        {
            for (int i = this.Count - 1; i >= 0; i--)
            {
                if (_bar.CommandHolder != null)
                {
                    if ((_bar.CommandHolder.SkipDisabledMenuItems && !this[i].IsSeparator && this[i].Enabled) ||
                        (!_bar.CommandHolder.SkipDisabledMenuItems && !this[i].IsSeparator))
                        return this[i];
                }
                else
                {
                    if (!this[i].IsSeparator)
                        return this[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Compares by reference and position, so the same links in a different order do not match.
        /// </summary>
        internal bool MatchesLinks(ArrayList al)
        {
            if (Count != al.Count)
                return false;
            for (int i = 0; i < al.Count; i++)
            {
                if (al[i] != this[i])
                    return false;
            }
            return true;
        }

        internal void ResetAll()
        {
            for (int i = 0; i < Count; i++)
                this[i].AttachNestedControl();
        }

        internal void SnapshotAll()
        {
            for (int i = 0; i < Count; i++)
                this[i].ResetSettingParent();
        }

        internal void RestoreAll(bool update = true)
        {
            for (int i = 0; i < Count; i++)
                this[i].DetachNestedControl(update);
        }
    }
}
