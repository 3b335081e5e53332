/*
 * Reads the CAD system variable ACADVER to find the running version and maps its major and minor
 * numbers to an EBcVersion value. IsBRX decides whether the system is BricsCAD by looking for the
 * word BRICSCAD in that variable. CheckBrxVersion combines that check with GetBcVersion and the
 * file version of the running executable, showing message boxes for releases that are too old or
 * unsupported.
 */
namespace Evdania.Gips
{
    using System;
    using System.Diagnostics;
    using Bricscad.ApplicationServices;

    /// <summary>
    /// Bestimmt die Version des aktuellen CAD-Systems
    /// </summary>
    public static class Versions
    {
        /// <summary>
        /// die aktuelle Version des CAD Systems (z.B. AutoCad 2022 => 22, BRX V26 => 26)
        /// </summary>
        public static int GetAcadVersionMajor()
        {
            // Takes the text before the first dot, e.g. 24.0 gives 24; a value without a leading
            // number makes int.Parse throw.
            return int.Parse(Application.GetSystemVariable("ACADVER").ToString().Split('.')[0]);
        }

        /// <summary>
        /// the minor version of the currently running cad system
        /// e.g. AutoCad 2017 => 02, 2018 => 03, BRX V26 => 0
        /// </summary>
        public static int GetAcadVersionMinor()
        {
            // Splitting on both dots and spaces keeps the minor number apart from any trailing
            // text, e.g. 22.2 BricsCAD gives 2; a value with no second part throws
            // IndexOutOfRangeException.
            return int.Parse(Application.GetSystemVariable("ACADVER").ToString().Split('.', ' ')[1]);
        }

        public static EBcVersion GetBcVersion()
        {
            int major = GetAcadVersionMajor();
            int minor = GetAcadVersionMinor();
            // For major 22 the minor number tells V21 (22.1) from V22 (22.2); majors 23 to 26 are
            // accepted only with minor 0.
            switch (major)
            {
                case 22:
                    switch (minor)
                    {
                        case 1:
                            return EBcVersion.V21;
                        case 2:
                            return EBcVersion.V22;
                    }
                    break;
                case 23:
                    if (minor == 0)
                        return EBcVersion.V23;
                    break;
                case 24:
                    if (minor == 0)
                        return EBcVersion.V24;
                    break;
                case 25:
                    if (minor == 0)
                        return EBcVersion.V25;
                    break;
                case 26:
                    if (minor == 0)
                        return EBcVersion.V26;
                    break;
            }
            // Every pair not matched above ends here, including major 22 with any minor other than
            // 1 or 2.
            throw new Exception($"Version {major}.{minor} not implemented in BcVersion");
        }

        /// <summary>
        /// Stellt sicher, dassvdie Version für GIPS geeignet ist
        /// </summary>
        /// <returns>gibt zurück, ob die Version geeignet ist</returns>
        public static bool CheckBrxVersion()
        {
            if (IsBRX)
            {
                EBcVersion version = GetBcVersion();
                FileVersionInfo fileVersion = Process.GetCurrentProcess().MainModule.FileVersionInfo;
                string[] versionsinfo = fileVersion.FileVersion.Split('.');
                if (version == EBcVersion.V21)
                {
                    if (int.Parse(versionsinfo[1]) < 2 || (int.Parse(versionsinfo[1]) == 2 && int.Parse(versionsinfo[2]) < 4))
                    {
                        System.Windows.MessageBox.Show("BricsCAD V21 ist ab V21.02.04.0 lauffähig. Ihre Version ist V" + fileVersion.FileVersion + ".", "Nicht läuffähig!");
                        return false;
                    }
                }
                // These releases get a notice only, and the method still reaches return true for
                // them.
                switch (version)
                {
                    case EBcVersion.V21:
                    case EBcVersion.V22:
                    case EBcVersion.V23:
                        System.Windows.MessageBox.Show("Ihre Version ist V" + fileVersion.FileVersion + " wird nicht unterstützt. Bitte aktualisieren Sie Ihr BricsCAD.", "Nicht unterstützt!");
                        break;
                }
            }

            return true;
        }

        public static bool IsBRX
        {
            get
            {
                if (Application.GetSystemVariable("ACADVER").ToString().ToUpper().Contains("BRICSCAD"))
                {
                    return true;
                }
                else return false;
            }
        }
    }
}
