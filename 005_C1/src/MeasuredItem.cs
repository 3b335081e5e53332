/*
 * Container element whose style falls back to the layout's Parent style, carrying content plus a
 * width, height and spacing that FlowLayout.Measure reads to set its own sizes.
 */
using C1.Util;

internal abstract class MeasuredItem : ContainerElement, IFlowTable, IFlowElement
{
	private readonly object _content;
	private float _width;
	private float _height;
	private Thickness _spacing;

	protected MeasuredItem(object content, FlowLayout layout, TextStyle style = null)
		: base(style ?? layout.Parent)
	{
		_content = content;
	}

	public object Content
	{
		get { return _content; }
	}

	public float Width
	{
		get { return _width; }
		set { _width = value; }
	}

	public float Height
	{
		get { return _height; }
		set { _height = value; }
	}

	public Thickness Spacing
	{
		get { return _spacing; }
		set { _spacing = value; }
	}
}
