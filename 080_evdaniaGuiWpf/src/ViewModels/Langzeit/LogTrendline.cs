namespace evdania.Gui.Wpf.ViewModels.Langzeit;

using System;
using System.Linq;

/// <summary>
/// Logarithmische Trendlinie: y = a * ln(x) + b
/// </summary>
public static class LogTrendline
{
    /// <summary>
    /// Berechnet der Koeffizienten a, b für y = a * ln(x) + b via linearer Regression
    /// </summary>
    /// <param name="x">x-Punkte</param>
    /// <param name="y">y-Punkte</param>
    /// <returns>Die Koeffizienten a und b der Trendlinie</returns>
    public static (double a, double b) Fit(double[] x, double[] y)
    {
        // Length is checked before the log transform; any x ≤ 0 throws inside the Select, which
        // runs fully at ToArray before any sum is taken.
        if (x.Length != y.Length || x.Length < 2)
            throw new ArgumentException("x und y müssen gleich lang sein und mindestens 2 Punkte enthalten.");

        // Transformierte Werte: lnx
        var lnx = x.Select(v => v <= 0 ? throw new ArgumentException("Für logarithmischen Fit müssen alle x > 0 sein.") : Math.Log(v)).ToArray();

        double lnxMean = lnx.Average();
        double yMean = y.Average();

        double denominator = 0;
        double numerator = 0;

        // Least-squares line of y against ln x: a = Σ(dx·dy) / Σ(dx²), and b places the line
        // through (mean ln x, mean y).
        for (int i = 0; i < lnx.Length; i++)
        {
            var dx = lnx[i] - lnxMean;
            var dy = y[i] - yMean;
            denominator += dx * dx;
            numerator += dx * dy;
        }

        // Example: x = {1, 10}, y = {2, 4} gives ln x = {0, 2.3026}, a ≈ 2.3026 / 2.651 ≈ 0.8686
        // and b = 3 − 0.8686·1.1513 ≈ 2. If all x are equal, both sums stay 0, so a and b come out
        // NaN instead of throwing.
        double a = numerator / denominator;
        double b = yMean - a * lnxMean;

        return (a, b);
    }

    /// <summary>
    /// Berechnet y-Wert für gegebenes x basierend auf a und b
    /// </summary>
    public static double Calculate(double a, double b, double x)
    {
        if (x <= 0)
            throw new ArgumentException("Für logarithmische Berechnung muss x > 0 sein.");
        return a * Math.Log(x) + b;
    }

    /// <summary>
    /// Erstellt Punkte entlang der Trendlinie zur Darstellung in z.B. ChartSeries
    /// </summary>
    public static System.Collections.Generic.List<(double x, double y)> BuildCurve(double a, double b, double xMin, double xMax, int pointCount = 300)
    {
        if (xMin <= 0 || xMax <= 0 || xMax <= xMin)
            throw new ArgumentException("xMin und xMax müssen > 0 sein, und xMax > xMin.");

        var curve = new System.Collections.Generic.List<(double x, double y)>(pointCount);
        for (int i = 0; i < pointCount; i++)
        {
            // Points are spaced evenly in x, not in ln x. For 1..100 with 300 points, the step is
            // 99/299 ≈ 0.331, and the first and last points hit xMin and xMax exactly.
            double x = xMin + (xMax - xMin) * i / (pointCount - 1);
            double y = Calculate(a, b, x);
            curve.Add((x, y));
        }
        return curve;
    }
}
