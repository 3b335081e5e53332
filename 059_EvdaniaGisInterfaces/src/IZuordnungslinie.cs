/*
 * Geometry object for a line from a start point to an end point, carrying the end point's id, both
 * points' names and types, an optional length and FlaechenTyp, a MultiLineString, a validity flag
 * and change notification.
 */
using NetTopologySuite.Geometries;
using System.ComponentModel;

namespace Evdania.Gis.Interfaces
{
    public interface IZuordnungslinie : IGeometrieObjekt, IMapObjekt
    {
        new int Id { get; }
        int IdEndpunkt { get; }
        double? Laenge { get; }
        string TypStartpunkt { get; }
        string TypEndpunkt { get; }
        string NameStartpunkt { get; }
        string NameEndpunkt { get; }
        string Abflussparameter { get; }
        int? FlaechenTyp { get; }
        MultiLineString Geometry { get; }
        bool IsValid { get; }
        event PropertyChangedEventHandler PropertyChanged;
    }
}
