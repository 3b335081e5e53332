/*
 * Stores the cells and line segments of one page and merges near-duplicates as they are added.
 * CellCollection and LineCollection each wrap an ArrayList and hold the CellCollection2 page
 * passed to their constructors. Before storing or comparing geometry, each one adds the page's p_u
 * to every vertical coordinate. A new cell or line is created only when no stored one matches all
 * four coordinates within 0.17. Otherwise the existing object is returned, updated with any
 * non-default values.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;

#region --- PDF

/// <summary>
/// xl objects
/// </summary>
internal class CellCollection : ICollection
{
  /// <summary>
  /// The cell list is untyped, so every read casts to CellFormat, and adding any other type makes
  /// the indexer throw InvalidCastException.
  /// </summary>
  internal ArrayList Cells;
  internal CellCollection2 Page;
  /// <summary>
  /// This is the largest gap, in each coordinate, at which two cells still count as the same cell.
  /// </summary>
  private const float Tolerance = 0.17f;

  internal CellCollection(CellCollection2 page)
  {
    this.Cells = new ArrayList();
    this.Page = page;
  }

  #region ICollection Members

  bool ICollection.IsSynchronized
  {
    get
    {
      return this.Cells.IsSynchronized;
    }
  }

  object ICollection.SyncRoot
  {
    get
    {
      return this.Cells.SyncRoot;
    }
  }

  void ICollection.CopyTo(Array array, int index)
  {
    this.Cells.CopyTo(array, index);
  }

  public void CopyCellsTo(CellFormat[] array, int index)
  {
    ((ICollection)this).CopyTo(array, index);
  }

  #endregion

  #region IEnumerable Members

  IEnumerator IEnumerable.GetEnumerator()
  {
    return this.Cells.GetEnumerator();
  }
  #endregion

  [System.Runtime.CompilerServices.IndexerName("Item")]
  public CellFormat this[int index]
  {
    get
    {
      return (CellFormat)this.Cells[index];
    }
  }

  public int Count
  {
    get
    {
      return this.Cells.Count;
    }
  }

  /// <summary>
  /// Finds a cell at the same rectangle or creates one, so repeated calls for one box give back the
  /// same CellFormat.
  /// </summary>
  public CellFormat GetOrAddCell(object value, float left, float top, float width, float height)
  {
    // A rectangle given with negative width or height is flipped to its positive form; left 10
    // with width -4 becomes left 6 with width 4.
    if (width < 0f)
    {
      left += width;
      width = -width;
    }
    if (height < 0f)
    {
      top += height;
      height = -height;
    }

    left *= 1f;
    // The top is shifted by the page's p_u before matching, so stored cells are compared in the
    // same shifted coordinates they were saved in.
    top = top * 1f + this.Page.p_u;
    width *= 1f;
    height *= 1f;

    // A cell matches only when left, top, width and height each differ by less than 0.17; the
    // first match in list order wins.
    for (int i = 0; i < this.Cells.Count; i++)
    {
      CellFormat cell = (CellFormat)this.Cells[i];
      if (Math.Abs(cell.Left - left) < Tolerance && Math.Abs(cell.Top - top) < Tolerance &&
        Math.Abs(cell.Width - width) < Tolerance && Math.Abs(cell.Height - height) < Tolerance)
      {
        // A null value leaves the matched cell's existing value untouched, so a null call can look
        // up a cell without clearing it.
        if (value != null)
        {
          cell.Value = value;
        }
        return cell;
      }
    }

    CellFormat newCell = new CellFormat(this.Page);
    newCell.Value = value;
    newCell.Left = left;
    newCell.Top = top;
    newCell.Width = width;
    newCell.Height = height;
    // The page's g and h fields are lowered to the truncated left and top of a new cell, but only
    // when that coordinate is positive and smaller than the current field.
    if (left > 0f && left < this.Page.g)
    {
      this.Page.g = (int)left;
    }
    if (top > 0f && top < this.Page.h)
    {
      this.Page.h = (int)top;
    }
    // Each new cell gets the page's p_b as its font when it is created; cells that match an
    // existing one keep their font.
    newCell.Font = this.Page.p_b;

    this.Cells.Add(newCell);
    return newCell;
  }

  public CellFormat AddCell(object value, RectangleF bounds)
  {
    return this.GetOrAddCell(value, bounds.Left, bounds.Top, bounds.Width, bounds.Height);
  }

  /// <summary>
  /// Padding is the gap between each edge of the inner rectangle and the same edge of bounds, never
  /// below zero; bounds left 10 with inner left 12 gives PaddingLeft 2.
  /// </summary>
  public CellFormat AddCellWithMargins(object value, RectangleF bounds, RectangleF inner)
  {
    CellFormat newCell = this.AddCell(value, bounds);
    newCell.PaddingLeft = Math.Max(0f, inner.Left - bounds.Left);
    newCell.PaddingTop = Math.Max(0f, inner.Top - bounds.Top);
    newCell.PaddingRight = Math.Max(0f, bounds.Right - inner.Right);
    newCell.PaddingBottom = Math.Max(0f, bounds.Bottom - inner.Bottom);
    return newCell;
  }

  public void RemoveCellAt(int index)
  {
    this.Cells.RemoveAt(index);
  }

  public void RemoveCell(CellFormat item)
  {
    this.Cells.Remove(item);
  }

  public void ClearCells()
  {
    this.Cells.Clear();
  }

  public bool ContainsCell(CellFormat value)
  {
    if (!this.Cells.Contains(value))
    {
      return false;
    }
    return true;
  }

  public void SortCells()
  {
    this.Cells.Sort(new CellOrderComparer());
  }

  /// <summary>
  /// Returns the first cell at that row and column whose Format is non-empty, or null when none is
  /// found.
  /// </summary>
  public CellFormat FindCellAt(int row, int column)
  {
    foreach (CellFormat cell in this.Cells)
    {
      if (cell.Row == row && cell.Column == column && cell.Format.Length > 0)
      {
        return cell;
      }
    }
    return null;
  }
}

/// <summary>
/// xl line
/// </summary>
internal class ChartLine
{
  private System.Drawing.PointF start;
  private System.Drawing.PointF end;
  private float width;
  private System.Drawing.Color color;
  internal CellCollection2 Page;


  /// <summary>
  /// New lines start 1 wide and black, the same defaults GetOrAddLine treats as "no change" when
  /// merging.
  /// </summary>
  internal ChartLine() { width = 1f; color = System.Drawing.Color.Black; }

  #region Public Properties

  public PointF Start
  {
    get { return start; }
    set { start = value; }
  }

  public PointF End
  {
    get { return end; }
    set { end = value; }
  }

  public float Width
  {
    get { return width; }
    set { width = value; }
  }

  public Color Color
  {
    get { return color; }
    set { color = value; }
  }

  /// <summary>
  /// Uses exact float equality, so a line whose end points differ by any small amount is neither
  /// horizontal nor vertical.
  /// </summary>
  public bool IsHorizontal
  {
    get { return start.Y == end.Y; }
  }

  public bool IsVertical
  {
    get { return start.X == end.X; }
  }
  #endregion

  #region Methods

  public bool OverlapsSegment(PointF from, PointF to, float tolerance)
  {
    return OverlapsSegmentCoords(from.X, from.Y, to.X, to.Y, tolerance);
  }

  public bool OverlapsSegmentCoords(float x1, float y1, float x2, float y2, float tolerance)
  {
    // The segments are treated as parallel when their X-per-Y slopes differ by at most a tenth of
    // the tolerance.
    if (Math.Abs((this.start.X - this.end.X) / (this.start.Y - this.end.Y) - (x2 - x1) / (y2 - y1)) <= tolerance / 10f)
    {
      // Builds this line's bounding box grown by the tolerance on every side; both ends of the
      // other segment must fall inside it.
      float num = Math.Max(this.start.X, this.end.X) + tolerance;
      float num2 = Math.Min(this.start.X, this.end.X) - tolerance;
      float num3 = Math.Max(this.start.Y, this.end.Y) + tolerance;
      float num4 = Math.Min(this.start.Y, this.end.Y) - tolerance;
      if (num >= x1 && num >= x2 && x1 >= num2 && x2 >= num2 && num3 >= y1 && num3 >= y2 && y1 >= num4 && y2 >= num4)
      {
        return true;
      }
    }
    return false;
  }

  public bool OverlapsRectangle(RectangleF rect, float tolerance)
  {
    return OverlapsRectangleCoords(rect.X, rect.Y, rect.Width, rect.Height, tolerance);
  }

  public bool OverlapsRectangleCoords(float x, float y, float width, float height, float tolerance)
  {
    return false;
  }


  public override string ToString()
  {
    return base.ToString() + string.Format("XL line [{0},{1}] to [{2},{3}]", start.X, start.Y, end.X, end.Y);
  }
  #endregion
}

/// <summary>
/// xl lines
/// </summary>
internal class LineCollection : ICollection
{
  internal ArrayList Lines;
  internal CellCollection2 Page;
  private const float Tolerance = 0.17f;

  internal LineCollection(CellCollection2 page)
  {
    this.Lines = new ArrayList();
    this.Page = page;
  }

  #region ICollection Members

  bool ICollection.IsSynchronized
  {
    get
    {
      return this.Lines.IsSynchronized;
    }
  }

  object ICollection.SyncRoot
  {
    get
    {
      return this.Lines.SyncRoot;
    }
  }

  void ICollection.CopyTo(Array array, int index)
  {
    this.Lines.CopyTo(array, index);
  }

  public void CopyLinesTo(ChartLine[] array, int index)
  {
    ((ICollection)this).CopyTo(array, index);
  }

  #endregion

  #region IEnumerable Members

  IEnumerator IEnumerable.GetEnumerator()
  {
    return this.Lines.GetEnumerator();
  }
  #endregion

  [System.Runtime.CompilerServices.IndexerName("Item")]
  public ChartLine this[int index]
  {
    get
    {
      return (ChartLine)this.Lines[index];
    }
  }

  public int Count
  {
    get
    {
      return this.Lines.Count;
    }
  }

  /// <summary>
  /// Returns null for negative coordinates, a width of zero or less, or equal end points, so
  /// callers must check the result.
  /// </summary>
  public ChartLine GetOrAddLine(PointF start, PointF end, float width, Color color)
  {
    if (start.X < 0f || start.Y < 0f || end.X < 0f || end.Y < 0f || width <= 0f || start == end)
    {
      return null;
    }

    // End points closer than 0.17 on both axes are also dropped, because such a line would count
    // as a point.
    if (Math.Abs(start.X - end.X) < Tolerance && Math.Abs(start.Y - end.Y) < Tolerance)
    {
      return null;
    }

    // Applies the page's p_u to both Y values before matching, the same vertical shift that cells
    // get.
    start = new PointF(start.X * 1f, start.Y * 1f + this.Page.p_u);
    end = new PointF(end.X * 1f, end.Y * 1f + this.Page.p_u);

    for (int i = 0; i < this.Lines.Count; i++)
    {
      ChartLine line = (ChartLine)this.Lines[i];
      if (Math.Abs(line.Start.X - start.X) < Tolerance && Math.Abs(line.Start.Y - start.Y) < Tolerance &&
        Math.Abs(line.End.X - end.X) < Tolerance && Math.Abs(line.End.Y - end.Y) < Tolerance)
      {
        // A duplicate line keeps its width and color unless the new call asks for a width above 1
        // or a color other than black.
        if (width > 1f)
        {
          line.Width = width;
        }
        if (color != Color.Black)
        {
          line.Color = color;
        }
        return line;
      }
    }

    ChartLine newLine = new ChartLine();
    newLine.Start = start;
    newLine.End = end;
    newLine.Width = width;
    newLine.Color = color;

    newLine.Page = this.Page;
    this.Lines.Add(newLine);
    return newLine;
  }

  /// <summary>
  /// The item passed in is added, and its Page is set to this collection's page.
  /// </summary>
  public ChartLine AddLine(ChartLine item)
  {
    item.Page = this.Page;
    this.Lines.Add(item);
    return item;
  }

  public void RemoveLineAt(int index)
  {
    this.Lines.RemoveAt(index);
  }

  public void RemoveLine(ChartLine item)
  {
    this.Lines.Remove(item);
  }

  public void ClearLines()
  {
    this.Lines.Clear();
  }

  public bool ContainsLine(ChartLine value)
  {
    if (!this.Lines.Contains(value))
    {
      return false;
    }
    return true;
  }
}

#endregion
