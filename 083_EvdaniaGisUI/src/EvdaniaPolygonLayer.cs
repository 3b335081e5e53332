/*
 * Shows a polygon feature set as a map layer and adds a context-menu entry that passes the layer
 * to the DoGisDatenuebernahme callback, then calls FinishedAdd on the layer manager.
 */
using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Symbology;

namespace Evdania.Gis.UI
{
    public class EvdaniaPolygonLayer : EvdaniaShapeLayer
    {
        public delegate void GISDatenuebernahmeDelegate(IMapFeatureLayer mapPolygonLayer);

        public EvdaniaPolygonLayer(IFeatureSet polygonDataset, int id, string source)
            : base(new MapPolygonLayer(polygonDataset), id, source)
        {
            // The entry goes in at menu position 7 and is skipped when layer is null.
            layer?.ContextMenuItems.Insert(7, new SymbologyMenuItem(Properties.Resources.Datenuebernahme, MenuHandler_Datenuebernahme));
        }

        private void MenuHandler_Datenuebernahme(object sender, System.EventArgs arsg)
        {
            DoGisDatenuebernahme?.Invoke(layer);
            LayerManager?.FinishedAdd();
        }
    }
}
