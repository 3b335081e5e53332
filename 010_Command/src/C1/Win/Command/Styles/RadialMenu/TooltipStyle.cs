using System.Drawing;
using System.ComponentModel;

using C1.Win.Themes;
using C1.Win.Command.Localization;

namespace C1.Win.Command.Styles.RadialMenu
{
    /// <summary>
    /// Represents a style containing display attributes used to paint a hint displayed when a pointer is moved over the tooltip item.
    /// </summary>
    public class TooltipStyle : BaseStyle
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TooltipStyle"/> class.
        /// </summary>
        public TooltipStyle() : this(null) { }

        /// <summary>
        /// Unlike the other styles, defaults are set as values here instead of returned from
        /// OnGetUninitializedProperty; for example, BorderWidth 1 and padding 4 on each side add 5
        /// pixels per edge around the text.
        /// </summary>
        internal TooltipStyle(BaseThemeProvider provider) : base(provider)
        {
            BorderWidth = 1;
            PaddingVertical = 4;
            PaddingHorizontal = 4;
            
            // These assignments store values, so whether ShouldSerialize treats them as default
            // depends on how BaseStyle's IsDefaultProperty compares them.
            BackColor = SystemColors.Info;
            ForeColor = SystemColors.InfoText;
            // Border and text share InfoText by default; changing ForeColor does not change the
            // border.
            BorderColor = SystemColors.InfoText;
        }

		/// <summary>
		/// Gets or sets the width of the border around the element.
		/// </summary>
		[C1Description("Style.BorderWidth", "The width of the border around the element.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int BorderWidth
		{
			get
			{
				return (int)GetProperty("BorderWidth");
			}
			set
			{
				SetProperty(value, "BorderWidth");
			}
		}

		/// <summary>
		/// Determines whether the value of the <see cref="BorderWidth"/>
		/// property should be persisted.
		/// </summary>
		/// <returns>
		/// Returns true if the value of the property should be persisted; otherwise false.
		/// </returns>
		protected bool ShouldSerializeBorderWidth()
		{
			return !IsDefaultProperty("BorderWidth");
		}

		/// <summary>
		/// Resets the <see cref="BorderWidth"/> property to
		/// default value (if exist).
		/// </summary>
		protected void ResetBorderWidth()
		{
			ResetProperty("BorderWidth");
		}

		/// <summary>
		/// Gets or sets the thickness of the horizontal padding between the element edges and its content.
		/// </summary>
		[C1Description("Style.PaddingHorizontal", "The thickness of the horizontal padding between the element edges and its content.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int PaddingHorizontal
		{
			get
			{
				return (int)GetProperty("PaddingHorizontal");
			}
			set
			{
				SetProperty(value, "PaddingHorizontal");
			}
		}

		/// <summary>
		/// Determines whether the value of the <see cref="PaddingHorizontal"/>
		/// property should be persisted.
		/// </summary>
		/// <returns>
		/// Returns true if the value of the property should be persisted; otherwise false.
		/// </returns>
		protected bool ShouldSerializePaddingHorizontal()
		{
			return !IsDefaultProperty("PaddingHorizontal");
		}

		/// <summary>
		/// Resets the <see cref="PaddingHorizontal"/> property to
		/// default value (if exist).
		/// </summary>
		protected void ResetPaddingHorizontal()
		{
			ResetProperty("PaddingHorizontal");
		}

		/// <summary>
		/// Gets or sets the thickness of the vertical padding between the element edges and its content.
		/// </summary>
		[C1Description("Style.PaddingVertical", "The thickness of the vertical padding between the element edges and its content.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int PaddingVertical
		{
			get
			{
				return (int)GetProperty("PaddingVertical");
			}
			set
			{
				SetProperty(value, "PaddingVertical");
			}
		}

		/// <summary>
		/// Determines whether the value of the <see cref="PaddingVertical"/>
		/// property should be persisted.
		/// </summary>
		/// <returns>
		/// Returns true if the value of the property should be persisted; otherwise false.
		/// </returns>
		protected bool ShouldSerializePaddingVertical()
		{
			return !IsDefaultProperty("PaddingVertical");
		}

		/// <summary>
		/// Resets the <see cref="PaddingVertical"/> property to
		/// default value (if exist).
		/// </summary>
		protected void ResetPaddingVertical()
		{
			ResetProperty("PaddingVertical");
		}

		/// <summary>
		/// Gets or sets the System.Drawing.Color used to paint the background of the element.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[C1Description("Style.BackColor", "The System.Drawing.Color used to paint the background.")]
		public Color BackColor
		{
			get
			{
				return (Color)GetProperty("BackColor");
			}
			set
			{
				SetProperty(value, "BackColor");
			}
		}

		/// <summary>
		/// Determines whether the value of the <see cref="BackColor"/>
		/// property should be persisted.
		/// </summary>
		/// <returns>
		/// Returns true if the value of the property should be persisted; otherwise false.
		/// </returns>
		protected bool ShouldSerializeBackColor()
		{
			return !IsDefaultProperty("BackColor");
		}

		/// <summary>
		/// Resets the <see cref="BackColor"/> property to
		/// default value (if exist).
		/// </summary>
		protected void ResetBackColor()
		{
			ResetProperty("BackColor");
		}

		/// <summary>
		/// Gets or sets the System.Drawing.Color used to write the text of the element.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[C1Description("Style.ForeColor", "The System.Drawing.Color used to write the text.")]
		public Color ForeColor
		{
			get
			{
				return (Color)GetProperty("ForeColor");
			}
			set
			{
				SetProperty(value, "ForeColor");
			}
		}

		/// <summary>
		/// Determines whether the value of the <see cref="ForeColor"/>
		/// property should be persisted.
		/// </summary>
		/// <returns>
		/// Returns true if the value of the property should be persisted; otherwise false.
		/// </returns>
		protected bool ShouldSerializeForeColor()
		{
			return !IsDefaultProperty("ForeColor");
		}

		/// <summary>
		/// Resets the <see cref="ForeColor"/> property to
		/// default value (if exist).
		/// </summary>
		protected void ResetForeColor()
		{
			ResetProperty("ForeColor");
		}

		/// <summary>
		/// Gets or sets the System.Drawing.Color used to draw the border around the element.
		/// </summary>
		[C1Description("Style.BorderColor", "The System.Drawing.Color used to draw the border around the element.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color BorderColor
		{
			get
			{
				// BorderColor has no ShouldSerialize or Reset method here, unlike the other
				// properties.
				return (Color)GetProperty("BorderColor");
			}
			set
			{
				SetProperty(value, "BorderColor");
			}
		}

		/// <summary>
		/// Gets or sets the text font of the element.
		/// </summary>
		[C1Description("Style.Font", "The text font of the element.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Font Font
		{
			get
			{
				// No default font is assigned here, so an unset font resolves through BaseStyle.
				return (Font)GetProperty("Font");
			}
			set
			{
				SetProperty(value, "Font");
			}
		}

		/// <summary>
		/// Determines whether the value of the <see cref="Font"/>
		/// property should be persisted.
		/// </summary>
		/// <returns>
		/// Returns true if the value of the property should be persisted; otherwise false.
		/// </returns>
		protected bool ShouldSerializeFont()
		{
			return !IsDefaultProperty("Font");
		}

		/// <summary>
		/// Resets the <see cref="Font"/> property to
		/// default value (if exist).
		/// </summary>
		protected void ResetFont()
		{
			ResetProperty("Font");
		}
    }
}
