// Plain stand-in for the theme controller of the component suite's theming library, which no
// part holds and no served package provides. The program sets no themes; applying one changes
// nothing here.
namespace C1.Framework
{
    internal class C1ThemeController
    {
        public C1ThemeController(object theme)
        {
        }

        public void ApplyThemeToObject(object target)
        {
        }
    }
}
