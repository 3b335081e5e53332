using NetTopologySuite.Geometries;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Mapped area polygon tied to a pipe by the Haltung id and the HaltungRef reference; the
    /// interface itself does not keep the two in step.
    /// </summary>
    public interface IGipsFlaeche
    {
        /// <summary>
        /// Zugehörige Gitternummer 
        /// </summary>
        short GipsNo { get; }

        /// <summary>
        /// Nummer der Polygondatei nach UIS-Tabelle
        /// </summary>
        int Id { get; set; }

        /// <summary>
        /// Namensfeld der Polygondatei nach UIS-Tabelle
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Kommentarfeld der Polygondatei nach UIS-Tabelle
        /// </summary>
        string Kommentar { get; set; }

        /// <summary>
        /// Zugeordnete Haltung
        /// </summary>
        string Haltung { get; set; }

        /// <summary>
        /// Referenz auf zugeordnete Haltung
        /// </summary>
        RohrDO HaltungRef { get; set; }

        /// <summary>
        ///  Flaechengroesse der Polygondatei nach UIS-Tabelle
        /// </summary>
        double Groesse { get; set; }

        /// <summary>
        /// Handle des Polygons
        /// </summary>
        long? Handle { get; set; }

        /// <summary>
        /// Flag only; nothing in this interface clears it.
        /// </summary>
        bool Redraw { get; set; }

        /// <summary>
        /// Geometry is held beside Groesse, and this interface does not recompute Groesse when the
        /// polygon changes.
        /// </summary>
        MultiPolygon Geometry { get; set; }
        /// <summary>
        /// Flag only; setting Geometry does not set it through this interface.
        /// </summary>
        bool GeomChanged { get; set; }

        /// <summary>
        /// Free extra text fields with no rule given here.
        /// </summary>
        string Zusatztext1 { get; set; }
        string Zusatztext2 { get; set; }
    }
}
