using System.Drawing;

using System.ComponentModel;

using C1.Win.Themes;
using C1.Win.Command.Localization;

namespace C1.Win.Command.Styles.RadialMenu
{
    /// <summary>
    /// Represents a style containing display attributes that determine the general appearance of the <see cref="NavigationButtonStateStyle"/> element in a certain state.
    /// </summary>
    public class NavigationButtonStateStyle : BaseStyle
    { 
        /// <summary>
        /// Must match the property name under which the owning style stores its default-state
        /// style, because Parent looks the sibling up by this string.
        /// </summary>
        const string defaultStyleName = "Default";

        /// <summary>
        /// Initializes a new instance of the <see cref="NavigationButtonStateStyle"/> class.
        /// </summary>
        public NavigationButtonStateStyle() : this(null) { }

        /// <summary>
        /// Passes the theme provider to BaseStyle; the public constructor passes null, so a style
        /// built in code starts without a provider.
        /// </summary>
        internal NavigationButtonStateStyle(BaseThemeProvider provider) : base(provider) { }

        /// <summary>
        /// Gets or sets the icon displayed in the radial menu's center button in this state.
        /// </summary>
        [C1Description("Style.Image", "The icon displayed in the radial menu's center button.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Image Image
        {
            get
            {
                // The cast assumes the stored or defaulted value is an Image or null;
                // OnGetUninitializedProperty returns null for "Image", so an unset icon reads as
                // no icon.
                return (Image)GetProperty("Image");
            }
            set
            {
                SetProperty(value, "Image");
            }
        }

        
        /// <summary>
        /// Determines whether the value of the <see cref="Image"/>
        /// property should be persisted.
        /// </summary>
        /// <returns>
        /// Returns true if the value of the property should be persisted; otherwise false.
        /// </returns>
        protected bool ShouldSerializeImage()
        {
            // Only values that differ from the default are written by the designer, so an
            // inherited or system default is never persisted.
            return !IsDefaultProperty("Image");
        }

        
        /// <summary>
        /// Resets the <see cref="Image"/> property to
        /// default value (if exist).
        /// </summary>
        protected void ResetImage()
        {
            ResetProperty("Image");
        }
        

        /// <summary>
        /// Gets or sets the System.Drawing.Color used to paint the background of the element in this state.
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
        /// Gets or sets the System.Drawing.Color used to draw the border around the element in this state.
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
        /// Excluded from the styled property set so the inheritance link itself is never treated as
        /// a style value, serialized or reset.
        /// </summary>
        [StyledPropertyCollection.ExcludeFromStyledProperty]
        protected override StyledPropertyCollection Parent
        {
            get
            {
                // A state style inherits unset values from its owner's "Default" entry; the
                // default style itself and a style with no owner have no parent.
                StyledPropertyCollection owner = Owner;
                object parent;
                // The name check stops the default style from naming itself as its parent, which
                // would make lookups loop back on themselves.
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
            // Fallback values used when neither this style nor its parent sets the property;
            // system colors follow the current Windows color scheme.
            switch (name)
            {
                case "Image": return null;
                case "BackColor": return SystemColors.ControlDark;
                case "BorderColor": return SystemColors.ControlDarkDark;
                default:
                    break;
            }

            // Names not listed here fall through to BaseStyle.
            return base.OnGetUninitializedProperty(name);
        }
    }
}
