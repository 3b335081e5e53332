/*
 * Lists ArcGIS Desktop versions from the subkey names under SOFTWARE\ESRI in the LocalMachine
 * registry, in the SW section, when the report is built for LavalVermessung or HystemExtran.
 * GetReport writes the title, then the matches from the 32-bit registry view only, followed by the
 * suffix (32 Bit).
 */
using System.Text;
using Evdania.Util.Core;
using Evdania.Util.Core.Enums;
using Microsoft.Win32;
using System.Text.RegularExpressions;

namespace Evdania.Util.SystemInformation.SoftwareInformation.Other
{
    class ArcGIS : IEvdaniaSystemInformation
    {
        public E_ReportTyp ReportType { get { return E_ReportTyp.SW; } }

        public string ReportTitle
        {
            get { return "Informationen zu Esri ArcGIS:"; }
        }
        public E_Produkt[] ProdukteDieDieseInformationBrauchen
        {
            get { return new[] { E_Produkt.LavalVermessung, E_Produkt.HystemExtran }; }
        }

        public string GetReport()
        {
            System.Text.StringBuilder sbReport = new StringBuilder();
            sbReport.AppendLine(this.ReportTitle);
            // The suffix is appended even when no version is found, so the section then holds the
            // title and a line reading ' (32 Bit)'.
            sbReport.AppendLine(this.GetArcGISVersions(Microsoft.Win32.RegistryView.Registry32) + " (32 Bit)");
            return sbReport.ToString();
        }

        /// <summary>
        /// Ermittlung der ArcGIS-Versionen => 9 . 3 . 1 bis Desktop10 . 8
        /// </summary>
        /// <param name="architecture">=> Registry 32 oder 64 Bit</param>
        private string GetArcGISVersions(RegistryView architecture)
        {
            string ESRI_REGISTRY_KEY = @"SOFTWARE\ESRI\";
            System.Text.StringBuilder sbArcGISVersions = new StringBuilder();
            var key = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, architecture)?
                                                 .OpenSubKey(ESRI_REGISTRY_KEY);
            if (key == null)
            {
                return sbArcGISVersions.ToString();
            }

            foreach (string subKeyStr in key.GetSubKeyNames())
            {
                // IsMatch is unanchored and the dot is a regex wildcard, so any name containing
                // Desktop, digits, one character and digits qualifies. For example, Desktop10.8
                // gives 'ArcGIS Desktop10.8'.
                if (Regex.IsMatch(subKeyStr, @"Desktop[0-9]+.[0-9]+"))
                {
                    sbArcGISVersions.AppendLine("ArcGIS " + subKeyStr);
                }
            }
            return sbArcGISVersions.ToString();
        }
    }
}
