/*
 * Holds the chart's user-facing message texts as static properties, along with a settable resource
 * manager and a culture read at each access. The message properties, including those nested under
 * ErrorMessages, return fixed English literals and do not consult Resources or Culture.
 */
using System.Globalization;
using System.Resources;

internal static class ChartStrings
{
    /// <summary>
    /// Backing store for Resources; it stays null until a caller assigns one through the setter.
    /// </summary>
    private static ResourceManager nj;

    public static ResourceManager Resources
    {
        get
        {
            return nj;
        }
        set
        {
            nj = value;
        }
    }

    /// <summary>
    /// Evaluated on every read, so a change to the current UI culture shows up at once instead of
    /// being captured a single time.
    /// </summary>
    public static CultureInfo Culture =>
        CultureInfo.CurrentUICulture;

    public static string ChartCannotBeNull =>
        "Chart cannot be null.";

    /// <summary>
    /// Messages for incompatible fit input and ambiguous line intersections, grouped apart from the
    /// top-level text.
    /// </summary>
    public static class ErrorMessages
    {
        public static string BothLinesOverlapVertically =>
            "Both lines overlap vertically, ambiguous intersection points.";

        public static string MatrixDimensionIncorrect =>
            "Dimension of matrix is not correct.";

        public static string LogFitYValuesSameSign =>
            "Incompatible data: for log fit all Y values must have the same sign.";

        public static string LessThanOneCoefficient =>
            "Incompatible data: Less than 1 coefficient in the fit.";

        public static string ExpoFitYValuesSameSign =>
            "Incompatible data: for expo fit all Y values must have the same sign.";

        public static string YValuesSameSign =>
            "Incompatible data: y values must all have the same sign.";

        public static string DataPointsLessThanTerms =>
            "Incompatible data: Number of data points less than number of terms";

        public static string LessThanTwoDataPoints =>
            "Incompatible data: Less than 2 data points.";

        public static string XValuesNotPositive =>
            "Incompatible data: x values should be positive.";

        public static string BothLinesOverlapHorizontally =>
            "Both lines overlap horizontally, ambiguous intersection points.";
    }
}
