using System;
using System.Collections.Generic;
using System.ComponentModel;
using D = System.Drawing;
using System.Windows.Forms;
using D2D = System.Drawing.Drawing2D;
using LF = C1.Win.Sizer.Localization.DesignStrings;

namespace C1.Win.Sizer
{
	[Editor("C1.Win.Sizer.Design.GridEditor", typeof(System.Drawing.Design.UITypeEditor))]
	public class Grid : ISizerGrid
	{
		private ISizerGrid self;
		private ISizerControl control;

		internal Grid(ISizerControl owner)
		{
			// access to our own ISizerGrid implementation
			self = this;

			// the control that owns this grid
			control = owner;

			// create empty Rows and Columns collections
			m_CreateEmptyGrid();			
		}

		#region Public Object Model
		
		ISizerControl ISizerGrid.SizerControl { get { return control; } }
	
		/// <summary>
		/// Gets a reference to the <see cref="C1Sizer"/> control, if applicable.
		/// </summary>
		public C1Sizer Sizer
		{
			get { return control as C1Sizer; }
		}

		/// <summary>
		/// Gets the collection of <see cref="Row"/> objects.
		/// </summary>
		[Browsable(false)]
		public RowCollection Rows { get; private set; }

		/// <summary>
		/// Gets the collection of <see cref="Column"/> objects.
		/// </summary>
		[Browsable(false)]
		public ColumnCollection Columns { get; private set; }

		/// <summary>
		/// Clears the grid, resetting it to its initial 1x1 state.
		/// </summary>
		public void Clear()
		{
			// exit auto-size mode / turn off auto-generation
			self.SizerControl.AutoSizeMode = AutoSizeEnum.None;

			// in either case, reset the grid
			m_CreateEmptyGrid();
		}

		/// <summary>
		/// Automatically generates the grid based on the current control layout.
		/// </summary>
		public void AutoGenerate()
		{
			List<int> rowSep = new List<int>();
			List<int> colSep = new List<int>();

			// build list of control boundaries (splitters will cancel out)
			foreach (Control child in control.ChildControls)
			{
				rowSep.Add(child.Bounds.Top - control.SplitterWidth);
				colSep.Add(child.Bounds.Left - control.SplitterWidth);
				rowSep.Add(child.Bounds.Bottom);
				colSep.Add(child.Bounds.Right);
			}
			rowSep.Sort();
			colSep.Sort();

			// add buffer frame
			var cb = control.ContentBounds;
			var p = AddPadding(control.Border.Thickness, control.Padding);
			int bw = cb.Width - p.Right - control.SplitterWidth;
			int bh = cb.Height - p.Bottom - control.SplitterWidth;

			// remove invalid separations (outside of frame or too close)
			m_Filter(rowSep, p.Top, bh);
			m_Filter(colSep, p.Left, bw);
			rowSep.Add(cb.Height - p.Bottom);
			colSep.Add(cb.Width - p.Right);

			// generate grid spec
			var rows = m_ToSpec(rowSep, p.Top);
			var cols = m_ToSpec(colSep, p.Left);

			// build new grid
			Clear();
			Rows.Count = rows.Length;
			Columns.Count = cols.Length;
			Rows.SetSizes(rows);
			Columns.SetSizes(cols);
			control.AutoSizeMode = AutoSizeEnum.Grid;
		}

		#endregion

		#region Design-Time Only

