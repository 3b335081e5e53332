// Stand-in for the rows and columns of the outside control C1Sizer (not in the tree): a band
// keeps its size in pixels and as a percentage of the control, and the collections lay the bands
// out one after another, separated by the splitter width. Only the members 022 and the program call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;

namespace C1.Win.Sizer
{
    /// <summary>A row or column of the sizer grid.</summary>
    public abstract class Band : ISizerItem
    {
        internal BandCollection Owner;

        internal Band(BandCollection owner) { Owner = owner; }

        public bool IsFixedSize { get; set; }
        public bool IsSplitter { get; set; }
        public int Index { get { return Owner.IndexOf(this); } }
        public int Position { get; set; }
        public double SizePercent { get; set; }
        int ISizerItem.Offset { get; set; }

        private int _size;

        /// <summary>Size in pixels; setting it also fixes the band's share of the control and lays
        /// the grid out again.</summary>
        public int Size
        {
            get { return _size; }
            set { SetSize(value, false); Owner.Grid.Sizer?.PerformLayout(); }
        }

        ISizerItem ISizerItem.Parent
        {
            get { int i = Index; return i + 1 < Owner.Count ? Owner[i + 1] : null; }
        }

        ISizerItemList ISizerItem.Items { get { return Owner; } }

        public abstract Rectangle Bounds { get; }

        public void SetSize(int size, bool anchored)
        {
            _size = Math.Max(size, 0);
            int extent = Owner.Extent;
            if (extent > 0)
                SizePercent = _size * 100.0 / extent;
        }

        internal void SetLayout(int position, int size)
        {
            Position = position;
            _size = Math.Max(size, 0);
        }

        void ISizerItem.SetBounds(Rectangle rect)
        {
            bool row = this is Row;
            Position = row ? rect.Y : rect.X;
            SetSize(row ? rect.Height : rect.Width, false);
        }
    }

    public class Row : Band
    {
        internal Row(BandCollection owner) : base(owner) { }

        public override Rectangle Bounds
        {
            get { Rectangle c = Owner.Grid.Sizer.ContentArea; return new Rectangle(c.Left, Position, c.Width, Size); }
        }
    }

    public class Column : Band
    {
        internal Column(BandCollection owner) : base(owner) { }

        public override Rectangle Bounds
        {
            get { Rectangle c = Owner.Grid.Sizer.ContentArea; return new Rectangle(Position, c.Top, Size, c.Height); }
        }
    }

    public abstract class BandCollection : ISizerItemList
    {
        private readonly List<Band> _bands = new List<Band>();
        internal readonly Grid Grid;

        internal BandCollection(Grid grid, int count)
        {
            Grid = grid;
            Count = count;
        }

        internal abstract Band NewBand();

        /// <summary>Client extent of the control along the bands.</summary>
        internal abstract int Extent { get; }

        internal abstract int Start { get; }

        internal abstract int End { get; }

        public Band this[int index] { get { return _bands[index]; } }

        ISizerItem ISizerItemList.this[int index] { get { return _bands[index]; } }

        ISizerGrid ISizerItemList.Owner { get { return Grid; } }

        public int Count
        {
            get { return _bands.Count; }
            set
            {
                while (_bands.Count < value)
                    _bands.Add(NewBand());
                while (_bands.Count > Math.Max(value, 1))
                    _bands.RemoveAt(_bands.Count - 1);
                Reset();
            }
        }

        int ISizerItemList.IndexOf(ISizerItem item) { return IndexOf(item as Band); }

        public int IndexOf(Band band) { return _bands.IndexOf(band); }

        public void Insert(int index)
        {
            if (index < 0 || index > _bands.Count)
                throw new ArgumentOutOfRangeException(nameof(index), Localization.Strings.CannotInsertBand);
            _bands.Insert(index, NewBand());
            Reset();
        }

        public void Remove(int index)
        {
            if (index < 0 || index >= _bands.Count || _bands.Count == 1)
                throw new ArgumentOutOfRangeException(nameof(index), Localization.Strings.CannotRemoveBand);
            _bands.RemoveAt(index);
            Reset();
        }

