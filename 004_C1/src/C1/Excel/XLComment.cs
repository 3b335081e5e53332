/*
 * Represents a note on one cell: its position, author, show flag, and an XLCommentShape text box.
 * The text box also holds the owning sheet, because Sheet reads and writes through it. A comment
 * comes from the public constructor, from a BIFF Note record through the reader constructor, or
 * from cloning. WriteRecord writes the Note record back.
 */
namespace C1.Excel
{
  using System;

  public class XLComment : ICloneable
  {
    private bool show;
    private string author;
    private XLCommentShape textBox;
    internal int rowIndex;
    internal int colIndex;
    private int options;

    public XLComment(int row, int col, string author, string text)
      : this((XLSheet) null, row, col, author, text)
    {
    }

    internal XLComment(XLSheet sheet, int row, int col, string author, string text)
    {
      // The text box is created before Sheet is set, because the Sheet setter writes into it.
      this.textBox =  new XLCommentShape(sheet, text);
      Sheet = sheet;
      Author = author;
      RowIndex = row;
      ColumnIndex = col;
    }

    /// <summary>
    /// The fields are read in the same order WriteRecord writes them. Only bit 1 (0x0002, fShow) of
    /// the flag word is used, and it sets IsShow.
    /// </summary>
    internal XLComment(BiffReader reader)
    {
      RowIndex = reader.ReadUInt16();
      ColumnIndex = reader.ReadUInt16();
      int num = reader.ReadUInt16();
      // No text box is made here, so IsShow only stores the flag and IsInvalid stays true until
      // TextBox is assigned.
      IsShow = (num & 2) !=  0;
      Options = reader.ReadUInt16();
      Author = reader.ReadString();
    }

    object ICloneable.Clone() => Clone();

    public XLComment Clone() => CloneForSheet(null);

    /// <summary>
    /// The copy gets its own text box, cloned for the target sheet, and then points at that sheet.
    /// Clone passes null.
    /// </summary>
    internal XLComment CloneForSheet(XLSheet sheet)
    {
      XLComment xlComment = (XLComment) MemberwiseClone();
      xlComment.textBox =  ((XLCommentShape) this.textBox.Clone(sheet));
      xlComment.Sheet = sheet;
      return xlComment;
    }

    /// <summary>
    /// XLCommentCollection.Insert returns null for a comment without a text box or with row or
    /// column -1. Other negative indices pass this test.
    /// </summary>
    internal bool IsInvalid => this.textBox ==  null || RowIndex ==  -1 || ColumnIndex ==  -1;

    public bool IsShow
    {
      get => this.show;
      // Keeps the text box's Visible in step with the flag whenever a text box exists.
      set
      {
        if (this.textBox !=  null)
          this.textBox.Visible =  value;
        this.show =  value;
      }
    }

    public int RowIndex
    {
      get => this.rowIndex;
      set => this.rowIndex = value;
    }

    public int ColumnIndex
    {
      get => this.colIndex;
      set => this.colIndex = value;
    }

    public string Author
    {
      get => this.author;
      internal set => this.author = value;
    }

    public XLSheet Sheet
    {
      get => this.textBox.Sheet;
      internal set => this.textBox.parentSheet = value;
    }

    public XLCell Cell => Sheet.GetCell(RowIndex, ColumnIndex);

    public XLCommentShape TextBox
    {
      get => this.textBox;
      internal set => this.textBox = value;
    }

    internal int Options
    {
      get => this.options;
      set => this.options = value;
    }

    /// <summary>
    /// The flag word holds only IsShow, in bit 1 (0x0002, fShow). The byte after the author is a
    /// fixed trailing 0.
    /// </summary>
    internal void WriteRecord(BiffWriter writer)
    {
      int num = IsShow ? 2 : 0;
      writer.BeginRecord(BiffRecordType.Note);
      writer.WriteUInt16((ushort) RowIndex);
      writer.WriteUInt16((ushort) ColumnIndex);
      writer.WriteUInt16((ushort) num);
      writer.WriteUInt16((ushort) Options);
      writer.WriteString(Author);
      writer.WriteByte(0);
      writer.EndRecord();
    }
  }
}
