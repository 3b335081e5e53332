using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Evdania.Viewer.Core;
using Evdania.Viewer.ManagerInterface;

namespace Evdania.Viewer
{
    /// <summary>
    /// What the viewer does for a caller of its service (HeViewerSrvImpl.functions, set by the viewer program when it
    /// starts its service): each call is handed on, on the thread of the viewer's main window, to what the window's menus
    /// do through the viewer manager.
    /// </summary>
    internal class ViewerDienstFunktionen : IGrpcInterface
    {
        private readonly Control fenster;
        private readonly List<string> datenbanken;

        /// <param name="fenster">The viewer's main window, whose thread makes the windows.</param>
        /// <param name="datenbanken">The databases the viewer was started with (may be null).</param>
        public ViewerDienstFunktionen(Control fenster, List<string> datenbanken)
        {
            this.fenster = fenster;
            this.datenbanken = datenbanken ?? new List<string>();
        }

        /// <summary>
        /// Opens the databases the viewer was started with that are not open yet. Before the main window is shown it
        /// opens them itself (Shown), so nothing is done then.
        /// </summary>
        public void OpenLastDatabases()
        {
            if (!fenster.IsHandleCreated)
            {
                return;
            }

            AufFenster(() =>
            {
                List<string> offen = ViewerManager.Manager.DatenbankListe.Select(db => db.Dateiname).ToList();
                return ViewerManager.Manager.OpenDatabase(datenbanken.Where(db => !offen.Contains(db)).ToList());
            });
        }

        /// <summary>Shows a table (or view) of the view definition of the active database, as its tree node does.</summary>
        public void ShowTable(string name, string displayName)
        {
            AufFenster(() => ViewerManager.Manager.ShowTable(name, ViewerManager.Manager.ActiveDatabase, displayName, true, null));
        }

        /// <summary>
        /// Shows the first curve of an element of the active database: typ names its element type (Rohr, Knoten, …),
        /// name the element. False if the type is unknown or the element has no curve values.
        /// </summary>
        public bool ShowCurve(string typ, string name)
        {
            if (!Enum.TryParse(typ, true, out ElementType elementtyp))
            {
                return false;
            }

            return AufFenster(() =>
            {
                string kurve = ViewerManager.Manager.GetCurveList(elementtyp, ViewerManager.Manager.ActiveResultType).FirstOrDefault();
                return kurve != null && ViewerManager.Manager.ShowCurve(name, elementtyp, null, kurve, ViewerManager.Manager.ActiveDatabase, null) != null;
            });
        }

        /// <summary>Shows the curve selection of the named open database (or of the active one), as Ansicht > Ganglinien does.</summary>
        public bool ShowCurveDialog(string datenbank)
        {
            return AufFenster(() =>
            {
                if (!string.IsNullOrEmpty(datenbank) && ViewerManager.Manager.DatenbankListe.Any(db => db.Dateiname == datenbank))
                {
                    ViewerManager.Manager.SetActiveDatabase(datenbank);
                }

                return ViewerManager.Manager.ShowCurveManager(null);
            });
        }

        /// <summary>
        /// Runs a call on the window's thread and hands its result, or its error, back to the caller of the service; the
        /// error does not reach the window's message loop (which would end the viewer).
        /// </summary>
        private T AufFenster<T>(Func<T> aufruf)
        {
            Exception fehler = null;
            T ergebnis = (T)fenster.Invoke(() =>
            {
                try
                {
                    return aufruf();
                }
                catch (Exception ex)
                {
                    fehler = ex;
                    return default(T);
                }
            });
            if (fehler != null)
            {
                ExceptionDispatchInfo.Capture(fehler).Throw();
            }

            return ergebnis;
        }
    }
}
