/*
 * Lets the property grid edit a command menu's ShowToolTips as three states: the first entry of
 * C1CommandMenu.p stands for the value taken from the parent, then false, then true. BoolRefEditor
 * turns the current state into a list index, shows the list as a drop-down, then resets or sets
 * the property and reports the change. CustomBoolConverter shows the parent-taken state as that
 * first entry and reads it back as false. C1CommandStack keeps one shared static stack of open
 * bars, and each Push and Pop stamps the time and notifies accessibility clients.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using C1.Win.Localization;
using System.Collections;
using System.Drawing.Design;

namespace C1.Win.Command
{
	#region BoolRefEditor
	internal class BoolRefEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
		{
			if (provider == null || context == null)
			{
				return value;
			}

			IWindowsFormsEditorService editorService =
				provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

			if (editorService == null)
			{
				return value;
			}

			object instance = context.Instance;
			// For any other component the value comes back unchanged, so the property behaves as a
			// plain bool.
			if (!this.IsCommandMenu(instance))
			{
				return value; // not command menu, so simple bool
			}

			bool b = (bool)value;

			using (ListBox myList = new ListBox())
			{
				myList.Items.AddRange(C1CommandMenu.p);
				
				// Index 0 when the parent's setting is used; otherwise 2 for true and 1 for false,
				// e.g. an explicit false selects 1.
				int selectedIndex = myList.SelectedIndex = 
					this.IsParentShowToolTipsUsed(instance) ? 0 : 
						b ? 2 : 1;
				myList.BorderStyle = BorderStyle.None;
				myList.Click += delegate(Object sender, EventArgs e)
				{
					editorService.CloseDropDown();
				};
			
				// The height is fitted only once the list gets focus inside the drop-down.
				myList.Enter += delegate(Object sender, EventArgs e)
				{
					myList.Height = myList.PreferredHeight;
				};
				editorService.DropDownControl(myList);

				// If the selection did not change, the component is not touched and no change is
				// reported.
				if (selectedIndex == myList.SelectedIndex)
				{
					return value;
				}
				if (myList.SelectedIndex == 0)
				{
					this.ResetShowToolTips(instance);
				}
				else
				{
					this.SetShowToolTips(instance, myList.SelectedIndex == 2);
				}
				context.OnComponentChanged();

				// The property is read again rather than taken from the index, so after a reset
				// the caller gets the value now in effect.
				return this.GetShowToolTips(instance);
			}
		}

		protected virtual bool IsCommandMenu(object instance)
		{
			return instance is C1CommandMenu;
		}

		protected virtual bool IsParentShowToolTipsUsed(object instance)
		{
			return ((C1CommandMenu)instance).IsParentShowToolTipsUsed();
		}

		protected virtual void ResetShowToolTips(object instance)
		{
			((C1CommandMenu)instance).ResetShowToolTips();
		}

		protected virtual void SetShowToolTips(object instance, bool show)
		{
			((C1CommandMenu)instance).ShowToolTips = show;
		}

		protected virtual bool GetShowToolTips(object instance)
		{
			return ((C1CommandMenu)instance).ShowToolTips;
		}

		public override bool IsDropDownResizable
		{
			get
			{
				return false;
			}
		}
	}
	#endregion

	#region CustomBoolConverter
	internal class CustomBoolConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destType)
		{
			return destType == typeof(string);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
		{
			if (context == null || context.Instance == null)
			{
				// Without a context or instance, the display text is the literal "error".
				return "error";
			}
			
			C1CommandMenu cl = context.Instance as C1CommandMenu;
			if (cl != null)
			{
				// A menu using its parent's setting shows the first entry of C1CommandMenu.p
				// instead of true or false.
				return cl.IsParentShowToolTipsUsed() ? C1CommandMenu.p[0] : value.ToString();
			}
			return value.ToString();
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type srcType)
		{
			return srcType == typeof(string);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			// The first entry maps to false; any other text goes to bool.Parse, which throws
			// unless it reads as true or false.
			return C1CommandMenu.p[0] != (string)value && bool.Parse((string)value);
		}
	}

	#endregion

	#region C1CommandStack
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class C1CommandStack
	{
		C1Stack _stack = new C1Stack();

		/// <summary>
		/// A single static instance is shared through CurrentStack.
		/// </summary>
		private static C1CommandStack _currentStack = new C1CommandStack();

		public C1CommandStack()
		{
		}

		public static C1CommandStack CurrentStack
		{
			get
			{
				return _currentStack;
			}
		}

		private ContextInfo _ctx;
		public ContextInfo ContextInfo
		{
			set
			{
				_ctx = value;
			}
			get
			{
				return _ctx;
			}
		}

		public IBarInternal RootBar
		{
			get
			{
				if (!_stack.IsEmpty)
				{
					// Null when the stack is empty; otherwise the element at index 0.
					return _stack[0] as IBarInternal;
				}
				return null;
			}
		}

		private long _lastTimestamp;
		public void UpdateLastTimestamp()
		{
			_lastTimestamp = DateTime.Now.Ticks;
		}
		public long LastTimestamp
		{
			get
			{
				return _lastTimestamp;
			}
		}

		public void Push(IBarInternal bar)
		{
			// The tooltip for the bar is hidden only when BarAddIn reports a real mouse move.
			if (BarAddIn.IsRealMouseMove())
			{
				TooltipPopup.HideFor(bar);
			}

			_stack.Push(bar);

			UpdateLastTimestamp();

			var ctrl = bar.AccessibleObject as Control.ControlAccessibleObject;
			if (ctrl != null)
			{
				// A main menu raises the menu-start event; any other bar raises the popup-start
				// event.
				ctrl.NotifyClients(bar is C1MainMenu ? AccessibleEvents.SystemMenuStart : AccessibleEvents.SystemMenuPopupStart);
			}
		}

		public IBarInternal Pop()
		{
			// Count is checked before popping, so ContextInfo is cleared only when the last bar is
			// removed.
			if (_stack.Count == 1)
			{
				ContextInfo = null;
			}
			var bar = _stack.Pop() as IBarInternal;
			// The popped bar's current command gets OnBarPopDown only when CurrentCL is set.
			if (bar != null && bar.BarAddIn.CurrentCL != null)
			{
				bar.BarAddIn.CurrentCL.Command.OnBarPopDown();
			}

			UpdateLastTimestamp();

			var ctrl = bar.AccessibleObject as Control.ControlAccessibleObject;
			if (ctrl != null)
			{
				ctrl.NotifyClients(bar is C1MainMenu ? AccessibleEvents.SystemMenuEnd : AccessibleEvents.SystemMenuPopupEnd);
			}
			return bar;
		}

		public IBarInternal Top
		{
			get
			{
				return _stack.Top as IBarInternal;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return _stack.GetEnumerator();
		}

		public IBarInternal this[int i]
		{
			get
			{
				return _stack[i] as IBarInternal;
			}
		}

		public bool ChangingActiveState
		{
			get
			{
				// True as soon as any bar on the stack reports ChangingActiveState.
				foreach (IBarInternal bar in _stack)
				{
					if (bar.BarAddIn.ChangingActiveState)
						return true;
				}
				return false;
			}
		}

		public int Count { get { return _stack.Count; } }
		public bool IsEmpty { get { return _stack.IsEmpty; } }
		public bool Contains(object o) { return _stack.Contains(o); }
	}
	#endregion
}
