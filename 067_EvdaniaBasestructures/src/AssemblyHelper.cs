using System.IO;
using System.Reflection;

namespace Evdania.Basestructures
{
    /// <summary>
    /// Ort des Programms: das Verzeichnis der Startassembly (ohne sie das dieser Bibliothek).
    /// </summary>
    public static class AssemblyHelper
    {
        public static string GetAssemblyDirectory()
        {
            Assembly assembly = Assembly.GetEntryAssembly() ?? typeof(AssemblyHelper).Assembly;
            return Path.GetDirectoryName(assembly.Location);
        }
    }
}
