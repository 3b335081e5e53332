using System.ComponentModel;
using System.Drawing;

using C1.Win.Themes;
using C1.Win.Command.Localization;

namespace C1.Win.Command.Styles.RadialMenu
{
	/// <summary>
	/// Represents a style containing display attributes that determine the general appearance of the <see cref="C1.Win.Command.RadialMenu.C1RadialMenuItem"/> element in the specific states.
	/// </summary>
	public class RadialMenuItemBorderStateStyle : BaseStyle
    {
        /// <summary>
        /// Must match the property name under which the owning style stores its default-state
        /// style, because Parent looks the sibling up by this string.
        /// </summary>
        const string defaultStyleName = "Default";

        /// <summary>
        /// Initializes a new instance of the <see cref="RadialMenuItemBorderStateStyle"/> class.
        /// </summary>
        public RadialMenuItemBorderStateStyle() : this(null) { }

        /// <summary>
        /// The public constructor reaches this one with a null provider.
        /// </summary>
        internal RadialMenuItemBorderStateStyle(BaseThemeProvider provider) : base(provider) { }

		/// <summary>
		/// Gets or sets the System.Drawing.Color used to draw the border around the element in the specific state.
		/// </summary>
		[C1Description("Style.BorderColor", "The System.Drawing.Color used to draw the border around the element.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color BorderColor
		{
			get
			{
				// When no border color is set here or in a parent, the getter returns
				// SystemColors.ButtonShadow from OnGetUninitializedProperty.
				return (Color)GetProperty("BorderColor");
			}
			set
			{
				SetProperty(value, "BorderColor");
			}
		}

		/// <summary>
		/// Determines whether the value of the <see cref="BorderColor"/>
		/// property should be persisted.
		/// </summary>
		/// <returns>
		/// Returns true if the value of the property should be persisted; otherwise false.
		/// </returns>
		protected bool ShouldSerializeBorderColor()
		{
			// A color equal to the resolved default is not written by the designer.
			return !IsDefaultProperty("BorderColor");
		}

		/// <summary>
		/// Resets the <see cref="BorderColor"/> property to
		/// default value (if exist).
		/// </summary>
		protected void ResetBorderColorr()
		{
			ResetProperty("BorderColor");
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
			// The fallback is a system color, so it follows the Windows color scheme instead of a
			// fixed RGB value.
			if (name == "BorderColor")
				return SystemColors.ButtonShadow;

			return base.OnGetUninitializedProperty(name);
		}

		/// <summary>
		/// Kept out of the styled property set so the link to the Default state is never serialized
		/// or reset as a value.
		/// </summary>
		[StyledPropertyCollection.ExcludeFromStyledProperty]
		protected override StyledPropertyCollection Parent
		{
			get
			{
				// With no owner, or when this style is the Default itself, there is no parent and
				// uncovered names go to OnGetUninitializedProperty.
				StyledPropertyCollection owner = Owner;
				object parent;
				// The name check keeps the Default style from becoming its own parent.
				if (owner != null && this.Name != defaultStyleName && owner.TryGetProperty(out parent, defaultStyleName))
					return parent as StyledPropertyCollection;
				return null;
			}
		}
    }
}
