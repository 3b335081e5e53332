/*
 * Previews a PrintDocument by rendering it to a list of page images with
 * C1PrintController.MakePageImageList and showing each non-null image as a simple page. Changing
 * the page settings or a margin writes into the document's DefaultPageSettings and rebuilds every
 * page through MakePages. Hyperlinks and anchors come from pages whose image is a Metafile.
 * WriteDocument renders the document again and stores the images in the format
 * VisitedDocumentStorageImages reads.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using C1.FenleVel;
using C1.Win.FenleVel;

internal class PrintDocumentHandler : PreviewHandlerBase
{
	private PrintDocument m_doc;

	public PrintDocumentHandler(C1.Win.FenleVel.FenleVelPane preview, PrintDocument doc)
		: base(preview)
	{
		this.m_doc = doc;
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Detach()
	{
		base.Detach();
	}

	/// <summary>
	/// Document being previewed.
	/// </summary>
	public override object Document
	{
		get { return this.m_doc; }
	}

	/// <summary>
	/// Required page settings
	/// </summary>
	public override PageSettings PageSetup
	{
		get
		{
			if (this.m_doc == null || this.m_doc.DefaultPageSettings == null)
				return null;
			// Returns a clone, so callers cannot change the document's settings through the
			// returned object.
			return (PageSettings)this.m_doc.DefaultPageSettings.Clone();
		}
		set
		{
			if (this.m_doc == null)
				throw new WinPreviewException(C1.Win.FenleVel.Localization.Strings.DocumentHandler.CannotAssignPageSettings);

			// Captured before the assignment so m_c receives the settings in force before it;
			// pages are rebuilt only when m_c returns true.
			var oldPS = this.PageSetup;
			this.m_doc.DefaultPageSettings = value;
			if (this.m_c(oldPS))
				this.MakePages();
		}
	}

	public override bool IsAvailable
	{
		get { return this.m_doc != null; }
	}

	public override void Generate()
	{
		this.MakePages();
	}

	public override bool IsRefreshable
	{
		get { return true; }
	}

	public override void Refresh()
	{
		this.MakePages();
	}

	public override void GetPageLayout(int pageIdx, out System.Drawing.SizeF size, out System.Drawing.RectangleF bounds, out float headerHeight, out float footerHeight)
	{
		// Lays out the page from its current image and a fresh clone of the page settings.
		PrintingUtil.LayoutPage(hk.Pages[pageIdx].GetImage(false), this.PageSetup, UnitTypeEnum.Document, hk.DpiX, hk.DpiY,
				out size, out bounds);
		headerHeight = footerHeight = 0;
	}

	public override bool TrySetMargin(MarginIndexEnum whichMargin, float newValue)
	{
		if (!(this.m_doc is null))
		{
			var ps = this.m_doc.DefaultPageSettings;
			switch (whichMargin)
			{
				case MarginIndexEnum.Left:
				// Document units at the DPI of hk are converted to the hundredths stored in
				// Margins and then rounded; left and right use DpiX, top and bottom use DpiY.
				this.m_doc.DefaultPageSettings.Margins.Left = (int)Math.Round(Utils.ConvertUnits(newValue, UnitTypeEnum.Document, UnitTypeEnum.Hundredths, hk.DpiX, 0));
					break;
				case MarginIndexEnum.Right:
				this.m_doc.DefaultPageSettings.Margins.Right = (int)Math.Round(Utils.ConvertUnits(newValue, UnitTypeEnum.Document, UnitTypeEnum.Hundredths, hk.DpiX, 0));
					break;
				case MarginIndexEnum.Top:
				this.m_doc.DefaultPageSettings.Margins.Top = (int)Math.Round(Utils.ConvertUnits(newValue, UnitTypeEnum.Document, UnitTypeEnum.Hundredths, hk.DpiY, 0));
					break;
				case MarginIndexEnum.Bottom:
				this.m_doc.DefaultPageSettings.Margins.Bottom = (int)Math.Round(Utils.ConvertUnits(newValue, UnitTypeEnum.Document, UnitTypeEnum.Hundredths, hk.DpiY, 0));
					break;
			}
			// Pages are rebuilt and true is returned for any margin value, including one that no
			// case matches.
			this.MakePages();
			return true;
		}
		else
		{
			return false;
		}
	}

	private void MakePages()
	{
		using (new PreviewHandlerBase.HandlerScope(this))
		{
			// Clearing first means a rebuild never keeps pages made under the previous settings.
			hk.Pages.Clear();
			hk.Pages.m_a(true);
			ArrayList listImages = C1.FenleVel.C1PrintController.MakePageImageList(this.m_doc);
			int nTmp = 0;
			foreach (Image img in listImages)
			{
				if (img != null)
					hk.Pages.Add(new PreviewPageSimple(img));
				// Dividing by Math.Max(Count, nTmp) bounds the fraction; with 4 images it reports
				// 0, 0.25, 0.5 and 0.75.
				hk.OnLongOperation((double)nTmp / Math.Max(listImages.Count, nTmp), false);
				nTmp++;
			}
			hk.Pages.m_c();
		}
	}


	public override C1HyperlinkInfoCollection GetPageHyperlinks(int pageIdx)
	{
		// Only the upper bound is checked, so pageIdx must not be negative.
		if (this.hk.Pages.Count <= pageIdx)
			return null;
		Metafile mf = this.hk.Pages[pageIdx].GetImage(false) as Metafile;
		if (mf == null)
			return null;

		C1HyperlinkInfoCollection hyperlinks = new C1HyperlinkInfoCollection();
		MetafileHyperlinksHelper helper = new MetafileHyperlinksHelper();
		helper.GetHyperlinksAndAnchors(mf, pageIdx, hyperlinks, null, this.hk.DpiX, this.hk.DpiY);

		if (hyperlinks.Count <= 0)
			return null;
		return hyperlinks;
	}

	public override C1AnchorInfo FindAnchor(string sName)
	{
		C1AnchorInfoCollection anchorList = new C1AnchorInfoCollection();
		// Pages are scanned in order, so the first page with a matching anchor name wins.
		for (int i = 0; i < hk.Pages.Count; i++)
		{
			Metafile mf = this.hk.Pages[i].GetImage(false) as Metafile;
			if (mf != null)
			{
				anchorList.Clear();

				MetafileHyperlinksHelper helper = new MetafileHyperlinksHelper();
				helper.GetHyperlinksAndAnchors(mf, i, null, anchorList, this.hk.DpiX, this.hk.DpiY);
				foreach (C1AnchorInfo ai in anchorList)
				{
					if (ai.Anchor.Name == sName)
						return ai;
				}
			}
		}
		return null;
	}

	protected override Type GetStorageType()
	{
		return typeof(VisitedDocumentStorageImages);
	}

	protected override void WriteDocument(System.IO.Stream strm)
	{
		// Renders the document again rather than reusing the preview pages.
		foreach (Image img in C1.FenleVel.C1PrintController.MakePageImageList(this.m_doc))
		{
			System.IO.MemoryStream ms = GraphicsUtils.SaveImageToStream(img, img.RawFormat);
			if (ms != null)
			{
				var aData = ms.ToArray();
				if (img is Metafile)
					Utils.WriteInt(strm, (int)1);
				else
					Utils.WriteInt(strm, (int)0);
				Utils.WriteInt(strm, (Int32)aData.Length);
				strm.Write(aData, 0, aData.Length);
			}
		}
	}

}
