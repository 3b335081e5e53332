/*
 * Reads and writes conditional-formatting rules and the cell ranges they apply to, using a binary
 * record stream through BiffReader and BiffWriter. XLConditionalFormattingRule.Read and Write
 * handle one record in a fixed order: a header with type, operator, the two formula lengths and a
 * flag word; then optional font, border and pattern blocks, each handled by its own class; then
 * the two formula byte runs. Formula bytes become text through formula tokens, and relative
 * references are moved by a row and column offset. Colors are stored as palette indexes through
 * XLStyle, with separate values for transparent. XLRange holds a rectangle of cells that can be
 * moved when rows or columns are inserted or deleted. Each Read must consume exactly the bytes its
 * matching Write produces, in the same order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Text;

namespace C1.Excel
{
  /// <summary>
  /// Rectangle of cells stored as first and last row and column; only the constructors and the
  /// internal Adjust and Read methods change the bounds.
  /// </summary>
  public class XLRange
  {
    private int rowFirst;
    private int columnFirst;
    private int rowLast;
    private int columnLast;

    /// <summary>
    /// The first reference from CellRangeList sets both corners, and each later one overwrites only
    /// the last corner, so the range runs from the first listed reference to the final one. The
    /// bounds are not reordered here as they are in the four-argument constructor. If no references
    /// come back, all four bounds stay 0.
    /// </summary>
    public XLRange(string areaRef, XLReferenceMode mode = XLReferenceMode.A1)
    {
      bool isFirst = true;
      CellRangeList references = new CellRangeList(areaRef, mode);
      foreach (CellReference reference in references.Cells)
      {
        if (isFirst)
        {
          this.RowFirst = this.RowLast = reference.Row;
          this.ColumnFirst = this.ColumnLast = reference.Column;
        }
        else
        {
          this.RowLast = reference.Row;
          this.ColumnLast = reference.Column;
        }
        isFirst = false;
      }
    }

    public XLRange(int row, int col)
    {
      this.RowFirst = this.RowLast = row;
      this.ColumnFirst = this.ColumnLast = col;
    }

    /// <summary>
    /// Puts the corners in order, so (5, 3, 2, 1) gives rows 2 to 5 and columns 1 to 3, whichever
    /// corner the caller gives first.
    /// </summary>
    public XLRange(int rowFirst, int colFirst, int rowLast, int colLast)
    {
      this.RowFirst = Math.Min(rowFirst, rowLast);
      this.RowLast = Math.Max(rowFirst, rowLast);
      this.ColumnFirst = Math.Min(colFirst, colLast);
      this.ColumnLast = Math.Max(colFirst, colLast);
    }

    public int RowFirst
    {
      get => this.rowFirst;
      private set => this.rowFirst = value;
    }

    public int ColumnFirst
    {
      get => this.columnFirst;
      private set => this.columnFirst = value;
    }

    public int RowLast
    {
      get => this.rowLast;
      private set => this.rowLast = value;
    }

    public int ColumnLast
    {
      get => this.columnLast;
      private set => this.columnLast = value;
    }

    /// <summary>
    /// Every field is an int, so the memberwise copy shares nothing with the original.
    /// </summary>
    public XLRange Clone() => (XLRange) this.MemberwiseClone();

    public override int GetHashCode() => base.GetHashCode();

    /// <summary>
    /// Two ranges are equal when all four bounds match, whatever way they were built.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (!(obj is XLRange xlRange))
        return base.Equals(obj);
      return xlRange.RowFirst == this.RowFirst && xlRange.RowLast == this.RowLast && xlRange.ColumnFirst == this.ColumnFirst && xlRange.ColumnLast == this.ColumnLast;
    }

    /// <summary>
    /// A single cell is written as one reference and any larger area as its top-left and
    /// bottom-right corners; the actual text format comes from CellRangeList.
    /// </summary>
    public override string ToString()
    {
      CellRangeList references;
      CellReference topLeft = new CellReference(this.RowFirst, this.ColumnFirst);
      if (this.RowFirst == this.RowLast && this.ColumnFirst == this.ColumnLast)
      {
        references = new CellRangeList(new CellReference[1]{ topLeft });
      }
      else
      {
        CellReference bottomRight = new CellReference(this.RowLast, this.ColumnLast);
        references = new CellRangeList(new CellReference[2]
        {
          topLeft,
          bottomRight
        });
      }
      return references.ToString();
    }

    /// <summary>
    /// The stream order is first row, last row, first column, last column, each an unsigned 16-bit
    /// value. This is not the row, column, row, column order of the public constructor.
    /// </summary>
    internal XLRange(BiffReader reader)
    {
      this.RowFirst = reader.ReadUInt16();
      this.RowLast = reader.ReadUInt16();
      this.ColumnFirst = reader.ReadUInt16();
      this.ColumnLast = reader.ReadUInt16();
    }

    /// <summary>
    /// Same field order as the reading constructor; each bound is cast to ushort, so only its low
    /// 16 bits are written.
    /// </summary>
    internal void Write(BiffWriter writer)
    {
      writer.WriteUInt16((ushort) this.RowFirst);
      writer.WriteUInt16((ushort) this.RowLast);
      writer.WriteUInt16((ushort) this.ColumnFirst);
      writer.WriteUInt16((ushort) this.ColumnLast);
    }

    /// <summary>
    /// Moves the range for count rows inserted (positive) or deleted (negative) at row. For rows 5
    /// to 10, inserting 2 at row 3 gives 7 to 12, and inserting 2 at row 7 gives 5 to 12. Deleting
    /// with row 8 and count -2 leaves the first row and makes the last 8. With row 12 and count -3
    /// the else branch applies, because 12 - 3 = 9 is at most 10, so the last row becomes 7.
    /// </summary>
    internal void AdjustRows(int row, int count)
    {
      if (row <= this.RowFirst)
        this.RowFirst += count;
      if (row <= this.RowLast)
        this.RowLast += count;
      else if (count < 0 && row + count <= this.RowLast && this.RowFirst < this.RowLast)
        this.RowLast += count;
    }

    /// <summary>
    /// Same rule as AdjustRows, applied to the column bounds.
    /// </summary>
    internal void AdjustColumns(int column, int count)
    {
      if (column <= this.ColumnFirst)
        this.ColumnFirst += count;
      if (column <= this.ColumnLast)
        this.ColumnLast += count;
      else if (count < 0 && column + count <= this.ColumnLast && this.ColumnFirst < this.ColumnLast)
        this.ColumnLast += count;
    }

    /// <summary>
    /// Splits on single spaces and skips empty pieces, so double spaces are allowed and empty text
    /// gives an empty array. This matches the space-joined text from the range collection's
    /// ToString.
    /// </summary>
    internal static XLRange[] ParseMany(string text, XLReferenceMode mode = XLReferenceMode.A1)
    {
      List<XLRange> xlRangeList = new List<XLRange>();
      foreach (string rangeText in text.Split(' '))
      {
        if (rangeText.Length != 0)
        {
          XLRange xlRange = new XLRange(rangeText, mode);
          xlRangeList.Add(xlRange);
        }
      }
      return xlRangeList.ToArray();
    }
  }

  /// <summary>
  /// Cell format (Font) information.
  /// </summary>
  public sealed class XLFontFormatting
  {
    /// <summary>
    /// Raw font name bytes exactly as stored in the record; Read and Write use these, not FontName.
    /// </summary>
    private byte[] fontNameData;
    private string fontName;
    private int fontHeight;
    private byte fontCharSet;
    private XLFontScript escapement;
    private XLUnderlineStyle underline;
    private XLFontScript script;
    private XLUnderlineStyle underlineMode;
    private int fontWeight;
    private int family;
    private Color fontColor;
    private FontFlagsValue fontFlags;
    private FontKindValue fontKind;

    /// <summary>Initializes a new instance of XLFontFormatting.</summary>
    public XLFontFormatting()
    {
      // A height of -1 marks the height as unset; weight 400 is the same value the Bold setter
      // uses for not bold.
      this.FontHeight = -1;
      this.FontWeight = 400;
      this.fontKind = FontKindValue.Default;
    }

    /// <summary>
    /// Read and Write never touch this; the name only travels through FontNameData.
    /// </summary>
    internal string FontName
    {
      get => this.fontName;
      set => this.fontName = value;
    }

    /// <summary>Gets or sets the font height in 20ths of a point (1/1440 in).</summary>
    public int FontHeight
    {
      get => this.fontHeight;
      set => this.fontHeight = value;
    }

    /// <summary>Gets or sets font character set (0 to 255).</summary>
    public byte FontCharSet
    {
      get => this.fontCharSet;
      set => this.fontCharSet = value;
    }

    /// <summary>Gets or sets font script (e.g. super script, sub script) type.</summary>
    public XLFontScript Escapement
    {
      get => this.escapement;
      set => this.escapement = value;
    }

    /// <summary>Gets or sets underline style.</summary>
    public XLUnderlineStyle Underline
    {
      get => this.underline;
      set => this.underline = value;
    }

    internal XLFontScript Script
    {
      get => this.script;
      set => this.script = value;
    }

    internal XLUnderlineStyle UnderlineMode
    {
      get => this.underlineMode;
      set => this.underlineMode = value;
    }

    /// <summary>Gets or sets the boldness of the font.</summary>
    public int FontWeight
    {
      get => this.fontWeight;
      set => this.fontWeight = value;
    }

    internal int Family
    {
      get => this.family;
      set => this.family = value;
    }

    /// <summary>
    /// Gets or sets the font color.
    /// </summary>
    public Color FontColor
    {
      get => this.fontColor;
      set => this.fontColor = value;
    }

    /// <summary>Gets or sets a value indicating is the font bold.</summary>
    public bool Bold
    {
      // Any weight of 700 or more counts as bold, but setting false always gives 400, so a weight
      // of 900 becomes 400 after Bold = false.
      get => this.FontWeight >= 700;
      set => this.FontWeight = value ? 700 : 400;
    }

    /// <summary>Gets or sets a value indicating is the font italic.</summary>
    public bool Italic
    {
      get => (this.FontFlags & FontFlagsValue.Italic) != 0;
      set
      {
        if (value)
          this.FontFlags |= FontFlagsValue.Italic;
        else
          this.FontFlags &= ~FontFlagsValue.Italic;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating is the font structed-out.
    /// </summary>
    public bool Strikeout
    {
      get => (this.FontFlags & FontFlagsValue.Strikeout) != 0;
      set
      {
        if (value)
          this.FontFlags |= FontFlagsValue.Strikeout;
        else
          this.FontFlags &= ~FontFlagsValue.Strikeout;
      }
    }

    /// <summary>
    /// Always gives 64 bytes. If nothing is set, a new zero array is returned but not stored. If
    /// the stored array has another length, it is copied into a new 64-byte array, either cut short
    /// or padded with zeros, and that array replaces the stored one.
    /// </summary>
    private byte[] FontNameData
    {
      get
      {
        if (this.fontNameData == null)
          return new byte[64];
        if (this.fontNameData.Length != 64)
        {
          byte[] old = this.fontNameData;
          this.fontNameData = new byte[64];
          Array.Copy((Array) old, 0, (Array) this.fontNameData, 0, Math.Min(64, old.Length));
        }
        return this.fontNameData;
      }
      set => this.fontNameData = value;
    }

    private FontFlagsValue FontFlags
    {
      get => this.fontFlags;
      set => this.fontFlags = value;
    }

    private FontKindValue FontKind
    {
      get => this.fontKind;
      set => this.fontKind = value;
    }

    /// <summary>
    /// Reads 118 bytes: 64 name bytes, then 4-byte and 2-byte fields in the order Write uses.
    /// Several fields are read and thrown away only to keep the position right.
    /// </summary>
    internal void Read(BiffReader reader)
    {
      this.FontNameData = reader.ReadBytes(64);
      this.FontHeight = reader.ReadInt32();
      // Only the low byte of the flags word is kept.
      this.FontFlags = (FontFlagsValue) (byte) reader.ReadInt32();
      this.FontWeight = reader.ReadUInt16();
      int escapementValue = (int) reader.ReadUInt16();
      int underlineValue = reader.ReadInt32();
      // Values outside 0 to 9 become None, so the 255 that Write uses for None comes back as None.
      XLFontScript xlFontScript = escapementValue < 0 || escapementValue > 9 ? XLFontScript.None : (XLFontScript) (byte) escapementValue;
      this.Escapement = xlFontScript;
      XLUnderlineStyle xlUnderlineStyle = underlineValue < 0 || underlineValue > 9 ? XLUnderlineStyle.None : (XLUnderlineStyle) (byte) underlineValue;
      this.Underline = xlUnderlineStyle;
      int colorIndex = reader.ReadInt32();
      reader.ReadInt32();
      this.fontKind = (FontKindValue) (byte) reader.ReadInt32();
      // Index -1, the value Write uses for a transparent color, becomes transparent white (alpha
      // 0, RGB 255,255,255). Any index of 0 or more is looked up in the palette.
      if (colorIndex >= 0)
        this.FontColor = XLStyle.ColorFromIndex(colorIndex);
      else
        this.FontColor = Color.FromArgb(0, (int) byte.MaxValue, (int) byte.MaxValue, (int) byte.MaxValue);
      this.Script = (XLFontScript) (byte) reader.ReadUInt32();
      this.UnderlineMode = (XLUnderlineStyle) (byte) reader.ReadInt32();
      this.Family = reader.ReadInt32();
      reader.ReadInt32();
      reader.ReadInt32();
      reader.ReadInt32();
      reader.ReadUInt16();
    }

    /// <summary>
    /// Writes the same 118 bytes in the same order as Read; changing one side without the other
    /// would shift every later field in the record.
    /// </summary>
    internal void Write(BiffWriter writer)
    {
      writer.WriteBytes(this.FontNameData);
      writer.WriteInt32(this.FontHeight);
      writer.WriteInt32((byte) this.FontFlags);
      writer.WriteUInt16((ushort) this.FontWeight);
      // A zero escapement is written as 255, and the same is done for underline below; Read turns
      // 255 back into None.
      int escapementValue = (byte) this.Escapement != (byte) 0 ? (int) (byte) this.Escapement : 255;
      writer.WriteUInt16((ushort) escapementValue);
      int underlineValue = (byte) this.Underline != (byte) 0 ? (int) (byte) this.Underline : 255;
      writer.WriteInt32(underlineValue);
      // A transparent color is written as index -1, which Read turns back into transparent white.
      int colorIndex = XLStyle.IsTransparent(this.FontColor) ? -1 : XLStyle.IndexFromColor(this.FontColor);
      writer.WriteInt32(colorIndex);
      writer.WriteInt32(0);
      // The kind byte is sign-extended, so a kind of 255 is written as -1; Read keeps only the low
      // byte, which gives 255 again.
      writer.WriteInt32((sbyte) (byte) this.fontKind);
      writer.WriteInt32((byte) this.Script);
      writer.WriteInt32((byte) this.UnderlineMode);
      writer.WriteInt32(this.Family);
      // Fixed values; Read skips these positions without checking them.
      writer.WriteInt32(1);
      writer.WriteInt32(0);
      writer.WriteInt32(0);
      writer.WriteInt16(1);
    }
  }

  /// <summary>
  /// Border sides, diagonal style and their colors, packed into two 32-bit words. Diagonal is not
  /// part of that packing.
  /// </summary>
  public sealed class XLBorderFormatting
  {
    private XLLineStyle leftBorder;
    private XLLineStyle rightBorder;
    private XLLineStyle topBorder;
    private XLLineStyle bottomBorder;
    private Color leftColor;
    private Color rightColor;
    private Color topColor;
    private Color bottomColor;
    private XLDiagonalFlags diagonal;
    private XLLineStyle diagonalStyle;
    private Color diagonalColor;

    public XLLineStyle LeftBorder
    {
      get => this.leftBorder;
      set => this.leftBorder = value;
    }

    public XLLineStyle RightBorder
    {
      get => this.rightBorder;
      set => this.rightBorder = value;
    }

    public XLLineStyle TopBorder
    {
      get => this.topBorder;
      set => this.topBorder = value;
    }

    public XLLineStyle BottomBorder
    {
      get => this.bottomBorder;
      set => this.bottomBorder = value;
    }

    public Color LeftColor
    {
      get => this.leftColor;
      set => this.leftColor = value;
    }

    public Color RightColor
    {
      get => this.rightColor;
      set => this.rightColor = value;
    }

    public Color TopColor
    {
      get => this.topColor;
      set => this.topColor = value;
    }

    public Color BottomColor
    {
      get => this.bottomColor;
      set => this.bottomColor = value;
    }

    public XLDiagonalFlags Diagonal
    {
      get => this.diagonal;
      set => this.diagonal = value;
    }

    public XLLineStyle DiagonalStyle
    {
      get => this.diagonalStyle;
      set => this.diagonalStyle = value;
    }

    public Color DiagonalColor
    {
      get => this.diagonalColor;
      set => this.diagonalColor = value;
    }

    /// <summary>
    /// First word: left style in bits 0-3, right in 4-7, top in 8-11, bottom in 12-15, left color
    /// index in bits 16-22 and right in 23-29. Second word: top color in bits 0-6, bottom in 7-13,
    /// diagonal style in 14-20, diagonal color in 21-24.
    /// </summary>
    internal void Read(BiffReader reader)
    {
      uint firstWord = reader.ReadUInt32();
      uint secondWord = reader.ReadUInt32();
      this.LeftBorder = (XLLineStyle) (firstWord & 15U);
      this.RightBorder = (XLLineStyle) (((int) firstWord & 240) >> 4);
      this.TopBorder = (XLLineStyle) (((int) firstWord & 3840) >> 8);
      this.BottomBorder = (XLLineStyle) (((int) firstWord & 61440) >> 12);
      int leftIndex = ((int) firstWord & 8323072) >> 16;
      int rightIndex = ((int) firstWord & 1065353216) >> 23;
      int topIndex = (int) secondWord & (int) sbyte.MaxValue;
      int bottomIndex = ((int) secondWord & 16256) >> 7;
      // Color index 0 means transparent white, the value Write produces for a transparent color.
      this.LeftColor = leftIndex > 0 ? XLStyle.ColorFromIndex(leftIndex) : Color.FromArgb(0, (int) byte.MaxValue, (int) byte.MaxValue, (int) byte.MaxValue);
      this.RightColor = rightIndex > 0 ? XLStyle.ColorFromIndex(rightIndex) : Color.FromArgb(0, (int) byte.MaxValue, (int) byte.MaxValue, (int) byte.MaxValue);
      this.TopColor = topIndex > 0 ? XLStyle.ColorFromIndex(topIndex) : Color.FromArgb(0, (int) byte.MaxValue, (int) byte.MaxValue, (int) byte.MaxValue);
      this.BottomColor = bottomIndex > 0 ? XLStyle.ColorFromIndex(bottomIndex) : Color.FromArgb(0, (int) byte.MaxValue, (int) byte.MaxValue, (int) byte.MaxValue);
      this.DiagonalStyle = (XLLineStyle) ((secondWord & 2080768U) >> 14);
      int diagonalIndex = ((int) secondWord & 31457280) >> 21;
      this.DiagonalColor = diagonalIndex <= 0 ? Color.FromArgb(0, (int) byte.MaxValue, (int) byte.MaxValue, (int) byte.MaxValue) : XLStyle.ColorFromIndex(diagonalIndex);
    }

    /// <summary>
    /// Transparent colors keep index 0, so they read back as transparent.
    /// </summary>
    internal void Write(BiffWriter writer)
    {
      int leftIndex = 0;
      if (!XLStyle.IsTransparent(this.LeftColor))
        leftIndex = XLStyle.IndexFromColor(this.LeftColor);
      int rightIndex = 0;
      if (!XLStyle.IsTransparent(this.RightColor))
        rightIndex = XLStyle.IndexFromColor(this.RightColor);
      int topIndex = 0;
      if (!XLStyle.IsTransparent(this.TopColor))
        topIndex = XLStyle.IndexFromColor(this.TopColor);
      int bottomIndex = 0;
      if (!XLStyle.IsTransparent(this.BottomColor))
        bottomIndex = XLStyle.IndexFromColor(this.BottomColor);
      int diagonalIndex = 0;
      if (!XLStyle.IsTransparent(this.DiagonalColor))
        diagonalIndex = XLStyle.IndexFromColor(this.DiagonalColor);
      // Color indexes are masked to 7 bits, so an index above 127 loses its high bits instead of
      // running into the next field.
      uint firstWord = (uint) this.LeftBorder | (uint) this.RightBorder << 4 | (uint) this.TopBorder << 8 | (uint) this.BottomBorder << 12 | (uint) ((leftIndex & 127) << 16) | (uint) ((rightIndex & 127) << 23);
      // The diagonal color gets only 4 bits (mask 15) at bit 21, matching the 4-bit field Read
      // takes; larger indexes are cut to their low 4 bits.
      uint secondWord = (uint) (topIndex & 127) | (uint) ((bottomIndex & 127) << 7) | (uint) ((int) (byte) this.DiagonalStyle << 14) | (uint) ((diagonalIndex & 15) << 21);
      writer.WriteUInt32(firstWord);
      writer.WriteUInt32(secondWord);
    }
  }

  /// <summary>
  /// Fill pattern with foreground and background colors, packed into two 16-bit words.
  /// </summary>
  public sealed class XLPatternFormatting
  {
    private XLPattern pattern;
    private Color backColor;
    private Color foreColor;

    public XLPattern Pattern
    {
      get => this.pattern;
      set => this.pattern = value;
    }

    public Color BackColor
    {
      get => this.backColor;
      set => this.backColor = value;
    }

    public Color ForeColor
    {
      get => this.foreColor;
      set => this.foreColor = value;
    }

    /// <summary>
    /// Pattern is in bits 10-15 of the first word; the foreground color index is in bits 0-6 of the
    /// second word and the background in bits 7-13. Index 0 reads as transparent white.
    /// </summary>
    internal void Read(BiffReader reader)
    {
      ushort patternWord = reader.ReadUInt16();
      ushort colorWord = reader.ReadUInt16();
      this.Pattern = (XLPattern) (short) (((int) patternWord & 64512) >> 10);
      int backIndex = ((int) colorWord & 16256) >> 7;
      int foreIndex = (int) colorWord & (int) sbyte.MaxValue;
      this.BackColor = backIndex > 0 ? XLStyle.ColorFromIndex(backIndex) : Color.FromArgb(0, (int) byte.MaxValue, (int) byte.MaxValue, (int) byte.MaxValue);
      this.ForeColor = foreIndex > 0 ? XLStyle.ColorFromIndex(foreIndex) : Color.FromArgb(0, (int) byte.MaxValue, (int) byte.MaxValue, (int) byte.MaxValue);
    }

    /// <summary>
    /// A transparent background is written as index 65 and a transparent foreground as 64, not 0.
    /// Read only turns 0 into transparent, so those indexes go through ColorFromIndex instead.
    /// </summary>
    internal void Write(BiffWriter writer)
    {
      int backIndex = XLStyle.IsTransparent(this.BackColor) ? 65 : XLStyle.IndexFromColor(this.BackColor);
      int foreIndex = XLStyle.IsTransparent(this.ForeColor) ? 64 : XLStyle.IndexFromColor(this.ForeColor);
      ushort patternWord = (ushort) ((short) this.Pattern << 10);
      ushort colorWord = (ushort) (foreIndex | backIndex << 7);
      writer.WriteUInt16(patternWord);
      writer.WriteUInt16(colorWord);
    }
  }

  /// <summary>
  /// A class to build up a XLConditionalFormattingRange.
  /// </summary>
  public class XLConditionalFormattingRangeCollection : Collection<XLRange>
  {
    private XLConditionalFormatting conditionalFormatting;
    private bool toughRecalc;

    /// <summary>
    /// The owning formatting object is set once here; its setter is private.
    /// </summary>
    internal XLConditionalFormattingRangeCollection(XLConditionalFormatting conditionalFormatting) => this.ConditionalFormatting = conditionalFormatting;

    /// <summary>Gets the conditional formatting which it belongs to.</summary>
    public XLConditionalFormatting ConditionalFormatting
    {
      get => this.conditionalFormatting;
      private set => this.conditionalFormatting = value;
    }

    /// <summary>
    /// Gets or sets a value indicating whether it should force recalculate to others.
    /// </summary>
    public bool ToughRecalc
    {
      get => this.toughRecalc;
      set => this.toughRecalc = value;
    }

    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    /// <returns>A string that represents the current object.</returns>
    public override string ToString()
    {
      // Joins the ranges' text with single spaces, the separator that ParseMany splits on.
      StringBuilder stringBuilder = new StringBuilder();
      foreach (XLRange xlRange in this)
      {
        if (stringBuilder.Length > 0)
          stringBuilder.Append(' ');
        stringBuilder.Append((object) xlRange);
      }
      return stringBuilder.ToString();
    }
  }

  /// <summary>
  /// Conditional formatting rule based on cell values or formulas.
  /// </summary>
  public class XLConditionalFormattingRule
  {
    private XLConditionalFormattingType type;
    private XLConditionalFormattingOperator conditionOperator;
    private int priority;
    private bool stopIfTrue;
    private XLFontFormatting font;
    private XLBorderFormatting border;
    private XLPatternFormatting pattern;
    private string firstFormula;
    private string secondFormula;
    private object parameter;

    /// <summary>Initializes a new instance of XLConditionalFormattingRule.</summary>
    public XLConditionalFormattingRule() => this.Type = XLConditionalFormattingType.CellIs;

    /// <summary>Gets or sets the type of the comparison.</summary>
    public XLConditionalFormattingType Type
    {
      get => this.type;
      set => this.type = value;
    }

    /// <summary>Gets or sets the formula operator.</summary>
    public XLConditionalFormattingOperator Operator
    {
      get => this.conditionOperator;
      set => this.conditionOperator = value;
    }

    /// <summary>
    /// Gets or sets the priority.
    /// </summary>
    public int Priority
    {
      get => this.priority;
      set => this.priority = value;
    }

    /// <summary>Gets or sets a value indicating whether stopping to look further.</summary>
    public bool StopIfTrue
    {
      get => this.stopIfTrue;
      set => this.stopIfTrue = value;
    }

    /// <summary>Gets or sets the font format.</summary>
    public XLFontFormatting Font
    {
      get => this.font;
      set => this.font = value;
    }

    /// <summary>Gets or sets the border format.</summary>
    public XLBorderFormatting Border
    {
      get => this.border;
      set => this.border = value;
    }

    /// <summary>Gets or sets the pattern format.</summary>
    public XLPatternFormatting Pattern
    {
      get => this.pattern;
      set => this.pattern = value;
    }

    /// <summary>Gets or sets the formula used as first operand.</summary>
    public string FirstFormula
    {
      get => this.firstFormula;
      set => this.firstFormula = value;
    }

    /// <summary>Gets or sets the formula used as second operand.</summary>
    public string SecondFormula
    {
      get => this.secondFormula;
      set => this.secondFormula = value;
    }

    /// <summary>Gets or sets a parameter of the rule.</summary>
    public object Parameter
    {
      get => this.parameter;
      set => this.parameter = value;
    }

    /// <summary>
    /// Gets a value indicating whether the rule is empty.
    /// </summary>
    public bool IsEmpty => this.Font == null && this.Border == null && this.Pattern == null;

    /// <summary>
    /// Returns a copy of this XLConditionalFormattingRule object.
    /// </summary>
    /// <returns>An XLConditionalFormattingRule that represents a copy of this object.</returns>
    public XLConditionalFormattingRule Clone() => (XLConditionalFormattingRule) this.MemberwiseClone();

    /// <summary>
    /// Turns stored formula bytes back into formula text; empty or null data gives an empty string.
    /// Relative references get rowOffset and columnOffset added, undoing the subtraction in
    /// EncodeFormula. For example, a stored relative value of 2 with offset 5 comes back as 7.
    /// </summary>
    private static string DecodeFormula(C1XLBook book, byte[] data, int rowOffset, int columnOffset)
    {
      if (data == null || data.Length == 0)
        return string.Empty;
      using (MemoryStream input = new MemoryStream(data, 0, data.Length))
      {
        using (BinaryReader binaryReader = new BinaryReader((Stream) input))
        {
          Stack<FormulaToken> rpnTokenStack = CellFormula.ReadTokens(binaryReader, book, data.Length);
          List<FormulaToken> tokens = new List<FormulaToken>();
          // ToArray on a Stack lists items from top to bottom; inserting each one at index 0 turns
          // that back into the order the tokens were pushed.
          foreach (FormulaToken rpnToken in rpnTokenStack.ToArray())
          {
            // Only parts flagged Relative are moved: Children by rowOffset when ValueClass is
            // relative, ChildrenSize by columnOffset when Book is relative. Area tokens repeat the
            // same check on their own fields.
            if (rpnToken is ReferenceToken referenceToken)
            {
              if (referenceToken.ValueClass == XLReferenceType.Relative)
                referenceToken.Children += rowOffset;
              if (referenceToken.Book == XLReferenceType.Relative)
                referenceToken.ChildrenSize += columnOffset;
              if (rpnToken is AreaToken areaToken)
              {
                if (areaToken.ValueClass == XLReferenceType.Relative)
                  areaToken.Children += rowOffset;
                if (areaToken.Book == XLReferenceType.Relative)
                  areaToken.ChildrenSize += columnOffset;
              }
            }
            else if (rpnToken is Ref3dToken ref3dToken)
            {
              // 3D references change RowIndex and Column, and 3D areas also change their To
              // fields, each only when that part is relative.
              if (ref3dToken.ReferenceTypeRow == XLReferenceType.Relative)
                ref3dToken.RowIndex += rowOffset;
              if (ref3dToken.ReferenceTypeColumn == XLReferenceType.Relative)
                ref3dToken.Column += columnOffset;
              if (rpnToken is Area3dToken area3dToken)
              {
                if (area3dToken.ReferenceTypeRowTo == XLReferenceType.Relative)
                  area3dToken.RowIndexTo += rowOffset;
                if (area3dToken.ReferenceTypeColumnTo == XLReferenceType.Relative)
                  area3dToken.ColumnTo += columnOffset;
              }
            }
            tokens.Insert(0, rpnToken);
          }
          // The changed tokens go into a new CellFormula, and its Text gives the result.
          return new CellFormula((object) book)
          {
            Tokens = tokens.ToArray()
          }.Text;
        }
      }
    }

    /// <summary>
    /// Parses the formula text into new tokens and subtracts the offsets from relative parts, the
    /// reverse of DecodeFormula. A null or empty formula gives an empty array, which Write treats
    /// as no formula.
    /// </summary>
    private static byte[] EncodeFormula(C1XLBook book, string formula, int rowOffset, int columnOffset)
    {
      if (string.IsNullOrEmpty(formula))
        return Array.Empty<byte>();
      FormulaToken[] tokens = new CellFormula((object) book)
      {
        Text = formula
      }.Tokens;
      foreach (FormulaToken rpnToken in tokens)
      {
        if (rpnToken is ReferenceToken referenceToken)
        {
          if (referenceToken.ValueClass == XLReferenceType.Relative)
            referenceToken.Children -= rowOffset;
          if (referenceToken.Book == XLReferenceType.Relative)
            referenceToken.ChildrenSize -= columnOffset;
          if (rpnToken is AreaToken areaToken)
          {
            if (areaToken.ValueClass == XLReferenceType.Relative)
              areaToken.Children -= rowOffset;
            if (areaToken.Book == XLReferenceType.Relative)
              areaToken.ChildrenSize -= columnOffset;
          }
        }
        else if (rpnToken is Ref3dToken ref3dToken)
        {
          if (ref3dToken.ReferenceTypeRow == XLReferenceType.Relative)
            ref3dToken.RowIndex -= rowOffset;
          if (ref3dToken.ReferenceTypeColumn == XLReferenceType.Relative)
            ref3dToken.Column -= columnOffset;
          if (rpnToken is Area3dToken area3dToken)
          {
            if (area3dToken.ReferenceTypeRowTo == XLReferenceType.Relative)
              area3dToken.RowIndexTo -= rowOffset;
            if (area3dToken.ReferenceTypeColumnTo == XLReferenceType.Relative)
              area3dToken.ColumnTo -= columnOffset;
          }
        }
      }
      // The first two bytes of the encoded buffer are dropped and only the rest is returned; the
      // record gets the formula lengths from these returned arrays.
      byte[] buffer = CellFormula.EncodeTokens(tokens);
      byte[] destinationArray = new byte[buffer.Length - 2];
      Array.Copy((Array) buffer, 2, (Array) destinationArray, 0, destinationArray.Length);
      return destinationArray;
    }

    /// <summary>
    /// The caller must have the reader at the start of the record body. Fields come in the order
    /// Write uses: type, operator, the two formula lengths, the flag word, a skipped 16-bit value,
    /// the blocks, then the formulas.
    /// </summary>
    internal void Read(BiffReader reader, XLSheet sheet, int rowOffset, int columnOffset)
    {
      C1XLBook book = sheet.Book;
      this.Type = (XLConditionalFormattingType) reader.ReadByte();
      this.Operator = (XLConditionalFormattingOperator) reader.ReadByte();
      // The lengths are read now but used only after the optional blocks, because the formula
      // bytes come last.
      int firstLength = (int) reader.ReadUInt16();
      int secondLength = (int) reader.ReadUInt16();
      ConditionalFormatFlags flags = (ConditionalFormatFlags) reader.ReadInt32();
      reader.ReadInt16();
      // The CF record holds no priority: bits 17-18 of the flag word are the foreground and
      // background "unchanged" bits, so Priority stays 0 (unset).
      if ((flags & ConditionalFormatFlags.FontBlock) != 0)
      {
        this.Font = new XLFontFormatting();
        this.Font.Read(reader);
      }
      if ((flags & ConditionalFormatFlags.BorderBlock) != 0)
      {
        this.Border = new XLBorderFormatting();
        this.Border.Read(reader);
      }
      if ((flags & ConditionalFormatFlags.PatternBlock) != 0)
      {
        this.Pattern = new XLPatternFormatting();
        this.Pattern.Read(reader);
      }
      // A length of 0 reads no bytes, and DecodeFormula then returns an empty string.
      byte[] firstData = reader.ReadBytes(firstLength);
      byte[] secondData = reader.ReadBytes(secondLength);
      this.FirstFormula = XLConditionalFormattingRule.DecodeFormula(book, firstData, rowOffset, columnOffset);
      this.SecondFormula = XLConditionalFormattingRule.DecodeFormula(book, secondData, rowOffset, columnOffset);
    }

    /// <summary>
    /// Builds a whole CF record from BeginRecord to EndRecord. The offsets must match the ones Read
    /// will use so relative references come back unchanged.
    /// </summary>
    internal void Write(BiffWriter writer, XLSheet sheet, int rowOffset, int columnOffset)
    {
      C1XLBook book = sheet.Book;
      byte[] firstData = XLConditionalFormattingRule.EncodeFormula(book, this.FirstFormula, rowOffset, columnOffset);
      byte[] secondData = XLConditionalFormattingRule.EncodeFormula(book, this.SecondFormula, rowOffset, columnOffset);
      // The flag word starts with bits 0-21 and bit 31 set. Each block that is present then sets
      // its block flag and clears some of these bits.
      ConditionalFormatFlags flags = (ConditionalFormatFlags) 2151677951U;
      // The CF record holds no priority; bits 17-18 are the foreground and background
      // "unchanged" bits, so Priority is not written into the flag word.
      ConditionalFormatFlags ruleFlags = flags;
      if (this.Font != null)
        ruleFlags |= ConditionalFormatFlags.FontBlock;
      if (this.Border != null)
      {
        ruleFlags |= ConditionalFormatFlags.BorderBlock;
        // A border clears bits 10-13. It also clears bits 14-15 when the diagonal has a style or a
        // color that is not transparent.
        ruleFlags &= (ConditionalFormatFlags) 4294951935U;
        if ((int) (byte) this.Border.DiagonalStyle != 0 || !XLStyle.IsTransparent(this.Border.DiagonalColor))
          ruleFlags &= (ConditionalFormatFlags) 4294918143U;
      }
      if (this.Pattern != null)
      {
        ruleFlags |= ConditionalFormatFlags.PatternBlock;
        // A pattern clears bit 16 when its pattern is not zero, bit 17 when its foreground is
        // neither transparent nor matched by MatchesRgbOpaque against 255,255,255, and bit 18 when
        // its background is not transparent.
        if ((int) (short) this.Pattern.Pattern != 0)
          ruleFlags &= (ConditionalFormatFlags) 4294901759U;
        if (!XLStyle.IsTransparent(this.Pattern.ForeColor) && !XLStyle.MatchesRgbOpaque(this.Pattern.ForeColor, (int) byte.MaxValue, (int) byte.MaxValue, (int) byte.MaxValue))
          ruleFlags &= (ConditionalFormatFlags) 4294836223U;
        if (!XLStyle.IsTransparent(this.Pattern.BackColor))
          ruleFlags &= (ConditionalFormatFlags) 4294705151U;
      }
      writer.BeginRecord(BiffRecordType.CF);
      // Type values above 2 are written as 2; for example, a Type of 5 is stored as 2, so Read
      // returns 2, not the original value.
      writer.WriteByte((byte) Math.Min(2, (int) (byte) this.Type));
      writer.WriteByte((byte) this.Operator);
      writer.WriteUInt16((ushort) (firstData.Length != 0 ? firstData.Length : 0));
      writer.WriteUInt16((ushort) (secondData.Length != 0 ? secondData.Length : 0));
      writer.WriteInt32((int) (uint) ruleFlags);
      // A fixed 16-bit value that Read skips without checking.
      writer.WriteUInt16((ushort) 32770);
      // The blocks are chosen from the same flag word and written in font, border, pattern order.
      // Read depends on this order because it has no other way to find where each block starts.
      if ((ruleFlags & ConditionalFormatFlags.FontBlock) != 0)
        this.Font.Write(writer);
      if ((ruleFlags & ConditionalFormatFlags.BorderBlock) != 0)
        this.Border.Write(writer);
      if ((ruleFlags & ConditionalFormatFlags.PatternBlock) != 0)
        this.Pattern.Write(writer);
      // Empty formulas add no bytes, which matches the zero lengths written in the header.
      if (firstData.Length != 0)
        writer.WriteBytesRange(firstData, 0, firstData.Length);
      if (secondData.Length != 0)
        writer.WriteBytesRange(secondData, 0, secondData.Length);
      writer.EndRecord();
    }
  }
}
