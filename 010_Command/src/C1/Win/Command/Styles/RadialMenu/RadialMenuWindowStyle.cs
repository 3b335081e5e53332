using System.ComponentModel;

using C1.Win.Themes;
using C1.Win.Command.Localization;

namespace C1.Win.Command.Styles.RadialMenu
{
    /// <summary>
    /// Represents a style containing display attributes that determine the general appearance of the <see cref="C1.Win.Command.RadialMenu.C1RadialMenu"/> element in the specific states.
    /// </summary>
    public class RadialMenuWindowStyle : BaseStyle
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RadialMenuWindowStyle"/> class.
        /// </summary>
        public RadialMenuWindowStyle() : this(null) { }

        /// <summary>
        /// Both states are created at construction so their accessors and the ShouldSerialize and
        /// Reset methods never meet null.
        /// </summary>
        internal RadialMenuWindowStyle(BaseThemeProvider provider)
            : base(provider) 
        {
            // Default is stored under "Default"; the state style's Parent finds it by that name.
            Default = new RadialMenuWindowStateStyle();
            // Disabled starts empty and shows Default's colors until its own are set.
            Disabled = new RadialMenuWindowStateStyle();
        }
        
		/// <summary>
		/// Gets the style containing display attributes that determine the general appearance of the element in the default state.
		/// </summary>
		[C1Description("Style.Default", "The style containing display attributes that determine the general appearance of the element in the default state.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RadialMenuWindowStateStyle Default
		{
			get
			{
				return (RadialMenuWindowStateStyle)GetProperty("Default");
			}
			set
			{
				SetProperty(value, "Default");
			}
		}

		/// <summary>
		/// Determines whether the value of the <see cref="Default"/>
		/// property should be persisted.
		/// </summary>
		/// <returns>
		/// Returns true if the value of the property should be persisted; otherwise false.
		/// </returns>
		protected bool ShouldSerializeDefault()
		{
			// Persisted only when the nested state holds its own values.
			return !Default.IsDefault;
		}

		/// <summary>
		/// Resets the <see cref="Default"/> property to
		/// default value (if exist).
		/// </summary>
		protected void ResetDefault()
		{
			// Clears values in place and keeps the same state object.
			Default.Reset();
		}

		/// <summary>
		/// Gets the style containing display attributes that determine the general appearance of the element in the disabled state.
		/// </summary>
		[C1Description("Style.Disabled", "The style containing display attributes that determine the general appearance of the element in the disabled state.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RadialMenuWindowStateStyle Disabled
		{
			get
			{
				return (RadialMenuWindowStateStyle)GetProperty("Disabled");
			}
			set
			{
				SetProperty(value, "Disabled");
			}
		}

		/// <summary>
		/// Determines whether the value of the <see cref="Disabled"/>
		/// property should be persisted.
		/// </summary>
		/// <returns>
		/// Returns true if the value of the property should be persisted; otherwise false.
		/// </returns>
		protected bool ShouldSerializeDisabled()
		{
			// Persisted only when the disabled state overrides something.
			return !Disabled.IsDefault;
		}

		/// <summary>
		/// Resets the <see cref="Disabled"/> property to
		/// default value (if exist).
		/// </summary>
		protected void ResetDisabled()
		{
			Disabled.Reset();
		}
    }
}
