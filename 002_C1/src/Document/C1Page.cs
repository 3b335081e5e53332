/*
 * Holds one page: its size, its margins and a tree of render fragments whose bounds are relative
 * to their parent's child origin. Draw converts the page and fragment bounds from document units
 * to pixels, fills the background and asks each top-level fragment to draw itself at the page's
 * pixel origin. HitTest first sorts the point into a margin zone or the page body. It then asks
 * the topmost fragment containing the point for a text position, and if none results, searches the
 * text fragments intersecting the page for the nearest one. Two recursive walkers share the offset
 * arithmetic that turns nested fragment coordinates into page coordinates.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using C1.Interop;
using C1.Document.Util;

namespace C1.Document
{
    /// <summary>
    /// Default leaves FillColor transparent, so Draw skips the background fill; Whiten fills the
    /// page white.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [StructLayout(LayoutKind.Sequential)]
    public struct DrawAttrs
    {
        public readonly static DrawAttrs Default = new DrawAttrs(){ FillColor = C1Colors.Transparent };
        public readonly static DrawAttrs Whiten = new DrawAttrs(){ FillColor = C1Colors.White };

        private System.Drawing.Color _fillColor;

        public System.Drawing.Color FillColor { get { return _fillColor; } set { _fillColor = value; } }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class C1Page : IPageObject, ICloneableObject, IC1KeyedItem<Int32>
    {
        private IC1PageOwner _owner;
        private C1Document _document;
        /// <summary>
        /// Backs PageIndex and the keyed-collection key, and is separate from _pageNo, which backs
        /// PageNo.
        /// </summary>
        private int _page;
        private int _pageNo;
        private int _pageCount;
        private int _x;
        private int _y;
        /// <summary>
        /// Full page width and height in the document's measurement units, since Draw converts them
        /// with those units; the margins lie inside this size.
        /// </summary>
        private double _fw;
        private double _fh;
        private Thickness _margins;
        private RenderFragmentCollection _fragments;

        public C1Page(C1Document document)
        {
            _document = document;
        }

        #region Protected internal inerface

        /// <summary>
        /// Walks the eight margin zones clockwise from the top-left corner, reusing one rectangle
        /// and changing only the coordinate that moves to the next zone, and stops at the first
        /// zone that contains the point. For a 100 by 200 page with 10-unit margins, the point (50,
        /// 5) misses the corner 0..10 by 0..10 and falls in the top strip 10..90 by 0..10, giving
        /// MarginTop. A point in no zone is PageBody when it lies inside the full page and None
        /// otherwise.
        /// </summary>
        private void HitTestMargins(HitTestInfo hitTestInfo, Point pt)
        {
            Rect r = new Rect(0, 0, _margins.Left, _margins.Top);

            // Check stuff in both direction, so stuff that lies outside the normal page area
            // but in the page margins is recognized as well.
            if (r.Contains(pt))
            {
                hitTestInfo.PageArea = PageArea.MarginLeftTop;
                return;
            }
            else
            {
                r.X  = _margins.Left;
                r.Width  = _fw - _margins.Left - _margins.Right;
                if (r.Contains(pt))
                {
                    hitTestInfo.PageArea = PageArea.MarginTop;
                    return;
                }
                else
                {
                    r.X  = _fw - _margins.Right;
                    r.Width  = _margins.Right;
                    if (r.Contains(pt))
                    {
                        hitTestInfo.PageArea = PageArea.MarginRightTop;
                        return;
                    }
                    else
                    {
                        r.Y  = _margins.Top;
                        r.Height  = _fh - _margins.Top - _margins.Bottom;
                        if (r.Contains(pt))
                        {
                            hitTestInfo.PageArea = PageArea.MarginRight;
                            return;
                        }
                        else
                        {
                            r.Y  = _fh - _margins.Bottom;
                            r.Height  = _margins.Bottom;
                            if (r.Contains(pt))
                            {
                                hitTestInfo.PageArea = PageArea.MarginRightBottom;
                                return;
                            }
                            else
                            {
                                r.X  = _margins.Left;
                                r.Width  = _fw - _margins.Left - _margins.Right;
                                if (r.Contains(pt))
                                {
                                    hitTestInfo.PageArea = PageArea.MarginBottom;
                                    return;
                                }
                                else
                                {
                                    r.X  = 0;
                                    r.Width  = _margins.Left;
                                    if (r.Contains(pt))
                                    {
                                        hitTestInfo.PageArea = PageArea.MarginLeftBottom;
                                        return;
                                    }
                                    else
                                    {
                                        r.Y  = _margins.Top;
                                        r.Height  = _fh - _margins.Top - _margins.Bottom;
                                        if (r.Contains(pt))
                                        {
                                            hitTestInfo.PageArea = PageArea.MarginLeft;
                                            return;
                                        }
                                        else
                                        {
                                            if (pt.X >= 0 && pt.X <= this.FullWidth && pt.Y >= 0 && pt.Y <= this.FullHeight)
                                            { hitTestInfo.PageArea = PageArea.PageBody; return; }
                                            else
                                            { hitTestInfo.PageArea = PageArea.None; return; }
                                        }                                    
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Distance from val to the closed interval a..b, zero inside it: with a = 10 and b = 20,
        /// val 5 gives 5, val 25 gives 5 and val 15 gives 0.
        /// </summary>
        private double GetTextDistance(double val, double a, double b)
        {
            if (FloatCompare.IsLess(val, a))
                return a - val;
            if (FloatCompare.IsGreater(val, b))
                return val - b;
            return 0;
        }

        /// <summary>
        /// Sorts each text fragment into one of three nearest-candidate slots in data, after
        /// shifting the fragment bounds into page coordinates by the accumulated offsets. A
        /// fragment that spans the point vertically competes on horizontal distance alone, and the
        /// strict IsGreater keeps the first of equal candidates. Fragments wholly above the point
        /// go to belowHit and those wholly below it to aboveHit, each ranked by vertical gap and
        /// then by horizontal gap. It always returns true, so the walk covers every intersecting
        /// fragment.
        /// </summary>
        private bool GetHitTestMinDistanceEnumeratorDelegate(IC1TextMeasurementContext tmc, Point point, ITextPositionLocator frag, double offsX, double offsY, HitTestData data)
        {
            // Point point: Mouse position, in coordinates measured from Page top/left

            if (!frag.HasText(tmc))
                return true; // continue enumeration

            // Fragment bounding box; in coordinates measured from Page top/left
            Rect rf = frag.Fragment.Bounds;
            rf.X += offsX;
            rf.Y += offsY;

            if (FloatCompare.IsLessOrEqual(rf.Top, point.Y) && FloatCompare.IsGreaterOrEqual(rf.Bottom, point.Y)) // point is "in range" vertically
            {
                double distX = GetTextDistance(point.X, rf.Left, rf.Right);
                if (data.inlineHit.fragment == null || FloatCompare.IsGreater(data.inlineDistance, distX))
                { data.inlineHit.fragment = frag; data.inlineHit.offsetX = offsX; data.inlineHit.offsetY = offsY; data.inlineDistance = distX; }
            }
            else if (FloatCompare.IsLess(rf.Bottom, point.Y))
            {
                double distY = point.Y - rf.Bottom;
                double distX = GetTextDistance(point.X, rf.Left, rf.Right);

                if (data.belowHit.fragment == null || FloatCompare.IsGreater(data.belowDistance, distY) || (FloatCompare.AreEqual(data.belowDistance, distY) && FloatCompare.IsGreater(data.belowHorizontal, distX)))
                { data.belowHit.fragment = frag; data.belowHit.offsetX = offsX; data.belowHit.offsetY = offsY; data.belowDistance = distY; data.belowHorizontal = distX; }
            }
            else // rf.Top is below the point
            {
                double distY = rf.Top - point.Y;
                double distX = GetTextDistance(point.X, rf.Left, rf.Right);

                if (data.aboveHit.fragment == null || FloatCompare.IsGreater(data.aboveDistance, distY) || (FloatCompare.AreEqual(data.aboveDistance, distY) && FloatCompare.IsGreater(data.aboveHorizontal, distX)))
                { data.aboveHit.fragment = frag; data.aboveHit.offsetX = offsX; data.aboveHit.offsetY = offsY; data.aboveDistance = distY; data.aboveHorizontal = distX; }
            }

            return true; // continue enumeration
        }

        /// <summary>
        /// Mutable state shared across the lambda calls of one HitTest. A Candidate with a null
        /// fragment marks an empty slot, and each distance means something only once its slot is
        /// filled.
        /// </summary>
        private class HitTestData
        {
            public Candidate inlineHit;
            public double inlineDistance;
            public Candidate aboveHit;
            public double aboveDistance;
            public double aboveHorizontal;
            public Candidate belowHit;
            public double belowDistance;
            public double belowHorizontal;

            public struct Candidate
            {
                public ITextPositionLocator fragment;
                public double offsetX, offsetY;
            }

            public HitTestData() : base()
            {
            }
        }


        /// <summary>
        /// Depth-first walk that calls e on each fragment of type T before visiting its children. A
        /// child collection's offset is the parent offset plus the parent's bounds position plus
        /// GetTopLeftChildrenOffset: offset 0, bounds X 10 and child origin X 2 give 12. A false
        /// from e stops the whole walk and is returned up the chain.
        /// </summary>
        private bool HitTestEnumeratorDelegate0<T>(RenderFragmentCollection c, double offsX, double offsY, BoundedPredicate<T> e) where T : class
        {
            foreach (RenderFragment rf in c)
            {
                T b0 = rf as T;
                if (b0 != null)
                    if (!e(b0, offsX, offsY))
                        return false;
                if (rf.HasChildFragments) // recurse
                {
                    Point root = rf.GetTopLeftChildrenOffset();
                    double xn = offsX + rf.Bounds.X + root.X;
                    double yn = offsY + rf.Bounds.Y + root.Y;

                    if (!this.HitTestEnumeratorDelegate0<T>(rf.ChildFragments, xn, yn, e))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same walk, but a fragment and its subtree are skipped unless its bounds intersect
        /// region, which is kept in the current collection's coordinates. For the children, the
        /// region is shifted by the parent's bounds position and child origin: region X 50, bounds
        /// X 10 and child origin X 2 give 38, with width and height unchanged.
        /// </summary>
        private bool HitTestEnumeratorDelegate1<T>(RenderFragmentCollection fccol, Rect region, double offsX, double offsY, BoundedPredicate<T> e) where T : class
        {
            Rect innerRegion = region;

            foreach (RenderFragment fragment in fccol)
            {
                if (FloatCompare.AreIntersecting(region, fragment.Bounds))
                {
                    T typed = fragment as T;
                    if (typed != null)
                        if (!e(typed, offsX, offsY))
                            return false;
                    if (fragment.HasChildFragments)
                    {
                        Point root = fragment.GetTopLeftChildrenOffset();
                        double xn = offsX + fragment.Bounds.X + root.X;
                        double yn = offsY + fragment.Bounds.Y + root.Y;
                        innerRegion.X = region.X - (fragment.Bounds.X + root.X);
                        innerRegion.Y = region.Y - (fragment.Bounds.Y + root.Y);
                        if (!this.HitTestEnumeratorDelegate1<T>(fragment.ChildFragments, innerRegion, xn, yn, e))
                            return false;
                    }
                }
            }

            return true;
        }
        #endregion

        #region IC1RenderableElement Members (continued)

        /// <summary>
        /// Both visitors do nothing when there are no fragments, so they never trigger lazy
        /// creation of the collection, and they start at offset zero in page coordinates.
        /// </summary>
        internal void VisitFragments<T>(BoundedPredicate<T> c) where T : class
        {
            if (HasFragments)
                this.HitTestEnumeratorDelegate0<T>(Fragments, 0, 0, c);
        }
        internal void VisitIntersectingFragments<T>(Rect r, BoundedPredicate<T> c) where T : class
        {
            if (HasFragments)
                this.HitTestEnumeratorDelegate1<T>(Fragments, r, 0, 0, c);
        }

        /// <summary>
        /// Page and fragment bounds are converted from the document's measurement units to pixels
        /// and offset by pointPx. A non-null visibility rectangle that misses the page returns
        /// before anything is drawn, and fragments are drawn in collection order, so later ones
        /// paint over earlier ones.
        /// </summary>
        public virtual void Draw(C1Graphics graphics, Point pointPx, Rect? visibilityRectPx, IC1HighlightingManager highlightingManager, DrawAttrs drawAttrs)
        {
            Rect pageBoundsPx = new Rect(pointPx.X, pointPx.Y,
                graphics.ToPixelsX(FullWidth, _document.MeasurementUnits),
                graphics.ToPixelsY(FullHeight, _document.MeasurementUnits));

            if (visibilityRectPx != null)
            {
                if (!visibilityRectPx.Value.IntersectsWith(pageBoundsPx))
                    return;
            }

            if (!C1Colors.IsTransparent(drawAttrs.FillColor))
                graphics.FillRectangle(drawAttrs.FillColor, pageBoundsPx);

            if (HasFragments)
            {
                foreach (RenderFragment frag in _fragments)
                {
                    // The cast requires the graphics object to implement
                    // IC1TextMeasurementContext; the same visibility rectangle is passed on to
                    // each fragment.
                    Rect fragBoundsPx = ((IC1TextMeasurementContext)graphics).ToPixels(frag.Bounds, _document.MeasurementUnits);

                    fragBoundsPx.X += pointPx.X;
                    fragBoundsPx.Y += pointPx.Y;

                    frag.Draw(graphics, fragBoundsPx, visibilityRectPx, highlightingManager);
                }
            }
        }

        public HitTestInfo HitTest(IC1TextMeasurementContext tmc, Point point)
        {
            HitTestData data;
            HitTestInfo hitTestInfo = new HitTestInfo();

            // Hit test related to margin areas.

            HitTestMargins(hitTestInfo, point);

            // Try to find an exact hit.

            if (HasFragments)
            {
                // Calc at least the text portion of the hit testing info.

                Rect pageRect = this.Bounds;
                // Scans from the last fragment back, so the one drawn last, on top, gets the hit.
                // Only the first fragment that contains the point is asked, and its CalcHitTest
                // receives the page rectangle with zero offsets.
                for (int i = _fragments.Count - 1; i >= 0; i--)
                {
                    RenderFragment f = _fragments[i];

                    if (f.Bounds.Contains(point))
                    {
                        f.CalcHitTest(tmc, hitTestInfo, point, pageRect, 0, 0);
                        break;
                    }
                }

                // If we have no TextPosition, then do the nearest fragment lookup.

                if (hitTestInfo.TextPosition == null)
                {
                    data = new HitTestData();
                    // Limiting the walk to fragments that intersect the page rectangle keeps
                    // fragments lying wholly outside the page out of the candidates.
                    this.VisitIntersectingFragments<ITextPositionLocator>(pageRect, (p, offsX, offsY) =>
                    {
                        return GetHitTestMinDistanceEnumeratorDelegate(tmc, point, p, offsX, offsY, data);
                    });

                    // Prefers a fragment spanning the point's row, then the nearest one below the
                    // point (aboveHit), then the nearest one above it (belowHit).
                    HitTestData.Candidate lh = data.inlineHit;

                    if (lh.fragment == null)
                        lh = data.aboveHit;

                    if (lh.fragment == null)
                        lh = data.belowHit;

                    if (lh.fragment != null)
                    {
                        hitTestInfo.TextPosition = lh.fragment.GetNearestTextPosition(tmc, point, lh.offsetX, lh.offsetY);

                        // Marks the result as a nearest position rather than a point inside text.
                        hitTestInfo.IsInsideText = false;
                    }
                }
            }

            return hitTestInfo;
        }

        #endregion

        #region IC1PageObject Members

        public C1Document Document { get { return _document; } }

        public IC1PageOwner Owner { get { return _owner; } [EditorBrowsable(EditorBrowsableState.Never)] set { _owner = value; } }

        public Int32 PageIndex { get { return _page; } [EditorBrowsable(EditorBrowsableState.Never)] set { _page = value; } }

        public double FullWidth { get { return _fw; } set { _fw = value; } }

        public double FullHeight { get { return _fh; } set { _fh = value; } }

        public Thickness Margins { get { return _margins; } set { _margins = value; } }

        /// <summary>
        /// Reports false for a null or empty collection without creating one, unlike Fragments.
        /// </summary>
        public bool HasFragments { get { return _fragments != null && _fragments.Count > 0; } }

        public RenderFragmentCollection Fragments
        {
            get
            {
                // Created on first access with this page as owner, so reading Fragments on a page
                // with none allocates an empty collection.
                if (_fragments == null)
                    _fragments = new RenderFragmentCollection() { p_Owner = this };
                return _fragments;
            }
        }

        /// <summary>
        /// Bounds start at the page origin, so they share the page coordinates used by hit-test
        /// points.
        /// </summary>
        public Rect Bounds { get { return new Rect(0, 0, FullWidth, FullHeight); } }

        public int X { get { return _x; } set { _x = value; } }
        public int Y { get { return _y; } set { _y = value; } }
        public int PageNo { get { return _pageNo; } set { _pageNo = value; } }
        public int PageCount { get { return _pageCount; } set { _pageCount = value; } }

        #endregion

        #region IPageObject Members

        IPageObject IPageObject.Parent { get { return null; } }

        #endregion

        #region ICloneableElement Members

        /// <summary>
        /// CreateSame makes a page tied to the same document with every other field at its default.
        /// AssignFrom then copies the page numbers, position, size, margins and fragments, but not
        /// the page index or owner, so a copy made this way keeps index 0 and no owner until they
        /// are set.
        /// </summary>
        object ICloneableObject.CreateSame()
        {
            return new C1Page(_document);
        }

        void ICloneableObject.AssignFrom(object o)
        {
            C1Page p = (C1Page)o;
            _document = p._document;
            _pageNo = p._pageNo;
            _pageCount = p._pageCount;
            _x = p._x;
            _y = p._y;
        
            _fw = p._fw;
            _fh = p._fh;
            _margins = p._margins;

            RenderFragmentCollection.m_a(this, p._fragments, ref _fragments);
        }

        #endregion

        /// <summary>
        /// The key is PageIndex, not PageNo.
        /// </summary>
        int IC1KeyedItem<int>.GetKey() { return _page; }
    }
}
