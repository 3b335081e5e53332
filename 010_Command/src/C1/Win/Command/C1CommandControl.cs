using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using C1.Win.Command.Localization;

namespace C1.Win.Command
{
	#region ** C1CommandControl class

	/// <summary>
	/// Represents a command that supports arbitrary controls in a menu or toolbar.
	/// </summary>
	/// 
	[DesignTimeVisible(false),
	ToolboxItem(false),
	C1Description("C1CommandControl", "Represents a command that supports arbitrary controls in a menu or toolbar.")
	]
	public class C1CommandControl : C1Command
	{
		#region ** fields

		private Control _ctl = null;
		private bool _control_focus = false;
		private bool _active = false;
		private bool _tabstop = true;
		private HotFrameEnum _hotFrame = HotFrameEnum.Full;
		private bool _acceptsReturn = false;

		private bool _ignoreTabstopChanged = false;

		#endregion

		#region ** ctor

		/// <summary>
		/// Creates a new instance of C1CommandControl class.
		/// </summary>
		public C1CommandControl()
			: base()
		{
		}

		#endregion

		#region ** properties

		// private properties:

		private C1CommandLink _link
		{
			get
			{
				// With zero links, or more than one, there is no single link and this returns
				// null.
				if (LinkedCommandLinks.Count == 1)
					return LinkedCommandLinks[0] as C1CommandLink;
				return null;
			}
		}
		
		// public properties:

		/// <summary>
		/// Gets or sets the arbitrary control attached to the command.
		/// </summary>
		/// <remarks>
		/// <para>When the command link receives focus, the Focus method of the embedded control is called, and the bar containing
		/// the link stays active while the control has the focus. When the keyboard focus leaves the control and no other embedded
		/// control of the same bar has it, the open menus are closed.</para>
		/// 
		/// <para>A command control is shown by a single command link: adding the command to a new link detaches it from the previous one.</para>
		/// </remarks>
		[C1Category("Behavior"),
		C1DescriptionAttribute("C1CommandControl.Control", "Gets or sets the arbitrary control attached to the command."),
		EditorBrowsableAttribute(EditorBrowsableState.Always),
		DefaultValue(null)
		]
		public Control Control
		{
		    get
		    {
				return _ctl;
			}
			set
			{
				try
				{
					// The flag stops did_TabStopChanged from overwriting _tabstop while the
					// control is swapped, and the finally block clears it even if CheckNonEmpty
					// throws.
					_ignoreTabstopChanged = true;
				
					CheckNonEmpty();
					this.Virgin = false;

					if (_ctl != value)
					{
						Control remove_ctl = _ctl;
						if (_ctl != null)
							remove_ctl_evts();
						if (value != null)
						{
							add_ctl_evts(value);
							
							// add_ctl_evts has already stored value in _ctl, so this reads the new
							// control's own TabStop before the handlers force it to false;
							// ServiceState reports this saved value.
							_tabstop = _ctl.TabStop;

							if (_link != null)
							{
								if (_link.IsParentingCycle())
								{
									_link.AttachNestedControl();
								}
								else
								{
									MessageBox.Show("A circular control reference has been made. A control can not be owned by or parented to itself.");
									
									// The rejected control is unhooked, and the previous control,
									// if there was one, is hooked and attached again, so the
									// command keeps its old control. With no previous control,
									// Control ends up null.
									remove_ctl_evts();
									
									if (remove_ctl != null)
									{
										add_ctl_evts(remove_ctl);
										
										_link.AttachNestedControl();  // re-link.
									}
								}
							}
						}
						
						RefreshBars(true);
						onControlChanged(EventArgs.Empty);
					}
				}
				finally
				{
					_ignoreTabstopChanged = false;
				}
			}
		}

		// property accessor for in-package links
		internal bool ServiceState
		{
			get { return _tabstop; }
		}

