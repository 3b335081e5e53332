using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using C1.Win.Command.Localization;
using System.Windows.Forms.VisualStyles;
using System.Globalization;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Drawing.Drawing2D;

namespace C1.Win.Command
{
    /// <summary>
    /// Abstract base class for bar add-ins.
    /// </summary>
    /// <remarks>
    /// Class designed to implement behavior and rendering for bars.
    /// It must know about how many and what size are the available menu items.
    /// This class is not intended to be instanced directly inside your program 
    /// or to be inherited by other class types (except C1CommandBar itself).
    /// If you would like to view its members expand 
    /// Show >> under Inherited Members in the Members area below.
    /// </remarks>
    [
    EditorBrowsable(EditorBrowsableState.Never)
    ]
	public abstract class BarAddIn
	{
		/// <summary>
		/// Invoking reason enumeration type.
		/// </summary>
		public enum InvokedBy 
        {
			/// <summary>
			/// The method was invoked by MouseDown event.
			/// </summary>
			MouseDown = 0,
			/// <summary>
			/// The method was invoked by MouseUp event.
			/// </summary>
			MouseUp = 1,
			/// <summary>
			/// The method was invoked by KeyDown event.
			/// </summary>
			KeyDown = 2,
			/// <summary>
			/// The method was invoked by timer event.
			/// </summary>
			Timer = 3,
			/// <summary>
			/// The method was invoked by MouseDown event on a visible drop down of a toolbar button.
			/// </summary>
			ToolBarDropDownMouseDown = 4,
			/// <summary>
			/// The method was invoked by MouseUp event on a toolbar button.
			/// </summary>
			ToolBarItemMouseUp = 5,
			/// <summary>
			/// The method was invoked by Programmatically.
			/// </summary>
			Programmatically = 6,
		}

		private protected IBarInternal	_bar;
        private protected C1CommandLink   _currentCommandLink;
		private Control _activeControl;
		private protected bool	_custMode;
		private protected bool	_changingActiveState;
		private bool _barIsParked;
		// we have to stop close menu on mouse up, remove highlite and 
		// close it on a second mouse up or mouse lieve
		private bool  _openSubmenu; 
		// true if navigation has to open submenu
		private protected int		_paddingH;
		private protected int		_paddingV;
		private protected int		_itemSize;
		private protected int	_updatingLayout;

		/// <summary>
		/// Init layout by child class.
		/// </summary>
		public abstract void OnInitLayout();

		/// <summary>
		/// Layout by child class.
		/// </summary>
		public abstract void OnLayout();

		/// <summary>
		/// Gets or sets the horizontal alignment of our command.
		/// </summary>
		public abstract bool Horizontal { get; set;	}

		/// <summary>
		/// Gets text format.
		/// </summary>
		public abstract StringFormat TextFormat { get;	}

		/// <summary>
		/// Paints the bar by child class.
		/// </summary>
        /// <param name="e">Paint event arguments.</param>
		public abstract void OnPaint(PaintEventArgs e);

		/// <summary>
		/// Converts a System.Drawing.Point from screen coordinates to client coordinates.
		/// </summary>
        /// <param name="x">x-coordinate to convert to client.</param>
        /// <param name="y">y-coordinate to convert to client.</param>
        /// <returns>x:y</returns>
		public abstract Point ScreenPointToClient(int x, int y);

		/// <summary>
		/// Gets the System.Drawing.Rectangle that represents the bar's dimensions.
		/// </summary>
		public abstract Rectangle Bounds { get; }
        
		/// <summary>
		/// Draws a line link with specified graphics by child class.
		/// </summary>
        /// <param name="cl">Our link.</param>
        /// <param name="g">Graphic for drawing.</param>
		public abstract void DrawItem(C1CommandLink cl, Graphics g);

		/// <summary>
		/// Mouse move event handler by child class.
		/// </summary>
        /// <param name="e">The mouse event.</param>
		public abstract void OnMouseMove(MouseEventArgs e);

