using System;
using System.ComponentModel;

namespace C1.Document
{
  /// <summary>
  /// Represents a page template containing page settings and optional information to print on the left and right page sides: 
  /// pageHeader, pageFooter, and watermark.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class PageLayout : OwnedObject, IRenderObjectOwner, IDocumentObjectOwner
  {
    C1PageSettings _pageSettings;
    PageColumnCollection _columns;
    RenderObject _pageHeader, _pageFooter, _watermark;

    /// <summary>
    /// Creates a new <see cref="PageLayout"/> instance.
    /// </summary>
    public PageLayout()
    {
    }

    /// <summary>
    /// Creates a new <see cref="PageLayout"/> instance with specific page settings.
    /// </summary>
    /// <param name="pageSettings">Page settings for the page template.</param>
    public PageLayout(C1PageSettings pageSettings)
    {
      PageSettings = pageSettings;
    }

    void ValidateRenderObject(RenderObject oldValue, RenderObject val)
    {
      if (oldValue == val)
        return;
      if (val != null && val.Owner != null)
        throw new ArgumentException(Strings.ObjectAlreadyAddedToDocument);
      if (val != null) // check if there is already such RenderObject in this PageLayout
        if (val == this._pageHeader || val == this._pageFooter || val == this._watermark)
          throw new ArgumentException(Strings.ObjectAlreadyAddedToDocument);
    }

    /// <summary>
    /// Creates a new empty <see cref="PageLayout"/> instance.
    /// </summary>
    /// <returns>New empty <see cref="PageLayout"/> instance.</returns>
    public override object CreateSame()
    {
      return new PageLayout();
    }

    /// <summary>
    /// Clones data from specified page layout into the current one. All the existing data is discarded.
    /// </summary>
    /// <param name="source">The source page layout to clone from.</param>
    public override void AssignFrom(object source)
    {
      PageLayout src = source as PageLayout;
      if (src != null)
      {
        if (src._pageSettings == null)
          _pageSettings = null;
        else if (_pageSettings == null)
          _pageSettings = src._pageSettings.Clone();
        else
          _pageSettings.AssignFrom(src._pageSettings);
        if (src._columns == null)
          _columns = null;
        else
        {
          Columns.Clear();
          foreach (PageColumn c in src.Columns)
            Columns.Add(c);
        }
      }
    }

    #region IRenderObjectOwner

    /// <summary>Searches the document for the specified <see cref="RenderObject"/> instance by its name.</summary>
    /// <param name="name">Name of the object to find.</param>
    /// <returns>First found <see cref="RenderObject"/> with the specified name.</returns>
    public RenderObject FindRenderObject(string name)
    {
      if (PageHeader != null)
      {
        if (PageHeader.Name == name)
          return PageHeader;
        RenderObject ro = PageHeader.FindChildObject(name);
        if (ro != null)
          return ro;
      }
      if (PageFooter != null)
      {
        if (PageFooter.Name == name)
          return PageFooter;
        RenderObject ro = PageFooter.FindChildObject(name);
        if (ro != null)
          return ro;
      }
      if (Watermark != null)
      {
        if (Watermark.Name == name)
          return Watermark;
        RenderObject ro = Watermark.FindChildObject(name);
        if (ro != null)
          return ro;
      }
      return null;
    }

    /// <summary>Gets the <see cref="C1Document"/> the object belongs to (via its owner object).</summary>
    public C1Document Document
    {
      get
      {
        if (Owner != null)
          return Owner.Document;
        else
          return null;
      }
    }

    #endregion

    #region ** object model

        /// <summary>Gets or sets the owner (collection) of the object.</summary>
    public new IDocumentObjectOwner Owner
    {
      get { return (PageLayouts)base.Owner; }
      internal set { base.Owner = value; }
    }

    /// <summary>
    /// Gets or sets a pageheader for this page layout. The pageHeader appears above any usable page area.
    /// (Top margin area)
    /// </summary>
    /// <remarks>This is usually a text element but can be a complex layout.
    /// The pageHeader is always accompanied by a specifically configured and overridden body, otherwise parts or all of the pageHeader may be overwritten by other rendering objects.</remarks>
    public RenderObject PageHeader
    {
      get { return _pageHeader; }
      set
      {
        ValidateRenderObject(_pageHeader, value);
        if (_pageHeader != null)
          _pageHeader.Owner = null;
        _pageHeader = value;
        if (_pageHeader != null)
          _pageHeader.Owner = this;
      }
    }

    /// <summary>
    /// Gets or sets a pageFooter for this page layout. The pageFooter appears below any usable page area.
    /// (bottom margin area)
    /// </summary>
    /// <remarks>This is usually a text element but can be a complex layout.
    /// The pageFooter is always accompanied by a specifically configured and overridden body, otherwise parts or all of the pageFooter may be overwritten by other rendering objects.</remarks>
    public RenderObject PageFooter
    {
      get { return _pageFooter; }
      set
      {
        ValidateRenderObject(_pageFooter, value);
        if (_pageFooter != null)
          _pageFooter.Owner = null;
        _pageFooter = value;
        if (_pageFooter != null)
          _pageFooter.Owner = this;
      }
    }

    /// <summary>
    /// Gets or sets a watermark for this page layout. The watermark appears behind any usable page area.
    /// </summary>
    /// <remarks>This is usually a whole-page layout (with position) but can be as small as a word.
    /// The watermark is always accompanied by a specifically configured and overridden body, otherwise parts or all of the watermark may be overwritten by other rendering objects.</remarks>
    public RenderObject Watermark
    {
      get { return _watermark; }
      set
      {
        ValidateRenderObject(_watermark, value);
        if (_watermark != null)
          _watermark.Owner = null;
        _watermark = value;
        if (_watermark != null)
          _watermark.Owner = this;
      }
    }

    /// <summary>
    /// Specifies the physical size and margins of the current page. If this member is set to null, all page settings
    /// are inherited from the parent C1Document object.
    /// </summary>
    /// <remarks>
    /// This property is used to override a single page's settings definition.
    /// Usually, this property is null, which means that no specific settings are defined and that the page uses the
    /// settings defined in the <see cref="C1Document.PageLayouts"/> collection.</remarks>
    public C1PageSettings PageSettings
    {
      get { return _pageSettings; }
      set { _pageSettings = value; }
    }

    /// <summary>
    /// Gets a value indicating whether the page renderer should layout the content of this page using multiple columns.
    /// </summary>
    /// <remarks>By default, this property is false for all pages. To enable paged layout for a specific page,
    /// add instances of the <see cref="PageColumn"/> class to the <see cref="Columns"/> property.</remarks>
    public bool HasColumns
    {
      get
      {
        return _columns != null && _columns.Count > 0;
      }
    }

    /// <summary>
    /// Gets a collection of page columns used to layout a C1Document using multiple columns.
    /// </summary>
    /// <remarks>By default, paged layout is turned off. To enable paged layout for a specific page,
    /// add a <see cref="PageColumn"/> instance to this collection.</remarks>
    public PageColumnCollection Columns
    {
      get
      {
        if (_columns == null)
          _columns = new PageColumnCollection();
        return _columns;
      }
    }
    #endregion

  }

