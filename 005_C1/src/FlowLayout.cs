/*
 * Abstract layout base holding content, its owning rendering, a list of render elements and a root
 * TextStyle that new children inherit through Parent. Measure copies one measured item's size and
 * spacing into the layout and keeps the largest dimension seen.
 */
using System;
using System.Collections.Generic;
using C1.Util;
using RectangleF = System.Drawing.RectangleF;

internal abstract class FlowLayout : IItemContainer, IFlowElement
{
	private object _content;
	private readonly IFlowRendering _owner;
	private readonly List<RenderElement> _items;
	private float _width;
	private float _height;
	private float _leftFPad;
	private float _rightFPad;
	private float _topFPad;
	private float _bottomFPad;
	private float _contentWidth;
	private float _contentHeight;
	private float _lineSpacing;
	private TextStyle _style;

	public abstract void Reset();

	public abstract void Arrange(RectangleF rect);

	internal FlowLayout(object content, IFlowRendering owner)
	{
		// Clearing the shared default first makes the TextStyle created next, whose parent is this
		// layout, become the new default, get set as this layout's Parent, and be locked.
		TextStyle.Default = null;
		_content = content;
		_owner = owner;
		_style = new TextStyle(this, null);
		_items = new List<RenderElement>();
	}

	public object Content
	{
		get { return _content; }
		internal set
		{
			if (_content != value)
			{
				_content = value;
				// Reset runs only when a different reference is assigned.
				Reset();
			}
		}
	}

	public IFlowRendering FlowRendering
	{
		get { return _owner; }
	}

	public virtual TextStyle Parent
	{
		get { return _style; }
		set { _style = value; }
	}

	public List<RenderElement> Items
	{
		get { return _items; }
	}

	internal void Measure(MeasuredItem mi)
	{
		var width = mi.Width;
		var height = mi.Height;
		// This running maximum is never lowered here; items of 40x60 then 50x20 leave 60.
		_lineSpacing = Math.Max(_lineSpacing, Math.Max(width, height));
		_width = width;
		_height = height;
		var fp = mi.Spacing;
		_leftFPad = fp.Left;
		_rightFPad = fp.Right;
		_topFPad = fp.Top;
		_bottomFPad = fp.Bottom;
		// Width 100 with side paddings 5 and 5 gives 90; the result is not clamped, so padding
		// wider than the item gives a negative size.
		_contentWidth = width - (_leftFPad + _rightFPad);
		_contentHeight = height - (_topFPad + _bottomFPad);
	}
}