		/// <summary>
		/// Gets the splitter that is currently being dragged by the user.
		/// </summary>
		[Browsable(false)]
		public Splitter DraggingSplitter { get; internal set; }

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object[] SelectedObjects { get; set; }

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void HandleMouseDown(MouseEventArgs e)
		{
			// ignore all but left mouse button
			if (e.Button != MouseButtons.Left)
			{
				IDragInfo ds = DraggingSplitter;
				if (ds != null) m_StopDragging(ds);
				return;
			}

			// test rows
			ISizerItem band = m_HitTest(Rows, e.Y);
			if (band != null)
			{
				m_StartDragging(band, e);
				return;
			}

			// test columns
			band = m_HitTest(Columns, e.X);
			if (band != null)
			{
				m_StartDragging(band, e);
				return;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void HandleMouseUp(MouseEventArgs e)
		{
			// exit if not resizing
			if (DraggingSplitter == null) return;

			// save band that was resized
			IDragInfo ds = DraggingSplitter;
			int delta = ds.Shift - ds.Extent;
			var band = ds.Item;
			band.SetSize(band.Size + delta, false);

			// move the band after it, too, if it's not flush to the edge
			var nb = band.Parent;
			if (nb != null)
			{
				nb.Position = nb.Position + delta;
				nb.SetSize(nb.Size - delta, false);
			}

			// remember the new band sizes
			self.RebuildLayout();

			// drag is finished
			m_StopDragging(ds);

			// update coords - needed if MouseMove never fired (mouse did not
			// actually move before releasing it)
			UpdateLayout();

			// snap layout to grid
			Sizer.SnapToGrid();
			Sizer.zzzOnBandModified(new C1SizerEventArgs(e.X, e.Y, (Band)band));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void HandleMouseMove(MouseEventArgs e)
		{
			// update cursor when mouse is up
			if (e.Button == MouseButtons.None)
			{
				// test rows
				ISizerItem band = m_HitTest(Rows, e.Y);
				if (band != null)
				{
					Sizer.zzzOnMouseCursor(Cursors.HSplit);
					return;
				}

				// test columns
				band = m_HitTest(Columns, e.X);
				if (band != null)
				{
					Sizer.zzzOnMouseCursor(Cursors.VSplit);
					return;
				}

				// nope
				Sizer.zzzOnMouseCursor(null);
				return;
			}

			// resize splitter when it's dragged
			if ((e.Button & MouseButtons.Left) != 0 && DraggingSplitter != null)
			{
				// splitter characteristics
				int sw = Sizer.SplitterWidth;

				// set limits for the dragged splitter
				IDragInfo ds = DraggingSplitter;	// shortcut
				var rb = ds.Item;			// also shortcut
				int pos = (rb is Row) ? e.Y : e.X;
				pos -= sw / 2;	// offset is half the splitter width
				int min = rb.Position;
				if (pos < min)
					pos = min;
				var nb = rb.Parent;
				if (nb != null)
				{
					int max = nb.Position + nb.Size - sw;
					if (pos > max)
						pos = max;
				}

				// update control on mouse drag
				if (pos != ds.Shift)
				{
					Sizer.zzzOnDrawXORSplitter(ds.Area);		// deletes
					ds.Shift = pos;							// update drag position
					Sizer.zzzOnDrawXORSplitter(ds.Area);		// redraws
				}
				return;
			}

			// nothing is being dragged and mouse is not near a splitter
			Sizer.zzzOnMouseCursor(null);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void UpdateLayout()
		{
			// no grid, no draw
			ISizerItemList rs = Rows;
			if (rs == null) return;
			ISizerItemList cs = Columns;
			if (cs == null) return;

			// can't draw if parent Sizer not found
			if (Sizer == null) return;

			// update grid coordinates
			rs.Reset();
			cs.Reset();
			Sizer.Invalidate();
		}

		internal void PaintGrid(PaintEventArgs e)
		{
			var g = e.Graphics;

			// half the splitter width
			int s2 = Sizer.SplitterWidth / 2;

			// display design-time message
			if (Rows.Count == 1 && Columns.Count == 1 && Sizer.Controls.Count == 0)
			{
				m_DrawMessage(g);
				return;
			}

			// draw splitter locations
			int r = Rows.Count - 1;
			int c = Columns.Count - 1;
			D.Brush brushSplitter = D.SystemBrushes.ControlDark;
			foreach (Column col in Columns)
			{
				foreach (Row row in Rows)
				{
					// each band is drawn on an intersection of row/column
					var rect = D.Rectangle.Intersect(col.Bounds, row.Bounds);

                    // show border around each gridded band
				    ControlPaint.DrawBorder3D(g, rect, Border3DStyle.SunkenOuter);

					// splitter?
					if (row.IsSplitter && row.Index < r)
						m_DrawSplitter(g, row, brushSplitter);
				}

				// column splitter?
				if (col.IsSplitter && col.Index < c)
					m_DrawSplitter(g, col, brushSplitter);
			}

			// mark fixed-size bands in red
			var pRed = D.Pens.Red;
			foreach (Column col in Columns)
			{
				foreach (Row row in Rows)
				{
					var rect = D.Rectangle.Intersect(col.Bounds, row.Bounds);

					// fixed-size row
					if (row.IsFixedSize)
					{
						var p1 = new D.Point(rect.Left - s2, rect.Top);
						var p2 = new D.Point(rect.Left - s2, rect.Bottom);
						g.DrawLine(pRed, p1, p2);
					}

					// fixed-size column
					if (col.IsFixedSize)
					{
						var p1 = new D.Point(rect.Left, rect.Top - s2);
						var p2 = new D.Point(rect.Right, rect.Top - s2);
						g.DrawLine(pRed, p1, p2);
					}
				}
			}
		}

		internal bool IsDesignMode
		{
			get
			{
				// see if we are in design mode
				return Sizer?.Site != null && Sizer.Site.DesignMode;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public DialogResult ConfirmClear()
		{
			return MessageBox.Show(LF.ConfirmClearGrid, "C1Sizer", MessageBoxButtons.YesNo);
		}

		#endregion

		#region ** ISizerGrid

		void ISizerGrid.RebuildLayout()
		{
			foreach (ISizerItem br in Rows)
				br.Offset = br.Size;
			foreach (ISizerItem bc in Columns)
				bc.Offset = bc.Size;
		}

		#endregion

		#region ** private implementation

		private void m_Filter(IList<int> list, int m, int n)
		{
			var minDelta = Math.Max(2 * control.SplitterWidth, 1);	// at least 1 pixel allowed between coords
			var prev = 0;
			for (var i = 0; i < list.Count; i++)
			{
				// don't want anything outside the bounds
				var val = list[i];
				if (val <= m || val >= n)
				{
					list.RemoveAt(i--);
					continue;
				}

				// remove values that are too close to previous one
				if (val - prev < minDelta)
				{
					list.RemoveAt(i--);   // account for removed item
				}
				prev = val;				// remember last valid value
			}
		}

		private int[] m_ToSpec(IList<int> list, int start)
		{
			var sw = control.SplitterWidth;
			var spec = new int[list.Count];
			for (int i = 0; i < list.Count; i++)
			{
				int size = list[i] - start;
				spec[i] = size;
				start += size + sw;
			}

			return spec;
		}

		private void m_CreateEmptyGrid()
		{
			// grid will have one row and one column spanning the control
			Rows = new RowCollection(this, 1);
			Columns = new ColumnCollection(this, 1);

			// don't forget coords
			UpdateLayout();
			self.RebuildLayout();
		}

		private ISizerItem m_HitTest(ISizerItemList items, int agg)
		{
			// walk the collection, except the last item
			var last = items.Count - 1;
			for (var i = 0; i < last; i++)
			{
				// each iteration checks this item and the adjacent one
				var rb = items[i];
				var nb = items[i + 1];

				// is this a splitter?
				if (rb.IsSplitter || IsDesignMode)
				{
					// must be between them
					if (agg >= rb.Position + rb.Size && agg < nb.Position)
					{
						return rb;
					}
				}
			}

			return null;
		}

		private void m_StartDragging(ISizerItem band, MouseEventArgs e)
		{
			// begin drag
			Sizer.zzzOnBandLButtonDown(new C1SizerEventArgs(e.X, e.Y, (Band)band));
			DraggingSplitter = new Splitter(band);
			Sizer.zzzOnDrawXORSplitter(((IDragInfo)DraggingSplitter).Area);
		}

		private void m_StopDragging(IDragInfo s)
		{
			// stop existing drag, if applicable
			Sizer.zzzOnDrawXORSplitter(s.Area);
			DraggingSplitter = null;
		}

		private void m_DrawMessage(D.Graphics g)
		{
			// show new message
			string s = LF.DesignTimeMessage;

			// only need one StringFormat object centered in the control
			var fmt = new D.StringFormat(D.StringFormat.GenericDefault)
			{
				Alignment = D.StringAlignment.Center,
				LineAlignment = D.StringAlignment.Center,
			};

			// respect borders and padding
			var rc = Sizer.ClientRectangle;
			rc = InsetRectangle(rc, Sizer.Border.Thickness);
			rc = InsetRectangle(rc, Sizer.Padding);

			// draw it...
			g.DrawString(s, Sizer.Font, D.Brushes.Black, rc, fmt);
		}

		private void m_DrawSplitter(D.Graphics g, ISizerItem band, D.Brush brush)
		{
			// vertical/horizontal spliter area
			IDragInfo s = new Splitter(band);
			g.FillRectangle(brush, s.Area);
		}

		// NOTE: structs are passed by value, so we are not modifying original properties
		internal static Padding AddPadding(Padding a, Padding b)
		{
			return new Padding(a.Left + b.Left, a.Top + b.Top, a.Right + b.Right, a.Bottom + b.Bottom);
		}

		internal static D.Rectangle InsetRectangle(D.Rectangle a, Padding b)
		{
			a.Width -= b.Left + b.Right;
			a.Height -= b.Top + b.Bottom;
			a.X += b.Left;
			a.Y += b.Top;
			return a;
		}
		#endregion
	}
}
