/*
 * Reads installed Evdania products from the LocalMachine registry key SOFTWARE\Evdania GmbH in the
 * 32-bit and 64-bit views and inspects their install folders. GetAllEvdaniaProducts lists product
 * subkey names. getInstalledEvdaniaProducts maps the installs below one product key to their
 * Directory values. GetEvdaniaAssemblyInformation summarizes the file versions of the company's
 * .exe and .dll files in such a folder, and ReportBuilder chains the last two to print each
 * install with its assemblies. Nothing is cached, so every call opens the registry and the file
 * system again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using Microsoft.Win32;
using Evdania.Util.Core;
using System.Reflection;
using System.IO;


namespace Evdania.Util
{
    
    /// <summary>
    /// Klasse um Informationen über die Evdania-Programme zu erhalten. => 32/64 Bit etc.
    /// </summary>
    public static class HelperClassSysteminformation
    {
        /// <summary>
        /// Root path below HKLM shared by all lookups here; each product is a subkey of it.
        /// </summary>
        private const string c_EVDANIA_REGISTRY_KEY = @"SOFTWARE\Evdania GmbH";

        /// <summary>
        /// Liste an allen Evdania-Produkten auf einem System
        /// </summary>
        internal static List<string> GetAllEvdaniaProducts(string[] ignoreList)
        {
            // The null-conditional chain yields null when the key is absent in this view, and the
            // return turns that into an empty list. ignoreList must not be null, since Contains is
            // called on it for each name.
            List<string> evdaniaKeys_32BitList = RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, RegistryView.Registry32)?
                                                                   .OpenSubKey(c_EVDANIA_REGISTRY_KEY)?
                                                                   .GetSubKeyNames()
                                                                   .Where((string regKeyStr) => !ignoreList.Contains(regKeyStr))
                                                                   .ToList();
            List<string> evdaniaKeys_64BitList = RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, RegistryView.Registry64)?
                                                                    .OpenSubKey(c_EVDANIA_REGISTRY_KEY)?
                                                                    .GetSubKeyNames()
                                                                    .Where((string regKeyStr) => !ignoreList.Contains(regKeyStr))
                                                                    .ToList();
            // Names present in both views appear once after Distinct; for example 32-bit {A, B}
            // and 64-bit {B, C} give A, B, C.
            return (evdaniaKeys_32BitList ?? new List<string>()).Concat(evdaniaKeys_64BitList ?? new List<string>()).Distinct().ToList().Where((string x) => !ignoreList.Contains(x)).ToList();
        }

        /// <summary>
        /// Ermittlung der installierten Evdania-Produkte und ihrer Installationsverzeichnisse
        /// </summary>
        internal static Dictionary<string, string> getInstalledEvdaniaProducts(string EVDANIA_PRODUKT_NAME_REGISTRY, RegistryView e_Architecture, bool includeDirtyInstalls = true)
        {
            Dictionary<string, string> evdaniaProductDirectoryDictionary = new Dictionary<string, string>();
            Microsoft.Win32.RegistryKey evdaniaKey = RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, e_Architecture)?
                                                                       .OpenSubKey(c_EVDANIA_REGISTRY_KEY)?
                                                                       .OpenSubKey(EVDANIA_PRODUKT_NAME_REGISTRY);
            // A product missing in this registry view yields an empty dictionary, so callers can
            // query both views without checks.
            if (evdaniaKey == null)
            {
                return evdaniaProductDirectoryDictionary; 
            }
            string[] instEvdaniaProductNameArr = evdaniaKey.GetSubKeyNames();
            foreach (string instEvdaniaProductStr in instEvdaniaProductNameArr)
            {
                // Each subkey below the product key is one install, and its path is read from the
                // Directory value.
                object objectValue = evdaniaKey.OpenSubKey(instEvdaniaProductStr).GetValue("Directory", null);
                string productDirectoryPath = objectValue?.ToString();
                string productNameKeyStr = instEvdaniaProductStr;
                // A missing Directory value is listed only when dirty installs are wanted, under
                // the install name plus a note and with the placeholder path UNBEKANNT.
                if (productDirectoryPath == null)
                {
                    if (includeDirtyInstalls)
                    {
                        evdaniaProductDirectoryDictionary.Add(instEvdaniaProductStr + "(Konnte Assembly-Informationen nicht ermitteln)", "UNBEKANNT");
                    }
                    continue; //Prinzipiell leere Verzeichnisse vorhanden => "Dirty-Inlals"                             
                }
                // A blank path, or one that no longer exists, keeps its real path but is marked:
                // install X becomes 'X (DEFEKTE INSTALLATION)'. With includeDirtyInstalls false it
                // is dropped.
                if (string.IsNullOrWhiteSpace(productDirectoryPath) || !Directory.Exists(productDirectoryPath))
                {
                    if (!includeDirtyInstalls)
                    {
                        continue;
                    }
                    productNameKeyStr = instEvdaniaProductStr + " (DEFEKTE INSTALLATION)"; //Dirty Install               
                }
                evdaniaProductDirectoryDictionary.Add(productNameKeyStr, productDirectoryPath);
            }
            return evdaniaProductDirectoryDictionary;
        }

        /// <summary>
        /// Gibt eine Liste an Informationen zu den in einem angegebenen Verzeichnis befindlichen Assemblies wieder
        /// </summary>
        internal static Dictionary<string, string> GetEvdaniaAssemblyInformation(string dirPath)
        {
            // The extension test is case-sensitive, so only lower-case .exe and .dll files are
            // examined.
            string[] extensions = new[] { ".exe", ".dll" };
            Dictionary<string, string> instEvdaniaAssemblyDict = new Dictionary<string, string>();
            Dictionary<string, string> returnDictionary = new Dictionary<string, string>();
            DirectoryInfo info = new DirectoryInfo(dirPath);
            if (!info.Exists)
            {
                return returnDictionary;
            }
            FileInfo[] dllInfo = (from f in info.EnumerateFiles() where extensions.Contains(f.Extension) select f).ToArray();
            FileInfo[] array = dllInfo;
            foreach (FileInfo fileInfo in array)
            {
                FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(fileInfo.FullName);
                // Only files whose CompanyName equals Company.Name, ignoring case, are counted.
                // Commas in the file version become dots, so 1,2,0 gives 1.2.0, and a missing
                // version is recorded as '?'.
                if (myFileVersionInfo.CompanyName != null && myFileVersionInfo.CompanyName.ToLower() == Company.Name.ToLower())
                {
                    string version = (!string.IsNullOrWhiteSpace(myFileVersionInfo.FileVersion)) ? myFileVersionInfo.FileVersion : "?";
                    instEvdaniaAssemblyDict.Add(myFileVersionInfo.FileName, version.Replace(",", "."));
                }
            }
            if (instEvdaniaAssemblyDict.Count > 0)
            {
                // The version shared by the most files is reported once as Version, and only files
                // that differ from it are listed. For example a.exe 1.2.0, b.dll 1.2.0 and c.dll
                // 1.1.0 give Version 1.2.0 and c.dll => 1.1.0. Files marked '?' take no part in
                // the vote but are listed because they differ. On a tie, the version met first in
                // the folder enumeration wins, because OrderByDescending keeps the order of equal
                // groups.
                var mostFrequentVersion = instEvdaniaAssemblyDict.Where(x => x.Value != "?")
                                                              .GroupBy(value => value.Value)
                                                              .OrderByDescending(valuesGrouped => valuesGrouped.Count())
                                                              .Take(1)
                                                              .Select(g => g.Key)
                                                              .ToList();
                returnDictionary.Add("Version", mostFrequentVersion[0]);
                foreach (KeyValuePair<string, string> instEvdaniaAssemblyKeyValue in instEvdaniaAssemblyDict)
                {
                    if (instEvdaniaAssemblyKeyValue.Value != (mostFrequentVersion[0]))
                    {
                        returnDictionary.Add(instEvdaniaAssemblyKeyValue.Key, instEvdaniaAssemblyKeyValue.Value);
                    }
                }
            }
            return returnDictionary;
        }
    }
}
