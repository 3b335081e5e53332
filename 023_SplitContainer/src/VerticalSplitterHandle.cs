using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using C1.Framework;
using C1.Util.Win;
using C1.Win.SplitContainer;

// splitbar that split vertical
internal class VerticalSplitterHandle : SplitterHandleBase
{
	#region Construct
	internal VerticalSplitterHandle(C1SplitterPanel owner)
		: base(owner)
	{
	}
	#endregion

	#region Event Handlers
	internal override void ApplyStyle(StyleSet styles)
	{
		var parent = this.Container;

		// NOTE: this style is just a temp objtect.
		Style style = styles[ScStyles.Splitter].Clone();
		if (parent.UseSizingCursor)
		{
			style.Cursor = Cursors.SizeWE;
		}
		else
		{
			style.Cursor = Cursors.VSplit;
		}
		style.BackColor = parent.SplitterColor;

		Width = parent.SplitterWidth;
		Style = style;
	}

	/// <summary>
	/// Same as the horizontal version, but for widths. Hidden or collapsed panels are checked
	/// through HorizontalCollapsedFlag.
	/// </summary>
	protected override bool CanStartDrag()
	{
		int parentWidth = this.OwnerPanel._panelSize;	// the real size of the "valid dock panel parent (LeftRight panel)".
		if (parentWidth <= 0)
			return false; // the parent's width is 0, do not sizing, just return.

		// get the width of myself
		this._myWidth = this.OwnerPanel.LayoutElement.Width;	// Panel Width;

		var parent = this.Container;


		int splitterWidth  = parent.SplitterWidth;
		int fixedLineWidth = parent.FixedLineWidth;
		// This is the space a hidden but collapsible, not collapsed panel still takes up: its
		// splitter plus the fixed line.
		int spliterTotalSize = parent._splitterTotalWidth + fixedLineWidth;

		PanelCollection panels = parent.Panels;
		int maxPanelIndex = panels.Count - 1;

		// get the last visible panel index.
		while (maxPanelIndex >= 0 && !panels[maxPanelIndex].Visible)
		{ maxPanelIndex--; }


		int width = parentWidth;
		PanelDockStyle controlDockingStyle = this.OwnerPanel.Dock;
		bool calcFillControl = false;

		// discuss begin from the next index of myself, if the panel pos is behind us
		int index = panels.IndexOf(this.OwnerPanel) + 1;
		for (int i = index; i <= maxPanelIndex; i++)
		{
			var RightPanel = panels[i];

			// check the RightPanel CollapsedFlag
			if (!RightPanel.Visible)
			{
				// if the menu is not collapsable, so, we ignore it
				if (RightPanel.Collapsible)
				{
					if (RightPanel.HorizontalCollapsedFlag)
					{
						// A collapsed or last panel works as the fill. This panel can grow only
						// until that fill reaches its MinWidth.
						width = System.Math.Min(width, parentWidth - RightPanel.MinWidth);
						calcFillControl = true;
					}
					else
					{
						// uncollapse_visiable: we should also minus it for left space
						parentWidth -= spliterTotalSize;
					}
				}
			}
			else if (i == maxPanelIndex || RightPanel.HorizontalCollapsedFlag)
			{
				// visible fill:
				width = System.Math.Min(width, parentWidth - RightPanel.MinWidth);
				calcFillControl = true;
			}
			else if (calcFillControl)
			{
				// Once a fill has been found, each later panel keeps at least its minimum width
				// plus its bar.
				parentWidth -= RightPanel.MinWidth;

				//停靠样式：
				//1. left, 如果DockStyle不一致，那么应该SplitBar,
				//2. right, 如果DockStyle一致，要为方框适应留出一个SplitBar
				parentWidth -= RightPanel.Resizable ? splitterWidth : fixedLineWidth;
			}
			else
			{
				//停靠样式：
				//1. left, 如果DockStyle不一致，那么应该留出一个SplitBar
				//2. right, 如果DockStyle一致，要为方框适应留出一个SplitBar
				if (RightPanel.Dock != controlDockingStyle
					|| !RightPanel.Resizable)
				{
					// If not same style or not resizeable:
					// the short method: subtract the special width.
					parentWidth -= RightPanel.LayoutElement.Width; // Layout Size
					parentWidth -= RightPanel.Resizable ? splitterWidth : fixedLineWidth;
				}
				else
				{
					// The Accurate method: 
					// we should get the best min width:
					// 1. get the total min width by the contraint (all splitter are movable)
					// 2. get the total avail width (exclude other splitter size)
					// 3. the best width is changed by the total min or avail,
					//	 which is less than both.
					width = System.Math.Min(width, this._myWidth + RightPanel.LayoutElement.Width - RightPanel.MinWidth);
					break;
				}
			}

		} // end of Panel enumerator

		// prepare value
		this._maxWidth = width;

		// check totalWidth
		if (width <= this.OwnerPanel.MinWidth)
			return false;

		// backup for other width value.
		if (index < maxPanelIndex)
		{
			// The widths between this panel and the last visible one are saved by offset i - index
			// for ReSizePanel.
			this._otherWidth = new int[maxPanelIndex - index];
			for (int i = index; i < maxPanelIndex; i++)
			{
				this._otherWidth[i - index] = panels[i].LayoutWidth;
			}
		}

		// OK, athourize move.
		return true;
	}

