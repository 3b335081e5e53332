/*
 * Coordinates one wave animation for a longitudinal-section document. Start must succeed first: it
 * fetches the section's graph info from the document's UserData and creates the result accessor,
 * which GetErgebnisParametersatz and DrawWelle both rely on. DrawWelle loads the pipes' time
 * series for the configured window, hands them to a drawer, and arranges for Stop to run when the
 * document begins to close. Stop removes the graphics and clears the manager's running flag.
 */
using System.Collections.Generic;
using Bricscad.ApplicationServices;
using Evdania.IO;

namespace Evdania.Gips
{
    internal class GipsLaengsschnittWelleLauncher
    {
        private GipsLaengsschnittGraphInfo _gipsLaengsschnittDrawingInfo;
        private GipsLaengsschnittWelleRechenlaufAccessor _wellenAccessor;
        private readonly Document _lsDocument;
        private readonly Evdania.Viewer.ManagerInterface.IViewerManagerEx _viewerManager;
        private GipsLaengsschnittWelleDrawer _drawer;

        public GipsLaengsschnittWelleLauncher(Document doc, Evdania.Viewer.ManagerInterface.IViewerManagerEx viewerManager)
        {
            _lsDocument = doc;
            _viewerManager = viewerManager;
        }

        public bool Start()
        {
            _gipsLaengsschnittDrawingInfo = ExtractGipsLaengsschnittGraphDrawingInfoFromDocument(_lsDocument);
            // Returns false when the key is missing or the stored object is of another type.
            if (_gipsLaengsschnittDrawingInfo == null) return false;

            _wellenAccessor = new GipsLaengsschnittWelleRechenlaufAccessor(_viewerManager);

            return true;
        }

        public void Stop()
        {
            _drawer.RemoveTransientFromGraphicsSystem();

            GipsManager.Manager.WelleRunning = false;
        }

        public WellenErgebnisExtranParameter GetErgebnisParametersatz()
        {
            _wellenAccessor.QueryExtranParameter();
            return _wellenAccessor.GetRechenlaufParameter();
        }

        public void DrawWelle(GipsLaengschnittTransientDrawConfig config)
        {
            // The pipe names listed in the graph info select which edges the query returns; the
            // time window includes both ends.
            _wellenAccessor.QueryGanglinien(GetRohreInLS(), config.ZeitpunktBeginn, config.ZeitpunktEnde);
            var e = _wellenAccessor.ErgebnisGanglinien;

            // Zero distinct time steps means there is nothing to animate, so the caller gets an
            // exception instead of an empty drawing.
            if (e.EreignisAnzahl == 0)
            {
                throw new GipsExceptionKeineGanglinien();
            }

            _drawer = new GipsLaengsschnittWelleDrawer(_lsDocument, e, _gipsLaengsschnittDrawingInfo);
            _drawer.Draw(config);

            _lsDocument.BeginDocumentClose += doc_BeginDocumentClose;
        }

        private void doc_BeginDocumentClose(object sender, DocumentBeginCloseEventArgs e)
        {
            Logger.Log.Message("Beende noch aktive Welle wegen Schließen des Dokuments.");
            Stop();
        }

        private GipsLaengsschnittGraphInfo ExtractGipsLaengsschnittGraphDrawingInfoFromDocument(Document doc)
        {
            if(!doc.UserData.ContainsKey(GipsLaengsschnittGraphInfo.LAENGSSCHNITT_DRAWING_INFO_DICT_KEY)) return null;

            return doc.UserData[GipsLaengsschnittGraphInfo.LAENGSSCHNITT_DRAWING_INFO_DICT_KEY] as GipsLaengsschnittGraphInfo;
        }

        private List<string> GetRohreInLS()
        {
            return _gipsLaengsschnittDrawingInfo.GetRohrListe();
        }
    }
    
}
