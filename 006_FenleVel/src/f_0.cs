/*
 * Holds one positioned cell in a CellCollection2: its text format, cached value, geometry,
 * colours, border and fill styles, font and alignment. Value and Format work together, since
 * setting a value remembers the previous one and clearing the format restores it once. AdjustOrder
 * reads the owning collection's list to move a cell above or below all others. CellOrderComparer
 * sorts cells into reading order, and where two cells overlap vertically their Order decides
 * first.
 */
using System;
using System.Drawing;
using System.Globalization;
using C1.FenleVel;
using C1.Excel;

#region  Class CellFormat
internal class CellFormat
{
  //
  // content
  //
  private string _text;
  private float _indent;
  private float _textIndent;
  private float _width;
  private float _height;
  private int _span;
  //
  // cover
  //
  private BorderKind _borderStyle;
  private ToggleMode _fillStyle;
  private Priority _edgeStyle;
  private float _lineWidth;
  private Color _backColor;
  private Color _foreColor;
  private Color _borderColor;
  private PatternKind _pattern;
  private float _paddingTop;
  private float _paddingBottom;
  private float _paddingLeft;
  private float _paddingRight;
  private bool _enabled;
  private bool _printable;
  private string _label;
  private string _tag;
  //
  // font
  //
  private float _numericValue;
  private System.Drawing.Font _font;
  //
  // array
  //
  private int _row;
  private int _col;
  private XLAlignHorz _hAlign;
  private XLAlignVert _vAlign;

  private object _cachedValue;
  private object _previousCachedValue;
  private CellCollection2 _doc;
  private object _userData;

  internal CellFormat(CellCollection2 doc)
  {
    _doc = doc;
    _foreColor = Color.Transparent;
    _backColor = Color.Transparent;
    _borderColor = Color.Transparent;
    _fillStyle = ToggleMode.Standard;
    _edgeStyle = Priority.Standard;
    _borderStyle = BorderKind.None;
    _hAlign = (XLAlignHorz)255; // default
    _vAlign = (XLAlignVert)255; // default
    _enabled = true;
    _printable = true;
    // Row and column stay -1 until they are assigned through Row and Column.
    _row = _col = -1;
  }

  #region retrieving text from cached value
  /// <summary>
  /// Null yields an empty string. A value that is neither a string nor a double also yields an
  /// empty string. A double prints as currency when Format contains "$", and otherwise in
  /// fixed-point notation, in both cases using the current culture. The loop also collapses runs
  /// such as "a\r\r\nb": the first pass gives "a\r\nb" and the second gives "a\nb".
  /// </summary>
  public string DisplayText
  {
    get
    {
      string text = "";
      if (_cachedValue == null)
        return text; // nothing to do

      if (_cachedValue is string)
      {
        text = _cachedValue.ToString();
        while (text.IndexOf("\r\n") > -1)
          text = text.Replace("\r\n", "\n");
      }
      else if (_cachedValue is double)
      {
        if (Format.IndexOf("$") > -1)
          // create currency string
          text = ((double)_cachedValue).ToString("c");
        else
          text = ((double)_cachedValue).ToString("f");
      }
      return text;
    }
  }
  #endregion

  /// <summary>
  /// Format text of Cell
  /// </summary>
  public string Format
  {
    get
    {
      return (_text != null ? _text : "");
    }
    // Nothing happens unless the text actually changes. Setting null or empty restores the value
    // that preceded the last Value assignment, then forgets it, so the restore happens at most
    // once. For example, after Value = 5 then Value = "x", clearing a non-empty Format puts Value
    // back to 5.
    set
    {
      if (_text != value)
      {
        if (value == null || value.Length == 0)
        {
          if (_previousCachedValue != null)
          {
            _cachedValue = _previousCachedValue;
            _previousCachedValue = null;
          }
        }
        _text = value;
      }
    }
  }
  /// <summary>
  /// Left position of item
  /// </summary>
  public float Left
  {
    get { return _indent; }
    set { _indent = value; }
  }
  /// <summary>
  /// Top position of item
  /// </summary>
  public float Top
  {
    get { return _textIndent; }
    set { _textIndent = value; }
  }
  /// <summary>
  /// End position from left
  /// </summary>
  public float Right
  {
    get { return _indent + _width; }
  }
  /// <summary>
  /// End position from top
  /// </summary>
  public float Bottom
  {
    get { return _textIndent + _height; }
  }
  /// <summary>
  /// Width of item
  /// </summary>
  public float Width
  {
    get { return _width; }
    // Negative sizes clamp to 0, so Right is never less than Left and Bottom never less than Top.
    set { _width = Math.Max(0, value); }
  }
  /// <summary>
  /// Height of item
  /// </summary>
  public float Height
  {
    get { return _height; }
    set { _height = Math.Max(0, value); }
  }
  public BorderKind BorderStyle
  {
    get { return _borderStyle; }
    set { _borderStyle = value; }
  }
  /// <summary>
  /// Level of item
  /// </summary>
  public int Order
  {
    get { return _span; }
    set { _span = value; }
  }

