using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.IsybauXML
{
    /// <summary>
    /// Knotentyp und Bauwerkstyp, unter denen der Stammdatenexport ein Netzobjekt schreibt.
    /// </summary>
    public static class EvdaniaObjektIsybau
    {
        /// <summary>Schacht als Schacht, jedes andere Knotenobjekt als Bauwerk.</summary>
        public static KnotenTyp EvdaniaObject2Knotentyp(this EvdaniaObjektDO ent)
        {
            return ent is SchachtDO ? KnotenTyp.schacht : KnotenTyp.Bauwerk;
        }

        /// <summary>Bauwerkstyp eines Bauwerks (Auslass, Speicher, Versickerung, Pumpe, Wehr, Drossel, Schieber).</summary>
        public static Bauwerkstyp EvdaniaObject2BauwerksTyp(this EvdaniaObjektDO ent)
        {
            if (ent is VersickerungselementDO)
                return Bauwerkstyp.Versickerungsanlage;
            if (ent is SpeicherbauwerkDO)
                return Bauwerkstyp.Becken;
            if (ent is PumpeDO)
                return Bauwerkstyp.Pumpe;
            if (ent is WehrDO)
                return Bauwerkstyp.Wehr_Ueberlauf;
            if (ent is DrosselDO)
                return Bauwerkstyp.Drossel;
            if (ent is SchieberDO)
                return Bauwerkstyp.Schieber;
            return Bauwerkstyp.Auslaufbauwerk;
        }
    }

    /// <summary>
    /// Art einer Haltung im Stammdatenexport (Feld Kanalart der Haltung).
    /// </summary>
    public enum EIsyWertKanalart
    {
        Sammler = 1,
        Kleinprofile = 2,
        Transporthaltung = 3,
        Leitung_unter_hydraulischem_Druck = 4,
        Rehabilitation_mit_Deckungsgleichheit = 5
    }

    /// <summary>
    /// Art eines Polygons der Geometriedaten.
    /// </summary>
    public enum IsyPolygonart
    {
        Stuetzpunkte_Haltung_2006_11_10_2015_05_21 = 1
    }
}
