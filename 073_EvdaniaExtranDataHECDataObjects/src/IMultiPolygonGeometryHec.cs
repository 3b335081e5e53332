using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// MultiPolygon 
    /// MultiPolygon ((x1 y1, x2 y2, x3 y3)) 
    /// http://de.wikipedia.org/wiki/Well-known_text
    /// http://en.wikipedia.org/wiki/Well-known_text
    /// </summary>
    public interface IMultiPolygonGeometryHec
    {
        /// <summary>
        /// MultiPolygon ((x1 y1, x2 y2, x3 y3)) 
        /// http://de.wikipedia.org/wiki/Well-known_text
        /// http://en.wikipedia.org/wiki/Well-known_text
        /// </summary>
        string GeometryAsWKT { get; set; }

        /// <summary>
        /// Geometry im WKB Format
        /// MultiPolygon ((x1 y1, x2 y2, x3 y3)) 
        /// http://en.wikipedia.org/wiki/Well-known_text
        /// http://edndoc.esri.com/arcsde/9.0/general_topics/wkb_representation.htm
        /// </summary>
        byte[] GeometryAsWKB { get; set; }
        
        /// <summary>
        /// Fläche als Liste von Koordinaten, wobei die letzte Koordinate mit der ersten Koordinate übereinstimmt (geschlossenes Polygon).
        /// </summary>
        List<Koordinate> GeometryAsPolygon
        { get; set; }
    }
}
