/*
 * Lets the user pick a polyline in the network view and assigns it, with its area, to an area
 * object. Go brackets the pick with NetzplanAktion(true) and NetzplanAktion(false).
 * GetPolylineArea returns the chosen handle, area and layer through ref parameters. A new
 * assignment, a reassignment to another polyline or a refresh of the same one then updates the
 * object. Only a successful reassignment returns the new handle; the other cases return null.
 */
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core.Properties;
using evdania.Gui.Wpf;

namespace Evdania.HE_Editor.Core
{
    class FlaecheTakePolyline<T> where T : IFlaeche
    {
        private Form _callingForm;
        /// <summary>
        /// Only one of the two fields is set, by whichever constructor was used; it serves the
        /// helper and the message caption.
        /// </summary>
        private IViewModelForFensterliste _viewModelForFensterliste;

        public FlaecheTakePolyline(Form callingForm)
        {
            _callingForm = callingForm;
        }

        public FlaecheTakePolyline(IViewModelForFensterliste viewModelForFensterliste)
        {
            _viewModelForFensterliste = viewModelForFensterliste;
        }

        public long? Go(T flaeche)
        {
            long? netzplanHandle = null;

            long? lastNetzplanHandle = flaeche.Handle;
            object polyline = flaeche.Geometry;
            double polylineArea = 0;
            var layer = "";

            var hlp = _callingForm != null ? new HelperClassDialog.GipsCallingFormHelper(_callingForm) : new HelperClassDialog.GipsCallingFormHelper(_viewModelForFensterliste);
            hlp.NetzplanAktion(true);
            if (EditorManager.Manager.NetzansichtOwner.GetPolylineArea(
                               ref polyline,
                               ref lastNetzplanHandle,
                               ref polylineArea,
                               ref layer,
                               flaeche.GipsNo,
                               flaeche.Name,
                               true))
            {
                string msg = null;
                // neue Fläche?

                if (polylineArea > 0.001 && lastNetzplanHandle != null)
                {
                    if (flaeche.Handle == null)
                    {
                        EditorManager.Manager.NetzansichtOwner.SetFlaechenPolylinieWithTypeQuery(flaeche, lastNetzplanHandle, null);
                        flaeche.Handle = lastNetzplanHandle;
                        // The size is the area divided by 1e4, e.g. 25000 becomes 2.5; the stored
                        // geometry is dropped once a polyline handle is linked.
                        flaeche.Groesse = polylineArea / 1e4;

                        flaeche.Geometry = null;
                    }
                    // änderung der fläche?
                    else if (flaeche.Handle != lastNetzplanHandle)
                    {
                        var gipsEinzugsgebiet = flaeche as GipsEinzugsflaecheDO;
                        if (gipsEinzugsgebiet != null && layer != gipsEinzugsgebiet.Layer)
                        {
                            // Unless the user answers No, the picked layer is replaced by the
                            // area's current layer before the move.
                            if (MessageBox.Show(string.Format(Resources.MovePolyLineFromLayerXtoLayerY, layer, gipsEinzugsgebiet.Layer), Resources.Frage, MessageBoxButtons.YesNo) != DialogResult.No)
                            {
                                layer = gipsEinzugsgebiet.Layer;
                            }
                        }

                        EditorManager.Manager.NetzansichtOwner.SetFlaechenPolylinieWithTypeQuery(flaeche, lastNetzplanHandle, layer);
                        // Success is judged by whether the area's handle now equals the picked
                        // one; only then are the layer, size and message applied.
                        if (flaeche.Handle == lastNetzplanHandle)
                        {
                            if (gipsEinzugsgebiet != null)
                            {
                                // setzen des neuen Layers nur wenn das Verschieben erfolgreich war 
                                gipsEinzugsgebiet.Layer = layer;
                            }

                            flaeche.Groesse = polylineArea / 1e4;
                            msg = Resources.FrmFlaeche_ZuordnungGeaendert;
                            netzplanHandle = lastNetzplanHandle;
                            flaeche.Geometry = null;
                        }
                    }
                    // aktualisieren der Fläche
                    else
                    {
                        // The same polyline was picked again, so only the size is refreshed and
                        // the geometry is dropped.
                        flaeche.Groesse = polylineArea / 1e4;
                        flaeche.Geometry = null;
                    }
                }

                if (!string.IsNullOrEmpty(msg))
                {
                    // The caption comes from the calling form's text, or else from the window
                    // title.
                    MessageBox.Show(msg, _callingForm?.Text ?? _viewModelForFensterliste?.Titel);
                }
            }
            hlp.NetzplanAktion(false);

            return netzplanHandle;
        }
    }
}
