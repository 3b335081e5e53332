using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// HEC-Core Objekt für eine Haltung (Rohr) mit Linienverlauf.
    /// </summary>
    [HEConnectUsable]
    public class RohrHec : KanteProfilHec, ILineGeometryHec
    {
        public double Laenge { get; set; }
        public double? Eintrittsverlust { get; set; }
        public double? Austrittsverlust { get; set; }
        public double? Wandreibungsverlust { get; set; }
        public bool Rueckschlagklappe { get; set; }
        public int? Anzahl { get; set; }
        public bool Rauigkeitsansatz { get; set; }
        public string Teileinzugsgebiet { get; set; }
        public string Strasse { get; set; }
        public EKanalart Kanalart { get; set; }
        public double RauhigkeitAnzeige { get; set; }
        public EMaterialart Materialart { get; set; }
        public double Einzugsgebiet { get; set; }
        public bool Transporthaltung { get; set; }
        public bool Inliner { get; set; }
        public double? Wanddicke { get; set; }

        /// <summary>
        /// Länge der Haltung, wenn sie von der Länge des Linienverlaufs abweicht
        /// </summary>
        public double? LaengeEx { get; set; }

        /// <summary>
        /// Linienverlauf im Plan
        /// </summary>
        public List<Koordinate> Geometry { get; set; }
    }
}
