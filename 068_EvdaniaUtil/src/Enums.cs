namespace Evdania.Util
{
    public class Enums
    {
        /// <summary>
        /// Aufzählung der Produkte.
        /// </summary>
        public enum E_Produkt
        {
            /// <summary>
            /// Zero is the enum default, so an unassigned or unrecognised product value ends up
            /// here.
            /// </summary>
            NichtGelistetesEvdaniaProdukt = 0,
            HystemExtran = 1,
            GIPS = 2,
            FOG = 3,
            KOSIM = 4,
            KOSTRA = 5,
            NVIS = 6
        }

        /// <summary>
        /// Aufzählung der Service Report Typen.
        /// </summary>
        public enum E_ReportTyp
        {
            /// <summary>
            /// Zero makes Hardware the default report type when none is set.
            /// </summary>
            Hardware = 0,
            EVDANIA = 1,
            Extern = 2,
            Windows = 3
        }
    }
}
