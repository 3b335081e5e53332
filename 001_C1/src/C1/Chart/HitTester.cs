#if NETCORE
using Windows.UI.Xaml.Media;
#elif UWP
using Windows.UI.Xaml.Media;
#elif WPF
#endif
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace C1.Chart
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class HitTester
    {
        private IChart _chart;
        private Dictionary<int, List<IHitArea>> _areas = new Dictionary<int, List<IHitArea>>();

        public HitTester(IChart chart)
        {
            _chart = chart;
        }

        public void Add(IHitArea area, int seriesIndex)
        {
            List<IHitArea> list;
            if (!_areas.TryGetValue(seriesIndex, out list))
                _areas[seriesIndex] = list = new List<IHitArea>();

            if (area.Tag == null)
                area.Tag = new DataPoint(seriesIndex, -1);

            list.Add(area);
        }

        public void Clear()
        {            
            _areas.Clear();
        }

        public HitResult HitTest(_Point pt, bool testLines = false, bool hitTestVisible = false)
        {
            IHitArea result = null;
            var minDist = double.MaxValue;

            var series = _chart.Series;
            for (int i = series.Count - 1; i >= 0; i--)
            {
                if(hitTestVisible && !RenderUtils.GetValue<bool>(series[i], "IsHitTestVisible"))
                {
                    continue;
                }
                List<IHitArea> hitAreas;
                if (_areas.TryGetValue(i, out hitAreas))
                {
                    for (int j = hitAreas.Count - 1; j >= 0; j--)
                    {
                        var area = hitAreas[j];
                        if (area is LinesArea && !testLines)
                            continue;

                        var dist = area.Distance(pt);
                        if (dist < minDist)
                        {
                            minDist = dist;
                            result = area;
                            if (minDist == 0) // with equal distances select hit area from the foreground
                                break;
                        }
                    }
                    if (minDist == 0)
                        break;          // from series
                }
            }

            if (result != null)
            {
                return new HitResult
                {
                    Area = result,
                    Distance = minDist
                };
            }

            return null;
        }

        public HitResult HitTestSeries(_Point pt, int seriesIndex, bool testLines = false)
        {
            IHitArea result = null;
            var minDist = double.MaxValue;

            List<IHitArea> hitAreas;
            if (_areas.TryGetValue(seriesIndex, out hitAreas))
            {
                for (int j = hitAreas.Count - 1; j >= 0; j--)
                {
                    var area = hitAreas[j];
                    if (area is LinesArea && !testLines)
                        continue;

                    var dist = area.Distance(pt);
                    if (dist < minDist)
                    {
                        minDist = dist;
                        result = area;
                        if (minDist == 0) // with equal distances select hit area from the foreground
                            break;
                    }
                }
            }

            if (result != null)
            {
                return new HitResult
                {
                    Area = result,
                    Distance = minDist
                };
            }

            return null;
        }

        public List<IHitArea> GetArea(int i)
        {
            if (_areas == null || !_areas.ContainsKey(i))
                return null;
            return _areas[i];
        }
    }
}
