using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using C1.Util.Win;
using C1.Framework;
using C1.Win.SplitContainer;

// splitbar that split horizontal
internal class HorizontalSplitterHandle : SplitterHandleBase
{
	#region Construct
	internal HorizontalSplitterHandle(C1SplitterPanel owner)
		: base(owner)
	{
	}
	#endregion

	#region Overrides
	internal override void ApplyStyle(StyleSet styles)
	{
		var parent = this.Container;

		Style style = styles[ScStyles.Splitter].Clone();
		if (parent.UseSizingCursor)
		{
			style.Cursor = Cursors.SizeNS;
		}
		else
		{
			style.Cursor = Cursors.HSplit;
		}
		style.BackColor = parent.SplitterColor;

		Height = parent.SplitterWidth;
		Style = style;
	}

	protected override bool CanStartDrag()
	{
		// This is the panel's available extent before the drag. A value of zero or less means
		// there is no room, so no drag starts.
		int parentHeight = OwnerPanel._panelSize;	// the real size of the "valid dock panel parent (topBottom panel)".
		if (parentHeight <= 0)
			return false; // the parent's height is 0, do not sizing, just return.

		// get the height of myself
		this._myHeight = this.OwnerPanel.LayoutElement.Height;	// Panel Height;

		// we place all variables into the related control:
		var parent = this.Container;
		int splitterWidth = parent.SplitterWidth;
		int fixedLineWidth = parent.FixedLineWidth;

		// This is the space a hidden but collapsible, not collapsed panel still takes up: its
		// splitter plus the fixed line.
		int spliterTotalSize = parent._splitterTotalWidth + fixedLineWidth;


		PanelCollection panels = parent.Panels;
		int maxPanelIndex = panels.Count - 1;

		// get the last visible panel index.
		while (maxPanelIndex >= 0 && !panels[maxPanelIndex].Visible)
		{ maxPanelIndex--; }


		int height = parentHeight;
		PanelDockStyle controlDockingStyle = this.OwnerPanel.Dock;
		bool calcFillControl = false;

		// discuss begin from the next index of myself, if the panel pos is behind us
		int index = panels.IndexOf(this.OwnerPanel) + 1;
		for (int i = index; i <= maxPanelIndex; i++)
		{
			var bottomPanel = panels[i];

			// check the BottomPanel CollapsedFlag
			if (!bottomPanel.Visible)
			{
				// if the menu is not collapsable, so, we ignore it
				if (bottomPanel.Collapsible)
				{
					if (bottomPanel.CollapsedFlag)
					{
						// A collapsed or last panel works as the fill. This panel can grow only
						// until that panel reaches its minimum.
						height = System.Math.Min(height, parentHeight - bottomPanel.MinHeight);
						calcFillControl = true;
					}
					else
					{
						// uncollapse_visiable: we should also minus it for left space
						parentHeight -= spliterTotalSize;
					}
				}
			}
			else if (i == maxPanelIndex || bottomPanel.CollapsedFlag)
			{
				// visible fill:
				height = System.Math.Min(height, parentHeight - bottomPanel.MinHeight);
				calcFillControl = true;
			}
			else if (calcFillControl)
			{
				// Once a fill has been found, each later panel keeps at least its minimum height
				// plus its bar, and this shrinks the remaining space.
				parentHeight -= bottomPanel.MinHeight;

				//停靠样式：
				//1. Top, 如果DockStyle不一致，那么应该SplitBar,
				//2. Down, 如果DockStyle一致，要为方框适应留出一个SplitBar
				parentHeight -= bottomPanel.Resizable ? splitterWidth : fixedLineWidth;
			}
			else
			{
				//停靠样式：
				//1. Top, 如果DockStyle不一致，那么应该留出一个SplitBar
				//2. Down, 如果DockStyle一致，要为方框适应留出一个SplitBar
				if (bottomPanel.Dock != controlDockingStyle
					|| !bottomPanel.Resizable)
				{
					// If not same style or not resizeable:
					// the short method: subtract the special height.
					parentHeight -= bottomPanel.LayoutElement.Height; // Layout Size
					parentHeight -= bottomPanel.Resizable ? splitterWidth : fixedLineWidth;
				}
				else
				{
					// The Accurate method: 
					// we should get the best min height:
					// 1. get the total min height by the contraint (all splitter are movable)
					// 2. get the total avail height (exclude other splitter size)
					// 3. the best height is changed by the total min or avail,
					//	 which is less than both.
					height = System.Math.Min(height, _myHeight + bottomPanel.LayoutElement.Height - bottomPanel.MinHeight);
					break;
				}
			}

		} // end of Panel enumerator

		// prepare value
		this._maxHeight = height;

		// check totalHeight
		if (height <= this.OwnerPanel.MinHeight)
			return false;

		// backup for other height value.
		if (index < maxPanelIndex)
		{
			// The heights between this panel and the last visible one are saved, because
			// ReSizePanel later reads them by offset i - index.
			this._otherHeight = new int[maxPanelIndex - index];
			for (int i = index; i < maxPanelIndex; i++)
			{
				this._otherHeight[i - index] = panels[i].LayoutHeight;
			}
		}

		// OK, athourize move.
		return true;
	}

