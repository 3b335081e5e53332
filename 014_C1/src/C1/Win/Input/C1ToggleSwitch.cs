using C1.Win.Input.Base;
using C1.Win.Input.Localization;
using C1.Win.Input.Services;
using C1.Win.Input.Styles;
using C1.Win.Themes;
using System;
using System.ComponentModel;
using C1.Framework;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;
using C1.Win.Accessibility.Items.BaseInterfaces;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Automation;
using System.Drawing.Design;

namespace C1.Win.Input
{
	/// <summary>
	/// Represents a check editor that uses a movable bar to edit Boolean values.
	/// </summary>
	[LicenseProvider(typeof(LicenseRegistry))]
	[C1Description("C1ToggleSwitch", "Represents a check editor that uses a movable bar to edit Boolean values.")]
	[DefaultProperty("Value")]
	[DefaultEvent("Toggled")]
	[DefaultBindingProperty("Value")]
	[ToolboxItem(true)]
	[EditorBrowsable(EditorBrowsableState.Always)]
	[ToolboxBitmap(typeof(C1ToggleSwitch), "C1ToggleSwitch.png")]
	[Designer("C1.Win.Input.Design.C1ToggleSwitchDesigner")]
	public class C1ToggleSwitch : C1InputControl, IToggleSwitch2, C1.Win.Accessibility.Items.IUiaToggleButton, IUiaToggleProvider
	{
		IToggleSwitch _toggleSwitch;
		/// <summary>
		/// Starts true to match the DefaultValue(true) on Value.
		/// </summary>
		private bool _value = true;

		/// <summary>
		/// Initializes a new instance of the <see cref="C1ToggleSwitch"/> class.
		/// </summary>
		public C1ToggleSwitch() : base(new ToggleSwitchModel())
		{
			LicenseRegistry.VerifyLicense(this.GetType());
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.CacheText, true);
			// StandardClick is off, so the base control never raises Click by itself. OnMouseUp
			// and the key handlers raise it explicitly.
			this.SetStyle(ControlStyles.StandardClick, false);
			this.SetAutoSizeMode(AutoSizeMode.GrowAndShrink);

			// The lazy getter creates the element here, before ApplyStyle, which styles that same
			// element.
			this.Element = (Element)ToggleElement;
			ApplyStyle();

			// These go to the element, which now exists, so the default labels are set once
			// construction is done.
			OnText = "On";
			OffText = "Off";
		}

		protected override void Dispose(bool disposing)
		{
			// Guards against a second Dispose call disposing the element twice.
			if (IsDisposed)
				return;

			if (disposing)
			{
				ToggleElement.Dispose();
			}
			base.Dispose(disposing);
		}

		internal IToggleSwitch ToggleElement
		{
			get
			{
				// Created on first access. The constructor touches it, so it is non-null for the
				// control's lifetime.
				if(_toggleSwitch == null)
				{
					_toggleSwitch = new ToggleSwitch();
				}
				return _toggleSwitch;
			}
		}

		/// <summary>
		/// Gets the current theme
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("C1ToggleSwitch.Styles", "The C1ToggleSwitch styles.")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ToggleSwitchStyles Styles
		{
			get
			{
				// Returns null when the current theme is not ToggleSwitchStyles.
				return ThemeProvider.CurrentTheme as ToggleSwitchStyles;
			}
			set
			{
				if (ThemeProvider.CurrentTheme != value)
				{
					// Copies values into the existing theme object rather than replacing it, so
					// the theme provider keeps its instance.
					ThemeProvider.CurrentTheme.Copy(value);
				}
			}
		}

		protected override void ApplyStyle()
		{
			// Apply styles to UI element
			ToggleElement.ApplyStyle(ThemeProvider.CurrentTheme);

			base.ApplyStyle();
		}


		///<summary>
		/// Represents what to display inside of ToggleSwitch.
		///</summary>
		[C1Category("Appearance")]
		[C1Description("C1ToggleSwitch.LabelDisplayMode", "The display mode to represent the states of the control.")]
		[DefaultValue(LabelDisplayMode.Text)]
		public LabelDisplayMode LabelDisplayMode
		{
			get
			{
				return this.ToggleElement.LabelDisplayMode;
			}
			set
			{
				this.ToggleElement.LabelDisplayMode = value;
			}
		}

		///<summary>
		/// Represents where to display text or icon of ToggleSwitch states.
		///</summary>
		[C1Category("Appearance")]
		[C1Description("C1ToggleSwitch.StatesPositionMode", "The position of the text or icons used to display the status of the control.")]
		[DefaultValue(LabelPosition.Inside)]
		public LabelPosition LabelPosition
		{
			get
			{
				return this.ToggleElement.LabelPosition;
			}
			set
			{
				this.ToggleElement.LabelPosition = value;
			}
		}

		/// <summary>
		/// Text to be shown when C1ToggleSwitch is On.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("C1ToggleSwitch.OnText", "The text displayed when the state is On.")]
		[DefaultValue("On")]
		public string OnText
		{
			get
			{
				return this.ToggleElement.OnText;
			}
			set
			{
				this.ToggleElement.OnText = value;
			}
		}

		/// <summary>
		/// Text to be shown when C1ToggleSwitch is Off.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("C1ToggleSwitch.OffText", "The text displayed when the state is Off.")]
		[DefaultValue("Off")]
		public string OffText
		{
			get
			{
				return this.ToggleElement.OffText;
			}
			set
			{
				this.ToggleElement.OffText = value;
			}
		}

