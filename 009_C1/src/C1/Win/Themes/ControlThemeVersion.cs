/*
 * Holds minimum and current theme version strings as static read-only fields.
 */
namespace C1.Win.Themes
{
    class ControlThemeVersion
    {
        public static readonly string Min = "1.0 5.0.20133.12";
        public static readonly string Current = "1.1 5.0.20141.20";
        public ControlThemeVersion() { }
    }
}
