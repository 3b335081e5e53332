using System;
using C1.Win.Chart;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Hält das Diagramm einer Ganglinienansicht für die Skalierung (Zoom, Achsenbereiche).
    /// </summary>
    public class ChartWrapperWithScalingEvents
    {
        public ChartWrapperWithScalingEvents(FlexChart chart)
        {
            Chart = chart;
        }

        public FlexChart Chart { get; private set; }

        /// <summary>Nach jeder neuen Skalierung der Achsen.</summary>
        public event EventHandler ScalingChanged;

        internal void OnScalingChanged()
        {
            ScalingChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Die Skalierung eines Ganglinien-Diagramms: Datenbereich von x (Zahl oder Zeit) und y und die eingestellten
    /// Achsengrenzen; Reset setzt die Achsen des Diagramms auf die Grenzen.
    /// </summary>
    public class DiagramScale
    {
        private readonly bool xIstZahl;
        private readonly ChartWrapperWithScalingEvents chartWrapper;

        public DiagramScale(bool xIstZahl, object xMinimum, object xMaximum, double? yMinimum, double? yMaximum, ChartWrapperWithScalingEvents chartWrapper)
        {
            this.xIstZahl = xIstZahl;
            this.chartWrapper = chartWrapper;
            double xMin = ToDouble(xMinimum);
            double xMax = ToDouble(xMaximum);
            double yMin = yMinimum ?? 0.0;
            double yMax = yMaximum ?? yMin + 1;
            Scale scale = new Scale(new Range(xMin, xMax), new Range(yMin, yMax));
            ScaleDouble = xIstZahl ? scale : new Scale(new Range(xMin, xMax), new Range(yMin, yMax));
            ScaleDateTime = scale;
            XMin = xMin;
            XMax = xMax;
            YMin = yMin;
            YMax = yMax;
        }

        /// <summary>Datenbereich bei Zahlen auf der x-Achse.</summary>
        public Scale ScaleDouble { get; private set; }

        /// <summary>Datenbereich bei Zeiten auf der x-Achse (OLE-Datum).</summary>
        public Scale ScaleDateTime { get; private set; }

        public double XMin { get; set; }
        public double XMax { get; set; }
        public double YMin { get; set; }
        public double YMax { get; set; }

        /// <summary>
        /// Setzt die Achsen des Diagramms auf die eingestellten Grenzen.
        /// </summary>
        public void Reset()
        {
            FlexChart chart = chartWrapper?.Chart;
            if (chart == null)
            {
                return;
            }

            if (XMax > XMin)
            {
                chart.AxisX.Min = XMin;
                chart.AxisX.Max = XMax;
            }

            if (YMax > YMin)
            {
                chart.AxisY.Min = YMin;
                chart.AxisY.Max = YMax;
            }

            Scale current = xIstZahl ? ScaleDouble : ScaleDateTime;
            current.RangeY.MinData = Math.Min(current.RangeY.MinData, YMin);
            current.RangeY.MaxData = Math.Max(current.RangeY.MaxData, YMax);
            chartWrapper.OnScalingChanged();
        }

        private static double ToDouble(object wert)
        {
            if (wert is DateTime)
            {
                return ((DateTime)wert).ToOADate();
            }

            return wert == null ? 0.0 : Convert.ToDouble(wert);
        }

        /// <summary>Bereiche von x und y.</summary>
        public class Scale
        {
            public Scale(Range rangeX, Range rangeY)
            {
                RangeX = rangeX;
                RangeY = rangeY;
            }

            public Range RangeX { get; private set; }
            public Range RangeY { get; private set; }
        }

        /// <summary>Kleinster und größter Datenwert einer Achse.</summary>
        public class Range
        {
            public Range(double minData, double maxData)
            {
                MinData = minData;
                MaxData = maxData;
            }

            public double MinData { get; set; }
            public double MaxData { get; set; }
        }
    }
}
