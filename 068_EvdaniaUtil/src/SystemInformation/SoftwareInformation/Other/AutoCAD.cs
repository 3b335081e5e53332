/*
 * Lists AutoCAD installs from the LocalMachine registry key SOFTWARE\Autodesk\AutoCAD in the SW
 * section when the report is built for Gips. GetAutoCADInstalls queries the 32-bit and then the
 * 64-bit view through GetAutoCADVersions. It puts a 32 Bit or 64 Bit heading before each non-blank
 * result, so a machine without AutoCAD yields an empty string.
 */
using System.Text;
using Evdania.Util.Core;
using Evdania.Util.Core.Enums;
using Microsoft.Win32;
using System.Text.RegularExpressions;

namespace Evdania.Util.SystemInformation.SoftwareInformation.Other
{
    class AutoCAD : IEvdaniaSystemInformation
    {
        public E_ReportTyp ReportType { get { return E_ReportTyp.SW; } }

        public string ReportTitle
        {
            get { return "AutoCAD"; }
        }
        public E_Produkt[] ProdukteDieDieseInformationBrauchen
        {
            get { return new[] { E_Produkt.Gips }; }
        }

        public string GetReport()
        {
            return GetAutoCADInstalls();
        }

        /// <summary>
        /// Liste an AUTOCAD-Versionen die auf einem System vorhanden sind
        /// </summary>
        private static string GetAutoCADInstalls()
        {
            System.Text.StringBuilder strbVerionen = new StringBuilder();
            //1. AutoCAD 32-Bit:
            string autoCAD32BitResultStr = GetAutoCADVersions(RegistryView.Registry32);
            // Each block ends with an extra blank line from AppendLine, since the result already
            // ends with a line break.
            if (!string.IsNullOrWhiteSpace(autoCAD32BitResultStr))
            {
                strbVerionen.AppendLine("32 Bit");
                strbVerionen.AppendLine(autoCAD32BitResultStr);
            }
            //2. AutoCAD 64-Bit
            string autoCAD64BitResultStr = GetAutoCADVersions(RegistryView.Registry64);
            if (!string.IsNullOrWhiteSpace(autoCAD64BitResultStr))
            {
                strbVerionen.AppendLine("64 Bit");
                strbVerionen.AppendLine(autoCAD64BitResultStr);
            }
            return strbVerionen.ToString();
        }

        /// <summary>
        /// Liste an AUTOCAD-Versionen die auf einem System vorhanden sind
        /// </summary>
        private static string GetAutoCADVersions(RegistryView architecture)
        {
            System.Text.StringBuilder sbArcGISVersions = new StringBuilder();
            RegistryKey key = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, architecture)?
                                                                        .OpenSubKey(@"SOFTWARE\Autodesk\AutoCAD");
            if (key == null)
            {
                return sbArcGISVersions.ToString();
            }
            // The layout is two levels deep: each subkey of AutoCAD is a release, and its subkeys
            // are checked against the ACAD- pattern.
            foreach (string inst in key.GetSubKeyNames())
            {
                var instM = key.OpenSubKey(inst);
                foreach (string version in instM.GetSubKeyNames())
                {
                    // The unanchored pattern accepts any name containing ACAD- followed by a
                    // digit; a release R1 with child ACAD-12 gives the line 'R1 => ACAD-12'.
                    if (Regex.IsMatch(version, "ACAD-[0-9]+"))
                    {
                        sbArcGISVersions.AppendLine(inst + " => " + version);
                    }
                }
            }
            return sbArcGISVersions.ToString();
        }
    }
}
