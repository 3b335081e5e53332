/// <summary>
/// Tracks the grid region under the mouse pointer and handles mouse presses. TrackHotZone clips a
/// candidate rectangle against the view's bh and, if the pointer (after m_fr) lies inside, stores
/// it with its kind, row and column. HandleMouseDown ignores presses inside that stored zone;
/// otherwise it clears it and calls the first matching view handler. ClearHotZone resets the zone
/// the same way.
/// </summary>
internal class GridHotZoneTracker
{
	private C1.Win.TrueDBGrid.BaseGrid.View m_view;

	private HotZoneKind m_hotZoneKind;

	private System.Drawing.Rectangle m_hotZoneBounds = System.Drawing.Rectangle.Empty;

	/// <summary>
	/// Stays -1 until TrackHotZone records a row.
	/// </summary>
	private int m_hotRow = - 1;

	private int m_hotColumn = - 1;

	internal GridHotZoneTracker(C1.Win.TrueDBGrid.BaseGrid.View view)
	{
		this.m_view = view;
	}

	internal bool TrackHotZone(HotZoneKind kind, System.Drawing.Rectangle bounds, int row, int column)
	{
		bool isHot = false;
		System.Drawing.Point mousePoint = System.Windows.Forms.Control.MousePosition;
		mousePoint = this.m_view.m_fr(mousePoint);
		// Example: left 90, width 50, bh right 120 gives width 30.
		if (bounds.Right > this.m_view.bh.Right)
		{
			bounds.Width = this.m_view.bh.Right - bounds.Left;
		}

		// Zones of kind Fixed keep their full height.
		if (kind != HotZoneKind.Fixed && bounds.Bottom > this.m_view.bh.Bottom)
		{
			bounds.Height = this.m_view.bh.Bottom - bounds.Top;
		}

		// A miss leaves any previously stored zone untouched.
		if (bounds.Contains(mousePoint))
		{
			isHot = true;
			this.m_hotZoneBounds = bounds;
			this.m_hotZoneKind = kind;
			this.m_hotRow = row;
			this.m_hotColumn = column;
		}

		return isHot;
	}

	internal void HandleMouseDown(System.Drawing.Point point)
	{
		if (this.m_hotZoneKind != HotZoneKind.None2 && this.m_hotZoneBounds.Contains(point))
		{
			return;
		}

		if (this.m_hotZoneKind != HotZoneKind.None2)
		{
			// m_fw gets the old bounds before the kind is reset.
			this.m_view.m_fw(this.m_hotZoneBounds);
			this.m_hotZoneKind = HotZoneKind.None2;
		}

		// The checks run in this order, and the first hit returns.
		int row;
		if (this.m_view.m_pp(point, out row))
		{
			this.m_view.m_cp(row);
			return;
		}

		int column;
		if ((column = this.m_view.m_ps(point)) >= 0)
		{
			this.m_view.m_cl(column);
			return;
		}

		if ((column = this.m_view.m_pt(point)) >= 0)
		{
			this.m_view.m_cm(column);
			return;
		}

		if (this.m_view.m_oj(point, out row, out column))
		{
			C1.Win.TrueDBGrid.C1DisplayColumn displayColumn = this.m_view.bc[column];
			// ButtonText columns act on any cell hit, while Button columns also need m_jy to
			// return true.
			if (displayColumn.ButtonText)
			{
				this.m_view.m_cn(row, column);
				return;
			}

			if (displayColumn.Button && this.m_view.m_jy(point, row, column))
			{
				this.m_view.m_cn(row, column);
			}
		}
	}

	internal void ClearHotZone()
	{
		if (this.m_hotZoneKind != HotZoneKind.None2)
		{
			this.m_view.m_fw(this.m_hotZoneBounds);
			this.m_hotZoneKind = HotZoneKind.None2;
		}
	}
}
