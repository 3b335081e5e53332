/*
 * Prints an already paginated preview document one page per print callback. Begin-print
 * repaginates when needed and turns the printer's range into zero-based first and last indices,
 * each page callback draws the current page as a metafile and advances the index, and end-print
 * resets the range to all pages.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using C1.FenleVel;

internal abstract class PagedPrintDocument : PrintDocument
{
	private int m_printIndex;
	private int m_printlast;

	protected abstract C1PrintDocument PreviewDocument
	{
		get;
	}

	protected abstract bool HasUnpaginatedContent();
	protected abstract void Paginate();

	public abstract bool NeedsRepaginate();
	public abstract void ResetPreview();

	// page rectangle considering hardware margins
	private Rectangle GetPageOffsetRect(PrintPageEventArgs e)
	{
		double x, y;
		PrintingUtil.GetPhysOffset(e.Graphics, out x, out y);
		Rectangle pageOffsetRect = e.PageBounds;
		// Both values are hundredths of an inch, so shifting back by the hardware offset places
		// the page at the paper corner rather than at the printable-area corner.
		pageOffsetRect.Offset(Utils.Round(-x), Utils.Round(-y));
		return pageOffsetRect;
	}

	protected override void OnBeginPrint(PrintEventArgs e)
	{
		if (NeedsRepaginate() || PreviewDocument.Pages.Count == 0 || HasUnpaginatedContent())
		{
			Paginate();
		}

		m_printIndex = 0;
		m_printlast = PreviewDocument.Pages.Count - 1;
		switch (PrinterSettings.PrintRange)
		{
			case PrintRange.Selection:
				// Selection prints a single page: FromPage 3 sets both indices to 2.
				m_printIndex = m_printlast = Math.Max(m_printIndex, PrinterSettings.FromPage - 1);
				break;
			case PrintRange.SomePages:
				m_printIndex = Math.Max(m_printIndex, PrinterSettings.FromPage - 1);
				m_printlast = Math.Min(m_printlast, PrinterSettings.ToPage - 1);
				break;
		}

		e.Cancel = PreviewDocument.Pages.Count == 0;
		base.OnBeginPrint(e);
	}

	protected override void OnEndPrint(PrintEventArgs e)
	{
		base.OnEndPrint(e);
		PrinterSettings.PrintRange = PrintRange.AllPages;
	}

	protected override void OnPrintPage(PrintPageEventArgs e)
	{
		Rectangle rt = GetPageOffsetRect(e);

		if (m_printIndex < PreviewDocument.Pages.Count)
		{
			using (Image img = PreviewDocument.Pages[m_printIndex].AsMetafile(PreviewDocument.CreationGraphics,
				PreviewDocument.EmfType, true, true))
			{
				e.Graphics.DrawImage(img, rt);
			}
		}
		else
		{
			// An index past the page count gets only an outline of the margins.
			e.Graphics.DrawRectangle(Pens.Black, e.MarginBounds);
		}

		// This is tested before the increment, so for indices 2 to 4, pages 2 and 3 report more
		// pages and page 4 ends the job.
		e.HasMorePages = m_printIndex < m_printlast;
		m_printIndex++;
		
		base.OnPrintPage(e);
		if (e.Cancel)
			e.HasMorePages = false;
	}
}
