using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Themes;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;
using C1.Win.Accessibility.Items.BaseInterfaces;
using C1.Win.Input.Localization;
using C1.Win.Input.Styles;

namespace C1.Win.Input.Base
{
	/// <summary>
	/// This is a base class for all C1ButtonBase based controls (except for C1CheckBoxBase).
	/// </summary>
	[ToolboxItem(false)]
	public abstract class C1ButtonControl : C1ButtonBase, IDefaultButityBehavior, IButtonControl, IUiaButton, IUiaInvokeProvider
	{
		private Size _prefSize = Size.Empty;

		protected C1ButtonControl(BaseThemeProvider provider) : base(provider)
		{
			// Click is raised only from OnMouseUp, key handling, mnemonics and PerformClick, so
			// the framework does not raise a second one; double clicks are off as well.
			SetStyle(ControlStyles.StandardDoubleClick | ControlStyles.StandardClick, false);
		}

		#region Button properties

		/// <include file='Doc/C1ButtonControl.xml' path='doc/members[@name="DialogResult"]/*' />
		[
		C1Category("Behavior"),
		C1Description("C1ButtonControl.DialogResult", "A value that is returned to the parent form when the button is clicked."),
		DefaultValue(DialogResult.None),
		]
		public DialogResult DialogResult
		{
			get; 
			set; 
		}

		#endregion

		#region IButtonControl

		/// <summary>
		/// Specifies that the control is the default button.
		/// </summary>
		/// <param name="value">A value that specifies that the control is the default button.</param>
		public void NotifyDefault(bool value)
		{
			IsDefault = value;
		}

		/// <summary>When overridden in a derived class, generates a <see cref="Control.Click"/> event for a 
		/// control.</summary>
		public void PerformClick()
		{
			// No click is raised while the control cannot be selected or while the last validation
			// was cancelled.
			if (CanSelect && !ValidationCancelled)
				OnClick(EventArgs.Empty);
		}
		#endregion

		#region Overrides

		/// <summary>
		/// Returns a string that represents the current control.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.String" />. The string Returns a string that represents the current control.
		/// </returns>
		public override string ToString()
		{
			return base.ToString() + ", Text: " + Text;
		}

		protected override bool ProcessMnemonic(char charCode)
		{
			if (UseMnemonic && CanProcessMnemonic() && IsMnemonic(charCode, Text))
			{
				PerformClick();
				return true;
			}

			return base.ProcessMnemonic(charCode);
		}
		protected override void OnClick(EventArgs e)
		{
			var form = FindForm();
			if (form != null)
			{
				// The form's DialogResult is set before handlers run, so a handler can still
				// change it; a result other than None closes a modal form.
				form.DialogResult = DialogResult;
			}

			base.OnClick(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// The mouse click fires only when the press flag is still set, so releasing after a
			// press that was cancelled does nothing.
			if (e.Button == MouseButtons.Left
				&& ElementCore.IsMouseSpaceDown && !ValidationCancelled)
			{
				OnClick(e);
				OnMouseClick(e);
			}

			base.OnMouseUp(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			var form = FindForm();
			// Escape on the form's cancel button clicks it; this runs before the base handler,
			// which would otherwise only clear the press.
			if (e.KeyCode == Keys.Escape && !e.Handled && form != null && form.CancelButton == this)
			{
				OnClick(EventArgs.Empty);
				ElementCore.IsMouseSpaceDown = false;
				e.Handled = true;
			}

			base.OnKeyUp(e);
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			if (!AutoSize || IsDisposed || Disposing)
				return base.GetPreferredSize(proposedSize);

			if (Element.IsDirty || !_prefSize.Equals(Size))
			{
				Element.Size = MinimumSize;

				ApplyStyle();
				Element.SetDirty();
				Element.Layout();

				Element.AutoHeight = true;
				Element.AutoWidth = true;

				Element.SetDirty();
				Element.Layout();

				// In GrowOnly mode the preferred size never goes below the current size; for
				// example, content of 60x20 on an 80x23 button gives 80x23.
				if (AutoSizeMode == AutoSizeMode.GrowOnly)
				{
					if (Size.Width > Element.Width || Size.Height > Element.Height)
					{
						Element.Height = Math.Max(Element.Height, Size.Height);
						Element.Width = Math.Max(Element.Width, Size.Width);
						Element.SetDirty();
						Element.Layout();
					}
				}

				_prefSize = Element.Size;
			}
			return Element.Size;
		}

		private bool CanProcessMnemonic()
		{
			// Don't handle the message if the control has been disabled or invisible.
			if (!Enabled || !Visible)
			{
				return false;
			}
			// Walk the chain of parent controls making sure they are all visible. If we get to
			// the top and everything is visible then do the click.
			Control parent = this.Parent;
			// Each ancestor must be visible and enabled for the mnemonic to click the button.
			while (parent != null)
			{
				if (!Enabled || !Visible)
				{
					return false;
				}
				parent = parent.Parent;
			}

			return true;
		}

		#endregion

		[
		C1Category("Layout"),
		C1Description("C1ButtonControl.AutoSizeMode", "The mode by which the button automatically resizes itself."),
		DefaultValue(AutoSizeMode.GrowOnly),
		]
		public AutoSizeMode AutoSizeMode
		{
			get => GetAutoSizeMode();
			set
			{
				if (GetAutoSizeMode() != value)
				{
					// A shrinking mode needs a fresh layout, so the element is marked dirty to
					// stop a cached larger size from being kept.
					if (value == AutoSizeMode.GrowAndShrink)
						Element?.SetDirty();

					SetAutoSizeMode(value);

					PerformLayout(this, "AutoSize");
				}

			}
		}
		#region Browsable off

		[
		EditorBrowsable(EditorBrowsableState.Advanced),
		Browsable(false),
		]
		new public event EventHandler DoubleClick
		{
			add
			{
				base.DoubleClick += value;
			}
			remove
			{
				base.DoubleClick -= value;
			}
		}


		/// <include file='Doc/C1ButtonControl.xml' path='doc/members[@name="MouseDoubleClick"]/*' />
		[
		EditorBrowsable(EditorBrowsableState.Advanced),
		Browsable(false),
		]
		new public event MouseEventHandler MouseDoubleClick
		{
			add
			{
				base.MouseDoubleClick += value;
			}
			remove
			{
				base.MouseDoubleClick -= value;
			}
		}

		#endregion

		protected override UiaItem CreateUiaItem(UiaItem uiaParent = null)
		{
			return new UiaButton(this, this, uiaParent, null, null, this);
		}

		#region Implementation of IUiaButton

		/// <summary>
		/// No accelerator key is reported to screen readers, even when the text holds a mnemonic.
		/// </summary>
		string IUiaButton.AcceleratorKey => string.Empty;

		#endregion
		#region Implementation of IUiaInvokeProvider

		void IUiaInvokeProvider.Invoke()
		{
			PerformClick();
		}

		#endregion
	}
}
