/*
 * Handles the C1DockingTab's child-control hooks, tooltip copying between controls, cleanup of
 * docking tabs after a layout restore, mnemonic activation, floating of pages, tab row lookup and
 * row swapping, hot tracking of the close, list and scroll buttons, and theme application. Adding
 * or removing children goes through the TabPages hooks, which run both before and after the base
 * collection call. Hot tracking keeps per-button flags in sync with the tooltip popup. Theme state
 * lives in _themeProxy, _useThemes, _themeRenderer and _themedFont. ThemeChanged and CopyThemeFrom
 * set these fields, and ReleaseTheme clears them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Security.Permissions;
using System.Windows.Forms;
using C1.Win.Command.Docking.Drawing;
using C1.Win.Command.Docking.Style;
using C1.Win.Command.Localization;
using C1.Win.Themes;
using C1.Win.Themes.Shared;

namespace C1.Win.Command
{
	/// <summary>
	/// Represents a tab control that provides overlaying pages accessible via tabs.
	/// </summary>
	public partial class C1DockingTab : Control, ISupportInitialize, IC1StyledControl,
		DockingTabHost, ITabPageHost, IDockingTab, ITabScrollButtons, IFontOwner, IAutoHideHost, C1.Win.SuperTooltip.ISupportSuperTooltip, C1.Win.Themes.Shared.IC1ThemeControl, IDockingTabSettings
	{
		/// <summary>
		/// Control collection that calls the owner's TabPages hooks on both sides of each base Add
		/// and Remove, passing the owner's _slideParenting flag each time.
		/// </summary>
		private class DockingTabControlCollection : ControlCollection
		{
			private readonly C1DockingTab ownerTab;

			public DockingTabControlCollection(C1DockingTab owner) : base(owner)
			{
				ownerTab = owner;
			}

			public override void Add(Control value)
			{
				try
				{
					ownerTab.TabPages.m_f(value, ownerTab._slideParenting);
					base.Add(value);
					ownerTab.TabPages.m_g(value, ownerTab._slideParenting);
				}
				catch
				{
					// Any exception from the hooks or the base Add is reported with a message box
					// in design mode. At runtime it is rethrown.
					if (ownerTab.IsDesignMode) MessageBox.Show(Strings.DockingTabInvalidTabPageType);
					else
						throw;
				}
			}

			public override void Remove(Control value)
			{
				// The index is read before base.Remove because the control has no index in the
				// collection afterwards. Both hooks receive this same value.
				int num = base.IndexOf(value);
				ownerTab.TabPages.m_h(value, num, ownerTab._slideParenting);
				base.Remove(value);
				ownerTab.TabPages.m_i(value, num, ownerTab._slideParenting);
			}
		}

		/// <summary>
		/// Range of indices into _pages for one row of tabs. GetTabRowCol treats both ends as
		/// inclusive.
		/// </summary>
		private class RowRange
		{
			public readonly int endIndex;

			public readonly int startIndex;

			public RowRange(int start, int end)
			{
				startIndex = start;
				endIndex = end;
			}
		}

		/// <summary>
		/// Copies tooltip text from one control to another. It finds tooltip components through the
		/// handlers they attached to the source control's events.
		/// </summary>
		private class TabRegistry
		{
			private class ToolTipEventHolder
			{
				private Delegate handler;

				private EventDescriptor eventDescriptor;

				public Delegate Handler
				{
					get
					{
						return handler;
					}
					set
					{
						handler = value;
					}
				}

				/// <summary>
				/// Includes non-public and static members so that the protected Events property and
				/// the static event key fields can be found.
				/// </summary>
				private static BindingFlags EventBindingFlags => BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

				internal ToolTipEventHolder(EventDescriptor descriptor, Delegate eventHandler)
				{
					eventDescriptor = descriptor;
					handler = eventHandler;
				}

				/// <summary>
				/// Recurses up the base types until a get_Events method is found. Returns null if
				/// no type in the chain declares one.
				/// </summary>
				private static MethodInfo FindEventsGetter(Type type)
				{
					MethodInfo methodInfo = type.GetMethod("get_Events", EventBindingFlags);
					if (methodInfo == null & (type.BaseType != null))
						methodInfo = FindEventsGetter(type.BaseType);
					return methodInfo;
				}

				private static EventHandlerList GetEventHandlerList(object component)
				{
					MethodInfo methodInfo = FindEventsGetter(component.GetType());
					if (methodInfo == null)
						return null;
					// Invokes the Events getter to obtain the component's EventHandlerList.
					return (EventHandlerList)methodInfo.Invoke(component, new object[0]);
				}

				private static FieldInfo FindEventField(Type type, string eventName)
				{
					// Looks for a key field named "Event" plus the event name, for example
					// "EventMouseEnter" for MouseEnter. Base types are searched recursively when
					// it is not found.
					FieldInfo field = type.GetField("Event" + eventName, EventBindingFlags);
					if (field == null & (type.BaseType != null))
						field = FindEventField(type.BaseType, eventName);
					return field;
				}

				private static object GetEventFieldValue(object component, string eventName)
				{
					FieldInfo fieldInfo = FindEventField(component.GetType(), eventName);
					if (fieldInfo == null)
						return null;
					return fieldInfo.GetValue(component);
				}

				public static ToolTipEventHolder FindHandler(object component, EventDescriptor descriptor)
				{
					EventHandlerList eventHandlerList = GetEventHandlerList(component);
					if (eventHandlerList == null)
						return null;
					object obj = GetEventFieldValue(component, descriptor.Name);
					if (obj == null)
						return null;
					// The field's value is the key into the EventHandlerList. Indexing with it
					// yields the combined delegate, or null when nothing is subscribed.
					Delegate @delegate = eventHandlerList[obj];
					if (@delegate == null)
						return null;
					return new ToolTipEventHolder(descriptor, @delegate);
				}
			}

			private static MethodInfo FindToolTipMethod(Component component, string name, System.Type[] types)
			{
				return component.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public, null, types, null);
			}

			private static string GetToolTipText(Component component, MethodInfo method, Control control)
			{
				return (string)method.Invoke(component, new object[1] { control });
			}

			private static void SetToolTipText(Component component, MethodInfo method, Control control, string text)
			{
				method.Invoke(component, new object[2] { control, text });
			}

			/// <summary>
			/// For the HandleCreated and MouseEnter events of source, takes each subscribed
			/// handler's Target. If that object has public GetToolTip(Control) and
			/// SetToolTip(Control, string) methods, the text read for source is written for target.
			/// A component found through both events has its text set twice.
			/// </summary>
			internal static void CopyToolTip(Control source, Control target)
			{
				EventDescriptorCollection events = TypeDescriptor.GetEvents(source);
				foreach (EventDescriptor item in events)
				{
					if (!(item.DisplayName == "HandleCreated") && !(item.DisplayName == "MouseEnter"))
						continue;
					ToolTipEventHolder holder = ToolTipEventHolder.FindHandler(source, item);
					if (holder == null)
						continue;
					// A static handler has a null Target and is skipped; a non-Component target
					// is skipped as well.
					Component component = holder.Handler.Target as Component;
					// For a combined delegate, Target is the target of the last handler only.
					if (component == null)
						continue;
					MethodInfo methodInfo = FindToolTipMethod(component, "SetToolTip", new System.Type[2]
					{
						typeof(Control),
						typeof(string)
					});
					MethodInfo methodInfo2 = FindToolTipMethod(component, "GetToolTip", new System.Type[1] { typeof(Control) });
					// Both methods must exist. Otherwise this event is skipped.
					if (!(methodInfo == null) && !(methodInfo2 == null))
					{
						string toolTip = GetToolTipText(component, methodInfo2, source);
						SetToolTipText(component, methodInfo, target, toolTip);
					}
				}
			}
		}

		internal int LastVisibleTabIndex => _lastVisible;

		/// <summary>
		/// Recursively sets IsRestoredFromXml to false on every C1DockingTab under parent. It does
		/// not descend into MdiClient or into the docking tabs themselves.
		/// </summary>
		private static void ClearSkipAutoHide(Control parent)
		{
			foreach (Control controls in parent.Controls)
			{
				if (controls is C1DockingTab)
				{
					((C1DockingTab)controls).IsRestoredFromXml = false;
				}
				else if (!(controls is MdiClient) && controls.Controls.Count > 0)
				{
					ClearSkipAutoHide(controls);
				}
			}
			// For a form, owned FloatingDockForms holding exactly one control are reset too. That
			// control is cast directly to C1DockingTab.
			if (!(parent is Form))
				return;
			Form[] ownedForms = ((Form)parent).OwnedForms;
			foreach (Form form in ownedForms)
			{
				if (form is FloatingDockForm && form.Controls.Count == 1)
				{
					((C1DockingTab)form.Controls[0]).IsRestoredFromXml = false;
				}
			}
		}

		/// <summary>
		/// Walks backwards because Dispose removes a control from parent.Controls, and a forward
		/// index would then skip the next control.
		/// </summary>
		private static void DisposeUnusedTabs(Control parent)
		{
			for (int num = parent.Controls.Count - 1; num >= 0; num--)
			{
				Control control = parent.Controls[num];
				if (control is C1DockingTab && ((C1DockingTab)control).Parent is C1CommandDock)
				{
					C1DockingTab c1DockingTab = (C1DockingTab)control;
					// A tab docked in a C1CommandDock that was not restored and is included in the
					// layout is disposed when DisposeOnClose is set. Otherwise it is hidden.
					// Hidden, restored and excluded tabs all have their unlocked pages closed.
					if (!c1DockingTab.IsRestoredFromXml && IsLayoutIncluded(c1DockingTab))
					{
						if (c1DockingTab.DisposeOnClose)
						{
							c1DockingTab.Dispose();
							continue;
						}
						c1DockingTab.Visible = false;
						c1DockingTab.CloseUnlockedPages();
					}
					else
					{
						c1DockingTab.CloseUnlockedPages();
					}
				}
				else if (!(control is MdiClient) && control.Controls.Count > 0 && IsLayoutIncluded(control))
				{
					DisposeUnusedTabs(control);
				}
			}
			if (!(parent is Form))
				return;
			// Owned floating forms are also visited backwards, since disposing one changes the
			// owned set.
			for (int num2 = ((Form)parent).OwnedForms.Length - 1; num2 >= 0; num2--)
			{
				Form form = ((Form)parent).OwnedForms[num2];
				if (!(form is FloatingDockForm))
					continue;
				if (form.Controls.Count == 0)
				{
					// An empty floating form is disposed.
					form.Dispose();
					continue;
				}
				C1DockingTab c1DockingTab2 = form.Controls[0] as C1DockingTab;
				if (c1DockingTab2 == null)
				{
					// A floating form whose first control is not a C1DockingTab throws.
					throw new InvalidOperationException();
				}
				// The floating tab and its form are disposed only when the tab was not restored,
				// has DisposeOnClose set and is included in the layout.
				if (!c1DockingTab2.IsRestoredFromXml && c1DockingTab2.DisposeOnClose && IsLayoutIncluded(c1DockingTab2))
				{
					c1DockingTab2.Dispose();
					form.Dispose();
				}
			}
		}

		/// <summary>
		/// Searches the active form for docking tabs. For a floating dock or bar form, the owner is
		/// searched instead. The first tab that selects a page for the mnemonic receives focus, and
		/// so does its selected page, and true is returned. It returns false when there is no
		/// active form or no tab matches.
		/// </summary>
		internal static bool ActivateTabByMnemonic(char mnemonic)
		{
			Form form = Form.ActiveForm;
			if (form is FloatingDockForm || form is FloatingBarForm)
			{
				form = form.Owner;
			}
			if (form != null)
			{
				C1Stack c1Stack = C1CommandDock.FindDockDescendants(form, typeof(C1DockingTab), null);
				if (c1Stack.Count > 0)
				{
					foreach (C1DockingTab item in c1Stack)
					{
						if (item.SelectTabByMnemonic(mnemonic))
						{
							item.Focus();
							item.SelectedTab.Focus();
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Floats the specified tab page.
		/// </summary>
		/// <param name="tabPage">
		/// <see cref="T:C1.Win.Command.C1DockingTabPage" /> object that indicates which tab page
		/// should be floated.
		/// </param>
		public void Float(C1DockingTabPage tabPage)
		{
			// Places the floating window at a point 10 pixels right and down from the page's
			// client origin, converted to screen coordinates.
			Point position = tabPage.PointToScreen(new Point(10, 10));
			Float(tabPage, position);
		}

		/// <summary>
		/// Floats the specified tab page.
		/// </summary>
		/// <param name="tabPage">A <see cref="T:C1.Win.Command.C1DockingTabPage" /> that indicates which tab page
		/// should be floated.</param>
		/// <param name="position">The position on the screen where the floating window should be displayed.</param>
		public void Float(C1DockingTabPage tabPage, Point position)
		{
			if (tabPage == null) return;
			// Returns without action for a null or unparented page, or when the parent's p_aq is
			// null. The parent is cast to DockingTabHost, so it must implement that interface.
			if (tabPage.Parent == null || ((DockingTabHost)tabPage.Parent).p_aq == null)
				return;
			C1CommandDock commandDock = ((DockingTabHost)tabPage.Parent).p_aq;
			// A page of this tab is floated only if the Floating event handlers allow it. The page
			// is removed, its floating form is shown without activation, and FloatingWindowCreated
			// is raised on the command dock.
			if (TabPages.Contains(tabPage))
			{
				FloatingEventArgs floatingEventArgs = new FloatingEventArgs(null, tabPage);
				if (DockTabInfo.ForControl(this).RaiseFloating(floatingEventArgs))
				{
					TabPages.Remove(tabPage);
					FloatingDockForm floatingForm = new FloatingDockForm(FloatPage(tabPage), position, commandDock, false, default(Size), this);
					floatingForm.ApplyFloatingArgs(floatingEventArgs);
					floatingForm.ShowNoActivate();
					DockTabInfo.ForControl(commandDock).RaiseFloatingWindowCreated(new FloatingWindowCreatedEventArgs(floatingForm));
				}
			}
			else if (Floating && base.Parent is FloatingDockForm)
			{
				FloatingDockForm parentForm = (FloatingDockForm)base.Parent;
				parentForm.Location = position;
				if (!parentForm.Visible)
				{
					parentForm.ShowNoActivate();
				}
			}
		}

		/// <summary>
		/// Floats the specified tab page.
		/// </summary>
		/// <param name="tabPage">A <see cref="T:C1.Win.Command.C1DockingTabPage" /> that indicates which tab page
		/// should be floated.</param>
		/// <param name="x">The x-coordinate of the position on the screen where the floating window should be displayed.</param>
		/// <param name="y">The y-coordinate of the position on the screen where the floating window should be displayed.</param>
		public void Float(C1DockingTabPage tabPage, int x, int y)
		{
			Float(tabPage, new Point(x, y));
		}

		/// <summary>
		/// This method provides access to tab row and col.
		/// </summary>
		/// <param name="tabIdx">The tab position.</param>
		/// <param name="row">Found row.</param>
		/// <param name="col">Found col.</param>
		public void GetTabRowCol(int tabIdx, out int row, out int col)
		{
			// Both outputs stay -1 when there are no rows, the index is outside _pages, or no row
			// range contains it.
			row = (col = -1);
			if (_rows.Count == 0 || tabIdx < 0 || tabIdx >= _pages.Count)
			{
				return;
			}
			// When _locked is false, every tab counts as row 0, with col equal to the index.
			if (!_locked)
			{
				row = 0;
				col = tabIdx;
				return;
			}
			// Example: rows [0..3] and [4..6] with tabIdx 5 give row 1 and col 5 - 4 = 1.
			for (int i = 0; i < _rows.Count; i++)
			{
				RowRange range = _rows[i];
				if (tabIdx >= range.startIndex && tabIdx <= range.endIndex)
				{
					row = i;
					col = tabIdx - range.startIndex;
					break;
				}
			}
		}

		/// <summary>
		/// Swaps row (1-based) with the target row. The target is _rowCount, or row 1 for Right and
		/// Bottom alignment. Only each page's TabRectangle coordinate across rows (X when _vert,
		/// otherwise Y) and its Row are exchanged, and the _rows entries are left unchanged.
		/// Example: Top alignment with 3 rows and row 1 gives row 1's tabs row 3's Y, and row 3's
		/// tabs row 1's Y.
		/// </summary>
		private void SwapTabRows(int row)
		{
			if (_pages.Count != 0)
			{
				int num = _rowCount;
				if (_alignment == TabAlignment.Right || _alignment == TabAlignment.Bottom)
				{
					num = 1;
				}
				if (row != num)
				{
					RowRange sourceRow = _rows[row - 1];
					if (sourceRow == null)
					{
						throw new InvalidOperationException();
					}
					int num2 = sourceRow.startIndex;
					int num3 = sourceRow.endIndex;
					// Both rows' coordinates are read from their first tabs before either loop
					// writes, because the loops overwrite those very rectangles.
					int val = (_vert ? _pages[num2].TabRectangle.X : _pages[num2].TabRectangle.Y);
					RowRange targetRow = _rows[num - 1];
					if (targetRow == null)
					{
						throw new InvalidOperationException();
					}
					int num5 = targetRow.startIndex;
					int num6 = targetRow.endIndex;
					int num4 = (_vert ? _pages[num5].TabRectangle.X : _pages[num5].TabRectangle.Y);
					for (int i = num2; i <= num3; i++)
					{
						Rectangle rect = _pages[i].TabRectangle;
						if (_vert)
						{
							rect.X = num4;
						}
						else
						{
							rect.Y = num4;
						}
						_pages[i].TabRectangle = rect;
						_pages[i].Row = num;
					}
					for (int k = num5; k <= num6; k++)
					{
						Rectangle rect2 = _pages[k].TabRectangle;
						if (_vert)
						{
							rect2.X = val;
						}
						else
						{
							rect2.Y = val;
						}
						_pages[k].TabRectangle = rect2;
						_pages[k].Row = row;
					}
				}
				return;
			}
		}

		/// <summary>
		/// Occurs when the ShowToolTips property is changed.
		/// </summary>
		[C1Description("C1DockingTab.ShowToolTipsChanged", "Occurs when the ShowToolTips property is changed.")]
		public event EventHandler ShowToolTipsChanged;

		/// <summary>
		/// This method raises the ShowToolTipsChanged event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected virtual void OnShowToolTipsChanged(EventArgs e)
		{
			// ShowToolTipsChanged is raised only when a handler is attached.
			if (this.ShowToolTipsChanged != null)
			{
				this.ShowToolTipsChanged(this, e);
			}
		}

		/// <summary>
		/// For each button area, recomputes whether the point is over it. Only when that state
		/// changes is the area repainted and, on entering, its tooltip shown.
		/// </summary>
		private void UpdateHotTracking(int x, int y)
		{
			if (!_closeRect.IsEmpty)
			{
				bool flag = _closeRect.Contains(x, y);
				if (flag != _hotClose)
				{
					_hotClose = flag;
					Invalidate(_closeRect);
					if (_hotClose)
					{
						string text2 = GetUIString(UIStringsEnum.DockingTabCloseTooltip);
						TooltipPopup.ShowFor(this, _closeRect, text2);
					}
				}
			}
			if (!_listRect.IsEmpty)
			{
				bool flag2 = _listRect.Contains(x, y);
				if (flag2 != _hotList)
				{
					_hotList = flag2;
					Invalidate(_listRect);
					if (_hotList)
					{
						string text3 = GetUIString(UIStringsEnum.DockingTabListTooltip);
						TooltipPopup.ShowFor(this, _listRect, text3);
					}
				}
			}
			if (_scrollActive)
			{
				bool flag3 = _leftArrowRect.Contains(x, y);
				if (flag3)
				{
					// A scroll arrow counts as hot only if scrolling is possible that way. In
					// right-to-left layout the left arrow scrolls right, and the right arrow
					// scrolls left.
					flag3 = (IsRightToLeftLayout ? CanScrollRight() : CanScrollLeft());
				}
				if (flag3 != _hotLeftArrow)
				{
					_hotLeftArrow = flag3;
					Invalidate(_leftArrowRect);
					if (_hotLeftArrow)
					{
						string text4 = GetUIString(UIStringsEnum.DockingTabScrollPrevTooltip);
						TooltipPopup.ShowFor(this, _leftArrowRect, text4);
					}
				}
				bool flag4 = _rightArrowRect.Contains(x, y);
				if (flag4)
				{
					flag4 = (IsRightToLeftLayout ? CanScrollLeft() : CanScrollRight());
				}
				if (flag4 != _hotRightArrow)
				{
					_hotRightArrow = flag4;
					Invalidate(_rightArrowRect);
					if (_hotRightArrow)
					{
						string text5 = GetUIString(UIStringsEnum.DockingTabScrollNextTooltip);
						TooltipPopup.ShowFor(this, _rightArrowRect, text5);
					}
				}
			}
			// Hides the popup whenever no button is hot. This also runs when the popup is already
			// hidden.
			if (!_hotClose && !_hotRightArrow && !_hotLeftArrow && !_hotList)
			{
				TooltipPopup.HideFor(this);
			}
		}

		/// <summary>
		/// Clears every hot flag, repaints the button areas that exist, and hides the popup.
		/// </summary>
		private void ResetHotState()
		{
			_hotLeftArrow = false;
			_hotRightArrow = false;
			_hotClose = false;
			_hotList = false;
			if (!_closeRect.IsEmpty)
			{
				Invalidate(_closeRect);
			}
			if (!_listRect.IsEmpty)
			{
				Invalidate(_listRect);
			}
			if (_scrollActive)
			{
				Invalidate(_leftArrowRect);
				Invalidate(_rightArrowRect);
			}
			TooltipPopup.HideFor(this);
		}

		/// <summary>
		/// Gets or sets a value indicating whether the tool tip is shown when the mouse passes over the tab.
		/// </summary>
		[C1Description("C1DockingTab.ShowToolTips", "Gets or sets a value indicating whether the tool tip is shown when the mouse passes over the tab.")]
		[C1Category("Behavior")]
		[DefaultValue(false)]
		public bool ShowToolTips
		{
			get
			{
				return _showToolTips;
			}
			set
			{
				// The event is raised only on an actual change.
				if (value != _showToolTips)
				{
					_showToolTips = value;
					OnShowToolTipsChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// The external instance of C1SuperTooltip class used to display tooltips.
		/// </summary>
		[C1Category("Behavior")]
		[DefaultValue(null)]
		[C1Description("SuperTooltip", "The external instance of C1SuperTooltip class used to display tooltips.")]
		public C1.Win.SuperTooltip.C1SuperTooltipBase SuperTooltip
		{
			get
			{
				return _superTooltip;
			}
			set
			{
				if (_superTooltip != value)
				{
					// The outgoing tooltip is hidden if active so that it does not stay on screen
					// after being replaced.
					if (_superTooltip != null && _superTooltip.Active)
					{
						_superTooltip.Hide();
					}
					_superTooltip = value;
				}
			}
		}

		internal bool UseThemes => _useThemes;

		bool IDockingTabSettings.UseThemes => _useThemes;

		MappedSettings IDockingTabSettings.ThemeProxy => _themeProxy;

		/// <summary>
		/// Called when the value of the property <see cref="P:C1.Win.Themes.C1ThemedControl.Theme" /> has changed.
		/// </summary>
		/// <param name="theme">Theme that requested changing of the control styles.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ThemeChanged(object theme)
		{
			// A null theme releases theme state and creates a fresh renderer and default style. It
			// also restores the focus-cue setting saved when a theme was applied, and returns to
			// rectangular tabs.
			if (theme == null)
			{
				ReleaseTheme();
				_themeRenderer = new TabPageRenderer(this);
				TabsShowFocusCues = _savedShowFocusCues;
				ResetBackColor();
				_style = new DockingTabStyle(this);
				TabShape = TabShape.Rectangle;
			}
			else
			{
				_themeProxy = new MappedSettings(theme);
				// The style loads its values from the mapped theme settings before the renderer
				// and font are rebuilt.
				_style.m_a(_themeProxy);
				_useThemes = true;
				_themeRenderer = new TabPageRenderer(this);
				ApplyThemedFont();
				// A transparent theme back color leaves BackColor as it is.
				if (_style.BackColor != Color.Transparent)
				{
					BackColor = _style.BackColor;
				}
				TabShape = TabShape.Rectangle;
				// Any non-zero tab corner setting switches the tabs to the Rounded shape.
				if (_style.Corners.Tab != 0)
				{
					TabShape = TabShape.Rounded;
				}
				// TabSizeMode is taken from the theme only while it is still at its default value.
				if (TabSizeMode == default(TabSizeModeEnum))
				{
					TabSizeMode = CurrentStyleDescriptor.SizeMode;
				}
				ItemSize = CurrentStyleDescriptor.Size;
				if (CurrentStyleDescriptor.BorderColor[CaptionState.Active] != Color.Empty)
				{
					BorderStyle = BorderStyle.FixedSingle;
				}
				// TabsSpacing is taken from the theme only when it is not marked for
				// serialization, so an explicitly set value stays.
				if (!ShouldSerializeTabsSpacing())
				{
					TabsSpacing = CurrentStyleDescriptor.TabArea.TabsSpacing;
				}
				// The current focus-cue setting is saved before the theme overrides it, so that a
				// later null theme can restore it.
				_savedShowFocusCues = TabsShowFocusCues;
				TabsShowFocusCues = _themeProxy.GetBool("C1Command\\C1DockingTab\\Tabs\\ShowFocusCues", false);
				HotTrack = true;
			}
			((IC1StyledControl)this).RecreateStyleDescriptor();
			// Both branches rebuild the style descriptor first and then repaint the control.
			Invalidate();
		}

		/// <summary>
		/// Only acts when source uses themes. It shares the source's MappedSettings object and
		/// reads back color, spacings and tab-area border from the theme keys, falling back to this
		/// control's current values. TabsSpacing falls back to the TabAreaSpacing value just read.
		/// </summary>
		internal void CopyThemeFrom(C1DockingTab source)
		{
			if (source.UseThemes)
			{
				_themeProxy = source._themeProxy;
				_useThemes = source._useThemes;
				_themeRenderer = new TabPageRenderer(this);
				_style.m_a(_themeProxy);
				ApplyThemedFont();
				Color color = _themeProxy.GetColor("C1Command\\C1DockingTab\\BackColor", BackColor);
				if (color != Color.Transparent)
				{
					BackColor = color;
				}
				TabAreaSpacing = _themeProxy.GetInt("C1Command\\C1DockingTab\\Tabs\\TabArea\\Spacing", TabAreaSpacing);
				TabsSpacing = _themeProxy.GetInt("C1Command\\C1DockingTab\\Tabs\\Spacing", TabAreaSpacing);
				TabAreaBorder = _themeProxy.GetBool("C1Command\\C1DockingTab\\Tabs\\TabArea\\Border", false);
				HotTrack = source.HotTrack;
				((IC1StyledControl)this).RecreateStyleDescriptor();
				Invalidate();
			}
		}

		private void ReleaseTheme()
		{
			// The font is reset only while it still equals the themed font, so a font set after
			// theming is kept.
			if (Font.Equals(_themedFont))
			{
				ResetFont();
				_themedFont = null;
			}
			_themeProxy = null;
			_themeRenderer = null;
			_useThemes = false;
		}

		/// <summary>
		/// Swaps in the theme's font at _fontPath only when the control still shows the previously
		/// themed font or its font is not serialized. If the theme has no font there, the font is
		/// reset instead. Example: an explicitly set font makes IsFontSerialized true, differs from
		/// the old themed font, and is kept.
		/// </summary>
		private void ApplyThemedFont()
		{
			Font themedFont = _themedFont;
			_themedFont = _themeProxy.GetFont(_fontPath, null);
			if (Font.Equals(themedFont) || !IsFontSerialized())
			{
				if (_themedFont == null)
				{
					ResetFont();
					return;
				}
				Font = _themedFont;
			}
		}

		/// <summary>
		/// Finds ShouldSerializeFont on the runtime type by reflection and caches it. When it is
		/// not found, this returns true, so the font is treated as set and left alone.
		/// </summary>
		private bool IsFontSerialized()
		{
			if (_shouldSerializeFont == null)
			{
				_shouldSerializeFont = GetType().GetMethod("ShouldSerializeFont", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			}
			if (_shouldSerializeFont != null)
			{
				return (bool)_shouldSerializeFont.Invoke(this, null);
			}
			return true;
		}
	}
}
