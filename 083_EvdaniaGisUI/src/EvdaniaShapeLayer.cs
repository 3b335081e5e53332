using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Symbology;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// Layer mit Fremddaten (Shapedatei, WFS-Dienst), mit einer Kennung und seiner Quelle.
    /// </summary>
    public class EvdaniaShapeLayer : EvdaniaBaseFeatureLayer
    {
        protected IMapFeatureLayer layer;

        public EvdaniaShapeLayer(IMapFeatureLayer mapLayer, int id, string source)
        {
            layer = mapLayer;
            Id = id;
            Source = source;
            if (layer != null && string.IsNullOrEmpty(layer.LegendText))
            {
                layer.LegendText = source;
            }
        }

        public int Id { get; set; }

        /// <summary>
        /// Herkunft der Daten (Datei oder Dienst/Objektart).
        /// </summary>
        public string Source { get; }

        public EvdaniaLayerManager LayerManager { get; set; }

        /// <summary>
        /// Übernimmt die Features des Layers ins Modell (Menüpunkt Datenübernahme der Flächenlayer).
        /// </summary>
        public EvdaniaPolygonLayer.GISDatenuebernahmeDelegate DoGisDatenuebernahme;

        public override IFeatureLayer Layer => layer;

        protected override FeatureType FeatureType => layer.DataSet.FeatureType;
    }
}
