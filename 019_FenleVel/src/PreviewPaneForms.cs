/*
 * Two preview handlers for the pane. The first releases its pages document when the handler lets
 * go of it. The second reports no document, no pages, no layout and no valid grid position, and
 * one shared instance of it exists.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using C1.FenleVel;
using C1.Win.FenleVel;

class CleanupPreviewHandler : ImageCollectionHandler
{
    public CleanupPreviewHandler(FenleVelPane parent, PagesDocument document)
        : base(parent, document)
    {
    }

    /// <summary>
    /// The document is released before the base release runs; Document must still be the
    /// PagesDocument given to the constructor.
    /// </summary>
    protected override void ReleaseDocument()
    {
        ((PagesDocument)Document).Release();
        base.ReleaseDocument();
    }
}

class NullPreviewHandler : PreviewHandlerBase
{
    /// <summary>
    /// Shared empty handler, built with a null parent pane.
    /// </summary>
    public static readonly NullPreviewHandler Instance = new NullPreviewHandler();
    public NullPreviewHandler()
        : base(null)
    {
    }

    public override object Document
    {
        get { return null; }
    }

    public override PageSettings PageSettings 
    {
        get { return null; }
        set { }
    }

    public override bool IsDocumentLoaded
    {
        get { return false; }
    }

    public override void RebuildPages()
    {
    }

    public override bool CanReflow
    {
        get { return false; }
    }

    public override void ReflowDocument()
    {
    }

    /// <summary>
    /// Margins cannot be set without a document, so false is returned.
    /// </summary>
    public override bool TrySetMargin(MarginIndexEnum index, float pixelVal)
    {
        return false;
    }

    public override Size GetGridSize()
    {
        return Size.Empty;
    }

    public override void GetPageLayout(int index,
                                    out System.Drawing.SizeF pageSize,
                                    out RectangleF pageBounds,
                                    out float headerHeight,
                                    out float footerHeight)
    {
        pageSize = Size.Empty;
        pageBounds = RectangleF.Empty;
        headerHeight = footerHeight = 0;
    }
    public override bool IsGridPositionValid(FenleVelPane host, Point mousePoint, Size gridSize)
    {
        return false;
    }
}