  /// <summary>
  /// Puts current item on a level above all other items or at the level just below them.
  /// </summary>
  /// <param name="overTheTopLevelItem"></param>
  public void AdjustOrder(bool overTheTopLevelItem)
  {
    if (_doc == null)
      return;

    int min, max;
    min = max = _span;
    foreach (CellFormat item in _doc._list)
    {
      if (!item.Equals(this))
      {
        if (item._span < min)
          min = item._span;
        if (item._span > max)
          max = item._span;
      }
    }
    _span = overTheTopLevelItem ? max + 1 : min - 1;
  }

  public ToggleMode FillStyle
  {
    get { return _fillStyle; }
    set { _fillStyle = value; }
  }
  public System.Drawing.Color BackColor
  {
    get { return _backColor; }
    set { _backColor = value; }
  }

  [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Black")]
  public System.Drawing.Color ForeColor
  {
    get { return _foreColor; }
    set
    {
      if (_foreColor == value)
        return;

      _foreColor = value;
    }
  }

  public Priority EdgeStyle
  {
    get { return _edgeStyle; }
    set { _edgeStyle = value; }
  }

  public float LineWidth
  {
    get { return _lineWidth; }
    set { _lineWidth = value; }
  }

  public System.Drawing.Color BorderColor
  {
    get { return _borderColor; }
    set { _borderColor = value; }
  }

  public PatternKind Pattern
  {
    get { return _pattern; }
    set { _pattern = value; }
  }

  public float PaddingTop
  {
    get { return _paddingTop; }
    set { _paddingTop = value; }
  }

  public float PaddingBottom
  {
    get { return _paddingBottom; }
    set { _paddingBottom = value; }
  }

  public float PaddingLeft
  {
    get { return _paddingLeft; }
    set { _paddingLeft = value; }
  }

  public float PaddingRight
  {
    get { return _paddingRight; }
    set { _paddingRight = value; }
  }

  public bool Enabled
  {
    get { return _enabled; }
    set { _enabled = value; }
  }

  public bool Printable
  {
    get { return _printable; }
    set { _printable = value; }
  }

  /// <summary>
  /// Numeric value; 0 when no value is set
  /// </summary>
  public float NumericValue
  {
    get
    {
      // The stored number is independent of Value, and reads return 0 whenever Value is null,
      // whatever was assigned.
      if (Value == null)
        return 0;

      return _numericValue;
    }
    set
    {
      _numericValue = value;
    }
  }

  public string Label
  {
    get { return _label; }
    set { _label = value; }
  }

  public string Tag
  {
    get { return _tag; }
    set { _tag = value; }
  }

  /// <summary>
  /// Returns Font or null
  /// </summary>
  public System.Drawing.Font Font
  {
    get { return _font; }
    set { _font = value; }
  }

  /// <summary>
  /// Cached value of the cell
  /// </summary>
  public object Value
  {
    get { return _cachedValue; }
    set
    {
      // The outgoing value is kept so that the Format setter can restore it.
      _previousCachedValue = _cachedValue;
      _cachedValue = value;
    }
  }

  public object UserData
  {
    get { return _userData; }
    set { _userData = value; }
  }

  /// <summary>
  /// Index of row
  /// </summary>
  public int Row
  {
    get { return _row; }
    set { _row = value; }
  }

  /// <summary>
  /// Index of column
  /// </summary>
  public int Column
  {
    get { return _col; }
    set { _col = value; }
  }
  /// <summary>
  /// Horizontal Alignment
  /// </summary>
  public XLAlignHorz HorizontalAlignment
  {
    get { return _hAlign; }
    set { _hAlign = value; }
  }
  /// <summary>
  /// Vertical alignment
  /// </summary>
  public XLAlignVert VerticalAlignment
  {
    get { return _vAlign; }
    set { _vAlign = value; }
  }
  /// <summary>
  /// Check if cell has no value and its colors and styles are default
  /// </summary>
  public bool IsDefault
  {
    get
    {
      // Only the value, the three colours and the fill and edge styles are checked. Format, font,
      // border kind and label are ignored. Reset sets exactly the colours tested here.
      return  _cachedValue == null &&
              Utils.IsColorBlack(_foreColor) &&
              Utils.IsColorWhite(_backColor) &&
              Utils.IsColorBlack(_borderColor) &&
              _fillStyle == ToggleMode.Standard &&
              _edgeStyle == Priority.Standard;
    }
  }

  /// <summary>
  /// Clears the value and sets style attributes to default
  /// </summary>
  public void Reset()
  {
    // Only the value and these styles change. The remembered previous value, format, font and
    // position stay as they were.
    _cachedValue = null;

    // set default style
    _foreColor = System.Drawing.Color.Black;
    _backColor = System.Drawing.Color.White;
    _borderColor = System.Drawing.Color.Black;
    _fillStyle = ToggleMode.Standard;
    _edgeStyle = Priority.Standard;
  }

  /// <summary>
  /// Returns true if items have the same value type, format, font, colors and styles
  /// </summary>
  public bool IsStyleEqual(CellFormat item)
  {
    // Values must agree only on their runtime type, not on content. A null format on this cell
    // matches an empty format on the other, because Format returns "" for null. Padding, pattern,
    // line width and alignment are not compared.
    if (this._cachedValue == null && item.Value != null)
      return false;
    if (this._cachedValue != null)
    {
      if (item.Value == null)
        return false;
      if (this._cachedValue.GetType() != item.Value.GetType())
        return false;
    }

    if (this._text == null && item.Format.Length != 0)
      return false;
    if (this._text != null)
    {
      if (item.Format == null)
        return false;
      if (!_text.Equals(item.Format))
        return false;
    }
    if (this._font != null)
    {
      if (item.Font == null)
        return false;

      if (!_font.Equals(item.Font))
        return false;
    }
    if (_foreColor != item.ForeColor)
      return false;
    if (_backColor != item.BackColor)
      return false;
    if (_borderColor != item.BorderColor)
      return false;
    if (_fillStyle != item.FillStyle)
      return false;
    if (_edgeStyle != item.EdgeStyle)
      return false;
    if (_label != item.Label)
      return false;
    if (_borderStyle != item.BorderStyle)
      return false;

    return true;
  }

  public override string ToString()
  {
    return base.ToString() + string.Format(CultureInfo.CurrentCulture, " ['{0}' at {1},{2},{3},{4}]", new object[] { Format, Left, Top, Width, Height });
  }

  internal void Measure(float indent, float top)
  {
    Measure(indent, top, false);
  }

  private float Measure(float indent, float top, bool forceRedraw)
  {
    return 0;
  }
}
#endregion
#region Cell order comparer
internal class CellOrderComparer : System.Collections.IComparer
{
  /// <summary>
  /// Both arguments must be CellFormat instances, or the casts throw InvalidCastException.
  /// </summary>
  public int Compare(Object x, Object y)
  {
    CellFormat xx = (CellFormat)x;
    CellFormat yy = (CellFormat)y;

    int result = 0;

    // find if they are on the same row
    if ((xx.Top >= yy.Top && xx.Top <= yy.Top + yy.Height) ||
         (yy.Top >= xx.Top && yy.Top <= xx.Top + xx.Height))
    {
      // on the same row
      result = xx.Order - yy.Order;
      if (result != 0)
        return result;
    }

    // Scaling by 100 and truncating treats tops closer than 0.01 as equal. For example, Top 10
    // against Top 20.5 gives 1000 - 2050 = -1050, so the first cell sorts earlier.
    result = (int)(xx.Top * 100 - yy.Top * 100);
    if (result != 0)
      return result;

    // Cells with equal tops put the higher FillStyle first, and only then compare Left at the same
    // 0.01 resolution.
    result = (int)yy.FillStyle - (int)xx.FillStyle;
    if (result != 0)
      return result;

    result = (int)(xx.Left * 100 - yy.Left * 100);
    return result;
  }
}
#endregion
