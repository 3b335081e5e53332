/*
 * Collects the radial menu navigation button styles for three button situations, Collapsed, Top
 * and Nested, plus one shared border width, all held in the BaseStyle property store keyed by
 * property name. Each situation is itself a NavigationButtonStyle carrying four state styles, so a
 * color is reached as Collapsed.Hot.BackColor and so on. The designer writes BorderWidth only when
 * IsDefaultProperty says it has changed, and writes a situation only when its nested style is not
 * at its default.
 */
using C1.Win.Command.Localization;
using C1.Win.Themes;
using System.ComponentModel;

namespace C1.Win.Command.Styles.RadialMenu
{
	/// <summary>
	/// Specifies the style attributes of all possible states of navigation button. These attributes only apply to the navigation button.
	/// </summary>
	public class NavigationButtonStyles : BaseStyle
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NavigationButtonStyles"/>
		/// </summary>
		public NavigationButtonStyles()
			: this(null)
		{
		}

		/// <summary>
		/// The public constructor chains here with a null theme provider.
		/// </summary>
		internal NavigationButtonStyles(BaseThemeProvider themeProvider)
			: base(themeProvider, null)
		{
			// Stores 1 so that the getter, which unboxes the stored value straight to int, has a
			// value to read.
			BorderWidth = 1;
			// The three child styles are built through the parameterless constructor, so each gets
			// a null theme provider, not the one passed here.
			Collapsed = new NavigationButtonStyle();
			Top = new NavigationButtonStyle();
			Nested = new NavigationButtonStyle();
		}

		/// <include file='..\..\Docs\Themes\C1.Win.Command.Styles.RadialMenu.NavigationButtonStyles.doc.xml' path='docs/StyledProperty[@name="BorderWidth"]/*'/>
		[C1Description("Style.BorderWidth", "The width of the border around the element.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int BorderWidth
		{
			// Reads the value kept under "BorderWidth"; ResetBorderWidth goes through
			// ResetProperty by the same name rather than through this setter.
			get { return (int)GetProperty(nameof(BorderWidth)); }
			set { SetProperty(value, nameof(BorderWidth)); }
		}

		/// <exclude/>
		protected bool ShouldSerializeBorderWidth() { return !IsDefaultProperty(nameof(BorderWidth)); }
		/// <exclude/>
		protected void ResetBorderWidth() { ResetProperty(nameof(BorderWidth)); }

		/// <include file='..\..\Docs\Themes\C1.Win.Command.Styles.RadialMenu.NavigationButtonStyles.doc.xml' path='docs/StyledProperty[@name="Collapsed"]/*'/>
		[C1Description("Style.Collapsed", "The style containing display attributes that determine the general appearance of the element in the collapsed state.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavigationButtonStyle Collapsed
		{
			// Returns the nested style object itself, so callers change its state styles in place.
			get { return (NavigationButtonStyle)GetProperty(nameof(Collapsed)); }
			set { SetProperty(value, nameof(Collapsed)); }
		}

		/// <exclude/>
		protected bool ShouldSerializeCollapsed() { return !Collapsed.IsDefault; }
		/// <exclude/>
		protected void ResetCollapsed() { Collapsed.Reset(); }

		/// <include file='..\..\Docs\Themes\C1.Win.Command.Styles.RadialMenu.NavigationButtonStyles.doc.xml' path='docs/StyledProperty[@name="Top"]/*'/>
		[C1Description("Style.Top", "The style containing display attributes that determine the general appearance of the element in the top state.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavigationButtonStyle Top
		{
			get { return (NavigationButtonStyle)GetProperty(nameof(Top)); }
			set { SetProperty(value, nameof(Top)); }
		}

		/// <exclude/>
		protected bool ShouldSerializeTop() { return !Top.IsDefault; }
		/// <exclude/>
		protected void ResetTop() { Top.Reset(); }

		/// <include file='..\..\Docs\Themes\C1.Win.Command.Styles.RadialMenu.NavigationButtonStyles.doc.xml' path='docs/StyledProperty[@name="Nested"]/*'/>
		[C1Description("Style.Nested", "The style containing display attributes that determine the general appearance of the element in the nested state.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavigationButtonStyle Nested
		{
			get { return (NavigationButtonStyle)GetProperty(nameof(Nested)); }
			set { SetProperty(value, nameof(Nested)); }
		}

		/// <exclude/>
		protected bool ShouldSerializeNested() { return !Nested.IsDefault; }
		/// <exclude/>
		protected void ResetNested() { Nested.Reset(); }
	}
}
