using System.Drawing;

using C1.Win.SplitContainer;

/// <summary>
/// Base for a splitter bar attached to one panel. Subclasses compute limits in CanStartDrag, track
/// the pointer in UpdateDrag and apply sizes in EndDrag; this class owns the drag flag and the
/// preview overlay.
/// </summary>
internal abstract class SplitterHandleBase : C1.Framework.RowPanel
{
	#region Construct
	internal SplitterHandleBase(C1SplitterPanel owner)
	{
		this._owner = owner;
		this.HitTestable = true;
	}
	#endregion

	#region Public Store

	internal abstract void ApplyStyle(StyleSet styles);

	// the on mouse down event handle logial
	// sometime, the mouse down need check some condition
	// different style panels will implements it, and return the need move value
	// if return true, it need moved, SplitBar will store the some information
	// else do nothing
	protected abstract bool CanStartDrag();

	// adjust best value here:
	// sometime, offset need to check it value, and return the valid value.
	// different style panels will implements this method
	// usually, it will compare min size of left and right Panel,
	// or top and down panel.
	protected abstract void UpdateDrag(System.Drawing.Point offset);

	#endregion

	#region Private Store
	internal C1.Win.SplitContainer.C1SplitterPanel OwnerPanel
	{
		get { return this._owner; }
	}

	protected C1.Win.SplitContainer.C1SplitContainer Container
	{
		get { return this._owner.SplitContainer; }
	}

	internal bool IsDragging
	{
		get { return this._movingFlag; }
	}
	internal int BoundsX
	{
		get { return this._movingBorder.X; }
		set
		{
			// Setting the position only moves the preview overlay, so it does nothing when
			// resizing live or outside a drag.
			if (_tempMoveBorderCtrl != null)
			{
				if (this._movingBorder.X != value)
				{
					this._movingBorder.X = value;
					// Bounds are reassigned only on a real change, which avoids repainting the
					// overlay for every mouse move that keeps the same coordinate.
					this._tempMoveBorderCtrl.Bounds = this._movingBorder;
				}
			}
		}
	}
	internal int BoundsY
	{
		get { return this._movingBorder.Y; }
		set
		{
			if (_tempMoveBorderCtrl != null)
			{
				if (this._movingBorder.Y != value)
				{
					this._movingBorder.Y = value;
					this._tempMoveBorderCtrl.Bounds = this._movingBorder;
				}
			}
		}
	}
	#endregion

	#region Event Handle

	public override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
	{
		base.OnMouseDown(e);

		if (e.Button == System.Windows.Forms.MouseButtons.Left)
		{
			if (CanStartDrag())
				this.BeginDrag(e.Location);
		}
	}

	protected virtual void BeginDrag(System.Drawing.Point pt)
	{
		// The flag is set before the overlay exists so that mouse moves after this point are
		// routed to UpdateDrag.
		this._movingFlag = true;
		this.DragStartPoint = pt;
		if (!_owner.ResizeWhileDragging)
		{
			var parent = this.Container;
			this._movingBorder = parent.GetBounds(this);
			// The overlay is created with screen coordinates, so the bar's container-relative
			// bounds are converted first.
			this._movingBorder = parent.RectangleToScreen(this._movingBorder);
			this._tempMoveBorderCtrl = new LayeredColorOverlay(parent.SplitterMovingColor, parent.SplitterMovingOpacity);
			this._tempMoveBorderCtrl.Bounds = this._movingBorder;
			this._tempMoveBorderCtrl.Parent = parent;
			this._tempMoveBorderCtrl.Visible = true;
		}
	}

	public override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
	{
		base.OnMouseMove(e);

		if (_movingFlag)
		{
			// If the left button is no longer down on a move (for example, it was released outside
			// the control), the drag is ended here so it cannot stay stuck.
			if (e.Button != System.Windows.Forms.MouseButtons.Left)
			{
				EndDrag(e.Location);
			}
			else
			{
				UpdateDrag(e.Location);
			}
		}
	}

	public override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
	{
		base.OnMouseUp(e);

		if (_movingFlag)
		{
			// Releasing any other button leaves the drag running.
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				EndDrag(e.Location);
			}
		}
	}

	protected virtual void EndDrag(System.Drawing.Point pt)
	{
		if (this._tempMoveBorderCtrl != null)
		{
			// The overlay is disposed and set to null, so a second EndDrag, such as one after a
			// cancel, is harmless.
			this._tempMoveBorderCtrl.Dispose();
			this._tempMoveBorderCtrl = null;
		}
		_movingFlag = false;
	}
	#endregion

	#region Render Methods
	public override void RenderContent(System.Drawing.Graphics graph, System.Drawing.Rectangle bounds)
	{
		base.RenderContent(graph, bounds);

		// ensure the contents will render in the valid bounds.
		System.Drawing.Region oldClip = graph.Clip;
		// The clip is restored afterwards so that handler drawing cannot leak outside the bar's
		// bounds.
		graph.IntersectClip(bounds);

		// draw splitter
		_owner.OnDrawSplitter(new DrawSplitterEventArgs(graph, bounds, _owner.CollapsedFlag));

		graph.Clip = oldClip;
	}
	#endregion

	#region Member Fields
	private Rectangle		_movingBorder;
	private C1SplitterPanel	_owner;
	private LayeredColorOverlay _tempMoveBorderCtrl;

	private bool _movingFlag;
	internal Point DragStartPoint;
	#endregion
}
