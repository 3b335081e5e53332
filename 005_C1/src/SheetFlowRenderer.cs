/*
 * Places an Excel sheet in a flow layout by delegating layout and drawing to an XLSheetRendering
 * built in the constructor. Reset lays the sheet out at the current PageSize, Arrange draws it
 * into a rectangle, and RenderArea draws it with a zoom and returns the rendering's float result.
 * Color, AllowOverflow, AutoLayout and AutoRender are only stored here.
 */
using C1.Excel;
using C1.Util;
using System.Drawing;

class SheetFlowRenderer : FlowLayout
{
	private XLSheetRendering m_rendering;
	private SizeF m_size;
	private Color m_color;
	private bool m_allowOverflow;
	private bool m_autoLayout;
	private bool m_autoRender;
	internal SheetFlowRenderer(XLSheet sheet, IFlowDocument document)
		: base(sheet, document)
	{
		// The document is cast to IRendering, so a document that does not implement it throws
		// InvalidCastException here.
		m_rendering = new XLSheetRendering(sheet, (IRendering)document);
		AutoLayout = true;
		AutoRender = true;
	}

	/// <summary>
	/// Hides the base Content, which holds the sheet itself and is what Sheet returns.
	/// </summary>
	public new XLSheetRendering Content
	{
		get
		{
			return m_rendering;
		}
	}

	public XLSheet Sheet
	{
		get { return (XLSheet)base.Content; }
	}

	public C1XLBook Book
	{
		get
		{
			return Sheet.Book;
		}
	}

	public SizeF PageSize
	{
		get { return m_size; }
		private set { m_size = value; }
	}
	public float Scaling
	{
		get
		{
			return m_rendering.Scaling;
		}
		set
		{
			m_rendering.Scaling = value;
		}
	}
	public Color Color
	{
		get
		{
			return m_color;
		}
		set
		{
			m_color = value;
		}
	}
	public bool AllowOverflow
	{
		get
		{
			return m_allowOverflow;
		}
		set
		{
			m_allowOverflow = value;
		}
	}
	public bool AutoLayout
	{
		get
		{
			return m_autoLayout;
		}
		set
		{
			m_autoLayout = value;
		}
	}
	public bool AutoRender
	{
		get
		{
			return m_autoRender;
		}
		set
		{
			m_autoRender = value;
		}
	}

	public void SetPageSize(float width, float height)
	{
		PageSize = new SizeF(width, height);
		// The size is stored before Reset runs because Reset lays out from PageSize, so the new
		// layout uses the new dimensions.
		Reset();
	}

	public float RenderArea(RectangleF rect, float zoom)
	{
		return m_rendering.Render(rect, zoom);
	}

	public override void Reset()
	{
		m_rendering.Layout(PageSize.Width, PageSize.Height);
	}

	public override void Arrange(RectangleF rect)
	{
		m_rendering.Render(rect);
	}
}
