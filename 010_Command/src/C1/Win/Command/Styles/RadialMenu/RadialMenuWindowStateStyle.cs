using System.ComponentModel;
using System.Drawing;

using C1.Win.Themes;
using C1.Win.Command.Localization;

namespace C1.Win.Command.Styles.RadialMenu
{
    /// <summary>
    /// Represents a style containing display attributes that determine the general appearance of the <see cref="C1.Win.Command.RadialMenu.C1RadialMenu"/> element in a certain state.
    /// </summary>
    public class RadialMenuWindowStateStyle : BaseStyle
    {
        /// <summary>
        /// Must equal the name of RadialMenuWindowStyle.Default, because Parent finds the base
        /// state by this string.
        /// </summary>
        const string defaultStyleName = "Default";

        /// <summary>
        /// Initializes a new instance of the <see cref="RadialMenuWindowStateStyle"/> class.
        /// </summary>
        public RadialMenuWindowStateStyle() : this(null) { }

        /// <summary>
        /// Reached with a null provider from the public constructor.
        /// </summary>
        internal RadialMenuWindowStateStyle(BaseThemeProvider provider) : base(provider) { }

        /// <summary>
        /// Gets or sets the System.Drawing.Color used to paint the background of the element.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [C1Description("Style.BackColor", "The System.Drawing.Color used to paint the background.")]
        public Color BackColor
        {
            get
            {
                // Unset values come from Default, then from SystemColors.Control.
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
		/// Gets or sets the System.Drawing.Color used to draw the border around the element.
		/// </summary>
		[C1Description("Style.BorderColor", "The System.Drawing.Color used to draw the border around the element.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color BorderColor
		{
			get
			{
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
			return !IsDefaultProperty("BorderColor");
		}

		/// <summary>
		/// Resets the <see cref="BorderColor"/> property to
		/// default value (if exist).
		/// </summary>
		protected void ResetBorderColor()
		{
			ResetProperty("BorderColor");
		}

		/// <summary>
		/// Not a style value, so it is never serialized or reset.
		/// </summary>
		[StyledPropertyCollection.ExcludeFromStyledProperty]
		protected override StyledPropertyCollection Parent
		{
			get
			{
				// A Disabled window state reads unset values from its owner's "Default" entry; the
				// Default state has no parent.
				StyledPropertyCollection owner = Owner;
				object parent;
				// The name check keeps the Default state from being its own parent.
				if (owner != null && this.Name != defaultStyleName && owner.TryGetProperty(out parent, defaultStyleName))
					return parent as StyledPropertyCollection;
				return null;
			}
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
			// Border defaults to a darker system color than the background, so an unstyled window
			// still shows an outline.
			switch (name)
			{
				case "BackColor": return SystemColors.Control;
                case "BorderColor": return SystemColors.ControlDark;
                default:
                    break;
            }

			return base.OnGetUninitializedProperty(name);
		}
    }
}
