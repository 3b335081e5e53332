/*
 * Turns the column plotter into a waterfall. GetSymbolOrigin and GetSymbolStyle override where
 * each bar starts and which style it uses, and PlotSeries then adds connector lines between the
 * bars. A bar normally starts at the previous entry of the series' Y values, while the first bar,
 * intermediate totals and the final total start at the axis origin. Connectors are placed from the
 * bar rectangles registered as hit areas.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace C1.Chart.Plotters
{
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class WaterfallPlotter : ColumnPlotter
  {
    public WaterfallPlotter(IChart chart, DataInfo info) : base(chart, info)
    {
    }

    /// <summary>
    /// Example: Y values 5, 8, 6 with no totals give the origins origin, 5 and 8, so each bar spans
    /// from the previous value to its own.
    /// </summary>
    public override double GetSymbolOrigin(ISeries ser, double origin, int i, int len)
    {
      IWaterfall waterfall = ser as IWaterfall;
      double[] values = waterfall.GetYValues();

      if (i == 0)
      { //First Bin always start in origin
        return origin;
      }
      if (waterfall.ShowIntermediateTotal && waterfall.IsIntermediateTotal(i))
      { //i is an Intermediate total start from 0
        return origin;
      }
      if (i == len - 1 && waterfall.ShowTotal)
      { //Total start from 0
        return origin;
      }
      return values[i - 1];
    }

    /// <summary>
    /// When a Start is set, the Start style takes precedence for the first bar. Otherwise the style
    /// is chosen in this order: intermediate total, final total, then rise or fall against the
    /// previous value (or the axis origin for the first bar). Equal consecutive values count as
    /// Rising.
    /// </summary>
    public override _Style GetSymbolStyle(ISeries ser, int i, int len)
    {
      IWaterfall waterfall = ser as IWaterfall;
      double[] values = waterfall.GetYValues();
      _Style res = null;
      if (i == 0)
      {
        if (waterfall.Start != null)
          return waterfall.GetStyle("Start");
      }
      if (waterfall.IsIntermediateTotal(i))
      {
        res = waterfall.GetStyle("IntermediateTotal");
      }
      else if ((i == len - 1) && waterfall.ShowTotal)
      {
        res = waterfall.GetStyle("Total");
      }
      else if (i == 0)
      {
        double v0 = Chart.AxisY.Origin;
        res = (values[0] < v0) ? waterfall.GetStyle("Falling") : waterfall.GetStyle("Rising");
      }
      else if (values[i] < values[i - 1])
      {
        res = waterfall.GetStyle("Falling");
      }
      else
      {
        res = waterfall.GetStyle("Rising");
      }
      return res;
    }

    public override void PlotSeries(IRenderEngine engine, ISeries series)
    {
      base.PlotSeries(engine, series);
      IWaterfall waterfall = series as IWaterfall;
      // The bar rectangles come from the hit areas under index 0 and are cast to RectArea, one per
      // bar in point order. If none are registered, no connectors are drawn.
      List<IHitArea> list = HitTester.GetArea(0);
      if (list == null)
      {
        return;
      }
      double[] values = waterfall.GetYValues();

      int len = list.Count;
      bool rotate = Chart.IsRotated();
      double origin = Chart.AxisY.Origin;
      bool before = values[0] < origin;
      if (waterfall.ConnectorLines)
      {
        _Style style = waterfall.GetStyle("ConnectorLine");
        IHitArea area = list[0];

        if (style != null)
        {
          engine.SetStroke(style.Stroke);
          engine.SetStrokePattern(style.StrokePattern);
          engine.SetStrokeThickness(style.StrokeThickness);
          engine.SetFill(style.Fill);
        }
        // Each connector joins the last bar used to bar i. Intermediate totals other than the last
        // bar are skipped, so the line continues from the bar before them. before records whether
        // bar i fell relative to its predecessor and picks the edge the next connector leaves
        // from.
        for (int i = 1; i < len; i++)
        {
          if (!waterfall.IsIntermediateTotal(i) || (i == len - 1))
          {
            DrawLine(engine, rotate, ((RectArea)area).Rect, ((RectArea)list[i]).Rect, before);
            area = list[i];
            before = values[i] < values[i - 1];
          }
        }
      }
    }
    /// <summary>
    /// On a normal chart the connector is horizontal: it leaves rect0's bottom edge when before is
    /// true and its top edge otherwise, and runs to rect1's right edge. On a rotated chart it is
    /// vertical, at rect0's left or right edge, from rect0's bottom to rect1's top.
    /// </summary>
    private void DrawLine(IRenderEngine engine, bool rotate, _Rect _Rect0, _Rect _Rect1, bool before)
    {
      double x0 = 0;
      double y0 = 0;
      double x1 = 0;
      double y1 = 0;
      if (rotate)
      {
        if (before)
        {
          x0 = _Rect0.Left;
          y0 = _Rect0.Top + _Rect0.Height;
          x1 = _Rect0.Left;
          y1 = _Rect1.Top;
        }
        else
        {
          x0 = _Rect0.Left + _Rect0.Width;
          y0 = _Rect0.Top + _Rect0.Height;
          x1 = _Rect0.Left + _Rect0.Width;
          y1 = _Rect1.Top;
        }
      }
      else
      {
        if (before)
        {
          x0 = _Rect0.Left;
          y0 = _Rect0.Top + _Rect0.Height;
          x1 = _Rect1.Left + _Rect1.Width;
          y1 = _Rect0.Top + _Rect0.Height;
        }
        else
        {
          x0 = _Rect0.Left;
          y0 = _Rect0.Top;
          x1 = _Rect1.Left + _Rect1.Width;
          y1 = _Rect0.Top;
        }
      }
      engine.DrawLine(x0, y0, x1, y1);
    }

  }
}
