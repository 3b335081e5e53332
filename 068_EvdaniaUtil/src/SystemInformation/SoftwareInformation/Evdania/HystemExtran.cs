/*
 * Reports installs under the HYSTEM-EXTRAN registry key, dirty ones included, titled Hystem
 * Extran, when the report is built for FOG or HystemExtran.
 */
using Evdania.Util.Core.Enums;

namespace Evdania.Util.SystemInformation.SoftwareInformation.Evdania
{
    class HystemExtran : IEvdaniaSystemInformation
    {
        public E_ReportTyp ReportType { get { return E_ReportTyp.Evdania; } }

        public string ReportTitle { get { return "Hystem Extran"; } }

        public E_Produkt[] ProdukteDieDieseInformationBrauchen
        {
            get { return new[] { E_Produkt.FOG, E_Produkt.HystemExtran }; }
        }

        public string GetReport()
        {
            return ReportBuilder.GetEvdaniaReportEasy(this.ReportTitle, "HYSTEM-EXTRAN", true);
        }
    }
}
