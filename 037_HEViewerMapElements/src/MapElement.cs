/*
 * Abstract root of the map elements: it carries the shared identity, display and colour
 * properties, and each subclass supplies its shape through GetGeometry. Two static helpers let
 * subclasses return null instead of a geometry with a missing or NaN coordinate, so callers of
 * GetGeometry must handle null.
 */
using Evdania.Basestructures;
using Evdania.Extran;

using NetTopologySuite.Geometries;

using System.Collections.Generic;
using System.Xml;

namespace HE_Viewer.MapElements
{
    public abstract class MapElement : Evdania.Gis.Interfaces.IGeometrieObjekt, Evdania.Gis.Interfaces.IMapObjekt
    {

        public MapElement()
        {
            Visible = true;
            EvdaniaColor = null;
            Diagramme = null;
            MenuInfoNodes = null;
        }

        /// <summary>
        /// ID des Elements.
        /// </summary>
        public int Id { get; set; }

        public EvdaniaColor EvdaniaColor { get; set; }

        public string ColorLayerName { get; set; }

        /// <summary>
        /// Name des Elements.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Typ des Objektes.
        /// </summary>
        public string Objektart { get; set; }

        /// <summary>
        /// Sichtbarkeit des Elements.
        /// </summary>
        public bool Visible { get; set; }

        /// <summary>
        /// Ein Kommentartext.
        /// </summary>
        public string Kommentar { get; set; }

        public int ElementTypNummer { get; set; }

        public List<XmlNode> Diagramme { get; set; }

        public List<MenuInfoNode> MenuInfoNodes { get; set; }

        public abstract Geometry GetGeometry();

        /// <summary>
        /// Returns null when either value is missing or NaN; for example (3.5, null) and (NaN, 2)
        /// both give null, while (0, 0) gives a real coordinate.
        /// </summary>
        protected static Coordinate CreateCoordinate(double? xIn, double? yIn)
        {
            if (!xIn.HasValue || !yIn.HasValue)
                return null;

            double x = xIn.Value;
            double y = yIn.Value;

            if (double.IsNaN(x) || double.IsNaN(y))
                return null;

            return new Coordinate(x, y);
        }

        /// <summary>
        /// Scans every coordinate and rejects the whole geometry at the first NaN X or Y. Z is not
        /// tested, so a coordinate without a Z value passes, and an empty geometry has no
        /// coordinates and is returned as is.
        /// </summary>
        public static Geometry GetValidGeometryOrNull(Geometry geometry)
        {
            if (geometry is null)
                return null;

            foreach (Coordinate coordinate in geometry.Coordinates)
            {
                if (double.IsNaN(coordinate.X) || double.IsNaN(coordinate.Y))
                    return null;
            }

            return geometry;
        }
    }
}
