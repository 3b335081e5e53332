using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.DataObjectsEnums;

namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// HEC-Core Objekt für eine Fläche mit ihrer Polygongeometrie.
    /// </summary>
    [HEConnectUsable]
    public class FlaecheHec : ModellObjektHec, IMultiPolygonGeometryHec
    {
        public double Groesse { get; set; }
        public string Regenschreiber { get; set; }
        public string Haltung { get; set; }
        public int AnzahlSpeicher { get; set; }
        public double Speicherkonstante { get; set; }
        public double Schwerpunktlaufzeit { get; set; }
        public EBerechnungSpeicherkonstante BerechnungSpeicherkonstante { get; set; }
        public string Parametersatz { get; set; }
        public ENeigungsklasse Neigungsklasse { get; set; }
        public double? GeomSchwerpunktXKoordinate { get; set; }
        public double? GeomSchwerpunktYKoordinate { get; set; }
        public string Regenwasserbehandlung { get; set; }
        public EFlaechentyp Flaechentyp { get; set; }
        public string Zusatztext1 { get; set; }
        public string Zusatztext2 { get; set; }
        public EBelastungskategorie Belastungskategorie { get; set; }
        public EFlaechengruppe Flaechengruppe { get; set; }
        public string Einzelflaeche { get; set; }

        public string GeometryAsWKT { get; set; }
        public byte[] GeometryAsWKB { get; set; }
        public List<Koordinate> GeometryAsPolygon { get; set; }
    }
}
