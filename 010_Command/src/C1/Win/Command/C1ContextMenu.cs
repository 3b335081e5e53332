using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.Command.Localization;

namespace C1.Win.Command
{
	/// <summary>
	/// Represents a context menu where the only direct child is a submenu created from <see cref="C1CommandMenu" />. Note that the <see cref="C1ContextMenu" /> does not use any of the built-in context menu hooks, so you need to call <see cref="ShowContextMenu" /> in a <c>MouseDown</c> event handler to affect the context menu.
	/// </summary>
	[ToolboxItem(true)]
	[Designer("C1.Win.Command.Design.C1ContextMenuDesigner")]
	[DesignTimeVisible(true)]
	[DesignerCategory("Component")]
	[ToolboxBitmap(typeof(C1ContextMenu), "C1ContextMenu.png")]
	[LicenseProvider(typeof(CommandLicenseProvider))]
	[C1Description("C1ContextMenu", "Represents a command with a submenu (collection of command links) that can also be used as a context menu.")]
	public class C1ContextMenu : C1CommandMenu
	{

		#region ** private fields

		private Control _contextControl;

		#endregion // ** private fields

		#region ** constructor

		/// <summary>
		/// Creates a new instance of C1ContextMenu.
		/// </summary>
		public C1ContextMenu()
		{
			TypeGuard.Initialize(typeof(C1ContextMenu));
		}

		#endregion // ** constructor

		#region ** public methods

		/// <summary>
		/// Displays the context menu at a specified location.
		/// </summary>
		/// <param name="control">The control that displays the context menu.</param>
		/// <param name="pt">The display location.</param>
		public void ShowContextMenu(Control control, Point pt)
		{
			// A hidden or disabled menu returns before anything is stored, so SourceControl keeps
			// the control from the last successful display.
			if (!Visible || !Enabled) return;

			_contextControl = control;

			// The point arrives in client coordinates of the control and is converted to screen
			// coordinates here; with no control it is used unchanged as a screen point.
			if (control is Form)
			{
				m_masterForm = control as Form;
				pt = control.PointToScreen(pt);
			}
			else
				if (control != null)
				{
					m_masterForm = MiscHelper.MasterParent(control);
					pt = control.PointToScreen(pt);
				}
				else
					m_masterForm = null;

			// Theme inheritance
			IDockingTabSettings menuOwner = Owner != null ? Owner.Owner as IDockingTabSettings : null;
			// A theme comes from the owner's owner when that implements IDockingTabSettings,
			// otherwise from the owner's main menu; with neither, no theme is applied.
			IDockingTabSettings mm = menuOwner ?? Owner?.MainMenu;
			if (mm != null)
				if (mm.p_MainForm != null)
					mm.p_MainForm.p_ApplyTheme.ApplyThemeToObject(this);
				else
					ThemeChanged(null);

			// When the same context menu is displayed first on the mouse down and then on the mouse up, height of the context menu changes dramatically and its position sometimes appears weird.
			bool wasShown = ShowVerticalSeparator;
			// Creating the link can reset ShowVerticalSeparator, so the previous value is saved
			// and restored around it.
			C1CommandLink h = new C1CommandLink(this);
			ShowVerticalSeparator = wasShown;

			// A zero-size rectangle at the screen point makes the popup open from that point
			// rather than beside a link.
			h.SetBounds(new Rectangle(pt, Size.Empty));

			C1CommandStack.CurrentStack.ContextInfo = new ContextInfo(control, pt);

			m_e();

			// this is called if this has already popped up.
			if (C1CommandStack.CurrentStack.Top == this)
				((IBarInternal)this).PopDown(false);

			((IBarInternal)this).PopUp(null, h);
		}

		/// <summary>
		/// Hides the context menu.
		/// </summary>
		public void CloseContextMenu()
		{
			// With nothing on the command stack there is no open menu to close.
			if (C1CommandStack.CurrentStack.Count == 0)
				return;

			m_f();

			((IBarInternal)this).PopDown(false);
		}

		#endregion ** public methods

		#region ** public properties

		/// <summary>
		/// Gets the control on which the context menu was last displayed.
		/// </summary>
		[Browsable(false)]
		public Control SourceControl
		{
			get { return _contextControl; }
		}

		/// <summary>
		/// Occurs when the command is selected.
		/// </summary>
		[Browsable(false)]
		public new event EventHandler Select
		{
			add { base.Select += value; }
			remove { base.Select -= value; }
		}

		#endregion

		#region ** overrides

		/// <summary>
		/// Gets or sets a value indicating whether the control's elements are aligned to support locales using right-to-left fonts.
		/// </summary>
		/// <value>
		/// One of the <see cref="T:System.Windows.Forms.RightToLeft"></see> values. The default is <see cref="F:System.Windows.Forms.RightToLeft.Inherit"></see>. 
		/// </value>
		public override RightToLeft RightToLeft
		{
			get
			{
				RightToLeft efv = base.RightToLeft;
				// No is treated like Inherit, so an explicit No still follows the context control;
				// only Yes overrides it. With no context control the result is No.
				if (efv == RightToLeft.No)
					efv = RightToLeft.Inherit;
				if (efv == RightToLeft.Inherit)
				{
					if (_contextControl != null)
						efv = _contextControl.RightToLeft;
					else
						efv = RightToLeft.No;
				}
				return efv;
			}
			set
			{
				base.RightToLeft = value;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Commands of the owner that refer to this menu are cleared through the property
			// descriptor, so designers see the change.
			if (disposing && Owner != null)
			{
				for (int i = 0; i < Owner.Commands.Count; i++)
				{
					C1Command command = Owner.Commands[i];
					if (command.C1ContextMenu == this)
						TypeDescriptor.GetProperties(command)["C1ContextMenu"].SetValue(command, null);
				}
			}
			base.Dispose(disposing);
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);
			m_g();
		}

		protected override void OnForeColorChanged(EventArgs e)
		{
			base.OnForeColorChanged(e);
			m_g();
		}

		protected override void OnBackHiColorChanged(EventArgs e)
		{
			base.OnBackHiColorChanged(e);
			m_g();
		}

		protected override void OnForeHiColorChanged(EventArgs e)
		{
			base.OnForeHiColorChanged(e);
			m_g();
		}

		protected override void OnBackgroundImageChanged(EventArgs e)
		{
			base.OnBackgroundImageChanged(e);
			m_g();
		}
		#endregion // ** overrides

		#region ** internal properties

		// [Internal] same value as the public property SourceControl
		internal Control ContextControl
		{
			get { return _contextControl; }
		}

		#endregion // ** internal properties
	}
}
