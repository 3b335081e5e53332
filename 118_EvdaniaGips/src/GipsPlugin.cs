using System;
using System.Reflection;

using Evdania.Gips.AssemblyResolution;
using Evdania.IO;
using Evdania.ProgramManagement;

using Bricscad.ApplicationServices;
using Bricscad.EditorInput;
using Bricscad.Windows;
using Teigha.Runtime;

namespace Evdania.Gips
{
    public class GipsPlugin : IExtensionApplication
    {
        /// <summary>
        /// Lifecycle: this method is executed when the BricsCAD application is started, after the .NET Framework and runtime have been loaded.
        /// </summary>
        void IExtensionApplication.Initialize()
        {
            // Any failure here is swallowed so that loading the add-in is never aborted.
            try
            {
                /* AssemblyResolve Handler installieren */
                AppDomain.CurrentDomain.AssemblyResolve += GipsAssemblyResolution.CurrentDomain_AssemblyResolve;

                /* GIPS *.dll Verzeichnis aller trusted paths hinzufügen */
                string trust_paths = Assembly.GetAssembly(typeof(GipsPlugin)).Location;
                // Strips the file name to get the folder; the match is case-sensitive on the file
                // name.
                trust_paths = trust_paths.Replace("\\Evdania.Gips.dll", "");

                string setTrustedpaths = Bricscad.ApplicationServices.Application.GetSystemVariable("TRUSTEDPATHS") as string;

                if (string.IsNullOrWhiteSpace(setTrustedpaths))
                {
                    setTrustedpaths = trust_paths;
                }
                else if (!setTrustedpaths.Contains(trust_paths))
                {
                    // Entries are separated by semicolons.
                    setTrustedpaths += $";{trust_paths}";
                }
                Bricscad.ApplicationServices.Application.SetSystemVariable("TRUSTEDPATHS", setTrustedpaths);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Lifecycle: this method is executed when the BricsCAD application exits.
        /// </summary>
        void IExtensionApplication.Terminate()
        {
            // The result is only logged; Terminate goes on either way.
            bool ret = LizenzManager.Instance.QuitLicence(); // Lizenz wieder freigeben
            Logger.Log.Message(string.Format("Freeing Licence ({0})", ret.ToString()));
        }
    }
}
