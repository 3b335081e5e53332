/*
 * Answers the runtime's AssemblyResolve event when normal loading fails. It first returns an
 * already loaded assembly whose full name matches the request exactly. If none matches, names from
 * a fixed list, or names starting with "syncfusion" in any case, go to
 * AllLocalAssemblyResolutionHelper with GipsManager as the anchor type. Names starting with "C1."
 * are matched against loaded assemblies by simple name only. Anything else returns null.
 */
using Evdania.Basestructures.AssemblyResolution;
using Evdania.Gips.GUI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Evdania.Gips.AssemblyResolution
{
    class GipsAssemblyResolution
    {
        private static List<string> localAssembliesToLoad = new List<string>() {
            "System.Resources.Extensions",
            "System.Runtime.CompilerServices.Unsafe",
            "System.CodeDom",
            "System.Configuration.ConfigurationManager",
            "System.Data.OleDb",
            "System.Drawing.Common",
            "System.Security.AccessControl",
            "System.Security.Permissions",
            "System.Text.Encoding.CodePages",
            "Microsoft.Data.Sqlite",
            "Microsoft.Toolkit.Mvvm",
            "System.Memory",
            "System.Buffers",
            "Syncfusion.Shared.Wpf",
            "Syncfusion.SfGrid.Wpf",
            "Microsoft.Xaml.Behaviors",
        };

        public static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly assembly = null;
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            string name;

            if(args.Name.IndexOf(",") > -1)
            {
                name = args.Name.Substring(0, args.Name.IndexOf(","));
            }
            else{
                name = args.Name;
            }

            // This compares full names exactly, so a loaded copy with a different version or key
            // does not match here.
            var existingAssemblies = assemblies.Where(ent => ent.FullName == args.Name);
            if (existingAssemblies.Any())
            {
                return existingAssemblies.First();
            }

            // Both checks compare in lower case, so "system.memory" still counts as a known
            // assembly.
            if (localAssembliesToLoad.Any(localAssembly => localAssembly.ToLower() == name.ToLower()) || 
                name.ToLower().StartsWith("syncfusion")
                )
            {
                // lösen wir es auf sofern wir die Assembly kennen
                AssemblyResolutionHelper assemblyResolutionHelper = new AllLocalAssemblyResolutionHelper();
                assembly = assemblyResolutionHelper.TryResolveAssembly(typeof(GipsManager), args);
                return assembly;
            }
            // Die C1.Win.C1Sidebar.4 ist im Gips im gleichen Ordner hinterlegt und lässt sich nicht per AssemblyResolution über den Ordner dort laden.
            // Nun möchten wir es auch aus dem Speicher aufsuchen:
            else if(args.Name.StartsWith("C1."))
            {
                // Version is ignored here, and the first loaded assembly with the same simple name
                // wins.
                foreach (Assembly a in assemblies)
                {
                    string tempName = a.GetName().Name;

                    if (tempName == name)
                    {
                        return a;
                    }
                }
            }

            // Returning null tells the runtime this handler could not resolve the assembly.
            return assembly;
        }
    }
}