	protected override void BeginDrag(Point pt)
	{
		base.BeginDrag(pt);

		// The press position is stored in screen coordinates so it matches _CalcBestValue.
		this._mouseDownPointLocation = this.Container.PointToScreen(pt).X;
		if (!this.OwnerPanel.ResizeWhileDragging)
		{
			// This switches on DockPanelStyle, while ReSizePanel compares Dock.
			switch (this.OwnerPanel.DockPanelStyle)
			{
				case PanelDockStyle.Left:
					// Down and Right Splitter, need to minus the width
					this._sparatorOffsetX = this.BoundsX - this._myWidth;
					break;
				default:
					// in Down and Right Splitter: add the with
					this._sparatorOffsetX = this.BoundsX + this._myWidth;
					break;
			}
		}
	}

	private void ChangeAdjustPos(int value)
	{
		var parent = this.Container;

		IntPtr hWnd = parent.Handle;

		// Redraw is turned off while several panels are resized, then turned back on and repainted
		// once.
		Win32.SendMessage(hWnd, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
		ReSizePanel(value);
		Win32.SendMessage(hWnd, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
		parent.Invalidate(true);
		parent.Update();
	}

	protected override void UpdateDrag(Point pt)
	{
		int size = _CalcBestValue(pt);

		var parent = this.Container;
		// The proposed width goes in the X size slot; the Y slot is 0.
		SplitterCancelEventArgs e = new SplitterCancelEventArgs(pt.X, pt.Y, size, 0);
		parent.OnSplitterMoving(e);

		if (e.Cancel)
		{
			// On cancel, the drag ends at the start point, so SplitterMoved is not raised, but
			// sizes are still reapplied.
			this.EndDrag(this.DragStartPoint);
			return;
		}

		if (this.OwnerPanel.ResizeWhileDragging)
		{
			this.ChangeAdjustPos(size);
			return;
		}

		switch (this.OwnerPanel.DockPanelStyle)
		{
			case PanelDockStyle.Left:
				this.BoundsX = this._CalcBestValue(pt) + this._sparatorOffsetX;
				break;
			default:
				this.BoundsX = this._sparatorOffsetX - this._CalcBestValue(pt);
				break;
		}
	}

	protected override void EndDrag(Point pt)
	{
		base.EndDrag(pt);

		// calc the best position
		int value = this._CalcBestValue(pt);

		var parent = this.Container;
		// Moved is raised only if the pointer actually travelled.
		if (!pt.Equals(this.DragStartPoint))
		{
			SplitterEventArgs e = new SplitterEventArgs(pt.X, pt.Y, value, 0);
			parent.OnSplitterMoved(e);
		}

		// adjust value by staple:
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
		this._otherWidth = null;
	}
	#endregion

	#region Function
	/// <summary>
	/// This turns the pointer position into a new width clamped to the range [MinWidth, _maxWidth].
	/// For example, when docked left, a width of 100 with the pointer 20px to the right gives 120.
	/// </summary>
	private int _CalcBestValue(System.Drawing.Point pt)
	{
		pt = this.Container.PointToScreen(pt);

		int parentWidth = this._myWidth;
		int offsetWidth = pt.X - this._mouseDownPointLocation;

		// get/set to real value, or it did not change(because _panelSize is old value).
		switch (this.OwnerPanel.DockPanelStyle)
		{
			case PanelDockStyle.Left:
				parentWidth += offsetWidth;
				break;
			default:
				parentWidth -= offsetWidth;
				break;
		}

		// check size
		if (parentWidth > this._maxWidth)
		{
			parentWidth = this._maxWidth;
		}
		// The minimum is applied last, so it wins if _maxWidth is below MinWidth.
		if (parentWidth < this.OwnerPanel.MinWidth)
		{
			parentWidth = this.OwnerPanel.MinWidth;
		}

		return parentWidth;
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
			pdWidth = TypeDescriptor.GetProperties(this.OwnerPanel)["Width"];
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

			this.OwnerPanel.Width = sizeOfMyPanel;
		}

		// calc the relative distance of parent
		int adjustPixle = sizeOfMyPanel - _myWidth;

		// the space left for the panels behind us
		int leftSize = this.OwnerPanel._panelSize - sizeOfMyPanel;

		int splitterWidth  = parent.SplitterWidth;
		int fixedLineWidth = parent.FixedLineWidth;
		int spliterTotalSize = parent._splitterTotalWidth + fixedLineWidth;

		var RightPanels = parent.Panels;

		int index = RightPanels.IndexOf(this.OwnerPanel) + 1;
		int maxPanelIndex = RightPanels.Count - 1;

		// get the last visible panel index.
		while (maxPanelIndex >= 0 && !RightPanels[maxPanelIndex].Visible)
		{ maxPanelIndex--; }

		// discuss begin from the next index of myself, if the panel pos is behind us
		PanelDockStyle controlDockingStyle = this.OwnerPanel.Dock;
		bool calcFillControl = false;
		// The loop stops before the last visible panel, which is left as the fill.
		for (int i = index; i < maxPanelIndex; i++)
		{
			var RightPanel = RightPanels[i];
			if (!RightPanel.Visible)
			{
				if (RightPanel.Collapsible)
				{
					// if we find a collapsed control, the enuemrate will be break
					if (RightPanel.HorizontalCollapsedFlag)
					{
						break;
					}

					leftSize -= spliterTotalSize;
				}
			}
			else
			{
				// the last: control and break
				if (RightPanel.HorizontalCollapsedFlag)
					break;

				if (calcFillControl || RightPanel.Dock != controlDockingStyle || !RightPanel.Resizable)
				{
					// Non-trading panels, and those after the absorbing one, keep their saved
					// width. Only their ratio is updated.
					int oldRightPanelWidth = this._otherWidth[i - index];

					leftSize -= RightPanel.Resizable ? splitterWidth : fixedLineWidth;

					// 仅当父面板的宽度非零时，保持面板原来的相对大小
					if (RightPanel.KeepRelativeSize && leftSize > 0)
					{
						double sizeRatio = 100 * (double)oldRightPanelWidth / leftSize;
						if (pdSizeRatio != null)
						{
							pdSizeRatio.SetValue(RightPanel, sizeRatio);
						}
						else
						{
							RightPanel.SizeRatio = sizeRatio;
						}
					}
					leftSize -= oldRightPanelWidth;
				}
				else
				{
					// 取相反数
					// NOTE: 不能单独调整，右移/左移，使得剩下的和不变。
					int RightPanelAdjustPixle = this._otherWidth[i - index] - adjustPixle;

					leftSize -= splitterWidth;

					// If leftSize is zero or less, a KeepRelativeSize panel falls through and gets
					// an absolute width instead.
					if (RightPanel.KeepRelativeSize && leftSize > 0)
					{
						double sizeRatio = 100 * (double)RightPanelAdjustPixle / leftSize;
						if (pdSizeRatio != null)
						{
							pdSizeRatio.SetValue(RightPanel, sizeRatio);
						}
						else
						{
							RightPanel.SizeRatio = sizeRatio;
						}
					}
					else
					{
						if (pdWidth != null)
						{
							pdWidth.SetValue(RightPanel, RightPanelAdjustPixle);
						}
						else
						{
							RightPanel.Width = RightPanelAdjustPixle;
						}
					}
					leftSize -= RightPanelAdjustPixle;

					calcFillControl = true;
				}
			}
		}
	}
	#endregion

	#region Member Fields

	private const int WM_SETREDRAW = 0x000B;

	/// <summary>
	///  Backup the size of my panel
	/// </summary>
	private int _myWidth;

	/// <summary>
	///  Backup value: _max width.
	/// </summary>
	private int _maxWidth;

	/// <summary>
	///  Backup value: offset of the moving border
	/// </summary>
	private int _sparatorOffsetX;

	/// <summary>
	///  Backup value: Right panel width
	/// </summary>
	private int[] _otherWidth;

	/// <summary>
	///  Backup value: for Right control operation
	/// </summary>
	private int _mouseDownPointLocation;

	#endregion
}
