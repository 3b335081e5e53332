/*
 * Lists BricsCAD versions from the LocalMachine registry key SOFTWARE\Bricsys\Bricscad in the SW
 * section when the report is built for Gips. GetReport queries the 32-bit and then the 64-bit view
 * and joins both results with a newline, so with no install it returns a single line break.
 */
using Microsoft.Win32;
using System.Text;
using Evdania.Util.Core.Enums;
using Evdania.Util.Core;

namespace Evdania.Util.SystemInformation.SoftwareInformation.Other
{
    public class BricsCAD : IEvdaniaSystemInformation
    {
        public E_ReportTyp ReportType { get { return E_ReportTyp.SW; } }
        public E_Produkt[] ProdukteDieDieseInformationBrauchen
        {
            get { return new[] { E_Produkt.Gips }; }
        }

        public string ReportTitle { get { return "Verwendete BricsCAD Versionen"; } }

        public string GetReport()
        {
            return GetUsedBricsCADVersions(RegistryView.Registry32) + "\n" + GetUsedBricsCADVersions(RegistryView.Registry64); ;
        }
        private static string GetUsedBricsCADVersions(RegistryView architecture)
        {
            string bricsCADKeyStr = @"SOFTWARE\Bricsys\Bricscad\";
            System.Text.StringBuilder strb = new StringBuilder();
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, architecture)?
                                                                         .OpenSubKey(bricsCADKeyStr);
            if (key == null)
            {
                return string.Empty;
            }
            foreach (string subKeyStr in key.GetSubKeyNames())
            {
                // A version key that lacks CURVER or FullVersion is skipped; the other versions are
                // still listed.
                string curver = key.OpenSubKey(subKeyStr)?.GetValue("CURVER")?.ToString();
                if (curver == null)
                {
                    continue;
                }
                // The value of CURVER names a child key of the version key, and that child holds
                // FullVersion. For example, version key V1 with CURVER x and FullVersion 1.0 gives
                // 'BricsCAD V1 (Fullversion: 1.0 / Lang: x)'.
                string fullverStr = key.OpenSubKey(subKeyStr + "\\" + curver + "\\")?.GetValue("FullVersion")?.ToString();
                if (fullverStr == null)
                {
                    continue;
                }
                strb.AppendLine("BricsCAD " + subKeyStr + " (Fullversion: " + fullverStr + " / Lang: " + curver + ")");
            }
            return strb.ToString();
        }
    }
}
