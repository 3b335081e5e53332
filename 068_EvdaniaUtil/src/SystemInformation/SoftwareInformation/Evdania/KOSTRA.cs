/*
 * Reports installs under the KOSTRA-DWD 2000 registry key, titled KOSTRA-DWD, when built for
 * KostraDWD. It goes through the array overload, which skips blank names and emits one set of
 * sections per name.
 */
using Evdania.Util.Core.Enums;

namespace Evdania.Util.SystemInformation.SoftwareInformation.Evdania
{
    class KOSTRA : IEvdaniaSystemInformation
    {
        public E_ReportTyp ReportType { get { return E_ReportTyp.Evdania; } }

        public string ReportTitle { get { return "KOSTRA-DWD"; } }

        public E_Produkt[] ProdukteDieDieseInformationBrauchen
        {
            get { return new[] { E_Produkt.KostraDWD }; }
        }

        public string GetReport()
        {
            string[] evdaniaProduktNameArr = { "KOSTRA-DWD 2000" };
            return ReportBuilder.GetEvdaniaReportEasy(this.ReportTitle, evdaniaProduktNameArr, true);
        }     
    }
}
