// Written for the build from its user (119's GipsAssemblyResolution, the GIPS plug-in's resolver of assemblies the
// host cannot find): the resolution helpers, in no part. A helper resolves an assembly the runtime asks for from the
// folder of a given type's assembly; AllLocalAssemblyResolutionHelper takes any assembly found there under its name.
using System;
using System.IO;
using System.Reflection;

namespace Evdania.Basestructures.AssemblyResolution
{
    public abstract class AssemblyResolutionHelper
    {
        /// <summary>
        /// The assembly asked for, loaded from the folder of the assembly that holds <paramref name="anchor"/>, if
        /// this helper takes it and a file of its name (.dll or .exe) lies there; else null.
        /// </summary>
        public Assembly TryResolveAssembly(Type anchor, ResolveEventArgs args)
        {
            string name = new AssemblyName(args.Name).Name;
            if (!Takes(name))
                return null;
            string folder = Path.GetDirectoryName(anchor.Assembly.Location);
            foreach (string extension in new[] { ".dll", ".exe" })
            {
                string file = Path.Combine(folder, name + extension);
                if (File.Exists(file))
                    return Assembly.LoadFrom(file);
            }
            return null;
        }

        /// <summary>Whether this helper resolves the assembly of the simple name.</summary>
        protected abstract bool Takes(string name);
    }

    /// <summary>Resolves every assembly that lies in the folder.</summary>
    public class AllLocalAssemblyResolutionHelper : AssemblyResolutionHelper
    {
        protected override bool Takes(string name) => true;
    }
}
