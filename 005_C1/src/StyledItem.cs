/*
 * Container element holding fixed content, styled only by the style passed in.
 */
using C1.Util;

internal abstract class StyledItem : ContainerElement, IFlowTable, IFlowElement
{
	private readonly object _content;

	protected StyledItem(object content, TextStyle style)
		: base(style)
	{
		_content = content;
	}

	public object Content
	{
		get { return _content; }
	}
}
