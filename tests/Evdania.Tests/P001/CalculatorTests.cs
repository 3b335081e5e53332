using System;
using C1.Chart;
using Xunit;

namespace Evdania.Tests.P001
{
    public class CalculatorTests
    {
        [Fact]
        public void LinearTrendLineFitsLeastSquares()
        {
            var calc = new TrendLineCalculator { FitType = FitType.Linear, SampleCount = 5 };
            // y = 2x + 1 with noise that cancels out: the least-squares line stays y = 2x + 1.
            var xs = new double[] { 0, 1, 2, 3, 4 };
            var ys = new double[] { 1.5, 2.5, 5, 6.5, 9.5 };
            Assert.True(calc.Calculate(xs, ys));
            Assert.Equal(2.0, calc.Coeffs[1], 6);
            Assert.Equal(1.0, calc.Coeffs[0], 6);
            // Four evenly spaced samples plus the five data x values.
            Assert.Equal(9, calc.XVals.Length);
            Assert.Equal(9.0, calc.YVals[calc.YVals.Length - 1], 6);
        }

        [Fact]
        public void PowerFitFailsOnNonPositiveX()
        {
            var calc = new TrendLineCalculator { FitType = FitType.Power };
            Assert.False(calc.Calculate(new double[] { 0, 1, 2 }, new double[] { 1, 2, 3 }));
            Assert.Null(calc.YVals);
        }

        [Fact]
        public void SimpleMovingAverageOverPeriod()
        {
            var calc = new MovingAverageCalculator { Type = MovingAverageType.Simple, Period = 3 };
            calc.Calculate(new double[] { 1, 2, 3, 4, 5 }, new double[] { 3, 6, 9, 12, 3 });
            Assert.Equal(new double[] { 3, 4, 5 }, calc.XVals);
            Assert.Equal(new double[] { 6, 9, 8 }, calc.YVals);
        }

        [Fact]
        public void HistogramDerivesBinWidthAgainForNewData()
        {
            var calc = new HistogramCalculator();
            calc.Calculate(new double[] { 0, 1, 2, 3, 4, 5, 6, 7 }, new double[] { 0, 1, 2, 3, 4, 5, 6, 7 }, ChartType.Histogram);
            calc.ClearCache();
            // Data scaled by 100 gets the bins a new calculator gives it, not the first data's width.
            var scaled = new double[] { 0, 100, 200, 300, 400, 500, 600, 700 };
            calc.Calculate(scaled, scaled, ChartType.Histogram);
            var fresh = new HistogramCalculator();
            fresh.Calculate(scaled, scaled, ChartType.Histogram);
            Assert.Equal(fresh.XVals, calc.XVals);
            Assert.Equal(4, calc.YVals.Length);
            Assert.DoesNotContain(calc.XVals, double.IsNaN);
        }

        [Fact]
        public void PolynomialTrendLineOfOrderZeroIsTheMean()
        {
            var calc = new TrendLineCalculator { FitType = FitType.Polynom, Order = 0, SampleCount = 3 };
            // One coefficient: the least-squares constant is the mean of 1, 2 and 6.
            Assert.True(calc.Calculate(new double[] { 0, 1, 2 }, new double[] { 1, 2, 6 }));
            Assert.Equal(3.0, calc.Coeffs[0], 6);
            Assert.Equal(3.0, calc.YVals[calc.YVals.Length - 1], 6);
        }

        [Fact]
        public void PathPassesThroughOrigin()
        {
            var points = new System.Collections.Generic.List<_Point>
            {
                new _Point(1, 0), new _Point(2, 0),
                new _Point(0, 0), new _Point(1, 0),
            };
            var paths = PointPathExtractor.ExtractPaths(points);
            Assert.Single(paths);
            Assert.Equal(new[] { new _Point(0, 0), new _Point(1, 0), new _Point(2, 0) }, paths[0]);
        }
    }
}
