using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.ComponentModel;

namespace C1.Chart.Plotters
{

  /// <summary>
  /// BoxWhiskerPlotter
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class BoxWhiskerPlotter : BasePlotter 
  {
    const double SYMBOL_SIZE = 3;
    const double MEAN_RADIUS = 4;
    private int _totalAx;
    private double _baseVal;

    /// <summary>
    /// Initializes a new instance of the <see cref="BoxWhiskerPlotter"/> class.
    /// </summary>
    /// <param name="chart">The chart.</param>
    /// <param name="dataInfo">The data information.</param>
    public BoxWhiskerPlotter(IChart chart, DataInfo dataInfo)
      : base(chart, dataInfo)
    {
    }

    /// <summary>
    /// Adjust the plot rectangle coordinates to automatically leave ample amount of space for plotting.
    /// </summary>
    /// <param name="plotRect">The plot rectangle.</param>
    /// <returns>The adjusted plot rectangle.</returns>
    public override _Rect AdjustLimits(_Rect plotRect)
    {
      var cht = Chart;
      var dInfo = DataInfo;
      // Extends the data range for box series. X gains half a category step on each side, and Y
      // gets 3 data units of room at each end.
      double minX = dInfo.getMinX(), minY = dInfo.getMinY(), maxX = dInfo.getMaxX(), maxY = dInfo.getMaxY();

      for (var i = 0; i < cht.Series.Count; i++)
        if (cht.Series[i] is IBoxWhisker) _totalAx++;
      // _totalAx counts the box series and later divides the group width in PlotSeries. It is
      // reset only in Clear, so calling this again without Clear adds to the old count.
      if (_totalAx == 0) return plotRect;

      var padX = dInfo.getDeltaX();
      // With no category spacing, such as a single category, one unit is used. Example: X data
      // 1..4 with delta 1 gives Left 0.5 and Width 4.
      if (padX <= 0) padX = 1;

      maxY += 3;
      minY -= 3;

      if (cht.IsRotated())
        return new _Rect(minY, minX - 0.5 * padX, maxY - minY, maxX - minX + padX);

      return new _Rect(minX - 0.5 * padX, minY, maxX - minX + padX, maxY - minY);
    }

    /// <summary>
    /// Draws a rectangular box spanning the quartiles, the median line and the whiskers to min and max.
    /// If mean marks and outliers are present, they would be plotted accordingly.
    /// </summary>
    /// <param name="engine">The rendering engine.</param>
    /// <param name="ser">The box whisker series.</param>
    /// <param name="sidx">The current index of box whisker chart being plotted amongst other box whisker charts.</param>
    /// <param name="_rect">The coordinates of the plotted rectangle.</param>
    /// <param name="ss">The style of the plotted rectangle.</param>
    /// <param name="center">The center of the box across the category axis.</param>
    /// <param name="min">The min.</param>
    /// <param name="median">The median.</param>
    /// <param name="max">The max.</param>
    /// <param name="mean">The mean.</param>
    /// <param name="otliers">The outliers.</param>
    /// <param name="ipts">The inner points.</param>
    void _DrawBox(IRenderEngine engine, IBoxWhisker ser, int sidx, _Rect _rect, _Style ss, double center, double min, double median, double max, double mean, List<double> otliers, List<double> ipts)
    {
      if (ss != null)
      {
        engine.SetStroke(ss.Stroke);
        engine.SetFill(ss.Fill);
        engine.SetStrokeThickness(ss.StrokeThickness);
      }
      engine.DrawRect(_rect.Left, _rect.Top, _rect.Width, _rect.Height); // body

      if (!Chart.IsRotated())
      {
        // Whisker caps are inset by three quarters of the half-width from each side, so a cap
        // covers the middle quarter of the box. Example: half-width 20 gives an inset of 15 and a
        // cap 10 pixels long.
        var anchor = Math.Abs(center - _rect.Left) * 3 / 4;

        engine.DrawLine(_rect.Left, median, _rect.Right, median); // main line
        // Screen Y grows downward, so min lies at or below the box bottom and max above its top. A
        // whisker is drawn only when it falls outside the box.
        if (min >= _rect.Bottom)
        {
          engine.DrawLine(_rect.Left + anchor, min, _rect.Right - anchor, min);
          engine.DrawLine(center, min, center, _rect.Bottom);
        }
        if (max < _rect.Top)
        {
          engine.DrawLine(_rect.Left + anchor, max, _rect.Right - anchor, max);
          engine.DrawLine(center, max, center, _rect.Top);
        }
        if (ser.ShowMeanMarks)
        {
          engine.DrawLine(center - MEAN_RADIUS, mean - MEAN_RADIUS, center + MEAN_RADIUS, mean + MEAN_RADIUS);
          engine.DrawLine(center - MEAN_RADIUS, mean + MEAN_RADIUS, center + MEAN_RADIUS, mean - MEAN_RADIUS);
        }
        if (ser.ShowOutliers)
          foreach (var item in otliers)
            engine.DrawEllipse(center, item, SYMBOL_SIZE, SYMBOL_SIZE);
        if (ser.ShowInnerPoints)
          foreach (var item in ipts)
            engine.DrawEllipse(center, item, SYMBOL_SIZE, SYMBOL_SIZE);
      }
      else
      {
        var anchor = Math.Abs(center - _rect.Top) * 3 / 4;

        engine.DrawLine(median, _rect.Top, median, _rect.Bottom); // main line
        // In rotated mode values run along X, so min lies left of the box and max right of it.
        if (min <= _rect.Left)
        {
          engine.DrawLine(min, _rect.Top + anchor, min, _rect.Bottom - anchor);
          engine.DrawLine(min, center, _rect.Left, center);
        }
        if (max >= _rect.Right)
        {
          engine.DrawLine(max, _rect.Top + anchor, max, _rect.Bottom - anchor);
          engine.DrawLine(max, center, _rect.Right, center);
        }
        if (ser.ShowMeanMarks)
        {
          engine.DrawLine(mean - MEAN_RADIUS, center - MEAN_RADIUS, mean + MEAN_RADIUS, center + MEAN_RADIUS);
          engine.DrawLine(mean - MEAN_RADIUS, center + MEAN_RADIUS, mean + MEAN_RADIUS, center - MEAN_RADIUS);
        }
        if (ser.ShowOutliers)
          foreach (var item in otliers)
            engine.DrawEllipse(item, center, SYMBOL_SIZE, SYMBOL_SIZE);
        if (ser.ShowInnerPoints)
          foreach (var item in ipts)
            engine.DrawEllipse(item, center, SYMBOL_SIZE, SYMBOL_SIZE);
      }
    }

    /// <summary>
    /// Returns the box categories as numbers, or null if the list is empty or any category fails to
    /// convert. A caller then falls back to the series X values.
    /// </summary>
    double[] _EnsureValidCategoryValues(List<BoxData> list)
    {
      double[] res = null;
      if (list?.Count > 0)
      {
        res = new double[list.Count];
        for (int i = 0; i < list.Count; i++)
        {
          double n = DataUtils.ToDouble(list[i].Category);
          if (double.IsNaN(n))
          {
            res = null;
            break;
          }
          res[i] = n;
        }
      }
      return res;
    }

    /// <summary>
    /// Plot points to denote the box of data
    /// </summary>
    /// <param name="engine">The rendering engine.</param>
    /// <param name="series">The boxwhisker series object.</param>
    public override void PlotSeries(IRenderEngine engine, ISeries series)
    {
      var boxSer = series as IBoxWhisker;
      var listOfData = boxSer.GetBoxData();
      if (listOfData.Count == 0) return;
      int gIdx = Chart.Series.IndexOf(series);
      double groupWidth = boxSer.GroupWidth;

      var axx = GetAxisX(series);
      var axy = GetAxisY(series);

      // Each box series gets an equal slice of the group. Example: group width 0.8 with 2 box
      // series gives slices of 0.4, and box series bIdx starts at x - 0.4 + bIdx * 0.4.
      double bw = groupWidth / _totalAx;

      double[] v = _EnsureValidCategoryValues(listOfData) ?? series.GetValues(1);

      // scale the group width by the category spacing
      if (v != null)
      {
        // Duplicate categories are dropped before the spacing is read from the first two entries.
        // That can shorten v below the box count, and dir then limits the loop to v.Length.
        v = v.Distinct().ToArray();
        var dx = DataInfo.getDeltaX();

        // If the data info gives no spacing, the gap between the first two distinct categories is
        // used. This needs at least two categories; otherwise the widths stay in raw units.
        if (dx <= 0 && v.Length > 1)
          dx = Math.Abs(v[1] - v[0]); // 2 points required at least here
        if (dx > 0)
        {
          groupWidth *= dx;
          bw *= dx;
        }
      }

      int sIdx = Chart.Series.IndexOf(series);
      int bIdx = 0;
      for (var j = 0; j < sIdx; j++)
        if (Chart.Series[j] is IBoxWhisker) bIdx++;

      var ss = GetStyle(series);
      var selSymStyle = GetSelectedSymStyle(series);

      if (selSymStyle != null && selSymStyle.Fill == null)
        selSymStyle.Fill = Chart.GetColor(sIdx);

      var altSymStyle = series.GetStyle("AltStyle");
      var nPtSel = GetSelectedIndex(series);

      var stroke = ss.Stroke;
      var fill = ss.Fill;
      if (stroke == null && fill == null)
      { // default to local series index
        fill = stroke = Chart.GetColor(sIdx);
        fill = AddTransparency(fill);
      }
      else if (fill == null && IsSelected(series))
      { // hilight fill if the series is selected
        fill = Chart.GetColor(sIdx);
        fill = AddTransparency(fill);
      }

      var dir = listOfData.Count;
      if (v != null)
      {
        dir = Math.Min(dir, v.Length);
      }

      var baseVal = _baseVal;
      var isRotated = Chart.IsRotated();
      var crr = Chart.GetPlotRect();
      engine.SetClipRect(crr);
      if (!isRotated)
      {
        // limit it to min-max
        if (baseVal < axy.GetMin()) baseVal = axy.GetMin();
        else if (baseVal > axy.GetMax()) baseVal = axy.GetMax();
        axy.Convert(baseVal); // cache it
        var drr = axx.GetMin();
        var dlr = axx.GetMax();
        List<double> meanLineX = null, meanLineY = null;

        if (boxSer.ShowMeanLine)
        {
          meanLineX = new List<double>();
          meanLineY = new List<double>();
        }

        for (int i = 0; i < dir; i++)
        {
          double xi = (v != null) ? v[i] : i;
          BoxData di = listOfData[i];
          if (!DataUtils.IsValid(xi) || !di.IsValid()) continue;
          // Each box reserves 9 point indices for hit testing, and 7 of them are used.
          // GetSelectedIndex divides by 9 to recover the box.
          var pointIndex = i * 9; //tooltip
          axy.Convert(baseVal); // cache it
          engine.SetFill(fill);
          engine.SetStroke(stroke);
          engine.SetStrokeThickness(ss.StrokeThickness);
          double v0 = xi - 0.5 * groupWidth + bIdx * bw;
          double v1 = xi - 0.5 * groupWidth + (bIdx + 1) * bw;

          // Outside the range of the plot
          if (v0 < drr && v1 < drr || v0 > dlr && v1 > dlr) continue; // completely out of range
          v0 = axx.Convert(v0);
          v1 = axx.Convert(v1); // valid type values, may be out of range, in pixels

          if (!DataUtils.IsValid(v0) || !DataUtils.IsValid(v1)) continue; // faulty mapping
          // GapWidth is a fraction of the slot width removed in total, half on each side. Example:
          // slot 40 pixels and GapWidth 0.25 give a 30-pixel box inset by 5 on each side.
          var cWidth = boxSer.GapWidth * Math.Abs(v1 - v0);
          var mean = axy.Convert(di.Mean);
          // Missing quartiles or median fall back to the mean, so the box collapses to a line at
          // the mean rather than becoming NaN.
          var firstQ = DataUtils.IsValid(di.FirstQuartile) ? axy.Convert(di.FirstQuartile) : mean;
          var thirdQ = DataUtils.IsValid(di.ThirdQuartile) ? axy.Convert(di.ThirdQuartile) : mean;
          var min = axy.Convert(di.Min);
          var max = axy.Convert(di.Max);
          var median = DataUtils.IsValid(di.Median) ? axy.Convert(di.Median) : mean;

          _Rect r = new _Rect(Math.Min(v0, v1) + cWidth / 2, Math.Min(thirdQ, firstQ), Math.Abs(v1 - v0) - cWidth, Math.Abs(firstQ - thirdQ));

          double center = r.Left + r.Width / 2;
          List<double> outliers = null;

          if (boxSer.ShowOutliers)
          {
            outliers = new List<double>();
            foreach (var item in di.OutlierPoints)
            {
              double y = axy.Convert(item);
              outliers.Add(y);
            }
          }

          if (boxSer.ShowMeanLine)
          {
            meanLineX.Add(center);
            meanLineY.Add(mean);
          }

          List<double> innerPoints = null;
          if (boxSer.ShowInnerPoints)
          {
            innerPoints = new List<double>();
            foreach (var item in di.InnerPoints)
            {
              double innerPoint = axy.Convert(item);
              // Points equal to Min or Max are left out because the whisker ends already mark
              // them.
              if (item != di.Min && item != di.Max) innerPoints.Add(innerPoint);
            }
          }

          // tooltip
          for (int k = 0; k < 7; k++)
          {
            // A NaN value gets a hit area covering the full span from the first to the last data
            // value instead of a symbol-sized square.
            if (double.IsNaN(di.Values[k])) // single non-outlier inner point
            {
              var drrx = di.Data.First();
              var dlrx = di.Data.Last();
              var virr = axy.Convert(drrx);
              var vilr = axy.Convert(dlrx);
              HitTester.Add(new RectArea(new _Rect(Math.Min(v0, v1), Math.Min(virr, vilr), Math.Abs(v0 - v1), Math.Abs(virr - vilr))) { Tag = new DataPoint(gIdx, pointIndex + k, xi, di.Values[k]) }, gIdx);
            }
            else
            {
              HitTester.Add(new RectArea(new _Rect(center - SYMBOL_SIZE / 2, axy.Convert(di.Values[k]) - SYMBOL_SIZE / 2, SYMBOL_SIZE, SYMBOL_SIZE)) { Tag = new DataPoint(gIdx, pointIndex + k, xi, di.Values[k]) }, gIdx);
            }
          }

          _Style selSymStyle2 = null;
          if (selSymStyle != null && i == nPtSel)
            selSymStyle2 = selSymStyle;

          // The selection style takes precedence. The alternate style applies only to boxes whose
          // first quartile is negative.
          if (altSymStyle != null && selSymStyle2 == null && di.FirstQuartile < 0)
            selSymStyle2 = altSymStyle;

          _DrawBox(engine, boxSer, sIdx, r, selSymStyle2, center, min, median, max, mean, outliers, innerPoints);
        }
        if (boxSer.ShowMeanLine)
          engine.DrawLines(meanLineX.ToArray(), meanLineY.ToArray());
      }
      else
      {
        // limit it to min-max
        if (baseVal < axx.GetMin()) baseVal = axx.GetMin();
        else if (baseVal > axx.GetMax()) baseVal = axx.GetMax();
        axx.Convert(baseVal); // cache it
        var drr = axy.GetMin();
        var dlr = axy.GetMax();
        List<double> meanLineX = null, meanLineY = null;

        if (boxSer.ShowMeanLine)
        {
          meanLineX = new List<double>();
          meanLineY = new List<double>();
        }

        for (int i = 0; i < dir; i++)
        {
          double xi = (v != null) ? v[i] : i;
          BoxData di = listOfData[i];
          if (!DataUtils.IsValid(xi) || !di.IsValid()) continue;
          var pointIndex = i * 9; //tooltip
          // This converts with axy, while this branch caches baseVal on axx.
          axy.Convert(baseVal); // cache it
          engine.SetFill(fill);
          engine.SetStroke(stroke);
          engine.SetStrokeThickness(ss.StrokeThickness);
          double v0 = xi - 0.5 * groupWidth + bIdx * bw;
          double v1 = xi - 0.5 * groupWidth + (bIdx + 1) * bw;

          // Outside the range of the plot
          if (v0 < drr && v1 < drr || v0 > dlr && v1 > dlr) continue; // completely out of range
          v0 = axy.Convert(v0);
          v1 = axy.Convert(v1); // valid type values, may be out of range, in pixels

          if (!DataUtils.IsValid(v0) || !DataUtils.IsValid(v1)) continue; // faulty mapping
          var cWidth = boxSer.GapWidth * Math.Abs(v1 - v0);
          // As in the unrotated branch, missing quartiles or median fall back to the mean.
          var mean = axx.Convert(di.Mean);
          var firstQ = DataUtils.IsValid(di.FirstQuartile) ? axx.Convert(di.FirstQuartile) : mean;
          var thirdQ = DataUtils.IsValid(di.ThirdQuartile) ? axx.Convert(di.ThirdQuartile) : mean;
          var min = axx.Convert(di.Min);
          var max = axx.Convert(di.Max);
          var median = DataUtils.IsValid(di.Median) ? axx.Convert(di.Median) : mean;

          _Rect r = new _Rect(Math.Min(firstQ, thirdQ), Math.Min(v0, v1) + cWidth / 2, Math.Abs(firstQ - thirdQ), Math.Abs(v0 - v1) - cWidth);

          double center = r.Top + r.Height / 2;
          List<double> outliers = null;

          if (boxSer.ShowOutliers)
          {
            outliers = new List<double>();
            foreach (var item in di.OutlierPoints)
            {
              double y = axx.Convert(item);
              outliers.Add(y);
            }
          }

          if (boxSer.ShowMeanLine)
          {
            meanLineX.Add(mean);
            meanLineY.Add(center);
          }

          List<double> innerPoints = null;
          if (boxSer.ShowInnerPoints)
          {
            innerPoints = new List<double>();
            foreach (var item in di.InnerPoints)
            {
              double innerPoint = axx.Convert(item);
              if (item != di.Min && item != di.Max) innerPoints.Add(innerPoint);
            }
          }

          // tooltip
          for (int k = 0; k < 7; k++)
          {
            if (double.IsNaN(di.Values[k])) // single non-outlier inner point
            {
              var drrx = di.Data.First();
              var dlrx = di.Data.Last();
              var virr = axx.Convert(drrx);
              var vilr = axx.Convert(dlrx);
              HitTester.Add(new RectArea(new _Rect(Math.Min(virr, vilr), Math.Min(v0, v1), Math.Abs(virr - vilr), Math.Abs(v0 - v1))) { Tag = new DataPoint(gIdx, pointIndex + k, di.Values[k], xi) }, gIdx);
            }
            else
            {
              HitTester.Add(new RectArea(new _Rect(axx.Convert(di.Values[k]) - SYMBOL_SIZE / 2, center - SYMBOL_SIZE / 2, SYMBOL_SIZE, SYMBOL_SIZE)) { Tag = new DataPoint(gIdx, pointIndex + k, di.Values[k], xi) }, gIdx);
            }
          }

          _Style selSymStyle2 = null;
          if (selSymStyle != null && i == nPtSel)
            selSymStyle2 = selSymStyle;

          if (altSymStyle != null && selSymStyle2 == null && di.FirstQuartile < 0)
            selSymStyle2 = altSymStyle;

          _DrawBox(engine, boxSer, sIdx, r, selSymStyle2, center, min, median, max, mean, outliers, innerPoints);
        }
        if (boxSer.ShowMeanLine)
          engine.DrawLines(meanLineX.ToArray(), meanLineY.ToArray());      
      }
      engine.SetClipRect(null);
    }

    /// <summary>
    /// Overrides the base <see cref="BasePlotter.GetSelectedIndex(ISeries)"/> method.
    /// </summary>
    /// <param name="series">The box whisker series object.</param>
    /// <returns>
    ///   <para>The selected index.</para>
    /// </returns>
    protected override int GetSelectedIndex(ISeries series)
    {
      // Only point selection marks a box. The selected point index divided by 9 gives the box
      // index, matching pointIndex = i * 9.
      return Chart.SelectionMode != ChartSelectionMode.Point || Chart.SelectedIndex < 0
        ? -1
        : Chart.SelectedIndex / 9;
    }

    /// <summary>
    /// This should reset the plotter and release any resources it may hold.
    /// <para>This is usually called whenever the data to be plotted changes.</para>
    /// </summary>
    public override void Clear()
    {
      base.Clear();

      _totalAx = 0;
    }

    protected override object AddTransparency(object fill)
    {
      // This replaces the base alpha rule, uses opacity 0.7, and ignores the custom-palette check.
      if (fill is int && DataInfo.NPts < 1000)
      {
        fill = RenderUtils.SetOpacity(fill, 0.7);
      }
      return fill;
    }
  }

}
