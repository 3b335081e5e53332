/*
 * Shows a C1MultiDocument in the preview pane as one PreviewPageMultiDoc per document page. Each
 * page works out its size, bounds and header and footer heights once, in its constructor, so later
 * layout queries only read stored values. MultiDocumentHandler subscribes to the document's busy,
 * page and long-operation events when constructed and mirrors them into hk.Pages by inserting,
 * replacing or clearing pages, until Detach unsubscribes and drops the document. The document is
 * persisted with its own Save and restored by VisitedDocumentStorageMultiDoc.
 */
using System;
using System.Drawing;
using System.IO;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using C1.FenleVel;
using C1.Win.FenleVel;

namespace C1.Win.FenleVel
{
	/// <summary>
	/// Represents a document preview page for a multi-page document in FenleVel control.
	/// This class encapsulates the data necessary to render a page from a metafile that
	/// contains the real page contents of the document.
	/// </summary>
	public class PreviewPageMultiDoc : PreviewPageDocBase
	{
		/// <summary>
		/// Page size in Document units at the DPI given to the constructor; read back through the
		/// Hyperlinks property.
		/// </summary>
		private SizeF	m_pageSize;
		private RectangleF m_pageBounds;
		private float m_headerHeight;
		private float m_footerHeight;
		/// <summary>
		/// Page number reported by GetPageInfo, kept apart from the page index;
		/// MultiDocumentHandler.GetPageNumber returns it.
		/// </summary>
		private int	m_pageNo;

		/// <summary>
		/// Construct a document preview page.
		/// </summary>
		/// <param name="doc">The multi page document containing the page.</param>
		/// <param name="pageIdx">Index of the required page.</param>
		/// <param name="smoothingMode">The smoothing mode of the graphics system.</param>
		/// <param name="dpiX">The horizontal resolution</param>
		/// <param name="dpiY">The vertical resolution</param>
		public PreviewPageMultiDoc( C1.FenleVel.C1MultiDocument doc, int pageIdx, 
			System.Drawing.Drawing2D.SmoothingMode smoothingMode, float dpiX, float dpiY )
			: base( doc, pageIdx, smoothingMode )
		{
			IPage	pg;
			doc.GetPageInfo(pageIdx, out m_pageNo, out pg);
			PrintingUtil.LayoutPage(pg, UnitTypeEnum.Document, dpiX, dpiY,
				out m_pageSize, out m_pageBounds);
			// Header and footer heights are vertical, so both use dpiY when converting from the
			// document's RU into Document units.
			m_headerHeight = (float)pg.Document.FromRU(pg.Header.Bounds.Height, UnitTypeEnum.Document, dpiY);
			m_footerHeight = (float)pg.Document.FromRU(pg.Footer.Bounds.Height, UnitTypeEnum.Document, dpiY);
		}

		/// <summary>
		/// Makes a metafile out of a page.
		/// </summary>
		/// <param name="renderInputControls">
		/// true if input elements should have actual values inside. Otherwise they
		/// will be displayed as empty boxes.
		/// </param>
		/// <returns>The metafile rendering of the page.</returns>
		protected override Metafile MakeMetafile(bool renderInputControls)
		{
			// always render input elements with actual values
			return base.MakeMetafile(true);
		}

		/// <summary>
		/// Returns m_pageSize; GetPageLayout reports this value as the page size.
		/// </summary>
		internal SizeF Hyperlinks
		{
			get
			{
				return this.m_pageSize;
			}
		}

		internal RectangleF PageBounds
		{
			get
			{
				return this.m_pageBounds;
			}
		}

		internal float HeaderHeight
		{
			get
			{
				return this.m_headerHeight;
			}
		}

		internal float FooterHeight
		{
			get
			{
				return this.m_footerHeight;
			}
		}

		internal int PageNumber
		{
			get
			{
				return this.m_pageNo;
			}
		}

