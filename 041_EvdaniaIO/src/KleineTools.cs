using System;

namespace Evdania.IO
{
    /// <summary>
    /// Kleine Hilfsfunktionen der Programme (Rechenkern, Export, Import, Viewer).
    /// </summary>
    public static class KleineTools
    {
        /// <summary>
        /// Ob die laufende Common Language Runtime mindestens die angegebene Version hat (z. B. "4.0").
        /// </summary>
        public static bool IsFrameworkVersionInstalled(string version)
        {
            return Environment.Version >= new Version(version);
        }
    }
}