  /// <summary>
  /// Holds different page orientations (portrait/landscape)
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class PageLayouts : OwnedObject, IDocumentObjectOwner
  {
    PageLayout[] _layouts = new PageLayout[Enum.GetValues(typeof(PageLayoutKindEnum)).Length];

    /// <summary>Creates a new instance of the <see cref="PageLayouts"/> class.</summary>
    public PageLayouts()
    {
      this[PageLayoutKindEnum.Default] = new PageLayout();
    }

    #region ** overrides
    /// <summary>
    /// Creates a new empty <see cref="PageLayouts"/> instance.
    /// </summary>
    /// <returns>New empty <see cref="PageLayouts"/> instance.</returns>
    public override object CreateSame()
    {
      return new PageLayouts();
    }

    /// <summary>
    /// Clones data from specified page settings collection into the current one. All the existing data is discarded.
    /// </summary>
    /// <param name="source">The source page settings collection to clone from.</param>
    public override void AssignFrom(object source)
    {
      PageLayouts src = source as PageLayouts;
      if (src != null)
      {
        for (int i = 0; i < src._layouts.Length; i++)
        {
          PageLayout val = src._layouts[i];
          if (val == null)
          {
            if (_layouts[i] != null)
            {
              _layouts[i].Owner = null;
              _layouts[i] = null;
            }
          }
          else
          {
            if (_layouts[i] == null)
              this[(PageLayoutKindEnum)i] = new PageLayout();
            this[(PageLayoutKindEnum)i].AssignFrom(val);
          }
        }
      }
    }

    #endregion

    #region ** IRenderObjectOwner

    /// <summary>Searches the document for the specified <see cref="RenderObject"/> instance by its name.</summary>
    /// <param name="name">Name of the object to find.</param>
    /// <returns>First found <see cref="RenderObject"/> with the specified name.</returns>
    public RenderObject FindRenderObject(string name)
    {
      for (int i = 0; i < _layouts.Length; i++)
      {
        if (_layouts[i] != null)
        {
          RenderObject ro = _layouts[i].FindRenderObject(name);
          if (ro != null)
            return ro;
        }
      }
      return null;
    }

    /// <summary>Gets the <see cref="C1Document"/> the object belongs to (via its owner object).</summary>
    public C1Document Document
    {
      get
      {
        if (Owner != null)
          return Owner.Document;
        else
          return null;
      }
    }
    #endregion

    #region ** object model

    public new RenderSection Owner
    {
      get { return (RenderSection)base.Owner; }
      internal set { base.Owner = value; }
    }

    /// <summary>
    /// Gets or sets the page layout of specified kind (portrait/landscape).
    /// </summary>
    public PageLayout this[PageLayoutKindEnum kind]
    {
      get { return _layouts[(int)kind]; }
      set
      {
        if (_layouts[(int)kind] == value)
          return;
        if (_layouts[(int)kind] != null)
          _layouts[(int)kind].Owner = null;
        _layouts[(int)kind] = value;
        if (_layouts[(int)kind] != null)
          _layouts[(int)kind].Owner = this;
      }
    }

    /// <summary>
    /// Gets or sets the page layout for the first page (regardless of portrait/landscape).
    /// </summary>
    /// <remarks>Meant to be used for a report's title page</remarks>
    public PageLayout FirstPage
    {
      get { return this[PageLayoutKindEnum.FirstPage]; }
      set { this[PageLayoutKindEnum.FirstPage] = value; }
    }

    /// <summary>
    /// Gets or sets the page layout for the last page (regardless of portrait/landscape).
    /// </summary>
    /// <remarks>Meant to be used for a report's conclusion page</remarks>
    public PageLayout LastPage
    {
      get { return this[PageLayoutKindEnum.LastPage]; }
      set { this[PageLayoutKindEnum.LastPage] = value; }
    }

    /// <summary>
    /// Gets or sets the page layout for all even pages of the document (regardless of portrait/landscape).
    /// </summary>
    /// <remarks>Meant to be used in double-sided printing</remarks>
    public PageLayout EvenPages
    {
      get { return this[PageLayoutKindEnum.EvenPages]; }
      set { this[PageLayoutKindEnum.EvenPages] = value; }
    }

    /// <summary>
    /// Gets or sets the page layout for all odd pages of the document (regardless of portrait/landscape).
    /// </summary>
    /// <remarks>Meant to be used in double-sided printing</remarks>
    public PageLayout OddPages
    {
      get { return this[PageLayoutKindEnum.OddPages]; }
      set { this[PageLayoutKindEnum.OddPages] = value; }
    }

    /// <summary>
    /// Gets or sets the default page layout (portrait/landscape), used for anything not specifically defined for pages and sides.
    /// </summary>
    public PageLayout Default
    {
      get { return this[PageLayoutKindEnum.Default]; }
      set { this[PageLayoutKindEnum.Default] = value; }
    }
    #endregion
  }
}
