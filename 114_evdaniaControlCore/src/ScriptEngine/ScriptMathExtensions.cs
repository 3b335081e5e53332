/*
 * Variadic maximum, minimum and average helpers for scripts, which the CSharpHost template imports
 * with using static. Overload resolution picks the type, so MaxX(1, 2.5) uses the double overload.
 * An empty argument list throws InvalidOperationException from LINQ.
 */
namespace evdania.Control.Core.ScriptEngine
{
    public static class ScriptMathExtensions
    {
        public static int MaxX(params int[] values) => values.Max();
        public static double MaxX(params double[] values) => values.Max();
        public static long MaxX(params long[] values) => values.Max();
        public static float MaxX(params float[] values) => values.Max();

        public static int MinX(params int[] values) => values.Min();
        public static double MinX(params double[] values) => values.Min();
        public static long MinX(params long[] values) => values.Min();
        public static float MinX(params float[] values) => values.Min();

        public static double AvgX(params double[] values) => values.Average();
        public static float AvgX(params float[] values) => (float)values.Average();
    }
}
