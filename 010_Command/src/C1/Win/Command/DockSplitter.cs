/*
 * Shows a transparent bar over one edge of a docked control while that edge is dragged, then
 * applies the new size. BeginDrag builds the bar along the chosen edge, hosts it on the form,
 * computes the limits it may move within and captures the mouse. OnMouseMove moves the bar along
 * one axis inside those limits. On mouse up, EndDrag records the bar's final screen bounds in
 * _result and detaches the bar. OnResize then turns _result into new bounds for the dragged
 * control and for a touching neighbour, after a Resizing event that can cancel the change.
 */
using System;
using System.Windows.Forms;
using System.Drawing;



namespace C1.Win.Command
{
	internal class DockSplitter : Control
	{
		/// <summary>
		/// Control whose edge is being dragged; set by BeginDrag and read by every later step.
		/// </summary>
		Control _ctrl;
		/// <summary>
		/// True for Top and Bottom anchors, where the bar lies horizontally and moves vertically;
		/// false for Left and Right.
		/// </summary>
		bool _leftright;
		int _size = 3;
		/// <summary>
		/// Edge of _ctrl being dragged; picks the branch in BeginDrag, TryUpdateDragBounds,
		/// ComputeDragLimits and OnResize.
		/// </summary>
		AnchorStyles _anchor;

		/// <summary>
		/// Final bar bounds in screen coordinates, written by EndDrag; Empty makes OnResize return
		/// without changing anything.
		/// </summary>
		Rectangle _result = Rectangle.Empty;

		/// <summary>
		/// Limits for the bar's location, in the client coordinates of the bar's own parent.
		/// </summary>
		Rectangle _dragRect = Rectangle.Empty;
		/// <summary>
		/// Enables the first and third clamping branches in OnMouseMove; assigned from
		/// TryUpdateDragBounds.
		/// </summary>
		bool _restrict = true;

		/// <summary>
		/// Starts hidden with empty bounds and not selectable, so the bar never takes focus away
		/// from the docked controls.
		/// </summary>
		public DockSplitter()
			: base()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.Selectable, false);
			Bounds = Rectangle.Empty;
			BackColor = Color.Transparent;
			//On Windows XP, no transparency Control. So used BackgroundImage.
			BackgroundImage = CommonResources.TransparentPatternBitmap;

