/*
 * Connects a longitudinal-section document to wave results from the viewer's active result
 * database, and starts or stops their animation. Start must succeed before the other methods,
 * since it loads the graph info stored in the document's UserData and creates the result accessor.
 * DrawWelle queries the time series for the pipes listed in that graph info over the configured
 * time window and hands them to a drawer. It also stops the animation automatically when the
 * document begins to close. Stop can only follow a DrawWelle call, which creates the drawer.
 */
using System.Collections.Generic;
using Evdania.Gips;
using Evdania.IO;

namespace Evdania.Gips
{
    using System;
    using Autodesk.AutoCAD.ApplicationServices;
    using Evdania.Viewer.ManagerInterface;

    /// <summary>
    /// Thrown by DrawWelle when the query returns no time steps for the pipes and time window.
    /// </summary>
    internal class GipsExceptionKeineGanglinien : Exception
    {
        public GipsExceptionKeineGanglinien() : base()
        {
        }
    }

    class GipsLaengsschnittWelleLauncher
    {
        private GipsLaengsschnittGraphInfo _gipsLaengsschnittDrawingInfo;
        private GipsLaengsschnittWelleRechenlaufAccessor _wellenAccessor;
        private readonly Document _lsDocument;
        private IViewerManagerEx _viewerManager;
        private GipsLaengsschnittWelleDrawer _drawer;

        public GipsLaengsschnittWelleLauncher(Document doc, IViewerManagerEx viewerManager)
        {
            _lsDocument = doc;
            _viewerManager = viewerManager;
        }

        public bool Start()
        {
            _gipsLaengsschnittDrawingInfo = ExtractGipsLaengsschnittGraphDrawingInfoFromDocument(_lsDocument);
            if (_gipsLaengsschnittDrawingInfo == null)
            {
                return false;
            }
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
            // The parameter query runs first and fills the accessor's property, which the next
            // line returns. If the query yields no row, the previous value, or null, comes back.
            _wellenAccessor.QueryExtranParameter();
            return _wellenAccessor.GetRechenlaufParameter();
        }

        public void DrawWelle(GipsLaengschnittTransientDrawConfig config)
        {
            _wellenAccessor.QueryGanglinien(GetRohreInLS(), config.ZeitpunktBeginn, config.ZeitpunktEnde);
            var ganglinien = _wellenAccessor.ErgebnisGanglinien;
            if (ganglinien.EreignisAnzahl == 0)
            {
                throw new GipsExceptionKeineGanglinien();
            }
            _drawer = new GipsLaengsschnittWelleDrawer(_lsDocument, ganglinien, _gipsLaengsschnittDrawingInfo);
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
            if (!doc.UserData.ContainsKey(GipsLaengsschnittGraphInfo.LAENGSSCHNITT_DRAWING_INFO_DICT_KEY))
            {
                return null;
            }
            // The as cast gives null when the stored entry is not a GipsLaengsschnittGraphInfo, so
            // Start also fails in that case.
            return doc.UserData[GipsLaengsschnittGraphInfo.LAENGSSCHNITT_DRAWING_INFO_DICT_KEY] as GipsLaengsschnittGraphInfo;

        }

        private List<string> GetRohreInLS()
        {
            return _gipsLaengsschnittDrawingInfo.GetRohrListe();
        }
    }
}
