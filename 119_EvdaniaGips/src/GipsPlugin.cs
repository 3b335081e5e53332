/*
 * Runs when AutoCAD loads and unloads the plugin. On load it hooks assembly resolution for the
 * current AppDomain and adds the plugin's own folder to the TRUSTEDPATHS system variable. On
 * unload it releases the licence through LizenzManager and logs whether that succeeded.
 */
using Autodesk.AutoCAD.Runtime;
using Evdania.Gips.AssemblyResolution;
using Evdania.IO;
using Evdania.ProgramManagement;
using System;
using System.Reflection;
using Exception = System.Exception;

namespace Evdania.Gips
{
    public class GipsPlugin : IExtensionApplication
    {
        void IExtensionApplication.Initialize()
        {
            try
            {
                AppDomain.CurrentDomain.AssemblyResolve += GipsAssemblyResolution.CurrentDomain_AssemblyResolve;

                // Stripping the file name leaves the folder, but only when the file is named
                // exactly Evdania.Gips.dll.
                var location = Assembly.GetAssembly(typeof(GipsPlugin)).Location;
                // we need in here only the directory
                location = location.Replace("\\Evdania.Gips.dll", "");
                // check if the PluginLocation allready exist and add it
                var path = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("TRUSTEDPATHS") as string;
                // Contains is a substring test, so an existing entry that merely includes this
                // folder's text counts as already present.
                if (string.IsNullOrWhiteSpace(path))
                {
                    path = location;
                }
                else if (!path.Contains(location))
                {
                    path = path + ";" + location;
                }
                // Any exception in this block is swallowed, leaving TRUSTEDPATHS unchanged if it
                // fails before this write.
                Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("TRUSTEDPATHS", path);
            }
            catch (Exception)
            {
            }

        }

        void IExtensionApplication.Terminate()
        {
            var isFreeLicence = LizenzManager.Instance.QuitLicence();
            Logger.Log.Message($"Freeing Licence ({isFreeLicence})");
        }
    }
}
