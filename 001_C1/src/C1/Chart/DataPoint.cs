/*
 * Immutable record of a series index, a point index and optional data coordinates, used as the
 * default Tag of hit areas.
 */
using System.ComponentModel;

namespace C1.Chart
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class DataPoint
    {
        private int _seriesIndex, _pointIndex;
        /// <summary>
        /// Both coordinates default to NaN; HitTester.Add builds its tags with point index -1 and
        /// no coordinates.
        /// </summary>
        private double _dataX = double.NaN, _dataY = double.NaN;

        public DataPoint(int seriesIndex, int pointIndex, double dataX = double.NaN, double dataY = double.NaN)
        {
            _seriesIndex = seriesIndex;
            _pointIndex = pointIndex;
            _dataX = dataX;
            _dataY = dataY;
        }

        public int SeriesIndex
        {
            get { return _seriesIndex; }
        }

        public int PointIndex
        {
            get { return _pointIndex; }
        }

        public double DataX
        {
            get { return _dataX; }
        }

        public double DataY
        {
            get { return _dataY; }
        }
    }
}