		/// <summary>
		/// Returns rendering of the page as a GDI Image.
		/// </summary>
		/// <param name="renderInputControls">
		/// true if input elements should have actual values inside. Otherwise they
		/// will be displayed as empty boxes.
		/// </param>
		/// <returns>The GDI image.</returns>
		public override Image GetImage(bool renderInputControls)
		{
			// Passes false to the base whatever renderInputControls is.
			return base.GetImage(false);
		}

		/// <summary>
		/// For C1MultiDocument documents this is a no-op, because
		/// we always update all pages including query controls when regenerating the document.
		/// </summary>
		public override void RefreshImage()
		{
		}
	}
}

/// <summary>
/// Keeps the pages of hk in step with a C1MultiDocument from construction until Detach; after
/// Detach m_doc is null.
/// </summary>
internal class MultiDocumentHandler : PreviewHandlerBase
{
	private C1MultiDocument m_doc;
	/// <summary>
	/// Built lazily from the first item's document and then cached; the setter never changes it.
	/// </summary>
	private PageSettings m_pageSettings;
	/// <summary>
	/// Non-null only while this handler holds a busy section that it opened itself.
	/// </summary>
	private FenleVelPane.BusySection m_busySection;

	public MultiDocumentHandler(FenleVelPane preview, C1MultiDocument doc)
		: base(preview)
	{
		this.m_doc = doc;
		this.m_doc.BusyStateChanged += new EventHandler(OnBusyStateChanged);
		this.m_doc.PagesAdded += new PagesEventHandler(OnPagesAdded);
		this.m_doc.PagesChanged += new PagesEventHandler(OnPagesChanged);
		this.m_doc.PagesClear += new EventHandler(OnPagesClear);
		// Detach checks the same property before unsubscribing, so an override must return the
		// same value for the handler's whole life.
		if (this.SupportsLongOperation)
			this.m_doc.LongOperation += new C1.Win.LongOperationEventHandler(OnLongOperation);
	}

	/// <summary>
	/// HighQuality unless the compatibility option asks for the default mode; this is evaluated
	/// again for each page created.
	/// </summary>
	private System.Drawing.Drawing2D.SmoothingMode GetSmoothingMode()
	{
		if (!hk.CompatibilityOptions.DefaultSmoothingMode)
			return System.Drawing.Drawing2D.SmoothingMode.HighQuality;
		return System.Drawing.Drawing2D.SmoothingMode.Default;
	}

	private void OnBusyStateChanged(object sender, EventArgs e)
	{
		if (hk == null)
			return;
		// Any state other than Ready opens at most one busy section, and none if hk is already
		// Busy; repeated non-Ready notifications reuse the open section, and the return to Ready
		// disposes it.
		if (((C1MultiDocument)sender).BusyState != BusyStateEnum.Ready)
		{
			if (this.m_busySection == null && !hk.Busy)
				this.m_busySection = new FenleVelPane.BusySection(hk);
		}
		else if (this.m_busySection != null)
		{
			this.m_busySection.Dispose();
			this.m_busySection = null;
		}
	}

	private void OnPagesAdded(C1MultiDocument sender, PagesEventArgs e)
	{
		using (new PreviewHandlerBase.HandlerScope(this))
		{
			for (int i = 0; i < e.PageCount; i++)
			{
				// Pages are inserted at consecutive positions from FirstPageIndex; with
				// FirstPageIndex 3 and PageCount 2 they go to 3 and 4, and the page formerly at 3
				// moves to 5.
				int pageIdx = e.FirstPageIndex + i;
				hk.Pages.Insert(pageIdx, new PreviewPageMultiDoc(this.m_doc, pageIdx, GetSmoothingMode(), hk.DpiX, hk.DpiY));
			}
		}
	}

