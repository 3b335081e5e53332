using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using C1.Chart;
using C1.Win.Chart;
using Xunit;

namespace Evdania.Tests.P012
{
    public class ChartTests
    {
        public class Row
        {
            public double X { get; set; }
            public double Y { get; set; }
        }

        public class NotifyRow : INotifyPropertyChanged
        {
            double _y;
            public double X { get; set; }
            public double Y { get { return _y; } set { _y = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Y")); } }
            public event PropertyChangedEventHandler PropertyChanged;
        }

        static List<Row> Data()
        {
            return new List<Row> { new Row { X = 1, Y = 2 }, new Row { X = 2, Y = 8 }, new Row { X = 3, Y = 4 }, new Row { X = 4, Y = 6 } };
        }

        [Fact]
        public void ChartControlRefusesWithoutLicence()
        {
            // The chart core's licence check runs before any series is drawn.
            Assert.Throws<LicenseException>(() => new FlexChart());
        }

        [Fact]
        public void SeriesReadsBoundValuesByDimension()
        {
            var s = new Series { Binding = "Y", BindingX = "X", DataSource = Data() };
            Assert.Equal(new double[] { 2, 8, 4, 6 }, s.GetValues(0));
            Assert.Equal(new double[] { 1, 2, 3, 4 }, s.GetValues(1));
            Assert.Null(s.GetValues(2));
        }

        [Fact]
        public void ItemAddedAfterBindingIsReadAgainWhenEdited()
        {
            var rows = new ObservableCollection<NotifyRow>();
            var s = new Series { Binding = "Y", BindingX = "X", DataSource = rows };
            var row = new NotifyRow { X = 1, Y = 2 };
            rows.Add(row);
            Assert.Equal(new double[] { 2 }, s.GetValues(0));
            row.Y = 5;
            Assert.Equal(new double[] { 5 }, s.GetValues(0));
        }

        [Fact]
        public void CategoryXValuesAreNotNumbers()
        {
            var rows = new[] { new { Name = "a", V = 1.0 }, new { Name = "b", V = 2.0 } };
            var s = new Series { Binding = "V", BindingX = "Name", DataSource = rows };
            Assert.Equal(new double[] { 1, 2 }, s.GetValues(0));
            Assert.Null(s.GetValues(1));
        }

        [Fact]
        public void AxisMapsDataRangeOntoPlot()
        {
            IAxis axis = new Axis { Format = "0.0" };
            axis.UpdateActualLimits(DataType.Number, 1, 4, null, null);
            axis.Layout(new _Rect(50, 250, 300, 20), new _Rect(50, 10, 300, 240));
            Assert.Equal(50, axis.Convert(1), 6);
            Assert.Equal(350, axis.Convert(4), 6);
            Assert.Equal(2.5, axis.ConvertBack(200), 6);
            Assert.Equal(2.5.ToString("0.0"), axis.FormatValue(2.5));
            Assert.Contains(2.0, axis.GetValues());
        }

        [Fact]
        public void AxisRaisesRangeChangedOnlyWhenItsRangeChanges()
        {
            var axis = new Axis { Min = 0, Max = 10 };
            int raised = 0;
            axis.RangeChanged += (s, e) => raised++;
            IAxis ia = axis;
            ia.UpdateActualLimits(DataType.Number, 1, 4, null, null);
            ia.UpdateActualLimits(DataType.Number, 1, 4, null, null);
            Assert.Equal(1, raised);
        }

        [Fact]
        public void AxisWithCategoriesLabelsIndexes()
        {
            IAxis axis = new Axis();
            axis.UpdateActualLimits(DataType.Number, -0.5, 2.5, new List<string> { "Jan", "Feb", "Mar" }, null);
            Assert.Equal(new List<double> { 0, 1, 2 }, axis.GetValues());
            Assert.Equal("Feb", axis.FormatValue(1));
        }

        [Fact]
        public void HistogramSeriesBinsItsValues()
        {
            var rows = new List<Row>();
            foreach (var v in new[] { 1.0, 4, 12, 15, 18, 25 })
                rows.Add(new Row { X = v, Y = v });
            var h = new Histogram { Binding = "Y", BindingX = "X", DataSource = rows, BinWidth = 10 };
            Assert.Equal(new double[] { -10, 0, 10, 20, 30 }, h.GetValues(1));
            Assert.Equal(new double[] { 0, 2, 3, 1, 0 }, h.GetValues(0));
        }

        [Fact]
        public void HistogramWithoutBinWidthTakesItFromTheSpread()
        {
            var rows = new List<Row>();
            for (int v = 1; v <= 8; v++)
                rows.Add(new Row { X = v, Y = v });
            var h = new Histogram { Binding = "Y", BindingX = "X", DataSource = rows };
            // 3.5 standard deviations over the cube root of the count: 3.5 * sqrt(6) / 2.
            var xs = h.GetValues(1);
            Assert.Equal(3.5 * System.Math.Sqrt(6) / 2, xs[2] - xs[1], 5);
            Assert.Equal(new double[] { 0, 4, 4, 0 }, h.GetValues(0));
        }
    }
}
