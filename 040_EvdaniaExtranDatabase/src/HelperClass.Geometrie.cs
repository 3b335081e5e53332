using System;
using System.Drawing;

namespace Evdania.Extran.Database
{
  /// <summary>
  /// Geometrie-Hilfen zu Haltungen.
  /// </summary>
  public static partial class HelperClass
  {
    /// <summary>
    /// Punkt im Abstand dDistanz senkrecht zum Mittelpunkt der Strecke (x0,y0)-(x1,y1), rechts oder
    /// links in Richtung der Strecke. Bei einer Strecke ohne Länge ist es der Mittelpunkt.
    /// </summary>
    public static PointF CalcKoordinateSenkrechtAufHaltungsMittelpunkt(double dDistanz, bool bRight, double x0, double x1, double y0, double y1)
    {
      double xm = (x0 + x1) / 2;
      double ym = (y0 + y1) / 2;
      double dx = x1 - x0;
      double dy = y1 - y0;
      double laenge = Math.Sqrt(dx * dx + dy * dy);
      if (laenge == 0)
      {
        return new PointF((float)xm, (float)ym);
      }
      // Einheitsvektor senkrecht zur Strecke: rechts (dy, -dx), links (-dy, dx).
      double nx = dy / laenge;
      double ny = -dx / laenge;
      if (!bRight)
      {
        nx = -nx;
        ny = -ny;
      }
      return new PointF((float)(xm + nx * dDistanz), (float)(ym + ny * dDistanz));
    }
  }
}