	private void OnPagesChanged(C1MultiDocument sender, PagesEventArgs e)
	{
		using (new PreviewHandlerBase.HandlerScope(this))
		{
			for (int i = 0; i < e.PageCount; i++)
			{
				int pageIdx = e.FirstPageIndex + i;
				// The page is replaced rather than refreshed, because each page computes its
				// layout only in its constructor.
				hk.Pages[pageIdx] = new PreviewPageMultiDoc(this.m_doc, pageIdx, GetSmoothingMode(), hk.DpiX, hk.DpiY);
			}
		}
	}

	private void OnPagesClear(object sender, EventArgs e)
	{
		using (new PreviewHandlerBase.HandlerScope(this))
		{
			hk.Pages.Clear();
		}
	}

	private void OnLongOperation(object sender, C1.Win.LongOperationEventArgs e)
	{
		if (hk != null)
			hk.OnLongOperation(e.Complete, e.CanCancel);
	}

	/// <summary>
	/// Unsubscribes each handler added in the constructor; removing with a new delegate works
	/// because delegates compare equal by target and method.
	/// </summary>
	protected override void Detach()
	{
		if (this.m_doc != null)
		{
			this.m_doc.BusyStateChanged -= new EventHandler(OnBusyStateChanged);
			this.m_doc.PagesAdded -= new PagesEventHandler(OnPagesAdded);
			this.m_doc.PagesChanged -= new PagesEventHandler(OnPagesChanged);
			this.m_doc.PagesClear -= new EventHandler(OnPagesClear);
			if (this.SupportsLongOperation)
				this.m_doc.LongOperation -= new C1.Win.LongOperationEventHandler(OnLongOperation);
			this.m_doc = null;
		}
		base.Detach();
	}

	protected override Type GetStorageType()
	{
		return typeof(VisitedDocumentStorageMultiDoc);
	}

	/// <summary>
	/// Read back by VisitedDocumentStorageMultiDoc, the type GetStorageType returns, which loads
	/// the stream into a new multi-document.
	/// </summary>
	protected override void WriteDocument(Stream strm)
	{
		this.m_doc.Save(strm);
	}

	protected virtual bool SupportsLongOperation
	{
		get { return true; }
	}

	public override int GetPageNumber(int pageIdx)
	{
		// An out-of-range index or a page of another type gives 0 instead of throwing.
		if (pageIdx < 0 || pageIdx >= hk.Pages.Count)
			return 0;
		PreviewPageMultiDoc page = hk.Pages[pageIdx] as PreviewPageMultiDoc;
		if (page == null)
			return 0;
		return page.PageNumber;
	}

	public override void Generate()
	{
		// An empty document is asked to generate itself and no pages are built here; pages are
		// added later by OnPagesAdded if the document raises PagesAdded.
		if (this.m_doc.PageCount == 0)
		{
			this.m_doc.Generate();
			return;
		}
		hk.Pages.m_b();
		for (int i = 0; i < this.m_doc.PageCount; i++)
		{
			hk.Pages.Add(new PreviewPageMultiDoc(this.m_doc, i, GetSmoothingMode(), hk.DpiX, hk.DpiY));
			// Progress is i / PageCount, so four pages report 0, 0.25, 0.5 and 0.75.
			hk.OnLongOperation((double)i / this.m_doc.PageCount, false);
		}
		hk.Pages.m_c();
	}

	public override void Refresh()
	{
	}

	/// <summary>
	/// Margins cannot be changed here, so every request is refused.
	/// </summary>
	public override bool TrySetMargin(MarginIndexEnum whichMargin, float newValue)
	{
		return false;
	}

	/// <summary>
	/// pageIdx must be a valid index into hk.Pages; a null hk or a page of another type yields an
	/// empty size and bounds and zero heights.
	/// </summary>
	public override void GetPageLayout(int pageIdx, out SizeF size, out RectangleF bounds, out float headerHeight, out float footerHeight)
	{
		PreviewPageMultiDoc page = null;
		if (hk != null)
			page = hk.Pages[pageIdx] as PreviewPageMultiDoc;
		if (page == null)
		{
			size = SizeF.Empty;
			bounds = RectangleF.Empty;
			headerHeight = footerHeight = 0;
			return;
		}
		size = page.Hyperlinks;
		bounds = page.PageBounds;
		headerHeight = page.HeaderHeight;
		footerHeight = page.FooterHeight;
	}

