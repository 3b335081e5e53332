/*
 * Shows any enumerable of images as simple pages, skipping null items, with no margins, header or
 * footer. Hyperlinks and anchors are read only from Metafile items, which are found by walking the
 * enumerable and counting every item, nulls included. WriteDocument stores each image as a flag (1
 * for Metafile, 0 otherwise), a length and the raw bytes, which is the layout
 * VisitedDocumentStorageImages reads back.
 */
using C1.FenleVel;
using C1.Win.FenleVel;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Collections;
using System.Drawing.Imaging;
using System.Drawing;

class ImageCollectionHandler : PreviewHandlerBase
{
	private IEnumerable m_imageList;
	private PageSettings m_pageSettings = null;

	public ImageCollectionHandler(C1.Win.FenleVel.FenleVelPane preview, IEnumerable imageList)
		: base(preview)
	{
		this.m_imageList = imageList;
	}

	public override object Document
	{
		get { return this.m_imageList; }
	}

	public override PageSettings PageSetup
	{
		get
		{
			if (this.m_pageSettings == null)
			{
				// Created on first read, from the printer settings of hk when they are present and
				// otherwise from defaults; the setter replaces it.
				this.m_pageSettings = hk.PrinterSettings == null ? new PageSettings() : new PageSettings(hk.PrinterSettings);
			}
			return this.m_pageSettings;
		}
		set { this.m_pageSettings = value; }
	}

	public override bool IsAvailable
	{
		get { return false; }
	}

	public override void Generate()
	{
		var progress = 0.0;
		double total;
		// A source that is not a collection has no count, so 1000 is used as the total.
		if (this.m_imageList is ICollection)
			total = ((ICollection)this.m_imageList).Count;
		else
			total = 1000;
		foreach (Image img in this.m_imageList)
		{
			if (img != null)
			{
				hk.Pages.Add(new PreviewPageSimple(img));
			}
			// Dividing by Math.Max(total, progress) keeps the fraction at most 1 when the source
			// yields more items than total; with total 1000, item 1200 reports 1200 / 1200.
			hk.OnLongOperation(progress / Math.Max(total, progress), false);
			progress++;
		}
	}

	public override bool IsRefreshable
	{
		get { return false; }
	}
	
	public override void Refresh() { }

	public override bool TrySetMargin(MarginIndexEnum whichMargin, float newValue)
	{
		return false;
	}

	public override void GetPageLayout(int pageIdx, out System.Drawing.SizeF size, out System.Drawing.RectangleF bounds, out float headerHeight, out float footerHeight)
	{
		Image img = null;
		// Only an IList can be indexed; for any other source img stays null and is passed to
		// LayoutPage as such.
		if (this.m_imageList is IList)
			img = ((IList)this.m_imageList)[pageIdx] as Image;
		PrintingUtil.LayoutPage(img, null, UnitTypeEnum.Document, hk.DpiX, hk.DpiY, out size, out bounds);
		headerHeight = footerHeight = 0;
	}

	public override C1HyperlinkInfoCollection GetPageHyperlinks(int pageIdx)
	{
		// pageIdx is matched against the item's position in the enumerable; an item at that
		// position that is not a Metafile gives null.
		int tmp = 0;
		Metafile mf = null;
		foreach (object obj in this.m_imageList)
		{
			if (tmp == pageIdx)
			{
				mf = obj as Metafile;
				break;
			}
			tmp++;
		}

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
		int tmp = 0;
		C1AnchorInfoCollection anchorList = new C1AnchorInfoCollection();
		foreach (object obj in this.m_imageList)
		{
			Metafile mf = obj as Metafile;
			if (mf != null)
			{
				anchorList.Clear();

				MetafileHyperlinksHelper helper = new MetafileHyperlinksHelper();
				// Anchors are collected page by page and the first one with a matching name is
				// returned, so earlier pages take precedence.
				helper.GetHyperlinksAndAnchors(mf, tmp, null, anchorList, this.hk.DpiX, this.hk.DpiY);
				foreach (C1AnchorInfo ai in anchorList)
				{
					if (ai.Anchor.Name == sName)
						return ai;
				}
			}
			tmp++;
		}
		return null;
	}	

	protected override Type GetStorageType()
	{
		return typeof(VisitedDocumentStorageImages);
	}

	protected override void WriteDocument(System.IO.Stream strm)
	{
		foreach( Image img in this.m_imageList)
		{
			if (img == null)
				continue;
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
