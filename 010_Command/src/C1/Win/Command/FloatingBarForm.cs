/*
 * Hosts a floating toolbar, the form's first child control, in an owned borderless window with a
 * painted caption strip and thin frame edges that act as resize grips. A 100 ms timer keeps
 * deciding whether the window should be visible, from where focus lies among the owner form, its
 * containing form, owned forms, a customizer dialog and floating dock forms, and shows it without
 * activating it. Mouse handling runs on FormDragState: a press on the caption starts a move that
 * also lets the dock dock the child, a press on an edge starts a resize sized by the toolbar's own
 * measurement, and release returns to Idle. WndProc refuses activation, and the m_Resizing counter
 * stops layout and painting from re-entering while sizes change.
 */
#pragma warning disable 1591
namespace C1.Win.Command
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Security;
	using C1.Util.Win;

	internal class FloatingBarForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// None makes OnLayout reset the size before it measures; the constructor and
		/// ShowFloatingWindow move it to Idle, and EndMove returns any drag to Idle.
		/// </summary>
		internal enum FormDragState
		{
			None,
			Idle,
			Moving,
			ResizeLeft,
			ResizeTop,
			ResizeRight,
			ResizeBottom,
		}

		private const int WM_ACTIVATE = 0x0006;
		private const int WM_MOUSEACTIVATE = 0x0021;
		private const int WM_NCACTIVATE = 0x0086;
		private const int MA_NOACTIVATE = 3;
		private const int SW_SHOWNOACTIVATE = 4;

		private Form m_MainForm;

		/// <summary>
		/// One shared format measures and draws every caption: hotkey prefixes hidden, a single
		/// unclipped line, ellipsis trimming, left-aligned and vertically centred.
		/// </summary>
		static FloatingBarForm()
		{
			// gets a copy of the string format from the system.
			m_stringformat = StringFormat.GenericDefault.Clone() as System.Drawing.StringFormat;
			m_stringformat.HotkeyPrefix	= System.Drawing.Text.HotkeyPrefix.Hide; 
			m_stringformat.Trimming		= StringTrimming.EllipsisCharacter;
			m_stringformat.FormatFlags |= StringFormatFlags.NoClip | StringFormatFlags.NoWrap;
			m_stringformat.Alignment = StringAlignment.Near;
			//#405815 Center text proper
			m_stringformat.LineAlignment = StringAlignment.Center;
		}

		internal C1.Win.Command.C1CommandDock dock;

		private Rectangle m_recCaption	= Rectangle.Empty;
		private Rectangle m_recLeft		= Rectangle.Empty;
		private Rectangle m_recTop		= Rectangle.Empty;
		private Rectangle m_recRight	= Rectangle.Empty;
		private Rectangle m_recBottom	= Rectangle.Empty;
		/// <summary>
		/// Replaced by CalculateCaptionSize on each layout that has a child.
		/// </summary>
		private int m_fCaptionHeight	= 8;//Default caption height 
		/// <summary>
		/// Thickness of each edge strip used for resizing and for the frame; it is also the child's
		/// offset from the left and top.
		/// </summary>
		private int m_fSysFrameWidth	= 3;//size of the gripper 
		private const int m_fBorderWidth	= 2;
		/// <summary>
		/// Client point of the last left press; during a move it is subtracted from the screen
		/// cursor so the window keeps the same grab offset.
		/// </summary>
		private Point m_fDragPoint		= Point.Empty;
		private FormDragState m_resize	= FormDragState.None;
		private GuardedTimer m_timer;
		/// <summary>
		/// When false, focus on the owner, on this window or on its owned forms can no longer make
		/// the window show; the later checks in DisplayHandle still can.
		/// </summary>
		private bool m_autoHide			= true;
		private static System.Drawing.StringFormat m_stringformat;

		/// <summary>
		/// Registers as an owned form of MainForm and starts the timer at once, so visibility is
		/// re-evaluated every 100 ms from construction until Dispose stops it.
		/// </summary>
		public FloatingBarForm(Form MainForm, Point p, C1.Win.Command.C1CommandDock dock)
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.SupportsTransparentBackColor, true);

			this.dock	= dock;

			Size		= Size.Empty;
			FormBorderStyle = FormBorderStyle.None;
			StartPosition	= FormStartPosition.Manual;
			ShowInTaskbar	= false;
			BackColor = dock.BackColor;

			Location		= p;
			m_MainForm		= MainForm;
			m_MainForm.AddOwnedForm(this);
			m_resize		= FormDragState.Idle;

			//create a timer to autohide or not this floating.
			this.m_timer = new GuardedTimer();
			m_timer.Interval = 100;
			m_timer.Tick += new EventHandler(this.DisplayHandle);
			m_timer.Start();
		}

		protected override void Dispose(bool disposing)
		{
			// Clearing m_MainForm also makes DisplayHandle return at once and WndProc fall back to
			// default handling.
			if (this.m_MainForm != null)
			{
				this.m_timer.Stop();
				this.m_MainForm = null;
			}

			base.Dispose (disposing);
		}

		public void BeginMove()
		{
			m_resize = FormDragState.Moving;
			// Mouse capture keeps move messages arriving while the cursor leaves the window during
			// the drag.
			base.Capture = true;
			this.Cursor = System.Windows.Forms.Cursors.SizeAll;
		}

		public void EndMove()
		{
			// Does nothing when already Idle, so an ordinary click release leaves the cursor and
			// capture untouched.
			if(m_resize != FormDragState.Idle) 
			{
				m_resize = FormDragState.Idle;
				m_fDragPoint = Point.Empty;
				this.Cursor = System.Windows.Forms.Cursors.Default;
				base.Capture=false; 
			}
		}

		public Form OwnerForm
		{
			get
			{
				return m_MainForm;
			}
		}

		public new C1.Win.Command.C1CommandDock Dock
		{
			get
			{
				return dock;
			}
		}

		/// <summary>
		/// Client area less one frame width on each axis, at origin 0,0; for example a 100x50
		/// client with frame 3 gives 97x47.
		/// </summary>
		public Rectangle GetInnerBounds()
		{
			return new Rectangle(0, 0, base.ClientRectangle.Width - m_fSysFrameWidth, base.ClientRectangle.Height - m_fSysFrameWidth);
		}

		public void SetKeepVisible(bool autoHide)
		{
			this.m_autoHide = autoHide;
		}

		public void ShowFloatingWindow()
		{
			try
			{
				// Shows the window without activating it, so focus stays on the main form; any
				// exception from this call is swallowed.
				Win32.ShowWindow(base.Handle, SW_SHOWNOACTIVATE);
			}
			catch{}

			if(m_resize == FormDragState.None) m_resize = FormDragState.Idle;
		}

		#region Call overrides

		/// <summary>
		/// Re-entry depth; while above zero OnLayout returns at once and OnPaint draws nothing.
		/// </summary>
		int				m_Resizing;
		/// <summary>
		/// Empty means the preferred size must be computed; OnLayout clears it at the end of each
		/// pass, so every layout with a child measures again.
		/// </summary>
		Size			km_preferedFormSize = Size.Empty;

		/// <summary>
		/// Sets the caption height from the child's text, places the child below the caption inside
		/// the frame, resizes the form to the child plus frame and caption, then rebuilds the hit
		/// rectangles used by the mouse handlers.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			if (m_Resizing > 0) return;

			m_Resizing++; // Avoid refires

			if(Controls.Count >= 1)
			{
				Control c = base.Controls[0];
				Graphics g = Graphics.FromHwnd(IntPtr.Zero);
				SizeF stringSize = g.MeasureString(c.Text, this.Font, 2048, m_stringformat);
				CalculateCaptionSize(stringSize, g);
				g.Dispose();

				if (m_resize == FormDragState.None) Size = Size.Empty; // need to get a good width
								// Or we cannot calculate correctly the preferedFormSize
 
				c.Location = new Point(m_fSysFrameWidth, m_fSysFrameWidth + m_fCaptionHeight);
 
				if (km_preferedFormSize == Size.Empty) // has owner change size ?
					CalculatePreferedFormSize();       // yes, request new calculation

				// A change in the child's text can change its size, so the form is resized and
				// repainted only when the computed size differs.
				if (Size != km_preferedFormSize)       // with new ctrl text, it may have resized
				{
					Size = km_preferedFormSize;       // then resize
					this.Invalidate();
				}
				km_preferedFormSize = Size.Empty;
			}

			// The caption sits inside the frame and each edge strip is one frame width thick; a
			// 120x60 form with frame 3 gets a left strip of 0,0,3,60 and a right strip of
			// 117,0,3,60.
			m_recCaption	= new Rectangle(m_fSysFrameWidth, m_fSysFrameWidth, base.Width - m_fSysFrameWidth*2, m_fCaptionHeight);
			m_recLeft		= new Rectangle(0, 0, m_fSysFrameWidth, base.Bounds.Height);
			m_recTop		= new Rectangle(0, 0 , base.Bounds.Width, m_fSysFrameWidth);
			m_recRight	    = new Rectangle(base.Bounds.Width - m_fSysFrameWidth, 0, m_fSysFrameWidth, base.Bounds.Height);
			m_recBottom		= new Rectangle(0, base.Bounds.Height - m_fSysFrameWidth, base.Bounds.Width, m_fSysFrameWidth);

			m_Resizing--;
		}

		/// <summary>
		/// Lays out the child first, with the counter raised so this form's OnLayout does not run,
		/// then adds the frame on both sides and the caption height; a 100x24 child with frame 3
		/// and caption 17 gives 106x47.
		/// </summary>
		private void CalculatePreferedFormSize()
		{
			if (Controls.Count == 0)
			{
				km_preferedFormSize = Size.Empty;
				return;
			}
			m_Resizing++; // Avoid refires

			Controls[0].PerformLayout();
			
			m_Resizing--;
			km_preferedFormSize = Controls[0].Size;
			km_preferedFormSize.Width  += m_fSysFrameWidth*2;
			km_preferedFormSize.Height += m_fCaptionHeight + m_fSysFrameWidth*2;
		}

		/// <summary>
		/// True while any form owned by the main form is a C1CustomizerForm, which keeps floating
		/// bars visible during customization.
		/// </summary>
		private bool FormDialogBoxActive()
		{
			if (m_MainForm == null) 
				return false;

			foreach (Form form in m_MainForm.OwnedForms)
			{
				if ((object)form is C1.Win.Command.C1CustomizerForm)
					return true;
			}
			return false;
		}

		protected override void WndProc(ref Message m)
		{
			if (m_MainForm == null)
			{
				base.WndProc(ref m);
				return;
			}

			// Only messages aimed at this window's own handle are changed; everything else goes to
			// default processing.
			switch (m.Msg)
			{
				case WM_ACTIVATE:
					// do not take the activation; activate the main form instead.
					if (m.HWnd == this.Handle)
					{
						m.Result = (IntPtr)MA_NOACTIVATE;

						// When this test on WParam is non-zero, the main form, or its MDI parent
						// when it is an MDI child, is sent WM_NCACTIVATE with 1 so that window
						// keeps its active caption.
						if (((long)m.WParam & 0x1111) != 0)
						{
							if (m_MainForm.IsMdiChild && m_MainForm.MdiParent != null)
								Win32.SendMessage(m_MainForm.MdiParent.Handle , WM_NCACTIVATE , 1 /* TopLevel */ , 0 );
							else
								Win32.SendMessage(m_MainForm.Handle , WM_NCACTIVATE , 1 /* TopLevel */ , 0 );
						}
						else
						{
							// Let system do the rest.
							base.WndProc(ref m);
						}
					}
					else
						base.WndProc(ref m);
					break;

				case WM_MOUSEACTIVATE:
					// A mouse click does not activate this window.
					if (m.HWnd == this.Handle)
						m.Result = (IntPtr)MA_NOACTIVATE;
					else
						base.WndProc(ref m);
					break;

				default:
					base.WndProc(ref m);
					break;
			}
		}

		/// <summary>
		/// Each check runs only while the previous ones left show false; at the end a visible
		/// window is hidden when show is false, and a hidden one is shown without activation when
		/// show is true.
		/// </summary>
		private void DisplayHandle(object sender, EventArgs e)
		{
			if (this.m_MainForm == null)return;

			bool show = m_autoHide && (m_MainForm.ContainsFocus || base.ContainsFocus) 
				&& m_MainForm.WindowState != FormWindowState.Minimized;
			if (!show && base.OwnedForms.Length != 0)
			{
				for (int i = 0; i < base.OwnedForms.Length; i++)
				{
					if (base.OwnedForms[i].ContainsFocus)
					{
						show = m_autoHide;
						break; 
					}
				}
			}
			// When the main form is hosted inside another control that is not an MDI client, focus
			// in the containing form counts as well.
			if (!show && m_MainForm.Parent != null && !(m_MainForm.Parent is MdiClient) 
				&& m_MainForm.Parent.FindForm() != null) 
			{
				show = m_MainForm.Parent.FindForm().ContainsFocus;
			}
			if (!show) show = FormDialogBoxActive();
			if (!show)
			{
				// A floating dock form that is active, focused, owned by the same main form and
				// hosted by the same dock also keeps the bar shown.
				FloatingDockForm floatingDock = Form.ActiveForm as FloatingDockForm;
				if (floatingDock != null && floatingDock.ContainsFocus && floatingDock.Owner == m_MainForm && floatingDock.DockHost == dock)
					show = true;
			}
			if (!show)
			{
				// FloatHide.Never keeps the bar shown whatever the focus; a null dock skips this
				// check.
				if (dock?.FloatHide == FloatHide.Never)
					show = true;
			}
			if (Visible) 
			{
				if (!show) Hide();
			}
			else 
			{
				if (show) ShowFloatingWindow();
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			// The counter keeps the layout pass from resizing the form while a child is being
			// added.
			this.m_Resizing++;
			base.OnControlAdded(e);
			this.m_Resizing--;
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			// The same guard applies while a child is being removed.
			this.m_Resizing++;
			base.OnControlRemoved(e);
			this.m_Resizing--;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Painting is skipped during layout and when the form has no child; a first child that
			// is not a C1ToolBar gets nothing beyond base painting.
			if (m_Resizing > 0 || Controls.Count == 0) return;

			base.OnPaint (e);
			C1ToolBar t = base.Controls[0] as C1ToolBar;
			if (t == null)
				return;
			// The outer frame is drawn with a pen one pixel narrower than the frame, and the four
			// short lines then mark its corners.
			int intCap = m_fSysFrameWidth - 1;
			using (System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.SystemColors.ControlDarkDark, intCap))
			{
				e.Graphics.DrawRectangle(p, intCap - 1, intCap - 1, base.Width - intCap, base.Height - intCap);
			}
			using (System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.SystemColors.ControlDarkDark))
			{
				e.Graphics.DrawLine(p, m_fSysFrameWidth - 2, m_fSysFrameWidth - 1, m_fSysFrameWidth - 1, m_fSysFrameWidth - 1);
				e.Graphics.DrawLine(p, base.Width - m_fSysFrameWidth, m_fSysFrameWidth - 1, base.Width - m_fSysFrameWidth + 1, m_fSysFrameWidth - 1);
				e.Graphics.DrawLine(p, base.Width - m_fSysFrameWidth, base.Height - m_fSysFrameWidth, base.Width - m_fSysFrameWidth + 1, base.Height - m_fSysFrameWidth);
				e.Graphics.DrawLine(p, m_fSysFrameWidth - 2, base.Height - m_fSysFrameWidth, m_fSysFrameWidth - 1, base.Height - m_fSysFrameWidth);
			}

			Rectangle rect = new Rectangle(m_fSysFrameWidth, m_fSysFrameWidth, base.Width - m_fSysFrameWidth*2, m_fCaptionHeight);
			bool done = false;

			// draw bar caption
			if (t != null)
			{
				// The toolbar may draw the caption itself and set Done; otherwise the caption is
				// filled with the inactive caption colour and the toolbar's text is drawn inset 2
				// px on each side.
				DrawFloatingCaptionEventArgs args = new DrawFloatingCaptionEventArgs(e.Graphics, rect, done);
				t.DrawFloatingCaption(args);

				done = args.Done;
			}
			if (!done)
			{
				e.Graphics.FillRectangle(SystemBrushes.InactiveCaption, rect);
				rect = new Rectangle(rect.Left + 2, rect.Top, rect.Width - 4, rect.Height);
				using (System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(System.Drawing.SystemColors.InactiveCaptionText))
				{
					e.Graphics.DrawString(t.Text, this.Font, b, rect, m_stringformat);
				}
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			switch (m_resize)
			{
				case FormDragState.Idle:
					if (m_recLeft.Contains(e.X, e.Y)) this.Cursor = System.Windows.Forms.Cursors.SizeWE;
					else if (m_recTop.Contains(e.X, e.Y)) this.Cursor = System.Windows.Forms.Cursors.SizeNS;
					else if (m_recRight.Contains(e.X, e.Y)) this.Cursor = System.Windows.Forms.Cursors.SizeWE;
					else if (m_recBottom.Contains(e.X, e.Y)) this.Cursor = System.Windows.Forms.Cursors.SizeNS;
					else this.Cursor = System.Windows.Forms.Cursors.Default;
					break;
				case FormDragState.Moving:
					// During a move the dock first gets the screen point to dock or float the
					// child; if the child has left this form, this form no longer moves.
					Point loc = base.PointToScreen(new Point(e.X, e.Y));
					
					if (dock != null && Controls.Count > 0)
					{
						Control c = base.Controls[0];
						dock.DockOrFloatChild(c, loc);
						if (c.Parent != this)
						{
							return;
						}
					}
					
					loc.Offset(-m_fDragPoint.X, -m_fDragPoint.Y);
					Location = loc;
					break;
				default:
					MouseResize(e);
					break;
			}
		}

		/// <summary>
		/// Builds candidate bounds from the dragged edge, trading width against height: dragging
		/// the left edge 10 px outward adds 10 to the width and removes 10 from the height. The
		/// toolbar then measures its content for the inner area, frame and caption are added back,
		/// and for left or top drags the opposite edge stays fixed.
		/// </summary>
		private void MouseResize(MouseEventArgs e)
		{
			Point loc = base.PointToScreen(new Point(e.X, e.Y));

			Rectangle rect  = base.Bounds;
			int offset = 0;
			switch (m_resize) 
			{
				case FormDragState.ResizeLeft:
					offset = base.Left - loc.X;
					rect = new Rectangle(loc.X, base.Top, base.Width + offset, base.Height - offset);
					break;
				case FormDragState.ResizeTop:
					offset = base.Top - loc.Y;
					rect = new Rectangle(base.Left, loc.Y ,base.Width - offset, base.Height + offset);
					break;
				case FormDragState.ResizeRight:
					offset = loc.X - base.Right;
					rect.Size = new System.Drawing.Size( base.Width + offset, base.Height - offset);
					break;
				case FormDragState.ResizeBottom:
					offset = loc.Y - base.Bottom;
					rect.Size = new System.Drawing.Size( base.Width - offset, base.Height + offset);
					break;
			}

			C1ToolBar t = base.Controls[0] as C1ToolBar;
			if (t != null)
			{
				if (this.IsSizeChange(rect, t.MinButtonSize))
				{
					Rectangle oldRect = rect;
					Rectangle tmp = this.ExcludeCaptionBar(rect, t.MinButtonSize);
					Size sz = ((ToolBarAddIn)((IBarInternal)t).BarAddIn).MeasureContent(tmp);
					sz.Width += m_fSysFrameWidth*2;
					sz.Height += m_fCaptionHeight + m_fSysFrameWidth*2;
					rect.Size = sz;
					switch (m_resize)
					{
						case FormDragState.ResizeLeft:
							rect.X = oldRect.Right - rect.Width;
							break;
						case FormDragState.ResizeTop:
							rect.Y = oldRect.Bottom - rect.Height;
							break;
					}
					//recalculate to avoid the animation due to drawbar is calculate differently with layout
					if (this.IsSizeChange(rect, t.MinButtonSize))
					{
						Bounds = rect;
						base.Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// Only the left button acts: a caption press starts a move, an edge press starts the
		/// matching resize with capture and a sizing cursor, and every left press records the drag
		/// point.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != System.Windows.Forms.MouseButtons.Left) return;
			if (m_recCaption.Contains(e.X, e.Y)) BeginMove();
			else if(m_recLeft.Contains(e.X, e.Y)) 
			{
				m_resize = FormDragState.ResizeLeft;
				base.Capture = true;
				this.Cursor = System.Windows.Forms.Cursors.SizeWE;
			}
			else if(m_recTop.Contains(e.X, e.Y)) 
			{
				m_resize = FormDragState.ResizeTop;
				base.Capture = true;
				this.Cursor = System.Windows.Forms.Cursors.SizeNS;
			}
			else if(m_recRight.Contains(e.X, e.Y)) 
			{
				m_resize = FormDragState.ResizeRight;
				base.Capture = true;
				this.Cursor = System.Windows.Forms.Cursors.SizeWE;
			}
			else if(m_recBottom.Contains(e.X, e.Y)) 
			{
				m_resize = FormDragState.ResizeBottom;
				base.Capture = true;
				this.Cursor = System.Windows.Forms.Cursors.SizeNS;
			}
			m_fDragPoint = new Point(e.X, e.Y);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			EndMove();
			base.OnMouseUp(e);
		}

		/// <summary>
		/// True only when r differs from the current bounds by at least m in width or height; with
		/// m 8, a width change of 5 and the same height gives false.
		/// </summary>
		private bool IsSizeChange(Rectangle r, int m)
		{
			if (r != base.Bounds)
			{
				if (Math.Abs(r.Width - base.Bounds.Width) >= m || Math.Abs(r.Height - base.Bounds.Height) >= m)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Caption height is the text height plus 4, which the toolbar may then replace through
		/// MeasureFloatingCaption.
		/// </summary>
		private void CalculateCaptionSize(SizeF stringSize, Graphics g)
		{
			m_fCaptionHeight = (int)stringSize.Height + 4;

			C1ToolBar t = Controls[0] as C1ToolBar;
			if (t != null)
			{
				int height = m_fCaptionHeight;
				MeasureFloatingCaptionEventArgs args = new MeasureFloatingCaptionEventArgs(g, height);
				t.MeasureFloatingCaption(args);
				m_fCaptionHeight = args.Height;
			}
		}

		/// <summary>
		/// Inner area at origin 0,0 after removing frame and caption; if either dimension falls to
		/// m or below, the form's current full width or height is used instead.
		/// </summary>
		private Rectangle ExcludeCaptionBar(Rectangle r, int m)
		{
			Rectangle rect = r;
			rect.Width -= m_fSysFrameWidth*2;
			rect.Height -= m_fCaptionHeight + m_fSysFrameWidth*2;
			if (rect.Width <= m)
				rect.Width = base.Bounds.Width;
			if (rect.Height <= m)
				rect.Height = base.Bounds.Height;
			rect.Location = new System.Drawing.Point(0, 0);
			return rect;
		}

		#endregion
	}
}
#pragma warning restore 1591
