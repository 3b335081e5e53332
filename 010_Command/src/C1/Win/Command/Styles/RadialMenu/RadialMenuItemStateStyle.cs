using System.ComponentModel;
using System.Drawing;

using C1.Win.Themes;
using C1.Win.Command.Localization;

namespace C1.Win.Command.Styles.RadialMenu
{
    /// <summary>
    /// Represents a style containing display attributes that determine the general appearance of the <see cref="C1.Win.Command.RadialMenu.C1RadialMenuItem"/> element in the specific states.
    /// </summary>
    public class RadialMenuItemStateStyle : BaseStyle
    {
        /// <summary>
        /// Must match the property name "Default" in RadialMenuItemStyle; Parent uses it to find
        /// the sibling state to inherit from.
        /// </summary>
        const string defaultStyleName = "Default";
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RadialMenuItemStateStyle"/> class.
        /// </summary>
        public RadialMenuItemStateStyle() : this(null)
        {
            // Only the public constructor creates the border style; built through the internal
            // constructor, BorderStyle stays unset and has no entry in OnGetUninitializedProperty.
            BorderStyle = new RadialMenuItemBorderStyle();
        }

        /// <summary>
        /// No nested border style is created on this path.
        /// </summary>
        internal RadialMenuItemStateStyle(BaseThemeProvider provider)
            : base(provider) { }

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
		/// Gets or sets the System.Drawing.Color used to highlight border of the submenu element.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[C1Description("Style.SubmenuArrowColor", "The System.Drawing.Color used to draw an arrow for a submenu element.")]
		public Color SubmenuArrowColor
		{
			get
			{
				return (Color)GetProperty("SubmenuArrowColor");
			}
			set
			{
				SetProperty(value, "SubmenuArrowColor");
			}
		}

		/// <summary>
		/// Determines whether the value of the <see cref="SubmenuArrowColor"/>
		/// property should be persisted.
		/// </summary>
		/// <returns>
		/// Returns true if the value of the property should be persisted; otherwise false.
		/// </returns>
		protected bool ShouldSerializeSubmenuArrowColor()
		{
			return !IsDefaultProperty("SubmenuArrowColor");
		}

		/// <summary>
		/// Resets the <see cref="SubmenuArrowColor"/> property to
		/// default value (if exist).
		/// </summary>
		protected void ResetSubmenuArrowColor()
		{
			ResetProperty("SubmenuArrowColor");
		}
        
		/// <summary>
		/// Gets or sets the System.Drawing.Color used to highlight border of the checked element.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[C1Description("Style.CheckedHighlightColor", "The System.Drawing.Color used to highlight checked element.")]
		public Color CheckedHighlightColor
		{
			get
			{
				return (Color)GetProperty("CheckedHighlightColor");
			}
			set
			{
				SetProperty(value, "CheckedHighlightColor");
			}
		}
        
		/// <summary>
		/// Determines whether the value of the <see cref="CheckedHighlightColor"/>
		/// property should be persisted.
		/// </summary>
		/// <returns>
		/// Returns true if the value of the property should be persisted; otherwise false.
		/// </returns>
		protected bool ShouldSerializeCheckedHighlightColor()
		{
			return !IsDefaultProperty("CheckedHighlightColor");
		}

		/// <summary>
		/// Resets the <see cref="CheckedHighlightColor"/> property to
		/// default value (if exist).
		/// </summary>
		protected void ResetCheckedHighlightColor()
		{
			ResetProperty("CheckedHighlightColor");
		}

		/// <summary>
		/// Gets or sets the System.Drawing.Color used to highlight border of the hovered element.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[C1Description("Style.HoveredHighlightColor", "The System.Drawing.Color used to highlight hovered element.")]
		public Color HoveredHighlightColor
		{
			get
			{
				return (Color)GetProperty("HoveredHighlightColor");
			}
			set
			{
				SetProperty(value, "HoveredHighlightColor");
			}
		}
        
		/// <summary>
		/// Determines whether the value of the <see cref="HoveredHighlightColor"/>
		/// property should be persisted.
		/// </summary>
		/// <returns>
		/// Returns true if the value of the property should be persisted; otherwise false.
		/// </returns>
		protected bool ShouldSerializeHoveredHighlightColor()
		{
			return !IsDefaultProperty("HoveredHighlightColor");
		}

		/// <summary>
		/// Resets the <see cref="HoveredHighlightColor"/> property to
		/// default value (if exist).
		/// </summary>
		protected void ResetHoveredHighlightColor()
		{
			ResetProperty("HoveredHighlightColor");
		}
        
