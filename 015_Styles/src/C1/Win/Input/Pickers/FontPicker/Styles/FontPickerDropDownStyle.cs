using C1.Win.Input.Pickers.Localization;
using C1.Win.Input.Pickers.Styles;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.Input.Pickers.FontPicker.Styles
{
	/// <summary>
	/// Defines the a style used to draw the drop-down element for a C1FontPicker control.
	/// </summary>
	public class FontPickerDropDownStyle : PickerDropDownStyle
    {
		/// <summary>
		/// The constructor is internal, so only this assembly can create the style, and designer
		/// code can only change its values.
		/// </summary>
		internal FontPickerDropDownStyle()
		{
		}

		/// <summary>
		/// Specifies the <see cref="Color"/> used to paint the text.
		/// </summary>
		[C1Description("Style.ForeColor", "The System.Drawing.Color used to paint the text.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color ForeColor
		{
			get
			{
				// The cast assumes the stored value is a Color, so the property key string must
				// match the one used by SetProperty.
				return (Color)GetProperty("ForeColor");
			}
			set
			{
				SetProperty(value, "ForeColor");
			}
		}

		/// <summary>
		/// Should serialize <see cref="ForeColor"/> property.
		/// </summary>
		protected bool ShouldSerializeForeColor()
		{
			// Windows Forms finds ShouldSerialize and Reset methods by name through reflection, so
			// renaming the property or either method silently stops the designer from omitting
			// default values.
			return !IsDefaultProperty("ForeColor");
		}

		/// <summary>
		/// Resets <see cref="ForeColor"/> property.
		/// </summary>
		protected void ResetForeColor()
		{
			// The default comes back from the base storage, and ShouldSerializeForeColor then
			// returns false.
			ResetProperty("ForeColor");
		}

		/// <summary>
		/// Specifies the <see cref="C1.Framework.Thickness"/> of the padding between the element edges and its content.
		/// </summary>
		[C1Description("Style.Padding", "The thickness of the padding between the element edges and its content.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public C1.Framework.Thickness Padding
		{
			get
			{
				return (C1.Framework.Thickness)GetProperty("Padding");
			}
			set
			{
				SetProperty(value, "Padding");
			}
		}

		/// <summary>
		/// Should serialize <see cref="Padding"/> property.
		/// </summary>
		protected bool ShouldSerializePadding()
		{
			return !IsDefaultProperty("Padding");
		}

		/// <summary>
		/// Resets <see cref="Padding"/> property.
		/// </summary>
		protected void ResetPadding()
		{
			ResetProperty("Padding");
		}
	}
}
