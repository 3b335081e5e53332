/*
 * Holds a static comparison entry point that takes one database manager and a list of others; as
 * shown, Vergleich returns true without reading its arguments.
 */
using Evdania.HE_Viewer.Controls;

using System.Collections.Generic;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Vergleicht die Modelldaten zwischen verschiedenen Modellprojekten.
    /// </summary>
    public static class Modelvergleich
    {
        #region public methods
        public static bool Vergleich(IDatenbankManager dbManagerA,
                                     List<IDatenbankManager> andereDatenbanken)
        {
            return true;
        }
        #endregion public methods
    }
}
