/*
 * Declares a drawing target for a Laengsschnitt. Setup receives the ExtranSystem, the
 * GipsLaengsschnittDO and its extents as a Rect, and Finish takes no arguments. The Draw methods
 * mostly take Vector3D points with nullable colors and line types, and text measuring is exposed
 * separately through MeasureAdapter.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Laengsschnitt.Export
{
  public interface IEvdaniaLaengsschnittDrawingAdapter
  {
    IEvdaniaLaengsschnittMeasureAdapter MeasureAdapter { get; }

    string DisplayName { get; }

    bool IsDefault { get; }

    void Setup(ExtranSystem extranSystem, GipsLaengsschnittDO laengsschnitt, Rect laengsschnittExtents);

    void Finish();

    /// <summary>
    /// The entity and info parameters default to null, so a line can be drawn without linking it to
    /// an EvdaniaObjektDO or a property.
    /// </summary>
    void DrawLine(Vector3D start, Vector3D end, Color? color, EEvdaniaLaengsschnittLinientyp? lineType, int thickness, EvdaniaObjektDO entity = null, PropertyInfo info = null);

    void DrawPolyline(IEnumerable<Vector3D> vertices, Color? strokeColor, EEvdaniaLaengsschnittLinientyp? lineType, EvdaniaObjektDO entity = null);

    /// <summary>
    /// Only centerPoint is nullable here, while insertionPoint is always required, and the angle is
    /// a whole number.
    /// </summary>
    void DrawText(Vector3D insertionPoint, Vector3D? centerPoint, string textContent, int textAngle, Color? color, EvdaniaObjektDO entity = null, PropertyInfo propertyInfo = null);

    void DrawHatch(EEvdaniaLaengsschnittSchraffurTyp schraffurTyp, List<Vector3D> vertices, Color strokeColor, Color hatchColor, EvdaniaObjektDO entity = null);

    /// <summary>
    /// Unlike the other Draw methods, this takes plain double coordinates rather than Vector3D, and
    /// it has no entity parameter.
    /// </summary>
    void DrawEllipsis(double x, double y, double durchmesserX, double durchmesserY, Color? color);

    void SetFont(string fontFamily, double textHoehenFaktor);
  }
}
