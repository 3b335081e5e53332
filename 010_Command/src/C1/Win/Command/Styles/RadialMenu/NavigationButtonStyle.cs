/*
 * Groups the look of a radial menu navigation button into four state styles, Default, Hot, Pressed
 * and Disabled, each a NavigationButtonStateStyle kept in the BaseStyle property store under its
 * property's name. The constructor fills all four, so the getters' casts find a value of the right
 * type. The ShouldSerializeX and ResetX pairs follow the WinForms designer convention: a state is
 * written out only when its nested style is not at its default, and a reset clears that nested
 * object in place instead of replacing it.
 */
using C1.Win.Command.Localization;
using C1.Win.Themes;
using System.ComponentModel;

namespace C1.Win.Command.Styles.RadialMenu
{
	/// <summary>
	/// Specifies the style attributes of all possible states of navigation button. These attributes only apply to the navigation button.
	/// </summary>
	public class NavigationButtonStyle : BaseStyle
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NavigationButtonStyle"/>
		/// </summary>
		public NavigationButtonStyle()
			: this(null)
		{
		}

		/// <summary>
		/// Both constructors end here; the public one passes a null theme provider, and the second
		/// base argument is always null in this class.
		/// </summary>
		internal NavigationButtonStyle(BaseThemeProvider themeProvider)
			: base(themeProvider, null)
		{
			// Each state gets its own new instance, so changing Hot never alters Default; the four
			// objects are not shared.
			Default = new NavigationButtonStateStyle();
			Hot = new NavigationButtonStateStyle();
			Pressed = new NavigationButtonStateStyle();
			Disabled = new NavigationButtonStateStyle();
		}

		/// <include file='..\..\Docs\Themes\C1.Win.Command.Styles.RadialMenu.NavigationButtonStyle.doc.xml' path='docs/StyledProperty[@name="Default"]/*'/>
		[C1Description("Style.Default", "The style containing display attributes that determine the general appearance of the element in the default state.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavigationButtonStateStyle Default
		{
			// Reads back whatever was stored under the key "Default"; the setter below is the only
			// shown writer, so the stored object has the type this cast expects.
			get { return (NavigationButtonStateStyle)GetProperty(nameof(Default)); }
			// Setting replaces the whole state object; to change one color, edit the existing
			// object instead, as ResetDefault does when it resets it in place.
			set { SetProperty(value, nameof(Default)); }
		}

		/// <exclude/>
		protected bool ShouldSerializeDefault() { return !Default.IsDefault; }
		/// <exclude/>
		protected void ResetDefault() { Default.Reset(); }

		/// <include file='..\..\Docs\Themes\C1.Win.Command.Styles.RadialMenu.NavigationButtonStyle.doc.xml' path='docs/StyledProperty[@name="Hot"]/*'/>
		[C1Description("Style.Hot", "The style containing display attributes that determine the general appearance of the element in the hot state.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavigationButtonStateStyle Hot
		{
			// Hot, Pressed and Disabled repeat the same key-by-name pattern; nameof keeps each key
			// in step with a property rename.
			get { return (NavigationButtonStateStyle)GetProperty(nameof(Hot)); }
			set { SetProperty(value, nameof(Hot)); }
		}

		/// <exclude/>
		protected bool ShouldSerializeHot() { return !Hot.IsDefault; }
		/// <exclude/>
		protected void ResetHot() { Hot.Reset(); }

		/// <include file='..\..\Docs\Themes\C1.Win.Command.Styles.RadialMenu.NavigationButtonStyle.doc.xml' path='docs/StyledProperty[@name="Pressed"]/*'/>
		[C1Description("Style.Pressed", "The style containing display attributes that determine the general appearance of the element in the pressed state.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavigationButtonStateStyle Pressed
		{
			get { return (NavigationButtonStateStyle)GetProperty(nameof(Pressed)); }
			set { SetProperty(value, nameof(Pressed)); }
		}

		/// <exclude/>
		protected bool ShouldSerializePressed() { return !Pressed.IsDefault; }
		/// <exclude/>
		protected void ResetPressed() { Pressed.Reset(); }

		/// <include file='..\..\Docs\Themes\C1.Win.Command.Styles.RadialMenu.NavigationButtonStyle.doc.xml' path='docs/StyledProperty[@name="Disabled"]/*'/>
		[C1Description("Style.Disabled", "The style containing display attributes that determine the general appearance of the element in the disabled state.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavigationButtonStateStyle Disabled
		{
			get { return (NavigationButtonStateStyle)GetProperty(nameof(Disabled)); }
			set { SetProperty(value, nameof(Disabled)); }
		}

		/// <exclude/>
		protected bool ShouldSerializeDisabled() { return !Disabled.IsDefault; }
		/// <exclude/>
		protected void ResetDisabled() { Disabled.Reset(); }
	}
}
