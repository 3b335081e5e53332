/*
 * Defines the type each column of a measurement-data format can have, and whether date and time
 * sit in one column or in two. The XmlEnum names give the text each value is written as in XML.
 */
using System.Xml.Serialization;

namespace Evdania.ImportExport.MessdatenImport
{
    public class MessdatenEnums
    {
        /// <summary>
        /// Measurement types use values 1 to 6 and the date/time types use 101 to 103. The &gt;0
        /// and &lt;100 test in MessdatenFormatbeschreibung picks measurement columns by this
        /// numbering, so new values must stay in these ranges.
        /// </summary>
        public enum EMessdatenSpaltenTyp
        {
            [XmlEnum(Name = "Ignorieren_Ignore")] Ignorieren = -1,
            [XmlEnum(Name = "Wasserstand_WaterLevel")] Wasserstand = 1,
            [XmlEnum(Name = "Durchfluss_Flow")] Durchfluss = 2,
            [XmlEnum(Name = "Zufluss_Inflow")] Zufluss = 3,
            [XmlEnum(Name = "Regenvorhersage_RainForecast")] Regenvorhersage = 4,
            [XmlEnum(Name = "Temperatur_Temperature")] Temperatur = 5,
            [XmlEnum(Name = "Regenhoehe_RainfallDepth")] Regenhoehe = 6,
            [XmlEnum(Name = "DatumZeit_DateTime")] DatumZeit = 101,
            [XmlEnum(Name = "Datum_Date")] Datum = 102,
            [XmlEnum(Name = "Zeit_Time")] Zeit = 103,
        }

        public enum EMessdatenDatumZeitTyp
        {
            Zusammen = 1,
            Getrennt = 2,
        }
    }
}
