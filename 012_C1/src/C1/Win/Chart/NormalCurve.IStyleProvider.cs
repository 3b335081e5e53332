/*
 * Supplies the normal curve's line style to the chart and lets the chart write it back; the name
 * argument is ignored in both directions.
 */
using System.ComponentModel;
using C1.Chart;

namespace C1.Win.Chart
{
    public partial class NormalCurve:INormalCurve,IStyleProvider,INotifyPropertyChanged
    {
        private ChartStyle _lineStyle;
        private bool _visible;

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string info)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        _Style IStyleProvider.GetStyle(string name)
        {
            if (LineStyle != null)
                return LineStyle.ToStyle();
            // Without a LineStyle, a fresh default with stroke width 2 is built on every call and
            // never stored.
            var curveStyle = new ChartStyle
            {
                StrokeWidth = 2
            };
            return curveStyle.ToStyle();
        }

        void IStyleProvider.SetStyle(_Style s, string name)
        {
            // Written through the field, so no PropertyChanged event is raised here.
            if (_lineStyle == null) _lineStyle = new ChartStyle();
            _lineStyle.FromStyle(s);
        }
    }
}
