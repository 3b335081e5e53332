using C1.Win.Command.Styles.RadialMenu.Base;
using C1.Win.Themes;

namespace C1.Win.Command.Styles.RadialMenu
{
	/// <summary>
	/// Represents a style containing display attributes that determine the general appearance of the <see cref="C1.Win.Command.RadialMenu.C1RadialMenu"/> element.
	/// </summary>
	public class RadialMenuStyle : RadialMenuBaseStyle
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RadialMenuStyle"/> class.
		/// </summary>
        public RadialMenuStyle(BaseThemeProvider provider) : base(provider)
        {
            // Root gives the path this style is registered under within the theme, so it must
            // match what the theme provider looks up.
            Root = "C1Command\\C1RadialMenu";
        }
	}
}
