// The holder's command collection and the docking tab's page collection, which no file of the part
// declares, written from their callers. The page collection follows the tab's Controls: the
// tab's control collection calls m_f/m_g around adding a control and m_h/m_i around removing one;
// while a page only slides out to the auto-hide panel (sliding) it stays in the collection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace C1.Win.Command
{
    public class C1Commands : CollectionBase
    {
        private readonly C1CommandHolder _owner;

        internal C1Commands(C1CommandHolder owner)
        {
            _owner = owner;
        }

        public C1Command this[int index] => (C1Command)List[index];

        public int Add(C1Command command) => List.Add(command);

        public void Remove(C1Command command) => List.Remove(command);

        public bool Contains(C1Command command) => List.Contains(command);

        /// <summary>The command takes the holder as owner before it is counted (its run-time name uses the count).</summary>
        protected override void OnInsert(int index, object value)
        {
            if (!(value is C1Command))
                throw new ArgumentException("Only C1Command objects can be added.", nameof(value));
            ((C1Command)value).AttachOwner(_owner);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((C1Command)value).AttachOwner(null);
        }

        protected override void OnClear()
        {
            foreach (C1Command c in InnerList)
                c.AttachOwner(null);
        }
    }

    public class C1DockingTabPages : IEnumerable
    {
        private readonly C1DockingTab _owner;
        private readonly List<C1DockingTabPage> _pages = new List<C1DockingTabPage>();

        internal event TabPageEventHandler TabPageAdded;
        internal event PageCollectionHandler TabPageRemoved;

        internal C1DockingTabPages(C1DockingTab owner)
        {
            _owner = owner;
        }

        /// <summary>The docking tab that owns the pages.</summary>
        internal C1DockingTab p_a => _owner;

        public int Count => _pages.Count;

        public C1DockingTabPage this[int index] => _pages[index];

        public int VisibleCount
        {
            get
            {
                int n = 0;
                foreach (C1DockingTabPage p in _pages)
                    if (p.TabVisible)
                        n++;
                return n;
            }
        }

        public void Add(C1DockingTabPage page) => _owner.Controls.Add(page);

        /// <summary>Adds the page to the tab and places it at the index among the pages.</summary>
        public void Insert(int index, C1DockingTabPage page)
        {
            _owner.Controls.Add(page);
            int at = _pages.IndexOf(page);
            if (at >= 0 && at != index && index >= 0 && index < _pages.Count)
            {
                _pages.RemoveAt(at);
                _pages.Insert(index, page);
                _owner.Controls.SetChildIndex(page, index);
            }
        }

        public void Remove(C1DockingTabPage page) => _owner.Controls.Remove(page);

        public void RemoveAt(int index) => Remove(_pages[index]);

        public bool Contains(C1DockingTabPage page) => _pages.Contains(page);

        public int IndexOf(C1DockingTabPage page) => _pages.IndexOf(page);

        public IEnumerator GetEnumerator() => _pages.GetEnumerator();

        internal void SetPinButtonMode(C1DockingTabPage.PinButtonMode mode)
        {
            foreach (C1DockingTabPage p in _pages)
                p.PinButton = mode;
        }

        /// <summary>Shows or hides the close button on the pages' captions (the tab's files also named it m_d and ShowCloseButtons).</summary>
        internal void SetCloseButtonOnCaption(bool closeOnCaption)
        {
            foreach (C1DockingTabPage p in _pages)
                p.CloseButtonOnCaption = closeOnCaption;
        }

        /// <summary>A page shows the close button on its tab by its owner's CloseBox: the tabs are redrawn.</summary>
        internal void SetShowCloseButtonOnTab(bool show)
        {
            _owner.Invalidate();
        }

        internal void SetShowTabList(bool show)
        {
            foreach (C1DockingTabPage p in _pages)
                p.ShowListButton = show;
        }

        internal void SetShowCaption(bool show) => SetCaptionVisible(show);

        internal void SetCaptionVisible(bool visible)
        {
            foreach (C1DockingTabPage p in _pages)
                p.CaptionVisible = visible;
        }

        /// <summary>
        /// Before a control joins the tab: only pages may. A bare Control is let through: Mono's
        /// Windows Forms parents such helper windows to a control by itself; it is not counted.
        /// </summary>
        internal void m_f(Control value, bool sliding)
        {
            if (!(value is C1DockingTabPage) && value.GetType() != typeof(Control))
                throw new ArgumentException(Localization.Strings.DockingTabInvalidTabPageType, nameof(value));
        }

        /// <summary>After a page joined the tab: it is counted and TabPageAdded is raised.</summary>
        internal void m_g(Control value, bool sliding)
        {
            C1DockingTabPage page = value as C1DockingTabPage;
            if (page == null || sliding || _pages.Contains(page))
                return;
            _pages.Add(page);
            TabPageAdded?.Invoke(this, new TabPageEventArgs(page));
        }

        internal void m_h(Control value, int index, bool sliding)
        {
        }

        /// <summary>After a page left the tab: it is dropped and TabPageRemoved is raised with its former index.</summary>
        internal void m_i(Control value, int index, bool sliding)
        {
            C1DockingTabPage page = value as C1DockingTabPage;
            int at = page == null ? -1 : _pages.IndexOf(page);
            if (sliding || at < 0)
                return;
            _pages.RemoveAt(at);
            TabPageRemoved?.Invoke(this, new TabPageRemovedEventArgs(page, at));
        }
    }
}
