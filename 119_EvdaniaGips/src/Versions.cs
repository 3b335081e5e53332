/*
 * Detects whether the host CAD is BricsCAD and maps the host's reported major.minor version to an
 * EBcVersion value. CheckBrxVersion combines both checks. On a non-BricsCAD host it simply returns
 * true. On BricsCAD it reads the running executable's file version, rejects V21 builds older than
 * 21.2.4, and warns without rejecting for V21 to V23.
 */
using System;
using System.Diagnostics;
using System.Windows;

namespace Evdania.Gips
{
    /// <summary>
    /// Zum Prüfen, ob 
    /// Autocad oder Bricscad gestartet wurde.
    /// </summary>
    public static class Versions
    {
        public static int GetAcadVersionMajor()
        {
            return Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Major;
        }

        public static int GetAcadVersionMinor()
        {
            return Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Minor;
        }

        public static EBcVersion GetBcVersion()
        {
            int acVersion = GetAcadVersionMajor();
            int acSubVersion = GetAcadVersionMinor();

            // Example: version 22.2 maps to V22, while 22.0, 23.1 or any major not listed falls
            // through to the exception.
            switch(acVersion)
            {
                case 22: switch(acSubVersion)
                    {
                        case 1: return EBcVersion.V21;
                        case 2: return EBcVersion.V22;
                    }
                break;
                case 23: if(acSubVersion == 0) return EBcVersion.V23;
                break;
                case 24: if(acSubVersion == 0) return EBcVersion.V24;
                break;
                case 25: if(acSubVersion == 0) return EBcVersion.V25;
                break;
                case 26: if(acSubVersion == 0) return EBcVersion.V26;
                break;
            }

            // Any unmapped version raises an exception rather than returning a default.
            throw new Exception($"Version {acVersion}.{acSubVersion} not implemented in BcVersion");
        }

        /// <summary>
        /// Prüft, ob BricsCAD V21.2 oder höher installiert ist, bzw wird von GIPS untersützt.
        /// </summary>
        /// <returns></returns>
        public static bool CheckBrxVersion()
        {
            if (IsBRX)
            {
                EBcVersion bcVersion = GetBcVersion();
                FileVersionInfo acadVersion = Process.GetCurrentProcess().MainModule.FileVersionInfo;

                // The file version is expected to be dotted with at least three parts; fvs[1] and
                // fvs[2] are compared as minor and patch numbers.
                var fvs = acadVersion.FileVersion.Split('.');

                if (bcVersion == EBcVersion.V21 && (int.Parse(fvs[1]) < 2 || (int.Parse(fvs[1]) == 2 && int.Parse(fvs[2]) < 4)))
                {
                    System.Windows.MessageBox.Show("BricsCAD V21 ist ab V21.02.04.0 lauffähig. Ihre Version ist V" + acadVersion.FileVersion + ".", "Nicht läuffähig!");
                    return false;
                }
                // V21 builds that pass the first check also land here and get this warning, yet
                // the method still returns true afterwards.
                if (bcVersion == EBcVersion.V21 || bcVersion == EBcVersion.V22 || bcVersion == EBcVersion.V23)
                {
                    MessageBox.Show("Ihre Version ist V" + acadVersion.FileVersion + " wird nicht unterstützt. Bitte aktualisieren Sie Ihr BricsCAD.", "Nicht unterstützt!");
                }

            }
            return true;
        }
             

        public static bool IsBRX
        {
            get
            {
                // ACADVER's text is upper-cased so the BRICSCAD match ignores case.
                var ac = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("ACADVER").ToString().ToUpper();
                if (ac.Contains("BRICSCAD")) return true;
                return false;
            }
        }
    }

  
}
