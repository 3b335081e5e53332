/*
 * Link target naming a page index and a rectangle on that page, both fixed at construction.
 */
using System.Drawing;
using C1.FenleVel;

class PageLinkTarget : C1LinkTarget
{
	private int m_pageIdx;
	private System.Drawing.RectangleF m_targetRect;

	public PageLinkTarget(int pageIdx, System.Drawing.RectangleF targetRect)
	{
		this.m_pageIdx = pageIdx;
		this.m_targetRect = targetRect;
	}

	public int PageIndex
	{
		get
		{
			return this.m_pageIdx;
		}
	}

	public System.Drawing.RectangleF Bounds
	{
		get
		{
			return this.m_targetRect;
		}
	}
}
