using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Evdania.IO.Logger;
using Evdania.ProgramManagement;
using Evdania.Gips.AssemblyResolution;

namespace Evdania.Gips
{
    public class GipsPlugin : IExtensionApplication
    {

 #region IExtensionApplication Members

        void IExtensionApplication.Initialize()
        {

   try
   {
    AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(GipsAssemblyResolution.CurrentDomain_AssemblyResolve);
    
    // wir tragen den Ort der GIPS-Dlls zu den Trustedpaths hinzu
    string spath = System.Reflection.Assembly.GetAssembly(typeof(GipsPlugin)).Location;
    // Leaves just the folder; if the file name differs from "\Evdania.Gips.dll", the full file path
    // is added instead.
    spath = spath.Replace(@"\Evdania.Gips.dll","");
    object o = Application.GetSystemVariable("TRUSTEDPATHS");
    string s = o as string;
    if (String.IsNullOrWhiteSpace(s))
    {
     s = spath;
    }
    else
    {
     // Appends after a ";" separator, skipping it when the folder already appears anywhere in the
     // list.
     if (!s.Contains(spath)) s += ";" + spath;
    }
    Application.SetSystemVariable("TRUSTEDPATHS", (object)s);
   }
   catch (System.Exception)
   {

   }
        }

        void IExtensionApplication.Terminate()
        {
   bool bok = LizenzManager.Instance.QuitLicence();
   Log.Message("Freeing Licence (" + bok.ToString() + ")");
        }

 #endregion
    }
}