	public override C1HyperlinkInfoCollection GetPageHyperlinks(int pageIdx)
	{
		return this.m_doc.GetPageHyperlinks(pageIdx, hk.DpiX, hk.DpiY);
	}

	/// <summary>
	/// Returns null when the document knows no such anchor. Otherwise the bounds are converted from
	/// the anchor's own units and DPI into Document units, X and width with DpiX and Y and height
	/// with DpiY, and the new location records DpiX as its DPI.
	/// </summary>
	public override C1AnchorInfo FindAnchor(string sName)
	{
		C1AnchorInfo found = this.m_doc.FindAnchor(sName);
		if (found == null)
			return null;

		var location = found.DocumentLocation;
		var sourceBounds = location.Bounds;
		RectangleD targetBounds = new RectangleD(
			Utils.ConvertUnits(sourceBounds.X, location.Units, UnitTypeEnum.Document, location.Dpi, hk.DpiX),
			Utils.ConvertUnits(sourceBounds.Y, location.Units, UnitTypeEnum.Document, location.Dpi, hk.DpiY),
			Utils.ConvertUnits(sourceBounds.Width, location.Units, UnitTypeEnum.Document, location.Dpi, hk.DpiX),
			Utils.ConvertUnits(sourceBounds.Height, location.Units, UnitTypeEnum.Document, location.Dpi, hk.DpiY));
		DocumentLocation targetLocation = new DocumentLocation(location.PageNo, location.PageIndex, targetBounds, UnitTypeEnum.Document, hk.DpiX);
		return new C1AnchorInfo(found.Anchor, targetLocation);
	}

	/// <summary>
	/// Uses the same per-axis conversion as FindAnchor; the page index is passed through unchanged
	/// and the result is always true.
	/// </summary>
	public override bool ConvertLocation(IDocumentLocation location, out int pageIdx, out RectangleF bounds)
	{
		pageIdx = location.PageIndex;
		RectangleD source = location.Location;
		RectangleD target = new RectangleD(
			Utils.ConvertUnits(source.X, location.LocationUnit, UnitTypeEnum.Document, location.LocationDpi, hk.DpiX),
			Utils.ConvertUnits(source.Y, location.LocationUnit, UnitTypeEnum.Document, location.LocationDpi, hk.DpiY),
			Utils.ConvertUnits(source.Width, location.LocationUnit, UnitTypeEnum.Document, location.LocationDpi, hk.DpiX),
			Utils.ConvertUnits(source.Height, location.LocationUnit, UnitTypeEnum.Document, location.LocationDpi, hk.DpiY));
		bounds = target.ToRectangleF();
		return true;
	}

	public override object Document
	{
		get { return this.m_doc; }
	}

	public override PageSettings PageSetup
	{
		get
		{
			if (this.m_pageSettings == null)
			{
				if (this.m_doc == null || this.m_doc.Items.Count <= 0)
					return null;
				// Throws InvalidCastException if the first item's document is not a
				// C1PrintDocument; the temporary document is disposed once its settings are
				// converted.
				using (C1PrintDocument doc = (C1PrintDocument)this.m_doc.Items[0].GetDocument())
				{
					this.m_pageSettings = doc.PageLayout.PageSettings.ToPageSettings(doc, hk == null ? null : hk.PrinterSettings);
				}
			}
			return this.m_pageSettings;
		}
		set { }
	}

	public override bool IsAvailable
	{
		get { return false; }
	}

	public override bool IsRefreshable
	{
		get { return false; }
	}
}