			Shown = false;
		}
		/// <summary>
		/// Wraps Visible and copies the value into _visibleTrack, so IsActive follows what was last
		/// set here rather than the effective visibility.
		/// </summary>
		public bool Shown
		{
			get { return base.Visible; }
			set
			{
				base.Visible = value;
				_visibleTrack = value;
			}
		}

		/// <summary>
		/// Starts true, but the constructor sets Shown to false, so IsActive is false until
		/// BeginDrag runs.
		/// </summary>
		bool _visibleTrack = true;
		internal bool IsActive { get { return _visibleTrack;} }

		/// <summary>
		/// Any drag still in progress is ended first. The bar becomes a strip of the given size on
		/// the anchored edge of ctrl's client area; for example, Right with a 200x300 client area
		/// and size 3 gives (197,0,3,300).
		/// </summary>
		public void BeginDrag(Control ctrl, int size, AnchorStyles anchor, bool cursorSet = true)
		{
			if (IsActive)
			{
				EndDrag();
			}
			Form form = ctrl.FindForm();
			_ctrl = ctrl;
			_size = size;
			_anchor = anchor;
			Rectangle rc = ctrl.ClientRectangle;
			Cursor cursor = Cursors.Default;
			// Any other anchor value leaves rc as the whole client area, keeps the default cursor
			// and leaves _leftright as it was.
			switch (anchor)
			{
				case AnchorStyles.Left:
					rc = new Rectangle(rc.X, rc.Y, _size, rc.Height);
					cursor = Cursors.VSplit;
					_leftright = false;
					break;
				case AnchorStyles.Right:
					rc = new Rectangle(rc.Right - _size, rc.Y, _size, rc.Height);
					cursor = Cursors.VSplit;
					_leftright = false;
					break;
				case AnchorStyles.Top:
					rc = new Rectangle(rc.X, rc.Y, rc.Width, _size);
					cursor = Cursors.HSplit;
					_leftright = true;
					break;
				case AnchorStyles.Bottom:
					rc = new Rectangle(rc.X, rc.Bottom - _size, rc.Width, _size);
					cursor = Cursors.HSplit;
					_leftright = true;
					break;
				default:
					break;
			}

			if (cursorSet)
			{
				Cursor = cursor;
			}

			// Adds each ancestor's Left and Top, stopping before the form, to move rc into the
			// coordinate space of the control it will be added to.
			Control p = ctrl;
			while (p != form && p != null)
			{
				rc.Offset(p.Left, p.Top);
				p = p.Parent;
			}

			// Without a form, the bar goes to the nearest ContainerControl ancestor; if there is
			// none, it is added to no parent.
			if (form != null)
			{
				form.Controls.Add(this);
			}
			else
			{
				ContainerControl docm = null;
				for (Control p2 = ctrl.Parent; p2 != null; p2 = p2.Parent)
				{
					ContainerControl doc = p2 as ContainerControl;
					if (doc != null)
					{
						docm = doc;
						break;
					}
				}
				if (docm != null)
				{
					docm.Controls.Add(this);
				}
			}

			Bounds = rc;

			// Setting Shown makes IsActive true; BringToFront keeps the bar drawn above the docked
			// controls.
			Shown = true;
			BringToFront();

			// This must come after the bar has a parent, because both limit methods convert
			// rectangles into Parent's client coordinates.
			_dragRect = ComputeDragLimits();
			_restrict = TryUpdateDragBounds();
			
			// Capture keeps mouse moves and the mouse-up arriving here even when the cursor leaves
			// the thin bar.
			Capture = true;
		}
		/// <summary>
		/// Starts from the parent's client area and, for a C1CommandDock, cuts out a full-width or
		/// full-height band for each unlocked child. It takes the bounds of what remains and trims
		/// 10 pixels next to a touching sibling tab. The value returned, which becomes _restrict,
		/// is false on every path.
		/// </summary>
		internal bool TryUpdateDragBounds()
		{
			Rectangle r;
			r = new Rectangle();
			Rectangle rcParent = _ctrl.Parent.ClientRectangle;
			rcParent = _ctrl.Parent.RectangleToScreen(rcParent);
			rcParent = Parent.RectangleToClient(rcParent);

			Region rgn = new Region(rcParent);
			if (_ctrl is C1CommandDock)
			{
				C1CommandDock doc = _ctrl as C1CommandDock;
				foreach (Control ctrl in doc.Controls)
				{
					C1DockingTab tab = ctrl as C1DockingTab;
					if (tab != null && tab.IsLocked)
					{
						continue;
					}
					Rectangle rcCtrl = ctrl.Bounds;
					rcCtrl = doc.RectangleToScreen(rcCtrl);
					rcCtrl = Parent.RectangleToClient(rcCtrl);

					if (doc.Horizontal)
					{
						rcCtrl = new Rectangle(rcParent.Left, rcCtrl.Top, rcParent.Width, rcCtrl.Height);
					}
					else
					{
						rcCtrl = new Rectangle(rcCtrl.Left, rcParent.Top, rcCtrl.Width, rcParent.Height);
					}
					rgn.Exclude(rcCtrl);
				}
			}
			using (Graphics g = Parent.CreateGraphics())
			{
				// Region bounds need a Graphics object; the float bounds are truncated to whole
				// pixels.
				RectangleF rfBound = rgn.GetBounds(g);
				r = new Rectangle((int)rfBound.X, (int)rfBound.Y, (int)rfBound.Width, (int)rfBound.Height);
			}

			// For a sibling tab touching the dragged edge, 10 pixels come off when the size
			// exceeds 20, so a width of 100 becomes 90; for Right and Bottom the origin also moves
			// by 10.
			if (_ctrl is C1DockingTab)
			{
				foreach (Control ctrl2 in _ctrl.Parent.Controls)
				{
					if (ctrl2 is C1DockingTab && ctrl2 != _ctrl)
					{
						switch (_anchor)
						{
							case AnchorStyles.None:
								break;
							case AnchorStyles.Left:
								if (ctrl2.Bounds.Right == _ctrl.Bounds.Left && r.Width > 20)
								{
									r.Width -= 10;
								}
								break;
							case AnchorStyles.Right:
								if (ctrl2.Bounds.Left == _ctrl.Bounds.Right && r.Width > 20)
								{
									r.Width -= 10;
									r.X += 10;
								}
								break;
							case AnchorStyles.Top:
								if (ctrl2.Bounds.Bottom == _ctrl.Bounds.Top && r.Height > 20)
								{
									r.Height -= 10;
								}
								break;
							case AnchorStyles.Bottom:
								if (ctrl2.Bounds.Top == _ctrl.Bounds.Bottom && r.Height > 20)
								{
									r.Height -= 10;
									r.Y += 10;
								}
								break;
							default:
								break;
						}
					}
				}
			}

			return false;
		}
		/// <summary>
		/// Returns the bounding box of the parent's client area after excluding bands the bar must
		/// not enter. For a dock, unlocked children are cut out entirely. Locked tabs are cut out
		/// only up to the smaller of the default dock size and their own size. If everything is
		/// excluded, the result is an empty rectangle.
		/// </summary>
		internal Rectangle ComputeDragLimits()
		{
			Rectangle r = new Rectangle();

			Rectangle rcParent = _ctrl.Parent.ClientRectangle;
			rcParent = _ctrl.Parent.RectangleToScreen(rcParent);
			rcParent = Parent.RectangleToClient(rcParent);

			Region rgn = new Region(rcParent);
			if (_ctrl is C1CommandDock)
			{
				C1CommandDock doc = _ctrl as C1CommandDock;
				foreach (Control ctrl in doc.Controls)
				{
					C1DockingTab tab = ctrl as C1DockingTab;
					if (tab == null || !tab.IsLocked)
					{
						Rectangle rcCtrl = ctrl.Bounds;
						rcCtrl = doc.RectangleToScreen(rcCtrl);
						rcCtrl = Parent.RectangleToClient(rcCtrl);

						if (doc.Horizontal)
						{
							rcCtrl = new Rectangle(rcParent.Left, rcCtrl.Top, rcParent.Width, rcCtrl.Height);
						}
						else
						{
							rcCtrl = new Rectangle(rcCtrl.Left, rcParent.Top, rcCtrl.Width, rcParent.Height);
						}
						rgn.Exclude(rcCtrl);
					}
					else
					{
						Rectangle rc = ctrl.Bounds;
						rc = doc.RectangleToScreen(rc);
						rc = Parent.RectangleToClient(rc);

						if (doc.Dock == DockStyle.Top)
						{
							// For a Top dock, the excluded band reaches from the parent top to the
							// tab's top plus h; for example, tab top 40, default height 100 and
							// tab height 60 give h=60 and a band 100 high.
							int h = Math.Min(doc.GetDefaultDockSize().Height, ctrl.Height);
							rgn.Exclude(new Rectangle(rcParent.Left, rcParent.Top, rcParent.Width, rc.Top - rcParent.Top + h));
						}
						else if (doc.Dock == DockStyle.Bottom)
						{
							// Bottom and Right compute the far edge as the dock's position plus
							// the tab's edge, then exclude from that edge minus the kept size out
							// to the parent's far side.
							int top = doc.Top + ctrl.Bottom;
							int h = Math.Min(doc.GetDefaultDockSize().Height, ctrl.Height);
							rgn.Exclude(new Rectangle(rcParent.Left, top - h, rcParent.Width, rcParent.Height - (top - h)));
						}
						else if (doc.Dock == DockStyle.Left)
						{
							int left = ctrl.Left;
							int w = Math.Min(doc.GetDefaultDockSize().Width, ctrl.Width);
							rgn.Exclude(new Rectangle(rcParent.Left, rcParent.Top, left + w - rcParent.Left, rcParent.Height));
						}
						else if (doc.Dock == DockStyle.Right)
						{
							int right = doc.Left + ctrl.Right;
							int w = Math.Min(doc.GetDefaultDockSize().Width, ctrl.Width);
							rgn.Exclude(new Rectangle(right - w, rcParent.Top, rcParent.Width - (right - w), rcParent.Height));
						}
					}
				}
			}
			else if (_ctrl is C1DockingTab && _ctrl.Parent is C1CommandDock)
			{
				// For a tab inside a dock, every child including the tab itself is compared edge
				// by edge with the tab. Each match excludes a band that keeps up to the default
				// dock size of that child.
				C1DockingTab ctrl = (C1DockingTab)_ctrl;
				C1CommandDock doc = (C1CommandDock)_ctrl.Parent;
				foreach (Control c in ctrl.Parent.Controls)
				{
					Rectangle cr = doc.RectangleToScreen(c.Bounds);
					cr = Parent.RectangleToClient(cr);
					if ((_anchor == AnchorStyles.Top && c.Bottom == ctrl.Top)
						|| (_anchor == AnchorStyles.Bottom && c.Bottom == ctrl.Bottom))
					{
						int h = Math.Min(cr.Height, doc.GetDefaultDockSize().Height);
						rgn.Exclude(new Rectangle(rcParent.Left, rcParent.Top, rcParent.Width, c.Top + h));
					}
					if ((_anchor == AnchorStyles.Top && c.Top == ctrl.Top)
						|| (_anchor == AnchorStyles.Bottom && c.Top == ctrl.Bottom))
					{
						int h = Math.Min(cr.Height, doc.GetDefaultDockSize().Height);
						rgn.Exclude(new Rectangle(rcParent.Left, cr.Bottom - h, rcParent.Width, rcParent.Bottom - cr.Bottom + h));
					}
					if ((_anchor == AnchorStyles.Left && c.Right == ctrl.Left)
						|| (_anchor == AnchorStyles.Right && c.Right == ctrl.Right))
					{
						int w = Math.Min(cr.Width, doc.GetDefaultDockSize().Width);
						rgn.Exclude(new Rectangle(rcParent.Left, rcParent.Top, c.Left + w, rcParent.Height));
					}
					if ((_anchor == AnchorStyles.Left && c.Left == ctrl.Left)
						|| (_anchor == AnchorStyles.Right && c.Left == ctrl.Right))
					{
						int w = Math.Min(cr.Width, doc.GetDefaultDockSize().Width);
						rgn.Exclude(new Rectangle(cr.Right - w, rcParent.Top, rcParent.Right - cr.Right + w, rcParent.Height));
					}
				}
			}
			using (Graphics g = Parent.CreateGraphics())
			{
				RectangleF rfBound = rgn.GetBounds(g);
				r = new Rectangle((int)rfBound.X, (int)rfBound.Y, (int)rfBound.Width, (int)rfBound.Height);
			}
			return r;
		}

		/// <summary>
		/// When active, the bounds are read through Parent before the bar is detached, because that
		/// conversion needs the parent. When inactive, _result is cleared so a stray mouse-up
		/// resizes nothing.
		/// </summary>
		internal void EndDrag()
		{
			if (IsActive)
			{
				_result = Parent.RectangleToScreen(Bounds);
				Capture = false;
				Shown = false;
				this.Parent = null;
				Cursor.Current = Cursor;
			}
			else
			{
				_result = Rectangle.Empty;
			}
		}
		/// <summary>
		/// Smallest size a control may be left with: 10 for most controls. A C1CommandDock gets 0
		/// unless it has positive width and exactly one child, a C1DockingTab with at least one
		/// tab.
		/// </summary>
		int GetDockWidth(Control ctrl)
		{
			int n = 10;
			if (ctrl is C1CommandDock)
			{
				n = 0;
				if (ctrl.Width > 0 && ctrl.Controls.Count == 1
					&& ctrl.Controls[0] is C1DockingTab && ((C1DockingTab)ctrl.Controls[0]).TabCount > 0)
				{
					// DockingTab.
					n = 10;
				}
			}
			return n;
		}
		/// <summary>
		/// Non-dock controls always qualify as neighbours; a dock qualifies only when larger than n
		/// (50 for widths, 30 for heights).
		/// </summary>
		bool IsDockWidth(Control ctrl, int resize, int n)
		{
			return !(ctrl is C1CommandDock) || resize > n;
		}
		internal bool TargetIsDockPanel
		{
			get { return _ctrl is AutoHidePanel; }
		}
		/// <summary>
		/// Converts _result into the parent's coordinates. For the anchor it takes the first dock
		/// or tab sibling touching the dragged edge and splits their combined span at the bar,
		/// keeping GetDockWidth for each. With no such sibling, only the dragged edge of _ctrl
		/// moves.
		/// </summary>
		void OnResize()
		{
			if (_result == Rectangle.Empty)
			{
				return;
			}

			Rectangle rc = _ctrl.Bounds;

			Rectangle rect = _ctrl.Parent.RectangleToClient(_result);

			// "Resize"
			Control resizeCtrl = null;
			Rectangle rect2 = Rectangle.Empty,
				rectResize = Rectangle.Empty;
			switch (_anchor)
			{
				case AnchorStyles.Left:
					// Right.
					foreach (Control c in _ctrl.Parent.Controls)
					{
						if (c == _ctrl)
						{
							continue;
						}
						if (!(c is C1CommandDock) && !(c is C1DockingTab))
						{
							continue;
						}
						if (c.Bounds.Right == _ctrl.Bounds.Left)
						{
							if (IsDockWidth(c, c.Bounds.Width, 50))
							{
								if (resizeCtrl == null)
								{
									resizeCtrl = c;
									rect2 = c.Bounds;
									rectResize = new Rectangle(rect2.X, rect2.Top, rect2.Width + rc.Width, rect.Height);
								}
							}
						}
					}
					if (resizeCtrl != null)
					{
						// Example: neighbour at X=0 width 100, _ctrl at X=100 width 150, so the
						// span is 250; a bar released at Left 80 gives resize 80, _ctrl becomes
						// X=80 width 170 and the neighbour width 80.
						int resize = Math.Max(rect.Left - rect2.Left, GetDockWidth(resizeCtrl));
						resize = Math.Min(rectResize.Width - GetDockWidth(_ctrl), resize);
						rect = new Rectangle(rectResize.X + resize, rectResize.Y,
							rectResize.Width - resize, rectResize.Height);
						
						// The neighbour takes the span height only when it shares _ctrl's Dock;
						// otherwise it keeps its own height.
						int height = (resizeCtrl.Dock == _ctrl.Dock ? rectResize.Height : resizeCtrl.Height);

						rect2 = new Rectangle(rectResize.X, rectResize.Y, resize, height);
					}
					else
					{
						rect = new Rectangle(rect.Left, rect.Top, rc.Right - rect.Left, rect.Height);
					}
					break;
				case AnchorStyles.Right:
					// Left.
					foreach (Control c in _ctrl.Parent.Controls)
					{
						if (c == _ctrl)
						{
							continue;
						}
						if (!(c is C1CommandDock) && !(c is C1DockingTab))
						{
							continue;
						}
						if (c.Bounds.Left == _ctrl.Bounds.Right)
						{
							if (IsDockWidth(c, c.Bounds.Width, 50))
							{
								if (resizeCtrl == null)
								{
									resizeCtrl = c;
									rect2 = c.Bounds;
									rectResize = new Rectangle(rc.X, rc.Top, rect2.Width + rc.Width, rect.Height);
								}
							}
						}
					}
					if (resizeCtrl != null)
					{
						// Width given to the neighbour is measured from the bar's left edge to the
						// span's right edge, less the bar thickness; a span of 250 with the bar at
						// 197 and size 3 leaves 50.
						int resize = Math.Max(rectResize.X + rectResize.Width - rect.Left - _size, GetDockWidth(resizeCtrl));
						resize = Math.Min(rectResize.Width - GetDockWidth(_ctrl), resize);
						rect = new Rectangle(rectResize.X, rectResize.Top,
							rectResize.Width - resize, rectResize.Height);

						int height = (resizeCtrl.Dock == _ctrl.Dock ? rectResize.Height : resizeCtrl.Height);
						rect2 = new Rectangle(rect.Right, rectResize.Top, resize, height);
					}
					else
					{
						// No neighbour: the left edge stays put and the right edge follows the
						// bar's right edge.
						rect = new Rectangle(rc.Left, rect.Top, rect.Right - rc.Left, rect.Height);
					}
					break;
				case AnchorStyles.Top:
					// Bottom.
					foreach (Control c in _ctrl.Parent.Controls)
					{
						if (c == _ctrl)
						{
							continue;
						}
						if (!(c is C1CommandDock) && !(c is C1DockingTab))
						{
							continue;
						}
						if (c.Bounds.Bottom == _ctrl.Bounds.Top)
						{
							if (IsDockWidth(c, c.Bounds.Height, 30))
							{
								if (resizeCtrl == null)
								{
									resizeCtrl = c;
									rect2 = c.Bounds;
									rectResize = new Rectangle(rc.X, rect2.Top, rect.Width, rc.Height + rect2.Height);
								}
							}
						}
					}
					if (resizeCtrl != null)
					{
                        // Height left to the neighbour above is the distance from the span top to
                        // the bar top, clamped as in the horizontal cases.
                        int resize = Math.Max(rect.Top - rectResize.Y, GetDockWidth(resizeCtrl));
                        resize = Math.Min(rectResize.Height - GetDockWidth(_ctrl), resize);
						rect = new Rectangle(rectResize.X, rectResize.Top + resize,
							rectResize.Width, rectResize.Height - resize);

                        int width = (resizeCtrl.Dock == _ctrl.Dock ? rectResize.Width : resizeCtrl.Width);
                        rect2 = new Rectangle(rectResize.X, rectResize.Y, width, resize);
					}
					else
					{
						rect = new Rectangle(rect.Left, rect.Top, rect.Width, rc.Bottom - rect.Top);
					}
					break;
				case AnchorStyles.Bottom:
					// Top.
					foreach (Control c in _ctrl.Parent.Controls)
					{
						if (c == _ctrl)
						{
							continue;
						}
						if (!(c is C1CommandDock) && !(c is C1DockingTab))
						{
							continue;
						}
						if (c.Bounds.Top == _ctrl.Bounds.Bottom)
						{
							if (IsDockWidth(c, c.Bounds.Height, 30))
							{
								if (resizeCtrl == null)
								{
									resizeCtrl = c;
									rect2 = c.Bounds;
									rectResize = new Rectangle(rc.X, rc.Top, rect.Width, rc.Height + rect2.Height);
								}
							}
						}
					}
					if (resizeCtrl != null)
					{
						// Height of the neighbour below runs from the bar's top to the span
						// bottom, less the bar thickness.
						int resize = Math.Max(rectResize.Y + rectResize.Height - rect.Top - _size, GetDockWidth(resizeCtrl));
						resize = Math.Min(rectResize.Height - GetDockWidth(_ctrl), resize);
						rect = new Rectangle(rectResize.X, rectResize.Top,
							rectResize.Width, rectResize.Height - resize);

						int width = (resizeCtrl.Dock == _ctrl.Dock ? rectResize.Width : resizeCtrl.Width);

						rect2 = new Rectangle(rectResize.X, rectResize.Top + rect.Height, width, resize);
					}
					else
					{
						rect = new Rectangle(rect.Left, rc.Top, rect.Width, rect.Bottom - rc.Top);
					}
					break;
				default:
					break;
			}


			// Handlers receive the proposed size and the neighbour, which may be null; a false
			// result cancels with no bounds changed.
			if (!DockTabInfo.ForControl(_ctrl).RaiseResizing(new ResizeEventArgs(_ctrl, _anchor, rect.Size, resizeCtrl)))
			{
				return;
			}

			// Layout stays suspended across both bound changes so the parent lays out once, with
			// each tab's SuspendParentLayout paired with ResumeParentLayout.
			_ctrl.Parent.SuspendLayout();
			if (_ctrl is C1DockingTab)
			{
				((C1DockingTab)_ctrl).SuspendParentLayout();
			}
			_ctrl.Bounds = rect;
			if (resizeCtrl != null)
			{
				if (resizeCtrl is C1DockingTab)
				{
					((C1DockingTab)resizeCtrl).SuspendParentLayout();
				}
				resizeCtrl.Bounds = rect2;
				if (resizeCtrl is C1DockingTab)
				{
					((C1DockingTab)resizeCtrl).ResumeParentLayout();
				}
			}
			if (_ctrl is C1DockingTab)
			{
				((C1DockingTab)_ctrl).ResumeParentLayout();
			}

			_ctrl.Parent.ResumeLayout();
		}

		#region Override
		/// <summary>
		/// The coordinate across the bar is zeroed so the bar stays fixed on that axis and follows
		/// the cursor only along its moving axis.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			Point pt = new Point(e.X, e.Y);
			if (_leftright)
			{
				pt.X = 0;
				Cursor.Current = Cursors.HSplit;
			}
			else
			{
				pt.Y = 0;
				Cursor.Current = Cursors.VSplit;
			}

			pt = Parent.PointToClient(PointToScreen(pt));

			// With ptmove and dr both zero, the offsets drop out and a position is clamped to the
			// limit edge; for example, Top 50 turns a cursor at Y 30 into 50.
			int ptmove = 0;
			int dr = 0;
			if (_leftright)
			{
				if (pt.Y < _dragRect.Top + dr && _restrict)
				{
					pt.Y = _dragRect.Top + (TargetIsDockPanel ? ptmove / 2 : 0);
				}
				else if (pt.Y < _dragRect.Top + ptmove)
				{
					pt.Y = _dragRect.Top + ptmove;
				}
				else if (pt.Y > _dragRect.Bottom - dr && _restrict)
				{
					pt.Y = _dragRect.Bottom - Height - (TargetIsDockPanel ? ptmove / 2 : 0);
				}
				else if (pt.Y > _dragRect.Bottom - ptmove)
				{
					pt.Y = _dragRect.Bottom - ptmove;
				}
			}
			else
			{
				if (pt.X < _dragRect.Left + dr && _restrict)
				{
					pt.X = _dragRect.Left + (TargetIsDockPanel ? ptmove / 2 : 0);
				}
				else if (pt.X < _dragRect.Left + ptmove)
				{
					pt.X = _dragRect.Left + ptmove;
				}
				else if (pt.X > _dragRect.Right - dr && _restrict)
				{
					pt.X = _dragRect.Right - Width - (TargetIsDockPanel ? ptmove / 2 : 0);
				}
				else if (pt.X > _dragRect.Right - ptmove)
				{
					pt.X = _dragRect.Right - ptmove;
				}
			}

			Location = pt;

			base.OnMouseMove(e);
		}

		/// <summary>
		/// EndDrag must run first: it fills _result and detaches the bar, and OnResize reads
		/// _result.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			EndDrag();
			OnResize();

			base.OnMouseUp(e);
		}
		#endregion
	}
}
