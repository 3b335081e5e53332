/*
 * Reports each Evdania product found in the registry except those that have their own info class,
 * listing each under its registry name, dirty installs included. Its product list holds only
 * E_Produkt.None, GetReport's default, so it is selected only for that value.
 */
using Evdania.Util.Core.Enums;
using System.Text;

namespace Evdania.Util.SystemInformation.SoftwareInformation.Evdania
{
    class EvdaniaAllgemein : IEvdaniaSystemInformation
    {
        public E_ReportTyp ReportType { get { return E_ReportTyp.Evdania; } }

        public string ReportTitle { get { return "Evdania Produkt"; } }

        public E_Produkt[] ProdukteDieDieseInformationBrauchen
        {
            get { return new E_Produkt[] { E_Produkt.None }; }
        }

        public string GetReport()
        {
            // These names are the registry keys read by the FOG, GIPS, HystemExtran, KOSIM and
            // KOSTRA classes, so those products are not listed twice.
            string[] standardIgnoreList = { "FOG", "GIPS", "HYSTEM-EXTRAN", "KOSIM", "KOSTRA-DWD 2000" };
            StringBuilder returnStrb = new StringBuilder();
            var evdaniaProdukteList = HelperClassSysteminformation.GetAllEvdaniaProducts(standardIgnoreList);
            foreach (string evdaniaProduktStr in evdaniaProdukteList)
            {
                if (!string.IsNullOrWhiteSpace(evdaniaProduktStr))
                {
                    returnStrb.Append(ReportBuilder.GetEvdaniaReportEasy(evdaniaProduktStr, evdaniaProduktStr, true));
                }
            }
            return returnStrb.ToString();
        }
    }
}
