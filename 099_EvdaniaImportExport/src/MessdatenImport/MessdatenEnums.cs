using System.Xml.Serialization;

namespace Evdania.ImportExport.MessdatenImport
{
    /// <summary>
    /// Definition von Enums
    /// </summary>
    public class MessdatenEnums
    {
        /// <summary>
        /// Defines the EMessdatenDatumZeitTyp
        /// </summary>
        public enum EMessdatenDatumZeitTyp
        {
            /// <summary>
            /// Defines the Zusammen
            /// </summary>
            Zusammen = 1,

            /// <summary>
            /// Defines the Getrennt
            /// </summary>
            Getrennt = 2
        }

        /// <summary>
        /// Defines the EMessdatenSpaltenTyp
        /// </summary>
        public enum EMessdatenSpaltenTyp
        {
            /// <summary>
            /// Defines the Ignorieren
            /// </summary>
            [XmlEnum(Name = "Ignorieren_Ignore")]
            Ignorieren = -1,

            /// <summary>
            /// Defines the Wasserstand
            /// </summary>
            [XmlEnum(Name = "Wasserstand_WaterLevel")]
            Wasserstand = 1,

            /// <summary>
            /// Defines the Durchfluss
            /// </summary>
            [XmlEnum(Name ="Durchfluss_Flow")]
            Durchfluss = 2,

            /// <summary>
            /// Defines the Zufluss
            /// </summary>
            [XmlEnum(Name = "Zufluss_Inflow")]
            Zufluss = 3,

            /// <summary>
            /// Defines the DatumZeit
            /// </summary>
            [XmlEnum(Name = "DatumZeit_DateTime")]
            DatumZeit = 101,

            /// <summary>
            /// Defines the Datum
            /// </summary>
            [XmlEnum(Name = "Datum_Date")]
            Datum = 102,

            /// <summary>
            /// Defines the Zeit
            /// </summary>
            [XmlEnum(Name = "Zeit_Time")]
            Zeit = 103
        }
    }
}
