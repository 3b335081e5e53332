/*
 * Draws a work area's points as a polyline in device pixels, converting each coordinate through
 * the viewport, with line and point styles taken from ConstructSettings section settings. A single
 * point is drawn as a point symbol. While DrawPoints is set, which is the default, every segment
 * also gets a symbol at both ends. The base area content is drawn after the curve.
 */
using System.Drawing;
using System.Linq;
using Evdania.Gui.Controls.CrossSectionChart.Settings;

namespace Evdania.Gui.Controls.CrossSectionChart
{
  /// <summary>
  /// Drawing area for SimpleXyGraph
  /// </summary>
  internal sealed class SimpleXyDrawAreaAdvanced : SimpleXySingleViewPortArea
    {
      /// <summary>
      /// Pairs the line style used for segments with the area style used for point symbols.
      /// </summary>
      private class CurveSettings
      {
        public IFOGLineSetting LineSettings { get; set; }
        public IAreaSetting PointSettings { get; set; }
      }

      #region ctor
      public SimpleXyDrawAreaAdvanced()
      {
        DrawPoints = true;
      }
      #endregion

      #region Properties
      public bool DrawPoints { get; set; }
      #endregion

      #region Draw methods
      protected override void DrawDirect(ISimpleDrawer simpleDrawer)
      {
        // With no point set nothing is drawn, not even the base area content.
        if (PointsToVisualize == null) return;

        DrawCurve(simpleDrawer, PointsToVisualize);

        base.DrawDirect(simpleDrawer);
      }

      private void DrawCurve(ISimpleDrawer simpleDrawer, IVisualizablePoints pointsToVisualize)
      {
        DrawCurve(simpleDrawer, pointsToVisualize, new CurveSettings { LineSettings = ConstructSettings.SectionLine, PointSettings = ConstructSettings.SectionPoint });
      }

      private void DrawCurve(ISimpleDrawer simpleDrawer, IVisualizablePoints pointsToVisualize, CurveSettings curveSetting)
      {
        // An empty set draws only the base content.
        if (pointsToVisualize == null || pointsToVisualize.ShapePointCount == 0)
        {
          base.DrawDirect(simpleDrawer);
          return;
        }

        if (pointsToVisualize.ShapePointCount == 1)
        {
          DrawPoint(simpleDrawer, pointsToVisualize.First(), curveSetting.PointSettings);
        }
        else
        {
          var start = new Point(ViewPort.ConvertToDeviceX(pointsToVisualize[0].X), ViewPort.ConvertToDeviceY(pointsToVisualize[0].Y));

          for (int i = 1; i < pointsToVisualize.Count; i++)
          {
            var end = new Point(ViewPort.ConvertToDeviceX(pointsToVisualize[i].X), ViewPort.ConvertToDeviceY(pointsToVisualize[i].Y));
            // Segments whose two ends map to the same pixel are skipped, but start still advances.
            // Device points (10,5), (10,5), (20,5) give one line from (10,5) to (20,5).
            if (end.X != start.X || end.Y != start.Y)
              DrawDeviceLine(simpleDrawer, start, end, curveSetting);
            start = end;
          }
        }

        base.DrawDirect(simpleDrawer);
      }

      private void DrawPoint(ISimpleDrawer simpleDrawer, IPoint2D vPoint, IAreaSetting pointSettings)
      {
        DrawDevicePoint(simpleDrawer, new Point(ViewPort.ConvertToDeviceX(vPoint.X), ViewPort.ConvertToDeviceY(vPoint.Y)), pointSettings);
      }

      private void DrawDevicePoint(ISimpleDrawer simpleDrawer, Point devicePoint, IAreaSetting pointSettings)
      {
        // The symbol radius is passed as the point size, which the drawer uses as a circle radius.
        simpleDrawer.DrawPoint(devicePoint, pointSettings.RadiusSymbol, pointSettings);
      }
      
      private void DrawDeviceLine(ISimpleDrawer simpleDrawer, Point start, Point end, CurveSettings curveSetting)
      {
        simpleDrawer.DrawLine(start, end, curveSetting.LineSettings);

        if (!DrawPoints)
        {
          return;
        }

        // Markers are drawn after the line so they sit on top of it. Inner vertices are marked
        // twice, once as an end and once as the next start.
        DrawDevicePoint(simpleDrawer, start, curveSetting.PointSettings);
        DrawDevicePoint(simpleDrawer, end, curveSetting.PointSettings);
      }
      #endregion
    }
}
