/*
 * Reports installs under the FOG registry key, dirty ones included, in the Evdania section; it is
 * selected when the report is built for HystemExtran.
 */
using Evdania.Util.Core;
using Evdania.Util.Core.Enums;

namespace Evdania.Util.SystemInformation.SoftwareInformation.Evdania
{
    class FOG : IEvdaniaSystemInformation
    {
        public E_ReportTyp ReportType { get { return E_ReportTyp.Evdania; } }

        public string ReportTitle { get { return "FOG"; } }

        public E_Produkt[] ProdukteDieDieseInformationBrauchen
        {
            get { return new[] { E_Produkt.HystemExtran }; }
        }

        public string GetReport()
        {
            return ReportBuilder.GetEvdaniaReportEasy(this.ReportTitle, "FOG", true);
        }
    }
}
