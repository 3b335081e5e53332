using C1.Win.Input.Localization;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace C1.Win.Input
{
	/// <summary>Class ButtonsSettings.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ButtonsSettings : INotifyPropertyChanged
	{
		/// <summary>
		/// Create instance <see cref="ButtonsSettings"/>
		/// </summary>
		/// <param name="defaulVisibleUpDown">The value indicating whether UpDown buttons are displayed.</param>
		/// <param name="defaultVisibleDropDown">The value indicating whether the dropdown button is displayed.</param>
		///<param name="defaultVisibleModal">The value indicating whether the modal button is displayed.</param>
		/// <param name="defaultVisibleCustom">The value indicating whether the custom button is displayed.</param>
		public ButtonsSettings(bool defaulVisibleUpDown = false, bool defaultVisibleDropDown = false,
			bool defaultVisibleModal = false, bool defaultVisibleCustom = false)
		{
			// These instances replace the ones from the property initializers. Only these are
			// subscribed, so only their changes are forwarded.
			UpDownButton = new UpDownButtonSettings(defaulVisibleUpDown);
			UpDownButton.PropertyChanged += UpDownButton_PropertyChanged;
			DropDownButton = new ButtonSettings(defaultVisibleDropDown);
			DropDownButton.PropertyChanged += DropDownButton_PropertyChanged;
			ModalButton = new ButtonSettings(defaultVisibleModal);
			ModalButton.PropertyChanged += ModalButton_PropertyChanged;
			CustomButton = new ButtonSettings(defaultVisibleCustom);
			CustomButton.PropertyChanged += CustomButton_PropertyChanged;
		}

		#region Buttons Property

		/// <summary>
		/// Gets a value indicating the UpDown buttons settings.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[C1Description("ButtonsSettings.UpDownButton", "The properties of the UpDown buttons.")]
		public UpDownButtonSettings UpDownButton { get; } = new UpDownButtonSettings(false);

		/// <summary>
		/// With Content serialization the designer writes the nested properties. This returns false
		/// while the button holds only its defaults, so nothing is written for it.
		/// </summary>
		protected bool ShouldSerializeUpDownButton()
		{
			return UpDownButton.HasNonDefaultValues();
		}

		/// <summary>
		/// The reset goes through the setters, so the field is told about each value that is
		/// actually restored.
		/// </summary>
		protected void ResetUpDownButton()
		{
			UpDownButton.ResetToDefaults();
		}

		/// <summary>
		/// Gets a value indicating the dropdown button settings.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[C1Description("ButtonsSettings.DropDownButton", "The properties of the DropDown button.")]
		public ButtonSettings DropDownButton { get; } = new ButtonSettings(false);

		protected bool ShouldSerializeDropDownButton()
		{
			return DropDownButton.HasNonDefaultValues();
		}

		protected void ResetDropDownButton()
		{
			DropDownButton.ResetToDefaults();
		}

		/// <summary>
		/// Gets a value indicating the modal button settings.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[C1Description("ButtonsSettings.ModalButton", "The properties of the Modal button.")]
		public ButtonSettings ModalButton { get; } = new ButtonSettings(false);

		protected bool ShouldSerializeModalButton()
		{
			return ModalButton.HasNonDefaultValues();
		}

		protected void ResetModalButton()
		{
			ModalButton.ResetToDefaults();
		}

		/// <summary>
		/// Gets a value indicating the custom button settings.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[C1Description("ButtonsSettings.CustomButton", "The properties of the Custom button.")]
		public ButtonSettings CustomButton { get; } = new ButtonSettings(false);

		protected bool ShouldSerializeCustomButton()
		{
			return CustomButton.HasNonDefaultValues();
		}

		protected void ResetCustomButton()
		{
			CustomButton.ResetToDefaults();
		}

		void CustomButton_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Forwarded names carry a button prefix. For example, a Width change on CustomButton
			// arrives as "Custom_Width", so listeners must match these composite names.
			OnPropertyChanged("Custom_" + e.PropertyName);
		}

		void ModalButton_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged("Modal_" + e.PropertyName);
		}

		void DropDownButton_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged("DropDown_" + e.PropertyName);
		}

		void UpDownButton_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged("UpDown_" + e.PropertyName);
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

		/// <summary>
		/// This is true if any button differs from its defaults. Evaluation stops at the first one
		/// found.
		/// </summary>
		internal virtual bool AnySubSettingsModified()
		{
			return UpDownButton.HasNonDefaultValues() || DropDownButton.HasNonDefaultValues() ||
				CustomButton.HasNonDefaultValues() || ModalButton.HasNonDefaultValues();
		}

		internal virtual void ResetAllToDefaults()
		{
			// Each reset raises prefixed change events for the values it restores, in this button
			// order.
			UpDownButton.ResetToDefaults();
			CustomButton.ResetToDefaults();
			ModalButton.ResetToDefaults();
			DropDownButton.ResetToDefaults();
		}

		#endregion

		public override string ToString()
		{
			return "ButtonsSettings";
		}
	}
}
