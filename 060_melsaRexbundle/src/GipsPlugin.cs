/*
 * On AutoCAD load, reads from the local-machine registry one install directory per version subkey
 * and appends each to the TRUSTEDPATHS system variable. The no-argument GetGipsStartPaths lists
 * the version subkeys and calls the per-version overload for each directory; Initialize then
 * merges the results through AddPath and writes the variable back once. Exceptions are shown in a
 * message box rather than thrown.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Windows;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace melsaRex.bundle
{
    public class GipsPlugin : IExtensionApplication
    {
        #region Inherited Methods
        void IExtensionApplication.Initialize()
        {
            try
            {
                List<string> gipspaths = GetGipsStartPaths();
                // With no directories found, the system variable is left untouched.
                if (gipspaths.Count==0) 
                    return;

                // A non-string or missing value becomes null, which AddPath treats like an empty
                // list.
                string oldtrustedpaths = Application.GetSystemVariable("TRUSTEDPATHS") as string;
                foreach (string gipspath in gipspaths)
                {
                   if(!string.IsNullOrEmpty (gipspath))
                       oldtrustedpaths = AddPath(oldtrustedpaths, gipspath);
                }
                // Written once, after every directory has been merged, so one failure earlier
                // leaves the variable unchanged.
                Application.SetSystemVariable("TRUSTEDPATHS", oldtrustedpaths);
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Entries are split on ';' and compared by exact, case-sensitive string match. Examples:
        /// null plus "C" gives "C"; "A;B;" plus "C" gives "A;B;C"; "A;B" plus "C" gives "A;B;C";
        /// "A;C" plus "C" is returned unchanged.
        /// </summary>
        string AddPath(string trustedpaths, string path)
        {
            if(string.IsNullOrEmpty (trustedpaths))
                return path;

            List<string> paths = new List<string>(trustedpaths.Split(';'));
            if (paths.Contains(path))
                return trustedpaths;
            if (trustedpaths.EndsWith(";"))
                return trustedpaths + path;
            else
                return trustedpaths + ";" + path;
        }

        /// <summary>
        /// Returns "" when the version key is absent, and null when its Directory value is missing
        /// or not a string; the caller filters both out.
        /// </summary>
        string GetGipsStartPaths(string gipsversion)
        {
            string startexedir="";
            try
            {
                string registrypath = string.Format(@"Software\Evdania GmbH\GIPS\" +gipsversion);
                RegistryKey regkey = Registry.LocalMachine.OpenSubKey(registrypath);
                if (regkey != null)
                {
                    startexedir = regkey.GetValue("Directory") as string;
                    if (!string.IsNullOrWhiteSpace(startexedir))
                    {
                        // Only one trailing backslash is removed, e.g. "D:\Prog\" becomes
                        // "D:\Prog".
                        if (startexedir.EndsWith(@"\"))
                            startexedir = startexedir.Remove(startexedir.Length - 1);
                    }
                    regkey.Close();
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
            }

            return startexedir;
        }

        List<string> GetGipsStartPaths()
        {
            List<string> startpaths = new List<string>();
            try
            {
                string registrypath = string.Format(@"Software\Evdania GmbH\GIPS");
                
                // Alle Unterkeys in \Software\Evdania GmbH\GIPS aufzählen
                // jeder key entspricht einer Gips-Version.
                RegistryKey regkey = Registry.LocalMachine.OpenSubKey(registrypath);
                string[] versions =null;
                if (regkey != null)
                {
                    // Each subkey name is passed unchanged as the version argument of the overload
                    // below.
                    versions = regkey.GetSubKeyNames();
                    regkey.Close();
                }

                if (versions != null)
                {
                    foreach (string version in versions)
                    {
                        // dir steht als value im zugehörigen key. Zurückgegeben wird das Start-dir ohne abschließenden backslash
                        string startdir = GetGipsStartPaths(version);
                        if (!string.IsNullOrWhiteSpace(startdir))
                        {
                            startpaths.Add(startdir);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
            }

            return startpaths;
        }


        /// <summary>
        /// Does nothing, so directories added to TRUSTEDPATHS stay there after unload.
        /// </summary>
        void IExtensionApplication.Terminate()
        {
        }
        #endregion
    }
}
