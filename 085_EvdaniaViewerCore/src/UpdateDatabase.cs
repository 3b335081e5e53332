using Evdania.Extran.Database;
using Evdania.Viewer.Core.Viewer;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Öffnet eine Ergebnisdatenbank für eine Auswertung über viele Dateien und legt die Ansichten und Indizes der
    /// Viewdefinition an, die ihr noch fehlen.
    /// </summary>
    internal static class UpdateDatabase
    {
        internal static void OpenUpdated(DirectDatabase db, string datei, Viewdefinition viewDef)
        {
            db.Open(datei);
            FrmMaximalauswertg.Create_ViewsAndIndicies(db, viewDef);
        }
    }
}
