/*
 * Defines the drawing contract shared by the SVG and DXF exporters. A caller runs Setup, issues
 * Draw calls in model coordinates, then calls Finish, after which HasResult tells whether Result
 * holds output. IsDefault is true only for the Cairo drawer.
 */
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.Windows;
using Color = System.Windows.Media.Color;
using Vector3D = System.Windows.Media.Media3D.Vector3D;

namespace Evdania.Laengsschnitt.Export
{
    public interface IEvdaniaExportAdapter
    {
        string Name { get; }
        bool IsDefault { get; }

        /// <summary>
        /// State lives from here until Finish. The extents size the SVG canvas, and the DXF
        /// exporter ignores them.
        /// </summary>
        void Setup(EvdaniaLaengsschnittDO laengsschnitt, Rect laengsschnittExtents);
        void Finish();
        object Result { get; }

        bool HasResult { get; }

        void DrawLine(Vector3D start, Vector3D end, Color? color, EEvdaniaLaengsschnittLinientyp? lineType, Type entityType = null, EvdaniaObjektDO entity = null);
        void DrawPolyline(IEnumerable<Vector3D> vertices, Color? color, EEvdaniaLaengsschnittLinientyp? lineType, Type entityType = null, EvdaniaObjektDO entity = null);
        void DrawText(Vector3D insertionPoint, Vector3D? centerPoint, string textContent, string fontName, double textWidth, double textHeight, int textAngle, Color? color, Type entityType = null, EvdaniaObjektDO entity = null);

        void DrawHatch(EEvdaniaLaengsschnittSchraffurTyp schraffurTyp, List<Vector3D> vertices, Color color);

        void DrawEllipsis(double x, double y, double durchmesserX, double durchmesserY, Color? color);
    }
}
