/*
 * Finds every match of the search text on one page, records a highlight range for each fragment
 * that has a match, and orders the matches line by line. Create visits the page's text-locating
 * fragments within the page bounds and collects the positions each one reports. It sorts them
 * top-to-bottom, gathers matches that share a line, and sorts each line left-to-right. The result
 * is keyed by its page index, so the keyed page list can look it up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using C1.Document;

internal class PageSearchResult : IC1KeyedItem<int>
{
    private C1Page page;
    private readonly List<C1FoundPosition> positions = new List<C1FoundPosition>();
    /// <summary>
    /// Holds only fragments whose FindText returned a non-null range. FindFragmentRange gives null
    /// for any other fragment.
    /// </summary>
    private Dictionary<RenderFragment, object> fragmentRanges = new Dictionary<RenderFragment, object>();
    private string text;

    private PageSearchResult() { }

    public object FindFragmentRange(RenderFragment fragment)
    {
        object range;
        fragmentRanges.TryGetValue(fragment, out range);
        return range;
    }

    public C1Page Page
    {
        get { return page; }
    }

    public List<C1FoundPosition> Positions
    {
        get { return positions; }
    }

    public static PageSearchResult Create(C1Page c1Page, C1FindTextParams findParams, C1.Document.Util.IC1TextMeasurementContext tmc)
    {
        PageSearchResult result = new PageSearchResult();
        result.page = c1Page;
        c1Page.VisitIntersectingFragments<ITextPositionLocator>(c1Page.Bounds, (tf, xOffs, yOffs) =>
        {
            object o = tf.FindText(tmc, findParams, fp =>
            {
                result.positions.Add(fp);
            });
            // Dictionary.Add throws on a repeated key, so each fragment must reach this point at
            // most once per page.
            if (o != null)
                result.fragmentRanges.Add(tf.Fragment, o);
            return true;
        });
        StringBuilder sb = new StringBuilder();
        result.positions.Sort(ReadingOrderComparer.Instance);
        // The counter i advances by whole lines, not by single matches, through the i += count at
        // the end.
        for (int i = 0; i < result.positions.Count; )
        {
            C1FoundPosition fp = result.positions[i];
            int count = 1;
            // Any later match whose top-bottom span overlaps fp's span is moved to index i.
            // Matches on other lines shift right, so indices i to i+count-1 end up holding fp's
            // line.
            for (int j = i + 1; j < result.positions.Count; j++)
            {
                C1FoundPosition fp2 = result.positions[j];
                var r = fp.GetBounds();
                var r2 = fp2.GetBounds();
                if (FloatCompare.AreIntersecting(r.Top, r.Bottom, r2.Top, r2.Bottom))
                {
                    result.positions.RemoveAt(j);
                    result.positions.Insert(i, fp2);
                    count++;
                }
            }
            // Example: line matches with left edges 40, 10 and 25 are reordered to 10, 25, 40.
            result.positions.Sort(i, count, HorizontalPositionComparer.Instance);
            for (int j = 0; j < count; j++)
            {
                var fp2 = result.positions[j + i];
                // Takes exactly the search-text length from each match's surrounding text. Matches
                // on a line are joined by spaces, and each line ends with "\r\n".
                sb.Append(fp2.NearText.Substring(fp2.PositionInNearText, findParams.Text.Length));
                if (j == count - 1)
                    sb.Append("\r\n");
                else
                    sb.Append(" ");
            }
            i += count;
        }
        result.text = sb.ToString();
        return result;
    }

    class HorizontalPositionComparer : IComparer<C1FoundPosition>
    {
        internal static readonly HorizontalPositionComparer Instance = new HorizontalPositionComparer();

        /// <summary>
        /// Compares left edges only. Differences that FloatCompare treats as zero count as a tie.
        /// </summary>
        int IComparer<C1FoundPosition>.Compare(C1FoundPosition x, C1FoundPosition y)
        {
            double d = x.GetBounds().Left - y.GetBounds().Left;
            if (!FloatCompare.AreEqual(d, 0))
                return Math.Sign(d);
            return 0;
        }
    }

    class ReadingOrderComparer : IComparer<C1FoundPosition>
    {
        internal static readonly ReadingOrderComparer Instance = new ReadingOrderComparer();

        /// <summary>
        /// Orders by top edge, then by left edge. Example: tops 10 and 10 tie, so lefts 5 and 20
        /// decide, and the result is -1.
        /// </summary>
        int IComparer<C1FoundPosition>.Compare(C1FoundPosition x, C1FoundPosition y)
        {
            var r = x.GetBounds();
            var r2 = y.GetBounds();
            double d = r.Top - r2.Top;
            if (!FloatCompare.AreEqual(d, 0))
                return Math.Sign(d);
            d = r.Left - r2.Left;
            if (!FloatCompare.AreEqual(d, 0))
                return Math.Sign(d);
            return 0;
        }
    }

    int IC1KeyedItem<int>.GetKey()
    {
        return page.PageIndex;
    }
}
