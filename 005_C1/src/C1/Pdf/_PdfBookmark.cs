using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace C1.Pdf
{
  /// <summary>
  /// Represents a collection of bookmarks.
  /// </summary>
  /// <remarks>You cannot create an instance of this class.</remarks>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class PdfBookmarkCollection : List<PdfBookmark>
  {
    Dictionary<string, int> _lookup;
    internal int objectNumber;
    internal C1PdfDocumentBase document;
    internal PdfBookmarkCollection sortedItems;

    internal PdfBookmarkCollection(C1PdfDocumentBase doc)
    {
      _lookup = new Dictionary<string, int>();
      document = doc;
    }

    /// <summary>
    /// Adds a <see cref="PdfBookmark"/> to the end of the <see cref="PdfBookmarkCollection"/>.
    /// </summary>
    /// <param name="bookmark">The bookmark to add.</param>
    public new void Add(PdfBookmark bookmark)
    {
      // Bookmarks that share page index, text, level and rounded Y/4 count as one, and later ones
      // are dropped. Example: Y 100 and 101 both give 25. Halves round to even, so 98 (24.5) gives
      // 24.
      string key = string.Format("{0}{1}{2}{3}", bookmark.PageIndex, bookmark.Text, bookmark.Level,
        Math.Round(bookmark.Y / 4));

      if (!_lookup.ContainsKey(key))
      {
        _lookup.Add(key, this.Count);
        base.Add(bookmark);
      }
    }

    /// <summary>
    /// Retrieves a bookmark by the text, page, level and vertical position.
    /// </summary>
    /// <param name="text">Specifies the title of the bookmark to retrieve.</param>
    /// <param name="page">Specifies the page index of the bookmark to retrieve.</param>
    /// <param name="level">Specifies the level of the bookmark to retrieve.</param>
    /// <param name="y">Specifies the vertical position of the bookmark to retrieve.</param>
    public PdfBookmark GetBy(string text, int page, int level, double y)
    {
      // The key must be built exactly as in Add, or lookups miss.
      string key = string.Format("{0}{1}{2}{3}", page, text, level, Math.Round(y / 4));
      if (_lookup.ContainsKey(key))
      {
        int idx = _lookup[key];
        if (idx >= 0 && idx < this.Count)
          return this[idx];
      }
      return null;
    }

    internal void WriteOutline()
    {
      int maxLevel = 12;
      PdfBookmark[] lastBookmark = new PdfBookmark[maxLevel];

      sortedItems = new PdfBookmarkCollection(document);

      // First do some preparation
      foreach (PdfBookmark bookmark in this)
      {
        // Bookmarks whose page is not in a document are not written.
        if (bookmark.PageIndex > -1)
        {
          // parent becomes the last bookmark seen at this same level, in collection order. Only
          // levels 0 to 11 get one.
          if (bookmark.Level >= 0 && bookmark.Level < maxLevel)
            bookmark.parent = lastBookmark[bookmark.Level];

          if (bookmark.Level >= 0 && bookmark.Level < maxLevel)
            lastBookmark[bookmark.Level] = bookmark;

          // Going through Add repeats the duplicate check with the page indices as they are now.
          sortedItems.Add(bookmark);
        }
      }

      // Ready to output bookmarks
      if (sortedItems.Count == 0)
        return;

      // order comes from a counter that grows with each construction, so distinct bookmarks differ
      // in order and the sort yields creation order. The later criteria only decide a bookmark
      // against itself.
      sortedItems.Sort();

      objectNumber = document.BeginObj("Outline object");
      document.BeginDict();
      document.AddDictEntry("Count", sortedItems.Count);
      // First and Last assume the sorted bookmarks are written right after this object, so the
      // entry at index i gets N + 1 + i.
      document.Write("/First {0}", document.FmtReference(objectNumber + 1));
      int lastTop = 0;
      for (int i = 1; i < sortedItems.Count; i++)
        if (sortedItems[i].Level <= sortedItems[lastTop].Level)
          lastTop = i;
      document.Write("/Last {0}", document.FmtReference(objectNumber + 1 + lastTop));
      document.EndDict();
      document.EndObj();

      foreach (PdfBookmark bookmark in sortedItems)
        bookmark.WriteBookmark(document);
    }
  }

  /// <summary>
  /// Represents a bookmark in a PDF document.
  /// </summary>
  /// <remarks>You cannot create an instance of this class.</remarks>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class PdfBookmark : IComparable
  {
    internal int objectNumber;
    internal int order;
    internal PdfBookmark parent;
    internal bool isOpen;
    private static int _globalCounter; // Counter for naming new bookmarks

    #region ** internal constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="PdfBookmark"/> class.
    /// </summary>
    internal PdfBookmark(string text, int level, PdfPage page, double dy, bool fresh)
    {
      Text = text;    // Title of bookmark
      Level = level;  // Level 
      Page = page;    // Page reference
      Y = dy;         // Top coordinate of bookmark
      isOpen = fresh;

      // The counter is static, so all documents share one order sequence.
      order = _globalCounter;  // Set order number
      _globalCounter++;
    }
    #endregion ** internal constructor

    #region ** properties

    /// <summary>
    /// Gets or sets title of the bookmark.
    /// </summary>
    public string Text { get; set; }

    /// <summary>
    /// Gets or sets hierarchy level of the bookmark.
    /// </summary>
    public int Level { get; set; }

    /// <summary>
    /// Gets or sets the page referred to by the bookmark.
    /// </summary>
    public PdfPage Page { get; set; }

    /// <summary>
    /// Gets or sets the Y position referred to by the bookmark.
    /// </summary>
    public double Y { get; set; }

    /// <summary>
    /// Gets the index of the page referred to by the bookmark, or -1 if the page is not in a document.
    /// </summary>
    public int PageIndex
    {
      get
      {
        // Computed on each read, so it follows the page when it moves or is removed.
        if (Page != null && Page.doc != null)
          return Page.doc.Pages.IndexOf(Page);
        else
          return -1;
      }
    }

    #endregion ** properties

    #region ** implementation
    /// <summary>
    /// Compares this bookmark with another bookmark.
    /// </summary>
    /// <param name="obj">The bookmark to compare with.</param>
    /// <returns>A value that indicates the relative order of the bookmarks.</returns>
    public int CompareTo(object obj)
    {
      // Any bookmark sorts after null.
      if (obj == null)
        return 1;

      int res = 0;
      PdfBookmark bookmark = (PdfBookmark)obj;
      if (res == 0)                                   // Get order in that bookmarks were added
        res = this.order - bookmark.order;
      if (res == 0)                                   // Get hierarchical level
        res = Level - bookmark.Level;
      if (res == 0 && this.parent != null)            // Get previous bookmark
        res = parent.CompareTo(bookmark.parent);
      if (res == 0)                                   // Get page index
        res = PageIndex - bookmark.PageIndex;

      // A larger Y sorts first. The factor 1000 keeps differences down to 0.001 from truncating to
      // 0.
      if (res == 0)
        res = (int)(1000.0 * (bookmark.Y - Y));       // Y position

      return res;
    }


    /// <summary>
    /// Output bookmark
    /// </summary>
    /// <param name="pdfDoc"></param>
    internal void WriteBookmark(C1PdfDocumentBase pdfDoc)
    {
      objectNumber = pdfDoc.BeginObj("Bookmark");
      pdfDoc.BeginDict();

      pdfDoc.AddDictString("Title", this.Text, true);

      // The page's object number is used as it stands, so it must be assigned before the outline
      // is written.
      int destObj = Page._objNo;
      pdfDoc.Write("/Dest [ {0} /XYZ null {1} null ]\r\n", pdfDoc.FmtReference(destObj), pdfDoc.FmtDouble(Y));

      WriteLink(pdfDoc, "Parent", SixState.Six0);
      WriteLink(pdfDoc, "First", SixState.Six1);
      WriteLink(pdfDoc, "Prev", SixState.Six3);
      WriteLink(pdfDoc, "Next", SixState.Six4);
      WriteLink(pdfDoc, "Last", SixState.Six2);
      WriteLink(pdfDoc, "Count", SixState.Six5);

      pdfDoc.EndDict();
      pdfDoc.EndObj();
    }

    // bookmark output helper: add entry reference to bookmark of designated type
    internal void WriteLink(C1PdfDocumentBase pdfDoc, string type, SixState access)
    {
      int idx = FindRelativeIndex(pdfDoc, access);
      // Below -1 means no related bookmark, and the entry is omitted. -1 yields idx + N + 1 = N,
      // the outline object itself, which serves as the parent of top-level entries.
      if (idx < -1)
        return;

      if (access == SixState.Six5)
      {
        if (idx > 0)
        {
          // A negative count marks the entry as closed. Zero is not written.
          pdfDoc.AddDictEntry(type, isOpen ? idx : -idx);
        }
        return;
      }

      // Example: outline object 40 and index 2 give object 43.
      int obNo = idx + pdfDoc.Bookmarks.objectNumber + 1;
      pdfDoc.AddDictEntry(type, pdfDoc.FmtReference(obNo));
    }

    /// <summary>
    /// Returns the index of a related bookmark in the sorted bookmark list:
    /// the parent, the first child, the last child, the previous or next
    /// bookmark with the same parent, or the number of descendants.
    /// A value less than -1 is returned if there is no such bookmark.
    /// The object number is found by: outline object number + index + 1.
    /// </summary>
    internal int FindRelativeIndex(C1PdfDocumentBase pdfDoc, SixState access)
    {
      // Relations come from levels in the sorted list, not from the parent field. This bookmark
      // must be in sortedItems.
      PdfBookmarkCollection bookmarks = pdfDoc.Bookmarks.sortedItems;
      int foundIdx;
      int curCount = bookmarks.IndexOf(this);

      // loop depending on type of reference
      switch (access)
      {
        // go backwards to find parent
        case SixState.Six0:
          {
            for (foundIdx = curCount - 1; foundIdx >= 0; foundIdx--)
            {
              int tmpLevel = bookmarks[foundIdx].Level;
              if (tmpLevel < Level)
                return foundIdx;
            }
            // check if merely detached from others
            if (Level == 0 && pdfDoc.ConformanceLevel != PdfConformanceLevel.None)
              return -1;

            break;
          }
        case SixState.Six1:
          {
            // search for child
            if (curCount < bookmarks.Count - 1 &&
                bookmarks[curCount + 1].Level > Level)
              return curCount + 1;
            break;
          }
        case SixState.Six2:
          {
            // the list of children is searched to find the last child
            for (foundIdx = curCount + 1; foundIdx < bookmarks.Count; foundIdx++)
            {
              int tmpLevel = bookmarks[foundIdx].Level;
              if (tmpLevel <= Level)
                break;
            }
            // check if last index is different from starting index (bookmark was found)
            if (foundIdx - 1 > curCount)
              return foundIdx - 1;
            break;
          }
        case SixState.Six4:
          {
            // go forward to find sibling
            for (foundIdx = curCount + 1; foundIdx < bookmarks.Count; foundIdx++)
            {
              // A shallower entry ends this parent's children, so the search stops there.
              int tmpLevel = bookmarks[foundIdx].Level;
              if (tmpLevel == Level)
                return foundIdx;
              if (tmpLevel < Level)
                break;
            }
            break;
          }
        case SixState.Six3:
          {
            // go backwards to find sibling
            for (foundIdx = curCount - 1; foundIdx >= 0; foundIdx--)
            {
              int tmpLevel = bookmarks[foundIdx].Level;
              if (tmpLevel == Level)
                return foundIdx;
              if (tmpLevel < Level)
                break;
            }
            break;
          }
        case SixState.Six5:
          {
            // count
            int count = 0;
            // Counts every deeper entry that follows, so all descendants are counted, not just
            // direct children. Example: levels [0,1,2,1,0] give 3 for index 0.
            for (foundIdx = curCount + 1; foundIdx < bookmarks.Count; foundIdx++)
            {
              if (bookmarks[foundIdx].Level > Level)
                count++;
              else
                return foundIdx - curCount - 1;
            }
            return count;
          }
      }
      // not found: return -2
      return -2;
    }
    #endregion ** implementation
  }
}
