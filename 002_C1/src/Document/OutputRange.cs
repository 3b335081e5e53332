/*
 * Describes a page selection as an array of inclusive PageSpan intervals plus an inverted flag. A
 * null or empty array means all pages, and int.MinValue or int.MaxValue in a span marks an open
 * end. Ranges are built from numbers or parsed from text such as "1-3,7,10-". Membership, counting
 * and clamping queries bound the open ends with caller-supplied minimum and maximum page numbers.
 * The nested Enumerator walks the spans forward, or backward when inverted, clipping each span to
 * those bounds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace C1.Document
{
    public class OutputRange : IEnumerable<int>
    {
        /// <summary>
        /// All has a null array, so every query treats it as covering every page. AllInverted is
        /// the same set walked from the top down.
        /// </summary>
        public static readonly OutputRange All = new OutputRange();
        public static readonly OutputRange AllInverted = new OutputRange { _inverted = true };

        /// <summary>
        /// Inclusive interval in which Start int.MinValue or End int.MaxValue means that side is
        /// open.
        /// </summary>
        private struct PageSpan
        {
            public int Start;
            public int End;

            public PageSpan(int a, int b)
            {
                Start = a;
                End = b;
            }

            public override string ToString()
            {
                // Closed spans print as "5" or "2-5", half-open ones as "5-" or "-5", and a span
                // open on both sides as "..".
                if (Start != int.MinValue && End != int.MaxValue)
                {
                    return Start == End ? string.Format("{0}", Start) : string.Format("{0}-{1}", Start, End);
                }
                if (Start != int.MinValue)
                {
                    return Start + "-";
                }
                if (End != int.MaxValue)
                {
                    return "-" + End;
                }
                return "..";
            }

            public bool IsWithin(int min, int max)
            {
                // An open end passes any bound, and a closed end must lie within min..max.
                // Example: span 3- against 1..10 passes, while 0-4 fails because 0 is below 1.
                return (Start == int.MinValue || Start >= min) && (End == int.MaxValue || End <= max);
            }

            public bool Contains2(int pageNumber)
            {
                return pageNumber >= Start && pageNumber <= End;
            }

            /// <summary>
            /// Open ends are replaced by the bounds before counting, but closed ends are used as
            /// given. Span 5- with max 10 counts 6, while span 5-20 counts 16 even with max 10.
            /// </summary>
            public int CountPages(int minPageNumber, int maxPageNumber)
            {
                int a = Start == int.MinValue ? minPageNumber : Start;
                int b = End == int.MaxValue ? maxPageNumber : End;
                return b - a + 1;
            }

            public int ClampFrom(int minPageNumber)
            {
                return Math.Max(Start, minPageNumber);
            }

            public int ClampTo(int maxPageNuber)
            {
                return Math.Min(End, maxPageNuber);
            }
        }

        private PageSpan[] arr;
        private bool _inverted;

        private OutputRange()
        {
        }

        /// <summary>
        /// A reversed pair is stored swapped so that Start &lt;= End, and the inverted flag is kept
        /// exactly as passed.
        /// </summary>
        public OutputRange(int fromPage, int toPage, bool inverted)
        {
            _inverted = inverted;
            if (toPage < fromPage)
            {
                arr = new PageSpan[] { new PageSpan(toPage, fromPage) };
                return;
            }
            arr = new PageSpan[] { new PageSpan(fromPage, toPage) };
        }

        /// <summary>
        /// Reversed arguments select inverted order. For example, (5, 2) stores span 2-5 and
        /// enumerates 5, 4, 3, 2.
        /// </summary>
        public OutputRange(int fromPage, int toPage) : this(fromPage, toPage, fromPage > toPage)
        {
        }

        public OutputRange(int[] pageNumbers) : this(pageNumbers, false) { }

        public OutputRange(string pages) : this(pages, false) { }

        /// <summary>
        /// Null and empty arrays both throw. Each number becomes a one-page span in the given
        /// order, with no sorting or merging, so a repeated number is enumerated twice.
        /// </summary>
        public OutputRange(int[] pageNumbers, bool inverted)
        {
            if (pageNumbers == null || pageNumbers.Length == 0)
            {
                throw new ArgumentNullException();
            }
            _inverted = inverted;
            arr = new PageSpan[pageNumbers.Length];
            for (int i = 0; i < pageNumbers.Length; i++)
            {
                arr[i] = new PageSpan(pageNumbers[i], pageNumbers[i]);
            }
        }

        public OutputRange(string pages, bool inverted)
        {
            if (!TryParse(pages, out arr))
            {
                throw new Exception(string.Format(Strings.InvalidString, pages, typeof(OutputRange).Name));
            }
            _inverted = inverted;
        }

        /// <summary>
        /// XOR of span hashes ignores span order, while Equals compares spans position by position.
        /// Ranges that are equal still hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            int res = 0;
            if (arr != null)
            {
                foreach (var item in arr)
                {
                    res ^= item.GetHashCode();
                }
            }
            return res ^ (_inverted ? 1 : 0);
        }

        public override bool Equals(object obj)
        {
            var other = obj as OutputRange;
            if (other == null || _inverted != other._inverted) return false;
            if (arr == null && other.arr != null) return false;
            if (arr != null && other.arr == null) return false;
            if (arr == null && other.arr == null) return true;
            if (arr.Length != other.arr.Length) return false;
            for (int i = 0; i < arr.Length; i++)
            {
                if (!arr[i].Equals(other.arr[i])) return false;
            }
            return true;
        }

        public override string ToString()
        {
            if (arr == null || arr.Length == 0) { return Strings.PageRangeAllPages; }
            if (arr.Length == 1) { return arr[0].ToString(); }
            var sb = new StringBuilder(arr[0].ToString());
            for (int i = 1; i < arr.Length; i++)
            {
                sb.Append(",");
                sb.Append(arr[i].ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Ignores the inverted flag, which only changes enumeration order. An empty array contains
        /// every page.
        /// </summary>
        public bool Contains(int pageNumber)
        {
            if (arr == null || arr.Length == 0)
            {
                return true;
            }
            foreach (var item in arr)
            {
                if (item.Contains2(pageNumber))
                {
                    return true;
                }
            }
            return false;
        }

        public IEnumerator<int> GetEnumerator(int minPageNumber, int maxPageNumber)
        {
            return new Enumerator(this, minPageNumber, maxPageNumber);
        }

        public IEnumerator<int> GetEnumerator(int maxPageNumber)
        {
            return GetEnumerator(1, maxPageNumber);
        }

        public IEnumerator<int> GetEnumerator()
        {
            return GetEnumerator(1, int.MaxValue);
        }

        public bool InRange(int minPageNumber, int maxPageNumber)
        {
            if (arr == null || arr.Length == 0)
            {
                return true;
            }
            foreach (var item in arr)
            {
                if (!item.IsWithin(minPageNumber, maxPageNumber))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the page at zero-based position pageIndex in enumeration order (inverted order
        /// included), or -1 if fewer pages are produced. Example: "2-4,8" with bounds 1..10 yields
        /// 2,3,4,8, so index 3 gives 8.
        /// </summary>
        public int GetPage(int pageIndex, int minPageNumber, int maxPageNumber)
        {
            var enumerator = GetEnumerator(minPageNumber, maxPageNumber);
            while (enumerator.MoveNext())
            {
                if (pageIndex == 0)
                {
                    return enumerator.Current;
                }
                pageIndex--;
            }
            return -1;
        }

        /// <summary>
        /// Adds up CountPages for each span without removing overlap. For example, "1-5,3-6" counts
        /// 5 + 4 = 9.
        /// </summary>
        public int GetPageCount(int minPageNumber, int maxPageNumber)
        {
            if (arr == null || arr.Length == 0) return maxPageNumber - minPageNumber + 1;
            int res = 0;
            foreach (var item in arr)
            {
                res += item.CountPages(minPageNumber, maxPageNumber);
            }
            return res;
        }

        /// <summary>
        /// Raises each span's start to minPageNumber and takes the smallest. For example, "5-8,3"
        /// with minimum 1 gives 3.
        /// </summary>
        public int GetMinPage(int minPageNumber)
        {
            if (arr == null || arr.Length == 0) return minPageNumber;
            int res = arr[0].ClampFrom(minPageNumber);
            for (int i = 1; i < arr.Length; i++)
            {
                res = Math.Min(res, arr[i].ClampFrom(minPageNumber));
            }
            return res;
        }

        public int GetMaxPage(int maxPageNumber)
        {
            if (arr == null || arr.Length == 0) return maxPageNumber;
            int res = arr[0].ClampTo(maxPageNumber);
            for (int i = 1; i < arr.Length; i++)
            {
                res = Math.Max(res, arr[i].ClampTo(maxPageNumber));
            }
            return res;
        }

        /// <summary>
        /// Splits on commas. Each part is either one integer or "a-b" with either side optional. An
        /// empty part, a non-integer, or a dash with nothing on either side fails the whole string.
        /// A descending pair such as "9-4" is stored as 4-9. Example: " 1-3, 7 ,10- " gives spans
        /// 1-3, 7-7 and 10-open.
        /// </summary>
        private static bool TryParse(string s, out PageSpan[] range)
        {
            range = null;
            if (s == null)
            {
                return false;
            }
            s = s.Trim();
            if (s.Length == 0)
            {
                return false;
            }

            List<PageSpan> res = new List<PageSpan>();
            foreach (var p in s.Split(','))
            {
                var ss = p.Trim();
                if (string.IsNullOrEmpty(ss)) { return false; }
                int dashIndex = ss.IndexOf('-');
                if (dashIndex < 0)
                {
                    int num;
                    if (!int.TryParse(ss, out num))
                    {
                        return false;
                    }
                    res.Add(new PageSpan(num, num));
                    continue;
                }

                int a = int.MinValue;
                int b = int.MaxValue;
                var sss = ss.Substring(0, dashIndex).Trim();
                if (!string.IsNullOrEmpty(sss))
                {
                    if (!int.TryParse(sss, out a))
                    {
                        return false;
                    }
                }
                sss = ss.Substring(dashIndex + 1).Trim();
                if (!string.IsNullOrEmpty(sss))
                {
                    if (!int.TryParse(sss, out b))
                    {
                        return false;
                    }
                }
                if (a == int.MinValue && b == int.MaxValue)
                {
                    return false;
                }

                if (a > b)
                {
                    res.Add(new PageSpan(b, a));
                }
                else
                {
                    res.Add(new PageSpan(a, b));
                }
            }

            range = res.ToArray();
            return true;
        }

        /// <summary>
        /// The instance is built with the private constructor, so a parsed range is never inverted.
        /// </summary>
        public static bool TryParse(string s, out OutputRange range)
        {
            range = null;
            PageSpan[] arr;
            var a = TryParse(s, out arr);
            if (!a)
            {
                return false;
            }
            range = new OutputRange { arr = arr };
            return true;
        }

        /// <summary>
        /// PageRange only for a single span closed at both ends. Several spans, or one open-ended
        /// span, report PageList, and no spans report All.
        /// </summary>
        public OutputRangeType Type
        {
            get
            {
                if (arr == null || arr.Length == 0)
                {
                    return OutputRangeType.All;
                }
                if (arr.Length == 1 && arr[0].Start != int.MinValue && arr[0].End != int.MaxValue)
                {
                    return OutputRangeType.PageRange;
                }
                return OutputRangeType.PageList;
            }
        }

        public bool Inverted
        {
            get { return _inverted; }
        }

        /// <summary>
        /// Valid only when Type is PageRange; any other type throws ArgumentException.
        /// </summary>
        public int FromPage
        {
            get
            {
                if (Type != OutputRangeType.PageRange) throw new ArgumentException();
                return arr[0].Start;
            }
        }

        public int ToPage
        {
            get
            {
                if (Type != OutputRangeType.PageRange) throw new ArgumentException();
                return arr[0].End;
            }
        }

        /// <summary>
        /// _arrIdx is -1 before the first MoveNext, -2 after the end, and otherwise the index of
        /// the current span. _first.._last is that span clipped to the page bounds, and _curr moves
        /// through it by _step.
        /// </summary>
        public class Enumerator : IEnumerator<int>
        {
            private OutputRange _outputRange;
            private int _minPage;
            private int _maxPage;
            private int _step;
            private int _arrIdx;
            private int _first;
            private int _last;
            private int _curr;

            public Enumerator(OutputRange range, int minPageNumber, int maxPageNumber)
            {
                _outputRange = range;
                _minPage = minPageNumber;
                _maxPage = maxPageNumber;
                _step = range.Inverted ? -1 : 1;
                _arrIdx = -1;
            }

            public int Current
            {
                get
                {
                    if (_arrIdx < 0)
                    {
                        throw new InvalidOperationException();
                    }
                    return _curr;
                }
            }

            /// <summary>
            /// Rewinds only _arrIdx, because the next MoveNext recomputes _first, _last and _curr.
            /// </summary>
            public void Reset()
            {
                _arrIdx = -1;
            }

            public bool MoveNext()
            {
                // Steps within the current span. On leaving it, moves _arrIdx by _step to the next
                // span (earlier when inverted) and starts at its near end. An empty array fails
                // the bounds check here after its single synthesized span.
                if (_arrIdx >= 0)
                {
                    _curr += _step;
                    if (_curr >= _first && _curr <= _last)
                    {
                        return true;
                    }

                    // A span that clamps to empty, with _first above _last, is skipped.
                    do
                    {
                        _arrIdx += _step;
                        if (_outputRange.arr == null || _outputRange.arr.Length == 0 || _arrIdx < 0 || _arrIdx >= _outputRange.arr.Length)
                        {
                            _arrIdx = -2;
                            return false;
                        }

                        _first = _outputRange.arr[_arrIdx].ClampFrom(_minPage);
                        _last = _outputRange.arr[_arrIdx].ClampTo(_maxPage);
                    } while (_first > _last);
                    _curr = _step < 0 ? _last : _first;
                    return true;
                }

                if (_arrIdx == -1)
                {
                    // An empty array becomes one synthesized span covering min..max, with _arrIdx
                    // 0 marking that enumeration has started.
                    if (_outputRange.arr == null || _outputRange.arr.Length == 0)
                    {
                        _arrIdx = 0;
                        _first = _minPage;
                        _last = _maxPage;
                    }
                    else
                    {
                        _arrIdx = _step < 0 ? _outputRange.arr.Length - 1 : 0;
                        _first = _outputRange.arr[_arrIdx].ClampFrom(_minPage);
                        _last = _outputRange.arr[_arrIdx].ClampTo(_maxPage);
                    }
                    _curr = _step < 0 ? _last : _first;
                    if (_curr >= _first && _curr <= _last)
                    {
                        return true;
                    }
                    // If the first span clipped to nothing, with _first above _last, the recursive
                    // call takes the branch above to find the first non-empty span or finish.
                    return MoveNext();
                }

                // Reached only after the end (_arrIdx -2), so MoveNext keeps returning false until
                // Reset.
                return false;
            }

            int IEnumerator<int>.Current
            {
                get { return Current; }
            }

            void IDisposable.Dispose()
            {
            }

            object System.Collections.IEnumerator.Current
            {
                get { return Current; }
            }

            bool System.Collections.IEnumerator.MoveNext()
            {
                return MoveNext();
            }

            void System.Collections.IEnumerator.Reset()
            {
                Reset();
            }
        }

        IEnumerator<int> IEnumerable<int>.GetEnumerator()
        {
            return GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
