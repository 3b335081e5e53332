/*
 * Installs one shared message filter on each calling thread's message loop and, before messages
 * are dispatched, turns keyboard and mouse input into menu and toolbar actions. HandleMessage
 * takes one of two paths. When the current command stack is empty, it handles Alt, F10, shortcut
 * keys, access characters, context-menu requests and customizer clicks. Otherwise it routes
 * navigation keys to the bar on top of the stack and pops bars down on clicks elsewhere. Both
 * paths share the _isF10 flag, which carries an Alt or F10 press from key-down to key-up, and two
 * timers that delay pop-down and poll the right button until it is released.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using C1.Util.Win;
using System.Drawing;
using System.Collections;

namespace C1.Win.Command
{
	/// <summary>
	/// Handle application messages.
	/// </summary>
	[
		EditorBrowsable(EditorBrowsableState.Never),
	]
	public class MessageHandler : IMessageFilter
	{
		#region Static

		/// <summary>
		/// Window and edit-control message identifiers: the WM_ values are matched against
		/// Message.Msg in HandleMessage, and EM_POSFROMCHAR is sent to text boxes in FindCenter.
		/// </summary>
		private const int WM_CONTEXTMENU = 0x007B;
		private const int WM_NCLBUTTONDOWN = 0x00A1;
		private const int WM_NCRBUTTONDOWN = 0x00A4;
		private const int WM_NCRBUTTONUP = 0x00A5;
		private const int WM_NCMBUTTONDOWN = 0x00A7;
		private const int EM_POSFROMCHAR = 0x00D6;
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_KEYUP = 0x0101;
		private const int WM_SYSKEYDOWN = 0x0104;
		private const int WM_SYSKEYUP = 0x0105;
		private const int WM_LBUTTONDOWN = 0x0201;
		private const int WM_RBUTTONDOWN = 0x0204;
		private const int WM_RBUTTONUP = 0x0205;
		private const int WM_MBUTTONDOWN = 0x0207;
		private const int WM_THEMECHANGED = 0x031A;

		/// <summary>
		/// The one filter instance that Install adds to each thread's loop, so all threads share
		/// it.
		/// </summary>
		private static MessageHandler _messageHandler = null;		// install into message loops
		/// <summary>
		/// Threads that already have the filter; Install and Uninstall check it so the filter is
		/// added or removed at most once per thread.
		/// </summary>
		private static ArrayList _byThread = new ArrayList();		// install threads on first invocation
		/// <summary>
		/// Set on a lone Alt or an unbound plain F10 key-down and cleared by any other key; a
		/// following WM_SYSKEYUP that still sees it set activates the main menu.
		/// </summary>
		private static bool _isF10 = false;							// handles F10 forcing menu
		private static GuardedTimer _timerPopupWithDelay = null;	// Timer which pops down menus after a delay.
		/// <summary>
		/// Stack timestamp saved when a left click lands while a hosted control has focus;
		/// TimerPopupWithDelay compares the stack's LastTimestamp with it to tell whether the stack
		/// changed after the timer started.
		/// </summary>
		private static long _tsLastMouseMove = 0;
		private static GuardedTimer _timerTrackMouse = null;
		/// <summary>
		/// Control that received the right-button press; TimerTrackMouse shows a context menu for
		/// it once the button is seen released, then clears it.
		/// </summary>
		private static Control _controlMouseDown = null;
		/// <summary>
		/// Keyboard-state buffer passed to ToUnicodeEx in TranslateKeyChar.
		/// </summary>
		private static byte[] _keyboardState = new byte[256];
		private static bool _noMenuNavigation = false;

		/// <summary>
		/// Creates the shared filter and both timers before any static member is used. The 100 ms
		/// interval is the delay before the pop-down check after a click, and the 50 ms interval is
		/// how often the right button is polled.
		/// </summary>
		static MessageHandler()
		{
			_messageHandler = new MessageHandler();
			_timerPopupWithDelay = new GuardedTimer();
			_timerPopupWithDelay.Interval = 100;
			_timerPopupWithDelay.Tick += new EventHandler(TimerPopupWithDelay);

			_timerTrackMouse = new GuardedTimer();
			_timerTrackMouse.Interval = 50;
			_timerTrackMouse.Tick += new EventHandler(TimerTrackMouse);
		}

		///<summary>
		/// Installs the bar message handler for the calling thread.
		///</summary>
		///
		///<remarks>
		/// Install is reentrant.
		///</remarks>
		///
		public static void Install()
		{
			// Keying on the Thread object makes repeated calls from the same thread do nothing, so
			// the filter is added once per thread.
			Thread thread = Thread.CurrentThread;
			if(!_byThread.Contains(thread))
			{
				Application.AddMessageFilter(_messageHandler);
				_byThread.Add(thread);
			}
		}

		///<summary>
		/// Uninstalls the bar message handler for the calling thread.
		///</summary>
		///<remarks>
		/// Uninstall is reentrant.  
		///</remarks>
		public static void Uninstall()
		{
			Thread thread = Thread.CurrentThread;
			// Removes only when this thread had installed the filter, which keeps AddMessageFilter
			// and RemoveMessageFilter calls paired.
			if(_byThread.Contains(thread))
			{
				_byThread.Remove(thread);
				Application.RemoveMessageFilter(_messageHandler);
			}
		}

		private static void TimerPopupWithDelay(object sender, EventArgs e)
		{
			// Stopped at once, so each click that started the timer leads to at most one check.
			_timerPopupWithDelay.Stop();
			// Nothing to do if no bar is open, or if the stack's timestamp has moved past the
			// saved one, meaning the stack changed after the click.
			if( C1CommandStack.CurrentStack.IsEmpty || C1CommandStack.CurrentStack.LastTimestamp > _tsLastMouseMove)
				return;
			//-If the mouse...
			//-1. stopped moving
			//-2. hasn't moved since we started the timer, because our timer fired
			//then pop down all bars which are expanded, since this bar is no longer the
			//host of the expanded focus
			//
			if( !C1CommandStack.CurrentStack.Top.BarAddIn.CurrentLinkHasInputFocus)
				BarAddIn.PopDownAll(false);
			// Clears the saved timestamp once the check has run.
			_tsLastMouseMove = 0;
		}

		private static void TimerTrackMouse(object sender, EventArgs e)
		{
			// Polls Control.MouseButtons instead of waiting for a message, so the release is
			// noticed even when this filter sees no WM_RBUTTONUP; that message stops the timer
			// itself.
			if( (Control.MouseButtons & MouseButtons.Right) == 0)
			{
				_timerTrackMouse.Stop();
				if( _controlMouseDown != null)
				{
					// Any exception is swallowed, so _controlMouseDown is still cleared below and
					// the tick cannot fail.
					try 
					{
						MessageHandler.HandleMouseUp(_controlMouseDown, _controlMouseDown.PointToClient(Cursor.Position));
					}
					catch
					{}
					_controlMouseDown = null;
				}
			}
		}
		#endregion


		#region IMessageFilter
		/// <summary>
		/// Filters a message before it is dispatched.
		/// </summary>
		/// <param name="m">The message to be dispatched.</param>
		/// <returns>true to stop the message from being dispatched.</returns>
		public bool PreFilterMessage(ref Message m)
		{
			// Any exception from message handling is reported through
			// Application.OnThreadException and the message is passed on, so a failure never
			// blocks dispatch.
			try
			{
				return HandleMessage(ref m);
			}
			catch(Exception e)
			{
				Application.OnThreadException(e);
				return false;
			}
		}
		#endregion
		#region helpers
		/// <summary>
		/// Maps the virtual key in WParam and the scan code in bits 16-23 of LParam to a character
		/// under the thread's keyboard layout. Only a result of exactly one character is used; dead
		/// keys, untranslatable keys and multi-character results give '\0'.
		/// </summary>
		internal static char TranslateKeyChar(ref Message m)
		{
			StringBuilder sb = new StringBuilder(8);
			if( 1 == Win32.ToUnicodeEx((uint)m.WParam, (((uint)m.LParam) & 0x00ff0000) >> 16, _keyboardState, sb, 8, 0, Win32.GetKeyboardLayout(IntPtr.Zero)))
			{
				return sb.ToString()[0];
			}
			return (char)0;
		}

		/// <summary>
		/// Processes a message for the keyboard and mouse handling of menus and toolbars.
		/// </summary>
		/// <param name="m">The message to process.</param>
		/// <returns>true if the message was handled.</returns>
		public static bool HandleMessage(ref Message m)
		{
			bool handled = false;
			Control control = null;

			// The visible main menu found through the holder chain, or null; both paths raise its
			// key events.
			C1MainMenu mainMenu = FindActiveMainMenu();
			// Optimized code when no CommandStack exist
			if (C1CommandStack.CurrentStack.IsEmpty)
			{
				// Empty stack: no bar is expanded, so only activation keys, shortcuts, customizer
				// clicks and context-menu requests matter here.
				switch(m.Msg)
				{
					case WM_SYSKEYDOWN:
                    {
						int wParam = (int)m.WParam;
                        // Alt alone only arms _isF10. The menu opens on the matching WM_SYSKEYUP,
                        // and any other key pressed in between clears the flag.
                        if (wParam == (int)Keys.Menu)
                        {
							_isF10 = true;
                        }
                        else if (wParam == (int)Keys.F10)
                        {
							bool shift;
							bool control2;
							bool alt;
							// With Alt or Ctrl, F10 runs a matching shortcut command. Shift+F10
							// opens a context menu. Plain F10 runs a command bound to F10 if there
							// is one; otherwise it arms menu activation on key-up.
							GetKeyState(out alt, out control2, out shift);
							if (alt | control2)
								NavigateControlKeys(m);
							else if (shift)
							{
								control = Control.FromHandle(m.HWnd);
								if (control == null)
									return false;
								// A keyboard request has no mouse position, so FindCenter supplies
								// a point below the text caret or the control's center.
								handled = HandleMouseUp(control, FindCenter(control));
							}
							else
							{
								C1Command cmd = FindCommand(m);
								if (cmd != null)
									NavigateControlKeys(cmd);
								else
									_isF10 = true;
							}
						}
						else
						{
							_isF10 = false;
							// For Alt plus another key, the character is offered in turn to the
							// main menu's key handlers, as an access key to the main menu, as a
							// command shortcut, and as a docking-tab mnemonic; later steps run
							// only while handled is still false.
							char ch = TranslateKeyChar(ref m);
							IBarInternal bar = mainMenu;
							if (bar != null)
							{
								PreviewKeyDownEventArgs prevARGs = new PreviewKeyDownEventArgs(Keys.Alt | Keys.Menu);
								mainMenu.RaisePreviewKeyDown(prevARGs);
								// Handlers see the key as Alt+Menu, not the actual key. Setting
								// Handled suppresses access-key navigation and consumes the
								// message.
								KeyEventArgs kea = new KeyEventArgs(Keys.Alt | Keys.Menu);
								mainMenu.RaiseKeyDown(kea);
								if (!kea.Handled)
								{
									if (bar.BarAddIn.NavigateChar(ch))
									{
										bar.BarAddIn.ParkOnBar();
										// A matched access key parks the menu, but the message is
										// consumed only when the bar filters access keys;
										// otherwise it continues to shortcuts and mnemonics and is
										// then dispatched.
										if (bar.FilterAccessKeys)
											handled = true;
									}
								}
								else
								{
									handled = true;
								}
							}

							if (!handled && NavigateControlKeys(m))
								handled = true;
							if (!handled && C1DockingTab.ActivateTabByMnemonic(ch))
								handled = true;
						}
						break;
                    }

					case WM_SYSKEYUP:
					{
						if (_isF10)
						{
							_isF10 = false;
							IBarInternal bar = mainMenu;
							if (bar != null)
							{
								// Selects the first link, or none when the menu has no links, and
								// parks the bar; this is how a lone Alt or F10 press activates the
								// menu.
								bar.BarAddIn.SetCurrentItem((bar.CommandLinks.Count > 0) ? bar.CommandLinks[0] : null);
								bar.BarAddIn.ParkOnBar();
								handled = true;
							}
						}
						break;
					}

					case WM_KEYDOWN:
						_isF10 = false;
						// A plain key-down is consumed only when it matches a command shortcut in
						// the holder chain.
						handled = NavigateControlKeys(m);
						break;

					case WM_KEYUP:
						_isF10 = false;
						break;

					case WM_LBUTTONDOWN:
					{
                        // While the customizer is open, a left click is forwarded as a mouse-down,
                        // in client coordinates, to the first toolbar of the active holder that
                        // contains the cursor; if none contains it, the message is passed on.
                        if (BarAddIn.IsCustomizerOpen)
                        {
							// Find active C1CommandHolder
							C1CommandHolder activeCH = FindCommandHolder();
                            if (activeCH == null)
                                return false;

							// Find toolbar which contains the cursor
							ArrayList toolBars = new ArrayList();
                            activeCH.CollectToolBars(toolBars);
							Point cursorPosition = Cursor.Position;
							foreach (IBarInternal ib in toolBars)
							{
								if (ib.ContainsScreenPoint(cursorPosition))
								{
									cursorPosition = ib.BarAddIn.ScreenPointToClient(cursorPosition.X, cursorPosition.Y);
									MouseEventArgs mea = new MouseEventArgs(MouseButtons.Left, 1, cursorPosition.X, cursorPosition.Y, 0);
									ib.BarAddIn.OnMouseDown(mea);
									handled = true;
									return handled;
								}
							}
							break;
                        }

						// Otherwise a click on a bar sets its current link (null clears it) and
						// parks the bar only when a link was hit. The click is consumed either
						// way, while clicks outside any bar pass through.
						var controlLine = FindControlLine(Cursor.Position);
						if (controlLine == null)
							return false;
						var cl = controlLine.BarAddIn.CommandLinkAtScreenPoint(Cursor.Position);
						controlLine.BarAddIn.CurrentCL = cl;

						if (cl != null)
							controlLine.BarAddIn.ParkOnBar();
						handled = true;
						break;
					}

					// Remembers the pressed control and starts polling for the release; see
					// TimerTrackMouse.
					case WM_RBUTTONDOWN:
						_controlMouseDown = Control.FromHandle(m.HWnd);
						_timerTrackMouse.Start();
						break;

					case WM_RBUTTONUP:
						// The release arrived as a message, so polling stops and the context menu
						// is shown from the message's point.
						_timerTrackMouse.Stop();
						control = Control.FromChildHandle(m.HWnd);
						if (control == null)
							control = Control.FromChildHandle(m.HWnd);
						if (control == null)
							break;
						handled = HandleMouseUp(control, PointFromLParam(m.LParam));
						break;

					case WM_NCRBUTTONUP:
					{
						_timerTrackMouse.Stop();
						control = Control.FromHandle(m.HWnd);
						if (control == null)
							return false;
          				// Non-client messages carry screen coordinates, so the point is converted
          				// to the control's client coordinates first.
          				Point p = PointFromLParam(m.LParam);
		                p = control.PointToClient(p);
                        handled = HandleMouseUp(control, p);
                        break;
					}

					case WM_CONTEXTMENU:
					{
						_timerTrackMouse.Stop();
						// For WM_CONTEXTMENU the target window comes from WParam, not HWnd.
						control = Control.FromHandle(m.WParam);
						if (control == null)
							break;
          				Point p = PointFromLParam(m.LParam);
						// A request made from the keyboard reports (-1,-1), so a point below the
						// caret or the control's center is used instead.
						if (p.X < 0 && p.Y < 0)
							p = FindCenter(control);
						handled = HandleMouseUp(control, p);
						break;
					}

					// Both messages call ReleaseHoldersOnThemeChange and are never consumed.
					case WM_THEMECHANGED:
					case 0x031B:
						C1CommandHolder.ReleaseHoldersOnThemeChange();
						handled = false;
						break;
				}
			}
			else
			{
				// A bar is open. When NoMenuNavigation is set, every message, theme changes
				// included, passes through unhandled.
				if(!NoMenuNavigation)
				{
				bool primary = false;
				IBarInternal rootBar = C1CommandStack.CurrentStack.RootBar;
				IBarInternal top = C1CommandStack.CurrentStack.Top;
				// primary means the top bar is the active main menu, so its key events are raised.
				// parked means the top bar holds keyboard focus. liveLink means the current link
				// hosts a control with input focus, and several keys are left to that control.
				if( mainMenu != null && top == mainMenu)
					primary = true;
				bool parked = top.BarAddIn.BarIsParked;
				bool liveLink = top.BarAddIn.CurrentLinkHasInputFocus;
				bool acceptsEnter = false;
				// acceptsEnter means the hosted control wants Enter, so Enter is not used for link
				// navigation.
				if( liveLink)
					acceptsEnter = (top.BarAddIn.CurrentCL.Command as C1CommandControl).AcceptsReturn;

				switch(m.Msg)
				{
					case WM_SYSKEYDOWN:
					{
						if (primary)
						{
							PreviewKeyDownEventArgs prevARGs = new PreviewKeyDownEventArgs((Keys)(int)m.WParam);
							mainMenu.RaisePreviewKeyDown(prevARGs);
						}
						_isF10 = false;
						int wParam = (int)m.WParam;
						// Alt pops down all bars unless a hosted control has focus. _isF10 stays
						// false, so the key-up that follows, now seen with an empty stack, does
						// not reopen the menu.
						if (wParam == (int)Keys.Menu)
						{
							if(liveLink)
								break;
							BarAddIn.PopDownAll(true);
						}
						else if (wParam == (int)Keys.F10)
						{
							bool shift;
							bool control2;
							bool alt;
							GetKeyState(out alt, out control2, out shift);
							// F10 with a modifier runs a shortcut only when a single bar is open,
							// plain F10 pops down all bars, and F10 is consumed either way.
							if(shift | control2 | alt)
							{
								if (C1CommandStack.CurrentStack.Count == 1)
									NavigateControlKeys(m);
							}
							else
								BarAddIn.PopDownAll(true);
							handled = true;
						}
						else if(!liveLink)
							handled = top.BarAddIn.NavigateChar(TranslateKeyChar(ref m));
						break;
					}
					case WM_SYSKEYUP:
					{
						// Proceeds only if _isF10 was armed before a bar opened. It pops all bars
						// down and, unless key-up handlers claim the key, selects the main menu's
						// first link.
						if (!_isF10)
							break;
						_isF10 = false;
						BarAddIn.PopDownAll(true);
						IBarInternal bar = mainMenu;
						if (bar != null)
						{
						 KeyEventArgs kea = new KeyEventArgs((Keys)(int)m.WParam);
						 mainMenu.RaiseKeyUp(kea);
						 if (!kea.Handled)
							 bar.BarAddIn.SetCurrentItem((bar.CommandLinks.Count > 0) ? bar.CommandLinks[0] : null);
						}
						handled = true;
						break;
					}

					case WM_KEYDOWN:
					{
						// Both argument objects wrap the raw virtual key. IsInputKey, which
						// preview handlers may set, decides whether KeyDown is raised for the
						// navigation keys below.
						PreviewKeyDownEventArgs prevARGs = new PreviewKeyDownEventArgs((Keys)(int)m.WParam);
						KeyEventArgs kea= new KeyEventArgs((Keys)(int)m.WParam);

						if (primary)
							mainMenu.RaisePreviewKeyDown(prevARGs);
						_isF10 = false;
						bool inputKey  = prevARGs.IsInputKey;

						// While parked, the top bar owns the keyboard: Tab, Escape, Enter, the
						// arrow keys, Home and End drive its navigation and are consumed, except
						// where a focused hosted control keeps the key.
						if( parked)
						{
							switch((int)m.WParam)
							{
								case (int)Keys.Tab:
									if (primary & inputKey)
										mainMenu.RaiseKeyDown(kea);
									if (!kea.Handled)
									{
										// The high bit of GetKeyState is set while Shift is held,
										// which selects backward tab order.
										if ((Win32.GetKeyState((int)Keys.ShiftKey) & 0x8000) == 0)
											top.BarAddIn.NavigateKeyTab();
										else
											top.BarAddIn.NavigateKeyShiftTab();
									}
									handled = true;
									break;

								case (int)Keys.Escape:
									if (primary & inputKey)
										mainMenu.RaiseKeyDown(kea);
									if (!kea.Handled)
										rootBar.BarAddIn.PopDownOne(true);
									handled = true;
									break;

								case (int)Keys.Enter:
									// A focused hosted control that accepts Return keeps Enter: no
									// event is raised and the message is dispatched.
									if (liveLink && acceptsEnter)
										break;

									if (primary & inputKey)
										mainMenu.RaiseKeyDown(kea);
									if (!kea.Handled)
										top.BarAddIn.NavigateKeyEnter();
									handled = true;
									break;

								case (int)Keys.LWin:
								case (int)Keys.RWin:
									// Windows keys pop down all bars but are not consumed, so the
									// system still receives them.
									if (primary & inputKey)
										mainMenu.RaiseKeyDown(kea);
									if (!kea.Handled)
										BarAddIn.PopDownAll(true);
									break;

								case (int)Keys.Right:
									if (primary & inputKey)
										mainMenu.RaiseKeyDown(kea);
									// KeyDown is raised before the liveLink check, so handlers see
									// arrow keys even when a hosted control keeps them and the
									// message is dispatched.
									if (liveLink)
										break;
									if (!kea.Handled)
										top.BarAddIn.NavigateKeyRight();
									handled = true;
									break;

								case (int)Keys.Left:
									if (primary & inputKey)
										mainMenu.RaiseKeyDown(kea);
									if (liveLink)
										break;
									if (!kea.Handled)
										top.BarAddIn.NavigateKeyLeft();
									handled = true;
									break;

								case (int)Keys.Down:
									if (primary & inputKey)
										mainMenu.RaiseKeyDown(kea);
									if (liveLink)
										break;
									if (!kea.Handled)
										top.BarAddIn.NavigateKeyDown();
									handled = true;
									break;

								case (int)Keys.Up:
									if (primary & inputKey)
										mainMenu.RaiseKeyDown(kea);
									if (liveLink)
										break;
									if (!kea.Handled)
										top.BarAddIn.NavigateKeyUp();
									handled = true;
									break;

								case (int)Keys.Home:
									if (primary & inputKey)
										mainMenu.RaiseKeyDown(kea);
									if (liveLink)
										break;
									if (!kea.Handled)
										top.BarAddIn.NavigateKeyHome();
									handled = true;
									break;

								case (int)Keys.End:
									if (primary & inputKey)
										mainMenu.RaiseKeyDown(kea);
									if (liveLink)
										break;
									if (!kea.Handled)
										top.BarAddIn.NavigateKeyEnd();
									handled = true;
									break;

								default:
									// For other keys, KeyDown is raised regardless of IsInputKey.
									// Without a focused hosted control, the key is tried as an
									// access character and always consumed; with one, it is
									// consumed only if a handler or a command shortcut takes it.
									if (primary)
										mainMenu.RaiseKeyDown(kea);
									if(!liveLink)
									{
										if (!kea.Handled)
											top.BarAddIn.NavigateChar(TranslateKeyChar(ref m));
										handled = true;
									}
									else
									{
										if (!kea.Handled)
											handled = NavigateControlKeys(m);
										else
											handled = true;
									}
									break;
							}
						}
						else
						{
							// When the bar is not parked, keys go only to KeyDown handlers and
							// command shortcuts.
							if (primary)
								mainMenu.RaiseKeyDown(kea);
							if (!kea.Handled)
								handled = NavigateControlKeys(m);
							else
								handled = true;
						}

						break;
					}

					case WM_KEYUP:
					{
						_isF10 = false;
						KeyEventArgs keyEventArgs = new KeyEventArgs((Keys)(int)m.WParam);
						if (primary)
							mainMenu.RaiseKeyUp(keyEventArgs);
						if (!keyEventArgs.Handled)
							handled = parked & !liveLink;
						else
							handled = true;
						break;
					}

					case WM_LBUTTONDOWN:
					{
						// A click while a hosted control has focus does not pop bars down at once.
						// The stack timestamp is saved, and TimerPopupWithDelay pops everything
						// down 100 ms later only if the stack hasn't changed and focus has left
						// the hosted control.
						if (liveLink && !BarAddIn.IsCustomizerOpen)
						{
							_tsLastMouseMove = C1CommandStack.CurrentStack.LastTimestamp;
							_timerPopupWithDelay.Start();
							break;
						}
						var controlLine = FindControlLine(Cursor.Position);
						// A click outside every open or docked bar pops all bars down, and the
						// click itself is still dispatched.
						if(controlLine == null)
						{
							BarAddIn.PopDownAll(false);
							break;
						}

						// Outside the customizer, clicks on a bar are left to the bar's own mouse
						// handling.
						if(!BarAddIn.IsCustomizerOpen)
                            break;

						var toolBar = controlLine.BarAddIn;
						Point curPoint = toolBar.ScreenPointToClient(Cursor.Position.X, Cursor.Position.Y);
						MouseEventArgs mea = new MouseEventArgs(MouseButtons.Left, 1, curPoint.X, curPoint.Y, 0);
						controlLine.BarAddIn.OnMouseDown(mea);
						handled = true;
						break;
					}
                    
					case WM_RBUTTONDOWN:
					{
                        bool popDown = true;
                        // A right-click on a link whose command has its own context menu keeps the
                        // bars open so that menu can show; otherwise all bars pop down first.
                        var link = FindControlLine(Cursor.Position)?.BarAddIn.CommandLinkAtScreenPoint(Cursor.Position);
                        if (link != null && link.Command.C1ContextMenu != null)
                            popDown = false;

                        if (popDown)
							BarAddIn.PopDownAll(false);

						_controlMouseDown = Control.FromHandle(m.HWnd);
						_timerTrackMouse.Start();
                        break;
					}
					// A middle-button or non-client press pops down all bars without consuming the
					// click.
					case WM_MBUTTONDOWN:
					case WM_NCLBUTTONDOWN:
					case WM_NCRBUTTONDOWN:
					case WM_NCMBUTTONDOWN:
						BarAddIn.PopDownAll(false);
						break;

					// Context-menu requests are swallowed while a bar is open.
					case WM_CONTEXTMENU:
						handled = true;
						break;

					case WM_THEMECHANGED:
					case 0x031B:
						C1CommandHolder.ReleaseHoldersOnThemeChange();
						handled = false;
						break;
					}
				}
			}

			return handled;
		}

		/// <summary>
		/// Offers the point to the holder of the control's form, then to each holder reached
		/// through MDI parents, and stops at the first that shows a context menu.
		/// </summary>
		private static bool HandleMouseUp(Control control, Point p)
		{
			for(C1CommandHolder ch = FindCommandHolder(control); ch != null; ch = GetOwnerCommandHolder(ch))
				if(ch.ShowContextMenuFor(control, p))
					return true;
			return false;
		}

		/// <summary>
		/// Searches open bars from the top of the stack down, so the most recently opened bar wins
		/// where bars overlap, then the controls in the active form's dock stack; returns null when
		/// no bar contains the screen point.
		/// </summary>
		private static IBarInternal FindControlLine(Point p)
		{
			var stack = C1CommandStack.CurrentStack;
			for(int i = stack.Count-1; i >= 0; --i)
			{
				var b = stack[i];
				if(b.ContainsScreenPoint(p))
					return b;
			}
			var sl = new C1Stack();
			sl.AddRange(C1CommandDock.GetFormDockStack(Form.ActiveForm));
			foreach(Control c in sl)
			{
				if(c is IBarInternal && ((IBarInternal)c).ContainsScreenPoint(p))
					return (IBarInternal)c;
			}
			return null;
		}

		/// <summary>
		/// Walks from the primary holder through MDI-parent holders and returns the first visible
		/// main menu; hidden main menus are skipped.
		/// </summary>
		private static C1MainMenu FindActiveMainMenu()
		{
			for (C1CommandHolder ch = FindCommandHolderPrimary(); ch != null; ch = GetOwnerCommandHolder(ch))
			{
				if (ch.MainMenu != null && ch.MainMenu.Visible)
				{
					return ch.MainMenu;
				}
			}
			return null;
		}

		/// <summary>
		/// Starts from the control's form, or the active form if no control is given, then switches
		/// to its active MDI child, and to its owner if the form is a floating dock form. With no
		/// form, it falls back to the active holder, then to the focused holder. If the form and
		/// its MDI parents have no holder, a non-modal form retries below.
		/// </summary>
		private static C1CommandHolder FindCommandHolder(Control control = null)
		{
			// Find active C1CommandHolder
			Form form = Form.ActiveForm;
            if (control != null)
				form = control.FindForm();

			if (form != null && form.ActiveMdiChild != null)
				form = form.ActiveMdiChild;

			if (form is FloatingDockForm)
				form = form.Owner;

			if (form == null)
			{
				if (C1CommandHolder.ActiveHolder != null)
					return C1CommandHolder.ActiveHolder;
				return C1CommandHolder.GetFocusedHolder();
			}
				

			C1CommandHolder ch = FindCommandHolder(form);

			if (ch == null && !form.Modal)
			{
				// form.Owner is a Form, so this binds to the Form overload and checks only that
				// owner and its MDI parents; the Parent branch calls the Control overload and
				// repeats the full search from there.
				if (form.Owner != null)
					return FindCommandHolder(form.Owner);
				else if (!form.IsMdiChild && ((Control)form).Parent != null)
					return FindCommandHolder(((Control)form).Parent);
			}
			return ch;
		}

		/// <summary>
		/// Checks the form, then each MDI parent upward, and returns the first holder found or
		/// null.
		/// </summary>
		private static C1CommandHolder FindCommandHolder(Form form)
		{
			C1CommandHolder ch = null;
			if (form != null)
				ch = C1CommandHolder.CommandHolderByForm(form);
			if (ch != null)
				return ch;

			while (form != null)
			{
				form = form.MdiParent;
				if (form != null)
				{
					ch = C1CommandHolder.CommandHolderByForm(form);
					if (ch != null)
						return ch;
				}
			}
			return ch;
		}

		/// <summary>
		/// Picks the holder whose main menu takes keyboard input. An MDI child's own holder is used
		/// only when its main menu can't merge and the child contains focus; otherwise the nearest
		/// MDI parent's holder is used. Other non-modal forms without a holder climb their owners,
		/// and modal forms never borrow another form's holder.
		/// </summary>
		private static C1CommandHolder FindCommandHolderPrimary()
		{
			// find the last active C1CommandHolder
			Form form = Form.ActiveForm;
			if (form != null && form.ActiveMdiChild != null)
                form = form.ActiveMdiChild;
			
			if (form == null)
				return C1CommandHolder.ActiveHolder;
			C1CommandHolder ch = C1CommandHolder.CommandHolderByForm(form);
            if (form.IsMdiChild)
            {
				if (ch != null && ch.MainMenu != null && !ch.MainMenu.CanMerge && ((Control)form).ContainsFocus)
					return ch;
				while (form != null)
				{
					form = form.MdiParent;
					if (form != null)
					{
						ch = C1CommandHolder.CommandHolderByForm(form);
						if (ch != null)
							return ch;
					}
				}
				return null;
			}
			while (ch == null && !form.Modal)
			{
				form = form.Owner;
				if (form == null)
					return ch;
				ch = C1CommandHolder.CommandHolderByForm(form);
			}
			return ch;
		}

		/// <summary>
		/// Returns the holder of the nearest MDI parent above the holder's owner form, or null;
		/// callers loop on it to climb MDI levels. Only MDI parents are followed, never owners.
		/// </summary>
		private static C1CommandHolder GetOwnerCommandHolder(C1CommandHolder ch)
		{
			Form form = ch.Owner as Form;
			while (form != null)
			{
				form = form.MdiParent;
				if (form != null)
				{
					ch = C1CommandHolder.CommandHolderByForm(form);
					if (ch != null)
						return ch;
				}
			}
			return null;
		}

		/// <summary>
		/// A set high bit means the key was down as of the message being processed, per
		/// GetKeyState's documented behavior.
		/// </summary>
		private static void GetKeyState(out bool alt, out bool control, out bool shift)
		{
			alt = (Win32.GetKeyState((int)Keys.Menu) & 0x8000) != 0;
			control = (Win32.GetKeyState((int)Keys.ControlKey) & 0x8000) != 0;
			shift = (Win32.GetKeyState((int)Keys.ShiftKey) & 0x8000) != 0;
		}

		/// <summary>
		/// Builds a Shortcut from the key and the current modifiers, then returns the first command
		/// bound to it, searching the active holder and then MDI-parent holders; keys that form no
		/// Shortcut give null.
		/// </summary>
		private static C1Command FindCommand(Message m)
		{
			bool alt;
			bool control;
			bool shift;
			GetKeyState(out alt, out control, out shift);

			Shortcut sc = ShortcutHelper.ToShortcut((int)m.WParam, alt, control, shift);
			if(sc == Shortcut.None)
				return null;
			for(C1CommandHolder ch = FindCommandHolder(); ch != null; ch = GetOwnerCommandHolder(ch))
			{
				C1Command command = ch.FindCommand(sc);
				if(command != null)
					return command;
			}
			return null;
		}

		private static bool NavigateControlKeys(Message m)
		{
			return NavigateControlKeys(FindCommand(m));
		}
		/// <summary>
		/// A found command is invoked as a shortcut click and the key counts as handled; null
		/// returns false.
		/// </summary>
		private static bool NavigateControlKeys(C1Command command)
		{
			if(command != null)
			{
                command.Invoke(new ClickEventArgs(ClickSourceEnum.Shortcut, null, null));
				return true;
			}
			return false;
		}

		/// <summary>
		/// Gets the point below the caret in a TextBox,
		/// or the center of the control otherwise.
		/// </summary>
		/// <param name="control">The control.</param>
		/// <returns>The point in client coordinates of the control.</returns>
		/// <remarks>
		/// if no caret can be found, because no textbox support is present, we use an auto location,
		/// which means center of the control
		///</remarks>
		private static Point FindCenter(Control control)
		{
			Point test;
			if (control is TextBoxBase)
			{
				TextBoxBase tb = control as TextBoxBase;

				int current = tb.SelectionStart;
				// EM_POSFROMCHAR returns the caret character's client position packed like an
				// LParam; a result of -1 unpacks to (-1,-1), and that negative Y falls back to the
				// center. The font height is added so the menu opens below the caret line.
				test = PointFromLParam(Win32.SendMessage(tb.Handle, EM_POSFROMCHAR, current, 0));
				if (test.Y >= 0)
					test.Y += FindHeightFromFont(tb);
				else
					test = new Point(control.Width / 2, control.Height / 2);
			}
			else
			{
				test = new Point(control.Width / 2, control.Height / 2);
			}

			return test;
		}
		/// <summary>
		/// Gets the height of the font used in the control.
		/// </summary>
		/// <param name="control">The control.</param>
		/// <returns>The font height, or 0 if no font can be found.</returns>
		private static int FindHeightFromFont(Control control)
		{
			// Finds the font by reflection, preferring a SelectionFont property, as RichTextBox
			// has, over Font.
			System.Type type = control.GetType();
			System.Reflection.PropertyInfo prop = type.GetProperty("SelectionFont");
			if (prop == null) prop = type.GetProperty("Font");

			if (prop == null)
				return 0;

			Font font = prop.GetValue(control, null) as Font;
			if (font == null)
				return 0;

			return font.Height;
		}

		/// <summary>
		/// Gets the point encoded in an L-Param value.
		/// </summary>
		/// <param name="value">The L-Param value.</param>
		/// <returns>The point with signed coordinates.</returns>
		static internal Point PointFromLParam(IntPtr value)
		{
			// The low 16 bits give X and the high 16 give Y, each sign-extended through short so
			// that points left of or above the origin stay negative; for example 0xFFFF0010 gives
			// (16, -1).
			return new Point((int)(short)((uint)value & 0xffff), (int)(short)((uint)value >> 16));
		}
		#endregion

		#region Internal/Public Properties

		/// <summary>
		/// Indicates whether the navigation through the menu via keyboard interface is disabled.
		/// </summary>
		public static bool NoMenuNavigation
		{
			get { return _noMenuNavigation; }
			set { _noMenuNavigation = value; }
		}
		#endregion
	}
}