        public void SetSizes(int[] sizes)
        {
            for (int i = 0; i < sizes.Length && i < _bands.Count; i++)
                _bands[i].SetSize(sizes[i], false);
            Reset();
        }

        /// <summary>"percent:fixed:splitter;" for each band.</summary>
        public string SerializeLayout()
        {
            var sb = new StringBuilder();
            foreach (Band b in _bands)
                sb.Append(b.SizePercent.ToString("R", CultureInfo.InvariantCulture)).Append(':').Append(b.IsFixedSize).Append(':').Append(b.IsSplitter).Append(';');
            return sb.ToString();
        }

        public void ParseLayout(string value)
        {
            string[] items = (value ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            var parsed = new List<Band>();
            foreach (string item in items)
            {
                string[] f = item.Trim().Split(':');
                if (f[0].Length == 0)
                    continue;
                Band b = NewBand();
                b.SizePercent = double.Parse(f[0], CultureInfo.InvariantCulture);
                b.IsFixedSize = f.Length > 1 && bool.Parse(f[1]);
                b.IsSplitter = f.Length > 2 && bool.Parse(f[2]);
                parsed.Add(b);
            }
            if (parsed.Count == 0)
                parsed.Add(NewBand());
            _bands.Clear();
            _bands.AddRange(parsed);
            foreach (Band b in _bands)
                b.SetLayout(0, (int)Math.Round(b.SizePercent * Extent / 100));
            Reset();
        }

        /// <summary>Lays the bands out from Start to End: fixed bands keep their pixels, the others
        /// share the rest in proportion to their percentages (equally when none is set).</summary>
        public void Reset()
        {
            int n = _bands.Count;
            if (n == 0 || Grid.Sizer == null)
                return;
            int sw = Grid.Sizer.SplitterWidth;
            int avail = End - Start - (n - 1) * sw;
            int fixedSum = 0;
            double pctSum = 0;
            foreach (Band b in _bands)
            {
                if (b.IsFixedSize) fixedSum += b.Size;
                else pctSum += b.SizePercent;
            }
            int free = Math.Max(avail - fixedSum, 0);
            int loose = 0;
            foreach (Band b in _bands)
                if (!b.IsFixedSize) loose++;
            int pos = Start, given = 0, seen = 0;
            foreach (Band b in _bands)
            {
                int size = b.Size;
                if (!b.IsFixedSize)
                {
                    seen++;
                    // the last loose band takes what rounding left over
                    size = seen == loose ? free - given
                        : (int)Math.Round(pctSum > 0 ? free * b.SizePercent / pctSum : (double)free / loose);
                    given += size;
                }
                b.SetLayout(pos, size);
                pos += b.Size + sw;
            }
        }

        public IEnumerator GetEnumerator() { return _bands.GetEnumerator(); }
    }

    public class RowCollection : BandCollection
    {
        internal RowCollection(Grid grid, int count) : base(grid, count) { }
        internal override Band NewBand() { return new Row(this); }
        internal override int Extent { get { return Grid.Sizer?.ClientSize.Height ?? 0; } }
        internal override int Start { get { return Grid.Sizer.ContentArea.Top; } }
        internal override int End { get { return Grid.Sizer.ContentArea.Bottom; } }
    }

    public class ColumnCollection : BandCollection
    {
        internal ColumnCollection(Grid grid, int count) : base(grid, count) { }
        internal override Band NewBand() { return new Column(this); }
        internal override int Extent { get { return Grid.Sizer?.ClientSize.Width ?? 0; } }
        internal override int Start { get { return Grid.Sizer.ContentArea.Left; } }
        internal override int End { get { return Grid.Sizer.ContentArea.Right; } }
    }

    public class C1SizerEventArgs : EventArgs
    {
        public C1SizerEventArgs(int x, int y, Band band) { X = x; Y = y; Band = band; }
        public int X { get; }
        public int Y { get; }
        public Band Band { get; }
    }

    public class C1SizerLightEventArgs : EventArgs { }
}
