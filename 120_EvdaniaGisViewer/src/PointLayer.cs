/*
 * Defines a plain point layer for any given element type: it adds no columns and has no
 * FillProperties override, only an ellipse node symbol sized by Einstellungen.KnotenSize, with
 * visibility values of 6000 for features and 3000 for labels.
 */
using Evdania.Gis.Interfaces;
using DotSpatial.Data;
using Evdania.Gis.UI;
using System.Drawing;
using HE_Viewer.MapElements;
using MapPoint = HE_Viewer.MapElements.MapPoint;

namespace Evdania.Gis.Viewer {
    public class PointLayer : BasisLayer {
        public PointLayer(string bezeichnung, string internerKlassenName, System.Drawing.Color color, System.Type type, EvdaniaLayerManager layerManager)
            : base(FeatureType.Point, bezeichnung, internerKlassenName, color, type, layerManager) {
            SymbolHelper.Node(layer, farbe, Einstellungen.KnotenSize, DotSpatial.Symbology.PointShape.Ellipse);
            SetDynamicVisibility(6000);
            SetLabelDynamicVisibility(3000);
        }
    }
}
