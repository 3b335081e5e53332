using System.ComponentModel;
using System.Drawing;

using C1.Win.Themes;
using C1.Win.Command.Localization;

namespace C1.Win.Command.Styles.RadialMenu
{
    /// <summary>
    /// Represents a style containing display attributes that determine the general appearance of the <see cref="C1.Win.Command.RadialMenu.C1RadialMenuItem"/> element in the specific states.
    /// </summary>
    public class RadialMenuItemStyle : BaseStyle
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RadialMenuItemStyle"/> class.
        /// </summary>
        public RadialMenuItemStyle() : this(null) { }

        /// <summary>
        /// All four state styles are created up front, so the getters and the ShouldSerialize and
        /// Reset methods can dereference them without null checks.
        /// </summary>
        internal RadialMenuItemStyle(BaseThemeProvider provider)
            : base(provider) 
        {
            Default = new RadialMenuItemStateStyle();
            Hot = new RadialMenuItemStateStyle();
            Pressed = new RadialMenuItemStateStyle();
            Disabled = new RadialMenuItemStateStyle();
        }


        /// <summary>
        /// Gets or sets the icon displayed instead of the radial menu item's arrow for expandable items.
        /// </summary>
        [C1Description("Style.SubMenuImage", "The icon displayed instead of the radial menu item's arrow for expandable items.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Image SubMenuImage
        {
            get
            {
                // Kept on the item style rather than per state, so the same submenu icon is used
                // in every state.
                return (Image)GetProperty("SubMenuImage");
            }
            set
            {
                SetProperty(value, "SubMenuImage");
            }
        }


        /// <summary>
        /// Determines whether the value of the <see cref="SubMenuImage"/>
        /// property should be persisted.
        /// </summary>
        /// <returns>
        /// Returns true if the value of the property should be persisted; otherwise false.
        /// </returns>
        protected bool ShouldSerializeSubMenuImage()
        {
            return !IsDefaultProperty("SubMenuImage");
        }


        /// <summary>
        /// Resets the <see cref="SubMenuImage"/> property to
        /// default value (if exist).
        /// </summary>
        protected void ResetSubMenuImage()
        {
            ResetProperty("SubMenuImage");
        }

		/// <summary>
		/// Gets the style containing display attributes that determine the general appearance of the element in the default state.
		/// </summary>
		[C1Description("Style.Default", "The style containing display attributes that determine the general appearance of the element in the default state.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RadialMenuItemStateStyle Default
		{
			get
			{
				// The string must match defaultStyleName in RadialMenuItemStateStyle, which child
				// states use to find this entry as their parent.
				return (RadialMenuItemStateStyle)GetProperty("Default");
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
			// The nested style is persisted as content, and only when at least one of its own
			// values differs from the default.
			return !Default.IsDefault;
		}

		/// <summary>
		/// Resets the <see cref="Default"/> property to
		/// default value (if exist).
		/// </summary>
		protected void ResetDefault()
		{
			// Resets the values inside the existing state style instead of replacing it, so the
			// object stays in place and keeps its owner link.
			Default.Reset();
		}

		/// <summary>
		/// Gets the style containing display attributes that determine the general appearance of the element in the hot (hovered) state.
		/// </summary>
		[C1Description("Style.Hot", "The style containing display attributes that determine the general appearance of the element in the hot state.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RadialMenuItemStateStyle Hot
		{
			get
			{
				// Hot has no values of its own by default; unset values resolve through its Parent
				// to the Default state style.
				return (RadialMenuItemStateStyle)GetProperty("Hot");
			}
			set
			{
				SetProperty(value, "Hot");
			}
		}

		/// <summary>
		/// Determines whether the value of the <see cref="Hot"/>
		/// property should be persisted.
		/// </summary>
		/// <returns>
		/// Returns true if the value of the property should be persisted; otherwise false.
		/// </returns>
		protected bool ShouldSerializeHot()
		{
			// Asks the nested style whether it holds any non-default value; an inherited value
			// does not count.
			return !Hot.IsDefault;
		}

		/// <summary>
		/// Resets the <see cref="Hot"/> property to
		/// default value (if exist).
		/// </summary>
		protected void ResetHot()
		{
			Hot.Reset();
		}

		/// <summary>
		/// Gets the style containing display attributes that determine the general appearance of the element in the pressed state.
		/// </summary>
		[C1Description("Style.Pressed", "The style containing display attributes that determine the general appearance of the element in the pressed state.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RadialMenuItemStateStyle Pressed
		{
			get
			{
				return (RadialMenuItemStateStyle)GetProperty("Pressed");
			}
			set
			{
				SetProperty(value, "Pressed");
			}
		}

		/// <summary>
		/// Determines whether the value of the <see cref="Pressed"/>
		/// property should be persisted.
		/// </summary>
		/// <returns>
		/// Returns true if the value of the property should be persisted; otherwise false.
		/// </returns>
		protected bool ShouldSerializePressed()
		{
			// A pressed state left empty inherits everything from Default.
			return !Pressed.IsDefault;
		}

		/// <summary>
		/// Resets the <see cref="Pressed"/> property to
		/// default value (if exist).
		/// </summary>
		protected void ResetPressed()
		{
			Pressed.Reset();
		}

		/// <summary>
		/// Gets the style containing display attributes that determine the general appearance of the element in its disabled state.
		/// </summary>
		[C1Description("Style.Disabled", "The style containing display attributes that determine the general appearance of the disabled element on the screen.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RadialMenuItemStateStyle Disabled
		{
			get
			{
				return (RadialMenuItemStateStyle)GetProperty("Disabled");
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
			// Unset disabled values also come from Default, so a disabled item looks like a normal
			// one until its colors are set.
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

		/// <summary>
		/// The method returns default property value.
		/// </summary>
		/// <param name="name">
		/// The property name whose value should be retrieved.
		/// </param>
		/// <returns>
		/// Corresponding default property value.
		/// </returns>
		protected override object OnGetUninitializedProperty(string name)
		{
			// With no image set, the item falls back to its usual arrow.
			if (name == "SubMenuImage")
				return null;

			// Any other name, including the state style names, goes to BaseStyle.
			return base.OnGetUninitializedProperty(name);
		}
    }
}
