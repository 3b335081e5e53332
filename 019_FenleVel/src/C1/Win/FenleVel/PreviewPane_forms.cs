/*
 * Connects a print document to the preview pane. Page events from the document are mirrored into
 * the host's page list, and a busy state is shown while the document is not idle. A set of live
 * controls is kept for the input fragments on visible pages and is rebuilt whenever scroll or zoom
 * changes. Hit tests, anchors and page layout convert document units to pixels using the host's
 * DPI. Enter and Tab follow the document's forms key settings to move focus between fragments or
 * press an accept button. User actions can be queued and run later, after a refresh message is
 * posted, and ReleaseDocument detaches the handlers the constructor attached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using C1.FenleVel;
using C1.Win.FenleVel;

class C1DocumentPreviewHandler : PreviewHandlerBase, ICollectionOwner
{
    /// <summary>
    /// Window message number that QueueUserAction posts to the preview pane's handle.
    /// </summary>
    internal const int RefreshMessageId = 1124;

    /// <summary>
    /// The previewed document; it becomes null in ReleaseDocument, which is what CanReflow,
    /// IsDocumentLoaded and GetPageLayout check for.
    /// </summary>
    C1PrintDocument _document;
    /// <summary>
    /// Controls for the input fragments now on screen; PaneUpdateLayout creates and disposes them,
    /// and Enter/Tab handling reads the current item from here.
    /// </summary>
    RenderInputCollection _visibleSections;
    /// <summary>
    /// Busy scope held while the document is not idle; it is non-null only between a non-idle and
    /// the next idle BusyStateChanged.
    /// </summary>
    FenleVelPane.BusySection _busySection;
    /// <summary>
    /// First-in, first-out queue of user actions waiting for FlushPendingActions.
    /// </summary>
    List<QueuedAction> _notifications = new List<QueuedAction>();

    public C1DocumentPreviewHandler(FenleVelPane parent, C1PrintDocument doc)
        : base(parent)
    {
        // The section collection is created before any document event is subscribed, so the page
        // handlers always find it.
        _visibleSections = new RenderInputCollection(this);
        _document = doc;
        _document.BusyStateChanged += new EventHandler(DocumentBusyStateChanged);
        _document.PageAdded += new C1.FenleVel.PageEventHandler(PageManager_PageAdded);
        _document.PageChanged += new C1.FenleVel.PageEventHandler(PageManager_PageChanged);
        _document.PageDeleted += new C1.FenleVel.PageEventHandler(PageManager_PageDeleted);
        _document.PagesClear += new EventHandler(PageManager_PagesClear);
        _document.FormsStyleChanged += new EventHandler(Document_FormsStyleChanged);
        if (SupportsLongOperation)
            _document.LongOperation += new C1.Win.LongOperationEventHandler(document_LongOperation);
        Host.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(previewPane_PropertyChanged);
    }

    /// <summary>
    /// Each handler is removed with a new delegate; this works because delegate equality compares
    /// target and method. The null guard makes a second call only reach the base. Queued actions
    /// are dropped without running.
    /// </summary>
    protected override void ReleaseDocument()
    {
        if (_document != null)
        {
            _visibleSections.Clear();
            _document.BusyStateChanged -= new EventHandler(DocumentBusyStateChanged);
            _document.PageAdded -= new C1.FenleVel.PageEventHandler(PageManager_PageAdded);
            _document.PageChanged -= new C1.FenleVel.PageEventHandler(PageManager_PageChanged);
            _document.PageDeleted -= new C1.FenleVel.PageEventHandler(PageManager_PageDeleted);
            _document.PagesClear -= new EventHandler(PageManager_PagesClear);
            _document.FormsStyleChanged -= new EventHandler(Document_FormsStyleChanged);
            if (SupportsLongOperation)
                _document.LongOperation -= new C1.Win.LongOperationEventHandler(document_LongOperation);
            _document = null;
            _notifications.Clear();
            // The host may already be gone at release time, so its handler is removed only while
            // it exists.
            if (Host != null)
                this.Host.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(previewPane_PropertyChanged);
        }
        base.ReleaseDocument();
    }

    /// <summary>
    /// Read both when subscribing and when unsubscribing LongOperation, so an override must return
    /// the same value for the object's whole lifetime.
    /// </summary>
    protected virtual bool SupportsLongOperation
    {
        get { return true; }
    }

    /// <summary>
    /// The action is queued first and the message is posted afterwards. If the pane has no window
    /// handle yet, nothing is posted, but the action stays queued until the next
    /// FlushPendingActions.
    /// </summary>
    internal void QueueUserAction(C1.FenleVel.UserActionEnum userAction, RenderInputBase sender)
    {
        this._notifications.Add(new QueuedAction(userAction, sender));
        if (PreviewPane != null && PreviewPane.IsHandleCreated)
            C1.Util.Win.Win32.PostMessage(PreviewPane.Handle, RefreshMessageId, IntPtr.Zero, IntPtr.Zero);
    }

    /// <summary>
    /// Each queued action is removed before it runs and actions run in arrival order, so an action
    /// that queues another is picked up by the same loop.
    /// </summary>
    internal void FlushPendingActions()
    {
        while (_notifications.Count > 0)
        {
            QueuedAction info = _notifications[0];
            _notifications.RemoveAt(0);
            ExecuteUserAction(info.UserAction, info.Sender);
        }
        _notifications.Clear();
    }

    /// <summary>
    /// Opens one busy section when the document leaves idle, unless one is already open or the host
    /// is busy already; the section is disposed on return to idle. The sender must be a
    /// C1PrintDocument, or the cast throws.
    /// </summary>
    void DocumentBusyStateChanged(object sender, EventArgs e)
    {
        if (this.Host == null)
            return;

        if (((C1.FenleVel.C1PrintDocument)sender).BusyState != BusyStateEnum.Idle)
        {
            if (_busySection == null && !Host.Busy)
                _busySection = new FenleVelPane.BusySection(Host);
        }
        else
        {
            if (_busySection != null)
            {
                _busySection.Dispose();
                _busySection = null;
            }
        }
    }

    /// <summary>
    /// Applies the document's forms style to each visible control that implements IScalableControl;
    /// other controls are skipped.
    /// </summary>
    void Document_FormsStyleChanged(object sender, EventArgs e)
    {
        foreach (FragmentControl section in _visibleSections)
        {
            IScalableControl scl = section.SectionControl as IScalableControl;
            if (scl != null)
                scl.FormsStyle = _document.FormsStyle;
        }
    }

    /// <summary>
    /// Only scrolling and zoom change which fragments are visible and where they sit, so only these
    /// properties trigger a layout pass.
    /// </summary>
    void previewPane_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "PreviewScrollPosition" || e.PropertyName == "ZoomFactor" ||
            e.PropertyName == "ZoomMode")
        {
            PaneUpdateLayout();
        }
    }

    void PageManager_PagesClear(object sender, EventArgs e)
    {
        using (new HandlerScope(this))
        {
            Host.Pages.Clear();
            _visibleSections.Clear();
        }
    }

    /// <summary>
    /// When the compatibility option is set, SmoothingMode.Default is used; otherwise
    /// anti-aliasing. Each new preview page receives this value.
    /// </summary>
    SmoothingMode SmoothingMode
    {
        get { return Host.CompatibilityOptions.DefaultSmoothingMode ? SmoothingMode.Default : SmoothingMode.AntiAlias; }
    }

    void PageManager_PageAdded(object sender, PageEventArgs e)
    {
        using (new HandlerScope(this))
        {
            // The page is inserted at the document's own page index, so host page indices stay
            // equal to document page indices; GetPageLayout and PaneUpdateLayout index both lists
            // with the same number.
            Host.Pages.Insert(e.Page.Index, new PreviewPageC1Doc(_document, e.Page.Index, SmoothingMode));
        }
    }
    void PageManager_PageChanged(object sender, PageEventArgs e)
    {
        using (new HandlerScope(this))
        {
            // The host page at the same index is replaced, and layout is redone because the page's
            // fragments may have moved.
            Host.Pages[e.Page.Index] = new PreviewPageC1Doc(_document, e.Page.Index, SmoothingMode);
            PaneUpdateLayout();
        }
    }
    void PageManager_PageDeleted(object sender, PageEventArgs e)
    {
        using (new HandlerScope(this))
        {
            // Sections tagged with the deleted page's index are removed before the host page goes,
            // while both indices still match.
            this._visibleSections.RemoveByTag(e.Page.Index);
            Host.Pages.RemoveAt(e.Page.Index);
        }
    }

    void document_LongOperation(object sender, C1.Win.LongOperationEventArgs e)
    {
        Host.OnLongOperation(e.Complete, e.CanCancel);
    }

    public override object Document
    {
        get { return _document; }
    }

    public override System.Drawing.Printing.PageSettings PageSettings
    {
        get
        {
            // Returns null if the document, its layout or its settings are missing; the conversion
            // uses the host's printer settings when a host exists.
            if (_document == null || _document.PageLayout == null || _document.PageLayout.PageSettings == null)
                return null;
            else
                return _document.PageLayout.PageSettings.ToPageSettings(_document, Host == null ? null: Host.PrinterSettings);
        }
        set
        {
            // The old settings are captured before assignment so OnPageSettingsChanged can compare
            // them. Reflow happens only when the document can reflow and that call returns true.
            // _document and its PageLayout must be non-null here.
            System.Drawing.Printing.PageSettings prevSettings = PageSettings;
            _document.PageLayout.PageSettings.AssignFrom(value);
            if (CanReflow && OnPageSettingsChanged(prevSettings))
                _document.Reflow();
        }
    }

    public override bool IsDocumentLoaded
    {
        // A document that cannot be reflowed counts as not loaded.
        get { return _document != null && CanReflow; }
    }

    public override void RebuildPages()
    {
        // A document with no pages is reflowed instead of having its pages added.
        if (_document.Pages.Count == 0)
        {
            _document.Reflow();
            return;
        }
        // Appends one preview page per document page between BeginUpdate and EndUpdate, reporting
        // progress i/count. With 4 pages the reported values are 0, 0.25, 0.5 and 0.75.
        using (FenleVelPane.BusySection busy = new FenleVelPane.BusySection(Host))
        {
            try
            {
                Host.Pages.BeginUpdate();

                // creating pages
                for (int i = 0; _document != null && i < _document.Pages.Count; i++)
                {
                    Host.Pages.Add((PreviewPage)new PreviewPageC1Doc(_document, i, SmoothingMode));
                    Host.OnLongOperation(i / (double)_document.Pages.Count, false);
                }

                // EndUpdate runs even if an exception is thrown. The error is reported to
                // the host instead of being rethrown.
            }
            catch (Exception e)
            {
                Host.ReportError(e);
            }
            finally
            {
                Host.Pages.EndUpdate();
            }
        }

    }

    public override bool CanReflow
    {
        get
        {
            if (_document == null)
                return false;

            // Reflow is allowed when user reflow is not disabled and the document is reflowable.
            // Otherwise it is still allowed if the document has a generate-document handler.
            if (!_document.DisableUserReflow && _document.Reflowable)
                return true;

            return _document.HasGenerateDocumentHandler;
        }
    }

    public override void ReflowDocument()
    {
        if (!CanReflow)
            return;
        using (new HandlerScope(this))
            _document.Reflow();
    }

    /// <summary>
    /// Converts pixels to inches by dividing by the host's DPI: X DPI for left/right, Y DPI for
    /// top/bottom. For example, 48 px at 96 DPI gives 0.5 in. The Vertical index and unknown values
    /// change no margin but still reflow and return true.
    /// </summary>
    public override bool TrySetMargin(MarginIndexEnum index, float pixelVal)
    {
        if (!CanReflow)
            return false;

        using (new HandlerScope(this))
        {
            switch (index)
            {
                case MarginIndexEnum.Left:
                    _document.PageLayout.PageSettings.LeftMargin = new Unit(pixelVal / Host.DpiX, UnitTypeEnum.Inch);
                    break;
                case MarginIndexEnum.Right:
                    _document.PageLayout.PageSettings.RightMargin = new Unit(pixelVal / Host.DpiX, UnitTypeEnum.Inch);
                    break;
                case MarginIndexEnum.Top:
                    _document.PageLayout.PageSettings.TopMargin = new Unit(pixelVal / Host.DpiY, UnitTypeEnum.Inch);
                    break;
                case MarginIndexEnum.Bottom:
                    _document.PageLayout.PageSettings.BottomMargin = new Unit(pixelVal / Host.DpiY, UnitTypeEnum.Inch);
                    break;
                case MarginIndexEnum.Vertical:
                    break;
                default:
                    break;
            }
            _document.Reflow();
        }
        return true;
    }

    public override void GetPageLayout(int index,
                                    out System.Drawing.SizeF pageSize,
                                    out RectangleF pageBounds,
                                    out float headerHeight,
                                    out float footerHeight)
    {
        // With no document, every output is empty or zero. Otherwise index must be a valid
        // document page index.
        if (_document == null)
        {
            pageSize = Size.Empty;
            pageBounds = RectangleF.Empty;
            headerHeight = footerHeight = 0;
            return;
        }
        ResolvedPage page = _document.Pages[index].ResolvedPage;

        // The page size and bounds are laid out in pixels at the host DPI; header and footer
        // heights are converted from document units using the Y DPI.
        PrintingUtil.LayoutPage(page, UnitTypeEnum.Pixel,
                                    Host.DpiX, Host.DpiY,
                                    out pageSize, out pageBounds);
        headerHeight = (float)_document.FromRU(page.Header.Bounds.Height, UnitTypeEnum.Pixel, Host.DpiY);
        footerHeight = (float)_document.FromRU(page.Footer.Bounds.Height, UnitTypeEnum.Pixel, Host.DpiY);
    }

    /// <summary>
    /// Set to false by GetGridSize once any page's X/Y differs from its dense row/column position.
    /// It is never set back to true, and IsGridPositionValid uses it to choose its fast search.
    /// </summary>
    bool _isSingleCol = true;

    //  get size in pages
    public override Size GetGridSize()
    {
        if (_document == null)
            return Size.Empty;
        if (Host.PageLayout != PageLayoutEnum.Continuous)
            return base.GetGridSize();
        Size size = new Size(0, 0);
        int currentY = -1;
        int currentXCount = 0;
        for (int i = 0; i < _document.Pages.Count; i++)
        {
            if (_document.Pages[i].Y == currentY)
                ++currentXCount;
            else
            {
                currentXCount = 1;
                currentY = _document.Pages[i].Y;
                ++size.Height;
            }
            size.Width = Math.Max(size.Width, currentXCount);
            if (_isSingleCol)
            {
                // if there are more than one horizontal pages then
                // rows will be grouped
                if (_document.Pages[i].Y != size.Height - 1 ||
                    _document.Pages[i].X != currentXCount - 1)
                {
                    _isSingleCol = false;
                }
            }
        }
        return size;
    }

    public override bool IsGridPositionValid(FenleVelPane pane, Point position, Size gridSize)
    {
        if (_document == null)
            return false;
        // Other layouts defer to the base. In the dense case, the search starts at index
        // position.Y because every earlier row holds at least one page.
        if (pane.PageLayout != PageLayoutEnum.Continuous)
            return base.IsGridPositionValid(pane, position, gridSize);
        if (_isSingleCol)
        {
            for (int i = position.Y; i < _document.Pages.Count; i++)
            {
                if (_document.Pages[i].Y == position.Y && _document.Pages[i].X == position.X)
                    return true;
            }
            return false;
        }
        // Walks the pages, counting rows and columns the same way GetGridSize does, and stops as
        // soon as it passes the requested cell. Position (1,2) is valid only if the third row has
        // at least two pages.
        int currentY = -1;
        int row = -1;
        int col = -1;
        foreach (C1Page page in _document.Pages)
        {
            if (page.Y == currentY)
                ++col;
            else
            {
                col = 0;
                currentY = page.Y;
                ++row;
            }
            if (row == position.Y)
            {
                if (col == position.X)
                    return true;
                if (col > position.X)
                    return false;
            }
            else if (row > position.Y)
                return false;
        }
        return false;
    }

    public override bool TryHitTest(Point point, out int pageIndex, out PointD location)
    {
        // The base resolves the pixel hit; the location it returns is then converted from pixels
        // to document units.
        if (!base.TryHitTest(point, out pageIndex, out location))
            return false;
        location = new PointD(_document.ToRU(location.X, UnitTypeEnum.Pixel, Host.DpiX),
                              _document.ToRU(location.Y, UnitTypeEnum.Pixel, Host.DpiY));
        return true;
    }

    public override bool TryGetPagePoint(int pageIndex, PointD location, out Point point)
    {
        // The reverse of TryHitTest: document units are converted to pixels before the base maps
        // them to a pane point.
        return base.TryGetPagePoint(pageIndex, _document.FromRU(location, UnitTypeEnum.Pixel, Host.DpiX, Host.DpiY), out point);
    }

    //  find page index by page location
    public override bool TryGetDocumentLocation(IDocumentLocation location, out int pageIndex, out RectangleF pageBounds)
    {
        // Uses the screen DPI for the conversion, takes the page index as given, and always
        // reports success.
        pageIndex = location.PageIndex;
        pageBounds = _document.FromRU(location.Location, UnitTypeEnum.Pixel, GraphicsUtils.ScreenDpiX, GraphicsUtils.ScreenDpiY).ToRectangleF();
        return true;
    }
    public override C1AnchorInfo FindAnchor(string anchorName)
    {
        // Returns null when no anchor has this name; otherwise returns a new anchor whose bounds
        // are converted to pixels at the host DPI.
        C1AnchorInfo _info = _document.FindAnchor(anchorName);
        if (_info == null)
            return null;

        return new C1AnchorInfo(_info.Anchor,
                                new DocumentLocation(_info.DocumentLocation.PageNo,
                                                    _info.DocumentLocation.PageIndex,
                                                    _document.FromRU(_info.DocumentLocation.Bounds, UnitTypeEnum.Pixel, Host.DpiX, Host.DpiY),
                                                    UnitTypeEnum.Pixel, Host.DpiX));
    }

    public override C1HyperlinkInfoCollection GetPageHyperlinks(int pageIndex)
    {
        // Returns null when the page has no hyperlinks.
        C1HyperlinkInfoCollection hyperlinks = _document.Pages[pageIndex].GetHyperlinks();
        if (hyperlinks == null)
            return null;
        foreach (C1HyperlinkInfo link in hyperlinks)
            foreach (C1HyperlinkInfo.Area area in link.Areas)
                _document.FromRU(area.Region, UnitTypeEnum.Pixel, Host.DpiX, Host.DpiY);
        return hyperlinks;
    }
    protected override Type GetStorageType()
    {
        // Visited documents are restored through this type, whose CreateDocument reads back what
        // SaveDocument writes.
        return typeof(VisitedDocumentStorageC1Doc);
    }
    protected override void SaveDocument(System.IO.Stream stream)
    {
        _document.Save(stream);
    }

    public override void GetDocumentTitle(ref string title, ref bool showPdfTitle)
    {
        // The title is replaced, and the PDF title suppressed, only for a non-empty document
        // title; otherwise both refs stay unchanged. Title must be non-null.
        if (_document.DocumentInfo.Title.Length > 0)
        {
            title = _document.DocumentInfo.Title;
            showPdfTitle = false;
        }
    }

    void ScalePreviewSection(FragmentControl section, Rectangle parentRect)
    {
        // The clip area is the page body when ClipPage is set, otherwise the full page. parentRect
        // is a copy, so intersecting it with that area's pane bounds is local. If the conversion
        // fails, the rectangle is used unscaled.
        RectangleD rcLayout;
        if (_document.ClipPage)
            rcLayout = ((PageAreaBase)section.PageComponent.ResolvedPage.Body).Bounds;
        else
            rcLayout = new RectangleD(0, 0, section.PageComponent.ResolvedPage.FullWidth, section.PageComponent.ResolvedPage.FullHeight);

        Rectangle bounds = Rectangle.Empty;
        if(WorldBoundsToPaneClientArea(section.PageIndex, rcLayout, ref bounds))
            parentRect.Intersect(bounds);
        section.Scale(Host, parentRect);
    }

    /// <summary>
    /// Works in two passes between SuspendLayout and ResumeLayout. First it keeps and rescales
    /// sections still on a visible page, disposing the rest. Then it creates sections for visible
    /// fragments not yet tracked, and finally recomputes tab indexes.
    /// </summary>
    void PaneUpdateLayout()
    {
        Host.SuspendLayout();
        // remove invisible
        for (int i = this._visibleSections.Count - 1; i >= 0; --i)
        {
            FragmentControl section = _visibleSections[i];
            int pageInbdex = section.PageIndex;
            // A section with page index -1 is never kept.
            if (pageInbdex != -1 && Host.GetPageVisibility(pageInbdex) > 0)
            {
                Rectangle pageRc = Rectangle.Empty;
                if (WorldBoundsToPaneClientArea(pageInbdex, section.WorldBounds, ref pageRc))
                {
                    ScalePreviewSection(section, pageRc);
                    continue;
                }
            }
            section.Dispose();
            _visibleSections.RemoveAt(i);
        }
        //add newly become visible fragments

        for (int pageIndex = 0; pageIndex < Host.Pages.Count; pageIndex++)
        {
            if (Host.GetPageVisibility(pageIndex) > 0)
            {
                foreach (RenderInputFragment fragment in _document.Pages[pageIndex].GetInputFragments(false))
                {
                    Rectangle rcFragmentBounds = Rectangle.Empty;
                    // if newly visible fragment
                    if (!WorldBoundsToPaneClientArea(pageIndex,
                        fragment.InnerBoundsOnPage, ref rcFragmentBounds))
                        continue;
                    // Checked by fragment, so sections kept and rescaled in the first pass are not
                    // created twice.
                    if (_visibleSections.IndexOfFragment(fragment) == -1)
                    {
                        // its section is not yet created, do create it
                        FragmentControl section = new FragmentControl(fragment);
                        ScalePreviewSection(section, rcFragmentBounds);
                        this._visibleSections.AddItem(section);
                    }
                }
            }
        }
        //update visible sections data
        this._visibleSections.ReassignTabIndexes();
        Host.ResumeLayout();
    }

    /// <summary>
    /// When the host itself lacks focus, a current section is required, or the key is not handled.
    /// Default rewrites keyData to Tab and moves forward. Button tries the section's page accept
    /// button, then the document's, and clicks it through ExecuteUserAction.
    /// </summary>
    internal override bool ProcessEnterKey(ref System.Windows.Forms.Keys keyData)
    {
        FragmentControl section = null;
        // if not focused control try handle on focused section
        if(!Host.Focused)
        {
            section = _visibleSections.CurrentItem;
            if (section == null)
                return false;
        }
        switch (this._document.FormsKeyActionEnter)
        {
            // simulate Tab key
            case FormsKeyActionEnterEnum.Default:
                keyData = Keys.Tab;
                return ProcessTabKey(true);
            case FormsKeyActionEnterEnum.Button:
                RenderInputButton btn = null;
                if (section != null)
                    btn = section.PageComponent.AcceptButton;
                if (btn == null)
                    btn = _document.AcceptButton;
                if (btn == null)
                    return false;
                ExecuteUserAction(C1.FenleVel.UserActionEnum.MouseClick, btn);
                return true;
            case FormsKeyActionEnterEnum.None:
            default:
                return false;
        }
    }

    /// <summary>
    /// Moves focus to the next sibling, in the parent's tab order, of the preview control if there
    /// is one, otherwise of the host. Nothing happens without a parent.
    /// </summary>
    void NavigateToNextControl(bool forward)
    {
        if (Host == null)
            return;
        C1PrintPreviewControl PP = Host.PrintPreviewControl;
        Control c = PP != null ? PP : (Control)Host;
        if (null == c.Parent)
            return;
        //  select next control on PP or Host container
        c.Parent.SelectNextControl(c, forward, true, false, true);
    }

    /// <summary>
    /// Looks up the fragments FindInputFragment returns for the current page in each direction, for
    /// page 0 forward and for the last page backward. The fragment of the host's next control is
    /// the default target; the mode switch overrides it at page or document edges.
    /// </summary>
    internal override bool ProcessTabKey(bool forward)
    {
        RenderInputFragment fragment = _visibleSections.CurrentFragment;
        if (fragment == null)
            return false;

        RenderInputFragment inputFirstFwd = _document.FindInputFragment(fragment.PageIndex, true);
        RenderInputFragment inputFirstBkwd = _document.FindInputFragment(fragment.PageIndex, false);
        RenderInputFragment inputLastFwd = _document.FindInputFragment(0, true);
        RenderInputFragment inputLastBkwd = _document.FindInputFragment(_document.Pages.Count - 1, false);
        RenderInputFragment inputNewFragment = null;
        Control newFocusedControl = this.Host.GetNextControl(this._visibleSections.CurrentItem.SectionControl, forward);
        if (newFocusedControl != null)
        {
            // Stopped at control, however focused RenderInputFragment differs from input one
            // it may be e.g. border region of a RenderInputText
            // or inside of the RenderInputText partially hidden behind the header
            // In this case Tab key should not jump over the control but simply move focus to it
            FragmentControl nextSptioned = this._visibleSections.FindByControl(newFocusedControl);
            if (nextSptioned != null)
                inputNewFragment = nextSptioned.RenderInputFragment;
        }
        switch (this._document.FormsKeyActionTab)
        {
            case FormsKeyActionTabEnum.Default:
                // At a page edge, focus is re-set on the current fragment.
                if (!forward && fragment == inputFirstFwd)
                    inputNewFragment = fragment;
                else if (forward && fragment == inputFirstBkwd)
                    inputNewFragment = fragment;
                break;
            case FormsKeyActionTabEnum.FirstInputOnPage:
                // Wraps around within the current page.
                if (forward && fragment == inputFirstBkwd)
                    inputNewFragment = inputFirstFwd;
                else if (!forward && fragment == inputFirstFwd)
                    inputNewFragment = inputFirstBkwd;
                break;
            case FormsKeyActionTabEnum.HostContainer:
                // At a page edge, focus leaves the pane.
                if(forward && fragment == inputFirstBkwd ||
                    !forward && fragment == inputFirstFwd)
                { // if first first in pane - move to next container
                    NavigateToNextControl(forward);
                    return true;
                }
                break;
            case FormsKeyActionTabEnum.NextInputAfterCurrent:
                // At a page edge, moves to the adjacent page; at a document edge, stays on the
                // current fragment.
                if (forward)
                {
                    if (fragment == inputLastBkwd)
                        inputNewFragment = fragment;
                    else if (fragment == inputFirstBkwd)
                        inputNewFragment = _document.FindInputFragment(fragment.PageIndex + 1, true);
                }
                else
                {
                    if (fragment == inputLastFwd)
                        inputNewFragment = fragment;
                    else if (fragment == inputFirstFwd)
                        inputNewFragment = _document.FindInputFragment(fragment.PageIndex - 1, false);
                }
                break;
            case FormsKeyActionTabEnum.NextInputInDocument:
                // Like the previous mode, but at a document edge it wraps to the other end of the
                // document.
                if (forward)
                {
                    if (fragment == inputLastBkwd)
                        inputNewFragment = inputLastFwd;
                    else if (fragment == inputFirstBkwd)
                        inputNewFragment = _document.FindInputFragment(fragment.PageIndex + 1, true);
                }
                else
                {
                    if (fragment == inputLastFwd)
                        inputNewFragment = inputLastBkwd;
                    else if (fragment == inputFirstFwd)
                        inputNewFragment = _document.FindInputFragment(fragment.PageIndex - 1, false);
                }
                break;
            case FormsKeyActionTabEnum.HostContainerOrNextControlInDocument:

                // At the document ends, focus leaves the pane; at other page edges, it steps to
                // the adjacent page.
                if (forward && fragment == inputLastBkwd ||
                    !forward && fragment == inputLastFwd)
                {
                    NavigateToNextControl(forward);
                    return true;
                }

                if (forward && fragment != inputLastBkwd && fragment == inputFirstBkwd)
                    inputNewFragment = _document.FindInputFragment(fragment.PageIndex + 1, true);
                else if (!forward && fragment != inputLastFwd && fragment == inputFirstFwd)
                    inputNewFragment = _document.FindInputFragment(fragment.PageIndex - 1, false);
                break;
        }

        if (inputNewFragment != null)
        {
            FocusFragment(inputNewFragment);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Ignores null fragments and fragments from another document. If the page is not visible, it
    /// scrolls to that page. It then brings the fragment's pane rectangle into view and focuses its
    /// control, if PaneUpdateLayout has created one.
    /// </summary>
    public void FocusFragment(RenderInputFragment fragment)
    {
        if (fragment == null || fragment.Document != this._document)
            return;
        int pageIndex = fragment.PageIndex;
        if (Host.GetPageVisibility(pageIndex) <= 0)
            Host.StartPageIdx = pageIndex;
        Rectangle pageRc = Rectangle.Empty;
        if (WorldBoundsToPaneClientArea(pageIndex, fragment.InnerBoundsOnPage, ref pageRc))
        {
            Host.MakeClientVisible(pageRc);
            FragmentControl section = _visibleSections.FindByFragment(fragment);
            if (section != null)
                section.SectionControl.Focus();
        }
    }

    /// <summary>
    /// The host is notified once for each matching input action that has a handler; when the host
    /// does not handle it, popups for that handler are closed. If no matching action exists, the
    /// host is notified once with a null action. sender must be non-null.
    /// </summary>
    public void ExecuteUserAction(C1.FenleVel.UserActionEnum userAction, RenderInputBase sender)
    {
        bool hasHandledNotifyOnActions = false;
        bool hasHandledAction = false;
        if (sender.HasInputActions)
        {
            foreach (InputAction action in sender.InputActions)
            {
                if (action.UserAction == userAction && action.ActionHandler != null)
                {
                    hasHandledNotifyOnActions = true;
                    Host.OnFormsUserAction(sender, userAction, action, out hasHandledAction);
                    if (!hasHandledAction)
                        Host.CloseActivePopups(action.ActionHandler);
                }
            }
        }
        if (!hasHandledNotifyOnActions)
            Host.OnFormsUserAction(sender, userAction, null, out hasHandledAction);
    }

    #region ICollectionOwner Members

    /// <summary>
    /// Change notifications from _visibleSections are accepted and ignored.
    /// </summary>
    void ICollectionOwner.OnClear(object collection)
    {
    }

    void ICollectionOwner.OnClearComplete(object collection)
    {
    }

    void ICollectionOwner.OnInsert(object collection, int index, object value)
    {
    }

    void ICollectionOwner.OnInsertComplete(object collection, int index, object value)
    {
    }

    void ICollectionOwner.OnRemove(object collection, int index, object value)
    {
    }

    void ICollectionOwner.OnRemoveComplete(object collection, int index, object value)
    {
    }

    void ICollectionOwner.OnSet(object collection, int index, object oldValue, object value)
    {
    }

    void ICollectionOwner.OnSetComplete(object collection, int index, object oldValue, object newValue)
    {
    }

    #endregion

    /// <summary>
    /// One queued entry: the action and the input that raised it.
    /// </summary>
    internal struct QueuedAction
    {
        public C1.FenleVel.UserActionEnum UserAction;
        public C1.FenleVel.RenderInputBase Sender;

        public QueuedAction(C1.FenleVel.UserActionEnum userAction, C1.FenleVel.RenderInputBase sender)
        {
            UserAction = userAction;
            Sender = sender;
        }
    }
}

namespace C1.Win.FenleVel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class VisitedDocumentStorageC1Doc : VisitedDocumentStorage
    {
        protected override object CreateDocument(System.IO.Stream stream)
        {
            // The same stream first yields the document through ReadPrintDocument and then
            // supplies its contents to Load.
            C1PrintDocument _doc = FenleVelPane.ReadPrintDocument(stream);
            _doc.Load(stream);
            return _doc;
        }
    }
}