		/// <summary>
		/// Gets or sets the icon object displayed on the C1ToggleSwitch control when the switch is "on" state.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("C1ToggleSwitch.OnIcon", "The icon displayed when the state is On.")]
		[DefaultValue(null)]
		public C1Icon OnIcon
		{
			get
			{
				return this.ToggleElement.OnIcon;
			}
			set
			{
				this.ToggleElement.OnIcon = value;
			}
		}

		/// <summary>
		/// Gets or sets the icon object displayed on the C1ToggleSwitch control when the switch is "off" state. 
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("C1ToggleSwitch.OffIcon", "The icon displayed when the state is Off.")]
		[DefaultValue(null)]
		public C1Icon OffIcon
		{
			get
			{
				return this.ToggleElement.OffIcon;
			}
			set
			{
				this.ToggleElement.OffIcon = value;
			}
		}


		/// <summary>
		/// Gets or sets the value for the control.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("C1ToggleSwitch.Value", "The value of the C1ToggleSwitch control.")]
		[DefaultValue(true)]
		public bool Value
		{
			get
			{
				return _value;
			}
			set
			{
				// Toggled fires only on a real change. Assigning the current value does nothing.
				// The element is updated before the event, so handlers see the new visual state.
				if (_value != value)
				{
					_value = value;
					ToggleElement.SetValue(value);
					OnToggled(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Gets or sets the width of the thumb.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("C1ToggleSwitch.ThumbWidth", "The width of thumb.")]
		[DefaultValue(-1)]
		public int ThumbWidth
		{
			get
			{
				// ThumbWidth maps to the element's ThumbMaxWidth. The declared default is -1.
				return this.ToggleElement.ThumbMaxWidth;
			}
			set
			{
				this.ToggleElement.ThumbMaxWidth = value;
			}
		}

		/// <summary>
		/// Gets or sets the width of the whole switch bar.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("C1ToggleSwitch.BarWidth", "The width of the switch bar.")]
		[DefaultValue(-1)]
		public int BarWidth
		{
			get
			{
				// BarWidth maps to the element's LabelWidth. The declared default is -1.
				return this.ToggleElement.LabelWidth;
			}
			set
			{
				this.ToggleElement.LabelWidth = value;
			}
		}
		/// <summary>
		/// Occurs when the switch is toggled.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1ToggleSwitch.Toggled", " Occurs when the control's state is changed.")]
		public event EventHandler Toggled;

		/// <summary>
		/// Raises <see cref="Toggled"/> event
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnToggled(EventArgs e)
		{
			if (Toggled != null) Toggled(this, e);
		}

		/// <summary>
		/// Simulates a click on the <see cref="C1ToggleSwitch"/>.
		/// </summary>
		public void Toggle()
		{
			// Goes through the Value setter, so it always changes the value and raises Toggled.
			Value = !Value;
		}

		protected override Size DefaultSize
		{
			get
			{
				return LayoutDefaults.LargeButtonSize;
			}
		}

		protected override void OnClick(EventArgs e)
		{
			// The value flips before base.OnClick, so Click handlers already see the new Value.
			Toggle();
			base.OnClick(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Only a left-button release while the handle is pressed toggles. Click and MouseClick
			// are raised by hand because StandardClick is off.
			if (e.Button == MouseButtons.Left && ToggleElement.IsHandlePressed)
			{
				OnClick(e);
				OnMouseClick(e);
			}

			base.OnMouseUp(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Enter toggles at once on key down.
			if(e.KeyCode == Keys.Enter)
			{
				if(!e.Handled)
				{
					OnClick(EventArgs.Empty);
					e.Handled = true;
				}
			}
			// Space only arms the thumb here. The toggle happens on key up.
			if (e.KeyCode == Keys.Space)
			{
				if(!e.Handled)
				{
					ToggleElement.SetThumbPressed(true);

					e.Handled = true;
				}
			}
			base.OnKeyDown(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Space)
			{
				// Toggles only if the thumb is still pressed, so Escape between Space down and up
				// cancels the toggle.
				if (!e.Handled && ToggleElement.IsHandlePressed)
				{
					OnClick(EventArgs.Empty);
					ToggleElement.SetThumbPressed(false);
					e.Handled = true;
				}
			}
			if(e.KeyCode == Keys.Escape)
			{
				if(!e.Handled)
				{
					// Escape releases the thumb without changing Value.
					ToggleElement.SetThumbPressed(false);
					e.Handled = true;
				}
			}
			base.OnKeyUp(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			if (IsDisposed)
				return;

			// When the control gains focus with no inner element focused, focus moves to the
			// switch element.
			if (FocusedElement == null)
			{
				Focus(Element);
			}
			base.OnGotFocus(e);
		}

		#region Accessibility

		protected override UiaItem CreateUiaItem(UiaItem uiaParent = null)
		{
			var ownerControl = this as Control;

			return new UiaToggleButton(this as ISupportUia, this as IUiaToggleButton, uiaParent, null, null,
				ownerControl, null, null);
		}

		#endregion Accessibility

		string IUiaToggleButton.AcceleratorKey
		{
			get { return string.Empty; }
		}

		ToggleState IUiaToggleProvider.ToggleState
		{
			// Maps the Boolean Value to On or Off only. Indeterminate is never reported.
			get
			{
				if (Value == false)
					return ToggleState.Off;
				return ToggleState.On;
			}
		}

		/// <summary>
		/// Text is hidden from the designer and not serialized. The shown labels come from OnText
		/// and OffText.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}
	}
}
