/*
 * Reports installs under the KOSIM registry key, dirty ones included, in the Evdania section when
 * the report is built for Kosim.
 */
using Evdania.Util.Core;
using Evdania.Util.Core.Enums;

namespace Evdania.Util.SystemInformation.SoftwareInformation.Evdania
{
    class KOSIM : IEvdaniaSystemInformation
    {
        public E_ReportTyp ReportType { get { return E_ReportTyp.Evdania; } }

        public string ReportTitle { get { return "KOSIM"; } }

        public E_Produkt[] ProdukteDieDieseInformationBrauchen
        {
            get { return new[] { E_Produkt.Kosim }; }
        }

        public string GetReport()
        {
            return ReportBuilder.GetEvdaniaReportEasy(this.ReportTitle, "KOSIM", true);
        }
    }
}