		/// <summary>
		/// Gets or sets the width of the highlighted line for the checked element.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[C1Description("Style.CheckedHighlightWidth", "The width of the highlighted line for the checked element.")]
		public int CheckedHighlightWidth
		{
			get
			{
				// The cast assumes an int value; an unset width falls back to 2 from
				// OnGetUninitializedProperty.
				return (int)GetProperty("CheckedHighlightWidth");
			}
			set
			{
				SetProperty(value, "CheckedHighlightWidth");
			}
		}

		/// <summary>
		/// Determines whether the value of the <see cref="CheckedHighlightWidth"/>
		/// property should be persisted.
		/// </summary>
		/// <returns>
		/// Returns true if the value of the property should be persisted; otherwise false.
		/// </returns>
		protected bool ShouldSerializeCheckedHighlightWidth()
		{
			return !IsDefaultProperty("CheckedHighlightWidth");
		}

		/// <summary>
		/// Resets the <see cref="CheckedHighlightWidth"/> property to
		/// default value (if exist).
		/// </summary>
		protected void ResetCheckedHighlightWidth()
		{
			ResetProperty("CheckedHighlightWidth");
		}

		/// <summary>
		/// Gets or sets the width of the highlighted line for the hovered element.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[C1Description("Style.HoveredHighlightWidth", "The width of the highlighted line for the hovered element.")]
		public int HoveredHighlightWidth
		{
			get
			{
				return (int)GetProperty("HoveredHighlightWidth");
			}
			set
			{
				SetProperty(value, "HoveredHighlightWidth");
			}
		}

		/// <summary>
		/// Determines whether the value of the <see cref="HoveredHighlightWidth"/>
		/// property should be persisted.
		/// </summary>
		/// <returns>
		/// Returns true if the value of the property should be persisted; otherwise false.
		/// </returns>
		protected bool ShouldSerializeHoveredHighlightWidth()
		{
			return !IsDefaultProperty("HoveredHighlightWidth");
		}

		/// <summary>
		/// Resets the <see cref="HoveredHighlightWidth"/> property to
		/// default value (if exist).
		/// </summary>
		protected void ResetHoveredHighlightWidth()
		{
			ResetProperty("HoveredHighlightWidth");
		}

		/// <summary>
		/// Gets or sets the styles used to draw the border around the element in the specific state.
		/// </summary>
		[C1Description("Style.BorderStyle", "The styles used to draw the border around the element.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public RadialMenuItemBorderStyle BorderStyle
		{
			get
			{
				// Uses the value set on this state, or the one resolved through the Default state
				// style.
				return (RadialMenuItemBorderStyle)GetProperty("BorderStyle");
			}
			set
			{
				SetProperty(value, "BorderStyle");
			}
		}

		/// <summary>
		/// Determines whether the value of the <see cref="BorderStyle"/>
		/// property should be persisted.
		/// </summary>
		/// <returns>
		/// Returns true if the value of the property should be persisted; otherwise false.
		/// </returns>
		protected bool ShouldSerializeBorderStyle()
		{
			// Persisted when the stored border style differs from its default.
			return !IsDefaultProperty("BorderStyle");
		}

		/// <summary>
		/// Resets the <see cref="BorderStyle"/> property to
		/// default value (if exist).
		/// </summary>
		protected void ResetBorderStyle()
		{
			ResetProperty("BorderStyle");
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
				// Font has no case in OnGetUninitializedProperty, so unset values resolve through
				// Default and then BaseStyle.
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

		/// <summary>
		/// Excluded so the inheritance link is not handled as a style value.
		/// </summary>
		[StyledPropertyCollection.ExcludeFromStyledProperty]
		protected override StyledPropertyCollection Parent
		{
			get
			{
				// Non-default item states read unset values from the owner's "Default" entry; the
				// default state and ownerless styles have no parent.
				StyledPropertyCollection owner = Owner;
				object parent;
				// The name comparison keeps Default from naming itself as its parent.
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
			// Used only when neither this state nor Default sets the value; hover width 3 makes a
			// hovered item's line one pixel wider than a checked item's line of 2.
			switch (name)
			{
				case "BackColor": return SystemColors.ButtonFace;
				case "ForeColor": return SystemColors.MenuText;
				case "SubmenuArrowColor": return SystemColors.MenuHighlight;
				// Checked highlight and submenu arrow share MenuHighlight by default, so both
				// change together until one is set.
				case "CheckedHighlightColor": return SystemColors.MenuHighlight;
				case "HoveredHighlightColor": return SystemColors.Highlight;
				case "CheckedHighlightWidth": return 2;
				case "HoveredHighlightWidth": return 3;
                default:
                    break;
            }

			// Properties not listed here, such as Font, go to BaseStyle.
			return base.OnGetUninitializedProperty(name);
		}
    }
}
