/*
 * Keeps a list of RefListZuord rows and finds one row by its Type and Property pair. LoadIsyLtg
 * replaces the contents with a fixed table, so Find only yields rows after that call or after
 * callers add rows themselves. Several rows share one Referenzliste but differ in ValueMember; for
 * example, MaterialType appears with both Wert and ByteWert.
 */
namespace Evdania.Extran.Data.DataObjects
{
    using System.Collections.Generic;

    public class ReferenzlistenZuordnung : List<RefListZuord>
    {
        #region Methods

        /// <summary>
        /// bestimmt einen Eintrag anhand von Type und Property
        /// </summary>
        /// <param name="type">Typ der betreffenden Klasse</param>
        /// <param name="property">Name einer Eigenschaft des Typs</param>
        /// <returns>der gefundene Zuordnungseintrag</returns>
        public RefListZuord Find(string type, string property)
        {
            // Returns null at once for an empty list; List<T>.Find would also give null here.
            if (Count == 0)
            {
                return null;
            }
            // The anonymous method binds to the inherited List<T>.Find(Predicate<T>) overload, not
            // to this method. It returns the first matching row in list order, or null if no row
            // matches.
            return Find(delegate(RefListZuord ent)
            {
                // Uses string ==, so matching is ordinal and case-sensitive. A null argument
                // matches only rows whose field is also null.
                return ent.Type == type && ent.Property == property;
            }
            );
        }

        public void LoadIsyLtg()
        {
            // Clearing first keeps repeated calls from appending a second copy of the table.
            Clear();
            // Inserts a row whose fields are all null. Find(null, null) returns this row, while
            // lookups with real names skip it.
            Add(new RefListZuord());
            Add(new RefListZuord("IsyAbwassertechnischeAnlageDO", "Status", "StatusType", "ByteWert", "WertBedeutung"));
            Add(new RefListZuord("IsyAbwassertechnischeAnlageDO", "Entwaesserungsart", "EntwaesserungsartType", "Wert", "WertBedeutung"));
            Add(new RefListZuord("IsyAbwassertechnischeAnlageDO", "LageOberflaeche", "LageType", "ByteWert", "WertBedeutung"));
            Add(new RefListZuord("IsyAbwassertechnischeAnlageDO", "Abwasserart", "AbwasserartType", "ByteWert", "WertBedeutung"));
            Add(new RefListZuord("IsyAbwassertechnischeAnlageDO", "AbwasserartWGS", "AbwasserartWgSType", "ByteWert", "WertBedeutung"));
            Add(new RefListZuord("IsyAbwassertechnischeAnlageDO", "Wasserschutzzone", "WasserschutzzoneType", "ByteWert", "WertBedeutung"));
            Add(new RefListZuord("IsyAbwassertechnischeAnlageDO", "Bodenart", "BodenartType", "ByteWert", "WertBedeutung"));
            // Unlike most rows, this one names Int16Wert as its ValueMember, as do Lagegest and
            // Hoehengenst at the end.
            Add(new RefListZuord("IsyAbwassertechnischeAnlageDO", "GeoObjektart", "GeoObjektartType", "Int16Wert", "WertBedeutung"));
            Add(new RefListZuord("IsyAbwassertechnischeAnlageDO", "GeoObjekttypStr", "GeoObjektTypType", "Wert", "WertBedeutung"));
            Add(new RefListZuord("IsyAbwassertechnischeAnlageDO", "GeomLageGenKlStr", "LagegenauigkeitsklasseType", "Wert", "WertBedeutung"));
            Add(new RefListZuord("IsyAbwassertechnischeAnlageDO", "GeomHoehenGenKlStr", "HoehengenauigkeitsklasseType", "Wert", "WertBedeutung"));
            Add(new RefListZuord("IsyAnschlusspunktDO", "Punktkennung", "PunktkennungType", "Wert", "WertBedeutung"));
            Add(new RefListZuord("IsyBauwerkDO", "Bauwerkstyp", "BauwerkstypType", "ByteWert", "WertBedeutung"));
            Add(new RefListZuord("IsyBauwerkDO", "Anl1Behandlungsart", "BehandlungsartType", "ByteWert", "WertBedeutung"));
            Add(new RefListZuord("IsyBauwerkDO", "Anl2Behandlungsart", "BehandlungsartType", "ByteWert", "WertBedeutung"));
            Add(new RefListZuord("IsyBauwerkDO", "Anl3Behandlungsart", "BehandlungsartType", "ByteWert", "WertBedeutung"));
            Add(new RefListZuord("IsyBauwerkDO", "Anl4Behandlungsart", "BehandlungsartType", "ByteWert", "WertBedeutung"));
            Add(new RefListZuord("IsyBauwerkDO", "Versickanltyp", "VersickerungsanlageType", "ByteWert", "WertBedeutung"));
            Add(new RefListZuord("IsyLeitungDO", "LeitungsFunktion", "LeitungsFunktionType", "ByteWert", "WertBedeutung"));
            Add(new RefListZuord("IsyLeitungDO", "Innenschutz", "InnenschutzType", "Wert", "WertBedeutung"));
            Add(new RefListZuord("IsyLeitungDO", "Auskleidung", "AuskleidungType", "ByteWert", "WertBedeutung"));
            Add(new RefListZuord("IsyLeitungDO", "MaterialAuskleidung", "MaterialType", "Wert", "WertBedeutung"));
            Add(new RefListZuord("IsyLeitungDO", "Druckverfahren", "DruckverfahrenType", "ByteWert", "WertBedeutung"));
            // For example, Find("IsyLeitungDO", "Material") returns this row, with Referenzliste
            // MaterialType and ValueMember ByteWert. The MaterialAuskleidung row above maps to the
            // same list with ValueMember Wert.
            Add(new RefListZuord("IsyLeitungDO", "Material", "MaterialType", "ByteWert", "WertBedeutung"));
            Add(new RefListZuord("IsyLeitungDO", "Profilart", "ProfilartType", "ByteWert", "WertBedeutung"));
            Add(new RefListZuord("IsyLeitungDO", "Anschlussart", "AnschlussartType", "Wert", "WertBedeutung"));
            Add(new RefListZuord("IsyLeitungDO", "Rueckstausicherung", "RueckstausicherungType", "ByteWert", "WertBedeutung"));
            Add(new RefListZuord("IsyGeomPolygonDO", "Polygonart", "PolygonartType", "ByteWert", "WertBedeutung"));
            Add(new RefListZuord("IsyGeomPunktDO", "PktattrAbw", "PunktattributAbwasserType", "Wert", "WertBedeutung"));
            Add(new RefListZuord("IsyGeomPunktDO", "Lagegest", "LagestufeType", "Int16Wert", "WertBedeutung"));
            Add(new RefListZuord("IsyGeomPunktDO", "Hoehengenst", "HoehenstufeType", "Int16Wert", "WertBedeutung"));
        }

        #endregion

    }
}