		/// <summary>
		/// Gets or sets the value indicating whether a link can fire a Popup or a Click event when clicked.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				// The embedded control's Enabled is kept in step with the command.
				if (_ctl != null)
					_ctl.Enabled = value;
				base.Enabled = value;
			}
		}

		#endregion

		#region ** events

		/// <summary>
		/// Event fired when the Control property of command is changed.
		/// </summary>
		[C1Description("C1CommandControl.ControlChanged", "Event fired when the Control property of command is changed.")]
		public event EventHandler ControlChanged;

		/// <summary>
		/// Event fired when the CommandActive property of command is changed.
		/// </summary>
		[C1Description("C1CommandControl.CommandActiveChanged", "Event fired when the CommandActive property of command is changed.")]
		public event EventHandler CommandActiveChanged;
		
		#endregion

		#region public methods, properties...

		/// <summary>
		/// Gets or sets the value indicating whether the command link can be clicked. 
		/// </summary>
		[C1Category("Behavior"),
		C1Description("C1CommandControl.CommandActive", "Gets or sets the value indicating whether the command link can be clicked."),
		EditorBrowsableAttribute(EditorBrowsableState.Always),
		DefaultValue(false)]
		public bool CommandActive
		{
			get
			{
				return _active;
			}
			set
			{
				if (_active != value)
				{
					SetBoolean(ref _active, value);
					onCommandActiveChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether the embedded control receives the Return key.
		/// </summary>
		[C1Category("Behavior"),
		C1DescriptionAttribute("C1CommandControl.AcceptsReturn", "Gets or sets the value indicating whether the embedded control receives the Return key."),
		EditorBrowsableAttribute(EditorBrowsableState.Always),
		DefaultValue(false)
		]
		public bool AcceptsReturn
		{
			get
			{
				return _acceptsReturn;
			}
			set
			{
				SetBoolean(ref _acceptsReturn, value);
			}
		}

		/// <summary>
		/// Gets or sets the value indicating how the hot frame around the link is drawn.
		/// </summary>
		[C1Category("Behavior"),
		C1DescriptionAttribute("C1CommandControl.HotFrame", "Gets or sets the value indicating how the hot frame around the link is drawn."),
		EditorBrowsableAttribute(EditorBrowsableState.Always),
		DefaultValue(HotFrameEnum.Full)
		]
		public HotFrameEnum HotFrame
		{
			get
			{
				return _hotFrame;
			}
			set
			{
				_hotFrame = value;
				RefreshBars(false);
			}
		}

		/// <summary>
		/// Performs the fire event(s) of this command.
		/// </summary>
		/// <param name="e">A ClickEventArgs associated with this command</param>
		public override void Invoke(ClickEventArgs e)
		{
			// Unless CommandActive is set, invoking a command that has a control only focuses the
			// control and does not fire the base click handling.
			if (_ctl != null && !_active)
			{
				_ctl.Focus();
			}
			else
				base.Invoke(e);
		}

		private void add_ctl_evts(Control ctl)
		{
		    _ctl = ctl;
		
			// No handlers are attached in design mode, which is why remove_ctl_evts skips
			// unhooking there too. _ctl is still set, and later cleared, in both modes.
			if (!DesignMode)
			{
				_ctl.GotFocus    += new System.EventHandler(did_GotFocus);
				_ctl.LostFocus   += new System.EventHandler(did_LostFocus);
				_ctl.Enter       += new System.EventHandler(did_Enter);
				_ctl.Leave       += new System.EventHandler(did_Leave);
				_ctl.MouseEnter  += new System.EventHandler(did_MouseEnter);
				_ctl.TabStopChanged += new System.EventHandler(did_TabStopChanged);
				_ctl.HandleCreated += new System.EventHandler(did_ctlHandleCreated);
			}
		}
		
		private void remove_ctl_evts()
		{
		    if (!DesignMode)
			{
				_ctl.GotFocus    -= new System.EventHandler(did_GotFocus);
				_ctl.LostFocus   -= new System.EventHandler(did_LostFocus);
				_ctl.Enter       -= new System.EventHandler(did_Enter);
				_ctl.Leave       -= new System.EventHandler(did_Leave);
				_ctl.MouseEnter  -= new System.EventHandler(did_MouseEnter);
				_ctl.TabStopChanged -= new System.EventHandler(did_TabStopChanged);
				_ctl.HandleCreated -= new System.EventHandler(did_ctlHandleCreated);
			}

			// Clearing _ctl here means every path through this method leaves the command without a
			// control.
			_ctl = null;
		}
		
		/// <summary>
		/// Detaches the Control, if assigned
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void DropControl()
		{
		    if (_ctl != null)
			{
				remove_ctl_evts();
			}
		}

		#region ** internal methods

		// True if a relevant control has the input focus.
		/// <summary>
		/// This member overrides <see cref="C1Command.HasInputFocus"/>.
		/// </summary>
		protected override internal bool HasInputFocus
		{
			get
			{
				// With no control attached, this is always false, whatever the flag holds.
				return _ctl != null ? _control_focus : false;
			}
		}
		
		/// <summary>
		/// This member overrides <see cref="C1Command.OnBarPopDown"/>.
		/// </summary>
		protected override internal void OnBarPopDown()
		{
			// Closing the bar resets the focus flag, since the control can no longer hold focus
			// inside it.
			_control_focus = false;
		}

		#region ** focus events

		/// <summary>
		/// This member overrides <see cref="C1Command.LinkReceiveFocus"/>.
		/// </summary>
		protected override internal void LinkReceiveFocus(C1CommandLink cl)
		{
			base.LinkReceiveFocus(cl);

			if (_link == null)
			{
				return;
			}

			if (_ctl != null)
			{
				// Focus goes to the control only while the command has exactly one link.
				_ctl.Focus();
			}
		}
		#endregion

		#region ** links

		/// <summary>
		/// This member overrides <see cref="C1Command.AddCommandLink"/>.
		/// </summary>
		protected override internal void AddCommandLink(C1CommandLink cl)
		{
		    // A command control is shown by only one link, so the existing link is cleared before
		    // the new one is added. In design mode the old link is left alone when it still points
		    // at this command.
		    if (this.LinkedCommandLinks.Count >= 1)
			{
				C1CommandLink old = (C1CommandLink)LinkedCommandLinks.Top;
				if (DesignMode)
				{
					if (old.Command != this)
						old.Command = null;
				}
				else
				{
					old.Command = null;
				}
			}
			
			base.AddCommandLink(cl);
			cl.AttachNestedControl();
			// The command's text is copied only when the link still shows its default text, so
			// text set on the link is kept.
			if (_ctl != null && cl.Text == C1CommandLink.DefaultText)
				cl.Text = Text;
		}

		/// <summary>
		/// This member overrides <see cref="C1Command.RemoveCommandLink"/>.
		/// </summary>
		protected override internal void RemoveCommandLink(C1CommandLink cl)
		{
			// The nested control is detached before the base class drops the link.
			if (cl.HasNestedControl())
				cl.DetachNestedControl(true);
			base.RemoveCommandLink(cl);
		}

		#endregion

		#region ** embedded control focus tracking

		private void did_GotFocus(object sender, System.EventArgs e)
		{
			set_control_focus();
		}

		private void did_LostFocus(object sender, System.EventArgs e)
		{
			remove_control_focus();
		}

		private void did_Enter(object sender, System.EventArgs e)
		{
			set_control_focus();
		}

		private void did_Leave(object sender, System.EventArgs e)
		{
			remove_control_focus();
		}

		private void did_MouseEnter(object sender, System.EventArgs e)
		{
			C1CommandLink embedded = _link;

			if (embedded != null && embedded.Bar != null)
			{
				// Hovering selects the link only when the bar is not parked, the link is not
				// already current and no bar has input focus, so moving the mouse does not take
				// the selection from a control being typed in.
				if (!((IC1CommandBar)embedded.Bar).BarIsParked && embedded.Bar.BarAddIn.CurrentCL != embedded && BarAddIn.AnyBarHasInputFocus() == false)
					embedded.Bar.BarAddIn.SetCurrentItem(embedded);
			}
		}

		private void set_control_focus()
		{
			_control_focus = true;

			C1CommandLink embedded = _link;

			if (embedded != null && embedded.Bar != null)
			{
				// Child popups are closed first, then this link is made current, then the bar is
				// parked, so the bar stays active while the embedded control has focus.
				embedded.Bar.BarAddIn.PopDownAllChildren();
				embedded.Bar.BarAddIn.SetCurrentItem(embedded);
				embedded.Bar.BarAddIn.ParkOnBar();
			}
		}

		private void remove_control_focus()
		{
			_control_focus = false;

			// Focus changes caused by the command stack switching its active state must not close
			// the menus.
			if (C1CommandStack.CurrentStack.ChangingActiveState == false && _ctl != null)
			{
				// check if something else in the toolbar has focus.
				if (_ctl.ContainsFocus == false &&
					is_toolbar_item_focused() == false)
				{
					// Menus close only when neither this control nor any other embedded control on
					// the same bar contains the focus.
					BarAddIn.PopDownAll(true);
				}
			}
		}

		private bool is_toolbar_item_focused()
		{
			if (_link != null && _link.Bar != null)
			{
				foreach (C1CommandLink plink in _link.Bar.CommandLinks)
				{
					C1CommandControl c1cc = plink.Command as C1CommandControl;
					if (c1cc != null && c1cc.Control != null)
					{
						if (c1cc.Control.ContainsFocus)
							return true;
					}
				}
			}

			return false;
		}

		private void did_TabStopChanged(object sender, System.EventArgs e)
		{
			// The user's TabStop value is saved, then TabStop is forced back to false to keep the
			// control out of the tab order. The flag stops that assignment from re-entering this
			// handler and overwriting the saved value.
			if (_ignoreTabstopChanged == false)
			{
		    	_tabstop = _ctl.TabStop;
				_ignoreTabstopChanged = true;
				_ctl.TabStop = false;
				_ignoreTabstopChanged = false;
			}
		}

		private void did_ctlHandleCreated(object sender, System.EventArgs e)
		{
			// Creating the handle can reset TabStop, so the value is saved and forced to false
			// again here, with the same guard against re-entry.
			_ignoreTabstopChanged = true;
		    _tabstop = _ctl.TabStop;
			_ctl.TabStop = false;
			_ignoreTabstopChanged = false;
		}

		#endregion

		#endregion ** end of internal methods

		#region ** intenal members

		internal bool BarHasFocus
		{
			get { return _control_focus; }
		}

		#endregion ** end of intenal members

		#region ** events

		private void onControlChanged(EventArgs e)
		{
			if (ControlChanged != null)
				ControlChanged(this, e);
		}

		private void onCommandActiveChanged(EventArgs e)
		{
			if (CommandActiveChanged != null)
				CommandActiveChanged(this, e);
		}
		
		#endregion

		#endregion
	}

	#endregion ** end of C1CommandControl class

	#region ** C1CommandException

	/// <summary>
	/// Represents an error that occurs in a command operation.
	/// </summary>
	public class C1CommandException : System.InvalidOperationException
	{
		/// <summary>
		/// Creates a new instance of the C1CommandException class.
		/// </summary>
		public C1CommandException()
		{
		}

		/// <summary>
		/// Creates a new instance of the C1CommandException class.
		/// </summary>
		/// <param name="description">A String with description</param>
		public C1CommandException(string description) : base(description)
		{
		}
	}
	#endregion
}
