using System;
using System.Linq;
using System.Management;

namespace Evdania.Util.SystemInformation.SoftwareInformation.Windows
{
    /// <summary>
    /// Informationen über das verwendete Windows Betriebssystem
    /// </summary>
    public static class WindowsInformation
    {
        /// <summary>
        /// Prüft ob das Windows-Betriebssystem 64-Bit ist
        /// </summary>        
        public static bool Is64BitWindows()
        {
            // Reflects the operating system, not whether this process runs as 64 bit.
            return Environment.Is64BitOperatingSystem;
        }

        /// <summary>
        /// Ermittelt den verwendeten Windows-Namen. Arbeitet über Management/WMI
        /// </summary>        
        public static string Betriebssystem()
        {
            // Takes the first Win32_OperatingSystem row; returns "Unknown" when none or no
            // Caption.
            var name = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem").Get() 
                                                                                                .Cast<ManagementObject>()
                                                                                                .Select(x => x.GetPropertyValue("Caption"))
                                                                                                .FirstOrDefault();
            return (name != null) ? name.ToString() : "Unknown";
        }

        /// <summary>
        /// Gets the current user name
        /// </summary>   
        public static string GetUsername()
        {
            return Environment.UserName;
        }
    }
}
