/*
 * Draws a line, step, spline or symbol series. PlotSeries reads a series' Y values and optional X
 * values, applies stacking and converts them to plot coordinates through the axis conversion
 * functions. It then draws the connecting lines through DrawLines and the markers through
 * DrawSymbol, registering hit areas with HitTester along the way. The plotter's Flags choose which
 * parts appear: Lines, Symbols, Splines or Step. Invalid points either break the line into
 * separate segments or, with the InterpolateNulls option, are dropped so the line joins their
 * neighbours.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace C1.Chart.Plotters
{
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class LinePlotter : BasePlotter
  {
    public LinePlotter(IChart chart, DataInfo info) : base(chart, info)
    {
    }

    /// <summary>
    /// Pads the value-axis range by 10% of its span on each side, but only when that axis is linear
    /// (LogBase is NaN). On a rotated chart the value axis is horizontal, so Left and Width change
    /// instead of Top and Height. Example: Top 0 and Bottom 100 give a margin of 10, so Top becomes
    /// -10 and Height 120.
    /// </summary>
    public _Rect AdjustSplineLimits(_Rect plotRect)
    {
      IChart chart = Chart;
      if (chart.IsRotated())
      {
        if (double.IsNaN(chart.AxisX.LogBase))
        {
          var lmin = plotRect.Left;
          var lmax = plotRect.Right;
          var maargin = .1 * (lmax - lmin);
          lmin -= maargin;
          lmax += maargin;
          plotRect.Left = lmin;
          plotRect.Width = lmax - lmin;
        }
      }
      else if (double.IsNaN(chart.AxisY.LogBase))
      {
        {
          var lmin = plotRect.Top;
          var lmax = plotRect.Bottom;
          var maargin = .1 * (lmax - lmin);
          lmin -= maargin;
          lmax += maargin;
          plotRect.Top = lmin;
          plotRect.Height = lmax - lmin;
        }
      }
      return plotRect;
    }

    public override _Rect AdjustLimits(_Rect plotRect)
    {
      // The spline padding is applied before the base adjustment, so the base sees the widened
      // rectangle.
      if ((Flags & PlotterFlags.Splines) != 0)
      {
        plotRect = AdjustSplineLimits(plotRect);
      }
      return base.AdjustLimits(plotRect);
    }

    public override void PlotSeries(IRenderEngine engine, ISeries series)
    {
      IAxis axisX = GetAxisX(series);
      IAxis axisY = GetAxisY(series);
      Func<double, double, double> convX = GetConvertFuncX(axisX, axisY);
      Func<double, double, double> convY = GetConvertFuncY(axisX, axisY);
      var iser = GetSeries().IndexOf(series);
      _Rect helperClip = GetClipRect(axisX, axisY);
      // Index 0 holds the values plotted on the value axis and index 1 holds the X values. Without
      // Y values nothing is drawn; without X values each point's index is used as its X.
      double[] valuesSrc = series.GetValues(0);
      double[] valuesX = series.GetValues(1);
      if (valuesSrc == null)
      {
        return;
      }
      valuesSrc = TransformValues(valuesSrc, AxisType.Y, series);
      valuesX = TransformValues(valuesX, AxisType.X, series);
      var actualStyle = GetStyle(series);
      var symstyle = series.GetStyle("Symbol");
      _Style altStyle = series.GetStyle("AltStyle");
      bool isSelected = IsSelected(series);
      int selIndex = GetSelectedIndex(series);
      var selectedSymStyle = GetSelectedSymStyle(series);
      if (selectedSymStyle != null && selectedSymStyle.Fill == null)
      {
        selectedSymStyle.Fill = Chart.GetColor(iser);
      }

      int valuesCount = valuesSrc.Length;
      bool haveX = true;

      // With no X values, valuesX is only a zero-filled placeholder and each point uses its index.
      // Otherwise only as many points as both arrays share are plotted, e.g. 10 Y values and 8 X
      // values plot 8 points.
      if (valuesX == null)
      {
        haveX = false;
        valuesX = new double[valuesCount];
      }
      else
      {
        valuesCount = Math.Min(valuesCount, valuesX.Length);
      }

      if (valuesCount == 0)
      {
        return;
      }

      double syzize = series.SymbolSize;
      bool haveMarkers = (Flags & PlotterFlags.Symbols) != 0;

      bool haveLines = (Flags & PlotterFlags.Lines) != 0;
      object stroke = actualStyle.Stroke;
      object fill = actualStyle.Fill;
      // A series with neither stroke nor fill takes the palette colour for its position in the
      // series list for both. A selected series with a stroke but no fill gets that colour with
      // transparency added.
      if (stroke == null && fill == null)
      {
        fill = stroke = Chart.GetColor(iser);
      }
      else if (fill == null & isSelected)
      {
        fill = Chart.GetColor(iser);

        fill = AddTransparency(fill);
      }
      // Symbols inherit the series stroke and fill wherever the Symbol style leaves them unset.
      object symStroke = symstyle.Stroke;
      if (symStroke == null)
      {
        symStroke = stroke;
      }
      object symFill = symstyle.Fill;
      if (symFill == null)
      {
        symFill = fill;
      }
      engine.SetStroke(stroke);
      engine.SetStrokeThickness(actualStyle.StrokeThickness);
      engine.SetStrokePattern(actualStyle.StrokePattern);
      var valuesX2 = new List<double>();
      var valuesY2 = new List<double>();
      // missingIndices is built only when an AltStyle exists and symbols are drawn. It receives
      // one flag per source point, and the flag is true for points whose source value is negative.
      var missingIndices = (altStyle != null & haveMarkers) ? new List<bool>() : null;
      // For each point dropped under interpolation, nullIndices records the index of the last
      // point kept before it, so the symbol loop can map back to source indices.
      var nullIndices = new List<int>();
      int index;
      bool rotate = Chart.IsRotated();
      bool radar = Chart is IRadarChart;
      Stacking stacking = Chart.Stacking;
      bool stacked = stacking != Stacking.None;
      bool stacked100pc = stacking == Stacking.Stacked100pc;
      if (IsCustomChartType(series))
      {
        stacked100pc = stacked = false;
      }

      bool bInterpNulls = GetOption<bool>("InterpolateNulls", false);
      bool bArbitraryXVals = false;
      bool hasCustomSymbol = series.HasCustomSymbol;
      for (index = 0; index < valuesCount; index++)
      {
        double valX = haveX ? valuesX[index] : index;
        double valSrc = valuesSrc[index];
        // A point with an invalid X or Y either becomes a NaN placeholder that later breaks the
        // line or, with InterpolateNulls, is left out entirely. bArbitraryXVals records that such
        // a gap occurred.
        if (!DataUtils.IsValid(valX, valSrc))
        {
          if (missingIndices != null)
          {
            missingIndices.Add(false);
          }
          bArbitraryXVals = true;
          if (!bInterpNulls)
          {
            valuesX2.Add(double.NaN);
            valuesY2.Add(double.NaN);
          }
          else
          {
            nullIndices.Add(valuesX2.Count - 1);
          }
          continue;
        }
        // Stacking adds each value to the running total already stored for the same X. Positive
        // and negative values are kept in separate totals. For 100% stacking the value is first
        // divided by the absolute sum at that X, e.g. 3 out of a sum of 12 becomes 0.25; a zero
        // sum yields 0.
        if (stacked)
        {
          if (stacked100pc)
          {
            double d = DataInfo.getStackedAbsSum(valX);
            valSrc = d != (double)0 ? valSrc / d : 0;
          }
          if (valSrc >= 0)
          {
            double d;
            stackPos.TryGetValue(valX, out d);
            valSrc = stackPos[valX] = d + valSrc;
          }
          else
          {
            double d;
            stackNeg.TryGetValue(valX, out d);
            valSrc = stackNeg[valX] = d + valSrc;
          }
        }

        DataPoint tag;
        // On a rotated chart the data value runs along the horizontal axis, so the arguments are
        // swapped before conversion. The DataPoint tag keeps the unconverted values in that same
        // swapped order.
        if (rotate)
        {
          tag = new DataPoint(iser, index, valSrc, valX);
          double tmp = convX(valSrc, valX);

          valSrc = convY(valSrc, valX);
          valX = tmp;
        }
        else
        {
          tag = new DataPoint(iser, index, valX, valSrc);

          double orig_valX = valX;

          valX = convX(orig_valX, valSrc);
          valSrc = convY(orig_valX, valSrc);

        }

        // A point whose converted coordinates are invalid is handled the same way as an invalid
        // source point.
        if (DataUtils.IsValid(valX, valSrc))
        {
          valuesX2.Add(valX);
          valuesY2.Add(valSrc);
          if (missingIndices != null)
          {
            // The flag comes from the raw source value, taken before stacking and conversion.
            missingIndices.Add(valuesSrc[index] < 0d);
          }

          bool bDrawSymbol = true;
          // Per-point sizes apply only when the plotter draws symbols alone. A NaN or non-positive
          // size removes that point's hit area, and the updated size carries into later points and
          // into the drawSymbols test after the loop.
          if (this.Flags == PlotterFlags.Symbols)
          {
            double dSize = GetSymbolSize(series, index);
            if (!double.IsNaN(dSize))
            {
              syzize = dSize;
              bDrawSymbol = (syzize > 0);
            }
            else
            {
              bDrawSymbol = false;
            }
          }

          // The hit area is a circle centred on the converted point with a radius of half the
          // symbol size.
          if (bDrawSymbol)
          {
            //Marker
            var hitArea = new CircleArea(new _Point(valX, valSrc), .5 * syzize);
            hitArea.Tag = tag;
            HitTester.Add(hitArea, iser);
          }
        }
        else
        {
          if (missingIndices != null)
          {
            missingIndices.Add(false);
          }
          bArbitraryXVals = true;
          if (!bInterpNulls)
          {
            valuesX2.Add(double.NaN);
            valuesY2.Add(double.NaN);
          }
          else
          {
            nullIndices.Add(valuesX2.Count - 1);
          }
        }
      }

      if (haveLines)
      {
        // The clip is the axes' clip rectangle grown by one unit on every side.
        engine.SetClipRect(new _Rect(helperClip.Left - 1, helperClip.Top - 1, helperClip.Width + 2, helperClip.Height + 2));
        // With gaps and no interpolation, valuesX2 holds exactly one entry per source point, so it
        // can be walked by source index. Each run of two or more consecutive valid points becomes
        // its own polyline with its own hit area, and an isolated single point draws no line.
        if (bArbitraryXVals && !bInterpNulls)
        {
          var segX = new List<double>();
          var segY = new List<double>();
          for (index = 0; index < valuesCount; index++)
          {
            if (double.IsNaN(valuesX2[index]))
            {
              if (segX.Count > 1)
              {
                DrawLines(engine, segX.ToArray(), segY.ToArray());
                HitTester.Add(new LinesArea(segX.ToList(), segY.ToList()), iser);
              }
              segX.Clear();
              segY.Clear();
            }
            else
            {
              segX.Add(valuesX2[index]);
              segY.Add(valuesY2[index]);
            }
          }
          if (segX.Count > 1)
          {
            if (radar)
            {
              //Connect last point to first
              valuesX2.Add(valuesX2[0]);
              valuesY2.Add(valuesY2[0]);
            }
            DrawLines(engine, segX, segY);

            HitTester.Add(new LinesArea(segX, segY), iser);

          }
        }
        else
        {
          // For a radar chart the first point is appended again so the outline closes.
          if (radar)
          {
            //Connect last point to first
            valuesX2.Add(valuesX2[0]);
            valuesY2.Add(valuesY2[0]);
          }

          DrawLines(engine, valuesX2, valuesY2);
          HitTester.Add(new LinesArea(valuesX2, valuesY2), iser);

        }
        engine.SetClipRect(null);
      }
      engine.SetStrokePattern(null);

      // Symbols appear only with the Symbols flag and a positive size, which is the last size read
      // in the loop when per-point sizes apply. A custom symbol also enters this block so its
      // rendering events are raised.
      bool drawSymbols = haveMarkers && syzize > 0;
      
      if (hasCustomSymbol || drawSymbols)
      {
        engine.SetFill(symFill);
        if (fill == stroke && symStroke == null)
        {
          engine.SetStroke(0); //do not overwrite stroke
        }
        else
        {
          engine.SetStroke(symStroke);
        }
        engine.SetStrokeThickness(symstyle.StrokeThickness);
        valuesCount = Math.Min(valuesX2.Count, valuesY2.Count);
        //To make sure endpoint symbols are visible
        helperClip.Left -= .001;
        helperClip.Width += .002;
        helperClip.Top -= .001;
        helperClip.Height += .002;

        //Hollow markers should not hide the stroke
        bool hollow = drawSymbols && (series.SymbolMarker == SymbolMarker.Circle || series.SymbolMarker == SymbolMarker.OpenTri ||
                        series.SymbolMarker == SymbolMarker.OpenInvertedTri || series.SymbolMarker == SymbolMarker.Square ||
                        series.SymbolMarker == SymbolMarker.OpenDiamond);

        for (index = 0; index < valuesCount; index++)
        {
          double valx = valuesX2[index];
          double valy = valuesY2[index];
          // j maps an index in valuesX2 back to the source point index by adding one for each
          // dropped point recorded before it. Example: points 0 to 2 with point 1 invalid under
          // interpolation leave two entries and nullIndices [0]; index 1 is greater than 0, so j
          // becomes 2.
          int j = index;
          for (int k = 0; k < nullIndices.Count; k++)
          {
            if (index > nullIndices[k])
            {
              j++;
            }
          }
          // Fill and stroke are reset for every point because a selected or AltStyle point below
          // changes them.
          engine.SetFill(symFill);
          engine.SetStroke((fill == stroke && symStroke == null) ? 0 : symStroke); //do not overwrite stroke
          engine.SetStrokeThickness(symstyle.StrokeThickness);
          engine.SetStrokePattern(symstyle.StrokePattern);
          // Points outside the slightly enlarged clip rectangle, and the NaN gap placeholders, get
          // no symbol.
          if (IsValiPoint(valx, valy, helperClip))
          {
            if (drawSymbols)
            {
              // The selected style wins over AltStyle. It applies to the selected point or, when
              // the whole series is selected, to every point, and only when a selected symbol
              // style exists.
              bool selected = (selectedSymStyle != null) && ((selIndex == j) || isSelected);
              bool missing = missingIndices != null && missingIndices[j % missingIndices.Count];
              if (selected)
              {
                engine.SetFill(selectedSymStyle.Fill);
                selectedSymStyle.SetStroke(engine);
              }
              else if (missing)
              {
                engine.SetFill(altStyle.Fill);
                altStyle.SetStroke(engine);
              }
              // Hollow marker shapes keep the stroke but clear the fill, overriding any fill set
              // just above.
              if (hollow)
              {
                engine.SetFill(null);
              }
              if (hasCustomSymbol)
              {
                DrawSymbol(engine, series, j, valx, valy, GetSymbolSize(series, j), series.SymbolMarker);
              }
              else
              {
                DrawSymbol(engine, valx, valy, GetSymbolSize(series, j), series.SymbolMarker);
              }
            }
            else
            {
              // A custom symbol without the Symbols flag draws nothing itself; only the rendering
              // events are raised.
              series.OnSymbolRendering(engine, j, valx, valy);
              series.OnSymbolRendered(engine, j, valx, valy);
            }
          }
        }
      }
    }

    /// <summary>
    /// The base returns the series size for every point; subclasses can return a size per point.
    /// </summary>
    protected virtual double GetSymbolSize(ISeries series, int i)
    {
      return series.SymbolSize;
    }

    protected void DrawSymbol(IRenderEngine engine, double x, double y, double sz, SymbolMarker marker)
    {
      RenderUtils.DrawSymbol(engine, x, y, sz, marker);
    }

    /// <summary>
    /// The marker is drawn only when OnSymbolRendering returns true, while OnSymbolRendered is
    /// raised in either case.
    /// </summary>
    private void DrawSymbol(IRenderEngine engine, ISeries series, int index, double x, double y, double sz, SymbolMarker marker)
    {
      if (series.OnSymbolRendering(engine, index, x, y))
      {
        DrawSymbol(engine, x, y, sz, marker);
      }
      series.OnSymbolRendered(engine, index, x, y);
    }

    /// <summary>
    /// Both coordinates must be valid and lie inside the rectangle, with the edges included.
    /// </summary>
    private bool IsValiPoint(double x, double y, _Rect rect)
    {
      return DataUtils.IsValid(x) && DataUtils.IsValid(y)
        && rect.Left <= x && rect.Right >= x && rect.Top <= y && rect.Bottom >= y;
    }

    /// <summary>
    /// Nothing is drawn when the lists differ in length or hold fewer than two points. Splines are
    /// computed from the points and clipped to the chart's plot rectangle.
    /// </summary>
    private void DrawLines(IRenderEngine engine, IList<double> X, IList<double> Y)
    {
      int n = X.Count;
      int m = Y.Count;

      if ((n != m) || (n < 2))
      {
        return;
      }

      if ((Flags & PlotterFlags.Splines) != 0)
      {
        SplineCurve calc = new SplineCurve(X.ToArray(), Y.ToArray());
        SplineCurve.CurveData results = calc.GetClippedCurve(Chart.GetPlotRect());
        engine.DrawLines(results.XValues, results.YValues); 
      }
      else if ((Flags & PlotterFlags.Step) != 0)
      {
        // Step mode handles each pair (x0,y0),(x1,y1). A normal chart gets the corner (x1,y0),
        // giving a horizontal run then a vertical rise; a rotated chart gets (x0,y1), giving the
        // vertical part first. n points yield 2n-1 vertices.
        var newX = new List<double>();
        var newY = new List<double>();
        for (int i = 0; i < n; i++)
        {
          newX.Add(X.ElementAt(i));
          newY.Add(Y.ElementAt(i));
          if (i < (n - 1))
          {
            if (Chart.IsRotated())
            {
              newX.Add(X.ElementAt(i));
              newY.Add(Y.ElementAt(i + 1));

            }
            else
            {
              newX.Add(X.ElementAt(i + 1));
              newY.Add(Y.ElementAt(i));
            }
          }
        }
        engine.DrawLines(newX.ToArray(), newY.ToArray()); 
      }
      else
      {        
        engine.DrawLines(X.ToArray(), Y.ToArray());
      }
    }

  }
}
