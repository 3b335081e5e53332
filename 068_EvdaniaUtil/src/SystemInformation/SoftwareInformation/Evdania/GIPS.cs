/*
 * Reports installs under the GIPS registry key, dirty ones included, in the Evdania section when
 * the report is built for Gips.
 */
using Evdania.Util.Core.Enums;

namespace Evdania.Util.SystemInformation.SoftwareInformation.Evdania
{
    class GIPS : IEvdaniaSystemInformation
    {
        public E_ReportTyp ReportType { get { return E_ReportTyp.Evdania; } }

        public string ReportTitle { get { return "GIPS"; } }

        public E_Produkt[] ProdukteDieDieseInformationBrauchen
        {
            get { return new[] { E_Produkt.Gips }; }
        }

        public string GetReport()
        {
            return ReportBuilder.GetEvdaniaReportEasy(this.ReportTitle, "GIPS", true);
        }
    }
}
