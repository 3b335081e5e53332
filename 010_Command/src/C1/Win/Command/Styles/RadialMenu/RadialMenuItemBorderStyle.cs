using System.ComponentModel;

using C1.Win.Themes;
using C1.Win.Command.Localization;

namespace C1.Win.Command.Styles.RadialMenu
{
	/// <summary>
	/// Represents a style containing display attributes that determine the general appearance of the <see cref="C1.Win.Command.RadialMenu.C1RadialMenuItem"/> element in a certain states.
	/// </summary>
	public class RadialMenuItemBorderStyle : BaseStyle
    {
        /// <summary>
        /// Must equal the name under which Default is stored; the state styles' Parent depends on
        /// this string to reach the shared base state.
        /// </summary>
        const string defaultStyleName = "Default";
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RadialMenuItemBorderStyle"/> class.
        /// </summary>
        public RadialMenuItemBorderStyle() : this(null) { }

        /// <summary>
        /// Creates all five border states so none of the accessors sees a null state style.
        /// </summary>
        internal RadialMenuItemBorderStyle(BaseThemeProvider provider) : base(provider)
        {
            // Each new state style is assigned through the property setter, so it is stored under
            // its property name and that name is what Parent compares.
            Default = new RadialMenuItemBorderStateStyle();
            Hot = new RadialMenuItemBorderStateStyle();
            Expandable = new RadialMenuItemBorderStateStyle();
            HotExpandable = new RadialMenuItemBorderStateStyle();
            Disabled = new RadialMenuItemBorderStateStyle();
        }

		/// <summary>
		/// Gets the style containing display attributes that determine the general appearance of the element in the default state.
		/// </summary>
		[C1Description("Style.Default", "The style containing display attributes that determine the general appearance of the element in the default state.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RadialMenuItemBorderStateStyle Default
		{
			get
			{
				// Uses the same constant as Parent, so renaming this state breaks inheritance for
				// the other four states.
				return (RadialMenuItemBorderStateStyle)GetProperty(defaultStyleName);
			}
			set
			{
				SetProperty(value, defaultStyleName);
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
			// Persisted as content only when the nested style holds a value that differs from its
			// default.
			return !Default.IsDefault;
		}

		/// <summary>
		/// Resets the <see cref="Default"/> property to
		/// default value (if exist).
		/// </summary>
		protected void ResetDefault()
		{
			// Clears the nested values in place; the object and its owner link stay.
			Default.Reset();
		}

		/// <summary>
		/// Gets the style containing display attributes that determine the general appearance of the element in the hot (hovered) state.
		/// </summary>
		[C1Description("Style.Hot", "The style containing display attributes that determine the general appearance of the element in the hot state.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RadialMenuItemBorderStateStyle Hot
		{
			get
			{
				// Unset hot border values resolve through Parent to the Default border state.
				return (RadialMenuItemBorderStateStyle)GetProperty("Hot");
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
			// Hot border state is persisted only when it carries its own values.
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
		/// Gets the style containing display attributes that determine the general appearance of the element in the expandable state.
		/// </summary>
		[C1Description("Style.Expandable", "The style containing display attributes that determine the general appearance of the element in the expandable state.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RadialMenuItemBorderStateStyle Expandable
		{
			get
			{
				// Expandable is stored by name, so its unset values also come from Default rather
				// than from Hot.
				return (RadialMenuItemBorderStateStyle)GetProperty("Expandable");
			}
			set
			{
				SetProperty(value, "Expandable");
			}
		}

		/// <summary>
		/// Determines whether the value of the <see cref="Expandable"/>
		/// property should be persisted.
		/// </summary>
		/// <returns>
		/// Returns true if the value of the property should be persisted; otherwise false.
		/// </returns>
		protected bool ShouldSerializeExpandable()
		{
			// Persisted only when this state overrides something.
			return !Expandable.IsDefault;
		}

		/// <summary>
		/// Resets the <see cref="Expandable"/> property to
		/// default value (if exist).
		/// </summary>
		protected void ResetExpandable()
		{
			Expandable.Reset();
		}

		/// <summary>
		/// Gets the style containing display attributes that determine the general appearance of the element in the hot expandable state.
		/// </summary>
		[C1Description("Style.HotExpandable", "The style containing display attributes that determine the general appearance of the element in the hot expandable state.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RadialMenuItemBorderStateStyle HotExpandable
		{
			get
			{
				// HotExpandable inherits from Default directly, not from Hot or Expandable; any
				// value it shares with those must be set again here.
				return (RadialMenuItemBorderStateStyle)GetProperty("HotExpandable");
			}
			set
			{
				SetProperty(value, "HotExpandable");
			}
		}

		/// <summary>
		/// Determines whether the value of the <see cref="HotExpandable"/>
		/// property should be persisted.
		/// </summary>
		/// <returns>
		/// Returns true if the value of the property should be persisted; otherwise false.
		/// </returns>
		protected bool ShouldSerializeHotExpandable()
		{
			// Persisted only when this state sets its own values.
			return !HotExpandable.IsDefault;
		}

		/// <summary>
		/// Resets the <see cref="HotExpandable"/> property to
		/// default value (if exist).
		/// </summary>
		protected void ResetHotExpandable()
		{
			HotExpandable.Reset();
		}

		/// <summary>
		/// Gets the style containing display attributes that determine the general appearance of the element in its disabled state.
		/// </summary>
		[C1Description("Style.Disabled", "The style containing display attributes that determine the general appearance of the disabled element on the screen.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RadialMenuItemBorderStateStyle Disabled
		{
			get
			{
				// Unset disabled border values fall back to Default.
				return (RadialMenuItemBorderStateStyle)GetProperty("Disabled");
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