	protected override void BeginDrag(Point pt)
	{
		base.BeginDrag(pt);

		// The press position is stored in screen coordinates so it matches what _CalcBestValue
		// compares against.
		_mouseDownPointLocation = this.Container.PointToScreen(pt).Y;
		if (!this.OwnerPanel.ResizeWhileDragging)
		{
			switch (this.OwnerPanel.Dock)
			{
				case PanelDockStyle.Top:
					// Down and Right Splitter, need to minus the width
					this._sparatorOffsetX = this.BoundsY - this._myHeight;
					break;
				default:
					// in Down and Right Splitter: add the with
					this._sparatorOffsetX = this.BoundsY + this._myHeight;
					break;
			}
		}
	}

	private void ChangeAdjustPos(int value)
	{
		var parent = this.Container;
		// Redraw is turned off while several panels are resized, so intermediate layouts are not
		// painted. It is turned back on, then one full invalidate and update follow.
		Win32.SendMessage(parent.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
		ReSizePanel(value);
		Win32.SendMessage(parent.Handle, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
		parent.Invalidate(true);
		parent.Update();

	}

	protected override void UpdateDrag(Point pt)
	{
		int size = _CalcBestValue(pt);

		var parent = this.Container;
		// The proposed height goes in the Y size slot; the X slot is 0.
		SplitterCancelEventArgs e = new SplitterCancelEventArgs(pt.X, pt.Y, 0, size);
		parent.OnSplitterMoving(e);

		if (e.Cancel)
		{
			// On cancel, the drag ends at the start point. That point equals DragStartPoint, so
			// SplitterMoved is not raised, but sizes are still reapplied from it.
			this.EndDrag(this.DragStartPoint);
			return;
		}

		if (this.OwnerPanel.ResizeWhileDragging)
		{
			this.ChangeAdjustPos(size);
			return;
		}

		switch (this.OwnerPanel.Dock)
		{
			case PanelDockStyle.Top:
				this.BoundsY = size + _sparatorOffsetX;
				break;
			default:
				// Other docks grow against the pointer, so the preview moves the opposite way.
				this.BoundsY = _sparatorOffsetX - size;
				break;
		}
	}

	protected override void EndDrag(Point pt)
	{
		base.EndDrag(pt);

		// calc the best position
		int value = this._CalcBestValue(pt);

		// adjust value by staple:
		var parent = this.Container;

		// Moved is raised only if the pointer actually travelled, which means a plain click does
		// not report a move.
		if (!pt.Equals(this.DragStartPoint))
		{
			SplitterEventArgs e = new SplitterEventArgs(pt.X, pt.Y, 0, value);
			parent.OnSplitterMoved(e);
		}

		if (!this.OwnerPanel.ResizeWhileDragging)
		{
			// reset the spliter position to the best postion
			this.ReSizePanel(value);
		}
		else
		{
			// redraw the control.
			this.ChangeAdjustPos(value);
		}

		// clear backup value, always backup when mouse down
		this._otherHeight = null;
	}
	#endregion

	/// <summary>
	/// This turns the pointer position into a new height clamped to the range [MinHeight,
	/// _maxHeight]. For example, with a top dock, a height of 100 and a pointer 20px lower than the
	/// press point, the result is 120. With another dock the result would be 80.
	/// </summary>
	private int _CalcBestValue(System.Drawing.Point pt)
	{
		pt = this.Container.PointToScreen(pt);

		int parentHeight = this._myHeight;
		int offsetHeight = pt.Y - this._mouseDownPointLocation;

		// get/set to real value, or it did not change(because _panelSize is old value).
		switch (this.OwnerPanel.Dock)
		{
			case PanelDockStyle.Top:
				parentHeight += offsetHeight;
				break;
			default:
				parentHeight -= offsetHeight;
				break;
		}

		// check size
		if (parentHeight > this._maxHeight)
		{
			parentHeight = this._maxHeight;
		}
		// The minimum is applied last, so it wins if _maxHeight has dropped below MinHeight.
		if (parentHeight < this.OwnerPanel.MinHeight)
		{
			parentHeight = this.OwnerPanel.MinHeight;
		}
		return parentHeight;
	}

	private void ReSizePanel(int sizeOfMyPanel)
	{
		var parent = this.Container;

		PropertyDescriptor pdSizeRatio = null;
		PropertyDescriptor pdWidth = null;
		// In design mode, changes go through property descriptors so that the designer records
		// them.
		if (parent._isInDesignMode)
		{
			pdSizeRatio = TypeDescriptor.GetProperties(this.OwnerPanel)["SizeRatio"];
			pdWidth = TypeDescriptor.GetProperties(this.OwnerPanel)["Height"];
		}

		// Adjust the DockStyle:
		// by the account of relative size
		if (this.OwnerPanel.KeepRelativeSize)
		{
			// The ratio is a percentage of the available extent; for example, 150 of 400 gives
			// 37.5.
			double sizeRatio = 100 * (double)sizeOfMyPanel / OwnerPanel._panelSize;
			if (pdSizeRatio != null)
			{
				pdSizeRatio.SetValue(this.OwnerPanel, sizeRatio);
			}
			else
			{
				this.OwnerPanel.SizeRatio = sizeRatio;
			}
		}
		else if (pdWidth != null)
		{
			pdWidth.SetValue(this.OwnerPanel, sizeOfMyPanel);
		}
		else
		{
			this.OwnerPanel.Height = sizeOfMyPanel;
		}

		// calc the relative distance of parent
		int adjustPixle = sizeOfMyPanel - _myHeight;

		// the space left for the panels behind us
		int leftSize = this.OwnerPanel._panelSize - sizeOfMyPanel;

		int spliterWidth = parent.SplitterWidth;
		int fixedLineWidth = parent.FixedLineWidth;
		int spliterTotalSize = parent._splitterTotalWidth + fixedLineWidth;

		var Panels = parent.Panels;

		int index = Panels.IndexOf(this.OwnerPanel) + 1;
		int maxPanelIndex = Panels.Count - 1;

		// get the last visible panel index.
		while (maxPanelIndex >= 0 && !Panels[maxPanelIndex].Visible)
		{ maxPanelIndex--; }

		// discuss begin from the next index of myself, if the panel pos is behind us
		PanelDockStyle controlDockingStyle = this.OwnerPanel.Dock;
		bool calcFillControl = false;
		// The loop stops before the last visible panel, which is left as the fill.
		for (int i = index; i < maxPanelIndex; i++)
		{
			// 停靠样式：上，下，填充（其中在上时用’-‘，下用’+‘）
			var bottomPanel = Panels[i];
			if (!bottomPanel.Visible)
			{
				if (bottomPanel.Collapsible)
				{
					// if we find a collapsed control, the enuemrate will be break
					if (bottomPanel.CollapsedFlag)
					{
						break;
					}

					leftSize -= spliterTotalSize;
				}
			}
			else
			{
				// the last: control and break
				if (bottomPanel.CollapsedFlag)
					break;

				if (calcFillControl || bottomPanel.Dock != controlDockingStyle || !bottomPanel.Resizable)
				{
					// Panels that take no part in the trade, and any panel after the one that
					// absorbed the change, keep their saved height. Only their ratio is recomputed
					// against the remaining space.
					int oldBottomPanelHeight = this._otherHeight[i - index];

					leftSize -= bottomPanel.Resizable ? spliterWidth : fixedLineWidth;

					// 仅当父面板的高度非零时，保持面板原来的相对大小
					if (bottomPanel.KeepRelativeSize && leftSize > 0)
					{
						double sizeRatio = 100 * (double)oldBottomPanelHeight / leftSize;
						if (pdSizeRatio != null)
						{
							pdSizeRatio.SetValue(bottomPanel, sizeRatio);
						}
						else
						{
							bottomPanel.SizeRatio = sizeRatio;
						}
					}

					leftSize -= oldBottomPanelHeight;
				}
				else
				{
					// 取相反数
					// NOTE: 不能单独调整，整体向下/向上移动，使得剩下的和不变。
					int bottomPanelAdjustPixle = this._otherHeight[i - index] - adjustPixle;

					leftSize -= spliterWidth;
					if (bottomPanel.KeepRelativeSize)
					{
						if (leftSize > 0)
						{
							double sizeRatio = 100 * (double)bottomPanelAdjustPixle / leftSize;
							if (pdSizeRatio != null)
							{
								pdSizeRatio.SetValue(bottomPanel, sizeRatio);
							}
							else
							{
								bottomPanel.SizeRatio = sizeRatio;
							}
						}
					}
					else
					{
						if (pdWidth != null)
						{
							pdWidth.SetValue(bottomPanel, bottomPanelAdjustPixle);
						}
						else
						{
							bottomPanel.Height = bottomPanelAdjustPixle;
						}
					}
					leftSize -= bottomPanelAdjustPixle;

					calcFillControl = true;
				}
			}
		}

	}

	#region Member Fields

	private const int WM_SETREDRAW = 0x000B;

	/// <summary>
	///  Backup the size of my panel
	/// </summary>
	private int _myHeight;

	/// <summary>
	///  Backup value: _max height.
	/// </summary>
	private int _maxHeight;

	/// <summary>
	///  Backup value: offset of the moving border
	/// </summary>
	private int _sparatorOffsetX;

	/// <summary>
	///  Backup value: Last Bottom panel height
	/// </summary>
	private int[] _otherHeight;

	/// <summary>
	///  Backup value: for bottom control operation
	/// </summary>
	private int _mouseDownPointLocation;

	#endregion
}
