using System;
using System.Linq;
using System.Management;

namespace Evdania.Util.SystemInformation.HardwareInformation
{
    /// <summary>
    /// Allgemeine Informationen über die Hardware. Arbeitet über Management/WMI
    /// </summary>
    public static class GeneralInformation
    {
        /// <summary>
        /// Ermittelt den installierten Arbeitsspeicher in GB.
        /// </summary>
        public static string GetRam()
        {
            var bytes = new ManagementObjectSearcher("SELECT TotalPhysicalMemory FROM Win32_ComputerSystem").Get()
                                                                                                .Cast<ManagementObject>()
                                                                                                .Select(x => x.GetPropertyValue("TotalPhysicalMemory"))
                                                                                                .FirstOrDefault();
            return (bytes != null) ? Math.Round(Convert.ToDouble(bytes) / (1024d * 1024d * 1024d), 1) + " GB" : "Unknown";
        }
    }
}