        static BarAddIn()
        {
            // The formats are clones, because the generic format is shared and must not be
            // changed. Main-menu and toolbar text is centered; submenu text is near-aligned and
            // has an R variant that is far-aligned.
            s_mainMenuFormat = (StringFormat)StringFormat.GenericDefault.Clone();
            s_mainMenuFormat.HotkeyPrefix = HotkeyPrefix.Show;
            s_mainMenuFormat.Trimming = StringTrimming.None;
            // NoWrap and NoClip keep item text on one line and let it draw past the layout box
            // instead of being cut.
            s_mainMenuFormat.FormatFlags |= StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
            s_mainMenuFormat.Alignment = StringAlignment.Center;
            s_mainMenuFormat.LineAlignment = StringAlignment.Center;

            s_subMenuFormat = (StringFormat)StringFormat.GenericDefault.Clone();
            s_subMenuFormat.HotkeyPrefix = HotkeyPrefix.Show;
            s_subMenuFormat.Trimming = StringTrimming.None;
            s_subMenuFormat.FormatFlags |= StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
            s_subMenuFormat.Alignment = StringAlignment.Near;
            s_subMenuFormat.LineAlignment = StringAlignment.Center;

            s_subMenuFormatR = new StringFormat(s_subMenuFormat);
            s_subMenuFormatR.Alignment = StringAlignment.Far;

            s_toolBarFormat = (StringFormat)StringFormat.GenericDefault.Clone();
            // Toolbars hide the '&' underline; menus show it.
            s_toolBarFormat.HotkeyPrefix = HotkeyPrefix.Hide;
            s_toolBarFormat.Trimming = StringTrimming.None;
            s_toolBarFormat.FormatFlags |= StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
            s_toolBarFormat.Alignment = StringAlignment.Center;
            s_toolBarFormat.LineAlignment = StringAlignment.Center;

            s_menuShortcutFormat = (StringFormat)s_subMenuFormat.Clone();
            // Shortcut text uses right-to-left direction, so with Near alignment it sits against
            // the far edge.
            s_menuShortcutFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
            s_menuShortcutFormat.Alignment = StringAlignment.Near;

            s_menuShortcutFormatR = new StringFormat(s_menuShortcutFormat);
            s_menuShortcutFormatR.Alignment = StringAlignment.Far;

            // The timer is created once per process and shared by every bar.
            s_timer = new GuardedTimer();
            s_timer.Interval = c_timerInterval;
            s_timer.Tick += new EventHandler(OnTimerEvent);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BarAddIn"/> class.
        /// </summary>
        /// <param name="bar">Our parent bar.</param>
        /// <remarks>
        /// Generic overriding constructor is to pass the given <paramref name="bar"/> to the add-in.
        /// </remarks>
		public BarAddIn(IBarInternal bar)
		{
			_bar = bar;
		}

        /// <summary>
        /// Gets our parent bar.
        /// </summary>
        public IBarInternal Bar 
        { 
            get 
            { 
                return _bar; 
            } 
        }

        /// <summary>
        /// Method allowing users to define the start of update operation.
        /// </summary>
		public void BeginUpdate()
		{
			// This is a counter, so nested Begin/End calls must be balanced.
			_updatingLayout ++;
		}

		/// <summary>
		/// Method allowing users to define the completion of update operation.
		/// </summary>
		public void EndUpdate()
		{
			_updatingLayout --;
		}

        /// <summary>
        /// Indicates this instance of AddInMenu is in the process of gaining or losing the focus. 
        /// </summary>
		public bool ChangingActiveState 
		{ 
			get 
			{ 
				return _changingActiveState; 
			} 
		}

        /// <summary>
        /// Gets or sets a value indicating whether the bar is in customization mode.
        /// </summary>
		public virtual bool CustMode
		{
            get
            {
				return _custMode;
            }
			set
			{
				_custMode = value;
			}
		}

		/// <summary>
        /// Calculates the width and height of text.
        /// </summary>
		/// <param name="text">Our text.</param>
		/// <param name="g">Graphic for drawing.</param>
		/// <returns>System.Drawing.Size structure containing calculated width and height.</returns>
		public virtual Size MeasureText(string text, Graphics g)
		{
			// The text is measured with a width limit of 1024 pixels. The result is floored, so
			// 12.7 × 15.4 becomes 12 × 15.
			SizeF  string_size = g.MeasureString(text, _bar.Font, 1024, TextFormat);
			return new Size((int)Math.Floor(string_size.Width), (int)Math.Floor(string_size.Height));
		}

		/// <summary>
		/// Gets the horizontal padding.
		/// </summary>
		public int PaddingH { get { return _paddingH; }	}

		/// <summary>
		/// Gets the vertical padding.
		/// </summary>
		public int PaddingV { get { return _paddingV; }	}

		/// <summary>
		/// Gets the item size.
		/// </summary>
		public int ItemSize { get { return _itemSize; }	}

		private readonly string _text4width  = Strings.TextForHorzMenuPadding;
		private readonly string _text4height = Strings.TextForVertMenuPadding;

        /// <summary>
        /// Calculates padding using the given graphic.
        /// </summary>
        /// <param name="g">Graphic for calculation.</param>
		public virtual void CalcPadding(Graphics g)
		{
			// The padding comes from two reference strings. For example, an item size of 22 with a
			// text height of 15 gives a vertical padding of 3, because integer division rounds
			// down. The horizontal padding is half the width of its reference string.
			int	h_height = MeasureText(_text4height, g).Height;

			_itemSize = _bar.Renderer.GetItemSize(_bar,  h_height);
			_paddingV = (_itemSize - h_height) / 2;
			_paddingH = MeasureText(_text4width, g).Width / 2;
		}

		/// <summary>
		/// Parent change event handler.
		/// </summary>
		/// <param name="e">The System.EventArgs that contains the event data.</param>
		public virtual void OnParentChanged(EventArgs e)
		{
		}

		/// <summary>
		/// Pop-up event handler method.
		/// </summary>
		/// <param name="master">Master bar of the current pop-down.</param>
		/// <param name="cl">It's bar's new current link.</param>
		public virtual void OnPopUp(IBarInternal master, C1CommandLink cl)
		{
            if (_bar.MasterForm != null)
            {
                Control activeControl = _bar.MasterForm.ActiveControl;
                // A control inside a bar is not remembered. Focus restored on close then goes back
                // to the form control that was active before the menu opened.
                if (activeControl != null && !(activeControl.Parent is IBarInternal))
                    _activeControl = activeControl;
            }
		}

        /// <summary>
        /// Pop-down event handler method.
        /// </summary>
        /// <param name="restoreActive">True for restoring active control.</param>
        public virtual void OnPopDown(bool restoreActive)
        {
            try
            {
                if (IsRealMouseMove())
                {
                    TooltipPopup.HideFor(_bar);
                }

                // Focus is restored only if the master form, or its MDI parent, is still the
                // active form. A hidden or disabled control is not refocused; focus is cleared
                // instead.
                if (restoreActive && _activeControl != null && _bar.MasterForm != null)
                {
					Form activeForm = Form.ActiveForm;
					if (activeForm != null 
						&& (_bar.MasterForm == activeForm 
						|| (_bar.MasterForm.IsMdiChild && _bar.MasterForm.MdiParent == activeForm)))
					{
						if (_activeControl.Visible && _activeControl.Enabled)
						{
							if (_bar.MasterForm.ActiveControl != _activeControl)
							{
								_bar.MasterForm.ActiveControl = _activeControl;
							}
						}
						else
						{
							_bar.MasterForm.ActiveControl = null;
						}
					}
                }

                // 18608: fire LostFocus resulted from closing the menu.
                if (_bar.MasterForm != null)
                {
					// If focus is still inside the bar, the form's active control is cleared so
					// that the bar's control receives LostFocus.
					if (_bar.Control != null && _bar.Control.ContainsFocus)	
						_bar.MasterForm.ActiveControl = null;
                }
			}
            catch
            {
            }
                // Reset even when the steps above throw, because the catch swallows every
                // exception.
                _activeControl = null;

                _barIsParked = false;
                _openSubmenu = false;
        }

        // @role Whether it's necessary to capture the mouse over the specified link.
        private bool CaptureOnLink(C1CommandLink a)
        {
            return
                a != null &&
                a.Command is C1CommandControl &&
                a == CommandLinkAtScreenPoint(Cursor.Position);
        }
        
		/// <summary>
		/// Drag link begin event handler (for a customizing mode).
		/// </summary>
		/// <param name="cl"></param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		public virtual void DragLinkBegin(C1CommandLink cl, int x, int y)
		{
            DragDropHelper.Cancel();
		}
        
		/// <summary>
		/// Mouse enter event handler.
		/// </summary>
		/// <param name="e">The System.EventArgs that contains the event data.</param>
		public void OnMouseEnter(EventArgs e)
		{
            // While a control link under the cursor has capture, or while the bar is parked, the
            // selection is kept.
            if (CaptureOnLink(CurrentCL) || _barIsParked)
            {
                return;
            }

            SetCurrentItem(null);
		}
        
        /// <summary>
        /// Mouse leave event handler.
        /// </summary>
        /// <param name="e">The System.EventArgs that contains the event data.</param>
		public virtual void OnMouseLeave(EventArgs e)
        {
            //For CaptureOnLink we do nothing
            if (CaptureOnLink(CurrentCL) || _barIsParked)
            {
                return;
            }

            TooltipPopup.HideFor(_bar);

			// Leaving a lone root bar that is not a context menu, with no child popups open,
			// closes it entirely instead of only clearing the selection.
			if ((C1CommandStack.CurrentStack.Count == 1) 
				&& (C1CommandStack.CurrentStack.RootBar == _bar) && !(_bar is C1ContextMenu))
			{
				BarAddIn.PopDownAll(true);
				return;
			}
			
			SetCurrentItem(null);
		}

        protected static bool s_mouseDownOpenedMenu = false;
        [ThreadStatic] protected static Point s_lastMousePos = Point.Empty;
        
        /// <summary>
        /// Reports true only when the cursor position differs from the one last seen, and stores
        /// the new position. It returns false for synthetic move events raised while the mouse is
        /// still. The stored value is per thread.
        /// </summary>
        public static bool IsRealMouseMove()
        {
            if (s_lastMousePos == Cursor.Position)
            {
                return false;
            }

            s_lastMousePos = Cursor.Position;
            return true;
        }

        /// <summary>
        /// Mouse hover event handler.
        /// </summary>
        /// <param name="e">The System.EventArgs that contains the event data.</param>
        public void OnMouseHover(EventArgs e)
		{
		}

        /// <summary>
        /// Mouse down event handler.
        /// </summary>
        /// <param name="e">The event arguments.</param>
		public virtual void OnMouseDown(MouseEventArgs e)
        {
			bool fetchDropDown;

            DragDropHelper.Cancel();

            s_mouseDownOpenedMenu = false;

			// The drop-down state is read before PopDownAllChildren clears it. A click on an open
			// main-menu item then closes the menu instead of reopening it.
			fetchDropDown = this.IsDropDown;
            PopDownAllChildren();
            
            C1CommandLink cl = CommandLinkAtPoint(e.X, e.Y);

            // The link is selected with the flag raised, then the flag is restored. The selection
            // can activate controls, and handlers should treat that as internal.
            bool chacs = _changingActiveState;            
            _changingActiveState = true;
            SetCurrentItem(cl);
            _changingActiveState = chacs;
            
            if (cl != null && CustMode)
            {
                // @role If our bar is in customizing mode and left button
                if (e.Button == MouseButtons.Left)
                {
                    // @role Begin dragging a link.
                    DragLinkBegin(cl, e.X, e.Y);
                }
                return;
            }

			// 120718 Process context menu        
			if (cl != null 
				&& e.Button == MouseButtons.Right 
				&& cl.Command.C1ContextMenu != null)
			{
				Control host = null;

				if (cl.Bar is C1MainMenu)
				{
					host = (C1MainMenu)cl.Bar;
				}
				else if (this is MenuCommandAddIn)
				{
					host = ((MenuCommandAddIn)this).MenuPopup;
				}

				if (host != null)
				{
					cl.Command.C1ContextMenu.ShowContextMenu(host, new Point(e.X, e.Y));
					return;
				}			}

			bool	interactMouseClick = true;

			if (cl != null && cl.Command is C1CommandMenu && cl.Bar is C1MainMenu)
				interactMouseClick &= !fetchDropDown;

            // The bar is parked before the invoke, so mouse enter and leave do not clear the
            // selection while the button is held. It is unparked on pop-down or by toolbar
            // navigation.
            ParkOnBar();

			if ((e.Button == MouseButtons.Left) && interactMouseClick)
            {
                InvokeCommandLink(cl, InvokedBy.MouseDown);
            }            
        }
        
        /// <summary>
        /// Mouse wheel event handler by child class.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        /// <remarks>
        /// It is used by pop-up window.
        /// </remarks>        
        public void OnMouseWheel(MouseEventArgs e)
		{
		}

        /// <summary>
        /// Mouse up event handler.
        /// </summary>
        /// <param name="e">The event arguments.</param>
		public virtual void OnMouseUp(MouseEventArgs e)
        {
            C1CommandLink cl = CommandLinkAtPoint(e.X, e.Y);

            // A right-button release over an item does nothing here. A right-button release
            // outside the items still goes through the close path.
            if (cl == null || e.Button != MouseButtons.Right)
                InvokeCommandLink(cl, InvokedBy.MouseUp);
			
			s_mouseDownOpenedMenu = false;

			// Resetting the stored position makes the next IsRealMouseMove report true, even if
			// the cursor has not moved.
			s_lastMousePos = Point.Empty;

		}
        
        /// <summary>
        /// Regulating the close system of the BarAddIn.
        /// </summary>
        public void ParkOnBar()
        {
            _barIsParked = true;
        }

        /// <summary>
		/// Gets a value indicating whether the current link has input focus.
		/// </summary>
        public bool CurrentLinkHasInputFocus 
		{ 
			get 
			{ 
				return CurrentCL != null && CurrentCL.Command.HasInputFocus; 
			}
        }

        /// <summary>
        /// Gets a value indicating whether the bar is parked.
        /// </summary>
        public bool BarIsParked
        {
            get
            {
                return _barIsParked;
            }
        }

        /// <summary>
		/// Gets the unicode representation of the charecter entered.
		/// </summary>
		/// <param name="e">The event data.</param>
        public void OnKeyDown(KeyEventArgs e)
		{
		}

		/// <summary>
		/// Switching menus along the first letters of individual commands.
		/// Making link under c letter - current.
		/// </summary>
		/// <param name="c">Command's shortcut.</param>
		public bool NavigateChar(char c)
		{
            if (_bar.Control != null && !_bar.Control.Enabled)
                return false;

			c = Char.ToUpper(c, CultureInfo.InvariantCulture);
			C1CommandLink found1 = null, found2 = null;
			bool doSkip = false;
			bool curDoesExist = true;
			int cnt = 0;
			
			// Access-key search. The result is one of two things: the first matching link after
			// the current one, or, failing that, the first match in the list, or the current link
			// if it is the only match.
			foreach(C1CommandLink cl in _bar.VisibleLinks)
			{
				if (cl.Command.Visible)
				{
					// Take the string
					string str = cl.Text;
					while (str.Length>0)
					{
                        // search the first & sign
                        int i = str.IndexOf('&');
                        // A trailing '&' with no following character ends the scan of this text.
                        if (i<0 || i+1 >= str.Length) break;
                        // is it a normal '&'?
                        if (str[i+1]=='&')
						{
                            str = str.Substring(i+2);
						}
						else
						{
                            if (Char.ToUpper(str[i+1], CultureInfo.InvariantCulture) == c)
							{
								// cnt counts matching links. Each link counts once, because every
								// match breaks out of that link's loop.
								cnt++;
                                if (cl == CurrentCL)
								{
									// if this is the current link - remember it and look for the next one
									doSkip = true;
									found2 = cl;
									break;
								}
								else
								{
									// keep the first link found after the current one,
									// otherwise the first link found at all
									if (found1 != null && (!doSkip || curDoesExist)) break;
									found1 = cl;
									curDoesExist = doSkip;
									break;
								}
							}
							str = str.Substring(i+1);
						}
					}
				}
			}
			// If the only match is the current link, the selection stays there, and it is invoked
			// when cnt is 1.
			if (found1 == null && found2 != null) 
				found1 = found2;
			if (found1 != null)
			{
				SetCurrentItem(found1);
				// The command runs directly only when the key is unique. With several matches,
				// repeated presses cycle the selection between them.
				if (cnt == 1)
					InvokeCommandLink(found1, InvokedBy.KeyDown);

				return true;

			}
			return false;
		}

        /// <summary>
        /// Navigation to the first item.
        /// </summary>
        public void NavigateToFirstItem()
        {
            CurrentCL = _bar.VisibleLinks.First();
        }

		/// <summary>
		/// Navigation to the next item by Down key.
		/// </summary>
		public virtual void NavigateKeyDown()
		{
			if (Horizontal && CurrentCL != null && CurrentCL.IsEnabledParent)
			{
				InvokeCommandLink(CurrentCL, InvokedBy.KeyDown); return;
			}
			CurrentCL = _bar.VisibleLinks.Next(CurrentCL);
		}

		/// <summary>
		/// Navigation to the prev item by Up key.
		/// </summary>
		public virtual void NavigateKeyUp()
		{
			if (Horizontal && CurrentCL != null && CurrentCL.IsEnabledParent)
			{
				InvokeCommandLink(CurrentCL, InvokedBy.KeyDown); return;
			}
			CurrentCL = _bar.VisibleLinks.Prev(CurrentCL);
		}

		/// <summary>
		/// Navigation to the next item by Right key.
		/// </summary>
		public void NavigateKeyRight()
		{
			if (Horizontal)
				CurrentCL = _bar.VisibleLinks.Next(CurrentCL);
			else if (CurrentCL != null && CurrentCL.IsEnabledParent)
				InvokeCommandLink(CurrentCL, InvokedBy.KeyDown);
			else
			{
				IBarInternal chief = C1CommandStack.CurrentStack.RootBar;
				// In a vertical submenu with no child at the current item, Right moves along the
				// horizontal root bar instead.
				if (chief.BarAddIn.Horizontal)
					chief.BarAddIn.CurrentCL = chief.VisibleLinks.Next(chief.BarAddIn.CurrentCL);
			}
		}

		/// <summary>
		/// Navigation to the prev item or menu bar by Left key.
		/// </summary>
		public void NavigateKeyLeft()
		{
			IBarInternal Parent = _bar.ParentBar;
			if (Parent == null)
				CurrentCL = _bar.VisibleLinks.Prev(CurrentCL);
			else
				if (Parent is C1CommandMenu)
				_bar.PopDown(false);
			else
				if (Parent.BarAddIn.Horizontal)
				Parent.BarAddIn.CurrentCL = Parent.VisibleLinks.Prev(Parent.BarAddIn.CurrentCL);
		}

		/// <summary>
		/// Navigation for design item.
		/// </summary>
		/// <returns>C1CommandLink</returns>
		public C1CommandLink DesignNavigateKeyDown()
		{
			C1CommandMenu subMenu;
			if (Horizontal && CurrentCL != null && CurrentCL.IsEnabledParent)
			{
				subMenu = CurrentCL.Command as C1CommandMenu;
				// If the submenu is already open, only its first item is selected. Otherwise
				// opening it by KeyDown selects the first item.
				if (C1CommandStack.CurrentStack.Contains(subMenu))
					((IBarInternal)subMenu).BarAddIn.NavigateToFirstItem();
				else
					InvokeCommandLink(CurrentCL, InvokedBy.KeyDown);
				// subMenu is null when the parent link's command is not a C1CommandMenu.
				return ((IBarInternal)subMenu).BarAddIn.CurrentCL;
			}
			else
				CurrentCL = _bar.VisibleLinks.DesignNext(CurrentCL);
			return CurrentCL;
		}

		/// <summary>
		/// Navigation for design item.
		/// </summary>
		/// <returns>C1CommandLink</returns>
		public C1CommandLink DesignNavigateKeyUp()
		{
			if (Horizontal && CurrentCL != null && CurrentCL.IsEnabledParent)
			{
				PopDownAllChildren();
				return null;
			}
			CurrentCL = _bar.VisibleLinks.DesignPrev(CurrentCL);
			return CurrentCL;
		}

		/// <summary>
		/// Navigation for design item.
		/// </summary>
		/// <returns>C1CommandLink</returns>
		public C1CommandLink DesignNavigateKeyRight()
		{
			if (Horizontal)
			{
				CurrentCL = _bar.VisibleLinks.DesignNext(CurrentCL);
				return CurrentCL;
			}

			if (CurrentCL != null && CurrentCL.IsEnabledParent)
			{
				C1CommandMenu subMenu = CurrentCL.Command as C1CommandMenu;
				if (C1CommandStack.CurrentStack.Contains(subMenu))
					((IBarInternal)subMenu).BarAddIn.NavigateToFirstItem();
				else
					InvokeCommandLink(CurrentCL, InvokedBy.KeyDown);
				return ((IBarInternal)subMenu).BarAddIn.CurrentCL;
			}

			IBarInternal chief = C1CommandStack.CurrentStack.RootBar;
			if (chief.BarAddIn.Horizontal)
			{
				chief.BarAddIn.CurrentCL = chief.VisibleLinks.DesignNext(chief.BarAddIn.CurrentCL);
				return chief.BarAddIn.CurrentCL;
			}

			return null;
		}

		/// <summary>
		/// Navigation for design item.
		/// </summary>
		/// <returns>C1CommandLink</returns>
		public C1CommandLink DesignNavigateKeyLeft()
		{
			IBarInternal Parent = _bar.ParentBar;
			if (Parent == null) // main?
			{
				CurrentCL = _bar.VisibleLinks.DesignPrev(CurrentCL);
				return CurrentCL;
			}
			else if (Parent is C1CommandMenu)
			{
				this._bar.PopDown(false);
				return Parent.BarAddIn.CurrentCL;
			}
			else if (Parent.BarAddIn.Horizontal)
			{
				Parent.BarAddIn.CurrentCL = Parent.VisibleLinks.DesignPrev(Parent.BarAddIn.CurrentCL);
				return Parent.BarAddIn.CurrentCL;
			}
			return null;
		}

		/// <summary>
		/// Rediraction Home, Page Up to the first item of menu.
		/// </summary>
		public virtual void NavigateKeyHome()
		{
			CurrentCL = _bar.VisibleLinks.First();
		}

		/// <summary>
		/// Rediraction End, Page Down to the last item of menu.
		/// </summary>
		public virtual void NavigateKeyEnd()
		{
			CurrentCL = _bar.VisibleLinks.Last();
		}

		/// <summary>
		/// Processing Tab navigation (forward navigation on active controls).
		/// </summary>
		public void NavigateKeyTab()
		{
			// The caller's flag value is saved and restored at the end. Focus changes during the
			// search then run with _changingActiveState set to true.
			bool navigChanged = _changingActiveState;
			_changingActiveState = true;
			C1CommandLink cl = CurrentCL;
			// Walks the visible links from the current one and stops on wrap-around or when the
			// list returns null. A control with TabStop set to false is skipped, unless its
			// ServiceState is set, in which case it is focused and the search stops.
			while ( (cl = _bar.VisibleLinks.Next(cl)) != null && cl != CurrentCL)
			{   // if the current link is not ours - quit the loop
				if (cl.Command is C1CommandControl)
				{
					C1CommandControl comm = (C1CommandControl)cl.Command;
					if (comm.Control == null) break;
					// if our control cant receive focus - check another control
					if (!comm.Control.TabStop)
					{   // if the control we are checking is the active one - stop
						if (comm.Control != null && comm.ServiceState)
						{
							comm.Control.Focus();
							break;
						}
						continue;
					}
					// otherwise we make it current
					break;
				}
				// no control - no purpose to search
				break;
			}
			// This early return restores _changingActiveState first, like the Shift+Tab
			// version.
			if (cl == null)
			{
				_changingActiveState = navigChanged;
				return;
			}
			CurrentCL = cl;
			// The bar's control is made active before the link takes focus, so that focus enters
			// through the bar.
			IContainerControl master = _bar.ActivationMaster;
			if (master != null)
                master.ActiveControl = _bar.Control;
			CurrentCL.Command.LinkReceiveFocus(CurrentCL);
			_changingActiveState = navigChanged;
		}

		/// <summary>
		/// Processing Shift + Tab navigation (backward navigation on active controls).
		/// </summary>
		public void NavigateKeyShiftTab()
		{
			bool navigChanged = _changingActiveState;
			_changingActiveState = true;
			C1CommandLink cl = CurrentCL;
			while ( (cl = _bar.VisibleLinks.Prev(cl)) != null && cl != CurrentCL)
			{   // if the current link is not ours - quit the loop
				if (cl.Command is C1CommandControl)
				{
					C1CommandControl comm = (C1CommandControl)cl.Command;
					if (comm.Control == null) break;
					// if our control cant receive focus - check another control
					if (!comm.Control.TabStop)
					{   // if the control we are checking is the active one - stop
						if (comm.Control != null && comm.ServiceState)
						{
							comm.Control.Focus();
							break;
						}
						continue;
					}
					// otherwise we make it current
					break;
				}
				// no control - no purpose to search
				break;
			}
			if (cl == null)
			{
				_changingActiveState = navigChanged;
				return;
			}
			CurrentCL = cl;
			IContainerControl master = _bar.ActivationMaster;
			if (master != null)
                master.ActiveControl = _bar.Control;
            CurrentCL.Command.LinkReceiveFocus(CurrentCL);

			_changingActiveState = navigChanged;
		}

        /// <summary>
        /// Navigation on Enter key, invokes the current link.
        /// </summary>
		public void NavigateKeyEnter()
		{
			InvokeCommandLink(CurrentCL, InvokedBy.KeyDown);
		}

        /// <summary>
        /// We popup all open pop-ups. Restore active if <paramref name="restoreActive"/> is indicated.
        /// </summary>
        /// <param name="restoreActive">True for restoring active control.</param>
        public static void PopDownAll(bool restoreActive)
        {
			C1CommandStack stack = C1CommandStack.CurrentStack;
			// Each PopDown is expected to remove the top bar from the stack. If it does not, this
			// loop never ends.
			while (!stack.IsEmpty)
			{
				stack.Top.PopDown(restoreActive);
			}
		}

		/// <summary>
		/// We popup current open pop-up.
		/// </summary>
        /// <param name="restoreActive">True for restoring active control.</param>
		public void PopDownOne(bool restoreActive)
		{
			C1CommandStack stack = C1CommandStack.CurrentStack;
			if (!stack.IsEmpty)
			{
                stack.Top.PopDown(restoreActive);
                // After closing one popup, the new top stops following submenus. Navigation then
                // does not immediately reopen the popup that was just closed.
                if (!stack.IsEmpty)
                    stack.Top.BarAddIn._openSubmenu = false;
            }
		}

		/// <summary>
		/// Taking part of PopDownAll to close submenu only
		/// </summary>
		public void PopDownAllChildren()
		{
			C1CommandStack stack = C1CommandStack.CurrentStack;

			// Closes popups above this bar only. If this bar is not on the stack, every popup is
			// closed.
			while (!stack.IsEmpty && stack.Top != _bar)
			{
				stack.Top.PopDown(false);
			}
		}

        /// <summary>
        /// Gets a value indicating whether the sub menu is active.
        /// </summary>
        public bool IsDropDown 
        { 
            get 
            { 
                C1CommandStack stack = C1CommandStack.CurrentStack;
                // True when some popup sits above this bar on the stack, or when this bar is not
                // on the stack at all while others are.
                return !stack.IsEmpty && stack.Top != _bar; 
            } 
        }

        /// <summary>
        /// Method to activate the command or open the pop-up.
        /// </summary>
        /// <param name="cl">The link to be activated or submenu to be opened.</param>
        /// <param name="invokedBy">The reason of invocation.</param>
		public void InvokeCommandLink(C1CommandLink cl, InvokedBy invokedBy)
		{
            TooltipPopup.HideFor(_bar);

            TimerStop();

            Form frm = _bar.MasterForm;

            if (frm != null)
            {
                // Activating the master form raises focus events. The flag is raised for the
                // duration so that handlers can tell the activation comes from this code.
                bool chacs = _changingActiveState;
                _changingActiveState = true;
                frm.Activate();
                _changingActiveState = chacs;
            }

            if (cl != null)
            {
                cl.OnInvoke(EventArgs.Empty);

                C1Command cmd = cl.Command;
                if (cmd.Enabled && !C1CommandStack.CurrentStack.Contains(cmd))
                {
					// A parent link opens its submenu on down or keyboard events but not on mouse
					// up. Otherwise the release of the click that opened it would trigger it a
					// second time.
					bool isParent = cl.IsEnabledParent && invokedBy != InvokedBy.ToolBarItemMouseUp && invokedBy != InvokedBy.MouseUp;
					if (isParent)
					{
						OpenSubMenu(cmd as C1CommandMenu, cl, invokedBy);
					}
					else if (invokedBy == InvokedBy.ToolBarDropDownMouseDown)
					{
						Control c = (C1ToolBar)cl.Bar;
						if (c != null && c.Parent != null)
						{
							Point cScreenPoint = c.Parent.PointToScreen(c.Location);
							Rectangle link = new Rectangle(cScreenPoint.X + cl.Bounds.Left, cScreenPoint.Y + cl.Bounds.Top, cl.Bounds.Width, cl.Bounds.Height);
							cmd.OnDropDown(new DropDownEventArgs(cl, link));
						}
					}

                    // @role We check the command to be gone.
                    if ((invokedBy == InvokedBy.KeyDown || invokedBy == InvokedBy.MouseUp || invokedBy == InvokedBy.ToolBarItemMouseUp) && !isParent)
                    {
                        // The context is read before PopDownAll, which empties the stack that
                        // holds it.
                        ContextInfo context = C1CommandStack.CurrentStack.ContextInfo;

                        // Only Custom commands count the click and may close the menus. Other
                        // service states are still invoked, but the popups stay open.
                        if (cmd.ServiceState == TransferMode.None)
                        {
                            cl.RegisterClick();

                            bool closeOnItemClick = true;

                            if (cl.Bar is C1CommandMenu)
                            {
                                closeOnItemClick = ((C1CommandMenu)cl.Bar).CloseOnItemClick;
                            }

                            // Close main menu and pop-up windows.
                            if (closeOnItemClick)
                            {
                                PopDownAll(true);
                            }
                        }

                        // Add context information.
                        cmd.Invoke(new ClickEventArgs(ClickSourceEnum.Menu, cl, context));

                        // Returns right after running the command, because the menus may already
                        // be closed at this point.
                        return;
                    }
                }
            }
			else if (invokedBy != InvokedBy.MouseDown && !s_mouseDownOpenedMenu)
                // for really closed by other means
			{
				PopDownAll(true);
			}
		}
        
        /// <summary>
        /// Method to open the sub menu.
        /// </summary>
        /// <param name="subMenu">The sub menu to be opened.</param>
        /// <param name="cl">The selected command link.</param>
        /// <param name="invokedBy">The reason of invocation.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OpenSubMenu(C1CommandMenu subMenu, C1CommandLink cl, InvokedBy invokedBy)
		{
            subMenu.EnsureMergeStrategy();

			bool chacs = _changingActiveState;
			_changingActiveState = true;

			IBarInternal bar = subMenu;
			C1CommandStack stack = C1CommandStack.CurrentStack;
			while (!stack.IsEmpty)
			{
				// The loop walks the popup stack from the top. It stops early if this submenu is
				// already open under this bar, and stops at this bar; every popup in between is
				// closed.
				if (stack.Top == bar && stack.Top.ParentBar == _bar)
				{
					// ≈сли нашли подменю и оно открыто, проверим не его ли хотели открыть и выйдем
					if (invokedBy == InvokedBy.KeyDown)
					{
						// Leave if we need to navigate current link.
						bar.BarAddIn.NavigateToFirstItem();
					}
					// Every exit path restores _changingActiveState to the value saved on entry,
					// so nested invocations do not leave the flag stuck at true.
					_changingActiveState = chacs;
					return;
				}
				// пункт с подменю в бар
				if (stack.Top == _bar) break;
				// popdown
				stack.Top.PopDown(false);
			}

			// если нашли нужное подменю
			if (bar != null && stack.Top != bar)
			{
                // Reopen popup if we need it.
                if (stack.IsEmpty)
				{
					_bar.PopUp(null, null);
				}

				// The link is marked Open and repainted before the submenu pops up, so the parent
				// item already shows as open while the child appears.
				cl.SetState(ItemStateEnum.Open);
				_bar.Invalidate(cl.Bounds);
				
				// Open a submenu.
				bar.PopUp(_bar, cl);

                // Remembers that the open was mouse-driven. The next null-link invoke, such as a
                // mouse up outside any item, then leaves the menu open instead of closing
                // everything.
                s_mouseDownOpenedMenu = invokedBy == InvokedBy.MouseDown || invokedBy == InvokedBy.ToolBarDropDownMouseDown;

                // With the keyboard, the first item of the new submenu is selected. With the
                // mouse, nothing is selected.
                if (invokedBy == InvokedBy.KeyDown)
                {
                    // Leave if we need to navigate current link.
                    bar.BarAddIn.NavigateToFirstItem();
                }
			}
            _changingActiveState = chacs;
		}

        /// <summary>
        /// Gets or sets the current link.
        /// </summary>
        public C1CommandLink CurrentCL
        {
            get
            {
                return _currentCommandLink;
            }
            set
            {
                SetCurrentItem(value);
            }
        }

        /// <summary>
        /// Call CommandLinkAtPoint().
        /// </summary>
        /// <param name="p">The point to test.</param>
        /// <returns>The line link containing specified point.</returns>
        public C1CommandLink CommandLinkAtPoint(Point p)
        {
            return CommandLinkAtPoint(p.X, p.Y);
        }

        /// <summary>
        /// Gets a visible command link at specified point.
        /// </summary>
        /// <param name="x">x-coordinate.</param>
        /// <param name="y">y-coordinate.</param>
        /// <returns>The line link containing specified point.</returns>
        public virtual C1CommandLink CommandLinkAtPoint(int x, int y)
        {
            foreach (C1CommandLink cl in _bar.VisibleLinks)
            {
				if (cl.Command.Visible)
				{
	                if (cl.Bounds.Contains(x , y))
		            {
			            return cl;
				    }
				}
            } // foreach
            return null;
        }

        /// <summary>
        /// Call CommandLinkAtScreenPoint().
        /// </summary>
        /// <param name="p">The point to test.</param>
        /// <returns>The line link containing specified screen point.</returns>
        public C1CommandLink CommandLinkAtScreenPoint(Point p)
        {
            return CommandLinkAtScreenPoint(p.X, p.Y);
        }

        /// <summary>
        /// Gets a visible command link at specified screen point.
        /// </summary>
        /// <param name="x">x-coordinate.</param>
        /// <param name="y">y-coordinate.</param>
        /// <returns>The line link containing specified screen point.</returns>
        public C1CommandLink CommandLinkAtScreenPoint(int x, int y)
        {
            return CommandLinkAtPoint(ScreenPointToClient(x, y));
        }

        /// <summary>
        /// Selecting new current link and invoke events.
        /// </summary>
        /// <param name="cl">The selected link.</param>
        public void SetCurrentItem(C1CommandLink cl)
        {
            TimerStop();

            // Selecting an item in a submenu first selects the parent link in the parent bar,
            // recursively. This keeps the whole chain highlighted.
            if (cl != null && _bar.ParentBar != null)
            {
                _bar.ParentBar.BarAddIn.SetCurrentItem(_bar.ParentLink);
            }

			// #21530 update timestamp on item selection
			C1CommandStack.CurrentStack.UpdateLastTimestamp();

			// Reselecting the same link returns here. The state, repaint and event below run only
			// on a real change.
			if (cl == _currentCommandLink)
			{
				return;
			}

            // Set activation starter for navigation with key board.
			if (CurrentLinkHasInputFocus)
			{
				IContainerControl ic = _bar.ActivationMaster;
				if (ic != null)
					ic.ActiveControl = _bar.Control;
			}

            // Reset the old link.
            if (_currentCommandLink != null)
            {
                _currentCommandLink.SetState(ItemStateEnum.Normal);
                _bar.Invalidate(_currentCommandLink.Bounds);
            }

            _currentCommandLink = cl;

            // When a submenu loses its selection, the event reports the parent link rather than
            // null.
            if (cl == null && _bar.ParentBar != null)
            {
                _bar.OnCurrentLinkChanged(new CommandLinkEventArgs(_bar.ParentLink));
            }
            else
            {
                _bar.OnCurrentLinkChanged(new CommandLinkEventArgs(_currentCommandLink));
            }
            
            if (_currentCommandLink != null)
            {
                if (_bar is C1MainMenu || _bar is C1ToolBar)
                {
                    // @role When the bar is in main menu or toorlbar we open it's sub menu if necessary.
                    bool openSubmenuKeep = _openSubmenu || C1CommandStack.CurrentStack.Count > 1;
                    PopDownAllChildren();
                    _openSubmenu = openSubmenuKeep;
                }

                if (_currentCommandLink != null)
                {                    
                    // Set new link.
                    _currentCommandLink.SetState(ItemStateEnum.Hot);
                    _bar.Invalidate(_currentCommandLink.Bounds);

					// Recorrect a popup form in inplace navigate case s-rebindingsource-08
					if ( C1CommandStack.CurrentStack.IsEmpty )
					{
						_bar.PopUp(null, null);
					}
    
					if (_openSubmenu && _currentCommandLink.Command.IsParent)
					{	// Navigation to subitems, open submenu if available or close submenu
						InvokeCommandLink(_currentCommandLink, InvokedBy.KeyDown);
					}
					// On a toolbar, landing on an item with no children ends submenu-following
					// mode and unparks the bar.
					if (_openSubmenu && !_currentCommandLink.Command.IsParent && _bar is C1ToolBar)
					{   // We should close submenu at once if new item has no children.
                        _openSubmenu = false;
                        _barIsParked = false;
                    }

                    // 21997 - Check the changed link can be selected.
                    cl.Command.PerformSelect();
                }
            }

            CurrentLinkChanged();
        }

        /// <summary>
        /// Selecting new current link using it's id.
        /// </summary>
        /// <param name="x">x-coordinate.</param>
        /// <param name="y">y-coordinate.</param>
        public void SetCurrentItem(int x, int y)
        {
            SetCurrentItem(CommandLinkAtPoint(x, y));
		}

		/// <summary>
		/// Getting link with control by comparing it's controls to C1NestedForm.
		/// </summary>
		/// <param name="c">C1NestedForm.</param>
		/// <returns>C1CommandLink.</returns>
		public C1CommandLink GetLinkWithControl(Control c)
		{
			foreach(C1CommandLink cl in _bar.VisibleLinks)
				if (cl.NestedControl == c)
					return cl;
			return null;
		}

		/// <summary>
		/// Called after the current link has changed.
		/// </summary>
		protected virtual void CurrentLinkChanged()
		{
		}

		private static BarAddIn s_timerOwner = null;
        private static C1CommandLink s_timerCommandLink = null;
		private const int c_timerInterval = 200;
		private static GuardedTimer s_timer = null;
        private static bool s_inTimerEventHandler = false;
        /// <summary>
		/// Timers.
		/// </summary>
		protected static void TimerStart(BarAddIn timerOwner, C1CommandLink timerCommandLink)
		{
			// Only one hover timer exists for all bars. Starting it for one link cancels any
			// pending hover for another.
			TimerStop();
			
			if (timerOwner != null && timerCommandLink != null)
			{
				s_timerOwner = timerOwner;
				s_timerCommandLink = timerCommandLink;
				s_timer.Start();
			}
		}

		/// <summary>
		/// Timers.
		/// </summary>
		protected static void TimerStop()
		{
			if (s_timer != null)
				s_timer.Stop();

			s_timerOwner = null;
			s_timerCommandLink = null;
		}
        
		/// <summary>
		/// Shared tick handler for all bars. The re-entry flag is needed because
		/// Application.DoEvents below can pump another Tick into this method before it returns; the
		/// nested call exits at once instead of acting on half-cleared state.
		/// </summary>
		private static void OnTimerEvent(object sender, EventArgs e)
		{
            if (s_inTimerEventHandler)
            {
                return;
            }

            try
            {
                s_inTimerEventHandler = true;

			    s_timer.Stop();

                // Pending input is processed before the cursor is tested, so the check below sees
                // where the mouse really is now. This is also the point where re-entry can happen.
                Application.DoEvents();
                
                // The interval is reset to the 200 ms default on every tick, so the 20 ms scroll
                // rate set below lasts for one tick only unless the scroll branch sets it again.
                s_timer.Interval = c_timerInterval;

                if (s_timerOwner != null)
                {
                    BarAddIn bar = s_timerOwner;
                    C1CommandLink cl = s_timerCommandLink;

                    // Owner and link are cleared before acting on them. Any TimerStart made during
                    // the action then begins from empty state, and a later tick does nothing
                    // unless it was restarted.
                    s_timerOwner = null;
                    s_timerCommandLink = null;

                    // The action fires only if the cursor is still over the same link after the
                    // delay. Moving away during the 200 ms cancels the hover.
                    if (bar.CommandLinkAtScreenPoint(Control.MousePosition) == cl)
                    {
                        if (cl.IsServiceLink)
                        {
                            ((MenuCommandAddIn)bar).ScrollMenu(cl, ScrollMenuDirect.Down);
						    // A service link keeps scrolling the menu by restarting itself at 20
						    // ms, about 50 steps a second, for as long as the cursor stays on it.
						    s_timer.Interval = 20;
						    TimerStart(bar, cl); // next time
                        }
                        else if (cl.Command.IsParent)
					    {
						    // Keep sub menu hung on!
						    bar.InvokeCommandLink(cl, InvokedBy.Timer);
					    }
                        else
					    {
						    // « главного меню пункты быстро перелистываютс¤.
						    bar.PopDownAllChildren();
                            // The current item is set only after child popups are closed, because
                            // SetCurrentItem on a main menu or toolbar decides whether to reopen a
                            // submenu from the stack depth.
                            bar.SetCurrentItem(cl);
					    }
                    }
                }
            }
            finally
            {
                s_inTimerEventHandler = false;
            }
		}

        /// <summary>Indicates, whether the customizer is opened.</summary>
        private static bool s_isCustomizerOpen = false;

        /// <summary>
        /// Gets value indicating, whether the customizer window is opened.
        /// </summary>
        public static bool IsCustomizerOpen
        {
            get
            {
                return s_isCustomizerOpen;
            }
            set 
            {
                s_isCustomizerOpen = value;
            }
        }

        // Show popup according to Bar.ShowToolTips.
        public void ShowTooltipWindow(C1CommandLink cl, bool isToolbar)
        {
            if (!_bar.ShowToolTips)
            {
                return;
            }

            if (TooltipPopup.ActiveTarget != cl)
            {
                string str = null;

                if (cl != null)
                {
                    C1Command cmd = cl.Command;
                    str = cl.ToolTipText;

                    // cl.ToolTipText is assumed to be non-null here. The tooltip is re-shown only
                    // when the target link changes.
                    if (isToolbar && str.Length == 0 && cmd.ShowTextAsToolTip)
                    {
                        // Toolbar items with no tooltip text fall back to the command text, if
                        // ShowTextAsToolTip allows it.
                        str = cmd.Text;
                    }

                    if (isToolbar && cmd.ShowShortcut)
                    {
                        if (cmd.Shortcut != Shortcut.None)
                        {
                            str = string.Format(System.Globalization.CultureInfo.CurrentCulture, C1.Win.Command.Localization.Strings.CommandAndShortcutTooltipFmt, str, ShortcutHelper.GetShortcutDisplayText(cmd));
                        }
                    }
                }

                TooltipPopup.ShowFor(_bar, cl, str);
            }
        }
        
		/// <summary>
		/// Checks the presence of the input focus on the command.
		/// </summary>
		public static bool AnyBarHasInputFocus()
		{
			C1CommandHolder holder = C1CommandHolder.GetFocusedHolder();
            if (holder != null)
			{
				foreach (C1Command cmd in holder.Commands)
				{
					if (cmd.HasInputFocus)
					{
						return true;
					}
				}
			}
			return false;
        }

        /// <summary>
        /// Provide the command holder by the specified control.
        /// </summary>
        /// <param name="c">The control, which form (Form) use to get command holder.</param>
        /// <returns>The command holder associated with the the control's host form.</returns>
        public static C1CommandHolder ProvideHolder(Control c)
        {
            if (c != null)
            {
                // Get the root of the specified control.
                Control root = MiscHelper.MasterParent(c);
                if (root != null)
                {
                    // Get the holder otherwise create in at runtime (ext devs usage).
                    C1CommandHolder holder = C1CommandHolder.CommandHolderByForm(root);
                    // A holder is created on demand only when the root control is a Form. Other
                    // roots get null.
                    if (holder == null && root is Form)
                    {
                        holder = C1CommandHolder.CreateCommandHolder(root);
                    }
                    return holder;
                }
            }

            return null;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static StringFormat s_mainMenuFormat;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static StringFormat s_subMenuFormat;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static StringFormat s_toolBarFormat;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static StringFormat s_subMenuFormatR;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static StringFormat s_menuShortcutFormat;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static StringFormat s_menuShortcutFormatR;
    }    
}
