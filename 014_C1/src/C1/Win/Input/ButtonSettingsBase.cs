using C1.Win.Input.Localization;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace C1.Win.Input
{
	/// <summary>Summary ButtonSettingsBase.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class ButtonSettingsBase : INotifyPropertyChanged
	{
		#region Constructor

		/// <summary>
		/// Create instance <see cref="ButtonSettingsBase"/>
		/// </summary>
		/// <param name="defaultVisible">The value indicating whether to display the button.</param>
		protected ButtonSettingsBase(bool defaultVisible = false)
		{
			// The default is stored before ResetVisible, which reads it. No handler can be
			// attached yet, so no listener sees an event from this call.
			this.defaultVisible = defaultVisible;
			ResetVisible();
		}

		#endregion

		#region Fields

		private bool visible;
		private readonly bool defaultVisible;
		private bool enabled = true;
		private int width = 16;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets value indicating whether the button are displayed.
		/// </summary>
		[C1Description("ButtonSettingsBase.Visible", "The value indicating whether the button are displayed.")]
		public bool Visible
		{
			get
			{
				return visible;
			}
			set
			{
				// An event is raised only on an actual change, so assigning the same value causes
				// no redraw.
				if (visible != value)
				{
					visible = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// This designer pattern is used instead of DefaultValue because the constructor sets the
		/// default for Visible per instance.
		/// </summary>
		protected bool ShouldSerializeVisible()
		{
			return defaultVisible != Visible;
		}

		protected void ResetVisible()
		{
			Visible = defaultVisible;
		}

		/// <summary>
		/// Gets or sets value indicating whether the button can respond to user
		/// interaction.
		/// </summary>
		[DefaultValue(true)]
		[C1Description("ButtonSettingsBase.Enabled", "The value indicating whether the button can respond to user interaction.")]
		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				if (enabled != value)
				{
					enabled = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the button width.
		/// </summary>
		[DefaultValue(16)]
		[C1Description("ButtonSettingsBase.Width", "The width of the button.")]
		public int Width
		{
			get
			{
				return width;
			}
			set
			{
				if (width != value)
				{
					width = value;
					OnPropertyChanged();
				}
			}
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Raised when a property value changes.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region Raise PropertyChanged

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event, passing the source property.
		/// </summary>
		protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion

		#region Reset State

		internal virtual bool HasNonDefaultValues()
		{
			// The literal 16 must match the field initializer, DefaultValue(16) and
			// ResetToDefaults, or the designer saves or skips Width wrongly.
			return Width != 16 || !Enabled || ShouldSerializeVisible();
		}

		internal virtual void ResetToDefaults()
		{
			// Each setter raises PropertyChanged only for a value that differs, so resetting an
			// unchanged button raises nothing.
			Width = 16;
			Enabled = true;
			ResetVisible();
		}

		#endregion

		public override string ToString()
		{
			return "ButtonSettingsBase";
		}
	}
}
