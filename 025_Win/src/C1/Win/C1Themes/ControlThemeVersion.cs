/*
 * Holds two static version strings, Min and Current, and nothing else.
 */
namespace C1.Win.C1Themes
{
    internal class ControlThemeVersion
    {
        public ControlThemeVersion()
        {
        }

        public static readonly string Min = "1.0 4.5.20133.12";
        public static readonly string Current = "1.1 4.5.20141.20";
    }
}
