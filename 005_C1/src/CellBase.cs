/*
 * Container element holding fixed content, styled by the given style or else the layout's current
 * Parent style.
 */
using C1.Util;

internal abstract class CellBase : ContainerElement, IFlowTable, IFlowElement
{
	private readonly object _content;

	protected CellBase(object content, FlowLayout layout, TextStyle style = null)
		: base(style ?? layout.Parent)
	{
		_content = content;
	}

	public object Content
	{
		get { return _content; }
	}
}
