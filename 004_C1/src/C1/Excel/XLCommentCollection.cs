/*
 * Keeps the ordered comments of one sheet. Each Add overload leads into Insert, which drops
 * invalid comments, points the inserted comment at the sheet, and removes any comment already on
 * the same cell when this is the sheet's own collection.
 */
namespace C1.Excel
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Text;

  public class XLCommentCollection : IEnumerable
  {
    private XLSheet sheet;
    private List<XLComment> comments;

    internal XLCommentCollection(XLSheet sheet)
    {
      this.comments =  new List<XLComment>();
      this.sheet =  sheet;
    }

    IEnumerator IEnumerable.GetEnumerator() => this.comments.GetEnumerator();

    public int Count => this.comments.Count;

    public XLSheet Sheet => this.sheet;

    public XLComment this[int index] => this.comments[index];

    public void Clear() => this.comments.Clear();

    public bool Contains(XLComment comment) => this.comments.Contains(comment);

    public int IndexOf(XLComment comment) => this.comments.IndexOf(comment);

    public void Remove(XLComment comment) => this.comments.Remove(comment);

    public void RemoveAt(int index) => this.comments.RemoveAt(index);

    public XLComment Add(XLComment comment) => Insert(Count, comment);

    public XLComment Add(int rowIndex, int colIndex, string author) => Add(rowIndex, colIndex, author, (string) null);

    public XLComment Add(int rowIndex, int colIndex, string author, string text) => Add(rowIndex, colIndex, author, text, false);

    /// <summary>
    /// Negative indices return null instead of a comment. With toRtf, text that does not start with
    /// {\rtf is wrapped in a small RTF document with the author and a colon in bold, followed by
    /// the text. Null text adds nothing after the author.
    /// </summary>
    public XLComment Add(int rowIndex, int colIndex, string author, string text, bool toRtf)
    {
      if (rowIndex < 0 || colIndex < 0)
        return (XLComment) null;
      if (toRtf && (text == null || !text.StartsWith("{\\rtf")))
      {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append("{\\rtf1{\\fonttbl{\\f0\\fnil Calibri;}{\\f1\\fnil Tahoma;}}");
        stringBuilder.Append("{\\colortbl \\red0\\green0\\blue0;\\red0\\green0\\blue0;}");
        stringBuilder.Append("\\pard\\cf0\\f0\\fs22\\b\\cf1\\fs18\\f1 ").Append(author);
        stringBuilder.Append(":\\b0 ").Append('\n').Append(text).Append("\\par}");
        text = stringBuilder.ToString();
      }
      // The comment is built against this collection's sheet, and Add(comment) then inserts it at
      // the end.
      return Add(new XLComment(Sheet, rowIndex, colIndex, author, text));
    }

    public XLComment Insert(int index, XLComment comment)
    {
      if (comment.IsInvalid)
        return (XLComment) null;
      // Only the sheet's own collection replaces comments: an existing comment on the same cell is
      // removed first. The index drops by one for each removal before it, so it counts positions in
      // the shortened list.
      if (Sheet != null && (object) Sheet.Comments == (object) this)
      {
        List<XLComment> xlCommentList = new List<XLComment>();
        for (int index1 = 0; index1 <  Sheet.Comments.Count; ++index1)
        {
          XLComment comment1 = Sheet.Comments[index1];
          if (comment1.RowIndex ==  comment.RowIndex && comment1.ColumnIndex ==  comment.ColumnIndex)
            xlCommentList.Add(comment1);
        }
        foreach (XLComment comment2 in xlCommentList)
        {
          if (this.comments.IndexOf(comment2) < index)
            --index;
          this.comments.Remove(comment2);
        }
      }
      // Add passes the count taken before any removal. With three comments and one on the same
      // cell at position 1, index 3 drops to 2, which is the new end. An index above the shortened
      // count makes List.Insert throw.
      this.comments.Insert(index, comment);
      // Reassigning Sheet moves the text box's parent to this collection's sheet, even for a
      // comment built elsewhere.
      comment.Sheet = Sheet;
      return comment;
    }

    /// <summary>
    /// Copies go straight into the list, without Insert's validity and same-cell checks.
    /// </summary>
    internal XLCommentCollection CloneForSheet(XLSheet sheet)
    {
      XLCommentCollection commentCollection = new XLCommentCollection(sheet);
      foreach (XLComment comment in (IEnumerable) this)
        commentCollection.comments.Add(comment.Clone());
      return commentCollection;
    }
  }
}
